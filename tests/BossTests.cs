/*
 * Drives the desert and forest bosses through their timed phases by stepping the game clock. It
 * checks their animations, movement speed, spawned shots, logged sounds and the LevelEnd event.
 * The constructor subscribes the test to engine events, so events gathers every event type raised,
 * and Sounds counts matching lines in the shared game log. Each test builds its boss, runs it just
 * past five seconds, when it turns to attacking, then calls BossDead and times when the level
 * ends.
 */
using System.Collections.Generic;
using System.Linq;
using MoreMountains.CorgiEngine;
using MoreMountains.Tools;
using Spine.Unity;
using UnityEngine;
using Xunit;

/// <summary>The desert and forest bosses.</summary>
public class BossTests : GameTest, MMEventListener<CorgiEngineEvent>
{
    /// <summary>
    /// Filled by OnMMEvent in arrival order. The death checks compare it with exactly one LevelEnd,
    /// so any other engine event raised during a test makes them fail.
    /// </summary>
    readonly List<CorgiEngineEventTypes> events = new List<CorgiEngineEventTypes>();

    public BossTests()
    {
        MMEventManager.AddListener(this);
    }

    void MMEventListener<CorgiEngineEvent>.OnMMEvent(CorgiEngineEvent e) => events.Add(e.EventType);

    /// <summary>
    /// Counts log lines by prefix, so a clip whose name merely starts with the given name is
    /// counted as well. A trailing '\r' on a line does not affect the match.
    /// </summary>
    int Sounds(string clip) => Log.Split('\n').Count(l => l.StartsWith("Play " + clip));

    [Fact]
    public void DesertBossRunsThenFiresVolleysAtThePlayerAndDies()
    {
        // A tagged player at x = 10 gives the boss a target; the volley checks below expect every
        // shot to travel toward positive x.
        new GameObject("Player") { tag = "Player" }.transform.position = new Vector3(10, 0, 0);
        Scenes.Pool(UtilsLocal.nameBullet);
        var fire = Engine.Prefab("Fireball");
        var boss = Scenes.Off("BossDesert").AddComponent<AIBossDesert>();
        boss.gameObject.AddComponent<SkeletonAnimation>();
        boss.gameObject.AddComponent<CharacterHorizontalMovement>();
        boss.gameObject.AddComponent<BoxCollider2D>();
        boss.bullet = fire.AddComponent<Rigidbody2D>();
        boss.positionBullet = new GameObject("Mouth");
        boss.Attack = new AudioClip { name = "fire" };
        Scenes.On(boss);
        // After one 0.05 s step the boss already faces left (scale x of -1) and plays Running.
        Engine.Step(0.05f);
        var skeleton = boss.GetComponent<SkeletonAnimation>();
        var movement = boss.GetComponent<CharacterHorizontalMovement>();
        Assert.Equal(-1, boss.transform.localScale.x);
        Assert.Equal("Running", skeleton.AnimationName);
        // This brings the clock to exactly 5.0 s and no fireball exists yet; the next 0.05 s step
        // crosses into the attack.
        Scenes.Run(4.95f);
        Assert.Empty(Named("Fireball(Clone)"));
        Scenes.Run(0.05f);
        Assert.Equal("Attack", skeleton.AnimationName);
        Assert.Equal(0, movement.MovementSpeed);
        // The first volley is three bodies, each at speed 5 (to 3 decimals) heading right, with
        // one fire sound per shot.
        var shots = Object.FindObjectsOfType<Rigidbody2D>();
        Assert.Equal(3, shots.Length);
        Assert.All(shots, s => Assert.Equal(5, s.velocity.magnitude, 3));
        Assert.All(shots, s => Assert.True(s.velocity.x > 0));
        Assert.Equal(3, Sounds("fire"));
        // Later volleys keep coming: the clone count is expected to reach 4 after 1.7 s and 8
        // after another 1.7 s.
        Scenes.Run(1.7f);
        Assert.Equal(4, Named("Fireball(Clone)").Length);
        Scenes.Run(1.7f);
        Assert.Equal(8, Named("Fireball(Clone)").Length);

        // Death timeline: the Die animation starts and the collider is turned off at once, and the
        // skeleton is frozen (timeScale 0) by 0.3 s. LevelEnd is absent at 1.95 s and present at
        // 2.0 s.
        boss.BossDead();
        Assert.Equal("Die", skeleton.AnimationName);
        Assert.False(boss.GetComponent<BoxCollider2D>().enabled);
        Scenes.Run(0.3f);
        Assert.Equal(0, skeleton.timeScale);
        Scenes.Run(1.65f);
        Assert.Empty(events);
        Scenes.Run(0.05f);
        Assert.Equal(new[] { CorgiEngineEventTypes.LevelEnd }, events);
    }

    /// <summary>
    /// Builds the forest boss and runs 5.05 s, just past the switch to attacking, so every caller
    /// starts in the attack phase.
    /// </summary>
    AIBossForest Forest()
    {
        var boss = Scenes.ForestBoss(0);
        Scenes.Run(5.05f);
        return boss;
    }

    [Fact]
    public void ForestBossAttacksShootsWalksAndDies()
    {
        var boss = Forest();
        var animator = boss.GetComponent<Animator>();
        Assert.True(animator.GetBool("Attacking"));
        Assert.Equal(0, boss.GetComponent<CharacterHorizontalMovement>().MovementSpeed);
        Assert.Equal(1, Sounds("bossAttack"));
        // The bullet comes one second into the attack, as a single clone at (5, -1.8, 0). 1.5 s
        // later the boss walks at speed 2.
        Scenes.Run(1);
        Assert.Equal(new Vector3(5, -1.8f, 0), Assert.Single(Named("BossBullet(Clone)")).position);
        Scenes.Run(1.5f);
        Assert.True(animator.GetBool("Walk"));
        Assert.Equal(2, boss.GetComponent<CharacterHorizontalMovement>().MovementSpeed);

        // Dying disables both the AI and its movement. The win sound and LevelEnd come 2.5 s later
        // and are still absent at 2.45 s.
        boss.BossDead();
        Assert.True(animator.GetBool("Dead"));
        Assert.False(boss.enabled || boss.GetComponent<CharacterHorizontalMovement>().enabled);
        Scenes.Run(2.45f);
        Assert.Empty(events);
        Scenes.Run(0.05f);
        Assert.Equal(1, Sounds("win"));
        Assert.Equal(new[] { CorgiEngineEventTypes.LevelEnd }, events);
    }

    [Fact]
    public void ForestBossThatDiesBeforeItsBulletShootsNone()
    {
        // Dying before the one-second bullet delay ends must cancel the pending shot, so no bullet
        // appears even after that second.
        Forest().BossDead();
        Scenes.Run(1);
        Assert.Empty(Named("BossBullet(Clone)"));
    }
}
