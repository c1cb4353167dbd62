using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Purchasing;

// Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so the references are shared by every instance and outlive a duplicate that is
    /// destroyed in Awake.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    // General product identifiers for the consumable and non-consumable products.
    // Use these handles in the code to reference which product to purchase. Also use these values 
    // when defining the Product Identifiers on the store.
    public static readonly string kProductIDConsumable_coin1000 = "bunch1000coins";
    public static readonly string kProductIDConsumable_coin2000 = "pack2000coins";
    public static readonly string kProductIDConsumable_coin4000 = "pile4000coins";
    public static readonly string kProductIDNonConsumableNoads = "noads";

    // Apple App Store-specific product identifier for the subscription product.
    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";

    // Google Play Store-specific product identifier subscription product.
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";


    /// <summary>
    /// Singleton: the first Purchaser keeps itself across scene loads, and later copies remove
    /// themselves in Awake.
    /// </summary>
    public static Purchaser instance;
    void Awake()
    {
        // DestroyImmediate removes the duplicate before its Start can run, so only the first
        // instance ever starts initialization.
        if (instance)
        {
            DestroyImmediate(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
            instance = this;
        }
    }

    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }
    
    /// <summary>
    /// Returns early once both references are set. Otherwise it registers the three coin packs and
    /// starts asynchronous initialization. Only ids added here can be found by WithID later.
    /// </summary>
    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are already initialized
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier.
        builder.AddProduct(kProductIDConsumable_coin1000, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumable_coin2000, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumable_coin4000, ProductType.Consumable);

        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyConsumable(string product_id)
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(product_id);
    }

    public void BuyNoads()
    {
        // Buy the non-consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDNonConsumableNoads);
    }

    public void Buy1000Coins()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDConsumable_coin1000);
    }


    public void Buy2000Coins()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDConsumable_coin2000);
    }


    public void Buy4000Coins()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDConsumable_coin4000);
    }


    public void BuyNonConsumable(string product_id)
    {
        // Buy the non-consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(product_id);
    }

    /// <summary>
    /// Started by name, so the coroutine can be stopped with StopCoroutine("checkProduct").
    /// </summary>
    public void checkProd(string proid)
    {
        StartCoroutine("checkProduct", proid);
    }

    /// <summary>
    /// If initialization never succeeds, IsInitialized stays false and this loop yields every frame
    /// until the object is destroyed.
    /// </summary>
    IEnumerator checkProduct(string proid)
    {
        // Waits for Purchasing to finish initializing, then reports the product's state.
        while (!IsInitialized())
        {
            yield return null;
        }
        // WithID returns null for ids that were not registered in InitializePurchasing, which the
        // log reports as not found.
        Product product = m_StoreController.products.WithID(proid);
        Debug.Log(string.Format("checkProduct: '{0}' {1}", proid, product != null && product.availableToPurchase ? "available" : "not found or not available"));
    }

    

    /// <summary>
    /// Failures are only logged. No callback fires, so a caller gets no response when Purchasing is
    /// not initialized or the product is missing.
    /// </summary>
    void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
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
            // retrying initialization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }


    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases()
    {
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
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }


    /// <summary>
    /// The static references stay null after a failure, so every buy call logs "Not initialized"
    /// until a later InitializePurchasing call succeeds.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check InitializationFailureReason for more information.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Coins are saved to PlayerPrefs before Complete is returned. After Complete the store does
    /// not deliver this purchase again, so the grant must already be stored.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_coin1000, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 1000 coins to the player's total.
            StaticVariables.totalScore = PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString());
            // The saved total is reloaded first so coins stored since the last read are kept. For
            // example, a saved 350 plus this pack becomes 1350, written back under the same key.
            StaticVariables.totalScore += 1000;
            PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), StaticVariables.totalScore);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_coin2000, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 2000 coins to the player's total.
            StaticVariables.totalScore = PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString());
            StaticVariables.totalScore += 2000;
            PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), StaticVariables.totalScore);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_coin4000, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 4000 coins to the player's total.
            StaticVariables.totalScore = PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString());
            StaticVariables.totalScore += 4000;
            PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), StaticVariables.totalScore);
        }
        else
        {
            // Unknown ids still reach the Complete return below, so the store finalizes them
            // without any coins being granted.
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }



        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }

    void AddCoin(int coin)
    {
        PlayerPrefs.SetInt("AvlblCoins", (coin + PlayerPrefs.GetInt("AvlblCoins")));
    }


    /// <summary>
    /// Logs the store-specific id, unlike the definition id logged on success.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
