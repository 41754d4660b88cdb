/*
 * Wraps PlayerPrefs in static getters and setters, one fixed key for each setting. A key that was
 * never saved reads as 0, or as an empty string for text values, because those are the PlayerPrefs
 * defaults. Lives are kept at or below a maximum equal to the initial lives plus the bonus lives.
 * LoseLife records when refilling began and schedules a notification for the time left until lives
 * are full. The friend list is a static field held only in memory, not in PlayerPrefs.
 */
using System.Collections.Generic;
using System;
using System.Globalization;
using UnityEngine;

public class PlayerPrefsManager
{
    public static List<Friend> friendList;

    //gameloop
    public static void SetFirstTime(int val)
    {
        //0 == no
        //1 == yes
        PlayerPrefs.SetInt("firsttime", val);
    }

    /// <summary>
    /// Returns 0 if never set, which reads as "no" under the convention noted on SetFirstTime.
    /// </summary>
    public static int GetFirstTime()
    {
        return PlayerPrefs.GetInt("firsttime");
    }

    // levels
    public static void SetLevel(int level)
    {
        PlayerPrefs.SetInt("level", level);
    }

    public static int GetLevel()
    {
        return PlayerPrefs.GetInt("level");
    }

    //lives
    public static void SetLife(int val)
    {
        // Only the upper bound is enforced here. With 5 initial lives and 1 bonus life, SetLife(9)
        // stores 6. LoseLife clamps negative values to 0 itself.
        if (val > GetMaxLife())
        {
            PlayerPrefs.SetInt("life", GetMaxLife());
        }
        else
            PlayerPrefs.SetInt("life", val);
    }

    public static int GetLife()
    {
        // This lowers the stored lives if the maximum has dropped since they were saved, for
        // example after bonus lives were reduced.
        if (PlayerPrefs.GetInt("life") > GetMaxLife())
        {
            SetLife(GetMaxLife());
        }
        return PlayerPrefs.GetInt("life");
    }

    public static int GetMaxLife()
    {
        return GetInitLife() + GetBonusLife();
    }

    public static void SetSound(int val)
    {
        PlayerPrefs.SetInt("sound", val);
    }

    public static int GetSound()
    {
        return PlayerPrefs.GetInt("sound");
    }

    //languages
    public static void SetLanguage(string lang)
    {
        PlayerPrefs.SetString("language", lang);
    }

    public static string GetLanguage()
    {
        // Any stored name containing "croatian", in any letter case, is returned as "Croatian".
        // Otherwise the raw value is returned, which is empty when unset.
        if (PlayerPrefs.GetString("language").ToLower().Contains("croatian"))
        {
            return "Croatian";
        }
        return PlayerPrefs.GetString("language");
    }

    public static void SetFacebookConnected(int val)
    {
        PlayerPrefs.SetInt("facebooklogin", val);
    }

    public static int GetFacebookConnected()
    {
        return PlayerPrefs.GetInt("facebooklogin");
    }

    //NoAdMode
    public static void SetNoAdMode(int val)
    {
        PlayerPrefs.SetInt("noadmode", val);
    }

    public static int GetNoAdMode()
    {
        return PlayerPrefs.GetInt("noadmode");
    }

    //time in seconds
    public static void SetGameTime(int val)
    {
        PlayerPrefs.SetInt("gametime", val);
    }

    //time in seconds
    public static int GetGameTime()
    {
        return PlayerPrefs.GetInt("gametime");
    }

    public static void SetRefillTime(string val)
    {
        PlayerPrefs.SetString("refilltime", val);
    }

    /// <summary>
    /// LoseLife writes this value in the invariant culture, and LoseLife reads it back the same
    /// way.
    /// </summary>
    public static string GetRefillTime()
    {
        return PlayerPrefs.GetString("refilltime");
    }


    //losing a life methods
    public static void LoseLife(int val)
    {
        // When infinite life is set, nothing is subtracted and no notification is scheduled. Only
        // the clamp to 0 below runs.
        if (GetInfiniteLife() == 0)
        {
            // The refill clock starts only when a life is lost from full. Later losses keep the
            // earlier start, so the notification counts from the first missing life.
            if (GetLife() == GetMaxLife())
            {
                SetRefillTime(DateTime.Now.ToString(CultureInfo.InvariantCulture));
            }
            SetLife(GetLife() - val);

            int missingLives = GetMaxLife() - GetLife();
            // For example, with a maximum of 5, 3 lives left and 1800 seconds per refill, this is
            // 3600 seconds. If refilling began 600 seconds ago, the notification is set for 3000
            // seconds.
            int seconds = missingLives * GetRefillSeconds();
            // The refill time is saved with DateTime.ToString and read back with DateTime.Parse,
            // both in the invariant culture, so a change of the device's locale reads it the same.
            TimeSpan difference = DateTime.Now - DateTime.Parse(GetRefillTime(), CultureInfo.InvariantCulture);
            NotificationSystem.CreateNewNotification(seconds - (int)(difference.TotalSeconds));
        }
        if (GetLife() < 0)
        {
            SetLife(0);
        }

    }

    public static string GetFBID()
    {
        return PlayerPrefs.GetString("fbid");
    }

    public static void SetFBID(string id)
    {
        PlayerPrefs.SetString("fbid", id);
    }

    public static int GetRefillSeconds()
    {
        // A stored 0 means unset, and the fixed 1800 seconds is used without the reduction bonus.
        // Otherwise the bonus is subtracted with no lower bound, so 1200 stored with a bonus of
        // 300 gives 900.
        if (PlayerPrefs.GetInt("refillsec") != 0)
            return PlayerPrefs.GetInt("refillsec") - GetRefillReduceBonus();
        else
            return 1800;
    }

    public static void SetRefillSeconds(int val)
    {
        PlayerPrefs.SetInt("refillsec", val);
    }

    public static int GetExtraGameTime()
    {
        return PlayerPrefs.GetInt("extragametime");
    }

    public static void SetExtraGameTime(int val)
    {
        PlayerPrefs.SetInt("extragametime", val);
    }

    public static int GetAdFrequency()
    {
        return PlayerPrefs.GetInt("adfreq");
    }

    public static void SetAdFrequency(int val)
    {
        PlayerPrefs.SetInt("adfreq", val);
    }

    public static void SetBonusLife(int val)
    {
        PlayerPrefs.SetInt("bonuslife", val);
    }

    /// <summary>
    /// Together with GetInitLife, this sets the life maximum used by SetLife and GetLife.
    /// </summary>
    public static int GetBonusLife()
    {
        return PlayerPrefs.GetInt("bonuslife");
    }

    public static void SetInitLife(int val)
    {
        PlayerPrefs.SetInt("initlife", val);
    }

    public static int GetInitLife()
    {
        return PlayerPrefs.GetInt("initlife");
    }

    /// <summary>
    /// Returns whatever was last assigned to friendList, or null if nothing was.
    /// </summary>
    public static List<Friend> GetFriendList()
    {
        return friendList;
    }

    public static int GetInfiniteLife()
    {
        return PlayerPrefs.GetInt("infinitelife");
    }

    public static void SetInfiniteLife(int val)
    {
        PlayerPrefs.SetInt("infinitelife", val);
    }

    public static int GetLevelsScreenTutorialShown()
    {
        return PlayerPrefs.GetInt("levelsscreentutorial");
    }

    public static void SetLevelsScreenTutorialShown(int val)
    {
        PlayerPrefs.SetInt("levelsscreentutorial", val);
    }

    public static int GetRefillReduceBonus()
    {
        return PlayerPrefs.GetInt("refillreducebonus");
    }

    public static void SetRefillReduceBonus(int val)
    {
        PlayerPrefs.SetInt("refillreducebonus", val);
    }

    public static int GetSubmitOnMenu()
    {
        return PlayerPrefs.GetInt("submitonmenu");
    }

    public static void SetSubmitOnMenu(int val)
    {
        PlayerPrefs.SetInt("submitonmenu", val);
    }

    public static int GetSubmitOnEndGame()
    {
        return PlayerPrefs.GetInt("submitonendgame");
    }

    public static void SetSubmitOnEndGame(int val)
    {
        PlayerPrefs.SetInt("submitonendgame", val);
    }

}
