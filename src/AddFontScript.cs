/*
 * Makes sure every Text under this object carries a FontController, adding one where it is
 * missing. It runs at Start and again every frame, so Texts created later also get one.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddFontScript : MonoBehaviour {


    private Text[] texts;
	// Use this for initialization
	void Start () {
        addScript();
    }
	
	// Update is called once per frame
	void Update () {
        addScript();
    }

    private void addScript()
    {
        // The true argument includes inactive children.
        texts = GetComponentsInChildren<Text>(true);
        for (int i = 0; i < texts.Length; i++)
        {
            var fc = texts[i].transform.GetComponent<FontController>();

            if( fc == null)
            {
                texts[i].gameObject.AddComponent<FontController>();
            }
        }
    }
    
}
