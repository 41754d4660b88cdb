using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SingleShopItemController : MonoBehaviour {

    public Image fadePanel;
    public Image itemImg;
    public Transform bg;
    public Text titleText;
    public Text descText;
    public Text priceText;
    public Text currencyText;
	public Text badgeText;
	public GameObject badge;
    public GameObject purchaseAnimationPrefab;
    public Button buyButton;
    public Button closeButton;
    public Sprite[] itemSprites;
    public Sprite rateAppIcon;

    ShopScript shop;

    float animTime = .4f;
    bool purchaseAnimationInScreen;

	// Use this for initialization
	void Start () {
        if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Menu"){
            shop = GameObject.Find("MenuController").GetComponent<ShopScript>();
        }else if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Levels"){
            shop = GameObject.Find("LevelsController").GetComponent<ShopScript>();
        }
        purchaseAnimationInScreen = false;
        bg.gameObject.SetActive(false);
        fadePanel.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0) && purchaseAnimationInScreen)
        {
            purchaseAnimationInScreen = false;
            transform.Find("PurchaseAnimation").GetComponent<Animator>().Play("PurchaseCompletedDismiss");
            StartCoroutine(Utils.FadeImage(0, animTime, fadePanel));
            StartCoroutine(DisablePanelsAfterClose());
        }
	}

	public void InitializePopup(ShopItems type, int discountAmount){
		badge.SetActive (false);
        itemImg.sprite = itemSprites[(int)type];

        priceText.transform.localPosition = new Vector3(-14.5f, 0, 0);
        currencyText.gameObject.SetActive(true);
        currencyText.text = ShopScript.currency;
        buyButton.onClick.RemoveAllListeners();

        if (type == ShopItems.FREELIFE)
        {
            currencyText.gameObject.SetActive(false);
            Vector3 pos = priceText.transform.localPosition;
            pos.x = 0;
            priceText.transform.localPosition = pos;
			titleText.text = LanguageScript.ShopItemFreeLifeNameText;
			descText.text = LanguageScript.ShopItemFreeLifeDescriptionText;
			priceText.text = LanguageScript.ShopItemFreeLifePriceText;
			buyButton.onClick.AddListener(() => {
                shop.FreeLifeButtonOnClick();
            });
        }else if (type == ShopItems.FILLLIVES)
        {
			titleText.text = LanguageScript.ShopItemFillLivesNameText;
			descText.text = LanguageScript.ShopItemFillLivesDescriptionText;
			priceText.text = ShopScript.filllivesprice;
			buyButton.onClick.AddListener(() => {
                shop.FillLifeButtonOnClick();
            });
        }else if (type == ShopItems.MEGABUNDLE)
        {
			titleText.text = LanguageScript.ShopItemMegaBundleNameText;
			descText.text = LanguageScript.ShopItemMegaBundleDescriptionText;
            priceText.text = ShopScript.megabundleprice;
            buyButton.onClick.AddListener(() => {
                shop.MegaBundleButtonOnClick();
            });
        }
        else if(type == ShopItems.PERMANENTLIFE)
        {
			titleText.text = LanguageScript.ShopItemPermLifeNameText;
			descText.text = LanguageScript.ShopItemPermLifeDescriptionText;
			priceText.text = ShopScript.permlifeprice;
			buyButton.onClick.AddListener(() => {
                shop.PermLifeButtonOnClick();
            });
        }else if(type == ShopItems.REMOVEADS)
        {
			titleText.text = LanguageScript.ShopItemRemoveAdsNameText;
			descText.text = LanguageScript.ShopItemRemoveAdsDescriptionText;
			priceText.text = ShopScript.noadprice;
			buyButton.onClick.AddListener(() => {
                shop.NoAdButtonOnClick();
            });
        }

		if (discountAmount > 0) {
			badgeText.text = LanguageScript.ShopItemDiscountText.Replace ("%@", discountAmount.ToString ());
			badge.SetActive (true);
		}

        OpenPopup();
    }

    public void RateAppPopup(){
        badge.SetActive(false);
        currencyText.gameObject.SetActive(false);
        Vector3 pos = priceText.transform.localPosition;
        pos.x = 0;
        priceText.transform.localPosition = pos;
        itemImg.sprite = rateAppIcon;
        titleText.text = LanguageScript.RateAppTitle;
        descText.text = LanguageScript.RateAppDesc;
        priceText.text = LanguageScript.RateAppRateText;
        buyButton.onClick.RemoveAllListeners();
        buyButton.onClick.AddListener(() => {
            RateAppButtonOnClick();
        });
        OpenPopup();
    }

    void RateAppButtonOnClick(){
		            #if UNITY_IPHONE

		Application.OpenURL("https://itunes.apple.com/us/app/idYOUR_APP_ID?ls=1&mt=8");

            #elif UNITY_ANDROID

		Application.OpenURL("market://details?id=com.examplestudio.hextra");

            #endif
    }

	void OpenPopup(){
		bg.localScale = Vector3.zero;
		fadePanel.color = new Color (0, 0, 0, 0);
		bg.gameObject.SetActive (true);
		fadePanel.gameObject.SetActive (true);
		StartCoroutine (Utils.Scaler (Vector3.one, animTime, bg));
		StartCoroutine (Utils.FadeImage (.77f, animTime, fadePanel));
	}

    public void ClosePopup(){
        StartCoroutine(Utils.Scaler(Vector3.zero, animTime, bg));
        StartCoroutine(Utils.FadeImage(0f, animTime, fadePanel));
        StartCoroutine (DisablePanelsAfterClose ());
    }

    IEnumerator DisablePanelsAfterClose(){
        yield return new WaitForSeconds(animTime);
        bg.gameObject.SetActive(false);
        fadePanel.gameObject.SetActive(false);
    }

    public void PurchaseCompleted(ShopItems type){
        if(!fadePanel.IsActive()){
            fadePanel.gameObject.SetActive(true);
            StartCoroutine(Utils.FadeImage(.77f, animTime, fadePanel));
        }
        GameObject purchaseAnimationObj = Instantiate (purchaseAnimationPrefab);
        purchaseAnimationObj.transform.Find("RotationHolder").Find("ItemImg").GetComponent<Image>().sprite = itemSprites[(int)type];
        Text itemNameText = purchaseAnimationObj.transform.Find("RotationHolder").Find("ItemText").GetComponent<Text>();
        Image itemStars = purchaseAnimationObj.transform.Find("Stars").GetComponent<Image>();
        Image itemFrame = purchaseAnimationObj.transform.Find("RotationHolder").Find("Frame").GetComponent<Image>();
        Image itemFadeIn = purchaseAnimationObj.transform.Find("RotationHolder").Find("FadeIn").GetComponent<Image>();
        if (type == ShopItems.FREELIFE)
        {
            itemNameText.text = LanguageScript.ShopItemFreeLifeNameText;
            itemStars.color = new Color(145f / 255f, 211f / 255f, 51f / 255f);
            itemFrame.color = new Color(145f / 255f, 211f / 255f, 51f / 255f);
            itemFadeIn.color = new Color(145f / 255f, 211f / 255f, 51f / 255f);
        }
        else if (type == ShopItems.FILLLIVES)
        {
			itemNameText.text = LanguageScript.ShopItemFillLivesNameText;
            itemStars.color = new Color(240f / 255f, 61f / 255f, 75f / 255f);
            itemFrame.color = new Color(240f / 255f, 61f / 255f, 75f / 255f);
            itemFadeIn.color = new Color(240f / 255f, 61f / 255f, 75f / 255f);
        }
        else if (type == ShopItems.MEGABUNDLE)
        {
			itemNameText.text = LanguageScript.ShopItemMegaBundleNameText;
			itemStars.color = new Color(0, 157f / 255f, 235f / 255f);
			itemFrame.color = new Color(0, 157f / 255f, 235f / 255f);
			itemFadeIn.color = new Color(0, 157f / 255f, 235f / 255f);
        }else if (type == ShopItems.PERMANENTLIFE)
        {
			itemNameText.text = LanguageScript.ShopItemPermLifeNameText;
            itemStars.color = new Color(48f / 255f, 35f / 255f, 174f / 255f);
            itemFrame.color = new Color(48f / 255f, 35f / 255f, 174f / 255f);
            itemFadeIn.color = new Color(48f / 255f, 35f / 255f, 174f / 255f);
        }else if (type == ShopItems.REMOVEADS)
        {
			itemNameText.text = LanguageScript.ShopItemRemoveAdsNameText;
			itemStars.color = new Color(1f, 225f / 255f, 32f / 255f);
			itemFrame.color = new Color(1f, 225f / 255f, 32f / 255f);
			itemFadeIn.color = new Color(1f, 225f / 255f, 32f / 255f);
        }
        purchaseAnimationObj.transform.Find("RotationHolder").localScale = Vector3.zero;
        purchaseAnimationObj.transform.SetParent(this.gameObject.transform);
        purchaseAnimationObj.transform.localScale = Vector3.one;
        purchaseAnimationObj.transform.localPosition = Vector3.zero;
        purchaseAnimationObj.name = "PurchaseAnimation";
        purchaseAnimationObj.GetComponent<Animator>().Play("PurchaseCompleted");
        StartCoroutine(PurchaseCompletedCanDismiss());
    }

    IEnumerator PurchaseCompletedCanDismiss(){
        yield return new WaitForSeconds(0.5f);
        SoundManager.instance.WinAward();
        yield return new WaitForSeconds(1f);
        purchaseAnimationInScreen = true;
    }
}
