using System;
using kairo.unity.ui;
using kairo.unity.util;
using kairo.common.cfg;
using game;
using data;
using main;

namespace form
{
	// SubForm's members that its other files use and none declares: windows, small sprites and
	// marks, the meter animation rows (meterParam, MP_*), the jumping characters (WIN_CHA, WC_*),
	// the Japanese config screen and the clear point screen.
	public partial class SubForm
	{
		// Sprites in resCom2_ for the list icons (frame = the data's icon_) and the window
		// characters (171, 172: one frame per CHARA_SEB_* row, two frames a row).
		private const int SEB_CATEGORY_ICON = 84;
		private const int SEB_FANACT_BACK = 85;
		private const int SEB_TRAINING_ICON = 86;
		private const int SEB_TENANT_ICON = 87;

		// The host prints the stack as e.g. "SubForm 22".
		public override string GetStackName()
		{
			return "SubForm " + type_;
		}

		// A tap on a row or button gives 131072 | row (GameView.Tap): it selects the row, as on
		// SoccerForm.
		public override int GetTouchValue(int type, int index)
		{
			if ((type & unchecked((int)0xFFFF0000)) == 131072)
			{
				return select_;
			}
			return base.GetTouchValue(type, index);
		}

		public override void SetTouchValue(int type, int value)
		{
			if ((type & unchecked((int)0xFFFF0000)) == 131072)
			{
				select_ = value;
				return;
			}
			base.SetTouchValue(type, value);
		}

		// A window of w x h with title, and a box inset by the given margins from its sides when
		// flags has WNDFLAG_BOX. Returns the window's and the box's edges, indexed by WNDRET_*.
		public int[] DrawWindow(Graphics g, int w, int h, string title, int left, int right, int top, int bottom, int flags)
		{
			apdat_.DrawWindow(g, w, h, 0, title);
			return SetWindowRect(g, w, h, left, right, top, bottom, flags, 0);
		}

		// As DrawWindow, with the window moved down by off_y (AppData.DrawWindow's off_y).
		public int[] DrawWindow2(Graphics g, int w, int h, string title, int left, int right, int top, int bottom, int flags, int off_y)
		{
			apdat_.DrawWindow(g, w, h, 0, title, off_y);
			return SetWindowRect(g, w, h, left, right, top, bottom, flags, off_y);
		}

		// The window's place follows AppData.DrawWindow: centred on 240 x 240, vertically on
		// (VIEW_Y + 240) / 2 where VIEW_Y is 0 for windows over 216 high.
		private int[] SetWindowRect(Graphics g, int w, int h, int left, int right, int top, int bottom, int flags, int off_y)
		{
			if (drawWindow_tmp == null)
			{
				drawWindow_tmp = new int[WNDRET_BOX_END];
			}
			int viewY = (h > 216) ? 0 : GameForm.VIEW_Y + off_y * 2;
			int[] r = drawWindow_tmp;
			r[WNDRET_LEFT] = 120 - w / 2;
			r[WNDRET_RIGHT] = r[WNDRET_LEFT] + w;
			r[WNDRET_TOP] = (viewY + 240) / 2 - h / 2;
			r[WNDRET_BOTTOM] = r[WNDRET_TOP] + h;
			r[WNDRET_BOX_LEFT] = r[WNDRET_LEFT] + left;
			r[WNDRET_BOX_RIGHT] = r[WNDRET_RIGHT] - right;
			r[WNDRET_BOX_TOP] = r[WNDRET_TOP] + top;
			r[WNDRET_BOX_BOTTOM] = r[WNDRET_BOTTOM] - bottom;
			if ((flags & WNDFLAG_BOX) != 0)
			{
				g.SetColor(SC_WINDOW_TITLE);
				g.FillRect(r[WNDRET_BOX_LEFT], r[WNDRET_BOX_TOP], r[WNDRET_BOX_RIGHT] - r[WNDRET_BOX_LEFT], r[WNDRET_BOX_BOTTOM] - r[WNDRET_BOX_TOP]);
				g.SetColor(Graphics.GetColorOfRGB(172, 202, 179));
				g.DrawRect(r[WNDRET_BOX_LEFT], r[WNDRET_BOX_TOP], r[WNDRET_BOX_RIGHT] - r[WNDRET_BOX_LEFT] - 1, r[WNDRET_BOX_BOTTOM] - r[WNDRET_BOX_TOP] - 1);
			}
			return r;
		}

		// 設定画面描画処理 日本語 (keys only: the Japanese list registers no touches)
		private void DrawConfig_jp(Graphics g)
		{
			int[] box = DrawWindow(g, 210, 210, LT("設定"), 4, 4, 39, 80, 4);
			int dx = box[WNDRET_BOX_LEFT] + 10;
			int dy = box[WNDRET_BOX_TOP] + 10;
			int x = dx + 65;
			int x1 = box[WNDRET_BOX_RIGHT] - 15;
			for (int i = 0; i < CONFIG_NAMES.Length; i++)
			{
				if (select_ == i)
				{
					g.SetColor(SC_WINDOW_SELECT);
					g.FillRect(dx - 1, dy - 1, 56, 14);
				}
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(CONFIG_NAMES[i], dx, dy);
				int v = GetTouchValue(CONFIG_VALUES[i], 0);
				if (CONFIG_VALUE_REVERSE[i])
				{
					v = (v + 1) % 2;
				}
				if (i == CONFIG_ORIENTATION)
				{
					v = (v == -1) ? 0 : 1;
				}
				if (CONFIG_VALUE_NAMES[i].Length == 0)
				{
					g.DrawString(string.Empty + v, x1, dy, 4);
				}
				for (int j = 0; j < CONFIG_VALUE_NAMES[i].Length; j++)
				{
					int[] xx = apdat_.GetEvenlyDivisionArea(x, x1, 2, j, 2);
					if (v == j)
					{
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect((xx[0] + (xx[1] - xx[0]) / 2) - 26 - 1, dy - 1, 26 * 2 + 2, 14);
					}
					g.SetColor(SC_WINDOW_BLACK);
					if (i == CONFIG_SPEED && apdat_.sysSave_.ints[9] == 0)
					{
						g.SetColor(128, 128, 128);
					}
					g.DrawString(CONFIG_VALUE_NAMES[i][j], xx[0] + (xx[1] - xx[0]) / 2, dy, 2);
				}
				dy += 24;
			}
			dy = GetBoxFooterY(box[WNDRET_BOX_BOTTOM]);
			g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
			if (select_ == CONFIG_QUALITY)
			{
				g.DrawString("速度優先にすると一部の演出や", box[WNDRET_BOX_LEFT] + 15, dy, 17);
				g.DrawString("表示が削除されます", box[WNDRET_BOX_LEFT] + 15, dy + 18, 17);
			}
			else if (select_ == CONFIG_SPEED)
			{
				g.DrawString("ゲームの動作速度を変更します", box[WNDRET_BOX_LEFT] + 15, dy, 17);
				g.SetColor(Graphics.GetColorOfRGB(200, 0, 0));
				g.DrawString("ｹﾞｰﾑをｸﾘｱすると変更できます", box[WNDRET_BOX_LEFT] + 15, dy + 18);
			}
			else if (select_ == CONFIG_BGM || select_ == CONFIG_SE)
			{
				g.DrawString("ゲーム中のボリュームを", box[WNDRET_BOX_LEFT] + 15, dy, 17);
				g.DrawString("設定します", box[WNDRET_BOX_LEFT] + 15, dy + 18, 17);
			}
			else if (select_ == CONFIG_ORIENTATION)
			{
				g.DrawString("本体の向きに合わせて", box[WNDRET_BOX_LEFT] + 15, dy, 17);
				g.DrawString("画面を回転するか設定します", box[WNDRET_BOX_LEFT] + 15, dy + 18, 17);
			}
		}

		// A window character (image 171 or 172) standing on (x, y): row motion (CHARA_SEB_*),
		// two frames that change every C_WAIT frames; phase shifts the second character's step.
		public static void Draw_chara(Graphics g, int img, int motion, int phase, int frame, int x, int y)
		{
			AppData ad = AppData.GetInstance();
			Image image = ad.resCom2_.img[img];
			int w = image.GetWidth() / 2;
			int h = image.GetHeight() / 3;
			int col = (frame / C_WAIT + phase) % 2;
			g.DrawImage(image, x - w / 2, y - h, col * w, motion * h, w, h);
		}

		// The blinking NEW mark of new items.
		public static void Draw_newMark(Graphics g, int x, int y, int frame)
		{
			if (frame % 20 < 10)
			{
				g.SetColor(SC_WINDOW_RED);
			}
			else
			{
				g.SetColor(Graphics.GetColorOfRGB(255, 236, 0));
			}
			g.DrawString("NEW", x, y);
		}

		// Darkens the whole game area behind a window.
		public static void Draw_backBlackAlpha(Graphics g)
		{
			surface.GameView gv = surface.GameView.GetInstance();
			int ox = g.GetOriginX();
			int oy = g.GetOriginY();
			g.SetOrigin(0, 0);
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0, 128));
			g.FillRect(0, 0, gv.GetGameWidth(), gv.GetGameHeight());
			g.SetOrigin(ox, oy);
		}

		// A gain: an up arrow before the number (number sprites seb, AppData.DrawNumImage anchor).
		public static void Draw_upParam(Graphics g, int seb, int dx, int dy, int cnt, int anchor)
		{
			AppData ad = AppData.GetInstance();
			int w = AppData.GetFig(cnt) * 8;
			int left = dx;
			if (anchor == 2)
			{
				left -= w / 2;
			}
			else if (anchor == 4)
			{
				left -= w;
			}
			g.SetColor(SC_WINDOW_RED);
			g.DrawString("↑", left - 9, dy);
			ad.DrawNumImage(g, seb, cnt, left, dy, 0, 1);
		}

		// A multiplier: "×" before the number (SoccerForm puts the unit after GetFig * 8 + 13).
		public static void Draw_multiParam(Graphics g, int seb, int dx, int dy, int cnt, int anchor)
		{
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString("×", dx, dy);
			AppData.GetInstance().DrawNumImage(g, seb, cnt, dx + 13, dy, 0, anchor);
		}

		// num arrows in a row, 6 px apart: up when kind is 1 (every caller), down otherwise.
		public void Draw_up(Graphics g, int x, int y, int num, int kind)
		{
			g.SetColor(kind == 1 ? SC_WINDOW_RED : SC_WINDOW_BLUE);
			for (int i = 0; i < num; i++)
			{
				g.DrawString(kind == 1 ? "↑" : "↓", x + i * 6, y);
			}
		}

		public void Draw_categoryIcon(Graphics g, int category, int x, int y)
		{
			apdat_.DrawSeb(g, x, y, apdat_.resCom2_.seb[SEB_CATEGORY_ICON], apdat_.resCom2_.img[95], category);
		}

		public void Draw_fanActBack(Graphics g, int icon, int x, int y)
		{
			apdat_.DrawSeb(g, x, y, apdat_.resCom2_.seb[SEB_FANACT_BACK], apdat_.resCom2_.img[96], icon);
		}

		public void Draw_trainingIcon(Graphics g, int icon, int x, int y)
		{
			apdat_.DrawSeb(g, x, y, apdat_.resCom2_.seb[SEB_TRAINING_ICON], apdat_.resCom2_.img[97], icon);
		}

		public void Draw_tenantBuildIcon(Graphics g, int icon, int x, int y)
		{
			apdat_.DrawSeb(g, x, y, apdat_.resCom2_.seb[SEB_TENANT_ICON], apdat_.resCom2_.img[98], icon);
		}

		public void SetTicketWindowBtmMsg(string s)
		{
			ticketPriceMessage = s;
		}

		//-------------------------------------------------------------------------
		// Meters: row i of meterParam animates value (and rank, for ranked meters) from its
		// start to start + add over MP_TIME frames. A ranked meter holds rank * max + value
		// points; reaching max moves to the next rank, up to rankMax.
		public void SetMeterParam(int i, int time, int value, int max, int add)
		{
			SetMeterParamRank(i, time, value, max, 0, 0, add);
		}

		// The ranked form; add is the points gained (the activity's difficulty, 0 at the top rank).
		public void SetMeterParamRank(int i, int time, int value, int max, int rank, int rankMax, int add)
		{
			int[] mp = meterParam[i];
			mp[MP_TIME] = time;
			mp[MP_VALUE] = value;
			mp[MP_VALUEMAX] = max;
			mp[MP_RANK] = rank;
			mp[MP_RANKMAX] = rankMax;
			mp[MP_RANKUP] = 0;
			mp[MP_ADD] = add;
			long total = (long)rank * max + value + add;
			mp[MP_END_RANK] = (int)Math.Min(total / max, rankMax);
			mp[MP_END_VALUE] = (int)(total - (long)mp[MP_END_RANK] * max);
			mp[MP_DISP_ADD] = add;
		}

		// The gain as shown: for the fan measures (id 0-2) the shown value after minus the shown
		// value before (base); for the rank (id 3) the points after minus base.
		public void SetMeterParamDispAdd(int i, int id, int base_)
		{
			int[] mp = meterParam[i];
			if (id == 3)
			{
				mp[MP_DISP_ADD] = mp[MP_END_VALUE] + (mp[MP_END_RANK] - mp[MP_RANK]) * mp[MP_VALUEMAX] - base_;
			}
			else
			{
				mp[MP_DISP_ADD] = FanActData.GetFanDispParam(mp[MP_END_VALUE], id) - base_;
			}
		}

		public int[] GetMeterParam(int i)
		{
			return meterParam[i];
		}

		// Frame t of the animation of row i.
		public void UpdateMeterParam(int t, int i)
		{
			int[] mp = meterParam[i];
			long start = (long)mp[MP_END_RANK] * mp[MP_VALUEMAX] + mp[MP_END_VALUE] - mp[MP_ADD];
			SetMeterPoints(mp, start);
			int rank0 = mp[MP_RANK];
			SetMeterPoints(mp, start + (long)mp[MP_ADD] * AppData.Clamp(t, 0, mp[MP_TIME]) / mp[MP_TIME]);
			mp[MP_RANKUP] = mp[MP_RANK] - rank0;
		}

		public void FinishMeterParam(int i)
		{
			UpdateMeterParam(meterParam[i][MP_TIME], i);
		}

		// Splits points into rank and value: the rank is capped at rankMax, and value at max.
		// MP_END_VALUE is kept uncapped, so start = end - add holds.
		private static void SetMeterPoints(int[] mp, long points)
		{
			int max = mp[MP_VALUEMAX];
			int rank = (int)Math.Min(points / max, mp[MP_RANKMAX]);
			mp[MP_RANK] = rank;
			mp[MP_VALUE] = (int)Math.Min(points - (long)rank * max, max);
		}

		//-------------------------------------------------------------------------
		// Jumping characters: WIN_CHA holds the motion (WC_SEB), the y offset (WC_OY) and the
		// frame (WC_F) for a count t.

		// A jump from oy0 up to oy1 and back over time frames (a parabola); motion 4 in the air.
		public void SetWinCharaJamp(int t, int oy0, int oy1, int time)
		{
			if (t <= 0 || t >= time)
			{
				WIN_CHA[WC_SEB] = 0;
				WIN_CHA[WC_OY] = oy0;
			}
			else
			{
				WIN_CHA[WC_SEB] = 4;
				WIN_CHA[WC_OY] = oy0 + (oy1 - oy0) * 4 * t * (time - t) / (time * time);
			}
			WIN_CHA[WC_F] = 0;
		}

		// Repeated jumps of JAMP_TIME frames, JAMP_WAIT frames apart (standing before t reaches 0).
		public void SetWinCharaJamp(int t)
		{
			SetWinCharaJamp(t % (JAMP_TIME + JAMP_WAIT), 0, -12, JAMP_TIME);
		}

		// Players on the special training: jumping for the jump drill, else running in place.
		public void SetWinCharaTraining(int cnt, int mode)
		{
			if (mode == TArea.MODE_JUMP)
			{
				SetWinCharaJamp(cnt);
			}
			else
			{
				WIN_CHA[WC_SEB] = 0;
				WIN_CHA[WC_OY] = 0;
				WIN_CHA[WC_F] = cnt % 20 / 5;
			}
		}

		//-------------------------------------------------------------------------
		// The clear point screen (T19): the club's name, the points gained, the score, the high
		// score, then the club's final rank; each step lasts CLEARPOINT_ANIMETIME[mode] frames,
		// FIRE ends a step early, and after the last FIRE goes back to the title.
		private void Update_clearPoint()
		{
			formMan_.DrawAllForms();
			// Init's SetClearPoint took this clear's score and raised the high score with it.
			clearPoint_score = udat_.clearPoint_;
			clearPoint_cnt++;
			if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
			{
				if (clearPoint_mode == CLEARPOINT_MODE_END)
				{
					formMan_.ChangeCurrentForm(apdat_.frmTitle_);
					return;
				}
				clearPoint_cnt = CLEARPOINT_ANIMETIME[clearPoint_mode];
			}
			// END stays until FIRE.
			if (clearPoint_mode < CLEARPOINT_MODE_END && clearPoint_cnt >= CLEARPOINT_ANIMETIME[clearPoint_mode])
			{
				clearPoint_mode++;
				clearPoint_cnt = 0;
			}
		}

		private void Draw_clearPoint(Graphics g)
		{
			apdat_.DrawWindow(g, 228, 176, 0, LT("勝利ポイント"));
			g.SetColor(SC_WINDOW_BLACK);
			int y = 70;
			if (clearPoint_mode >= CLEARPOINT_MODE_NAME)
			{
				g.DrawString(apdat_.tData_[0].name_, 120, y, 2);
			}
			if (clearPoint_mode >= CLEARPOINT_MODE_CPOINT)
			{
				g.DrawString(LT("勝利ポイント"), 30, y + 24);
				g.DrawString(AppData.CommaSeparate(clearPoint_score), 210, y + 24, 4);
			}
			if (clearPoint_mode >= CLEARPOINT_MODE_HIGHSCORE)
			{
				g.DrawString(LT("ハイスコア"), 30, y + 48);
				g.DrawString(AppData.CommaSeparate(Math.Max(clearPoint_score, clearPoint_highScore)), 210, y + 48, 4);
			}
			if (clearPoint_mode >= CLEARPOINT_MODE_RESULT)
			{
				g.DrawString(UserData.RANK_NAME[udat_.GetRankIndex()], 120, y + 80, 2);
			}
		}
	}
}
