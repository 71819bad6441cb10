/*
 * Countdown for the continue offer: the bar drains from full over Duration seconds. When time runs
 * out it shows the results panel, slides the leaderboard in from x=900, hides itself and its
 * parent, and displays the player's record one second later.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ContinueDuration : MonoBehaviour
{
	public Image ContinueBar;
	public float Duration;
	public GameObject ResultsPanel;
	public GameObject LeaderBoard;
	private float maxValue;

	void Awake()
	{
		ContinueBar = GetComponent<Image>();
		maxValue = Duration;
	}

	void OnEnable()
	{
		Duration = maxValue;
	}
	
	// Update is called once per frame
	void Update()
	{
		if (Duration < 0)
		{
			Duration = 0;

			LeaderBoard.SetActive(true);
			// Moving the leaderboard under the grandparent keeps it visible after this object's
			// parent is deactivated below.
			LeaderBoard.transform.parent = this.transform.parent.transform.parent;
			LeaderBoard.transform.localPosition = new Vector2(900, 0);
			LeaderBoard.transform.DOLocalMoveX(0, .7f).SetEase(Ease.OutBack);
			ResultsPanel.SetActive(true);
			Invoke("Delay", 1);
			this.gameObject.SetActive(false);
			this.transform.parent.transform.gameObject.SetActive(false);
		}
		else if(Duration >0)
		{
			Duration -= Time.deltaTime;
			ContinueBar.fillAmount = Duration /maxValue;
		}
	}

	void Delay()
	{
        LeaderBoards.get.DisplayMyRecord();
	}
}
