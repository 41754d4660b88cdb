using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the hex board of letters under this transform and paints the letters.
/// Letter (row, col) sits at column col, with odd rows shifted right by half a column step and
/// each row half a hex height below the previous one. So the same column two rows apart is the hex
/// straight above or below, and the next row's hexes on either side are the diagonal neighbours, as
/// TouchRecognizer.CanTouch expects.
/// </summary>
public class BoardScript : MonoBehaviour {

	//set in inspector
	public GameObject letterPrefab;
	/// <summary>
	/// Letter background sprites, indexed by (int)LetterColors.
	/// </summary>
	public Sprite[] letterSprites;
	/// <summary>
	/// Width of one hex letter, in the board's local units.
	/// </summary>
	public float letterSize = 100.0f;

	/// <summary>
	/// Every letter on the board, in row then column order.
	/// </summary>
	public List<GameObject> letters = new List<GameObject>();

	/// <summary>
	/// Creates one letter per character of rows, named "Letter{row}{col}"; rows and columns must be
	/// single digits, since TouchRecognizer reads them at name indexes 6 and 7.
	/// </summary>
	public void Build(string[] rows, TouchRecognizer touch) {
		int columns = 0;
		foreach (string row in rows) {
			columns = Mathf.Max(columns, row.Length);
		}

		float stepX = letterSize * 1.5f;
		// Half the height of a regular hex (sqrt(3) / 2 of its width).
		float stepY = letterSize * 0.433f;
		float width = (columns - 1) * stepX + (rows.Length > 1 ? stepX / 2 : 0);
		float height = (rows.Length - 1) * stepY;

		for (int r = 0; r < rows.Length; r++) {
			for (int c = 0; c < rows[r].Length; c++) {
				GameObject letter = Instantiate(letterPrefab);
				letter.name = "Letter" + r + c;
				letter.transform.SetParent(transform);
				letter.transform.localScale = Vector3.one;
				letter.transform.localPosition = new Vector3(c * stepX + (r % 2) * stepX / 2 - width / 2, height / 2 - r * stepY, 0);
				letter.transform.Find("LetterText").GetComponent<Text>().text = rows[r][c].ToString();
				letter.GetComponent<LetterScript>().touch = touch;
				PaintLetter(letter, LetterColors.NATURAL);
				letters.Add(letter);
			}
		}
	}

	public void PaintLetter(GameObject go, LetterColors color) {
		go.GetComponent<Image>().sprite = letterSprites[(int)color];
	}
}
