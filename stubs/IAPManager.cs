// Stand-in for the billing service: there is no store. It answers unpaid, and nothing here marks anything bought.
using UnityEngine;

public class IAPManager : MonoBehaviour
{
    public static IAPManager Instance { get; private set; }
    public string[] androidSKUs;

    void Awake()
    {
        Instance = this;
    }

    public void PurchaseNonConsumableItem(string sku)
    {
        Debug.Log("purchase " + sku + ": not paid, no store here");
    }

    public void RestorePurchases()
    {
        Debug.Log("restore: nothing was restored, no store here");
    }
}
