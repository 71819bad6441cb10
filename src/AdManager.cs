using UnityEngine;
using ChartboostSDK;

/// <summary>
/// Scene-surviving singleton that shows the ads: at most one interstitial a run, an ad on request
/// and one initial ad when the splash asked for it.
/// </summary>
public class AdManager : MonoBehaviour
{
    private static AdManager instance = null;

    /// <summary>
    /// Play, Restart and Continue set this; showing an interstitial clears it.
    /// </summary>
    public bool isOkToShowInterstitial;

    public static AdManager Instance
    {
        get { return instance; }
    }

    private void Awake()
    {
        // A second copy removes itself, as GameCore's does.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }

    private void Start()
    {
        // The splash stores "yes"; one ad is shown for it and the request is used up.
        if (PlayerPrefs.GetString("IsOkToShowInitialAd") == "yes")
        {
            ShowAd();
            PlayerPrefs.SetString("IsOkToShowInitialAd", "no");
            PlayerPrefs.Save();
        }
    }

    public void ShowInterstitialAd()
    {
        if (!isOkToShowInterstitial)
            return;

        Chartboost.showInterstitial(CBLocation.Default);
        isOkToShowInterstitial = false;
    }

    public void ShowAd()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }
}
