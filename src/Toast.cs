using MoreMountains.Tools;
using UnityEngine.UI;

/// <summary>
/// Short message shown for a moment on its Text.
/// </summary>
public class Toast : Singleton<Toast>
{
    public Text textToast;

    public void ShowText(string message)
    {
        textToast.text = message;
        textToast.gameObject.SetActive(true);
        Invoke("HideText", 2f);
    }

    void HideText()
    {
        textToast.gameObject.SetActive(false);
    }
}
