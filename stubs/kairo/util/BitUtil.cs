// Stand-in for the framework's bit helpers (kairo.unity.util.BitUtil). The second argument is a
// mask: Check is true when any of its bits is set in value.
namespace kairo.unity.util
{
	public static class BitUtil
	{
		public static bool Check(int value, int mask)
		{
			return (value & mask) != 0;
		}

		public static int On(int value, int mask)
		{
			return value | mask;
		}

		public static int Off(int value, int mask)
		{
			return value & ~mask;
		}
	}
}
