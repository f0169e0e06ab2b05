/// <summary>
/// Sign of a flare: Negative is 0 and Positive is 1.
/// </summary>
public enum FlareType
{
    Negative,
    Positive
}
