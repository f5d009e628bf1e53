// Stand-in for the Java compatibility class java.lang.System (JSystem).
using System;

namespace java.lang
{
	public static class JSystem
	{
		public static void Arraycopy(object src, int srcPos, object dest, int destPos, int length)
		{
			Array.Copy((Array)src, srcPos, (Array)dest, destPos, length);
		}

		public static long CurrentTimeMillis()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}

		public static void Gc()
		{
			GC.Collect();
		}
	}
}
