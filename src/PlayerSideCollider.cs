/*
 * Counts obstacle bumps against the player's side and shows them as smoke: one bump gives light
 * smoke, two give heavier smoke, and more make it rise. Each bump pushes the player back toward
 * the lane it came from, and a third bump outside recovery passes the obstacle to
 * PlayerMover.MidCollide. While the orange smoke plays, IncreaseHealth removes one bump at a time.
 */
using UnityEngine;

public class PlayerSideCollider : MonoBehaviour
{
    public int NoOfBump;
    private float RecoveryRate = 5;

    public ParticleSystem SmokeBlack;
    public ParticleSystem SmokeOrange;

    /// <summary>
    /// Static handle set in Awake, pointing at the last awakened instance.
    /// </summary>
    public static PlayerSideCollider get;

    private void Awake()
    {
        get = this;
    }

    private void Start()
    {
        SmokeBlack.Stop();
        SmokeOrange.Stop();
        NoOfBump = 0;
    }

    private void Update()
    {
        if(SmokeOrange.isPlaying)
        {
            // One bump heals every 5 seconds; the wait starts again after each heal.
            RecoveryRate -= Time.deltaTime;

            if (RecoveryRate < 0)
            {
                IncreaseHealth();
                RecoveryRate = 5f;
            }
        }
    }

    /// <summary>
    /// A count below 0 is clamped back to 0 and the smoke stops; e.g. from 2 the count becomes 1,
    /// and ChangeEmission drops both rates to 20.
    /// </summary>
    private void IncreaseHealth()
    {
        NoOfBump--;

        if (NoOfBump < 0)
        {
            NoOfBump = 0;
            RemoveSmoke();
        }

        ChangeEmission();
    }

    public void ChangeEmission()
    {
        // Gravity is reset on every call, so smoke rises only while more than two bumps remain; at
        // three or more, the rates stay as last set.
        SmokeBlack.gravityModifier = 0;
        SmokeOrange.gravityModifier = 0;

        if (NoOfBump == 0)
        {
            RemoveSmoke();
        }
        else if (NoOfBump == 1)
        {
            SmokeBlack.Play();
            SmokeBlack.emissionRate = 20;
            SmokeOrange.emissionRate = 20;         
            
        }
        else if (NoOfBump == 2)
        {
            SmokeBlack.Play();
            SmokeBlack.emissionRate = 50;
            SmokeOrange.emissionRate = 50;        
        }
        else if (NoOfBump > 2)
        {
            SmokeBlack.gravityModifier = -10;
            SmokeOrange.gravityModifier = -10;  
        }
    }

    public void RemoveSmoke()
    {
        SmokeBlack.Stop();
        SmokeOrange.Stop();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Obstacle")
        {
            // During a speed-up, or while RecoveryDuration is above 0, an obstacle clears all
            // damage instead of adding to it.
            if (PlayerMover.OnSpeedUp || PlayerMover.RecoveryDuration > 0f)
            {
                NoOfBump = 0;
                RemoveSmoke();
                return;
            }
                
            CameraMover.get.Shake(0.5f, 0.5f);                      
            NoOfBump++;           
            // Each bump restarts the healing wait.
            RecoveryRate = 5f;
            ChangeEmission();

            // Each pair means the last move went one lane right, which MoveLeft undoes, or one
            // lane left, which MoveRight undoes; e.g. Second to Third followed by a bump goes back
            // to Second. When lane equals prevLane, no push happens.
            if (PlayerMover.lane == PlayerMover.LANE.Second && PlayerMover.prevLane == PlayerMover.LANE.First)
            {         
                PlayerMover.get.MoveLeft();
            }
            else if (PlayerMover.lane == PlayerMover.LANE.Third && PlayerMover.prevLane == PlayerMover.LANE.Second)
            {       
                PlayerMover.get.MoveLeft();
            }
            else if (PlayerMover.lane == PlayerMover.LANE.Fourth && PlayerMover.prevLane == PlayerMover.LANE.Third)
            {         
                PlayerMover.get.MoveLeft();
            }
            else if (PlayerMover.lane == PlayerMover.LANE.Third && PlayerMover.prevLane == PlayerMover.LANE.Fourth)
            {        
                PlayerMover.get.MoveRight();
            }
            else if (PlayerMover.lane == PlayerMover.LANE.Second && PlayerMover.prevLane == PlayerMover.LANE.Third)
            {         
                PlayerMover.get.MoveRight();
            }
            else if (PlayerMover.lane == PlayerMover.LANE.First && PlayerMover.prevLane == PlayerMover.LANE.Second)
            {
                PlayerMover.get.MoveRight();
            }

            // From the third bump on, the obstacle's body is handed to MidCollide.
            if (NoOfBump > 2)
            {
                PlayerMover.get.otherRB = other.gameObject.GetComponent<Rigidbody>();
                PlayerMover.get.MidCollide();
            }
        }
    }
}
