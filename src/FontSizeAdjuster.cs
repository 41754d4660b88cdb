using System.Collections;
using UnityEngine;

/// <summary>
/// Fits every text of the Canvas to its width after the texts have changed.
/// </summary>
public class FontSizeAdjuster : MonoBehaviour {

	public IEnumerator Adjust () {
		// Waits a frame, so the FontControllers that AddFontScript adds to new texts are there.
		yield return null;
		foreach (FontController fc in GameObject.Find("Canvas").GetComponentsInChildren<FontController>(true)) {
			fc.Fit();
		}
	}
}
