/*
 * Shows the saved coin total from PlayerPrefs in a text field. UpdateCoins is public so that other
 * code can refresh it.
 */
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.UI;

public class ButtonGold : Singleton<ButtonGold> {
    // Use this for initialization
    public Text textGold;

    void Start () {
        UpdateCoins();
	}
	
    public void UpdateCoins()
    {
        textGold.text = PlayerPrefs.GetInt(UtilsLocal.SUM_COINS).ToString();
    }
}
