using System;
using kairo.unity.ui;
using kairo.unity.m3d4.util3d;
using form;
using main;

namespace game
{
	/// <summary>
	/// The view onto the world, shared by the match pitch and the club's main map.
	/// World points are (x, height y, z) with z pointing north. They are projected
	/// isometrically like AppData.GetIsometricX/Y, where one map chip is CHIP_SIZE world units:
	/// screen x = x + z, screen y = (x - z) / 2 - y. The static pos is the screen point that
	/// shows at the draw centre.
	/// </summary>
	public class Camera
	{
		/// <summary>World units per main-map chip: chip (xi, yi) lies at x = xi * 30, z = -yi * 30.</summary>
		public const int CHIP_SIZE = 30;
		/// <summary>Match pitch size in world units: x from -450 to 450, z from -900 to 900.</summary>
		public const int COAT_W = 900;
		public const int COAT_H = 1800;
		/// <summary>Mode 0 leaves the camera where it was put (main map); 1 centres it on the ball
		/// every frame; 2 follows the ball smoothly (match).</summary>
		public const int MODE_FIX = 0;
		public const int MODE_BALL = 1;

		public static Vector3D pos = new Vector3D(MapMain.DEFAULT_INIT_CAMERA_POS[0], MapMain.DEFAULT_INIT_CAMERA_POS[1], 0);
		public static Vector3D old_pos = new Vector3D();

		private static int viewX_, viewY_, viewW_ = 240, viewH_ = 240;
		private static int centerX_ = 120, centerY_ = 120;
		// Pitch chip size and the pitch's screen bounds, from SetScreenData.
		private static float chipW_ = 100, chipH_ = 100;
		private static int[] screenMin_ = new int[2], screenMax_ = new int[2];

		public int mode_;
		private Vector3D mainBasePos_ = new Vector3D(MapMain.DEFAULT_INIT_CAMERA_POS[0], MapMain.DEFAULT_INIT_CAMERA_POS[1], 0);
		private static int[] tmp_ = new int[2];

		// A new camera (a new start of the game) looks at the main map's first point.
		public Camera()
		{
			SetScreenData();
			pos.Set(mainBasePos_);
		}

		public static void SetDrawCenter(int x, int y, int w, int h)
		{
			viewX_ = x;
			viewY_ = y;
			viewW_ = w;
			viewH_ = h;
			centerX_ = x + w / 2;
			centerY_ = y + h / 2;
		}

		/// <summary>
		/// Recomputes the pitch chip size from Map.MAPCHIP_COAT_WNUM/HNUM and the screen area the
		/// pitch covers (its corners plus the goals behind the lines), which bounds the camera.
		/// </summary>
		public static void SetScreenData()
		{
			chipW_ = (float)COAT_W / Map.MAPCHIP_COAT_WNUM;
			chipH_ = (float)COAT_H / Map.MAPCHIP_COAT_HNUM;
			screenMin_[0] = screenMin_[1] = int.MaxValue;
			screenMax_[0] = screenMax_[1] = int.MinValue;
			Vector3D p = new Vector3D();
			for (int i = 0; i < 4; i++) {
				p.Set((i % 2 == 0 ? -1 : 1) * COAT_W / 2, 0, (i / 2 == 0 ? -1 : 1) * (COAT_H / 2 + chipH_));
				ConvertGlobalToScreen(p, tmp_);
				screenMin_[0] = Math.Min(screenMin_[0], tmp_[0]);
				screenMin_[1] = Math.Min(screenMin_[1], tmp_[1]);
				screenMax_[0] = Math.Max(screenMax_[0], tmp_[0]);
				screenMax_[1] = Math.Max(screenMax_[1], tmp_[1]);
			}
		}

		public static void ConvertGlobalToScreen(Vector3D g, int[] s)
		{
			s[0] = (int)(g.x_ + g.z_);
			s[1] = (int)((g.x_ - g.z_) / 2 - g.y_);
		}

		/// <summary>Screen point relative to the view: the camera pos lands on the draw centre.</summary>
		public static void ConvertGlobalToCamera(Vector3D g, int[] c)
		{
			ConvertGlobalToScreen(g, c);
			c[0] = c[0] - (int)pos.x_ + centerX_;
			c[1] = c[1] - (int)pos.y_ + centerY_;
		}

		/// <summary>The pitch chip (column from x, row from z, row 0 at z = -900) under a point,
		/// held inside the pitch.</summary>
		public static void ConvertGlobalToAddress(Vector3D g, int[] a)
		{
			a[0] = AppData.Clamp((int)Math.Floor((g.x_ + COAT_W / 2) / chipW_), 0, Map.MAPCHIP_COAT_WNUM - 1);
			a[1] = AppData.Clamp((int)Math.Floor((g.z_ + COAT_H / 2) / chipH_), 0, Map.MAPCHIP_COAT_HNUM - 1);
		}

		/// <summary>True when a rectangle in view coordinates touches the view.</summary>
		public static bool IsInView(int x, int y, int w, int h)
		{
			return GameUtil.ChRectHitRect(x, y, w, h, viewX_, viewY_, viewW_, viewH_, false);
		}

		public void ChangeMode(int mode)
		{
			mode_ = mode;
		}

		/// <summary>Match camera: moves toward the ball's screen point and stays over the pitch.</summary>
		public void Update_pos()
		{
			if (mode_ == MODE_FIX) {
				return;
			}
			ConvertGlobalToScreen(UserData.GetInstance().ball_.pos_, tmp_);
			if (mode_ == MODE_BALL) {
				pos.x_ = tmp_[0];
				pos.y_ = tmp_[1];
			} else {
				pos.x_ += (tmp_[0] - pos.x_) / 8;
				pos.y_ += (tmp_[1] - pos.y_) / 8;
			}
			pos.x_ = AppData.Clamp((int)pos.x_, screenMin_[0] + viewW_ / 2, screenMax_[0] - viewW_ / 2);
			pos.y_ = AppData.Clamp((int)pos.y_, screenMin_[1] + viewH_ / 2, screenMax_[1] - viewH_ / 2);
		}

		/// <summary>Remembers the main map's camera point before a match.</summary>
		public void SaveMapMainBasePos()
		{
			mainBasePos_.Set(pos);
		}

		/// <summary>Back on the main map after a match: the remembered point, fixed camera.</summary>
		public void SetMapMainBasePos()
		{
			pos.Set(mainBasePos_);
			old_pos.Set(pos);
			ChangeMode(MODE_FIX);
		}

		/// <summary>Debug overlay (SoccerForm.SHOW_DEBUGDRAW): a cross on the draw centre.</summary>
		public void DrawTest(Graphics g)
		{
			if (SoccerForm.SHOW_DEBUGDRAW != 1) {
				return;
			}
			g.SetColor(Graphics.GetColorOfRGB(255, 0, 0));
			g.DrawLine(centerX_ - 5, centerY_, centerX_ + 5, centerY_, 1.0f);
			g.DrawLine(centerX_, centerY_ - 5, centerX_, centerY_ + 5, 1.0f);
		}
	}
}
