using UnityEngine;

public class LevelDoneAnimation : MonoBehaviour {

	public GameObject targetLevel;
	public GameObject badgeAnimation;
	public LevelsController controller;

	private float animationTime = 0.5f;
	private float timer;
	private Vector3 startPosition;

	void OnEnable () {
		timer = 0f;
		startPosition = transform.position;
	}

	/// <summary>
	/// Flies onto the tile of the level just passed, then hands over to the boss badge or to the
	/// level swap.
	/// </summary>
	void Update () {
		timer += Time.deltaTime;
		float t = Mathf.Clamp (timer / animationTime, 0f, 1f);
		transform.position = Vector3.Lerp (startPosition, targetLevel.transform.position, t);
		if (t >= 1f) {
			gameObject.SetActive (false);
			if (Utils.isBossLevel (LevelsController.levelNumber) != null) {
				badgeAnimation.SetActive (true);
			} else {
				controller.startSwapAnimation ();
			}
		}
	}
}
