/*
 * Draws the sub-form's current screen each frame by branching on type_. It covers message dialogs
 * with a row of buttons, the menu variants handed to DrawMenu, talk windows with a speaker
 * portrait, animated event cards, config, manual and news pages, the system dialog, screen fades,
 * team edit and the player list with details. It reads state kept on the form (frame_, page_,
 * select_, scrollValue_, textLay_, listItems_) and registers touch regions through
 * GameView.AddTouch while it draws, so hit areas follow what is on screen. Types not handled here
 * go to _draw2, except four that draw nothing.
 */
using java.lang;
using kairo.common.cfg;
using kairo.unity.form;
using kairo.unity.surface;
using kairo.unity.ui;
using kairo.unity.util;

using main;

using game;

using data;

namespace form
{

	using AppData = main.AppData;
	using Config = kairo.common.cfg.Config;
	using FormBase = kairo.unity.form.FormBase;
	using Font = kairo.unity.ui.Font;
	using Graphics = kairo.unity.ui.Graphics;
	using Language = kairo.unity.util.Language;
	using TextLayout = kairo.unity.ui.TextLayout;
	using GameUtil = game.GameUtil;
	using UserData = game.UserData;
	using PlayerData = data.PlayerData;
	using TouchOption = kairo.unity.surface.TouchOption;

	public partial class SubForm : MyFormBase
	{
		private void _draw(Graphics g)
		{
			err_method = "_draw()";
			// Nothing is drawn while the form waits to hide or wait_ is still counting down.
			if(untilActiveHide_ || wait_ > 0)
			{
				return;
			}
			int x = 0;
			int y = 0;
			int y2 = 0;
			int h = 0;
			int w = 0;
			Font defFont = g.GetFont();
			// When the window itself is not drawn, a non-menu form draws only if it is the top
			// form. A menu form that is not on top still draws, unless the top form has id 4 and
			// is not a menu; that check casts the top form to SubForm.
			if(!IsDrawWindow())
			{
				if(!IsMenu() && !apdat_.IsTopForm(this))
				{
					return;
				}
				if(IsMenu())
				{
					if(!apdat_.IsTopForm(this))
					{
						FormBase topForm = formMan_.GetTopForm();
						if(topForm.GetId() == 4 && !((SubForm)topForm).IsMenu())
						{
							return;
						}
					}
				}
			}
			if(type_ == TYPE_DIALOG || type_ == TYPE_SAVE || type_ == TYPE_NO_MYMENU)
			{
				err_line = 205;
				apdat_.DrawWindow(g, DEF_WSIZE_W7, 110, 0, "メッセージ");
				apdat_.DrawBox(g, 26, 90, 213, 148);
				if(text_ != null)
				{
					TextLayout.Draw(g, text_, 26, 115, 187, 32, SC_WINDOW_BLACK, 6, 34);
				}
				err_line = 206;
				// For TYPE_SAVE the buttons appear only once saveState_ is 2 and both the labels
				// and the font exist; the other dialog types always take this block.
				if(type_ != TYPE_SAVE || (saveState_ == 2 && selectButtons_ != null && defFont != null))
				{
					// All buttons share one highlight width: the widest label plus 2 px, so the
					// highlight does not change size as the selection moves.
					float maxw = 0;
					err_line = 2061;
					for(int k = 0; k < selectButtons_.Length; k++)
					{
						if(selectButtons_[k] == null)
						{
							continue;
						}
						float ww = defFont.StringWidthF(selectButtons_[k]);
						if(maxw < ww)
						{
							maxw = ww;
						}
					}
					maxw += 2;
					err_line = 2062;
					int bspc = 72;
					int spx = 200;
					int spy = 200;
					for(int k = 0; k < selectButtons_.Length; k++)
					{
						if(selectButtons_[k] == null)
						{
							continue;
						}
						// Buttons are centred on x = 120 and spaced 72 px apart. With 2 buttons bx
						// = 84 and 156; with 3 buttons bx = 48, 120 and 192.
						int bx = 120 - (selectButtons_.Length - 1) * bspc / 2 + k * bspc;
						if(k == select_)
						{
							g.SetColor(SC_WINDOW_SELECT);
							g.FillRect(bx - maxw / 2 - 5, 164, maxw + 10, 17);
						}
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(selectButtons_[k], bx, 167, 2);
						// The touch box is the highlight rectangle widened by spx and heightened
						// by spy (100 px extra on each side). The button index k is ORed into
						// 131072 so the handler can tell which button was hit.
						surface.GameView.AddTouch(g, 3, (int) (bx - maxw / 2 - 5 - spx / 2), 164 - spy / 2, (int) (maxw + 10 + spx), 17 + spy, 131072 | k);
					}
				}
				err_line = 207;
			}
			else if(type_ == TYPE_MAIN_MENU)
			{ //menu
				// Only the plain main menu draws the bottom info strip. DrawMenu gets 0 for the
				// two main menus and 1 for every other menu type.
				DrawMenu_btmInfo(g);
				DrawMenu(g, 0);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if(type_ == TYPE_MAIN_MENU_SOCCER)
			{
				DrawMenu(g, 0);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if(type_ == TYPE_SETTING_MENU)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if(type_ == TYPE_GAME_MENU)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if(type_ == TYPE_CLUB_MANAGE)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if(type_ == TYPE_TEAM_MENU)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if(type_ == TYPE_ACTION_MENU)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if(type_ == TYPE_LIST_MENU)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if(type_ == TYPE_INFO_MENU)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if(type_ == TYPE_SYSTEM_MENU)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if(type_ == TYPE_SAVE_MENU)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if(type_ == TYPE_TALK)
			{ //会話
				apdat_.DrawWindow(g, 202, 122, 0, "会話ウィンドウ");
				apdat_.DrawBox(g, 27, 82, 214, 159);
				g.SetColor(SC_WINDOW_BLACK);
				textLay_.Draw(g, 37, 100);
				// humanCharaType_ picks the speaker: 0 is the fixed character with HISHOKO_NAME, 1
				// a player from pData_, 2 a sponsor, 3 a supervisor, 4 an entry of the TALK_SCHARA
				// tables. For types 1 to 4, an index of -1 draws no portrait or name.
				if(humanCharaType_ == 0)
				{
					Draw_chara(g, 172, 0, 1, frame_, 193, 189);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(HISHOKO_NAME, 84, 174);
				}
				else if(humanCharaType_ == 1)
				{
					if(humanCharaIndex_ != -1)
					{
						PlayerData p = apdat_.pData_[humanCharaIndex_];
						udat_.SetDispPlayerData(0, udat_.selectUniform_, p.faceImg_, 0, 2);
						udat_.DrawDispPlayer(g, 193, 189);
						g.SetColor(SC_WINDOW_BLACK);
						// In Japanese the two name parts are joined with no space; other languages
						// put a space between them.
						if(Jp())
						{
							g.DrawString(p.name_ + p.name2_, 84, 174);
						}
						else
						{
							g.DrawString(p.name_ + " " + p.name2_, 84, 174);
						}
					}
				}
				else if(humanCharaType_ == 2)
				{
					if(humanCharaIndex_ != -1)
					{
						data.SponsorData p = apdat_.sponsorData_[humanCharaIndex_];
						data.SponsorData.Draw_sponsorChara(g, p.charaIndex_, 193, 189);
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(p.name_ + "", 84, 174);
					}
				}
				else if(humanCharaType_ == 3)
				{
					if(humanCharaIndex_ != -1)
					{
						data.SupervisorData s = apdat_.svisorData_[humanCharaIndex_];
						g.SetColor(SC_WINDOW_BLACK);
						string name = LT(s.name_);
						string name2 = LT(s.name2_);
						string super_ = LT("監督");
						if(Jp())
						{
							// Supervisor names start at x = 60 instead of 84, which leaves room
							// for the appended title.
							g.DrawString(name + name2 + super_, 60, 174);
						}
						else
						{
							g.DrawString(name + " " + name2 + super_, 60, 174);
						}
						udat_.SetDispPlayerData(0, s.bodyImg_, s.headImg_, 0, 2);
						udat_.DrawDispPlayer(g, 193, 189);
					}
				}
				else if(humanCharaType_ == 4)
				{
					if(humanCharaIndex_ != -1)
					{
						data.SponsorData.Draw_sponsorChara(g, udat_.TALK_SCHARA_IMGINDEX[humanCharaIndex_], 193, 189);
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(udat_.TALK_SCHARA_NAME[humanCharaIndex_] + "", 84, 174);
					}
				}
				surface.GameView.AddTouch(2);
			}
			else if(type_ == TYPE_EVENT)
			{
				// Each page has its own event id. Id 0 uses the first set of images and the
				// hopping banners; any other id uses the second set, with alternating banners for
				// all nonzero ids.
				int event_id = eventIds_[page_];
				apdat_.DrawWindow(g, 222, 170, 0, "イベント");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				y = 67;
				if(event_id == 0)
				{
					g.DrawImage(apdat_.resEvent_.img[0], 30, y);
				}
				else
				{
					g.DrawImage(apdat_.resEvent_.img[1], 30, y);
				}
				y = 93;
				g.DrawImage(apdat_.resEvent_.img[2], 30, y);
				y = 159;
				// The clip height is derived from frame_ through RateConvert (frames 5..60 onto
				// 0..48). The text is uncovered line by line as frames pass, and PopClip restores
				// the previous clip.
				int TEXT_TRIMMING_LIMIT_EF = GameUtil.RateConvert(frame_, 5, 60, 0, 48, true);
				g.ClipRect(0, y, 240, TEXT_TRIMMING_LIMIT_EF);
				if(Jp())
				{
					TextLayout.Draw(g, eventTexts_[page_], 28, y, 182, 49, SC_WINDOW_BLACK, 6, 2);
				}
				else
				{
					TextLayout.Draw(g, eventTexts_[page_], 28, y, 182, 46, SC_WINDOW_BLACK, 6, 34);
				}
				g.PopClip();
				int BANNER_INTERVAL = 30;
				int BANNER_STOP_START_MARGIN = 16;
				int BANNER_STOP_INTERVAL = 6;
				// One banner cycle is 16 + 6*3 + 30 + 16 = 80 frames, so banner_scroll_f runs
				// 0..79 and then repeats.
				int MAX_BANNER_W = BANNER_STOP_START_MARGIN + BANNER_STOP_INTERVAL * 3 + BANNER_INTERVAL + BANNER_STOP_START_MARGIN;
				int banner_scroll = 0;
				int banner_ef_id = 0;
				float banner_startV = (float) GameUtil.SetVStop(-BANNER_STOP_INTERVAL, BANNER_INTERVAL / 2);
				float banner_addV = (float) GameUtil.SetAStop(-BANNER_STOP_INTERVAL, BANNER_INTERVAL / 2);
				g.ClipRect(30, 67, 180, 58);
				int banner_scroll_f = frame_ % MAX_BANNER_W;
				for(int i = 0; i < 4; i++)
				{
					x = 56 + 42 * i;
					y = 129;
					if(event_id == 0)
					{
						// Banner i starts its hop at cycle frame 16 + 6*i and stays active for 30
						// frames. At frame_ 100, f = 20: banner 0 has scroll 4 and hops, while
						// banner 1 has scroll -2 and stays idle.
						banner_scroll = banner_scroll_f - (BANNER_STOP_START_MARGIN + BANNER_STOP_INTERVAL * i);
						if(banner_scroll < 0 || banner_scroll >= BANNER_INTERVAL)
						{
							banner_ef_id = 0;
						}
						else
						{
							banner_ef_id = 1;
							// The offset is v*t + a*t(t+1)/2, the summed velocity of a per-frame
							// motion with constant acceleration. ClampMax then keeps y from
							// passing the resting line at 129.
							y += (int) (banner_startV * banner_scroll + banner_addV * banner_scroll * (banner_scroll + 1) / 2);
							y = AppData.ClampMax(y, 129);
						}
						apdat_.DrawSeb(g, x, y, apdat_.resEvent_.seb[2], apdat_.resEvent_.img[5], banner_ef_id);
					}
					else
					{
						y = 125;
						// For nonzero events the banner frame flips between 0 and 1 every 22
						// frames, and x shifts by the same 0 or 1 px.
						banner_ef_id = frame_ % 44 / 22;
						apdat_.DrawSeb(g, x + banner_ef_id, y, apdat_.resEvent_.seb[3], apdat_.resEvent_.img[6], banner_ef_id);
					}
				}
				g.PopClip();
				y = 67;
				g.ClipRect(0, y, 240, 79);
				// The character animation advances one table entry every 2 frames. Once the index
				// passes the end of its offset table it holds on the last entry.
				int anime_id = frame_ / 2;
				if(event_id == 0)
				{
					if(anime_id > EVENT_HAPPY_ANIME_OY.Length - 1)
					{
						anime_id = EVENT_HAPPY_ANIME_OY.Length - 1;
					}
					y2 = EVENT_HAPPY_ANIME_OY[anime_id] + 148;
					apdat_.DrawSeb(g, 95, y2, apdat_.resEvent_.seb[0], apdat_.resEvent_.img[3], 0);
					apdat_.DrawSeb(g, 143, y2, apdat_.resEvent_.seb[0], apdat_.resEvent_.img[3], 1);
				}
				else if(event_id == 1)
				{
					if(anime_id > EVENT_SAD_ANIME_OY.Length - 1)
					{
						anime_id = EVENT_SAD_ANIME_OY.Length - 1;
					}
					// The second event set sits 3 px higher than the first, and its right sprite
					// is drawn at x = 142 instead of 143.
					y2 = EVENT_SAD_ANIME_OY[anime_id] + 148 - 3;
					apdat_.DrawSeb(g, 95, y2, apdat_.resEvent_.seb[1], apdat_.resEvent_.img[4], 0);
					apdat_.DrawSeb(g, 142, y2, apdat_.resEvent_.seb[1], apdat_.resEvent_.img[4], 1);
				}
				g.PopClip();
				surface.GameView.AddTouch(2);
			}
			else if(type_ == TYPE_CONFIG)
			{
				// The Japanese config layout is used when Jp() is true and for any language code
				// other than ja-JP, en-US or one starting with "*". The English layout is used
				// only when En() holds for the remaining codes. If neither applies, nothing is
				// drawn.
				bool IsNotTouch = Jp();
				if(Language.GetLanguageCode() != "ja-JP" && Language.GetLanguageCode() != "en-US" && !Language.GetLanguageCode().StartsWith("*"))
				{
					IsNotTouch = true;
				}
				if(IsNotTouch)
				{
					DrawConfig_jp(g);
				}
				else if(En())
				{
					DrawConfig_en(g);
				}
			}
			else if(type_ == TYPE_MANUAL)
			{
				// Non-Japanese text gets a window 40 px wider, and the box and arrows move out by
				// 20 px on each side.
				x = 0;
				if(!Jp())
				{
					x = 40;
				}
				if(Jp())
				{
					apdat_.DrawWindow(g, 180 + x, 166, 0, "遊び方 " + (page_ + 1) + "/" + apdat_.manualTexts_.Length);
				}
				else if(En())
				{
					apdat_.DrawWindow(g, 180 + x, 166, 0, LT("遊び方") + " " + (page_ + 1) + "/" + apdat_.manualTexts_.Length);
				}
				// frame_ % 20 / 5 gives 0..3, so the two page arrows bob outward by up to 3 px in
				// opposite directions.
				surface.GameView.AddTouch(g, 1, 44 - frame_ % 20 / 5 - x / 2, 56, apdat_.resCom2_.seb[24], 0, 16);
				surface.GameView.AddTouch(g, 1, 193 + frame_ % 20 / 5 + x / 2, 56, apdat_.resCom2_.seb[24], 1, 18);
				apdat_.DrawBox(g, 37 - x / 2, 60, 203 + x / 2, 197);
				// The last manual page replaces text with the title block and a short two-player
				// animation.
				if(page_ == apdat_.manualTexts_.Length - 1)
				{
					g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
					g.DrawString("このゲームについて", 120, 80, 2);
					// A trial build appends a suffix to the title string.
					if(!Config.TRIAL_VERSION)
					{
						g.DrawString("サッカークラブ物語", 120, 166, 2);
					}
					else
					{
						g.DrawString(LT("サッカークラブ物語") + "Lite", 120, 166, 2);
					}
					g.DrawString("for カイロパーク", 120, 182, 2);
					x = 43;
					y = 101;
					w = 154;
					h = 56;
					g.DrawImage(apdat_.resCom2_.img[162], x, y, 13, 18, w, h);
					g.SetColor(Graphics.GetColorOfRGB(43, 116, 190));
					g.DrawRect(x, y, w - 1, h - 1);
					g.ClipRect(x, y, w, h);
					// The animation repeats every 56 ticks of anime_cnt. The left figure (player
					// 112) shows pose 1 for ticks 0..5 and the right figure (player 111) for ticks
					// 28..33, each timed to when the ball reaches that figure.
					int anime_ef_id = anime_cnt % 56;
					PlayerData p1 = apdat_.pData_[111];
					PlayerData p2 = apdat_.pData_[112];
					int ral_id, hund_id;
					if(anime_ef_id < 6)
					{
						ral_id = 1;
						hund_id = 1;
					}
					else
					{
						ral_id = 0;
						hund_id = 0;
					}
					udat_.SetDispPlayerData(ral_id, 2, p2.faceImg_, hund_id, 1);
					udat_.DrawDispPlayer(g, 73, ANIME_Y);
					if(anime_ef_id >= 28 && anime_ef_id < 34)
					{
						ral_id = 1;
						hund_id = 1;
					}
					else
					{
						ral_id = 0;
						hund_id = 0;
					}
					udat_.SetDispPlayerData(ral_id, 1, p1.faceImg_, hund_id, 2);
					udat_.DrawDispPlayer(g, ANIME_RIGHT_X, ANIME_Y);
					// Ball x is derived from |t - 28|: tick 0 maps to 161, tick 28 to 80 and tick
					// 56 back to 161. Ball and poses therefore run on the same 56-tick cycle.
					int ball_x = GameUtil.RateConvert(JMath.Abs(anime_ef_id - 28), 28, 0, 80, 161, true);
					int ball_y = ANIME_Y;
					int y_tmp = ball_y;
					// In mode 1 the ball follows the same summed-velocity arc as the banners, with
					// time |t - 28| and peak anime_ballY. y_tmp is capped at ball_y so the ball
					// never drops below the ground line.
					if(anime_mode == 1)
					{
						float startV = (float) GameUtil.SetVStop(anime_ballY, 14);
						float addV = (float) GameUtil.SetAStop(anime_ballY, 14);
						int BALL_FOG_TIME = JMath.Abs(anime_ef_id - 28);
						y_tmp = (int) (startV * BALL_FOG_TIME + addV * BALL_FOG_TIME * (BALL_FOG_TIME + 1) / 2) + ball_y;
						if(y_tmp > ball_y)
						{
							y_tmp = ball_y;
						}
					}
					// ball_id % 12 / 3 steps the spin frame 0..3 every 3 ticks. For ticks below 28
					// the order is reversed, so the spin follows the direction of travel.
					int ball_id = anime_ef_id % 28;
					hund_id = (ball_id % 12) / 3;
					if(anime_ef_id < 28)
					{
						hund_id = 3 - hund_id;
					}
					apdat_.DrawSeb(g, ball_x, y_tmp, apdat_.resCom2_.seb[0], apdat_.resCom2_.img[2], hund_id);
					g.PopClip();
				}
				else
				{
					textLay_.Draw(g, 48 - x / 2, 80);
				}
				surface.GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if(type_ == TYPE_NEWS)
			{
				if(Jp())
				{
					apdat_.DrawWindow(g, 194, 186, 0, "開幕ｷｯｸｵﾌ通信 " + (page_ + 1) + "/" + pagesNum_ + "");
				}
				else if(En())
				{
					apdat_.DrawWindow(g, 194, 186, 0, LT("開幕ｷｯｸｵﾌ通信 ") + " " + (page_ + 1) + "/" + pagesNum_ + "");
				}
				g.DrawImage(apdat_.resCom2_.img[133], 29, 62);
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString(name_, 120, 69, 2);
				// Page arrows are shown and touchable only when the news has more than one page.
				if(pagesNum_ > 1)
				{
					surface.GameView.AddTouch(g, 1, 44 - frame_ % 20 / 5, 46, apdat_.resCom2_.seb[24], 0, 16);
					surface.GameView.AddTouch(g, 1, 193 + frame_ % 20 / 5, 46, apdat_.resCom2_.seb[24], 1, 18);
				}
				apdat_.DrawBox(g, 31, 82, 210, 209);
				// The third argument offsets the text layout by 108 units per page (18 * 6), so
				// each page shows the next block of the same layout.
				textLay_.Draw(g, 41, 106, page_ * 18 * 6);
				surface.GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if(type_ == TYPE_CLEARPOINT)
			{
				Draw_clearPoint(g);
				surface.GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if(type_ == TYPE_DIALOG_SYSTEM)
			{
				// The dialog opens from 6 px to 232 px wide over frames 1..3. Height fits the text
				// plus 15 px, with a minimum of 59. The box is centred on (120, 120).
				w = GameUtil.RateConvert(frame_, 1, 3, 6, 232, true);
				h = textLay_.GetHeight() + 7 + 8;
				if(h < 59)
				{
					h = 59;
				}
				y = 120 - h / 2;
				x = 120 - w / 2;
				g.SetColor(Graphics.GetColorOfRGB(43, 37, 32));
				g.DrawRect(x, y, w - 1, h - 1);
				// The dark outer frame, two lighter inner borders and the filled interior make a
				// bevelled box. Each layer is inset one pixel from the previous one.
				g.DrawLine(x, y + h - 2, x + w - 1, y + h - 2);
				g.SetColor(Graphics.GetColorOfRGB(199, 184, 175));
				g.DrawRect(x + 1, y + 1, w - 3, h - 4);
				g.SetColor(Graphics.GetColorOfRGB(163, 150, 141));
				g.DrawRect(x + 2, y + 2, w - 5, h - 6);
				g.SetColor(Graphics.GetColorOfRGB(72, 61, 55));
				g.FillRect(x + 3, y + 3, w - 6, h - 7);
				// Text waits until the box is fully open at frame 3. The continue marker blinks,
				// visible for 30 of every 50 frames.
				if(frame_ >= 3)
				{
					g.SetColor(SC_WINDOW_WHITE);
					textLay_.Draw(g, 120, 120 - textLay_.GetHeight() / 2);
					if(frame_ % 50 < 30)
					{
						apdat_.DrawSeb(g, 223, 120 + h / 2 - 8, apdat_.resCom2_.seb[63], apdat_.resCom2_.img[72], 0);
					}
				}
			}
			else if(type_ == TYPE_FADEIN || type_ == TYPE_FADEOUT)
			{
				if(type_ == TYPE_FADEIN)
				{
					// The fade-in alpha goes from 0 to 255 over FADE_TIME_V frames, and the
					// fade-out alpha goes from 255 to 0. A zero alpha skips drawing, and the
					// render mode is set back to 0 afterwards so later drawing is not blended.
					int alpha = GameUtil.RateConvert(frame_, 0, FADE_TIME_V, 0, 255, true);
					if(alpha > 0)
					{
						g.SetRenderMode(2, alpha, 255);
						g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
						g.FillRect(0, SoccerForm.VIEW_Y, 240, SoccerForm.VIEW_H);
						g.SetRenderMode(0, 255, 0);
					}
				}
				else if(type_ == TYPE_FADEOUT)
				{
					int alpha = GameUtil.RateConvert(frame_, 0, FADE_TIME_V, 255, 0, true);
					if(alpha > 0)
					{
						g.SetRenderMode(2, alpha, 255);
						g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
						g.FillRect(0, SoccerForm.VIEW_Y, 240, SoccerForm.VIEW_H);
						g.SetRenderMode(0, 255, 0);
					}
				}
			}
			else if(type_ == TYPE_TEAMEDIT)
			{
				// Team edit draws only while this form is on top.
				if(apdat_.IsTopForm(this))
				{
					udat_.Draw_edit(g, false);
					udat_.Draw_edit2(g, false);
				}
			}
			else if(type_ == TYPE_MEMBERINFO || type_ == TYPE_MEMBERINFO_BENCH || type_ == TYPE_FAN_TRAINING_P || type_ == TYPE_MEMBERINFO_DISMISSAL)
			{
				if(type_ == TYPE_FAN_TRAINING_P)
				{
					apdat_.DrawWindow(g, 230, 200, 0, "選手選択");
				}
				else if(type_ == TYPE_MEMBERINFO_DISMISSAL)
				{
					apdat_.DrawWindow(g, 230, 200, 0, "選手解雇");
				}
				else
				{
					apdat_.DrawWindow(g, 230, 200, 0, "選手情報");
				}
				bool IsAri = false;
				int spx = 11;
				int spy = 67;
				int spw = 63;
				int sph = 18;
				int spspc = 0;
				// At most 8 rows are drawn, starting at scrollValue_. Rows are 18 px tall, stacked
				// from y = 67.
				for(int i = scrollValue_; i < listItems_.Size(); i++)
				{
					int dispi = i - scrollValue_;
					if(dispi >= 8)
					{
						break;
					}
					IsAri = false;
					PlayerData listP = (PlayerData) listItems_.ElementAt(i);
					int listIdx = udat_.memberPDataist_.IndexOf(listP);
					// A player whose position in memberPDataist_ is below 11 is marked with a
					// yellow row and a role icon. Other players get a grey row and icon frame 4.
					if(listIdx < 11)
					{
						IsAri = true;
					}
					x = spx;
					y = spy + (sph + spspc) * dispi;
					if(IsAri)
					{
						g.SetColor(Graphics.GetColorOfRGB(255, 230, 81));
					}
					else
					{
						g.SetColor(Graphics.GetColorOfRGB(197, 197, 197));
					}
					g.FillRect(x, y, spw, sph);
					g.SetColor(Graphics.GetColorOfRGB(180, 221, 210));
					g.DrawRect(x, y, spw - 1, sph - 1);
					// The touch value carries the absolute list index i, not the on-screen row, so
					// it needs no change when the list scrolls.
					surface.GameView.AddTouch(g, 11, x, y, spw, sph, 131072 | i, TouchOption.Create(16).Margin(30, 0, 0, 0));
					g.SetColor(Graphics.GetColorOfRGB(212, 255, 243));
					g.FillRect(x + 1, y + 1, 20, sph - 2);
					g.SetColor(Graphics.GetColorOfRGB(180, 221, 210));
					g.DrawLine(x + 14 + 7, y, x + 14 + 7, y + sph - 1);
					g.SetColor(SC_WINDOW_BLACK);
					if(IsAri)
					{
						apdat_.DrawSeb(g, x + 1, y + 3, apdat_.resCom2_.seb[47], apdat_.resCom2_.img[51], listP.role_);
					}
					else
					{
						apdat_.DrawSeb(g, x + 1, y + 3, apdat_.resCom2_.seb[47], apdat_.resCom2_.img[51], 4);
					}
					g.SetColor(SC_WINDOW_BLACK);
					SetFontSize(g, 9);
					if(Jp())
					{
						g.DrawString(listP.name_, x + spw / 2 + 10, y + 4, 2);
					}
					else
					{
						g.DrawString(listP.name_, x + spw / 2 + 11, y + 4, 2);
					}
					ResetFontSize(g);
					if(listP.IsNew())
					{
						Draw_newMark(g, x, y + 3, frame_);
					}
					if(i == select_)
					{
						apdat_.resCom2_.seb[60].Draw(g, x - 4 + 5, y + 9, apdat_.resCom2_.img, -1);
					}
				}
				surface.GameView.AddTouch(g, 24, spx + spw / 2, spy - 13, apdat_.resCom2_.seb[24], 0, 17, TouchOption.Create(2).Margin(30, 30, 60, 5));
				surface.GameView.AddTouch(g, 24, spx + spw / 2, spy + sph * 7 + 13, apdat_.resCom2_.seb[24], 1, 19, TouchOption.Create(2).Margin(30, 30, 5, 60));
				// The scroll bar runs over listItems_.Size() - 1 positions with a window of 8
				// rows.
				apdat_.DrawVerticalScroll2(g, spx + 56 + 7 + 1 + 2, spy, 3, 145, scrollValue_, listItems_.Size() - 1, 8);
				// select_ must be a valid index into listItems_, so this branch needs a non-empty list.
				PlayerData p = (PlayerData) listItems_.ElementAt(select_);
				IsAri = false;
				int listid = udat_.memberPDataist_.IndexOf(p);
				if(listid < 11)
				{
					IsAri = true;
				}
				x = 81;
				y = 47;
				apdat_.DrawBox(g, x, y, x + 148, y + 61);
				x = 89;
				y = 44;
				g.DrawImage(apdat_.resCom2_.img[125], x + 5, y + 17);
				if(p.IsNew())
				{
					Draw_newMark(g, x + 6 + 3, y + 8, frame_);
				}
				else if(IsAri)
				{
					g.DrawImage(apdat_.resCom2_.img[124], x + 6, y + 8);
				}
				int animFrame = frame_ % 16 / 4;
				udat_.SetDispPlayerData(0, udat_.selectUniform_, p.faceImg_, animFrame, 1);
				udat_.DrawDispPlayer(g, x + 22, y + 44);
				x += 31;
				y += 46;
				g.SetColor(Graphics.GetColorOfRGB(29, 108, 1));
				g.DrawLine(x, y, x, y - 16);
				g.DrawLine(x + 3, y, x + 3, y - 16);
				// The aura gauge is 0..17 px high from auraPoint_ 0..10000. For example, 5000
				// gives a bar of about 8 px, and the dark fill above covers the remaining 17 -
				// auraH.
				int auraH = GameUtil.RateConvert(p.auraPoint_, 0, 10000, 0, 17, true);
				g.SetColor(Graphics.GetColorOfRGB(244, 216, 93));
				g.FillRect(x + 1, y - (auraH - 1), 2, auraH);
				g.SetColor(Graphics.GetColorOfRGB(60, 42, 16));
				g.FillRect(x + 1, y - 16, 2, 17 - auraH);
				//名前
				x = 138;
				y = 65;
				string name = p.name_ + " " + p.name2_;
				int NameLen = defFont.StringWidth(name) + 6;
				g.SetColor(SC_WINDOW_SELECT);
				g.FillRect(x - 3, y - 1, NameLen, 14);
				// The name's touch box is placed relative to the centre of the game view, not the
				// drawn x and y.
				surface.GameView.AddTouch(g, 4, view_.GetGameWidth() / 2 + 18 - 20, view_.GetGameHeight() / 2 - 55 - 10, 110, 70, 20, TouchOption.Create(2));
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(p.name_ + " " + p.name2_, x, y);
				x = 142;
				y = 79;
				if(Jp())
				{
					Draw_categoryIcon(g, p.category_, x, y);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(PlayerData.CATEGORY_STR[p.category_], x + 20, y + 2);
				}
				else
				{
					Draw_categoryIcon(g, p.category_, x - 4, y);
					g.SetColor(SC_WINDOW_BLACK);
					SetFontSize(g, 10);
					g.DrawString(PlayerData.CATEGORY_STR[p.category_], x - 4 + 20 - 2, y + 2 + 1);
					ResetFontSize(g);
				}
				x = 85;
				y = 96;
				g.SetColor(Graphics.GetColorOfRGB(221, 251, 219));
				g.FillRect(x, y, 54, 21);
				g.DrawImage(apdat_.resCom2_.img[126], x + 10, y + 3);
				apdat_.DrawNumImage(g, 79, p.lv_, x + 38, y + 1, 0, 2);
				g.DrawImage(apdat_.resCom2_.img[118], x + 1, y + 14, 1, 0, 52, 5);
				int expEvenW = 0;
				int toNextExp = PlayerData.GetNextLvUpExp(p.lv_);
				// The experience bar is 0..50 px wide: exp_ measured against GetNextLvUpExp for
				// the current level.
				int expBarW = GameUtil.RateConvert(p.exp_, expEvenW, toNextExp, 0, 50, true);
				g.DrawImage(apdat_.resCom2_.img[118], x + 1 + 1, y + 14 + 1, 2, 5, expBarW, 3);
				g.SetColor(SC_WINDOW_BLUE);
				SetFontSize(g, 8);
				if(Jp())
				{
					g.DrawString("給料", 85 + 61, 101);
				}
				else
				{
					g.DrawString("給料", 85 + 56, 104);
				}
				ResetFontSize(g);
				// Japanese draws the salary as a comma-separated number followed by a unit sprite.
				// Other languages use DrawMoney ending at x = 223.
				if(Jp())
				{
					apdat_.DrawNumImageComma(g, 35, p.GetSallay(), 85 + 127, 102, 0, 0, 4);
					apdat_.DrawSeb(g, 85 + 128, 102, apdat_.resCom2_.seb[35], apdat_.resCom2_.img[103], 17);
				}
				else
				{
					apdat_.DrawMoney(g, 35, p.GetSallay(), 223, 102, 0, 0, 4);
				}
				x = 81;
				y = 110;
				apdat_.DrawBox(g, x, y, x + 148, y + 104);
				x = 81 + 11;
				y = 110 + 15;
				// Four position columns sit 31 px apart, each with its name and a rank sprite from
				// GetPositionRank.
				for(int i = 0; i < 4; i++)
				{
					g.DrawImage(apdat_.resCom2_.img[123], x + 31 * i, y);
					g.SetColor(SC_WINDOW_BLACK);
					SetFontSize(g, 8);
					if(En())
					{
						g.DrawString(data.PlayerData.POSITION_NAME[i], x + 31 * i + 4, y + 4 + 2);
					}
					else
					{
						g.DrawString(data.PlayerData.POSITION_NAME[i], x + 31 * i + 4, y + 4);
					}
					ResetFontSize(g);
					int pos_rank = data.PlayerData.GetPositionRank(i, p);
					apdat_.DrawSeb(g, 81 + 31 * i + 31 + 2, y + 15, apdat_.resCom2_.seb[65], apdat_.resCom2_.img[75], pos_rank);
				}
				x = 81 + 11;
				// There is one row per PARAM_NAME entry, 15 px apart from y = 146. The bar width
				// comes from GetPhyParamBarW with a maximum of 80 px, and row i takes its source
				// image from y = 16 + 10*i.
				for(int i = 0; i < data.PlayerData.PARAM_NAME.Length; i++)
				{
					y = 110 + 36 + 15 * i;
					apdat_.DrawSeb(g, x, y, apdat_.resCom2_.seb[74], apdat_.resCom2_.img[121], i);
					apdat_.DrawSeb(g, x + 16, y, apdat_.resCom2_.seb[75], apdat_.resCom2_.img[122], i);
					g.DrawImage(apdat_.resCom2_.img[120], x + 43, y, 0, 0, 82, 15);
					int phy_bar_w = data.PlayerData.GetPhyParamBarW(p.paramPhysical_[i], 80);
					g.DrawImage(apdat_.resCom2_.img[120], x + 43 + 1, y + 3, 1, 16 + 10 * i, phy_bar_w, 9);
					// When the debug flag is 1, the raw parameter value is printed beside each
					// bar.
					if(UserData.DEBUG_MEMBERPARAM_DISP == 1)
					{
						apdat_.DrawNumImage(g, 89, p.paramPhysical_[i], x + 125 + 5, y + 5, 0, 4);
					}
				}
			}
			else if(type_ != TYPE_DIALOG_CHARA && type_ != TYPE_WAIT && type_ != TYPE_ENDING && type_ != TYPE_MEMBERINFO2)
			{
				_draw2(g);
			}
		}
	}

}
