/*
 * Runs the main menu's start button. Start opens a one-second window before Play is accepted, and
 * after a restart it presses Play by itself after a quarter second. A successful press hides the
 * menu buttons, marks the game started, allows interstitial ads and logs a progression start
 * event.
 */
using UnityEngine;
using System.Collections;
using GameAnalyticsSDK;

public class MainMenuButton : MonoBehaviour 
{
    #region references
    public GameObject UpgradeButtons;  		//For Upgrade page
	public GameObject SettingsButtons;      //For Settings Button from MainMenu
    public GameObject CharacterButtons;     //For Character Button from MainMenu
    public GameObject LeaderBoards;         //For Leaderboards pages

    public GameObject PlayGameButton;
    public GameObject CharacterSelectButton;
    public GameObject TV5GameButton;
    public GameObject FBGameButton;
    public GameObject TwitterGameButton;
    #endregion
    private bool isOkToPlay = false;
	#region customFunctions
	// Use this for initialization
	void Start () 
	{
        // Play is refused until this delay sets isOkToPlay.
        StartCoroutine(PlayDelay());

        if (GameCore.IsGameRestarted)
		{
            StartCoroutine(DelayRestart());
		}

        SoundController.get.PlayBGM();
   	}

    IEnumerator DelayRestart()
    {
        yield return new WaitForSeconds(0.25f);
        PlayButton();
    }

    public void PlayButton()
    {
        if (GameCore.Instance.hasOpenPopUp)
            return;

        // A restart skips the wait: DelayRestart presses Play at 0.25 seconds, before isOkToPlay
        // becomes true, so the restart flag lets it through.
        if (!GameCore.IsGameRestarted && !isOkToPlay)
            return;

        SoundController.get.ButtonSFX();

        GameCore.IsGameStart = true;
        PlayGameButton.SetActive(false);
        CharacterSelectButton.SetActive(false);
        TV5GameButton.SetActive(false);
        FBGameButton.SetActive(false);
        TwitterGameButton.SetActive(false);
        MainMenuTweenController.Instance.Hide();

        AdManager.Instance.isOkToShowInterstitial = true;

        GameAnalytics.NewProgressionEvent(GA_Progression.GAProgressionStatus.GAProgressionStatusStart, "StartGame");
    }

    IEnumerator PlayDelay()
    {
        yield return new WaitForSeconds(1.00f);
        isOkToPlay = true;
    }

    public void UpsButton()
    {
        SoundController.get.ButtonSFX();
    }

    public void SettingsButton()
    {
        SoundController.get.ButtonSFX();
    }

    public void LeaderboardsButton()
    {
        SoundController.get.ButtonSFX();
    }

    public void TV5Button()
    {
        Application.OpenURL("http://www.channel.example");
    }

    public void News5Button()
    {
        Application.OpenURL("http://www.news.example");
    }

    public void FBButton()
    {
        Application.OpenURL("https://www.facebook.com/ExampleNews");
    }

    public void TwitterButton()
    {
        Application.OpenURL("https://www.twitter.com/ExampleNews");
    }
    #endregion
}
