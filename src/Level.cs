using UnityEngine;
using UnityEngine.UI;

public class Level : MonoBehaviour {

	public int lvl;
	public bool isBoss;
	public bool isActive;
	public bool isPlayer;
	public bool isFriend;
	public Color levelColor;
	public Color[] backgroundColors;
	public Color[] gradientColors;

	// Levels at or above this get no rank badge.
	public static int maxLevel = 10000;

	private const int colorChangeLevel = 20;
	private const float gap = 22.5f;

	/// <summary>
	/// The place shown on the rank badge: 3 places for each level below maxLevel, never under 1.
	/// </summary>
	public static int rankCalculator(int level){
		int rank = (maxLevel - level) * 3;
		if (rank < 1) {
			rank = 1;
		}
		return rank;
	}

	public void onLevelChanged(){
		isBoss = Utils.isBossLevel (lvl) != null;

		// Same 20-level bands and blend as BackgroundColorController. Levels below 1 use the
		// first band.
		int level = Mathf.Max (lvl, 0);
		int colorIndex = level / colorChangeLevel;
		float blend = 1f - (float)(level - colorIndex * colorChangeLevel) / colorChangeLevel;
		colorIndex = colorIndex % backgroundColors.Length;
		int nextIndex = (colorIndex + 1) % backgroundColors.Length;
		Color cur = backgroundColors [colorIndex];
		Color next = backgroundColors [nextIndex];
		levelColor = new Color (cur.r * blend + next.r * (1 - blend), cur.g * blend + next.g * (1 - blend), cur.b * blend + next.b * (1 - blend));

		isFriend = false;
		if (PlayerPrefsManager.friendList != null) {
			foreach (Friend friend in PlayerPrefsManager.friendList) {
				if (!friend.stranger && friend.level == lvl) {
					isFriend = true;
					GameObject.Find ("LevelsController").GetComponent<LevelsController> ().enableFriend (friend, gameObject);
					break;
				}
			}
		}
		if (!isFriend) {
			transform.Find ("Friend").gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Shows only the i-th tile variant under "Tiles" (0 plain, 1 bonus, 2 and up a boss).
	/// </summary>
	public void enableChildAt(int i){
		Transform tiles = transform.Find ("Tiles");
		for (int j = 0; j < tiles.childCount; j++) {
			tiles.GetChild (j).gameObject.SetActive (j == i);
		}
	}

	public void setGlowActive(bool value){
		transform.Find ("Glow").gameObject.SetActive (value);
	}

	public void setRankActive(bool value){
		transform.Find ("Rank").gameObject.SetActive (value);
		if (value) {
			transform.Find ("Rank/Text").GetComponent<Text> ().text = rankCalculator (lvl) + LanguageScript.LevelsRankText;
		}
	}

	/// <summary>
	/// While the column is pushed up, a tile never goes above its slot at the bottom of the map,
	/// (lvl + 1) * 22.5, so the map stops at its first level.
	/// </summary>
	public void checkBottom2(){
		float nextYForThisGameObject = (lvl + 1) * gap;
		if (LevelsController.move.y > 0 && transform.localPosition.y > nextYForThisGameObject) {
			transform.localPosition = new Vector3 (0, nextYForThisGameObject, 0);
		}
	}
}
