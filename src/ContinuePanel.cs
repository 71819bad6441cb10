/*
 * Offers a continue after death, paid in gems or with an ad. OnEnable sets the gem price from the
 * Deaths count, shows it next to the current balance and halves the music volume. ContinueGame
 * raises Deaths, clears the player's dead, hit and bump state, starts a recovery window, restores
 * the volume and closes the panel's parent. It turns the player's box collider back on 3 seconds
 * later.
 */
using UnityEngine;
using UnityEngine.UI;
using GameAnalyticsSDK;

public class ContinuePanel : MonoBehaviour
{
	private int GemToContinue = 1;
	private int Deaths = 1;
	public Text txtGemToContinue;
	public Text txtCurrentGem;

	private void Delay()
	{
		this.gameObject.SetActive (false);
	}

	void Start()
	{
		GemToContinue = 1;
		Deaths = 1;
	}

	void OnEnable()
	{
		// Price by death count: 1 for deaths 1 and 2, 2 for 3 and 4, 3 for 5, 4 for 6 and 7, 5 for
		// 8, 10 for 9, and 15 from 10 on. Deaths starts at 1 and only ContinueGame raises it.
		if (Deaths == 1) 
		{
			GemToContinue = 1;
		} 
		else if (Deaths == 2) 
		{
			GemToContinue = 1;
		} 
		else if (Deaths == 3) 
		{
			GemToContinue = 2;
		}
		else if (Deaths == 4) 
		{
			GemToContinue = 2;
		}
		else if (Deaths == 5) 
		{
			GemToContinue = 3;
		}
		else if (Deaths == 6) 
		{
			GemToContinue = 4;
		}
		else if (Deaths == 7) 
		{
			GemToContinue = 4;
		}
		else if (Deaths == 8) 
		{
			GemToContinue = 5;
		}
		else if (Deaths == 9) 
		{
			GemToContinue = 10;
		}
		else if (Deaths >= 10) 
		{
			GemToContinue = 15;
		}

		txtGemToContinue.text = GemToContinue.ToString();

		// A negative balance is clamped to 0 before it is shown.
		if (DataHolder.Gem < 0)
			DataHolder.Gem = 0;

		txtCurrentGem.text = DataHolder.Gem.ToString ();



		if(DataHolder.MusicVolumeValue > 0)
			SoundController.get.ChangeVolume (DataHolder.MusicVolumeValue / 2);
	}

	public void ContinueButton()
	{
        // With too few gems the button does nothing.
        if (GemToContinue > DataHolder.Gem)  //if not enough gems
		{
			return;
		}
		else               //if enough gems
		{
            // This deducts from DataHolder, and the non-ad branch of ContinueGame deducts from
            // GameCore.PlayerData, so both stores drop by the price. An ad continue passes isAd
            // true and deducts from neither.
            DataHolder.Gem -= GemToContinue;   //deduct gems
			ContinueGame (); //continue game
		}
	}

	public void ContinueGame(bool isAd = false)  
	{
		Deaths++;

		AdManager.Instance.isOkToShowInterstitial = true;
		if (isAd)
		{
			GameAnalytics.NewProgressionEvent(GA_Progression.GAProgressionStatus.GAProgressionStatusStart, "ContinueGame_WatchVideoAd");
		}
		else
		{
			GameCore.PlayerData.Gem -= GemToContinue;
			GameAnalytics.NewProgressionEvent(GA_Progression.GAProgressionStatus.GAProgressionStatusStart, "ContinueGame_Gems");

		}

		PlayerMover.Recovering = true;
		PlayerMover.RecoveryDuration = 3;
		RendererBlinker.RecoveryDuration = 5;
		PlayerMidCollider.get.DestroyOther ();
		PlayerSideCollider.get.RemoveSmoke ();
		SoundController.get.ChangeVolume (DataHolder.MusicVolumeValue);
		// During recovery the capsule acts as a trigger and the box collider is off, so obstacles
		// don't stop the player until ActivateCollider runs.
		PlayerMover.get.GetComponent<CapsuleCollider> ().isTrigger = true;
		PlayerMover.get.GetComponent<BoxCollider> ().enabled = false;
		PlayerMover.get.transform.Rotate (new Vector3 (0, 0, 0));
		PlayerMover.get.transform.position = new Vector3 (PlayerMover.get.transform.position.x, 0, PlayerMover.get.transform.position.z);
		PlayerMover.Hit = false;
		PlayerMover.isDead = false;
		PlayerSideCollider.get.NoOfBump = 0;
		PlayerSideCollider.get.ChangeEmission ();
		PlayerAnimator.get.RandomAnimation ();
		Invoke ("ActivateCollider", 3);
		this.transform.parent.transform.gameObject.SetActive (false);
	}

	private void ActivateCollider()
	{
		PlayerMover.get.GetComponent<BoxCollider> ().enabled = true;
	}
}
