/*
 * On click, passes this button's ID to the InAppPurchase singleton to buy that item.
 */
using MoreMountains.Tools;
using UnityEngine;

public class ButtonBuyItemIAP : MonoBehaviour {

    // Use this for initialization
    public string ID;

    void Start () {
		
	}

    public void ButtonClickBuy()
    {
        Singleton<InAppPurchase>.Instance.PurchaseItem(ID);
    }
}
