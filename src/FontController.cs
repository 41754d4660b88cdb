using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the Text's designed font size and shrinks the text to fit its width.
/// </summary>
public class FontController : MonoBehaviour {

	private Text text;
	private int designedSize;

	void Awake () {
		// Fit may have run first on a text that was never active; its designed size is kept.
		if (text != null) {
			return;
		}
		text = GetComponent<Text>();
		designedSize = text.fontSize;
	}

	/// <summary>
	/// Sets the largest font size, up to the designed one, at which the text fits the width of its
	/// RectTransform.
	/// </summary>
	public void Fit () {
		// Awake has not run yet on a text that was never active.
		if (text == null) {
			Awake();
		}
		float width = GetComponent<RectTransform>().sizeDelta.x;
		int size = designedSize;
		text.fontSize = size;
		while (size > 1 && text.preferredWidth > width) {
			size--;
			text.fontSize = size;
		}
	}
}
