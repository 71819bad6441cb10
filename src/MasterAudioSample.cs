/*
 * Each frame, a fresh left mouse click plays the "Twerk" sound through MasterAudio, and a right
 * click stops the "sarsa" bus instead.
 */
using UnityEngine;

public class MasterAudioSample : MonoBehaviour
{
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // Left click is checked first, so if both buttons go down in the same frame only the sound
        // plays.
        if (Input.GetKeyDown(KeyCode.Mouse0))
            DarkTonic.MasterAudio.MasterAudio.PlaySound("Twerk");
        else if (Input.GetKeyDown(KeyCode.Mouse1))
            DarkTonic.MasterAudio.MasterAudio.StopBus("sarsa");
    }
}
