/*
 * Holds an obstacle kinematic until the player hits it. After that, physics moves it, but each
 * frame x is reset to its enabled x clamped to -6..6, so only y and z move freely.
 */
using UnityEngine;

public class ObjectLimiter : MonoBehaviour {
	bool PlayerHit;
	Vector3 newPos;
	Rigidbody ObjectRB;
	void OnEnable ()
	{
		ObjectRB = this.GetComponent<Rigidbody> ();
		PlayerHit = false;
		ObjectRB.isKinematic = true;	
		newPos = this.transform.position;
	}
	void Update ()
	{
		if (PlayerHit) {
			newPos.x = Mathf.Clamp (newPos.x, -6, 6);
			ObjectRB.position = new Vector3 (newPos.x, this.transform.position.y, this.transform.position.z);
		}
	}
	void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.tag == "Player") {
			PlayerHit = true;
			ObjectRB.isKinematic = false;
		}
	}
}
