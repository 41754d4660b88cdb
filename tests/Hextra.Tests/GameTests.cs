using System.Collections.Generic;
using System.Linq;
using Player;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Letter objects are named by row digit, then column digit, so Board + "22" is row 2, column
	/// 2.
	/// </summary>
	const string Board = "Canvas/Board/Letter";
	const string Popup = "Canvas/PopupHolder/Popup";
	const string Rows = Popup + "/Solutions/Letters/Row";
	// Level 1 of levels.json: rows POS, NAA, GTE, URT, CSA, SCL.
	static readonly string[] Eat = { "22", "12", "32" }, Tea = { "32", "22", "12" }, Rate = { "31", "42", "32", "22" };

	/// <summary>From the menu's Start button into the Game scene at that level.</summary>
	static void Play(int level = 1)
	{
		Scene.Open();
		PlayerPrefsManager.SetLevel(level);
		// Cleared here so that the single-line check below sees only what the tap and the scene
		// change printed.
		UnityHost.Output.Clear();
		Scene.Tap("Canvas/StartButton");
		Scene.Step(2);
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		Assert.Single(UnityHost.Output, "[sound] GameStart");
	}

	static GameObject Letter(string rc) { return Scene.Find(Board + rc); }

	static string Sprite(string rc) { return Letter(rc).GetComponent<Image>().sprite.name; }

	static GameManager Gm { get { return Scene.Find("GameController").GetComponent<GameManager>(); } }

	/// <summary>The player's swipe; its last frame releases, so the word is checked and painted.</summary>
	static void Swipe(params string[] rcs)
	{
		UnityHost.Output.Clear();
		// Program.Swipe must return null; any other result fails the test here.
		Assert.Null(Program.Swipe(rcs.Select(rc => Board + rc).ToArray()));
	}

	static void Press(string rc, bool down)
	{
		// The mouse is held at the letter for this frame; a down press sends PointerDown,
		// otherwise PointerEnter, and one frame then runs.
		UnityHost.SetMouse(true, Letter(rc).transform.position);
		if (down) UnityHost.PointerDown(Letter(rc)); else UnityHost.PointerEnter(Letter(rc));
		Scene.Step();
	}

	static void Release()
	{
		// No pointer event is sent: the release is only the held flag turning false for the next
		// frame.
		UnityHost.SetMouse(false, Vector3.zero);
		Scene.Step();
	}

	static bool Played(string sound) { return UnityHost.Output.Contains("[sound] " + sound); }

	static string[] Listed(string row) { return Scene.Text(Rows + row + "/Words").Split(", "); }

	[Fact]
	public void AWordIsFoundOnceThenDuplicateAndOtherLettersAreWrong()
	{
		Play();
		Assert.Equal("LEVEL 1", Scene.Text("Canvas/LevelText"));
		Assert.False(Scene.Active("Canvas/Missions/Mission5"));

		Swipe(Eat);
		Assert.All(Eat, rc => Assert.Equal("LetterCORRECT", Sprite(rc)));
		Assert.True(Played("Touch3") && Played("FoundWord"));
		Assert.Equal("3 " + LanguageScript.GameMissionLetterLabel + " 1/2", Scene.Text("Canvas/Missions/Mission3"));

		Swipe("00", "10", "20");
		Assert.Equal("LetterWRONG", Sprite("10"));
		Assert.True(Played("WrongWord"));

		Swipe(Eat);
		Assert.Equal("LetterDUPLICATE", Sprite("12"));
		Assert.True(Played("DuplicateWord"));
		Assert.EndsWith("1/2", Scene.Text("Canvas/Missions/Mission3"));
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Fact]
	public void ASwipeSkipsNonNeighboursAndTheSecondLastLetterTakesBackTheLast()
	{
		Play();
		// From 00, the letters 02 and 22 are not neighbours and are skipped (count stays 1); 10
		// and 20 are added (3); pressing 10 again, the second-last letter, drops 20 (2) and paints
		// it natural again.
		Press("00", true);
		Press("02", false);
		Press("22", false);
		Assert.Equal(1, Gm.LetterListCount());
		Press("10", false);
		Press("20", false);
		Assert.Equal(3, Gm.LetterListCount());
		Press("10", false);
		Assert.Equal(2, Gm.LetterListCount());
		Assert.Equal("Letter10", Gm.GetLastTouchedLetter().name);
		Assert.Equal("LetterNATURAL", Sprite("20"));
		UnityHost.Output.Clear();
		// Releasing the two-letter chain empties it and plays no WrongWord.
		Release();
		Assert.Equal(0, Gm.LetterListCount());
		Assert.False(Played("WrongWord"));
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Fact]
	public void NeighboursDependOnTheRowParity()
	{
		Play();
		// Odd row 1 reaches columns c and c+1 on the rows beside it, even row 2 columns c-1 and c;
		// the same column one or two rows away is always a neighbour.
		var cases = new Dictionary<(string, string), bool> {
			{ ("11", "02"), true }, { ("11", "22"), true }, { ("11", "31"), true }, { ("11", "00"), false }, { ("11", "12"), false },
			{ ("21", "10"), true }, { ("21", "30"), true }, { ("21", "01"), true }, { ("21", "12"), false }, { ("21", "32"), false } };
		foreach (var c in cases)
		{
			Press(c.Key.Item1, true);
			Press(c.Key.Item2, false);
			// A chain of two letters means the second press was taken as a neighbour; Release
			// clears the chain before the next pair.
			Assert.True(c.Value == (Gm.LetterListCount() == 2), c.Key.ToString());
			Release();
		}
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Fact]
	public void MeetingAllMissionsRaisesTheLevelAndOpensTheMapWithNext()
	{
		// Level 5 plays the first board again: (5 - 1) % 4 levels.
		Play(5);
		Assert.Equal("LEVEL 5", Scene.Text("Canvas/LevelText"));
		// Eat and Tea fill the three-letter mission (2 of 2), but the scene stays Game until Rate
		// completes the rest.
		Swipe(Eat);
		Swipe(Tea);
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		Swipe(Rate);
		Assert.True(Played("Win"));
		Assert.Equal(6, PlayerPrefsManager.GetLevel());
		Assert.Equal(1, LevelsController.nextButtonActive);
		Assert.Equal("Levels", SceneManager.GetActiveScene().name);
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Fact]
	public void TimeOutLosesALifeRevealListsUnfoundWordsWatchingAnAdContinuesAndRetryReplays()
	{
		Play();
		Swipe(Eat);
		// Run(61) goes past the level 1 timer, which shows 59 one second after a restart, so it
		// starts at 60.
		UnityHost.Run(61);
		Assert.Equal(4, PlayerPrefsManager.GetLife());
		Assert.True(Played("GameLost"));
		Assert.True(Scene.Active(Popup));
		Assert.Equal("4", Scene.Text(Popup + "/LifeText"));
		Assert.Equal(LanguageScript.GameOverPopupTitleText, Scene.Text(Popup + "/TitleText"));

		Scene.Tap(Popup + "/RevealButton");
		Assert.True(Scene.Active(Popup + "/Solutions"));
		Assert.DoesNotContain("EAT", Listed("3"));
		// Showing the solutions moves the board up to y 266, and Continue brings it back to 0.
		Assert.Equal(266, Scene.Find("Canvas/Board").transform.localPosition.y);
		Scene.Tap(Popup + "/Solutions/ContinueButton");
		Assert.False(Scene.Active(Popup + "/Solutions"));
		Assert.Equal(0, Scene.Find("Canvas/Board").transform.localPosition.y);

		// Buying the item in the first slot closes the popup and restarts the timer from 60.
		Scene.Tap(Popup + "/Slot1/ShopItem(Clone)/ItemBuyButton");
		Scene.Step(2);
		Assert.False(Scene.Active(Popup));
		UnityHost.Run(1);
		Assert.Equal("59", Scene.Text("Canvas/Timer/TimerText"));
		Swipe(Tea);
		Assert.True(Played("FoundWord"));

		UnityHost.Run(61);
		Assert.Equal("3", Scene.Text(Popup + "/LifeText"));
		Scene.Tap(Popup + "/RetryButton");
		Scene.Step(2);
		Assert.False(Scene.Active(Popup));
		Assert.EndsWith("0/2", Scene.Text("Canvas/Missions/Mission3"));

		// No life left: Retry stays.
		UnityHost.Run(61);
		// The third loss comes first; life is then forced to 0, so Retry has nothing to spend and
		// the popup stays.
		PlayerPrefsManager.SetLife(0);
		Scene.Tap(Popup + "/RetryButton");
		Assert.True(Scene.Active(Popup));
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Fact]
	public void EverySecondGameOverPastLevelFiveShowsAnInterstitial()
	{
		Play(6);
		UnityHost.Run(61);
		Assert.DoesNotContain("[ad] interstitial shown", UnityHost.Output);
		Scene.Tap(Popup + "/RetryButton");
		Scene.Step(2);
		UnityHost.Run(61);
		Assert.Single(UnityHost.Output, "[ad] interstitial shown");
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Theory]
	// Each length lists up to its mission count + 3 unfound words; rows without words are hidden.
	[InlineData(1, "3:5 4:4")]
	[InlineData(4, "3:4 4:4 5:4 6:2 7+:2")]
	// Boss levels 10 ("5letter", second board) and 20 ("longest", fourth board) from gamedata.json.
	[InlineData(10, "5:3")]
	[InlineData(20, "7+:2")]
	public void RevealListsWordsByLengthWithinTheMissionLimitsAndBossFilters(int level, string expected)
	{
		Play(level);
		UnityHost.Run(61);
		Scene.Tap(Popup + "/RevealButton");
		// Each visible row is written as length:count; at level 1, "3:5" is the three-letter
		// mission of 2 (shown as 1/2 after one word) plus 3.
		var shown = new[] { "3", "4", "5", "6", "7+" }.Where(r => Scene.Active(Rows + r)).Select(r => r + ":" + Listed(r).Length);
		Assert.Equal(expected, string.Join(" ", shown));
		if (level == 20) Assert.Equal(new[] { "KITCHEN", "RAINBOW" }, Listed("7+").OrderBy(w => w));
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Fact]
	public void TimerColoursPulseAndCallsGameOverOnce()
	{
		Play();
		// A resume with no pause before it takes no time off.
		UnityHost.ApplicationPause(false);
		var timer = Scene.Find("Canvas/Timer/TimerText").GetComponent<Text>();
		var pulse = Scene.Find("Canvas/Timer").GetComponent<Animator>();
		// With about 30 seconds left the text is still green and nothing pulses; at 36 seconds it
		// is orange and TimerPulse plays; by 56 the image is red; the game-over sound comes
		// exactly once by 66.
		UnityHost.Run(30);
		Assert.Equal(new Color(145 / 255f, 211 / 255f, 51 / 255f), timer.color);
		Assert.Null(pulse.state);
		UnityHost.Run(6);
		Assert.Equal(new Color(252 / 255f, 173 / 255f, 110 / 255f), timer.color);
		Assert.Equal("TimerPulse", pulse.state);
		UnityHost.Run(20);
		Assert.Equal(new Color(240 / 255f, 61 / 255f, 75 / 255f), Scene.Find("Canvas/Timer/TimerImg").GetComponent<Image>().color);
		UnityHost.Output.Clear();
		UnityHost.Run(10);
		Assert.Single(UnityHost.Output, "[sound] GameLost");
		Assert.Equal(0, UnityHost.ExceptionCount);
	}

	[Fact]
	public void TimeHalvesPerThousandLevelsAndWordsCountByLength()
	{
		Play(1500);
		// Level 1500 uses multiplier 0.5, so the 60 seconds become 30.
		Assert.Equal("30", Scene.Text("Canvas/Timer/TimerText"));
		// Time halves at 1000, again by 2999 and again at 3000, and no further: 9000 still gives
		// 0.125.
		foreach (var (level, multiplier) in new[] { (999, 1f), (1000, 0.5f), (2999, 0.25f), (3000, 0.125f), (9000, 0.125f) })
		{
			PlayerPrefsManager.SetLevel(level);
			Assert.Equal(multiplier, Utils.GetTimeMultiplier());
		}
		var words = new List<string> { "CAT", "TEA", "RATE", "KITCHEN", "RAINBOWS" };
		Assert.Equal(2, Utils.CountWordsWithLetterCount(3, words));
		Assert.Equal(0, Utils.CountWordsWithLetterCount(5, words));
		// Length 7 counts KITCHEN and also the eight-letter RAINBOWS, so the last length takes
		// longer words too.
		Assert.Equal(2, Utils.CountWordsWithLetterCount(7, words));
		Assert.Equal(0, UnityHost.ExceptionCount);
	}
}
