/// <summary>
/// Shop products. ShopScript uses each numeric value as an index into its sprite array and parses
/// upper-cased names into these values.
/// </summary>
public enum ShopItems {
    FREELIFE = 0,
    FILLLIVES = 1,
    PERMANENTLIFE = 2,
    MEGABUNDLE = 3,
    REMOVEADS = 4,
    WATCHANDCONTINUE = 5,
    FILLONELIFE = 6
}
