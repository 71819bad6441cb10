/*
 * Runs when the results panel is enabled at game over. It counts showings toward an ad, adds the
 * run's coins and rounded distance to saved totals and per-character statistics, reports
 * analytics, then saves. Update eases the shown distance toward the final value, and the two
 * buttons reload the GamePlay scene with different restart flags.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameAnalyticsSDK;

public class ResultsPanel : MonoBehaviour {

	public Text txtDistanceTraveled;
	public Text txtLongestDistanceTraveled;
	public Text CoinsCollected;
	float DistanceTo;
	float CoinsTo;
	float coin;
	float distance;

	public static int AdCounter = 0;

	void OnEnable()
	{
		// Static, so the count outlives scene reloads: starting from 0, an ad is shown on the 3rd,
		// 6th and 9th enable, and so on.
		AdCounter += 1;

		if(AdCounter >= 3)
		{
			AdManager.Instance.ShowAd();
			AdCounter = 0;
		}

		// Distance and coin totals must already hold the run's final values when the panel is
		// enabled.
		DistanceTo = Distance.TraveledDistance;
		CoinsTo = CoinNumber.CoinNoTo;

		// Coins go to both stores: here as a float, below truncated to int, so 12.7 coins adds
		// 12.7 and 12.
		DataHolder.Coin += CoinsTo;

		// The profile keeps this run's distance only when it beats the stored best.
		GameCore.PlayerData.BestScore = Mathf.RoundToInt(DistanceTo);

		//Game Analytics
		GameAnalytics.NewProgressionEvent(GA_Progression.GAProgressionStatus.GAProgressionStatusComplete, "GameOver", Mathf.RoundToInt(DistanceTo));
		//Game Analytics
		//Get Total Coins
		GameCore.PlayerData.Coin += (int)CoinNumber.CoinNoTo;

		// The name must match exactly. Each branch adds the rounded distance to three distance
		// counters and 1 to three use counters. An unlisted name updates none of them, but the
		// save below still runs.
		if(DataHolder.CharacterSelected == "Roxas")
		{
			DataHolder.RoxasTraveled += Mathf.RoundToInt(DistanceTo);
			DataHolder.RoxasTraveledTmp += Mathf.RoundToInt(DistanceTo);
			DataHolder.RoxasUsed += 1;
			DataHolder.RoxasUsedTmp += 1;
			DataHolder.RoxasUsedLast += 1;
			DataHolder.RoxasTraveledLast += Mathf.RoundToInt(DistanceTo);
		}
		else if(DataHolder.CharacterSelected == "Binay")
		{
			DataHolder.BinayTraveled += Mathf.RoundToInt(DistanceTo);
			DataHolder.BinayTraveledTmp += Mathf.RoundToInt(DistanceTo);
			DataHolder.BinayUsed += 1;
			DataHolder.BinayUsedTmp += 1;
			DataHolder.BinayUsedLast += 1;
			DataHolder.BinayTraveledLast += Mathf.RoundToInt(DistanceTo);
		}
		else if(DataHolder.CharacterSelected == "Poe")
		{
			DataHolder.PoeTraveled += Mathf.RoundToInt(DistanceTo);
			DataHolder.PoeTraveledTmp += Mathf.RoundToInt(DistanceTo);
			DataHolder.PoeUsed += 1;
			DataHolder.PoeUsedTmp += 1;
			DataHolder.PoeUsedLast += 1;
			DataHolder.PoeTraveledLast += Mathf.RoundToInt(DistanceTo);
		}
		else if(DataHolder.CharacterSelected == "Miriam")
		{
			DataHolder.MiriamTraveled += Mathf.RoundToInt(DistanceTo);
			DataHolder.MiriamTraveledTmp += Mathf.RoundToInt(DistanceTo);
			DataHolder.MiriamUsed += 1;
			DataHolder.MiriamUsedTmp += 1;
			DataHolder.MiriamUsedLast += 1;
			DataHolder.MiriamTraveledLast += Mathf.RoundToInt(DistanceTo);
		}
		else if(DataHolder.CharacterSelected == "Bayaw")
		{
			DataHolder.BayawTraveled += Mathf.RoundToInt(DistanceTo);
			DataHolder.BayawTraveledTmp += Mathf.RoundToInt(DistanceTo);
			DataHolder.BayawUsed += 1;
			DataHolder.BayawUsedTmp += 1;
			DataHolder.BayawUsedLast += 1;
			DataHolder.BayawTraveledLast += Mathf.RoundToInt(DistanceTo);
		}
		else if(DataHolder.CharacterSelected == "Duterte")
		{
			DataHolder.DuterteTraveled += Mathf.RoundToInt(DistanceTo);
			DataHolder.DuterteTraveledTmp += Mathf.RoundToInt(DistanceTo);
			DataHolder.DuterteUsed += 1;
			DataHolder.DuterteUsedTmp += 1;
			DataHolder.DuterteUsedLast += 1;
			DataHolder.DuterteTraveledLast += Mathf.RoundToInt(DistanceTo);
		}
		DataHolder.get.Save();
	}
	
	// Update is called once per frame
	void Update () {
		// With t = deltaTime*5, each frame closes a share of the gap: at 60 fps about 8%, so 0 →
		// 1000 shows 83 after one frame and keeps approaching from below.
		distance = Mathf.Lerp(distance, DistanceTo, Time.deltaTime*5);
		coin = Mathf.Lerp(coin, CoinsTo, Time.deltaTime*5);

		txtDistanceTraveled.text = string.Format ("{0}", Mathf.RoundToInt(distance));
		//Longest Distance Traveled

		txtLongestDistanceTraveled.text = string.Format ("{0}", Mathf.RoundToInt(GameCore.PlayerData.BestScore));

		//Longest Distance Traveled
		CoinsCollected.text = string.Format ("{0}", Mathf.RoundToInt(CoinsTo));
	}

	public void RestartButton()
	{
		// Static player flags survive the scene load, so they are reset before reloading.
		PlayerMover.isDead = false;
		PlayerMover.Hit = false;
		GameCore.IsGameRestarted = true;
		AdManager.Instance.isOkToShowInterstitial = true;

		//Game Analytics
		GameAnalytics.NewProgressionEvent(GA_Progression.GAProgressionStatus.GAProgressionStatusStart, "RestartGame");
		//Game Analytics

		Application.LoadLevel("GamePlay");
	}

	public void MainMenuButton()
	{
		// The same scene is reloaded, but with IsGameRestarted false, so the character pop-up may
		// open again.
		GameCore.IsGameRestarted = false;
		Application.LoadLevel("GamePlay");
	}

}
