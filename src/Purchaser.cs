using System;
using UnityEngine.Events;

using UnityEngine;
using UnityEngine.Purchasing;

public class InitProduct
{
    /// <summary>
    /// Every product uses the same id for both stores. A PurchaserOptions.product that is not
    /// listed here is not found by WithID, and BuyProductID then only logs.
    /// </summary>
    public static void init(ConfigurationBuilder builder)
    {
        //消耗型通常アイテム
        builder.AddProduct("nekobachi_test01", ProductType.Consumable, new IDs(){
            { "nekobachi_test01", AppleAppStore.Name },
            { "nekobachi_test01", GooglePlay.Name },
        });

        //goldブック購入アイテム
        builder.AddProduct("nekobachi_buy01", ProductType.Consumable, new IDs(){
            { "nekobachi_buy01", AppleAppStore.Name },
            { "nekobachi_buy01", GooglePlay.Name },
        });
        builder.AddProduct("nekobachi_buy02", ProductType.Consumable, new IDs(){
            { "nekobachi_buy02", AppleAppStore.Name },
            { "nekobachi_buy02", GooglePlay.Name },
        });
        builder.AddProduct("nekobachi_buy03", ProductType.Consumable, new IDs(){
            { "nekobachi_buy03", AppleAppStore.Name },
            { "nekobachi_buy03", GooglePlay.Name },
        });
        builder.AddProduct("nekobachi_buy04", ProductType.Consumable, new IDs(){
            { "nekobachi_buy04", AppleAppStore.Name },
            { "nekobachi_buy04", GooglePlay.Name },
        });
        builder.AddProduct("nekobachi_buy05", ProductType.Consumable, new IDs(){
            { "nekobachi_buy05", AppleAppStore.Name },
            { "nekobachi_buy05", GooglePlay.Name },
        });
        builder.AddProduct("nekobachi_buy06", ProductType.Consumable, new IDs(){
            { "nekobachi_buy06", AppleAppStore.Name },
            { "nekobachi_buy06", GooglePlay.Name },
        });
        builder.AddProduct("nekobachi_buy07", ProductType.Consumable, new IDs(){
            { "nekobachi_buy07", AppleAppStore.Name },
            { "nekobachi_buy07", GooglePlay.Name },
        });
        builder.AddProduct("nekobachi_buy08", ProductType.Consumable, new IDs(){
            { "nekobachi_buy08", AppleAppStore.Name },
            { "nekobachi_buy08", GooglePlay.Name },
        });
        // Registered as Consumable, so the store layer handles it like the other consumables
        // despite its name.
        builder.AddProduct("subscription01", ProductType.Consumable, new IDs(){
            { "subscription01", AppleAppStore.Name },
            { "subscription01", GooglePlay.Name },
        });

    }
}

public class PurchaserOptions
{
    public string product;
    public Action consumableDelegate;
    public Action nonconsumableDelegate;
    public Action subscriptionDelegate;
    public Action failDelegate;
}

/// <summary>
/// Purchaser
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{
    private string product;
    public Action consumableDelegate;
    public Action nonconsumableDelegate;
    public Action subscriptionDelegate;
    public Action failDelegate;

    /// <summary>
    /// Set in Awake. The static BuyConsumable dereferences it, so a Purchaser must exist and be
    /// awake before any purchase call.
    /// </summary>
    public static Purchaser Instance;

    /// <summary>
    /// Static, so the store connection outlives this component, and Awake on a later Purchaser
    /// skips initialising again.
    /// </summary>
    private static IStoreController m_StoreController; // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    /// <summary>
    /// These general ids are not registered in InitProduct. ProcessPurchase still compares
    /// delivered ids against the non-consumable and subscription ids.
    /// </summary>
    static string kProductIDConsumable = "consumable";
    static string kProductIDNonConsumable = "nonconsumable";
    static string kProductIDSubscription = "subscription";

    private string productId;

    // Apple App Store-specific product identifier for the consumable product.
    private static string kProductNameAppleConsumable = "com.unity3d.test.services.purchasing.consumable";
    // Apple App Store-specific product identifier for the non-consumable product.
    private static string kProductNameAppleNonConsumable = "com.unity3d.test.services.purchasing.nonconsumable";
    // Apple App Store-specific product identifier for the subscription product.
    private static string kProductNameAppleSubscription = "com.unity3d.test.services.purchasing.subscription";


    // Google Play Store-specific product identifier for the consumable product.
    private static string kProductNameGooglePlayConsumable = "nekobachi_test01";
    // Google Play Store-specific product identifier for the non-consumable product.
    private static string kProductNameGooglePlayNonConsumable = "com.unity3d.test.services.purchasing.nonconsumable";
    // Google Play Store-specific product identifier for the subscription product.
    private static string kProductNameGooglePlaySubscription = "subscription01";

    /// <summary>
    /// Initialisation is asynchronous. Until OnInitialized runs, IsInitialized is false and every
    /// buy call only logs.
    /// </summary>
    void Awake()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }

        // With more than one Purchaser, the one that woke last becomes Instance.
        Instance = this;
    }

    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        var module = StandardPurchasingModule.Instance();
        // these are the values that could be set
        module.useMockBillingSystem = true;
        module.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // Products must be added to the builder before Initialize. The catalogue is fixed by the
        // builder passed to Initialize.
        InitProduct.init(builder);

        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }


    /// <summary>
    /// Both references are set together in OnInitialized, so either being null means setup has not
    /// finished or has failed.
    /// </summary>
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// OptionをセットしてBuyConsumable
    /// 終了時には各処理を呼び出し
    /// </summary>
    static public void BuyConsumable(PurchaserOptions optin)
    {
        UnityEngine.Debug.Log("Purchaser BuyConsumable");
        Instance.saveOptin(optin);
        Instance.BuyProcuct();
    }

    /// <summary>
    /// Option情報を保存
    /// </summary>
    private void saveOptin(PurchaserOptions optin)
    {
        UnityEngine.Debug.Log("Purchaser saveOptin product=" + product);
        //購入するプロダクト名を引数でもらう
        product = optin.product;

        //課金成功後のハンドラ デリゲートをハンドラに格納
        consumableDelegate = optin.consumableDelegate;
        nonconsumableDelegate = optin.nonconsumableDelegate;
        subscriptionDelegate = optin.subscriptionDelegate;

        //失敗時のハンドラ デリゲートをハンドラに格納
        failDelegate = optin.failDelegate;
    }

    /// <summary>
    /// 購入処理
    /// </summary>
    public void BuyProcuct()
    {
        UnityEngine.Debug.Log("Purchaser BuyConsumable");

        // Uses the product from the last saveOptin. Before any call it is null.
        BuyProductID(product);
    }

    public void BuyConsumable()
    {
        UnityEngine.Debug.Log("Purchaser BuyConsumable");

        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDConsumable);
    }


    public void BuyNonConsumable()
    {
        UnityEngine.Debug.Log("Purchaser BuyNonConsumable");

        // Buy the non-consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDNonConsumable);
    }


    public void BuySubscription()
    {
        UnityEngine.Debug.Log("Purchaser BuySubscription");

        // Buy the subscription product using its the general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDSubscription);
    }


    public void BuyProductID(string tmp_productId)
    {
        // Stored before the initialisation check, so ProcessPurchase matches against the last
        // requested id even if no purchase was started.
        productId = tmp_productId;

        UnityEngine.Debug.Log("Purchaser BuyProductID " + productId);

        // Exceptions, lookup failures and the uninitialised case are only logged. failDelegate is
        // not invoked on these paths, so the caller gets no callback.
        try
        {
            // If the stores throw an unexpected exception, use try..catch to protect my logic here.
            if (IsInitialized())
            {
                // ... look up the Product reference with the general product identifier and the Purchasing 
                // system's products collection.
                Product product = m_StoreController.products.WithID(productId);

                // If the look up found a product for this device's store and that product is ready to be sold ... 
                if (product != null && product.availableToPurchase)
                {
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}' - '{1}'", product.definition.id, product.definition.storeSpecificId)); // ... log the attempt ...
                                                            // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                                                            // asynchronously.
                    m_StoreController.InitiatePurchase(product);
                }
                // Otherwise ...
                else
                {
                    // ... report the product look-up failure situation  
                    Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            }
            // Otherwise ...
            else
            {
                // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
                // retrying initiailization.
                Debug.Log("BuyProductID FAIL. Not initialized.");
            }
        }
        // Complete the unexpected exception handling ...
        catch (Exception e)
        {
            // ... by reporting any unexpected exception for later diagnosis.
            Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
        }
    }


    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases()
    {
        // Restored transactions are delivered through ProcessPurchase and are matched there
        // against whatever productId was last requested.
        UnityEngine.Debug.Log("Purchaser RestorePurchases リストア");

        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                return;
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    //
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("Purchaser OnInitialized");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }


    /// <summary>
    /// The store references stay null. Every later buy or restore logs "Not initialized", and
    /// nothing here retries.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Called for new purchases and also for restored or pending ones, when productId may not be
    /// set by this session.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        UnityEngine.Debug.Log("Purchaser ProcessPurchase");


        UnityEngine.Debug.Log("id=" + args.purchasedProduct.definition.id);
        UnityEngine.Debug.Log("productId=" + productId);

        // A consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, productId, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            //課金成功後のハンドラ呼び出し
            if (consumableDelegate != null) {
                Debug.Log("consumableDelegate");
                consumableDelegate.Invoke();
            }
        }
        // Or ... a non-consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            if (nonconsumableDelegate != null)
            {
                nonconsumableDelegate.Invoke();
            }
        }
        // Or ... a subscription product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDSubscription, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }


        //課金成功後のハンドラ呼び出し
        if (subscriptionDelegate != null)
        {
            subscriptionDelegate.Invoke();
        }
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        //失敗時のハンドラ呼び出し
        if (failDelegate != null)
        {
            failDelegate.Invoke();
        }
      
        // Return a flag indicating wither this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Is useful when saving purchased products to the cloud, 
        // and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// Calls the failDelegate saved by the last saveOptin. The failed product is not checked
    /// against productId.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));

        //失敗時のハンドラ呼び出し
        if (failDelegate != null)
        {
            failDelegate.Invoke();
        }
    }
}
