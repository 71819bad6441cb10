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
	/// Counts a jump-over when the player leaves the trigger: once for every kind and once on the
	/// counter of this obstacle's kind (a ramp has none of its own).
	/// </summary>
	void OnTriggerExit (Collider other)
	{
		if (other.tag != "Player")
			return;

		MissionManager.JumpedOver += 1;
		if (obstacle == Obstacle.Truck)
			MissionManager.JumpedOverTruck += 1;
		else if (obstacle == Obstacle.Jeepney)
			MissionManager.JumpedOverJeepney += 1;
		else if (obstacle == Obstacle.Bus)
			MissionManager.JumpedOverBus += 1;
		else if (obstacle == Obstacle.JeepneyWithPassenger)
			MissionManager.JumpedOverJeepneyWithPassenger += 1;
		else if (obstacle == Obstacle.Car)
			MissionManager.JumpedOverCar += 1;
		else if (obstacle == Obstacle.Tricycle)
			MissionManager.JumpedOverTricycle += 1;
		else if (obstacle == Obstacle.RoadConstruction)
			MissionManager.JumpedOverRoadConstruction += 1;
		else if (obstacle == Obstacle.MayniladConstruction)
			MissionManager.JumpedOverMayniladConstruction += 1;
		else if (obstacle == Obstacle.Rallyist)
			MissionManager.JumpedOverRallyist += 1;
		else if (obstacle == Obstacle.Vendor)
			MissionManager.JumpedOverVendor += 1;
		else if (obstacle == Obstacle.NormalObstacle)
			MissionManager.JumpedOverObstacle += 1;

		MissionManager.get.UpdateMission ();
	}
}
