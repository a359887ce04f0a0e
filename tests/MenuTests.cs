/*
 * Drives menu, map and settings components and reads their results from the active scene,
 * PlayerPrefs, toggles, audio state and logged lines such as OpenURL, Play, Purchase and Quit.
 * Settings builds a settings button wired to two toggles, a music source and slide positions, and
 * the settings tests read and write the MUSIC and SOUND preferences through it. Quest tests build
 * the map with Scenes.Map and show or start levels. Several tests depend on the shared
 * SoundManager, whose effects flag the last settings change leaves in place.
 */
using System.Linq;
using MoreMountains.CorgiEngine;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu, the map and the buttons around them.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void PlayButtonsLoadTheMapAndTheWorld()
    {
        var menu = new GameObject("Menu", typeof(ButtonPlayMenu), typeof(GUIMenu));
        menu.GetComponent<ButtonPlayMenu>().LoadScene();
        // The map loads on the next step, and the menu object is destroyed along with the old
        // scene; PlayButton then switches scenes without a step.
        Engine.Step(0);
        Assert.Equal("WorldMap", SceneManager.GetActiveScene().name);
        Assert.False(menu);
        new GameObject("Menu", typeof(GUIMenu)).GetComponent<GUIMenu>().PlayButton();
        Assert.Equal("World", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ButtonGoldShowsTheSavedCoins()
    {
        var gold = Scenes.Off("ButtonGold").AddComponent<ButtonGold>();
        gold.textGold = Scenes.Label("Gold");
        Scenes.On(gold);
        Engine.Step(0.05f);
        // The text shows 0 after start and is re-read from SUM_COINS only when UpdateCoins is
        // called.
        Assert.Equal("0", gold.textGold.text);
        PlayerPrefs.SetInt(UtilsLocal.SUM_COINS, 250);
        gold.UpdateCoins();
        Assert.Equal("250", gold.textGold.text);
    }

    static ButtonSetting Settings()
    {
        var setting = Scenes.Off("Setting").AddComponent<ButtonSetting>();
        setting.gameObject.AddComponent<Toggle>();
        setting.bgMusic = new GameObject("Music source", typeof(AudioSource)).GetComponent<AudioSource>();
        setting.Sound = new GameObject("Sound", typeof(Toggle));
        setting.Music = new GameObject("Music", typeof(Toggle));
        // Sliding targets: sound moves between y 10 and -50, music between 20 and -100.
        setting.soundPosFrom = 10;
        setting.soundPosTo = -50;
        setting.musicPosFrom = 20;
        setting.musicPosTo = -100;
        return Scenes.On(setting);
    }

    [Fact]
    public void SettingsApplyAndSaveMusicAndSound()
    {
        var first = Settings();
        Assert.False(first.bgMusic.mute);
        Assert.True(first.Music.GetComponent<Toggle>().isOn && first.Sound.GetComponent<Toggle>().isOn && SoundManager.Instance.SfxOn);

        // A stored 1 means off: the next settings object mutes music, clears both toggles and
        // turns effects off.
        PlayerPrefs.SetInt("MUSIC", 1);
        PlayerPrefs.SetInt("SOUND", 1);
        var saved = Settings();
        Assert.True(saved.bgMusic.mute);
        Assert.False(saved.Music.GetComponent<Toggle>().isOn || saved.Sound.GetComponent<Toggle>().isOn || SoundManager.Instance.SfxOn);

        saved.Music.GetComponent<Toggle>().isOn = true;
        // Switching each toggle on and pressing its button applies the change and saves 0 to both
        // keys.
        saved.ButtonMusic();
        saved.Sound.GetComponent<Toggle>().isOn = true;
        saved.ButtonSound();
        Assert.False(saved.bgMusic.mute);
        Assert.True(SoundManager.Instance.SfxOn);
        Assert.Equal(0, PlayerPrefs.GetInt("MUSIC") + PlayerPrefs.GetInt("SOUND"));
    }

    [Fact]
    public void SettingsToggleSlidesAndSpinsBothButtons()
    {
        var setting = Settings();
        // The first press slides both buttons to their from positions within 0.3 s and spins music
        // to -360 degrees; with the toggle off they slide to the to positions and sound's rotation
        // returns to 0.
        setting.ButtonToggle();
        Scenes.Run(0.3f);
        Assert.Equal(10, setting.Sound.transform.localPosition.y, 3);
        Assert.Equal(20, setting.Music.transform.localPosition.y, 3);
        Assert.Equal(-360, setting.Music.transform.localEulerAngles.z, 3);
        setting.GetComponent<Toggle>().isOn = false;
        setting.ButtonToggle();
        Scenes.Run(0.3f);
        Assert.Equal(-50, setting.Sound.transform.localPosition.y, 3);
        Assert.Equal(-100, setting.Music.transform.localPosition.y, 3);
        Assert.Equal(0, setting.Sound.transform.localEulerAngles.z, 3);
    }

    [Fact]
    public void LinksOpenTheStoredPages()
    {
        var buttons = new GameObject("Buttons", typeof(ButtonManager)).GetComponent<ButtonManager>();
        PlayerPrefs.SetString("LinkStore", "market://details?id=game");
        buttons.ButtonRate();
        buttons.ButtonFacebook();
        buttons.ButtonNewGame();
        // Lines are trimmed of '\r' so Windows line endings still compare. Rate opens the stored
        // link, the second button opens a fixed page, and NewGame opens an empty address.
        Assert.Equal(new[] { "OpenURL market://details?id=game", "OpenURL https://www.facebook.com/example-game-page/", "OpenURL " },
            Log.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith("OpenURL")));
    }

    [Fact]
    public void QuestShowsTheLevelAndItsStarsAndStartsIt()
    {
        PlayerPrefs.SetInt("StarLevel3", 3);
        PlayerPrefs.SetInt("StarLevel4", 1);
        var quest = Scenes.Map();
        Engine.Step(0.05f);
        Assert.False(quest.gameObject.activeSelf);
        // The later call replaces the earlier one: level 4 with one star shows only the first
        // star, so level 3's three stars are cleared.
        quest.ShowQuest(3);
        quest.ShowQuest(4);
        Assert.Equal("Level 4", quest.levelText.text);
        Assert.Equal(new[] { true, false, false }, quest.listStars.Select(s => s.activeSelf));
        Assert.True(quest.gameObject.activeSelf);
        // Starting loads the scene named with a space, sets the level name without one, and saves
        // 4 as the selected level.
        quest.ButtonStart();
        Assert.Equal("Level 4", SceneManager.GetActiveScene().name);
        Assert.Equal("Level4", MadLevelManager.MadLevel.currentLevelName);
        Assert.Equal(4, PlayerPrefs.GetInt(UtilsLocal.LEVELSELECT));
    }

    [Fact]
    public void QuestOverLevelFiftyIsComingSoon()
    {
        var toast = Scenes.Off("Toast").AddComponent<Toast>();
        toast.textToast = Scenes.Label("ToastText");
        Scenes.On(toast);
        var quest = Scenes.Map();
        Engine.Step(0.05f);
        // Any level above 50 only shows the toast, and the quest stays hidden.
        quest.ShowQuest(51);
        Assert.Equal("Coming Soon !", toast.textToast.text);
        Assert.False(quest.gameObject.activeSelf);
    }

    [Fact]
    public void ButtonSoundPlaysOnlyWhileEffectsAreOn()
    {
        var button = new GameObject("Button", typeof(ButtonSound)).GetComponent<ButtonSound>();
        button.soundFX = new AudioClip { name = "click" };
        button.PlaySound();
        SoundManager.Instance.SfxOn = false;
        // With effects off the second press is silent, so exactly one Play line is logged.
        button.PlaySound();
        Assert.Single(Log.Split('\n'), l => l.StartsWith("Play click"));
    }

    [Fact]
    public void PurchaseIsAnsweredUnpaid()
    {
        var buy = new GameObject("Buy", typeof(ButtonBuyItemIAP)).GetComponent<ButtonBuyItemIAP>();
        buy.ID = "gold_1000";
        // The purchase is reported as failed and no coins are added.
        buy.ButtonClickBuy();
        Assert.Contains("Purchase of gold_1000 failed: not paid", Log);
        Assert.Equal(0, PlayerPrefs.GetInt(UtilsLocal.SUM_COINS));
    }

    [Fact]
    public void EscapeLeavesTheMapForTheMenuAndQuitsElsewhere()
    {
        Scenes.Load("WorldMap");
        new GameObject("Quit", typeof(QuitGame));
        // Escape leaves the map for Menu, but inside a level it quits.
        Engine.KeysHeld.Add("escape");
        Engine.Step(0.05f);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Scenes.Load("Level 1");
        var quit = new GameObject("Quit", typeof(QuitGame)).GetComponent<QuitGame>();
        Engine.Step(0.05f);
        Assert.Contains("Quit", Log);
        // The key is released first so later steps don't trigger escape again; BackMenu then loads
        // Menu directly.
        Engine.KeysHeld.Clear();
        quit.BackMenu();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void QuitButtonQuits()
    {
        new GameObject("Quit", typeof(QuitGame)).GetComponent<QuitGame>().ButtonQuit();
        Assert.Contains("Quit", Log);
    }
}
