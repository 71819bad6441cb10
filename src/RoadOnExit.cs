/*
 * Once the player is more than 39 units past this road piece on z, it asks the pool to spawn the
 * next piece. After a further 0.1 s it moves under the pool and disables itself.
 */
using UnityEngine;
using System.Collections;

public class RoadOnExit : MonoBehaviour {

	bool Spawned;
	// Use this for initialization
	void OnEnable () {
		// Reset on every enable so a reused piece can trigger again.
		Spawned = false;
	}
	
	// Update is called once per frame
	void Update () {

		if(Spawned == true)
		{
			return;
		}

		float distance = transform.position.z - PlayerMover.get.transform.position.z;

		if(distance < -39)
		{
			// Set before the coroutine starts, so later frames do not spawn twice.
			Spawned = true;
			StartCoroutine(Delayer());

		}
	
	}

	IEnumerator Delayer()
	{
		yield return new WaitForSeconds(0.1f);
		RoadPooling.Instance.Spawn();
		yield return new WaitForSeconds(0.1f);
		transform.parent = RoadPooling.get.transform;
		transform.gameObject.SetActive(false);
	}
}
