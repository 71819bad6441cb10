/*
 * Timer bar for the coin magnet. Replenish takes the inspector duration for the current BandLvl
 * and uses it as full scale. Update drains it and sets fillAmount to Duration/maxValue. Once it
 * falls below zero, it hides the power-up panel's MagnetDuration child and the player's CoinMagnet
 * child.
 */
using UnityEngine;
using UnityEngine.UI;

public class MagnetDurationUI : MonoBehaviour
{
	public Image MagnetBar;
	private float Duration;
	public int lvl0Duration;
	public int lvl1Duration;
	public int lvl2Duration;
	public int lvl3Duration;
	public int lvl4Duration;
	public int lvl5Duration;
	private float maxValue;
	public static MagnetDurationUI get;



	void Awake()
	{
		get = this;
		MagnetBar = GetComponent<Image>();
	}

	void OnEnable()
	{
	}

	public void Replenish()
	{
		// A BandLvl outside 0–5 keeps the previous Duration and uses it as the new maximum.
		if (DataHolder.BandLvl == 0)
			Duration = lvl0Duration;
		else if (DataHolder.BandLvl == 1)
			Duration = lvl1Duration;
		else if (DataHolder.BandLvl == 2)
			Duration = lvl2Duration;
		else if (DataHolder.BandLvl == 3)
			Duration = lvl3Duration;
		else if (DataHolder.BandLvl == 4)
			Duration = lvl4Duration;
		else if (DataHolder.BandLvl == 5)
			Duration = lvl5Duration;

		maxValue = Duration;
	}
	
	// Update is called once per frame
	void Update()
	{
		if (Duration < 0)
		{
			Duration = 0;

			foreach (Transform child in PowerUpDurationController.get.transform)
			{
				if (child.gameObject.name == "MagnetDuration")
				{
					child.gameObject.SetActive(false);
					break;
				}
			}

			foreach (Transform child in PlayerMover.get.transform)
			{
				if (child.gameObject.name == "CoinMagnet")
				{
					child.gameObject.SetActive(false);
					break;
				}
			}
		}

		// For example, a maximum of 10 with 2.5 seconds left fills the bar to 0.25.
		Duration -= Time.deltaTime;
		MagnetBar.fillAmount = Duration/maxValue;
	}
}
