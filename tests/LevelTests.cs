/*
 * Builds whole levels with LevelScene and checks the game's reactions to player actions and engine
 * events. It covers the sword counter and its throw rate, level 20's lack of swords, the game
 * manager surviving a scene change, star pickups, pause toggling and delayed freezing, death with
 * its revive or fail dialog, revives paid in gold or by video, and the saves made at the level's
 * end. Timing checks step the clock just before and just after each delay. AssertRevived is the
 * shared check that a player was fully restored.
 */
using System.Linq;
using MoreMountains.CorgiEngine;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A level as its scene joins the game: swords and stars, pause, death, revive and the level's end.</summary>
public class LevelTests : GameTest
{
    [Fact]
    public void SwordsStartAtThreeAndAThrowTakesOneAtMostEachFifthOfASecond()
    {
        var level = new LevelScene(1);
        Engine.Step(0.05f);
        Assert.Equal("3", level.hud.swordText.text);
        // A throw during the level's first 0.05 s takes nothing.
        level.knife.ShotKnife();
        Assert.Equal("3", level.hud.swordText.text);
        Scenes.Run(0.2f);
        // After another 0.2 s two throws in the same frame take only one sword; a further throw
        // after 0.25 s takes the next.
        level.knife.ShotKnife();
        level.knife.ShotKnife();
        Assert.Equal("2", level.hud.swordText.text);
        Scenes.Run(0.25f);
        level.knife.ShotKnife();
        Assert.Equal("1", level.hud.swordText.text);
        // The button stays usable while one sword remains.
        Assert.True(level.knife.GetComponent<MMTouchButton>().enabled);
    }

    [Fact]
    public void LevelTwentyHasNoSwordsAndTheButtonIsOff()
    {
        var level = new LevelScene(20);
        Engine.Step(0.05f);
        Assert.Equal("0", level.hud.swordText.text);
        // A zero red channel marks the button as unusable, and the touch button is disabled as
        // well.
        Assert.Equal(0f, level.knife.GetComponent<Image>().color.r);
        Assert.False(level.knife.GetComponent<MMTouchButton>().enabled);
    }

    [Fact]
    public void TheNextLevelKeepsTheGameManagerThatStays()
    {
        var first = new LevelScene(1).game;
        Engine.Step(0.05f);
        Scenes.Load("WorldMap");
        var level = new LevelScene(2);
        // 0.3 s gives level 2's setup time to run. The manager from level 1 stays, moves to level
        // 2, and the sword count starts again from 3.
        Scenes.Run(0.3f);
        Assert.Same(first, GameManagerCustom.Instances);
        Assert.Equal(2, first.currentLevel);
        level.knife.ShotKnife();
        Assert.Equal("2", level.hud.swordText.text);
    }

    [Fact]
    public void StarPickupAddsAStarAndPopsItsIcon()
    {
        var level = new LevelScene(1);
        var star = Scenes.On(Scenes.Off("Star", 3, 0).AddComponent<StarItem>());
        star.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        Engine.Step(0.05f);
        level.player.transform.position = new Vector3(3, 0, 0);
        // Within 0.55 s the star is counted and destroyed, and only the first HUD icon has grown
        // to full size.
        Scenes.Run(0.55f);
        Assert.Equal(1, level.game.Stars);
        Assert.False(star);
        Assert.Equal(Vector3.one, level.hud.listStars[0].transform.localScale);
        Assert.Equal(Vector3.zero, level.hud.listStars[1].transform.localScale);
    }

    [Fact]
    public void PauseOpensTheDialogStopsTimeAndUnPauseRestoresIt()
    {
        var level = new LevelScene(1);
        Engine.Step(0.05f);
        // Each Pause event toggles: the first opens the dialog and pauses both the game and the
        // player.
        MMEventManager.TriggerEvent(new CorgiEngineEvent(CorgiEngineEventTypes.Pause));
        Assert.True(level.pause.activeSelf && level.game.Paused);
        Assert.Equal(CharacterStates.CharacterConditions.Paused, level.player.ConditionState.CurrentState);
        // Time keeps running for 0.5 s after pausing and stops at 0.5 s.
        Scenes.Run(0.45f);
        Assert.Equal(1, Time.timeScale);
        Scenes.Run(0.05f);
        Assert.Equal(0, Time.timeScale);
        MMEventManager.TriggerEvent(new CorgiEngineEvent(CorgiEngineEventTypes.Pause));
        Assert.False(level.pause.activeSelf || level.game.Paused);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(CharacterStates.CharacterConditions.Normal, level.player.ConditionState.CurrentState);
        // Pause followed by UnPause closes the dialog, and time is still running 0.55 s later.
        MMEventManager.TriggerEvent(new CorgiEngineEvent(CorgiEngineEventTypes.Pause));
        MMEventManager.TriggerEvent(new CorgiEngineEvent(CorgiEngineEventTypes.UnPause));
        Assert.False(level.pause.activeSelf);
        Scenes.Run(0.55f);
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void DeathStopsThePlayerAndOffersReviveOnlyAfterACheckpoint(bool checkpoint)
    {
        var level = new LevelScene(1, checkpoint);
        Engine.Step(0.05f);
        // Death logs a lose line for level 1, clears the movement state and sets the Deading
        // animator flag.
        level.Kill();
        Assert.Contains("Level Lose / Level :1", Log);
        Assert.Equal(CharacterStates.MovementStates.Null, level.player.MovementState.CurrentState);
        Assert.True(level.player._animator.GetBool("Deading"));
        // No dialog is shown at 1.45 s. At 1.5 s revive appears when a checkpoint exists and fail
        // appears otherwise.
        Scenes.Run(1.45f);
        Assert.False(level.revive.gameObject.activeSelf || level.fail.activeSelf);
        Scenes.Run(0.05f);
        Assert.Equal(checkpoint, level.revive.gameObject.activeSelf);
        Assert.Equal(!checkpoint, level.fail.activeSelf);
    }

    [Fact]
    public void GoldRevivePaysARisingPriceAndTooFewCoinsOpenTheShop()
    {
        var level = new LevelScene(1);
        Engine.Step(0.05f);
        level.player.transform.position = new Vector3(8, 0, 0);
        // 120 coins held. The first revive costs 50, leaving 70 shown and saved while the game's
        // own points drop to 0.
        level.Hold(120);
        level.Kill();
        Scenes.Run(1.6f);
        Assert.Equal("50", level.revive.textGold.text);
        level.revive.ButtonReviveByGold();
        Engine.Step(0.05f);
        Assert.Equal("70", level.gui.PointsText.text);
        Assert.Equal(70, PlayerPrefs.GetInt(UtilsLocal.SUM_COINS));
        Assert.Equal(0, level.game.Points);
        AssertRevived(level);

        level.Kill();
        Scenes.Run(1.6f);
        // The second revive costs 100, more than the 70 left, so the shop opens over the revive
        // dialog and no coins are taken.
        Assert.Equal("100", level.revive.textGold.text);
        level.revive.ButtonReviveByGold();
        Assert.True(level.shop.activeSelf && level.revive.gameObject.activeSelf);
        Assert.Equal("70", level.gui.PointsText.text);
    }

    /// <summary>
    /// Full restore: the dialog hides, the movement and condition states are normal, the death flag
    /// is cleared, the player is back at (1, 0, 0), and there is one revive effect.
    /// </summary>
    void AssertRevived(LevelScene level)
    {
        Assert.False(level.revive.gameObject.activeSelf);
        Assert.Equal(CharacterStates.MovementStates.Idle, level.player.MovementState.CurrentState);
        Assert.Equal(CharacterStates.CharacterConditions.Normal, level.player.ConditionState.CurrentState);
        Assert.False(level.player._animator.GetBool("Deading"));
        Assert.Equal(new Vector3(1, 0, 0), level.player.transform.position);
        Assert.Single(Named("ReviveEffect(Clone)"));
    }

    [Fact]
    public void VideoReviveWaitsForALoadedVideoAndItsReward()
    {
        var level = new LevelScene(1);
        var toast = Scenes.Off("Toast").AddComponent<Toast>();
        toast.textToast = Scenes.Label("ToastText");
        Scenes.On(toast);
        Engine.Step(0.05f);
        new GameObject("AdmobVideo", typeof(AdmobVideo));
        level.Kill();
        // Pressed at the moment of death the video is not ready and a toast says so; pressed 1.6 s
        // later it plays, and the reward revives the player by the next step.
        level.revive.ButtonShowVideo();
        Assert.Equal("Video not ready!", toast.textToast.text);
        Scenes.Run(1.6f);
        level.revive.ButtonShowVideo();
        Assert.Contains("rewarded video shown", Log);
        Engine.Step(0.05f);
        AssertRevived(level);
    }

    [Fact]
    public void NoOpensTheFailDialog()
    {
        var level = new LevelScene(1);
        Engine.Step(0.05f);
        // Declining opens the fail dialog directly, even without a death.
        level.revive.ButtonNo();
        Assert.True(level.fail.activeSelf);
    }

    [Theory]
    [InlineData(1, 2, 1120)]
    [InlineData(20, 3, 1500)]
    public void LevelEndSavesCoinsStarsAndOpensTheVictoryDialog(int number, int stars, int coins)
    {
        PlayerPrefs.SetInt(UtilsLocal.SUM_COINS, 1000);
        var level = new LevelScene(number);
        Engine.Step(0.05f);
        // Two star events and 120 held coins come before LevelEnd. Level 1 then saves 1000 + 120 =
        // 1120 coins and 2 stars, while the case for level 20 expects 1500 coins and 3 stars.
        MMEventManager.TriggerEvent(new CorgiEngineItemsEvent(ItemsType.Star, 1));
        MMEventManager.TriggerEvent(new CorgiEngineItemsEvent(ItemsType.Star, 1));
        level.Hold(120);
        MMEventManager.TriggerEvent(new CorgiEngineEvent(CorgiEngineEventTypes.LevelEnd));
        Assert.Contains("Leaderboard LEADERBOARD_ID: level " + number, Log);
        Assert.Contains("Level Win / Level :" + number, Log);
        Assert.Equal(coins, PlayerPrefs.GetInt(UtilsLocal.SUM_COINS));
        Assert.Equal(number, PlayerPrefs.GetInt(UtilsLocal.LEVELCURRENT));
        Assert.Equal(stars, PlayerPrefs.GetInt("StarLevel" + number));
        // The completed, star_1 and star_2 flags are each 1, and star_3 is set only when the level
        // scored three stars.
        var profile = new[] { "completed", "star_1", "star_2", "star_3" }.Select(k => PlayerPrefs.GetInt("Level" + number + ":" + k));
        Assert.Equal(new[] { 1, 1, 1, stars == 3 ? 1 : 0 }, profile);
        Assert.True(level.victory.activeSelf);
    }
}
