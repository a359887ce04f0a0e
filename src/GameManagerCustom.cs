/*
 * Game manager built on the engine's GameManager that keeps the level's sword and star counts,
 * updates them from item events and pushes them to the HUD. On death it shows the revive or fail
 * dialog after 1.5 s. At level end it saves progress, stars and coins and shows the victory
 * dialog. Pause and unpause drive the pause dialog and the time scale, and a revive event respawns
 * the first player at the current checkpoint.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.CorgiEngine;
using UnityEngine;
using MoreMountains.Tools;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

public class GameManagerCustom : GameManager, MMEventListener<CorgiEngineItemsEvent>, MMEventListener<CorgiEngineCustomEvent>
{
    public static GameManagerCustom Instances;
    /// <summary>
    /// The base class's event, pause and unpause handling runs only when this is true; nothing here
    /// sets it.
    /// </summary>
    private bool isOverride = false;
    public int Swords;
    public int Stars;
    public int currentLevel;

    protected override void Awake()
    {
        // The object is marked to persist across scenes before the duplicate check; base.Awake is
        // not called, and Instances is set only on the surviving copy.
        DontDestroyOnLoad(this);
        // If another instance already exists, this one is destroyed and the one that stays is kept.
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
            return;
        }
        Instances = this;
    }
    public void ResetItem()
    {
        Stars = 0;
        // The level number is the build index minus 3, so build index 23 gives level 20. Level 20
        // starts with no swords and every other level with 3.
        currentLevel = SceneManager.GetActiveScene().buildIndex - 3;
        if (currentLevel == 20)
            Swords = 0;
        else
            Swords = 3;
    }

    protected override void Start()
    {
        base.Start();
        MMDebug.DebugLogTime("new game manager");
        Debug.Log("Level" + currentLevel);
    }

    public virtual void OnMMEvent(CorgiEngineItemsEvent itemsEvent)
    {
        switch (itemsEvent.itemsType)
        {
            case ItemsType.Sword:
                // NumberItems is added as given, and the matching Add method refreshes the HUD.
                AddSword(itemsEvent.NumberItems);
                break;
            case ItemsType.Star:
                AddStar(itemsEvent.NumberItems);
                break;
        }
    }
    public void OnMMEvent(CorgiEngineCustomEvent customEvent)
    {
        switch (customEvent.EventType)
        {
            case CorgiEngineEventCustomTypes.PlayerRevive:
                Singleton<DialogRevivePlayer>.Instance.GetComponent<DialogManager>().ExitDialog();
                // Players[0] is treated as the player. It is set to Idle and its death animation
                // is cleared before it respawns at the current checkpoint.
                Singleton<LevelManager>.Instance.Players[0].MovementState.ChangeState(CharacterStates.MovementStates.Idle);
                Singleton<LevelManager>.Instance.Players[0].GetComponent<CharacterDead>().StopAnimation();
                Singleton<LevelManager>.Instance.CurrentCheckPoint.SpawnPlayer(Singleton<LevelManager>.Instance.Players[0]);
                Singleton<CheckPointPlus>.Instance.EnableEffectRevive();
                break;
        }
    }
    public override void OnMMEvent(CorgiEngineEvent engineEvent)
    {
        if (isOverride)
            base.OnMMEvent(engineEvent);
        switch (engineEvent.EventType)
        {
            case CorgiEngineEventTypes.Pause:
                Pause(PauseMethods.PauseMenu);
                break;
            case CorgiEngineEventTypes.UnPause:
                UnPause(PauseMethods.PauseMenu);
                break;
            case CorgiEngineEventTypes.PlayerDeath:
                // The dialog appears 1.5 s of scaled game time after the death event.
                Singleton<GAManager>.Instance.GA.LogEvent("Level", "Level Lose", "Level :" + currentLevel, 1);
                StartCoroutine(DelayShowLevelFail());
                break;
            case CorgiEngineEventTypes.LevelEnd:
                Singleton<LeaderboardManagerCustom>.Instance.AddScoreLeaderBoard(currentLevel);
                Singleton<GAManager>.Instance.GA.LogEvent("Level", "Level Win", "Level :" + currentLevel, 1);
                UnlockLevel();
                int sumCoins = PlayerPrefs.GetInt(UtilsLocal.SUM_COINS);
                // Level 20 pays a fixed 500 coins; other levels add this run's Points. Example:
                // 300 saved plus 40 points gives 340.
                int coinTemp = (currentLevel == 20) ? sumCoins + 500 : sumCoins + Points;
                PlayerPrefs.SetInt(UtilsLocal.LEVELCURRENT, currentLevel);
                PlayerPrefs.SetInt(UtilsLocal.SUM_COINS, coinTemp);
                Singleton<DialogVictory>.Instance.GetComponent<DialogManager>().ShowDialog();
                break;
        }
    }
    private void UnlockLevel()
    {
        // Level 20 always grants 3 stars. Flags star_1 through star_N are set, and N is saved
        // under "StarLevel"+level for the level-select popup.
        MadLevelManager.MadLevelProfile.SetCompleted("Level" + currentLevel, true);
        if (currentLevel == 20)
            Stars = 3;
        for (int i = 1; i <= Stars; i++)
        {
            MadLevelManager.MadLevelProfile.SetLevelBoolean("Level" + currentLevel, "star_" + i, true);
        }
        PlayerPrefs.SetInt("StarLevel" + currentLevel, Stars);
    }
    IEnumerator DelayShowLevelFail()
    {
        yield return new WaitForSeconds(1.5f);
        // With a checkpoint the revive dialog opens; without one the fail dialog opens directly.
        if (Singleton<LevelManager>.Instance.CurrentCheckPoint != null)
            Singleton<DialogRevivePlayer>.Instance.GetComponent<DialogManager>().ShowDialog();
        else
            Singleton<DialogFail>.Instance.GetComponent<DialogManager>().ShowDialog();
    }

    IEnumerator ShowPopup(float time)
    {
        yield return new WaitForSeconds(time);
        Singleton<GoogleMobileAdsDemoScript>.Instance.ShowInterstitial();
    }
    public override void Pause(PauseMethods pauseMethod = PauseMethods.PauseMenu)
    {
        if (isOverride)
            base.Pause(pauseMethod);

        // A time scale above zero means the game is running, so this pauses; otherwise the call
        // toggles back through UnPause. ToggleCharacterPause runs in both cases.
        if (Time.timeScale > 0.0f)
        {
            PersistentSingleton<GameManager>.Instance.Paused = true;
            if ((Singleton<GUIManager>.Instance != null) && (pauseMethod == PauseMethods.PauseMenu))
            {
                Singleton<DialogPause>.Instance.GetComponent<DialogManager>().ShowDialog();
                // Time stops after 0.5 s, so the dialog's 0.5 s scale-in tween gets to play first; an
                // UnPause before then cancels it.
                Invoke("SetPause", 0.5f);
                _pauseMenuOpen = true;
            }
        }
        else
        {
            UnPause();
        }

        Singleton<LevelManager>.Instance.ToggleCharacterPause();
    }
    void SetPause()
    {
        PersistentSingleton<GameManager>.Instance.SetTimeScale(0.0f);
    }

    public override void UnPause(PauseMethods pauseMethod = PauseMethods.PauseMenu)
    {
        if (isOverride)
            base.UnPause(PauseMethods.PauseMenu);
        CancelInvoke("SetPause");
        // Closes the pause dialog and restores the time scale whatever pauseMethod is passed.
        Singleton<DialogPause>.Instance.GetComponent<DialogManager>().ExitDialog();
        PersistentSingleton<GameManager>.Instance.ResetTimeScale();
        PersistentSingleton<GameManager>.Instance.Paused = false;
    }
    /// <summary>
    /// Each setter changes the count and then refreshes the HUD. AddStar needs the new total to be
    /// a valid star icon index.
    /// </summary>
    public virtual void SetSword(int swords)
    {
        Swords = swords;
        Singleton<GUIManagerCustom>.Instance.RefreshSwordsItem();
    }
    public virtual void AddSword(int swordtoAdd)
    {
        Swords += swordtoAdd;
        Singleton<GUIManagerCustom>.Instance.RefreshSwordsItem();
    }
    public virtual void AddStar(int starstoAdd)
    {
        Stars += starstoAdd;
        Singleton<GUIManagerCustom>.Instance.RefreshStarsItem();
    }


    protected override void OnEnable()
    {
        base.OnEnable();
        // Subscribes to item and custom events in addition to the base subscriptions; OnDisable
        // removes the same two.
        MMEventManager.AddListener<CorgiEngineItemsEvent>(this);
        MMEventManager.AddListener<CorgiEngineCustomEvent>(this);
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        MMEventManager.RemoveListener<CorgiEngineItemsEvent>(this);
        MMEventManager.RemoveListener<CorgiEngineCustomEvent>(this);

    }
}
