/*
 * Exercises the level map scene: a fresh menu is opened before each test, and the map is reached
 * either through the menu's Levels button or by loading it the way a win does. Its state is read
 * from the tile children of the level holder, each named after its Level.lvl; the player tile is
 * the one whose Player child is active. Drags go through Program.Swipe from the middle tile to a
 * neighbour, taps and frames go through the Scene helpers, and a purchase is fed straight to
 * Purchaser.ProcessPurchase.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class LevelsTests
{
	const string Holder = "Canvas/Scroller/LevelHolder";

	/// <summary>
	/// xUnit creates a new instance for every test, so each test starts from Scene.Open.
	/// </summary>
	public LevelsTests() { Scene.Open(); }

	static Transform[] Tiles() { var h = Scene.Find(Holder).transform; return Enumerable.Range(0, h.childCount).Select(h.GetChild).ToArray(); }
	static int[] Levels() { return Tiles().Select(t => t.GetComponent<Level>().lvl).ToArray(); }
	/// <summary>
	/// Single fails unless exactly one tile shows the player.
	/// </summary>
	static Transform PlayerTile() { return Tiles().Single(t => t.Find("Player").gameObject.activeSelf); }
	static Image Badge() { return PlayerTile().Find("Player/BadgeImage").GetComponent<Image>(); }
	static bool Usable(string button) { return Scene.Find("Canvas/" + button).GetComponent<Button>().interactable; }

	static void OpenMap(int level)
	{
		PlayerPrefsManager.SetLevel(level);
		Scene.Tap("Canvas/LevelsButton");
	}

	/// <summary>A level won as GameManager leaves it: the level advanced, Next on, the map loaded.</summary>
	static void Win(int level)
	{
		// The stored level is one past the won level, so Win(5) leaves 6 while the map first shows
		// the player on 5.
		PlayerPrefsManager.SetLevel(level + 1);
		LevelsController.nextButtonActive = 1;
		Scene.Load("levels");
	}

	/// <summary>Drags from one tile to the next one up (+1) or down (-1), then lets the map coast.</summary>
	static void Drag(int direction)
	{
		// Index 17 is the middle of the 35 tiles; the drag goes to its neighbour, and four seconds
		// of frames let the scroll come to rest.
		Assert.Null(Player.Program.Swipe(Holder + "/" + Tiles()[17].name, Holder + "/" + Tiles()[17 + direction].name));
		UnityHost.Run(4);
	}

	[Fact]
	public void OpeningFromTheMenuDropsInTilesWithLevelTextsAndThePlayerThenHomeGoesBack()
	{
		OpenMap(25);
		Assert.Equal("Levels", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		// Tiles start 800 above their places, so tile 34 starts at 34 * 22.5 + 800 = 1565 and
		// drops to 765 within three seconds.
		Assert.Equal(34 * 22.5f + 800, Tiles()[34].localPosition.y, 1);
		UnityHost.Run(3);
		// Level 25 lays out 35 tiles, from 9 to 43, and only multiples of ten show their text.
		Assert.Equal(Enumerable.Range(9, 35), Levels());
		Assert.All(Tiles(), t => Assert.Equal(t.GetSiblingIndex() * 22.5f, t.localPosition.y, 1));
		Assert.Equal(new[] { "LEVEL 10", "LEVEL 20", "LEVEL 30", "LEVEL 40" },
			Tiles().Where(t => t.Find("LevelText").gameObject.activeSelf).Select(t => t.Find("LevelText").GetComponent<Text>().text));
		Assert.Equal(25, PlayerTile().GetComponent<Level>().lvl);
		Assert.Equal("25", Scene.Text(Holder + "/25/Player/LevelFrame/LevelText"));
		Assert.False(Scene.Active(Holder + "/25/Bonus"));
		Assert.True(Scene.Active(Holder + "/17/Tiles/Plain"));
		Assert.True(Scene.Active(Holder + "/34/Bonus") && Scene.Active(Holder + "/34/Tiles/Bonus"));
		Assert.True(Scene.Active(Holder + "/20/Tiles/Boss2") && Scene.Active(Holder + "/20/Glow"));
		Assert.False(Usable("NextButton"));
		Assert.Equal(0, UnityHost.ExceptionCount);
		Scene.Tap("Canvas/HomeButton");
		Assert.Equal("Menu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void DraggingScrollsAndWrapsTilesButStopsAtTheFirstLevel()
	{
		OpenMap(25);
		UnityHost.Run(3);
		Drag(-1);
		int low = Levels()[0];
		// After Drag(-1) the lowest level rises above 9, and the tiles stay consecutive, named by
		// level and ordered by height.
		Assert.True(low > 9);
		Assert.Equal(Enumerable.Range(low, 35), Levels());
		Assert.All(Tiles(), t => Assert.Equal(t.GetComponent<Level>().lvl.ToString(), t.name));
		Assert.Equal(Tiles().Select(t => t.localPosition.y).OrderBy(y => y), Tiles().Select(t => t.localPosition.y));
		Drag(1);
		Drag(1);
		// The two drags back stop at the floor: the map goes no lower than level -1, so it shows
		// -1 to 33.
		Assert.Equal(Enumerable.Range(-1, 35), Levels());
		Assert.All(Tiles(), t => Assert.Equal(t.GetSiblingIndex() * 22.5f, t.localPosition.y, 1));
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Fact]
	public void AfterAWinThePlayerAdvancesOneTileAndNextStartsTheGame()
	{
		Win(5);
		Assert.Equal(5, PlayerTile().GetComponent<Level>().lvl);
		Assert.True(Usable("NextButton"));
		// Over five seconds the player moves from 5 to 6; at level 6 the map still starts at -1.
		UnityHost.Run(5);
		Assert.Equal(6, PlayerTile().GetComponent<Level>().lvl);
		Assert.Equal("6", PlayerTile().Find("Player/LevelFrame/LevelText").GetComponent<Text>().text);
		Assert.Equal(Enumerable.Range(-1, 35), Levels());
		Assert.Equal(0, UnityHost.ExceptionCount);
		Scene.Tap("Canvas/NextButton");
		Assert.Equal("Game", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}

	[Theory]
	[InlineData(3, "+10 SECONDS\nGAME TIME", "time")]
	[InlineData(7, "-60 SECONDS\nREFILL TIME", "refill")]
	public void ReachingABonusLevelShowsItsPopupUntilATapAfterASecondAndAHalf(int level, string text, string icon)
	{
		const string Popup = "Canvas/BonusPopup(Clone)/PurchaseAnimation";
		Win(level - 1);
		// The stored level becomes the bonus level itself, and the popup is awaited for at most
		// 300 frames.
		for (int i = 0; i < 300 && GameObject.Find(Popup) == null; i++) Scene.Step();
		Assert.Equal(text, Scene.Text(Popup + "/RotationHolder/ItemText"));
		Assert.True(Scene.Active(Popup + "/RotationHolder/" + icon));
		// The reward is already stored when the popup shows: 10 extra seconds for the time bonus
		// at level 3, and a 60-second refill cut at level 7.
		Assert.Equal(level == 3 ? 10 : 0, PlayerPrefsManager.GetExtraGameTime());
		Assert.Equal(level == 7 ? 60 : 0, PlayerPrefsManager.GetRefillReduceBonus());
		Assert.False(Usable("NextButton") || Usable("HomeButton"));
		// A tap one second in is ignored, with the shadow still at 0.77 alpha; a tap after 1.6
		// seconds closes the popup and clears the shadow.
		Scene.Tap("Canvas/ShadowIso");
		UnityHost.Run(1);
		Assert.NotNull(GameObject.Find(Popup));
		Assert.Equal(0.77f, Scene.Find("Canvas/ShadowIso").GetComponent<Image>().color.a, 2);
		UnityHost.Run(0.6f);
		Scene.Tap("Canvas/ShadowIso");
		UnityHost.Run(1);
		Assert.Null(GameObject.Find("Canvas/BonusPopup(Clone)"));
		Assert.True(Usable("NextButton") && Usable("HomeButton"));
		Assert.Equal(0f, Scene.Find("Canvas/ShadowIso").GetComponent<Image>().color.a);
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Theory]
	[InlineData(10, 0f, "Badge0")]
	[InlineData(20, 1f, "Badge1")]
	public void PassingABossLevelFliesItsBadgeOntoThePlayer(int boss, float before, string badge)
	{
		Win(boss);
		// Before the flight the badge shows the previous boss's: none (alpha 0) after the first
		// boss, Badge0 after the second.
		Assert.Equal(before, Badge().color.a);
		UnityHost.Run(0.8f);
		Assert.True(Scene.Active("Canvas/BadgeAnimation"));
		UnityHost.Run(5);
		Assert.False(Scene.Active("Canvas/BadgeAnimation"));
		Assert.Equal(boss + 1, PlayerTile().GetComponent<Level>().lvl);
		Assert.Equal((badge, 1f), (Badge().sprite.name, Badge().color.a));
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Fact]
	public void RemoveAdsOpensItsPopupAndTheGrantHidesTheBottomPanel()
	{
		OpenMap(1);
		Scene.Tap("Canvas/BottomPanelHolder/RemoveAdsButton");
		Assert.Equal("REMOVE ADS", Scene.Text("Canvas/ShopItemPopup/Bg/TitleText"));
		// The purchase goes straight to ProcessPurchase with a non-consumable product under the
		// remove-ads id.
		var product = new Product(new ProductDefinition(Purchaser.removeadsid, ProductType.NonConsumable), null);
		Scene.Find("LevelsController").GetComponent<Purchaser>().ProcessPurchase(new PurchaseEventArgs(product));
		Assert.Equal(1, PlayerPrefsManager.GetNoAdMode());
		Assert.False(Scene.Active("Canvas/BottomPanelHolder"));
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	// Badge index: -1 (hidden) before the first boss, else the last boss passed; right after passing
	// a boss (a win, stored level - 1 is a boss) the previous badge shows until the new one lands.
	[Theory]
	[InlineData(10, false, null)]
	[InlineData(11, false, "Badge0")]
	[InlineData(21, false, "Badge1")]
	[InlineData(21, true, "Badge0")]
	[InlineData(30, true, "Badge1")]
	public void BadgeShowsTheLastBossPassedOrThePreviousOneWhileSwapping(int level, bool won, string badge)
	{
		// Win(20) leaves stored level 21, whose previous level 20 is a boss, so Badge0 shows;
		// opened at 21 without a win, Badge1 shows.
		if (won) Win(level - 1); else OpenMap(level);
		Assert.Equal(badge == null ? 0f : 1f, Badge().color.a);
		if (badge != null) Assert.Equal(badge, Badge().sprite.name);
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	// Child 0 of the holder plus 17 picks a 20-level band; the colour blends into the next band.
	[Theory]
	[InlineData(1, 0, 0.2f)]
	[InlineData(25, 1, 0.7f)]
	[InlineData(95, 4, 0.2f)]
	public void BackgroundBlendsTheBandColoursOfTheMiddleLevel(int level, int band, float blend)
	{
		OpenMap(level);
		Scene.Step();
		var prefab = Resources.Load<GameObject>("_prefabs/level").GetComponent<Level>();
		// Lerp at blend goes from the next band's colour toward this band's, and the modulo wraps
		// the band after the last one to the first; level 25 gives band 1 at 0.7.
		Color Mix(Color[] c) => Color.Lerp(c[(band + 1) % c.Length], c[band], blend);
		Assert.Equal(Mix(prefab.backgroundColors).ToString(), Scene.Find("Canvas/Background").GetComponent<Image>().color.ToString());
		Assert.Equal(Mix(prefab.gradientColors).ToString(), Scene.Find("Canvas/Gradient").GetComponent<Image>().color.ToString());
		Assert.Equal(Mix(prefab.gradientColors).ToString(), Scene.Find("Canvas/AdContainer").GetComponent<Image>().color.ToString());
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Fact]
	public void BonusAndBossLevelsComeFromTheGameData()
	{
		// Over levels -1 to 98, only these seven levels are bonuses.
		Assert.Equal(new[] { 3, 7, 13, 17, 25, 34, 45 }, Enumerable.Range(-1, 100).Where(LevelsController.isBonus));
		Assert.Equal(("Time", "10"), (Utils.getBonus(3).type, Utils.getBonus(3).quantity));
		Assert.Equal(("Refill", "120"), (Utils.getBonus(17).type, Utils.getBonus(17).quantity));
		// Level 10 is not in the bonus list (it is a boss), so it has no bonus entry.
		Assert.Null(Utils.getBonus(10));
		Assert.Equal("5letter", Utils.isBossLevel(10).type);
		Assert.Equal("longest", Utils.isBossLevel(20).type);
		Assert.Null(Utils.isBossLevel(11));
	}
}
