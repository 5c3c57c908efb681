/*
 * Copies any non-generic IList into a new List<object>, element by element in order, and returns
 * null for a null source; the generic overload ignores T and does the same.
 */
using System.Collections;
using System.Collections.Generic;

public class DataProviderUtil
{
	public DataProviderUtil ()
	{
	}

	public static List<object> getDataProvier (IList source)
	{
		if (source == null)
			return null;
		List<object> tempList = new List<object> ();
		for (int i = 0, length = source.Count; i < length; i++) {
			tempList.Add (source [i]);
		}
		return tempList;
	}

	public static List<object> getDataProvier<T> (IList source)
	{
		return getDataProvier (source);
	}
}
