/*
 * On player contact, adds one gem to both GameCore.PlayerData and DataHolder, tells missions,
 * plays a sound and disables itself.
 */
using UnityEngine;

public class GemPickUpScript : MonoBehaviour
{
	void OnTriggerEnter(Collider other) 
	{
		if (other.tag == "Player")
		{
			GameCore.PlayerData.Gem++;
			DataHolder.Gem++;
			MissionManager.get.PickUpGem();
			SoundController.get.GemSFX ();
			this.gameObject.SetActive (false);
		}
	}
}
