using UnityEngine;

/// <summary>
/// Empty placeholder with no behaviour.
/// </summary>
public class ResultsPanelSarsa : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
