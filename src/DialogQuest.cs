/*
 * Fills the level-select popup with a level number and the stars saved for that level. It opens
 * the popup for levels up to 50 and shows a "Coming Soon !" toast for higher levels. ButtonStart
 * loads the chosen level's scene and saves it as the selected level. Instance holds whichever copy
 * woke last.
 */
using System.Collections.Generic;
using MoreMountains.CorgiEngine;
using UnityEngine;
using UnityEngine.UI;
using MoreMountains.Tools;

[RequireComponent(typeof(DialogManager))]
public class DialogQuest : MonoBehaviour
{
    public static DialogQuest Instance;
    private int level;
    public Text levelText;
    public List<GameObject> listStars;
    private void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
       
    }
    public void ShowQuest(int l)
    {
        foreach(GameObject star in listStars)
        {
            star.SetActive(false);
        }
        levelText.text = "Level " + l;
        // The star count is read from "StarLevel"+number, which the game manager writes at level
        // end; a saved 2 shows listStars[0] and listStars[1]. The list must hold at least as many
        // entries as the saved count.
        for (int i = 0; i < PlayerPrefs.GetInt("StarLevel"+ l); i++)
        {
            listStars[i].SetActive(true);
        }
        level = l;
        if (level <= 50)
        {
            GetComponent<DialogManager>().ShowDialog();
        }
        else
        {
            Singleton<Toast>.Instance.ShowText("Coming Soon !");
        }
    }
    public void ButtonStart()
    {
        LevelManagerCustom.fromMenu = false;
        // The scene name has a space ("Level 7") while the MadLevel name has none ("Level7").
        LoadingSceneManager.LoadScene("Level " + level);
        MadLevelManager.MadLevel.currentLevelName = "Level" + level;
        PlayerPrefs.SetInt(UtilsLocal.LEVELSELECT, level);
    }
}
