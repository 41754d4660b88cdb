/*
 * Opens a panel and, on confirm, saves whichever level, life and time fields are non-empty, then
 * loads the "menu" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TestController : MonoBehaviour {

	public GameObject menu;
	public InputField level;
	public InputField life;
	public InputField time;

	void Start () {
		
	}

	void Update () {
		
	}

	public void testMenuButton(){
		menu.SetActive (true);
	}

	public void menuOKButton(){
		// int.Parse throws on non-numeric text, which stops the method before the scene load.
		if (level.text != string.Empty) {
			PlayerPrefsManager.SetLevel (int.Parse (level.text));
		}
		if (life.text != string.Empty) {
			PlayerPrefsManager.SetLife (int.Parse (life.text));
		}
		if (time.text != string.Empty) {
			PlayerPrefsManager.SetGameTime (int.Parse (time.text));
		}
		Utils.LoadScene ("menu");
	}
}
