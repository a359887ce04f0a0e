/*
 * Plays the assigned clip through the persistent SoundManager at the button's position whenever
 * PlaySound is called.
 */
using MoreMountains.CorgiEngine;
using MoreMountains.Tools;
using UnityEngine;

public class ButtonSound : MonoBehaviour {

    // Use this for initialization
    public AudioClip soundFX;

	void Start () {
		
	}
    public void PlaySound()
    {
        PersistentSingleton<SoundManager>.Instance.PlaySound(soundFX, transform.position);


    }
}
