/*
 * Once the player has moved more than 100 units past this trigger along z, asks the obstacle pool
 * to spawn and deactivates the trigger, so it spawns once per activation.
 */
using UnityEngine;

public class SpawnTrigger : MonoBehaviour
{
    
    void Update()
    {
        float zDifference = this.transform.position.z - PlayerMover.get.transform.position.z;

        if (zDifference < -100f)
        {
            ObstaclePooling.Instance.Spawn();

            this.gameObject.SetActive(false);
        }
    }
}
