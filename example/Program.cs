/*
 * Scripts a playthrough and prints what each step leaves behind: the menu's saved coins, the Play
 * press, the map's quest dialog, then level 1. In level 1 the star, box and coin are each reached
 * by moving the player onto them so their triggers fire, while the sword, death, revive and boss
 * are driven by direct calls. After each step, frames are advanced with Engine.Step or Scenes.Run
 * before Say reads the result.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the part of Unity and of the player: the menu, the map, level 1 from its first star to the boss, and the map again.
/// Everything else is the game's own code, run through the stand-ins.
/// </summary>
public static class Program
{
    static void Say(string line) => Console.WriteLine("== " + line);

    public static void Main()
    {
        Scenes.Build();
        Scenes.Load("Menu");
        // Components are added while the object is inactive, so textGold is set before Unity runs
        // their Awake on activation.
        var gold = Scenes.Off("ButtonGold").AddComponent<ButtonGold>();
        gold.textGold = Scenes.Label("Gold");
        Scenes.On(gold).gameObject.AddComponent<ButtonPlayMenu>();
        // One 0.05 s frame lets the new components start before the label is read.
        Engine.Step(0.05f);
        Say("Menu: saved coins shown " + gold.textGold.text);
        gold.GetComponent<ButtonPlayMenu>().LoadScene();
        Engine.Step(0.05f);
        Say("Play pressed: scene " + SceneManager.GetActiveScene().name);

        ShowMap();
        DialogQuest.Instance.ButtonStart();
        Engine.Step(0.05f);
        Say("Start pressed: scene " + SceneManager.GetActiveScene().name + ", MadLevel " + MadLevelManager.MadLevel.currentLevelName);

        // Loads "Level 1" and builds the managers, HUD, dialogs and player its code looks for.
        var level = new LevelScene(1);
        var star = Scenes.On(Scenes.Off("Star", 3, 0).AddComponent<StarItem>());
        star.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        // A box at (6, 1) that allows one hit.
        var box = Scenes.Box(6, 1, 1);
        var coin = Scenes.Off("Coin", 9, 0).AddComponent<CoinManagers>();
        coin.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        coin.effectCoins = Engine.Prefab("CoinEffect");
        Scenes.On(coin);
        var boss = Scenes.ForestBoss(30);
        Engine.Step(0.05f);
        Say("Level 1: level " + level.game.currentLevel + ", swords shown " + level.hud.swordText.text);

        // Putting the player on the star overlaps its trigger; Run(0.6f) then steps Math.Round(0.6
        // × 20) = 12 frames.
        level.player.transform.position = star.transform.position;
        Scenes.Run(0.6f);
        Say("Star touched: stars " + level.game.Stars + ", first star icon at scale " + level.hud.listStars[0].transform.localScale);

        level.knife.ShotKnife();
        Say("Sword thrown: swords shown " + level.hud.swordText.text);

        // At y 0.5 the player sits just under the box at y 1, so it overlaps the box from below.
        level.player.transform.position = new Vector3(6, 0.5f, 0);
        Engine.Step(0.05f);
        Say("Box hit from below: " + (box ? "still there" : "broken"));

        level.player.transform.position = coin.transform.position;
        Engine.Step(0.05f);
        // Sets both the held coins and their label to 120 before the revive by gold is paid.
        level.Hold(120);
        Say("Coin taken: " + (coin ? "still there" : "gone") + ", the HUD shows " + level.gui.PointsText.text);

        level.Kill();
        Say("Player died: movement " + level.player.MovementState.CurrentState + ", Deading " + level.player._animator.GetBool("Deading"));
        // 32 frames of 0.05 s pass before the revive dialog is checked.
        Scenes.Run(1.6f);
        Say("Revive dialog open: " + level.revive.gameObject.activeSelf + ", price " + level.revive.textGold.text);

        level.revive.ButtonReviveByGold();
        Scenes.Run(0.1f);
        Say("Revived by gold: condition " + level.player.ConditionState.CurrentState + ", at " + level.player.transform.position
            + ", coins left " + level.gui.PointsText.text + ", dialog open " + level.revive.gameObject.activeSelf);

        boss.BossDead();
        // 52 frames pass before the victory dialog and saved values are read.
        Scenes.Run(2.6f);
        Say("Boss killed: victory dialog open " + level.victory.activeSelf + ", saved coins " + PlayerPrefs.GetInt(UtilsLocal.SUM_COINS)
            + ", stars saved " + PlayerPrefs.GetInt("StarLevel1"));

        Scenes.Load("WorldMap");
        ShowMap();
    }

    /// <summary>
    /// Builds a new quest dialog on each call, since a scene load removes the old one's objects;
    /// ShowQuest(1) then gets 10 frames.
    /// </summary>
    static void ShowMap()
    {
        var quest = Scenes.Map();
        Engine.Step(0.05f);
        quest.ShowQuest(1);
        Scenes.Run(0.5f);
        Say("Map: " + quest.levelText.text + " with " + quest.listStars.Count(s => s.activeSelf) + " stars, dialog open " + quest.gameObject.activeSelf);
    }
}
