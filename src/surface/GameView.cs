using System.Collections.Generic;
using form;
using kairo.unity.form;
using kairo.unity.surface;
using kairo.unity.ui;

namespace surface
{
	/// <summary>
	/// The game's view: its screen size and the touch areas that the forms register while they are
	/// drawn. A tap goes to the top form through the last area registered under it; whole-screen
	/// areas come after all placed ones.
	/// </summary>
	public class GameView
	{
		private static GameView instance_;

		private int width_ = 240;
		private int height_ = 240;

		// The areas of the latest DrawAllForms, each {form, id, value, x, y, w, h, option}.
		private List<object[]> areas_ = new List<object[]>();
		private int areasDraw_ = -1;
		private int touchId_ = -1;

		public static GameView GetInstance()
		{
			if (instance_ == null) {
				instance_ = new GameView();
			}
			return instance_;
		}

		public int GetGameWidth()
		{
			return width_;
		}

		public int GetGameHeight()
		{
			return height_;
		}

		// The width beside the 240-wide game area on a wider screen.
		public int GetSideSoftWidth()
		{
			return (width_ - 240) / 2;
		}

		// Whether the touch now being delivered began on the area id.
		public bool CheckFirstTouch(int id)
		{
			return touchId_ == id;
		}

		// An area over the whole screen.
		public static void AddTouch(int id)
		{
			AddTouch(id, 0, null);
		}

		public static void AddTouch(int id, TouchOption option)
		{
			AddTouch(id, 0, option);
		}

		public static void AddTouch(int id, int value, TouchOption option)
		{
			GameView v = GetInstance();
			// A whole-screen area lies under the areas placed on the screen, whenever it was added.
			v.Add(id, value, 0, 0, v.width_, v.height_, option, true);
		}

		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int value)
		{
			AddTouch(g, id, x, y, w, h, value, null);
		}

		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int value, TouchOption option)
		{
			GetInstance().Add(id, value, x + g.GetOriginX(), y + g.GetOriginY(), w, h, option, false);
		}

		// An area over the sprite set's box at x,y.
		public static void AddTouch(Graphics g, int id, int x, int y, Seb seb, int frame, int value)
		{
			AddTouch(g, id, x, y, seb, frame, value, null);
		}

		public static void AddTouch(Graphics g, int id, int x, int y, Seb seb, int frame, int value, TouchOption option)
		{
			int[] r = seb.GetBoundingRect();
			AddTouch(g, id, x + r[0], y + r[1], r[2], r[3], value, option);
		}

		private void Add(int id, int value, int x, int y, int w, int h, TouchOption option, bool under)
		{
			FormManager fm = FormManager.GetInstance();
			if (areasDraw_ != fm.drawCount_) {
				areas_.Clear();
				areasDraw_ = fm.drawCount_;
			}
			if (option != null) {
				x -= option.margin_[0];
				y -= option.margin_[1];
				w += option.margin_[0] + option.margin_[2];
				h += option.margin_[1] + option.margin_[3];
			}
			areas_.Insert(under ? 0 : areas_.Count, new object[] { fm.drawingForm_, id, value, x, y, w, h, option });
		}

		/// <summary>
		/// A tap at x,y: the last area of the top form under it is delivered to that form's
		/// OnTouchEvent. Unless the form takes it (false), each of the area's values acts:
		/// 1 to 31, or 65536 + n, presses key bit n (16 left, 17 up, 18 right, 19 down); a value
		/// with another id in its upper 16 bits goes to SetTouchValue with the lower 16 as the value
		/// (131072 | row selects the row); a scroll bar's value gets the tapped position instead.
		/// When no value pressed a key (a drag area excepted), FIRE is pressed. Returns the keys
		/// to press for one frame.
		/// </summary>
		public int Tap(int x, int y)
		{
			FormManager fm = FormManager.GetInstance();
			FormBase top = fm.GetTopForm();
			if (top == null || areasDraw_ != fm.drawCount_) {
				return 0;
			}
			for (int i = areas_.Count - 1; i >= 0; i--) {
				object[] a = areas_[i];
				int ax = (int)a[3], ay = (int)a[4], aw = (int)a[5], ah = (int)a[6];
				if (a[0] != top || x < ax || x >= ax + aw || y < ay || y >= ay + ah) {
					continue;
				}
				TouchOption option = (TouchOption)a[7];
				TouchEvent e = new TouchEvent();
				e.component.id = (int)a[1];
				e.component.value = (int)a[2];
				e.type = TouchEvent.TYPE_TAP;
				e.dx = x - ax;
				e.dy = y - ay;
				touchId_ = e.component.id;
				bool dflt = top.OnTouchEvent(e);
				touchId_ = -1;
				if (!dflt || (option != null && option.drag_)) {
					return 0;
				}
				List<int> values = new List<int>();
				values.Add(e.component.value);
				if (option != null) {
					values.AddRange(option.extendValues_);
				}
				int keys = 0;
				bool scrolled = false;
				foreach (int v in values) {
					if (option != null && option.scroll_ != null && v == e.component.value) {
						int range = option.scroll_[0] - option.scroll_[1];
						int pos = ah <= 0 ? 0 : (y - ay) * option.scroll_[0] / ah;
						top.SetTouchValue(v, System.Math.Max(0, System.Math.Min(range, pos)));
						scrolled = true;
					} else if (v > 0 && v < 32) {
						keys |= 1 << v;
					} else if ((v >> 16) == 1) {
						keys |= 1 << (v & 0xFFFF);
					} else if (v != 0) {
						top.SetTouchValue(v, v & 0xFFFF);
					}
				}
				return keys != 0 || scrolled ? keys : Canvas.FIRE;
			}
			return 0;
		}
	}
}
