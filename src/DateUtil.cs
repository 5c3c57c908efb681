/*
 * Formats a number of seconds as a d hh:mm:ss clock string or as localized phrases from LM, and
 * turns seconds into a day index.
 */
using UnityEngine;

public class DateUtil
{
	#region const string

	const string s0 = "0";
	const string sd = "d ";
	const string sk = ":";

	#endregion
	
	public DateUtil ()
	{
	}

	/// <summary>
	/// Splits s into days, hours, minutes and seconds; for example, 90061 gives min 1501, h 25 and
	/// d 1, then h 1, s 1 and min 1, so the result is 1d 01:01:01. Days appear only when nonzero,
	/// and each other part is padded to two digits.
	/// </summary>
	public static string getTimeStr (int s)
	{
		string str = string.Empty;
		int min = (int)Mathf.Floor (s / 60);
		int h = (int)Mathf.Floor (min / 60);
		int d = (int)Mathf.Floor (h / 24);
		h = h - d * 24; 
		s -= min * 60;
		min = min - h * 60 - d * 24 * 60;
		if (d > 0) {
			str += d + sd;
		}
		if (h < 10) {
			str += s0;
		}
		str += h + sk;
		if (min < 10) {
			str += s0;
		}
		str += min + sk;
		if (s < 10)
			str += s0;
		str += s;
		return str;
	}

	public static int getSpanDay (int sec)
	{
		// Adds 28800 seconds before dividing by 86400, so 57600 gives day 1 rather than 0.
		return (sec + 28800) / 60 / 60 / 24;
	}

	/// <summary>
	/// Uses the same split but shows at most the two largest units, dropping the smaller one when
	/// it is zero; under a minute it shows seconds alone, including 0.
	/// </summary>
	public static string getTimeLangStr (int s)
	{
		string str = string.Empty;
		int min = (int)Mathf.Floor (s / 60);
		int h = (int)Mathf.Floor (min / 60);
		int d = (int)Mathf.Floor (h / 24);
		h = h - d * 24; 
		s -= min * 60;
		min = min - h * 60 - d * 24 * 60;
		if (d > 0) {
			if (h > 0)
				str = LM.getText ("com@DayHour", d, h);
			else
				str = LM.getText ("com@day:", d);
		} else if (h > 0) {
			if (min > 0)
				str = LM.getText ("com@HourMinute", h, min);
			else
				str = LM.getText ("com@hours:", h);
		} else if (min > 0) {
			if (s > 0)
				str = LM.getText ("com@MinutesSecs", min, s);
			else
				str = LM.getText ("com@Minutes:", min);
		} else {
			str = LM.getText ("com@sec:", s);
		}
		return str;
	}
}
