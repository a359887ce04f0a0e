/*
 * Revive popup offered after the player dies: the player can watch a video or pay the gold price
 * shown in textGold. The price starts at 50 and rises by 50 after each paid revive while this
 * component lives. RevivePlayer re-enables the player and the camera controller and fires
 * PlayerRevive. The game manager handles that event by closing this dialog and respawning the
 * player at the checkpoint. Declining opens the fail dialog.
 */
using MoreMountains.CorgiEngine;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.UI;

public class DialogRevivePlayer : Singleton<DialogRevivePlayer>
{
    private GameObject mainCamera;
    private GameObject Player;
    public Text textGold;
    private int Gold = 50;
    // Start is called before the first frame update
    public void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
    }
    private void OnEnable()
    {
        // Runs on every enable, so a raised price shows the next time the dialog opens.
        textGold.text = Gold.ToString();
    }
    public void ButtonShowVideo()
    {
        Singleton<GAManager>.Instance.GA.LogEvent("Button", "Button Retrive Video", string.Empty, 1);
        Singleton<AdmobVideo>.Instance.ShowVideo();
        MargnetItem.isHit = false;
    }
    public void ButtonReviveByGold()
    {
        MargnetItem.isHit = false;
        Singleton<GAManager>.Instance.GA.LogEvent("Button", "Button Retrive Gold", string.Empty, 1);
        // Current money is parsed from the on-screen points text, so that text must hold an
        // integer.
        int currentMoney = int.Parse(Singleton<GUIManager>.Instance.PointsText.text);
        if (currentMoney >= Gold)
        {
            int coinTemp = currentMoney - Gold;
            Gold += 50;
            // Points is zeroed, and the remaining money is shown and saved as the coin total.
            // Example: 120 shown at price 50 gives 70 saved, and the next price is 100.
            PersistentSingleton<GameManager>.Instance.Points = 0;
            Singleton<GUIManager>.Instance.PointsText.text = coinTemp.ToString();
            PlayerPrefs.SetInt(UtilsLocal.SUM_COINS, coinTemp);
            RevivePlayer();
        }
        else
        {
            // Without enough money the shop opens instead and no revive happens.
            Singleton<DialogShop>.Instance.GetComponent<DialogManager>().ShowDialog();
        }
    }

    public void RevivePlayer()
    {
        Player.SetActive(true);
        mainCamera.GetComponent<CameraController>().enabled = true;
        MMEventManager.TriggerEvent<CorgiEngineCustomEvent>(new CorgiEngineCustomEvent(CorgiEngineEventCustomTypes.PlayerRevive));
    }
    public void ButtonNo()
    {
        Singleton<DialogFail>.Instance.GetComponent<DialogManager>().ShowDialog();
    }
}
