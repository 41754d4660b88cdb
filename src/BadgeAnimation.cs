/*
 * Flies a badge image from a level's "Target" point to that level's player badge, then hands
 * control back to LevelsController. OnEnable finds the child of container whose Level.lvl equals
 * LevelsController.levelNumber, takes its badge sprites from the BadgeCalculator on the player,
 * and works out the badge index. If no child matches, start and target stay unset and the later
 * steps fail. Update runs the flight over about 0.7 seconds. When the flight ends, Update starts
 * the swap animation, puts the new sprite on the target at full opacity, and disables this object.
 * The next enable resets the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class BadgeAnimation : MonoBehaviour
{
    public GameObject container;
    public GameObject controller;
    GameObject start;
    GameObject target;

    public Sprite[] sprites;

    private float animationTime = 0.7f;
    public float waitTime;

    private bool running;
    private float lerpTime;
    private float speed;

    private int badge;

    void Awake()
    {
        running = false;
    }

    void OnEnable()
    {
        badge = 0;
        lerpTime = 0f;
        speed = 1f / animationTime;

        for (int i = 0; i < container.transform.childCount; i++)
        {
            GameObject child = container.transform.GetChild(i).gameObject;
            if (child.GetComponent<Level>().lvl == LevelsController.levelNumber)
            {
                start = child.transform.Find("Target").gameObject;
                target = child.transform.Find("Player/BadgeImage").gameObject;
                // The level's Bonus object is hidden while the badge animates.
                child.transform.Find("Bonus").gameObject.SetActive(false);
            }
        }
        sprites = target.transform.parent.GetComponent<BadgeCalculator>().badges;
        calculateBadge();
        Image ima = target.GetComponent<Image>();
        Color col = ima.color;
        col.a = 0;

        if (badge >= 0)
        {
            GetComponent<Image>().sprite = sprites[badge];
        }
        // Until the flight ends, the target shows the previous badge. When there is none, the
        // target is made fully transparent instead.
        if (badge - 1 >= 0)
        {
            ima.sprite = sprites[badge - 1];
        }
        else
        {
            ima.color = col;
        }

        Debug.Log("badge2  " + badge);
    }

    // Update is called once per frame
    void Update()
    {
        if (lerpTime < 1f)
        {
            // speed is 1/0.7, so lerpTime reaches 1 after about 0.7 seconds of frames.
            lerpTime += speed * Time.deltaTime;

            // The sine peaks at lerpTime 0.5, so the badge grows to twice its size halfway along
            // the path and returns to normal size at both ends.
            transform.localScale = Vector3.one + Vector3.one * Mathf.Clamp(Mathf.Sin(lerpTime * Mathf.PI), 0f, 1f);

            transform.position = Vector3.Lerp(start.transform.position, target.transform.position, Mathf.Clamp(lerpTime, 0f, 1f));
        }
        else
        {
            // This runs once, on the first frame with lerpTime at or above 1, because deactivating
            // the object stops further Updates.
            controller.transform.GetComponent<LevelsController>().startSwapAnimation();
            target.GetComponent<Image>().sprite = transform.GetComponent<Image>().sprite;
            Color col = target.GetComponent<Image>().color;
            col.a = 1;
            target.GetComponent<Image>().color = col;
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Badge index is one less than the first boss level the player has not passed. It is the last
    /// badge if every boss level is passed.
    /// </summary>
    private void calculateBadge()
    {
        int level = PlayerPrefsManager.GetLevel();
        badge = GameData.bossLevels.Count - 1;
        for (int i = 0; i < GameData.bossLevels.Count; i++)
        {
            // For example, with boss levels 10, 20 and 30 and saved level 21, 20 is not below 10
            // or 20 but is below 30, so badge is 1.
            if (level - 1 < GameData.bossLevels[i].level)
            {
                badge = i - 1;
                break;
            }
        }
        if (badge >= 0)
        {
            transform.GetComponent<Image>().sprite = sprites[badge];
        }
    }
}
