/*
 * On click, loads the WorldMap scene through the loading screen.
 */
using MoreMountains.CorgiEngine;
using UnityEngine;

public class ButtonPlayMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

    public void LoadScene()
    {
        LoadingSceneManager.LoadScene("WorldMap");
    }
}
