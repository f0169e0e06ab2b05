/// <summary>
/// 可以被道具捡取的项目枚举
/// </summary>
public enum ItemType
{
    /// <summary>
    /// The members take the implicit values 0 to 2 in this order.
    /// </summary>
    Ring,
    Mirror,
    Spoiler
}
