using UnityEngine;
using MoreMountains.CorgiEngine;
using MoreMountains.Tools;
using MoreMountains.NiceVibrations;
using PathologicalGames;

/// <summary>
/// Star pickup that adds one star through the Corgi Engine items event.
/// </summary>
public class StarItem : PickableItem
{
    private int starstoAdd = 1;

    protected override void Pick()
    {
        // we send a new items event for the GameManager to catch (and other classes that may listen to it too)
        MMEventManager.TriggerEvent(new CorgiEngineItemsEvent(ItemsType.Star, starstoAdd));
    }
}
