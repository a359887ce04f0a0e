/*
 * Escape returns to the Menu scene from build index 2 and quits the application from any other
 * scene. Two button handlers load the menu or quit directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class QuitGame : MonoBehaviour {

    #region Methods

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // GetKey stays true every frame the key is held, so the load or quit call repeats until it
        // takes effect.
        if (Input.GetKey("escape"))
        {

            if (SceneManager.GetActiveScene().buildIndex == 2)
            {
                SceneManager.LoadScene("Menu");
            }
            else
                Application.Quit();
            
        }

    }

    public void BackMenu()
    {
        SceneManager.LoadScene("Menu");
    }

    public void ButtonQuit()
    {
        Application.Quit();
    }
    #endregion //Methods
}
