/// <summary>
/// Three car levels, A, B and S, numbered 0 to 2 in declared order.
/// </summary>
public enum CarLevel
{
    A,
    B,
    S
}
