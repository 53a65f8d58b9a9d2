// Stand-in for the app store's billing service, which is not rebuilt. It answers unpaid: a purchase
// fails and there is nothing to restore. Only a test's own call to Pay says otherwise.
using System.Collections.Generic;
using UnityEngine;

namespace Billing
{
    public static class Store
    {
        static readonly HashSet<string> paid = new HashSet<string>();

        // For tests only: the player pays for this product from now on.
        public static void Pay(string productId) => paid.Add(productId);

        public static bool Purchase(string productId)
        {
            bool completed = paid.Contains(productId);
            Debug.Log("Store: purchase of " + productId + (completed ? " completed" : " failed, unpaid"));
            return completed;
        }

        public static IEnumerable<string> Restore()
        {
            Debug.Log("Store: " + paid.Count + " purchases to restore");
            return paid;
        }
    }
}
