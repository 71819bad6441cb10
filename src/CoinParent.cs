/*
 * Turns every child coin back on whenever the group is enabled, moves the group toward the player
 * while the player is alive, and disables it once it is more than 13 units behind.
 */
using UnityEngine;

public class CoinParent : MonoBehaviour
{
	void OnEnable()
	{
		foreach (Transform child in this.transform.gameObject.transform) 
		{
			child.gameObject.SetActive (true);
		}
	}

	// Update is called once per frame
	void Update()
	{
		float distance = this.transform.position.z - PlayerMover.get.transform.position.z;

		if (distance < -13) 
		{
			this.gameObject.SetActive (false);
		}

		if (!PlayerMover.isDead)
		{
			transform.Translate (-Vector3.forward * 5 * Time.deltaTime);
		}
	}
}
