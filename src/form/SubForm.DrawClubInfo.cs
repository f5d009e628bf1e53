/*
 * Draws the contents of one sub-window per call, choosing the layout from type_ through a single
 * if/else-if chain in _draw6. The screens are a facility level-up, facility info, a facility
 * removal prompt, team info, ticket price, new team registration, player dismissal, income and
 * expenses, the club history list, screen wipes and fades, and two scene hand-offs. Every branch
 * reads the shared fields frame_, page_, select_, value1_, scrollValue_ and tenantDataId_, plus
 * the game data in apdat_ and udat_. Branches that accept input register touch areas through
 * GameView.AddTouch while they draw, so touch ids and the select_ values they stand for must stay
 * in step with the input handling. A ClipRect must always be closed by a PopClip before the branch
 * continues.
 */
using data;
using game;
using kairo.unity.surface;
using kairo.unity.ui;
using main;
using surface;

namespace form {
	public partial class SubForm : MyFormBase {

		/// <summary>
		/// Exactly one branch runs per call, and a type_ that matches no branch draws nothing.
		/// Coordinates are fixed pixel positions, and many are nudged when En() or Jp() is true to
		/// fit the other language's text widths.
		/// </summary>
		private void _draw6(Graphics g) {
			int lx, ly, LIx_1, LIy_1;
			// LIx_1 and LIy_1 are reused by every loop below as the position of the current item,
			// while lx and ly hold the base of each block.
			LIy_1 = LIx_1 = ly = lx = 0;

			// Font is fetched once here, but it is only used to measure text in the English league
			// rank layout further down.
			Font font = g.GetFont(null);

			if (type_ == TYPE_TENANT_LVUP) {
				//施設のLVUP演出
				apdat_.DrawWindow(g, 228, 176, 0, "施設のLVUP");
				apdat_.DrawBox(g, 12, 136, 227, 205);

				// Unlike the info and removal branches, this one indexes tenantData_ directly, so
				// it relies on tenantDataId_ already pointing at a real entry.
				TenantData dat = apdat_.tenantData_[tenantDataId_];
				lx = 60;
				ly = 66;
				g.SetColor(Graphics.GetColorOfRGB(181, 219, 166));
				g.DrawRect(lx, ly, 121, 75);
				g.SetColor(Graphics.GetColorOfRGB(219, 249, 207));
				g.FillRect(lx + 1, ly + 1, 120, 74);

				// The clip keeps the four map chips inside the 121x75 framed panel. It is pushed
				// with true and must be matched by the PopClip below, or everything drawn
				// afterwards stays clipped.
				g.ClipRect(lx, ly, 122, 76, true);

				lx += 31;
				ly += 16;
				// The four chips form a 2x2 diamond. With lx=91 and ly=82, i=0 lands at (91,82),
				// i=1 at (61,97), i=2 at (121,97) and i=3 at (91,112).
				for (int i = 0; i < 4; i++) {
					LIx_1 = lx + (i / 2) * 30 - (i % 2) * 30;
					LIy_1 = ly + (i / 2) * 15 + (i % 2) * 15;
					MapchipMain mm_main = null;
					if (dat != null) {
						// img_ holds four map chip indices, one per diamond cell. Without data,
						// the four consecutive chips starting at mapchip_vacant.id_ are used
						// instead.
						mm_main = apdat_.mapchipMain_[dat.img_[i]];
					} else {
						mm_main = apdat_.mapchipMain_[MapMain.mapchip_vacant.id_ + i];
					}
					apdat_.DrawSeb(g, LIx_1, LIy_1, apdat_.resMapChipMain_.seb[mm_main.seb_], apdat_.resMapChipMain_.img[mm_main.img_], 0);
				}

				g.PopClip();

				if (page_ == 0) {
					ly = 156;
					// wy is derived from frame_ between TLUP_ANIME_TIME[0] and TLUP_ANIME_TIME[1],
					// with output bounds 0 and 12. Used as the clip height, it reveals the
					// level-up line from the top as the animation advances.
					int wy = GameUtil.RateConvert(frame_, TLUP_ANIME_TIME[0], TLUP_ANIME_TIME[1], 0, 12, true);
					g.ClipRect(0, ly, 240, wy, true);
					g.SetColor(SC_WINDOW_BLACK);
					// The tab separates the values for <0> and <1>. The level shown is lv_ + 1.
					g.DrawString(LT("<0>のレベルが<1>になった!", dat.name_ + "\t" + (dat.lv_ + 1)), 120, ly, 2);
					g.PopClip();

					int px = 0;
					int add_px = 0;
					// In English the labels move 10 px left and the rising markers 10 px right.
					if (En()) {
						px = -10;
						add_px = 10;
					}
					lx = 53;
					ly = 178;
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("商品価格", lx + px, ly);
					g.DrawString("維持費/月", lx + px, ly + 16);

					// GetMeterParam index 0 is price and 1 is upkeep, while the points page uses 2
					// to 5. Element 1 is the displayed value and element 6 is handed to
					// Draw_upParam.
					int[] priceParam = GetMeterParam(0);
					int[] costParam = GetMeterParam(1);
					int price = priceParam[1];
					int cost = costParam[1];
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(YEN("万", price), lx + 105, ly, 4);
					g.DrawString(YEN("万", cost), lx + 105, ly + 16, 4);

					ly = 178;
					int cy1 = 0;
					int dy = 0;
					for (int i = 0; i < 2; i++) {
						LIx_1 = 188;
						LIy_1 = ly + 16 * i;
						cy1 = i * 6;
						// Each row's marker animation starts 6 frames after the previous one,
						// counted from TLUP_ANIME_TIME[2]. At 10 frames past that mark, row 0 gets
						// dy=10 and row 1 gets dy=4, and a row with negative dy is skipped.
						dy = frame_ - TLUP_ANIME_TIME[2] - cy1;
						if (dy < 0) continue;
						dy = AppData.ClampMax(dy, 12);
						// WIN_CHA[1] is read as the vertical offset on the next call, so
						// SetWinCharaJamp must run first for each row.
						SetWinCharaJamp(dy, 0, -6, 12);
						int cole = 0;
						if (i == 0) {
							cole = priceParam[6];
						} else {
							cole = costParam[6];
						}
						Draw_upParam(g, 35, LIx_1 + add_px, LIy_1 + WIN_CHA[1], cole);
					}

					// Once the animation has finished, the continue cursor blinks. frame_ % 40 >
					// 20 shows it for frames 21 to 39 of every 40.
					if (frame_ >= TLUP_ANIME_TIME[5]) {
						//カーソル
						if (frame_ % 40 > 20) {
							apdat_.DrawSeb(g, 215, 207, apdat_.resCom2_.seb[63], apdat_.resCom2_.img[72], 0);
						}
					}

				} else {
					// Page 1 replaces the price and upkeep rows with the four research point
					// values.
					ly = 156;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("入手可能ﾎﾟｲﾝﾄ", 120, ly, 2);

					lx = 45;
					ly = 175;
					int cy1 = 0;
					int dy = 0;
					for (int i = 0; i < 4; i++) {
						// Here i / 2 picks the column 91 px apart and i % 2 picks the row 18 px
						// apart. For example, i=3 gives (136,193).
						LIx_1 = lx + 91 * (i / 2);
						LIy_1 = ly + 18 * (i % 2);
						int[] pointParam = GetMeterParam(i + 2);
						int point = pointParam[1];

						// The last argument selects frame i of the icon strip, so each point type
						// has its own icon.
						apdat_.DrawSeb(g, LIx_1, LIy_1, apdat_.resCom2_.seb[83], apdat_.resCom2_.img[94], i);
						apdat_.DrawNumImage(g, 78, point, LIx_1 + 26, LIy_1 + 3, 0, 2);

						LIx_1 += 58;
						LIy_1 += 3;

						cy1 = i * 6;
						// Uses the same staggered 6-frame start as page 0, but timed from
						// TLUP_ANIME_TIME2[0].
						dy = frame_ - TLUP_ANIME_TIME2[0] - cy1;
						if (dy < 0) continue;
						dy = AppData.ClampMax(dy, 12);
						SetWinCharaJamp(dy, 0, -6, 12);
						int cole = pointParam[6];
						Draw_upParam(g, 35, LIx_1, LIy_1 + WIN_CHA[1], cole);
					}

					if (frame_ >= TLUP_ANIME_TIME2[3]) {
						//カーソル
						if (frame_ % 40 > 20) {
							apdat_.DrawSeb(g, 215, 207, apdat_.resCom2_.seb[63], apdat_.resCom2_.img[72], 0);
						}
					}
				}

				GameView.AddTouch(2);
			} else if (type_ == TYPE_TENANT_INFO) {
				// The returned window positions are read again near the end of this branch, at
				// winPos[7].
				int[] winPos = DrawWindow2(g, 228, 176, "施設情報", 5, 20, 20, 0, 4, 12);

				TenantData dat = null;
				// A tenantDataId_ of -1 means an empty lot. dat stays null, and every use in this
				// branch is guarded so that the vacant chips and the empty-lot text appear
				// instead.
				if (tenantDataId_ != -1) {
					dat = apdat_.tenantData_[tenantDataId_];
				}

				lx = 66;
				ly = 64;
				g.DrawImage(apdat_.resCom2_.img[126], lx, ly + 2);
				if (dat != null) {
					apdat_.DrawNumImage(g, 79, dat.lv_, lx + 20, ly, 0, 1);
				}
				lx = 121;
				ly = 64;
				g.SetColor(SC_WINDOW_BLACK);
				if (dat != null) {
					g.DrawString(dat.name_, lx, ly);
				} else {
					g.DrawString("空き地", lx, ly);
				}

				// The English layout moves labels down 1 px and values right 3 px. Otherwise the
				// two layouts draw the same rows.
				if (En()) {
					lx = 21;
					ly = 145 + 19;

					g.SetColor(SC_WINDOW_BLUE);
					SetFontSize(g, 10);
					g.DrawString("商品価格", lx, ly + 1);
					ResetFontSize(g);
					g.SetColor(SC_WINDOW_BLACK);
					if (dat != null) {
						g.DrawString(YEN("万", dat.paramUsePrice_), lx + 106 + 3, ly, 4);
					}
					ly = 145 + 35;

					g.SetColor(SC_WINDOW_BLUE);
					SetFontSize(g, 10);
					g.DrawString("維持費/月", lx, ly + 1);
					ResetFontSize(g);
					g.SetColor(SC_WINDOW_BLACK);
					if (dat != null) {
						g.DrawString(YEN("万", dat.paramKeepCost_), lx + 106 + 3, ly, 4);
					}
				} else {
					lx = 21;
					ly = 145 + 19;
					g.SetColor(SC_WINDOW_BLUE);
					SetFontSize(g, 10);
					g.DrawString("商品価格", lx, ly);
					ResetFontSize(g);
					g.SetColor(SC_WINDOW_BLACK);
					if (dat != null) {
						g.DrawString(YEN("万", dat.paramUsePrice_), lx + 106, ly, 4);
					}

					ly = 145 + 35;
					g.SetColor(SC_WINDOW_BLUE);
					SetFontSize(g, 10);
					g.DrawString("維持費/月", lx, ly);
					ResetFontSize(g);
					g.SetColor(SC_WINDOW_BLACK);
					if (dat != null) {
						g.DrawString(YEN("万", dat.paramKeepCost_), lx + 106, ly, 4);
					}
				}

				lx = 14;
				ly = 83;
				g.SetColor(Graphics.GetColorOfRGB(181, 219, 166));
				g.DrawRect(lx, ly, 121, 75);
				g.SetColor(Graphics.GetColorOfRGB(219, 249, 207));
				g.FillRect(lx + 1, ly + 1, 120, 74);

				g.ClipRect(lx, ly, 122, 76, true);

				lx = 45;
				ly = 99;
				// Same 2x2 diamond as the level-up view, offset to this window's panel at (14,83).
				for (int i = 0; i < 4; i++) {
					LIx_1 = lx + (i / 2) * 30 - (i % 2) * 30;
					LIy_1 = ly + (i / 2) * 15 + (i % 2) * 15;
					MapchipMain mm_main = null;
					if (dat != null) {
						mm_main = apdat_.mapchipMain_[dat.img_[i]];
					} else {
						mm_main = apdat_.mapchipMain_[MapMain.mapchip_vacant.id_ + i];
					}
					apdat_.DrawSeb(g, LIx_1, LIy_1, apdat_.resMapChipMain_.seb[mm_main.seb_], apdat_.resMapChipMain_.img[mm_main.img_], 0);
				}

				g.PopClip();

				lx = 138;
				ly = 83;
				g.SetColor(Graphics.GetColorOfRGB(255, 229, 149));
				g.DrawRect(lx, ly, 86, 47);
				g.SetColor(Graphics.GetColorOfRGB(253, 252, 202));
				g.FillRect(lx + 1, ly + 1, 85, 46);
				g.SetColor(SC_WINDOW_BLACK);

				if (En()) {
					SetFontSize(g, 10);
					g.DrawString("選手への影響", lx + 2 + 42, ly + 5 + 1, 2);
					ResetFontSize(g);
				} else {
					SetFontSize(g, 10);
					g.DrawString("選手への影響", lx + 2 + 42, ly + 5, 2);
					ResetFontSize(g);
				}
				g.SetColor(SC_WINDOW_BLUE);
				if (dat != null) {
					// GetFanToEf turns the raw effect value into an index into EFTOFAN_STR.
					int fanToEf = TenantData.GetFanToEf(dat.paramEfToFan_);
					g.DrawString(TenantData.EFTOFAN_STR[fanToEf], lx + 45, ly + 20, 2);

					// The gauge fill width comes from paramEfToFan_ on a 0..10 scale mapped onto
					// 0..80 px. The first DrawImage draws the 82x10 frame from the top of the
					// sprite, and the second draws the fill from source row 10, cut to w2 wide.
					int w2 = GameUtil.RateConvert(dat.paramEfToFan_, 0, 10, 0, 80, true);

					g.DrawImage(apdat_.resCom2_.img[132], lx + 3, ly + 35, 0, 0, 82, 10);
					g.DrawImage(apdat_.resCom2_.img[132], lx + 3 + 1, ly + 35 + 1, 1, 10, w2, 8);
				}

				lx = 138;
				ly = 132;
				g.SetColor(Graphics.GetColorOfRGB(255, 229, 149));
				g.DrawRect(lx, ly, 86, 47 + 14);
				g.SetColor(Graphics.GetColorOfRGB(253, 252, 202));
				g.FillRect(lx + 1, ly + 1, 85, 46 + 14);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("入手可能ﾎﾟｲﾝﾄ", lx + 4, ly + 6);

				lx = 145;
				ly = 156;
				for (int i = 0; i < 4; i++) {
					// The points grid here uses 37 px columns, narrower than the 91 px in the
					// level-up page, to fit the side panel.
					LIx_1 = lx + 37 * (i / 2);
					LIy_1 = ly + 18 * (i % 2);

					apdat_.DrawSeb(g, LIx_1, LIy_1, apdat_.resCom2_.seb[83], apdat_.resCom2_.img[94], i);

					if (dat != null) {
						apdat_.DrawNumImage(g, 78, dat.paramResearch_[i], LIx_1 + 26, LIy_1 + 3, 0, 2);
					}
				}

				lx = winPos[7] + 5;
				// The explanation line sits 5 px higher in English than in the Japanese layout.
				if (En()) {
					ly = 203;
				} else {
					ly = 208;
				}
				g.SetColor(SC_WINDOW_BLACK);
				if (dat != null) {
					g.DrawString2(dat.explain_, 120, ly, 2);
				} else {
					g.DrawString("空き地です", 120, ly, 2);
				}

			} else if (type_ == TYPE_TENANT_DESTRUCT) {
				//施設撤去
				int[] winPos = DrawWindow2(g, 228, 176, "施設情報", 5, 20, 20, 0, 4, 12);
				// Same lookup as the info branch, but the level, upkeep and confirm text below
				// read dat without a null check.
				TenantData dat = null;
				if (tenantDataId_ != -1) {
					dat = apdat_.tenantData_[tenantDataId_];
				}

				lx = 17;
				ly = 64;
				g.DrawImage(apdat_.resCom2_.img[126], lx, ly + 2);
				apdat_.DrawNumImage(g, 79, dat.lv_, lx + 19, ly, 0, 1);
				lx = 52;
				ly = 65;
				g.SetColor(SC_WINDOW_BLACK);
				if (dat != null) {
					g.DrawString(dat.name_, lx, ly);
				} else {
					g.DrawString("空き地", lx, ly);
				}

				lx = 149;
				ly = 65;
				g.SetColor(SC_WINDOW_BLUE);
				if (En()) {

					SetFontSize(g, 10);
					g.DrawString("維持費", lx, ly + 1);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(YEN("万", dat.paramKeepCost_), lx + 76, ly + 1, 4);
				} else {
					SetFontSize(g, 10);
					g.DrawString("維持費", lx, ly);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(YEN("万", dat.paramKeepCost_), lx + 76, ly, 4);
				}

				ResetFontSize(g);

				lx = 59;
				ly = 83;
				g.SetColor(Graphics.GetColorOfRGB(181, 219, 166));
				g.DrawRect(lx, ly, 121, 75);
				g.SetColor(Graphics.GetColorOfRGB(219, 249, 207));
				g.FillRect(lx + 1, ly + 1, 120, 74);

				g.ClipRect(lx, ly, 122, 76, true);

				lx = 90;
				ly = 99;
				// Same 2x2 diamond chip layout, offset to the panel at (59,83).
				for (int i = 0; i < 4; i++) {
					LIx_1 = lx + (i / 2) * 30 - (i % 2) * 30;
					LIy_1 = ly + (i / 2) * 15 + (i % 2) * 15;
					MapchipMain mm_main = null;
					if (dat != null) {
						mm_main = apdat_.mapchipMain_[dat.img_[i]];
					} else {
						mm_main = apdat_.mapchipMain_[MapMain.mapchip_vacant.id_ + i];
					}
					apdat_.DrawSeb(g, LIx_1, LIy_1, apdat_.resMapChipMain_.seb[mm_main.seb_], apdat_.resMapChipMain_.img[mm_main.img_], 0);
				}
				g.PopClip();

				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(LT("<0>を撤去しますか", dat.name_), 120, 172, 2);

				ly = 202;
				int y1 = 200;
				int space = 40;
				// select_ 0 highlights the remove option and 1 highlights cancel. Any other value
				// draws neither button.
				if (select_ == 0) {
					Draw_btmMsg(g, "撤去する", 120 - space, y1, true, true);
					Draw_btmMsg(g, "やめておく", 120 + space, y1, false, false);
				} else if (select_ == 1) {
					Draw_btmMsg(g, "撤去する", 120 - space, y1, false, false);
					Draw_btmMsg(g, "やめておく", 120 + space, y1, true, true);
				}
				// space is reused with a different value for the touch boxes. The boxes start at
				// x=46 and x=136, each 68x16, and their ids step up from 131072 in the same order
				// as select_.
				space = 58;
				GameView.AddTouch(g, 2, 75 - space / 2, ly - 2, 68, 16, 131072);
				GameView.AddTouch(g, 2, 75 - space / 2 + 90, ly - 2, 68, 16, 131073);
			} else if (type_ == TYPE_TEAM_INFO) {
				// チーム情報
				TeamData team = apdat_.tData_[0];
				apdat_.DrawWindow(g, DEF_WSIZE_W4, DEF_WSIZE_H4, 0, team.name_);
				apdat_.DrawBox(g, 12, 64, 230, 192);

				// Element 7 of the league data is later shown as the team's league position.
				int[] scoreData = udat_.GetLeagueData(0);

				lx = 31;
				ly = 60;
				g.DrawImage(apdat_.resCom2_.img[57], lx, ly);
				int rank_index = udat_.GetRankIndex();

				// The rank number is drawn as rank_index + 1, and the English layout moves it 3 px
				// right.
				if (Jp()) {
					apdat_.DrawNumImage(g, 35, rank_index + 1, lx + 16, ly, 0, 1);
				} else {
					apdat_.DrawNumImage(g, 35, rank_index + 1, lx + 16 + 3, ly, 0, 1);
				}

				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(UserData.RANK_NAME[rank_index], 120, ly, 2);

				// Reads save slot ints[1] and shows it plus one as the year count.
				g.DrawString(LT("<0>年目", apdat_.save_.ints[1] + 1), 210, ly, 4);

				SupervisorData svisor = apdat_.svisorData_[udat_.selectSupervisorId_];
				lx = 12;
				ly = 79;
				g.SetColor(Graphics.GetColorOfRGB(255, 251, 207));

				g.FillRect(16, 79, 99, 42);

				g.SetColor(Graphics.GetColorOfRGB(228, 255, 207));

				g.FillRect(16, 79 + 72, 99, 37 + 10);

				g.SetColor(SC_WINDOW_BLUE);
				SetFontSize(g, 10);
				g.DrawString("監督", lx + 7, ly + 5);
				g.DrawString("選手数", lx + 7, ly + 5 + 19);
				g.SetColor(SC_WINDOW_BLACK);

				// Japanese puts the two name parts directly into one localized string. Other
				// languages localize each part separately and join them with a space.
				if (Jp()) {
					g.DrawString(LT("<0><1>", svisor.name_ + "\t" + svisor.name2_), lx + 100 + 3, ly + 5, 4);
				} else {
					string text = "";
					text += LT(svisor.name_);
					text += " ";
					text += LT(svisor.name2_);
					g.DrawString(text, lx + 100 + 3 - 7, ly + 5, 4);
				}

				// The member count comes from the size of memberPDataist_. The counter suffix is
				// only drawn in Japanese.
				apdat_.DrawNumImage(g, 35, udat_.memberPDataist_.Size(), lx + 100 - 12 - 2, ly + 5 + 21, 0, 4);
				if (Jp()) {
					g.DrawString("人", lx + 100, ly + 5 + 21, 4);
				}
				ResetFontSize(g);

				SetFontSize(g, 10);
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("ｽﾎﾟﾝｻｰ", lx + 8, ly + 44);
				if (Jp()) {
					g.DrawString(LT("", sponsor_num_), lx + 53, ly + 44);
				} else {
					g.DrawString(LT("", sponsor_num_), lx + 53 + 46, ly + 44, 4);
				}

				// Japanese draws the comma number followed by a yen glyph from the sprite sheet,
				// while other languages use DrawMoney.
				if (Jp()) {
					apdat_.DrawNumImageComma(g, 35, sponsor_income_, lx + 59, ly + 59, 0, 0, 4);
					apdat_.DrawSeb(g, lx + 60, ly + 59, apdat_.resCom2_.seb[35], apdat_.resCom2_.img[103], 17);
				} else {
					apdat_.DrawMoney(g, 35, sponsor_income_, lx + 59, ly + 59, 0, 0, 4);
				}
				g.DrawString("/試合", lx + 70, ly + 58);
				ResetFontSize(g);

				lx = 17;
				ly = 153;
				// graphIndex sets the row order, so element 2 is drawn first, then 0, then 1, 16
				// px apart starting at y=153.
				int[] graphIndex = { 2, 0, 1 };
				for (int i = 0; i < 3; i++) {
					int i2 = graphIndex[i];
					LIy_1 = ly + 16 * i;
					LIx_1 = lx;

					g.SetColor(SC_WINDOW_BLUE);
					SetFontSize(g, 10);
					g.DrawString(FanActData.element_name[i2], LIx_1 - 2 + 4, LIy_1);
					ResetFontSize(g);

					int eva = FanActData.GetFanEva(i2);
					int dispParam = FanActData.GetFanDispParam(eva, i2);

					LIx_1 = 112;
					// Element 0 is shown as a head count, 1 as a bar gauge and 2 as a plain
					// number.
					if (i2 == 0) {
						//動員は人数表示にする
						apdat_.DrawNumImageComma(g, 35, dispParam, LIx_1 - 14, LIy_1 + 2, 0, 0, 4);
						g.SetColor(SC_WINDOW_BLACK);
						if (Jp()) {
							g.DrawString("人", LIx_1, LIy_1 - 2 + 4, 4);
						}
					} else if (i2 == 1) {
						int howLen = 46;
						int howLen2 = 0;
						// dispParam on a 0..100 scale becomes a bar fill of 0 to 44 px inside the
						// 52 px gauge frame.
						howLen2 = GameUtil.RateConvert(dispParam, 0, 100, 0, howLen - 2, true);
						g.DrawImage(apdat_.resCom2_.img[129], LIx_1 - 52, LIy_1 + 1, 0, 0, 52, 10);
						g.DrawImage(apdat_.resCom2_.img[129], LIx_1 - 52 + 1, LIy_1 + 2, 1, 10, howLen2, 8);
					} else if (i2 == 2) {
						apdat_.DrawNumImage(g, 35, dispParam, LIx_1 - 14, LIy_1 + 1, 0, 4);
					}
				}

				int joinType = udat_.GetMatchInfoJoin();
				// joinType 0 shows the league name and position, and 1 shows the quest match name
				// and round. Any other value leaves this area empty.
				if (joinType == 0) {
					//リーグ
					LeagueData lData = apdat_.leagueData_[udat_.selectLeagueId_];
					lx = 120;
					ly = 79;
					g.SetColor(SC_WINDOW_BLUE);
					if (Jp()) {
						g.DrawString("所属", lx + 3, ly + 5);
						g.DrawString("リーグ", lx + 3, ly + 5 + 19);
					} else {
						g.DrawString("所属", lx + 3 - 3, ly + 5);
						g.DrawString("リーグ", lx + 3 - 3, ly + 5 + 19);
					}

					g.SetColor(SC_WINDOW_BLACK);
					SetFontSize(g, 10);
					if (Jp()) {
						g.DrawString(lData.name_, lx + 73, ly + 5, 2);
					} else {
						g.DrawString(lData.name_, lx + 73 - 6, ly + 5 + 1, 2);
					}
					ResetFontSize(g);

					if (Jp()) {
						// fig is 14 plus 8 for each unit GetFig returns for the position. With 2,
						// fig=30 and the number sits at lx+74.
						int fig = 14 + AppData.GetFig(scoreData[7]) * 8;
						apdat_.DrawNumImageComma(g, 35, scoreData[7], lx + 73 + (fig / 2) - 14, ly + 1 + 5 + 19, 0, 0, 4);
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString("位", lx + 73 + (fig / 2) - 12, ly + 5 + 19);
					} else {
						int shiLen = 52;
						// In English the number goes after the ordinal text, so its x adds 8 px
						// per GetFig unit, 4 px of spacing and the measured width of the suffix.
						int AwLen = AppData.GetFig(scoreData[7]) * 8 + 4 + font.StringWidth("位");

						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString("位", lx + shiLen, ly + 5 + 19);
						apdat_.DrawNumImageComma(g, 35, scoreData[7], lx + shiLen + AwLen, ly + 1 + 5 + 19, 0, 0, 4);
					}

				} else if (joinType == 1) {
					QuestMatchData qmdat = apdat_.qmData_[udat_.selectQmId_];
					lx = 171;
					ly = 79;
					g.SetColor(SC_WINDOW_BLUE);
					if (Jp()) {
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString("回戦", lx - 7, ly + 5 + 19);
						// The round shown is battleQmIndex_ + 1.
						apdat_.DrawNumImageComma(g, 35, udat_.battleQmIndex_ + 1, lx - 9, ly + 1 + 5 + 19, 0, 0, 4);
					} else {
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString("回戦", lx - 7 - 23, ly + 5 + 19);
						apdat_.DrawNumImageComma(g, 35, udat_.battleQmIndex_ + 1, lx - 9 + 41, ly + 1 + 5 + 19, 0, 0, 4);
					}
					SetFontSize(g, 10);
					if (Jp()) {
						g.DrawString(qmdat.name_, lx, ly + 5, 2);
					} else {
						g.DrawString(qmdat.name_, lx, ly + 5 + 1, 2);
					}
					ResetFontSize(g);
				}

				lx = 119;
				ly = 125;
				g.SetColor(Graphics.GetColorOfRGB(255, 251, 207));

				g.FillRect(lx, ly, 107, 54);

				lx = 119 + 5 + 50;
				ly = 154;

				// The graph is drawn first and the GRAPH_POS markers are placed over it, one
				// marker frame per entry.
				udat_.DrawGraph_menuElement(g, lx, ly, udat_.playerParam1, udat_.playerParam2, 100);
				for (int i = 0; i < UserData.GRAPH_POS.Length; i++) {
					apdat_.DrawSeb(g, lx + UserData.GRAPH_POS[i][0], ly + UserData.GRAPH_POS[i][1], apdat_.resCom2_.seb[75], apdat_.resCom2_.img[122], i);
				}

				lx = 119;
				ly = 125 + 56;
				g.SetColor(Graphics.GetColorOfRGB(255, 251, 207));

				g.FillRect(lx, ly, 107, 20);

				lx = 119 + 14;
				ly = 185;

				g.SetColor(SC_WINDOW_BLUE);
				SetFontSize(g, 10);
				if (Jp()) {
					g.DrawString("ﾁｰﾑ評価", lx, ly);
				} else {
					g.DrawString("ﾁｰﾑ評価", lx - 4, ly + 1);
				}
				ResetFontSize(g);
				if (Jp()) {
					apdat_.DrawNumImage(g, 30, team.warPotential_, lx + 79, ly, 0, 4);
				} else {
					apdat_.DrawNumImage(g, 30, team.warPotential_, lx + 79 + 2, ly, 0, 4);
				}
				ly = 208;
				// matchResult_ holds wins at index 0, draws at 1 and losses at 2, as the labels
				// below show. The total is their sum.
				int totalMatch = udat_.matchResult_[0] + udat_.matchResult_[1] + udat_.matchResult_[2];

				g.SetColor(SC_WINDOW_BLACK);
				SetFontSize(g, 10);
				if (En()) {
					g.DrawString(LT("", totalMatch), 76, ly, 4);
					g.DrawString(LT("<0>勝", udat_.matchResult_[0]), 123, ly, 4);
					g.DrawString(LT("<0>敗", udat_.matchResult_[2]), 174, ly, 4);
					g.DrawString(LT("<0>分", udat_.matchResult_[1]), 217, ly, 4);
				} else {
					g.DrawString(LT("", totalMatch), 91, ly, 4);
					g.DrawString(LT("<0>勝", udat_.matchResult_[0]), 123, ly, 4);
					g.DrawString(LT("<0>敗", udat_.matchResult_[2]), 155, ly, 4);
					g.DrawString(LT("<0>分", udat_.matchResult_[1]), 187, ly, 4);
				}
				ResetFontSize(g);

				GameView.AddTouch(2);
			} else if (type_ == TYPE_TICKET_PRICE) {
				int[] tpos = DrawWindow(g, DEF_WSIZE_W5, 110, "ﾁｹｯﾄ代の変更", 5, 5, 20, 0, 4);

				// In English the price is shown as ticketPrice_ / 100 through DrawMoney. Otherwise
				// the raw value is drawn with a yen glyph.
				if (En()) {
					lx = 123;
					ly = 103;

					apdat_.DrawMoney(g, 35, udat_.ticketPrice_ / 100, 120, ly, 0, 0, 2, false);
				} else {
					lx = 145;
					ly = 101;
					apdat_.DrawNumImageComma(g, 31, udat_.ticketPrice_, lx, ly, 4, 0, 4);
					//円
					apdat_.DrawSeb(g, lx + 2, ly + 2, apdat_.resCom2_.seb[35], apdat_.resCom2_.img[103], 12);
				}

				lx = 120;
				ly = 101;
				int minus = 1000;
				// The price ceiling grows 2000 per team evaluation rank from 3000, capped at 20000
				// and rounded down to 1000. Rank 3 gives 9000, and rank 10 gives 23000, capped to
				// 20000.
				int limit = udat_.teamEvaRank_ * 2000 + 3000;
				limit = AppData.ClampMax(limit, 20000);
				limit -= limit % 1000;
				// The raise arrow is only touchable below the ceiling and the lower arrow only
				// above 1000, so the arrows cannot push the price out of range.
				if (udat_.ticketPrice_ < limit) {
					GameView.AddTouch(g, 18, lx - 40 - 5, ly + 6, apdat_.resCom2_.seb[24], 0, 16, TouchOption.Create().Margin(60, 5, 30, 30));
				}
				if (udat_.ticketPrice_ > minus) {
					GameView.AddTouch(g, 18, lx + 40 + 7, ly + 6, apdat_.resCom2_.seb[24], 1, 18, TouchOption.Create().Margin(5, 60, 30, 30));
				}

				lx = 37;
				ly = 128;
				apdat_.DrawBox(g, lx, ly - 11, lx + 167, ly - 11 + 22);
				g.DrawImage(apdat_.resCom2_.img[172], lx, ly, 0, 0, 16, 21);
				g.SetColor(SC_WINDOW_BLACK);
				SetFontSize(g, 10);
				if (En()) {
					g.DrawString2(ticketPriceMessage, lx + 23, ly + 6 + 1);
				} else {
					g.DrawString2(ticketPriceMessage, lx + 23, ly + 6);
				}
				ResetFontSize(g);

				ly = 157;
				Draw_btmMsg(g, "決定", ly);

				int RI = 50;
				// The confirm touch box is 50 px wide, centred on x=120.
				GameView.AddTouch(g, 2, 120 - RI / 2, ly - 2, RI, 16, 131072);
			} else if (type_ == TYPE_FADE_OUT) {
				int dw, dh;
				dw = dh = 0;
				GameView gv = GameView.GetInstance();
				int WIDTH = gv.GetGameWidth();
				int HEIGHT = gv.GetGameHeight();
				// The origin is saved and reset to 0,0 so the wipe covers the whole game screen
				// wherever the window origin is. It is restored at the end of the branch.
				int X = g.GetOriginX();
				int Y = g.GetOriginY();
				g.SetOrigin(0, 0);

				// value1_ 0 splits the screen into SCENE_IMG_DIV_X columns by SCENE_IMG_DIV_Y
				// rows. Each row's height grows from frame_, and every row starts
				// SCENE_CHANGE_WAIT[0] frames after the one above.
				if (value1_ == 0) {
					dw = WIDTH / SCENE_IMG_DIV_X[0];

					for (int y = 0; y < SCENE_IMG_DIV_Y[0]; y++) {
						int drawY = 0 + HEIGHT * y / SCENE_IMG_DIV_Y[0];
						dh = GameUtil.RateConvert(frame_ - (y * SCENE_CHANGE_WAIT[0]), 0, SCENE_CHANGE_ONE[0], 0, HEIGHT / SCENE_IMG_DIV_Y[0], true);

						for (int x = 0; x < SCENE_IMG_DIV_X[0]; x++) {
							int drawX = 0 + WIDTH * x / SCENE_IMG_DIV_X[0];
							g.DrawImage(apdat_.resCom2_.img[89], drawX, drawY, drawX % 120, 0, dw, dh);
						}
					}
				}

				if (value1_ == 1) {
					// value1_ 1 uses 40 px bands. Each column's width grows with frame_, delayed
					// SCENE_CHANGE_WAIT[1] per column. cutY trims the last band, so with HEIGHT
					// 250, max_y is 7 and the band at y=240 is cut to 10 px.
					dh = 40;
					int max_y = (HEIGHT / dh) + 1;

					for (int iy = 0; iy < max_y; iy++) {
						int drawY = dh * iy;
						int cutY = AppData.ClampMax(dh, HEIGHT - drawY);

						for (int x = 0; x < SCENE_IMG_DIV_X[1]; x++) {
							int drawX = 0 + WIDTH * x / SCENE_IMG_DIV_X[1];
							dw = GameUtil.RateConvert(frame_ - (x * SCENE_CHANGE_WAIT[1]), 0, SCENE_CHANGE_ONE[1], 0, WIDTH / SCENE_IMG_DIV_X[1], true);
							g.DrawImage(apdat_.resCom2_.img[89], drawX, drawY, drawX % 120, 0, dw, cutY);
						}
					}
				}

				if (value1_ == 2) {
					// value1_ 2 tiles the screen with 20x20 cells. The delay grows with x1 + y1,
					// so cells grow in diagonals from the top-left corner. The source offsets
					// repeat the pattern every 120 by 40 px.
					dw = 20;
					dh = 20;

					int add_x = gv.GetGameWidth() / dw + 1;

					int add_y = gv.GetGameHeight() / dh + 1;
					for (int y1 = 0; y1 < add_y; y1++) {
						int drawY = dh * y1;

						for (int x1 = 0; x1 < add_x; x1++) {
							int drawX = dw * x1;
							int cutX = GameUtil.RateConvert(frame_ - ((y1 * SCENE_CHANGE_WAIT[2]) + (x1 * SCENE_CHANGE_WAIT[2])), 0, SCENE_CHANGE_ONE[2], 0, dw, true);
							int cutY = GameUtil.RateConvert(frame_ - ((y1 * SCENE_CHANGE_WAIT[2]) + (x1 * SCENE_CHANGE_WAIT[2])), 0, SCENE_CHANGE_ONE[2], 0, dh, true);
							g.DrawImage(apdat_.resCom2_.img[89], drawX, drawY, drawX % 120, drawY % 40, cutX, cutY);
						}
					}
				}
				g.SetOrigin(X, Y);
			} else if (type_ == TYPE_NEWGAME) {
				//新規チームの登録
				apdat_.DrawWindow(g, 228, 176, 0, "新チーム情報登録");
				apdat_.DrawBox(g, 12, 52, 227, 185);

				TeamData team = apdat_.tData_[0];

				int selWidth = 76;
				int selHeight = 16;
				lx = 22;
				ly = 73;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("チームの名前", lx, ly);
				g.DrawString("短縮名(4文字)", lx, ly + 20);
				g.DrawString("ﾕﾆﾌｫｰﾑｶﾗｰ", lx, ly + 40);

				g.SetColor(SC_WINDOW_SELECT);
				int width = g.GetFont(null).StringWidth(team.name_);
				int width2 = g.GetFont(null).StringWidth(team.name2_);
				// The highlight for the two name rows is sized from the measured text width and
				// centred on x=169. The uniform row uses a fixed 76 px box at x=135.
				if (select_ == 0) {
					g.FillRect(169 - width / 2 - 1, 72 + 20 * select_, width + 1, selHeight);
				} else if (select_ == 1) {
					g.FillRect(169 - width2 / 2 - 1, 72 + 20 * select_, width2 + 1, selHeight);
				} else if (select_ == 2) {
					g.FillRect(135, 72 + 20 * select_, selWidth, selHeight);
				}
				// Touch ids 131072 to 131075 follow the rows in order and match select_ values 0
				// to 3, including the apply row further down.
				GameView.AddTouch(g, 11, 125, 72, selWidth + 20, selHeight, 131072);
				GameView.AddTouch(g, 11, 125, 92, selWidth + 20, selHeight, 131073);
				GameView.AddTouch(g, 11, 125, 112, selWidth + 20, selHeight, 131074);

				lx = 169;
				// These left and right arrows sit on the uniform colour row, at ly + 46.
				GameView.AddTouch(g, 18, lx - 40 - 5, ly + 46, apdat_.resCom2_.seb[24], 0, 16, TouchOption.Create().Margin(30, 5, 20, 20));
				GameView.AddTouch(g, 18, lx + 40 + 7, ly + 46, apdat_.resCom2_.seb[24], 1, 18, TouchOption.Create().Margin(5, 20, 20, 20));
				if (select_ == 0) {
					apdat_.resCom2_.seb[60].Draw(g, 169 - width / 2 - 1 - 8, ly + 9 + 20 * select_, apdat_.resCom2_.img, -1);
				} else if (select_ == 1) {
					apdat_.resCom2_.seb[60].Draw(g, 169 - width2 / 2 - 1 - 8, ly + 9 + 20 * select_, apdat_.resCom2_.img, -1);
				} else if (select_ == 2) {
					apdat_.resCom2_.seb[60].Draw(g, 131, ly + 9 + 20 * select_, apdat_.resCom2_.img, -1);
				}

				g.SetColor(SC_WINDOW_BLACK);
				lx = 169;
				g.DrawString(team.name_, lx, ly, 2);
				g.DrawString(team.name2_, lx, ly + 20, 2);

				// The uniform icon and name are centred together around x=169. The 15 px added to
				// the width leaves room for the icon before the text.
				width = 15 + g.GetFont(null).StringWidth(UNIFORM_NAME[udat_.selectUniform_]);
				apdat_.DrawSeb(g, lx - width / 2, ly + 40 + 1, apdat_.resCom2_.seb[28], apdat_.resCom2_.img[33], udat_.selectUniform_);
				g.DrawString(UNIFORM_NAME[udat_.selectUniform_], lx - width / 2 + 15, ly + 40);

				int topLy = 134;
				// The clip keeps the four background tiles inside the 211x60 preview area, and the
				// PopClip below closes it.
				g.ClipRect(14, topLy, 211, 60, true);
				apdat_.DrawSeb(g, 0, topLy, apdat_.resCom2_.seb[32], apdat_.resCom2_.img[34], 0);
				apdat_.DrawSeb(g, 120, topLy, apdat_.resCom2_.seb[32], apdat_.resCom2_.img[34], 0);
				apdat_.DrawSeb(g, 0, topLy + 27, apdat_.resCom2_.seb[33], apdat_.resCom2_.img[35], 0);
				apdat_.DrawSeb(g, 120, topLy + 27, apdat_.resCom2_.seb[33], apdat_.resCom2_.img[35], 0);
				g.PopClip();

				lx = 14;
				ly = 134;
				g.SetColor(Graphics.GetColorOfRGB(213, 232, 220));
				g.DrawRect(lx, ly, 210, 59);

				g.DrawRect(lx + 1, ly + 1, 208, 57);

				topLy = 184;
				// Shows five sample players, pData_ 22 to 26, 19 px apart in the chosen uniform.
				// Their animation frame steps through 0 to 3 via frame_ % 20 / 5.
				for (int i = 0; i < 5; i++) {
					int LIx_2_2 = 82 + 19 * i;
					PlayerData pd = apdat_.pData_[i + 22];
					apdat_.DrawSeb(g, LIx_2_2 - 1, topLy + 1, apdat_.resCom2_.seb[0], apdat_.resCom2_.img[2], 4);
					// Only the first player gets the longer call with the extra 0 and -1
					// arguments.
					if (i == 0) {
						udat_.SetDispPlayerData(0, udat_.selectUniform_, pd.faceImg_, frame_ % 20 / 5, 1, 0, -1);
					} else {
						udat_.SetDispPlayerData(0, udat_.selectUniform_, pd.faceImg_, frame_ % 20 / 5, 1);
					}
					udat_.DrawDispPlayer(g, LIx_2_2, topLy);
				}

				ly = 200;
				if (select_ == 3) {
					g.SetColor(SC_WINDOW_SELECT);
					g.FillRect(78, ly, 84, 16);
				}
				GameView.AddTouch(g, 11, 68, ly, 104, 16, 131075);
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("加盟申請する", 120, ly + 2, 2);
				if (select_ == 3) {
					apdat_.resCom2_.seb[60].Draw(g, 74, ly + 9, apdat_.resCom2_.img, -1);
				}

				g.ClipRect(0, 198, 240, 20, true);
				Draw_chara(g, 172, 0, 0, frame_, 26, 226);
				Draw_chara(g, 171, 0, 1, frame_, 212, 226);
				g.PopClip();
			} else if (type_ == TYPE_HUMANR_PLAYER) {
				// 選手の解雇
				apdat_.DrawWindow(g, DEF_WSIZE_W7, 110, 0, "選手の解雇");
				apdat_.DrawBox(g, 26, 90, 213, 148);

				g.SetColor(SC_WINDOW_BLACK);
				ly = 116;
				g.DrawString("選手を解雇しますか", 120, ly, 2);
				ly = 132;
				g.DrawString(LT("現在  <0> /30名", udat_.memberPDataist_.Size()), 120, ly, 2);

				LIy_1 = 164;
				// select_ 0 highlights yes and any other value highlights no.
				if (select_ == 0) {
					g.SetColor(SC_WINDOW_SELECT);
					g.FillRect(54, LIy_1 - 2, 58, 16);
					apdat_.resCom2_.seb[60].Draw(g, 50, LIy_1 + 7, apdat_.resCom2_.img, -1);
				} else {
					g.SetColor(SC_WINDOW_SELECT);
					g.FillRect(127, LIy_1 - 2, 58, 16);
					apdat_.resCom2_.seb[60].Draw(g, 123, LIy_1 + 7, apdat_.resCom2_.img, -1);
				}
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("はい", 71, LIy_1);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("いいえ", 138, LIy_1);

				// Both touch boxes are enlarged by marginW and marginH around the drawn buttons,
				// so taps well outside them still register. Their ids step from 131072 in the same
				// order as select_.
				int buttonW = 58;
				int marginW = 100;
				int marginH = 160;
				GameView.AddTouch(g, 3, 75 - buttonW / 2 - marginW / 2, LIy_1 - 2 - marginH / 2, 68 + marginW, 16 + marginH, 131072);
				GameView.AddTouch(g, 3, 75 - buttonW / 2 + 90 - marginW / 2, LIy_1 - 2 - marginH / 2, 68 + marginW, 16 + marginH, 131073);

			} else if (type_ == TYPE_INCOME) {
				//収支
				apdat_.DrawWindow(g, 228, 176, 0, LT("収支情報 <0>/2", page_ + 1));
				apdat_.DrawBox(g, 12, 69, 227, 190);

				// The page arrows wobble outward by frame_ % 20 / 5, 0 to 3 px.
				GameView.AddTouch(g, 1, 44 - frame_ % 20 / 5, 51, apdat_.resCom2_.seb[24], 0, 16);
				GameView.AddTouch(g, 1, 193 + frame_ % 20 / 5, 51, apdat_.resCom2_.seb[24], 1, 18);

				ly = 65;
				g.SetColor(SC_WINDOW_BLACK);
				if (page_ == 0) {
					g.DrawString("月間", 22 + 6, ly);
				} else {
					g.DrawString("年間", 22 + 6, ly);
				}
				g.SetColor(SC_WINDOW_GRAY);
				if (En()) {
					g.DrawString("収入", 121 - 19, ly);
					g.DrawString("支出", 168, ly);
				} else {
					g.DrawString("収入", 121, ly);
					g.DrawString("支出", 168 + 26, ly);
				}
				lx = 22;
				ly = 90;
				int totalIncome = 0;
				int income = 0;
				int debit = 0;
				for (int i = 0; i < UserData.RECORD_NAME.Length; i++) {
					LIy_1 = ly + 18 * i;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(UserData.RECORD_NAME[i], lx, LIy_1);

					// Row 4 gets no separator line under it.
					if (i != 4) {
						g.SetColor(Graphics.GetColorOfRGB(199, 223, 148));

						g.DrawLine(lx, LIy_1 + 12 + 2, lx + 210 - 12, LIy_1 + 12 + 2, 1.0F);
					}

					g.SetColor(SC_WINDOW_BLUE);
					// Page 0 reads the month index stored in save_.ints[2], and page 1 sums all 12
					// months. records_ is indexed by month, then row, then 0 for income and 1 for
					// expense.
					if (page_ == 0) {
						income = udat_.records_[apdat_.save_.ints[2]][i][0];
					} else {
						income = 0;
						for (int mon = 0; mon < 12; mon++) {
							income += udat_.records_[mon][i][0];
						}
					}
					g.DrawString(YEN("万", income), lx + 121, LIy_1, 4);

					g.SetColor(SC_WINDOW_RED);
					if (page_ == 0) {
						debit = udat_.records_[apdat_.save_.ints[2]][i][1];
					} else {
						debit = 0;
						for (int mon = 0; mon < 12; mon++) {
							debit += udat_.records_[mon][i][1];
						}
					}
					g.DrawString(YEN("万", debit), lx + 121 + 58 + 15, LIy_1, 4);

					// The profit is the sum of income minus expense over every row, drawn blue
					// when it is zero or more and red when it is negative.
					totalIncome += income - debit;
				}
				g.SetColor(Graphics.GetColorOfRGB(146, 184, 247));

				g.DrawLine(22, 180, 220, 180, 1.0F);

				g.SetColor(SC_WINDOW_BLACK);

				g.DrawString("利益", lx, 184);
				if (totalIncome >= 0) {
					g.SetColor(SC_WINDOW_BLUE);
				} else {
					g.SetColor(SC_WINDOW_RED);
				}

				g.DrawString(YEN("万", totalIncome), lx + 121 + 58 + 15, 184, 4);

				ly = 201;
				g.ClipRect(0, ly, 240, 17, true);
				Draw_chara(g, 172, 0, 0, frame_, 30, ly + 20 + 8);
				Draw_chara(g, 171, 0, 1, frame_, 209, ly + 20 + 8);
				g.PopClip();

				ly = 204;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("観客数", 55, 204);

				int customer = 0;
				// Attendance uses the same month index as the records on page 0. On page 1 it sums
				// every entry of customer_month_.
				if (page_ == 0) {
					customer = udat_.customer_month_[apdat_.save_.ints[2]];
				} else {
					customer = 0;
					for (int mon = 0; mon < udat_.customer_month_.Length; mon++) {
						customer += udat_.customer_month_[mon];
					}
				}
				apdat_.DrawNumImageComma(g, 78, customer, 179, ly + 1, 0, 0, 4);
				apdat_.DrawSeb(g, 181, ly + 2, apdat_.resCom2_.seb[78], apdat_.resCom2_.img[105], 18);

				GameView.AddTouch(2, TouchOption.Create(2));
			} else if (type_ == TYPE_FADE_OUT2 || type_ == TYPE_FADE_IN2) {
				//フェード表示
				int v = 0;

				// v is the overlay alpha, driven by frame_ over FADE_TIME_V from 0 to 255 when
				// fading out and from 255 to 0 when fading in.
				if (type_ == TYPE_FADE_OUT2) {
					v = GameUtil.RateConvert(frame_, 0, FADE_TIME_V, 0, 255, true);
				} else if (type_ == TYPE_FADE_IN2) {
					v = GameUtil.RateConvert(frame_, 0, FADE_TIME_V, 255, 0, true);
				}
				// The fill is skipped at zero alpha, and the colour is then reset to opaque black
				// for later drawing.
				if (v > 0) {
					GameView gv = GameView.GetInstance();
					g.SetColor(Graphics.GetColorOfRGB(0, 0, 0, v));
					g.FillRect(0, 0, gv.GetGameWidth(), gv.GetGameHeight());
					g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
				}
			} else if (type_ == TYPE_FANBONUS_HISTORY) {
				// クラブの歴史
				apdat_.DrawWindow(g, 228, 176, 0, "クラブの歴史");
				apdat_.DrawBox(g, 12, 51, 227, 205);

				lx = 14;
				ly = 67;
				// At most 9 rows are drawn, starting at item scrollValue_. j is the on-screen row,
				// and i stays the absolute item index used for select_ and the touch id.
				for (int i = scrollValue_; i < listItems_.Size(); i++) {
					int j = i - scrollValue_;
					if (j >= 9) {
						break;
					}

					LIx_1 = lx;
					LIy_1 = ly + 16 * j;

					FanBonusData data = (FanBonusData)listItems_.ElementAt(i);

					g.SetColor(Graphics.GetColorOfRGB(222, 234, 225));
					g.DrawLine(LIx_1, LIy_1, LIx_1 + 211 - 1, LIy_1, 1.0F);
					g.DrawLine(LIx_1, LIy_1 + 16, LIx_1 + 211 - 1, LIy_1 + 16, 1.0F);

					if (i == select_) {
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(LIx_1 + 1, LIy_1 + 1, 209, 15);
					}
					// The touch id combines 131072 with the item index, so a tap reports which
					// item was hit.
					GameView.AddTouch(g, 11, LIx_1, LIy_1, 209, 15, 131072 | i, TouchOption.Create(16).Margin(30, 0, 0, 0));

					// state_ 1 marks an achieved entry, whose stored date parts are shown
					// one-based. Other entries show placeholder dashes and question marks.
					if (data.state_ == 1) {
						g.DrawImage(apdat_.resCom2_.img[178], LIx_1 + 2, LIy_1 + 1);

						string text = "";
						// Japanese puts the year first, and other languages draw the localized
						// year word before the numbers.
						if (Jp()) {
							text = (data.achiveDay_[0] + 1) + LT("年") + (data.achiveDay_[1] + 1) + "/" + (data.achiveDay_[2] + 1);
						} else {
							text = LT("年") + (data.achiveDay_[0] + 1) + "/" + (data.achiveDay_[1] + 1) + "/" + (data.achiveDay_[2] + 1);
						}

						g.SetColor(SC_WINDOW_BLUE);
						g.DrawString(text, LIx_1 + 71, LIy_1 + 3, 4);

						g.SetColor(SC_WINDOW_BLACK);
						SetFontSize(g, 10);
						if (En()) {
							g.DrawString(data.info_name_, LIx_1 + 84 - 4, LIy_1 + 3 + 1);
						} else {
							g.DrawString(data.info_name_, LIx_1 + 84 - 4, LIy_1 + 3);
						}
						ResetFontSize(g);

						if (Jp()) {
							g.SetColor(SC_WINDOW_BLUE);
							g.DrawString("達成", LIx_1 + 190, LIy_1 + 3, 2);
						}
					} else {
						g.SetColor(SC_WINDOW_GRAY);
						g.DrawString("--年--/-", LIx_1 + 71, LIy_1 + 3, 4);
						g.DrawString("？？？？", LIx_1 + 84, LIy_1 + 3);

						SetFontSize(g, 10);
						if (!En()) {
							g.DrawString("未達成", LIx_1 + 190 - 2, LIy_1 + 3, 2);
						}
						ResetFontSize(g);
					}
					//選択対象
					if (i == select_) {
						apdat_.resCom2_.seb[60].Draw(g, LIx_1 - 4 + 5, LIy_1 + 9, apdat_.resCom2_.img, -1);
					}
				}

				g.SetColor(Graphics.GetColorOfRGB(222, 234, 225));
				g.DrawLine(90, 68, 90, 210, 1.0F);

				// The scrollbar is given the list size minus one as its range and 9 visible rows.
				apdat_.DrawVerticalScroll2(g, lx + 214, ly - 5, 3, 154, scrollValue_, listItems_.Size() - 1, 9);

			} else if (type_ == TYPE_GAME_BUS) {
				//移動中
				Draw_moveToBus(g, frame_);

				GameView.AddTouch(2);
			} else if (type_ == TYPE_GAME_TOMATCH) {
				//仲間との対戦演出
				Draw_battlePic(g, frame_);

				GameView.AddTouch(2);
			}
		}
	}
}
