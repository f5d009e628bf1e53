// Stand-in for the framework's debug log (kairo.unity.util.Log): prints to standard error.
using System;

namespace kairo.unity.util
{
	public static class Log
	{
		public static void Info(object msg)
		{
			Console.Error.WriteLine(msg);
		}

		public static void Info(string msg, Exception e)
		{
			Console.Error.WriteLine(msg);
			if (e != null) {
				Console.Error.WriteLine(e);
			}
		}
	}
}
