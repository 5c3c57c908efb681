/*
 * getEnumValue parses a value again through its name and returns its hash code as a uint; getEnum
 * parses a name case-insensitively.
 */
using System;

public class EnumUtil
{
	public EnumUtil ()
	{
	}

	public static uint getEnumValue<T> (T value)
	{
		T t = (T)Enum.Parse (typeof(T), value.ToString ());
		uint key = (uint)(t.GetHashCode ());
		return key;
	}

	public static T getEnum<T> (string value)
	{
		T t = (T)Enum.Parse (typeof(T), value, true);
		return t;
	}
}
