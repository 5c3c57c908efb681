/*
 * Accepts a name only if every character is an ASCII letter or digit, or one of the punctuation
 * marks listed in regs and spes. Any other character fails, including spaces and non-ASCII
 * letters. An empty string passes, because the loop never runs.
 */
using UnityEngine;
using data;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class CheckNameValidUtil {
	private static string regs = "`~!@#$%^&*-=_+[]{}',./<>?";
	private static List<char> spes = new List<char> {'|', ';', ':', '"'};
	private static Regex regex = new Regex(@"^[A-Za-z0-9]+$");
	public static bool isValid(string name) {
		char[] arr = name.ToCharArray();
		foreach (char c in arr) {
			// The regex is applied to one character at a time, so each character passes on its own
			// by any of the three tests.
			if (regex.IsMatch(c.ToString()) || regs.IndexOf(c.ToString()) != -1 || spes.IndexOf(c) != -1) {
				continue;
			} else {
				return false;
			}
		}
		return true;
	}
}
