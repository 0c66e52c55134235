using System;

/// <summary>
/// Typed access to the values of an enum, in declaration (value) order.
/// </summary>
public static class EnumUtil
{
	public static T[] GetValues<T>()
	{
		return (T[])Enum.GetValues(typeof(T));
	}
}
