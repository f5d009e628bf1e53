// Stand-in for the framework's text layout (kairo.unity.ui.TextLayout): breaks the text into lines
// at '\n' and at the width (measured with Font.StringWidth), types it out at its speed, and draws
// its lines through Graphics.DrawString, so that they are recorded.
using System.Collections.Generic;

namespace kairo.unity.ui
{
	public class TextLayout
	{
		private bool wrap_;
		private float width_;
		private float height_;
		private int color_;
		private int lineSpace_;
		private int anchor_;
		private int speed_;
		private int progress_;
		private int shown_;
		private string text_ = string.Empty;
		private Font font_ = new Font();

		public TextLayout()
			: this(false, true)
		{
		}

		// wrap: lines break at the width set by SetSize (no width set: only at '\n').
		public TextLayout(bool scroll, bool wrap)
		{
			wrap_ = wrap;
		}

		// Draws text in one go, for a one-off layout.
		public static void Draw(Graphics g, string text, int x, int y, int w, int h, int color, int lineSpace, int anchor)
		{
			TextLayout t = new TextLayout(false, true);
			t.SetSize(w, h);
			t.SetColor(color);
			t.SetLineSpace(lineSpace);
			t.SetAnchor(anchor);
			t.SetText(text);
			t.Flush();
			t.Draw(g, x, y);
		}

		// Lines that do not fit in height (when set) are not drawn.
		public void SetSize(float width, float height)
		{
			width_ = width;
			height_ = height;
		}

		public void SetColor(int color)
		{
			color_ = color;
		}

		public void SetLineSpace(int space)
		{
			lineSpace_ = space;
		}

		public void SetFontSize(int size)
		{
			font_.SetSize(size, true);
		}

		public void SetAnchor(int anchor)
		{
			anchor_ = anchor;
		}

		// Characters per 1000 frames; 0 shows the text at once.
		public void SetSpeed(int speed)
		{
			speed_ = speed;
		}

		// "<br>" is a line break, as '\n' is.
		public void SetText(string text)
		{
			text = text.Replace("<br>", "\n");
			text_ = text;
			progress_ = 0;
			shown_ = speed_ > 0 ? 0 : text.Length;
		}

		// Shows the whole text.
		public void Flush()
		{
			shown_ = text_.Length;
		}

		// Types on by one frame.
		public void Frame()
		{
			progress_ += speed_;
			shown_ = System.Math.Min(text_.Length, System.Math.Max(shown_, progress_ / 1000));
		}

		public bool IsEnd()
		{
			return shown_ >= text_.Length;
		}

		public int GetHeight()
		{
			int n = GetLines(new List<int>()).Count;
			return n == 0 ? 0 : n * font_.GetSize() + (n - 1) * lineSpace_;
		}

		public void Draw(Graphics g, float x, float y)
		{
			Draw(g, x, y, 0);
		}

		// scrollY: the pixel row of the text drawn at y.
		public void Draw(Graphics g, float x, float y, int scrollY)
		{
			g.SetColor(color_);
			int h = anchor_ & (Graphics.HCENTER | Graphics.RIGHT);
			float lx = x;
			if (width_ > 0 && h == Graphics.HCENTER) {
				lx = x + width_ / 2;
			} else if (width_ > 0 && h == Graphics.RIGHT) {
				lx = x + width_;
			}
			int left = shown_;
			List<int> used = new List<int>();
			List<string> lines = GetLines(used);
			for (int i = 0; i < lines.Count && left > 0; i++) {
				string line = lines[i].Length > left ? lines[i].Substring(0, left) : lines[i];
				left -= used[i];
				int ly = i * (font_.GetSize() + lineSpace_) - scrollY;
				if (ly < 0 || (height_ > 0 && ly + font_.GetSize() > height_)) {
					continue;
				}
				g.DrawString(line, lx, y + ly, h);
			}
		}

		// The lines; used gets the characters of text_ that each takes (its '\n' included).
		private List<string> GetLines(List<int> used)
		{
			List<string> lines = new List<string>();
			if (text_.Length == 0) {
				return lines;
			}
			foreach (string para in text_.Split('\n')) {
				string line = string.Empty;
				foreach (char c in para) {
					if (wrap_ && width_ > 0 && line.Length > 0 && font_.StringWidth(line + c) > width_) {
						lines.Add(line);
						used.Add(line.Length);
						line = string.Empty;
					}
					line += c;
				}
				lines.Add(line);
				used.Add(line.Length + 1);
			}
			return lines;
		}
	}
}
