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
			// A vendor is known by its pool name, as ItemGrabber knows it; an incoming vehicle by
			// VehicleMover's own direction test.
			string otherName = other.gameObject.name.ToLower ();
			if (otherName.Equals ("vendor") || otherName.Equals ("vendorwithcustomer"))
				MissionManager.get.CrashToVendor ();
			VehicleMover vehicle = other.gameObject.GetComponent<VehicleMover> ();
			if (vehicle != null && vehicle.YRot > 0)
				MissionManager.get.CrashToIncomingVehicle ();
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
