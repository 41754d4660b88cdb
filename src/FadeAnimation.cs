/*
 * Fades this object's Image through Utils.FadeImage over 0.3 seconds, to alpha 0.77 on fadeIn or
 * to alpha 0 on fadeOut.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeAnimation : MonoBehaviour {

	private float shadowAlpha = 0.77f;
	private float fadeTime = 0.3f;

	public void fadeIn () {
		fade (shadowAlpha);
	}

	public void fadeOut () {
		fade (0f);
	}

	// A new fade replaces one still running.
	private void fade (float alpha) {
		StopAllCoroutines ();
		StartCoroutine (Utils.FadeImage (alpha, fadeTime, GetComponent<Image> ()));
	}
}
