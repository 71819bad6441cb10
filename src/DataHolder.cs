/*
 * Keeps the game's lasting progress and settings in static fields and copies them to and from
 * PlayerPrefs, one key per field, with each key string equal to its field name. One instance
 * survives scene loads: Awake keeps the first copy and destroys later ones. OnEnable lets only
 * that kept copy call Load, so the statics are filled from storage as it starts. Save is an
 * instance method, so other code reaches it through the static get reference. Pressing R in any
 * frame wipes the stored preferences.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The data sits in statics, so the values do not belong to any one instance; the instance is there
/// to run the Unity callbacks and to carry Save and Load.
/// </summary>
public class DataHolder : MonoBehaviour
{
    /// <summary>
    /// Starts at 1 and is not among the keys Save writes or Load reads, so it holds only for the
    /// running session.
    /// </summary>
    public static int currentMission = 1;
    public static int Gem;
    /// <summary>
    /// Load overwrites this initializer. On a fresh install, where the key is missing, it reads 1.
    /// </summary>
    public static int TutorialOnOff = 1;

    /// <summary>
    /// Upgrade levels, all ints; a missing key loads as 0, so 0 is each level's value on a first
    /// run.
    /// </summary>
    public static int MagnetLvl;
    public static int SpeedBoostLvl;
    public static int SackLvl;
    public static int GemLvl;
    public static int DecalLvl;
    public static int BandLvl;
    public static int NitroLvl;
    /// <summary>
    /// Stored and loaded with the float calls, so whole-number amounts stay exact only up to
    /// 16,777,216; past that, adding small sums can round away.
    /// </summary>
    public static float Coin;

    /// <summary>
    /// Six set values, then three values per set named MissionN_M for set N and slot M, each saved
    /// under a key identical to its field name.
    /// </summary>
    public static int MissionSet1;
    public static int MissionSet2;
    public static int MissionSet3;
    public static int MissionSet4;
    public static int MissionSet5;
    public static int MissionSet6;

    public static int Mission1_1;
    public static int Mission1_2;
    public static int Mission1_3;
    public static int Mission2_1;
    public static int Mission2_2;
    public static int Mission2_3;
    public static int Mission3_1;
    public static int Mission3_2;
    public static int Mission3_3;
    public static int Mission4_1;
    public static int Mission4_2;
    public static int Mission4_3;
    public static int Mission5_1;
    public static int Mission5_2;
    public static int Mission5_3;
    public static int Mission6_1;
    public static int Mission6_2;
    public static int Mission6_3;

    /// <summary>
    /// Six name prefixes, each with Used, UsedLast and UsedTmp counters and matching Traveled,
    /// TraveledLast and TraveledTmp counters; all are ints, and Save and Load handle every one of
    /// them.
    /// </summary>
    public static int RoxasUsed;
    public static int BinayUsed;
    public static int PoeUsed;
    public static int MiriamUsed;
    public static int BayawUsed;
    public static int DuterteUsed;

    public static int RoxasUsedLast;
    public static int BinayUsedLast;
    public static int PoeUsedLast;
    public static int MiriamUsedLast;
    public static int BayawUsedLast;
    public static int DuterteUsedLast;

    public static int RoxasUsedTmp;
    public static int BinayUsedTmp;
    public static int PoeUsedTmp;
    public static int MiriamUsedTmp;
    public static int BayawUsedTmp;
    public static int DuterteUsedTmp;

    public static int RoxasTraveled;
    public static int BinayTraveled;
    public static int PoeTraveled;
    public static int MiriamTraveled;
    public static int BayawTraveled;
    public static int DuterteTraveled;

    public static int RoxasTraveledLast;
    public static int BinayTraveledLast;
    public static int PoeTraveledLast;
    public static int MiriamTraveledLast;
    public static int BayawTraveledLast;
    public static int DuterteTraveledLast;

    public static int RoxasTraveledTmp;
    public static int BinayTraveledTmp;
    public static int PoeTraveledTmp;
    public static int MiriamTraveledTmp;
    public static int BayawTraveledTmp;
    public static int DuterteTraveledTmp;

    /// <summary>
    /// Kept apart from TutorialOnOff; unlike that field it has no explicit default, so a missing
    /// key loads as 0.
    /// </summary>
    public static int TutorialDone;

    /// <summary>
    /// Load overwrites both of these. With no saved keys they read 1, as on first run.
    /// </summary>
    public static float MusicVolumeValue = 1f, SFXVolumeValue = 1f;
    /// <summary>
    /// CharacterSelected and DistanceTraveled are not among the keys Save writes or Load reads, so
    /// they start empty and 0 on each launch.
    /// </summary>
    public static string CharacterSelected = string.Empty;

    public static float DistanceTraveled;
    /// <summary>
    /// Null until the first instance runs Awake; code that calls Save or Load through it before
    /// then gets a null reference.
    /// </summary>
    public static DataHolder get;
    /// <summary>
    /// Saved and loaded as a float; a missing key loads as 0.
    /// </summary>
    public static float VolumeChanged = 0f;

    private void Awake()
    {
        // The first instance to wake claims the reference, and any later copy falls to the branch
        // below.
        if (get == null)
        {
            // Applies to the whole GameObject, so any other components on it also survive scene
            // loads with this one.
            DontDestroyOnLoad(this.gameObject);
            get = this;
        }
        else if (get != this)
        {
            // Destroy is deferred to the end of the frame, so a duplicate still gets OnEnable
            // before it goes away.
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// This runs after Awake on every instance, including duplicates about to be destroyed. Only
    /// the kept instance loads, so a scene that brings in another copy of this object does not
    /// replace changes not yet saved with what PlayerPrefs holds.
    /// </summary>
    private void OnEnable()
    {
        // Runs on each enable of the kept instance, not only the first, so disabling and
        // re-enabling it reloads from storage and drops unsaved changes.
        if (get == this)
            Load();
    }

    private void Update()
    {
        // DeleteAll removes every PlayerPrefs key, not only the ones listed here, but it leaves
        // the static fields as they are. The next Save writes those values straight back. Only a
        // Load before any Save brings back the first-run values.
        if (Input.GetKeyDown(KeyCode.R))
        {
            PlayerPrefs.DeleteAll();
            // Flushes the deletion to disk at once rather than waiting for the application to
            // quit.
            PlayerPrefs.Save();
            Debug.Log("deleted");
        }
    }

    /// <summary>
    /// Writes every persisted field under its own key. Changing a key string here without the same
    /// change in Load, or across versions of saved data, makes Load miss the old key and return the
    /// default.
    /// </summary>
    public void Save()
    {
        // Coin and the volume fields use the float calls on both sides; keep each key's Set and
        // Get types paired when adding or moving fields.
        PlayerPrefs.SetFloat("Coin", Coin);
        PlayerPrefs.SetInt("Gem", Gem);

        PlayerPrefs.SetInt("MagnetLvl", MagnetLvl);
        PlayerPrefs.SetInt("SpeedBoostLvl", SpeedBoostLvl);
        PlayerPrefs.SetInt("SackLvl", SackLvl);
        PlayerPrefs.SetInt("GemLvl", GemLvl);
        PlayerPrefs.SetInt("DecalLvl", DecalLvl);
        PlayerPrefs.SetInt("BandLvl", BandLvl);
        PlayerPrefs.SetInt("NitroLvl", NitroLvl);

        PlayerPrefs.SetInt("MissionSet1", MissionSet1);
        PlayerPrefs.SetInt("MissionSet2", MissionSet2);
        PlayerPrefs.SetInt("MissionSet3", MissionSet3);
        PlayerPrefs.SetInt("MissionSet4", MissionSet4);
        PlayerPrefs.SetInt("MissionSet5", MissionSet5);
        PlayerPrefs.SetInt("MissionSet6", MissionSet6);

        PlayerPrefs.SetInt("Mission1_1", Mission1_1);
        PlayerPrefs.SetInt("Mission1_2", Mission1_2);
        PlayerPrefs.SetInt("Mission1_3", Mission1_3);
        PlayerPrefs.SetInt("Mission2_1", Mission2_1);
        PlayerPrefs.SetInt("Mission2_2", Mission2_2);
        PlayerPrefs.SetInt("Mission2_3", Mission2_3);
        PlayerPrefs.SetInt("Mission3_1", Mission3_1);
        PlayerPrefs.SetInt("Mission3_2", Mission3_2);
        PlayerPrefs.SetInt("Mission3_3", Mission3_3);
        PlayerPrefs.SetInt("Mission4_1", Mission4_1);
        PlayerPrefs.SetInt("Mission4_2", Mission4_2);
        PlayerPrefs.SetInt("Mission4_3", Mission4_3);
        PlayerPrefs.SetInt("Mission5_1", Mission5_1);
        PlayerPrefs.SetInt("Mission5_2", Mission5_2);
        PlayerPrefs.SetInt("Mission5_3", Mission5_3);
        PlayerPrefs.SetInt("Mission6_1", Mission6_1);
        PlayerPrefs.SetInt("Mission6_2", Mission6_2);
        PlayerPrefs.SetInt("Mission6_3", Mission6_3);

        PlayerPrefs.SetInt("TutorialDone", TutorialDone);
        PlayerPrefs.SetInt("TutorialOnOff", TutorialOnOff);

        PlayerPrefs.SetFloat("VolumeChanged", VolumeChanged);

        PlayerPrefs.SetFloat("MusicVolumeValue", MusicVolumeValue);
        PlayerPrefs.SetFloat("SFXVolumeValue", SFXVolumeValue);

        // The UsedTmp and UsedLast writes come in a different order here than in the other five
        // groups; each key is independent, so the order has no effect.
        PlayerPrefs.SetInt("RoxasUsed", RoxasUsed);
        PlayerPrefs.SetInt("RoxasUsedTmp", RoxasUsedTmp);
        PlayerPrefs.SetInt("RoxasUsedLast", RoxasUsedLast);
        PlayerPrefs.SetInt("RoxasTraveled", RoxasTraveled);
        PlayerPrefs.SetInt("RoxasTraveledLast", RoxasTraveledLast);
        PlayerPrefs.SetInt("RoxasTraveledTmp", RoxasTraveledTmp);

        PlayerPrefs.SetInt("BinayUsed", BinayUsed);
        PlayerPrefs.SetInt("BinayUsedLast", BinayUsedLast);
        PlayerPrefs.SetInt("BinayUsedTmp", BinayUsedTmp);
        PlayerPrefs.SetInt("BinayTraveled", BinayTraveled);
        PlayerPrefs.SetInt("BinayTraveledLast", BinayTraveledLast);
        PlayerPrefs.SetInt("BinayTraveledTmp", BinayTraveledTmp);

        PlayerPrefs.SetInt("PoeUsed", PoeUsed);
        PlayerPrefs.SetInt("PoeUsedLast", PoeUsedLast);
        PlayerPrefs.SetInt("PoeUsedTmp", PoeUsedTmp);
        PlayerPrefs.SetInt("PoeTraveled", PoeTraveled);
        PlayerPrefs.SetInt("PoeTraveledLast", PoeTraveledLast);
        PlayerPrefs.SetInt("PoeTraveledTmp", PoeTraveledTmp);

        PlayerPrefs.SetInt("MiriamUsed", MiriamUsed);
        PlayerPrefs.SetInt("MiriamUsedLast", MiriamUsedLast);
        PlayerPrefs.SetInt("MiriamUsedTmp", MiriamUsedTmp);
        PlayerPrefs.SetInt("MiriamTraveled", MiriamTraveled);
        PlayerPrefs.SetInt("MiriamTraveledLast", MiriamTraveledLast);
        PlayerPrefs.SetInt("MiriamTraveledTmp", MiriamTraveledTmp);

        PlayerPrefs.SetInt("BayawUsed", BayawUsed);
        PlayerPrefs.SetInt("BayawUsedLast", BayawUsedLast);
        PlayerPrefs.SetInt("BayawUsedTmp", BayawUsedTmp);
        PlayerPrefs.SetInt("BayawTraveled", BayawTraveled);
        PlayerPrefs.SetInt("BayawTraveledLast", BayawTraveledLast);
        PlayerPrefs.SetInt("BayawTraveledTmp", BayawTraveledTmp);

        PlayerPrefs.SetInt("DuterteUsed", DuterteUsed);
        PlayerPrefs.SetInt("DuterteUsedLast", DuterteUsedLast);
        PlayerPrefs.SetInt("DuterteUsedTmp", DuterteUsedTmp);
        PlayerPrefs.SetInt("DuterteTraveled", DuterteTraveled);
        PlayerPrefs.SetInt("DuterteTraveledLast", DuterteTraveledLast);
        PlayerPrefs.SetInt("DuterteTraveledTmp", DuterteTraveledTmp);

        // Forces the written values to disk now; without it they are normally persisted only when
        // the application quits, so a crash could lose them.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Every missing key reads back as 0 or 0.0, except TutorialOnOff and both volumes, which read
    /// 1. A first run therefore starts with zero coins, gems, levels and mission progress.
    /// </summary>
    public void Load()
    {
        // Mirrors Save key for key, assigning each stored value straight into its static field.
        Coin = PlayerPrefs.GetFloat("Coin");
        Gem = PlayerPrefs.GetInt("Gem");

        MagnetLvl = PlayerPrefs.GetInt("MagnetLvl");
        SpeedBoostLvl = PlayerPrefs.GetInt("SpeedBoostLvl");
        SackLvl = PlayerPrefs.GetInt("SackLvl");
        GemLvl = PlayerPrefs.GetInt("GemLvl");
        DecalLvl = PlayerPrefs.GetInt("DecalLvl");
        BandLvl = PlayerPrefs.GetInt("BandLvl");
        NitroLvl = PlayerPrefs.GetInt("NitroLvl");


        MissionSet1 = PlayerPrefs.GetInt("MissionSet1");
        MissionSet2 = PlayerPrefs.GetInt("MissionSet2");
        MissionSet3 = PlayerPrefs.GetInt("MissionSet3");
        MissionSet4 = PlayerPrefs.GetInt("MissionSet4");
        MissionSet5 = PlayerPrefs.GetInt("MissionSet5");
        MissionSet6 = PlayerPrefs.GetInt("MissionSet6");

        Mission1_1 = PlayerPrefs.GetInt("Mission1_1");
        Mission1_2 = PlayerPrefs.GetInt("Mission1_2");
        Mission1_3 = PlayerPrefs.GetInt("Mission1_3");
        Mission2_1 = PlayerPrefs.GetInt("Mission2_1");
        Mission2_2 = PlayerPrefs.GetInt("Mission2_2");
        Mission2_3 = PlayerPrefs.GetInt("Mission2_3");
        Mission3_1 = PlayerPrefs.GetInt("Mission3_1");
        Mission3_2 = PlayerPrefs.GetInt("Mission3_2");
        Mission3_3 = PlayerPrefs.GetInt("Mission3_3");
        Mission4_1 = PlayerPrefs.GetInt("Mission4_1");
        Mission4_2 = PlayerPrefs.GetInt("Mission4_2");
        Mission4_3 = PlayerPrefs.GetInt("Mission4_3");
        Mission5_1 = PlayerPrefs.GetInt("Mission5_1");
        Mission5_2 = PlayerPrefs.GetInt("Mission5_2");
        Mission5_3 = PlayerPrefs.GetInt("Mission5_3");
        Mission6_1 = PlayerPrefs.GetInt("Mission6_1");
        Mission6_2 = PlayerPrefs.GetInt("Mission6_2");
        Mission6_3 = PlayerPrefs.GetInt("Mission6_3");

        VolumeChanged = PlayerPrefs.GetFloat("VolumeChanged");
        TutorialDone = PlayerPrefs.GetInt("TutorialDone");
        TutorialOnOff = PlayerPrefs.GetInt("TutorialOnOff", 1);


        MusicVolumeValue = PlayerPrefs.GetFloat("MusicVolumeValue", 1f);
        SFXVolumeValue = PlayerPrefs.GetFloat("SFXVolumeValue", 1f);

        // Values come back with no range checks, so whatever was stored, negatives included, is
        // what the game sees.
        RoxasUsed = PlayerPrefs.GetInt("RoxasUsed");
        RoxasUsedLast = PlayerPrefs.GetInt("RoxasUsedLast");
        RoxasUsedTmp = PlayerPrefs.GetInt("RoxasUsedTmp");
        RoxasTraveled = PlayerPrefs.GetInt("RoxasTraveled");
        RoxasTraveledLast = PlayerPrefs.GetInt("RoxasTraveledLast");
        RoxasTraveledTmp = PlayerPrefs.GetInt("RoxasTraveledTmp");

        BinayUsed = PlayerPrefs.GetInt("BinayUsed");
        BinayUsedLast = PlayerPrefs.GetInt("BinayUsedLast");
        BinayUsedTmp = PlayerPrefs.GetInt("BinayUsedTmp");
        BinayTraveled = PlayerPrefs.GetInt("BinayTraveled");
        BinayTraveledLast = PlayerPrefs.GetInt("BinayTraveledLast");
        BinayTraveledTmp = PlayerPrefs.GetInt("BinayTraveledTmp");

        PoeUsed = PlayerPrefs.GetInt("PoeUsed");
        PoeUsedLast = PlayerPrefs.GetInt("PoeUsedLast");
        PoeUsedTmp = PlayerPrefs.GetInt("PoeUsedTmp");
        PoeTraveled = PlayerPrefs.GetInt("PoeTraveled");
        PoeTraveledLast = PlayerPrefs.GetInt("PoeTraveledLast");
        PoeTraveledTmp = PlayerPrefs.GetInt("PoeTraveledTmp");

        MiriamUsed = PlayerPrefs.GetInt("MiriamUsed");
        MiriamUsedLast = PlayerPrefs.GetInt("MiriamUsedLast");
        MiriamUsedTmp = PlayerPrefs.GetInt("MiriamUsedTmp");
        MiriamTraveled = PlayerPrefs.GetInt("MiriamTraveled");
        MiriamTraveledLast = PlayerPrefs.GetInt("MiriamTraveledLast");
        MiriamTraveledTmp = PlayerPrefs.GetInt("MiriamTraveledTmp");

        BayawUsed = PlayerPrefs.GetInt("BayawUsed");
        BayawUsedLast = PlayerPrefs.GetInt("BayawUsedLast");
        BayawUsedTmp = PlayerPrefs.GetInt("BayawUsedTmp");
        BayawTraveled = PlayerPrefs.GetInt("BayawTraveled");
        BayawTraveledLast = PlayerPrefs.GetInt("BayawTraveledLast");
        BayawTraveledTmp = PlayerPrefs.GetInt("BayawTraveledTmp");

        DuterteUsed = PlayerPrefs.GetInt("DuterteUsed");
        DuterteUsedLast = PlayerPrefs.GetInt("DuterteUsedLast");
        DuterteUsedTmp = PlayerPrefs.GetInt("DuterteUsedTmp");
        DuterteTraveled = PlayerPrefs.GetInt("DuterteTraveled");
        DuterteTraveledLast = PlayerPrefs.GetInt("DuterteTraveledLast");
        DuterteTraveledTmp = PlayerPrefs.GetInt("DuterteTraveledTmp");
    }
    
}
