/// <summary>
/// Two AI kinds: Vertical is 0 and Chanage is 1.
/// </summary>
public enum AIType
{
    Vertical,
    Chanage
}
