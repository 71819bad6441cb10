/*
 * Loops a swipe hint in the direction chosen by static flags that the trigger scripts set,
 * checking left first, then right, then up; Start turns up on.
 */
using UnityEngine;

public class TutorialSwipeMover : MonoBehaviour {

    public static bool MoveToLeft = false;
	public static bool MoveToRight;
    public static bool MoveToUp;

    Vector2 txtleftInitial;
    void Start()
    {
        MoveToUp = true;
    }
    void OnEnable()
    {
        transform.localPosition = new Vector2( 0f, 0f) ;
    }
	void Update () {
        if(MoveToLeft)
        {
            // Steps a fixed 2 units per frame with no deltaTime, so the hint still moves while the
            // triggers hold timeScale at 0.
            transform.Translate(Vector3.left * 2f);

            if(transform.localPosition.x <= -100f)
            {
                transform.localPosition = new Vector2(100f, 0f);
            }
        }
		else if(MoveToRight)
        {
            transform.Translate(Vector3.right * 2f);

            if(transform.localPosition.x >= 100f)
            {
                transform.localPosition = new Vector2(-100f, 0f);
            }
        }
        else if(MoveToUp)
        {
            transform.Translate(Vector3.up * 2f);

            if(transform.localPosition.y >= 100f)
            {
                transform.localPosition = new Vector2(0f, -100f);
            }
        }
	}
}
