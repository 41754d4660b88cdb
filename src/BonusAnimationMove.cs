using UnityEngine;

public class BonusAnimationMove : MonoBehaviour {

	private float animationTime = 0.37f;
	private float timer;
	private bool moving = false;
	private Vector3 startPosition;

	/// <summary>
	/// Starts the pop-up at the bonus marker; it then moves to the centre of its parent, the
	/// Canvas.
	/// </summary>
	public void setPosition (Vector3 pos) {
		transform.position = pos;
		startPosition = pos;
		timer = 0f;
		moving = true;
	}

	void Update () {
		if (!moving) {
			return;
		}
		timer += Time.deltaTime;
		float t = Mathf.Clamp (timer / animationTime, 0f, 1f);
		transform.position = Vector3.Lerp (startPosition, transform.parent.position, t);
		if (t >= 1f) {
			transform.localPosition = Vector3.zero;
			moving = false;
		}
	}
}
