/*
 * Draws one frame of the sub-window, choosing the layout from type_: a compact player card, a
 * two-page help screen, league standings or a scorer ranking, the league picker with its summary
 * and team list, and a join prompt. Each branch reads shared state: page_, select_, scrollValue_
 * and value1_ choose what is shown, frame_ drives the small animations, and listItems_ and
 * scorerRecords_ supply the rows. Every branch registers its touch areas again through
 * GameView.AddTouch while drawing. Any type not handled here, apart from TYPE_MATCHNEXT, is passed
 * on to _draw3.
 */
using System;
using kairo.unity.ui;
using kairo.unity.surface;
using kairo;
using main;
using game;
using data;
using System.Linq;

namespace form {
public partial class SubForm : MyFormBase {
	/** 描画 **/
	private void _draw2(Graphics g) {
		// x, y, w and h are scratch values that each section below sets again; no value carries
		// over from one type branch to another.
		int x,y,w,h;

		int px=0,py=0;

		Font font = g.GetFont();

		if(type_==TYPE_MEMBERINFO_MINI) {
			apdat_.DrawWindow(g,228,176,0,"選手情報");
			apdat_.DrawBox(g,12,69,227,236-46);
			x=20;
			y=63;

			data.PlayerData player=playerData_;

			py=y+2;

			String name=player.name_+" "+player.name2_;
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString(name,120,py,CmIv.CENTER);
			// The name is drawn centred on x=120, so the role badge goes to the left of its left
			// edge: 120-nameW/2-27. With nameW=60 the badge is drawn at x=63.
			int nameW=g.GetFont().StringWidth(name);

			apdat_.DrawSeb(g,120-nameW/2-(15+6+1+4+1),py,apdat_.resCom2_.seb[47],apdat_.resCom2_.img[51],player.role_);
			g.DrawImage(apdat_.resCom2_.img[162],16,85,0,16,122,64);
			g.SetColor(Graphics.GetColorOfRGB(0x90,165,0xa3));
			g.DrawRect(16,85,121,148-85);

			x=16;
			y=83;

			// The position in memberPDataist_ decides the marker; the first 11 entries get it.
			// IndexOf gives -1 when the player is absent, and he gets none.
			int idx=udat_.memberPDataist_.IndexOf(player);
			if(idx!=-1&&idx<11) {
				g.DrawImage(apdat_.resCom2_.img[124],x,y);
			}

			x=77;
			y=125;

			// frame_%16/4 steps through 0..3 and moves on every 4 frames, so the player animation
			// repeats every 16 frames.
			int loop=frame_%16/4;
			udat_.SetDispPlayerData(0,udat_.selectUniform_,player.faceImg_,loop,AppData.AnmSelect);
			udat_.DrawDispPlayer(g,x,y);

			// オーラバー
			px=86;
			py=124;
			g.SetColor(Graphics.GetColorOfRGB(0x1d,0x6c,0x01));
			g.DrawLine(px,py,px,py-16,1);
			g.DrawLine(px+3,py,px+3,py-16,1);
			// The aura bar is 17 pixels tall, so RateConvert scales auraPoint_ from the range
			// 0..0x2710 down to a height in 0..17.
			int RateBarH=GameUtil.RateConvert(player.auraPoint_,0,0x2710,0,17,true);
			g.SetColor(Graphics.GetColorOfRGB(0xf4,216,0x5d));
			// The light part grows upward from its bottom row py, and the dark part fills what is
			// left above it up to py-16. With RateBarH=5 the light part covers rows py-4..py and
			// the dark part covers 12 rows, 17 in total.
			g.FillRect(px+1,py-(RateBarH-1),2,RateBarH);
			g.SetColor(Graphics.GetColorOfRGB(0x3c,42,0x10));
			g.FillRect(px+1,py-16,2,17-RateBarH);


			// ポジション
			px=149;
			py=85;
			// Japanese layout puts the category text right-aligned after the icon; the other
			// layout moves the icon left 3 pixels and draws smaller left-aligned text.
			if(MyFormBase.Jp()) {
				Draw_categoryIcon(g,player.category_,px,py);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(PlayerData.CATEGORY_STR[player.category_],px+72,py+2,CmIv.RIGHT);
			} else {
				Draw_categoryIcon(g,player.category_,px-3,py);
				g.SetColor(SC_WINDOW_BLACK);
				// Each SetFontSize here is paired with a ResetFontSize, so text drawn later comes
				// back to the default size.
				SetFontSize(g,10);
				g.DrawString(PlayerData.CATEGORY_STR[player.category_],px-3+16,py+2+1,CmIv.LEFT);
				ResetFontSize(g);
			}

			// 給料
			px=143;
			py=105;
			g.SetColor(SC_WINDOW_BLUE);
			SetFontSize(g,10);
			g.DrawString("給料",px,py);
			ResetFontSize(g);
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString(YEN("万",player.GetSallay()),px+78,py,CmIv.RIGHT);

			// 人気
			px=143;
			py=123;
			g.SetColor(SC_WINDOW_BLUE);
			SetFontSize(g,10);
			g.DrawString("人気",px,py);
			ResetFontSize(g);
			g.SetColor(SC_WINDOW_BLACK);
			if(En()) {
				g.DrawString(player.popularP_+"",px+78,py,CmIv.RIGHT);
			} else {
				g.DrawString(player.popularP_+"",px+78-12,py,CmIv.RIGHT);
			}

			// レベル
			px=16;
			py=155;
			g.SetColor(Graphics.GetColorOfRGB(0xdd,0xfb,0xdb));
			g.FillRect(px,py,124,23);
			g.DrawImage(apdat_.resCom2_.img[126],px+15,py+5);
			apdat_.DrawNumImage(g,79,player.lv_,px+43,py+2,0,2);

			// 経験値
			g.DrawImage(apdat_.resCom2_.img[118],px+6,py+17,1,0,52,5);
			int MinExp=0;
			int MaxExp=PlayerData.GetNextLvUpExp(player.lv_);
			// The 50-pixel experience bar is scaled against the next level's threshold. The number
			// drawn below it is the exp still needed: if the threshold is 200 and exp_ is 150, it
			// shows 50.
			int RateExp=GameUtil.RateConvert(player.exp_,MinExp,MaxExp,0,50,true);
			g.DrawImage(apdat_.resCom2_.img[118],px+6+1,py+17+1,2,5,RateExp,3);

			// EXPの□
			if(En()) {
				g.DrawImage(apdat_.resCom2_.img[115],px+87+4,py+2+0);
			} else {
				g.DrawImage(apdat_.resCom2_.img[115],px+87,py+2+0);
			}
			apdat_.DrawExp(g,px+69,py+2);
			apdat_.DrawNumImage(g,78,MaxExp-player.exp_,px+87+23,py+2+9,0,4);

			// ポジション
			px=15;
			py=180;
			// Four position cells sit 31 pixels apart, at x=15, 46, 77 and 108. Each one shows a
			// rank from GetPositionRank as a frame of seb[65].
			for(int i=0; i<4; i++) {
				g.DrawImage(apdat_.resCom2_.img[123],px+31*i,py);
				g.SetColor(SC_WINDOW_BLACK);
				SetFontSize(g,8);
				if(En()) {
					g.DrawString(PlayerData.POSITION_NAME[i],px+31*i+4,py+4+2);
				} else {
					g.DrawString(PlayerData.POSITION_NAME[i],px+31*i+4,py+4);
				}
				ResetFontSize(g);
				int rank=PlayerData.GetPositionRank(i,player);
				apdat_.DrawSeb(g,px+31*i+22+1,py+13+2,apdat_.resCom2_.seb[65],apdat_.resCom2_.img[75],rank);
			}

			// パラメータ
			x=141;
			y=140;
			g.SetColor(Graphics.GetColorOfRGB(0xd6,0xec,0xf4));
			g.DrawRect(x,y,83,195+1-y);

			// labelOffsets moves each parameter label sideways. It is read for each index below
			// PARAM_NAME.Length, so it needs one entry per parameter. Japanese-based languages
			// ignore it and use 12.
			int[] labelOffsets={8,11,13,9,11};

			for(int i=0; i<PlayerData.PARAM_NAME.Length; i++) {
				// The rows start 11 pixels apart but are 12 tall, so their borders overlap. The
				// last row is 13 tall: with y=140 it ends at 196, the same bottom as the outer
				// rectangle drawn with height 195+1-y.
				py=y+11*i;
				h=12;
				if(i==PlayerData.PARAM_NAME.Length-1) {
					h=13;
				}
				g.SetColor(Graphics.GetColorOfRGB(0xd6,0xec,0xf4));
				g.DrawRect(x,py,30,h-1);
				g.SetColor(Graphics.GetColorOfRGB(0xff,0xff,223));
				g.FillRect(x+1,py+1,29,h-2);
				int ofs=labelOffsets[i];
				if(AppData.IsLanguageJpBase(false)) {
					ofs=12;
				}
				apdat_.DrawSeb(g,x+15-ofs,py-1,apdat_.resCom2_.seb[75],apdat_.resCom2_.img[122],i);

				g.SetColor(Graphics.GetColorOfRGB(0x6c,0x5e,0x56));
				g.DrawRect(x+31,py+1,51,10);
				g.SetColor(Graphics.GetColorOfRGB(57,57,70));
				g.FillRect(x+31+1,py+2,50,9);
				// The bar width is capped at 50, the same width as the dark background filled
				// under it; the colour depends on the parameter index 0..4.
				w=PlayerData.GetPhyParamBarW(player.paramPhysical_[i],50);
				if(i==0) {
					g.SetColor(Graphics.GetColorOfRGB(0xfc,54,0x00));
				} else if(i==1) {
					g.SetColor(Graphics.GetColorOfRGB(0x54,188,0xff));
				} else if(i==2) {
					g.SetColor(Graphics.GetColorOfRGB(0x67,0xff,0x79));
				} else if(i==3) {
					g.SetColor(Graphics.GetColorOfRGB(0xf8,0xf8,0xf8));
				} else if(i==4) {
					g.SetColor(Graphics.GetColorOfRGB(0xff,0xfb,0x00));
				}
				g.FillRect(x+32,py+2,w,9);
			}

			// 試合数
			y=204;
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString(LT("出場　<0>試合",player.matchNum_),120,y,CmIv.CENTER);

			surface.GameView.AddTouch(AppData.Ok);
		} else if(type_==TYPE_MEMBERINFO_EXPLAIN_P) {
			// The title shows select_+1 out of 2 help pages.
			apdat_.DrawWindow(g,228,176,0,LT("説明 <0>/2",select_+1));
			apdat_.DrawBox(g,12,69,227,236-46);

			// frame_%20/5 cycles 0..3, so the left arrow moves left as the right arrow moves
			// right, a mirrored bob that repeats every 20 frames.
			surface.GameView.AddTouch(g,AppData.Left,44-frame_%20/5,51,apdat_.resCom2_.seb[24],0,16);
			surface.GameView.AddTouch(g,AppData.Left,193+frame_%20/5,51,apdat_.resCom2_.seb[24],1,18);

			x=20;
			y=63;

			y=64;
			g.SetColor(SC_WINDOW_BLACK);
			if(select_==0) {
				g.DrawString("選手のパラメータについて",120,y,CmIv.CENTER);
			} else if(select_==1) {
				g.DrawString("ポジション評価について",120,y,CmIv.CENTER);
			}

			x=16;
			y=84;

			if(select_==0) {
				for(int i=0; i<PARAM_EXPLAIN1.Length; i++) {
					py=y+24*i;
					apdat_.DrawSeb(g,x,py,apdat_.resCom2_.seb[74],apdat_.resCom2_.img[121],i);
					apdat_.DrawSeb(g,x+16,py,apdat_.resCom2_.seb[75],apdat_.resCom2_.img[122],i);

					g.SetColor(SC_WINDOW_BLACK);
					SetFontSize(g,10);
					if(En()) {
						g.DrawString(PARAM_EXPLAIN1[i],66,py+2+1);
					} else {
						g.DrawString(PARAM_EXPLAIN1[i],66,py+2);
					}
					ResetFontSize(g);

					if(i!=(PARAM_EXPLAIN1.Length-1)) {
						g.SetColor(Graphics.GetColorOfRGB(0xde,0xea,0xe1));
						g.DrawLine(x-3,py+20,211+2,py+20,1);
					}
				}
			} else {
				x=57;
				py=88;
				// The example page shows fixed sample ranks rather than any player's values.
				int[] exampleRanks={9,4,1,0};
				for(int i=0; i<4; i++) {
					g.DrawImage(apdat_.resCom2_.img[123],x+31*i,py);
					g.SetColor(SC_WINDOW_BLACK);
					SetFontSize(g,8);
					if(En()) {
						g.DrawString(PlayerData.POSITION_NAME[i],x+31*i+4,py+4+2);
					} else {
						g.DrawString(PlayerData.POSITION_NAME[i],x+31*i+4,py+4);
					}
					ResetFontSize(g);
					int rank=exampleRanks[i];
					apdat_.DrawSeb(g,x+31*i+22+1,py+13+2,apdat_.resCom2_.seb[65],apdat_.resCom2_.img[75],rank);
				}

				x=19;
				y=114;
				// Japanese text is left-aligned at x=19 and English text is centred; if neither
				// Jp() nor En() holds, these five lines are not drawn.
				for(int i=0; i<5; i++) {
					py=y+16*i;
					g.SetColor(SC_WINDOW_BLACK);
					if(MyFormBase.Jp()) {
						g.DrawString2(PARAM_EXPLAIN2[i],x,py);
					} else if(En()) {
						g.DrawString2(PARAM_EXPLAIN2[i],120,py,CmIv.CENTER|CmIv.TOP);
					}
				}
			}

			y=202;

			g.SetColor(SC_WINDOW_SELECT);
			g.FillRect(96,y,48,16);
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString("閉じる",120,y+2,CmIv.CENTER);
			apdat_.resCom2_.seb[60].Draw(g,92,y+9,apdat_.resCom2_.img);
			w=68;
			// The close touch area is 68 pixels wide and centred on 120, covering x=86..154.
			surface.GameView.AddTouch(g,AppData.Ok,120-w/2,y+2-10,w,36,131072);
		} else if(type_==TYPE_LEAGUEINFO) {
			data.LeagueData ld=apdat_.leagueData_[udat_.selectLeagueId_];
			// value1_ is added to the current round, so setu can point past udat_.league_setu_.
			int setu=udat_.league_setu_+value1_;
			if(page_==0 || page_==1) {
				// The league name and the page number are joined with a tab to fill the <0> and
				// <1> slots; page 2 uses its own ranking title.
				apdat_.DrawWindow(g,228,DEF_WSIZE_H1,0,LT("<0> <1>/3",LT(ld.name2_)+"\t"+(page_+1)));
			} else {
				apdat_.DrawWindow(g,228,DEF_WSIZE_H1,0,LT("得点ﾗﾝｷﾝｸﾞ <0>/3",page_+1));
			}
			apdat_.DrawBox(g,15,55,240-15,253-52);
			surface.GameView.AddTouch(g,AppData.Left,44-frame_%20/5,37,apdat_.resCom2_.seb[24],0,16);
			surface.GameView.AddTouch(g,AppData.Left,193+frame_%20/5,37,apdat_.resCom2_.seb[24],1,18);

			x=20;
			y=63;

			py=y-12;

			if(page_==0) {
				g.SetColor(Graphics.GetColorOfRGB(0x98,0x98,0x98));

				// The last round is the one where setu+1 equals matchEnemy_.Length. With 8 entries
				// that happens at setu=7, and that round gets the final-round label instead of a
				// match number.
				if(setu+1==ld.matchEnemy_.Length) {
					g.DrawString("終節",29,52);
				} else {
					g.DrawString(LT("<0>試合目",setu+1),29,52);
				}

				/** 勝敗描画 **/
				apdat_.DrawSeb(g,142,py,apdat_.resCom2_.seb[36],apdat_.resCom2_.img[38],6);
				apdat_.DrawSeb(g,182,py,apdat_.resCom2_.seb[36],apdat_.resCom2_.img[38],0);
				apdat_.DrawSeb(g,194,py,apdat_.resCom2_.seb[36],apdat_.resCom2_.img[38],2);
				apdat_.DrawSeb(g,206,py,apdat_.resCom2_.seb[36],apdat_.resCom2_.img[38],1);
			} else if(page_==1) {
				g.SetColor(Graphics.GetColorOfRGB(0x98,0x98,0x98));

				if(setu+1==ld.matchEnemy_.Length) {
					g.DrawString("終節",29,52);
				} else {
					g.DrawString(LT("<0>試合目",setu+1),29,52);
				}

				SetFontSize(g,6);
				g.SetColor(SC_WINDOW_BLACK);
				if(En()) {
					g.DrawString("得点",137,py+5,CmIv.LEFT);
					g.DrawString("失点",172,py+5,CmIv.LEFT);
					g.DrawString("差",205,py+5,CmIv.LEFT);
				} else {
					g.DrawString("得点",139,py,CmIv.LEFT);
					g.DrawString("失点",170,py,CmIv.LEFT);
					g.DrawString("差",205,py,CmIv.LEFT);
				}
				ResetFontSize(g);
			} else if(page_==2) {
				SetFontSize(g,8);
				g.SetColor(SC_WINDOW_BLACK);
				if(En()) {
					g.DrawString("得点者",68,py+2);
					g.DrawString("ﾁｰﾑ名",127,py+2);
					g.DrawString("得点",181,py+2);
				} else {
					g.DrawString("得点者",68,py);
					g.DrawString("ﾁｰﾑ名",127,py);
					g.DrawString("得点",190,py);
				}
				ResetFontSize(g);
			}

			int dh=0;
			int rowH=23;
			int rowW=200;
			// List rows are clipped to the panel. The matching PopClip comes after both list
			// loops, so nothing that returns in between may skip it.
			g.ClipRect(x,y+5,201,228-87,true);
			if(page_==0 || page_==1) {
				// At most seven rows are drawn, idx 0..6, starting at scrollValue_. With
				// scrollValue_=3 and 10 teams, rows i=3..9 are shown.
				for(int i=scrollValue_; i<udat_.league_dispOlder_.Length; i++) {
					int idx=i-scrollValue_;
					if(idx>6) {
						break;
					}
					// leagueRow[8] is the index into tData_. Page 0 shows leagueRow[0] and a
					// dashed triple of [1]..[3]; page 1 shows [4]..[6] under the three column
					// headers drawn above.
					int[] leagueRow=udat_.GetLeagueData(udat_.league_dispOlder_[i][0]);
					data.TeamData rowTeam=apdat_.tData_[leagueRow[8]];
					px=x;
					py=69+idx*rowH;
					g.SetColor(Graphics.GetColorOfRGB(199,223,0x94));
					g.DrawRect(px,py,rowW,rowH);
					// Rows for the team whose id_ is 0 get a green fill here and blue text further
					// down.
					if(rowTeam.id_==0) {
						g.SetColor(Graphics.GetColorOfRGB(210,0xff,0x9e));
						g.FillRect(px+2,py+3,197,18);
					}
					if(MyFormBase.Jp()) {
						g.SetColor(Graphics.GetColorOfRGB(0x8b,0x8b,0x8b));
						dh=19;
						// In round 0 every row shows sprite frame 15 instead of a rank number.
						// Otherwise the first row uses number style 35 and the others use 78.
						if(setu==0) {
							apdat_.DrawSeb(g,px+dh-8,py+7,apdat_.resCom2_.seb[78],apdat_.resCom2_.img[105],15);
						} else if(i==0) {
							apdat_.DrawNumImage(g,33+2,i+1,px+dh,py+7,0,4);
						} else {
							apdat_.DrawNumImage(g,78,i+1,px+dh,py+7,0,4);
						}
						SetFontSize(g,8);
						if(En()) {
							g.DrawString("位",px+dh+2,py+6+2);
						} else {
							g.DrawString("位",px+dh+2,py+6);
						}
						ResetFontSize(g);
						dh+=20;
						if(rowTeam.id_==0) {
							g.SetColor(Graphics.GetColorOfRGB(67,72,0xff));
						} else {
							g.SetColor(SC_WINDOW_BLACK);
						}
						if(En()) {
							g.DrawString(LT(rowTeam.name2_),px+dh+3,py+6);
						} else {
							g.DrawString(LT(rowTeam.name2_),px+dh,py+6);
						}
						dh+=80;
					} else {
						g.SetColor(Graphics.GetColorOfRGB(0x8b,0x8b,0x8b));
						dh=19;
						SetFontSize(g,8);
						if(En()) {
							g.DrawString("位",px+21-16,py+6+2);
						} else {
							g.DrawString("位",px+21-16,py+6);
						}
						ResetFontSize(g);

						if(setu==0) {
							apdat_.DrawSeb(g,px+11+21,py+7,apdat_.resCom2_.seb[78],apdat_.resCom2_.img[105],15);
						} else if(i==0) {
							apdat_.DrawNumImage(g,33+2,i+1,px+19+21,py+7,0,4);
						} else {
							apdat_.DrawNumImage(g,78,i+1,px+19+21,py+7,0,4);
						}
						dh+=20;
						if(rowTeam.id_==0) {
							g.SetColor(Graphics.GetColorOfRGB(67,72,0xff));
						} else {
							g.SetColor(SC_WINDOW_BLACK);
						}
						if(En()) {
							g.DrawString(LT(rowTeam.name2_),px+39+8,py+6);
						} else {
							g.DrawString(LT(rowTeam.name2_),px+39,py+6);
						}
						dh+=80;
					}
					g.SetColor(SC_WINDOW_BLACK);
					if(page_==0) {
						apdat_.DrawNumImage(g,35,leagueRow[0],px+126+7,py+7,0,2);
						if(rowTeam.id_==0) {
							g.SetColor(Graphics.GetColorOfRGB(67,72,0xff));
						} else {
							g.SetColor(SC_WINDOW_BLACK);
						}
						g.DrawString(leagueRow[1]+"-"+leagueRow[2]+"-"+leagueRow[3],px+196,py+6,CmIv.RIGHT);
					} else {
						g.DrawString(""+leagueRow[4],px+135,py+6,CmIv.RIGHT);
						g.DrawString(""+leagueRow[5],px+165,py+6,CmIv.RIGHT);
						g.DrawString(""+leagueRow[6],px+195,py+6,CmIv.RIGHT);
					}
				}
			} else if(page_==2) {
				// listItems_ holds scorer names and scorerRecords_ holds records of {goals, team index}. Both are
				// read at the same index, so they must stay in step.
				for(int i=scrollValue_; i<listItems_.Size(); i++) {
					int idx=i-scrollValue_;
					if(idx>6) {
						break;
					}
					string text=(string)listItems_.ElementAt(i);
					// Both casts throw InvalidCastException if either list holds a different type;
					// rec[1] must be a valid index into tData_.
					int[] rec=(int[])scorerRecords_.ElementAt(i);
					data.TeamData team=apdat_.tData_[rec[1]];
					px=x;
					py=69+idx*rowH;
					g.SetColor(Graphics.GetColorOfRGB(199,223,0x94));
					g.DrawRect(px,py,rowW,rowH);
					if(team.id_==0) {
						g.SetColor(Graphics.GetColorOfRGB(210,0xff,0x9e));
						g.FillRect(px+2,py+3,197,18);
					}
					g.SetColor(SC_WINDOW_BLACK);
					dh=24;
					if(MyFormBase.Jp()) {
						if(i==0) {
							apdat_.DrawNumImage(g,33+2,i+1,39,py+7,0,4);
						} else {
							apdat_.DrawNumImage(g,78,i+1,39,py+7,0,4);
						}
						g.SetColor(Graphics.GetColorOfRGB(0x8b,0x8b,0x8b));
						SetFontSize(g,8);
						if(En()) {
							g.DrawString("位",px+13+8,py+6+2);
						} else {
							g.DrawString("位",px+13+8,py+6);
						}
						ResetFontSize(g);
					} else {
						g.SetColor(Graphics.GetColorOfRGB(0x8b,0x8b,0x8b));
						SetFontSize(g,8);
						if(En()) {
							g.DrawString("位",px+21-16,py+6+2);
						} else {
							g.DrawString("位",px+21-16,py+6);
						}
						ResetFontSize(g);
						if(i==0) {
							apdat_.DrawNumImage(g,33+2,i+1,11+52,py+7,0,4);
						} else {
							apdat_.DrawNumImage(g,78,i+1,11+52,py+7,0,4);
						}
					}

					if(team.id_==0) {
						g.SetColor(Graphics.GetColorOfRGB(0x5c,51,31));
					} else {
						g.SetColor(Graphics.GetColorOfRGB(146,146,146));
					}
					if(En()) {
						g.DrawString(text,px+51-3,py+6);
					} else {
						g.DrawString(text,px+51,py+6);
					}
					dh+=80;
					if(team.id_==0) {
						g.SetColor(Graphics.GetColorOfRGB(0x5c,51,31));
					} else {
						g.SetColor(Graphics.GetColorOfRGB(146,146,146));
					}
					SetFontSize(g,10);
					if(En()) {
						g.DrawString(team.name2_,px+108,py+6+1);
					} else {
						g.DrawString(team.name2_,px+108,py+6);
					}
					ResetFontSize(g);
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString(LT("<0>点",rec[0]),px+195,py+6,CmIv.RIGHT);
				}
			}
			// Ends the clip that was opened before the list loops.
			g.PopClip();

			py=215;
			// When value1_ is 0 the footer shows the next opponent. Otherwise it shows a
			// highlighted next button while select_ is 0.
			if(value1_==0) {
				int[] nextIdx=udat_.GetNextBattleLeagueIndex(udat_.league_setu_);
				// A null result from GetNextBattleLeagueIndex means no match remains, so the
				// footer shows the final-round label between two markers. Otherwise nextIdx[0]
				// indexes matchEnemy_.
				if(nextIdx!=null) {
					apdat_.DrawSeb(g,24,226,apdat_.resCom2_.seb[0],apdat_.resCom2_.img[2],0);
					g.SetColor(Graphics.GetColorOfRGB(68,58,0xea));
					g.DrawString("次の対戦チーム",34,py);
					g.SetColor(SC_WINDOW_BLACK);
					data.TeamData enemy=apdat_.tData_[ld.matchEnemy_[nextIdx[0]]];
					g.DrawString(enemy.name2_,176,py,CmIv.CENTER);
				} else {
					apdat_.DrawSeb(g,93,226,apdat_.resCom2_.seb[0],apdat_.resCom2_.img[2],0);
					apdat_.DrawSeb(g,147,226,apdat_.resCom2_.seb[0],apdat_.resCom2_.img[2],0);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("終節",120,py,CmIv.CENTER);
				}
			} else {
				if(select_==0) {
					g.SetColor(SC_WINDOW_SELECT);
					g.FillRect(120-20,py-2,40,16);
				}
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("次へ",120,py,CmIv.CENTER);
				apdat_.resCom2_.seb[60].Draw(g,96,py+7,apdat_.resCom2_.img);
			}

			if(page_==0 || page_==1) {
				// The scrollbar range is the row count minus one, taken from the standings on
				// pages 0 and 1 and from listItems_ on the scorer page.
				apdat_.DrawVerticalScroll2(g,x+207,y+3,3,146,scrollValue_,udat_.league_dispOlder_.Length-1,6);
			} else {
				apdat_.DrawVerticalScroll2(g,x+207,y+3,3,146,scrollValue_,listItems_.Size()-1,6);
			}
			surface.GameView.AddTouch(AppData.Ok,TouchOption.Create(AppData.Ok));
		} else if(type_==TYPE_LEAGUESELECT2) {
			// Page arrows and the page counter appear only when there is more than one league to
			// page through.
			if(listItems_.Size()>1) {
				apdat_.DrawWindow(g,228,DEF_WSIZE_H1,0,LT("リーグ戦 <0>/<1>",(page_+1)+"\t"+listItems_.Size()));
			} else {
				apdat_.DrawWindow(g,228,DEF_WSIZE_H1,0,"リーグ戦");
			}
			apdat_.DrawBox(g,15,55,240-15,253-52);
			if(listItems_.Size()>1) {
				surface.GameView.AddTouch(g,AppData.Left,44-frame_%20/5,37,apdat_.resCom2_.seb[24],0,16);
				surface.GameView.AddTouch(g,AppData.Left,193+frame_%20/5,37,apdat_.resCom2_.seb[24],1,18);
			}

			x=20;
			y=63;

			// page_ indexes listItems_, which must hold LeagueData here, or the cast throws.
			data.LeagueData ld=(data.LeagueData)listItems_.ElementAt(page_);
			// Scroll position 0 shows the league summary, and any other value shows the list of
			// participating teams.
			if(scrollValue_==0) {
				px=20;
				py=47;
				apdat_.DrawSeb(g,px,py,apdat_.resCom2_.seb[95],apdat_.resCom2_.img[97],ld.trophy_);
				px=40;
				py=51;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString(ld.name2_,px,py);

				px=164;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("前回",px,py);
				g.SetColor(SC_WINDOW_BLACK);
				// userPriOlder_ of -1 is shown as a blank placing rather than a number.
				if(ld.userPriOlder_==-1) {
					g.DrawString("--位",px+36+22,py,CmIv.RIGHT);
				} else {
					g.DrawString(LT("<0>位",ld.userPriOlder_),px+36+22,py,CmIv.RIGHT);
				}
			} else {
				py=51;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("参戦チーム一覧",120,py,CmIv.CENTER);
			}

			if(scrollValue_==0) {
				apdat_.DrawBox(g,20,138,221,180);

				px=57;
				if(En()) {
					px+=-10;
				}
				py=82;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("優勝賞金",px,py);
				if(MyFormBase.Jp()) {
					apdat_.DrawNumImageComma_en(g,35,ld.victoryPrize_,180,py+1,0,0,CmIv.RIGHT);
					apdat_.DrawSeb(g,181,py+1,apdat_.resCom2_.seb[35],apdat_.resCom2_.img[103],13);
				} else if(En()) {
					apdat_.DrawMoney(g,35,ld.victoryPrize_,194,py+1,0,0,CmIv.RIGHT);
				}

				x=24;
				y=108;
				String[] fieldLabels=new String[]{"難度","費用","対戦","日程"};
				// The four fields make a 2x2 grid, with i/2 picking the column and i%2 the row:
				// i=0 at (24,108), 1 at (24,127), 2 at (121,108), 3 at (121,127).
				for(int i=0; i<4; i++) {
					px=x+(i/2)*97;
					py=y+(i%2)*19;
					g.SetColor(Graphics.GetColorOfRGB(0xde,0xea,0xe1));
					g.DrawRect(px,py,96,19);

					g.SetColor(Graphics.GetColorOfRGB(0x97,0x97,0x97));
					SetFontSize(g,10);
					if(En()) {
						g.DrawString(fieldLabels[i],px+8-4,py+5+1);
					} else {
						g.DrawString(fieldLabels[i],px+8,py+5);
					}
					ResetFontSize(g);
					if(i==0) {
						if(En()) {
							apdat_.DrawSeb(g,px+72+3,py+17,apdat_.resCom2_.seb[65],apdat_.resCom2_.img[75],ld.rank_);
						} else {
							apdat_.DrawSeb(g,px+62,py+17,apdat_.resCom2_.seb[65],apdat_.resCom2_.img[75],ld.rank_);
						}
					} else if(i==1) {
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(YEN("万",ld.joinCost_),px+93,py+5,CmIv.RIGHT);
					} else if(i==2) {
						SetFontSize(g,6);
						g.SetColor(SC_WINDOW_BLACK);
						if(En()) {
							g.DrawString("全",px+38-5,py+4+6);
						} else {
							g.DrawString("全",px+38,py+4);
							g.DrawString("試合",px+66,py+4);
						}
						ResetFontSize(g);
						if(En()) {
							// The match count shown is matchEnemy_.Length-1, one fewer than the
							// number of entries.
							apdat_.DrawNumImage(g,33+2,ld.matchEnemy_.Length-1,px+64-5+28,py+5,0,4);
						} else {
							apdat_.DrawNumImage(g,33+2,ld.matchEnemy_.Length-1,px+64,py+5,0,4);
						}
					} else if(i==3) {
						SetFontSize(g,10);
						g.SetColor(SC_WINDOW_BLACK);
						if(En()) {
							g.DrawString("週後",px+68-12-6,py+5+6-4);
							apdat_.DrawNumImage(g,33+2,ld.schedule_,px+66+6,py+6,0,4);
						} else {
							g.DrawString("週後",px+68,py+5);
							apdat_.DrawNumImage(g,33+2,ld.schedule_,px+66,py+6,0,4);
						}
						ResetFontSize(g);
					}
				}

				if(En()) {
					textLay_.SetAnchor(CmIv.CENTER);
				}
				textLay_.Draw(g,24,155,0);

				Draw_chara(g,172,0,0,frame_,32,241-32);
				Draw_chara(g,171,0,1,frame_,209,241-32);

				y=254-59;
				// Only trophy_ equal to 4 shows the conquered label; every other value shows the
				// not-conquered one in gray.
				if(ld.trophy_==4) {
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("リーグ制覇済み",120,y,CmIv.CENTER);
				} else {
					g.SetColor(SC_WINDOW_GRAY);
					g.DrawString("リーグ未制覇",120,y,CmIv.CENTER);
				}
			} else {
				x=19;
				y=74;
				int enIdx=0;
				// Sixteen cells in two columns of eight rows, each 16 pixels tall; i%2 picks the
				// column and i/2 the row.
				for(int i=0; i<4*4; i++) {
					px=x+(i%2)*101;
					py=y+(i/2)*16;
					g.SetColor(Graphics.GetColorOfRGB(199,223,0x94));
					g.DrawRect(px,py,74,16);
					g.DrawRect(px+75,py,26,16);

					// Cells at or past matchEnemy_.Length keep only their empty borders.
					if(i>=ld.matchEnemy_.Length) {
						continue;
					}

					data.TeamData enemyTData=null;
					// enIdx moves through matchEnemy_ apart from i and skips one entry equal to 0
					// per cell. With {3,0,5}, cell 0 shows team 3, cell 1 skips the 0 and shows
					// team 5, and cell 2 finds enIdx at the end and stays empty.
					if(enIdx<ld.matchEnemy_.Length) {
						if(ld.matchEnemy_[enIdx]==0) {
							enIdx++;
						}
						if(enIdx<ld.matchEnemy_.Length) {
							enemyTData=apdat_.tData_[ld.matchEnemy_[enIdx]];
						}
						enIdx++;
					}

					if(enemyTData==null) {
						continue;
					}
					g.SetColor(SC_WINDOW_BLACK);
					String name=LT(enemyTData.name2_);
					g.DrawString(name,px+8,py+3);
					// The rank index is zero-based, so 1 is added before it is drawn.
					apdat_.DrawNumImage(g,35,udat_.GetRankIndex(enemyTData.warPotential_)+1,px+89,py+4,0,2);
				}

				g.DrawImage(apdat_.resCom2_.img[57],100,85-20);
				g.DrawImage(apdat_.resCom2_.img[57],201,85-20);
			}

			y=214;
			g.SetColor(SC_WINDOW_SELECT);
			g.FillRect(120-60/2,y,60,16);
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString("参加する",120,y+2,CmIv.CENTER);
			apdat_.resCom2_.seb[60].Draw(g,86,y+9,apdat_.resCom2_.img);

			apdat_.DrawVerticalScroll2(g,228,66,3,193-46,select_,1,1);

			surface.GameView.AddTouch(AppData.Ok,TouchOption.Create(AppData.Ok));
		} else if(type_==TYPE_LEAGUESELECT3) {
			apdat_.DrawWindow(g,228,176,0,"リーグ戦");
			apdat_.DrawBox(g,12,136,227,205);

			// This prompt reads leagueData_ rather than an entry of listItems_.
			data.LeagueData ld=leagueData_;
			g.DrawImage(apdat_.resCom2_.img[162],30,85-21);

			y=152-23;
			// The first three members of memberPDataist_ are drawn side by side, so the list needs
			// at least three entries.
			for(int i=0; i<3; i++) {
				data.PlayerData pd=(data.PlayerData)udat_.memberPDataist_.ElementAt(i);
				udat_.SetDispPlayerData(0,udat_.selectUniform_,pd.faceImg_,frame_%20/5,AppData.AnmSelect);
				udat_.DrawDispPlayer(g,100+i*20,y);
			}

			Draw_chara(g,172,0,0,frame_,44,140);
			Draw_chara(g,171,0,1,frame_,196,140);

			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString(LT("<0>に参戦しますか",ld.name2_),120,164,CmIv.CENTER);

			py=195;
			y=195;

			x=40;
			// select_ 0 or 1 chooses which of the two buttons is highlighted; any other value
			// leaves both undrawn.
			if(select_==0) {
				Draw_btmMsg(g,"参戦する",120-x,y,true,true);
				Draw_btmMsg(g,"考え直す",120+x,y,false,false);
			} else if(select_==1) {
				Draw_btmMsg(g,"参戦する",120-x,y,false,false);
				Draw_btmMsg(g,"考え直す",120+x,y,true,true);
			}

			x=58;
			for(int i=0; i<2; i++) {
				// The two touch areas start at x=46 and x=136 before the DLGSEL_TRECT adjustments.
				// The button index i is ORed into the last argument so the handler can tell the
				// buttons apart.
				int buttonX=75-x/2+90*i;
				surface.GameView.AddTouch(g,AppData.LeagueMemberSelect,buttonX+DLGSEL_TRECT[i][0],py-2+DLGSEL_TRECT[i][1],x+DLGSEL_TRECT[i][2],16+DLGSEL_TRECT[i][3],131072|i);
			}
		} else if(type_!=TYPE_MATCHNEXT) {
			_draw3(g);
		}
	}
}
}
