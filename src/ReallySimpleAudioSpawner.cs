/*
 * Every spawnInterval seconds, spawns a pooled copy of an AudioSource prefab at this object, with
 * a random pitch between 0.7 and 1.4.
 */
using System.Collections;
using PathologicalGames;
using UnityEngine;

public class ReallySimpleAudioSpawner : MonoBehaviour
{
    public AudioSource prefab;
    SpawnPool pool;

    public float spawnInterval = 2;

    void Start()
    {
        // Requires a SpawnPool component on this same GameObject.
        pool = GetComponent<SpawnPool>();
        StartCoroutine(Spawner());
    }

    IEnumerator Spawner()
    {
        while (true)
        {
            AudioSource inst;

            inst = pool.Spawn(prefab, transform.position, transform.rotation);
            inst.pitch = Random.Range(0.7f,1.4f);

            yield return new WaitForSeconds(spawnInterval);
        }

    }
}
