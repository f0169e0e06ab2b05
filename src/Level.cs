/// <summary>
/// One level as a level button shows it.
/// </summary>
public class Level
{
    public int Index;
    public string Name;
    public int Star;
    public bool Lock;
}
