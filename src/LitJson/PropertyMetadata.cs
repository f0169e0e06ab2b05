using System;
using System.Reflection;

#region Header
/**
 * PropertyMetadata.cs
 *   Stores information about properties and fields.
 **/
#endregion


namespace LitJson
{
	/// <summary>
	/// IsField tells whether Info is a field or a property. As a struct, each copy is independent.
	/// </summary>
	struct PropertyMetadata
	{
		public MemberInfo Info;
		public bool       IsField;
		public Type       Type;
	}
}
