// Stand-in for Unity IAP's UnityPurchasing (the store behind the game's purchases). No store can be
// had here: initialising fails (PurchasingUnavailable), so the game never gets a controller and no
// purchase is paid. Only a test's own call to LoadTestPurchase lets the next Initialize succeed with
// a controller that pays that one purchase; a purchase beyond it fails.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
        private static int testPurchases;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (testPurchases == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable);
                return;
            }
            listener.OnInitialized(new TestStoreController(listener, builder.products), new TestExtensionProvider());
        }

        /// <summary>Tests only: readies one paid purchase; the store initialises on the next Initialize.</summary>
        public static void LoadTestPurchase()
        {
            testPurchases++;
        }

        private class TestStoreController : IStoreController
        {
            private readonly IStoreListener listener;
            private readonly List<ProductDefinition> products;

            public TestStoreController(IStoreListener _listener, List<ProductDefinition> _products)
            {
                listener = _listener;
                products = _products;
            }

            public void InitiatePurchase(string productId, string payload)
            {
                Product product = new Product(products.Find(p => p.id == productId) ?? new ProductDefinition(productId, ProductType.Consumable));
                if (testPurchases == 0)
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable);
                    return;
                }
                testPurchases--;
                listener.ProcessPurchase(new PurchaseEventArgs(product));
            }
        }

        private class TestExtensionProvider : IExtensionProvider
        {
            public T GetExtension<T>() where T : IStoreExtension
            {
                return default(T);
            }
        }
    }
}
