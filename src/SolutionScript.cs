/*
 * Builds the end-of-level panel that lists words the player did not find, in five rows by length:
 * 3, 4, 5, 6, and 7 or more letters. Init removes found words, applies boss-level filters, and
 * fills and restacks the rows. The boss filters read bossLevel, which Start sets, so they only
 * take effect when Init runs after Start. ShowSolutions shrinks and moves the board to make room,
 * and HideSolutions restores the pose saved then.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SolutionScript : MonoBehaviour {

	/// <summary>
	/// Attributes
	/// </summary>
	public Text[] letterTexts;
	public Text[] words;
	public Text title;
	public Transform letters;
	public Transform board;
	public GameObject solutions;
	private Vector3 initScale;
	private Vector3 initPos;
	private int boardType;
    /// <summary>
    /// Both arrays are indexed by the length row; wordCounts tracks how many words are listed and
    /// missionCounts sets the cap.
    /// </summary>
    private int[] wordCounts = { 0, 0, 0, 0, 0 };
    private int[] missionCounts = { 0, 0, 0, 0, 0 };
    private BossLevel bossLevel;
	
	void Start () {
		SetTexts();
		solutions.SetActive(false);
        bossLevel = Utils.isBossLevel(PlayerPrefsManager.GetLevel());
	}
	
	/// <summary>
	/// Set text of UI elements
	/// </summary>
	private void SetTexts() {
		foreach(Text t in letterTexts) {
			t.text = LanguageScript.GameMissionLetterLabel;
		}
		title.text = LanguageScript.GameOverSolutionLabelText;
	}
	
	/// <summary>
	/// Disables the letters with no words.
	/// </summary>
	private void DisableLettersWithNoWords() {
		// Rows whose Words text is empty are hidden first, so the second loop only stacks visible
		// rows.
		for(int i = 0; i < letters.childCount; i++) {
			Transform row = letters.GetChild(i);
			if(row.Find("Words").GetComponent<Text>().text == string.Empty) {
				row.gameObject.SetActive(false);
			}
		}
		int count = 0;
		for(int i = 0; i < letters.childCount; i++) {
			Transform row = letters.GetChild(i);
			if(row.gameObject.activeSelf) {
				// Visible rows are stacked 45 units apart from y 0 downward; if only rows 0 and 2
				// are visible, they land at 0 and -45.
				row.localPosition = new Vector3(-156.7f, -45.0f * count, 0);
				count++;
			}
		}
	}
	
	/// <summary>
	/// Ones the step down.
	/// </summary>
	/// <param name="t">T.</param>
	private void OneStepDown(Transform t) {
		Vector3 pos = t.localPosition;
		// Adds one row spacing, the same 45 units used when stacking rows.
		pos.y += 45.0f;
		t.localPosition = pos;
	}
	
	/// <summary>
	/// Initializes the specified bType, words and foundWords.
	/// </summary>
	/// <param name="bType">B type.</param>
	/// <param name="words">Words.</param>
	/// <param name="foundWords">Found words.</param>
	public void Init(int bType, List<string> words, List<string> foundWords, string[] missions) {
		boardType = bType;
        // A "*" in the fifth entry leaves every cap at 0; otherwise the first five entries are
        // parsed as integers.
        if (missions[4] != "*")
        {
            for (int i = 0; i < 5; i++)
            {
                missionCounts[i] = Int32.Parse(missions[i]);
            }
        }
        SetWords(DisableFoundWords(words, foundWords));
		DisableLettersWithNoWords();
	}
	
	/// <summary>
	/// Shows the solutions.
	/// </summary>
	public void ShowSolutions() {
		// The saved pose is what HideSolutions restores, so each ShowSolutions needs a
		// HideSolutions before the next; a second show would save the already shrunk pose.
		initPos = board.localPosition;
		initScale = board.localScale;
		Vector3 pos = initPos;
		Vector3 scl = initScale;
		// Type 3 only moves the board, and types outside 1 to 4 keep both position and scale.
		if(boardType == 1) {
			scl = new Vector3(0.36f, 0.36f, 0.36f);
			pos.y = 236.0f;
		} else if(boardType == 2) {
			scl = new Vector3(0.275f, 0.275f, 0.275f);
			pos.y = 249.0f;
		} else if(boardType == 3) {
			pos.y = 266.0f;
		} else if(boardType == 4) {
			scl = new Vector3(0.266f, 0.266f, 0.266f);
			pos.y = 245.0f;
		}
		
		board.localScale = scl;
		board.localPosition = pos;
		solutions.SetActive(true);
	}
	
	/// <summary>
	/// Hides the solutions.
	/// </summary>
	public void HideSolutions() {
		board.localPosition = initPos;
		board.localScale = initScale;
		solutions.SetActive(false);
	}
	
	/// <summary>
	/// Sets the words.
	/// </summary>
	/// <param name="wordList">Word list.</param>
	private void SetWords(List<string> wordList) {
		//shuffle
		for(int i = 0; i < wordList.Count; i++) {
			string temp = wordList[i];
			// Each index is swapped with a random position in the whole list, which reorders the
			// list DisableFoundWords returned in place.
			int randomIndex = UnityEngine.Random.Range(0, wordList.Count);
			wordList[i] = wordList[randomIndex];
			wordList[randomIndex] = temp;
		}
		
		foreach(Text t in words) {
			t.text = string.Empty;
		}
		
		foreach(string s in wordList) {
			int w;
			// Three-letter words map to row 0, and anything of 7 or more letters is capped to row
			// 4.
			w = s.Length - 3;
			if (w >= 4) {
				w = 4;
			}
            // A word is added while wordCounts minus 2 is at most the cap; with a cap of 0, counts
            // 0, 1 and 2 pass and the fourth word fails, so three words are listed.
            if (wordList.Contains(s) && wordCounts[w] - 2 <= missionCounts[w])
            {
                wordCounts[w]++;
                Text temp = words[w];
                temp.text = temp.text + s + ", ";
            }
		}
		
		foreach(Text t in words) {
			if (t.text.Length >= 2) {
				// Drops the trailing separator, so "CAT, DOG, " becomes "CAT, DOG".
				t.text = t.text.Substring(0, t.text.Length - 2);
			}
		}
	}
	
	/// <summary>
	/// Disables the found words.
	/// </summary>
	/// <param name="list">List.</param>
	/// <param name="found">Found.</param>
	private List<string> DisableFoundWords(List<string> list, List<string> found) {
		foreach(string s in found) {
			// Remove drops only the first match of each found word.
			list.Remove(s);
		}

		// The copy is taken after found words are removed, so the boss filters can loop over it
		// while removing from list.
		List<string> allWords = new List<string>(list);
		if(bossLevel!=null && bossLevel.type.ToLower().Contains("letter"))
		{
			// The type's first character is the required length, so a type that starts with 5
			// keeps only five-letter words.
			var requiredLength = Int32.Parse(bossLevel.type.Substring(0,1));
            foreach(var w in allWords) {
				if(w.Length!= requiredLength)
				{
					list.Remove(w);
				}
			}

		}

		if(bossLevel!=null && bossLevel.type.ToLower().Contains("longest"))
		{
			var bestLength = 0;
            // The best length is measured on the list after the letter filter, but the list is
            // refilled from allWords; for CAT, HOUSE and TABLE the best length is 5, leaving HOUSE
            // and TABLE.
            foreach(var w in list) {
				if(w.Length > bestLength)
				{
					bestLength = w.Length;
				}
			}
			list.Clear();
            foreach(var w in allWords) {
				if(w.Length == bestLength)
				{
					list.Add(w);
				}
			}
		}	
		return list;
	}

}
