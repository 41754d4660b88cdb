/// <summary>
/// A shop item from the game data. Name matches a ShopItems member once upper-cased;
/// ShopPosition and EndGamePosition are 1-based slots in the Menu and Game shops, 0 for none.
/// </summary>
public class ShopItemClass
{
    public string Name;
    public int ShopPosition;
    public int EndGamePosition;
}
