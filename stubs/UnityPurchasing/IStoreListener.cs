// Stand-in for Unity IAP's store interfaces (listener, controller, extensions) and result types,
// the members the game calls only.
namespace UnityEngine.Purchasing
{
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        void InitiatePurchase(string productId, string payload);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IStoreExtension
    {
    }

    public interface IAppleExtensions : IStoreExtension
    {
    }

    public interface IGooglePlayStoreExtensions : IStoreExtension
    {
    }

    public interface ITransactionHistoryExtensions : IStoreExtension
    {
    }

    public interface IGooglePlayConfiguration : IStoreExtension
    {
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        ExistingPurchasePending,
        ProductUnavailable,
        SignatureInvalid,
        UserCancelled,
        PaymentDeclined,
        DuplicateTransaction,
        Unknown
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }

        /// <summary>
        /// Public here so the test store can build the event; in Unity IAP this constructor is
        /// internal.
        /// </summary>
        public PurchaseEventArgs(Product product)
        {
            purchasedProduct = product;
        }
    }
}
