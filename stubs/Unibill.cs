// Stand-in for the Unibill in-app billing plug-in. No store is reached: a purchase is never
// completed here, so every count is 0 unless a test's own call records one.
using System;
using System.Collections.Generic;
using Unibill;
using UnityEngine;

public static class Unibiller
{
    public static event Action<UnibillState> onBillerReady;

    public static void Initialise()
    {
        if (onBillerReady != null) onBillerReady(UnibillState.SUCCESS);
    }

    public static int GetPurchaseCount(string item)
    {
        int count;
        return Unibill.Impl.PurchaseRecord.counts.TryGetValue(item, out count) ? count : 0;
    }

    public static void initiatePurchase(string item)
    {
        Debug.Log("billing: purchase of " + item + " not completed (unpaid)");
    }

    public static void restoreTransactions()
    {
        Debug.Log("billing: restore found no purchases");
    }
}

namespace Unibill
{
    public enum UnibillState { SUCCESS }
}

namespace Unibill.Impl
{
    // The purchases recorded; only a test records one.
    public static class PurchaseRecord
    {
        internal static Dictionary<string, int> counts = new Dictionary<string, int>();

        public static void Record(string item)
        {
            counts[item] = Unibiller.GetPurchaseCount(item) + 1;
        }
    }
}
