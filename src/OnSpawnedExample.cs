using UnityEngine;

using PathologicalGames;  // Required for using the Delegate extensions method.

/// <summary>
/// Demonstrates the use of SpawnPool OnSpawned and OnDespawned Actions.
/// </summary>
public class OnSpawnedExample : MonoBehaviour
{
	/// <summary>
	/// The pool calls these on spawn and despawn, so a reused instance logs them many times.
	/// </summary>
	private void OnSpawned( SpawnPool pool )
	{
		Debug.Log(string.Format("OnSpawnedExample | OnSpawned running for '{0}' in pool '{1}'.",  
            name, pool.poolName));
	}


	private void OnDespawned( SpawnPool pool )
	{
		Debug.Log(string.Format("OnSpawnedExample | OnDespawned unning for '{0}' in pool '{1}'.", 
            name, pool.poolName));
	}
}
