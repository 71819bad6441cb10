/*
 * Moves a vehicle along world z at movementSpeed: Update computes the target position and
 * FixedUpdate writes it to the rigidbody while the player lives and the vehicle is less than 100
 * units past the player's z. Hitting an Obstacle sets hit, stopping motion until re-enabled.
 */
using UnityEngine;

public class VehicleMover : MonoBehaviour
{
    public float movementSpeed;
    public float distance;

    bool hit;
    Rigidbody VehicleRB;
    public Vector3 newPos;
    public float YRot;
    float ownSpeed;

    void Awake()
    {
        ownSpeed = movementSpeed;
    }

    /// <summary>
    /// A StayPut spawn point parks the vehicle; its own speed comes back for the next use.
    /// </summary>
    void OnDisable()
    {
        movementSpeed = ownSpeed;
    }

    void OnEnable()
    {
        VehicleRB = GetComponent<Rigidbody>();
        VehicleRB.isKinematic = true;
        hit = false;
        // This is the rotation quaternion's y component, not degrees; only its sign is used, with
        // positive meaning travel toward -z.
        YRot = transform.rotation.y;
        this.newPos.x = transform.position.x;
        this.newPos.z = transform.position.z;
    }

    void Update()
    {
        this.newPos.y = transform.position.y;


        // A vehicle spawned at x 7 is pulled to x 5 when FixedUpdate applies newPos.
        this.newPos.x = Mathf.Clamp(this.newPos.x, -5, 5);

        if (hit == true)
        {
            return;
        }
        if (this.YRot > 0)
        {
            this.newPos.z = transform.position.z + -this.movementSpeed * Time.deltaTime;
        }

        else
        {
            this.newPos.z = transform.position.z + this.movementSpeed * Time.deltaTime;
        }

    }

    void FixedUpdate()
    {
        this.distance = transform.position.z - PlayerMover.get.transform.position.z;

        if (hit == true)
        {
            return;
        }

        if (PlayerMover.isDead == false)
        {

            // A vehicle behind the player has negative distance, so it keeps moving too.
            if (this.distance < 100f)
            {
                VehicleRB.isKinematic = false;
                VehicleRB.position = new Vector3(this.newPos.x, this.newPos.y, this.newPos.z);
            }
        }
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Obstacle")
        {
            hit = true;
            if (PlayerMover.isDead == true)
            {
                VehicleRB.isKinematic = false;
            }
        }
        if (other.gameObject.tag == "Player")
        {
            VehicleRB.isKinematic = false;
        }
    }

    void OnCollisionStay(Collision other)
    {
        if (other.gameObject.tag == "Obstacle")
        {
            hit = true;
            if (PlayerMover.isDead == true)
            {
                VehicleRB.isKinematic = false;
            }
            else
            {
                // While the player lives, a vehicle pressed against an obstacle is held kinematic
                // so physics stops pushing it.
                VehicleRB.isKinematic = true;
            }
        }
        if (other.gameObject.tag == "Player")
        {
            VehicleRB.isKinematic = false;
        }
    }
}
