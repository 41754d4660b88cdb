/// <summary>
/// Holds one bonus as strings; quantity is parsed as an int when awarded.
/// </summary>
public class Bonus
{
    public string id;
    public string level;
    public string type;
    public string quantity;
}
