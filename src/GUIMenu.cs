/*
 * Button handler that loads the scene named World when play is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GUIMenu : MonoBehaviour
{

    #region Methods

    // Use this for initialization
    void Start () {
	}

    public void PlayButton()
    {
        Application.LoadLevel("World");

    }

    #endregion //Methods
}
