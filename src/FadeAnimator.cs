/*
 * Fades a black overlay Image between opaque and clear over a given time. FadeIn and FadeOut set
 * the start and end alpha and reset the clock, and FixedUpdate advances the clock and applies the
 * interpolated alpha. When the fade reaches clear, the panel is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeAnimator : MonoBehaviour {
	public Image panel;
	private float currentTime;
	private float fadeTime;
	private float startAlpha;
	private float endAlpha;
	private bool isFading;
	
	void FixedUpdate () {
		if(isFading) {
			currentTime += Time.deltaTime;
		}
		// Clamping keeps progress at most 1; with fadeTime 0.5, an accumulated 0.6 becomes 0.5, so
		// progress is 1.
		if(currentTime >= fadeTime) {
			currentTime = fadeTime;
		}
		float progress = currentTime / fadeTime;
		// The color is rebuilt from black on each step, so only alpha varies.
		Color color = Color.black;
		color.a = Mathf.Lerp(startAlpha, endAlpha, progress);
		panel.color = color;
		if(color.a <= 0) {
			isFading = false;
			panel.gameObject.SetActive(false);
		}
		if(color.a >= 1) {
			isFading = false;
		}
	}
	
	public void FadeIn(float time) {
		panel.color = new Color(0, 0, 0, 1);
		panel.gameObject.SetActive(true);
		currentTime = 0;
		fadeTime = time;
		startAlpha = 1;
		endAlpha = 0;
		isFading = true;
	}
	
	public void FadeOut(float time) {
		panel.color = new Color(0, 0, 0, 0);
		panel.gameObject.SetActive(true);
		currentTime = 0;
		fadeTime = time;
		startAlpha = 0;
		endAlpha = 1;
		isFading = true;
	}
}
