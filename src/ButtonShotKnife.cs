/*
 * Throws a knife by raising a sword item event with -1, at most once per 0.2 seconds.
 */
using MoreMountains.Tools;
using MoreMountains.CorgiEngine;
using UnityEngine;

public class ButtonShotKnife : MonoBehaviour
{
    ProjectileWeapon weapon;
    float delayBetweenUses = .2f;

    void Update()
    {
        // The cooldown keeps decreasing, so the first call can fire immediately after 0.2 seconds.
        delayBetweenUses -= Time.deltaTime;
    }
    public void ShotKnife()
    {
        if (delayBetweenUses <= 0)
        {
            MMEventManager.TriggerEvent(new CorgiEngineItemsEvent(ItemsType.Sword,-1));
            delayBetweenUses = .2f;
        }
    }
}
