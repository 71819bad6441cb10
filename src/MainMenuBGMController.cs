/*
 * Plays the main menu music through MasterAudio at the saved music volume, and lets UI controls
 * set the music and button group volumes and play the button sound through the static get
 * reference.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class MainMenuBGMController : MonoBehaviour 
{
    public static MainMenuBGMController get;

    private void Awake()
    {
        get = this;
    }

    // Use this for initialization
    void Start ()
    {
        MasterAudio.PlaySound("MainMenuBGM");
        MasterAudio.SetGroupVolume("MainMenuBGM", DataHolder.MusicVolumeValue);     
    }

    public void SoundFXVolumeChange (float Volume)
    {
        MasterAudio.SetGroupVolume("Button", Volume);
    }

    public void MusicVolumeChange (float Volume)
    {
        MasterAudio.SetGroupVolume("MainMenuBGM", Volume);
    }

    public void PlayButtonSound()
    {
        MasterAudio.PlaySound("Button");
    }
}
