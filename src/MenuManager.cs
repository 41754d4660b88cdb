using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the Menu: sets up the first run, logs in, shows the texts, lives and ads, and handles the
/// Menu's buttons. ShopScript, LanguageChanger, Purchaser, FetchScript and FontSizeAdjuster sit on
/// the same object.
/// </summary>
public class MenuManager : MonoBehaviour {

	public StartButtonScript startButton;
	public GameObject shopPanel;
	public GameObject settingsPanel;
	public GameObject languagePanel;
	public Image languageFlag;
	public GameObject soundOnIcon;
	public GameObject soundOffIcon;
	public GameObject removeAdsButton;
	public GameObject banner;
	public Text lifeText;
	public GameObject infiniteLifeSign;
	public GameObject refillHolder;

	/// <summary>
	/// The login runs on the first visit to the Menu in a run of the app; later visits keep its
	/// data and what the test menu set (the login data would reset the game time).
	/// </summary>
	public static bool loggedIn;

	private LanguageChanger langChanger;

	void Start () {
		langChanger = GetComponent<LanguageChanger>();

		if (PlayerPrefsManager.GetFirstTime() == 0) {
			PlayerPrefsManager.SetLanguage("English");
			PlayerPrefsManager.SetSound(1);
			PlayerPrefsManager.SetLevel(1);
			// The bundled game data gives the initial life count before the login answers.
			GameData.Apply(Resources.Load<TextAsset>("gamedata").text);
			PlayerPrefsManager.SetLife(PlayerPrefsManager.GetMaxLife());
			// RefillSystem parses the refill time whenever a life is missing, also when the test
			// menu lowers the count before any life was lost.
			PlayerPrefsManager.SetRefillTime(System.DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture));
			PlayerPrefsManager.SetFirstTime(1);
		}

		if (!loggedIn) {
			loggedIn = true;
			GetComponent<FetchScript>().Login();
		}
		LanguageScript.ChangeLanguage();
		langChanger.SetTexts();
		languageFlag.sprite = LanguageScript.GetFlag(PlayerPrefsManager.GetLanguage());
		ShowSoundState();
		ManageAds();
		ManageInfiniteLife();
		startButton.SetAnimationState(true);
		GoogleAnalyticsScript.instance.LogScreen("Menu");
	}

	/// <summary>
	/// In no-ad mode the remove-ads button and the banner are hidden, otherwise the banner shows.
	/// </summary>
	public void ManageAds () {
		if (PlayerPrefsManager.GetNoAdMode() != 0) {
			removeAdsButton.SetActive(false);
			banner.SetActive(false);
			AdManager.HideBanner();
		} else {
			banner.SetActive(true);
			AdManager.ShowBanner();
		}
	}

	/// <summary>
	/// Infinite life shows its sign in place of the life count. The refill countdown shows while a
	/// life is missing; RefillSystem hides it once lives are full.
	/// </summary>
	public void ManageInfiniteLife () {
		bool infinite = PlayerPrefsManager.GetInfiniteLife() != 0;
		infiniteLifeSign.SetActive(infinite);
		lifeText.gameObject.SetActive(!infinite);
		refillHolder.SetActive(!infinite && PlayerPrefsManager.GetLife() < PlayerPrefsManager.GetMaxLife());
	}

	public void StartButtonOnClick () {
		if (PlayerPrefsManager.GetLife() > 0 || PlayerPrefsManager.GetInfiniteLife() != 0) {
			Utils.LoadScene("game");
		} else {
			// Without a life the shop opens, where lives can be bought or earned.
			ShopButtonOnClick();
		}
	}

	public void LevelsButtonOnClick () {
		SoundManager.instance.Click();
		LevelsController.nextButtonActive = 0;
		Utils.LoadScene("levels");
	}

	public void ShopButtonOnClick () {
		SoundManager.instance.Click();
		shopPanel.SetActive(true);
	}

	public void ShopBackButtonOnClick () {
		SoundManager.instance.BackButton();
		shopPanel.SetActive(false);
	}

	public void SettingsButtonOnClick () {
		SoundManager.instance.Click();
		settingsPanel.SetActive(true);
	}

	public void SettingsBackButtonOnClick () {
		SoundManager.instance.BackButton();
		settingsPanel.SetActive(false);
	}

	public void LanguagesButtonOnClick () {
		SoundManager.instance.Click();
		languagePanel.SetActive(true);
	}

	public void LanguageOKButtonOnClick () {
		SoundManager.instance.BackButton();
		languagePanel.SetActive(false);
	}

	/// <summary>
	/// One language button per key of LanguageScript.GetFlag, such as "Turkish" or "English".
	/// </summary>
	public void LanguageButtonOnClick (string language) {
		SoundManager.instance.Click();
		PlayerPrefsManager.SetLanguage(language);
		LanguageScript.ChangeLanguage();
		langChanger.SetTexts();
		languageFlag.sprite = LanguageScript.GetFlag(PlayerPrefsManager.GetLanguage());
	}

	public void SoundButtonOnClick () {
		if (PlayerPrefsManager.GetSound() != 0) {
			PlayerPrefsManager.SetSound(0);
		} else {
			PlayerPrefsManager.SetSound(1);
			SoundManager.instance.Click();
		}
		langChanger.SetTexts();
		ShowSoundState();
	}

	public void RestoreButtonOnClick () {
		SoundManager.instance.Click();
		GetComponent<Purchaser>().RestorePurchases();
	}

	void ShowSoundState () {
		soundOnIcon.SetActive(PlayerPrefsManager.GetSound() != 0);
		soundOffIcon.SetActive(PlayerPrefsManager.GetSound() == 0);
	}
}
