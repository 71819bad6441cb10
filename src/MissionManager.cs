/*
 * Tracks three missions for each of six stages. On enable it moves the stage forward from the
 * completion flags saved in DataHolder, shows that stage's three mission lines, and then fades and
 * hides its panel. Gameplay scripts raise the static per-run counters and call UpdateMission,
 * which sets DataHolder flags once a threshold is met. One-off events set their flags through the
 * small public methods, and each one counts only while its own stage is current.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MissionManager : MonoBehaviour {
	public Text txtcurrentMission;

	public Text txtMission1;
	public Text txtMission2;
	public Text txtMission3;
	public Image MissionPanel;

	//collect counter
	public static int CoinsCollected;

	//jump over counters
	public static int JumpedOver;
	/// <summary>
	/// Counts only obstacles marked NormalObstacle, while JumpedOver counts every kind.
	/// </summary>
	public static int JumpedOverObstacle;
	public static int JumpedOverTruck;
	public static int JumpedOverJeepney;
	public static int JumpedOverJeepneyWithPassenger;
	public static int JumpedOverBus;
	public static int JumpedOverCar;
	public static int JumpedOverTricycle;
	public static int JumpedOverRallyist;
	public static int JumpedOverRoadConstruction;
	public static int JumpedOverMayniladConstruction;
	public static int JumpedOverVendor;

	//mission lines
	string M1_1 = "Collect 50 Coins in a single run";
	string M1_2 = "Reach 100 Meters  in a single run";
	string M1_3 = "Jump Over 5 Obstacles  in a single run";

	string M2_1 = "Buy a Float Upgrade";
	string M2_2 = "Jump over 5 Planking Rallyist  in a single run";
	string M2_3 = "Crash to a Vendor";

	string M3_1 = "Collect 100 Coins";
	string M3_2 = "Collect a magnet PowerUp";
	string M3_3 = "Crash head-on an incoming vehicle";

	string M4_1 = "Jump Over 5 Road Construction in a single run";
	string M4_2 = "Become Invincible";
	string M4_3 = "Jump 20 times in a single run";

	string M5_1 = "Jump Over 5 vendor in a single run";
	string M5_2 = "Pick Up a Sack of Coin";
	string M5_3 = "Jump 30 times in a single run";

	string M6_1 = "Jump Over 5 tricycle in a single run";
	string M6_2 = "Pick Up a Gem";
	string M6_3 = "Jump 50 times in a single run";

	/// <summary>
	/// Awake sets this, and the trigger and collider scripts reach UpdateMission and the event
	/// methods through it.
	/// </summary>
	public static MissionManager get = null;
	void Awake () 
	{
		get = this;
		// The jump-over counters count a single run, and each run loads the scene anew.
		JumpedOver = JumpedOverObstacle = JumpedOverTruck = JumpedOverJeepney = JumpedOverJeepneyWithPassenger = 0;
		JumpedOverBus = JumpedOverCar = JumpedOverTricycle = JumpedOverRallyist = JumpedOverRoadConstruction = 0;
		JumpedOverMayniladConstruction = JumpedOverVendor = 0;
		// MissionPanel is replaced by this object's own Image, which Delayer fades out.
		MissionPanel = this.GetComponent<Image>();
	}
	void OnEnable () 
	{
		// The stage is not saved, so it is found again from the saved flags at each opening.
		CheckMissionSet ();

		// If currentMission falls outside 1 to 6, the three mission texts keep whatever they
		// showed before.
		txtcurrentMission.text = "Mission " + DataHolder.currentMission;
		if (DataHolder.currentMission == 1) {
			txtMission1.text = M1_1;
			txtMission2.text = M1_2;
			txtMission3.text = M1_3;
		} else if (DataHolder.currentMission == 2) {
			txtMission1.text = M2_1;
			txtMission2.text = M2_2;
			txtMission3.text = M2_3;
		} else if (DataHolder.currentMission == 3) {
			txtMission1.text = M3_1;
			txtMission2.text = M3_2;
			txtMission3.text = M3_3;
		} else if (DataHolder.currentMission == 4) {
			txtMission1.text = M4_1;
			txtMission2.text = M4_2;
			txtMission3.text = M4_3;
		} else if (DataHolder.currentMission == 5) {
			txtMission1.text = M5_1;
			txtMission2.text = M5_2;
			txtMission3.text = M5_3;
		} else if (DataHolder.currentMission == 6) {
			txtMission1.text = M6_1;
			txtMission2.text = M6_2;
			txtMission3.text = M6_3;
		}

		// The panel stays for 2 seconds, fades over 0.5 seconds, and then the object deactivates,
		// so enabling it again runs all of OnEnable again.
		StartCoroutine(Delayer());	
	}
	IEnumerator Delayer ()
	{
		yield return new WaitForSeconds (2f);
		MissionPanel.CrossFadeAlpha (0f, 0.5f, false);
		yield return new WaitForSeconds (0.5f);
		this.gameObject.SetActive (false);
	}
	public void UpdateMission ()
	{
		//Mission 1
		if (DataHolder.currentMission == 1) {
			// Each flag is set only once, because the == 0 test keeps the log from repeating on
			// later calls.
			if (CoinsCollected >= 50 && DataHolder.Mission1_1 == 0) {
				DataHolder.Mission1_1 = 1;
				Debug.Log ("Mission 1 of 1 completed");
			} 
			// This test needs strictly more than 100, unlike the >= tests on the counters.
			if (Distance.TraveledDistance > 100 && DataHolder.Mission1_2 == 0) {
				DataHolder.Mission1_2 = 1;
				Debug.Log ("Mission 1 of 2 completed");
			} 
			if (JumpedOverObstacle >= 5 && DataHolder.Mission1_3 == 0) {
				DataHolder.Mission1_3 = 1;
				Debug.Log ("Mission 1 of 3 completed");
			} 
		//Mission 2
		} else if (DataHolder.currentMission == 2) {
			if (JumpedOverRallyist >= 5 && DataHolder.Mission2_2 == 0) {
				DataHolder.Mission2_2 = 1;
				Debug.Log ("Mission 2 of 2 completed");
			}
        //Mission 3
		} else if (DataHolder.currentMission == 3) {
			// In the later stages the flag is set again on every call once the goal is met.
			// Writing 1 again changes nothing here.
			if (CoinsCollected >= 100) {
				DataHolder.Mission3_1 = 1;
			}
        //Mission 4
		} else if (DataHolder.currentMission == 4) {
			if (JumpedOverRoadConstruction >= 5) {
				DataHolder.Mission4_1 = 1;
			}
			// JumpedOver counts every kind of jump-over, so mixed obstacles all add toward 20.
			if (JumpedOver >= 20) {
				DataHolder.Mission4_3 = 1;
			}
			//Mission 5
		} else if (DataHolder.currentMission == 5) {
			// JumpedOverVendor counts jumps over triggers marked Vendor in JumpOverTrigger.
			if (JumpedOverVendor >= 5) {
				DataHolder.Mission5_1 = 1;
			}
			if (JumpedOver >= 30) {
				DataHolder.Mission5_3 = 1;
			}
		//Mission 6
		} else if (DataHolder.currentMission == 6) {
			if (JumpedOverTricycle >= 5) {
				DataHolder.Mission6_1 = 1;
			}
			if (JumpedOver >= 50) {
				DataHolder.Mission6_3 = 1;
			}
		}
	}
	/// <summary>
	/// Each set is checked in order, so every completed set carries the stage on to the next one.
	/// </summary>
	void CheckMissionSet ()
	{
		//check if all missions in a mission are accomplished
		//Mission 1
		if (DataHolder.Mission1_1 == 1 && DataHolder.Mission1_2 == 1 && DataHolder.Mission1_3 == 1) {
			Debug.Log ("Mission set 1 completed");
			DataHolder.MissionSet1 = 1;
			// Example: if the flags of sets 1 and 2 are all 1, one call moves currentMission to 2
			// and then to 3.
			DataHolder.currentMission = 2;
		}
		//Mission 2
		if (DataHolder.Mission2_1 == 1 && DataHolder.Mission2_2 == 1 && DataHolder.Mission2_3 == 1) {
			DataHolder.MissionSet2 = 1;
			DataHolder.currentMission = 3;
		}
		//Mission 3
		if (DataHolder.Mission3_1 == 1 && DataHolder.Mission3_2 == 1 && DataHolder.Mission3_3 == 1) {
			DataHolder.MissionSet3 = 1;
			DataHolder.currentMission = 4;
		}
		//Mission 4
		if (DataHolder.Mission4_1 == 1 && DataHolder.Mission4_2 == 1 && DataHolder.Mission4_3 == 1) {
			DataHolder.MissionSet4 = 1;
			DataHolder.currentMission = 5;
		}
		//Mission 5
		if (DataHolder.Mission5_1 == 1 && DataHolder.Mission5_2 == 1 && DataHolder.Mission5_3 == 1) {
			DataHolder.MissionSet5 = 1;
			DataHolder.currentMission = 6;
		}
		//Mission 6
		if (DataHolder.Mission6_1 == 1 && DataHolder.Mission6_2 == 1 && DataHolder.Mission6_3 == 1) {
			DataHolder.MissionSet6 = 1;
			// The last set keeps the stage at 6, the highest stage OnEnable can show.
			DataHolder.currentMission = 6;
		}
	}
	public void BuyFloat ()
	{
		// The event counts only while its stage is current. Doing it in an earlier stage is not
		// remembered for later.
		if (DataHolder.currentMission == 2) {
			DataHolder.Mission2_1 = 1;
		}	
	}
	public void CrashToVendor ()
	{
		if (DataHolder.currentMission == 2) {
			DataHolder.Mission2_3 = 1;
		}	
	}
	public void PickUpMagnet ()
	{
		if (DataHolder.currentMission == 3) {
			DataHolder.Mission3_2 = 1;
		}
	}
	public void CrashToIncomingVehicle ()
	{
		if (DataHolder.currentMission == 3) {
			DataHolder.Mission3_3 = 1;
		}
	}
	public void PickUpSpeedUp ()
	{
		if (DataHolder.currentMission == 4) {
			DataHolder.Mission4_2 = 1;
		}
	}
	public void PickUpSack ()
	{
		if (DataHolder.currentMission == 5) {
			DataHolder.Mission5_2 = 1;
		}	
	}
	public void PickUpGem ()
	{
		if (DataHolder.currentMission == 6) {
			DataHolder.Mission6_2 = 1;
		}	
	}
}
