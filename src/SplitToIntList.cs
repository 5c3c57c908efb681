/*
 * Splits a delimited string into ints or ulongs, '|' by default, skipping empty pieces, so "1||2|"
 * gives [1, 2]. An empty string or a single space gives an empty list.
 */
using System.Collections.Generic;

public class SplitToIntList
{
    public static List<int> split(string s, char separator='|')
    {
        // null is not caught here; s.Split then throws NullReferenceException.
        if (s == string.Empty || s == " ")
        {
            return new List<int>();
        }

        string[] strList = s.Split(separator);
        int _count = strList.Length;
        List<int> intList = new List<int>();
        for (int i = 0; i < _count; i++)
        {
            if (strList[i] != string.Empty)
            {
                // int.Parse allows spaces around the digits but throws FormatException on any
                // other non-numeric piece, and OverflowException when the value is out of range.
                intList.Add(int.Parse(strList[i]));
            }
        }
        return intList;
    }

	public static List<ulong> splitToUlong(string s, char separator='|')
	{
		if (s == string.Empty || s == " ")
		{
			return new List<ulong>();
		}
		
		string[] strList = s.Split(separator);
		int _count = strList.Length;
		List<ulong> ulongList = new List<ulong>();
		for (int i = 0; i < _count; i++)
		{
			if (strList[i] != string.Empty)
			{
				ulongList.Add(ulong.Parse(strList[i]));
			}
		}
		return ulongList;
	}
}
