// Stand-in for the Prime31 Google Play billing plugin (GoogleIAB, GoogleIABManager's events,
// GooglePurchase, GoogleSkuInfo, Utils.logObject). No store is reached and nothing is paid: a
// purchase answers purchaseFailedEvent, unless a test's own call has switched it to paid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
    public class GooglePurchase
    {
        public string productId;
        public override string ToString() { return "productId: " + productId; }
    }

    public class GoogleSkuInfo { }

    public static class GoogleIABManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
        public static event Action<GooglePurchase> purchaseSucceededEvent;
        public static event Action<string, int> purchaseFailedEvent;
        public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void BillingSupported() { billingSupportedEvent?.Invoke(); }
        internal static void InventoryQueried() { queryInventorySucceededEvent?.Invoke(new List<GooglePurchase>(), new List<GoogleSkuInfo>()); }
        internal static void PurchaseSucceeded(string sku) { purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku }); }
        internal static void PurchaseFailed(string error, int response) { purchaseFailedEvent?.Invoke(error, response); }
        internal static void Consumed(string sku) { consumePurchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku }); }
    }

    public static class GoogleIAB
    {
        // Unpaid unless a test switches it (internal: only the tests' assembly can reach it).
        internal static bool paid;

        /// <summary>
        /// This stub ignores the key and always reports billing as supported, where the plugin can
        /// raise billingNotSupportedEvent.
        /// </summary>
        public static void init(string publicKey) { GoogleIABManager.BillingSupported(); }
        /// <summary>
        /// This stub ignores the skus and always reports an empty inventory, where the plugin
        /// reports what the store holds for them.
        /// </summary>
        public static void queryInventory(string[] skus) { GoogleIABManager.InventoryQueried(); }
        public static void purchaseProduct(string sku)
        {
            if (paid) GoogleIABManager.PurchaseSucceeded(sku);
            else GoogleIABManager.PurchaseFailed("not paid: " + sku, 1);
        }
        public static void consumeProduct(string sku) { GoogleIABManager.Consumed(sku); }
    }

    public static class Utils
    {
        public static void logObject(object obj)
        {
            Debug.Log(obj is IEnumerable items && !(obj is string) ? "[" + string.Join(", ", items.Cast<object>()) + "]" : obj);
        }
    }
}
