using UnityEngine;

/// <summary>
/// Magnet pickup; isHit tells whether it is in effect, and a revive clears it.
/// </summary>
public class MargnetItem : MonoBehaviour
{
    public static bool isHit;
}
