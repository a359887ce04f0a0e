using UnityEngine;

/// <summary>
/// Opens outside links for rating, the social page and other games.
/// </summary>
public class ButtonManager : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Link rate
    /// </summary>
    public void ButtonRate()
    {
        // The URL comes from PlayerPrefs; if the key is unset an empty string is passed.
        Application.OpenURL(PlayerPrefs.GetString("LinkStore"));
    }

    /// <summary>
    /// Link facebook
    /// </summary>
    public void ButtonFacebook()
    {

        Application.OpenURL("https://www.facebook.com/example-game-page/");
    }

    /// <summary>
    /// Link new game
    /// </summary>
    public void ButtonNewGame()
    {
        Application.OpenURL(PlayerPrefs.GetString("LinkNewGame1"));
    }

}
