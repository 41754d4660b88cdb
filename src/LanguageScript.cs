/*
 * Holds every piece of on-screen text as a public static string and swaps the whole set at once to
 * match the stored language choice. The field initializers supply the text in effect until
 * ChangeLanguage first runs. ChangeLanguage then reads the language key from PlayerPrefsManager,
 * picks one branch by exact string comparison and overwrites the fields in place.
 * GetNativeLanguageNames and GetFlag turn the same keys into a display name and a flag sprite. All
 * three members work from one shared set of keys, so adding a language means adding that key to
 * each of them.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Every member that holds or changes text is static, so the values are shared by the whole program
/// and need no instance of this component. Static fields also outlive scene loads for as long as
/// the process runs, so the chosen language persists until ChangeLanguage is called again. The
/// class derives from MonoBehaviour, which lets it be attached to an object, but none of its
/// members touch instance state.
/// </summary>
public class LanguageScript : MonoBehaviour {    
	//MENU
	public static string MenuStartLabel = "Start";
	public static string MenuShopLabel = "Shop";
	public static string MenuSettingsLabel = "Settings";
	public static string MenuLevelsLabel = "Levels";
	/// <summary>
	/// This pattern is %H:%M:%S in the initializer and in every branch of ChangeLanguage. Whatever
	/// language is active, any code that substitutes into the three markers therefore sees the same
	/// pattern. A translation that moved or renamed a marker would differ from all the others.
	/// </summary>
	public static string MenuLifeRefillText = "%H:%M:%S";

	//SHOP
	public static string ShopTitleText = "Shop";
	public static string ShopItemRemoveAdsNameText = "REMOVE ADS";
	public static string ShopItemRemoveAdsDescriptionText = "FRESH YOUR GAME BOARD";

	public static string ShopItemFreeLifeNameText = "1 LIFE";
	public static string ShopItemFreeLifeDescriptionText = "JUST WATCH A VIDEO FOR A FREE LIFE";
	public static string ShopItemFillOneLifeDescriptionText = "FILL ONE LIFE";
	public static string ShopItemFreeLifePriceText = "FREE!";

	public static string ShopItemFillLivesNameText = "FILL ALL LIVES";
	public static string ShopItemFillLivesDescriptionText = "LIFE COST FOR EACH ONE";

	public static string ShopItemMegaBundleNameText = "MEGA BUNDLE";
	public static string ShopItemMegaBundleDescriptionText = "INFINITE LIFE & NO ADS";

	public static string ShopItemPermLifeNameText = "+1 PERM LIFE";
	public static string ShopItemPermLifeDescriptionText = "+1 LIFE FOR EVERY REFILL";

	public static string ShopItemWatchAdAndContinueNameText = "WATCH AD & CONTINUE";
	public static string ShopItemWatchAdAndContinueDescriptionText = "WATCH AN AD TO CONTINUE PLAYING";
	public static string ShopItemWatchAdAndContinuePriceText = "FREE!";

    /// <summary>
    /// The %%@ token is kept unchanged and at the very front in every translation of this field.
    /// Going through the branches: the Turkish value is "%%@ İNDİRİM", the French "%%@ DE
    /// REDUCTION" and the fallback "%%@ DISCOUNT". Whatever formats this text finds the token in
    /// the same place in every language.
    /// </summary>
    public static string ShopItemDiscountText = "%%@ DISCOUNT";

    //SETTINGS
    public static string SettingsTitleText = "Settings";
	public static string SettingsLanguageLabelText = "LANGUAGES";
	public static string SettingsSoundsOnText = "SOUNDS ON";
	public static string SettingsSoundsOffText = "SOUNDS OFF";
    public static string SettingsRateText = "RATE APP WIN +10 SECONDS";
    public static string SettingsContactUsText = "CONTACT US";
    /// <summary>
    /// %@ marks the slot for a value inside the sentence, and its place differs by language. In
    /// this default it sits mid-sentence. The Finnish value ends with it. The Hungarian and
    /// Azerbaijani values put it right after the comma with a following word or suffix. Code that
    /// fills the slot has to replace the token where it stands, because appending text to the end
    /// would not match these layouts.
    /// </summary>
    public static string SettingsVersionText = "HEXTRA, VERSION %@ BY EVNELOR GAMES";
    public static string SettingsFacebookText = "FACEBOOK CONNECT";
    public static string SettingsRestoreText = "RESTORE PURCHASES";

    //FACEBOOK
    public static string FacebookMenuTitle = "Facebook'la Bağlan";
    public static string FacebookMenuText = "Arkadaşlarınla oyna! Arkadaşlarını davet et ve gerçek mücadele başlasın! Kim kazanacak?";
    public static string FacebookPermissionText = "İznin olmadan hiçbir şey paylaşmayacağız";
    public static string FacebookConnectText = "BAĞLAN !";
    public static string FacebookMenuConnectedText = "HEXTRA'ya Facebook ile bağlandın.";
    public static string FacebookLogOutText = "ÇIKIŞ YAP";
    
    //GAME
    public static string GameOverPopupTitleText = "Süre yetmedi.";
	/// <summary>
	/// The \n splits the label onto two lines. Most branches keep a two-line form for this label
	/// and the reveal label, but the French retry value is a single word with no break. The same
	/// button can therefore show one or two lines depending on the language.
	/// </summary>
	public static string GameOverPopupRetryText = "TRY\nAGAIN";
	public static string GameOverPopupRevealText = "REVEAL\nBOARD";
	public static string GameOverSolutionLabelText = "HIDDEN WORDS";
    public static string GameOverContinueText = "CONTINUE";
    public static string GameMissionLetterLabel = "HARFLİ";
    /// <summary>
    /// %@ is the slot in the level caption. English-style values put it after the word. The
    /// Azerbaijani branch puts it first with a hyphenated suffix, and the Hungarian branch puts it
    /// first followed by a period. The token is not always separated from nearby text by a space,
    /// so it has to be replaced exactly, not split on whitespace.
    /// </summary>
    public static string GameLevelText = "LEVEL %@";
	public static string GameLevelClearedText = "LEVEL\nCLEARED";
	public static string GameTutorialTimeText = "Time";
	public static string GameTutorialMissionText = "Tasks";
	/// <summary>
	/// The tutorial sentence is assigned again in every branch, like the two short tutorial labels
	/// above it. Changing the tutorial wording for one language means editing only that branch's
	/// copy.
	/// </summary>
	public static string GameTutorialMainText = "Find the hidden words on the board without lifting your finger and complete tasks.";

	//LEVELS
	public static string LevelsScreenLevelText = "LEVEL %@";
	/// <summary>
	/// The sign sits directly before %@ in every language, as "+%@" here and "-%@" in the refill
	/// text below. Most values break onto a second line with \n. The Croatian and Finnish values
	/// have no break, so they render on a single line.
	/// </summary>
	public static string LevelsScreenBonusTimeText = "+%@ SECONDS\nGAME TIME";
	public static string LevelsScreenBonusRefillText = "-%@ REDUCED\nREFILL TIME";
	public static string LevelsTutorialMenuText = "Menu";
	public static string LevelsTutorialContinueText = "Continue";
	public static string LevelsTutorialMainText = "Congrats! Now you're on LEVEL 2\nOrange Boxes with QMarks're Bonuses.";
    /// <summary>
    /// ChangeLanguage never assigns this field. Its initializer is therefore the text in effect
    /// whatever language is chosen, unlike every other field in this class.
    /// </summary>
    public static string LevelsRankText = ". Sırada";

    //NOTIFICATION POPUP
    public static string NotificationMessage = "All lives restored!";

    //RATE APP POPUP
    public static string RateAppTitle = "RATE APP";
	public static string RateAppDesc = "WIN +10 SECONDS";
	public static string RateAppRateText = "RATE";

	/// <summary>
	/// Maps a language key, one of the keys ChangeLanguage tests, to that language's own name for
	/// display. A C# string switch compares exactly and case-sensitively, so "turkish" or a null
	/// key matches no case and reaches the final return. For example, "Russian" yields the name
	/// written in Cyrillic, "UK" yields "English", and an unknown key such as "German" also yields
	/// "English". The method reads and changes no state, so its result does not depend on whether
	/// ChangeLanguage has run.
	/// </summary>
	public static string GetNativeLanguageNames(string lang)
	{
		switch (lang)
		{
		// Each case returns a literal written in that language's own script, not in the active
		// interface language. These names stay the same when ChangeLanguage switches the other
		// texts, so a player can always find their own language by its native name.
		case "Turkish":
			return "Türkçe";
		case "English":
			return "English";
		case "Bulgarian":
			return "Български";
		case "Croatian":
			return "Hrvatski";
		case "Finnish":
			return "Suomi";
		case "Azerbaijani":
			return "Azərbaycanca";
		
		//NEWS
		case "French":
			return "Français";
		case "Hungarian":
			return "Magyar";
		case "Dutch":
			return "Nederlands";
		case "Russian":
			return "Русский";
		//NEWS

		case "UK":
			return "English";
		}

		// This is the fallback for any key without a case, null included. It means the method
		// never returns null and an unrecognised key is shown under the English name.
		return "English";
	}

    /// <summary>
    /// Returns the flag sprite for a language key by loading it through Resources.Load from a path
    /// under Flags/. Unity's Resources.Load returns null when no asset of that type exists at the
    /// path, so a missing or misnamed sprite reaches the caller as null, exactly like an unknown
    /// key. The asset names are short codes that do not all follow the key's spelling; for example,
    /// Bulgarian loads BU. A new language therefore needs both the asset and a case here.
    /// </summary>
    public static Sprite GetFlag(string lang)
    {
        switch (lang)
        {
            // Every call goes through Resources.Load again; this class keeps no reference to the
            // loaded sprites. A caller that needs the same flag repeatedly can hold on to the
            // returned object itself.
            case "Turkish":
                return Resources.Load<Sprite>("Flags/TR");
            // English and UK load different assets, EN and UK, even though GetNativeLanguageNames
            // gives both the same display name.
            case "English":
                return Resources.Load<Sprite>("Flags/EN");
            case "Bulgarian":
                return Resources.Load<Sprite>("Flags/BU");
            case "Finnish":
                return Resources.Load<Sprite>("Flags/FI");
            case "Croatian":
                return Resources.Load<Sprite>("Flags/HR");
            case "Azerbaijani":
                return Resources.Load<Sprite>("Flags/AZ");

            //NEWS
            case "French":
                return Resources.Load<Sprite>("Flags/FR");
            case "Hungarian":
                return Resources.Load<Sprite>("Flags/HU");
            case "Dutch":
                return Resources.Load<Sprite>("Flags/NL");
            case "Russian":
                return Resources.Load<Sprite>("Flags/RU");
            //NEWS

            case "UK":
                return Resources.Load<Sprite>("Flags/UK");
        }

        // An unknown or null key yields null here rather than the English flag, so the two lookups
        // fall back differently. For example, GetNativeLanguageNames("German") returns "English",
        // while GetFlag("German") returns null.
        return null;
    }

    /// <summary>
    /// Reads the stored language key once and rewrites every text field it handles from the
    /// matching branch. The chain compares with ==, which is an ordinal, case-sensitive string
    /// test; the first equal key wins and anything else drops to the final branch. The fields
    /// change only when this method runs, so it has to be called after a new preference is stored
    /// for the switch to show. Strings read from the fields before the call keep their old wording,
    /// because each field is given a new string instead of having the old one altered.
    /// </summary>
    public static void ChangeLanguage()
	{
		// The key is read once into a local, so every comparison below tests the same value. This
		// holds even though the final branch writes a new preference before it finishes.
		string langPref = PlayerPrefsManager.GetLanguage();

		// Each branch assigns the same fields, grouped like the initializers. A field added above
		// needs a line in every branch, the fallback included. Otherwise, after a switch away from
		// a language that set it, that field keeps the earlier language's text.
		if(langPref == "Turkish")
		{
			MenuStartLabel = "Başla";
			MenuShopLabel = "Ekstralar";
			MenuSettingsLabel = "Ayarlar";
			MenuLevelsLabel = "Bölümler";
			MenuLifeRefillText = "%H:%M:%S";
			
			ShopTitleText = "Ekstralar";
			ShopItemRemoveAdsNameText = "REKLAMSIZ OYUN";
			ShopItemRemoveAdsDescriptionText = "OYUN ALANINDA YER AÇ";


            ShopItemFreeLifeNameText = "1 CAN";
            ShopItemFreeLifeDescriptionText = "ÜCRETSİZ CAN İÇİN VİDEOYU İZLE";
            ShopItemFillOneLifeDescriptionText = "BİR CANINI DOLDUR";
            ShopItemFreeLifePriceText = "ÜCRETSİZ!";

            ShopItemFillLivesNameText = "CANLARI YENİLE";
            ShopItemFillLivesDescriptionText = "KULLANILMIŞ TÜM CANLARI DOLDURUR";

            ShopItemMegaBundleNameText = "MEGA PAKET";
            ShopItemMegaBundleDescriptionText = "SONSUZ CAN VE REKLAMSIZ OYUN";

            ShopItemPermLifeNameText = "1 KALICI CAN";
            ShopItemPermLifeDescriptionText = "HER YENİLEME İÇİN FAZLADAN 1 CAN";

            ShopItemWatchAdAndContinueNameText = "REKLAM İZLE VE DEVAM ET";
            ShopItemWatchAdAndContinueDescriptionText = "OYUNA KALDIĞIN YERDEN DEVAM ET";
            ShopItemWatchAdAndContinuePriceText = "ÜCRETSİZ!";

            ShopItemDiscountText = "%%@ İNDİRİM";
            
            SettingsTitleText = "Ayarlar";
			SettingsLanguageLabelText = "DİLLER";
			SettingsSoundsOnText = "SESLER AÇIK";
			SettingsSoundsOffText = "SESLER KAPALI";
            SettingsRateText = "RATE APP WIN +10 SECONDS";
            SettingsContactUsText = "BİZE ULAŞIN";
            SettingsVersionText = "HEXTRA, VERSİYON %@ EVNELOR GAMES";
            SettingsFacebookText = "FACEBOOK İLE BAĞLAN";
            SettingsRestoreText = "SATIN ALINANLARI GERİ YÜKLE";

            FacebookMenuTitle = "FACEBOOK İLE BAĞLAN";
            FacebookMenuText = "ARKADAŞLARINLA OYNA! GERÇEK MÜCADELE BAŞLASIN!";
            FacebookPermissionText = "İZNİN OLMADAN HİÇBİR ŞEY PAYLAŞMAYACAĞIZ";
            FacebookConnectText = "BAĞLAN !";
            FacebookMenuConnectedText = "HEXTRA'YA FACEBOOK İLE BAĞLANDIN";
            FacebookLogOutText = "ÇIKIŞ YAP";

            GameOverPopupTitleText = "Süre yetmedi.";
			GameOverPopupRetryText = "YENİDEN\nDENE";
			GameOverPopupRevealText = "KELİMELERİ\nGÖSTER";
			GameOverSolutionLabelText = "BAZI BULAMADIĞINIZ KELİMELER";
            GameOverContinueText = "DEVAM ET";
            GameMissionLetterLabel = "HARFLİ";
            GameLevelText = "BÖLÜM %@";
			GameLevelClearedText = "BÖLÜM\nTAMAMLANDI";
			GameTutorialTimeText = "Süre";
			GameTutorialMissionText = "Görevler";
			GameTutorialMainText = "Parmağını kaldırmadan, oyun tahtası içerisine gizlenmiş kelimeleri bul ve görevleri tamamla.";

			LevelsScreenLevelText = "BÖLÜM %@";
			LevelsScreenBonusTimeText = "+%@ SANİYE\nOYUN ZAMANI";
			LevelsScreenBonusRefillText = "-%@ SANİYE\nCAN YENİLENME ZAMANI";
			LevelsTutorialMenuText = "Menü";
			LevelsTutorialContinueText = "Devam";
			LevelsTutorialMainText = "Tebrikler 2. Bölüme Geçtin!\nSoru İşaretli Turuncu Kutular Bonusların.";

            //NOTIFICATION POPUP
            NotificationMessage = "Tüm canlar yenilendi!";

            //RATE APP POPUP
            RateAppTitle = "RATE APP";
			RateAppDesc = "WIN +10 SECONDS";
			RateAppRateText = "RATE";
		}
		else if(langPref == "Bulgarian")
		{
			MenuStartLabel = "Начало";
			MenuShopLabel = "Пазарувайте";
			MenuSettingsLabel = "Настройки";
			MenuLevelsLabel = "Нива";
			MenuLifeRefillText = "%H:%M:%S";
			
			ShopTitleText = "Пазарувайте";
			ShopItemRemoveAdsNameText = "ПРЕМАХНЕТЕ РЕКЛАМИТЕ";
			ShopItemRemoveAdsDescriptionText = "ОСВОБОДЕТЕ МАЛКО МЯСТО";

			
			ShopItemFreeLifeNameText = "1 ЖИВОТ";
			ShopItemFreeLifeDescriptionText = "ГЛЕДАЙТЕ ВИДЕОТО ЗА БЕЗПЛАТЕН ЖИВОТ";
			ShopItemFillOneLifeDescriptionText = "ПОПЪЛВА ЕДИН ЖИВОТ";
			ShopItemFreeLifePriceText = "БЕЗПЛАТНО!!";
			
			ShopItemFillLivesNameText = "ВЪЗСТАНОВЕТЕ ВСИЧКИ ЖИВОТИ";
			ShopItemFillLivesDescriptionText = "ВЪЗСТАНОВЯВА ВСИЧКИ ЗАГУБЕНИ ЖИВОТИ";
			
			ShopItemMegaBundleNameText = "МЕГА ПАКЕТ";
			ShopItemMegaBundleDescriptionText = "НЕОГРАНИЧЕН ЖИВОТ И БЕЗ РЕКЛАМИ";
			
			ShopItemPermLifeNameText = "+1 ПОСТОЯНЕН ЖИВОТ";
			ShopItemPermLifeDescriptionText = "УВЕЛИЧАВА ПОСТОЯННИЯ ЖИВОТ С 1";
			
			ShopItemWatchAdAndContinueNameText = "ИЗГЛЕДАЙТЕ РЕКЛАМАТА И ПРОДЪЛЖЕТЕ";
			ShopItemWatchAdAndContinueDescriptionText = "ИЗГЛЕДАЙТЕ РЕКЛАМАТА, ЗА ДА ПРОДЪЛЖИТЕ ИГРАТА";
			ShopItemWatchAdAndContinuePriceText = "БЕЗПЛАТНО!";

            ShopItemDiscountText = "%%@ ОТСТЪПКА";

            SettingsTitleText = "Настройки";
			SettingsLanguageLabelText = "ЕЗИЦИ";
			SettingsSoundsOnText = "ВКЛЮЧЕН ЗВУК";
			SettingsSoundsOffText = "ИЗКЛЮЧЕН ЗВУК";
            SettingsRateText = "ОЦЕНЕТЕ ПРИЛОЖЕНИЕТО И СПЕЧЕЛЕТЕ +10 СЕКУНДИ";
            SettingsContactUsText = "КОНТАКТИ";
            SettingsVersionText = "HEXTRA, ВЕРСИЯ %@ НА EVNELOR GAMES";
            SettingsFacebookText = "ВРЪЗКА С FACEBOOK";
            SettingsRestoreText = "ВЪЗСТАНОВЯВАНЕ НА ПОКУПКИТЕ";

            FacebookMenuTitle = "Свържете се с Facebook";
            FacebookMenuText = "Играйте с Вашите приятели! Нека истинското състезание започне! Кой ще победи?";
            FacebookPermissionText = "Няма да публикуваме нищо без Вашето разрешение!";
            FacebookConnectText = "СВЪРЗВАНЕ";
            FacebookMenuConnectedText = "Вече сте свързани с HEXTRA чрез Facebook.";
            FacebookLogOutText = "ИЗХОД";

            GameOverPopupTitleText = "ВРЕМЕТО ИЗТЕЧЕ";
			GameOverPopupRetryText = "ОПИТАЙТЕ\nОТНОВО";
			GameOverPopupRevealText = "ОТКРИЙТЕ\nДУМИТЕ";
			GameOverSolutionLabelText = "ДУМИ,КОИТО НЕ БИХТЕ МОГЛИ ДА ОТКРИЕТЕ";
            GameOverContinueText = "ПРОДЪЛЖЕТЕ";
            GameMissionLetterLabel = "БУКВИ";
            GameLevelText = "НИВО %@";
			GameLevelClearedText = "НИВОТО\nПОКРИТО";
			GameTutorialTimeText = "Време";
			GameTutorialMissionText = "Задачи";
			GameTutorialMainText = "Открийте скритите думи на дъската, без да вдигате пръст и попълнете задачата.";
			
			
			LevelsScreenLevelText = "НИВО %@";
			LevelsScreenBonusTimeText = "+%@ СЕКУНДИ\nВРЕМЕ ЗА ИГРА";
			LevelsScreenBonusRefillText = "-%@ СЕКУНДИ\nВРЕМЕ ЗА ВЪЗСТАНОВЯВАНЕ";
			LevelsTutorialMenuText = "Меню";
			LevelsTutorialContinueText = "Продължете";
			LevelsTutorialMainText = "Поздравления! Сега сте в НИВО 2\nОранжевите кутии с въпроси са бонуси.";

            //NOTIFICATION POPUP
            NotificationMessage = "Всички животи са възстановени";

            //RATE APP POPUP
            RateAppTitle = "ОЦЕНЕТЕ ПРИЛОЖЕНИЕТО";
			RateAppDesc = "СПЕЧЕЛЕТЕ +10 СЕКУНДИ";
			RateAppRateText = "ОЦЕНЕТЕ";
		}
		else if(langPref == "Croatian")
		{
			MenuStartLabel = "Započni";
			MenuShopLabel = "Kupi";
			MenuSettingsLabel = "Postavke";
			MenuLevelsLabel = "Razine";
			MenuLifeRefillText = "%H:%M:%S";
			
			ShopTitleText = "Kupi";
			ShopItemRemoveAdsNameText = "UKLONI OGLASE";
			ShopItemRemoveAdsDescriptionText = "OSLOBODI PROSTOR";

			
			ShopItemFreeLifeNameText = "1 ŽIVOT";
			ShopItemFreeLifeDescriptionText = "POGLEDAJ VIDEO ZA JEDAN BESPLATAN ŽIVOT";
			ShopItemFillOneLifeDescriptionText = "OBNAVLJA JEDAN ŽIVOT";
			ShopItemFreeLifePriceText = "BESPLATNO!";
			
			ShopItemFillLivesNameText = "OBNOVI SVE ŽIVOTE";
			ShopItemFillLivesDescriptionText = "PONOVO OBNAVLJA SVE POTROŠENE ŽIVOTE";
			
			ShopItemMegaBundleNameText = "MEGA PAKET";
			ShopItemMegaBundleDescriptionText = "BESKONAČAN ŽIVOT, BEZ OGLASA";
			
			ShopItemPermLifeNameText = "+1 VJEČNI ŽIVOT";
			ShopItemPermLifeDescriptionText = "POVEĆAVA VJEČNI ŽIVOT ZA 1";
			
			ShopItemWatchAdAndContinueNameText = "POGLEDAJ OGLAS I NASTAVI";
			ShopItemWatchAdAndContinueDescriptionText = "POGLEDAJ OGLAS ZA NASTAVAK IGRE";
			ShopItemWatchAdAndContinuePriceText = "BESPLATNO!";

            ShopItemDiscountText = "%%@ POPUSTA";

            SettingsTitleText = "Postavke";
			SettingsLanguageLabelText = "JEZICI";
			SettingsSoundsOnText = "UPALI ZVUK";
			SettingsSoundsOffText = "UGASI ZVUK";
            SettingsRateText = "OCIJENI APLIKACIJU I OSVOJI +10 SEKUNDI";
            SettingsContactUsText = "KONTAKTIRAJ NAS";
            SettingsVersionText = "HEXTRA, VERZIJA %@ EVNELOR IGRE";
            SettingsFacebookText = "POVEZIVANJE S FACEBOOKOM";
            SettingsRestoreText = "OBNOVI KUPOVINE";

            FacebookMenuTitle = "Poveži se na Facebook";
            FacebookMenuText = "Igraj sa svojim prijateljima! Nek' natjecanje uistinu započne! Tko će pobijediti?";
            FacebookPermissionText = "Nećemo ništa objavljivati bez tvog dopuštenja!";
            FacebookConnectText = "POVEŽI SE";
            FacebookMenuConnectedText = "Već ste povezani s HEXTRA igrom na Facebooku.";
            FacebookLogOutText = "ODJAVI SE";

            GameOverPopupTitleText = "VRIJEME ISTEKLO";
			GameOverPopupRetryText = "POKUŠAJ\nPONOVO";
			GameOverPopupRevealText = "OTKRIJ\nRIJEČI";
			GameOverSolutionLabelText = "NEKE RIJEČI KOJE NISU PRONAĐENE";
            GameOverContinueText = "NASTAVI";
            GameMissionLetterLabel = "SLOVA";
            GameLevelText = "RAZINA %@";
			GameLevelClearedText = "RAZINA\nRIJEŠENA";
			GameTutorialTimeText = "Vrijeme";
			GameTutorialMissionText = "Zadatci";
			GameTutorialMainText = "Pronađi skrivene riječi na ploči bez dizanja prsta s ekrana i riješi zadatke.";
			
			
			LevelsScreenLevelText = "RAZINA %@";
			// This value has no \n, so it stays on one line, unlike the two-line default. The
			// refill text below is written the same way.
			LevelsScreenBonusTimeText = "+%@ SEKUNDI VREMENA ZA IGRU";
			LevelsScreenBonusRefillText = "-%@ SEKUNDI VREMENA ZA OBNOVU";
			LevelsTutorialMenuText = "Izbornik";
			LevelsTutorialContinueText = "Nastavi";
			LevelsTutorialMainText = "Čestitamo! Sad si na RAZINI 2\nNarančasta polja s upitnicima su bonusi.";

            //NOTIFICATION POPUP
            NotificationMessage = "Svi životi obnovljeni";

            //RATE APP POPUP
            RateAppTitle = "OCIJENI APLIKACIJU";
			RateAppDesc = "OSVOJI +10 SEKUNDI";
			RateAppRateText = "OCIJENI";
		}
		else if(langPref == "Finnish")
		{
			MenuStartLabel = "Aloita";
			MenuShopLabel = "Kauppa";
			MenuSettingsLabel = "Asetukset";
			MenuLevelsLabel = "Tasot";
			MenuLifeRefillText = "%H:%M:%S";

			ShopTitleText = "Kauppa";
			ShopItemRemoveAdsNameText = "POISTA MAINOKSET";
			ShopItemRemoveAdsDescriptionText = "AVAA LISÄÄ TILAA";

			
			ShopItemFreeLifeNameText = "1 ELÄMÄ";
			ShopItemFreeLifeDescriptionText = "KATSO VIDEO SAADAKSESI ILMAISEN ELÄMÄN";
			ShopItemFillOneLifeDescriptionText = "TÄYTTÄÄ YHDEN ELÄMÄN";
			ShopItemFreeLifePriceText = "ILMAINEN!";
			
			ShopItemFillLivesNameText = "TÄYTTÄÄ KAIKKI ELÄMÄT";
			ShopItemFillLivesDescriptionText = "UUDELLEEN TÄYTTÄÄ KÄYTETYT ELÄMÄT";
			
			ShopItemMegaBundleNameText = "JÄTTIPAKETTI";
			ShopItemMegaBundleDescriptionText = "LOPPUMATON ELÄMÄ & EI MAINOKSIA";
			
			ShopItemPermLifeNameText = "+1 PYSYVÄ ELÄMÄ";
			ShopItemPermLifeDescriptionText = "YHDEN PYSYVÄN ELÄMÄN LISÄÄMINEN";
			
			ShopItemWatchAdAndContinueNameText = "KATSO MAINOS & JATKA";
			ShopItemWatchAdAndContinueDescriptionText = "KATSO MAINOS JATKAAKSESI";
			ShopItemWatchAdAndContinuePriceText = "ILMAINEN!";

            ShopItemDiscountText = "%%@ ALENNUS";

            SettingsTitleText = "Asetukset";
			SettingsLanguageLabelText = "KIELET";
			SettingsSoundsOnText = "ÄÄNET PÄÄLLE";
			SettingsSoundsOffText = "ÄÄNET POIS";
            SettingsRateText = "ARVOSTELE SOVELLUS JA VOITA 10 SEKUNTIA";
            SettingsContactUsText = "OTA YHTEYTTÄ";
            // Here %@ ends the sentence rather than following the word for version as in the
            // default. A value that fills the slot still lands in the right place only if the
            // token is replaced where it stands.
            SettingsVersionText = "HEXTRA, EVNELOR GAMES VERSIO %@";
            SettingsFacebookText = "FACEBOOK YHTEYS";
            SettingsRestoreText = "PALAUTA OSTOKSET";

            FacebookMenuTitle = "Yhdistä Facebookiin";
            FacebookMenuText = "Pelaa ystäviesi kanssa! Aloita kilpailu! Kuka voittaa?";
            FacebookPermissionText = "Emme julkaise mitään ilman lupaasi!";
            FacebookConnectText = "YHDISTÄ";
            FacebookMenuConnectedText = "Olet jo yhdistänyt hextran Facebookiin.";
            FacebookLogOutText = "KIRJAUDU ULOS";

            GameOverPopupTitleText = "AIKA TÄYNNÄ";
			GameOverPopupRetryText = "YRITÄ\nUUDELLEEN";
			GameOverPopupRevealText = "NÄYTÄ\nSANAT";
			GameOverSolutionLabelText = "JOITAIN SANOJA, JOITA ET LÖYTÄNYT";
            GameOverContinueText = "JATKA";
            GameMissionLetterLabel = "KIRJAIMET";
            GameLevelText = "TASO %@";
			GameLevelClearedText = "TASO\nLÄPÄISTY";
			GameTutorialTimeText = "Aika";
			GameTutorialMissionText = "Tehtävät";
			GameTutorialMainText = "Löydä piilotetut sanat laudalta nostamatta sormeasi ja täytä tehtävät";
			
			
			LevelsScreenLevelText = "TASO %@";
			LevelsScreenBonusTimeText = "+%@ SEKUNTIA PELIAIKAA";
			LevelsScreenBonusRefillText = "-%@ SEKUNTIA UUDELLEENTÄYTTÖAIKAA";
			LevelsTutorialMenuText = "Menu";
			LevelsTutorialContinueText = "Jatka";
			LevelsTutorialMainText = "Onnittelut! nyt olet tasolla 2 oranssit laatikot kysymysmerkillä ovat bonuksia.";

            //NOTIFICATION POPUP
            NotificationMessage = "Kaikki elämät palautettu";

            //RATE APP POPUP
            RateAppTitle = "ARVOSTELE SOVELLUS";
			RateAppDesc = "VOITA 10 SEKUNTIA";
			RateAppRateText = "ARVOSTELE";
		}
		else if(langPref == "Azerbaijani")
		{
			MenuStartLabel = "Başla";
			MenuShopLabel = "Mağaza";
			MenuSettingsLabel = "Parametrlər";
			MenuLevelsLabel = "Mərhələlər";
			MenuLifeRefillText = "%H:%M:%S";
			
			ShopTitleText = "Mağaza";
			ShopItemRemoveAdsNameText = "REKLAMLARI SİL";
			ShopItemRemoveAdsDescriptionText = "YERİ BOŞALT";

			
			ShopItemFreeLifeNameText = "1 HƏYAT";
			ShopItemFreeLifeDescriptionText = "1 PULSUZ HƏYAT ÜÇÜN VİDEOYA BAX";
			ShopItemFillOneLifeDescriptionText = "BİR HƏYATI DOLDURUR";
			ShopItemFreeLifePriceText = "PULSUZ!";
			
			ShopItemFillLivesNameText = "BÜTÜN HƏYATLARI DOLDUR";
			ShopItemFillLivesDescriptionText = "XƏRCLƏNMİŞ BÜTÜN HƏYATLARI DOLDURUR";
			
			ShopItemMegaBundleNameText = "MEQA PAKET";
			ShopItemMegaBundleDescriptionText = "SONSUZ HƏYAT & REKLAMSIZ";
			
			ShopItemPermLifeNameText = "+1 SONSUZ HƏYAT";
			ShopItemPermLifeDescriptionText = "SONSUZ HƏYATI 1 ƏDƏD ARTIRIR";
			
			ShopItemWatchAdAndContinueNameText = "REKLAMI İZLƏ & DAVAM ET";
			ShopItemWatchAdAndContinueDescriptionText = "OYUNA DAVAM ETMƏK ÜÇÜN REKLAMI İZLƏ";
			ShopItemWatchAdAndContinuePriceText = "PULSUZ!";

            ShopItemDiscountText = "%%@ ENDİRİM";

            SettingsTitleText = "Parametrlər";
			SettingsLanguageLabelText = "DİLLƏR";
			SettingsSoundsOnText = "SƏS VAR";
			SettingsSoundsOffText = "SƏS YOXDUR";
            SettingsRateText = "TƏTBİQİ QİYMƏTLƏNDİR VƏ +10 SANİYƏ QAZAN";
            SettingsContactUsText = "ƏLAQƏ";
            SettingsVersionText = "EVNELOR GAMES TƏRƏFİNDƏN HEXTRA, %@-Cİ VERSİYA";
            SettingsFacebookText = "FACEBOOK CONNECT";
            SettingsRestoreText = "ALIŞLARI BƏRPA ET";

            FacebookMenuTitle = "Facebook-a qoşul";
            FacebookMenuText = "Dostlarınla oyna! Rəqabətə həqiqətən başla! Görək kim qazanacaq?";
            FacebookPermissionText = "İcazəniz olmadan heç nə paylaşmayacağıq!";
            FacebookConnectText = "CONNECT!";
            FacebookMenuConnectedText = "Siz artıq HEXTRA-ya Facebook vasitəsilə qoşulmusunuz.";
            FacebookLogOutText = "ÇIXIŞ ET";

            GameOverPopupTitleText = "VAXT BİTİB";
			GameOverPopupRetryText = "YENİDƏN\nCƏHD ET";
			GameOverPopupRevealText = "LÖVHƏNİ\nGÖSTƏR";
			GameOverSolutionLabelText = "BƏZİ GİZLİ SÖZLƏR";
            GameOverContinueText = "DAVAM ET";
            GameMissionLetterLabel = "HƏRFLƏR";
            // %@ comes first and is followed directly by "-Cİ", with no space. Whatever replaces
            // the token ends up attached to that suffix.
            GameLevelText = "%@-Cİ MƏRHƏLƏ";
			GameLevelClearedText = "MƏRHƏLƏ\nTAMAMLANDI";
			GameTutorialTimeText = "Zaman";
			GameTutorialMissionText = "Tapşırıqlar";
			GameTutorialMainText = "Barmağını qaldırmadan lövhədəki gizli sözləri tap və tapşırıqları həll et";
			
			
			LevelsScreenLevelText = "%@-Cİ MƏRHƏLƏ";
			LevelsScreenBonusTimeText = "+%@ SANİYƏ\nOYUN VAXTI";
			LevelsScreenBonusRefillText = "-%@ SANİYƏ\nDOLDURMA VAXTI";
			LevelsTutorialMenuText = "Menyu";
			LevelsTutorialContinueText = "Davam et";
			LevelsTutorialMainText = "Təbriklər! Siz artıq 2-ci mərhələdəsiniz. Sual işarəsi olan narıncı qutular Bonuslardır.";

            //NOTIFICATION POPUP
            NotificationMessage = "Bütün həyatlar bərpa edildi!";

            //RATE APP POPUP
            RateAppTitle = "TƏTBİQİ QİYMƏTLƏNDİR";
			RateAppDesc = " +10 SANİYƏ QAZAN";
			RateAppRateText = "QİYMƏTLƏNDİR";
		}



		//NEWS
		else if(langPref == "French")
		{
			MenuStartLabel = "Commencer";
			MenuShopLabel = "Boutique";
			MenuSettingsLabel = "Réglages";
			MenuLevelsLabel = "Niveaux";
			MenuLifeRefillText = "%H:%M:%S";
			
			ShopTitleText = "Boutique";
			ShopItemRemoveAdsNameText = "RETIRER PUBLICITES";
			ShopItemRemoveAdsDescriptionText = "DEBLOQUEZ DES LIEUX";
			
			ShopItemFreeLifeNameText = "1 VIE";
			ShopItemFreeLifeDescriptionText = "REGARDEZ UNE VIDEO CONTRE UNE VIE GRATUITE";
			ShopItemFillOneLifeDescriptionText = "REGAGNEZ UNE VIE";
			ShopItemFreeLifePriceText = "GRATUIT !";
			
			ShopItemFillLivesNameText = "REGAGNEZ TOUTES VOS VIES";
			ShopItemFillLivesDescriptionText = "REGAGNEZ TOUTES LES VIES DEPENSEES ";
			
			ShopItemMegaBundleNameText = "MEGA PACK";
			ShopItemMegaBundleDescriptionText = "VIES INFINIES & PAS DE PUBS";
			
			ShopItemPermLifeNameText = "1 VIE PERMANENTE DE PLUS";
			ShopItemPermLifeDescriptionText = "AUGMENTE LE NOMBRE DE VIES PERMANENTES D'1";
			
			ShopItemWatchAdAndContinueNameText = "REGARDEZ UNE PUBLICITE & CONTINUEZ";
			ShopItemWatchAdAndContinueDescriptionText = "REGARDEZ UNE PUBLICITE POUR CONTINUER A JOUER";
			ShopItemWatchAdAndContinuePriceText = "GRATUIT !";

            ShopItemDiscountText = "%%@ DE REDUCTION";

            SettingsTitleText = "Réglages";
			SettingsLanguageLabelText = "LANGUES";
			SettingsSoundsOnText = "SON ACTIF";
			SettingsSoundsOffText = "SON PASSIF";
            SettingsRateText = "NOTEZ L'APP ET GAGNEZ 10 SECONDES EN +";
            SettingsContactUsText = "CONTACTEZ-NOUS";
            SettingsVersionText = "HEXTRA, VERSION %@ DE EVNELOR GAMES";
            SettingsFacebookText = "CONNEXION FACEBOOK";
            SettingsRestoreText = "RESTAURER LES ACHATS";

            FacebookMenuTitle = "Se Connecter à Facebook";
            FacebookMenuText = "Jouez avec vos amis ! Commencez la compétition pour de vrai ! Qui va gagner ?";
            FacebookPermissionText = "Nous n'effecturons pas de publication sans votre accord !";
            FacebookConnectText = "SE CONNECTER";
            FacebookMenuConnectedText = "Vous avez déjà connecté HEXTRA et Facebook";
            FacebookLogOutText = "SE DECONNECTER";

            GameOverPopupTitleText = "TEMPS ECOULE";
			// This value is a single word with no \n, unlike the two-line retry label in the other
			// branches.
			GameOverPopupRetryText = "REESSAYER";
			GameOverPopupRevealText = "REVELER\nLE PLATEAU";
			GameOverSolutionLabelText = "CERTAINS MOTS SONT CACHES";
            GameOverContinueText = "CONTINUER";
            GameMissionLetterLabel = "LETTRES";
            GameLevelText = "NIVEAU %@";
			GameLevelClearedText = "NIVEAU\nTERMINE";
			GameTutorialTimeText = "Temps";
			GameTutorialMissionText = "Tâches";
			GameTutorialMainText = "Trouvez les mots cachés sur le plateau sans lever le doigt et en terminant les tâches";
			
			
			LevelsScreenLevelText = "NIVEAU %@";
			LevelsScreenBonusTimeText = "+%@ SECONDES\nAJOUTEES AU TEMPS DE JEU";
			LevelsScreenBonusRefillText = "-%@ SECONDES\nDE MOINS POUR TERMINER LE NIVEAU";
			LevelsTutorialMenuText = "Menu";
			LevelsTutorialContinueText = "Continuer";
			LevelsTutorialMainText = "Félicitations ! Vous êtes Maintenant au NIVEAU 2 Les Boites Oranges avec de Points d’Interrogation sont des Bonus.";

            //NOTIFICATION POPUP
            NotificationMessage = "Toutes les vies sont restaurées !";

            //RATE APP POPUP
            RateAppTitle = "NOTEZ L'APP";
			RateAppDesc = "GAGNEZ 10 SECONDES EN +";
			RateAppRateText = "NOTEZ";
		}
		else if(langPref == "Hungarian")
		{
			MenuStartLabel = "Start";
			MenuShopLabel = "Áruház";
			MenuSettingsLabel = "Beállítások";
			MenuLevelsLabel = "Szintek";
			MenuLifeRefillText = "%H:%M:%S";
			
			ShopTitleText = "Áruház";
			ShopItemRemoveAdsNameText = "REKLÁMOK TILTÁSA";
			ShopItemRemoveAdsDescriptionText = "SZABADíTS FEL TÖBB HELYET";
			
			ShopItemFreeLifeNameText = "1 ÉLET";
			ShopItemFreeLifeDescriptionText = "NÉZZ MEG EGY VIDEÓT 1 INGYEN ÉLETÉRT";
			ShopItemFillOneLifeDescriptionText = "EGY ÉLETET ÉR";
			ShopItemFreeLifePriceText = "INGYENES!";
			
			ShopItemFillLivesNameText = "MINDEN ÉLET FELTÖLTÉSE";
			ShopItemFillLivesDescriptionText = "ELVESZTETT ÉLETEK VISSZASZERZÉSE";
			
			ShopItemMegaBundleNameText = "MEGA CSOMAG";
			ShopItemMegaBundleDescriptionText = "ÖRÖK ÉLET & NINCSENEK REKLÁMOK";
			
			ShopItemPermLifeNameText = "+1 ÖRÖK ÉLET";
			ShopItemPermLifeDescriptionText = "EGY ÖRÖK ÉLETTEL TÖBB";
			
			ShopItemWatchAdAndContinueNameText = "NÉZD MEG A REKLÁMOT & FOLYTASD";
			ShopItemWatchAdAndContinueDescriptionText = "A FOLYTATÁSHOZ NÉZD MEG A REKLÁMOT";
			ShopItemWatchAdAndContinuePriceText = "INGYENES!";

            ShopItemDiscountText = "%%@ KEDVEZMÉNY";

            SettingsTitleText = "Beállítások";
			SettingsLanguageLabelText = "NYELVEK";
			SettingsSoundsOnText = "HANG BE";
			SettingsSoundsOffText = "HANG KI";
            SettingsRateText = "ÉRTÉKELD AZ APPOT ÉS NYERJ +10 MÁSODPERCET";
            SettingsContactUsText = "KAPCSOLAT";
            SettingsVersionText = "HEXTRA, %@ VERZIÓ A EVNELOR GAMES JÓVOLTÁBÓL";
            SettingsFacebookText = "KAPCSOLÓDÁS FACEBOOKKAL";
            SettingsRestoreText = "VÁSÁROLT TERMÉKEK VISSZASZERZÉSE";

            FacebookMenuTitle = "Csatlakozás a Facebookhoz";
            FacebookMenuText = "Játssz a barátaiddal! Vegyél részt valódi versenyen! Ki fog nyerni?";
            FacebookPermissionText = "Nem posztolunk semmit az engedélyed nélkül!";
            FacebookConnectText = "CSATLAKOZÁS!";
            FacebookMenuConnectedText = "Már csatlakoztál a HEXTRA-hoz Facebook fiókoddal";
            FacebookLogOutText = "KIJELENTKEZÉS";

            GameOverPopupTitleText = "LETELT AZ IDŐ";
			GameOverPopupRetryText = "ÚJ\nPRÓBÁLKOZÁS";
			GameOverPopupRevealText = "TÁBLA\nFELFEDÉSE";
			GameOverSolutionLabelText = "REJTETT SZAVAK MUTATÁSA";
            GameOverContinueText = "FOLYTAT";
            GameMissionLetterLabel = "BETŰK";
            // %@ leads, followed by a period, as in an ordinal number. The levels-screen caption
            // below uses the same form.
            GameLevelText = "%@. SZINT";
			GameLevelClearedText = "SZINT\nTÖRÖLVE";
			GameTutorialTimeText = "Idő";
			GameTutorialMissionText = "Feladatok";
			GameTutorialMainText = "Találd meg a táblán elrejtett szavakat anélkül, hogy felemelnéd az ujjad és teljesítsd a feladatot.";
			
			
			LevelsScreenLevelText = "%@. SZINT";
			LevelsScreenBonusTimeText = "+%@ MÁSODPERC\nJÁTÉKIDŐ";
			LevelsScreenBonusRefillText = "-%@ MÁSODPERC\nÚJRATÖLTÉSI IDŐ";
			LevelsTutorialMenuText = "Menü";
			LevelsTutorialContinueText = "Folytat";
			LevelsTutorialMainText = "Gratulálunk! A 2. SZINTEN vagy, a kérdőjeles narancssárga dobozok bónuszt érnek";

            //NOTIFICATION POPUP
            NotificationMessage = "Minden élet visszaszerezve!";
            
            //RATE APP POPUP
            RateAppTitle = "ÉRTÉKELT AZ APPOT!";
			RateAppDesc = "NYERJ +10 MÁSODPERCET";
			RateAppRateText = "ÉRTÉKELÉS";
		}
		else if(langPref == "Dutch")
		{
			MenuStartLabel = "Start";
			MenuShopLabel = "Winkel";
			MenuSettingsLabel = "Instellingen";
			MenuLevelsLabel = "Levels";
			MenuLifeRefillText = "%H:%M:%S";
			
			ShopTitleText = "Winkel";
			ShopItemRemoveAdsNameText = "ADS VERWIJDEREN";
			ShopItemRemoveAdsDescriptionText = "RUIMTE VRIJMAKEN";
			
			ShopItemFreeLifeNameText = "1 LEVEN";
			ShopItemFreeLifeDescriptionText = "BEKIJK EEN VIDEO VOOR EEN GRATIS LEVEN";
			ShopItemFillOneLifeDescriptionText = "VULT EEN LEVEN";
			ShopItemFreeLifePriceText = "GRATIS!";
			
			ShopItemFillLivesNameText = "VULT ALLE LEVENS";
			ShopItemFillLivesDescriptionText = "VULT ALLE UITGEGEVEN LEVENS AAN";
			
			ShopItemMegaBundleNameText = "MEGABUNDEL";
			ShopItemMegaBundleDescriptionText = "ONBEPERKTE LEVENS & GEEN ADS";
			
			ShopItemPermLifeNameText = "+1 PERMANENT LEVEN";
			ShopItemPermLifeDescriptionText = "VERHOOGT PERMANENTE LEVENS MET 1";
			
			ShopItemWatchAdAndContinueNameText = "BEKIJK ADVERTENTIE & GA DOOR";
			ShopItemWatchAdAndContinueDescriptionText = "BEKIJK EEN ADVERTENTIE OM DOOR TE GAAN MET SPELEN";
			ShopItemWatchAdAndContinuePriceText = "GRATIS!";

            ShopItemDiscountText = "%%@ KORTING";

            SettingsTitleText = "Instellingen";
			SettingsLanguageLabelText = "TALEN";
			SettingsSoundsOnText = "GELUID AAN";
			SettingsSoundsOffText = "GELUID UIT";
            SettingsRateText = "BEOORDEEL DE APP EN WIN +10 SECONDEN";
            SettingsContactUsText = "CONTACT";
            SettingsVersionText = "HEXTRA, VERSIE %@ DOOR EVNELOR GAMES";
            SettingsFacebookText = "FACEBOOK CONNECT";
            SettingsRestoreText = "AANKOPEN HERSTELLEN";
            
            FacebookMenuTitle = "Verbinden met Facebook";
            FacebookMenuText = "Speel met je vrienden en start een competitie! Wie zal er winnen?";
            FacebookPermissionText = "We posten niets zonder jouw toestemming!";
            FacebookConnectText = "VERBINDEN!";
            FacebookMenuConnectedText = "Je hebt HEXTRA al met Facebook verbonden.";
            FacebookLogOutText = "UITLOGGEN";

            GameOverPopupTitleText = "TIJD IS OP";
			GameOverPopupRetryText = "PROBEER\nOPNIEUW";
			GameOverPopupRevealText = "BORD\nLATEN ZIEN";
			GameOverSolutionLabelText = "EEN PAAR VERBORGEN WOORDEN";
            GameOverContinueText = "DOORGAAN";
            GameMissionLetterLabel = "LETTERS";
            GameLevelText = "LEVEL %@";
			GameLevelClearedText = "LEVEL\nVOLTOOID";
			GameTutorialTimeText = "Tijd";
			GameTutorialMissionText = "Opdrachten";
			GameTutorialMainText = "Vind de verborgen woorden op het bord zonder je vinger op te tillen en voltooi de opdrachten.";
			
			
			LevelsScreenLevelText = "LEVEL %@";
			LevelsScreenBonusTimeText = "+%@ SECONDEN\nSPEELTIJD";
			LevelsScreenBonusRefillText = "-%@ SECONDEN\nSPEELTIJD";
			LevelsTutorialMenuText = "Menu";
			LevelsTutorialContinueText = "Doorgaan";
			LevelsTutorialMainText = "Gefeliciteerd! Je hebt level 2 vrijgespeeld. Oranje vakken met vraagtekens zijn bonussen.";

            //NOTIFICATION POPUP
            NotificationMessage = "Alle levens hersteld!";

            //RATE APP POPUP
            RateAppTitle = "APP BEOORDELEN";
			RateAppDesc = "WIN +10 SECONDEN";
			RateAppRateText = "BEOORDELEN";
		}
		else if(langPref == "Russian")
		{
			MenuStartLabel = "Начать";
			MenuShopLabel = "Магазин";
			MenuSettingsLabel = "Настройки";
			MenuLevelsLabel = "Уровни";
			MenuLifeRefillText = "%H:%M:%S";
			
			ShopTitleText = "Магазин";
			ShopItemRemoveAdsNameText = "УБРАТЬ РЕКЛАМУ";
			ShopItemRemoveAdsDescriptionText = "ОСВОБОДИТЕ НЕМНОГО МЕСТА";
			
			ShopItemFreeLifeNameText = "1 ЖИЗНЬ";
			ShopItemFreeLifeDescriptionText = "ПОСМОТРИТЕ ВИДЕО ДЛЯ ПОЛУЧЕНИЯ БЕСПЛАТНОЙ ЖИЗНИ";
			ShopItemFillOneLifeDescriptionText = "ЗАПОЛНЯЕТ ОДНУ ЖИЗНЬ";
			ShopItemFreeLifePriceText = "БЕСПЛАТНО!";
			
			ShopItemFillLivesNameText = "ЗАПОЛНЯЕТ ВСЕ ЖИЗНИ";
			ShopItemFillLivesDescriptionText = "ПОПОЛНЯЕТ ВСЕ ПОТРАЧЕННЫЕ ЖИЗНИ";
			
			ShopItemMegaBundleNameText = "МЕГАКОМПЛЕКТ";
			ShopItemMegaBundleDescriptionText = "БЕСКОНЕЧНАЯ ЖИЗНЬ И НИКАКОЙ РЕКЛАМЫ";
			
			ShopItemPermLifeNameText = "+1 ПОСТОЯННАЯ ЖИЗНЬ";
			ShopItemPermLifeDescriptionText = "УВЕЛИЧИВАЕТ ПОСТОЯННУЮ ЖИЗНЬ НА 1";
			
			ShopItemWatchAdAndContinueNameText = "ПОСМОТРЕТЬ РЕКЛАМУ И ПРОДОЛЖИТЬ";
			ShopItemWatchAdAndContinueDescriptionText = "ПОСМОТРИТЕ РЕКЛАМУ, ЧТОБЫ ПРОДОЛЖИТЬ ИГРАТЬ";
			ShopItemWatchAdAndContinuePriceText = "БЕСПЛАТНО!";

            ShopItemDiscountText = "%%@ СКИДКА";

            SettingsTitleText = "Настройки";
			SettingsLanguageLabelText = "ЯЗЫК";
			SettingsSoundsOnText = "ЗВУК ВКЛ";
			SettingsSoundsOffText = "ЗВУК ВЫКЛ";
            SettingsRateText = "ОЦЕНИТЕ ПРИЛОЖЕНИЕ И ПОЛУЧИТЕ +10 СЕКУНД";
            SettingsContactUsText = "СВЯЖИТЕСЬ С НАМИ";
            SettingsVersionText = "HEXTRA, ВЕРСИЯ %@ ОТ EVNELOR GAMES";
            SettingsFacebookText = "СВЯЗЬ С FACEBOOK";
            SettingsRestoreText = "ВОССТАНОВИТЬ ПОКУПКИ";

            FacebookMenuTitle = "Подключитесь к Facebook";
            FacebookMenuText = "Играйте с друзьями! Начните настоящее соревнование! Кто победит?";
            FacebookPermissionText = "Мы ничего не будем публиковать без вашего разрешения!";
            FacebookConnectText = "ПОДКЛЮЧИТЬСЯ!";
            FacebookMenuConnectedText = "Вы уже подключили HEXTRA к Facebook.";
            FacebookLogOutText = "ВЫЙТИ";

            GameOverPopupTitleText = "ВРЕМЯ ВЫШЛО";
			GameOverPopupRetryText = "ПОПРОБУЙТЕ\nСНОВА";
			GameOverPopupRevealText = "ПОКАЗАТЬ\nДОСКУ";
			GameOverSolutionLabelText = "НЕКОТОРЫЕ СПРЯТАННЫЕ СЛОВА";
            GameOverContinueText = "ПРОДОЛЖИТЬ";
            GameMissionLetterLabel = "БУКВЫ";
            GameLevelText = "УРОВЕНЬ %@";
			GameLevelClearedText = "УРОВЕНЬ\nПРОЙДЕТ";
			GameTutorialTimeText = "Время";
			GameTutorialMissionText = "Задачи";
			GameTutorialMainText = "Найдите спрятанные слова на доске, не поднимая свой палец, и выполните задачи.";
			
			
			LevelsScreenLevelText = "УРОВЕНЬ %@";
			LevelsScreenBonusTimeText = "+%@ СЕКУНД\nИГРОВОГО ВРЕМЕНИ";
			LevelsScreenBonusRefillText = "-%@ СЕКУНД\nВРЕМЕНИ ВОСПОЛНЕНИЯ";
			LevelsTutorialMenuText = "Меню";
			LevelsTutorialContinueText = "Продолжить";
			LevelsTutorialMainText = "Поздравляем! Вы перешли на УРОВЕНЬ 2. Оранжевые блоки с вопросительными знаками – бонусы.";

            //NOTIFICATION POPUP
            NotificationMessage = "Все жизни восстановлены!";

            //RATE APP POPUP
            RateAppTitle = "ОЦЕНИТЬ ПРИЛОЖЕНИЕ";
			RateAppDesc = "ПОЛУЧИТЕ +10 СЕКУНД";
			RateAppRateText = "ОЦЕНИТЬ";
		}
		//NEWS

		else if(langPref == "UK")
		{
			MenuStartLabel = "Start";
			MenuShopLabel = "Shop";
			MenuSettingsLabel = "Settings";
			MenuLevelsLabel = "Levels";
			MenuLifeRefillText = "%H:%M:%S";
			
			ShopTitleText = "Shop";
			ShopItemRemoveAdsNameText = "REMOVE ADS";
			ShopItemRemoveAdsDescriptionText = "OPEN UP SOME SPACE";
			
			ShopItemFreeLifeNameText = "1 LIFE";
			ShopItemFreeLifeDescriptionText = "WATCH A VIDEO FOR A FREE LIFE";
			ShopItemFillOneLifeDescriptionText = "FILLS ONE LIFE";
			ShopItemFreeLifePriceText = "FREE!";
			
			ShopItemFillLivesNameText = "FILL ALL LIVES";
			ShopItemFillLivesDescriptionText = "REFILLS ALL SPENT LIVES";
			
			ShopItemMegaBundleNameText = "MEGA BUNDLE";
			ShopItemMegaBundleDescriptionText = "INFINITE LIFE & NO ADS";
			
			ShopItemPermLifeNameText = "+1 PERMANENT LIFE";
			ShopItemPermLifeDescriptionText = "INCREASES PERMANENT LIFE BY 1";
			
			ShopItemWatchAdAndContinueNameText = "WATCH AD & CONTINUE";
			ShopItemWatchAdAndContinueDescriptionText = "WATCH AN AD TO CONTINUE PLAYING";
			ShopItemWatchAdAndContinuePriceText = "FREE!";

            ShopItemDiscountText = "%%@ DISCOUNT";

            SettingsTitleText = "Settings";
			SettingsLanguageLabelText = "LANGUAGES";
			SettingsSoundsOnText = "SOUND ON";
			SettingsSoundsOffText = "SOUND OFF";
            SettingsRateText = "RATE APP AND WIN +10 SECONDS";
            SettingsContactUsText = "CONTACT US";
            SettingsVersionText = "HEXTRA, VERSION %@ BY EVNELOR GAMES";
            SettingsFacebookText = "FACEBOOK CONNECT";
            SettingsRestoreText = "RESTORE PURCHASES";

            FacebookMenuTitle = "Connect to Facebook";
            FacebookMenuText = "Play with your friends! Get the competition started for real! Who will win?";
            FacebookPermissionText = "We won’t post anything without your permission!";
            FacebookConnectText = "CONNECT!";
            FacebookMenuConnectedText = "You have already connected to HEXTRA with Facebook.";
            FacebookLogOutText = "LOG OUT";

            GameOverPopupTitleText = "TIME'S UP";
			GameOverPopupRetryText = "TRY\nAGAIN";
			GameOverPopupRevealText = "REVEAL\nBOARD";
			GameOverSolutionLabelText = "SOME HIDDEN WORDS";
            GameOverContinueText = "CONTINUE";
            GameMissionLetterLabel = "LETTERS";
            GameLevelText = "LEVEL %@";
			GameLevelClearedText = "LEVEL\nCLEARED";
			GameTutorialTimeText = "Time";
			GameTutorialMissionText = "Tasks";
			GameTutorialMainText = "Find the hidden words on the board without lifting your finger and complete the tasks.";
			
			
			LevelsScreenLevelText = "LEVEL %@";
			LevelsScreenBonusTimeText = "+%@ SECONDS\nGAME TIME";
			LevelsScreenBonusRefillText = "-%@ SECONDS\nREFILL TIME";
			LevelsTutorialMenuText = "Menu";
			LevelsTutorialContinueText = "Continue";
			LevelsTutorialMainText = "Congrats! Now you're on LEVEL 2\nOrange Boxes with Question Marks are Bonuses.";

            //NOTIFICATION POPUP
            NotificationMessage = "All lives restored!";

            //RATE APP POPUP
            RateAppTitle = "RATE APP";
			RateAppDesc = "WIN +10 SECONDS";
			RateAppRateText = "RATE";
		}
		else
		{
			// This branch is reached for "English" too, since no branch tests that key. It is also
			// reached for null, an empty value or any unrecognised key. The key written back is
			// one that GetNativeLanguageNames and GetFlag both recognise. For example, a stored
			// "German" is replaced with "English" here, and GetFlag called with the new key then
			// loads Flags/EN instead of returning null. Writing before the assignments does no
			// harm, because the branch was already chosen from the local langPref.
			PlayerPrefsManager.SetLanguage("English");

			// From here on, the text matches the UK branch line for line. The two are separate
			// copies, so a change to the English wording has to be made in both places to keep UK
			// and English in step.
			MenuStartLabel = "Start";
			MenuShopLabel = "Shop";
			MenuSettingsLabel = "Settings";
			MenuLevelsLabel = "Levels";
			MenuLifeRefillText = "%H:%M:%S";
			
			ShopTitleText = "Shop";
			ShopItemRemoveAdsNameText = "REMOVE ADS";
			ShopItemRemoveAdsDescriptionText = "OPEN UP SOME SPACE";
			
			ShopItemFreeLifeNameText = "1 LIFE";
			ShopItemFreeLifeDescriptionText = "WATCH A VIDEO FOR A FREE LIFE";
			ShopItemFillOneLifeDescriptionText = "FILLS ONE LIFE";
			ShopItemFreeLifePriceText = "FREE!";
			
			ShopItemFillLivesNameText = "FILL ALL LIVES";
			ShopItemFillLivesDescriptionText = "REFILLS ALL SPENT LIVES";
			
			ShopItemMegaBundleNameText = "MEGA BUNDLE";
			ShopItemMegaBundleDescriptionText = "INFINITE LIFE & NO ADS";
			
			ShopItemPermLifeNameText = "+1 PERMANENT LIFE";
			ShopItemPermLifeDescriptionText = "INCREASES PERMANENT LIFE BY 1";
			
			ShopItemWatchAdAndContinueNameText = "WATCH AD & CONTINUE";
			ShopItemWatchAdAndContinueDescriptionText = "WATCH AN AD TO CONTINUE PLAYING";
			ShopItemWatchAdAndContinuePriceText = "FREE!";

            ShopItemDiscountText = "%%@ DISCOUNT";

            SettingsTitleText = "Settings";
			SettingsLanguageLabelText = "LANGUAGES";
			SettingsSoundsOnText = "SOUND ON";
			SettingsSoundsOffText = "SOUND OFF";
            SettingsRateText = "RATE APP AND WIN +10 SECONDS";
            SettingsContactUsText = "CONTACT US";
            SettingsVersionText = "HEXTRA, VERSION %@ BY EVNELOR GAMES";
            SettingsFacebookText = "FACEBOOK CONNECT";
            SettingsRestoreText = "RESTORE PURCHASES";

            FacebookMenuTitle = "Connect to Facebook";
            FacebookMenuText = "Play with your friends! Get the competition started for real! Who will win?";
            FacebookPermissionText = "We won’t post anything without your permission!";
            FacebookConnectText = "CONNECT!";
            FacebookMenuConnectedText = "You have already connected to HEXTRA with Facebook.";
            FacebookLogOutText = "LOG OUT";

            GameOverPopupTitleText = "TIME'S UP";
			GameOverPopupRetryText = "TRY\nAGAIN";
			GameOverPopupRevealText = "REVEAL\nBOARD";
			GameOverSolutionLabelText = "SOME HIDDEN WORDS";
            GameOverContinueText = "CONTINUE";
            GameMissionLetterLabel = "LETTERS";
            GameLevelText = "LEVEL %@";
			GameLevelClearedText = "LEVEL\nCLEARED";
			GameTutorialTimeText = "Time";
			GameTutorialMissionText = "Tasks";
			GameTutorialMainText = "Find the hidden words on the board without lifting your finger and complete the tasks.";
			
			
			LevelsScreenLevelText = "LEVEL %@";
			LevelsScreenBonusTimeText = "+%@ SECONDS\nGAME TIME";
			LevelsScreenBonusRefillText = "-%@ SECONDS\nREFILL TIME";
			LevelsTutorialMenuText = "Menu";
			LevelsTutorialContinueText = "Continue";
			LevelsTutorialMainText = "Congrats! Now you're on LEVEL 2\nOrange Boxes with Question Marks are Bonuses.";

            //NOTIFICATION POPUP
            NotificationMessage = "All lives restored!";

            //RATE APP POPUP
            RateAppTitle = "RATE APP";
			RateAppDesc = "WIN +10 SECONDS";
			// This is the last assignment of the fallback. Once any branch completes, every field
			// ChangeLanguage touches holds text from a single language. The one exception is
			// LevelsRankText, which keeps its initializer.
			RateAppRateText = "RATE";
		}
	}
}
