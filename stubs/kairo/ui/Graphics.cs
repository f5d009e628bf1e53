// Stand-in for the framework's screen graphics (kairo.unity.ui.Graphics). Nothing is drawn: it keeps
// the colour, font, origin and clip state, and records every string drawn (at its screen position,
// after the origin) so that the console host can print them. Images, lines and rects draw nothing.
using System.Collections.Generic;
using kairo.unity.graphics;

namespace kairo.unity.ui
{
	public class Graphics
	{
		// Anchors.
		public const int HCENTER = 2;
		public const int RIGHT = 4;

		// The strings drawn since the last Clear, as "x,y text", shared by the screen and offscreens.
		public static List<string> drawn_ = new List<string>();

		private int color_;
		private Font font_ = new Font();
		private int originX_;
		private int originY_;
		private static readonly int[] SCREEN = { 0, 0, 240, 240 };
		private List<int[]> clips_ = new List<int[]>();
		private int[] clip_;
		private MeshManager meshManager_ = new MeshManager();

		public static int GetColorOfRGB(int r, int g, int b)
		{
			return GetColorOfRGB(r, g, b, 255);
		}

		public static int GetColorOfRGB(int r, int g, int b, int a)
		{
			return (a & 255) << 24 | (r & 255) << 16 | (g & 255) << 8 | (b & 255);
		}

		// Starts a new frame on this graphics: no strings, origin 0,0, no clip.
		public void Clear()
		{
			drawn_.Clear();
			originX_ = originY_ = 0;
			clips_.Clear();
			clip_ = null;
		}

		public void SetColor(int color)
		{
			color_ = color;
		}

		public void SetColor(int r, int g, int b)
		{
			color_ = GetColorOfRGB(r, g, b);
		}

		public int GetColor()
		{
			return color_;
		}

		public Font GetFont()
		{
			return font_;
		}

		public Font GetFont(Font font)
		{
			return font_;
		}

		public void SetFont(Font font)
		{
			font_ = font;
		}

		public void SetOrigin(int x, int y)
		{
			originX_ = x;
			originY_ = y;
		}

		public int GetOriginX()
		{
			return originX_;
		}

		public int GetOriginY()
		{
			return originY_;
		}

		public void SetRenderMode(int mode, int alpha, int value)
		{
		}

		public MeshManager GetMeshManager()
		{
			return meshManager_;
		}

		// A clip on top of the current one (their intersection), until PopClip.
		public void ClipRect(float x, float y, float w, float h)
		{
			ClipRect(x, y, w, h, true);
		}

		public void ClipRect(float x, float y, float w, float h, bool intersect)
		{
			int[] r = new int[] { (int)x + originX_, (int)y + originY_, (int)w, (int)h };
			if (intersect && clips_.Count > 0) {
				r = Intersect(r, clips_[clips_.Count - 1]);
			}
			clips_.Add(r);
		}

		public void PopClip()
		{
			clips_.RemoveAt(clips_.Count - 1);
		}

		public void SetClip(int x, int y, int w, int h)
		{
			clip_ = new int[] { x + originX_, y + originY_, w, h };
		}

		public void ClearClip()
		{
			clip_ = null;
		}

		public void SetImageClip(int x, int y, int w, int h)
		{
		}

		public void ClearImageClip()
		{
		}

		public void CopyArea(int x, int y, int w, int h, int dx, int dy)
		{
		}

		public void FillRect(float x, float y, float w, float h)
		{
		}

		public void DrawRect(float x, float y, float w, float h)
		{
		}

		public void DrawLine(float x1, float y1, float x2, float y2)
		{
		}

		public void DrawLine(float x1, float y1, float x2, float y2, float width)
		{
		}

		public void DrawArc(float x, float y, float w, float h, int start, int arc, float width)
		{
		}

		public void FillArc(float x, float y, float w, float h, int start, int arc)
		{
		}

		public void DrawImage(Image img, float x, float y)
		{
		}

		public void DrawImage(Image img, float x, float y, int sx, int sy, int w, int h)
		{
		}

		public void DrawScaledImage(Image img, float x, float y, float w, float h, int sx, int sy, int sw, int sh)
		{
		}

		public void DrawString(string s, float x, float y)
		{
			DrawString(s, x, y, 0);
		}

		// Records s unless its point lies outside the clip or off the 240 x 240 screen.
		public void DrawString(string s, float x, float y, int anchor)
		{
			int sx = (int)x + originX_;
			int sy = (int)y + originY_;
			if (!Inside(SCREEN, sx, sy)) {
				return;
			}
			if (clips_.Count > 0 && !Inside(clips_[clips_.Count - 1], sx, sy)) {
				return;
			}
			if (clip_ != null && !Inside(clip_, sx, sy)) {
				return;
			}
			drawn_.Add(sx + "," + sy + " " + s);
		}

		public void DrawString(int v, float x, float y, int anchor)
		{
			DrawString(v.ToString(), x, y, anchor);
		}

		// DrawString2 takes colour tags, <co=RRGGBB>text</co>; the text is drawn without them.
		public void DrawString2(string s, float x, float y)
		{
			DrawString2(s, x, y, 0);
		}

		public void DrawString2(string s, float x, float y, int anchor)
		{
			DrawString(System.Text.RegularExpressions.Regex.Replace(s, "</?co(=[0-9A-Fa-f]{6})?>", ""), x, y, anchor);
		}

		private static bool Inside(int[] r, int x, int y)
		{
			return r[0] <= x && x < r[0] + r[2] && r[1] <= y && y < r[1] + r[3];
		}

		private static int[] Intersect(int[] a, int[] b)
		{
			int x = System.Math.Max(a[0], b[0]);
			int y = System.Math.Max(a[1], b[1]);
			int r = System.Math.Min(a[0] + a[2], b[0] + b[2]);
			int bt = System.Math.Min(a[1] + a[3], b[1] + b[3]);
			return new int[] { x, y, System.Math.Max(0, r - x), System.Math.Max(0, bt - y) };
		}
	}
}
