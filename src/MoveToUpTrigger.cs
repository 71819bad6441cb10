/*
 * On player contact, shows the hints, starts the up-swipe hint motion, pauses time, marks the
 * tutorial done and disables this trigger.
 */
using UnityEngine;

public class MoveToUpTrigger : MonoBehaviour {

    public GameObject Hand;
    public GameObject Arrow;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Hand.SetActive(true);
            Arrow.SetActive(true);
            TutorialSwipeMover.MoveToUp = true;
            Time.timeScale = 0f;
            DataHolder.TutorialDone = 1;
            this.gameObject.SetActive(false);

        }
    }
}
