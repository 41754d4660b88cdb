/*
 * Runs in-app purchases through Unity IAP. It registers five products, keeps the store controller
 * once initialization succeeds, copies localized prices into ShopScript's static fields, and then
 * asks the ShopScript on the same object to build its items. BuyItem maps a ShopItems value to a
 * product id, shows a loading panel and sets isBuying. ProcessPurchase, OnPurchaseFailed and the
 * early failures in BuyProductID each clear isBuying and remove the panel. Successful purchases
 * are sent by product id to the matching ShopScript callback. The controller references are
 * static, so every Purchaser instance shares them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

	/// <summary>
	/// Product ids sent to the store; ProcessPurchase matches them ordinally and case-sensitively,
	/// so they must equal the ids the store reports back.
	/// </summary>
	public static string megabundleid = "megabundle";
    public static string filllivesid = "filllives";
    public static string removeadsid = "removeads";
    public static string permanentlifeid = "permlife2";
    public static string fillonelifeid = "fillonelife";

	GameObject loadingPrefab;
	GameObject loading;

	/// <summary>
	/// True from the moment BuyItem starts a purchase until a result or failure arrives; while set,
	/// BuyItem ignores further calls, so a second purchase or loading panel cannot start.
	/// </summary>
	bool isBuying;

    void Start()
    {
		loadingPrefab = Resources.Load<GameObject> ("LoadingPanel");

        InitializePurchasing();
    }

    /// <summary>
    /// Starts asynchronous initialization with this object as the listener; the outcome arrives
    /// later through OnInitialized or OnInitializeFailed.
    /// </summary>
    public void InitializePurchasing()
    {
        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		// Megabundle and remove-ads are non-consumable and are owned once bought; the three life
		// products are consumable and can be bought again.
		builder.AddProduct(megabundleid, ProductType.NonConsumable);
		builder.AddProduct(removeadsid, ProductType.NonConsumable);
		builder.AddProduct(permanentlifeid, ProductType.Consumable);
        builder.AddProduct(filllivesid, ProductType.Consumable);
        builder.AddProduct(fillonelifeid, ProductType.Consumable);


        UnityPurchasing.Initialize(this, builder);
    }


    /// <summary>
    /// Both references are assigned together only in OnInitialized, so until that callback runs,
    /// every purchase and restore is refused.
    /// </summary>
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// The panel is shown before the store call because the store answers asynchronously; it is
    /// removed later by a store callback or by a failure path in BuyProductID.
    /// </summary>
    public void BuyItem(ShopItems type){

		if (!isBuying) {
			ShowLoading ();
			isBuying = true;
            if (type == ShopItems.MEGABUNDLE)
            {
                BuyProductID(megabundleid);
            }
            else if (type == ShopItems.PERMANENTLIFE)
            {
                BuyProductID(permanentlifeid);
            }
            else if (type == ShopItems.REMOVEADS)
            {
                BuyProductID(removeadsid);
            }
            else if (type == ShopItems.FILLLIVES)
            {
                BuyProductID(filllivesid);
            }
            else if (type == ShopItems.FILLONELIFE)
            {
                BuyProductID(fillonelifeid);
            }
		}
    }

    /// <summary>
    /// A purchase starts only when the product is in the catalogue and the store marks it
    /// available; otherwise no store callback will follow, so isBuying and the panel are reset here
    /// at once.
    /// </summary>
    void BuyProductID(string productId)
    {
        
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
				isBuying = false;
				HideLoading ();
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
			isBuying = false;
			HideLoading ();
        }
    }


    /// <summary>
    /// Restore is attempted only on iOS and macOS players, through the Apple extension; any
    /// restored transactions come back through ProcessPurchase, so this callback only logs the
    /// overall result.
    /// </summary>
    public void RestorePurchases()
    {
       
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) => {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    /// <summary>
    /// The prices must be written into ShopScript's statics before CreateShopItems runs, because
    /// SingleShopItemController reads those fields when it fills a popup.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
        ShopScript.megabundleprice = m_StoreController.products.WithID(Purchaser.megabundleid).metadata.localizedPrice.ToString();
        ShopScript.filllivesprice = m_StoreController.products.WithID(Purchaser.filllivesid).metadata.localizedPrice.ToString();
        ShopScript.noadprice = m_StoreController.products.WithID(Purchaser.removeadsid).metadata.localizedPrice.ToString();
        ShopScript.permlifeprice = m_StoreController.products.WithID(Purchaser.permanentlifeid).metadata.localizedPrice.ToString();
        ShopScript.fillonelifeprice = m_StoreController.products.WithID(Purchaser.fillonelifeid).metadata.localizedPrice.ToString();
        // The currency code comes from the megabundle product alone and is shown next to every
        // item.
        ShopScript.currency = m_StoreController.products.WithID(megabundleid).metadata.isoCurrencyCode;
        GetComponent<ShopScript>().CreateShopItems();
    }


    /// <summary>
    /// Only logs; the static references stay null, so IsInitialized stays false and each later
    /// BuyProductID call hides its loading panel at once.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Called by Unity IAP for each completed purchase, restored ones included; it clears the
    /// pending state first, then dispatches on the exact product id to the matching ShopScript
    /// reward callback.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
		isBuying = false;
		HideLoading ();
        if (String.Equals(args.purchasedProduct.definition.id, megabundleid, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			GetComponent<ShopScript> ().MegaBundleCallback ();

        }else if (String.Equals(args.purchasedProduct.definition.id, removeadsid, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			GetComponent<ShopScript> ().NoAdCallback ();

        }else if (String.Equals(args.purchasedProduct.definition.id, filllivesid, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			GetComponent<ShopScript> ().FillLifeCallback ();

        }else if (String.Equals(args.purchasedProduct.definition.id, permanentlifeid, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			GetComponent<ShopScript> ().PermLifeCallback ();

        }
        else if (String.Equals(args.purchasedProduct.definition.id, fillonelifeid, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            GetComponent<ShopScript>().FillOneLifeCallback();

        }
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

       

        // Returning Complete tells the store the purchase is finished, so consumables are consumed
        // and not delivered again; this also happens for unrecognized ids.
        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// Covers store errors and user cancellation alike; the only effects are resetting the pending
    /// state and logging the store-specific id.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
		isBuying = false;
		HideLoading ();
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }

	/// <summary>
	/// Needs an object named Canvas in the scene; the panel is parented to it, and its offsets
	/// place each edge one unit outside its anchors before the Loading animation starts on its
	/// Image child.
	/// </summary>
	void ShowLoading(){
		loadingPrefab = Resources.Load<GameObject> ("LoadingPanel");
		loading = Instantiate (loadingPrefab);
		loading.transform.SetParent (GameObject.Find("Canvas").transform);
		loading.transform.localScale = Vector3.one;
		loading.transform.localPosition = Vector3.zero;
		loading.GetComponent<RectTransform> ().offsetMin = new Vector2 (-1, -1);
		loading.GetComponent<RectTransform> ().offsetMax = new Vector2 (1, 1);
		loading.transform.Find ("Image").GetComponent<Animator> ().Play ("Loading");
	}

	/// <summary>
	/// Destroys the panel from the latest ShowLoading; because isBuying blocks a second
	/// ShowLoading, at most one panel from this instance exists at a time.
	/// </summary>
	void HideLoading(){
		Destroy (loading);
	}
}
