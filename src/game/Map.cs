using System;
using kairo.unity.ui;
using kairo.unity.m3d4.util3d;
using main;
using form;

namespace game
{
	/// <summary>
	/// The match pitch (apdat_.map_): x from -450 to 450, z from -900 (goal 2) to 900 (goal 1),
	/// laid out as MAPCHIP_COAT_WNUM x MAPCHIP_COAT_HNUM chips with goalBackNetNum_ rows of ground
	/// behind each goal line.
	/// </summary>
	public class Map
	{
		public static int MAPCHIP_COAT_WNUM = 9;
		public static int MAPCHIP_COAT_HNUM = 18;
		/// <summary>Ground kind: the chip (seb and image) of resMapChip_ drawn for the pitch.</summary>
		public static int MAP_GROUND = 0;
		public static readonly string[] MAP_GROUND_NAME = new string[] { "芝生", "土", "人工芝" };

		/// <summary>Goal parts: screen offset from the goal centre {x, y}; graphics {resCom2_ image,
		/// seb, depth bias}. Goal 1 stands at z = 900, goal 2 at z = -900.</summary>
		public static readonly string[] GOAL_PARTS_NAME = new string[] { "左ポスト", "右ポスト", "バー", "奥ネット", "横ネット" };
		public static int[][] GOAL1_PARTS_POS = new int[][] { new int[] { -40, -20 }, new int[] { 40, 20 }, new int[] { 0, -24 }, new int[] { 8, -28 }, new int[] { 30, -6 } };
		public static int[][] GOAL1_PARTS_GRA = new int[][] { new int[] { 40, 40, 2 }, new int[] { 41, 41, 2 }, new int[] { 42, 42, 3 }, new int[] { 43, 43, -12 }, new int[] { 44, 44, -6 } };
		public static int[][] GOAL2_PARTS_POS = new int[][] { new int[] { -40, -20 }, new int[] { 40, 20 }, new int[] { 0, -24 }, new int[] { -8, -20 }, new int[] { -30, -6 } };
		public static int[][] GOAL2_PARTS_GRA = new int[][] { new int[] { 45, 40, 2 }, new int[] { 46, 41, 2 }, new int[] { 47, 42, 3 }, new int[] { 48, 43, 12 }, new int[] { 49, 44, 6 } };

		public int stadiumId_;
		/// <summary>Rows of ground behind each goal line (2 or 3).</summary>
		public int goalBackNetNum_ = 2;
		/// <summary>Pitch lines as pairs of world points: touch lines, goal lines, halfway line,
		/// the two penalty areas, the two goal nets.</summary>
		private Vector3D[] coatLine_;
		private AppData apdat_;
		private static int[] cpos_ = new int[2];
		private static int[] cpos2_ = new int[2];
		private static Vector3D tmp_ = new Vector3D();

		public Map(int stadiumId)
		{
			apdat_ = AppData.GetInstance();
			stadiumId_ = stadiumId;
		}

		/// <summary>Builds the pitch of a stadium, makes it apdat_.map_ and sets the camera's pitch
		/// data. fileName is the stadium's map resource; the pitch here is laid out from the chip
		/// counts, so the ground is the same in every stadium.</summary>
		public static Map CreateMap(int stadiumId, string fileName)
		{
			Map map = new Map(stadiumId);
			AppData.GetInstance().map_ = map;
			Camera.SetScreenData();
			map.SetCoatLine();
			return map;
		}

		public void SetCoatLine()
		{
			float w = Camera.COAT_W / 2f, h = Camera.COAT_H / 2f;
			float chipH = (float)Camera.COAT_H / MAPCHIP_COAT_HNUM;
			float boxW = Camera.COAT_W * 2 / 9f, boxH = chipH * 2;
			float netW = 40, netH = chipH * goalBackNetNum_ / 3;
			float[][] l = new float[][] {
				new float[] { -w, -h, -w, h }, new float[] { w, -h, w, h },
				new float[] { -w, h, w, h }, new float[] { -w, -h, w, -h }, new float[] { -w, 0, w, 0 },
				new float[] { -boxW, h, -boxW, h - boxH }, new float[] { boxW, h, boxW, h - boxH }, new float[] { -boxW, h - boxH, boxW, h - boxH },
				new float[] { -boxW, -h, -boxW, -h + boxH }, new float[] { boxW, -h, boxW, -h + boxH }, new float[] { -boxW, -h + boxH, boxW, -h + boxH },
				new float[] { -netW, h + netH, netW, h + netH }, new float[] { -netW, -h - netH, netW, -h - netH }
			};
			coatLine_ = new Vector3D[l.Length * 2];
			for (int i = 0; i < l.Length; i++) {
				coatLine_[i * 2] = new Vector3D(l[i][0], 0, l[i][1]);
				coatLine_[i * 2 + 1] = new Vector3D(l[i][2], 0, l[i][3]);
			}
		}

		/// <summary>
		/// Draws the ground and the lines. With isStatic (the offscreen background) that is all;
		/// otherwise the goal parts also go into the z-sort list, to be sorted with the players.
		/// </summary>
		public void Draw(Graphics g, bool isStatic)
		{
			DrawGround(g);
			if (isStatic) {
				return;
			}
			for (int k = 0; k < 2; k++) {
				int[][] pos = (k == 0) ? GOAL1_PARTS_POS : GOAL2_PARTS_POS;
				int[][] gra = (k == 0) ? GOAL1_PARTS_GRA : GOAL2_PARTS_GRA;
				tmp_.Set(0, 0, (k == 0) ? Camera.COAT_H / 2 : -Camera.COAT_H / 2);
				Camera.ConvertGlobalToCamera(tmp_, cpos_);
				for (int i = 0; i < pos.Length; i++) {
					int x = cpos_[0] + pos[i][0];
					int y = cpos_[1] + pos[i][1];
					apdat_.InsertGameObject(8, 0, y + gra[i][2], gra[i][0], gra[i][1], 0, x, y, false, 0);
				}
			}
		}

		/// <summary>After the view was scrolled with CopyArea, redraws the uncovered strips:
		/// rect = {top, right, bottom, left} strip sizes in pixels.</summary>
		public void Draw_copyArea(Graphics g, int[] rect)
		{
			int vx = SoccerForm.VIEW_X, vy = SoccerForm.VIEW_Y, vw = SoccerForm.VIEW_W, vh = SoccerForm.VIEW_H;
			int[][] strips = new int[][] {
				new int[] { vx, vy, vw, rect[0] }, new int[] { vx + vw - rect[1], vy, rect[1], vh },
				new int[] { vx, vy + vh - rect[2], vw, rect[2] }, new int[] { vx, vy, rect[3], vh }
			};
			for (int i = 0; i < strips.Length; i++) {
				if (strips[i][2] <= 0 || strips[i][3] <= 0) {
					continue;
				}
				g.ClipRect(strips[i][0], strips[i][1], strips[i][2], strips[i][3], true);
				DrawGround(g);
				g.PopClip();
			}
		}

		private void DrawGround(Graphics g)
		{
			float chipW = (float)Camera.COAT_W / MAPCHIP_COAT_WNUM;
			float chipH = (float)Camera.COAT_H / MAPCHIP_COAT_HNUM;
			for (int j = -goalBackNetNum_; j < MAPCHIP_COAT_HNUM + goalBackNetNum_; j++) {
				for (int i = -1; i <= MAPCHIP_COAT_WNUM; i++) {
					tmp_.Set(-Camera.COAT_W / 2 + (i + 0.5f) * chipW, 0, -Camera.COAT_H / 2 + (j + 0.5f) * chipH);
					Camera.ConvertGlobalToCamera(tmp_, cpos_);
					if (!Camera.IsInView(cpos_[0] - 100, cpos_[1] - 50, 200, 100)) {
						continue;
					}
					apdat_.DrawSeb(g, cpos_[0], cpos_[1], apdat_.resMapChip_.seb[MAP_GROUND], apdat_.resMapChip_.img[MAP_GROUND], 0);
				}
			}
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			for (int i = 0; i + 1 < coatLine_.Length; i += 2) {
				Camera.ConvertGlobalToCamera(coatLine_[i], cpos_);
				Camera.ConvertGlobalToCamera(coatLine_[i + 1], cpos2_);
				g.DrawLine(cpos_[0], cpos_[1], cpos2_[0], cpos2_[1], 1.0f);
			}
		}

		/// <summary>A small top-down pitch in the view's lower right corner: the players as dots in
		/// their team's colour, and the ball.</summary>
		public void Draw_miniMap(Graphics g)
		{
			int mw = 30, mh = 60;
			int ox = SoccerForm.VIEW_X + SoccerForm.VIEW_W - mw - 4;
			int oy = SoccerForm.VIEW_Y + SoccerForm.VIEW_H - mh - 4;
			g.SetColor(Graphics.GetColorOfRGB(0, 96, 0));
			g.FillRect(ox, oy, mw, mh);
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			g.DrawRect(ox, oy, mw, mh);
			UserData udat = UserData.GetInstance();
			for (int t = 0; t < udat.teams_.Length; t++) {
				g.SetColor(t == 0 ? Graphics.GetColorOfRGB(0, 128, 255) : Graphics.GetColorOfRGB(255, 64, 64));
				Player[] players = udat.teams_[t].players_;
				for (int i = 0; i < players.Length; i++) {
					DrawMiniDot(g, players[i].pos_, ox, oy, mw, mh);
				}
			}
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
			DrawMiniDot(g, udat.ball_.pos_, ox, oy, mw, mh);
		}

		private void DrawMiniDot(Graphics g, Vector3D p, int ox, int oy, int mw, int mh)
		{
			int x = GameUtil.RateConvert((int)p.x_, -Camera.COAT_W / 2, Camera.COAT_W / 2, ox, ox + mw, true);
			int y = GameUtil.RateConvert((int)p.z_, Camera.COAT_H / 2, -Camera.COAT_H / 2, oy, oy + mh, true);
			g.FillRect(x - 1, y - 1, 2, 2);
		}
	}
}
