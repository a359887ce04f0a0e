/*
 * Checks DelegateManager, the static delegate hub, together with ProgressBar and UnitySingleton.
 * The first test clears every delegate, calls the hub to show it tolerates having no subscribers,
 * then subscribes recorders and checks that plain values arrive at once in call order and that the
 * level events come after their delays. The other tests check the bar's scale arithmetic and that
 * the singleton returns the scene's instance or creates a container.
 */
using System.Collections.Generic;
using MoreMountains.Tools;
using UnityEngine;
using Xunit;

/// <summary>The event hub, the progress bar and the singletons.</summary>
public class HubTests : GameTest
{
    [Fact]
    public void DelegateManagerHandsEachValueToItsSubscribersAndLevelEventsAfterTheirDelay()
    {
        var hub = UnitySingleton<DelegateManager>.Instance;
        // The delegates are static and keep their values between tests, so they are cleared first;
        // the calls below then must run with no subscribers without throwing.
        DelegateManager.dlgUpdateCoins = DelegateManager.dlgUpdateBullets = null;
        DelegateManager.levelCompleted = DelegateManager.levelFailed = DelegateManager.dlgStart = null;
        DelegateManager.dlgHeathPlayer = null;
        DelegateManager.dlgHandleLevelMap = null;
        hub.UpdateCoins(1);
        hub.StartCoroutine(hub.LevelCompleted(0));
        Engine.Step(0.05f);

        var got = new List<string>();
        DelegateManager.dlgUpdateCoins = n => got.Add("coins " + n);
        DelegateManager.dlgUpdateBullets = n => got.Add("bullets " + n);
        DelegateManager.dlgHeathPlayer = h => got.Add("health " + h);
        DelegateManager.dlgHandleLevelMap = on => got.Add("map " + on);
        DelegateManager.dlgStart = () => got.Add("start");
        DelegateManager.levelCompleted = () => got.Add("completed");
        DelegateManager.levelFailed = () => got.Add("failed");
        hub.UpdateCoins(5);
        hub.UpdateBullets(3);
        hub.HeathbarPlayer(0.5f);
        hub.HandleLevelMap(false);
        hub.StartLevel();
        hub.StartCoroutine(hub.LevelCompleted(1));
        // The delays are 1 s for completed and 0.5 s for failed, so failed fires first.
        hub.StartCoroutine(hub.LevelFailed(0.5f));
        // At 0.45 s only the immediate values have arrived; by 1.05 s both delayed events have
        // followed, and GetRange(5, 2) reads just those two.
        Scenes.Run(0.45f);
        Assert.Equal(new[] { "coins 5", "bullets 3", "health 0.5", "map False", "start" }, got);
        Scenes.Run(0.6f);
        Assert.Equal(new[] { "failed", "completed" }, got.GetRange(5, 2));
    }

    [Fact]
    public void ProgressBarScalesTheForegroundToTheValuesPlace()
    {
        var bar = new GameObject("Bar", typeof(ProgressBar)).GetComponent<ProgressBar>();
        bar.ForegroundBar = new GameObject("Foreground").transform;
        // The value's place within the range sets the x scale: (5 - 0) / (20 - 0) = 0.25, with y
        // and z left at 1.
        bar.UpdateBar(5, 0, 20);
        Assert.Equal(new Vector3(0.25f, 1, 1), bar.ForegroundBar.localScale);
    }

    [Fact]
    public void UnitySingletonGivesTheScenesOneOrANewContainer()
    {
        var scenes = new GameObject("Hub", typeof(DelegateManager)).GetComponent<DelegateManager>();
        Assert.Same(scenes, UnitySingleton<DelegateManager>.Instance);
        // Once the world is emptied, Instance builds a new object named DelegateManagerContainer,
        // which can be found in the scene.
        Engine.Reset();
        Assert.Equal("DelegateManagerContainer", UnitySingleton<DelegateManager>.Instance.name);
        Assert.Same(UnitySingleton<DelegateManager>.Instance, Object.FindObjectOfType<DelegateManager>());
    }
}
