using UnityEngine;

public class Ylimiter : MonoBehaviour {
	public Vector3 Pos;
	// Update is called once per frame
	void Update () {
		Pos.y = transform.position.y;
		// Clamps the world y at 0 each frame so the object never sinks below the ground plane.
		if (Pos.y < 0) {
			Pos.y=0;
			transform.position = new Vector3(transform.position.x, Pos.y,transform.position.z);
		}
	}
}
