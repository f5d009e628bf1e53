// Stand-in for the framework's touch-area options (kairo.unity.surface.TouchOption): the margin
// that widens the area, extra values delivered with the area's own, a scroll range, and dragging
// (the flags change nothing here).
namespace kairo.unity.surface
{
	public class TouchOption
	{
		public int[] margin_ = new int[4];
		public int[] extendValues_ = new int[0];
		// {range, page, ...} for a scroll bar.
		public int[] scroll_;
		public bool drag_;

		public static TouchOption Create()
		{
			return new TouchOption();
		}

		public static TouchOption Create(int flags)
		{
			return new TouchOption();
		}

		public static TouchOption Create(int[] scroll)
		{
			TouchOption o = new TouchOption();
			o.scroll_ = scroll;
			return o;
		}

		public static TouchOption Drag(int dx, int dy)
		{
			TouchOption o = new TouchOption();
			o.drag_ = true;
			return o;
		}

		// A drag strip at x,y of w by h, in the given number of steps.
		public static TouchOption Drag(int x, int y, int w, int h, int steps, int start)
		{
			return Drag(w, h);
		}

		public TouchOption Flag(int flags)
		{
			return this;
		}

		public TouchOption Margin(int left, int top, int right, int bottom)
		{
			margin_ = new int[] { left, top, right, bottom };
			return this;
		}

		public TouchOption ExtendValues(int value)
		{
			extendValues_ = new int[] { value };
			return this;
		}
	}
}
