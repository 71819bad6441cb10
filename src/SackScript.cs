using UnityEngine;

public class SackScript : MonoBehaviour {

	Vector3 OriginalPos;
	// Use this for initialization
	void Awake () {
		// Local start position is captured once so pooled reuse puts the sack back in place.
		OriginalPos = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z );
	}
	
	void OnEnable()
	{
		transform.localPosition = OriginalPos;
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Plays for any collider entering, not just the player.
		SoundController.get.SackSFX();

		if(other.tag == "Player")
		{
			// Sets a target that is 50 above the current count rather than adding to the count
			// directly.
			CoinNumber.CoinNoTo = (int)CoinNumber.CoinNo + 50;
			MissionManager.get.PickUpSack();
			PlayerMover.Instance.PlayCoinParticle();
			transform.gameObject.SetActive(false);
		}
	}
}
