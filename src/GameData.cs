/*
 * Parses the JSON text once with LitJson, then reads its sections in a fixed order: the bonuses
 * text, bonusList, bossLevels, shopItems and friends, and last four integer settings. Each list is
 * built in a local and only then assigned to its static field, so a section replaces the old list
 * whole. A missing key or a value of the wrong JSON type throws partway through. The sections
 * before it stay applied, and the later ones keep their old values.
 */
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Applies the game data that the server sends at login (or the bundled gamedata.json) to the
/// static lists and the stored settings.
/// </summary>
public class GameData
{
    /// <summary>
    /// Null until Apply first runs, and replaced rather than appended to on each later call.
    /// </summary>
    public static List<BossLevel> bossLevels;

    public static void Apply(string json)
    {
        JsonData data = JsonMapper.ToObject(json);

        LevelsController.bonuses = (string)data["bonuses"];

        List<Bonus> bonusList = new List<Bonus>();
        JsonData bonusData = data["bonusList"];
        for (int i = 0; i < bonusData.Count; i++)
        {
            Bonus bonus = new Bonus();
            // All four bonus fields are read as JSON strings, so a bonus whose level is the number
            // 5 rather than "5" makes this cast throw.
            bonus.id = (string)bonusData[i]["id"];
            bonus.level = (string)bonusData[i]["level"];
            bonus.type = (string)bonusData[i]["type"];
            bonus.quantity = (string)bonusData[i]["quantity"];
            bonusList.Add(bonus);
        }
        Utils.bonusList = bonusList;

        List<BossLevel> bosses = new List<BossLevel>();
        JsonData bossData = data["bossLevels"];
        for (int i = 0; i < bossData.Count; i++)
        {
            BossLevel boss = new BossLevel();
            // Unlike the bonus level, the boss level must be a JSON integer.
            boss.level = (int)bossData[i]["level"];
            boss.type = (string)bossData[i]["type"];
            bosses.Add(boss);
        }
        bossLevels = bosses;

        List<ShopItemClass> items = new List<ShopItemClass>();
        JsonData itemData = data["shopItems"];
        for (int i = 0; i < itemData.Count; i++)
        {
            ShopItemClass item = new ShopItemClass();
            item.Name = (string)itemData[i]["Name"];
            item.ShopPosition = (int)itemData[i]["ShopPosition"];
            item.EndGamePosition = (int)itemData[i]["EndGamePosition"];
            items.Add(item);
        }
        ShopScript.shopItems = items;

        List<Friend> friends = new List<Friend>();
        JsonData friendData = data["friends"];
        for (int i = 0; i < friendData.Count; i++)
        {
            Friend friend = new Friend();
            friend.name = (string)friendData[i]["name"];
            friend.level = (int)friendData[i]["level"];
            friend.id = (string)friendData[i]["id"];
            friend.stranger = (bool)friendData[i]["stranger"];
            friend.place = (int)friendData[i]["place"];
            friends.Add(friend);
        }
        PlayerPrefsManager.friendList = friends;

        // Reached only when every section above has parsed.
        PlayerPrefsManager.SetGameTime((int)data["gameTime"]);
        PlayerPrefsManager.SetInitLife((int)data["initLife"]);
        PlayerPrefsManager.SetRefillSeconds((int)data["refillSeconds"]);
        PlayerPrefsManager.SetAdFrequency((int)data["adFrequency"]);
    }
}
