// Stand-in for the framework's string helpers (kairo.unity.util.StringUtil).
using System.Collections.Generic;

namespace kairo.unity.util
{
	public static class StringUtil
	{
		// Fills the placeholders <0>, <1>, ... in text with the tab-separated fields of args:
		// Replace("<0><1>さん", "A\tB") gives "ABさん". With null args the text is returned as is.
		public static string Replace(string text, string args)
		{
			if (args == null) {
				return text;
			}
			string[] fields = args.Split('\t');
			for (int i = 0; i < fields.Length; i++) {
				text = text.Replace("<" + i + ">", fields[i]);
			}
			return text;
		}

		// Splits str at every sep, keeping empty fields: Split("a\t\tb", "\t") gives a, "", b.
		public static string[] Split(string str, string sep)
		{
			return Split(str, sep, false, false, false);
		}

		// trim: each field is trimmed of white space; skipEmpty: empty fields are dropped;
		// keepSeparator: each field but the last keeps its trailing separator.
		public static string[] Split(string str, string sep, bool trim, bool skipEmpty, bool keepSeparator)
		{
			string[] parts = str.Split(sep);
			List<string> res = new List<string>();
			for (int i = 0; i < parts.Length; i++) {
				string s = parts[i];
				if (trim) {
					s = s.Trim();
				}
				if (skipEmpty && s.Length == 0) {
					continue;
				}
				if (keepSeparator && i < parts.Length - 1) {
					s += sep;
				}
				res.Add(s);
			}
			return res.ToArray();
		}
	}
}
