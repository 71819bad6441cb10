using UnityEngine;

public class PowerUpDurationController : MonoBehaviour {

	public GameObject SpeedBoostDuration;

	/// <summary>
	/// Static handle set in Awake; the last instance to wake wins.
	/// </summary>
	public static PowerUpDurationController get;
	void Awake()
	{
		get = this;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.S))
		{
			SpeedBoostDuration.SetActive(true);
			// As a pick-up does, the boost is given its duration by the nitro level.
			SpeedBoostDuration.GetComponent<SpeedBoostDuration>().Replenish();
		}
	}
}
