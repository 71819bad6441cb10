using UnityEngine;

public class CoinRotator : MonoBehaviour
{
	// Update is called once per frame
	void Update()
	{
		if (Time.timeScale == 1) 
		{
			// Turns a random 0 to 4 degrees per frame, and only at time scale 1, so pausing stops
			// it.
			this.transform.Rotate (Vector3.up * Random.value * 4);
		}
	}
}
