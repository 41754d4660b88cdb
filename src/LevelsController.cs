/*
 * Drives a vertically scrolling level map built from a fixed pool of 35 tile objects that are
 * recycled as the player drags. Start reads the saved level, builds a per-level bonus table and
 * calls Init, which spawns the tiles; the opening coroutine then drops them into place and sets
 * animationDone, which unlocks scrolling in Update and touchMove. After a level is finished,
 * startSwapAnimation runs openAnimation, swapAnimation and closeWaveAnimation in sequence, each
 * starting the next, while the swapping flag blocks scrolling. ParseBonusString(GameObject) is the
 * shared refresh that redraws a tile from its lvl value whenever a tile is created, wrapped,
 * swapped or re-sorted.
 */
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

using UnityEngine.UI;
using System.Collections.Generic;
using LitJson;

public class LevelsController : MonoBehaviour {


	public GameObject levelPrefab;
    public Transform levelHolder;
    public Transform hole;
	public Transform scroller;
	public Animator holeAnimator;
    public Sprite[] levelImages;
	public Sprite [] bonusImages;
	private Sprite langFlag;

	/// <summary>
	/// Set to 1 when this screen is reached through the next-level flow; it changes the starting
	/// level, the sounds, the tile drop setup and whether the end-of-game animation is shown.
	/// </summary>
	public static int nextButtonActive;
	public Button nextButton;
	public Button homeButton;
	public bool animationDone = false;
	public GameObject EndGameAnimation;
	public GameObject BonusLevel;
    public GameObject tutorial;

	private bool swapping=false;
	public SingleShopItemController singleShopItemController;
	private string PlayerID;
	private bool bonusLevelFlag = false;
	private Texture2D profilePicture;
	private Texture2D placeholder;
	private float gap;
	private float dragSpeed;
	private float speedLimit;
	private float decelerationRate;
	private float firstTouch;
	private float dragPos;
	private float difference;
	/// <summary>
	/// Vertical offset applied to every tile in the current frame; it is static, so viewportControl
	/// and other tiles read the same value.
	/// </summary>
	public static Vector3 move;
	private int initialLevelCount;
	private int lowerIndex;
	private int upperIndex;
	private int levelMode;
	private bool isTouching = false;
	/// <summary>
	/// One character per level index; only '1' counts as a bonus in isBonus, while Start parses
	/// each character as a digit.
	/// </summary>
	public static string bonuses;
	/// <summary>
	/// Distance in local units that the opening animations travel before the swap starts.
	/// </summary>
	private float splitRange=120f;
	private float speed=400f;
	private GameObject mid;
	private bool splitting=false;
	/// <summary>
	/// The 35 recycled tile objects in creation order; their sibling order under the holder is
	/// maintained separately by the sort methods.
	/// </summary>
	public static ArrayList levels;
	/// <summary>
	/// Name of the tile treated as the current one; tiles are named by their level number, so
	/// lookups compare against this string.
	/// </summary>
	private string currentLevel;
	private float splitAmount=0;


	private GameObject levelContainer;
	public static int levelNumber;
	private int levelOffset =0;
	private GameObject curLevel;
	private GameObject nextLvl;
	private GameObject shadow;
	private Color friendColor;
	private Color playerColor;

	/// <summary>
	/// Per-level child index handed to Level.enableChildAt: 0 for levels at or below the player's,
	/// the bonus digit above it, and i + 2 for the i-th boss level.
	/// </summary>
	private int [] bonusInts;

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake(){
		langFlag = LanguageScript.GetFlag(PlayerPrefsManager.GetLanguage());

		profilePicture = Resources.Load("PlaceHolder") as Texture2D;
		shadow = GameObject.Find("Canvas/ShadowIso");
		levelContainer = scroller.GetChild(0).gameObject;

		// When returning after a level, the next button starts usable.
		if (nextButtonActive == 1)
		{
			nextButton.interactable = true;
		}


	}
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {


		if (PlayerPrefsManager.GetFacebookConnected() == 1) {
			PlayerID = PlayerPrefsManager.GetFBID();

		} else {
			PlayerID = SystemInfo.deviceUniqueIdentifier;
		}







		placeholder = Resources.Load ("PlaceHolder") as Texture2D;

		ColorUtility.TryParseHtmlString("#00C700", out playerColor);
		ColorUtility.TryParseHtmlString("#3B5998", out friendColor);

        currentLevel = PlayerPrefsManager.GetLevel().ToString();
		levelNumber = int.Parse (currentLevel);
		// Coming back from a finished level, the saved level is already advanced, so the screen
		// starts one lower and the swap animation then steps it up.
		if(nextButtonActive == 1){
			levelNumber--;
			currentLevel = levelNumber.ToString();
		}
		bonusInts = new int[bonuses.Length];
		for (int i = 0; i < bonusInts.Length; i++) {
			// Bonus markers are kept only for levels above the player's. Example: bonuses "0121",
			// levelNumber 1 gives bonusInts {0, 0, 2, 1}.
			if (i > levelNumber) {
				bonusInts [i] = int.Parse (bonuses [i] + "");
			} else {
				bonusInts[i] = 0;
			}
		}
		if (GameData.bossLevels != null) {
			for (int i = 0; i < GameData.bossLevels.Count; i++)
			{
				// Boss entries overwrite the bonus value for their level, so each boss level index
				// must be below bonuses.Length.
				bonusInts [GameData.bossLevels [i].level] = i + 2;
			}
		}
		AdManager.ShowBanner();


		if (nextButtonActive == 1) {
			SoundManager.instance.LevelsScreenOpening (0.67f);
		} else {
			SoundManager.instance.LevelsFromMenu(0.5f);
         }


        // Init must run before OpeningAnimation because the animation iterates the tiles Init
        // creates.
        Init();


			OpeningAnimation();

		
		isTouching = false;

    }

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		// Press starts a drag: any leftover momentum is cleared and the pointer height is stored
		// for per-frame deltas.
		if (Input.GetMouseButtonDown (0)) {
			move = Vector3.zero;
			firstTouch = Input.mousePosition.y;
			isTouching = true;
			GameObject tempContainer = scroller.transform.GetChild (0).gameObject;
			mid = tempContainer.transform.GetChild (tempContainer.transform.childCount / 2).gameObject;
				
		}
		if (Input.GetMouseButton (0)) {
			// While held, move is the pointer's vertical travel since the last frame, in screen
			// pixels, and the reference point is advanced each frame.
			difference = Input.mousePosition.y - firstTouch;
			move = new Vector3 (0, difference, 0);
			firstTouch = Input.mousePosition.y;
		}

		// On release, move keeps the last frame's delta, which touchMove then decays as momentum.
		if (Input.GetMouseButtonUp (0)) {

			dragSpeed = move.y/Time.deltaTime;
			isTouching = false;
		}

		touchMove ();
			
	}


	/// <summary>
	/// Each frame adds 4 to splitAmount, so the loop ends after 30 frames; tiles are visited from
	/// the top down and the visit stops at the current tile, which moves half as far as the others.
	/// </summary>
	IEnumerator openWaveAnimation(){
		swapping = true;
		splitAmount=0;
		GameObject container = scroller.GetChild (0).gameObject;
		while (splitAmount < splitRange) {
			splitAmount = splitAmount + speed*0.01f;
			for (int i = 0; i < container.transform.childCount; i++) {
				float lowest = ((35 - i)*4);
				float highest = splitRange - (i*4);
				GameObject temp = container.transform.GetChild (container.transform.childCount - 1 - i).gameObject;
				if (temp.name == currentLevel) {
					temp.transform.localPosition = temp.transform.localPosition + new Vector3(0, 1, 0) * 0.5f * speed*0.02f;
					break;
				} else if (splitAmount > lowest && highest > splitAmount) {
					temp.transform.localPosition = temp.transform.localPosition + new Vector3 (0, 1, 0) * speed*0.02f;
				}
			}
			yield return null;
		}
		StartCoroutine(swapAnimation());
	}



	IEnumerator closeWaveAnimation(){
		

        // Delay before the tiles fall back, giving the swap a moment to settle.
        yield return new WaitForSeconds (0.4f);

		float waitTime = 0f;
		int currentLevelIndex = -1;
		GameObject anchor = null;
		Vector2 anchorPosition = Vector2.zero;
		GameObject container = scroller.GetChild (0).gameObject;
		for (int i = 0; i < container.transform.childCount; i++) {
			GameObject temp = container.transform.GetChild(i).gameObject;
			int level = temp.GetComponent<Level> ().lvl;
			// Tiles below the current one get a zero delay; from the current tile upward each drop
			// starts 0.04 s after the previous one, giving a staggered fall.
			if (temp.name == currentLevel) {
                anchor = container.transform.GetChild (i-1).gameObject;
				currentLevelIndex = i;
				anchorPosition = anchor.GetComponent<RectTransform>().anchoredPosition;
				waitTime = 0.04f;
			}
			Vector2 destination = (i-currentLevelIndex+1 )*new Vector2(0,gap);
			destination += anchorPosition;

			// Each tile falls back over 0.2 s to the destination recorded in openAnimation and
			// shifted by swapAnimation.
			temp.GetComponent<LevelsDropAnimation> ().enabled = true;
			temp.GetComponent<LevelsDropAnimation>().SetTime(0.2f);
			temp.GetComponent<LevelsDropAnimation>().SetStartPosition();
			temp.GetComponent<LevelsDropAnimation>().StartAnimation();
			yield return new WaitForSeconds(waitTime);


		}

		// The current level now names the tile one higher, matching levelNumber after the swap.
		currentLevel = (int.Parse(currentLevel)+1).ToString();

		if (isBonus(levelNumber)) {
			// Removes the copy of the bonus icon made during the swap before the full bonus
			// animation is spawned at the question mark's position.
			Destroy (curLevel.transform.Find("Bonus(Clone)").gameObject);
			shadow.GetComponent<FadeAnimation>().fadeIn();
			GameObject bon = Instantiate (BonusLevel);
			bon.transform.GetComponent<BonusAnimationMove>().setPosition(curLevel.transform.Find("Bonus/Question").transform.position);
			bon.transform.parent = GameObject.Find ("Canvas").transform;
			curLevel.transform.Find ("Bonus").gameObject.SetActive (false);
			nextButton.GetComponent<Button> ().interactable = false;
		}

		// Scrolling stays locked until the drops have had time to finish.
		yield return new WaitForSeconds (0.21f);
		swapping = false;
		yield return null;
	}


	/// <summary>
	/// Entry point of the level-advance sequence: it raises every tile above the current one so the
	/// next swap has room, then chains into swapAnimation.
	/// </summary>
	IEnumerator openAnimation(){
		if(isBonus(levelNumber+1)){
			// Both buttons stay disabled while a bonus for the next level is pending;
			// closeWaveAnimation re-enables neither.
			nextButton.GetComponent<Button> ().interactable = false;
			homeButton.GetComponent<Button> ().interactable = false;

		}
		swapping = true;
		splitAmount=0;

		GameObject container = scroller.GetChild (0).gameObject;
		// Stores each tile's resting position as its drop destination so the later drop animation
		// returns tiles to their slots.
		for (int i = 0; i < container.transform.childCount; i++) {
			GameObject temp = container.transform.GetChild (i).gameObject;
			temp.GetComponent<LevelsDropAnimation> ().SetDestination(temp.transform.GetComponent<RectTransform> ().anchoredPosition);

		}
		while (splitAmount < splitRange) {
			
			// At speed 400, splitAmount reaches 120 after about 0.3 s; tiles above move 120 units
			// and the current tile 60, opening a gap above it.
			splitAmount = splitAmount + speed*Time.deltaTime;
			for (int i = 0; i < container.transform.childCount; i++) {
				GameObject temp = container.transform.GetChild (container.transform.childCount - 1 -i).gameObject;

				// Tiles are walked from the top; reaching the current tile breaks the loop, so
				// tiles below it never move.
				if (temp.name == currentLevel) {

					temp.transform.localPosition = temp.transform.localPosition + new Vector3(0, 1, 0) * 0.5f * speed*Time.deltaTime;
					break;
				}else{
					temp.transform.localPosition = temp.transform.localPosition + new Vector3 (0, 1, 0) * speed*Time.deltaTime;
				}
			}
			yield return null;
		}
		StartCoroutine(swapAnimation());
	}



	/// <summary>
	/// Reverses openAnimation by lowering the same tiles by the same amounts until splitAmount
	/// returns to zero, then advances the current level and snaps tiles to their grid heights.
	/// </summary>
	IEnumerator closeAnimation(){
		

		yield return new WaitForSeconds (0.4f);

		GameObject container = scroller.GetChild (0).gameObject;

		while (splitAmount > 0) {

			splitAmount = splitAmount - speed*Time.deltaTime;
			for (int i = 0; i < container.transform.childCount; i++) {
				GameObject temp = container.transform.GetChild (container.transform.childCount - 1 - i).gameObject;
				if (temp.name == currentLevel) {
					temp.transform.localPosition = temp.transform.localPosition - new Vector3 (0, 1, 0) * 0.5f * speed*Time.deltaTime;
					curLevel = temp;
					break;
				} else {
					temp.transform.localPosition = temp.transform.localPosition - new Vector3 (0, 1, 0) * speed*Time.deltaTime;
				}
			}
			yield return null;
		}

		currentLevel = (int.Parse(currentLevel)+1).ToString();
		calculatePositions();
		if (isBonus(levelNumber)) {
			shadow.GetComponent<FadeAnimation>().fadeIn();
			GameObject bon = Instantiate (BonusLevel);
			bon.transform.GetComponent<BonusAnimationMove>().setPosition(curLevel.transform.Find("Bonus/Question").transform.position);
			bon.transform.parent = GameObject.Find ("Canvas").transform;
			curLevel.transform.Find ("Bonus").gameObject.SetActive (false);

		}

		swapping = false;
	}

	/// <summary>
	/// Moves the current tile up and the tile above it down at the same speed until they have
	/// exchanged places.
	/// </summary>
	IEnumerator swapAnimation(){
		float speedMult = 1;
        yield return new WaitForSeconds(0.4f);

		GameObject container = scroller.GetChild (0).gameObject;
		GameObject currentLvl = null;
		nextLvl = null;
		for (int i = 0; i < container.transform.childCount; i++) {
			GameObject temp = container.transform.GetChild(i).gameObject;
			if (temp.name == currentLevel) {
				currentLvl = temp;
				// The tile above the current one is the next sibling, which relies on siblings
				// being in ascending lvl order.
				nextLvl = container.transform.GetChild (i + 1).gameObject;

			}
		}
		curLevel = currentLvl;

        float procces = splitRange;
		float currentStartPosition = currentLvl.transform.position.y;
		float nextStartPosition = nextLvl.transform.position.y;
		bool switchFlag = true;
		while (nextLvl.transform.position.y > currentStartPosition) {
			procces = procces - speed*Time.deltaTime;

			currentLvl.transform.localPosition = currentLvl.transform.localPosition +  new Vector3 (0, 1, 0) * speed*speedMult*Time.deltaTime;
			nextLvl.transform.localPosition = nextLvl.transform.localPosition - new Vector3(0, 1, 0) * speed*speedMult*Time.deltaTime;

			// Runs once, at the moment the two tiles cross: their lvl values are exchanged by one
			// step each, the player's level advances, and both are redrawn.
			if (currentLvl.transform.position.y > nextLvl.transform.position.y && switchFlag == true) {
				if (isBonus (levelNumber + 1)) {
					nextLvl.transform.Find ("Bonus").gameObject.SetActive (false);
					curLevel.transform.Find ("Bonus").gameObject.SetActive (true);

					// Leaves a visible copy of the bonus icon on the moving tile;
					// closeWaveAnimation destroys it by its clone name.
					GameObject dummyBonus = Instantiate (curLevel.transform.Find ("Bonus").gameObject);
					dummyBonus.transform.parent = curLevel.transform;
					dummyBonus.transform.position = curLevel.transform.Find ("Bonus").gameObject.transform.position;
					dummyBonus.transform.localScale = curLevel.transform.Find ("Bonus").gameObject.transform.localScale;
					Debug.Log(curLevel.transform.Find ("Bonus").gameObject.activeSelf);
					Debug.Log ("Bonus");
					
				}
				switchFlag = false;
				nextLvl.transform.GetComponent<Level> ().lvl--;
				currentLvl.transform.GetComponent<Level> ().lvl++;
				currentLvl.name = currentLvl.transform.GetComponent<Level> ().lvl.ToString();
				nextLvl.name = nextLvl.transform.GetComponent<Level> ().lvl.ToString();
				levelNumber++;

				ParseBonusString (nextLvl);
				ParseBonusString (currentLvl);
			}
			yield return null;
		}

		// set positions
		currentLvl.transform.position = new Vector3(currentLvl.transform.position.x,nextStartPosition,currentLvl.transform.position.z);
		nextLvl.transform.position = new Vector3(nextLvl.transform.position.x,currentStartPosition	,nextLvl.transform.position.z);


		//	set names
		string tempString = currentLvl.name;
		currentLvl.name = nextLvl.name;
		nextLvl.name = tempString;

		// Restores ascending sibling order after the lvl values changed.
		sort2 ();

		// The drop destinations follow the tiles: the one that moved up gains one gap and the one
		// that moved down loses one.
		Vector2 tempPosition = currentLvl.transform.GetComponent<LevelsDropAnimation> ().getDestination();
		tempPosition.y = tempPosition.y + gap;
		currentLvl.transform.GetComponent<LevelsDropAnimation> ().SetDestination (tempPosition);
		tempPosition = nextLvl.transform.GetComponent<LevelsDropAnimation> ().getDestination();
		tempPosition.y = tempPosition.y - gap;
		nextLvl.transform.GetComponent<LevelsDropAnimation> ().SetDestination (tempPosition);

		StartCoroutine(closeWaveAnimation());
	}

	/// <summary>
	/// Places child i at height i * gap, so sibling order becomes vertical order.
	/// </summary>
	void calculatePositions(){
		GameObject container = scroller.GetChild (0).gameObject;
		for (int i = 0; i < container.transform.childCount; i++) {
			GameObject temp = container.transform.GetChild(i).gameObject;
			temp.transform.localPosition = new Vector3 (temp.transform.localPosition.x, i * gap, temp.transform.localPosition.z);
		}
	}

	/// <summary>
	/// Applies the frame's movement to all tiles and wraps any tile leaving the 787.5-unit band (35
	/// tiles × 22.5) to the opposite end with its level shifted by 35.
	/// </summary>
	void touchMove(){
		bool resort = false;
		if (animationDone == true && swapping == false) {
			if (isTouching == false) {
				// With no touch, if the top tile is more than 50 levels above the player, a pull
				// of 5 units per extra level moves the view back. Example: top 80, player 20 gives
				// move.y = 50.
				int highestLevel = levelContainer.transform.GetChild (levelContainer.transform.childCount - 1).GetComponent<Level> ().lvl;
				int delta = highestLevel - levelNumber;
				if (delta > 50) {
					move.y = (delta - 50) * 5;
					
				}

				// Momentum decays by 1.1 × move per second; below 0.5 units it is zeroed and
				// isTouching is set, which skips this branch until the next release.
				move -= 1.1f*move*Time.deltaTime;
				if (Mathf.Abs (move.y) < 0.5f) {
					move = Vector2.zero;
					isTouching = true;

				
				}
			}

			for (int i = 0; i < levels.Count; i++) {
				GameObject temp = (GameObject)levels [i];
				temp.transform.position += move;
				Vector3 localPosition=temp.transform.localPosition;
				float previousY = localPosition.y;
				// Adding 7875 (ten bands) keeps the value positive before the modulo. Example: y =
				// 790 becomes 8665 % 787.5 = 2.5, so the tile reappears at the bottom.
				localPosition.y = (localPosition.y + 7875) % 787.5f;

				temp.transform.localPosition = localPosition;

				

				// A tile pushed above the band lands at the bottom, so it now shows the level 35
				// below; its label is hidden for levels 0 and below.
				if (previousY >= 787.5f) { // yukari
					resort = true;
					int tempLvl = temp.transform.GetComponent<Level> ().lvl;
					tempLvl = tempLvl - 35;
					temp.transform.GetComponent<Level> ().lvl = tempLvl;
					temp.name = tempLvl.ToString();
					temp.transform.GetComponent<Level> ().lvl = tempLvl;
					ParseBonusString (temp);
					if (tempLvl > 0) {
						temp.transform.Find ("LevelText").gameObject.SetActive (true);
					} else {
						temp.transform.Find ("LevelText").gameObject.SetActive (false);
					}

				} 
				// A tile pushed below the band lands at the top, so it now shows the level 35
				// above.
				if ( previousY < 0) { //asagi

					resort = true;
					int tempLvl = temp.transform.GetComponent<Level> ().lvl;
					tempLvl = tempLvl + 35;
					temp.transform.GetComponent<Level> ().lvl = tempLvl;
					temp.name = tempLvl.ToString();
					ParseBonusString (temp);



				} 
			}

			
			// Each tile's Level component applies its own bottom limit every frame.
			checkBottom3();
			if (resort) {
				sort2();
	
			}
     
		}
	}


	/// <summary>
	/// Stops upward motion when the bottom tile's level is -1 or lower, shifting all tiles so level
	/// -1 sits at height 0. Example: bottom lvl -3 at y 10 gives a shift of -(22.5 × 2 + 10) = -55.
	/// </summary>
	void checkBottom () {
		int bottomLevel = scroller.transform.GetChild (0).transform.GetChild (0).transform.GetComponent<Level> ().lvl;
		if (bottomLevel<= -1 &&  move.y>0) {
			float tempY = gap*(-1 - bottomLevel) + scroller.transform.GetChild (0).transform.GetChild (0).transform.localPosition.y;
			move.y = -1*tempY;
			for( int i=0;i<levels.Count;i++){

				GameObject temp =(GameObject)levels[i];
				temp.transform.localPosition +=  move ;

			}

			move = Vector3.zero;



		}

	
	}

	/// <summary>
	/// Uses the 16th child as a reference; when moving up past its limit, any tile above (lvl + 1)
	/// × gap is clamped there. Example: lvl 3 is clamped at 90.
	/// </summary>
	void checkBottom2 () {
		int top =scroller.transform.GetChild (0).transform.GetChild (15).transform.GetComponent<Level> ().lvl;

		float targetY = (top + 1) * gap; 

		if (move.y > 0 && targetY<scroller.transform.GetChild (0).transform.GetChild (15).transform.position.y) {

			for (int i = 0; i < scroller.transform.GetChild (0).transform.childCount; i++) {

				GameObject temp = scroller.transform.GetChild (0).transform.GetChild (i).gameObject;

				float nextYForThisGameObject = (temp.transform.GetComponent<Level> ().lvl + 1) * gap;

				if (temp.transform.localPosition.y > nextYForThisGameObject) {

					temp.transform.localPosition = new Vector3(0, nextYForThisGameObject,0);

				}
				ParseBonusString (temp);
			}
		}
	}
	void checkBottom3(){
		for (int i = 0; i < scroller.GetChild(0).transform.childCount; i++) {
			scroller.GetChild(0).transform.GetChild(i).transform.GetComponent<Level>().checkBottom2();
		}
	}
	/// <summary>
	/// Each outer pass walks the children from the front, carrying the larger lvl rightward by
	/// moving it to the compared sibling's index; one pass per child leaves higher levels at higher
	/// sibling indices. The element carried at the end of each pass is redrawn.
	/// </summary>
	void sort2(){

		GameObject container = scroller.transform.GetChild (0).gameObject;
		for (int i = 0; i < container.transform.childCount; i++) {
			GameObject temp = container.transform.GetChild (container.transform.childCount - 1 - i).gameObject;
			for (int j = 0; j < container.transform.childCount; j++) {
				if (temp.GetComponent<Level> ().lvl >
					container.transform.GetChild (j).gameObject.GetComponent<Level> ().lvl) {

					temp.transform.SetSiblingIndex (container.transform.GetChild(j).transform.GetSiblingIndex());
					

				} else {
					temp = container.transform.GetChild (j).gameObject;

				}

			}
			ParseBonusString (temp);
		}
	}

	void sort3(){
		GameObject container = scroller.transform.GetChild (0).gameObject;
		for (int i = container.transform.childCount - 1; i <= 0; i--) {
			GameObject temp = container.transform.GetChild (i).gameObject;
			// Converts height to an index counted from the top. Example: y = 45 with gap 22.5
			// gives 34 - 2 = 32.
			int sibDestination = 34-(int)(temp.transform.localPosition.y / gap);
			if (sibDestination < i) {
				i++;
			}
			temp.transform.SetSiblingIndex (34-(int)(temp.transform.localPosition.y / gap));

		}
	}
	/// <summary>
	/// Reorders siblings by offset from the lowest level among the tiles and rewrites labels for
	/// multiples of levelMode; adding 350 keeps the modulo operand non-negative.
	/// </summary>
	void sort () {

        int tempMin = ((GameObject)levels[0]).GetComponent<Level>().lvl;



        for ( int i = 0; i < levels.Count; i++ )
        {
			GameObject temp = (GameObject)levels[i];
			int lvltemp = temp.transform.GetComponent<Level>().lvl;
			ParseBonusString (temp);

            if ( lvltemp < tempMin )
            {
                tempMin = lvltemp;
            }
            
        }


		if (move.y > 0) {

			for (int i = levels.Count - 1; i >= 0; i--)
			{
				GameObject temp = (GameObject)levels [i];
				temp.transform.SetSiblingIndex( (temp.transform.GetComponent<Level> ().lvl - tempMin+350)%35);

				int newLvl = temp.GetComponent<Level> ().lvl;
				if (newLvl % levelMode == 0) {
					temp.transform.Find ("LevelText").GetComponent<Text> ().text = LanguageScript.LevelsScreenLevelText.Replace("%@",newLvl.ToString());
				}
                else {
					temp.transform.Find("LevelText").GetComponent<Text>().text =string.Empty;
                }

            }

		}
		if (move.y < 0) {
			GameObject container = scroller.GetChild (0).gameObject;
			for (int i = container.transform.childCount - 1; i >= 0; i--)
			{
				GameObject temp = container.transform.GetChild (i).gameObject;
				int target = (temp.transform.GetComponent<Level> ().lvl - tempMin+350)%35;

				// Moving a tile to a lower index shifts a new tile into position i, so i is raised
				// to revisit that position after the loop's decrement.
				if(target<temp.transform.GetSiblingIndex()){
					i++;
				}else{
					i--;
				}
				temp.transform.SetSiblingIndex(target);

                int newLvl = temp.GetComponent<Level>().lvl;

                if (newLvl % levelMode == 0)
                {
					temp.transform.Find("LevelText").GetComponent<Text>().text = LanguageScript.LevelsScreenLevelText.Replace ("%@", newLvl.ToString ());
                }
                else
                {
					temp.transform.Find ("LevelText").GetComponent<Text> ().text = string.Empty;
                }


			}
		}
	}

	void OpeningAnimation(){
		StartCoroutine (AnimationThread ());
	}

	/// <summary>
	/// Drops the tiles one after another, 0.05 s apart for the first ten and 0.005 s after that,
	/// then waits a second before enabling scrolling and boss glows.
	/// </summary>
	private IEnumerator AnimationThread(){
		yield return new WaitForSeconds (0.1f);

		yield return new WaitForSeconds (0f);
		int counter = 0;
		float waittime = 0.05f;
		foreach (Transform t in levelHolder) {
			counter++;
			if (counter > 10) {
				waittime = 0.005f;
			}
			t.GetComponent<LevelsDropAnimation>().StartAnimation ();
			yield return new WaitForSeconds (waittime);
		}

		yield return new WaitForSeconds (1f);

		animationDone = true;
		foreach (Transform t in levelHolder) {
			if(t.GetComponent<Level>().isBoss){
				t.GetComponent<Level>().setGlowActive(true);
			}


		}

	}
	 
	private void Init(){
		

		// Places the player's tile at child index 16 of 35. Example: level 40 gives offset 23,
		// tiles 24 to 58, and the player at 16 × 22.5 = 360. Low levels start the list at level -1
		// instead.
		if(levelNumber>17){

			levelOffset = levelNumber - 17;
		}else{
			levelOffset = -2;
		}


		levels = new ArrayList();
		initialLevelCount = 35;
		lowerIndex = 1;
		upperIndex = initialLevelCount;
		hole.localScale = Vector3.one;
		gap = 22.5f;

		dragSpeed = 0;
		speedLimit = 1200;
		decelerationRate = 5;

		isTouching = false;

		levelMode = 10;
		for (int i = 0; i < initialLevelCount; i++) {
			// Tiles animate their drop only when not arriving through the next-level flow.
			levels.Add (InstantiateLevel (levelOffset +i+1, (!(nextButtonActive==1)), false));
		}

				
		// The color comes from a temporary level tile; its alpha is then raised from 0.3 to fully
		// opaque.
		Color tempColor = getLevelColor(levelNumber);
		tempColor.a = 1.0f;
		EndGameAnimation.transform.GetComponent<Image> ().color = tempColor;

		if (nextButtonActive == 1) {
			EndGameAnimation.gameObject.SetActive (true);
		}
	}



	/// <summary>
	/// Creates one tile for a level number, places it at height (slot) × gap, sets its flags and
	/// labels, and optionally puts it first among siblings.
	/// </summary>
	private GameObject InstantiateLevel(int index, bool willAnimate, bool asFirstChild){
		GameObject tile = Instantiate (levelPrefab);
		tile.transform.Find ("Friend/Rank/Mask/Flag").transform.GetComponent<Image> ().sprite = langFlag;
		tile.transform.Find ("Player/Rank/Mask/Flag").transform.GetComponent<Image> ().sprite = langFlag;
		tile.transform.Find ("Rank/Frame/Flag").transform.GetComponent<Image> ().sprite = langFlag;
		// The tile one below the player's level becomes curLevel and the end-of-game animation's
		// target.
		if (levelNumber == index + 1) {
			curLevel = tile;
			EndGameAnimation.transform.GetComponent<LevelDoneAnimation> ().targetLevel = curLevel;
		}

		tile.name = index.ToString ();
		tile.transform.SetParent (levelHolder);
		tile.transform.localPosition = new Vector3 (0, (index - 1 - levelOffset) * gap, 0);
		tile.transform.localScale = Vector3.one;
		tile.GetComponent<Level> ().lvl = index;
		ParseBonusString (tile);

		if (willAnimate == false) {
			tile.GetComponent<LevelsDropAnimation> ().enabled = false;
			tile.GetComponent<Level>().isActive = true;
		}	
		// The avatar download is started only for the player's own tile when a social account is
		// linked.
		if (levelNumber == index && PlayerPrefsManager.GetFacebookConnected() != 0) {
			StartCoroutine (loadPicture (tile.transform.Find("Player").Find("Frame").Find("Mask").Find("Avatar").gameObject));
		}




		if (asFirstChild) {
			tile.transform.SetAsFirstSibling ();
		}

		if (index % levelMode == 0) {
			tile.transform.Find ("LevelText").GetComponent<Text> ().text = LanguageScript.LevelsScreenLevelText.Replace("%@",index.ToString());
		}

		if (nextButtonActive != 1) {
			tile.GetComponent<LevelsDropAnimation>().init ();
		}
		ParseBonusString (tile);

		return tile;
	}
		


	/// <summary>
	/// Selects a tile sprite by bonus character: '1' gives levelImages[2], '2' gives
	/// levelImages[3], anything else or an index outside the string gives levelImages[1], so at
	/// least four sprites are needed.
	/// </summary>
	private Sprite ParseBonusString(int index){
		if (index < bonuses.Length && index >= 0) {
			if (bonuses [index] == '1') {
				return levelImages [2];
			} else {
				if (bonuses [index] == '2') {
					return levelImages [3];
				}
				return levelImages [1];
			}
		} else {
			return levelImages [1];
		}
	}

	/// <summary>
	/// Redraws a tile from its lvl: bonus child, rank badge, every-tenth label, and player or
	/// friend markers. It is called after any change to a tile's level.
	/// </summary>
	private void ParseBonusString(GameObject tempLevel){
		Level level = tempLevel.GetComponent<Level> ();
		GameObject tempPlayer = tempLevel.transform.Find ("Player").gameObject;
		GameObject tempFriend = tempLevel.transform.Find ("Friend").gameObject;
		GameObject tempLevelText = tempLevel.transform.Find("LevelText").gameObject;
		int localIndex = tempLevel.transform.GetComponent<Level> ().lvl;
		tempLevelText.gameObject.SetActive (false);

        tempLevel.GetComponent<Level>().onLevelChanged();


        if (localIndex < bonuses.Length && localIndex >= 0) {
			level.enableChildAt (bonusInts [localIndex]);
		}

			if (level.lvl < Level.maxLevel) {
				// The rank badge shows on levels ending in 5 below the maximum, such as 15 or 25;
				// with C# remainder, -5 gives -5, so negative levels have no badge.
				if (level.lvl % 10 == 5) {
					if (level.lvl < Level.maxLevel) {

						level.setRankActive (true);
					}
				} else {
					
					level.setRankActive (false);
				}
			}
			if (level.lvl % levelMode == 0) {
				tempLevelText.gameObject.SetActive (true);
				tempLevelText.GetComponent<Text> ().text = LanguageScript.LevelsScreenLevelText.Replace("%@",tempLevel.name);



				// Level 0 gets no label text even though it is a multiple of levelMode.
				if (localIndex == 0) {
					tempLevelText.GetComponent<Text> ().text = string.Empty;
				}
			} else {
				tempLevelText.gameObject.SetActive (false);
				tempLevelText.GetComponent<Text> ().text = string.Empty;
			}


			if (levelNumber == localIndex) {
				level.isPlayer = true;
				level.isFriend = false;
				enablePlayer (tempLevel);
				tempFriend.gameObject.SetActive (false);
				tempLevel.transform.Find ("Rank").gameObject.SetActive (false);
				bool isRankFound = false;
				// The rank comes from the friend list entry whose id matches PlayerID; without a
				// match it is computed from the level and given a trailing period.
				if(PlayerPrefsManager.friendList!=null){
					for (int i = 0; i < PlayerPrefsManager.friendList.Count; i++) {
						Friend tempFriends = PlayerPrefsManager.friendList [i];
						if (tempFriends.id == PlayerID) {
							tempLevel.transform.Find ("Player/Rank/Text").GetComponent<Text> ().text = tempFriends.place.ToString();
							isRankFound = true;	 //if rank is found in friendlist
						}
					}
				}

				if (isRankFound == false) {
					tempLevel.transform.Find ("Player/Rank/Text").GetComponent<Text> ().text = Level.rankCalculator(levelNumber).ToString()+".";
				}



				// The player's own tile hides its bonus icon; other bonus tiles show theirs.
				if (isBonus (localIndex) == true) {
					tempLevel.transform.Find ("Bonus").gameObject.SetActive (false);
				}

			} else {
				
				if (isBonus (localIndex)) {
					tempLevel.transform.Find ("Bonus").gameObject.SetActive (true);
				}
				level.isPlayer = false;
				tempPlayer.gameObject.SetActive (false);
			}
	

	}

	public void HomeButtonOnClick(){
		SoundManager.instance.Click ();
        SoundManager.instance.StopSounds();
		Utils.LoadScene ("menu");
	}

	public void NextButtonOnClick(){
		SoundManager.instance.Click();
        SoundManager.instance.StopSounds();
        Utils.LoadScene("game");
	}


	public void startSwapAnimation(){
		StartCoroutine (openAnimation ());
	}

	/// <summary>
	/// True only for an in-range index whose character is '1'; boss levels and digit '2' do not
	/// count.
	/// </summary>
	public static bool isBonus(int index){
		if (index < bonuses.Length && index >= 0) {
			if (bonuses [index] == '1') {

				return true;
			} else {
				return false;
			}
		} else {
			return false;
		}
	}


	/// <summary>
	/// Downloads the player's profile picture using the stored social ID and puts it on the given
	/// avatar; an image under 20 pixels tall is replaced by the placeholder.
	/// </summary>
	public IEnumerator loadPicture(GameObject img){
		WWW w = new WWW ("http://graph.facebook.com/" + PlayerPrefsManager.GetFBID() + "/picture");
		yield return w;

		string _data = "";

		foreach (var _key  in w.responseHeaders) {
			_data += "Key : " + _key.Key + "   Value: " + _key.Value + "\n";
		}

		_data += "Size : " + w.size + "\n";
		_data += "Data : " +  w.data + "\n";

		if (w.texture.height < 20) {
			profilePicture = Resources.Load ("PlaceHolder") as Texture2D;
		} else {
			profilePicture = w.texture;
		}

		img.GetComponent<RawImage> ().texture = profilePicture;
	


	}

	private IEnumerator test(){
		WWW www = new WWW ("http://dev.example/?URL=mobil/icerikler/0/1");
		yield return null;
		Debug.Log (www.text);
	}


	public void RemoveAdsButtonOnClick(){
        singleShopItemController.InitializePopup (ShopItems.REMOVEADS, 0);
	}

	/// <summary>
	/// Fills a tile's friend badge with the friend's picture and level and shows it.
	/// </summary>
	public void enableFriend(Friend friend, GameObject lvl){
		lvl.transform.Find ("Friend/Frame/Mask/Avatar").GetComponent<RawImage> ().texture = friend.tex;
		lvl.transform.Find ("Friend/LevelFrame/LevelText").GetComponent<Text> ().text = friend.level.ToString();	//level
		lvl.transform.Find ("Friend").transform.gameObject.SetActive (true);
	}


	/// <summary>
	/// Shows the player's badge with the cached profile picture and the current levelNumber.
	/// </summary>
	public void enablePlayer(GameObject lvl){
		lvl.transform.Find ("Player/Frame/Mask/Avatar").GetComponent<RawImage> ().texture = profilePicture;
		lvl.transform.Find ("Player/LevelFrame/LevelText").GetComponent<Text> ().text = levelNumber.ToString();	//level
		lvl.transform.Find ("Player").transform.gameObject.SetActive (true);
	}


	/// <summary>
	/// Shows, hides and animates a tile's bonus, friend and player badges based on scroll direction
	/// and local height; badges are shown only where the tile's isFriend and isPlayer flags allow.
	/// </summary>
	public void viewportControl(GameObject temp){
		float tempYPos = temp.transform.localPosition.y;
		Level level = temp.GetComponent<Level> ();



		// Moving down: tiles under 66 play the bottom pop, and tiles under 675 show their badges
		// with the top pop.
		if (move.y < 0f) {

			if(tempYPos < 66f){
				temp.transform.Find ("Bonus").GetComponent<LevelPopAnimation>().startBottomAnimation();
				temp.transform.Find ("Friend").GetComponent<LevelPopAnimation>().startBottomAnimation();
				temp.transform.Find ("Player").GetComponent<LevelPopAnimation>().startBottomAnimation();
			}
			
			if (tempYPos < 675) {
				temp.transform.Find ("Bonus").gameObject.SetActive (true);
				temp.transform.Find ("Friend").gameObject.SetActive (level.isFriend);
				temp.transform.Find ("Player").gameObject.SetActive (level.isPlayer);
				temp.transform.Find ("Bonus").GetComponent<LevelPopAnimation>().startTopAnimation();
				temp.transform.Find ("Friend").GetComponent<LevelPopAnimation>().startTopAnimation();
				temp.transform.Find ("Player").GetComponent<LevelPopAnimation>().startTopAnimation();
			} else {
				temp.transform.Find("Bonus").gameObject.SetActive(false);
				temp.transform.Find("Friend").gameObject.SetActive(false);
				temp.transform.Find("Player").gameObject.SetActive(false);
			}
		}

		// Moving up: tiles above 37 show their badges with the bottom pop, and tiles above 572
		// also play the top pop.
		if (move.y > 0) {

			if(tempYPos > 37f){
				temp.transform.Find("Bonus").gameObject.SetActive(true);
				temp.transform.Find ("Friend").gameObject.SetActive (level.isFriend);
				temp.transform.Find ("Player").gameObject.SetActive (level.isPlayer);
				temp.transform.Find ("Bonus").GetComponent<LevelPopAnimation>().startBottomAnimation();
				temp.transform.Find ("Friend").GetComponent<LevelPopAnimation>().startBottomAnimation();
				temp.transform.Find ("Player").GetComponent<LevelPopAnimation>().startBottomAnimation();

			}else{
				temp.transform.Find("Bonus").gameObject.SetActive(false);
				temp.transform.Find("Friend").gameObject.SetActive(false);
				temp.transform.Find("Player").gameObject.SetActive(false);
			}

			if (tempYPos > 572) {

				temp.transform.Find ("Bonus").GetComponent<LevelPopAnimation>().startTopAnimation();
				temp.transform.Find ("Friend").GetComponent<LevelPopAnimation>().startTopAnimation();
				temp.transform.Find ("Player").GetComponent<LevelPopAnimation>().startTopAnimation();
			}

		}
	}

	/// <summary>
	/// Runs viewportControl on every tile once per frame for as long as the coroutine lives.
	/// </summary>
	private IEnumerator viewportThread(){
		while(true){
			yield return null;
			for (int i = 0; i < levelContainer.transform.childCount; i++) {
				GameObject temp = levelContainer.transform.GetChild (i).gameObject;
				viewportControl (temp);
			}
		}
	}

	/// <summary>
	/// Builds a temporary level tile from Resources, lets Level.onLevelChanged compute the color
	/// for that level, destroys the tile, and returns the color at alpha 0.3.
	/// </summary>
	public static Color getLevelColor(int level){
		Color levelColor = Color.white;
		GameObject levelResource = (GameObject)Instantiate(Resources.Load("_prefabs/level",typeof(GameObject)));
		Level levelTemp = levelResource.GetComponent<Level> ();
		levelTemp.lvl = level;
		levelTemp.onLevelChanged ();
		levelColor = levelTemp.levelColor;
		Destroy (levelResource.gameObject);
		levelColor.a = 0.3f;
		return levelColor;

	}


}
