// Stand-in for the maker's in-app purchase plug-in (billing): no store is reached. Every item is
// unpaid, so a purchase answers PurchaseFailed, unless a test's own call to MarkBought has marked it.
using System.Collections.Generic;
using UnityEngine;

public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string id);
    void PurchaseFailed(string id);
    void PurchaseCanceled(string id);
}

public class PELDERIXInAppPurchases : MonoBehaviour
{
    [System.Serializable]
    public class InAppItem
    {
        public string ID;
    }

    public InAppItem[] SKUS;
    static readonly List<string> bought = new List<string>();

    /// <summary>For tests only: the store now holds this item as bought.</summary>
    public static void MarkBought(string id)
    {
        bought.Add(id);
    }

    public static void PurchaseItem(string id, IGSSInAppPurchases listener)
    {
        Debug.Log("PELDERIXInAppPurchases.PurchaseItem(" + id + ")");
        if (bought.Contains(id))
        {
            listener.PurchaseSuccessful(id);
        }
        else
        {
            listener.PurchaseFailed(id);
        }
    }

    public static void restorePurchases(IGSSInAppPurchases listener)
    {
        Debug.Log("PELDERIXInAppPurchases.restorePurchases()");
        foreach (string id in bought.ToArray())
        {
            listener.PurchaseSuccessful(id);
        }
    }

    internal static void Reset()
    {
        bought.Clear();
    }
}
