/*
 * On player contact, shows the hand and arrow hints, starts the left-swipe hint motion, pauses
 * time and disables the trigger.
 */
using UnityEngine;

public class MoveToLeftTrigger : MonoBehaviour {
    public GameObject Hand;
    public GameObject Arrow;
    

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            Hand.SetActive(true);
            Arrow.SetActive(true);
            TutorialSwipeMover.MoveToLeft = true;
            Time.timeScale = 0f;
            this.gameObject.SetActive(false);
        }
    }


}
