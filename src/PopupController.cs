using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game-over pop-up: its texts and the Retry, Reveal, Continue and Menu buttons.
/// </summary>
public class PopupController : MonoBehaviour {

	//set in inspector
	public Text titleText;
	public Text retryText;
	public Text revealText;
	public Text continueText;
	public Text lifeText;
	public SolutionScript solution;

	public void SetTexts() {
		titleText.text = LanguageScript.GameOverPopupTitleText;
		retryText.text = LanguageScript.GameOverPopupRetryText;
		revealText.text = LanguageScript.GameOverPopupRevealText;
		continueText.text = LanguageScript.GameOverContinueText;
		SetTextWithCurrentLife();
	}

	public void SetTextWithCurrentLife() {
		lifeText.text = PlayerPrefsManager.GetLife().ToString();
	}

	/// <summary>
	/// Plays the level again while a life is left or life is infinite; otherwise does nothing.
	/// </summary>
	public void RetryButtonOnClick() {
		if (PlayerPrefsManager.GetLife() > 0 || PlayerPrefsManager.GetInfiniteLife() != 0) {
			SoundManager.instance.Click();
			Utils.LoadScene("game");
		}
	}

	public void RevealButtonOnClick() {
		SoundManager.instance.Click();
		solution.ShowSolutions();
	}

	public void ContinueButtonOnClick() {
		SoundManager.instance.Click();
		solution.HideSolutions();
	}

	public void MenuButtonOnClick() {
		SoundManager.instance.BackButton();
		Utils.LoadScene("menu");
	}
}
