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
		if (LeaderBoards.line == true) {
			btnOfflineOnline.sprite = Online;
		}
		else if (LeaderBoards.line == false) {
			btnOfflineOnline.sprite = Offline;
		}
	}

	void OnDisable()
	{
		btnOfflineOnline.sprite = Offline;
		LeaderBoards.line = false;
		LeaderBoards.get.DisplayMyRecord ();
	}
}
