/*
 * A singleton that holds the GoogleAnalyticsV4 component found on its object at Start.
 */
using UnityEngine;
using MoreMountains.Tools;

public class GAManager : Singleton<GAManager>
{
    [SerializeField] public GoogleAnalyticsV4 GA;
    void Start()
    {
        GA = GetComponent<GoogleAnalyticsV4>();
    }
}
