using System.Collections;
using UnityEngine;

/// <summary>
/// Logs in to the game's server and applies the game data it answers. The bundled gamedata.json
/// is applied instead when the request fails.
/// </summary>
public class FetchScript : MonoBehaviour {

	/// <summary>
	/// The server's base URL, ending with a slash.
	/// </summary>
	public static string domain = "http://127.0.0.1:8080/";

	public void Login() {
		StartCoroutine(Fetch());
	}

	IEnumerator Fetch() {
		string url = domain + "login.php?UID=" + SystemInfo.deviceUniqueIdentifier +
			"&FBID=" + PlayerPrefsManager.GetFBID();
		WWW www = new WWW(url);
		yield return www;

		if (string.IsNullOrEmpty(www.error)) {
			GameData.Apply(www.text);
		} else {
			Debug.Log("Login error: " + www.error);
			GameData.Apply(Resources.Load<TextAsset>("gamedata").text);
		}
		// The fetched layout replaces the shop items built so far.
		GetComponent<ShopScript>().CreateShopItems();
	}
}
