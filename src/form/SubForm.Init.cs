/*
 * Builds and prepares SubForm instances. A static factory fills a news form from the application's
 * text tables, and the Init override sets up whichever form kind type_ selects. Init first runs
 * the base setup, caches the user data singleton and sets the soft-key labels for the type. It
 * then branches on type_ to add menu entries, lay out text, gather list items from application
 * data arrays, or prepare meter animations. Several branches leave at once by returning Pop(),
 * sometimes after pushing another form or dialog or running an event, and types not matched here
 * are handed to Init2.
 */
using System;
using System.Linq;
using java.util;
using kairo.unity.ui;

namespace form
{
    //	------------------------------------------------
    //	サブフォーム
    //	------------------------------------------------
    public partial class SubForm : MyFormBase
    {
		/// <summary>
		/// Creates a news form at 0,0 whose title and body come from the news tables at index id. A
		/// null arg is replaced by the first saved string before StringUtil.Replace merges it into
		/// the body, and the text is laid out here so the page count can be worked out at once.
		/// </summary>
		public static SubForm MakeNews(int id, string arg)
		{
			main.AppData apDat = main.AppData.GetInstance();
			if (arg == null)
			{
				arg	= apDat.save_.strs[0];
			}
			string body = kairo.unity.util.StringUtil.Replace(apDat.newsTexts_[id],	arg);
			
			SubForm subf = new SubForm();
			subf.type_	=	TYPE_NEWS;
			subf.x_		=	0;
			subf.y_		=	0;
			subf.select_	=	0;
			subf.name_	=	apDat.newsTitles_[id];
			subf.text_	=	body;

			subf.textLay_	=	new TextLayout(false, true);
			subf.textLay_.SetSize(159.0f, 106.0f);
			subf.textLay_.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(37, 35, 54));
			subf.textLay_.SetLineSpace(6);
			subf.textLay_.SetText(body);
			subf.textLay_.Flush();
			
			subf.page_	=	0;
			
			// Treats every 18 units of height as one line; the extra 6 covers the last line, which
			// has no line space after it. For example, a height of 120 gives 126 / 18 = 7 lines.
			subf.pagesNum_	=	(subf.textLay_.GetHeight() + 6) / 18;
			// Rounds the line count up to pages of 6 lines: 7 lines give (7 + 5) / 6 = 2 pages,
			// and 6 lines give exactly 1.
			subf.pagesNum_	=	(subf.pagesNum_ + 5) / 6;
			
			return subf;
		}
		
		//	------------------------------------------------
		//	初期化
		//	------------------------------------------------
		public override bool Init()
		{
			base.Init();
			err_method = "init()";
			
			udat_	=	game.UserData.GetInstance();
			jingle_	=	-1;
			
			frame_	=	0;
			
			// Each row of softLabels_ holds two indices into the application's label table, one
			// for the left key and one for the right key; the other two label slots are passed as
			// null.
			int leftLabel = softLabels_[type_][0];
			int rightLabel = softLabels_[type_][1];
			SetSoftLabel(
				main.AppData.softLabels_[leftLabel],
				main.AppData.softLabels_[rightLabel],
				null, null
			);
			
			if (type_ == TYPE_MAIN_MENU)
			{
				// Setting menus_ to null discards earlier entries before the six are added; most
				// other menu branches add without resetting.
				menus_ = null;
				AddMenu(MENU_GAME, 1);
				AddMenu(MENU_TRAINING, 1);
				AddMenu(MENU_MANAGE, 1);
				AddMenu(MENU_TEAM, 1);
				AddMenu(MENU_INFO, 1);
				AddMenu(MENU_SYSTEM, 1);
			}
			else if (type_ == TYPE_MAIN_MENU_SOCCER)
			{
				menus_ = null;
				AddMenu(MENU_CONFIG, 1);
				AddMenu(MENU_TUTORIAL, 1);
				// The end entry is offered only while the debug command flag in Config is on.
				if (kairo.common.cfg.Config.DEBUG_CMD)
				{
					AddMenu(MENU_SOCCEREND, 1);
				}
			}
			else if (type_ == TYPE_GAME_MENU)
			{
				// Each of the league and quest entries depends on its own event flag, while the
				// abstain entry is hidden only when the join state is 2.
				int join = udat_.GetMatchInfoJoin();
				
				if (udat_.ChEventFlg(1))
				{
					AddMenu(MENU_LEAGUE, 1);
				}
				if (udat_.ChEventFlg(8))
				{
					AddMenu(MENU_QUEST_MATCH, 1);
				}
				if (join != 2)
				{
					AddMenu(MENU_ABSTAIN, 1);
				}
			}
			else if (type_ == TYPE_TEAM_MENU)
			{
			}
			else if (type_ == TYPE_CLUB_MANAGE)
			{
				// Each management entry appears only once its own event flag is set, so this menu
				// can end up with no entries.
				if (udat_.ChEventFlg(16))
				{
					AddMenu(MENU_TRADE, 1);
				}
				if (udat_.ChEventFlg(2))
				{
					AddMenu(MENU_FAN_ACT, 1);
				}
				if (udat_.ChEventFlg(4))
				{
					AddMenu(MENU_TENANT, 1);
				}
				if (udat_.ChEventFlg(32)) {
					AddMenu(MENU_SPONSOR, 1);
				}
			}
			else if (type_ == TYPE_INFO_MENU)
			{
				AddMenu(MENU_TEAMINFO, 1);
				AddMenu(MENU_SVISOR, 1);
				AddMenu(MENU_FANBONUS_HISTORY, 1);
				AddMenu(MENU_INCOME, 1);
			}
			else if (type_ == TYPE_SYSTEM_MENU)
			{
				AddMenu(MENU_SAVE, 1);
				AddMenu(MENU_CONFIG, 1);
				AddMenu(MENU_TUTORIAL, 1);
				AddMenu(MENU_RANKING, 1);
				AddMenu(MENU_EXIT, 1);
				AddMenu(MENU_TITLE, 1);
			}
			else if (type_ == TYPE_MANUAL)
			{
				// Width, line space and font size depend on Jp(): the other layout is wider at 186
				// and uses font size 10. The text is taken from manualTexts_ at page_, so page_
				// must be valid before Init runs.
				textLay_	=	new TextLayout(false, true);
				if (Jp()) {
					textLay_.SetSize(146, 124);
					textLay_.SetLineSpace(6);
				} else {
					textLay_.SetSize(186, 124);
					textLay_.SetLineSpace(8);
					textLay_.SetFontSize(10);
				}
				textLay_.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
				textLay_.SetText(apdat_.manualTexts_[page_]);
				textLay_.Flush();
			}
			else if (type_ == TYPE_SAVE)
			{
				InitDialog("ゲームセーブ中", string.Empty);
			}
			else if (type_ == TYPE_NEWS)
			{
			}
			else if (type_ == TYPE_CLEARPOINT)
			{
				apdat_.PlayBgm(4);
				// The high score is read before SetClearPoint is called on the user data.
				clearPoint_highScore	=	apdat_.GetHighScore();
				udat_.SetClearPoint();
			}
			else if (type_ == TYPE_EVENT)
			{
			}
			else if (type_ == TYPE_CONFIG)
			{
				// The config value starts from the saved integer at index 12.
				value1_	=	apdat_.save_.ints[12];
			}
			else if (type_ == TYPE_SAVE_MENU)
			{
				AddMenu(MENU_CONTINUE, 1);
				AddMenu(MENU_NEWGAME, 1);
				AddMenu(MENU_DELETE, 1);
			}
			else if (type_ == TYPE_DIALOG_SYSTEM)
			{
			}
			else if (type_ == TYPE_FADEIN || type_ == TYPE_FADEOUT)
			{
			}
			else if (type_ == TYPE_TEAMEDIT)
			{
				// Rebuilds editTest_formation from the formations whose state_ is 1, keeping array
				// order. The selected formation's position in that filtered list becomes
				// et_cur[1]. With states [1,0,1] and selectFormationId_ 2, the list is [f0,f2] and
				// et_cur[1] becomes 1. If the selected formation is not in the list, et_cur[1]
				// keeps its earlier value.
				if (udat_.editTest_formation.Size() > 0)
				{
					udat_.editTest_formation.RemoveAllElements();
				}
				for (int i = 0 ; i < apdat_.formationData_.Length ; i++)
				{
					data.FormationData fdat	=	apdat_.formationData_[i];
					if (fdat.state_ == 1)
					{
						udat_.editTest_formation.AddElement(apdat_.formationData_[i]);
					}
				}
				data.FormationData selectedFormation	=	apdat_.formationData_[udat_.selectFormationId_];
				int	index	=	udat_.editTest_formation.IndexOf(selectedFormation);
				if (index != -1)
				{
					udat_.et_cur[1]	=	index;
				}
				udat_.SetEditForPos(false);
			}
			else if (type_ == TYPE_MEMBERINFO || type_ == TYPE_MEMBERINFO_BENCH
					|| type_ == TYPE_MEMBERINFO2 || type_ == TYPE_MEMBERINFO_DISMISSAL)
			{
				//	確定
				listItems_	=	new Vector();
				// listItems_ starts as a copy of every member, in roster order.
				for (int i = 0 ; i < udat_.memberPDataist_.Size() ; i++)
				{
					data.PlayerData pdat	=	(data.PlayerData)(udat_.memberPDataist_.ElementAt(i));
					listItems_.AddElement(pdat);
				}
				
				if (type_ == TYPE_MEMBERINFO_BENCH)
				{
					// The bench view needs a chosen player; without one the form is removed at
					// once.
					if (playerData_ == null)
					{
						return Pop();
					}
					int pid	=	playerData_.id_;
					// Only the first 11 members are checked. Every one of them whose id differs
					// from the chosen player is dropped, while members past the eleventh stay in
					// listItems_.
					for (int i = 0 ; i < 11 ; i++)
					{
						data.PlayerData pdat	=	(data.PlayerData)(udat_.memberPDataist_.ElementAt(i));
						if (pdat.id_ != pid)
						{
							listItems_.RemoveElement(pdat);
						}
					}
					// When the removal leaves nothing, event 11 runs and the form closes instead
					// of showing an empty list.
					if (listItems_.Size() == 0)
					{
						apdat_.ExecEvent(11, null, null);
						return Pop();
					}
				}
			}
			else if (type_ == TYPE_MEMBERINFO_MINI)
			{
			}
			else if (type_ == TYPE_MEMBERINFO_EXPLAIN_P)
			{
			}
			else if (type_ == TYPE_LEAGUEINFO)
			{
				int join = udat_.GetMatchInfoJoin();
				// Join state 1 runs event 19 with the quest match name, and state 2 opens the
				// second league selection form; in both cases this form closes without building
				// rankings.
				if (join == 1)
				{
					data.QuestMatchData qmdat	=	apdat_.qmData_[udat_.selectQmId_];
					apdat_.ExecEvent(19, qmdat.name_, null);
					return Pop();
				}
				else if (join == 2)
				{
					formMan_.Push(new SubForm(TYPE_LEAGUESELECT2));
					return Pop();
				}
				
				// The last round index is matchEnemy_.Length - 1. When league_setu_ has reached
				// it, league selection is opened instead of the ranking view.
				data.LeagueData ldat	=	apdat_.leagueData_[udat_.selectLeagueId_];
				//	ループ防止
				if (udat_.league_setu_ == ldat.matchEnemy_.Length - 1)
				{
					formMan_.Push(new SubForm(TYPE_LEAGUESELECT2));
					return Pop();
				}
				
				listItems_	=	new Vector();
				scorerRecords_	=	new Vector();
				// SetScoreRanking fills both empty vectors for the selected league: team rankings
				// into listItems_ and scorer records into scorerRecords_.
				data.TeamData.SetScoreRanking(ldat, listItems_, scorerRecords_);
			}
			else if (type_ == TYPE_LEAGUESELECT2)
			{
				listItems_	=	new Vector();
				// Leagues are added from the highest index down, so listItems_[0] is the last available
				// league, and its explanation is laid out below.
				for (int i = apdat_.leagueData_.Length - 1; i >= 0; i--)
				{
					data.LeagueData ldat	=	apdat_.leagueData_[i];
					if (ldat.state_ == 1)
					{
						listItems_.AddElement(ldat);
					}
				}
				// With no league of state 1, a dialog is pushed and this form closes.
				if (listItems_.Size() == 0)
				{
					Push(MakeDialog("リーグが存在しません"));
					return	Pop();
				}
				// Leagues with id 1 to 4 each trigger their own introduction event (167 to 170).
				// CheckAlreadyEvent keeps each event from running again on later visits.
				for (int i = 0 ; i < listItems_.Size() ; i++)
				{
					data.LeagueData ldat	=	(data.LeagueData)listItems_.ElementAt(i);
					if (ldat.id_ == 1)
					{
						if (!apdat_.CheckAlreadyEvent(167))
						{
							apdat_.ExecEvent(167, null, null);
						}
					}
					else if (ldat.id_ == 2)
					{
						if (!apdat_.CheckAlreadyEvent(168))
						{
							apdat_.ExecEvent(168, null, null);
						}
					}
					else if (ldat.id_ == 3)
					{
						if (!apdat_.CheckAlreadyEvent(169))
						{
							apdat_.ExecEvent(169, null, null);
						}
					}
					else if (ldat.id_ == 4)
					{
						if (!apdat_.CheckAlreadyEvent(170))
						{
							apdat_.ExecEvent(170, null, null);
						}
					}
				}
				data.LeagueData firstLeague	=	(data.LeagueData)listItems_.ElementAt(0);
				textLay_	=	new TextLayout(false, true);
				firstLeague.SetLeagueInfoExplain(textLay_);
			}
			else if (type_ == TYPE_LEAGUESELECT3)
			{
			}
			else if (type_ == TYPE_MATCHNEXT)
			{
				int join = udat_.GetMatchInfoJoin();
				// Every path through this branch ends in Pop(). Join state 0 starts the next
				// battle unless the last league round was reached, state 1 always starts it, and
				// any other state asks for a choice through a dialog.
				if (join == 0)
				{
					data.LeagueData ldat	=	apdat_.leagueData_[udat_.selectLeagueId_];
					//	ループ防止
					if (udat_.league_setu_ == ldat.matchEnemy_.Length - 1)
					{
						return Pop();
					}
					else
					{
						apdat_.frmGame_.state_	=	2;
						apdat_.frmGame_.SetBattleData();
					}
					return Pop();
				}
				else if (join == 1)
				{
					apdat_.frmGame_.state_	=	2;
					apdat_.frmGame_.SetBattleData();
					return Pop();
				}
				else
				{
					formMan_.Push(MakeDialog("種目を決定してください"));
					return Pop();
				}
			}
			else if (type_ == TYPE_MATCHEND)
			{
			}
			else if (type_ == TYPE_MATCH_VICTORY)
			{
				// Cells of a 3 by 3 grid: cx = 160 / 3 = 53 wide starting at x 40, and cy = 40 / 3
				// = 13 deep counting down from z 210.
				int cx	=	(200 - 40) / 3;
				int cy	=	(210 - 170) / 3;

				int memberCount	=	udat_.memberPDataist_.Size();
				// All three arrays have one row per member. zsort_mhobj rows hold a member index
				// and its z, and w_vic_data rows hold a player id and a random value.
				zsort_mhobj	=	JTool.MakeArray<int[][]>(new int[] {memberCount, 2});
				w_vic_pos	=	new kairo.unity.m3d4.util3d.Vector3D[memberCount];
				w_vic_data	=	JTool.MakeArray<int[][]>(new int[] {memberCount, 2});
				for (int i = 0 ; i < (w_vic_pos.Length) ; i++)
				{
					// Because of i % 9, the tenth member reuses the first cell. For example, i = 7
					// gives col 1 and row 2, so cellX = 93 and cellZ = 184.
					int col	=	i % 9 % 3;
		 			int row	=	i % 9 / 3;
		 			int cellX	=	col * cx + 40;
		 			// Rows count back from 210, so each later row sits at a smaller z.
		 			int cellZ	=	210 - row * cy;
					
					w_vic_pos[i]	=	new kairo.unity.m3d4.util3d.Vector3D();
					// Inside its cell the player gets a random offset. Random(100) is mapped from
					// 0..99 onto the cell width cx, starting at cellX.
					w_vic_pos[i].x_	=	game.GameUtil.RateConvert(game.GameUtil.Random(100), 0, 99, cellX, cellX + cx, true);
					// Depth runs from cellZ down to cellZ - cy, the mirror image of the x range above.
					w_vic_pos[i].z_	=	game.GameUtil.RateConvert(game.GameUtil.Random(100), 0, 99, cellZ, cellZ - cy, true);
					
					data.PlayerData pdat	=	(data.PlayerData)(udat_.memberPDataist_.ElementAt(i));
					w_vic_data[i][0]	=	pdat.id_;
					// The second value is Random(20) offset by 5.
					w_vic_data[i][1]	=	game.GameUtil.Random(20) + 5;
				}
				
				for (int i = 0 ; i < w_vic_pos.Length ; i++)
				{
					zsort_mhobj[i][0]	=	i;
					zsort_mhobj[i][1]	=	(int)w_vic_pos[i].z_;
				}
				
				// Exchange sort on the z column that swaps both columns together, so the index
				// still points to its member. Afterwards rows ascend by z: z values [200,180,190]
				// become (1,180), (2,190), (0,200).
				for (int i = 0 ; i < zsort_mhobj.Length - 1 ; i++)
				{
					for (int j = zsort_mhobj.Length - 1 ; j > i ; j--)
					{
						if (zsort_mhobj[i][1] > zsort_mhobj[j][1])
						{
							int tmp	=	zsort_mhobj[j][1];
							zsort_mhobj[j][1]	=	zsort_mhobj[i][1];
							zsort_mhobj[i][1]	=	tmp;
							tmp	=	zsort_mhobj[j][0];
							zsort_mhobj[j][0]	=	zsort_mhobj[i][0];
							zsort_mhobj[i][0]	=	tmp;
						}
					}
				}
				
				// Sets up five firework slots: the middle three have a rate of 200 and the end
				// slots 0, all counters start at zero and the shared wait is 5.
				fw_goRate	=	new int[] { 0,	200, 200, 200,		0 };
				fw_cnt		=	new int[] { 0,	0,	0,	0,		0 };
				fw_pos		=	JTool.MakeArray<int[][]>(new int[] { 5, 2});
				fw_zsort	=	JTool.MakeArray<int[][]>(new int[] { 5, 2});
				fw_commonWait = 5;
			}
			else if (type_ == TYPE_FAN_FANACT)
			{
				listItems_	=	new Vector();
				for (int i = 0 ; i < apdat_.fanActData_.Length ; i++)
				{
					data.FanActData fad	=	apdat_.fanActData_[i];
					// Entries with state_ 0 are left out; if none remain, a dialog is shown and
					// the form closes.
					if (fad.state_ == 0)
					{
						continue;
					}
					listItems_.AddElement(fad);
				}
				if (listItems_.Size() == 0)
				{
					Push(MakeDialog("項目がありません。"));
					return	Pop();
				}
			}
			else if (type_ == TYPE_FAN_FANACT2)
			{
				data.FanActData fad	=	fanActData_;
				textLay_	=	new TextLayout(false, true);
				textLay_.SetSize(124, 47);
				textLay_.SetColor(SC_WINDOW_BLACK);
				textLay_.SetLineSpace(5);
				textLay_.SetText(fad.explain_);
				textLay_.Flush();
			}
			else if (type_ == TYPE_FAN_FANACT_EF2)
			{
				data.FanActData fad	=	fanActData_;
				
				// FARESULT_RATE is used as cumulative upper bounds. rnd is drawn against the last
				// bound, and the first index whose bound exceeds rnd becomes fa_result. With
				// bounds [50,80,100] and rnd 65, the result is 1.
				int rnd = game.GameUtil.Random(data.FanActData.FARESULT_RATE[data.FanActData.FARESULT_RATE.Length - 1]);
				for (int i = 0; i < data.FanActData.FARESULT_RATE.Length; i++)
				{
					if (rnd < data.FanActData.FARESULT_RATE[i])
					{
						data.FanActData.fa_result	= i;
						break;
					}
				}
				// Fixes the meter slot order: slot 0 shows id 3, the rank meter, and slots 1 to 3
				// show ids 0, 1 and 2.
				data.FanActData.fa_id[0]	=	3;
				data.FanActData.fa_id[1]	=	0;
				data.FanActData.fa_id[2]	=	1;
				data.FanActData.fa_id[3]	=	2;
				// The cap is found by mapping rank_ over 0 to 6 onto the range effLimit_[0] to
				// effLimit_[1].
				int limit	=	game.GameUtil.RateConvert(fad.rank_,
							0, 6,
							fad.effLimit_[0], fad.effLimit_[1], true);
				for (int i = 0; i < data.FanActData.fa_id.Length; i++)
				{
					int id	=	data.FanActData.fa_id[i];
					
					if (id == 3)
					{
						int diff	=	fad.difficult_;
						if (fad.rank_ == 6)
						{
							// 最高ランクになると、難易、優先度の設定が不要になる
							diff	=	0;
						}
						// The rank meter animates over the gap between FA2_ANIME_TIME[5] and [6],
						// showing rankPoint_ out of 100 at a rank up to 6.
						SetMeterParamRank(i, FA2_ANIME_TIME[6] - FA2_ANIME_TIME[5], fad.rankPoint_, 100, fad.rank_, 6, diff);
						SetMeterParamDispAdd(i, id, fad.rankPoint_);
					}
					else
					{
						// 現在のハート
						int heart	=	data.FanActData.GetFanEva(data.FanActData.fa_id[i]);
						// 効果 加算後
						int fa_effect	=	game.GameUtil.RateConvert(fad.rank_,
									0, 6,
									fad.eff_[id][0], fad.eff_[id][1], true);
						// Id 1 skips GetAddEvaLimitOver, so its gain is not reduced by limit; the
						// other ids pass through it with the current heart value.
						if (data.FanActData.fa_id[i] != 1) {
							fa_effect	=	data.FanActData.GetAddEvaLimitOver(data.FanActData.fa_id[i], heart, fa_effect, limit);
						}
						// Heart meters use 10000 as their maximum and animate over the same span
						// as the rank meter.
						SetMeterParam(i, FA2_ANIME_TIME[6] - FA2_ANIME_TIME[5], heart, 10000, fa_effect);
						SetMeterParamDispAdd(i, id, data.FanActData.GetFanDispParam(heart, id));
					}
				}
				
				listItems_	=	new Vector();
				// Takes the first 11 members, then swaps each position with a random position,
				// skipping a draw that picks the same position.
				for (int i = 0 ; i < 11 ; i++)
				{
					listItems_.AddElement(udat_.memberPDataist_.ElementAt(i));
				}
				for (int i = 0 ; i < listItems_.Size() ; i++)
				{
					data.PlayerData pdat	=	(data.PlayerData)listItems_.ElementAt(i);
					int j	=	game.GameUtil.Random(listItems_.Size());
					if (j == i)
					{
						continue;
					}
					listItems_.SetElementAt(listItems_.ElementAt(j), i);
					listItems_.SetElementAt(pdat, j);
				}
			}
			else if (type_ == TYPE_FAN_SPONSOR)
			{
				// The two passes put state 1 sponsors first and state 2 sponsors after them, each
				// group in array order; sponsors in other states are not listed.
				listItems_	=	new Vector();
				for (int i = 0 ; i < apdat_.sponsorData_.Length ; i++)
				{
					data.SponsorData sdat	=	apdat_.sponsorData_[i];
					if (sdat.state_ == 0)	//	非存在を弾く
					{
						continue;
					}
					if (sdat.state_ == 1)
					{
						listItems_.AddElement(apdat_.sponsorData_[i]);
					}
				}
				for (int i = 0 ; i < apdat_.sponsorData_.Length ; i++)
				{
					data.SponsorData sdat	=	apdat_.sponsorData_[i];
					if (sdat.state_ == 0)	//	非存在を弾く
					{
						continue;
					}
					if (sdat.state_ == 2)
					{
						listItems_.AddElement(apdat_.sponsorData_[i]);
					}
				}
			}
			else if (type_ == TYPE_FAN_SPONSOR2)
			{
				data.SponsorData sdat	=	sponsorData_;
				textLay_	=	new TextLayout(false, true);
				textLay_.SetSize(124, 47);
				textLay_.SetColor(SC_WINDOW_BLACK);
				textLay_.SetLineSpace(5);
				textLay_.SetText(sdat.explain_);
				textLay_.Flush();
			}
			else if (type_ == TYPE_FAN_SPONSOR_EF2)
			{
				data.SponsorData sdat	=	sponsorData_;
				// The negotiation result is set from the sponsor's feelPt_ and difficult_ before
				// the music starts.
				udat_.SetNegotiateResult(sdat.feelPt_, sdat.difficult_);
				apdat_.PlayBgm(4);
			}
			else if (type_ == TYPE_TENANT_STRENGTH || type_ == TYPE_TENANT_VAC)
			{
			 	// The vacancy view leaves out the stadium and both training areas, and both views
			 	// skip tenants with state_ 0. An empty list ends in a dialog and closes the form.
			 	listItems_	=	new Vector();
				for (int i = 0 ; i < apdat_.tenantData_.Length ; i++)
				{
					data.TenantData tdat	=	apdat_.tenantData_[i];
					if (type_ == TYPE_TENANT_VAC)
					{
						if (tdat.id_		==	data.TenantData.TENANT_ID_STADIUM ||
							tdat.id_			==	data.TenantData.TENANT_ID_TRAININGAREA ||
							tdat.id_			==	data.TenantData.TENANT_ID_TRAININGAREA_SPRED)
						{	continue;	}	//	固定会話
					}
					if (tdat.state_ == 0)	//	非存在を弾く
					{
						continue;
					}
					listItems_.AddElement(tdat);
				}
				if (listItems_.Size() == 0)
				{
					Push(MakeDialog("施設がありません。"));
					return	Pop();
				}
				
				data.TenantData firstTenant	=	(data.TenantData)listItems_.ElementAt(0);
				// An explanation is laid out only when the first listed tenant is a training area
				// or stadium tenant; otherwise textLay_ is left unchanged.
				if (firstTenant.IsTAreaOrStadiumTenant())
				{
					textLay_	=	new TextLayout(false, true);
					textLay_.SetSize(192, 33);
					textLay_.SetColor(SC_WINDOW_BLACK);
					textLay_.SetLineSpace(5);
					textLay_.SetText(firstTenant.explain_);
					textLay_.Flush();
				}
			}
			else if (type_ == TYPE_TENANT_VAC2)
			{
			}
			else if (type_ == TYPE_TENANT_STRENGTH2)
			{
			}
//			施設レベルアップ準備
			else if (type_ == TYPE_TENANT_LVUP)
			{
				// tenantDataId_ selects the tenant. Its price and upkeep meters use int.MaxValue
				// as their ceiling, with increases from GetLvUpAddParam in slots 0 and 1.
				data.TenantData tdat	=	apdat_.tenantData_[tenantDataId_];
				int[]	addParams	=	tdat.GetLvUpAddParam();
				SetMeterParam(0, TLUP_ANIME_TIME[5] - TLUP_ANIME_TIME[4], tdat.paramUsePrice_,	int.MaxValue, addParams[0]);
				SetMeterParam(1, TLUP_ANIME_TIME[5] - TLUP_ANIME_TIME[4], tdat.paramKeepCost_,	int.MaxValue, addParams[1]);
				for (int i = 0 ; i < tdat.paramResearch_.Length ; i++)
				{
					// Research meters fill slots 2 and up, matching addParams[2 + i] from
					// GetLvUpAddParam.
					SetMeterParam(2 + i, TLUP_ANIME_TIME2[3] - TLUP_ANIME_TIME2[2], tdat.paramResearch_[i], int.MaxValue, addParams[2 + i]);
				}
			}
			else
			{
				// Any type not handled above is passed to Init2, and its result is returned in
				// place of true.
				return Init2();
			}
			
			return true;
		}
	}
}
