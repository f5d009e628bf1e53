// Stand-in for the framework's image (kairo.unity.ui.Image): a blank image that only has a size.
namespace kairo.unity.ui
{
	public class Image
	{
		public enum Format { TRUECOLOR }

		public enum Filter { NEAREST }

		private int width_;
		private int height_;

		public Image(int width, int height)
		{
			width_ = width;
			height_ = height;
		}

		public int GetWidth()
		{
			return width_;
		}

		public int GetHeight()
		{
			return height_;
		}
	}
}
