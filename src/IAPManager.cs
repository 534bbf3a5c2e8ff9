/*
 * Sells three consumable coin packs through Unity IAP and credits the player when a purchase is
 * processed. Awake publishes the component as Instance and starts store initialization once. The
 * store answers asynchronously through OnInitialized or OnInitializeFailed. BuyProductID and
 * RestorePurchases only act after OnInitialized has filled the two static store references. A
 * purchase goes from a Buy method to InitiatePurchase, then back through ProcessPurchase, which
 * maps the product ID to a coin amount in GameManager.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using System;

public class IAPManager : MonoBehaviour, IStoreListener
{
    // Tipos de producto
    public static string PRODUCT_PILE_OF_COINS = "pile";
    public static string PRODUCT_BAG_OF_COINS = "bag";
    public static string PRODUCT_CHEST_OF_COINS = "chest";

    // Referencias a la Store 
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    private static Action<bool> rv;

    /// <summary>
    /// Reassigned by every Awake, so the most recently awakened component is the one exposed.
    /// </summary>
    public static IAPManager Instance { get; set; }

    private void Awake()
    {
        Instance = this;

        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        // The same three ID strings are compared again in ProcessPurchase to decide the reward.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(PRODUCT_PILE_OF_COINS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_BAG_OF_COINS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_CHEST_OF_COINS, ProductType.Consumable);

        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // Both references come from OnInitialized; until that callback runs, buying and restoring
        // only log a failure.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyPileOfCoins()
    {
        BuyProductID(PRODUCT_PILE_OF_COINS);
    }

    public void BuyBagOfCoins()
    {
        BuyProductID(PRODUCT_BAG_OF_COINS);
    }

    public void BuyChestOfCoins()
    {
        BuyProductID(PRODUCT_CHEST_OF_COINS);
    }

    private void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            // WithID can return null for an unknown ID, and a known product can still be
            // unavailable; both cases are only logged.
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // Asynchronous: the outcome arrives later in ProcessPurchase or OnPurchaseFailed.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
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

        // Restoring is attempted only on iOS and macOS players, through the Apple extension; the
        // callback reports only whether the restore request finished, and any restored purchases
        // come back through ProcessPurchase.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

            apple.RestoreTransactions((result) =>
            {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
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

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // IDs are compared ordinally (case-sensitive): pile grants 200 coins, bag 1250, and chest
        // 3000.
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_PILE_OF_COINS, StringComparison.Ordinal))
        {
           // PRODUCT_PILE_OF_COINS pile
            Debug.Log("You've bought a pile of Inverge Coins");
            GameManager.Instance.AddCurrency(200, true);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_BAG_OF_COINS, StringComparison.Ordinal))
        {
            // PRODUCT_BAG_OF_COINS bag
            Debug.Log("You've bought a bag of Inverge Coins");
            GameManager.Instance.AddCurrency(1250, true);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_CHEST_OF_COINS, StringComparison.Ordinal))
        {
            // PRODUCT_CHEST_OF_COINS chest
            Debug.Log("You've bought a chest of Inverge Coins");
            GameManager.Instance.AddCurrency(3000, true);
        }
        else
        {
            Debug.Log(String.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Complete is returned for every product, unrecognized ones included, so the store treats
        // each transaction as finished whether or not coins were granted.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(String.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
