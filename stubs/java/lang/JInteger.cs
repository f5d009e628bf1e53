// Stand-in for the Java compatibility class java.lang.Integer (JInteger): a boxed int.
using System.Globalization;

namespace java.lang
{
	public class JInteger
	{
		private int value_;

		public JInteger(int value)
		{
			value_ = value;
		}

		public int IntValue()
		{
			return value_;
		}

		// Like Java's Integer.parseInt: an optional sign and decimal digits, nothing else.
		public static int ParseInt(string s)
		{
			return int.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
		}
	}
}
