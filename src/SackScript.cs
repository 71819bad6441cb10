/*
 * A sack pickup: player contact adds 50 coins, tells the mission manager, plays sound and
 * particles, then disables the sack. Each re-enable puts it back at its Awake position.
 */
using UnityEngine;

public class SackScript : MonoBehaviour {

	Vector3 OriginalPos;
	// Use this for initialization
	void Awake () {
		OriginalPos = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z );
	}
	
	void OnEnable()
	{
		transform.localPosition = OriginalPos;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			SoundController.get.SackSFX();
			CoinNumber.CoinNoTo += 50;
			MissionManager.get.PickUpSack();
			PlayerMover.Instance.PlayCoinParticle();
			transform.gameObject.SetActive(false);
		}
	}
}
