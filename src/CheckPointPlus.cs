using MoreMountains.Tools;
using UnityEngine;

/// <summary>
/// Sits on the checkpoint and plays the revive effect there once the player has respawned.
/// </summary>
public class CheckPointPlus : Singleton<CheckPointPlus>
{
    public GameObject effectRevive;

    public void EnableEffectRevive()
    {
        Instantiate(effectRevive, transform.position, Quaternion.identity);
    }
}
