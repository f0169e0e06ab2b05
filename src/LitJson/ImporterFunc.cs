using System;
#region Header
/**
 * ImporterFunc.cs
 *   Delegate type for custom import functions
 **/
#endregion

namespace LitJson
{
    /// <summary>
    /// The untyped form works on object. The generic form converts TJson into TValue.
    /// </summary>
    delegate object ImporterFunc (object input);
    public delegate TValue ImporterFunc<TJson,TValue> (TJson input);
}
