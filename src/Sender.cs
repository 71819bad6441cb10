using UnityEngine;

public class Sender : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Refreshes missions once when this object starts. MissionManager.get must already be set
        // at that point.
        MissionManager.get.UpdateMission();
	}
}
