/*
 * Builds single enemies and level objects around a tagged player with a collider and a
 * CorgiController. Each test steps the clock and checks positions, facing (the sign of scale x),
 * which components are enabled, and what is spawned, destroyed or logged. Several tests depend on
 * distance limits to the player: the fly stops chasing when far away, and CameraVisible turns its
 * object's components off beyond 30 units and back on at 30. Destroyed objects are checked through
 * the Unity object's boolean conversion, which is false once destroyed.
 */
using System.Collections.Generic;
using System.Linq;
using MoreMountains.CorgiEngine;
using Spine.Unity;
using UnityEngine;
using Xunit;

/// <summary>Enemies and the objects of a level.</summary>
public class EnemyTests : GameTest
{
    /// <summary>
    /// Starts at the origin; tests move it to trigger or cut off behavior.
    /// </summary>
    readonly GameObject player;

    public EnemyTests()
    {
        player = new GameObject("Player", typeof(BoxCollider2D), typeof(CorgiController)) { tag = "Player" };
    }

    [Fact]
    public void FlyChasesThePlayerWithinFortyUnitsAndSleepsBeyond()
    {
        var fly = new GameObject("Fly", typeof(Animator), typeof(SwordHitSomething), typeof(EnemyFly));
        fly.transform.position = new Vector3(-10, 0, 0);
        // Chasing from x = -10 toward the player at 0 covers 3 units in 1 s, so x is -7, with the
        // fly facing left.
        Scenes.Run(1);
        Assert.Equal(-7, fly.transform.position.x, 3);
        Assert.Equal(-1, fly.transform.localScale.x);
        // At 47 units away the fly sleeps: its sword-hit and Animator components are disabled, but
        // EnemyFly stays enabled so it can wake again, and it no longer moves.
        player.transform.position = new Vector3(40, 0, 0);
        Scenes.Run(0.1f);
        Assert.False(fly.GetComponent<SwordHitSomething>().enabled || fly.GetComponent<Animator>().enabled);
        Assert.True(fly.GetComponent<EnemyFly>().enabled);
        Scenes.Run(1);
        Assert.Equal(-7, fly.transform.position.x, 3);
    }

    [Fact]
    public void FlyOnAPathFlipsAtTheListedIndicesAndOnReturningToTheStart()
    {
        var fly = Scenes.Off("FlyPath").AddComponent<EnemyFlyPath>();
        // Three points one unit apart, travelled at speed 10, so each 0.05 s step covers half a
        // unit and the route is passed within a few samples.
        fly.PathElements = new List<Vector3> { Vector3.zero, new Vector3(1, 0, 0), new Vector3(2, 0, 0) };
        fly.ListFlipPoint = new List<int> { 2 };
        fly.MovementSpeed = 10;
        Scenes.On(fly);
        var flips = new List<float>();
        for (int i = 0; i < 9; i++)
        {
            Scenes.Run(0.05f);
            flips.Add(fly.transform.localScale.x);
        }
        // Scale x is 1 at the first sample, -1 from the second through the seventh, and 1 again
        // for the last two, once the fly is back at the start.
        Assert.Equal(new float[] { 1, -1, -1, -1, -1, -1, -1, 1, 1 }, flips);
    }

    [Fact]
    public void FrogShowsItsTongueWhileSomethingOnItsLayersIsInViewToItsLeft()
    {
        var frog = Scenes.Off("Frog").AddComponent<FrogAttack>();
        frog.gameObject.AddComponent<SkeletonAnimation>();
        frog.gameObject.AddComponent<CameraVisible>();
        frog.Tongue = new GameObject("Tongue");
        // The mask selects layer 8, which is the prey's layer, so only that collider can set the
        // frog off.
        frog.MoveOnSightLayer = 1 << 8;
        Scenes.On(frog);
        var prey = new GameObject("Prey", typeof(BoxCollider2D)) { layer = 8 };
        // Prey to the left and in view starts Attack with the tongue shown; moving it to the right
        // returns the frog to Idle with the tongue hidden.
        prey.transform.position = new Vector3(-5, 0, 0);
        Engine.Step(0.05f);
        Assert.Equal("Attack", frog.GetComponent<SkeletonAnimation>().AnimationName);
        Assert.True(frog.Tongue.activeSelf);
        prey.transform.position = new Vector3(5, 0, 0);
        Engine.Step(0.05f);
        Assert.Equal("Idle", frog.GetComponent<SkeletonAnimation>().AnimationName);
        Assert.False(frog.Tongue.activeSelf);
    }

    [Fact]
    public void CameraVisibleSwitchesItsObjectWithinThirtyUnitsAndNothingWithoutAPlayer()
    {
        // This object is created while no active player exists. It keeps its components enabled
        // later even at 31 units, because it was never switched.
        player.SetActive(false);
        var alone = new GameObject("Alone", typeof(Animator), typeof(SwordHitSomething), typeof(CameraVisible));
        Engine.Step(0.05f);
        player.SetActive(true);
        player.transform.position = new Vector3(31, 0, 0);
        var seen = new GameObject("Seen", typeof(Animator), typeof(SwordHitSomething), typeof(CameraVisible));
        // At 31 units the seen object's sword-hit and Animator are off while CameraVisible stays
        // on to keep checking; at 30 units they come back within 1 s.
        Scenes.Run(1.1f);
        Assert.True(alone.GetComponent<SwordHitSomething>().enabled && alone.GetComponent<Animator>().enabled);
        Assert.False(seen.GetComponent<SwordHitSomething>().enabled || seen.GetComponent<Animator>().enabled);
        Assert.True(seen.GetComponent<CameraVisible>().enabled);
        player.transform.position = new Vector3(30, 0, 0);
        Scenes.Run(1);
        Assert.True(seen.GetComponent<SwordHitSomething>().enabled && seen.GetComponent<Animator>().enabled);
    }

    [Fact]
    public void BoxBreaksAfterItsHitsFromBelowOrByAProjectile()
    {
        var box = Scenes.Box(0, 0, 2);
        // The player is stepped through four positions above and below the box, and the box
        // survives all of them.
        foreach (var y in new[] { 0.5f, 3, -0.5f, -3 })
        {
            player.transform.position = new Vector3(0, y, 0);
            Engine.Step(0.05f);
        }
        Assert.True(box);
        // A projectile collider at the box's position breaks it in one step, leaving one break
        // effect, exactly one of a coin or sword item, and a breakBox sound logged at (0, 0, 0).
        new GameObject("Knife", typeof(BoxCollider2D), typeof(Projectile));
        Engine.Step(0.05f);
        Assert.False(box);
        Assert.Single(Named("BreakEffect(Clone)"));
        Assert.Equal(1, Named("CoinItem(Clone)").Length + Named("SwordItem(Clone)").Length);
        Assert.Contains("Play breakBox at (0.00, 0.00, 0.00)", Log);
    }

    [Fact]
    public void CoinGoesOnThePlayersTouchWithItsPooledEffect()
    {
        // The coin effect comes from this pool, so it must be registered before the coin starts.
        Scenes.Pool(UtilsLocal.nameParticles);
        var coin = Scenes.Off("Coin", 3, 0).AddComponent<CoinManagers>();
        coin.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        coin.effectCoins = Engine.Prefab("CoinEffect");
        Scenes.On(coin);
        Engine.Step(0.05f);
        // Touching the coin destroys it and leaves one effect at the coin's own position.
        player.transform.position = new Vector3(3, 0, 0);
        Engine.Step(0.05f);
        Assert.False(coin);
        Assert.Equal(new Vector3(3, 0, 0), Assert.Single(Named("CoinEffect(Clone)")).position);
    }

    [Fact]
    public void SwordHittingGroundSpawnsAnEffectHalfAUnitAhead()
    {
        // Parks the player far away so only the ground touches the sword.
        player.transform.position = new Vector3(50, 0, 0);
        var sword = Scenes.Off("Sword", 2, 0).AddComponent<SwordHitSomething>();
        sword.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        sword.gameObject.AddComponent<Projectile>().Direction = new Vector3(-1, 0, 0);
        sword.effectHit = Engine.Prefab("Hit");
        Scenes.On(sword);
        new GameObject("Ground", typeof(BoxCollider2D)) { tag = "Ground" }.transform.position = new Vector3(2, -0.5f, 0);
        Engine.Step(0.05f);
        // The effect sits half a unit along the projectile's direction from the sword: 2 + (-1 ×
        // 0.5) = 1.5 on x, with y at 0.
        Assert.Equal(new Vector3(1.5f, 0, 0), Assert.Single(Named("Hit(Clone)")).position);
    }

    [Fact]
    public void KnifeComesBackEachTenSecondsAtAListedSpot()
    {
        var spawner = Scenes.Off("RandomBullet").AddComponent<RandomBullet>();
        spawner.knife = new GameObject("Knife");
        spawner.knife.SetActive(false);
        spawner.listPostPickKnife = new List<Transform> { new GameObject("A").transform, new GameObject("B").transform };
        spawner.listPostPickKnife[1].position = new Vector3(4, 4, 0);
        Scenes.On(spawner);
        // The hidden knife is still off at exactly 10 s and appears at 10.05 s at one of the two
        // listed spots.
        Scenes.Run(10);
        Assert.False(spawner.knife.activeSelf);
        Scenes.Run(0.05f);
        Assert.True(spawner.knife.activeSelf);
        Assert.Contains(spawner.knife.transform.position, spawner.listPostPickKnife.Select(t => t.position));
    }

    [Fact]
    public void PlatformGoesToItsHeightAndBackForEver()
    {
        var platform = Scenes.Off("Platform", 3, 1).AddComponent<PlatformLeanTween>();
        platform.posMove = 5;
        platform.timeMove = 1;
        Scenes.On(platform);
        var heights = new List<float>();
        for (int i = 0; i < 4; i++)
        {
            Scenes.Run(1);
            // Rounded to 2 decimals so small error in the tween's end values still compares equal.
            heights.Add((float)System.Math.Round(platform.transform.position.y, 2));
        }
        // Starting at y = 1 with posMove 5 and timeMove 1, the platform reaches 5, then returns to
        // 1 each second, with x untouched.
        Assert.Equal(new float[] { 5, 1, 5, 1 }, heights);
        Assert.Equal(3, platform.transform.position.x);
    }

    [Fact]
    public void BackgroundIsOneOfItsSprites()
    {
        var background = Scenes.Off("Background").AddComponent<BackgroundManager>();
        background.gameObject.AddComponent<SpriteRenderer>();
        background.backgrounds = new[] { new Sprite(), new Sprite() };
        Scenes.On(background);
        Engine.Step(0.05f);
        Assert.Contains(background.GetComponent<SpriteRenderer>().sprite, background.backgrounds);
    }
}
