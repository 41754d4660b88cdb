/*
 * Hides its own game object at start when the stored no-ad mode is nonzero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NoAdScript : MonoBehaviour {

	void Start () {
		if(PlayerPrefsManager.GetNoAdMode() != 0){
			this.gameObject.SetActive(false);
		}
	}
	
	void Update () {
		
	}
}
