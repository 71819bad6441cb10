/*
 * Keeps one GameCore alive across scene loads as a singleton that holds the player's data and run
 * flags, which other code reaches through static properties. Setting IsGameStart notifies
 * subscribers of OnIsGameStartChanged. The interstitial counter is stored in PlayerPrefs, and an
 * ad is shown once the counter reaches 3.
 */
using System;
using UnityEngine;

public class GameCore : MonoBehaviour
{
    public static event Action OnIsGameStartChanged;

    private static GameCore instance = null;
    private IPlayer playerData;

    private static int interstitialCounter;
    private bool isGameStart;
    private bool isGameRestarted;

    public bool hasOpenPopUp;

    public static GameCore Instance
    {
        get { return instance; }
    }

    public static IPlayer PlayerData
    {
        // The static properties read instance, so they can be used only after a GameCore's Awake
        // has run.
        get { return instance.playerData; }
    }

    public static bool IsGameStart
    {
        get { return instance.isGameStart; }
        set
        {
            instance.isGameStart = value;
            // The event is null when nobody has subscribed, and it fires on every set, even when
            // the value does not change.
            if (OnIsGameStartChanged != null)
            {
                OnIsGameStartChanged();
            }
        }
    }

    public static int InterstitialCounter
    {
        get
        {
            // The getter reads the saved value each time, so the static field only mirrors
            // PlayerPrefs, which gives 0 when nothing was ever saved.
            interstitialCounter = PlayerPrefs.GetInt("InterstitialCounter");
            return interstitialCounter;
        }
        set
        {
            interstitialCounter = value;

            // Example: the stored value is 2 and the counter is set to 3. The ad is shown and 0 is
            // saved, so the count starts over.
            if (interstitialCounter >= 3)
            {
                AdManager.Instance.ShowInterstitialAd();
                interstitialCounter = 0;
            }

            PlayerPrefs.SetInt("InterstitialCounter", interstitialCounter);
            PlayerPrefs.Save();
        }
    }

    public static bool IsGameRestarted
    {
        get { return instance.isGameRestarted; }
        set { instance.isGameRestarted = value; }
    }

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
        playerData = new Player();
    }

    private void Start()
    {
        Application.runInBackground = true;
    }

    /// <summary>
    /// A reloaded GamePlay starts before Play again; the field is cleared so no start event fires.
    /// </summary>
    private void OnLevelWasLoaded()
    {
        isGameStart = false;
    }
}
