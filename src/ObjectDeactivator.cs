/*
 * Deactivates this object once the player has passed it by more than 39 units along z.
 */
using UnityEngine;

public class ObjectDeactivator : MonoBehaviour {

	void Update () {
        float distance = this.transform.position.z - PlayerMover.get.transform.position.z;
        if (distance < -39)
        {
            this.gameObject.SetActive(false);
        }
	}
}
