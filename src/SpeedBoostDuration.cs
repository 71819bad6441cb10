/*
 * Runs the speed boost while its object is active. Enabling records the player's base speed and
 * raises PlayerMover.OnSpeedUp. Each frame raises the speed toward a cap and drains the UI bar.
 * When time runs out it turns off motion blur, the player's Armor child and the SpeedBoostDuration
 * object under PowerUpDurationController. Disabling restores the recorded base speed.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class SpeedBoostDuration : MonoBehaviour
{
    public UnityEngine.UI.Image SpeedBoostBar;
    public int lvl0Duration, lvl1Duration, lvl2Duration, lvl3Duration, lvl4Duration, lvl5Duration;

    public GameObject MainCamera;
    private float maxValue;
    private float Duration;
    private float baseSpeed;

    public static SpeedBoostDuration get;

    void Awake()
    {
        // This overwrites any inspector values: the bar must be an Image on this same GameObject,
        // and the camera is the one tagged main.
        get = this;
        MainCamera = Camera.main.gameObject;
        SpeedBoostBar = GetComponent<UnityEngine.UI.Image>();
    }

    public void Replenish()
    {
        // A NitroLvl outside 0–5 leaves Duration unchanged. maxValue is reset to the new full
        // duration, so the bar shows the fraction that remains.
        if(DataHolder.NitroLvl == 0)
        {
            Duration = lvl0Duration;
        }
        else if (DataHolder.NitroLvl == 1)
        {
            Duration = lvl1Duration;
        }
        else if (DataHolder.NitroLvl == 2)
        {
            Duration = lvl2Duration;
        }
        else if (DataHolder.NitroLvl == 3)
        {
            Duration = lvl3Duration;
        }
        else if (DataHolder.NitroLvl == 4)
        {
            Duration = lvl4Duration;
        }
        else if (DataHolder.NitroLvl == 5)
        {
            Duration = lvl5Duration;
        }
        maxValue = Duration;
    }


    void OnEnable()
    {        
        PlayerMover.OnSpeedUp = true;
        baseSpeed = PlayerMover.get.MovementSpeed;
    }

    void OnDisable()
    {
        PlayerMover.OnSpeedUp = false;
        PlayerMover.get.MovementSpeed = baseSpeed;
    }

    void Update()
    {

        if (Duration < 0f)
        {
            Duration = 0f;
            MainCamera.GetComponent<MotionBlur>().enabled = false;
            foreach (Transform child in PlayerMover.get.transform)
            {
                if (child.gameObject.name == "Armor") 
                {
                    child.gameObject.SetActive(false);
                    break;
                }
            }

            foreach (Transform child in PowerUpDurationController.get.transform)
            {
                if (child.gameObject.name == "SpeedBoostDuration") 
                {
                    child.gameObject.SetActive(false);
                    break;
                }
            }
        }
        else
        {
            MainCamera.GetComponent<MotionBlur>().enabled = true;

            // Speed rises by 1 per frame, so how fast it climbs depends on frame rate. The cap
            // depends on the base speed band: below 35 caps at 55, below 45 at 65, below 55 at 70,
            // and below 65 at 75. From 65 up there is no boost. For example, a base of 40 climbs
            // 41, 42, and so on until it reaches 65.
            if (baseSpeed < 35f)
            {
                if (PlayerMover.get.MovementSpeed < 55f)
                {
                    PlayerMover.get.MovementSpeed += 1f;
                }
            }
            else if (baseSpeed < 45f)
            {
                if (PlayerMover.get.MovementSpeed < 65)
                {
                    PlayerMover.get.MovementSpeed += 1f;
                }
            }
            else if (baseSpeed < 55f)
            {
                if (PlayerMover.get.MovementSpeed < 70f)
                {
                    PlayerMover.get.MovementSpeed += 1f;
                }
            }
            else if (baseSpeed < 65)
            {
                if (PlayerMover.get.MovementSpeed < 75f)
                {
                    PlayerMover.get.MovementSpeed += 1f;
                }
            }
        }
        
        Duration -= Time.deltaTime;
        // If maxValue is 0, because Replenish has not run or the level's duration is 0, this float
        // division gives infinity or NaN instead of throwing.
        SpeedBoostBar.fillAmount = Duration / maxValue;
    }
}
