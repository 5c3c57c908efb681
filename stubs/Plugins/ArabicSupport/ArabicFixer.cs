// Stand-in for ArabicSupport (ArabicFixer): nothing is drawn here, so text is left as it is, unshaped.
namespace ArabicSupport {
	public static class ArabicFixer {
		public static string Fix(string str, bool showTashkeel = true, bool useHinduNumbers = false) {
			return str;
		}
	}
}
