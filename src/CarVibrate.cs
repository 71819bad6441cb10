/*
 * Shakes the object by random local offsets while the game has not started, and plays its particle
 * system once on Start.
 */
using UnityEngine;

public class CarVibrate : MonoBehaviour {
    public ParticleSystem particle;
    public float shakeStregth;
    public float maxDelay;

    private float delayCounter;

	// Use this for initialization
	void Start () {

        particle.Play();
	}
	
	// Update is called once per frame
	void Update () {

        if(GameCore.IsGameStart)
        {
            return;
        }


        if(delayCounter > 0)
        {
            delayCounter--;
        }
        else
        {
            transform.localPosition = UnityEngine.Random.insideUnitCircle * shakeStregth;
            // With maxDelay 3, a new offset is picked every fourth frame.
            delayCounter = maxDelay;
        }
	
	}
}
