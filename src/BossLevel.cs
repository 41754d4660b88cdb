/// <summary>
/// A boss level from the game data: its level number and its type, such as "5letter" (the
/// solutions show the words of that length) or "longest".
/// </summary>
public class BossLevel
{
    public int level;
    public string type;
}
