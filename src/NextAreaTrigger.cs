/*
 * Asks the area pool for one new area once this trigger is less than 300 units ahead of the player
 * along z. Enabling it again arms it again.
 */
using UnityEngine;

public class NextAreaTrigger : MonoBehaviour {

	bool Spawned;
	void OnEnable () 
	{
		Spawned = false;
	}

	void Update () 
	{
		if (Spawned)
			return;

		float distance = this.transform.position.z - PlayerMover.get.transform.position.z;
		if (distance < 300) {
			if (!Spawned) {
				AreaPooling.Instance.SpawnArea ();
				Spawned = true;
			}
		}
	}
}
