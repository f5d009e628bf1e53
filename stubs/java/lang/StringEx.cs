// Stand-in for the Java compatibility string helpers (java.lang.StringEx): Java's String methods,
// callable as StringEx.Length(s) or as extension methods s.Length(), s.CharAt(i), s.SubstringJ(i).
namespace java.lang
{
	public static class StringEx
	{
		public static int Length(this string s)
		{
			return s.Length;
		}

		public static char CharAt(this string s, int index)
		{
			return s[index];
		}

		// Java's substring(beginIndex): from beginIndex to the end.
		public static string SubstringJ(this string s, int beginIndex)
		{
			return s.Substring(beginIndex);
		}
	}
}
