/*
 * Renders the formation-editing screen and registers its touch areas, driven by phase_ and the
 * counter phaseCnt_. Draw_edit2 first picks the pitch origin for the current phase, sliding it
 * between stored positions during transition phases. It then draws the pitch, an optional
 * placement grid, cursors and player sprites, and in phases 14–16 an opponent panel and pitch.
 * Overlays that must extend past the clip are drawn last. Touch IDs here are a prefix in the high
 * bits plus a small index, the same scheme Draw_editButton uses, so grid cells, buttons and menu
 * rows share one ID space.
 */
using kairo;
using kairo.unity;
using kairo.unity.surface;
using kairo.unity.ui;
using kairo.unity.util;
using main;
using data;
using form;
using surface;

namespace game
{
	public partial class UserData
	{
		/// <summary>
		/// Draws the edit screen for the current phase_. isSoccerForm selects both the menu height
		/// (VIEW_Y) and which origin rows and phases position the pitch. phase_ values outside 0–16
		/// draw nothing but still set and pop the clip.
		/// </summary>
		public void Draw_edit2(Graphics g, bool isSoccerForm)
		{
			int lt = 0; //Local Temp
			int ox, oy;
			int c = lt, d = lt;
			int i = lt, j = lt; //Local Temp
			ox = lt; oy = lt; j = lt; i = lt;
			int VIEW_Y = 0; //試合メニュー がサッカーと高校と違うため。。。

			if(isSoccerForm)
			{
				VIEW_Y = form.SoccerForm.VIEW_Y;
			}
			else
			{
				VIEW_Y = form.GameForm.VIEW_Y;
			}

			// The clip spans x 13 to 234 and runs from VIEW_Y down to y 236, so the pitch cannot
			// draw into the menu area above. PopClip releases it after all pitch drawing.
			g.ClipRect(16 - 3, VIEW_Y, 224 - 3, 236 - VIEW_Y, true);

			// The list covers every value from 0 to 16, so in effect this is a range test on
			// phase_.
			if (phase_ == 0 || phase_ == 1 || phase_ == 9 || phase_ == 11 || phase_ == 12 || phase_ == 6 || phase_ == 10 || phase_ == 13 || phase_ == 7 || phase_ == 8 || phase_ == 2 || phase_ == 3 || phase_ == 4 || phase_ == 5 || phase_ == 14 || phase_ == 16 || phase_ == 15)//フォーメーション表示
			{
				if (isSoccerForm == false)
				{
					// The non-soccer layout starts from row 0 of EDIT_POS_FOR_F. The phases below
					// either pin oy to row 1 or to an EDIT_POS_FOR_M row, or move it between rows
					// as phaseCnt_ runs from 0 to 4.
					ox = EDIT_POS_FOR_F[0][0];
					oy = EDIT_POS_FOR_F[0][1];
					if (phase_ == 1)
					{
						oy = EDIT_POS_FOR_F[1][1];
					}
					else if (phase_ == 9)
					{
						// Phase 9 moves from row 0 to row 1, while phases 11 and 12 move back; at
						// phaseCnt_ 2 the pitch sits between the two rows.
						oy = GameUtil.RateConvert(phaseCnt_, 0, 4, EDIT_POS_FOR_F[0][1], EDIT_POS_FOR_F[1][1], true);
					}
					else if (phase_ == 11)
					{
						oy = GameUtil.RateConvert(phaseCnt_, 0, 4, EDIT_POS_FOR_F[1][1], EDIT_POS_FOR_F[0][1], true);
					}
					//12では前の（0）のみ表示
					else if (phase_ == 12)
					{
						oy = GameUtil.RateConvert(phaseCnt_, 0, 4, EDIT_POS_FOR_F[1][1], EDIT_POS_FOR_F[0][1], true);
					}
					else if (phase_ == 2)
					{
						oy = EDIT_POS_FOR_F[1][1];
					}
					else if (phase_ == 3)
					{
						oy = EDIT_POS_FOR_F[1][1];
					}
					else if (phase_ == 4)
					{
						oy = EDIT_POS_FOR_F[1][1];
					}
					else if (phase_ == 5)
					{
						oy = EDIT_POS_FOR_F[1][1];
					}
					else if (phase_ == 6)
					{
						oy = EDIT_POS_FOR_M[1][1];
					}
					else if (phase_ == 7)
					{
						oy = EDIT_POS_FOR_M[1][1];
					}
					else if (phase_ == 8)
					{
						oy = EDIT_POS_FOR_M[1][1];
					}//メニュー
					else if (phase_ == 10)
					{
						oy = GameUtil.RateConvert(phaseCnt_, 0, 4, EDIT_POS_FOR_M[0][1], EDIT_POS_FOR_M[1][1], true);
					}
					else if (phase_ == 13)
					{
						oy = GameUtil.RateConvert(phaseCnt_, 0, 4, EDIT_POS_FOR_M[1][1], EDIT_POS_FOR_M[0][1], true);
					}
				}
				else
				{
					// The soccer layout starts at row 1 of EDIT_POS_FOR_F. Phase 14 shifts only ox
					// to the opponent column, and phases 15 and 16 move ox to and from it while oy
					// stays put.
					ox = EDIT_POS_FOR_F[1][0];
					oy = EDIT_POS_FOR_F[1][1];
					if (phase_ == 6)
					{
						oy = EDIT_POS_FOR_M[1][1];
					}
					else if (phase_ == 7)
					{
						oy = EDIT_POS_FOR_M[1][1];
					}
					else if (phase_ == 8)
					{
						oy = EDIT_POS_FOR_M[1][1];
					}
					else if (phase_ == 14)
					{
						ox = EDIT_POS_FOR_ENE[1][0];
					}//メニュー
					else if (phase_ == 10)
					{
						// Here phases 10 and 13 run between the F and M rows, whereas the
						// non-soccer branch runs between the two M rows.
						oy = GameUtil.RateConvert(phaseCnt_, 0, 4, EDIT_POS_FOR_F[1][1], EDIT_POS_FOR_M[1][1], true);
					}
					else if (phase_ == 13)
					{
						oy = GameUtil.RateConvert(phaseCnt_, 0, 4, EDIT_POS_FOR_M[1][1], EDIT_POS_FOR_F[1][1], true);
					}
					else if(phase_ == 15)
					{
						ox = GameUtil.RateConvert(phaseCnt_, 0, 4, EDIT_POS_FOR_F[1][0], EDIT_POS_FOR_ENE[1][0], true);
					}
					else if(phase_ == 16)
					{
						ox = GameUtil.RateConvert(phaseCnt_, 0, 4, EDIT_POS_FOR_ENE[1][0], EDIT_POS_FOR_F[1][0], true);
					}
				}


				//タイプ選択中：ウィンドウ枠を表示
				for (int sdi = 0; sdi < 6; sdi++)
				{
					apdat_.DrawSeb(g, (ox + 107 - 107 + 33 * sdi), oy, apdat_.resCom2_.seb[45], apdat_.resCom2_.img[49], 0);
				}
				// Six header tiles step by 33, then a closing tile with frame
				// 1 is placed at x+198; the "+107-107" cancels out.
				apdat_.DrawSeb(g, (ox + 107 - 107 + 198), oy, apdat_.resCom2_.seb[45], apdat_.resCom2_.img[49], 1);

				// 枠線

				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));

				// i is reused as a size. A value of 16 gives an 18-pixel centre circle around
				// (ox+106, oy+47), the pitch's vertical middle, and the halfway line is drawn at
				// the same x.
				i = 16;
				g.DrawArc(ox + 107 - 1 - i / 2 - 1, oy + 47 - i / 2 - 1, i + 2, i + 2, 0, 360, 1);
				g.DrawLine(ox + 107 - 1, oy, ox + 107 - 1, oy + EDIT_FOR_H - 1, 1);

				// With i = 35 each end gets a 35×65 box and a 17×32 box (35/2 truncates to 17),
				// both centred on oy+47. The right-hand boxes are one pixel narrower so they stay
				// inside the EDIT_FOR_W border.
				i = 35;
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				g.DrawRect(ox, oy + 47 - 32, i, 65);
				g.DrawRect(ox, oy + 47 - 16, i / 2, 32);
				g.DrawRect(ox + EDIT_FOR_W - i, oy + 47 - 32, i - 1, 65);
				g.DrawRect(ox + EDIT_FOR_W - i / 2, oy + 47 - 16, i / 2 - 1, 32);



				// Three 48-pixel colour bands cover x ox+35 to ox+178. Ten horizontal and ten
				// vertical lines then divide that area into a 9×9 cell grid.
				if (phase_ == 2 || phase_ == 3 || phase_ == 4)//色のついてるあれ
				{
					g.SetColor(Graphics.GetColorOfRGB(219, 255, 109));
					g.FillRect(ox + 35, oy + 2, 48, 90);
					g.SetColor(Graphics.GetColorOfRGB(255, 156, 40));
					g.FillRect(ox + 35 + 48, oy + 2, 48, 90);
					g.SetColor(Graphics.GetColorOfRGB(255, 56, 49));
					g.FillRect(ox + 35 + 96, oy + 2, 48, 90);

					g.SetColor(Graphics.GetColorOfRGB(85, 85, 85));
					for (int h = 0; h <= 9; h++)
					{
						// Row h maps from oy+2 (h 0) to oy+EDIT_FOR_H-3 (h 9).
						d = GameUtil.RateConvert(h, 0, 9, oy + 2, oy + EDIT_FOR_H - 1 - 2, true);
						g.DrawLine(ox + 35, d, ox + EDIT_FOR_W - 1 - 35, d, 1);
					}
					for (int h = 0; h <= 9; h++)
					{
						// Columns run right to left, with h 0 at the right edge and h 9 at the
						// left. The lines at h 3 and 6 become 3-pixel cyan bars that split the
						// grid into thirds.
						c = GameUtil.RateConvert(h, 0, 9, ox + EDIT_FOR_W - 1 - 35, ox + 35, true);
						if (h % 3 == 0 && h != 0 && h != 9)
						{
							g.SetColor(Graphics.GetColorOfRGB(59, 228, 255));
							g.FillRect(ox - 13 + c - 1, oy + 2, 3, 90);
						}
						else
						{
							g.SetColor(Graphics.GetColorOfRGB(85, 85, 85));
							g.DrawLine(ox - 13 + c, oy + 2, ox - 13 + c, oy + EDIT_FOR_H - 1 - 2, 1);
						}

					}
				}

				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				g.DrawRect(ox, oy, EDIT_FOR_W - 1, EDIT_FOR_H - 1);
				int[] et_cur_p = null;
				int[] et_cur_p2 = null;

				// et_cur[5] packs two indices: the tens digit picks the editTest_team list and the
				// units digit the entry, so 23 reads list 2, entry 3. Both are range-checked
				// first, so an out-of-range cursor leaves et_cur_p null and no marker is drawn.
				if (phase_ == 6 && et_cur[5] / 10 < editTest_team.Length && et_cur[5] % 10 < editTest_team[et_cur[5] / 10].Size())
				{
					et_cur_p = (int[])editTest_team[et_cur[5] / 10].ElementAt(et_cur[5] % 10);
				}
				// In phase 7, et_cur[5] supplies the swap source et_cur_p2 and et_cur[6] supplies
				// the current target et_cur_p.
				if (phase_ == 7)
				{
					if (et_cur[5] / 10 < editTest_team.Length && et_cur[5] % 10 < editTest_team[et_cur[5] / 10].Size())
					{
						et_cur_p2 = (int[])editTest_team[et_cur[5] / 10].ElementAt(et_cur[5] % 10);
					}
					if (et_cur[6] / 10 < editTest_team.Length && et_cur[6] % 10 < editTest_team[et_cur[6] / 10].Size())
					{
						et_cur_p = (int[])editTest_team[et_cur[6] / 10].ElementAt(et_cur[6] % 10);
					}
				}

				if (phase_ == 2 || phase_ == 3)
				{
					// et_cur[2] uses the same packing as the touch IDs below, with units as the
					// column and tens as the row; 47 is column 7, row 4.
					c = GameUtil.RateConvert(et_cur[2] % 10, 0, 9, ox + EDIT_FOR_W - 1 - 35, ox + 35, true);
					d = GameUtil.RateConvert(et_cur[2] / 10, 0, 9, oy + 2, oy + EDIT_FOR_H - 1 - 2, true);
					c = c + ox - 13;

					i = 15;
					j = 9;


					//比較位置を表示する
					int it_a = 200;
					// Phase 3 draws an animated rectangle at the cursor, passing 100 as the last
					// argument instead of the short overload's 200. Phase 2 draws a plain
					// light-blue cell instead.
					if (phase_ == 3)//変更
					{
						it_a = 100;
						Draw_colorRect(g, c - i, d, phaseCnt_, i - 1, j - 1, it_a);
					}
					else
					{
						//変更元
						g.SetColor(Graphics.GetColorOfRGB(154, 234, 255));
						g.FillRect(c - i, d + 1, i, j);
					}
					// While choosing a new cell, if it differs from et_cur[3], the cell at
					// et_cur[3] is filled light blue so both positions stay visible.
					if (phase_ == 3 && et_cur[2] != et_cur[3])//変更比較
					{
						c = GameUtil.RateConvert(et_cur[3] % 10, 0, 9, ox + EDIT_FOR_W - 1 - 35, ox + 35, true);
						d = GameUtil.RateConvert(et_cur[3] / 10, 0, 9, oy + 2, oy + EDIT_FOR_H - 1 - 2, true);
						//変更元
						g.SetColor(Graphics.GetColorOfRGB(154, 234, 255));
						g.FillRect(c - i, d + 1, i, j);
					}

					int ct_startx = 0, ct_starty = 0, ct_w = 0, ct_h = 0;//タッチ変数

					//タッチは通常位置
					for (int k = 0; k < 9; k++)
					{
						for (int u = 0; u < 9; u++)
						{
							c = GameUtil.RateConvert(k, 0, 9, ox + EDIT_FOR_W - 1 - 35, ox + 35, true);
							d = GameUtil.RateConvert(u, 0, 9, oy + 2, oy + EDIT_FOR_H - 1 - 2, true);
							c = c + ox - 13;
							ct_startx = c - i;
							ct_starty = d + 1;
							ct_w = i;
							ct_h = j;

							// 実際よりマージンをつける!!
							if (phase_ == 2)
							{
								// 0x0E0000 and 0x0F0000 are the prefixes Draw_editButton uses for
								// types 2 and 3, so grid cells share that ID space. The 5-pixel
								// margin enlarges each 15×9 hit area.
								GameView.AddTouch(g, 23, ct_startx, ct_starty, ct_w, ct_h, 0x0E0000 + u * 10 + k, TouchOption.Create().Margin(5, 5, 5, 5));
							}
							else
							{
								GameView.AddTouch(g, 23, ct_startx, ct_starty, ct_w, ct_h, 0x0F0000 + u * 10 + k, TouchOption.Create().Margin(5, 5, 5, 5));
							}
						}
					}
				}

				// The own-team type label is hidden while a position is being placed and in phase
				// 14. selectFormationType_ must be 0–2 to index FORMATION_TYPETEXT.
				if (phase_ != 2 && phase_ != 3 && phase_ != 4 && phase_ != 14)//監督
				{
					//タイプ選択しても変更されるだけで、登録はされない
					c = ox + 161;
					d = oy + 84;

					g.DrawImage(apdat_.resCom2_.img[128], c, d - 2);
					string[] FORMATION_TYPETEXT = { "通常", "攻め", "守り" };
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					SubForm.SetFontSize(g, 10);
					g.DrawString(MyFormBase.LT("ﾀｲﾌﾟ") + MyFormBase.LT(FORMATION_TYPETEXT[selectFormationType_]), c + 5 + 24, d + 2, 2);
					SubForm.ResetFontSize(g);
				}

				int type_de = 0, sno_de = 0;
				// Each editForPos entry holds x, y and a member index into memberPDataist_. c is
				// offset by ox-13 so the sprite lines up with the pitch origin.
				for (int k = 0; k < editForPos.Length; k++)
				{
					data.PlayerData pData = (data.PlayerData)memberPDataist_.ElementAt(editForPos[k][2]);
					c = editForPos[k][0];
					d = editForPos[k][1];
					c = c + ox - 13;

					// sno_de cycles through 0–3, advancing every 4 counts of phaseCnt_; 13 gives 3
					// and 16 wraps back to 0, so every sprite animates in step.
					sno_de = (phaseCnt_ % 16) / 4;

					//表情はPlayerDataのを参照すればいい（faceImg_ ）
					SetDispPlayerData(type_de, selectUniform_, pData.faceImg_, sno_de, 1, pData.role_, 0);
					DrawDispPlayer(g, c, d + 2);

					// The ▽ marker and the swap-source rectangle are matched on the member index
					// (element [2]) of each editForPos entry.
					if (et_cur_p != null && et_cur_p[2] == editForPos[k][2])
					{
						//選択中は下向きの▽を表示する
						apdat_.DrawSeb(g, c, d - 24, apdat_.resCom2_.seb[62], apdat_.resCom2_.img[71], 0);
					}
					if (et_cur_p2 != null && et_cur_p2[2] == editForPos[k][2])
					{
						//変更元は
						int di_w = 16, di_h = 21;
						// The 16×21 rectangle is centred horizontally on the sprite and ends just
						// above its draw point d+2.
						Draw_colorRect(g, c - di_w / 2, d - di_h + 2, phaseCnt_, di_w - 1, di_h - 1);
					}
				}

				if (phase_ == 5)//フォーメーション タイプ選択ウィンドウ
				{
					apdat_.DrawWindow(g, 140, 100, 0, "ﾀｲﾌﾟ選択");

					apdat_.DrawBox(g, 60, 95, 180, 165);

					// oy is reused as the top of the option list. Rows are 18 pixels apart, so
					// option k sits at y 115+18k; k 2 sits at 151.
					oy = 115;
					for (int k = 0; k < FORMATIONTYPE_STR.Length; k++)
					{
						d = oy + k * 18;

						//ハイライト
						if (k == et_cur[4])
						{
							g.SetColor(SubForm.SC_WINDOW_SELECT);
							g.FillRect(70, d - 2, 100, (17));

							apdat_.resCom2_.seb[60].Draw(g, 70, d + 8, apdat_.resCom2_.img);//▲△　２本表示
						}


						// The row touch ID is 0x100000 | k, the prefix Draw_editButton uses for
						// type 4. The hit area spans the full 120-pixel box width.
						GameView.AddTouch(g, 11, 60, d - 2, 120, 17, 0x100000 | k);


						g.SetColor(SubForm.SC_WINDOW_BLACK);
						g.DrawString(FORMATIONTYPE_STR[k], 120, d, 2);
					}
				}

				if (phase_ == 14 || phase_ == 15 || phase_ == 16)//相手メニューボタン
				{
					data.TeamData ebtn_tData = apdat_.tData_[gm_.teamId_[1]];
					int[] list = null;
					// The league list is fetched only when matchInfoJoin_ is 0, and list[7] is
					// read only under the same condition below, so list stays null otherwise
					// without being read.
					if (matchInfoJoin_ == 0)
					{
						list = GetLeagueData(ebtn_tData.id_);
					}

					ox = EDIT_POS_ENE_MENU[1][0];
					oy = EDIT_POS_ENE_MENU[1][1];
					// Phase 15 moves the panel from column 0 to column 1 as phaseCnt_ runs from 0
					// to 4, and phase 16 reverses it, matching the pitch slide.
					if (phase_ == 15)
					{
						ox = GameUtil.RateConvert(phaseCnt_, 0, 4, EDIT_POS_ENE_MENU[0][0], EDIT_POS_ENE_MENU[1][0], true);
					}
					else if (phase_ == 16)
					{
						ox = GameUtil.RateConvert(phaseCnt_, 0, 4, EDIT_POS_ENE_MENU[1][0], EDIT_POS_ENE_MENU[0][0], true);
					}

					apdat_.DrawBox(g, ox - 2, oy - 13, ox - 2 + 213, oy - 13 + 33 * 2 + 8);

					apdat_.DrawBox(g, ox + 2, oy - 9, ox + 2 + 213 - 9, oy - 9 + 66);

					g.SetColor(Graphics.GetColorOfRGB(246, 249, 187));
					g.FillRect(ox + 6, oy + 5, 90, 60);
					int graphx = 0, graphy = 0, texy = 0, texx = 0;

					graphx = ox + 49;
					graphy = oy + 36;
					// The graph is drawn around (ox+49, oy+36). GRAPH_POS gives each label's
					// offset from that point, and k doubles as the label's sprite frame.
					DrawGraph_menuElement(g, graphx, graphy, playerParam1, playerParam2, 100);
					for (int k = 0; k < GRAPH_POS.Length; k++)
					{
						apdat_.DrawSeb(g, graphx + GRAPH_POS[k][0], graphy + GRAPH_POS[k][1], apdat_.resCom2_.seb[75], apdat_.resCom2_.img[122], k);
					}

					texx = ox + 108;
					texy = oy + 12;
					g.SetColor(SubForm.SC_WINDOW_BLUE);
					if (matchInfoJoin_ == 0)
					{
						g.DrawString("リーグ", texx - 1, texy + 7);
					}
					else
					{
						g.DrawString("ﾁｰﾑ評価", texx - 1, texy + 7);
					}
					g.DrawString("観客数", texx - 1, texy + 3 + 26);

					// Japanese puts the rank before 位. Other languages draw 位 at texx+48 and the
					// number at texx+87, both derived from the 78-pixel offset 33*2+12.
					if (matchInfoJoin_ == 0)
					{
						if (Language.Japanese())
						{
							apdat_.DrawNumImageComma(g, 35, list[7], texx + 75, texy + 1 + 7, 0, 0, 4);
							g.SetColor(SubForm.SC_WINDOW_BLACK);
							g.DrawString("位", texx + 75 + 2, texy + 7);
						}
						else
						{
							int texoffset = 33 * 2 + 12;
							g.SetColor(SubForm.SC_WINDOW_BLACK);
							g.DrawString("位", texx + texoffset - 30, texy + 7);
							apdat_.DrawNumImageComma(g, 35, list[7], texx + texoffset + 9, texy + 7 + 1, 0, 0, 2);
						}
					}
					else
					{
						// The team rating replaces the rank when matchInfoJoin_ is nonzero, and it
						// is drawn 14 pixels further right when SubForm.En() holds.
						if (!SubForm.En())
						{
							apdat_.DrawNumImageComma(g, 35, ebtn_tData.warPotential_, texx + 75, texy + 3 + 5, 0, 0, 4);
						}
						else
						{
							apdat_.DrawNumImageComma(g, 35, ebtn_tData.warPotential_, texx + 75 + 14, texy + 3 + 5, 0, 0, 4);
						}
					}





					//観客は上の表記はない
					if (Language.Japanese())
					{
						//編成表示：相手チームマッチ中　2人
						g.DrawString(
							MyFormBase.LT("<0>人", AppData.CommaSeparate(apdat_.frmSoccer_.customerNum[1]))
							, texx + 76 + 14, texy + 3 + 26, 4);
					}
					else
					{
						//編成表示：相手チームマッチ中　2人
						g.DrawString(
							MyFormBase.LT("<0>", AppData.CommaSeparate(apdat_.frmSoccer_.customerNum[1]))
						, texx + 76 + 14 - 2, texy + 3 + 26, 4);
					}
				}


				if (phase_ == 14 || phase_ == 16 || phase_ == 15)//編成表相手
				{
					data.TeamData ebtn_tData = apdat_.tData_[gm_.teamId_[1]];

					// The opponent pitch repeats the own-team pitch drawing at EDIT_POS_ENE_FOR,
					// moving with phases 15 and 16 the same way as the menu panel.
					ox = EDIT_POS_ENE_FOR[1][0];
					oy = EDIT_POS_ENE_FOR[1][1];
					if (phase_ == 15)
					{
						ox = GameUtil.RateConvert(phaseCnt_, 0, 4, EDIT_POS_ENE_FOR[0][0], EDIT_POS_ENE_FOR[1][0], true);
					}
					else if (phase_ == 16)
					{
						ox = GameUtil.RateConvert(phaseCnt_, 0, 4, EDIT_POS_ENE_FOR[1][0], EDIT_POS_ENE_FOR[0][0], true);
					}
					//タイプ選択中：ウィンドウ枠を表示
					for (int sdi2 = 0; sdi2 < 6; sdi2++)
					{
						apdat_.DrawSeb(g, (ox + 107 - 107 + 33 * sdi2), oy, apdat_.resCom2_.seb[45], apdat_.resCom2_.img[49], 0);
					}
					apdat_.DrawSeb(g, (ox + 107 - 107 + 198), oy, apdat_.resCom2_.seb[45], apdat_.resCom2_.img[49], 1);

					// 枠線
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					i = 16;
					g.DrawArc(ox + 107 - 1 - i / 2 - 1, oy + 47 - i / 2 - 1, i + 2, i + 2, 0, 360, 1);
					g.DrawLine(ox + 107 - 1, oy, ox + 107 - 1, oy + EDIT_FOR_H - 1, 1);

					i = 35;
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawRect(ox, oy + 47 - 32, i, 65);
					g.DrawRect(ox, oy + 47 - 16, i / 2, 32);
					g.DrawRect(ox + EDIT_FOR_W - i, oy + 47 - 32, i - 1, 65);
					g.DrawRect(ox + EDIT_FOR_W - i / 2, oy + 47 - 16, i / 2 - 1, 32);

					if (phase_ == 2 || phase_ == 3 || phase_ == 4)//色のついてるあれ
					{
						g.SetColor(Graphics.GetColorOfRGB(219, 255, 109));
						g.FillRect(ox + 35, oy + 2, 48, 90);
						g.SetColor(Graphics.GetColorOfRGB(255, 156, 40));
						g.FillRect(ox + 35 + 48, oy + 2, 48, 90);
						g.SetColor(Graphics.GetColorOfRGB(255, 56, 49));
						g.FillRect(ox + 35 + 96, oy + 2, 48, 90);

						g.SetColor(Graphics.GetColorOfRGB(85, 85, 85));
						for (int h = 0; h <= 9; h++)
						{
							d = GameUtil.RateConvert(h, 0, 9, oy + 2, oy + EDIT_FOR_H - 1 - 2, true);
							g.DrawLine(ox + 35, d, ox + EDIT_FOR_W - 1 - 35, d, 1);
						}
						for (int h = 0; h <= 9; h++)
						{
							c = GameUtil.RateConvert(h, 0, 9, ox + EDIT_FOR_W - 1 - 35, ox + 35, true);
							if (h % 3 == 0 && h != 0 && h != 9)
							{
								g.SetColor(Graphics.GetColorOfRGB(59, 228, 255));
								g.FillRect(ox - 13 + c - 1, oy + 2, 3, 90);
							}
							else
							{
								g.SetColor(Graphics.GetColorOfRGB(85, 85, 85));
								g.DrawLine(ox - 13 + c, oy + 2, ox - 13 + c, oy + EDIT_FOR_H - 1 - 2, 1);
							}
						}
					}

					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawRect(ox, oy, EDIT_FOR_W - 1, EDIT_FOR_H - 1);


					c = ox + 161;
					d = oy + 84;
					g.DrawImage(apdat_.resCom2_.img[128], c, d - 2);
					string[] FORMATION_TYPETEXT = { "通常", "攻め", "守り" };
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					// The opponent type label comes from ebtn_tData.formationType_, which must be
					// 0–2. A second plate at the left shows the formation name, looked up through
					// formation_ in apdat_.formationData_.
					g.DrawString(MyFormBase.LT("ﾀｲﾌﾟ") + MyFormBase.LT(FORMATION_TYPETEXT[ebtn_tData.formationType_]), c + 5 + 24, d + 2, 2);

					c = ox + 1;
					d = oy + 84;

					//相手フォーメーション
					data.FormationData fData = apdat_.formationData_[ebtn_tData.formation_];
					g.DrawImage(apdat_.resCom2_.img[128], c, d - 2);
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString(fData.name_, c + 29, d + 2, 2);

					int type_de2 = 0, sno_de2 = 0;
					for (int k = 0; k < editForPosEnemy.Length; k++)
					{
						//表示場所
						c = editForPosEnemy[k][0];
						d = editForPosEnemy[k][1];
						c = c + ox - 13;

						sno_de2 = (phaseCnt_ % 16) / 4;

						// editForPosEnemy[k][2] indexes memberFaceId_. Index 0 is drawn with role
						// argument 0 and every other member with 3.
						if (editForPosEnemy[k][2] == 0)
						{
							SetDispPlayerData(type_de2, ebtn_tData.bodyImg_, ebtn_tData.memberFaceId_[editForPosEnemy[k][2]], sno_de2, 2, 0, ebtn_tData.id_);
						}
						else
						{
							SetDispPlayerData(type_de2, ebtn_tData.bodyImg_, ebtn_tData.memberFaceId_[editForPosEnemy[k][2]], sno_de2, 2, 3, ebtn_tData.id_);
						}

						DrawDispPlayer(g, c, d + 2);
					}
				}
			}

			// Popping the clip lets the overlays below draw outside the pitch area.
			g.PopClip();

			if (phase_ == 7)//メニュー
			{
				// Drop-in offset for the character strip: eases from 19 to
				// 0 as phaseCnt_ goes 0 to 3, so the illustration slides up into place.
				int ja = GameUtil.RateConvert(phaseCnt_, 0, 3, 19, 0, true);
				// The clip limits the sliding character and illustration to the strip y 220–239,
				// so whatever is still offset below it is hidden.
				g.SetClip(2, 220, 126, 16 + 3);//左の下



				SubForm.Draw_chara(g, 172, 0, 0, 0, 11, 247 + ja);//編成フォーメーション相手

				g.DrawImage(apdat_.resCom2_.img[180], 17, 223 + ja);//イラスト

				g.ClearClip();
			}
			else if (phase_ == 6 && editMemDispMode != 0 && emdm_cnt < EMDM_ANIME_TIME[1])
			{
				// The sprite frame is editMemDispMode-1, so mode 1 shows frame 0; mode 0 never
				// reaches this branch.
				int ja2 = editMemDispMode - 1;

				// The tab moves from x -60 to 0 over EMDM_ANIME_TIME[0] counts and stays drawn
				// until emdm_cnt reaches EMDM_ANIME_TIME[1].
				ox = GameUtil.RateConvert(emdm_cnt, 0, EMDM_ANIME_TIME[0], -60, 0, true);

				g.SetColor(Graphics.GetColorOfRGB(11, 192, 245));
				g.DrawRect(-1 + ox, 121, 56, 16); //枠

				g.SetColor(Graphics.GetColorOfRGB(15, 154, 255));
				g.FillRect(-1 + ox + 1, 122, 55, 15);

				apdat_.DrawSeb(g, -1 + ox + 2, 123, apdat_.resCom2_.seb[99], apdat_.resCom2_.img[182], ja2);
			}

		}

		/// <summary>
		/// This default overload always registers a touch area and uses the plain touch option
		/// rather than the marker option.
		/// </summary>
		public void Draw_editButton(Graphics g, int dx, int dy, int W, int H, bool select, int type, int index)
		{
			Draw_editButton(g, dx, dy, W, H, select, type, index, true, false);
		}

		/// <summary>
		/// Draws a two-tone frame and one of two image states. It then optionally registers a touch
		/// area whose ID is a type prefix ORed with index.
		/// </summary>
		public void Draw_editButton(Graphics g, int dx, int dy, int W, int H, bool select, int type, int index, bool isTouch, bool isMarker)
		{
			g.SetColor(Graphics.GetColorOfRGB(223, 223, 220));
			g.DrawRect(dx, dy, W - 1, H - 1);
			g.SetColor(Graphics.GetColorOfRGB(153, 152, 145));
			g.DrawRect(dx + 1, dy + 1, W - 2 - 1, H - 2 - 1);

			// The button image holds two states stacked vertically; the selected state is read
			// 19 pixels lower, and the source is centred so an inner
			// height of H-4 is cut from the middle of each state.
			if (select) g.DrawImage(apdat_.resCom2_.img[61], dx + 2, dy + 2, 0, (19 - (H - 4)) / 2 + 19, W - 4, H - 4); //16表示
			else g.DrawImage(apdat_.resCom2_.img[61], dx + 2, dy + 2, 0, (19 - (H - 4)) / 2, W - 4, H - 4);

			if (isTouch)
			{
				int type_num = 0x0C0000; //トレーニング　監督

				// Types 0–6 map to prefixes 0x0C0000 through 0x120000 in steps of 0x10000, and any
				// other type keeps 0x0C0000. index is ORed in, so it must stay below 0x10000 to
				// leave the prefix intact; type 5 with index 3 gives 0x110003.
				if (type == 0) type_num = 0x0C0000;
				else if (type == 1) type_num = 0x0D0000;
				else if (type == 2) type_num = 0x0E0000;
				else if (type == 3) type_num = 0x0F0000; //編成・トレーニング
				else if (type == 4) type_num = 0x100000;
				else if (type == 5) type_num = 0x110000; //編成
				else if (type == 6) type_num = 0x120000;

				int ej_x = dx;
				int ej_y = dy;
				int ej_w = W;
				int ej_h = H;

				//タッチ位置計算上の確認なので通常モードで確認する場合はneedless
				if (isMarker)
				{
					GameView.AddTouch(g, 23, ej_x, ej_y, ej_w, ej_h, type_num | index, TouchOption.Create(16).Margin(5, 5, 5, 5));
				}
				else
				{
					GameView.AddTouch(g, 23, ej_x, ej_y, ej_w, ej_h, type_num | index, TouchOption.Create().Margin(5, 5, 5, 5));
				}

			}
		}

		/// <summary>
		/// This shorthand passes 200 as the final argument, while phase 3's cursor calls the full
		/// form with 100.
		/// </summary>
		public void Draw_colorRect(Graphics g, int ox, int oy, int cnt, int W, int H)
		{
			Draw_colorRect(g, ox, oy, cnt, W, H, 200);
		}

	}
}
