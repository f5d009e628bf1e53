/*
 * Draws one of several sub-form screens, chosen by type_. The screens are sponsor negotiation, the
 * special-training menu, the training list, the training result animation, the coach view and
 * coach swap, the year-end coach contract and the player trade list; any other type goes to
 * _draw5. Each branch draws with the images and sprite sheets in apdat_ and registers its tap
 * areas through GameView.AddTouch in the same pass, so the hit boxes always come from the same
 * coordinates as the graphics. Animations are driven by frame_ or training_cnt measured against
 * the SP_ANIME_TIME, TRA_ANIME_TIME2, TRA_AT and TRA_AT2 timing tables. The screens share select_,
 * page_, scrollValue_ and listItems_ with the input code through the touch ids they register, and
 * the trade list also counts down udArrowCnt while it draws.
 */
using System;
using System.IO;
using java;
using game;
using data;
using surface;
using main;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Each type_ branch is self-contained and draws a whole window; the branches share only
		/// the scratch coordinates declared below, which each branch sets before use.
		/// </summary>
		private void _draw4(kairo.unity.ui.Graphics g)
		{
			// posX/posY anchor a panel and drawX/drawY place items inside it; both pairs start at
			// zero and are reassigned many times within a branch.
			int init = 0;
			int posX;
			int posY;
			int drawX;
			int drawY = init;
			drawX = init;
			posY = init;
			posX = init;
			kairo.unity.ui.Font font = g.GetFont(((kairo.unity.ui.Font)null));
			if (type_ == TYPE_FAN_SPONSOR_EF2)
			{
				apdat_.DrawWindow(g, 228, 176, 0, "スポンサー交渉");
				apdat_.DrawBox(g, 12, 136, 227, 205);
				data.SponsorData sponsor = sponsorData_;
				posX = 30;
				posY = 64;
				g.DrawImage(apdat_.resEvent_.img[7], (float)posX, (float)posY);
				posX = 16;
				posY = 70;
				g.DrawImage(apdat_.resEvent_.img[8], (float)posX, (float)posY);
				Draw_chara(g, 172, 0, 0, frame_, posX + 26, posY + 63);
				Draw_chara(g, 171, 0, 0, frame_, posX + 44, posY + 63);
				// The feeling-point helpers all take the frames elapsed since SP_ANIME_TIME[0] and
				// the span SP_ANIME_TIME[1] - SP_ANIME_TIME[0], so the balloon comment, the meter
				// and the gain number stay in step with the progress bar below. Element 0 equal to
				// 1 turns the comment on, and elements 1 and 2 pick the row and entry in
				// EF_FEELPT_COMMENT_.
				int[] commentParam = game.UserData.GetFeelPtEfCommentParam(frame_ - SP_ANIME_TIME[0], SP_ANIME_TIME[1] - SP_ANIME_TIME[0]);
				if (commentParam[0] == 1)
				{
					string comment = game.UserData.EF_FEELPT_COMMENT_[commentParam[1]][commentParam[2]];
					apdat_.DrawFukidashiBalloon(g, comment, posX + 33, posY + 24, SC_WINDOW_BLUE);
				}
				posX = 155;
				posY = 70;
				g.DrawImage(apdat_.resEvent_.img[8], (float)posX, (float)posY);
				data.SponsorData.Draw_sponsorChara(g, sponsor.charaIndex_, posX + 35, posY + 63);
				int feelPt = game.UserData.GetFeelPtEf(frame_ - SP_ANIME_TIME[0], SP_ANIME_TIME[1] - SP_ANIME_TIME[0]);
				apdat_.DrawFukidashiKimochi(g, 189, 94, feelPt, 78);
				int[] addFeelPt = game.UserData.GetAddFeelPtEf(frame_ - SP_ANIME_TIME[0], SP_ANIME_TIME[1] - SP_ANIME_TIME[0]);
				// addFeelPt[0] picks the gain style: 1 draws it in colour 78 with image 105, 2 in
				// colour 35 with image 103 and a bounce; 0 or less draws nothing. The bounce
				// frame_ % 8 / 4 * -2 gives 0 for frames 0-3 and -2 for frames 4-7, so the number
				// hops up 2 px every 4 frames.
				if (addFeelPt[0] >= 1)
				{
					int offsetY = 0;
					int numColor = 78;
					int imgIndex = 105;
					if (addFeelPt[0] == 2)
					{
						offsetY = frame_ % 8 / 4 * -2;
						numColor = 35;
						imgIndex = 103;
					}
					// The sign sprite is placed numWidth px left of drawX; GetFig(addFeelPt[1]) *
					// 8 + 10 means that a result of 2 from GetFig puts it 26 px left, and each
					// extra unit adds 8 px.
					int numWidth = main.AppData.GetFig(addFeelPt[1]) * 8 + 8 + 2;
					drawY = 76;
					drawX = 208;
					apdat_.DrawNumImage(g, numColor, (long)addFeelPt[1], drawX, drawY + offsetY, 0, 4);
					apdat_.DrawSeb(g, drawX - numWidth, drawY + offsetY, apdat_.resCom2_.seb[numColor], apdat_.resCom2_.img[imgIndex], 14);
				}
				posY = 153;
				// Until SP_ANIME_TIME[1] the "negotiating" line shows. After that the result text
				// appears through a clip band whose height grows from 0 to 12 px as frame_ moves
				// from SP_ANIME_TIME[2] to SP_ANIME_TIME[3], so it wipes in downward.
				if (frame_ < SP_ANIME_TIME[1])
				{
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(MyFormBase.LT("<0>と交渉中", sponsor.name_), 120f, (float)posY, 2);
				}
				else
				{
					int clipHeight = game.GameUtil.RateConvert(frame_, SP_ANIME_TIME[2], SP_ANIME_TIME[3], 0, 12, true);
					g.ClipRect(0f, (float)posY, 240f, (float)clipHeight, true);
					string resultStr = game.UserData.GetFeelPtEfRetStr(game.UserData.NEGOTIATE_RESULT_DISPVALUE[3]);
					// NEGOTIATE_RESULT_DISPVALUE[3] both selects the result text and its colour:
					// below 100 draws black, 100 or more blue.
					if (game.UserData.NEGOTIATE_RESULT_DISPVALUE[3] < 100)
					{
						g.SetColor(SC_WINDOW_BLACK);
					}
					else
					{
						g.SetColor(SC_WINDOW_BLUE);
					}
					g.DrawString(resultStr, 120f, (float)posY, 2);
					g.PopClip();
				}
				drawX = 41;
				drawY = 169;
				// The green fill grows from 0 to 156 px across SP_ANIME_TIME[0]..[1], inside a
				// 158x10 black frame with a 157x9 outline, so a full bar leaves 1 px of border on
				// each side.
				int barWidth = game.GameUtil.RateConvert(frame_, SP_ANIME_TIME[0], SP_ANIME_TIME[1], 0, 156, true);
				g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(0, 0, 0));
				g.FillRect((float)drawX, (float)(drawY + 1), 158f, 10f);
				g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(115, 175, 188));
				g.DrawRect((float)drawX, (float)(drawY + 1), 157f, 9f);
				g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(0, 254, 0));
				g.FillRect((float)(drawX + 1), (float)(drawY + 2), (float)barWidth, 8f);
				drawY = 206;
				// The clip limits drawing to the 20 px strip above y=206, so threshold markers
				// that start 20 px higher slide down into view instead of overlapping the bar.
				g.ClipRect(0f, (float)(drawY - 20), 240f, 20f, true);
				for (int i = 0; i < game.UserData.NEGOTIATE_RESULT_TH.Length; i++)
				{
					drawX = 70 + 50 * i;
					int offset = 0;
					int threshold = game.UserData.NEGOTIATE_RESULT_TH[i];
					// Each threshold marker i (x = 70 + 50 * i) is timed to WAIT_TIME[i] percent
					// of the bar's run, 5 frames early. With SP_ANIME_TIME[0]=10, [1]=110 and
					// WAIT_TIME 50, waitFrame = 100 * 50 / 100 + 10 - 5 = 55; the offset then goes
					// -20 to 0 over frames 55..65.
					int waitFrame = (SP_ANIME_TIME[1] - SP_ANIME_TIME[0]) * game.UserData.WAIT_TIME[i] / 100 + SP_ANIME_TIME[0] - 5;
					offset = game.GameUtil.RateConvert(frame_ - waitFrame, 0, 10, -20, 0, true);
					// An offset still at -20 means the marker has not started moving, so nothing
					// is drawn for it.
					if (offset <= -20)
					{
						continue;
					}
					apdat_.DrawSeb(g, drawX, drawY + offset, apdat_.resCom2_.seb[97], apdat_.resCom2_.img[175], threshold);
				}
				g.PopClip();
				surface.GameView.AddTouch(2);
			}
			else if (type_ == TYPE_FAN_TRAINING_TOP)
			{
				apdat_.DrawWindow(g, 228, 191, 0, "特別な練習");
				apdat_.DrawBox(g, 12, 129, 227, 213);
				posX = 30;
				posY = 57;
				g.DrawImage(apdat_.resEvent_.img[11], (float)posX, (float)posY);
				drawY = 126;
				bool isMember = false;
				// One slot per TRA_PLAYER entry, 54 px apart from x=66; an entry of -1 is an empty
				// slot and only draws sprite frame 1 of the frame graphic.
				for (int i = 0; i < data.TrainingData.TRA_PLAYER.Length; i++)
				{
					drawX = 66 + 54 * i;
					if (data.TrainingData.TRA_PLAYER[i] == -1)
					{
						apdat_.DrawSeb(g, drawX, drawY, apdat_.resCom2_.seb[92], apdat_.resCom2_.img[167], 1);
					}
					else
					{
						data.PlayerData player = apdat_.pData_[data.TrainingData.TRA_PLAYER[i]];
						apdat_.DrawSeb(g, drawX, drawY, apdat_.resCom2_.seb[92], apdat_.resCom2_.img[167], 0);
						// frame_ % 20 / 5 cycles the figure through frames 0-3, changing every 5
						// frames.
						int animFrame = frame_ % 20 / 5;
						udat_.SetDispPlayerData(0, udat_.selectUniform_, player.faceImg_, animFrame, 1);
						udat_.DrawDispPlayer(g, drawX, drawY - 4);
						isMember = false;
						// A player whose position in memberPDataist_ is below 11 gets the badge
						// for their role_; any other position gets badge frame 4.
						if (udat_.memberPDataist_.IndexOf(player) < 11)
						{
							isMember = true;
						}
						if (isMember)
						{
							apdat_.DrawSeb(g, drawX - 10, drawY - 1, apdat_.resCom2_.seb[47], apdat_.resCom2_.img[51], player.role_);
						}
						else
						{
							apdat_.DrawSeb(g, drawX - 10, drawY - 1, apdat_.resCom2_.seb[47], apdat_.resCom2_.img[51], 4);
						}
					}
					if (select_ == i)
					{
						udat_.Draw_colorRect(g, drawX - 16, drawY - 32, frame_, 31, 31);
					}
					// Tap ids are 131072 | i, so the low bits carry the slot index; the portrait
					// area here and the name cell below share the id, so tapping either selects
					// slot i.
					surface.GameView.AddTouch(g, 3, drawX - 16 - 30, drawY - 32 - 15, 92, 62, 131072 | i);
				}
				g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(222, 234, 225));
				g.DrawLine(14f, 170f, 224f, 170f, 1f);
				g.DrawLine(14f, 195f, 224f, 195f, 1f);
				drawY = 148;
				// Second pass over the same slots draws the name row; it runs after the separator
				// lines so the selection fill sits above them.
				for (int i = 0; i < data.TrainingData.TRA_PLAYER.Length; i++)
				{
					drawX = 66 + 54 * i;
					if (select_ == i)
					{
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect((float)(drawX - 20), (float)drawY, 40f, 17f);
						apdat_.DrawSeb(g, drawX - 20 - 5, drawY + 8, apdat_.resCom2_.seb[24], apdat_.resCom2_.img[27], 0);
						apdat_.DrawSeb(g, drawX + 20 + 5, drawY + 8, apdat_.resCom2_.seb[24], apdat_.resCom2_.img[27], 1);
					}
					surface.GameView.AddTouch(g, 3, drawX - 20, drawY - 3, 40, 23, 131072 | i);
					g.SetColor(SC_WINDOW_BLACK);
					if (data.TrainingData.TRA_PLAYER[i] == -1)
					{
						g.DrawString("---", (float)drawX, (float)(drawY + 2), 2);
					}
					else
					{
						data.PlayerData player = apdat_.pData_[data.TrainingData.TRA_PLAYER[i]];
						// Every SetFontSize in this method is matched by ResetFontSize before the
						// next differently sized text, so later strings draw at the default size.
						SetFontSize(g, 10);
						if (En())
						{
							g.DrawString(player.name_, (float)drawX, (float)(drawY + 2 + 1), 2);
						}
						else
						{
							g.DrawString(player.name_, (float)drawX, (float)(drawY + 2), 2);
						}
						ResetFontSize(g);
					}
				}
				posY = 175;
				// select_ 0..TRA_PLAYER.Length-1 are player slots, 3 is the training row and 4 is
				// the run button; their tap ids 131075 and 131076 are 131072 | 3 and 131072 | 4,
				// matching these select_ values.
				if (select_ == 3)
				{
					g.SetColor(SC_WINDOW_SELECT);
					if (En())
					{
						g.FillRect(63f, (float)posY, 93f, 16f);
					}
					else
					{
						g.FillRect(63f, (float)posY, 85f, 16f);
					}
				}
				surface.GameView.AddTouch(g, 2, 40, posY, 160, 16, 131075, kairo.unity.surface.TouchOption.Create().Margin(32, 32, 0, 8));
				// The training shown and costed is always the one at TrainingData.TRA_SELECT_TRA,
				// not the list selection of the training-list screen.
				data.TrainingData training = apdat_.trainingData_[data.TrainingData.TRA_SELECT_TRA];
				g.SetColor(SC_WINDOW_BLUE);
				SetFontSize(g, 10);
				g.DrawString("ﾄﾚｰﾆﾝｸﾞ", 20f, 177f);
				ResetFontSize(g);
				g.SetColor(SC_WINDOW_BLACK);
				if (En())
				{
					g.DrawString(training.name_, 110f, 177f, 2);
				}
				else
				{
					g.DrawString(training.name_, 106f, 177f, 2);
				}
				drawX = 152;
				if (En())
				{
					drawX += 7;
				}
				drawY = 175;
				apdat_.DrawSeb(g, drawX, drawY, apdat_.resCom2_.seb[83], apdat_.resCom2_.img[94], training.costType_);
				// The cost is drawn in colour 35 when the research points cover it, otherwise in
				// colour 91.
				if (udat_.ChResearchPoin(training.costType_, training.cost_))
				{
					apdat_.DrawNumImage(g, 35, (long)training.cost_, drawX + 41, drawY + 3, 0, 4);
				}
				else
				{
					apdat_.DrawNumImage(g, 91, (long)training.cost_, drawX + 41, drawY + 3, 0, 4);
				}
				g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(151, 151, 152));
				SetFontSize(g, 10);
				if (En())
				{
					g.DrawString("消費", (float)(drawX + 43), 179f);
				}
				else
				{
					g.DrawString("消費", (float)(drawX + 43), 177f);
				}
				ResetFontSize(g);
				posY = 200;
				// The run button's highlight, tap area and cursor arrow all key on select_ == 4.
				if (select_ == 4)
				{
					g.SetColor(SC_WINDOW_SELECT);
					g.FillRect(90f, (float)posY, 60f, 16f);
				}
				surface.GameView.AddTouch(g, 2, 40, posY, 160, 16, 131076, kairo.unity.surface.TouchOption.Create().Margin(32, 32, 0, 12));
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("実行する", 120f, (float)(posY + 2), 2);
				if (select_ == 4)
				{
					apdat_.resCom2_.seb[60].Draw(g, 86f, (float)(posY + 9), apdat_.resCom2_.img, -1);
				}
			}
			else if (type_ == TYPE_FAN_TRAINING_T)
			{
				// The page count is (Size - 1) / 5 + 1, five entries a page: 11 entries give 10 /
				// 5 + 1 = 3, so the first page is titled "1/3".
				apdat_.DrawWindow(g, DEF_WSIZE_W6, 182, 0, string.Concat(new object[]{MyFormBase.LT("練習リスト"), " ", page_ + 1, "/", (listItems_.Size() - 1) / 5 + 1}));
				// The left arrow exists only past page 0 and the right one only before the last
				// page; both shift by frame_ % 20 / 5, a 0-3 px wobble outward.
				if (page_ > 0)
				{
					surface.GameView.AddTouch(g, 1, 44 - frame_ % 20 / 5, 47, apdat_.resCom2_.seb[24], 0, 16);
				}
				if (page_ < (listItems_.Size() - 1) / 5)
				{
					surface.GameView.AddTouch(g, 1, 193 + frame_ % 20 / 5, 47, apdat_.resCom2_.seb[24], 1, 18);
				}
				posY = 60;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("名前", 52f, (float)posY);
				g.DrawString("消費ﾎﾟｲﾝﾄ", 208f, (float)posY, 4);
				posY = 63;
				apdat_.DrawBox(g, 14, posY, 222, posY + 92);
				g.SetColor(SC_WINDOW_BLACK);
				drawX = 23;
				// Rows start at entry 5 * page_ and stop after five; select_ is the row within the
				// page, so the absolute entry is select_ + page_ * 5, while the tap id carries
				// only the row.
				for (int i = 5 * page_; i < listItems_.Size(); i++)
				{
					int row = i - 5 * page_;
					if (row >= 5)
					{
						break;
					}
					data.TrainingData training = (data.TrainingData)listItems_.ElementAt(i);
					// Rows are 17 px apart from posY + 15: row 0 at y=78, row 4 at y=146, all
					// inside the box from 63 to 155.
					drawY = posY + 15 + row * 17;
					Draw_trainingIcon(g, training.icon_, drawX, drawY);
					if (i == select_ + page_ * 5)
					{
						g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(247, 203, 125));
						g.FillRect((float)(drawX + 16 + 2), (float)drawY, 176f, 16f);
					}
					surface.GameView.AddTouch(g, 11, drawX + 16 - 16, drawY, 192, 16, 131072 | row, kairo.unity.surface.TouchOption.Create(16).Margin(30, 0, 0, 0));
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(training.name_, (float)(drawX + 18), (float)(drawY + 2));
					apdat_.DrawSeb(g, drawX + 138, drawY + 1, apdat_.resCom2_.seb[83], apdat_.resCom2_.img[94], training.costType_);
					// Cost colour 35 means the research points cover it and 91 means they do not,
					// the same rule as on the training menu.
					if (udat_.ChResearchPoin(training.costType_, training.cost_))
					{
						apdat_.DrawNumImage(g, 35, (long)training.cost_, drawX + 184, drawY + 4, 0, 4);
					}
					else
					{
						apdat_.DrawNumImage(g, 91, (long)training.cost_, drawX + 184, drawY + 4, 0, 4);
					}
					if (training.IsNew())
					{
						Draw_newMark(g, drawX - 5, drawY + 2, frame_);
					}
					if (i == select_ + page_ * 5)
					{
						apdat_.resCom2_.seb[60].Draw(g, (float)(drawX - 6), (float)(drawY + 9), apdat_.resCom2_.img, -1);
					}
				}
				posX = 33;
				posY = 159;
				apdat_.DrawBox(g, 14, posY, 222, posY + 45);
				// The detail box always describes the highlighted entry of the current page.
				data.TrainingData selected = (data.TrainingData)listItems_.ElementAt(select_ + page_ * 5);
				for (int i = 0; i < 5; i++)
				{
					// Five effect cells in a grid of two rows: i / 2 picks the column and i % 2
					// the row, so i = 0..4 land at columns 0,0,1,1,2 and rows 0,1,0,1,0, each
					// column 67 px apart from x=49.
					drawX = 49 + 67 * (i / 2);
					drawY = posY + 14 + 21 * (i % 2);
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(197, 255, 183));
					g.FillRect((float)drawX, (float)drawY, 34f, 18f);
					// The shown gain uses the integer mean of the two eff_ values: 4 and 7 give 11
					// / 2 = 5; a mean of 0 or less draws no up mark.
					int average = (selected.eff_[i][0] + selected.eff_[i][1]) / 2;
					if (average > 0)
					{
						int addNum = data.TrainingData.GetTrainingAddParamNum(average);
						Draw_up(g, drawX + 4, drawY + 5, addNum, 1);
					}
					apdat_.DrawSeb(g, drawX - 28, drawY + 3, apdat_.resCom2_.seb[75], apdat_.resCom2_.img[122], i);
				}
			}
			else
			{
				// This type has no drawing of its own, so the screen is left as it is.
				if (type_ == TYPE_FAN_TRAINING_EF2)
				{
					return;
				}
				if (type_ == TYPE_FAN_TRAINING_EF3)
				{
					apdat_.DrawWindow(g, 228, 176, 0, "特別な練習");
					apdat_.DrawBox(g, 12, 136, 227, 205);
					data.TrainingData training = apdat_.trainingData_[data.TrainingData.TRA_SELECT_TRA];
					// Per-parameter x shifts that centre each of the five label sprites in its 30
					// px cell; Japanese-based languages use 12 for all of them.
					int[] labelOffsets = new int[]{8, 11, 13, 9, 11};
					posX = 30;
					posY = 64;
					g.DrawImage(apdat_.resEvent_.img[11], (float)posX, (float)posY);
					int upValue = 0;
					for (int i = 0; i < data.TrainingData.TRA_PLAYER.Length; i++)
					{
						drawX = 66 + 54 * i;
						drawY = 133;
						if (data.TrainingData.TRA_PLAYER[i] == -1)
						{
							continue;
						}
						data.PlayerData player = apdat_.pData_[data.TrainingData.TRA_PLAYER[i]];
						int animFrame = 0;
						int motion = 0;
						int offsetY = 0;
						// While training_cnt is below TRA_ANIME_TIME2[2], SetWinCharaTraining
						// fills WIN_CHA for this count and the training's tMode_: index 0 is the
						// motion, 1 the y offset and 2 the frame; after that the figure stands
						// still.
						if (training_cnt < TRA_ANIME_TIME2[2])
						{
							SetWinCharaTraining(training_cnt, training.tMode_);
							motion = WIN_CHA[0];
							animFrame = WIN_CHA[2];
							offsetY = WIN_CHA[1];
						}
						else
						{
							motion = 0;
							animFrame = 0;
						}
						apdat_.DrawSeb(g, drawX, drawY - 4 + 1, apdat_.resCom2_.seb[0], apdat_.resCom2_.img[2], 4);
						udat_.SetDispPlayerData(motion, udat_.selectUniform_, player.faceImg_, animFrame, 1);
						udat_.DrawDispPlayer(g, drawX, drawY - 4 + offsetY);
						// During TRA_ANIME_TIME2[0]..[1] each parameter gets 25 counts: 60 counts
						// in gives paramIndex 2 and step 10. The range must stay within 125
						// counts, since paramIndex indexes the five-entry labelOffsets and
						// TRA_UPPARAM_DISP.
						if (training_cnt >= TRA_ANIME_TIME2[0] && training_cnt < TRA_ANIME_TIME2[1])
						{
							int elapsed = training_cnt - TRA_ANIME_TIME2[0];
							int paramIndex = elapsed / 25;
							int step = elapsed % 25;
							int boxX = drawX - 13;
							int boxY = 87;
							// The label box appears once step reaches TRA_AT2[0], so the label
							// pops in after the parameter's slot begins.
							if (step >= TRA_AT2[0])
							{
								g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(214, 236, 244));
								g.DrawRect((float)boxX, (float)boxY, 30f, 12f);
								g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(255, 255, 223));
								g.FillRect((float)(boxX + 1), (float)(boxY + 1), 29f, 11f);
								int labelOffset = labelOffsets[paramIndex];
								if (main.AppData.IsLanguageJpBase(false))
								{
									labelOffset = 12;
								}
								apdat_.DrawSeb(g, boxX + 15 - labelOffset, boxY - 1, apdat_.resCom2_.seb[75], apdat_.resCom2_.img[122], paramIndex);
							}
							upValue = data.TrainingData.TRA_UPPARAM_DISP[i][paramIndex];
							// The gain number scrolls from 12 px below the box up to it as step
							// goes from TRA_AT[0] to TRA_AT[1], and the 12 px clip hides it until
							// it enters that band.
							int scrollY = game.GameUtil.RateConvert(step, TRA_AT[0], TRA_AT[1], 12, 0, true);
							g.ClipRect((float)boxX, (float)(boxY + 15), 51f, 12f, true);
							// Gains below 10 draw in colour 78, 10 or more in colour 35.
							if (upValue < 10)
							{
								Draw_upParam(g, 78, boxX + 6, boxY + 15 + scrollY, upValue, 1);
							}
							else
							{
								Draw_upParam(g, 35, boxX + 6, boxY + 15 + scrollY, upValue, 1);
							}
							g.PopClip();
						}
					}
					drawX = 94;
					drawY = 132;
					// The small bar fills 0 to 50 px over the same TRA_ANIME_TIME2[0]..[1] span as
					// the pop-ups, and the finish image replaces nothing but sits over it from [1]
					// on.
					int barWidth = game.GameUtil.RateConvert(training_cnt, TRA_ANIME_TIME2[0], TRA_ANIME_TIME2[1], 0, 50, true);
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(0, 0, 0));
					g.FillRect((float)drawX, (float)(drawY + 1), 52f, 10f);
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(115, 175, 188));
					g.DrawRect((float)drawX, (float)(drawY + 1), 51f, 9f);
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(0, 254, 0));
					g.FillRect((float)(drawX + 1), (float)(drawY + 2), (float)barWidth, 8f);
					if (training_cnt >= TRA_ANIME_TIME2[1])
					{
						if (En())
						{
							g.DrawImage(apdat_.resCom2_.img[188], 101f, 131f);
						}
						else
						{
							g.DrawImage(apdat_.resCom2_.img[188], 107f, 131f);
						}
					}
					posX = 20;
					posY = 149;
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(214, 236, 244));
					g.DrawRect((float)posX, (float)posY, 30f, 56f);
					int upDisp = 0;
					// One row per parameter, 11 px apart. The last row is 1 px taller so its lower
					// line closes the 56 px box.
					for (int param = 0; param < data.PlayerData.PARAM_NAME.Length; param++)
					{
						drawY = posY + 11 * param;
						int rowHeight = 12;
						if (param == data.PlayerData.PARAM_NAME.Length - 1)
						{
							rowHeight = 13;
						}
						g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(214, 236, 244));
						g.DrawRect((float)posX, (float)drawY, 30f, (float)(rowHeight - 1));
						g.DrawLine((float)posX, (float)(drawY + rowHeight), (float)(posX + 186 - 1), (float)(drawY + rowHeight), 1f);
						g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(255, 255, 223));
						g.FillRect((float)(posX + 1), (float)(drawY + 1), 29f, (float)(rowHeight - 2));
						int labelOffset = labelOffsets[param];
						if (main.AppData.IsLanguageJpBase(false))
						{
							labelOffset = 12;
						}
						apdat_.DrawSeb(g, posX + 15 - labelOffset, drawY - 1, apdat_.resCom2_.seb[75], apdat_.resCom2_.img[122], param);
						for (int i = 0; i < data.TrainingData.TRA_PLAYER.Length; i++)
						{
							// Each player column starts 30 px right of the label cell and is 52 px
							// wide; empty slots keep their outline but draw no bar.
							drawX = posX + 30 + 52 * i;
							g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(214, 236, 244));
							g.DrawRect((float)drawX, (float)drawY, 51f, (float)(rowHeight - 1));
							if (data.TrainingData.TRA_PLAYER[i] == -1)
							{
								continue;
							}
							data.PlayerData player = apdat_.pData_[data.TrainingData.TRA_PLAYER[i]];
							upDisp = data.TrainingData.TRA_UPPARAM_DISP[i][param];
							int value = 0;
							// The shown value moves from the player's current paramPhysical_ to
							// TRA_UPPARAM over TRA_ANIME_TIME2[3]..[4]; 40 rising to 46 shows 40
							// before [3] and 46 after [4]. It draws in colour 89 while equal to
							// the current value and 104 once it differs.
							value = game.GameUtil.RateConvert(training_cnt, TRA_ANIME_TIME2[3], TRA_ANIME_TIME2[4], player.paramPhysical_[param], data.TrainingData.TRA_UPPARAM[i][param], true);
							int numColor = 89;
							if (player.paramPhysical_[param] != value)
							{
								numColor = 104;
							}
							g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(57, 57, 70));
							g.FillRect((float)(drawX + 1), (float)(drawY + 1), 50f, (float)(rowHeight - 2));
							// The bar is as wide as GetPhyParamBarW gives for this value within 50
							// px, and its colour depends on the parameter index 0-4.
							int paramBarWidth = data.PlayerData.GetPhyParamBarW(value, 50);
							if (param == 0)
							{
								g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(252, 54, 0));
							}
							else if (param == 1)
							{
								g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(84, 188, 255));
							}
							else if (param == 2)
							{
								g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(103, 255, 121));
							}
							else if (param == 3)
							{
								g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(248, 248, 248));
							}
							else if (param == 4)
							{
								g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(255, 251, 0));
							}
							g.FillRect((float)(drawX + 1), (float)(drawY + 1), (float)paramBarWidth, (float)(rowHeight - 2));
							apdat_.DrawNumImage(g, numColor, (long)value, drawX + 26, drawY + 2, 0, 2);
						}
					}
					surface.GameView.AddTouch(2, kairo.unity.surface.TouchOption.Create(2));
				}
				else if (type_ == TYPE_SUPERVISOR_DATA || type_ == TYPE_SUPERVISOR_CHANGE)
				{
					// Type 50 shows the current coach, with a policy selector.
					// TYPE_SUPERVISOR_CHANGE pages through candidates in listItems_, with select_ as the
					// candidate index.
					if (type_ == TYPE_SUPERVISOR_DATA)
					{
						apdat_.DrawWindow(g, 228, DEF_WSIZE_H1, 0, "監督");
					}
					else if (type_ == TYPE_SUPERVISOR_CHANGE)
					{
						// The page counter shows select_ + 1 over the candidate count, with the
						// two values joined by a tab for the two placeholders, the same way the
						// name pair is passed further down.
						apdat_.DrawWindow(g, 228, DEF_WSIZE_H1, 0, MyFormBase.LT("監督 <0>/<1>", string.Concat((object)(select_ + 1), (object)"\t", (object)listItems_.Size())));
						surface.GameView.AddTouch(g, 1, 44 - frame_ % 20 / 5, 37, apdat_.resCom2_.seb[24], 0, 16);
						surface.GameView.AddTouch(g, 1, 193 + frame_ % 20 / 5, 37, apdat_.resCom2_.seb[24], 1, 18);
					}
					apdat_.DrawBox(g, 18, 44, 223, 203);
					data.SupervisorData supervisor = null;
					// The branch guard leaves only these two types here, so supervisor is always
					// assigned before use.
					if (type_ == TYPE_SUPERVISOR_DATA)
					{
						supervisor = apdat_.svisorData_[udat_.selectSupervisorId_];
					}
					else if (type_ == TYPE_SUPERVISOR_CHANGE)
					{
						supervisor = (data.SupervisorData)listItems_.ElementAt(select_);
					}
					posX = 23;
					posY = 62;
					g.DrawImage(apdat_.resCom2_.img[125], (float)posX, (float)posY);
					int animFrame = frame_ % 16 / 4;
					udat_.SetDispPlayerData(0, supervisor.bodyImg_, supervisor.headImg_, animFrame, 1);
					udat_.DrawDispPlayer(g, posX + 17, posY + 27);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(MyFormBase.LT("<0> <1>", supervisor.name_ + "\t" + supervisor.name2_), (float)(posX + 38 - 2), (float)(posY + 3));
					g.DrawImage(apdat_.resCom2_.img[126], (float)(posX + 10 + 38), (float)(posY + 3 + 18));
					apdat_.DrawNumImage(g, 79, (long)supervisor.lv_, posX + 40 + 38, posY + 18, 0, 2);
					posX = 138;
					posY = 63;
					// The four research values fill a 2x2 grid: i = 0..3 land at offsets (0,0),
					// (38,0), (0,18) and (38,18).
					for (int i = 0; i < 4; i++)
					{
						drawX = posX + 38 * (i % 2);
						drawY = posY + 18 * (i / 2);
						apdat_.DrawSeb(g, drawX, drawY, apdat_.resCom2_.seb[83], apdat_.resCom2_.img[94], i);
						apdat_.DrawNumImage(g, 35, (long)supervisor.paramResearch_[i], drawX + 32, drawY + 3, 0, 4);
					}
					posX = 70;
					posY = 151;
					apdat_.DrawBox(g, posX - 45, posY - 63, posX - 45 + 94, posY - 63 + 84);
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("指導", (float)(posX - 29), (float)(posY - 46));
					apdat_.DrawSeb(g, posX + 24, posY - 35, apdat_.resCom2_.seb[65], apdat_.resCom2_.img[75], supervisor.rankPhysical_);
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(204, 224, 255));
					g.DrawLine((float)(posX - 41), (float)(posY - 33), (float)(posX + 46), (float)(posY - 33), 1f);
					drawX = 71;
					drawY = 151;
					// The graph draws from udat_.playerParam1 and playerParam2 with 100 as the
					// last argument; its axis labels sit at the GRAPH_POS offsets, one per entry.
					udat_.DrawGraph_menuElement(g, drawX, drawY, udat_.playerParam1, udat_.playerParam2, 100);
					for (int i = 0; i < game.UserData.GRAPH_POS.Length; i++)
					{
						apdat_.DrawSeb(g, drawX + game.UserData.GRAPH_POS[i][0], drawY + game.UserData.GRAPH_POS[i][1], apdat_.resCom2_.seb[75], apdat_.resCom2_.img[122], i);
					}
					posX = 141;
					posY = 122;
					apdat_.DrawBox(g, posX - 18, posY - 34, posX - 18 + 94, posY - 34 + 84);
					data.FormationData formation = apdat_.formationData_[supervisor.formation_];
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("ﾌｫｰﾒｰｼｮﾝ", (float)(posX + 2), (float)(posY - 18));
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(formation.name_, (float)(posX + 29), (float)(posY + 4), 2);
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(204, 224, 255));
					g.DrawLine((float)(posX - 16), (float)(posY - 4), (float)(posX + 73), (float)(posY - 4), 1f);
					int fieldW = 75;
					int fieldH = 34;
					drawX = posX - 8;
					drawY = posY + 20;
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(179, 255, 77));
					g.FillRect((float)drawX, (float)drawY, (float)fieldW, (float)fieldH);
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(142, 215, 45));
					g.DrawRect((float)drawX, (float)drawY, (float)(fieldW - 1), (float)(fieldH - 1));
					int dotX;
					int dotY;
					dotX = dotY = 0;
					// Each formation entry is a (row, column) pair on a 0-8 scale. Here drawX=133
					// and drawY=142, so column 0 lands at x=198 and column 8 at x=143, meaning
					// higher columns sit further left; row 0 lands at y=144 and row 8 at y=173.
					for (int i = 0; i < formation.formation_.Length; i++)
					{
						dotX = game.GameUtil.RateConvert(formation.formation_[i][1], 0, 8, drawX + fieldW - 10, drawX + 10, true);
						dotY = game.GameUtil.RateConvert(formation.formation_[i][0], 0, 8, drawY + 1 + 1, drawY + fieldH - 1 - 2, true);
						// The first entry is pinned to the left edge at drawX + 3 and drawn green,
						// whatever its column value, while the others are blue.
						if (i == 0)
						{
							dotX = drawX + 3;
							g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(18, 211, 86));
						}
						else
						{
							g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(6, 166, 254));
						}
						g.FillRect((float)(dotX - 1), (float)(dotY - 1), 3f, 3f);
					}
					// A formation whose state_ is 1 gets an extra marker image over the field.
					if (formation.state_ == 1)
					{
						g.DrawImage(apdat_.resCom2_.img[179], 150f, 171f);
					}
					posX = 24;
					posY = 187;
					apdat_.DrawBox(g, posX, posY - 11, posX + 193, posY - 11 + 22);
					if (type_ == TYPE_SUPERVISOR_DATA)
					{
						g.SetColor(SC_WINDOW_BLUE);
						SetFontSize(g, 10);
						if (!En())
						{
							g.DrawString("方針", 36f, 193f);
						}
						else
						{
							g.DrawString("方針", 36f, 192f);
						}
						ResetFontSize(g);
						drawX = 140;
						if (En())
						{
							drawX += 6;
						}
						drawY = 190;
						// The policy selector is 124 px wide (108 in English) and centred on x=140
						// (146 in English); its arrows sit policyW / 2 + 5 px either side of the
						// centre. In this mode select_ indexes TRAINING_POLICY_STR rather than a
						// candidate.
						int policyW = 124;
						if (En())
						{
							policyW += -16;
						}
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect((float)(drawX - policyW / 2 + 3), (float)drawY, (float)(policyW - 2), 16f);
						surface.GameView.AddTouch(g, 18, drawX - policyW / 2 - 5, drawY + 8, apdat_.resCom2_.seb[24], 0, 16, kairo.unity.surface.TouchOption.Create().Margin(60, 5, 20, 20));
						surface.GameView.AddTouch(g, 18, drawX + policyW / 2 + 5, drawY + 8, apdat_.resCom2_.seb[24], 1, 18, kairo.unity.surface.TouchOption.Create().Margin(5, 50, 20, 20));
						surface.GameView.AddTouch(g, 2, drawX - policyW / 2 + 20, drawY - 10, policyW - 40, 36, 131072 | select_);
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(data.SupervisorData.TRAINING_POLICY_STR[select_], (float)drawX, (float)(drawY + 2), 2);
					}
					else if (type_ == TYPE_SUPERVISOR_CHANGE)
					{
						// The 20x19 clip shows only the part of the coach figure inside that box
						// as a small icon beside the description.
						g.ClipRect(25f, 188f, 20f, 19f, true);
						udat_.SetDispPlayerData(0, supervisor.bodyImg_, supervisor.headImg_, 0, 1);
						udat_.DrawDispPlayer(g, 36, 211);
						g.PopClip();
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString2(supervisor.explain_, (float)(posX + 25), (float)(posY + 6));
					}
					posY = 215;
					if (type_ == TYPE_SUPERVISOR_DATA)
					{
						SetFontSize(g, 10);
						g.SetColor(SC_WINDOW_BLUE);
						g.DrawString("月給", 28f, 218f);
						if (En())
						{
							g.DrawString("就任", 116f, 218f);
						}
						else
						{
							g.DrawString("就任", 133f, 218f);
						}
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(MyFormBase.YEN("万", (long)supervisor.GetSallay()), 105f, 218f, 4);
						if (En())
						{
							g.DrawString(MyFormBase.LT("<0>ヵ月", main.AppData.CommaSeparate(supervisor.workMonth_)), 214f, 218f, 4);
						}
						else
						{
							g.DrawString(MyFormBase.LT("<0>ヵ月", main.AppData.CommaSeparate(supervisor.workMonth_)), 212f, 218f, 4);
						}
						ResetFontSize(g);
					}
					else if (type_ == TYPE_SUPERVISOR_CHANGE)
					{
						SetFontSize(g, 10);
						g.SetColor(SC_WINDOW_BLUE);
						g.DrawString("月給", 28f, 218f);
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(MyFormBase.YEN("万", (long)supervisor.GetSallay()), 105f, 218f, 4);
						g.SetColor(SC_WINDOW_BLUE);
						g.DrawString("タッチで決定", 139f, 218f);
						ResetFontSize(g);
					}
					// Only the swap screen adds the id-2 touch, which goes with the "touch to
					// decide" hint drawn above.
					if (type_ == TYPE_SUPERVISOR_CHANGE)
					{
						surface.GameView.AddTouch(2, kairo.unity.surface.TouchOption.Create(2));
					}
				}
				else if (type_ == TYPE_SUPERVISOR_YEAREND)
				{
					apdat_.DrawWindow(g, 228, 176, 0, "監督");
					apdat_.DrawBox(g, 12, 53, 227, 134);
					apdat_.DrawBox(g, 12, 136, 227, 205);
					data.SupervisorData supervisor = apdat_.svisorData_[udat_.selectSupervisorId_];
					posX = 25;
					posY = 77;
					g.DrawImage(apdat_.resCom2_.img[125], (float)posX, (float)posY);
					int animFrame = frame_ % 16 / 4;
					udat_.SetDispPlayerData(0, supervisor.bodyImg_, supervisor.headImg_, animFrame, 1);
					udat_.DrawDispPlayer(g, posX + 17, posY + 27);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(MyFormBase.LT("<0> <1>", supervisor.name_ + "\t" + supervisor.name2_), (float)(posX + 38 - 2), (float)(posY + 3));
					g.DrawImage(apdat_.resCom2_.img[126], (float)(posX + 10 + 38), (float)(posY + 3 + 18));
					apdat_.DrawNumImage(g, 79, (long)supervisor.lv_, posX + 40 + 38, posY + 18, 0, 2);
					posX = 140;
					posY = 68;
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(221, 251, 219));
					g.FillRect((float)posX, (float)posY, 80f, 52f);
					g.DrawImage(apdat_.resCom2_.img[176], (float)(posX + 12), (float)(posY + 3));
					posX = 143;
					posY = 83;
					for (int i = 0; i < 4; i++)
					{
						drawX = posX + 38 * (i % 2);
						drawY = posY + 18 * (i / 2);
						apdat_.DrawSeb(g, drawX, drawY, apdat_.resCom2_.seb[83], apdat_.resCom2_.img[94], i);
						apdat_.DrawNumImage(g, 35, (long)supervisor.paramResearch_[i], drawX + 32, drawY + 3, 0, 4);
					}
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(199, 223, 148));
					g.DrawLine(14f, 123f, 224f, 123f, 1f);
					posX = 28;
					posY = 128;
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("指導", (float)posX, (float)posY);
					apdat_.DrawSeb(g, posX + 53, posY + 12, apdat_.resCom2_.seb[65], apdat_.resCom2_.img[75], supervisor.rankPhysical_);
					posX = 115;
					posY = 127;
					data.FormationData formation = apdat_.formationData_[supervisor.formation_];
					g.SetColor(SC_WINDOW_BLUE);
					SetFontSize(g, 10);
					if (!En())
					{
						g.DrawString("ﾌｫｰﾒｰｼｮﾝ", (float)posX, (float)posY);
					}
					else
					{
						g.DrawString("ﾌｫｰﾒｰｼｮﾝ", (float)posX, (float)(posY + 1));
					}
					ResetFontSize(g);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(formation.name_, (float)(posX + 80), (float)posY, 2);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(MyFormBase.LT("<0>さんと契約延長しますか", supervisor.name_), 120f, 157f, 2);
					g.DrawString2(MyFormBase.LT("<co=4B8FFF>月給</co> <0>", MyFormBase.YEN("万", (long)supervisor.GetSallay())), 120f, 177f, 2);
					drawY = 195;
					posY = 193;
					int offset = 40;
					// select_ 0 highlights "swap" and 1 highlights "extend"; any other value draws
					// neither button.
					if (select_ == 0)
					{
						Draw_btmMsg(g, "入替え", 120 - offset, posY, true, true);
						Draw_btmMsg(g, "延長する", 120 + offset, posY, false, false);
					}
					else if (select_ == 1)
					{
						Draw_btmMsg(g, "入替え", 120 - offset, posY, false, false);
						Draw_btmMsg(g, "延長する", 120 + offset, posY, true, true);
					}
					// The tap areas are far larger than the buttons: the first spans x = 75 - 29 -
					// 50 = -4 to 164 and y = 113 to 289, and the second starts 90 px further right
					// at x=86. Their ids 131072 and 131073 match select_ 0 and 1.
					offset = 58;
					int marginW = 100;
					int marginH = 160;
					surface.GameView.AddTouch(g, 3, 75 - offset / 2 - marginW / 2, drawY - 2 - marginH / 2, 68 + marginW, 16 + marginH, 131072);
					surface.GameView.AddTouch(g, 3, 75 - offset / 2 + 90 - marginW / 2, drawY - 2 - marginH / 2, 68 + marginW, 16 + marginH, 131073);
				}
				else if (type_ == TYPE_TRADELIST)
				{
					apdat_.DrawWindow(g, 228, DEF_WSIZE_H1, 0, "選手の獲得");
					if (MyFormBase.Jp())
					{
						posY = 50;
					}
					else
					{
						posY = 51;
					}
					SetFontSize(g, 10);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("名前", 44f, (float)posY);
					if (En())
					{
						g.DrawString("交渉費用", 142f, (float)posY);
					}
					else
					{
						g.DrawString("交渉費用", 162f, (float)posY);
					}
					ResetFontSize(g);
					posY = 69;
					apdat_.DrawBox(g, 16, posY - 16, 223, posY - 16 + 95);
					g.SetColor(SC_WINDOW_BLACK);
					// The list shows five rows from scrollValue_, and here select_ and the tap id
					// 131072 | i hold the absolute list index, unlike the paged training list.
					for (int i = scrollValue_; i < listItems_.Size(); i++)
					{
						int row = i - scrollValue_;
						if (row >= 5)
						{
							break;
						}
						data.TradeData trade = (data.TradeData)listItems_.ElementAt(i);
						data.PlayerData player = apdat_.pData_[trade.playerDataId_];
						drawX = 26;
						drawY = posY + row * 17;
						g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(196, 236, 169));
						g.FillRect((float)drawX, (float)drawY, 16f, 16f);
						g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(204, 204, 204));
						g.DrawRect((float)drawX, (float)drawY, 15f, 15f);
						if (i == select_)
						{
							g.SetColor(SC_WINDOW_SELECT);
							g.FillRect((float)(drawX + 16), (float)drawY, 175f, 16f);
						}
						surface.GameView.AddTouch(g, 11, drawX + 16 - 16, drawY, 191, 16, 131072 | i, kairo.unity.surface.TouchOption.Create(16).Margin(30, 0, 0, 0));
						// The 13 px clip shows only part of the player figure inside the 16 px
						// icon cell.
						g.ClipRect((float)drawX, (float)drawY, 13f, 16f, true);
						udat_.SetDispPlayerData(0, udat_.selectUniform_, player.faceImg_, 0, 1);
						udat_.DrawDispPlayer(g, drawX + 8, drawY + 16 + 5);
						g.PopClip();
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(MyFormBase.LT("<0> <1>", player.name_ + "\t" + player.name2_), (float)(drawX + 18), (float)(drawY + 2));
						// The trade cost turns red when ChPayMoney says the club cannot pay it.
						if (apdat_.ChPayMoney(trade.cost_))
						{
							g.SetColor(SC_WINDOW_BLACK);
						}
						else
						{
							g.SetColor(SC_WINDOW_RED);
						}
						g.DrawString(MyFormBase.YEN("万", (long)trade.cost_), 214f, (float)(drawY + 2), 4);
						drawX = 142;
						if (En())
						{
							drawX += -10;
						}
						// The position badge sits 1 px lower than the row; drawY is restored below
						// so the new mark and cursor use the row's own y.
						drawY++;
						int position = data.PlayerData.GetMostEvaPosition(player.paramPhysical_);
						apdat_.DrawSeb(g, drawX, drawY + 1, apdat_.resCom2_.seb[47], apdat_.resCom2_.img[51], position);
						drawX = 26;
						drawY = posY + row * 17;
						if (trade.IsNew())
						{
							Draw_newMark(g, drawX - 20, drawY + 2, frame_);
						}
						if (i == select_)
						{
							apdat_.resCom2_.seb[60].Draw(g, (float)(drawX - 8), (float)(drawY + 9), apdat_.resCom2_.img, -1);
						}
					}
					// The scroll bar gets the top row scrollValue_, Size - 1 as its maximum and 5
					// visible rows.
					apdat_.DrawVerticalScroll2(g, 225, 64, 3, 96, scrollValue_, listItems_.Size() - 1, 5);
					posX = 29;
					posY = 168;
					apdat_.DrawBox(g, 16, posY - 16, 223, posY - 16 + 66);
					data.TradeData selectedTrade = (data.TradeData)listItems_.ElementAt(select_);
					data.PlayerData selectedPlayer = apdat_.pData_[selectedTrade.playerDataId_];
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(223, 248, 200));
					g.FillRect(20f, 170f, 111f, 16f);
					g.DrawImage(apdat_.resCom2_.img[126], (float)(posX - 2), (float)(posY + 6));
					apdat_.DrawNumImage(g, 79, (long)selectedPlayer.lv_, posX + 25, posY + 4, 0, 2);
					drawX = 80;
					if (En())
					{
						drawX = 72;
					}
					g.SetColor(SC_WINDOW_BLUE);
					SetFontSize(g, 10);
					if (En())
					{
						g.DrawString("人気", (float)drawX, (float)(posY + 5 + 1));
					}
					else
					{
						g.DrawString("人気", (float)drawX, (float)(posY + 5));
					}
					ResetFontSize(g);
					g.SetColor(SC_WINDOW_BLACK);
					if (En())
					{
						g.DrawString(string.Concat((object)selectedPlayer.popularP_, (object)(string.Empty)), (float)(drawX + 57), (float)(posY + 5), 4);
					}
					else
					{
						g.DrawString(string.Concat((object)selectedPlayer.popularP_, (object)(string.Empty)), (float)(drawX + 45), (float)(posY + 5), 4);
					}
					drawX = 39;
					if (En())
					{
						drawX = 33;
					}
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("気持", (float)drawX, (float)(posY + 22));
					drawX = 89;
					if (En())
					{
						drawX = 106;
					}
					int feelPt = selectedTrade.feelPt_;
					// A feeling value of exactly 100 is drawn in colour 35; any other value uses
					// 78.
					if (feelPt == 100)
					{
						apdat_.DrawNumImage(g, 35, (long)feelPt, drawX, posY + 23, 0, 4);
					}
					else
					{
						apdat_.DrawNumImage(g, 78, (long)feelPt, drawX, posY + 23, 0, 4);
					}
					apdat_.DrawSeb(g, drawX + 2, posY + 23, apdat_.resCom2_.seb[90], apdat_.resCom2_.img[131], 1);
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(223, 248, 200));
					g.FillRect(20f, 206f, 111f, 16f);
					drawX = posX + 9;
					if (En())
					{
						drawX += -6;
					}
					Draw_categoryIcon(g, selectedPlayer.category_, drawX, posY + 39);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(data.PlayerData.CATEGORY_STR[selectedPlayer.category_], (float)(drawX + 20), (float)(posY + 39 + 2));
					posX = 134;
					posY = 168;
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(214, 236, 244));
					g.DrawRect((float)posX, (float)posY, 83f, 56f);
					int[] labelOffsets = new int[]{8, 11, 13, 9, 11};
					// Same label and bar layout as the training result table, but with one bar per
					// parameter for the selected player and no numbers.
					for (int param = 0; param < data.PlayerData.PARAM_NAME.Length; param++)
					{
						drawY = posY + 11 * param;
						int rowHeight = 12;
						if (param == data.PlayerData.PARAM_NAME.Length - 1)
						{
							rowHeight = 13;
						}
						g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(214, 236, 244));
						g.DrawRect((float)posX, (float)drawY, 30f, (float)(rowHeight - 1));
						g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(255, 255, 223));
						g.FillRect((float)(posX + 1), (float)(drawY + 1), 29f, (float)(rowHeight - 2));
						int labelOffset = labelOffsets[param];
						if (main.AppData.IsLanguageJpBase(false))
						{
							labelOffset = 12;
						}
						apdat_.DrawSeb(g, posX + 15 - labelOffset, drawY - 1, apdat_.resCom2_.seb[75], apdat_.resCom2_.img[122], param);
						g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(108, 94, 86));
						g.DrawRect((float)(posX + 31), (float)(drawY + 1), 51f, 10f);
						g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(57, 57, 70));
						g.FillRect((float)(posX + 31 + 1), (float)(drawY + 1 + 1), 50f, 9f);
						int barWidth = data.PlayerData.GetPhyParamBarW(selectedPlayer.paramPhysical_[param], 50);
						if (param == 0)
						{
							g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(252, 54, 0));
						}
						else if (param == 1)
						{
							g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(84, 188, 255));
						}
						else if (param == 2)
						{
							g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(103, 255, 121));
						}
						else if (param == 3)
						{
							g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(248, 248, 248));
						}
						else if (param == 4)
						{
							g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(255, 251, 0));
						}
						g.FillRect((float)(posX + 32), (float)(drawY + 2), (float)barWidth, 9f);
					}
					// udArrowCnt counts down by one each time this screen draws, so drawing the
					// screen also changes state.
					if (udArrowCnt > 0)
					{
						udArrowCnt--;
					}
					posX = 120;
					posY = 70;
					// While the count is zero, wide 70x30 bands above and below the list share tap
					// id 1376456; while it is above zero, arrow sprites with ids 17 and 19 take
					// their place.
					if (udArrowCnt == 0)
					{
						surface.GameView.AddTouch(g, 2, posX - 25 - 5, posY - 50, 70, 30, 1376456, kairo.unity.surface.TouchOption.Create(2));
						surface.GameView.AddTouch(g, 2, posX - 25 - 5, posY + 100, 70, 30, 1376456, kairo.unity.surface.TouchOption.Create(2));
					}
					else
					{
						kairo.unity.surface.TouchOption upOption = kairo.unity.surface.TouchOption.Create(2);
						kairo.unity.surface.TouchOption downOption = kairo.unity.surface.TouchOption.Create(2);
						surface.GameView.AddTouch(g, 24, posX, posY - 13, apdat_.resCom2_.seb[24], 0, 17, upOption.Margin(40, 40, 45, 0));
						surface.GameView.AddTouch(g, 24, posX, posY + 64 + 13, apdat_.resCom2_.seb[24], 1, 19, downOption.Margin(40, 40, -15, 60));
					}
				}
				else
				{
					// Every type not handled above is drawn by _draw5.
					_draw5(g);
				}
			}
		}
	}
}
