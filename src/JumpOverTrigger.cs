using UnityEngine;
using DG.Tweening;

/// <summary>
/// Tags a trigger volume with the kind of obstacle the player jumps over.
/// </summary>
public class JumpOverTrigger : MonoBehaviour 
{
	public enum Obstacle
	{
		Ramp,
		Truck,
		Jeepney,
		Bus,
		JeepneyWithPassenger,
		Car,
		Tricycle,
		RoadConstruction,
		MayniladConstruction,
		Rallyist,
		Vendor,
		NormalObstacle
	}
	public Obstacle obstacle;
	/// <summary>
	/// Currently empty, so leaving the trigger changes no counter.
	/// </summary>
	void OnTriggerExit (Collider other)
	{

	}
}
