using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// One letter of the board: passes presses and swipes over it to the TouchRecognizer.
/// </summary>
public class LetterScript : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler {

	/// <summary>
	/// Set by BoardScript when the letter is built.
	/// </summary>
	public TouchRecognizer touch;

	private const float fadeTime = 0.1f;

	public void OnPointerDown(PointerEventData eventData) {
		touch.LetterTouched(gameObject, true);
	}

	public void OnPointerEnter(PointerEventData eventData) {
		touch.LetterTouched(gameObject, false);
	}

	/// <summary>
	/// Fades img to alpha; a fade still running on this letter is stopped first.
	/// </summary>
	public void Fade(float alpha, Image img) {
		StopAllCoroutines();
		StartCoroutine(Utils.FadeImage(alpha, fadeTime, img));
	}
}
