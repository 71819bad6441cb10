/*
 * Keeps the music and effects sliders tied to saved volumes. Slider moves apply to MasterAudio
 * buses at once, and the values are stored only when Back is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class SettingsButton : MonoBehaviour
{
    public GameObject MainMenuButtons;
    public Slider MusicVolumeSlider;
    public Slider SFXVolumeSlider;

    private void Awake()
    {
        // VolumeChanged stays 0 until BackButton saves, so until then volumes default to full
        // (1.0).
        if (DataHolder.VolumeChanged == 0)
        {
            DataHolder.MusicVolumeValue = 1.00f;
            DataHolder.SFXVolumeValue = 1.00f;
        }
    }

    private void Start()
    {
        MusicVolumeSlider.value = DataHolder.MusicVolumeValue;
        SFXVolumeSlider.value = DataHolder.SFXVolumeValue;
    }

    public void BackButton()
    {
        DataHolder.VolumeChanged = 1;
        SoundController.get.ButtonSFX();
        DataHolder.MusicVolumeValue = MusicVolumeSlider.value;
        DataHolder.SFXVolumeValue = SFXVolumeSlider.value;

        DataHolder.get.Save();
    }

    public void MusicVolumeChange(float Volume)
    {
        MasterAudio.SetBusVolumeByName("GamePlayBGM", Volume);
    }

    public void SFXVolumeChange(float Volume)
    {
        MasterAudio.SetBusVolumeByName("GamePlaySFX", Volume);
    }
}
