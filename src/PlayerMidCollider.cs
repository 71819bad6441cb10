using UnityEngine;

/// <summary>
/// Player trigger that hands obstacle contacts and their rigidbody to PlayerMover.
/// </summary>
public class PlayerMidCollider : MonoBehaviour {

	public static PlayerMidCollider get;
	void Awake () {
		get = this;
	}
	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Obstacle") {
			PlayerMover.get.otherRB = other.gameObject.GetComponent<Rigidbody> ();
			PlayerMover.get.MidCollide ();
		}
	}
	/// <summary>
	/// Hides the obstacle that ended the run; this collider and the side collider both hand it to
	/// PlayerMover.
	/// </summary>
	public void DestroyOther () {
		PlayerMover.get.otherRB.gameObject.SetActive (false);
	}
}
