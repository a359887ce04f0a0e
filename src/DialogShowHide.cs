/*
 * Shows and hides a popup dialog with a shadow backdrop and a spring scale-in on its first child.
 * A NumberTimeShow counter in PlayerPrefs, reset to zero in Awake, counts open dialogs. The level
 * map is turned off whenever a dialog opens and turned back on only when the count returns to
 * zero, so stacked dialogs keep it off.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogShowHide : MonoBehaviour
{
    public const string NumberTimeShow = "NumberTimeShow";
    GameObject shadownPrefabs;
    GameObject shadown;
    public static DialogShowHide Instance;
    public static bool isShow;
    void Awake()
    {
        PlayerPrefs.SetInt(NumberTimeShow, 0);
        Instance = this;
        shadownPrefabs = Resources.Load("BG/Shadow") as GameObject;
        shadown = Instantiate(shadownPrefabs, Vector3.zero, Quaternion.identity);
        shadown.transform.parent = gameObject.transform;
        shadown.transform.localScale = Vector3.one;
        shadown.transform.localPosition = Vector3.zero;
        transform.localPosition = Vector3.zero;
        // The first child starts at zero scale so that ShowDialog can tween it up to full size.
        transform.GetChild(0).localScale = Vector3.zero;

        shadown.SetActive(false);
    }
    // Use this for initialization
    void Start()
    {
        Invoke("SetActive", 0.2f);
    }
    void SetActive()
    {
        if (gameObject.tag == "Pause")
            return;
        gameObject.SetActive(false);
    }
    public void ShowDialog()
    {
        int numberS = PlayerPrefs.GetInt(NumberTimeShow) + 1;
        PlayerPrefs.SetInt(NumberTimeShow, numberS);
        shadown.SetActive(true);
        UnitySingleton<DelegateManager>.Instance.HandleLevelMap(false);
        gameObject.SetActive(true);
        LeanTween.scale(transform.GetChild(0).gameObject, Vector3.one, 0.5f).setEase(LeanTweenType.easeSpring);
        isShow = true;
    }
    public void ExitDialog()
    {
        int numberS = PlayerPrefs.GetInt(NumberTimeShow) - 1;
        PlayerPrefs.SetInt(NumberTimeShow, numberS);
        shadown.SetActive(false);
        // For example, with two dialogs open the count is 2; closing one leaves 1 and the map
        // stays off until the second dialog closes.
        if (PlayerPrefs.GetInt(NumberTimeShow) == 0)
            UnitySingleton<DelegateManager>.Instance.HandleLevelMap(true);
        if (gameObject.tag != "Pause")
            gameObject.SetActive(false);
        transform.GetChild(0).localScale = Vector3.zero;
        isShow = false;
    }
}
