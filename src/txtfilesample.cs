using UnityEngine;

public class txtfilesample : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Loaded as a Resources asset, which device builds pack into the app instead of leaving
		// as a file on disk.
		string content = Resources.Load<TextAsset>("Positions").text;
		Debug.Log(content);

	}
}
