// Stand-in for Unity IAP's Product and its definition and metadata (what the game reads of a
// purchase). The test store's products have no price or currency.
namespace UnityEngine.Purchasing
{
    public class Product
    {
        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        public string transactionID { get; private set; }

        public Product(ProductDefinition _definition)
        {
            definition = _definition;
            metadata = new ProductMetadata();
            transactionID = System.Guid.NewGuid().ToString();
        }
    }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public ProductType type { get; private set; }
        public PayoutDefinition payout { get; private set; }

        public ProductDefinition(string _id, ProductType _type)
        {
            id = _id;
            type = _type;
            payout = new PayoutDefinition();
        }
    }

    public class PayoutDefinition
    {
        public double quantity;
        public string subtype = "";
    }

    public class ProductMetadata
    {
        public decimal localizedPrice;
        public string isoCurrencyCode = "";
        public string localizedTitle = "";
        public string localizedDescription = "";
    }
}
