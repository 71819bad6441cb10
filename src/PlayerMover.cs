/*
 * Drives a four-lane runner: Update turns keyboard input into lane changes and jumps, and
 * FixedUpdate moves the rigidbody forward at MovementSpeed while easing x toward the chosen lane's
 * target. Collision callbacks keep the grounded, ramp and airborne flags that gate jumping and
 * landing effects, and a ramp boost saved in tmp is restored on landing. Static fields (lane,
 * prevLane, isDead, Hit, Recovering, RecoveryDuration, OnSpeedUp) are shared with
 * PlayerSideCollider, which bounces the player back a lane and calls MidCollide with otherRB
 * already set. Turning starts 1.5 s after GameCore's start event, and a fatal hit opens the
 * continue panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class PlayerMover : MonoBehaviour
{
    /// <summary>
    /// Lanes map to x targets in MoveLeft and MoveRight: First -4.66, Second -1.39, Third 1.39,
    /// Fourth 4.66.
    /// </summary>
    public enum LANE { First, Second, Third, Fourth };

    /// <summary>
    /// instance and get both point at the most recently awakened mover.
    /// </summary>
    private static PlayerMover instance = null;
    public static PlayerMover Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// Written by MoveLeft and MoveRight; prevLane holds the lane before the latest move so
    /// PlayerSideCollider can tell which way the player came from.
    /// </summary>
    public static PlayerMover.LANE lane;
    public static PlayerMover.LANE prevLane;
    public static Vector3 newPos;
    public float MovementSpeed = 0f;
    /// <summary>
    /// Holds the speed to return to: the inspector speed until MovementStart, then the pre-ramp
    /// speed while a ramp boost is active.
    /// </summary>
    public float tmp;

    public float Ypos;
    /// <summary>
    /// Both intervals count down in Update and stop at 0; jumpInterval is the 1 s jump cooldown,
    /// and landInterval keeps a road contact within 0.5 s of a ramp from counting as the landing.
    /// </summary>
    private float jumpInterval = 0;
    private float landInterval = 0;
    public bool grounded;
    public bool onRamp;
    public bool onAir;
    public bool onRoof;
    public bool onJump;
    public Rigidbody PlayerRB;
    public Rigidbody otherRB;

    public static PlayerMover get;
    public GameObject CPanel;

    public static bool OnSpeedUp = false;

    [HideInInspector]
    public GameObject Hand;
    [HideInInspector]
    public GameObject LeftArrow;
    [HideInInspector]
    public GameObject RightArrow;
    [HideInInspector]
    public GameObject UpArrow;
    [HideInInspector]
    public GameObject TutorialPrefab;

    public static bool Hit = false;

    public static bool isDead = false;

    public static bool Recovering = false;
    /// <summary>
    /// Counts down in FixedUpdate once the game has started; at 0 Recovering is cleared, and
    /// PlayerSideCollider ignores obstacles while it is above 0.
    /// </summary>
    public static float RecoveryDuration = 2f;

    public ParticleSystem CoinEffect;
    public ParticleSystem SmokePuff;
    public ParticleSystem[] Spark;

    private float currentPosX;
    /// <summary>
    /// Lane x target that FixedUpdate eases toward.
    /// </summary>
    private float PlayerPosxTo;
    public bool isOkToTurn = false;
    public CameraMover cameraMover;
    private bool doneInitialAcceleration;

    private void Awake()
    {
        GameCore.OnIsGameStartChanged += ProcessStartTurning;
        instance = this;
        this.PlayerRB = GetComponent<Rigidbody>();
        get = this;
        
        lane = LANE.Second;
        // MovementStart runs 0.5 s after Awake and restores the speed that Start zeroes;
        // IncreaseMovementSpeed then runs every second from 2 s on.
        Invoke("MovementStart", 0.5f);
        InvokeRepeating("IncreaseMovementSpeed", 2f, 1);
    }

    private void Start()
    {
        isDead = false;
        Hit = false;
        // The inspector speed is parked in tmp, and the player stands still until MovementStart.
        PlayerPosxTo = transform.position.x;
        tmp = MovementSpeed;
        MovementSpeed = 0f;
        newPos = transform.position;
    }

    private void OnDestroy()
    {
        GameCore.OnIsGameStartChanged -= ProcessStartTurning;
    }

    private void MovementStart()
    {
        MovementSpeed = tmp;
    }

    // Update is called once per frame
    void Update()
    {
        // The timers tick before the start check, so they keep counting down even while the game
        // is not started.
        jumpInterval -= Time.deltaTime;

        landInterval -= Time.deltaTime;

        if (landInterval < 0)
        {
            landInterval = 0;
        }

        if (jumpInterval < 0)
        {
            jumpInterval = 0;
        }

        if (!GameCore.IsGameStart)
            return;

        if (cameraMover.isOkToPosition)
        {
            // Each frame closes 15·deltaTime of the gap to 30; e.g. at 60 fps from 0 the first
            // frame gives 7.5. Once speed reaches 30 the flag is set, and only
            // IncreaseMovementSpeed changes it after that.
            if (!doneInitialAcceleration)
            {
                MovementSpeed = Mathf.Lerp(MovementSpeed, 30f, Time.deltaTime * 15f);
                if (MovementSpeed >= 30)
                    doneInitialAcceleration = true;
            }

            // isOkToTurn becomes true 1.5 s after the start event; only one action is taken per
            // frame, with left checked first.
            if (isOkToTurn)
            {
                if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A))
                {
                    if (lane != LANE.First)
                    {
                        MoveLeft();
                    }

                }
                else if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D))
                {
                    if (lane != LANE.Fourth)
                    {
                        MoveRight();
                    }

                }
                else if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W))
                {
                    Jump();
                }
            }
        }
    }

    private void FixedUpdate()
    {
        if (!GameCore.IsGameStart)
            return;

        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so this drains one second of
        // RecoveryDuration per second of game time.
        RecoveryDuration -= Time.deltaTime;

        if (RecoveryDuration <= 0)
        {
            RecoveryDuration = 0;
            Recovering = false;
        }

        if (!isDead)
        {
            Ypos = transform.position.y;

            // Limits height to 0..7 before the position is written back.
            Ypos = Mathf.Clamp(Ypos, 0f, 7);

            newPos.z = transform.position.z + (MovementSpeed * Time.deltaTime);

            // Each step moves 7·deltaTime of the remaining x gap; e.g. from -1.39 toward 1.39 with
            // a 0.02 s step, the first step covers 14% of 2.78, about 0.39.
            currentPosX = Mathf.Lerp(transform.position.x, PlayerPosxTo, Time.deltaTime * 7f);

            // While recovering, the player is pinned at y 1; otherwise the capsule is made solid
            // again on every step.
            if (Recovering)
            {
                PlayerRB.position = new Vector3(currentPosX, 1, newPos.z);
            }
            else
            {
                GetComponent<CapsuleCollider>().isTrigger = false;
                PlayerRB.position = new Vector3(currentPosX, Ypos, newPos.z);
            }

            // Eases rotation back toward upright, undoing the tilt that lane changes apply.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.identity, Time.deltaTime * 10f);
        }
    }

    void ProcessStartTurning()
    {
        StartCoroutine(StartTurning());
    }

    IEnumerator StartTurning()
    {
        yield return new WaitForSeconds(1.5f);
        isOkToTurn = true;
    }

    public void PlayCoinParticle()
    {
        // Restarting a playing system lets each coin show its burst from the start.
        if (CoinEffect.isPlaying)
        {
            CoinEffect.Stop();
            CoinEffect.Play();
        }
        else
        {
            CoinEffect.Play();

        }

    }

    public void ShowContinuePanel()
    {
        CPanel.SetActive(true);
    }

    public void OnHit()
    {

        // One hit per life: calls made while dead, already hit or recovering do nothing.
        if (isDead || Hit || Recovering)
        {
            return;
        }

        SoundController.get.HitSFX();
        GetComponent<BoxCollider>().enabled = true;
        CameraMover.get.Shake(0.5f, 1f);
        Hit = true;
        SmokePuff.Play();
        PlayerAnimator.PlayerAnimation.CrossFade("hit");
        isDead = true;
        GameCore.InterstitialCounter++;
        // The panel opens 0.7 s later through Invoke by name, so ShowContinuePanel must keep its
        // name.
        Invoke("ShowContinuePanel", 0.7f);
    }

    private void OnTriggerStay(Collider other)
    {
        // Touching a ramp ends recovery early and makes the capsule solid.
        if(other.tag == "Ramp")
        {
            Recovering = false;
            GetComponent<CapsuleCollider>().isTrigger = false;
        }
    }

    private void OnCollisionEnter(Collision other)
    {
        // Once dead or hit, contacts no longer change flags or effects.
        if (isDead || Hit)
        {
            return;
        }

        if (other.gameObject.tag == "Road")
        {
            // onAir is set only by a ramp contact, so the heavy 25-particle landing and the speed
            // restore happen only after a ramp flight; a plain jump gets the lighter 5-particle
            // effect below.
            if (onAir && landInterval <= 0)
            {
                SoundController.get.LandSFX();
                Spark[0].maxParticles = 25;
                Spark[1].maxParticles = 25;
                Spark[0].Play();
                Spark[1].Play();
                CameraMover.get.Shake(0.09f, 1.5f);
                MovementSpeed = tmp;
                // Cleared only here, so a road contact within the 0.5 s leaves the real landing
                // to restore the speed.
                onAir = false;
            }

            if (onJump)
            {
                SoundController.get.LandFromJumpSFX();
                Spark[0].maxParticles = 5;
                Spark[1].maxParticles = 5;
                Spark[0].Play();
                Spark[1].Play();
                CameraMover.get.Shake(0.09f, 0.5f);
            }
            
            onJump = false;
            grounded = true;

        }
        else if (other.gameObject.tag == "Ramp")
        {
            // tmp is saved only on the first ramp contact of a flight, so repeated ramp contacts
            // do not store the boosted speed; e.g. 40 becomes 50 with tmp 40, and the landing sets
            // it back to 40.
            if (!onAir)
            {              
                tmp = MovementSpeed;
                MovementSpeed = MovementSpeed + 10;
            }
            landInterval = 0.5f;
            grounded = false;
            onRamp = true;
            onAir = true;
        }
        else if (other.gameObject.tag == "Roof")
        {
            onRoof = true;
        }
        else if (other.gameObject.tag == "NonObstacle")
        {
            // Knocks the prop forward, sideways in a random direction (Range(0, 2) yields 0 or 1)
            // and up, then makes its box collider a trigger so the player passes through it.
            CameraMover.get.Shake(0.09f, 0.5f);
            SoundController.get.HitNonObstacleSFX();

            other.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.forward * 150, ForceMode.Force);

            int rand = UnityEngine.Random.Range(0, 2);

            if (rand == 0)
            {
                other.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.right * 70, ForceMode.Force);
            }
            else
            {
                other.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.left * 70, ForceMode.Force);
            }

            other.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.up * 15, ForceMode.Force);
            other.gameObject.GetComponent<Rigidbody>().AddTorque(transform.localEulerAngles * 5);
            other.gameObject.GetComponent<BoxCollider>().isTrigger = true;
        }
    }

    private void OnCollisionExit(Collision other)
    {
        if (other.gameObject.tag == "Ramp")
        {
            onRamp = false;
        }
        else if (other.gameObject.tag == "Roof")
        {
            onRoof = false;
        }
    }

	/// <summary>
	/// Recording prevLane before the change lets PlayerSideCollider undo the move. From First no
	/// branch matches, so the lane stays and prevLane equals lane. The tilt applies only on the
	/// ground, and FixedUpdate eases it back.
	/// </summary>
	public void MoveLeft()
    {
        if (isDead)
            return;

        CheckTutorial();

        prevLane = lane;

        if (lane == LANE.Fourth)
        {
            if (grounded)
                transform.DORotate(new Vector3(transform.localEulerAngles.x, -15, transform.localEulerAngles.z), 0.1f);
            PlayerPosxTo = 1.39f;
            lane = LANE.Third;                    
        }
        else if (lane == LANE.Third)
        {
            if (grounded)
                transform.DORotate(new Vector3(transform.localEulerAngles.x, -15, transform.localEulerAngles.z), 0.1f);
            PlayerPosxTo = -1.39f;
            lane = LANE.Second;
            
        }
        else if (lane == LANE.Second)
        {
            if (grounded)
               transform.DORotate(new Vector3(transform.localEulerAngles.x, -15, transform.localEulerAngles.z), 0.1f);
            PlayerPosxTo = -4.66f;
            lane = LANE.First;
            
        }
    }

    public void MoveRight()
    {

        if (isDead)
            return;

        CheckTutorial();

        prevLane = lane;

        // A move also resumes time if it was stopped at 0.
        if (Time.timeScale == 0f)
            Time.timeScale = 1f;

        if (lane == LANE.First)
        {
            if (grounded)
                transform.DORotate(new Vector3(transform.localEulerAngles.x, 15, transform.localEulerAngles.z), 0.1f);
            PlayerPosxTo = -1.39f;
            lane = LANE.Second;

        }
        else if (lane == LANE.Second)
        {
            if (grounded)
               transform.DORotate(new Vector3(transform.localEulerAngles.x, 15, transform.localEulerAngles.z), 0.1f);
            PlayerPosxTo = 1.39f;
            lane = LANE.Third;
                         
        }
        else if (lane == LANE.Third)
        {
            if (grounded)
                transform.DORotate(new Vector3(transform.localEulerAngles.x, 15, transform.localEulerAngles.z), 0.1f);
            PlayerPosxTo = 4.66f;
            lane = LANE.Fourth;
        }
    }

    /// <summary>
    /// Runs every second, and the gain shrinks as speed rises; e.g. 35 becomes 35.35, 45 becomes
    /// 45.3 and 60 becomes 60.1. Above 70 speed is set back to 70, and at or below 29 nothing
    /// changes.
    /// </summary>
    private void IncreaseMovementSpeed()
    {
        if(MovementSpeed > 70)
        {
            MovementSpeed = 70;
        }
        else if (MovementSpeed > 50)
        {
            MovementSpeed = MovementSpeed + 0.1f;
        }
        else if (MovementSpeed > 40)
        {
            MovementSpeed = MovementSpeed + 0.3f;
        }
        else if (MovementSpeed > 29)
        {
            MovementSpeed = MovementSpeed + 0.35f;
        }
    }

    public void Jump()
    {
        if (isDead)
            return;

        if (onJump)
            return;

        CheckTutorial();

        // A jump needs ground, an elapsed 1 s cooldown and no ramp contact; the tutorial is
        // cleared even when the jump is refused.
        if (grounded && jumpInterval <= 0)
        {
            if (onRamp)
                return;

            jumpInterval = 1f;
            onJump = true;
            grounded = false;

            transform.DORotate(new Vector3(-10, 0, 0), 0.1f);
            // VelocityChange adds 8 units/s upward regardless of mass.
            PlayerRB.AddForce(Vector3.up * 8f, ForceMode.VelocityChange);
            SoundController.get.JumpSFX();

            JumpAnimation();
        }
    }

    /// <summary>
    /// Chained pitch tweens: -15 over 0.5 s, 5 over 0.2 s, -2 over 0.25 s, then 0 over 0.2 s, 1.15
    /// s in all.
    /// </summary>
    public void JumpAnimation()
    {
        transform.DOLocalRotate(new Vector3(-15, 0, 0), 0.5f).OnComplete(JumpAnimation2);        
    }
    public void JumpAnimation2()
    {
        transform.DOLocalRotate(new Vector3(5, 0, 0), 0.2f).OnComplete(JumpAnimation3);
    }
    public void JumpAnimation3()
    {
        transform.DOLocalRotate(new Vector3(-2, 0, 0), 0.25f).OnComplete(JumpAnimation4);
    }
    public void JumpAnimation4()
    {
        transform.DOLocalRotate(new Vector3(0, 0, 0), 0.2f);
    }

    /// <summary>
    /// Runs on every move or jump attempt. While the tutorial object is active, it clears the
    /// TutorialSwipeMover flags, hides the hand and arrows and resumes time. Expects TutorialPrefab
    /// to be assigned.
    /// </summary>
    private void CheckTutorial()
    {
        if (TutorialPrefab.activeSelf)
        {

            TutorialSwipeMover.MoveToLeft = false;
            TutorialSwipeMover.MoveToRight = false;
            TutorialSwipeMover.MoveToUp = false;
            Hand.SetActive(false);
            LeftArrow.SetActive(false);
            RightArrow.SetActive(false);
            UpArrow.SetActive(false);

            Time.timeScale = 1f;
        }
    }

    /// <summary>
    /// Called by PlayerSideCollider after it sets otherRB to the obstacle's body, and does nothing
    /// on a ramp. With OnSpeedUp the obstacle is thrown up and the player survives. Otherwise the
    /// obstacle is pushed up and forward by 170 plus speed (e.g. 210 at speed 40), and OnHit ends
    /// the run unless its guards block it.
    /// </summary>
    public void MidCollide()
    {
        if (onRamp)
            return;

        float forceVal;

        if(OnSpeedUp)
        {
            CameraMover.get.Shake(0.2f, 3f);
            forceVal = 50 + MovementSpeed;
            otherRB.AddForce(Vector3.up * (100), ForceMode.Force);
            otherRB.AddTorque(transform.localEulerAngles * 5);
            SoundController.get.HitSFX();
        }
        else
        {
            forceVal = 170 + MovementSpeed;           
            otherRB.AddForce(Vector3.up * (forceVal), ForceMode.Force);
            otherRB.AddForce(Vector3.forward * (forceVal), ForceMode.Force);
            otherRB.AddTorque(transform.localEulerAngles * 100);
            OnHit();
        }
    }
}
