/*
 * Casts an int to the value of enum T with that number.
 */
using System;

public static class EnumHelper
{
	public static T ToEnum<T>(int value)
	{
		return (T)Enum.ToObject(typeof(T), value);
	}
}
