using System.Collections;
using UnityEngine;

public class LevelPopAnimation : MonoBehaviour {

	private float popScale = 1.2f;
	private float popTime = 0.1f;
	private bool popping = false;
	private Vector3 baseScale;

	void Awake () {
		baseScale = transform.localScale;
	}

	// A pop runs to its end before another can start; these are called every frame while the
	// marker is in range.
	public void startBottomAnimation () {
		startPop ();
	}

	public void startTopAnimation () {
		startPop ();
	}

	private void startPop () {
		// Coroutines can't run on an inactive object.
		if (popping || !gameObject.activeInHierarchy) {
			return;
		}
		popping = true;
		StartCoroutine (pop ());
	}

	private IEnumerator pop () {
		yield return Utils.Scaler (baseScale * popScale, popTime, transform);
		yield return Utils.Scaler (baseScale, popTime, transform);
		popping = false;
	}

	// Deactivation stops the coroutine, so the marker is reset for the next pop.
	void OnDisable () {
		popping = false;
		transform.localScale = baseScale;
	}
}
