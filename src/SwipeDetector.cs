/*
 * Turns single-touch swipes into PlayerMover actions: the first touch's Began position is stored,
 * and on Ended the vertical and horizontal travel are tested separately against their thresholds.
 * An upward swipe jumps, and a sideways one moves left or right; a diagonal swipe can do both in
 * one release.
 */
using UnityEngine;

public class SwipeDetector : MonoBehaviour {

    public float minSwipeDistY;
    public float minSwipeDistX;

    Vector2 startPos;


    void Update()
    {
        // Swipes are ignored before the game starts and while PlayerMover blocks turning; a touch
        // that begins while turning is blocked still sets the start point.
        if (!GameCore.IsGameStart)
        {
            return;
        }

        if (!PlayerMover.Instance.isOkToTurn && (Input.touchCount == 0 || Input.touches[0].phase != TouchPhase.Began))
        {
            return;
        }

        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];

            switch (touch.phase)
            {
            case TouchPhase.Began:
            
                startPos = touch.position;
                break;
            
            case TouchPhase.Ended :
            
                // Only the y difference counts, giving the absolute vertical travel; a downward
                // swipe can pass the threshold but is then dropped by the sign check below.
                float swipeDistVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, startPos.y, 0)).magnitude;

                if (swipeDistVertical > minSwipeDistY)
                {
                    float swipeValue = Mathf.Sign(touch.position.y - startPos.y);
                    
                    if (swipeValue > 0)
                    {
                        PlayerMover.Instance.Jump();
                    }
                }

                float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;

                // With minSwipeDistX 50, a touch moving from x 300 to x 200 travels 100 and calls
                // MoveLeft.
                if (swipeDistHorizontal > minSwipeDistX)
                {
                    float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
                    
                    if (swipeValue > 0)
                    {
                        PlayerMover.Instance.MoveRight();
                    }
                    else if (swipeValue < 0)
                    {
                        PlayerMover.Instance.MoveLeft();
                    }
                }    
                break;
            }
        }
    }
}
