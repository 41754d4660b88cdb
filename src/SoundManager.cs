/*
 * Keeps one sound player across scenes. The first instance stores itself in the static instance
 * and gathers the AudioSource components on its object, and later copies destroy themselves. Each
 * method plays a source by a fixed index, and only when the stored sound setting is nonzero, so
 * the order of AudioSources on the object must match these indices.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager instance;

	AudioSource[] sounds;
	int touchIndex;

	void Start () {
		DontDestroyOnLoad (this);
		if(instance == null){
			instance = this.GetComponent<SoundManager> ();
			sounds = this.GetComponents<AudioSource> ();
			ResetTouch ();
		}else{
			Destroy (gameObject);
		}
	}

	public void Click(){
		if (PlayerPrefsManager.GetSound() != 0) {
			sounds [0].Play ();
		}
	}
		
	public void GameStart(){
		if (PlayerPrefsManager.GetSound() != 0) {
			sounds [1].Play ();
		}
	}

	public void BackButton(){
		if (PlayerPrefsManager.GetSound() != 0) {
			sounds [2].Play ();
		}
	}

	public void WrongWord(){
		if (PlayerPrefsManager.GetSound() != 0) {
			sounds [3].Play ();
		}
	}

	public void Win(){
		if (PlayerPrefsManager.GetSound() != 0) {
			sounds [4].Play ();
		}
	}

	/// <summary>
	/// Each call plays the current touch source and steps up, stopping at 22, so touches walk
	/// through sources 5 to 22; LowerTouch steps back down to no lower than 5, and ResetTouch
	/// returns to 5.
	/// </summary>
	public void TouchSound(){
		if (PlayerPrefsManager.GetSound() != 0) {
			sounds [touchIndex].Play ();
			if (touchIndex < 22) {
				touchIndex++;
			}
		}
	}

	public void ResetTouch(){
		touchIndex = 5;
	}

	public void LowerTouch(){
		if (PlayerPrefsManager.GetSound() != 0) {
			if (touchIndex > 5) {
				touchIndex--;
			}
		}
	}

	public void DuplicateWord(){
		if (PlayerPrefsManager.GetSound() != 0) {
			sounds [23].Play ();
		}
	}

	public void FoundWord(){
		if (PlayerPrefsManager.GetSound() != 0) {
			sounds [24].Play ();
		}
	}

	public void LevelsScreenOpening(float val){
		if (PlayerPrefsManager.GetSound() != 0) {
			sounds [25].PlayDelayed (val);
		}
	}

	public void GameLost(){
		if (PlayerPrefsManager.GetSound() != 0) {
			sounds [26].Play ();
		}
	}

	public void LevelsFromMenu(float val){
		if (PlayerPrefsManager.GetSound() != 0) {
			sounds [27].PlayDelayed (val);
		}
	}

    public void WinAward()
    {
        if (PlayerPrefsManager.GetSound() != 0)
        {
            sounds[28].Play();
        }
    }

    public void RefillSound(){
        if (PlayerPrefsManager.GetSound() != 0)
        {
            sounds[29].Play();
        }
    }

	/// <summary>
	/// The first source, the click sound, is skipped; every other source is stopped.
	/// </summary>
	public void StopSounds(){
		int i = 0;
		foreach(AudioSource snd in sounds){
			if(i == 0){
				i++;
			}else{
				snd.Stop();
			}
		}
	}
}
