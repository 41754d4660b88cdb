/*
 * Drives the Menu scene through the Scene helpers, and the constructor opens it fresh for every
 * test. The tests cover first-run texts, language switching as it reaches the menu, settings and
 * shop items, and the sound toggle. They also cover the refill countdown and catch-up, the test
 * panel that sets level, life and game time, and language-name fallbacks. All tests but
 * LanguageRules end by asserting that the host logged no exception.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// The slot number fills {0}; the path leads to the name text of the shop item instantiated in
	/// that slot.
	/// </summary>
	const string Item = "Canvas/ShopPanel/Slot{0}/ShopItem(Clone)/ItemNameText";

	public MenuTests() { Scene.Open(); }

	[Fact]
	public void FirstRunOpensInEnglishWithFiveLivesAtLevelOne()
	{
		// The four main buttons are read in order and compared against their English labels.
		Assert.Equal(new[] { "START", "LEVELS", "SHOP", "SETTINGS" },
			new[] { "StartButton", "LevelsButton", "ShopButton", "SettingsButton" }.Select(b => Scene.Text("Canvas/" + b + "/Text")));
		Assert.Equal("1", Scene.Text("Canvas/LevelText"));
		Assert.Equal("5", Scene.Text("Canvas/LifeButton/LifeText"));
		Assert.Equal("ENGLISH", Scene.Text("Canvas/SettingsPanel/LanguageButton/Text"));
		// The countdown holder stays hidden at full lives.
		Assert.False(Scene.Active("Canvas/LifeButton/RefillHolder"));
		Assert.True(Scene.Active("Canvas/Banner"));
		Assert.Equal("StartButtonWiggle", Scene.Find("Canvas/StartButton").GetComponent<Animator>().state);
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Fact]
	public void ChoosingALanguageChangesMenuLanguageNameAndShopItems()
	{
		// Settings, then the language button, opens the language panel; Turkish is chosen and OK
		// confirms it.
		Scene.Tap("Canvas/SettingsButton");
		Scene.Tap("Canvas/SettingsPanel/LanguageButton");
		Scene.Tap("Canvas/LanguagePanel/Turkish");
		Scene.Tap("Canvas/LanguagePanel/OKButton");
		Assert.Equal("BAŞLA", Scene.Text("Canvas/StartButton/Text"));
		Assert.Equal("AYARLAR", Scene.Text("Canvas/SettingsPanel/TitleText"));
		Assert.Equal("TÜRKÇE", Scene.Text("Canvas/SettingsPanel/LanguageButton/Text"));
		// The instantiated shop items are relabelled as well, not only the menu texts.
		Assert.Equal("1 CAN", Scene.Text(string.Format(Item, 1)));
		Assert.Equal("MEGA PAKET", Scene.Text(string.Format(Item, 4)));
		Assert.Equal("TR", Scene.Find("Canvas/SettingsPanel/LanguageButton/Flag").GetComponent<UnityEngine.UI.Image>().sprite.name);
		// The second switch taps English without the OK button and still expects English texts.
		Scene.Tap("Canvas/SettingsPanel/LanguageButton");
		Scene.Tap("Canvas/LanguagePanel/English");
		Assert.Equal("START", Scene.Text("Canvas/StartButton/Text"));
		Assert.Equal("1 LIFE", Scene.Text(string.Format(Item, 1)));
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Fact]
	public void SoundButtonTurnsSoundOffAndOn()
	{
		Scene.Tap("Canvas/SettingsButton");
		Scene.Tap("Canvas/SettingsPanel/SoundButton");
		Assert.Equal("SOUND OFF", Scene.Text("Canvas/SettingsPanel/SoundButton/Text"));
		Assert.True(Scene.Active("Canvas/SettingsPanel/SoundButton/OffIcon"));
		// Output is cleared here so the check below sees only the taps made while sound is off.
		UnityHost.Output.Clear();
		Scene.Tap("Canvas/SettingsPanel/BackButton");
		Scene.Tap("Canvas/ShopButton");
		Assert.DoesNotContain(UnityHost.Output, l => l.StartsWith("[sound]"));
		Scene.Tap("Canvas/ShopPanel/BackButton");
		Scene.Tap("Canvas/SettingsButton");
		Scene.Tap("Canvas/SettingsPanel/SoundButton");
		Assert.Equal("SOUND ON", Scene.Text("Canvas/SettingsPanel/SoundButton/Text"));
		// Once sound is back on, the tap on the sound button itself plays the click.
		Assert.Contains("[sound] Click", UnityHost.Output);
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Fact]
	public void LostLifeShowsCountdownAndComesBackAfterTheRefillPeriod()
	{
		// The life is lost before the period is shortened to 60 s, and the Menu is then reloaded
		// so it reads this state.
		PlayerPrefsManager.LoseLife(1);
		PlayerPrefsManager.SetRefillSeconds(60);
		Scene.Load("Menu");
		Assert.Equal("4", Scene.Text("Canvas/LifeButton/LifeText"));
		Assert.True(Scene.Active("Canvas/LifeButton/RefillHolder"));
		// With a 60 s period the remaining time is at most 00:01:00, so only 00:00:ss or 00:01:ss
		// can appear.
		Assert.Matches("^00:0[01]:[0-5][0-9]$", Scene.Text("Canvas/LifeButton/RefillHolder/RefillTimeText"));
		// Backdating the clock by 61 s passes one full 60 s period, so the next frames return the
		// fifth life and hide the holder.
		PlayerPrefsManager.SetRefillTime(DateTime.Now.AddSeconds(-61).ToString(CultureInfo.InvariantCulture));
		Scene.Step(2);
		Assert.Equal("5", Scene.Text("Canvas/LifeButton/LifeText"));
		Assert.False(Scene.Active("Canvas/LifeButton/RefillHolder"));
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Fact]
	public void TestMenuSetsLevelLifeAndGameTime()
	{
		Scene.Tap("Canvas/TestButton");
		Scene.Type("Canvas/TestPanel/Level", "7");
		Scene.Type("Canvas/TestPanel/Life", "2");
		Scene.Type("Canvas/TestPanel/Time", "90");
		Scene.Tap("Canvas/TestPanel/OKButton");
		Assert.Equal("Menu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.False(Scene.Active("Canvas/TestPanel"));
		Assert.Equal("7", Scene.Text("Canvas/LevelText"));
		Assert.Equal("2", Scene.Text("Canvas/LifeButton/LifeText"));
		// Three frames are run before the game time is read back.
		Scene.Step(3);
		Assert.Equal(90, PlayerPrefsManager.GetGameTime());
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Fact]
	public void LanguageRules()
	{
		// An unknown or null language falls back to the English name, and an unknown language has
		// no flag.
		Assert.Equal("English", LanguageScript.GetNativeLanguageNames("Klingon"));
		Assert.Equal("English", LanguageScript.GetNativeLanguageNames(null));
		Assert.Null(LanguageScript.GetFlag("Klingon"));
		// A lower-case name with a suffix is stored and read back as "Croatian".
		PlayerPrefsManager.SetLanguage("croatian (latin)");
		Assert.Equal("Croatian", PlayerPrefsManager.GetLanguage());
	}

	[Fact]
	public void RefillAddsOneLifePerIntervalUpToTheMax()
	{
		PlayerPrefsManager.SetRefillSeconds(60);
		PlayerPrefsManager.SetLife(1);
		// 130 s at 60 s per life is two whole intervals, so loading the Menu raises 1 life to 3.
		PlayerPrefsManager.SetRefillTime(DateTime.Now.AddSeconds(-130).ToString(CultureInfo.InvariantCulture));
		Scene.Load("Menu");
		Assert.Equal(3, PlayerPrefsManager.GetLife());
		// 600 s would be worth ten lives, but the count stops at the maximum of 5.
		PlayerPrefsManager.SetRefillTime(DateTime.Now.AddSeconds(-600).ToString(CultureInfo.InvariantCulture));
		Scene.Step(2);
		Assert.Equal(5, PlayerPrefsManager.GetLife());
		Assert.Equal("5", Scene.Text("Canvas/LifeButton/LifeText"));
		Assert.Equal(0, UnityHost.ExceptionCount);
	}
}
