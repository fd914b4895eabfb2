// Stand-in for the store's billing service (not rebuilt): every purchase request answers unpaid and
// raises OnPurchaseFailed. Only a test's own call, CompleteTestPurchase, plays a paid purchase.
using UnityEngine;

public class AVInAppUnity
{
    public static AVInAppUnity Instance = new AVInAppUnity();

    public event InAppBoughtFunction OnPurchaseSuccedded;
    public event PurchaseFailedHandler OnPurchaseFailed;

    public void RequestPurchase(AVInAppID id)
    {
        Debug.Log("Billing: " + id.Name + " (" + id.AndroidID + ") was not paid");
        if (OnPurchaseFailed != null)
            OnPurchaseFailed(id);
    }

    /// <summary>For tests only: what the store does once a purchase is paid.</summary>
    public void CompleteTestPurchase(AVInAppID id)
    {
        id.OnBought();
        if (OnPurchaseSuccedded != null)
            OnPurchaseSuccedded();
    }
}
