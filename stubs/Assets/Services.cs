// Stand-ins for the outside ad, analytics, billing and rating services: each reports what it is asked
// in the log and does nothing more. Billing answers unpaid: nothing is unlocked or granted.
using UnityEngine;

public class AddsManager : MonoBehaviour
{
    public static AddsManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ShowAdds(bool isInterstitial)
    {
        Debug.Log("AddsManager.ShowAdds(" + isInterstitial + ")");
    }

    public void ChartBoostPriority()
    {
        Debug.Log("AddsManager.ChartBoostPriority()");
    }

    public void LogEvent(string eventName)
    {
        Debug.Log("AddsManager.LogEvent(" + eventName + ")");
    }

    public void InappPurchase()
    {
        Debug.Log("AddsManager.InappPurchase(): unpaid");
    }
}

public class InAppManager : MonoBehaviour
{
    public static InAppManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void PurchaseCall(string sku)
    {
        Debug.Log("InAppManager.PurchaseCall(" + sku + "): unpaid");
    }
}

public class RateUS_Popup : MonoBehaviour
{
    public static RateUS_Popup instance;

    void Awake()
    {
        instance = this;
    }

    public void CheckRateUS()
    {
        Debug.Log("RateUS_Popup.CheckRateUS()");
    }
}
