using UnityEngine;

public class DisableOnPass : MonoBehaviour {
	
	// Update is called once per frame
	void Update()
	{
		// Turns itself off once it is more than 26 units behind the player.
		float distance = this.transform.position.z - PlayerMover.get.transform.position.z;

		if (distance < -26) 
		{
			this.gameObject.SetActive (false);
		}
	}
}
