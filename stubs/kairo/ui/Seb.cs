// Stand-in for the framework's sprite set (kairo.unity.ui.Seb): a blank set whose every frame holds
// one blank 16x16 sprite centred on the set's point (image 0), so that sizes, boxes and the touch
// areas placed on it have something to measure. It counts one animation frame.
namespace kairo.unity.ui
{
	public class Seb
	{
		// {id, image, sx, sy, w, h, dx, dy}
		private static readonly int[] SPRITE = new int[] { 0, 0, 0, 0, 16, 16, -8, -8 };

		private int frame_;
		private int maxFrame_ = 1;

		public static void SetClip(int x, int y, int w, int h)
		{
		}

		public static void ClearClip()
		{
		}

		public int[][] GetSprites(int frame)
		{
			return new int[][] { SPRITE };
		}

		public int[] GetSprite(int frame, int index)
		{
			return GetSprites(frame)[index];
		}

		// {x, y, w, h} around the set's point.
		public int[] GetBoundingRect()
		{
			return new int[] { SPRITE[6], SPRITE[7], SPRITE[4], SPRITE[5] };
		}

		public int GetMaxFrame()
		{
			return maxFrame_;
		}

		// Advances the set's own animation frame.
		public void Frame()
		{
			frame_ = (frame_ + 1) % maxFrame_;
		}

		public void Draw(Graphics g, float x, float y, Image[] imgs)
		{
			DrawFrame(g, x, y, imgs, frame_);
		}

		// frame -1 draws the set's own animation frame.
		public void Draw(Graphics g, float x, float y, Image[] imgs, int frame)
		{
			DrawFrame(g, x, y, imgs, frame == -1 ? frame_ : frame);
		}

		public void DrawFrame(Graphics g, float x, float y, Image[] imgs, int frame)
		{
			foreach (int[] s in GetSprites(frame)) {
				g.DrawImage(imgs[s[1]], x + s[6], y + s[7], s[2], s[3], s[4], s[5]);
			}
		}
	}
}
