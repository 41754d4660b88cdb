/*
 * Static helpers shared by the game's scripts. They cover bonus and boss-level lookup, scene
 * loading, word counts over lists of words, input blocking, and the level-based time multiplier.
 * The Fade, Scaler and Mover methods are coroutines, so a MonoBehaviour has to run them with
 * StartCoroutine. Each one interpolates from the value it reads at the start toward a target over
 * about aTime seconds, then sets the exact target on the last step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;


public class Utils : MonoBehaviour
{
    public static List<Bonus> bonusList;

    /// <summary>
    /// bonusList must be assigned first. The level is compared as text with its decimal form, so a
    /// stored "07" does not match 7. Returns null when no bonus matches.
    /// </summary>
    public static Bonus getBonus(int level)
    {
        for (int i = 0; i < bonusList.Count; i++)
        {
            Bonus bonus = bonusList[i];
            if (bonus.level.Equals(level.ToString()))
            {
                return bonus;
            }
        }
        return null;
    }

    public static void LoadScene(string name)
    {
        SceneManager.LoadScene(name);
    }

    public static IEnumerator FadeImage(float aValue, float aTime, Image image)
    {
        Color newColor = new Color();
        float alpha = image.color.a;
        // t grows by deltaTime/aTime each frame, so with aTime 0.5 at 60 frames per second the
        // loop takes about 30 frames. The last t is usually below 1, so the alpha is set exactly
        // to aValue after the loop.
        for (float t = 0.0f; t <= 1.0f; t += Time.deltaTime / aTime)
        {
            newColor = image.color;
            newColor.a = Mathf.Lerp(alpha, aValue, t);
            image.color = newColor;
            yield return null;
        }
        // newColor holds the colour read on the last frame, so only the alpha changes here. The
        // loop always runs at least once, so newColor is never left at its default.
        newColor.a = aValue;
        image.color = newColor;
    }

    public static IEnumerator FadeText(float aValue, float aTime, Text text)
    {
        Color newColor = new Color();
        // The starting alpha is read once, so changes made to the text's alpha during the fade are
        // overwritten.
        float alpha = text.color.a;
        for (float t = 0.0f; t <= 1.0f; t += Time.deltaTime / aTime)
        {
            newColor = text.color;
            newColor.a = Mathf.Lerp(alpha, aValue, t);
            text.color = newColor;
            yield return null;
        }
        newColor.a = aValue;
        text.color = newColor;
    }

    public static IEnumerator Scaler(Vector3 scale, float aTime, Transform go)
    {
        Vector3 newScale = new Vector3();
        Vector3 oldScale = go.transform.localScale;
        // Works on localScale. The old scale is captured once at the start, so the scale is the
        // same straight-line lerp toward the target whatever it was changed to mid-fade.
        for (float t = 0.0f; t <= 1.0f; t += Time.deltaTime / aTime)
        {
            newScale = Vector3.Lerp(oldScale, scale, t);
            go.transform.localScale = newScale;
            yield return null;
        }
        newScale = scale;
        go.transform.localScale = newScale;
    }

    public static IEnumerator Mover(Vector3 pos, float aTime, Transform go)
    {
        Vector3 newPos = new Vector3();
        // Works on localPosition, so the target is given relative to the parent, not in world
        // space.
        Vector3 oldPos = go.transform.localPosition;
        for (float t = 0.0f; t <= 1.0f; t += Time.deltaTime / aTime)
        {
            newPos = Vector3.Lerp(oldPos, pos, t);
            go.transform.localPosition = newPos;
            yield return null;
        }
        newPos = pos;
        go.transform.localPosition = newPos;
    }

    public static int CountWordsWithLetterCount(int letterCount, List<string> list)
    {
        int retVal = 0;
        foreach (string word in list)
        {
            // Below 7 only exact lengths count; from 7 up every longer word counts too. With
            // letterCount 5 only 5-letter words count, while with 7 words of 7 and 9 letters both
            // count.
            if (letterCount < 7)
            {
                if (word.Length == letterCount)
                {
                    retVal++;
                }
            }
            else
            if (word.Length >= letterCount)
                retVal++;
        }
        return retVal;
    }

    public static string ConstructWordFromLetters(List<GameObject> letterList)
    {
        string retVal = string.Empty;
        foreach (GameObject go in letterList)
        {
            // Joins the text of each object's "LetterText" child in list order, so the order of
            // the list sets the spelling.
            retVal += go.transform.Find("LetterText").GetComponent<Text>().text;
        }
        return retVal;
    }

    public static void CanClick(bool value)
    {
        // Disabling the EventSystem blocks all UI input until it is enabled again.
        GameObject.Find("EventSystem").GetComponent<UnityEngine.EventSystems.EventSystem>().enabled = value;
    }

    public static void ChangeAlpha(Image img, float alpha)
    {
        Color col = img.color;
        col.a = alpha;
        img.color = col;
    }

    public static void ChangeAlpha(Text text, float alpha)
    {
        Color col = text.color;
        col.a = alpha;
        text.color = col;
    }

    public static int FindLongestWord(List<string> list)
    {
        // An empty list gives 0.
        int retVal = 0;
        foreach (string word in list)
        {
            if (word.Length > retVal)
            {
                retVal = word.Length;
            }
        }
        return retVal;
    }

    /// <summary>
    /// Returns the first boss level with a matching number. It returns null when there is no match
    /// or when the list is not loaded.
    /// </summary>
    public static BossLevel isBossLevel(int level)
    {
        if (GameData.bossLevels != null)
        {
            foreach (BossLevel bl in GameData.bossLevels)
            {
                if (bl.level == level)
                {
                    return bl;
                }
            }
            return null;
        }
        return null;
    }

    public static float GetTimeMultiplier()
    {
        // Integer division groups saved levels by thousands: 0–999 give 1.0, 1000–1999 give 0.5,
        // 2000–2999 give 0.25, and 3000 or more give 0.125. For example, level 1500 gives 1, so
        // the multiplier is 0.5.
        int masterLevel = PlayerPrefsManager.GetLevel() / 1000;
        float retVal = 1.0f;
        if (masterLevel == 0)
        {
            retVal = 1.0f;
        }
        else
        if (masterLevel == 1)
        {
            retVal = 0.5f;
        }
        else
        if (masterLevel == 2)
        {
            retVal = 0.25f;
        }
        else
        {
            retVal = 0.125f;
        }
        return retVal;
    }
}
