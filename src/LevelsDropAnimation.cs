using UnityEngine;

public class LevelsDropAnimation : MonoBehaviour {

	// How far above its destination a tile starts its first drop: about the column's height, so
	// it falls in from out of view.
	private float dropHeight = 800f;
	private float time = 0.5f;
	private float timer;
	private bool running = false;

	private Vector2 startPosition;
	private Vector2 destination;
	private RectTransform rectTransform;

	void Awake () {
		rectTransform = GetComponent<RectTransform> ();
	}

	/// <summary>
	/// Records where the tile belongs and puts it above that spot, ready to drop.
	/// </summary>
	public void init () {
		destination = rectTransform.anchoredPosition;
		startPosition = destination + new Vector2 (0, dropHeight);
		rectTransform.anchoredPosition = startPosition;
	}

	public void StartAnimation () {
		timer = 0f;
		running = true;
	}

	public void SetTime (float t) {
		time = t;
	}

	public void SetStartPosition () {
		startPosition = rectTransform.anchoredPosition;
	}

	public void SetDestination (Vector2 d) {
		destination = d;
	}

	public Vector2 getDestination () {
		return destination;
	}

	void Update () {
		if (!running) {
			return;
		}
		timer += Time.deltaTime;
		float t = Mathf.Clamp (timer / time, 0f, 1f);
		rectTransform.anchoredPosition = startPosition + (destination - startPosition) * t;
		if (t >= 1f) {
			running = false;
			GetComponent<Level> ().isActive = true;
		}
	}
}
