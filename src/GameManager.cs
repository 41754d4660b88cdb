using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

/// <summary>
/// Runs one level: loads it, keeps the swiped letters, checks the words, tracks the missions and
/// ends the game with a win or the game-over pop-up.
/// </summary>
public class GameManager : MonoBehaviour {

	/// <summary>
	/// Set by ShopScript when the rewarded video for "watch and continue" has paid out.
	/// </summary>
	public static bool watchandcontinue;

	//set in inspector
	public TimerScript timer;
	public BoardScript board;
	public TouchRecognizer touch;
	public Text levelText;
	/// <summary>
	/// Mission texts for 3, 4, 5, 6 and 7+ letter words.
	/// </summary>
	public Text[] missionTexts;
	public SolutionScript solution;
	public GameObject popup;
	public PopupController popupController;
	public ShopScript shop;
	public FadeAnimator fadeAnimator;

	private const float fadeInTime = 0.5f;

	private int boardType;
	private List<string> words;
	private List<string> foundWords = new List<string>();
	/// <summary>
	/// Mission counts as read from the level, "*" in the fifth slot meaning no mission counts.
	/// </summary>
	private string[] missions = new string[5];
	/// <summary>
	/// Words needed per length bucket (index = length - 3, the last bucket is 7 or more).
	/// </summary>
	private int[] needed = new int[5];
	private List<GameObject> letterList = new List<GameObject>();

	void Start () {
		LoadLevel();

		levelText.text = LanguageScript.GameLevelText.Replace("%@", PlayerPrefsManager.GetLevel().ToString());
		for (int i = 0; i < 5; i++) {
			missionTexts[i].gameObject.SetActive(needed[i] > 0);
		}
		UpdateMissionTexts();

		timer.SetTimer(PlayerPrefsManager.GetGameTime() * Utils.GetTimeMultiplier() + PlayerPrefsManager.GetExtraGameTime());
		// Started a frame later, so TimerScript.Start (which stops the timer) has run by then.
		StartCoroutine(StartTimerNextFrame());

		SoundManager.instance.GameStart();
		AdManager.LoadInterstitial();
		GoogleAnalyticsScript.instance.LogScreen("Game");
		fadeAnimator.FadeIn(fadeInTime);
	}

	void Update () {
		if (watchandcontinue) {
			watchandcontinue = false;
			popup.SetActive(false);
			timer.ResetTimer();
			timer.StartTimer();
			touch.CanClick(true);
		}
	}

	IEnumerator StartTimerNextFrame() {
		yield return null;
		timer.StartTimer();
	}

	/// <summary>
	/// Reads level (level - 1) modulo the level count from Resources/levels.json and builds its board.
	/// Words are kept upper-case, as the board letters are.
	/// </summary>
	private void LoadLevel() {
		JsonData levels = JsonMapper.ToObject(Resources.Load<TextAsset>("levels").text);
		JsonData level = levels[(PlayerPrefsManager.GetLevel() - 1) % levels.Count];

		boardType = (int)level["boardType"];

		string[] rows = new string[level["rows"].Count];
		for (int i = 0; i < rows.Length; i++) {
			rows[i] = ((string)level["rows"][i]).ToUpperInvariant();
		}

		words = new List<string>();
		for (int i = 0; i < level["words"].Count; i++) {
			words.Add(((string)level["words"][i]).ToUpperInvariant());
		}

		for (int i = 0; i < 5; i++) {
			missions[i] = level["missions"][i].ToString();
		}
		// With "*" every word of the level is to be found.
		for (int i = 0; i < 5; i++) {
			if (missions[4] == "*") {
				needed[i] = Utils.CountWordsWithLetterCount(i + 3, words);
			} else {
				needed[i] = int.Parse(missions[i]);
			}
		}

		board.Build(rows, touch);
	}

	private void UpdateMissionTexts() {
		for (int i = 0; i < 5; i++) {
			int found = Mathf.Min(Utils.CountWordsWithLetterCount(i + 3, foundWords), needed[i]);
			string length = i == 4 ? "7+" : (i + 3).ToString();
			missionTexts[i].text = length + " " + LanguageScript.GameMissionLetterLabel + " " + found + "/" + needed[i];
		}
	}

	private bool MissionsCompleted() {
		for (int i = 0; i < 5; i++) {
			if (Utils.CountWordsWithLetterCount(i + 3, foundWords) < needed[i]) {
				return false;
			}
		}
		return true;
	}

	public void AddLetter(GameObject go) {
		// A letter is used once per word.
		if (letterList.Contains(go)) {
			return;
		}
		letterList.Add(go);
		SoundManager.instance.TouchSound();
		go.GetComponent<LetterScript>().Fade(1, go.transform.Find("LetterAnimImg").GetComponent<Image>());
	}

	public void DeleteLetter(GameObject go) {
		letterList.Remove(go);
		board.PaintLetter(go, LetterColors.NATURAL);
		SoundManager.instance.LowerTouch();
	}

	public GameObject GetLastTouchedLetter() {
		if (letterList.Count == 0) {
			return null;
		}
		return letterList[letterList.Count - 1];
	}

	public GameObject GetSecondLastTouchedLetter() {
		if (letterList.Count < 2) {
			return null;
		}
		return letterList[letterList.Count - 2];
	}

	public int LetterListCount() {
		return letterList.Count;
	}

	/// <summary>
	/// Called on release: checks the swiped word (3 letters or more), paints its letters and clears
	/// the list. Shorter selections are just cleared.
	/// </summary>
	public void ResetLetters() {
		bool correct = false;
		if (letterList.Count >= 3) {
			string word = Utils.ConstructWordFromLetters(letterList).ToUpperInvariant();
			LetterColors color;
			if (foundWords.Contains(word)) {
				color = LetterColors.DUPLICATE;
				SoundManager.instance.DuplicateWord();
			} else if (words.Contains(word)) {
				color = LetterColors.CORRECT;
				correct = true;
				foundWords.Add(word);
				SoundManager.instance.FoundWord();
				UpdateMissionTexts();
			} else {
				color = LetterColors.WRONG;
				SoundManager.instance.WrongWord();
			}
			foreach (GameObject go in letterList) {
				board.PaintLetter(go, color);
			}
		}
		ClearLetterList();
		SoundManager.instance.ResetTouch();

		if (correct && MissionsCompleted()) {
			Win();
		}
	}

	private void ClearLetterList() {
		foreach (GameObject go in letterList) {
			go.GetComponent<LetterScript>().Fade(0, go.transform.Find("LetterAnimImg").GetComponent<Image>());
		}
		letterList.Clear();
	}

	public void ResetAllLetterSprites() {
		foreach (GameObject go in board.letters) {
			board.PaintLetter(go, LetterColors.NATURAL);
		}
	}

	private void Win() {
		timer.StopTimer();
		SoundManager.instance.Win();
		PlayerPrefsManager.SetLevel(PlayerPrefsManager.GetLevel() + 1);
		LevelsController.nextButtonActive = 1;
		Utils.LoadScene("levels");
	}

	/// <summary>
	/// Called by TimerScript when the time is up.
	/// </summary>
	public void GameOver() {
		touch.CanClick(false);
		// A swipe cut short by the time-out is dropped unchecked and the swipe ended.
		ClearLetterList();
		touch.StopTouching();
		ResetAllLetterSprites();

		PlayerPrefsManager.LoseLife(1);
		SoundManager.instance.GameLost();
		solution.Init(boardType, new List<string>(words), foundWords, missions);
		popup.SetActive(true);
		popupController.SetTexts();
		shop.WatchAdAndContinueCreator();

		AdManager.currentCount++;
		if (AdManager.currentCount % AdManager.adFrequency == 0 && AdManager.IsInterstitialReady()) {
			AdManager.ShowInterstitial();
		}
	}
}
