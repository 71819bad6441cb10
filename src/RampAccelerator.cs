/*
 * For each physics step the player stays inside, its velocity becomes 8 on z alone.
 */
using UnityEngine;
using DG.Tweening;

public class RampAccelerator : MonoBehaviour {

	Rigidbody PlayerRB;

	void OnEnable()
	{
	}
	
	void OnTriggerStay(Collider other)
	{
		if(other.tag == "Player")
		{
			other.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 8);
		}
	}
}
