using UnityEngine;
using UnityEngine.UI;

public class CoinNumber : MonoBehaviour
{
	private Text txtCoin;
	public static float CoinNo;
	public static float CoinNoTo;
	public static CoinNumber get;

	void Awake()
	{
		get = this;
		txtCoin = this.GetComponent<Text>();
	}
		
	// Use this for initialization
	void Start()
	{
		CoinNo = 0;
		CoinNoTo = 0;
	}
	
	// Update is called once per frame
	void Update()
	{
		// Eases the shown count toward the target. At a factor of 10, about a sixth of the gap
		// closes per frame at 60 fps.
		CoinNo = Mathf.Lerp (CoinNo, CoinNoTo, Time.deltaTime * 10);
		txtCoin.text = string.Empty + Mathf.RoundToInt(CoinNo);

		if (CoinNo <= CoinNoTo) 
		{
			CoinNo = Mathf.Lerp (CoinNo, CoinNoTo, Time.deltaTime * 10);
		} 

		if(CoinNo >50)
		{
			// Above 50 the shown count is pushed to the missions every frame.
			MissionManager.CoinsCollected = (int)CoinNo;
			MissionManager.get.UpdateMission ();
		}
	}
}
