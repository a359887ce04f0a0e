/*
 * Spawns a pooled particle prefab at this object's position and rotation every spawnInterval
 * seconds, forever.
 */
using System.Collections;
using PathologicalGames;
using UnityEngine;

public class ReallySimpleParticleSpawner : MonoBehaviour
{
    public string poolName;
    public ParticleSystem prefab;

    public float spawnInterval = 1f;

    void Start()
    {
        StartCoroutine(ParticleSpawner());
    }

    IEnumerator ParticleSpawner()
    {
        while (true)
        {
            // The pool is looked up by name on each spawn, so poolName must match a registered
            // pool.
            PoolManager.Pools[poolName].Spawn(prefab, transform.position,
                transform.rotation);

            yield return new WaitForSeconds(spawnInterval);
        }
    }
}
