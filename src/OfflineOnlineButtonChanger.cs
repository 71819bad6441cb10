/*
 * Swaps the leaderboard toggle's sprite to match LeaderBoards.isOnline. When disabled, it resets
 * the toggle to offline and redraws the player's own totals.
 */
using UnityEngine;
using UnityEngine.UI;

public class OfflineOnlineButtonChanger : MonoBehaviour 
{
	public Sprite Online,Offline;
	public Image btnOfflineOnline;

	public static OfflineOnlineButtonChanger get;

	// Use this for initialization
	void Awake () 
	{
		get = this;
		btnOfflineOnline = GetComponent<Image> ();
	}

	public void ChangeImage ()
	{
		if (LeaderBoards.isOnline == true) {
			btnOfflineOnline.sprite = Online;
		}
		else if (LeaderBoards.isOnline == false) {
			btnOfflineOnline.sprite = Offline;
		}
	}

	/// <summary>
	/// Leaving the screen always returns the leaderboard to offline, so the next visit starts from
	/// local totals.
	/// </summary>
	void OnDisable()
	{
		btnOfflineOnline.sprite = Offline;
		LeaderBoards.isOnline = false;
		LeaderBoards.get.DisplayMyRecord ();
	}
}
