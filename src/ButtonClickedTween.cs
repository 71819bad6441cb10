/*
 * Each click shrinks the object to 80% of its current x scale over 0.2 s, then tweens it back to
 * the x scale read at Start, applied uniformly.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ButtonClickedTween : MonoBehaviour {
	private float initialScale;

	// Use this for initialization
	void Start () {
		transform.GetComponent<Button>().onClick.AddListener(TweenIn);

		initialScale = transform.localScale.x;
	}

	void OnDestroy()
	{
		transform.GetComponent<Button>().onClick.RemoveListener(TweenIn);
	}

	void TweenIn()
	{
		// The target reads the current scale, so a click during the shrink starts from the partly
		// shrunk size.
		transform.DOScale(transform.localScale.x * 0.8f, 0.2f).OnComplete(TweenOut);
	}
	void TweenOut()
	{
		transform.DOScale(initialScale,0.2f);
	}
}
