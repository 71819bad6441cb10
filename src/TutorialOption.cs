/*
 * Toggle button for the tutorial setting: flips DataHolder.TutorialOnOff between 1 and 0, swaps
 * the On and Off sprites, shows or hides the tutorial through TutorialChecker.get and saves
 * DataHolder.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialOption : MonoBehaviour {

    public Sprite On;
    public Sprite Off;

    Image ToggleImage;

    bool Tutorial;

    void Awake()
    {
        ToggleImage = GetComponent<Image>();
    }

	void Start () {

        // While VolumeChanged is still 0, the tutorial is forced on before the sprite is chosen.
        if(DataHolder.VolumeChanged == 0f)
        {
            DataHolder.TutorialOnOff = 1;
        }

        if(DataHolder.TutorialOnOff == 1)
        {
            ToggleImage.sprite = On;
        }
        else
        {
            ToggleImage.sprite = Off;
        }
	}
    
	
    public void TutorialOnOff()
    {
        if(DataHolder.TutorialOnOff == 1)
        {
            TutorialChecker.get.DeActivateTutorial();
            ToggleImage.sprite = Off;
            DataHolder.TutorialOnOff = 0;
        }
        else
        {
            TutorialChecker.get.ActivateTutorial();
            ToggleImage.sprite = On;
            DataHolder.TutorialOnOff = 1;
        }
        DataHolder.get.Save();
    }

}
