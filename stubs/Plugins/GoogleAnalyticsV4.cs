// Stand-in for the Google Analytics v4 Unity plug-in: hits are printed, not sent.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour {

	public string bundleVersion;

	public void StartSession() {
		Debug.Log("[analytics] session started, version " + bundleVersion);
	}

	public void LogScreen(AppViewHitBuilder builder) {
		Debug.Log("[analytics] screen " + builder.screenName);
	}

	public void LogEvent(EventHitBuilder builder) {
		Debug.Log("[analytics] event " + builder.eventCategory + "/" + builder.eventAction + "/" +
			builder.eventLabel + "/" + builder.eventValue);
	}
}

public class AppViewHitBuilder {
	internal string screenName = "";

	public AppViewHitBuilder SetScreenName(string screenName) {
		this.screenName = screenName;
		return this;
	}
}

public class EventHitBuilder {
	internal string eventCategory = "";
	internal string eventAction = "";
	internal string eventLabel = "";
	internal long eventValue;

	public EventHitBuilder SetEventCategory(string eventCategory) {
		this.eventCategory = eventCategory;
		return this;
	}

	public EventHitBuilder SetEventAction(string eventAction) {
		this.eventAction = eventAction;
		return this;
	}

	public EventHitBuilder SetEventLabel(string eventLabel) {
		this.eventLabel = eventLabel;
		return this;
	}

	public EventHitBuilder SetEventValue(long eventValue) {
		this.eventValue = eventValue;
		return this;
	}
}
