// Stand-in for the Google Analytics v4 Unity plug-in: hits are printed, not sent.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour {

	public string bundleVersion;

	public void StartSession() {
		Debug.Log("[analytics] session started, version " + bundleVersion);
	}

	public void LogScreen(AppViewHitBuilder builder) {
		Debug.Log("[analytics] screen " + builder.GetScreenName());
	}

	public void LogEvent(EventHitBuilder builder) {
		Debug.Log("[analytics] event " + builder.GetEventCategory() + "/" + builder.GetEventAction() + "/" +
			builder.GetEventLabel() + "/" + builder.GetEventValue());
	}
}

public class AppViewHitBuilder {
	private string screenName = "";

	public AppViewHitBuilder SetScreenName(string screenName) {
		this.screenName = screenName;
		return this;
	}

	public string GetScreenName() {
		return screenName;
	}
}

public class EventHitBuilder {
	private string eventCategory = "";
	private string eventAction = "";
	private string eventLabel = "";
	private long eventValue;

	public EventHitBuilder SetEventCategory(string eventCategory) {
		this.eventCategory = eventCategory;
		return this;
	}

	public string GetEventCategory() {
		return eventCategory;
	}

	public EventHitBuilder SetEventAction(string eventAction) {
		this.eventAction = eventAction;
		return this;
	}

	public string GetEventAction() {
		return eventAction;
	}

	public EventHitBuilder SetEventLabel(string eventLabel) {
		this.eventLabel = eventLabel;
		return this;
	}

	public string GetEventLabel() {
		return eventLabel;
	}

	public EventHitBuilder SetEventValue(long eventValue) {
		this.eventValue = eventValue;
		return this;
	}

	public long GetEventValue() {
		return eventValue;
	}
}
