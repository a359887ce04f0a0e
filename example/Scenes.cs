using System.Collections.Generic;
using System.Linq;
using MoreMountains.CorgiEngine;
using MoreMountains.Tools;
using PathologicalGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Unity's part: the build's scenes, and the objects that the scenes would hold, made with what the Inspector would set.
/// An object is made inactive, given its components and fields, then activated, as a scene load does.
/// </summary>
public static class Scenes
{
    public static void Build()
    {
        Engine.ScenesInBuild = new[] { "Splash", "Menu", "WorldMap", "World" }.Concat(Enumerable.Range(1, 50).Select(n => "Level " + n)).ToList();
    }

    /// <summary>Frames of 1/20 s for that many seconds of scaled time.</summary>
    public static void Run(float seconds)
    {
        for (int i = 0; i < System.Math.Round(seconds * 20); i++) Engine.Step(0.05f);
    }

    /// <summary>The host loads a scene: the old one goes at the end of the frame.</summary>
    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Step(0);
    }

    public static GameObject Off(string name, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    public static T On<T>(T component) where T : Component
    {
        component.gameObject.SetActive(true);
        return component;
    }

    public static Text Label(string name) => new GameObject(name, typeof(RectTransform), typeof(Text)).GetComponent<Text>();

    /// <summary>A dialog: its DialogManager with shadow and root, and its own script T (fields to set, then On).</summary>
    public static T Dialog<T>(string name) where T : Component
    {
        var dialog = Off(name).AddComponent<DialogManager>();
        dialog.shadown = new GameObject(name + " shadow");
        dialog.root = new GameObject(name + " root");
        return dialog.gameObject.AddComponent<T>();
    }

    public static List<GameObject> Icons(string name) => Enumerable.Range(1, 3).Select(i => new GameObject(name + i)).ToList();

    public static DialogQuest Map()
    {
        var quest = Dialog<DialogQuest>("DialogQuest");
        quest.levelText = Label("LevelText");
        quest.listStars = Icons("QuestStar");
        return On(quest);
    }

    public static Character Player(float x = 0, float y = 0)
    {
        var player = Off("Player", x, y);
        player.tag = "Player";
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<Animator>();
        player.AddComponent<CorgiController>();
        player.AddComponent<CharacterDead>();
        return On(player.AddComponent<Character>());
    }

    public static BoxBreak Box(float x, float y, int hits)
    {
        var box = Off("Box", x, y).AddComponent<BoxBreak>();
        box.NumberOfAllowedHits = hits;
        box.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        box.breakEffect = Engine.Prefab("BreakEffect");
        box.coinItem = Engine.Prefab("CoinItem");
        box.swordItem = Engine.Prefab("SwordItem");
        box.breakBoxFX = new AudioClip { name = "breakBox" };
        return On(box);
    }

    public static AIBossForest ForestBoss(float x)
    {
        var boss = Off("BossForest", x, 0).AddComponent<AIBossForest>();
        boss.gameObject.AddComponent<Animator>();
        boss.gameObject.AddComponent<CharacterHorizontalMovement>();
        boss.Bullet = Engine.Prefab("BossBullet");
        boss.Attack = new AudioClip { name = "bossAttack" };
        boss.winFX = new AudioClip { name = "win" };
        return On(boss);
    }

    public static SpawnPool Pool(string name)
    {
        var pool = Off(name + "Pool").AddComponent<SpawnPool>();
        pool.poolName = name;
        return On(pool);
    }
}

/// <summary>A level's scene as the level scenes hold it: managers, HUD, dialogs, the player, the camera and the particles pool.</summary>
public class LevelScene
{
    public GameManagerCustom game;
    public GUIManager gui;
    public GUIManagerCustom hud;
    public ButtonShotKnife knife;
    public DialogRevivePlayer revive;
    public GameObject fail, victory, pause, shop;
    public Character player;

    public LevelScene(int level, bool checkpoint = true)
    {
        Scenes.Load("Level " + level);
        game = Scenes.On(Scenes.Off("GameManager").AddComponent<GameManagerCustom>());
        var ga = Scenes.Off("GAManager");
        ga.AddComponent<GoogleAnalyticsV4>();
        Scenes.On(ga.AddComponent<GAManager>());
        var levelManager = Scenes.Off("LevelManager").AddComponent<LevelManagerCustom>();
        if (checkpoint)
        {
            levelManager.CurrentCheckPoint = Scenes.Off("CheckPoint", 1, 0).AddComponent<CheckPoint>();
            Scenes.On(levelManager.CurrentCheckPoint.gameObject.AddComponent<CheckPointPlus>()).effectRevive = Engine.Prefab("ReviveEffect");
        }
        gui = Scenes.Off("GUIManager").AddComponent<GUIManager>();
        gui.PointsText = Scenes.Label("Points");
        gui.PointsText.text = "0";
        hud = Scenes.On(gui).gameObject.AddComponent<GUIManagerCustom>();
        hud.swordText = Scenes.Label("Swords");
        hud.listStars = Scenes.Icons("HudStar");
        hud.listStars.ForEach(s => s.transform.localScale = Vector3.zero);
        knife = Scenes.Off("ButtonShotKnife").AddComponent<ButtonShotKnife>();
        knife.gameObject.AddComponent<Image>();
        knife.gameObject.AddComponent<MMTouchButton>();
        hud.buttonShotKnife = Scenes.On(knife).gameObject;
        revive = Scenes.Dialog<DialogRevivePlayer>("DialogRevive");
        revive.textGold = Scenes.Label("RevivePrice");
        Scenes.On(revive);
        fail = Scenes.On(Scenes.Dialog<DialogFail>("DialogFail")).gameObject;
        victory = Scenes.On(Scenes.Dialog<DialogVictory>("DialogVictory")).gameObject;
        pause = Scenes.On(Scenes.Dialog<DialogPause>("DialogPause")).gameObject;
        shop = Scenes.On(Scenes.Dialog<DialogShop>("DialogShop")).gameObject;
        player = Scenes.Player();
        new GameObject("Main Camera", typeof(CameraController)) { tag = "MainCamera" };
        Scenes.Pool(UtilsLocal.nameParticles);
        Scenes.On(levelManager);
    }

    /// <summary>The kit's HUD shows the coins the player holds.</summary>
    public void Hold(int coins)
    {
        game.Points = coins;
        gui.PointsText.text = coins.ToString();
    }

    /// <summary>As the kit's Health does when the player runs out of it.</summary>
    public void Kill()
    {
        player.ConditionState.ChangeState(CharacterStates.CharacterConditions.Dead);
        MMEventManager.TriggerEvent(new CorgiEngineEvent(CorgiEngineEventTypes.PlayerDeath));
    }
}
