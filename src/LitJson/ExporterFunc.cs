using System;
#region Header
/**
 * ExporterFunc.cs
 *   Delegate type for custom export functions
 **/
#endregion

namespace LitJson
{
	/// <summary>
	/// The untyped form takes object for types that are only known at runtime. The generic form is
	/// typed.
	/// </summary>
	delegate void ExporterFunc (object obj, JsonWriter writer);
	public delegate void ExporterFunc<T> (T obj, JsonWriter writer);
}
