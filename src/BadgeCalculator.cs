/*
 * Shows the player's current badge on the child image "BadgeImage" when the scene starts. Start
 * reads the saved level and derives the badge index from GameData.bossLevels. It shows that sprite
 * fully opaque, or makes the image transparent when the index is below zero. If the saved level is
 * exactly one past a boss level and LevelsController.nextButtonActive is 1, it shows the previous
 * badge instead. That is the same previous badge BadgeAnimation puts on this image before its
 * flight ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class BadgeCalculator : MonoBehaviour
{
    public Sprite[] badges;
    int level;
    int badge;
    float lerpTime;
    void Start()
    {
        badge = 0;
        // The level field must be set here, before isSwapping reads it. calculateBadge reads its
        // own copy.
        level = PlayerPrefsManager.GetLevel();
        calculateBadge();
        Color col = transform.Find("BadgeImage").GetComponent<Image>().color;
        if (badge >= 0)
        {
            transform.Find("BadgeImage").GetComponent<Image>().sprite = badges[badge];
            col.a = 1f;
            transform.Find("BadgeImage").GetComponent<Image>().color = col;
        }
        else
        {
            col.a = 0f;
            transform.Find("BadgeImage").GetComponent<Image>().color = col;
        }
        if (isSwapping() && LevelsController.nextButtonActive == 1)
        {
            setPreviousBadge();
            Debug.Log("Boss");
        }
        Debug.Log("badge  " + badge);
    }

    void Update()
    {

    }

    public void setPreviousBadge()
    {
        // Index 0 has no earlier badge, so the image is hidden. A negative index, meaning no badge
        // yet, is hidden too.
        if (badge < 1)
        {
            Color col = transform.Find("BadgeImage").GetComponent<Image>().color;
            col.a = 0;
            transform.Find("BadgeImage").GetComponent<Image>().color = col;
        }
        else
        {
            Color col = transform.Find("BadgeImage").GetComponent<Image>().color;
            col.a = 1;
            transform.Find("BadgeImage").GetComponent<Image>().color = col;
            if (badge > 0)
                transform.Find("BadgeImage").GetComponent<Image>().sprite = badges[badge - 1];
        }
    }

    private void calculateBadge()
    {

        int level = PlayerPrefsManager.GetLevel();
        for (int i = 0; i < GameData.bossLevels.Count; i++)
        {
            // The first boss level above the last passed level ends the search. If none is above
            // it, the last badge is used.
            if (level - 1 < GameData.bossLevels[i].level)
            {
                badge = i - 1;
                return;
            }
        }
        badge = GameData.bossLevels.Count - 1;
    }

    private bool isSwapping()
    {
        if (GameData.bossLevels != null)
        {
            for (int i = 0; i < GameData.bossLevels.Count; i++)
            {
                // True only when the last passed level, level minus 1, is itself a boss level. An
                // unloaded boss list gives false.
                if (level - 1 == GameData.bossLevels[i].level)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
