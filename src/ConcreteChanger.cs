/*
 * Keeps the rigidbody kinematic until the player collides with it, then lets physics move it, and
 * drops its mass to 0.1 while speed-up is on. OnDisable puts back the mass read in OnEnable.
 */
using UnityEngine;

public class ConcreteChanger : MonoBehaviour
{
    private Rigidbody ObjectRB;
    private float OriginalMass;

    void OnEnable()
    {
        ObjectRB = GetComponent<Rigidbody>();
        ObjectRB.isKinematic = true;
        OriginalMass = ObjectRB.mass;
    }

    void OnDisable()
    {
        // OnEnable reads the mass again, so without this a re-enabled object would take 0.1 as its
        // original mass.
        ObjectRB.mass = OriginalMass;
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player")
        {
            ObjectRB.isKinematic = false;

            if (PlayerMover.OnSpeedUp)
                ObjectRB.mass = 0.1f;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag != "Player")
        {
            GetComponent<BoxCollider>().isTrigger = false;
            if (PlayerMover.OnSpeedUp)
                ObjectRB.mass = 0.1f;
        }
    }
}
