using UnityEngine;

/// <summary>
/// Player trigger that hands obstacle contacts and their rigidbody to PlayerMover.
/// </summary>
public class PlayerMidCollider : MonoBehaviour {

	Transform OtherObject;
	public static PlayerMidCollider get;
	void Awake () {
		get = this;
	}
	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Obstacle") {
			// Remembers the last obstacle touched so DestroyOther can hide it; calling that first
			// would fail on a null field.
			OtherObject = other.gameObject.transform;
			PlayerMover.get.otherRB = other.gameObject.GetComponent<Rigidbody> ();
			PlayerMover.get.MidCollide ();
		}
	}
	public void DestroyOther () {
		OtherObject.gameObject.SetActive (false);
	}
}
