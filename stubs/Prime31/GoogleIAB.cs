// Stand-in for Prime31's Google Play billing plug-in: a store that answers unpaid (billing works, the inventory holds
// no purchase, every purchase comes back cancelled by the user). Answers come AnswerDelay seconds later, on a later frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
    public static class GoogleIAB
    {
        public static void init(string publicKey) { GoogleIABManager.AnswerInit(); }
        public static void enableLogging(bool shouldEnable) { }
        public static void setAutoVerifySignatures(bool shouldVerify) { }
        public static void queryInventory(string[] skus) { GoogleIABManager.AnswerInventory(skus); }
        public static void purchaseProduct(string sku) { GoogleIABManager.AnswerPurchase(sku); }
        public static void consumeProduct(string sku) { GoogleIABManager.AnswerConsume(sku); }
    }

    /// <summary>Raises the store's answers; each pending answer is a GameObject of this name that runs it once.</summary>
    public class GoogleIABManager : MonoBehaviour
    {
#pragma warning disable CS0067 // subscribed to by the callers, never raised by a store that answers unpaid
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
        public static event Action<GooglePurchase> purchaseSucceededEvent;
        public static event Action<string, int> purchaseFailedEvent;
        public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;
#pragma warning restore CS0067

        const float AnswerDelay = 0.5f;
        const int UserCancelled = 1;
        static readonly List<string> owned = new List<string>();
        static GoogleIABManager purchasing;
        Action answer;

        /// <summary>
        /// FOR TESTS ONLY, and the only way a purchase can succeed: no setting, start or key leads here. Takes the place
        /// of the pending purchase's answer and raises purchaseSucceededEvent now with a Purchased purchase of the sku.
        /// </summary>
        public static void CompletePurchaseForTest(string sku)
        {
            if (purchasing) Destroy(purchasing.gameObject);
            owned.Add(sku);
            purchaseSucceededEvent?.Invoke(Purchase(sku));
        }

        internal static void AnswerInit() { Later(() => billingSupportedEvent?.Invoke()); }
        internal static void AnswerInventory(string[] skus)
        {
            List<GoogleSkuInfo> infos = skus.Select(s => new GoogleSkuInfo { productId = s, price = "NT$90" }).ToList();
            Later(() => queryInventorySucceededEvent?.Invoke(new List<GooglePurchase>(), infos));
        }
        internal static void AnswerPurchase(string sku) { purchasing = Later(() => purchaseFailedEvent?.Invoke("the user cancelled", UserCancelled)); }
        internal static void AnswerConsume(string sku)
        {
            if (owned.Remove(sku)) Later(() => consumePurchaseSucceededEvent?.Invoke(Purchase(sku)));
            else Later(() => consumePurchaseFailedEvent?.Invoke("item not owned: " + sku));
        }

        static GooglePurchase Purchase(string sku) { return new GooglePurchase { productId = sku, purchaseState = GooglePurchase.GooglePurchaseState.Purchased }; }

        static GoogleIABManager Later(Action answer)
        {
            GoogleIABManager m = new GameObject("GoogleIABManager").AddComponent<GoogleIABManager>();
            m.answer = answer;
            m.Invoke("Answer", AnswerDelay);
            return m;
        }
        void Answer() { Destroy(gameObject); answer(); }
    }

    public class GooglePurchase
    {
        public enum GooglePurchaseState { Purchased, Cancelled, Refunded }
        public string productId;
        public GooglePurchaseState purchaseState;
        public override string ToString() { return "<GooglePurchase> productId: " + productId + ", purchaseState: " + purchaseState; }
    }

    public class GoogleSkuInfo
    {
        public string productId;
        public string price;
    }
}
