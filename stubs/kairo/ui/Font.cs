// Stand-in for the framework's font (kairo.unity.ui.Font): a size and a plain width rule, a
// half-width character (ASCII or half-width kana) is size/2 wide, any other is size wide.
namespace kairo.unity.ui
{
	public class Font
	{
		private int size_ = 12;

		public int GetSize()
		{
			return size_;
		}

		public void SetSize(int size, bool keepStyle)
		{
			size_ = size;
		}

		public int StringWidth(string s)
		{
			int w = 0;
			foreach (char c in s) {
				w += (c < 0x80 || (c >= 0xFF61 && c <= 0xFF9F)) ? size_ / 2 : size_;
			}
			return w;
		}

		public float StringWidthF(string s)
		{
			return StringWidth(s);
		}
	}
}
