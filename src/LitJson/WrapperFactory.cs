using System;
#region Header
/**
 * WrapperFactory.cs
 *   Delegate for object (IJsonWrapper) factories.
 **/
#endregion

namespace LitJson
{
	/// <summary>
	/// Takes no arguments, so a factory cannot see the value being wrapped.
	/// </summary>
	public delegate IJsonWrapper WrapperFactory ();
}
