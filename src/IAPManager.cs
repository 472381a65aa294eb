/*
 * Wraps Unity IAP for three products: two consumable cars and a non-consumable ad removal. One
 * instance survives scene loads, and Start begins store setup once. OnInitialized keeps the
 * controller and extension provider in static fields, and every purchase call checks them first. A
 * buy request only starts an asynchronous purchase. The store later reports success through
 * ProcessPurchase, which writes a "Yes" string to PlayerPrefs, or failure through
 * OnPurchaseFailed, which only logs.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class IAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so the initialized store outlives this component, and a later instance's Start sees
    /// it and skips setup.
    /// </summary>
    private static IStoreController m_StoreController; 
    private static IExtensionProvider m_StoreExtensionProvider;

    public static string NotAds = "com.quaberex.trafficrush.removeads";
    public static string FerrariCar = "com.quaberex.trafficrush.ferrari";
    public static string LamborghiniCar = "com.quaberex.trafficrush.lamborghini";
    public static string kProductIDSubscription = "subscription";
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";

    public static IAPManager instance
    {
        get; set;
    }
    private void Awake()
    {
        // The first instance registers itself, and any later copy destroys its own GameObject.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    private void Start()
    {
        DontDestroyOnLoad(gameObject);
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    /// <summary>
    /// Returns early once initialized. Otherwise the result arrives later through OnInitialized or
    /// OnInitializeFailed, and until then every buy or restore call only logs a failure.
    /// </summary>
    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Only products registered here can be found by WithID, and each ID must match a product
        // set up in the store.
        builder.AddProduct(FerrariCar, ProductType.Consumable);
        builder.AddProduct(LamborghiniCar, ProductType.Consumable);
        builder.AddProduct(NotAds, ProductType.NonConsumable);
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyFerrari()
    {
        BuyProductID(FerrariCar);
    }

    public void BuyLamborghini()
    {
        BuyProductID(LamborghiniCar); 
    }
    
    public void NotAdsGame()
    {
        BuyProductID(NotAds);
    }
    /// <summary>
    /// Logs and returns with no callback when the store is not initialized, or when the ID is
    /// unknown or not available for purchase.
    /// </summary>
    private void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }
    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }
        // Restoring is tried only on iOS and macOS players. Restored items come back through
        // ProcessPurchase like new purchases, so they set the same PlayerPrefs flags.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

            apple.RestoreTransactions((result) =>
            {
                Debug.Log("RestorePurchases continuing: " + result +
                    ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

    /// <summary>
    /// Only logs. The static fields stay null, so IsInitialized stays false until a later
    /// InitializePurchasing call succeeds.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // An exact ordinal match on the product ID. Buying a car again just rewrites the same
        // "Yes" value.
        if (String.Equals(args.purchasedProduct.definition.id, FerrariCar, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            PlayerPrefs.SetString("Ferrari_Car", "Yes");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, LamborghiniCar, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            PlayerPrefs.SetString("Lambroghini_Car", "Yes");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, NotAds, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            PlayerPrefs.SetString("NotAdsShow", "Yes");
        }
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }
        // Returning Complete for every product, unrecognized ones included, tells the store the
        // purchase is finished. It will not be delivered again, and a consumable can be bought
        // again.
        return PurchaseProcessingResult.Complete;
    }
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason));
    }
}
