/*
 * Magnet pickup: on player contact it plays a sound, reports to missions, shows and refills the
 * MagnetDuration bar, turns on the player's CoinMagnet child, and then disables itself.
 */
using UnityEngine;

public class MagnetPowerUp : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            SoundController.get.MagnetSFX();
            MissionManager.get.PickUpMagnet();
            foreach (Transform child in PowerUpDurationController.get.transform)
            {
                if (child.gameObject.name == "MagnetDuration")
                {
                    // Activating the bar before Replenish lets its Awake run on a first pickup, so
                    // MagnetDurationUI.get is assigned before it is used.
                    child.gameObject.SetActive(true);
                    MagnetDurationUI.get.Replenish();
                    break;
                }
            }
            foreach (Transform child in PlayerMover.get.transform)
            {
                if (child.gameObject.name == "CoinMagnet")
                {
                    child.gameObject.SetActive(true);
                    break;
                }
            }
            gameObject.SetActive(false);
        }
    }
}
