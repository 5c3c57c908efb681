/*
 * Generic form of the split helpers that also accepts null. Empty pieces are skipped, and int,
 * ulong and uint pieces are parsed. Any other T receives the raw piece through an object cast,
 * which works for string or object and throws InvalidCastException for other types.
 */
using System.Collections.Generic;

public class SplitToList
{
	public static List<T> Split<T>(string strData, char cSeparator = '|')
	{
		if ( string.IsNullOrEmpty(strData) || strData == " " )
		{
			return new List<T>();
		}

		string[] TheSplitList   = strData.Split(cSeparator);
		int      TheSplitCount  = TheSplitList.Length;
		List<T>  TheResultList  = new List<T>();
		for (int TheIndex = 0; TheIndex < TheSplitCount; TheIndex++ )
		{
			if (TheSplitList[TheIndex] != string.Empty)
			{
				// Type checks run once per piece. The boxing cast through object is what lets a
				// parsed value be returned as T.
				if (typeof(T) == typeof(int))
				{
					TheResultList.Add((T)(object)int.Parse(TheSplitList[TheIndex]));
				}
				else if (typeof(T) == typeof(ulong))
				{
					TheResultList.Add((T)(object)ulong.Parse(TheSplitList[TheIndex]));
				}
				else if (typeof(T) == typeof(uint))
				{
					TheResultList.Add((T)(object)uint.Parse(TheSplitList[TheIndex]));
				}
				else
				{
					TheResultList.Add((T)(object)TheSplitList[TheIndex]);
				}
			}
		}
		return TheResultList;
	}
}
