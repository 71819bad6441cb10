/*
 * Wraps MasterAudio playback and bus volumes in one instance that is kept across scene loads.
 * Volumes are reapplied from DataHolder whenever the object is enabled or a new scene loads. The
 * four pickup sounds queue a NaisOne sound to play 0.2 s later.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public static SoundController get;

	// Use this for initialization
	void Awake () {
		if(get == null)
		{
			DontDestroyOnLoad(this.gameObject);
			get = this;
		}
		else if (get != this)
		{
			// A copy that awakes while another instance is already get destroys its own
			// GameObject, so the persistent instance stays the one in use.
			Destroy(gameObject);
		}
	}

    void OnLevelWasLoaded()
    {
        ChangeVolume(DataHolder.MusicVolumeValue);
        ChangeVolumeSFX(DataHolder.SFXVolumeValue);
    }

    void OnEnable()
    {
        ChangeVolume(DataHolder.MusicVolumeValue);
        ChangeVolumeSFX(DataHolder.SFXVolumeValue);
    }

    public void ChangeVolume (float Volume)
    {
        // These bus names, and the sound names below, must match the ones configured in
        // MasterAudio.
        DarkTonic.MasterAudio.MasterAudio.SetBusVolumeByName("GamePlayBGM", Volume);
    }

    public void ChangeVolumeSFX(float Volume)
    {
        DarkTonic.MasterAudio.MasterAudio.SetBusVolumeByName("GamePlaySFX", Volume);
    }

    public void PlayBGM () {

        DarkTonic.MasterAudio.MasterAudio.PlaySound("GamePlayBGM");
    }

    public void PlayCoinSFX()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound("CoinSFX");
    }

    public void ArmorBreakSFX()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound("ArmorBreak");
    }

    public void HitSFX()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound("Hit");
    }

    public void HitNonObstacleSFX()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound("HitNonObstacle");
    }

    public void JumpSFX()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound("Jump");
    }

    public void LandSFX()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound("Land");
    }

    public void GemSFX()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound("GemPickUp");
        // Invoke finds the method by its name string, so renaming NaisOneSFX stops this follow-up
        // sound in all four pickup methods.
        Invoke("NaisOneSFX", 0.2f);
    }

    public void MagnetSFX()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound("MagnetPickUp");
        Invoke("NaisOneSFX", 0.2f);
    }

    public void SpeedUpSFX()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound("SpeedUpPickUp");
        Invoke("NaisOneSFX", 0.2f);
    }

    public void SackSFX()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound("SackPickUp");
        Invoke("NaisOneSFX", 0.2f);
    }

    public void ButtonSFX ()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound("Button");
    }

    public void LandFromJumpSFX ()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound("Land");
    }

    public void NaisOneSFX()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound("NaisOne");
    }
}
