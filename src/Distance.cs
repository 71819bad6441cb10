/*
 * Shows distance as player z divided by 3, rounded, with an "m" suffix, and stores the unrounded
 * value. For example, z=151 gives 50.33 and shows "50m".
 */
using UnityEngine;
using UnityEngine.UI;

public class Distance : MonoBehaviour
{
	public Text txtDistance;
	public static float TraveledDistance;

	void Awake()
	{
		txtDistance = GetComponent<Text>();
	}

	void Update()
	{
		if (PlayerMover.get.transform.position.z % 3 != 0)
		{
			TraveledDistance = PlayerMover.get.transform.position.z/3;
			txtDistance.text = Mathf.RoundToInt(TraveledDistance) + "m";
		}
	}
}
