/*
 * Spins the wheel about x, scaled by WheelSpeed, whenever the player's MovementSpeed is positive.
 */
using UnityEngine;

public class WheelRotator : MonoBehaviour {

    public float WheelSpeed;

    void Update()
    {
        if (PlayerMover.get.MovementSpeed > 0)
        {
            transform.Rotate(new Vector3(20, 0, 0) * (Time.deltaTime * WheelSpeed));
        }

          

    }

}
