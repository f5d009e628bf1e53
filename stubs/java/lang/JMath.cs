// Stand-in for the Java compatibility class java.lang.Math (JMath).
namespace java.lang
{
	public static class JMath
	{
		public const double PI = System.Math.PI;

		public static int Abs(int a)
		{
			return a < 0 ? -a : a;
		}

		public static double Sqrt(double a)
		{
			return System.Math.Sqrt(a);
		}

		public static double Sin(double a)
		{
			return System.Math.Sin(a);
		}

		public static double Cos(double a)
		{
			return System.Math.Cos(a);
		}
	}
}
