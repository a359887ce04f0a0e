// Stand-in for the in-app purchase service (billing): every purchase answers unpaid, and nothing is granted.
using MoreMountains.Tools;
using UnityEngine;

public class InAppPurchase : Singleton<InAppPurchase>
{
    public bool PurchaseItem(string id)
    {
        Debug.Log("Purchase of " + id + " failed: not paid");
        return false;
    }
}
