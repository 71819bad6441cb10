/*
 * On player contact, shows the hand and arrow hints, starts the right-swipe hint motion, pauses
 * time and disables the trigger.
 */
using UnityEngine;

public class MoveToRightTrigger : MonoBehaviour {

    public GameObject Hand;
    public GameObject Arrow;
	void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Hand.SetActive(true);
            Arrow.SetActive(true);
            TutorialSwipeMover.MoveToRight = true;
            Time.timeScale = 0f;
            this.gameObject.SetActive(false);

        }
    }
}
