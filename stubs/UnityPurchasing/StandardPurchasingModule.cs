// Stand-in for Unity IAP's purchasing module and configuration builder: they keep the fake-store
// mode and the products the game lists; no store is behind them.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum FakeStoreUIMode
    {
        Default,
        StandardUser,
        DeveloperUser
    }

    public class StandardPurchasingModule
    {
        public FakeStoreUIMode useFakeStoreUIMode;

        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        public readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id, type));
            return this;
        }
    }
}
