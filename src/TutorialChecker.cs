/*
 * Exposes itself as get from Awake, hides its object on Start once the tutorial is done or
 * switched off, and re-shows it only if not done.
 */
using UnityEngine;

public class TutorialChecker : MonoBehaviour {


    public static TutorialChecker get;
    void Awake()
    {
        get = this;
    }
	void Start () {
        if (DataHolder.TutorialDone == 1 || DataHolder.TutorialOnOff == 0)
        {
            DeActivateTutorial();
        }
	}

    public void ActivateTutorial()
    {
        if (DataHolder.TutorialDone == 0)
        {
            gameObject.SetActive(true);
        }

    }

    public void DeActivateTutorial()
    {
        gameObject.SetActive(false);
    }





}
