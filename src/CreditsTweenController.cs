/*
 * Opens a credits pop-up that slides up from y -1500 with a black backdrop, restarts the credits
 * scroll and plays the button sound. Hide slides it back down with the same sound. Only when that
 * slide finishes are the local isOkToShow flag and GameCore's shared hasOpenPopUp flag cleared.
 */
using UnityEngine;
using DG.Tweening;

public class CreditsTweenController : MonoBehaviour {

	public GameObject holder;
	public Vector2 initialPosition;
	public GameObject blackBG;
	public CreditsController creditsController;
	
	private bool isOkToShow = true;
	
	// Use this for initialization
	void Start () {
		initialPosition = holder.transform.localPosition;
	}
	
	public void Show()
	{
		// Unlike the character pop-up, no game-restart check is made here.
		if(GameCore.Instance.hasOpenPopUp)
			return;

		if(!isOkToShow)
			return;

		isOkToShow = false;
		// The scroll is restarted from its stored start on every Show.
		creditsController.StartCreditsRoll();

		holder.SetActive(true);
		holder.transform.localPosition = new Vector2(initialPosition.x, -1500);
		holder.transform.DOLocalMoveY(initialPosition.y, 0.7f, false).SetEase(Ease.OutBack);
		blackBG.SetActive(true);

		SoundController.get.ButtonSFX();
	
		GameCore.Instance.hasOpenPopUp = true;
	}
	
	public void Hide()
	{
		holder.transform.DOKill();
		holder.transform.localPosition = new Vector2(initialPosition.x, initialPosition.y);
		holder.transform.DOLocalMoveY(-1500, 0.7f, false).SetEase(Ease.OutBack).OnComplete(HideHolder);
		blackBG.SetActive(false);
		SoundController.get.ButtonSFX();
	}

	void HideHolder()
	{
		// Both flags are cleared only here, so Show stays blocked for the whole 0.7 s slide-out.
		isOkToShow = true;
		holder.SetActive(false);
		GameCore.Instance.hasOpenPopUp = false;
	}
}
