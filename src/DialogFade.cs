/*
 * When the player enters this trigger, fades a UI element in over 0.5 s, holds it for 2 s, then
 * fades it out over 0.5 s. Start hides it instantly.
 */
using UnityEngine;

public class DialogFade : MonoBehaviour
{
    public RectTransform dialog;
    // Start is called before the first frame update
    void Start()
    {
        LeanTween.alpha(dialog, 0, 0);
    }
    public void ShowDialog()
    {
        LeanTween.alpha(dialog, 1, 0.5f).setOnComplete(FadeAlpha);
    }
    private void FadeAlpha()
    {
        LeanTween.alpha(dialog, 0, 0.5f).setDelay(2);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            ShowDialog();
        }
    }
}
