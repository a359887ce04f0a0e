/*
 * A central event hub: static delegate fields hold UI and level callbacks that other components
 * subscribe to, and the instance methods raise them only when a subscriber exists. Coin and bullet
 * counts, player health and level-map state are passed straight through. Level completed and level
 * failed are coroutines that wait the given seconds before firing, so callers must start them with
 * StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DelegateManager : UnitySingleton<DelegateManager>
{
    public delegate void OnDelegateUpdateUI(int scores);
    public static OnDelegateUpdateUI dlgUpdateCoins;
    public static OnDelegateUpdateUI dlgUpdateBullets;
    public delegate void OnDelegateLevel();
    public static OnDelegateLevel levelCompleted;
    public static OnDelegateLevel levelFailed;
    public static OnDelegateLevel dlgStart;

    public delegate void OnDelegateHeathPlayer(float heath);
    public static OnDelegateHeathPlayer dlgHeathPlayer;
    public delegate void OnDelegateHandeLevelMap(bool state);
    public static OnDelegateHandeLevelMap dlgHandleLevelMap;

    public void UpdateCoins(int scores)
    {
        if (dlgUpdateCoins != null)
            dlgUpdateCoins(scores);
    }
    public void UpdateBullets(int scores)
    {
        if (dlgUpdateBullets != null)
            dlgUpdateBullets(scores);
    }
    /// <summary>
    /// For example, LevelCompleted(2f) raises levelCompleted about two seconds later, or does
    /// nothing if no handler is attached by then.
    /// </summary>
    public IEnumerator LevelCompleted(float time)
    {
        yield return new WaitForSeconds(time);
        if (levelCompleted != null)
            levelCompleted();
    }
    public IEnumerator LevelFailed(float time)
    {
        yield return new WaitForSeconds(time);
        if (levelFailed != null)
            levelFailed();

    }
    public void StartLevel()
    {
        if (dlgStart != null)
            dlgStart();
    }
    public void HeathbarPlayer(float heath)
    {
        if (dlgHeathPlayer != null)
            dlgHeathPlayer(heath);
    }

    public void HandleLevelMap(bool state)
    {
        if (dlgHandleLevelMap != null)
            dlgHandleLevelMap(state);
    }

}
