/*
 * Loops forever through three pool spawning patterns for a particle prefab, taking position and
 * rotation from the prefab itself.
 */
using System.Collections;
using PathologicalGames;
using UnityEngine;

public class ParticleWaitTest : MonoBehaviour
{
    public string particlesPoolName;
    public ParticleSystem particleSystemPrefab;
    public float spawnInterval = 0.25f;

    private IEnumerator Start()
    {
        SpawnPool particlesPool = PoolManager.Pools[particlesPoolName];

        // Cache these for faster spawning
        ParticleSystem prefab = particleSystemPrefab;
        Vector3 prefabPosition = particleSystemPrefab.transform.position;
        Quaternion prefabRot = particleSystemPrefab.transform.rotation;

        while (true)
        {
            yield return new WaitForSeconds(spawnInterval);

            ParticleSystem emitter = particlesPool.Spawn(prefab, prefabPosition,
                prefabRot);
            // IsAlive(true) also checks child systems. The loop polls every 3 seconds until the
            // emitter and all its children finish, and this instance is not despawned here.
            while (emitter.IsAlive(true))
            {
                yield return new WaitForSeconds(3);
            }
            ParticleSystem inst = particlesPool.Spawn(prefab, prefabPosition, prefabRot);
            // The 2 second delay returns this instance to the pool once that time has passed.
            particlesPool.Despawn(inst.transform, 2);

            yield return new WaitForSeconds(2);
            particlesPool.Spawn(prefab, prefabPosition, prefabRot);
        }
    }
}
