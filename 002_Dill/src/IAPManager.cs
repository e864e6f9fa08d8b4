/*
 * Loads the product catalogue from a JSON text resource, registers it with Unity IAP, and handles
 * the store's callbacks. Init must run first: it fills IAPList, then InitIAP builds the
 * configuration and starts asynchronous initialization with this object as listener. OnInitialized
 * stores the controller, and that is what IsInitialized checks. Purchase sends requests through
 * the controller, and the store answers through ProcessPurchase, which logs analytics and sends
 * PurchaseSuccess, or through OnPurchaseFailed, which sends PurchaseFail. OnBuy opens the wait
 * window before buying, and CheckInit re-runs initialization when no controller has arrived yet.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Firebase.Analytics;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

public class IAPManager : Singleton<IAPManager>, IStoreListener
{
    /// <summary>
    /// Null until Init runs AddIAPData, which is why GetIAPData checks for null before searching.
    /// </summary>
    public List<IAPData> IAPList { get; private set; }
    /// <summary>
    /// Set only in OnInitialized; while it is null, IsInitialized is false and Purchase refuses to
    /// buy.
    /// </summary>
    private IStoreController controller;
    private IExtensionProvider extensions;

    private IAppleExtensions m_AppleExtensions;
    private StandardPurchasingModule module;

    private IGooglePlayStoreExtensions m_GooglePlayStoreExtensions;
    private ITransactionHistoryExtensions m_TransactionHistoryExtensions;
    private IGooglePlayConfiguration m_GooglePlayConfiguration;
    private ConfigurationBuilder builder;
    private bool checkIAPInit;
    private bool inIniting;
    /// <summary>
    /// Compared against the exact string "true" when the fake store UI mode is chosen in InitIAP.
    /// </summary>
    public string environment;

    public void Init()
    {
        // Order matters: InitIAP loops over IAPList, so the list must be loaded first or the loop
        // hits a null list.
        AddIAPData();
        InitIAP();
    }

    private void InitIAP()
    {
        module = StandardPurchasingModule.Instance();
        // "true" selects FakeStoreUIMode.Default; any other value, including null, selects
        // StandardUser.
        module.useFakeStoreUIMode = environment == "true" ? FakeStoreUIMode.Default : FakeStoreUIMode.StandardUser;
        builder = ConfigurationBuilder.Instance(module);
        foreach (IAPData data in IAPList)
            builder.AddProduct(data.id, data.productType);
        // Returns before the store answers; the result arrives later through OnInitialized or
        // OnInitializeFailed on this object.
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Does nothing once a controller exists. Otherwise it rebuilds the configuration from the
    /// current IAPList, so Init must already have loaded the list.
    /// </summary>
    public void CheckInit()
    {
        if (IsInitialized() && controller != null) return;
        checkIAPInit = true;
        InitIAP();
    }

    private void DeferredPurchase(Product product)
    {
        Debug.Log("DeferredPurchase");
    }

    private void AddIAPData()
    {
        // Resources.Load returns null when Config/IAPData is missing, and reading .text then
        // throws NullReferenceException.
        IAPList = JsonConvert.DeserializeObject<List<IAPData>>(Resources.Load<TextAsset>("Config/IAPData").text);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("IAP INIT SUCCESS");
        // Store reference to externally available Store subsystems
        this.controller = controller;
        this.extensions = extensions;
        inIniting = false;
        // The Google Play extensions are fetched only on Android, but the Apple extension is
        // requested on every platform.
        if (IsGooglePlay())
        {
            m_GooglePlayStoreExtensions = extensions.GetExtension<IGooglePlayStoreExtensions>();
            m_TransactionHistoryExtensions = extensions.GetExtension<ITransactionHistoryExtensions>();
            m_GooglePlayConfiguration = extensions.GetExtension<IGooglePlayConfiguration>();
        }
        m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
    }

    private bool IsGooglePlay()
    {
        return Application.platform == RuntimePlatform.Android;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("IAP INIT FAIL");
    }

    /// <summary>
    /// Returning Complete tells Unity IAP the transaction is finished, so the store does not
    /// deliver it again. Analytics run before the success message goes out.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        Debug.Log("ProcessPurchase");
        PurchaseSuccess(e);
        Send.SendMsg(SendType.PurchaseSuccess, e.purchasedProduct.definition.id);
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Records each purchase three times: Firebase's standard ecommerce purchase event, a
    /// PurchaseLog record through Analytics.LogPurchase, and a custom "purchase_log" Firebase event
    /// with the same fields. The decimal localizedPrice is cast to double for Firebase.
    /// </summary>
    private void PurchaseSuccess(PurchaseEventArgs e)
    {
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventEcommercePurchase, new Parameter[]
         {
            new Parameter(FirebaseAnalytics.ParameterTransactionID, e.purchasedProduct.transactionID),
            new Parameter(FirebaseAnalytics.ParameterValue, (double)e.purchasedProduct.metadata.localizedPrice),
            new Parameter(FirebaseAnalytics.ParameterCurrency, e.purchasedProduct.metadata.isoCurrencyCode),
            new Parameter("item_name", e.purchasedProduct.definition.id),
            new Parameter(FirebaseAnalytics.ParameterItemID, e.purchasedProduct.definition.id),
            new Parameter(FirebaseAnalytics.ParameterCurrency, e.purchasedProduct.metadata.isoCurrencyCode),
            new Parameter(FirebaseAnalytics.ParameterPrice, (double)e.purchasedProduct.metadata.localizedPrice),
            new Parameter(FirebaseAnalytics.ParameterQuantity, 1)
         }
         );
        Analytics.LogPurchase(new PurchaseLog()
        {
            user_id = FirebaseAnalytics.userId,
            platform = Application.platform.ToString(),
            iap_product_id = e.purchasedProduct.definition.id,
            is_first = "true",
            price_value = e.purchasedProduct.definition.payout.quantity.ToString(),
            price_type = e.purchasedProduct.definition.payout.subtype,
            level = MachineMgr.curWorldID.ToString(),
            created_at = System.DateTime.Now.ToString(),
            updated_at = System.DateTime.Now.ToString(),
            reason = "',"
                    + "'ver' : " + "'1.0',"
                    + "'transactionId' : " + "'" + e.purchasedProduct.transactionID + "',"
                    + "'productID' : " + "'" + e.purchasedProduct.definition.id + "',"
                    + "'localizedTitle' : " + "'" + e.purchasedProduct.metadata.localizedTitle + "',"
                    + "'localizedDescription' : " + "'" + e.purchasedProduct.metadata.localizedDescription + "',"
                    + "'isoCurrencyCode' : " + "'" + e.purchasedProduct.metadata.isoCurrencyCode + "',"
                    + "'localizedPrice' : " + e.purchasedProduct.metadata.localizedPrice + ","
                    + "'type' : " + "'" + e.purchasedProduct.definition.type + "',"
                    + "'reward' : " + "',"
        });
        FirebaseAnalytics.LogEvent("purchase_log", new Parameter[]
         {
            new Parameter("user_id", FirebaseAnalytics.userId),
            new Parameter("platform", Application.platform.ToString()),
            new Parameter("iap_product_id", e.purchasedProduct.definition.id),
            new Parameter("is_first", "true"),
            new Parameter("price_value", e.purchasedProduct.definition.payout.quantity.ToString()),
            new Parameter("price_type", e.purchasedProduct.definition.payout.subtype),
            new Parameter("level", MachineMgr.curWorldID.ToString()),
            new Parameter("created_at", System.DateTime.Now.ToString()),
            new Parameter("updated_at", System.DateTime.Now.ToString()),
            new Parameter("reason", "', "
                    + "'ver' : " + "1.0, "
                    + "'transactionId' : " + "'" + e.purchasedProduct.transactionID + "', "
                    + "'productID' : " + "'" + e.purchasedProduct.definition.id + "', "
                    + "'localizedTitle' : " + "'" + e.purchasedProduct.metadata.localizedTitle + "', "
                    + "'localizedDescription' : " + "'" + e.purchasedProduct.metadata.localizedDescription + "', "
                    + "'isoCurrencyCode' : " + "'" + e.purchasedProduct.metadata.isoCurrencyCode + "', "
                    + "'localizedPrice' : " + e.purchasedProduct.metadata.localizedPrice + ", "
                    + "'type' : " + "'" + e.purchasedProduct.definition.type + "', "
                    + "'reward' : " + "' ")
         });
    }

    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        // Purchase failed
        Debug.LogWarning(string.Concat(new object[]
        {
            "IAP_ERROR:",
            item.definition.id,
            " PurchaseFailureReason=" + r
        }));
        // The product id from the failed item is sent with PurchaseFail, so listeners can tell
        // which purchase failed.
        string productId = item.definition.id;
        IAPData data = GetIAPData(productId);
        Send.SendMsg(SendType.PurchaseFail, productId);
    }

    public bool IsInitialized()
    {
        // A failed initialization never sets the controller, so this stays false until
        // OnInitialized runs.
        bool initialized = controller != null;
        return initialized;
    }

    public IAPData GetIAPData(string productId)
    {
        if (IAPList == null) return null;
        // Returns null when the id is not in the list; the first match wins if an id appears more
        // than once.
        return IAPList.FirstOrDefault(x => x.id == productId);
    }

    /// <summary>
    /// Purchase the specified productId.
    /// </summary>
    /// <param name="productId">Product identifier.</param>
    public void Purchase(string productId)
    {
        Debug.Log("Purchase productId: " + productId);
        // A store that never initialised answers as a failed purchase.
        if (!IsInitialized())
        {
            Send.SendMsg(SendType.PurchaseFail, productId);
            return;
        }
        // Passes an empty string as the developer payload; the answer comes back through
        // ProcessPurchase or OnPurchaseFailed.
        controller.InitiatePurchase(productId, "");
    }

    /// <summary>
    /// Buys the product while the wait window shows; the window hands the store's answer to callback.
    /// </summary>
    public void OnBuy(string productId, System.Action<bool> callback)
    {
        // The window is opened and given its callback before Purchase, because Purchase can send
        // PurchaseFail straight away when the store is not initialized.
        UIManager.Instance.Open(Path.IAPWaitWindow, LayerEnum.WindowLayer);
        IAPWaitWindow.Instance.ShowWindow(callback);
        Purchase(productId);
    }

    /// <summary>
    /// Restores the purchase.
    /// </summary>
    public void RestorePurchase()
    {
    }

    /// <summary>
    /// Raises the transaction restored event.
    /// </summary>
    /// <param name="success">If set to <c>true</c> success.</param>
    private void OnTransactionsRestored(bool success)
    {
    }

    /// <summary>
    /// Handles a purchase the store has put on hold by logging it and looking up the product's
    /// data.
    /// </summary>
    private void OnDeferred(Product item)
    {
        Debug.Log("Purchase deferrejd");
        string productId = item.definition.id;
        IAPData data = GetIAPData(productId);
    }
}
