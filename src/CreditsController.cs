using UnityEngine;
using DG.Tweening;

public class CreditsController : MonoBehaviour {
	public Transform scroller; 
	public float initialPositionY;

	// Use this for initialization
	void Awake () {
		initialPositionY = scroller.localPosition.y;
	}
	public void StartCreditsRoll()
	{
		scroller.DOKill();
		scroller.localPosition  = new Vector2(scroller.localPosition.x, initialPositionY);
		scroller.DOLocalMoveY(3000, 22, false).SetEase(Ease.Linear).OnComplete(MoveDown);
	}

	void ScrollUp()
	{
		scroller.DOLocalMoveY(3000, 36, false).SetEase(Ease.Linear).OnComplete(MoveDown);

	}	
	void MoveDown()
	{
		// Restarts from -1000 and loops forever at the slower 36 s pace.
		scroller.localPosition = new Vector2(scroller.localPosition.x, -1000);
		ScrollUp();
	}
}
