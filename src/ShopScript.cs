/*
 * Builds the shop's item buttons and applies what each purchase or rewarded ad grants.
 * CreateShopItems lays items out either from the static shopItems list or from a fixed default
 * set, depending on the scene. InstantiateShopItem fills each copy of the prefab and wires its
 * button to a click handler. Paid handlers check the stored player state through
 * PlayerPrefsManager before calling purchaser.BuyItem. Free handlers show a rewarded ad instead,
 * and onRewardedEvent later grants the reward. The public *Callback methods change the stored
 * state, show the completion popup, log an analytics event and, for most paid items, report the
 * purchase through LogPurchase.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShopScript : MonoBehaviour {

    /// <summary>
    /// InstantiateShopItem finds children by name: ItemImg, ItemBuyButton with CurrencyText and
    /// ButtonText inside it, ItemNameText and ItemDescriptionText. Transform.Find returns null if a
    /// name is missing, so a renamed child throws when the item is built.
    /// </summary>
    public GameObject itemPrefab;
    /// <summary>
    /// Slots that items are parented to. Server positions are 1-based and map to index position-1,
    /// so position 3 goes to itemPositions[2]. The default layout needs five slots in Menu and two
    /// in Game.
    /// </summary>
    public Transform[] itemPositions;
    /// <summary>
    /// Indexed by the ShopItems numeric value, so the order must follow the enum, from FREELIFE at
    /// 0 to FILLONELIFE at 6.
    /// </summary>
    public Sprite[] itemSprites;
    public SingleShopItemController purchaseCompletedPopup;
    /// <summary>
    /// Static, so it is shared by every instance and survives scene loads. When it is null or
    /// empty, CreateShopItems uses the default layout.
    /// </summary>
    public static List<ShopItemClass> shopItems;
    public Purchaser purchaser;

    // IAP VARIABLES
    public static string megabundleprice;
    /// <summary>
    /// Shown as-is as button text, with no formatting applied here.
    /// </summary>
    public static string noadprice;
    public static string filllivesprice;
    public static string permlifeprice;
    public static string fillonelifeprice;
    /// <summary>
    /// Written into every item's CurrencyText. The free items then hide that text.
    /// </summary>
    public static string currency;

    private LanguageChanger langChanger;
    /// <summary>
    /// Set inside the rewarded-ad handler and consumed by the next Update, which runs
    /// FreeLifeCallback.
    /// </summary>
    private bool freelifeEarned;
    private bool watchAndContinueEarned;
    /// <summary>
    /// Holds "freelife" or "continue" and selects what onRewardedEvent grants when the ad pays out.
    /// </summary>
    private string rewardtype;

    /// <summary>
    /// Every object InstantiateShopItem creates is added here, so CreateShopItems can destroy the
    /// old set before it builds a new one.
    /// </summary>
    public List<GameObject> itemsWillBeDestroyed;

    void Start () {
        // CreateShopItems loops over this list, so it must exist before the first rebuild.
        itemsWillBeDestroyed = new List<GameObject> ();
        langChanger = GetComponent<LanguageChanger>();
    }

    void Update() {
        // The flag is cleared before the callback runs, so each reward is granted in exactly one
        // frame.
        if (freelifeEarned) {
            freelifeEarned = false;
            FreeLifeCallback();
        }
        if (watchAndContinueEarned) {
            watchAndContinueEarned = false;
        }
    }

    void InstantiateShopItem(Transform t, ShopItems type) {
        GameObject item = Instantiate(itemPrefab);
        itemsWillBeDestroyed.Add (item);
        // SetParent keeps the world transform by default, so scale and local position are reset
        // afterwards to sit the item at the slot's origin.
        item.transform.SetParent(t);
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = Vector3.zero;

        item.transform.Find("ItemImg").GetComponent<Image>().sprite = itemSprites[(int)type];
        item.transform.Find("ItemBuyButton").Find("CurrencyText").GetComponent<Text>().text = currency;

        // Free items have no price, so the currency text is hidden and the button text is moved to
        // x = 0, set to width 55 and centred.
        if (type == ShopItems.FREELIFE) {
            item.transform.Find("ItemBuyButton").Find("CurrencyText").GetComponent<Text>().enabled = false;
            Vector3 buttonTextLocalPos = (item.transform.Find("ItemBuyButton").Find("ButtonText")).localPosition;
            buttonTextLocalPos.x = 0;
            item.transform.Find("ItemBuyButton").Find("ButtonText").localPosition = buttonTextLocalPos;
            Vector2 buttonTextDeltaSize = (item.transform.Find("ItemBuyButton").Find("ButtonText")).GetComponent<RectTransform>().sizeDelta;
            buttonTextDeltaSize.x = 55;
            item.transform.Find("ItemBuyButton").Find("ButtonText").GetComponent<RectTransform>().sizeDelta = buttonTextDeltaSize;
            item.transform.Find("ItemBuyButton").Find("ButtonText").GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
            item.transform.Find("ItemNameText").GetComponent<Text>().text = LanguageScript.ShopItemFreeLifeNameText;
            item.transform.Find("ItemDescriptionText").GetComponent<Text>().text = LanguageScript.ShopItemFreeLifeDescriptionText;
            item.transform.Find("ItemBuyButton").Find("ButtonText").GetComponent<Text>().text = LanguageScript.ShopItemFreeLifePriceText;
            Button itemButton = item.transform.Find("ItemBuyButton").GetComponent<Button>();
            // Each item is a new instance, so a rebuild never stacks listeners on an old button.
            itemButton.onClick.AddListener(() => {FreeLifeButtonOnClick();});
        } else if (type == ShopItems.FILLLIVES) {
            item.transform.Find("ItemNameText").GetComponent<Text>().text = LanguageScript.ShopItemFillLivesNameText;
            item.transform.Find("ItemDescriptionText").GetComponent<Text>().text = LanguageScript.ShopItemFillLivesDescriptionText;
            item.transform.Find("ItemBuyButton").Find("ButtonText").GetComponent<Text>().text = filllivesprice;
            Button itemButton = item.transform.Find("ItemBuyButton").GetComponent<Button>();
            itemButton.onClick.AddListener(() => {FillLifeButtonOnClick();});
        } else if (type == ShopItems.MEGABUNDLE) {
            item.transform.Find("ItemNameText").GetComponent<Text>().text = LanguageScript.ShopItemMegaBundleNameText;
            item.transform.Find("ItemDescriptionText").GetComponent<Text>().text = LanguageScript.ShopItemMegaBundleDescriptionText;
            item.transform.Find("ItemBuyButton").Find("ButtonText").GetComponent<Text>().text = megabundleprice;
            Button itemButton = item.transform.Find("ItemBuyButton").GetComponent<Button>();
            itemButton.onClick.AddListener(() => {MegaBundleButtonOnClick();});
        } else if (type == ShopItems.PERMANENTLIFE) {
            item.transform.Find("ItemNameText").GetComponent<Text>().text = LanguageScript.ShopItemPermLifeNameText;
            item.transform.Find("ItemDescriptionText").GetComponent<Text>().text = LanguageScript.ShopItemPermLifeDescriptionText;
            item.transform.Find("ItemBuyButton").Find("ButtonText").GetComponent<Text>().text = permlifeprice;
            Button itemButton = item.transform.Find("ItemBuyButton").GetComponent<Button>();
            itemButton.onClick.AddListener(() => {PermLifeButtonOnClick();});
        } else if (type == ShopItems.REMOVEADS) {
            item.transform.Find("ItemNameText").GetComponent<Text>().text = LanguageScript.ShopItemRemoveAdsNameText;
            item.transform.Find("ItemDescriptionText").GetComponent<Text>().text = LanguageScript.ShopItemRemoveAdsDescriptionText;
            item.transform.Find("ItemBuyButton").Find("ButtonText").GetComponent<Text>().text = noadprice;
            Button itemButton = item.transform.Find("ItemBuyButton").GetComponent<Button>();
            itemButton.onClick.AddListener(() => {NoAdButtonOnClick();});
        } else if (type == ShopItems.WATCHANDCONTINUE) {
            item.transform.Find("ItemBuyButton").Find("CurrencyText").GetComponent<Text>().enabled = false;
            Vector3 buttonTextLocalPos = (item.transform.Find("ItemBuyButton").Find("ButtonText")).localPosition;
            buttonTextLocalPos.x = 0;
            item.transform.Find("ItemBuyButton").Find("ButtonText").localPosition = buttonTextLocalPos;
            Vector2 buttonTextDeltaSize = (item.transform.Find("ItemBuyButton").Find("ButtonText")).GetComponent<RectTransform>().sizeDelta;
            buttonTextDeltaSize.x = 55;
            item.transform.Find("ItemBuyButton").Find("ButtonText").GetComponent<RectTransform>().sizeDelta = buttonTextDeltaSize;
            item.transform.Find("ItemBuyButton").Find("ButtonText").GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
            item.transform.Find("ItemNameText").GetComponent<Text>().text = LanguageScript.ShopItemWatchAdAndContinueNameText;
            item.transform.Find("ItemDescriptionText").GetComponent<Text>().text = LanguageScript.ShopItemWatchAdAndContinueDescriptionText;
            item.transform.Find("ItemBuyButton").Find("ButtonText").GetComponent<Text>().text = LanguageScript.ShopItemWatchAdAndContinuePriceText;
            Button itemButton = item.transform.Find("ItemBuyButton").GetComponent<Button>();
            itemButton.onClick.AddListener(() => {WatchAdAndContinueButtonOnClick();});
        } else if (type == ShopItems.FILLONELIFE) {
            item.transform.Find("ItemNameText").GetComponent<Text>().text = LanguageScript.ShopItemFreeLifeNameText;
            item.transform.Find("ItemDescriptionText").GetComponent<Text>().text = LanguageScript.ShopItemFillOneLifeDescriptionText;
            item.transform.Find("ItemBuyButton").Find("ButtonText").GetComponent<Text>().text = fillonelifeprice;
            Button itemButton = item.transform.Find("ItemBuyButton").GetComponent<Button>();
            itemButton.onClick.AddListener(() => {FillOneLifeButtonOnClick();});
        }
    }

    public void NoAdButtonOnClick() {
        // A value of 0 means ads are still shown. Once ads are removed, the click does nothing.
        if (PlayerPrefsManager.GetNoAdMode() == 0) {
            purchaser.BuyItem (ShopItems.REMOVEADS);
        }
    }

    /// <summary>
    /// Turns ads off and updates what is on screen. In Menu, MenuManager redraws the ad areas. In
    /// Levels, the bottom panel is found by name and hidden; GameObject.Find only finds active
    /// objects.
    /// </summary>
    public void NoAdCallback() {
        AdManager.HideBanner();
        PlayerPrefsManager.SetNoAdMode(1);

        if (SceneManager.GetActiveScene().name == "Menu") {
            GetComponent<MenuManager>().ManageAds();
        } else if (SceneManager.GetActiveScene().name == "Levels") {
            GameObject.Find("BottomPanelHolder").SetActive(false);
            AdManager.HideBanner();
        }

        purchaseCompletedPopup.PurchaseCompleted(ShopItems.REMOVEADS);
		GoogleAnalyticsScript.instance.LogEvent("Shop", "Purchase", "RemoveAds", 0);
        StartCoroutine (LogPurchase(ShopItems.REMOVEADS));
    }

    public void FreeLifeButtonOnClick() {
        // Nothing happens at full lives or when no ad is loaded. With life 2 of 5 and an ad ready,
        // the ad is shown.
        if (PlayerPrefsManager.GetLife() < PlayerPrefsManager.GetMaxLife() &&AdManager.IsRewardedVideoReady()) {
            rewardtype="freelife";
            AdManager.ShowRewardedVideo ();
            // The handler is removed and then added, so repeated clicks leave it registered once.
            // Removing a delegate that is not registered has no effect.
            admob.Admob.Instance ().rewardedVideoEventHandler-= onRewardedEvent;
            admob.Admob.Instance ().rewardedVideoEventHandler+= onRewardedEvent;
        }
    }

    /// <summary>
    /// Adds one life, then refreshes the menu texts or the in-game popup so the new count shows.
    /// </summary>
    public void FreeLifeCallback () {
		GoogleAnalyticsScript.instance.LogEvent("Shop", "Purchase", "FreeLife", 0);

        PlayerPrefsManager.SetLife(PlayerPrefsManager.GetLife() + 1);
        purchaseCompletedPopup.PurchaseCompleted(ShopItems.FREELIFE);

        if (SceneManager.GetActiveScene().name == "Menu") {
            langChanger.SetTexts();
        } else if (SceneManager.GetActiveScene().name == "Game") {
            GameObject.Find("PopupHolder").GetComponent<PopupController>().SetTexts();
        }
    }

    public void PermLifeButtonOnClick() {
        // Only offered while the infinite-life flag is 0.
        if (PlayerPrefsManager.GetInfiniteLife() == 0) {
            purchaser.BuyItem (ShopItems.PERMANENTLIFE);
		}
    }

    /// <summary>
    /// Raises both the bonus-life count and the current life by one, so life 3 with bonus 0 becomes
    /// life 4 with bonus 1. The infinite-life flag is left unchanged.
    /// </summary>
    public void PermLifeCallback() {
		GoogleAnalyticsScript.instance.LogEvent("Shop", "Purchase", "PermanentLife", 0);
        
        PlayerPrefsManager.SetBonusLife(PlayerPrefsManager.GetBonusLife() + 1);
        purchaseCompletedPopup.PurchaseCompleted(ShopItems.PERMANENTLIFE);
        PlayerPrefsManager.SetLife(PlayerPrefsManager.GetLife() + 1);
        langChanger.SetTexts();

        StartCoroutine (LogPurchase(ShopItems.PERMANENTLIFE));
    }

    public void FillOneLifeButtonOnClick() {
        // Refused at full lives, so one life is never bought past the maximum.
        if (PlayerPrefsManager.GetLife() < PlayerPrefsManager.GetMaxLife()) {
            purchaser.BuyItem(ShopItems.FILLONELIFE);
        }
    }

    /// <summary>
    /// Adds a single life. In Game, the popup's life text is updated to match.
    /// </summary>
    public void FillOneLifeCallback() {
		GoogleAnalyticsScript.instance.LogEvent("Shop", "Purchase", "FillOneLife", 0);

        PlayerPrefsManager.SetLife(PlayerPrefsManager.GetLife() + 1);
        purchaseCompletedPopup.PurchaseCompleted(ShopItems.FREELIFE);

        StartCoroutine(LogPurchase(ShopItems.FILLONELIFE));
        if (SceneManager.GetActiveScene().name == "Game") {
            GameObject.Find("PopupHolder").GetComponent<PopupController>().SetTextWithCurrentLife();
        }
    }

    public void MegaBundleButtonOnClick() {
        // Allowed while the player still lacks either ad removal or infinite life. Once both are
        // owned, the bundle cannot be bought again.
        if (PlayerPrefsManager.GetNoAdMode() == 0 || PlayerPrefsManager.GetInfiniteLife() == 0) {
            purchaser.BuyItem (ShopItems.MEGABUNDLE);
        }
    }

    /// <summary>
    /// Sets both infinite life and no-ad mode, then asks MenuManager on this same object to redraw
    /// ads and lives. That component has to be present in whichever scene this runs in.
    /// </summary>
    public void MegaBundleCallback() {
        AdManager.HideBanner();
		GoogleAnalyticsScript.instance.LogEvent("Shop", "Purchase", "MegaBundle", 0);
        purchaseCompletedPopup.PurchaseCompleted(ShopItems.MEGABUNDLE);
        PlayerPrefsManager.SetInfiniteLife(1);
        PlayerPrefsManager.SetNoAdMode(1);
        StartCoroutine (LogPurchase(ShopItems.MEGABUNDLE));
        GetComponent<MenuManager>().ManageAds();
        GetComponent<MenuManager>().ManageInfiniteLife();
    }

    public void FillLifeButtonOnClick() {
        if (PlayerPrefsManager.GetLife() < PlayerPrefsManager.GetMaxLife()) {
            purchaser.BuyItem(ShopItems.FILLLIVES);
        }
    }

    /// <summary>
    /// Sets life straight to the maximum rather than adding to it, so life 2 of 5 becomes 5.
    /// </summary>
    public void FillLifeCallback() {
		GoogleAnalyticsScript.instance.LogEvent("Shop", "Purchase", "FillLives", 0);

        PlayerPrefsManager.SetLife(PlayerPrefsManager.GetMaxLife());
        purchaseCompletedPopup.PurchaseCompleted(ShopItems.FILLLIVES);

        if (SceneManager.GetActiveScene().name == "Menu") {
            langChanger.SetTexts();
        } else if (SceneManager.GetActiveScene().name == "Game") {
            GameObject.Find("PopupHolder").GetComponent<PopupController>().SetTextWithCurrentLife();
        }
    }

    public void WatchAdAndContinueButtonOnClick() {
        // The reward type is recorded even if no ad is ready, in which case no ad is shown.
        rewardtype="continue";
        if (AdManager.IsRewardedVideoReady()) {
            AdManager.ShowRewardedVideo ();
            admob.Admob.Instance ().rewardedVideoEventHandler-= onRewardedEvent;
            admob.Admob.Instance ().rewardedVideoEventHandler+= onRewardedEvent;
        }
    }

    public void WatchAdAndContinueCallback () {
        // Only sets GameManager's static flag; acting on it is left to whatever reads it.
        GameManager.watchandcontinue = true;
    }
    

    /// <summary>
    /// With server data, Menu uses ShopPosition and Game uses EndGamePosition, and 0 hides the
    /// item. In any other scene this branch neither destroys nor builds anything.
    /// </summary>
    public void CreateShopItems() {
        if (shopItems != null && shopItems.Count > 0) {
            if (SceneManager.GetActiveScene().name == "Menu") {
                foreach (GameObject item in itemsWillBeDestroyed) {
                    Destroy(item);
                }
                itemsWillBeDestroyed = new List<GameObject> ();

                for (int i = 0; i < shopItems.Count; i++) {
                    ShopItemClass item = shopItems[i];
                    if (item.ShopPosition != 0) {
                        // The name is upper-cased before parsing, so "fillLives" gives FILLLIVES.
                        // A name that matches no member makes Enum.Parse throw, and a position
                        // above the slot count throws on indexing.
                        ShopItems type = (ShopItems) Enum.Parse(typeof(ShopItems), item.Name.ToUpper());
                        InstantiateShopItem(itemPositions[item.ShopPosition - 1], type);
                    }
                }
            } else if (SceneManager.GetActiveScene().name == "Game") {
                foreach (GameObject item in itemsWillBeDestroyed) {
                    Destroy(item);
                }
                itemsWillBeDestroyed = new List<GameObject> ();

                for (int i = 0; i < shopItems.Count; i++) {
                    ShopItemClass item = shopItems[i];
                    if (item.EndGamePosition != 0) {
                        ShopItems type = (ShopItems)Enum.Parse(typeof(ShopItems), item.Name.ToUpper());
                        // Players with infinite life never see the refill items on the end-game
                        // panel.
                        if ((type == ShopItems.FILLONELIFE || type == ShopItems.FILLLIVES) && PlayerPrefsManager.GetInfiniteLife() != 0) {
                            continue;
                        }
                        InstantiateShopItem(itemPositions[item.EndGamePosition - 1], type);
                    }
                }
            }
        } else { // Default values before the shop item fetching result comes
            // The fallback clears old items in every scene, but only Menu and Game get new ones.
            foreach (GameObject item in itemsWillBeDestroyed) {
                Destroy(item);
            }
            itemsWillBeDestroyed = new List<GameObject> ();
            if (SceneManager.GetActiveScene().name == "Menu") {
                InstantiateShopItem(itemPositions[0], ShopItems.FILLONELIFE);
                InstantiateShopItem(itemPositions[1], ShopItems.FILLLIVES);
                InstantiateShopItem(itemPositions[2], ShopItems.PERMANENTLIFE);
                InstantiateShopItem(itemPositions[3], ShopItems.MEGABUNDLE);
                InstantiateShopItem(itemPositions[4], ShopItems.REMOVEADS);
            } else if (SceneManager.GetActiveScene().name == "Game") {
                InstantiateShopItem(itemPositions[0], ShopItems.FILLONELIFE);
                InstantiateShopItem(itemPositions[1], ShopItems.FILLLIVES);
            }
        }
    }

    /// <summary>
    /// Sends a GET request naming the device identifier, the FBID and the enum name, such as
    /// "MEGABUNDLE", and waits for it to finish. An error is only logged.
    /// </summary>
    IEnumerator LogPurchase(ShopItems type) {
        string url = FetchScript.domain + "purchase.php?UID=" + SystemInfo.deviceUniqueIdentifier +
            "&FBID=" + PlayerPrefsManager.GetFBID() + "&item=" + type.ToString();
        WWW www = new WWW(url);
        yield return www;

        if (string.IsNullOrEmpty (www.error)) {

        } else {
            //if we have an error, let us know
            Debug.Log("LogPurchase error.");
        }

        // Runs whether or not the request failed, so in Menu, Login is called after every purchase
        // report.
        if (SceneManager.GetActiveScene().name == "Menu") {
            GetComponent<FetchScript>().Login();
        }
    }

    /// <summary>
    /// Only when an ad is ready, the first child of slot 0 is replaced by the watch-and-continue
    /// item.
    /// </summary>
    public void WatchAdAndContinueCreator () {
        if (AdManager.IsRewardedVideoReady()) {
            if (itemPositions[0].childCount != 0) {
                Destroy(itemPositions[0].GetChild(0).gameObject);
            }
            InstantiateShopItem(itemPositions[0], ShopItems.WATCHANDCONTINUE);
        }
    }

    /// <summary>
    /// Rebuilding from CreateShopItems destroys the tracked items, including the continue item, and
    /// restores the normal end-game layout.
    /// </summary>
    public void WatchAdAndContinueDisable () {
        CreateShopItems();
    }

    /// <summary>
    /// Clears the first child of every slot and rebuilds, so names and descriptions are read again
    /// from the current LanguageScript values.
    /// </summary>
    public void LanguageChange () {
        foreach (Transform t in itemPositions) {
            if (t.childCount != 0) {
                Destroy(t.GetChild(0).gameObject);
            }
        }
        CreateShopItems();
    }

    // Rewarded video callback
    private void  onRewardedEvent(string eventName, string msg){  
        Debug.Log("handler onAdmobEvent---" + eventName + "   " + msg);  

        if(eventName == admob.AdmobEvent.onRewarded) {  
            if (rewardtype=="freelife") {
                // A free life is only flagged here and granted later in Update, while continue is
                // applied immediately and restores the normal items.
                freelifeEarned = true;
            } else if (rewardtype=="continue") {
                WatchAdAndContinueCallback();
                WatchAdAndContinueDisable();
            }
            AdManager.RequestRewardedAd();
        }  
        // Closed by the user or failed to load
        if(eventName == admob.AdmobEvent.onAdClosed || eventName == admob.AdmobEvent.onAdFailedToLoad){  
            AdManager.RequestRewardedAd();
        }  
        if(eventName == admob.AdmobEvent.onAdFailedToLoad) {  
            AdManager.RequestRewardedAd();
        }  
    }
}
