using UnityEngine;

using PathologicalGames;  // Required for using the Delegate extensions method.

/// <summary>
/// Registers in Awake rather than Start so the callback is in place before any Audio pool can
/// finish configuring.
/// </summary>
public class OnCreatedDelegateExample : MonoBehaviour 
{
	void Awake() 
	{
		// Register a delegate to run after the Audio pool has finished 
		// configuring itself.
		// NOTE: In many cases you can just run this code after your 
		// PoolManager.Pools is accessed since extensions methods are run in 
		// delayed/spread manner.  In this case, however, we can assume we want
		// our event to run whenever the Audio pool has finished configuring
		// itself in _another_ script's Awake() because we don't know the order
		// the Awake() methods are run in.
		PoolManager.Pools.AddOnCreatedDelegate("Audio", RunMe);
	}
	
	/// <summary>
	/// Called with the Audio pool once it has configured itself, which may happen after this Awake
	/// returns.
	/// </summary>
	public void RunMe(SpawnPool pool)
	{
		Debug.Log("Delegate ran for pool "+ pool.poolName);
	}
}
