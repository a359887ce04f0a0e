// Stand-in for PoolManager (PathologicalGames): named pools that spawn instances of prefabs and keep despawned ones for reuse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public class SpawnPoolsDict
    {
        readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();
        readonly Dictionary<string, Action<SpawnPool>> onCreated = new Dictionary<string, Action<SpawnPool>>();

        internal SpawnPoolsDict()
        {
            Engine.Resetting += pools.Clear;
            Engine.Resetting += onCreated.Clear;
        }

        public SpawnPool this[string poolName] => pools[poolName];

        /// <summary>Runs the handler with the pool once a pool of that name exists: at once when it already does.</summary>
        public void AddOnCreatedDelegate(string poolName, Action<SpawnPool> createdDelegate)
        {
            if (pools.TryGetValue(poolName, out var pool)) createdDelegate(pool);
            else onCreated[poolName] = onCreated.GetValueOrDefault(poolName) + createdDelegate;
        }

        internal void Add(SpawnPool pool)
        {
            pools[pool.poolName] = pool;
            if (onCreated.Remove(pool.poolName, out var created)) created(pool);
        }

        internal void Remove(SpawnPool pool)
        {
            if (pools.GetValueOrDefault(pool.poolName) == pool) pools.Remove(pool.poolName);
        }
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName;
        readonly List<(GameObject prefab, GameObject instance)> spawned = new List<(GameObject, GameObject)>();

        void Awake() => PoolManager.Pools.Add(this);
        void OnDestroy() => PoolManager.Pools.Remove(this);

        /// <summary>A despawned instance of the prefab is reused, else a new one is made; it is active and gets OnSpawned(pool).</summary>
        public T Spawn<T>(T prefab, Vector3 pos, Quaternion rot) where T : UnityEngine.Object
        {
            var source = prefab as GameObject ?? ((Component)(UnityEngine.Object)prefab).gameObject;
            var instance = spawned.FirstOrDefault(s => s.prefab == source && s.instance && !s.instance.activeSelf).instance;
            if (instance == null)
            {
                instance = Instantiate(source, pos, rot);
                spawned.Add((source, instance));
            }
            instance.transform.position = pos;
            instance.transform.rotation = rot;
            instance.SetActive(true);
            instance.SendMessage("OnSpawned", this);
            return prefab is GameObject ? (T)(UnityEngine.Object)instance : (T)(UnityEngine.Object)instance.GetComponent(typeof(T));
        }

        /// <summary>After the delay the instance is deactivated, gets OnDespawned(pool) and is kept for reuse.</summary>
        public void Despawn(Transform instance, float seconds) => StartCoroutine(DespawnLater(instance.gameObject, seconds));

        IEnumerator DespawnLater(GameObject instance, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            instance.SetActive(false);
            instance.SendMessage("OnDespawned", this);
        }
    }
}
