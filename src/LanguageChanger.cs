/*
 * Fills the menu, settings and Facebook panel labels with LanguageScript strings in upper case,
 * and shows the stored life and level counts. SetTexts also tells the ShopScript on the same
 * object to localize itself. It starts the FontSizeAdjuster coroutine last, so sizes are computed
 * from the new strings.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Changes the language of all texts on the whole application.
/// Important! Any new text object must be added.
/// </summary>
public class LanguageChanger : MonoBehaviour {

	/// <summary>
	/// Application texts
	/// </summary>
	public Text lifeText;
	public Text levelText;
	public Text lifeRefillText;
	public Text shopTitleText;
	public Text settingsTitleText;
	public Text settingsLanguageLabelText;
	public Text settingsLanguageText;
	public Text settingsRestoreText;
	public Text settingsHTPText;
	public Text settingsVersionText;
	public Text settingsFacebookText;
	public Text settingsSoundText;
	public Text settingsLanguageOKText;
	public Text settingsLabel;
	public Text levelsLabel;
	public Text shopLabel;
	public Text startLabel;
	public Text facebookTitle;
	public Text facebookText;
	public Text facebookPermissionText;
	public Text facebookButtonText;
	public Text slidingFacebookTitle;
	public Text slidingFacebookText;
	public Text slidingFacebookPermissionText;
	public Text slidingFacebookButtonText;
    public Text[] currencyTexts;


	public void SetTexts() {
		// Life and level are numbers from stored prefs, so they are not upper-cased.
		lifeText.text = PlayerPrefsManager.GetLife().ToString();
		levelText.text = PlayerPrefsManager.GetLevel().ToString();
		startLabel.text = LanguageScript.MenuStartLabel.ToUpper();
		settingsLabel.text = LanguageScript.MenuSettingsLabel.ToUpper();
		levelsLabel.text = LanguageScript.MenuLevelsLabel.ToUpper();
		shopLabel.text = LanguageScript.MenuShopLabel.ToUpper();
		shopTitleText.text = LanguageScript.ShopTitleText.ToUpper();
		GetComponent<ShopScript>().LanguageChange();
		settingsTitleText.text = LanguageScript.SettingsTitleText.ToUpper();
		settingsLanguageLabelText.text = LanguageScript.SettingsLanguageLabelText.ToUpper();
		// Shows the name of the stored language as written in that language.
		settingsLanguageText.text = LanguageScript.GetNativeLanguageNames(PlayerPrefsManager.GetLanguage()).ToUpper();
		settingsRestoreText.text = LanguageScript.SettingsRestoreText.ToUpper();
		settingsHTPText.text = LanguageScript.SettingsContactUsText.ToUpper();
		settingsFacebookText.text = LanguageScript.SettingsFacebookText.ToUpper();
		// The %@ placeholder is replaced with the app version before upper-casing, so "Version %@"
		// with version 1.2 becomes "VERSION 1.2".
		settingsVersionText.text = LanguageScript.SettingsVersionText.Replace("%@", Application.version).ToUpper();
		// Any nonzero sound setting counts as on.
		if(PlayerPrefsManager.GetSound() != 0) {
			settingsSoundText.text =  LanguageScript.SettingsSoundsOnText.ToUpper();
		} else {
			settingsSoundText.text =  LanguageScript.SettingsSoundsOffText.ToUpper();
		}
		
		// The fixed and sliding Facebook panels get the same disconnected strings here; the block
		// below overwrites some of them when connected.
		facebookTitle.text = LanguageScript.FacebookMenuTitle.ToUpper();
		facebookText.text = LanguageScript.FacebookMenuText.ToUpper();
		facebookPermissionText.text = LanguageScript.FacebookPermissionText.ToUpper();
		facebookButtonText.text = LanguageScript.FacebookConnectText.ToUpper();

		slidingFacebookTitle.text = LanguageScript.FacebookMenuTitle.ToUpper();
		slidingFacebookText.text = LanguageScript.FacebookMenuText.ToUpper();
		slidingFacebookPermissionText.text = LanguageScript.FacebookPermissionText.ToUpper();
		slidingFacebookButtonText.text = LanguageScript.FacebookConnectText.ToUpper();

		// Only a stored value of exactly 1 counts as connected; the permission text is then
		// blanked and the button switches to log out.
		if(PlayerPrefsManager.GetFacebookConnected() == 1) {
			facebookText.text = LanguageScript.FacebookMenuConnectedText.ToUpper();
			facebookPermissionText.text = string.Empty;
			facebookButtonText.text = LanguageScript.FacebookLogOutText.ToUpper();

			slidingFacebookText.text = LanguageScript.FacebookMenuConnectedText.ToUpper();
			slidingFacebookPermissionText.text = string.Empty;
			slidingFacebookButtonText.text = LanguageScript.FacebookLogOutText.ToUpper();
		}
		// Runs after every label is set, so the adjuster measures the final strings.
		StartCoroutine(GetComponent<FontSizeAdjuster>().Adjust());

	}
}
