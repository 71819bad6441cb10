/*
 * Bends the world shader over time. After a 3-second delay, and then every CurveDuration seconds,
 * ChangeDirection picks new bend targets. While the player is alive, Update eases the current
 * bends toward those targets.
 */
using UnityEngine;
using VacuumShaders.CurvedWorld;

public class CurvedWorldChanger : MonoBehaviour
{
	public float CurveDuration;
	public float CurveSpeed;
	private float YBend;
	private float XBend;
	private float YBendTo;
	private float XBendTo;

	// Use this for initialization
	void Start()
	{
		InvokeRepeating("ChangeDirection",3, CurveDuration);
	}

	// Update is called once per frame
	void Update()
	{
		if (PlayerMover.isDead)
			return;
		
		YBend = Mathf.Lerp(YBend, YBendTo, Time.deltaTime * CurveSpeed);
		XBend = Mathf.Lerp(XBend, XBendTo, Time.deltaTime * CurveSpeed);

		CurvedWorld_GlobalController.get._V_CW_Y_Bend_Size_GLOBAL = YBend;
		CurvedWorld_GlobalController.get._V_CW_X_Bend_Size_GLOBAL = XBend;
			

	}

	private void ChangeDirection()
	{
		// The integer Random.Range excludes its maximum, so the Y target is a whole number from -3
		// to 3 and the X target is -1 or 0.
		YBendTo = Random.Range (-3, 4);
		XBendTo = Random.Range (-1, 1);

		if (XBendTo > 0)
			XBendTo = 0;
	}
}
