/*
 * When the player touches this pickup, it plays the pickup sound, reports it to MissionManager,
 * activates the SpeedBoostDuration object, refills its timer and hides itself.
 */
using UnityEngine;

public class SpeedBoostPowerUp : MonoBehaviour
{

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            SoundController.get.SpeedUpSFX();
            MissionManager.get.PickUpSpeedUp();
            foreach (Transform child in PowerUpDurationController.get.transform)
            {
                if (child.gameObject.name == "SpeedBoostDuration")
                {
                    // Activation comes before Replenish, so OnEnable records the base speed first.
                    // If the object is already active, only the timer is refilled.
                    child.gameObject.SetActive(true);

                    SpeedBoostDuration.get.Replenish();

                    break;
                }
            }

            this.gameObject.SetActive(false);
        }
    }

}
