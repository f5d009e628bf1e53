using System;

namespace game
{
	/// <summary>
	/// Small numeric helpers shared by the screens, the match and the training courts.
	/// </summary>
	public class GameUtil
	{
		private static System.Random random_ = new System.Random();

		/// <summary>
		/// Maps value from the range a..b linearly onto c..d. Either range may run backwards
		/// (a &gt; b or c &gt; d). With clamp the value is first held inside a..b, so the result
		/// stays between c and d. Integer arithmetic truncates toward zero.
		/// </summary>
		public static int RateConvert(int value, int a, int b, int c, int d, bool clamp)
		{
			if (clamp) {
				value = ClampRange(value, a, b);
			}
			if (a == b) {
				return value < a ? c : d;
			}
			return (int)(c + (long)(value - a) * (d - c) / (b - a));
		}

		public static float RateConvert(float value, float a, float b, float c, float d, bool clamp)
		{
			if (clamp) {
				if (a < b) {
					value = System.Math.Max(a, System.Math.Min(b, value));
				} else {
					value = System.Math.Max(b, System.Math.Min(a, value));
				}
			}
			if (a == b) {
				return value < a ? c : d;
			}
			return c + (value - a) * (d - c) / (b - a);
		}

		private static int ClampRange(int value, int a, int b)
		{
			if (a < b) {
				return System.Math.Max(a, System.Math.Min(b, value));
			}
			return System.Math.Max(b, System.Math.Min(a, value));
		}

		/// <summary>A random int from 0 to n - 1.</summary>
		public static int Random(int n)
		{
			return random_.Next(n);
		}

		/// <summary>
		/// True when two rectangles overlap. Each is (x, y, w, h). With yUp the y axis points up
		/// (world x/z): a rectangle covers y - h .. y. Otherwise (screen) it covers y .. y + h.
		/// Touching edges count as a hit.
		/// </summary>
		public static bool ChRectHitRect(float x1, float y1, float w1, float h1, float x2, float y2, float w2, float h2, bool yUp)
		{
			if (yUp) {
				y1 -= h1;
				y2 -= h2;
			}
			return x1 <= x2 + w2 && x2 <= x1 + w1 && y1 <= y2 + h2 && y2 <= y1 + h1;
		}

		public static float Cos(int degree)
		{
			return (float)System.Math.Cos(degree * System.Math.PI / 180.0);
		}

		public static float Sin(int degree)
		{
			return (float)System.Math.Sin(degree * System.Math.PI / 180.0);
		}

		/// <summary>
		/// Start speed of a jump that, moving by v + a*k in step k (so height v*t + a*t(t+1)/2
		/// after t steps), peaks at height after time steps and is back at 0 after 2*time steps.
		/// A negative height jumps toward -y (up on the screen).
		/// </summary>
		public static float SetVStop(float height, int time)
		{
			return height * (2 * time + 1) / ((float)time * time);
		}

		/// <summary>The constant acceleration that goes with SetVStop(height, time).</summary>
		public static float SetAStop(float height, int time)
		{
			return -2f * height / ((float)time * time);
		}
	}
}
