/*
 * Tests that pooled spawners and managers create instances of particle and audio prefabs. Each
 * test builds a scene through the shared test helpers, advances time, and then checks the clones
 * by name or type along with log output. The pool a spawner draws from is named or created before
 * the spawner runs. The timing tests rely on exact elapsed totals, so changing a run length can
 * shift which spawn or despawn has happened.
 */
using PathologicalGames;
using UnityEngine;
using Xunit;

/// <summary>Effects and sounds spawned from pools.</summary>
public class PoolTests : GameTest
{
    [Fact]
    public void ParticleManagerSpawnsDeadAndWaterEffectsFromTheParticlesPool()
    {
        Scenes.Pool(UtilsLocal.nameParticles);
        var particles = UnitySingleton<ParticleManager>.Instance;
        particles.objParDead = Engine.Prefab("Dead");
        particles.objParWater = Engine.Prefab("Water");
        var where = new GameObject("Where").transform;
        where.position = new Vector3(2, 3, 0);
        particles.SpawnParticles(ParticlesType.parDead, where);
        particles.SpawnParticles(ParticlesType.parWater, where);
        particles.SpawnParticles(ParticlesType.parPlayer, where);
        particles.objParDead = null;
        // With objParDead cleared, this second dead request must not add another clone, which the
        // Assert.Single below checks.
        particles.SpawnParticles(ParticlesType.parDead, where);
        Assert.Equal(where.position, Assert.Single(Named("Dead(Clone)")).position);
        Assert.Single(Named("Water(Clone)"));
        Assert.Equal(5, Object.FindObjectsOfType<Transform>().Length);
    }

    /// <summary>
    /// The OnSpawnedExample component makes spawn and despawn events show up in Log, and the
    /// returned ParticleSystem is what the spawners take as their prefab.
    /// </summary>
    static ParticleSystem Spark()
    {
        var spark = Engine.Prefab("Spark");
        spark.AddComponent<OnSpawnedExample>();
        return spark.AddComponent<ParticleSystem>();
    }

    [Fact]
    public void ParticleSpawnerSpawnsFromItsNamedPoolEachInterval()
    {
        Scenes.Pool("Particles");
        var spawner = new GameObject("Spawner", typeof(ReallySimpleParticleSpawner)).GetComponent<ReallySimpleParticleSpawner>();
        spawner.poolName = "Particles";
        spawner.prefab = Spark();
        // One short step is enough for the first spawn, and one further second adds exactly one
        // more.
        Engine.Step(0.05f);
        Assert.Single(Named("Spark(Clone)"));
        Scenes.Run(1);
        Assert.Equal(2, Named("Spark(Clone)").Length);
        Assert.Contains("OnSpawnedExample | OnSpawned running for 'Spark(Clone)' in pool 'Particles'.", Log);
    }

    [Fact]
    public void AudioSpawnerPitchesEachSoundBetweenPointSevenAndOnePointFour()
    {
        var spawner = Scenes.Off("AudioSpawner").AddComponent<ReallySimpleAudioSpawner>();
        spawner.gameObject.AddComponent<SpawnPool>().poolName = "Audio";
        spawner.prefab = Engine.Prefab("Blip").AddComponent<AudioSource>();
        Scenes.On(spawner);
        // A run of 2.05 seconds is expected to yield exactly two sounds.
        Scenes.Run(2.05f);
        var sounds = Object.FindObjectsOfType<AudioSource>();
        Assert.Equal(2, sounds.Length);
        Assert.All(sounds, s => Assert.InRange(s.pitch, 0.7f, 1.4f));
    }

    [Fact]
    public void WaitTestSpawnsOnceTheEmitterDiesAndReusesTheOneDespawnedAfterTwoSeconds()
    {
        Scenes.Pool("Particles");
        var test = Scenes.Off("WaitTest").AddComponent<ParticleWaitTest>();
        test.particlesPoolName = "Particles";
        test.particleSystemPrefab = Spark();
        Scenes.On(test);
        Scenes.Run(0.3f);
        Assert.Single(Named("Spark(Clone)"));
        // At 3.25 seconds in total there is still only one spark, and the second one appears by
        // 3.3 seconds.
        Scenes.Run(2.95f);
        Assert.Single(Named("Spark(Clone)"));
        Scenes.Run(0.05f);
        // The second spark is kept so the test can check that it is active again after the
        // two-second despawn.
        var despawned = Named("Spark(Clone)")[1];
        Scenes.Run(2);
        Assert.Contains("OnDespawned unning for 'Spark(Clone)' in pool 'Particles'.", Log);
        Assert.Equal(2, Named("Spark(Clone)").Length);
        Assert.True(despawned.gameObject.activeSelf);
    }

    [Fact]
    public void OnCreatedDelegateRunsOnceTheAudioPoolExists()
    {
        new GameObject("Example", typeof(OnCreatedDelegateExample));
        // Nothing is logged while no Audio pool exists.
        Assert.DoesNotContain("Delegate ran", Log);
        Scenes.Pool("Audio");
        Assert.Contains("Delegate ran for pool Audio", Log);
    }
}
