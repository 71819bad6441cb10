using UnityEngine;

public class DisableParentOnPass : MonoBehaviour
{
	// Update is called once per frame
	void Update()
	{
		float distance = transform.position.z - PlayerMover.get.transform.position.z;

		if (distance < -13) 
		{
			// Turns off the whole parent once this child is more than 13 units behind.
			transform.parent.gameObject.SetActive (false);
		}
	}
}
