/*
 * Tests the shop in the Menu and Game scenes, including declined and granted store purchases and
 * the free life from a rewarded video. It also tests server login data with purchase reporting and
 * fallback, the end-game shop under infinite life, and the ad rules. The constructor waits until
 * the login to a closed port has failed, so each test starts from the bundled data. Grant hands a
 * fake product straight to the Purchaser, and Until runs frames until an asynchronous HTTP result
 * has landed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using LitJson;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
	/// <summary>The Menu, once its login to a closed port has fallen back to gamedata.json.</summary>
	public ShopTests()
	{
		admob.Admob.Reset();
		Scene.Open();
		// The "Login error" line shows that the closed-port login has failed.
		Until(() => UnityHost.Output.Any(l => l.StartsWith("Login error")));
	}

	/// <summary>
	/// This root object holds the ShopScript, Purchaser and FetchScript components that the tests
	/// call directly.
	/// </summary>
	static GameObject Menu => Scene.Find("MenuController");
	static string Slot(int i, string rest) { return "Canvas/ShopPanel/Slot" + i + "/ShopItem(Clone)/" + rest; }
	static string EndGame(int i) { return "Canvas/PopupHolder/Popup/Slot" + i; }
	static Button Buy(int i) { return Scene.Find(Slot(i, "ItemBuyButton")).GetComponent<Button>(); }
	/// <summary>
	/// The loading panel is detected as an instantiated clone under Canvas.
	/// </summary>
	static bool Loading() { return Scene.Find("Canvas").transform.Find("LoadingPanel(Clone)") != null; }
	static bool Banner() { return admob.Admob.Instance().bannerShown; }
	/// <summary>
	/// The order is life, bonus life, infinite life, no-ads mode, and every expected array below
	/// follows it.
	/// </summary>
	static int[] Owned() { return new[] { PlayerPrefsManager.GetLife(), PlayerPrefsManager.GetBonusLife(), PlayerPrefsManager.GetInfiniteLife(), PlayerPrefsManager.GetNoAdMode() }; }

	static void Grant(string id)
	{
		// Every id gets the same consumable type and a price of 1 USD, so only the id decides what
		// is granted.
		var product = new Product(new ProductDefinition(id, ProductType.Consumable), new ProductMetadata(1m, "USD"));
		Menu.GetComponent<Purchaser>().ProcessPurchase(new PurchaseEventArgs(product));
		Scene.Step();
	}

	/// <summary>Runs frames until an HTTP answer has been applied.</summary>
	static void Until(Func<bool> done)
	{
		// This polls one frame every 5 ms for up to 10 s; the final assert fails the test if the
		// condition never came true.
		for (var end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; Thread.Sleep(5)) Scene.Step();
		Assert.True(done());
	}

	[Fact]
	public void DefaultLayoutFillsFiveMenuSlotsAndTwoEndGameSlots()
	{
		Assert.Equal("FREE!", Scene.Text(Slot(1, "ItemBuyButton/ButtonText")));
		// With shopItems cleared, LanguageChange rebuilds the five slots from the default layout,
		// where slot 1 shows 0.99 instead of the bundled FREE!.
		ShopScript.shopItems = null;
		Menu.GetComponent<ShopScript>().LanguageChange();
		Scene.Step();
		Assert.Equal(new[] { "0.99", "1.99", "4.99", "9.99", "2.99" }, Enumerable.Range(1, 5).Select(i => Scene.Text(Slot(i, "ItemBuyButton/ButtonText"))));
		Assert.Equal("USD", Scene.Text(Slot(1, "ItemBuyButton/CurrencyText")));
		Scene.Load("Game");
		Assert.Equal(new[] { "1 LIFE", "FILL ALL LIVES" }, new[] { 1, 2 }.Select(i => Scene.Text(EndGame(i) + "/ShopItem(Clone)/ItemNameText")));
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Fact]
	public void DeclinedPurchaseKeepsLivesAndRemovesTheLoadingPanel()
	{
		PlayerPrefsManager.SetLife(3);
		Scene.Tap("Canvas/ShopButton");
		// The click is invoked directly rather than tapped, so the loading panel can be seen
		// before the frame that reports the failure.
		Buy(2).onClick.Invoke();
		Assert.True(Loading());
		Scene.Step();
		Assert.False(Loading());
		foreach (var path in new[] { Slot(3, "ItemBuyButton"), Slot(4, "ItemBuyButton"), Slot(5, "ItemBuyButton"), "Canvas/RemoveAdsButton" })
			Scene.Tap(path);
		// Field 3 of each "[store]" line is the product id: slots 2 to 5, then the remove-ads
		// button, whose id matches slot 5.
		Assert.Equal(new[] { "filllives", "permlife2", "megabundle", "removeads", "removeads" },
			UnityHost.Output.Where(l => l.StartsWith("[store]")).Select(l => l.Split(' ')[3]));
		Assert.Equal(5, UnityHost.Output.Count(l => l.StartsWith("OnPurchaseFailed")));
		Assert.False(Loading());
		// All five purchases fail, so the 3 lives stay and nothing else is owned.
		Assert.Equal(new[] { 3, 0, 0, 0 }, Owned());
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Theory]
	[InlineData("fillonelife", 3, "FillOneLife")]
	[InlineData("filllives", 5, "FillLives")]
	[InlineData("permlife2", 3, "PermanentLife")]
	[InlineData("megabundle", 2, "MegaBundle")]
	[InlineData("removeads", 2, "RemoveAds")]
	public void EachProductGrantsItsItemAndShowsThePopUp(string id, int lives, string label)
	{
		bool infinite = id == "megabundle", noAds = infinite || id == "removeads";
		PlayerPrefsManager.SetLife(2);
		Assert.True(Banner());
		Grant(id);
		// From 2 lives: fillonelife gives 3, filllives 5, permlife2 3 plus one bonus life;
		// megabundle and removeads leave 2.
		Assert.Equal(new[] { lives, id == "permlife2" ? 1 : 0, infinite ? 1 : 0, noAds ? 1 : 0 }, Owned());
		Assert.Equal(!noAds, Banner());
		// Under no-ads the banner and the remove-ads button are both hidden.
		Assert.Equal(!noAds, Scene.Active("Canvas/Banner") && Scene.Active("Canvas/RemoveAdsButton"));
		Assert.Equal(infinite, Scene.Active("Canvas/LifeButton/InfiniteLifeSign"));
		Assert.Equal(!infinite, Scene.Active("Canvas/LifeButton/LifeText"));
		Assert.Contains("[analytics] event Shop/Purchase/" + label + "/0", UnityHost.Output);
		Assert.True(Scene.Active("Canvas/ShopItemPopup/PurchaseAnimation"));
		// The award sound needs 1.6 s of engine time; after the fade panel is tapped, 0.6 s more
		// removes the animation.
		UnityHost.Run(1.6f);
		Assert.Contains("[sound] WinAward", UnityHost.Output);
		Scene.Tap("Canvas/ShopItemPopup/FadePanel");
		UnityHost.Run(0.6f);
		Assert.Null(Scene.Find("Canvas/ShopItemPopup").transform.Find("PurchaseAnimation"));
		Assert.False(Scene.Active("Canvas/ShopItemPopup/FadePanel"));
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Fact]
	public void UnknownProductGrantsNothing()
	{
		PlayerPrefsManager.SetLife(2);
		Grant("gold");
		Assert.Equal(new[] { 2, 0, 0, 0 }, Owned());
		// An unknown id also opens no purchase pop-up.
		Assert.Null(Scene.Find("Canvas/ShopItemPopup").transform.Find("PurchaseAnimation"));
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Fact]
	public void FreeLifeArrivesWithTheAdsRewardAndNotPastTheMaximum()
	{
		PlayerPrefsManager.SetLife(4);
		Scene.Tap("Canvas/ShopButton");
		Buy(1).onClick.Invoke();
		Assert.Contains("[ad] rewarded video shown", UnityHost.Output);
		Assert.Equal(4, PlayerPrefsManager.GetLife());
		Scene.Step();
		// The life comes with the ad reward a frame after the click, not at the click.
		Assert.Equal(5, PlayerPrefsManager.GetLife());
		Assert.Equal("5", Scene.Text("Canvas/LifeButton/LifeText"));
		Assert.Contains("[analytics] event Shop/Purchase/FreeLife/0", UnityHost.Output);
		Assert.True(Scene.Active("Canvas/ShopItemPopup/PurchaseAnimation"));
		// At full lives neither the free life nor a refill is offered.
		Buy(1).onClick.Invoke();
		Buy(2).onClick.Invoke();
		Scene.Step(2);
		// Only the earlier video was shown and no store request was made.
		Assert.Single(UnityHost.Output, "[ad] rewarded video shown");
		Assert.DoesNotContain(UnityHost.Output, l => l.StartsWith("[store]"));
		Assert.Equal(5, PlayerPrefsManager.GetLife());
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Fact]
	public void LoginAppliesTheServersDataReportsPurchasesAndFallsBackToTheBundledData()
	{
		// The bundled data is altered so that the server's answer can be told apart from the
		// fallback.
		var data = JsonMapper.ToObject(Resources.Load<TextAsset>("gamedata").text);
		(data["shopItems"][0]["Name"], data["shopItems"][3]["Name"]) = ("megabundle", "freelife");
		(data["bonuses"], data["bonusList"][0]["quantity"], data["bossLevels"][0]["level"]) = ("0010", "20", 15);
		(data["gameTime"], data["refillSeconds"], data["adFrequency"]) = (75, 900, 3);
		string path = Path.GetTempFileName();
		File.WriteAllText(path, data.ToJson());
		using (var server = GameServer.Start(0, path))
		{
			FetchScript.domain = server.Url;
			Menu.GetComponent<FetchScript>().Login();
			// Game time 75 marks that the server's answer has been applied.
			Until(() => PlayerPrefsManager.GetGameTime() == 75);
			Assert.Equal("MEGA BUNDLE", Scene.Text(Slot(1, "ItemNameText")));
			Assert.Equal("FREE!", Scene.Text(Slot(4, "ItemBuyButton/ButtonText")));
			// The boss type is not altered, so it keeps its bundled value.
			Assert.Equal(("0010", "20", 15, "5letter"), (LevelsController.bonuses, Utils.bonusList[0].quantity, GameData.bossLevels[0].level, GameData.bossLevels[0].type));
			Assert.Equal((900, 3), (PlayerPrefsManager.GetRefillSeconds(), PlayerPrefsManager.GetAdFrequency()));
			// The purchase is reported, then the player logs in again.
			data["gameTime"] = 80;
			// The file is rewritten before the purchase, so reaching game time 80 marks the login
			// that follows the report.
			File.WriteAllText(path, data.ToJson());
			Grant("removeads");
			Until(() => PlayerPrefsManager.GetGameTime() == 80);
			// The server recorded the purchase id in upper case.
			Assert.Equal(new[] { "REMOVEADS" }, server.Purchases);
		}
		File.Delete(path);
		// With the server gone and the file deleted, login falls back to the bundled values: game
		// time 60, boss level 10, ad frequency 2 and FREE! in slot 1.
		Menu.GetComponent<FetchScript>().Login();
		Until(() => PlayerPrefsManager.GetGameTime() == 60);
		Assert.Equal((10, 2), (GameData.bossLevels[0].level, PlayerPrefsManager.GetAdFrequency()));
		Assert.Equal("FREE!", Scene.Text(Slot(1, "ItemBuyButton/ButtonText")));
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Fact]
	public void EndGameShopOffersNoLifeRefillsWithInfiniteLife()
	{
		ShopScript.shopItems = new List<ShopItemClass> {
			new ShopItemClass { Name = "fillonelife", EndGamePosition = 1 },
			new ShopItemClass { Name = "megabundle", EndGamePosition = 2 } };
		Scene.Load("Game");
		Assert.Equal("1 LIFE", Scene.Text(EndGame(1) + "/ShopItem(Clone)/ItemNameText"));
		PlayerPrefsManager.SetInfiniteLife(1);
		Scene.Load("Game");
		// Under infinite life the end-game slot for one life stays empty, while the bundle is
		// still offered.
		Assert.Equal(0, Scene.Find(EndGame(1)).transform.childCount);
		Assert.Equal("MEGA BUNDLE", Scene.Text(EndGame(2) + "/ShopItem(Clone)/ItemNameText"));
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Fact]
	public void InterstitialsPastLevelFiveAndNoAdsMeansNoBannerAndNoSecondPurchase()
	{
		Assert.Contains("[analytics] screen Menu", UnityHost.Output);
		// An interstitial is loaded so that readiness depends only on level and no-ads mode.
		admob.Admob.Instance().loadInterstitial();
		PlayerPrefsManager.SetLevel(5);
		Assert.False(AdManager.IsInterstitialReady());
		PlayerPrefsManager.SetLevel(6);
		// Interstitials become ready from level 6, not at 5.
		Assert.True(AdManager.IsInterstitialReady());
		// No-ads mode turns them off even past level 5.
		PlayerPrefsManager.SetNoAdMode(1);
		Assert.False(AdManager.IsInterstitialReady());
		Scene.Load("Menu");
		Assert.False(Banner() || Scene.Active("Canvas/Banner") || Scene.Active("Canvas/RemoveAdsButton"));
		// With no-ads already owned, the button sends no store request and shows no loading panel.
		Menu.GetComponent<ShopScript>().NoAdButtonOnClick();
		Scene.Step();
		Assert.DoesNotContain(UnityHost.Output, l => l.StartsWith("[store]"));
		Assert.False(Loading());
		Assert.Equal(0, UnityHost.ExceptionCount);
	}
}
