// Stand-in for the Java compatibility class java.lang.String's statics (JString).
using System.Globalization;

namespace java.lang
{
	public static class JString
	{
		public static string ValueOf(long value)
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}

		public static string ValueOf(char c)
		{
			return c.ToString();
		}

		// Java's new String(s): a copy of the string.
		public static string New(string s)
		{
			return new string(s.ToCharArray());
		}
	}
}
