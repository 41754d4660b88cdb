/*
 * Keeps one analytics object alive across scene loads and forwards screen and event hits to its
 * GoogleAnalyticsV4 component. In Start, the first instance starts the session and survives loads,
 * while any later copy destroys its own GameObject.
 */
using UnityEngine;

public class GoogleAnalyticsScript : MonoBehaviour {

	public static GoogleAnalyticsScript instance;
	public GoogleAnalyticsV4 gav4;
	// Use this for initialization
	void Start ()
    {
        // This runs before the duplicate check, so every copy stamps the app version.
        gav4.bundleVersion = Application.version;
        if (instance == null) {
			instance = GetComponent<GoogleAnalyticsScript>();
            gav4.StartSession();
            DontDestroyOnLoad(this);
        } else {
			Destroy(gameObject);
		}
	}
	
	public void LogScreen(string name) {
		AppViewHitBuilder avhb = new AppViewHitBuilder();
		avhb.SetScreenName(name);
		gav4.LogScreen(avhb);
	}
	
	/// <summary>
	/// Each argument is copied into one event hit, which is then sent in a single call.
	/// </summary>
	public void LogEvent(string category, string action, string label, int value) {
		EventHitBuilder ehb = new EventHitBuilder();
		ehb.SetEventLabel(label);
		ehb.SetEventCategory(category);
		ehb.SetEventValue(value);
		ehb.SetEventAction(action);
		gav4.LogEvent(ehb);
	}
}
