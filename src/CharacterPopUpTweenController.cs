/*
 * Slides a pop-up panel in from y 1400 to its resting position and shows a black backdrop; Hide
 * slides it back out. isOkToShow and GameCore's shared hasOpenPopUp flag block any further Show
 * until the hide tween completes, and Show is refused after a game restart.
 */
using UnityEngine;
using DG.Tweening;

public class CharacterPopUpTweenController : MonoBehaviour {

	public GameObject holder;
	public Vector2 initialPosition;
	public GameObject blackBG;

	private bool isOkToShow = true;

	// Use this for initialization
	void Start () {
		// The resting position is read once at Start, so the panel must already be placed there in
		// the scene.
		initialPosition = holder.transform.localPosition;
	}
	
	public void Show()
	{
		if(GameCore.Instance.hasOpenPopUp || GameCore.IsGameRestarted)
			return;

		if(!isOkToShow)
			return;
		
		isOkToShow = false;
		holder.SetActive(true);
		holder.transform.localPosition = new Vector2(initialPosition.x, 1400);
		holder.transform.DOLocalMoveY(initialPosition.y, 0.7f, false).SetEase(Ease.OutBack);
		blackBG.SetActive(true);
		
		GameCore.Instance.hasOpenPopUp = true;
	}
	
	public void Hide()
	{
		// Killing running tweens first keeps a half-finished slide-in from fighting the slide-out.
		holder.transform.DOKill();
		holder.transform.localPosition = new Vector2(initialPosition.x, initialPosition.y);
		holder.transform.DOLocalMoveY(1400, 0.7f, false).SetEase(Ease.OutBack).OnComplete(OnCompleteHiding);
		blackBG.SetActive(false);
	}
	
	public void OnCompleteHiding()
	{
		isOkToShow = true;
		holder.SetActive(false);
		GameCore.Instance.hasOpenPopUp = false;
	}
}
