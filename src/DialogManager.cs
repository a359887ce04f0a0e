/*
 * Shared show/hide logic for a popup. ShowDialog activates the backdrop and the panel, scales the
 * root from zero to full size with a spring ease, and hides the level map. ExitDialog undoes all
 * of this instantly, and both objects start hidden.
 */
using MoreMountains.Tools;
using MoreMountains.CorgiEngine;
using UnityEngine;

public class DialogManager:Singleton<DialogManager>
{

    public GameObject shadown;
    public GameObject root;
    protected override void Awake()
    {
        base.Awake();
        this.transform.localPosition = Vector3.zero;
        // The root starts at zero scale so the first show tweens up from nothing.
        root.transform.localScale = Vector3.zero;
    }
    // Start is called before the first frame update
    void Start()
    {
        shadown.SetActive(false);
        gameObject.SetActive(false);
    }
    public void ShowDialog()
    {
        shadown.SetActive(true);
        gameObject.SetActive(true);
        LeanTween.scale(root, Vector3.one, 0.5f).setEase(LeanTweenType.easeSpring);
        UnitySingleton<DelegateManager>.Instance.HandleLevelMap(false);
    }
    public void ExitDialog()
    {
        // Resetting the scale to zero on exit lets the next ShowDialog play the scale-in tween
        // again.
        root.transform.localScale = Vector3.zero;
        gameObject.SetActive(false);
        shadown.SetActive(false);
        UnitySingleton<DelegateManager>.Instance.HandleLevelMap(true);
    }
}
