using UnityEngine;
using System.IO;

public class txtfilesample : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Reads from Application.dataPath, which points inside the app package on device builds; a
		// missing file makes ReadAllText throw.
		string path = Application.dataPath + "/Resources/Positions.txt";
		string content = File.ReadAllText(path);
		Debug.Log(content);

	}
}
