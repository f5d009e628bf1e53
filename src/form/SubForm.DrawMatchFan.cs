/*
 * Renders one frame of the SubForm dialogs: the match-end panel, the match-victory scene, the fan
 * activity list, confirm and result screens, and the sponsor list and confirm screens. It picks
 * the branch by type_ and passes any other type to _draw4. Each branch reads shared state as it
 * draws: frame_ for animation timing, select_ and scrollValue_ for list cursors, listItems_ for
 * row data and udArrowCnt for the scroll arrows. Touch areas are registered through
 * GameView.AddTouch in the same pass. Timings come from the ANIME_MATCH_RESULT,
 * VICTORY_ANIME_TIME, FA2_ANIME_TIME and FW_ANIME tables, and WIN_CHA is read only after a
 * SetWinCharaJamp call in the same branch.
 */
using data;
using game;
using kairo.unity.surface;
using kairo.unity.ui;
using main;
using surface;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// baseX, baseY, drawX and drawY are shared scratch coordinates reused by every branch, so
		/// a value left over from one step can feed a later call, as the touch rectangles on both
		/// confirm screens do.
		/// </summary>
		private void _draw3(Graphics g)
		{
			int baseX = 0;
			int baseY = 0;
			int drawX = 0;
			int drawY = 0;
			if (this.type_ == TYPE_MATCHEND)
			{
				Draw_backBlackAlpha(g);
				// The league is looked up by selectLeagueId_ before anything else, yet it is only
				// read in the league-rank block further down, so that id has to be valid even when
				// GetMatchInfoJoin is not 0.
				LeagueData leagueData = this.apdat_.leagueData_[this.udat_.selectLeagueId_];
				g.SetColor(Graphics.GetColorOfRGB(162, 204, 153, 128));
				g.FillRect(5f, 34f, 231f, 199f);
				g.SetColor(Graphics.GetColorOfRGB(106, 129, 78, 128));
				g.DrawRect(7f, 36f, 226f, 194f);
				g.SetColor(Graphics.GetColorOfRGB(108, 158, 107, 128));
				g.FillRect(8f, 37f, 225f, 193f);
				g.SetColor(Graphics.GetColorOfRGB(178, 236, 179, 128));
				g.FillRect(10f, 94f, 220f, 80f);
				// Three windows sit on the left at x 40, 57 and 74 and three on the right at 176,
				// 193 and 210. The fourth argument runs 0, 1, 0 on the left and 1, 0, 1 on the
				// right, mirroring the two sides.
				for (int i = 0; i < 3; i++)
				{
					this.udat_.gm_.Draw_timeMessageWindow(g, 40 + 17 * i, 222, i % 2, 120);
				}
				for (int j = 0; j < 3; j++)
				{
					this.udat_.gm_.Draw_timeMessageWindow(g, 176 + 17 * j, 222, 1 - j % 2, 120);
				}
				TeamData teamData = this.apdat_.tData_[this.udat_.gm_.teamId_[0]];
				TeamData teamData2 = this.apdat_.tData_[this.udat_.gm_.teamId_[1]];
				// The result code is 0 when the first team scores more, 1 when it scores less and
				// 2 on a tie. For example, 2-1 gives 0, 0-3 gives 1 and 1-1 gives 2. Both the
				// player loop and the closing message branch on this value.
				int result = 0;
				if (this.udat_.gm_.score_[0] > this.udat_.gm_.score_[1])
				{
					result = 0;
				}
				else if (this.udat_.gm_.score_[0] < this.udat_.gm_.score_[1])
				{
					result = 1;
				}
				else
				{
					result = 2;
				}
				// drawY steps 17 px per text row: the heading is at 43, the team names at 60 and
				// the scores at 77.
				drawY = 43;
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				g.DrawString("結果", 120f, (float)drawY, 2);
				drawY += 17;
				g.DrawString(teamData.name_, 60f, (float)drawY, 2);
				g.DrawString(teamData2.name_, 180f, (float)drawY, 2);
				drawY += 17;
				this.apdat_.DrawNumImage(g, 30, (long)this.udat_.gm_.score_[0], 60, drawY, 0, 2);
				this.apdat_.DrawNumImage(g, 30, (long)this.udat_.gm_.score_[1], 180, drawY, 0, 2);
				this.apdat_.DrawSeb(g, 116, drawY, this.apdat_.resCom2_.seb[35], this.apdat_.resCom2_.img[103], 15);
				// baseY 98 is the top of the price row. The clip in the non-win branch uses the
				// same 98 as its top edge.
				baseY = 98;
				int matchPrice = this.apdat_.frmSoccer_.GetMatchPrice();
				if (result == 0)
				{
					// This runs on every frame of a win, including frames before
					// ANIME_MATCH_RESULT[0], when its argument is negative.
					this.SetWinCharaJamp(this.frame_ - SubForm.ANIME_MATCH_RESULT[0]);
				}
				this.apdat_.DrawSeb(g, 68, baseY - 1, this.apdat_.resCom2_.seb[36], this.apdat_.resCom2_.img[38], 7);
				if (MyFormBase.Jp())
				{
					this.apdat_.DrawSeb(g, 144, baseY - 1, this.apdat_.resCom2_.seb[36], this.apdat_.resCom2_.img[38], 8);
				}
				if (result == 0)
				{
					if (this.frame_ >= SubForm.ANIME_MATCH_RESULT[0])
					{
						// Jump progress is the number of frames since ANIME_MATCH_RESULT[0],
						// capped at 17; for example, 30 frames past the threshold still passes 17.
						// The price is then drawn at baseY plus WIN_CHA[1], which is read after
						// this call.
						int jumpFrame = AppData.ClampMax(this.frame_ - SubForm.ANIME_MATCH_RESULT[0], 17);
						this.SetWinCharaJamp(jumpFrame);
						if (!MyFormBase.En())
						{
							// Outside English, the price uses DrawNumImageComma at x 142 plus a
							// second sprite. English uses DrawMoney at x 168 instead, so the two
							// layouts differ in both formatter and position.
							this.apdat_.DrawNumImageComma(g, 35, matchPrice, 142, baseY + SubForm.WIN_CHA[1], 0, 0, 4);
							this.apdat_.DrawSeb(g, 144, baseY - 1, this.apdat_.resCom2_.seb[36], this.apdat_.resCom2_.img[38], 8);
						}
						else
						{
							this.apdat_.DrawMoney(g, 35, (long)matchPrice, 168, baseY + SubForm.WIN_CHA[1], 0, 0, 4);
						}
					}
				}
				else
				{
					// When the team did not win, the price row is clipped to y 98–110 and offset
					// by offsetY. offsetY is computed from frame_, with input bounds
					// ANIME_MATCH_RESULT[0] and [1] and output bounds -12 and 0. The PopClip below
					// closes this clip.
					g.ClipRect(0f, 98f, 240f, 12f, true);
					int offsetY = GameUtil.RateConvert(this.frame_, SubForm.ANIME_MATCH_RESULT[0], SubForm.ANIME_MATCH_RESULT[1], -12, 0, true);
					if (!MyFormBase.En())
					{
						this.apdat_.DrawNumImageComma(g, 35, matchPrice, 142, baseY + offsetY, 0, 0, 4);
						this.apdat_.DrawSeb(g, 144, baseY - 1, this.apdat_.resCom2_.seb[36], this.apdat_.resCom2_.img[38], 8);
					}
					else
					{
						this.apdat_.DrawMoney(g, 35, (long)matchPrice, 168, baseY + offsetY, 0, 0, 4);
					}
					g.PopClip();
				}
				int animFrame = this.frame_ % 10 / 5;
				int motion = 0;
				int jumpY = 0;
				int shadowY = 0;
				// k 0–2 are the first team (side 0) and k 3–5 the second (side 1). Before
				// ANIME_MATCH_RESULT[1] everyone stays in motion 0. After it, the side equal to
				// result takes the WIN_CHA pose and height, and the side equal to 1 - result uses
				// motion 11 with its shadow 1 px higher. On a tie (result 2) neither test matches,
				// so both sides keep motion 0.
				for (int k = 0; k < 6; k++)
				{
					int side = k / 3;
					jumpY = 0;
					shadowY = 0;
					if (this.frame_ < SubForm.ANIME_MATCH_RESULT[1])
					{
						animFrame = 0;
						motion = 0;
					}
					else if (result == side)
					{
						this.SetWinCharaJamp(this.frame_ - SubForm.ANIME_MATCH_RESULT[1]);
						motion = SubForm.WIN_CHA[0];
						jumpY = SubForm.WIN_CHA[1];
						animFrame = 0;
					}
					else if (result == 1 - side)
					{
						animFrame = 0;
						motion = 11;
						shadowY = -1;
					}
					else
					{
						animFrame = 0;
						motion = 0;
					}
					if (side == 0)
					{
						// The shadow sits 1 px left of the player. Players are 18 px apart from x
						// 44, so the first team stands at 44, 62 and 80.
						this.apdat_.DrawSeb(g, 44 + k * 18 - 1, 163 + shadowY, this.apdat_.resCom2_.seb[0], this.apdat_.resCom2_.img[2], 4);
						this.udat_.SetDispPlayerData(motion, teamData.bodyImg_, teamData.memberFaceId_[k], animFrame, 1);
						this.udat_.DrawDispPlayer(g, 44 + k * 18, 162 + jumpY);
					}
					else
					{
						this.apdat_.DrawSeb(g, 162 + (k - 3) * 18, 163 + shadowY, this.apdat_.resCom2_.seb[0], this.apdat_.resCom2_.img[2], 4);
						// The second team's face ids are read with k itself, so memberFaceId_ is
						// indexed at 3 to 5. The x position uses k - 3, giving 162, 180 and 198.
						this.udat_.SetDispPlayerData(motion, teamData2.bodyImg_, teamData2.memberFaceId_[k], animFrame, 2);
						this.udat_.DrawDispPlayer(g, 162 + (k - 3) * 18, 162 + jumpY);
					}
				}
				drawY = 179;
				SetFontSize(g, 10);
				// When GetMatchInfoJoin returns 0, both teams show their league rank from slot 7
				// of GetLeagueData. Any other value shows each team's warPotential_ instead.
				int matchInfoJoin = this.udat_.GetMatchInfoJoin();
				if (matchInfoJoin == 0)
				{
					// The opponent's league row comes from matchEnemy_, indexed by the first entry
					// GetNextBattleLeagueIndex returns for league_setu_.
					int[] nextBattleLeagueIndex = this.udat_.GetNextBattleLeagueIndex(this.udat_.league_setu_);
					int[] ownLeagueData = this.udat_.GetLeagueData(0);
					int[] enemyLeagueData = this.udat_.GetLeagueData(leagueData.matchEnemy_[nextBattleLeagueIndex[0]]);
					// If either row is missing, the whole method returns here. That skips the
					// spectator counts, the result message and the AddTouch(2) at the end of this
					// branch.
					if (ownLeagueData == null || enemyLeagueData == null)
					{
						return;
					}
					baseY = 174;
					baseX = 4;
					// In the Japanese layout the number is at baseX + 85 with the suffix at +90.
					// The other layout moves the suffix to baseX + 58 and the number to baseX +
					// 95, with last argument 2 instead of 4.
					if (MyFormBase.Jp())
					{
						g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
						g.DrawString("ﾘｰｸﾞ", (float)(baseX + 14), (float)(baseY + 5));
						this.apdat_.DrawNumImage(g, 30, (long)ownLeagueData[7], baseX + 85, baseY + 5, 0, 4);
						g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
						g.DrawString("位", (float)(baseX + 90), (float)(baseY + 5));
					}
					else
					{
						g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
						g.DrawString("ﾘｰｸﾞ", (float)(baseX + 14 + 3), (float)(baseY + 5 + 1));
						int rankOffset = 85;
						g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
						g.DrawString("位", (float)(baseX + rankOffset - 30 + 3), (float)(baseY + 5 + 1));
						this.apdat_.DrawNumImage(g, 30, (long)ownLeagueData[7], baseX + rankOffset + 9 + 1, baseY + 5, 0, 2);
					}
					// The same block repeats for the opponent at baseX 129 with a base offset of
					// 78 instead of 85. In the non-Japanese layout that puts the suffix at baseX +
					// 51 and the number at baseX + 88.
					baseX = 129;
					if (MyFormBase.Jp())
					{
						g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
						g.DrawString("ﾘｰｸﾞ", (float)(baseX + 7), (float)(baseY + 5));
						this.apdat_.DrawNumImage(g, 30, (long)enemyLeagueData[7], baseX + 78, baseY + 5, 0, 4);
						g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
						g.DrawString("位", (float)(baseX + 83), (float)(baseY + 5));
					}
					else
					{
						g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
						g.DrawString("ﾘｰｸﾞ", (float)(baseX + 7 + 3), (float)(baseY + 5 + 1));
						int rankOffset2 = 78;
						g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
						g.DrawString("位", (float)(baseX + rankOffset2 - 30 + 3), (float)(baseY + 5 + 1));
						this.apdat_.DrawNumImage(g, 30, (long)enemyLeagueData[7], baseX + rankOffset2 + 9 + 1, baseY + 5, 0, 2);
					}
				}
				else
				{
					baseY = 174;
					baseX = 4;
					if (MyFormBase.Jp())
					{
						g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
						g.DrawString("ﾁｰﾑ評価", (float)(baseX + 14), (float)(baseY + 5));
						this.apdat_.DrawNumImage(g, 30, (long)teamData.warPotential_, baseX + 93, baseY + 5, 0, 4);
						baseX = 129;
						g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
						g.DrawString("ﾁｰﾑ評価", (float)(baseX + 7), (float)(baseY + 5));
						this.apdat_.DrawNumImage(g, 30, (long)teamData2.warPotential_, baseX + 78, baseY + 5, 0, 4);
					}
					else
					{
						// Non-Japanese ratings sit 2 px lower, and their numbers move right by 6
						// for the first team and 12 for the second.
						g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
						g.DrawString("ﾁｰﾑ評価", (float)(baseX + 14), (float)(baseY + 5 + 2));
						this.apdat_.DrawNumImage(g, 30, (long)teamData.warPotential_, baseX + 93 + 6, baseY + 5, 0, 4);
						baseX = 129;
						g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
						g.DrawString("ﾁｰﾑ評価", (float)(baseX + 7), (float)(baseY + 5 + 2));
						this.apdat_.DrawNumImage(g, 30, (long)teamData2.warPotential_, baseX + 78 + 12, baseY + 5, 0, 4);
					}
				}
				// Each spectator column hangs off a reference x of 106 or 224, moved 4 px right in
				// English. The label sits 90 px left of that x, the comma number starts at drawX -
				// 14, and only Japanese draws the suffix at drawX - 12.
				drawY = 196;
				drawX = 106;
				if (MyFormBase.En())
				{
					drawX = 110;
				}
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				g.DrawString("観客", (float)(drawX - 90), (float)drawY);
				this.apdat_.DrawNumImageComma(g, 35, this.apdat_.frmSoccer_.customerNum[0], drawX - 12 - 2, drawY + 1, 0, 0, 4);
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
				if (MyFormBase.Jp())
				{
					g.DrawString("人", (float)(drawX - 12), (float)drawY);
				}
				drawX = 224;
				if (MyFormBase.En())
				{
					drawX = 228;
				}
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				g.DrawString("観客", (float)(drawX - 90), (float)drawY);
				this.apdat_.DrawNumImageComma(g, 35, this.apdat_.frmSoccer_.customerNum[1], drawX - 12 - 2, drawY + 1, 0, 0, 4);
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
				if (MyFormBase.Jp())
				{
					g.DrawString("人", (float)(drawX - 12), (float)drawY);
				}
				ResetFontSize(g);
				baseY = 206;
				g.DrawImage(this.apdat_.resCom2_.img[172], 21f, (float)baseY, 0, 0, 16, 21);
				// The closing message starts at ANIME_MATCH_RESULT[1], the same frame the player
				// poses switch. Its text follows result 0, result 1, or anything else.
				if (this.frame_ >= SubForm.ANIME_MATCH_RESULT[1])
				{
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					if (result == 0)
					{
						g.DrawString2("我々の勝利です!!", 120f, (float)(baseY + 7), 2);
					}
					else if (result == 1)
					{
						g.DrawString2("惜しくも負けてしまいました", 120f, (float)(baseY + 7), 2);
					}
					else
					{
						g.DrawString2("引き分けでした", 120f, (float)(baseY + 7), 2);
					}
				}
				GameView.AddTouch(2);
			}
			else if (this.type_ == TYPE_MATCH_VICTORY)
			{
				// The origin is reset, and every position below is relative to the live game width
				// and height rather than a fixed 240 px frame.
				g.SetOrigin(0, 0);
				GameView instance = GameView.GetInstance();
				int gameWidth = instance.GetGameWidth();
				int gameHeight = instance.GetGameHeight();
				// scrollY is computed from frame_, with input bounds 0 and VICTORY_ANIME_TIME[0]
				// and output bounds three times that time and 0. Every element below adds scrollY,
				// so the whole scene moves as one.
				int scrollY = GameUtil.RateConvert(this.frame_, 0, SubForm.VICTORY_ANIME_TIME[0], SubForm.VICTORY_ANIME_TIME[0] * 3, 0, true);
				g.SetColor(Graphics.GetColorOfRGB(23, 32, 58));
				g.FillRect(0f, 0f, (float)gameWidth, (float)gameHeight);
				// The loop fills 2 px strips from y 0 up to gameHeight - 100. Each strip's colour
				// comes from lineY against the span 0–140. Its lower output bounds equal the
				// backdrop colour (23, 32, 58) filled just above.
				int lineHeight = 2;
				int lineY = 0;
				int red = 0;
				int green = 0;
				int blue = 0;
				while (lineY < gameHeight - 100)
				{
					red = GameUtil.RateConvert(lineY, 0, 140, 23, 75, true);
					green = GameUtil.RateConvert(lineY, 0, 140, 32, 123, true);
					blue = GameUtil.RateConvert(lineY, 0, 140, 58, 168, true);
					g.SetColor(Graphics.GetColorOfRGB(red, green, blue));
					g.FillRect(0f, (float)(lineY + scrollY), (float)gameWidth, (float)lineHeight);
					lineY += lineHeight;
				}
				// Wider screens get two extra copies of image 84, at x 0 and at gameWidth - 240,
				// besides the centred copy.
				if (gameWidth > 240)
				{
					g.DrawImage(this.apdat_.resCom2_.img[84], 0f, (float)(gameHeight - 130 + scrollY));
					g.DrawImage(this.apdat_.resCom2_.img[84], (float)(gameWidth - 240), (float)(gameHeight - 130 + scrollY));
				}
				g.DrawImage(this.apdat_.resCom2_.img[84], (float)(gameWidth / 2 - 120), (float)(gameHeight - 130 + scrollY));
				g.DrawImage(this.apdat_.resCom2_.img[192], (float)(gameWidth / 2 - 120 - 40), (float)(gameHeight - 44 + scrollY));
				g.DrawImage(this.apdat_.resCom2_.img[192], (float)(gameWidth / 2 + 120 - 40), (float)(gameHeight - 44 + scrollY));
				g.DrawImage(this.apdat_.resCom2_.img[191], (float)(gameWidth / 2 - 96), (float)(gameHeight - 31 + scrollY));
				// Positions come from the x_ and z_ fields of w_vic_pos, shifted by gameWidth / 2
				// - 120 and gameHeight - 240. zsort_mhobj sets the draw order; its first column
				// indexes both w_vic_pos and w_vic_data.
				int offsetX = gameWidth / 2 - 120;
				int offsetY = gameHeight - 240;
				int jumpTime = 14;
				int waitTime = 10;
				int playerY = 0;
				int jumpAnime = 0;
				int motion = 0;
				for (int i = 0; i < this.zsort_mhobj.Length; i++)
				{
					int index = this.zsort_mhobj[i][0];
					baseX = (int)this.w_vic_pos[index].x_ + offsetX;
					baseY = (int)this.w_vic_pos[index].z_ + scrollY + offsetY;
					playerY = baseY;
					jumpAnime = 0;
					motion = 15;
					// After VICTORY_ANIME_TIME[2], each player loops over 24 frames (jumpTime 14
					// plus waitTime 10), shifted by its own w_vic_data[index][1]. The phase is
					// then moved back by 5, so phases below 0 stand still. For example, 40 elapsed
					// frames with a shift of 3 gives 37 % 24 = 13, minus 5 is 8, so the player is
					// airborne. With a shift of 45, -5 % 24 stays -5 in C#, the phase becomes -10
					// and the player waits.
					if (this.frame_ >= SubForm.VICTORY_ANIME_TIME[2])
					{
						int elapsed = this.frame_ - SubForm.VICTORY_ANIME_TIME[2];
						int phase = (elapsed - this.w_vic_data[index][1]) % (jumpTime + waitTime);
						phase -= waitTime / 2;
						if (phase >= 0)
						{
							float velocity = GameUtil.SetVStop(-6f, jumpTime / 2);
							float accel = GameUtil.SetAStop(-6f, jumpTime / 2);
							// Height follows velocity times phase plus accel times phase * (phase
							// + 1) / 2. Any result below baseY is clamped back to it, and
							// jumpAnime is 1 only while playerY is above baseY.
							playerY = (int)((float)baseY + velocity * (float)phase + accel * (float)phase * (float)(phase + 1) / 2f);
							if (playerY > baseY)
							{
								playerY = baseY;
							}
							if (playerY < baseY)
							{
								jumpAnime = 1;
							}
							else
							{
								jumpAnime = 0;
							}
						}
					}
					// The shadow stays at baseY while the body is drawn at playerY, so only the
					// body rises.
					this.apdat_.DrawSeb(g, baseX, baseY, this.apdat_.resCom2_.seb[0], this.apdat_.resCom2_.img[2], 4);
					PlayerData playerData = this.apdat_.pData_[this.w_vic_data[index][0]];
					// Every player here uses motion 15 and selectUniform_. The face comes from
					// pData_ at w_vic_data[index][0].
					this.udat_.SetDispPlayerData(motion, this.udat_.selectUniform_, playerData.faceImg_, jumpAnime, 1);
					this.udat_.DrawDispPlayer(g, baseX, playerY);
				}
				if (this.frame_ >= SubForm.VICTORY_ANIME_TIME[2])
				{
					// Six copies of seb[72] are drawn in two columns 180 px apart and three rows
					// 40 px apart. The block is centred for a 360 px band and clamped to x 0 on
					// narrower screens. flagFrame flips every 10 frames: frame 25 gives 5 / 10 = 0
					// and frame 35 gives 15 / 10 = 1.
					baseX = AppData.ClampMin((gameWidth - 360) / 2, 0);
					baseY = 0;
					int flagFrame = this.frame_ % 20 / 10;
					this.apdat_.DrawSeb(g, baseX, baseY + scrollY, this.apdat_.resCom2_.seb[72], this.apdat_.resCom2_.img[88], flagFrame);
					this.apdat_.DrawSeb(g, baseX + 180, baseY + scrollY, this.apdat_.resCom2_.seb[72], this.apdat_.resCom2_.img[88], flagFrame);
					this.apdat_.DrawSeb(g, baseX, baseY + scrollY + 40, this.apdat_.resCom2_.seb[72], this.apdat_.resCom2_.img[88], flagFrame);
					this.apdat_.DrawSeb(g, baseX + 180, baseY + scrollY + 40, this.apdat_.resCom2_.seb[72], this.apdat_.resCom2_.img[88], flagFrame);
					this.apdat_.DrawSeb(g, baseX, baseY + scrollY + 80, this.apdat_.resCom2_.seb[72], this.apdat_.resCom2_.img[88], flagFrame);
					this.apdat_.DrawSeb(g, baseX + 180, baseY + scrollY + 80, this.apdat_.resCom2_.seb[72], this.apdat_.resCom2_.img[88], flagFrame);
				}
				if (this.frame_ >= SubForm.VICTORY_ANIME_TIME[2])
				{
					// fw_zsort is rebuilt every frame as (index, fw_cnt) pairs, then sorted by
					// count from largest to smallest by swapping any later larger entry into slot
					// k. For example, counts 3, 0, 5 become (2,5), (0,3), (1,0). Entries are drawn
					// largest count first, and those with count 0 are skipped.
					for (int j = 0; j < this.fw_zsort.Length; j++)
					{
						this.fw_zsort[j][0] = j;
						this.fw_zsort[j][1] = this.fw_cnt[j];
					}
					for (int k = 0; k < this.fw_zsort.Length - 1; k++)
					{
						for (int l = this.fw_zsort.Length - 1; l > k; l--)
						{
							if (this.fw_zsort[k][1] < this.fw_zsort[l][1])
							{
								int swap = this.fw_zsort[l][1];
								this.fw_zsort[l][1] = this.fw_zsort[k][1];
								this.fw_zsort[k][1] = swap;
								swap = this.fw_zsort[l][0];
								this.fw_zsort[l][0] = this.fw_zsort[k][0];
								this.fw_zsort[k][0] = swap;
							}
						}
					}
					int fwOffsetX = gameWidth / 2 - 120;
					// Mode 1 is set before this loop and mode 0 restored after it, so anything
					// added between the two calls also draws in mode 1.
					g.SetRenderMode(1, 255, 255);
					for (int m = 0; m < this.fw_zsort.Length; m++)
					{
						if (this.fw_zsort[m][1] != 0)
						{
							int fwIndex = this.fw_zsort[m][0];
							// fwElapsed is FW_ANIME[3] minus the entry's fw_cnt. It is compared
							// with FW_ANIME[0], [1] and [2] in turn to pick frames 0–3, so those
							// three must ascend for every frame to be reachable.
							int fwElapsed = SubForm.FW_ANIME[3] - this.fw_cnt[fwIndex];
							int fwFrame = 0;
							if (fwElapsed < SubForm.FW_ANIME[0])
							{
								fwFrame = 0;
							}
							else if (fwElapsed < SubForm.FW_ANIME[1])
							{
								fwFrame = 1;
							}
							else if (fwElapsed < SubForm.FW_ANIME[2])
							{
								fwFrame = 2;
							}
							else
							{
								fwFrame = 3;
							}
							this.apdat_.DrawSeb(g, this.fw_pos[fwIndex][0] + fwOffsetX, this.fw_pos[fwIndex][1] + scrollY, this.apdat_.resCom2_.seb[69], this.apdat_.resCom2_.img[82], fwFrame);
						}
					}
					g.SetRenderMode(0, 255, 0);
				}
				// From VICTORY_ANIME_TIME[1] the plate and team name appear, both 10 px lower in
				// English. The name always comes from tData_[0].
				if (this.frame_ >= SubForm.VICTORY_ANIME_TIME[1])
				{
					if (MyFormBase.En())
					{
						g.DrawImage(this.apdat_.resCom2_.img[85], (float)(gameWidth / 2 - 109), (float)(gameHeight - 169 + 10 + scrollY));
					}
					else
					{
						g.DrawImage(this.apdat_.resCom2_.img[85], (float)(gameWidth / 2 - 109), (float)(gameHeight - 169 + scrollY));
					}
					TeamData ownTeam = this.apdat_.tData_[0];
					g.SetColor(SubForm.SC_WINDOW_WHITE);
					if (MyFormBase.En())
					{
						g.DrawString(ownTeam.name_, (float)(gameWidth / 2), (float)(gameHeight - 169 + 10 + 7 + scrollY), 2);
					}
					else
					{
						g.DrawString(ownTeam.name_, (float)(gameWidth / 2), (float)(gameHeight - 169 + 7 + scrollY), 2);
					}
					// Image 87 is drawn only for Japanese or English, at a different x and 7 px
					// higher in English. Other languages skip it.
					if (MyFormBase.Jp())
					{
						g.DrawImage(this.apdat_.resCom2_.img[87], (float)(gameWidth / 2 - 48), (float)(gameHeight - 223 + scrollY));
					}
					else if (MyFormBase.En())
					{
						g.DrawImage(this.apdat_.resCom2_.img[87], (float)(gameWidth / 2 - 94), (float)(gameHeight - 223 - 7 + scrollY));
					}
					baseY = gameHeight - 25;
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					// The bottom caption shows the league name when GetMatchInfoJoin is 0 and the
					// qmData_ entry at selectQmId_ when it is 1. Any other value draws no caption.
					int matchInfoJoin = this.udat_.GetMatchInfoJoin();
					if (matchInfoJoin == 0)
					{
						LeagueData leagueData = this.apdat_.leagueData_[this.udat_.selectLeagueId_];
						g.DrawString(leagueData.name_, (float)(gameWidth / 2), (float)baseY, 2);
					}
					else if (matchInfoJoin == 1)
					{
						QuestMatchData questMatchData = this.apdat_.qmData_[this.udat_.selectQmId_];
						g.DrawString(questMatchData.name_, (float)(gameWidth / 2), (float)baseY, 2);
					}
				}
				GameView.AddTouch(2);
			}
			else if (this.type_ == TYPE_FAN_FANACT)
			{
				this.apdat_.DrawWindow(g, 228, DEF_WSIZE_H1, 0, "地域の活動");
				baseY = 49;
				g.SetColor(SubForm.SC_WINDOW_BLUE);
				g.DrawString("活動の内容", 25f, (float)baseY);
				g.DrawString("ﾗﾝｸ", 131f, (float)baseY);
				g.DrawString("費用", 187f, (float)baseY);
				baseY = 53;
				this.apdat_.DrawBox(g, 15, baseY, 224, baseY + 92);
				g.SetColor(SubForm.SC_WINDOW_BLACK);
				drawX = 24;
				// Rows start at scrollValue_, stop after five and sit 17 px apart. For example,
				// scrollValue_ 2 and i 4 give row 2 at drawY 53 + 15 + 34 = 102.
				for (int i = this.scrollValue_; i < this.listItems_.Size(); i++)
				{
					int row = i - this.scrollValue_;
					if (row >= 5)
					{
						break;
					}
					FanActData fanAct = (FanActData)this.listItems_.ElementAt(i);
					drawY = baseY + 15 + row * 17;
					if (i == this.select_)
					{
						g.SetColor(SubForm.SC_WINDOW_SELECT);
						g.FillRect((float)(drawX + 1), (float)drawY, 194f, 16f);
					}
					// Each row registers a 194×16 touch area whose id ORs the list index i into a
					// constant, so each row's id differs by its index.
					GameView.AddTouch(g, 11, drawX + 1, drawY, 194, 16, 131072 | i, TouchOption.Create(16).Margin(30, 0, 0, 0));
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString(fanAct.name_, (float)(drawX + 3), (float)(drawY + 2));
					// state_ 2 shows a label and a percentage computed from stateCnt_ against
					// 0–200, with output bounds 0–100, shifted 3 px in English. Otherwise the rank
					// icon is drawn: frame 9 for type_ 0 and frame rank_ for the rest.
					if (fanAct.state_ == 2)
					{
						int enOffset = 0;
						if (MyFormBase.En())
						{
							enOffset = 3;
						}
						g.SetColor(SubForm.SC_WINDOW_BLACK);
						SetFontSize(g, 8);
						if (MyFormBase.En())
						{
							g.DrawString("活動中", (float)(139 - enOffset), (float)(drawY + 2 + 2));
						}
						else
						{
							g.DrawString("活動中", (float)(139 - enOffset), (float)(drawY + 2));
						}
						ResetFontSize(g);
						int percent = GameUtil.RateConvert(fanAct.stateCnt_, 0, 200, 0, 100, true);
						this.apdat_.DrawNumImage(g, 35, (long)percent, drawX + 175 + enOffset, drawY + 3, 0, 4);
						this.apdat_.DrawSeb(g, drawX + 175 + 1 + enOffset, drawY + 3, this.apdat_.resCom2_.seb[90], this.apdat_.resCom2_.img[131], 1);
					}
					else if (fanAct.type_ == 0)
					{
						this.apdat_.DrawSeb(g, drawX + 114 + 2, drawY + 14, this.apdat_.resCom2_.seb[65], this.apdat_.resCom2_.img[75], 9);
					}
					else
					{
						this.apdat_.DrawSeb(g, drawX + 114 + 2, drawY + 14, this.apdat_.resCom2_.seb[65], this.apdat_.resCom2_.img[75], fanAct.rank_);
					}
					// Cost is shown only when state_ is not 2. It comes from rank_ against 0–6,
					// with cost_[0] and cost_[1] as output bounds. ChResearchPoin on costType_ and
					// that cost picks number style 35 or 91.
					if (fanAct.state_ != 2)
					{
						int cost = GameUtil.RateConvert(fanAct.rank_, 0, 6, fanAct.cost_[0], fanAct.cost_[1], true);
						this.apdat_.DrawSeb(g, drawX + 150, drawY + 1, this.apdat_.resCom2_.seb[83], this.apdat_.resCom2_.img[94], fanAct.costType_);
						if (this.udat_.ChResearchPoin(fanAct.costType_, cost))
						{
							this.apdat_.DrawNumImage(g, 35, (long)cost, drawX + 192, drawY + 3, 0, 4);
						}
						else
						{
							this.apdat_.DrawNumImage(g, 91, (long)cost, drawX + 192, drawY + 3, 0, 4);
						}
					}
					if (fanAct.IsNew())
					{
						Draw_newMark(g, drawX + 79, drawY + 2, this.frame_);
					}
					if (i == this.select_)
					{
						this.apdat_.resCom2_.seb[60].Draw(g, (float)(drawX - 6), (float)(drawY + 9), this.apdat_.resCom2_.img, -1);
					}
				}
				this.apdat_.DrawVerticalScroll2(g, 226, 64, 3, 93, this.scrollValue_, this.listItems_.Size() - 1, 5);
				// The detail box reads listItems_ at select_, so select_ has to be a valid index
				// into a non-empty list here.
				FanActData selectedAct = (FanActData)this.listItems_.ElementAt(this.select_);
				baseY = 151;
				this.apdat_.DrawBox(g, 15, baseY, 224, baseY + 63);
				this.Draw_fanActBack(g, selectedAct.icon_, 18, 166);
				baseX = 59;
				baseY = 165;
				// Three element lines are drawn 20 px apart: a comma number for element 0, a gauge
				// for 1 and a plain number for 2, each from GetFanDispParam of GetFanEva. The
				// right column shows the selected item's eff_[element], mapped by rank_ like the
				// cost and passed through GetFanAddParamNum.
				for (int element = 0; element < 3; element++)
				{
					drawX = baseX;
					drawY = baseY + 20 * element;
					g.SetColor(Graphics.GetColorOfRGB(207, 245, 229));
					g.FillRect((float)drawX, (float)drawY, 106f, 18f);
					g.SetColor(Graphics.GetColorOfRGB(232, 249, 227));
					g.FillRect((float)(drawX + 107), (float)drawY, 54f, 18f);
					drawX = baseX;
					g.SetColor(SubForm.SC_WINDOW_BLUE);
					SetFontSize(g, 10);
					if (MyFormBase.En())
					{
						g.DrawString(FanActData.element_name[element], (float)(drawX + 6), (float)(drawY + 4 + 1));
					}
					else
					{
						g.DrawString(FanActData.element_name[element], (float)(drawX + 6), (float)(drawY + 4));
					}
					ResetFontSize(g);
					int fanEva = FanActData.GetFanEva(element);
					int fanDispParam = FanActData.GetFanDispParam(fanEva, element);
					if (element == 0)
					{
						this.apdat_.DrawNumImageComma(g, 78, fanDispParam, drawX + 88, drawY + 5, 0, 0, 4);
						this.apdat_.DrawSeb(g, drawX + 90, drawY + 6, this.apdat_.resCom2_.seb[78], this.apdat_.resCom2_.img[105], 18);
					}
					else if (element == 1)
					{
						// The fill width is fanDispParam against 0–100, with output bounds 0 and
						// gaugeWidth - 2 = 50. It is drawn 1 px inside the 52×10 frame.
						int gaugeWidth = 52;
						int gaugeLength = GameUtil.RateConvert(fanDispParam, 0, 100, 0, gaugeWidth - 2, true);
						g.DrawImage(this.apdat_.resCom2_.img[129], (float)(drawX + 48), (float)(drawY + 4), 0, 0, 52, 10);
						g.DrawImage(this.apdat_.resCom2_.img[129], (float)(drawX + 48 + 1), (float)(drawY + 5), 1, 10, gaugeLength, 8);
					}
					else if (element == 2)
					{
						this.apdat_.DrawNumImage(g, 78, (long)fanDispParam, drawX + 88, drawY + 5, 0, 4);
					}
					int effect = GameUtil.RateConvert(selectedAct.rank_, 0, 6, selectedAct.eff_[element][0], selectedAct.eff_[element][1], true);
					int fanAddParamNum = FanActData.GetFanAddParamNum(effect, element);
					this.Draw_up(g, drawX + 122, drawY + 4, fanAddParamNum, 1);
				}
				// udArrowCnt drops by one per draw while positive. At zero, two plain 70×30 touch
				// strips above and below the list replace the seb[24] arrows that are otherwise
				// registered with ids 17 and 19.
				if (this.udArrowCnt > 0)
				{
					this.udArrowCnt--;
				}
				baseX = 120;
				baseY = 70;
				if (this.udArrowCnt == 0)
				{
					GameView.AddTouch(g, 2, baseX - 25 - 5, baseY - 50, 70, 30, 1376456, TouchOption.Create(2));
					GameView.AddTouch(g, 2, baseX - 25 - 5, baseY + 97, 70, 30, 1376456, TouchOption.Create(2));
				}
				else
				{
					TouchOption touchOption = TouchOption.Create(2);
					TouchOption touchOption2 = TouchOption.Create(2);
					GameView.AddTouch(g, 24, baseX, baseY - 13, this.apdat_.resCom2_.seb[24], 0, 17, touchOption.Margin(40, 40, 45, 0));
					GameView.AddTouch(g, 24, baseX, baseY + 61 + 13, this.apdat_.resCom2_.seb[24], 1, 19, touchOption2.Margin(40, 40, -15, 60));
				}
			}
			else if (this.type_ == TYPE_FAN_FANACT2)
			{
				// The confirm screen for fanActData_ shows the icon and name: centred for type_ 0,
				// beside a rank icon otherwise. Below come the textLay_ text, three element gains,
				// the cost and two buttons.
				this.apdat_.DrawWindow(g, 228, 176, 0, "地域の活動");
				this.apdat_.DrawBox(g, 83, 52, 227, 134);
				this.apdat_.DrawBox(g, 12, 136, 227, 205);
				FanActData fanAct = this.fanActData_;
				baseX = 30;
				baseY = 74;
				this.Draw_fanActBack(g, fanAct.icon_, baseX, baseY);
				if (fanAct.type_ == 0)
				{
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString(fanAct.name_, 155f, 71f, 2);
				}
				else
				{
					this.apdat_.DrawSeb(g, 116, 83, this.apdat_.resCom2_.seb[65], this.apdat_.resCom2_.img[75], fanAct.rank_);
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString(fanAct.name_, 132f, 71f);
				}
				this.textLay_.Draw(g, 95f, 88f, 0);
				baseX = 15;
				baseY = 150;
				for (int element = 0; element < 3; element++)
				{
					// Three cells sit 70 px apart at x 15, 85 and 155, each made of a 42 px label
					// part and a 28 px value part.
					drawX = baseX + 70 * element;
					drawY = baseY;
					g.SetColor(Graphics.GetColorOfRGB(207, 245, 229));
					g.FillRect((float)drawX, (float)drawY, 42f, 17f);
					g.SetColor(Graphics.GetColorOfRGB(232, 249, 227));
					g.FillRect((float)(drawX + 42), (float)drawY, 28f, 17f);
					g.SetColor(SubForm.SC_WINDOW_BLUE);
					SetFontSize(g, 10);
					if (MyFormBase.En())
					{
						g.DrawString(FanActData.element_name[element], (float)(drawX + 3), (float)(drawY + 2 + 1));
					}
					else
					{
						g.DrawString(FanActData.element_name[element], (float)(drawX + 3), (float)(drawY + 2));
					}
					ResetFontSize(g);
					int effect = GameUtil.RateConvert(fanAct.rank_, 0, 6, fanAct.eff_[element][0], fanAct.eff_[element][1], true);
					int fanAddParamNum = FanActData.GetFanAddParamNum(effect, element);
					this.Draw_up(g, drawX + 43, drawY + 3, fanAddParamNum, 1);
				}
				g.SetColor(SubForm.SC_WINDOW_BLACK);
				g.DrawString2("<co=4B8FFF>費用</co>", 80f, 175f, 1);
				// drawX -25 puts the cost icon at 125 and the number at 144. drawY 173 is also
				// reused by the touch rectangles below.
				drawX = -25;
				drawY = 173;
				int cost = GameUtil.RateConvert(fanAct.rank_, 0, 6, fanAct.cost_[0], fanAct.cost_[1], true);
				this.apdat_.DrawSeb(g, drawX + 150, drawY, this.apdat_.resCom2_.seb[83], this.apdat_.resCom2_.img[94], fanAct.costType_);
				if (this.udat_.ChResearchPoin(fanAct.costType_, cost))
				{
					this.apdat_.DrawNumImage(g, 35, (long)cost, drawX + 169, drawY + 3, 0, 1);
				}
				else
				{
					this.apdat_.DrawNumImage(g, 91, (long)cost, drawX + 169, drawY + 3, 0, 1);
				}
				baseY = 192;
				int buttonOffset = 40;
				// Buttons are drawn only when select_ is 0 or 1; the one matching select_ gets
				// both flags true.
				if (this.select_ == 0)
				{
					Draw_btmMsg(g, "いざ実行", 120 - buttonOffset, baseY, true, true);
					Draw_btmMsg(g, "考え直す", 120 + buttonOffset, baseY, false, false);
				}
				else if (this.select_ == 1)
				{
					Draw_btmMsg(g, "いざ実行", 120 - buttonOffset, baseY, false, false);
					Draw_btmMsg(g, "考え直す", 120 + buttonOffset, baseY, true, true);
				}
				buttonOffset = 58;
				// The touch rectangles are 58 px wide at x 46 and 136, plus DLGSEL_TRECT
				// adjustments. Their y is drawY - 2, which is 171 here because drawY still holds
				// the cost row value. Each id ORs the button index into the same constant the list
				// rows use.
				for (int i = 0; i < 2; i++)
				{
					drawX = 75 - buttonOffset / 2 + 90 * i;
					GameView.AddTouch(g, 3, drawX + DLGSEL_TRECT[i][0], drawY - 2 + DLGSEL_TRECT[i][1], buttonOffset + DLGSEL_TRECT[i][2], 16 + DLGSEL_TRECT[i][3], 131072 | i);
				}
			}
			else if (this.type_ == TYPE_FAN_FANACT_EF2)
			{
				// The result screen draws two event images, the icon and six PlayerData from
				// listItems_, so the list must hold at least six entries. It then shows either the
				// caption or the meter rows, split at FA2_ANIME_TIME[3].
				this.apdat_.DrawWindow(g, 228, 176, 0, "地域の活動");
				this.apdat_.DrawBox(g, 12, 136, 227, 205);
				FanActData fanAct = this.fanActData_;
				baseX = 30;
				baseY = 64;
				g.DrawImage(this.apdat_.resEvent_.img[10], (float)baseX, (float)baseY);
				baseX = 85;
				baseY = 70;
				g.DrawImage(this.apdat_.resEvent_.img[8], (float)baseX, (float)baseY);
				baseX = 100;
				baseY = 78;
				this.Draw_fanActBack(g, fanAct.icon_, baseX, baseY);
				for (int i = 0; i < 6; i++)
				{
					PlayerData playerData = (PlayerData)this.listItems_.ElementAt(i);
					drawX = 41 + 17 * i;
					// Indexes 0–2 go left at x 41, 58 and 75, and 3–5 go right at 165, 182 and
					// 199. The last SetDispPlayerData argument is 1 for the left group and 2 for
					// the right.
					if (i / 3 == 1)
					{
						drawX = 165 + 17 * (i - 3);
					}
					drawY = 142;
					this.udat_.SetDispPlayerData(0, this.udat_.selectUniform_, playerData.faceImg_, 0, 1 + i / 3);
					this.udat_.DrawDispPlayer(g, drawX, drawY);
				}
				if (this.frame_ < SubForm.FA2_ANIME_TIME[3])
				{
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString(MyFormBase.LT("<0> の", fanAct.name_), 120f, 163f, 2);
					baseY = 186;
					// The caption is revealed by a clip whose height comes from frame_, with input
					// bounds FA2_ANIME_TIME[2] and FA2_ANIME_TIME[3] - 30 and output bounds 0 and
					// 12. The growth window therefore ends 30 frames before this branch is left.
					int clipHeight = GameUtil.RateConvert(this.frame_, SubForm.FA2_ANIME_TIME[2], SubForm.FA2_ANIME_TIME[3] - 30, 0, 12, true);
					g.ClipRect(0f, (float)baseY, 240f, (float)clipHeight, true);
					g.SetColor(Graphics.GetColorOfRGB(0, 84, 255));
					g.DrawString("活動完了！", 120f, (float)baseY, 2);
					g.PopClip();
				}
				else
				{
					baseX = 35;
					baseY = 148;
					// One row is drawn per FanActData.fa_id entry, 16 px apart. From
					// GetMeterParam(i), slot 1 feeds the shown value, slot 3 the seb[65] frame for
					// id 3, and slot 9 the Draw_upParam number further down.
					for (int i = 0; i < FanActData.fa_id.Length; i++)
					{
						drawX = baseX + 7;
						drawY = baseY + 16 * i;
						int elementId = FanActData.fa_id[i];
						int[] meterParam = this.GetMeterParam(i);
						g.SetColor(SubForm.SC_WINDOW_BLUE);
						SetFontSize(g, 10);
						if (MyFormBase.En())
						{
							g.DrawString(FanActData.element_name[elementId], (float)(drawX + 6 - 21 - 3), (float)(drawY + 4 + 1));
						}
						else
						{
							g.DrawString(FanActData.element_name[elementId], (float)(drawX + 6 - 21), (float)(drawY + 4));
						}
						ResetFontSize(g);
						int fanDispParam = FanActData.GetFanDispParam(meterParam[1], elementId);
						// For id 3, the fill is meterParam[1] mapped from 0–100 to 0–64, forced to
						// 0 when meterParam[3] is 6. The black rect covers 64 minus the fill, so
						// the two together always span the 64 px inside the 65×9 outline.
						if (elementId == 3)
						{
							this.apdat_.DrawSeb(g, drawX + 37 + 93, drawY + 16, this.apdat_.resCom2_.seb[65], this.apdat_.resCom2_.img[75], meterParam[3]);
							int gaugeLength = GameUtil.RateConvert(meterParam[1], 0, 100, 0, 64, true);
							if (meterParam[3] == 6)
							{
								gaugeLength = 0;
							}
							g.SetColor(Graphics.GetColorOfRGB(160, 160, 160));
							g.DrawRect((float)(drawX + 56), (float)(drawY + 5), 65f, 9f);
							g.SetColor(Graphics.GetColorOfRGB(0, 254, 0));
							g.FillRect((float)(drawX + 56 + 1), (float)(drawY + 5 + 1), (float)gaugeLength, 8f);
							g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
							g.FillRect((float)(drawX + 56 + 1 + gaugeLength), (float)(drawY + 5 + 1), (float)(64 - gaugeLength), 8f);
						}
						else if (elementId == 0)
						{
							this.apdat_.DrawNumImageComma(g, 78, fanDispParam, drawX + 100 + 10, drawY + 5, 0, 0, 4);
							this.apdat_.DrawSeb(g, drawX + 102 + 10, drawY + 6, this.apdat_.resCom2_.seb[78], this.apdat_.resCom2_.img[105], 18);
						}
						else if (elementId == 1)
						{
							int gaugeLength = GameUtil.RateConvert(fanDispParam, 0, 100, 0, 50, true);
							g.DrawImage(this.apdat_.resCom2_.img[129], (float)(drawX + 49 + 10), (float)(drawY + 4), 0, 0, 52, 10);
							g.DrawImage(this.apdat_.resCom2_.img[129], (float)(drawX + 49 + 1 + 10), (float)(drawY + 5), 1, 10, gaugeLength, 8);
							this.apdat_.DrawNumImageComma(g, 78, fanDispParam, drawX + 102 + 10, drawY + 4, 0, 0, 1);
						}
						else if (elementId == 2)
						{
							this.apdat_.DrawNumImage(g, 78, (long)fanDispParam, drawX + 100 + 10, drawY + 5, 0, 4);
						}
					}
					baseY = 153;
					// The numbers appear one row at a time, 6 frames apart, starting at
					// FA2_ANIME_TIME[4]; for example, row 2 starts 12 frames after it. Each row's
					// elapsed count is capped at 12 and passed to SetWinCharaJamp with 0, -6 and
					// 12, and WIN_CHA[1] then offsets the row's y.
					int delay = 0;
					int elapsed = 0;
					for (int i = 0; i < FanActData.fa_id.Length; i++)
					{
						drawX = 214;
						drawY = baseY + 16 * i;
						int[] meterParam = this.GetMeterParam(i);
						delay = i * 6;
						elapsed = this.frame_ - SubForm.FA2_ANIME_TIME[4] - delay;
						if (elapsed >= 0)
						{
							elapsed = AppData.ClampMax(elapsed, 12);
							this.SetWinCharaJamp(elapsed, 0, -6, 12);
							int param = meterParam[9];
							Draw_upParam(g, 35, drawX, drawY + SubForm.WIN_CHA[1], param);
						}
					}
				}
				GameView.AddTouch(2);
			}
			else if (this.type_ == TYPE_FAN_SPONSOR)
			{
				// The sponsor list shows up to six rows. Entries with state_ 2 get a marker image,
				// greyed text, satisfactPoint_ and a label in place of a cost. The detail box and
				// arrows work as in the activity list.
				this.apdat_.DrawWindow(g, 228, DEF_WSIZE_H4, 0, "スポンサー");
				baseY = 59;
				SetFontSize(g, 10);
				g.SetColor(SubForm.SC_WINDOW_BLUE);
				if (MyFormBase.En())
				{
					g.DrawString("契約できる会社", 25f, (float)baseY);
					g.DrawString("満足", 134f, (float)baseY);
					g.DrawString("費用", 197f, (float)baseY);
				}
				else
				{
					g.DrawString("契約できる会社", 25f, (float)baseY);
					g.DrawString("満足", 141f, (float)baseY);
					g.DrawString("費用", 187f, (float)baseY);
				}
				ResetFontSize(g);
				baseY = 62;
				this.apdat_.DrawBox(g, 15, baseY, 224, baseY + 109);
				g.SetColor(SubForm.SC_WINDOW_BLACK);
				drawX = 24;
				// Paging matches the activity list but stops at six rows. For example,
				// scrollValue_ 3 and i 8 give row 5 at drawY 62 + 15 + 85 = 162, the last row
				// drawn.
				for (int i = this.scrollValue_; i < this.listItems_.Size(); i++)
				{
					int row = i - this.scrollValue_;
					if (row >= 6)
					{
						break;
					}
					SponsorData sponsorData = (SponsorData)this.listItems_.ElementAt(i);
					drawY = baseY + 15 + row * 17;
					if (i == this.select_)
					{
						g.SetColor(SubForm.SC_WINDOW_SELECT);
						g.FillRect(24f, (float)drawY, 195f, 16f);
					}
					GameView.AddTouch(g, 11, 24, drawY, 195, 16, 131072 | i, TouchOption.Create(16).Margin(30, 0, 0, 0));
					if (sponsorData.state_ == 2)
					{
						g.DrawImage(this.apdat_.resCom2_.img[178], (float)(drawX - 3), (float)drawY);
					}
					if (sponsorData.IsNew())
					{
						Draw_newMark(g, drawX - 8, drawY + 2, this.frame_);
					}
					if (sponsorData.state_ == 2)
					{
						g.SetColor(Graphics.GetColorOfRGB(183, 165, 156));
					}
					else
					{
						g.SetColor(SubForm.SC_WINDOW_BLACK);
					}
					SetFontSize(g, 10);
					if (MyFormBase.En())
					{
						g.DrawString(sponsorData.name_, (float)(drawX + 15), (float)(drawY + 2 + 1));
					}
					else
					{
						g.DrawString(sponsorData.name_, (float)(drawX + 15), (float)(drawY + 2));
					}
					ResetFontSize(g);
					if (sponsorData.state_ == 2)
					{
						this.apdat_.DrawNumImage(g, 78, (long)sponsorData.satisfactPoint_, drawX + 132, drawY + 3, 0, 4);
						this.apdat_.DrawSeb(g, drawX + 132 + 1, drawY + 3, this.apdat_.resCom2_.seb[90], this.apdat_.resCom2_.img[131], 1);
					}
					if (sponsorData.state_ == 2)
					{
						SetFontSize(g, 8);
						g.SetColor(Graphics.GetColorOfRGB(183, 165, 156));
						if (MyFormBase.En())
						{
							g.DrawString("契約中", 173f, (float)(drawY + 2 + 2 + 1));
						}
						else
						{
							g.DrawString("契約中", 177f, (float)(drawY + 2));
						}
						ResetFontSize(g);
					}
					else
					{
						this.apdat_.DrawSeb(g, drawX + 150, drawY + 1, this.apdat_.resCom2_.seb[83], this.apdat_.resCom2_.img[94], sponsorData.costType_);
						if (this.udat_.ChResearchPoin(sponsorData.costType_, sponsorData.cost_))
						{
							this.apdat_.DrawNumImage(g, 35, (long)sponsorData.cost_, drawX + 192, drawY + 3, 0, 4);
						}
						else
						{
							this.apdat_.DrawNumImage(g, 91, (long)sponsorData.cost_, drawX + 192, drawY + 3, 0, 4);
						}
					}
					if (i == this.select_)
					{
						this.apdat_.resCom2_.seb[60].Draw(g, (float)(drawX - 6), (float)(drawY + 9), this.apdat_.resCom2_.img, -1);
					}
				}
				this.apdat_.DrawVerticalScroll2(g, 226, 70, 3, 109, this.scrollValue_, this.listItems_.Size() - 1, 6);
				baseX = 33;
				if (MyFormBase.En())
				{
					baseX += -4;
				}
				baseY = 171;
				this.apdat_.DrawBox(g, 15, baseY + 3, 224, baseY + 3 + 40 - 3);
				// As in the activity list, select_ has to index a row of a non-empty listItems_.
				SponsorData selectedSponsor = (SponsorData)this.listItems_.ElementAt(this.select_);
				g.SetColor(SubForm.SC_WINDOW_BLUE);
				if (MyFormBase.En())
				{
					g.DrawString("特典", (float)(baseX + 15 - 5), (float)(baseY + 18));
				}
				else
				{
					g.DrawString("特典", (float)(baseX + 15), (float)(baseY + 18));
				}
				g.SetColor(SubForm.SC_WINDOW_BLACK);
				// The detail lines show element_name at privilegeType_, GetIncome formatted
				// through YEN, and GetFanAddParamNum of privilegeValue_. English places them from
				// baseX + 58 with flag 1; other languages use x 111 with flag 2.
				if (MyFormBase.En())
				{
					g.DrawString("毎試合", (float)(baseX + 38 + 20), (float)(baseY + 18), 1);
					g.DrawString(FanActData.element_name[selectedSponsor.privilegeType_], (float)(baseX + 38 + 20), (float)(baseY + 18 + 16), 1);
				}
				else
				{
					g.DrawString("毎試合", 111f, (float)(baseY + 18), 2);
					g.DrawString(FanActData.element_name[selectedSponsor.privilegeType_], 111f, (float)(baseY + 18 + 16), 2);
				}
				g.SetColor(SubForm.SC_WINDOW_BLACK);
				int income = selectedSponsor.GetIncome();
				if (MyFormBase.En())
				{
					g.DrawString("+" + MyFormBase.YEN("万円", (long)income), (float)(baseX + 151 + 20), (float)(baseY + 18), 4);
				}
				else
				{
					g.DrawString("+" + MyFormBase.YEN("万円", (long)income), (float)(baseX + 184), (float)(baseY + 18), 4);
				}
				int fanAddParamNum = FanActData.GetFanAddParamNum(selectedSponsor.privilegeValue_, selectedSponsor.privilegeType_);
				if (MyFormBase.En())
				{
					this.Draw_up(g, baseX + 115 + 20, baseY + 18 + 16, fanAddParamNum, 1);
				}
				else
				{
					this.Draw_up(g, baseX + 148, baseY + 18 + 16, fanAddParamNum, 1);
				}
				// This is the same countdown as the activity list, with the touch strips at baseY
				// - 51 and baseY + 113 to fit the taller box.
				if (this.udArrowCnt > 0)
				{
					this.udArrowCnt--;
				}
				baseX = 120;
				baseY = 80;
				if (this.udArrowCnt == 0)
				{
					GameView.AddTouch(g, 2, baseX - 25 - 5, baseY - 51, 70, 30, 1376456, TouchOption.Create(2));
					GameView.AddTouch(g, 2, baseX - 25 - 5, baseY + 113, 70, 30, 1376456, TouchOption.Create(2));
				}
				else
				{
					TouchOption touchOption = TouchOption.Create(2);
					TouchOption touchOption2 = TouchOption.Create(2);
					GameView.AddTouch(g, 24, baseX, baseY - 13 - 1, this.apdat_.resCom2_.seb[24], 0, 17, touchOption.Margin(40, 40, 45, 0));
					GameView.AddTouch(g, 24, baseX, baseY + 77 + 13, this.apdat_.resCom2_.seb[24], 1, 19, touchOption2.Margin(40, 40, -15, 60));
				}
			}
			else if (this.type_ == TYPE_FAN_SPONSOR2)
			{
				// The sponsor confirm screen for sponsorData_ shows the character and its bubble
				// from feelPt_, the name and text, the cost, a difficulty line, two buttons, and
				// two Draw_chara figures in a clipped strip.
				this.apdat_.DrawWindow(g, 228, 176, 0, "スポンサー");
				this.apdat_.DrawBox(g, 83, 52, 227, 134);
				this.apdat_.DrawBox(g, 12, 136, 227, 205);
				SponsorData sponsorData = this.sponsorData_;
				baseX = 11;
				baseY = 73;
				g.DrawImage(this.apdat_.resEvent_.img[8], (float)baseX, (float)baseY);
				SponsorData.Draw_sponsorChara(g, sponsorData.charaIndex_, baseX + 36, baseY + 63);
				this.apdat_.DrawFukidashiKimochi(g, 45, 95, sponsorData.feelPt_, 78);
				g.SetColor(SubForm.SC_WINDOW_BLACK);
				g.DrawString(sponsorData.name_, 155f, 71f, 2);
				this.textLay_.Draw(g, 95f, 88f, 0);
				g.SetColor(SubForm.SC_WINDOW_BLACK);
				SetFontSize(g, 10);
				if (MyFormBase.En())
				{
					g.DrawString(MyFormBase.LT("<0>と交渉に向かいます", sponsorData.name_), 120f, 158f, 2);
				}
				else
				{
					g.DrawString(MyFormBase.LT("<0>と交渉に向かいます", sponsorData.name_), 120f, 157f, 2);
				}
				ResetFontSize(g);
				drawX = 37;
				drawY = 177;
				g.SetColor(SubForm.SC_WINDOW_BLUE);
				g.DrawString("費用", (float)drawX, (float)drawY);
				drawX = 69;
				drawY = 175;
				this.apdat_.DrawSeb(g, drawX, drawY, this.apdat_.resCom2_.seb[83], this.apdat_.resCom2_.img[94], sponsorData.costType_);
				if (this.udat_.ChResearchPoin(sponsorData.costType_, sponsorData.cost_))
				{
					this.apdat_.DrawNumImage(g, 35, (long)sponsorData.cost_, drawX + 30, drawY + 3, 0, 2);
				}
				else
				{
					this.apdat_.DrawNumImage(g, 91, (long)sponsorData.cost_, drawX + 30, drawY + 3, 0, 2);
				}
				g.SetColor(SubForm.SC_WINDOW_BLACK);
				string[] difficultyNames = new string[]
				{
					"簡単",
					"普通",
					"難しい"
				};
				// difficult_ below 50 picks the first label, below 100 the second, and anything
				// else the third; for example, 75 gives the second. The chosen label goes through
				// LT before it is placed in the formatted line.
				string difficulty = string.Empty;
				if (sponsorData.difficult_ < 50)
				{
					difficulty = difficultyNames[0];
				}
				else if (sponsorData.difficult_ < 100)
				{
					difficulty = difficultyNames[1];
				}
				else
				{
					difficulty = difficultyNames[2];
				}
				string difficultyLabel = MyFormBase.LT(difficulty);
				g.DrawString2(MyFormBase.LT("<co=1>最大 猶予<anistep=3> 残り約<1>日", difficultyLabel), 170f, 177f, 2);
				// drawY 195 sets the touch rectangles' y to 193 plus the DLGSEL_TRECT offsets,
				// matching the button row at baseY 193.
				drawY = 195;
				baseY = 193;
				int buttonOffset = 40;
				if (this.select_ == 0)
				{
					Draw_btmMsg(g, "いざ出陣", 120 - buttonOffset, baseY, true, true);
					Draw_btmMsg(g, "考え直す", 120 + buttonOffset, baseY, false, false);
				}
				else if (this.select_ == 1)
				{
					Draw_btmMsg(g, "いざ出陣", 120 - buttonOffset, baseY, false, false);
					Draw_btmMsg(g, "考え直す", 120 + buttonOffset, baseY, true, true);
				}
				buttonOffset = 58;
				for (int i = 0; i < 2; i++)
				{
					drawX = 75 - buttonOffset / 2 + 90 * i;
					GameView.AddTouch(g, 3, drawX + DLGSEL_TRECT[i][0], drawY - 2 + DLGSEL_TRECT[i][1], buttonOffset + DLGSEL_TRECT[i][2], 16 + DLGSEL_TRECT[i][3], 131072 | i);
				}
				// The clip keeps only y 194 to 214, so the figures anchored at y 222 show only
				// whatever part falls inside that band.
				g.ClipRect(0f, 194f, 240f, 20f, true);
				Draw_chara(g, 172, 0, 0, this.frame_, 26, 222);
				Draw_chara(g, 171, 0, 1, this.frame_, 212, 222);
				g.PopClip();
			}
			else
			{
				this._draw4(g);
			}
		}
	}
}
