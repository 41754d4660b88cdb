/*
 * Builds the Menu scene in one pass. First come the shared objects from Build.Common, then a
 * StartButton, then a MenuController object carrying the shop, language, purchase, fetch, font and
 * menu scripts. After that come the buttons, the life display and the inactive panels under the
 * Canvas. Most of the Text components created here are handed to LanguageChanger fields, and
 * button clicks go to MenuManager, ShopScript or TestController methods. The shop is linked last,
 * once its five slots and the pop-up exist.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Player
{
	/// <summary>The Menu scene: start, levels, shop and settings buttons, lives and refill clock,
	/// the shop, settings and language panels, the test menu and the pop-up.</summary>
	public static class MenuScene
	{
		/// <summary>
		/// Each key names a button under LanguagePanel and is passed to LanguageButtonOnClick,
		/// LanguageScript.GetFlag and GetNativeLanguageNames; the array order is the button order.
		/// </summary>
		public static readonly string[] Languages = {
			"Turkish", "English", "Bulgarian", "Finnish", "Croatian", "Azerbaijani",
			"French", "Hungarian", "Dutch", "Russian", "UK" };

		public static void Build()
		{
			var canvas = Player.Build.Common();
			// The start button's script starts before MenuManager, which then sets it wiggling.
			var start = B("StartButton", canvas, null);
			var startScript = start.gameObject.AddComponent<StartButtonScript>();
			var controller = Player.Build.Obj("MenuController", null);
			var shop = controller.AddComponent<ShopScript>();
			var lang = controller.AddComponent<LanguageChanger>();
			controller.AddComponent<Purchaser>();
			controller.AddComponent<FetchScript>();
			controller.AddComponent<FontSizeAdjuster>();
			var menu = controller.AddComponent<MenuManager>();
			Player.Build.Obj<AdManager>("AdManager", null);

			// T, B and Label wrap Build with its default options; Label returns the Text child of
			// a new button, and Panel makes an inactive Image under the Canvas.
			Text T(string name, Transform parent) => Player.Build.Text(name, parent);
			Button B(string name, Transform parent, UnityAction onClick) => Player.Build.Button(name, parent, onClick);
			Text Label(string name, Transform parent, UnityAction onClick) => T("Text", B(name, parent, onClick).transform);
			GameObject Panel(string name) => Player.Build.Image(name, canvas, false).gameObject;

			// Main buttons, level and lives.
			start.onClick.AddListener(menu.StartButtonOnClick);
			menu.startButton = startScript;
			Player.Build.Animator(start.gameObject);
			lang.startLabel = T("Text", start.transform);
			lang.levelsLabel = Label("LevelsButton", canvas, menu.LevelsButtonOnClick);
			lang.shopLabel = Label("ShopButton", canvas, menu.ShopButtonOnClick);
			lang.settingsLabel = Label("SettingsButton", canvas, menu.SettingsButtonOnClick);
			lang.levelText = T("LevelText", canvas);

			var life = Player.Build.Obj<RefillSystem>("LifeButton", canvas);
			life.gameObject.AddComponent<Image>();
			life.heartBeatAnimator = Player.Build.Animator(life.gameObject);
			// The chained assignment shares one Text among RefillSystem, LanguageChanger and
			// MenuManager.
			life.lifeText = lang.lifeText = menu.lifeText = T("LifeText", life.transform);
			menu.infiniteLifeSign = Player.Build.Image("InfiniteLifeSign", life.transform, false).gameObject;
			// The refill holder starts inactive, and RefillSystem and MenuManager both reference
			// this same object.
			life.refillHolder = menu.refillHolder = Player.Build.Obj("RefillHolder", life.transform, false);
			life.hourGlassAnimator = Player.Build.Animator(Player.Build.Image("HourGlass", life.refillHolder.transform).gameObject);
			life.refillTimeText = lang.lifeRefillText = T("RefillTimeText", life.refillHolder.transform);

			// Shop panel with five item slots.
			var shopPanel = menu.shopPanel = Panel("ShopPanel");
			lang.shopTitleText = T("TitleText", shopPanel.transform);
			// Range(1, 5) yields 1 to 5, so the slots are named Slot1 to Slot5.
			var slots = Enumerable.Range(1, 5).Select(i => Player.Build.Obj("Slot" + i, shopPanel.transform).transform).ToArray();
			B("BackButton", shopPanel.transform, menu.ShopBackButtonOnClick);

			// Settings panel.
			var settings = (menu.settingsPanel = Panel("SettingsPanel")).transform;
			lang.settingsTitleText = T("TitleText", settings);
			lang.settingsLanguageLabelText = T("LanguageLabel", settings);
			var langButton = B("LanguageButton", settings, menu.LanguagesButtonOnClick);
			menu.languageFlag = Player.Build.Image("Flag", langButton.transform);
			lang.settingsLanguageText = T("Text", langButton.transform);
			var sound = B("SoundButton", settings, menu.SoundButtonOnClick).transform;
			menu.soundOnIcon = Player.Build.Image("OnIcon", sound).gameObject;
			menu.soundOffIcon = Player.Build.Image("OffIcon", sound, false).gameObject;
			lang.settingsSoundText = T("Text", sound);
			lang.settingsRestoreText = Label("RestoreButton", settings, menu.RestoreButtonOnClick);
			lang.settingsHTPText = T("ContactUsText", settings);
			lang.settingsFacebookText = T("FacebookText", settings);
			lang.settingsVersionText = T("VersionText", settings);
			B("BackButton", settings, menu.SettingsBackButtonOnClick);

			// Language panel: one button per language key, and OK.
			var languages = (menu.languagePanel = Panel("LanguagePanel")).transform;
			foreach (var key in Languages)
			{
				// Each foreach iteration has its own key variable, so every lambda passes the
				// language of its own button.
				var button = B(key, languages, () => menu.LanguageButtonOnClick(key));
				Player.Build.Image("Flag", button.transform).sprite = LanguageScript.GetFlag(key);
				T("Text", button.transform).text = LanguageScript.GetNativeLanguageNames(key);
			}
			lang.settingsLanguageOKText = Label("OKButton", languages, menu.LanguageOKButtonOnClick);
			// The OK label is fixed text set here; it does not come from a language key.
			lang.settingsLanguageOKText.text = "OK";

			// Remove-ads button (starts the purchase, as the shop item does) and the banner area.
			var noAd = B("RemoveAdsButton", canvas, shop.NoAdButtonOnClick).gameObject;
			noAd.AddComponent<NoAdScript>();
			menu.removeAdsButton = noAd;
			menu.banner = Player.Build.Image("Banner", canvas).gameObject;

			// Facebook panels: texts only.
			Text[] Facebook(string name)
			{
				var panel = Panel(name).transform;
				// The array order is title, text, permission, then the connect button's label, and
				// the deconstructions below rely on that order; the connect button gets no click
				// handler.
				return new[] { T("TitleText", panel), T("Text", panel), T("PermissionText", panel), Label("ConnectButton", panel, null) };
			}
			var fb = Facebook("FacebookPanel");
			(lang.facebookTitle, lang.facebookText, lang.facebookPermissionText, lang.facebookButtonText) = (fb[0], fb[1], fb[2], fb[3]);
			fb = Facebook("SlidingFacebookPanel");
			(lang.slidingFacebookTitle, lang.slidingFacebookText, lang.slidingFacebookPermissionText, lang.slidingFacebookButtonText) = (fb[0], fb[1], fb[2], fb[3]);
			// An empty array rather than null, because the menu has no currency texts.
			lang.currencyTexts = new Text[0];

			// Test menu: the button opens the panel with the level, life and game time fields.
			var test = B("TestButton", canvas, null).gameObject.AddComponent<TestController>();
			// The listener is added only after TestController is attached, because the handler is
			// one of its methods.
			test.GetComponent<Button>().onClick.AddListener(test.testMenuButton);
			T("Text", test.transform).text = "TEST";
			test.menu = Panel("TestPanel");
			InputField Field(string name)
			{
				var field = Player.Build.Obj<InputField>(name, test.menu.transform);
				// Each field's child Text shows its name in capitals, such as LEVEL.
				T("Text", field.transform).text = name.ToUpper();
				return field;
			}
			(test.level, test.life, test.time) = (Field("Level"), Field("Life"), Field("Time"));
			Label("OKButton", test.menu.transform, test.menuOKButton).text = "OK";

			Shop.Link(shop, slots, Shop.Popup(canvas));
		}
	}
}
