/*
 * Keeps music and sound settings in PlayerPrefs, where a stored 1 means off and any other value,
 * including the missing-key default 0, means on. Awake applies the saved values to the background
 * music, the sound manager and both toggles. ButtonMusic and ButtonSound write toggle changes
 * back, and ButtonToggle slides and spins the two toggles in or out.
 */
using MoreMountains.Tools;
using MoreMountains.CorgiEngine;
using UnityEngine;
using UnityEngine.UI;
public class ButtonSetting : Singleton<ButtonSetting>
{
    public AudioSource bgMusic;
    public GameObject Sound, Music;
    public float soundPosFrom,soundPosTo,musicPosFrom,musicPosTo;

    private void Awake()
    {

        bgMusic.mute = PlayerPrefs.GetInt("MUSIC") == 1;
        // The toggle shows on exactly when the music above is unmuted.
        Music.GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("MUSIC") != 1;
        SoundManager.Instance.SfxOn = PlayerPrefs.GetInt("SOUND") != 1;
        Sound.GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("SOUND") != 1;
    }
    public void ButtonToggle()
    {
        if (this.GetComponent<Toggle>().isOn)
        {
            // When this toggle is on, both buttons move to their From positions with a positive
            // spin. When it is off, they move to their To positions with the opposite spin.
            LeanTween.moveLocalY(Sound, soundPosFrom, .3f);
            LeanTween.moveLocalY(Music, musicPosFrom, .3f);
            LeanTween.rotateAroundLocal(Sound, new Vector3(0,0,-360), 360f, .3f);
            LeanTween.rotateAroundLocal(Music, new Vector3(0, 0, -360), 360f, .3f);
        }
        else
        {
            LeanTween.moveLocalY(Sound, soundPosTo, .3f);
            LeanTween.moveLocalY(Music, musicPosTo, .3f);
            LeanTween.rotateAroundLocal(Sound, new Vector3(0, 0, -360), -360f, .3f);
            LeanTween.rotateAroundLocal(Music, new Vector3(0, 0, -360), -360f, .3f);
        }
            
    }

    public void ButtonMusic()
    {
        bgMusic.mute = !Music.GetComponent<Toggle>().isOn;
        Debug.Log("MUSIC" +bgMusic.mute + "Toggle" + !Music.GetComponent<Toggle>().isOn);
        // An unchecked toggle stores 1, which Awake later reads as muted.
        PlayerPrefs.SetInt("MUSIC", Music.GetComponent<Toggle>().isOn ? 0 : 1);
    }
    public void ButtonSound()
    {
        SoundManager.Instance.SfxOn = Sound.GetComponent<Toggle>().isOn;
        PlayerPrefs.SetInt("SOUND", Sound.GetComponent<Toggle>().isOn ? 0 : 1);
    }  
}
