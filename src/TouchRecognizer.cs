using UnityEngine;
using System;

public class TouchRecognizer : MonoBehaviour {
	
	public Sprite letterNormalSprite;
	
	private bool isTouching;
	private bool resetFlag;
	public GameManager gm;
	private float resetTime;
	public BoardScript board;
	private bool canTouch = true;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Input is ignored entirely while CanClick(false) is in effect.
		if(Input.GetMouseButtonDown(0) && canTouch) {
			this.StartTouching();
			
			// Letter sprites are reset 0.3 seconds after release unless a new press starts first.
			resetTime = 0.3f;
			resetFlag = false;
		}
		
		if(Input.GetMouseButtonUp(0) && canTouch) {
			this.StopTouching();
			resetFlag = true;
		}
		
		if(resetFlag) {
			resetTime -= Time.deltaTime;
			if(resetTime <= 0) {
				resetFlag = false;
				gm.ResetAllLetterSprites();
			}
		}
	}
	
	/// <summary>
	/// Letters the touched and calls TouchTheLetter()
	/// </summary>
	/// <param isFirstClick="If first click, only click one letter."></param>
	public void LetterTouched(GameObject go, bool isFirstClick) {
		//if after the last touched letter is pressed, delete last letter
		if(gm.GetSecondLastTouchedLetter() != null && go.GetInstanceID() == gm.GetSecondLastTouchedLetter().GetInstanceID()) {
			RemoveLetterFromTouched(gm.GetLastTouchedLetter());
		} else {
			//if it was the first touch of letting go from the button, then it cannot be called with isTouching = true because the button is un-touched.
            //that's why this is ok
            if (isFirstClick) {
				TouchTheLetter(go);
			} else {
				if (isTouching) {
					if (CanTouch(go)) {
						TouchTheLetter(go);
					}
				}
			}
		}

	}
	
	/// <summary>
	/// Starts the touching.
	/// </summary>
	public void StartTouching() {
		isTouching = true;
	}
	
	/// <summary>
	/// Stops the touching.
	/// </summary>
	public void StopTouching() {
		isTouching = false;
		gm.ResetLetters();
	}
	
	/// <summary>
	/// Determines whether this instance can touch the specified go.
	/// </summary>
	/// <returns><c>true</c> if this instance can touch the specified go; otherwise, <c>false</c>.</returns>
	/// <param name="go">Go.</param>
	private bool CanTouch(GameObject go) {
		int newRow, newCol, lastRow, lastCol; //row and col numbers
		GameObject lastLetter = gm.GetLastTouchedLetter();
		
		if(lastLetter == null) {
			return true;
		}

		//check neighbors via the name of the letter, LetterRowXColumnY
		lastRow = GetRowNumber(lastLetter);
		lastCol = GetColumnNumber(lastLetter);
		newRow = GetRowNumber(go);
		newCol = GetColumnNumber(go);
		
		// Same column, one or two rows apart, counts as a neighbour.
		if(newRow == lastRow + 1 && lastCol == newCol ||
		   newRow == lastRow - 1 && lastCol == newCol ||
		   newRow == lastRow + 2 && lastCol == newCol ||
		   newRow == lastRow - 2 && lastCol == newCol) {
			return true;
		}

		// Diagonal neighbours depend on the parity of the last letter's row: even rows reach one
		// column up, odd rows one column down.
		if(lastRow % 2 == 0) {
			if(newRow == lastRow + 1 && lastCol == newCol + 1 ||
			   newRow == lastRow - 1 && lastCol == newCol + 1) {
				return true;
			}
		} else {
			if(newRow == lastRow - 1 && lastCol == newCol - 1 ||
			   newRow == lastRow + 1 && lastCol == newCol - 1) {
				return true;
			}
		}

		return false;
	}
	
	/// <summary>
	/// Touchs the specified letter.
	/// </summary>
	/// <param name="go">Go.</param>
	private void TouchTheLetter(GameObject go) {
		// The first letter of a new swipe clears highlights left from the previous one.
		if(gm.LetterListCount() == 0) {
			gm.ResetAllLetterSprites();
		}
		board.PaintLetter(go, LetterColors.HIGHLIGHTED);
		gm.AddLetter(go);
	}
	
	private void RemoveLetterFromTouched(GameObject go) {
		gm.DeleteLetter(go);
		go.GetComponent<LetterScript>().Fade(0, go.transform.Find("LetterAnimImg").GetComponent<UnityEngine.UI.Image>());
	}
	
	private int GetRowNumber(GameObject go) {
		// Expects names like "LetterRowXColumnY" cut to a digit at index 6 and 7, so row and
		// column must be single digits.
		return Int16.Parse(go.name.Substring(6,1));
	}
	
	private int GetColumnNumber(GameObject go) {
		return Int16.Parse(go.name.Substring(7,1));
	}
	
	public void CanClick(bool val) {
		canTouch = val;
	}
	
	/// <summary>
	/// Returns whether a swipe is in progress, not the canTouch flag.
	/// </summary>
	public bool GetCanTouch() {
		return isTouching;
	}
}
