/// <summary>
/// An empty class with no members and no explicit base type.
/// </summary>
public class View {
}
