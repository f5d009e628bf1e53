/*
 * Runs a league season, quest-match results, post-match statistics and the squad-editing screens.
 * Update_league simulates every pairing of the current round, with the user's own match taking the
 * real score from gm_. It accumulates each slot's row in league_data_ and re-ranks the table.
 * League_update calls it once per round and then calls League_finish after the last round, which
 * awards trophies, scripts and the fan bonus from the user's final rank. ChangeEditPhase drives
 * the editing screen, and entering phase 10 rebuilds the position rows through
 * SetMemberChangeList.
 */
using System;
using form;
using data;
using main;
using java.util;
using java.lang;
using kairo.common;
using kairo.common.cfg;
using kairo.unity.form;
using kairo.unity.util;

namespace game
{
	public partial class UserData
	{
		/// <summary>
		/// Returns the slot of the user's next opponent and which side the user occupies (0 when
		/// the user is the first slot of the pairing, 1 when second). The result is the shared
		/// array retNextBattleData, so a later call overwrites what an earlier caller holds.
		/// </summary>
		public int[] GetNextBattleLeagueIndex(int setu)
		{
			// A league of league_teamNum_ teams has league_teamNum_ - 1 rounds, so the final round
			// index has no next battle.
			if (setu == league_teamNum_ - 1) {
				return null;
			}

			LeagueData league_data = apdat_.leagueData_[selectLeagueId_];
			// Fills league_fightCombi_ with the slot pairings of round setu; each entry is a pair
			// of indices into matchEnemy_.
			SetFightCombi(setu);
			for (int i = 0; i < league_fightCombi_.Length; i++) {
				// Team id 0 marks the user, so the pairing holding a 0 is the user's match and the
				// other slot is returned.
				if (league_data.matchEnemy_[league_fightCombi_[i][0]] == 0) {
					retNextBattleData[0] = league_fightCombi_[i][1];
					retNextBattleData[1] = 0;
					return retNextBattleData;
				} else if (league_data.matchEnemy_[league_fightCombi_[i][1]] == 0) {
					retNextBattleData[0] = league_fightCombi_[i][0];
					retNextBattleData[1] = 1;
					return retNextBattleData;
				}
			}

			// Reached only when no pairing of the round contains the user.
			return null;
		}

		// teamId: ユーザーが 0
		public int[] GetLeagueData(int teamId)
		{
			// Finds the slot whose team id matches and returns that slot's row of league_data_.
			// The row is returned by reference, so writes through it, such as the rank set in
			// Update_league, change the table itself. Returns null when the team is not in the
			// selected league.
			LeagueData league_data = apdat_.leagueData_[selectLeagueId_];
			for (int i = 0; i < league_data.matchEnemy_.Length; i++) {
				if (league_data.matchEnemy_[i] == teamId) {
					return league_data_[i];
				}
			}
			return null;
		}
		
		/// <summary>
		/// Same slot search as GetLeagueData, but yields the slot index, or -1 when the team is
		/// absent.
		/// </summary>
		public int GetLeagueDataIndex(int teamId)
		{
			LeagueData league_data = apdat_.leagueData_[selectLeagueId_];
			for (int i = 0; i < league_data.matchEnemy_.Length; i++) {
				if (league_data.matchEnemy_[i] == teamId) {
					return i;
				}
			}
			return -1;
		}
		
		/// <summary>
		/// Must be called once after each played round: the round is simulated with the current
		/// league_setu_ before the counter advances. Returns true when that round was the last one
		/// and the season has been closed.
		/// </summary>
		public bool League_update()
		{
			Update_league();
			this.league_setu_++;
			if (this.league_setu_ == league_teamNum_-1) {
				League_finish();
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Clears only the league goal counters on members and teams. The points, wins and ranks in
		/// league_data_ are left intact, which League_finish relies on when it reads the user's
		/// rank right after this call.
		/// </summary>
		public void League_resetScore()
		{
			// member
			for (int i = 0; i < memberPDataist_.Size(); i++) {
				PlayerData pdata = (PlayerData)memberPDataist_.ElementAt(i);
				pdata.game_goalInLeague_ = 0;
			}
			
			// team
			for (int i = 0; i < apdat_.tData_.Length; i++) {
				TeamData team = apdat_.tData_[i];
				for (int j = 0; j < team.goalScore_.Length; j++) {
					team.goalScore_[j] = 0;
				}
			}
		}
		
		// 最終試合結果を確認してイベント処理を行う
		public void League_finish()
		{
			// Does nothing unless league_setu_ has reached the final round. League_update already
			// checks this before calling, so the check only matters for other callers.
			LeagueData league_data = apdat_.leagueData_[selectLeagueId_];
			if (league_setu_ == league_teamNum_-1) {
				League_resetScore();
				// Index 7 of a league row holds the rank that Update_league assigned, 1 being
				// first.
				int[] ldata = GetLeagueData(0);
				if (ldata[7] == 1) {
					// A champion whose trophy_ is already 4 gets the second script instead of the
					// first.
					if (league_data.trophy_ != 4) {
						apdat_.ExecuteScript(league_data.execsScript_, true);
					} else {
						apdat_.ExecuteScript(league_data.execsScript2_, true);
					}
					if(Config.DEBUG_CMD) { Log.Info("■UserData.java league_finish() league_data.trophy_ = " + league_data.trophy_ ); }

					// fan bonus
					FanBonusData fbdat = null;
					// League ids 0 to 4 each select their own fan-bonus entry. Any other id leaves
					// fbdat null, and the bonus is skipped.
					if (league_data.id_ == 0) { fbdat = apdat_.fanBonus_[FanBonusData.FB_LEAGUE_AMA]; }
					else if (league_data.id_ == 1) { fbdat = apdat_.fanBonus_[FanBonusData.FB_LEAGUE_REGI]; }
					else if (league_data.id_ == 2) { fbdat = apdat_.fanBonus_[FanBonusData.FB_LEAGUE_ALL]; }
					else if (league_data.id_ == 3) { fbdat = apdat_.fanBonus_[FanBonusData.FB_LEAGUE_WORLD]; }
					else if (league_data.id_ == 4) { fbdat = apdat_.fanBonus_[FanBonusData.FB_LEAGUE_BRIRILIN]; }
					if (fbdat != null) {
						// The bonus is granted only once: state 0 moves to 1 and three values from
						// the save data are stored as the achievement day. A later championship
						// finds state 1 and changes nothing.
						if (fbdat.state_ == 0) {
							fbdat.ChangeState(1);
							fbdat.achiveDay_[0] = apdat_.save_.ints[1];
							fbdat.achiveDay_[1] = apdat_.save_.ints[2];
							fbdat.achiveDay_[2] = apdat_.save_.ints[3];
						}
					}
				} else {
					// Non-champions get the third script, with their rank passed as a string
					// argument.
					apdat_.ExecuteScript(league_data.execsScript3_, true, ldata[7]+"");
				}

				// Every finishing team gets trophy level 1, which the top three then raise: rank 1
				// gives 4, rank 2 gives 3, and rank 3 gives 2.
				league_data.SetGetTrophy(1);
				// 3位以内の場合、トロフィーを変更
				if (ldata[7] >= 1 && ldata[7] <= 3) {
					if (ldata[7] == 1) {
						league_data.SetGetTrophy(4);
					} else if (ldata[7] == 2) {
						league_data.SetGetTrophy(3);
					} else if (ldata[7] == 3) {
						league_data.SetGetTrophy(2);
					}
				}
				if(Config.DEBUG_CMD) { Log.Info("■UserData.java league_finish() 最終順位 = " + ldata[7]); }
				league_data.userPriOlder_ = ldata[7];
				// Builds the next season's order: the value in column 8 of each row is stored at
				// position rank-1. For example, the slot ranked 2nd lands in matchEnemyNext_[1].
				for (int i = 0; i < league_data_.Length; i++) {
					int index = league_data_[i][8];
					int userRank = league_data_[i][7];
					league_data.matchEnemyNext_[userRank-1] = index;
				}

				SetMatchInfoJoin(2);
			}
		}
		
		// === Quest Match ===
		public void Qm_update()
		{
			// The index advances before the check, so it equals matchEnemy_.Length right after the
			// final opponent has been played.
			battleQmIndex_++;
			QuestMatchData qm_data = apdat_.qmData_[selectQmId_];
			// Trophy level 1 is set on every result, and only clearing the final match raises it
			// to 4.
			qm_data.SetGetTrophy(1);			
			if (gm_.score_[0] > gm_.score_[1]) {
				// After winning the last match the quest is deselected (-1) and the game form
				// returns to state 0. A win before that only fires event 134 with the quest name,
				// and the quest continues.
				if (battleQmIndex_ == qm_data.matchEnemy_.Length) {
					selectQmId_ = -1;
					apdat_.frmGame_.ChangeState(0);
					if (gm_.score_[0] > gm_.score_[1]) {
						if (qm_data.trophy_ != 4) {
							apdat_.ExecuteScript(qm_data.execsScript_, true);
						} else {
							apdat_.ExecuteScript(qm_data.execsScript2_, true);
						}
						qm_data.SetGetTrophy(4);
					}

					SetMatchInfoJoin(2);
				} else {
					apdat_.ExecEvent(134, qm_data.name_, null);
				}
			} else if (gm_.score_[0] == gm_.score_[1]) {
				// A draw or a loss ends the quest run through SetMatchInfoJoin(2). On a loss,
				// event 136 plays the first time and event 137 on every later loss.
				apdat_.ExecEvent(135, null, null);

				SetMatchInfoJoin(2);
			} else {
				if (!apdat_.CheckAlreadyEvent(136)) {
					apdat_.ExecEvent(136, null, null);
				} else {
					apdat_.ExecEvent(137, null, null);
				}

				SetMatchInfoJoin(2);
			}
		}
		
		// 連盟試合結果の再計算
		public void Update_league()
		{
			// Simulates all pairings of round league_setu_ and writes the results into
			// league_fightResult_ and league_data_, then re-ranks every slot.
			LeagueData league_data = apdat_.leagueData_[selectLeagueId_];

			SetFightCombi(league_setu_);

			for (int i = 0; i < league_fightCombi_.Length; i++) {
				int slot1 = league_fightCombi_[i][0];
				int slot2 = league_fightCombi_[i][1];
				int matchEnemyId1 = league_data.matchEnemy_[slot1];
				int matchEnemyId2 = league_data.matchEnemy_[slot2];
				TeamData team = apdat_.tData_[matchEnemyId1];
				TeamData team2 = apdat_.tData_[matchEnemyId2];

				// Each side's goals come from its own offence against the other side's defence, so
				// the two results are drawn independently.
				int calGoal = GetTeamScore(team.war_offence_, team2.war_deffence_);
				int calGoal2 = GetTeamScore(team2.war_offence_, team.war_deffence_);

				//チームID = 0(ユーザー)の時は実際の試合結果を使う
				if (league_data.matchEnemy_[slot1] == 0 || league_data.matchEnemy_[slot2] == 0) {
					// The real match score is oriented by slot. If the user is the second slot,
					// score_[1] becomes the first slot's goals, so calGoal always belongs to
					// slot1.
					if (league_data.matchEnemy_[slot1] == 0) {
						calGoal  = gm_.score_[0];
						calGoal2 = gm_.score_[1];
					} else {
						calGoal  = gm_.score_[1];
						calGoal2 = gm_.score_[0];
					}
				}
				
				//連盟の勝ち負けの結果を保持する
				league_fightResult_[i][0] = calGoal;
				league_fightResult_[i][1] = calGoal2;
				
				//連盟のチーム達の得点・失点
				league_data_[slot1][4] += calGoal;
				league_data_[slot1][5] += calGoal2;
				// Column 4 is goals for, 5 is goals against and 6 is the difference recomputed
				// from the totals. For example, 7 scored and 3 conceded store 4.
				league_data_[slot1][6] = league_data_[slot1][4] - league_data_[slot1][5];
				
				league_data_[slot2][4] += calGoal2;
				league_data_[slot2][5] += calGoal;
				league_data_[slot2][6] = league_data_[slot2][4] - league_data_[slot2][5];
				
				//連盟のチーム達の勝ち負けを決定する
				if (calGoal > calGoal2) {
					League_setFightResult(0, slot1);
					League_setFightResult(2, slot2);
				} else if (calGoal == calGoal2){
					League_setFightResult(1, slot1);
					League_setFightResult(1, slot2);
				} else {
					League_setFightResult(0, slot2);
					League_setFightResult(2, slot1);
				}

				// The flag passed to SetScore is true only for team id 0, the user.
				if (matchEnemyId1 == 0) {
					team.SetScore(calGoal, true);
				} else {
					team.SetScore(calGoal, false);
				}
				if (matchEnemyId2 == 0) {
					team2.SetScore(calGoal2, true);
				} else {
					team2.SetScore(calGoal2, false);
				}
			}
			
			// Each display row starts as {team id, points, goal difference}, taken from the slot
			// rows.
			for (int i = 0; i < league_dispOlder_.Length; i++) {
				league_dispOlder_[i][0] = league_data.matchEnemy_[i];
				league_dispOlder_[i][1] = league_data_[i][0];
				league_dispOlder_[i][2] = league_data_[i][6];
			}
			
			//着順ソートの順列にはPoint > 得点差順で順列登録			
			for (int i=0; i<league_dispOlder_.Length-1; i++) {
				for (int j=league_dispOlder_.Length-1; j>i; j--) {
					if (league_dispOlder_[j][1] > league_dispOlder_[i][1] || (league_dispOlder_[j][1]==league_dispOlder_[i][1] && league_dispOlder_[j][2] > league_dispOlder_[i][2])) {
						int temp = league_dispOlder_[i][0];
						league_dispOlder_[i][0] = league_dispOlder_[j][0];
						league_dispOlder_[j][0] = temp;
						temp = league_dispOlder_[i][1];
						league_dispOlder_[i][1] = league_dispOlder_[j][1];
						league_dispOlder_[j][1] = temp;
						temp = league_dispOlder_[i][2];
						league_dispOlder_[i][2] = league_dispOlder_[j][2];
						league_dispOlder_[j][2] = temp;
					}
				}
			}

			// Rank is the 1-based sorted position, written into column 7 of the team's own row
			// through GetLeagueData.
			for (int i = 0; i < league_dispOlder_.Length; i++) {
				int matchId = league_dispOlder_[i][0];
				int[] ldata = GetLeagueData(matchId);
				ldata[7] = i+1;
			}
		}

		// 各結果入力
		public void League_setFightResult(int league_result, int team_id)
		{
			// team_id is a slot index into league_data_. Result 0 is a win (+3 points, column 1),
			// result 1 a draw (+1 point, column 2) and result 2 a loss (column 3, no points).
			if (league_result == 0) {
				league_data_[team_id][0] += 3;
				league_data_[team_id][1]++;
			} else if (league_result == 1){
				league_data_[team_id][0]++;
				league_data_[team_id][2]++;
			} else if (league_result == 2) {
				league_data_[team_id][3]++;
			}
		}
		
		//自ゴールの乱数計算
		public int GetTeamScore(int t1_offence, int t2_deffence)
		{
			// Returns a simulated goal count from 0 to 7 for one side. A non-negative difference
			// is mapped from 0..WARP_SUB_MAX through the PLUS table, and a negative one from
			// WARP_SUB_MIN..0 through the MINUS table, giving one value per temp_param entry.
			int result =  t1_offence - t2_deffence;

			int ans = 0;
			for (int i = 0; i < temp_param.Length; i++) {
				if (result >= 0) {
					temp_param[i] = GameUtil.RateConvert(result, 0, WARP_SUB_MAX, 
					                                     WARPSUB_BATTLESCORE_PLUS[i][0], WARPSUB_BATTLESCORE_PLUS[i][1], true);
				} else {
					temp_param[i] = GameUtil.RateConvert(result, WARP_SUB_MIN, 0, 
					                                     WARPSUB_BATTLESCORE_MINUS[i][0], WARPSUB_BATTLESCORE_MINUS[i][1], true);
				}
			}

			// Values here are in hundredths of a goal: entries 0 and 1 bound the base roll, and
			// entries 2 to 5 are compared against Random(100) to halve, double, add 100 or
			// subtract 100.
			ans = GameUtil.Random(temp_param[1] - temp_param[0]) + temp_param[0];
			if (GameUtil.Random(100) < temp_param[2]) { 
				ans = ans / 2;
			}
			if (GameUtil.Random(100) < temp_param[3]) {
				ans = ans * 2;
			}
			if (GameUtil.Random(100) < temp_param[4]) {
				ans = ans + 100;
			}
			if (GameUtil.Random(100) < temp_param[5]) {
				ans = ans - 100;
			}
			// Dividing by 100 truncates. For example, a base of 250 that is halved gives 125,
			// which becomes 1 goal. Negative totals clamp to 0, and anything from 8 up is held at
			// 7.
			ans = AppData.ClampMin(ans / 100, 0);

			if (ans >= 8) {
				ans = 7;
			}

			return ans;
		}
		
		//試合後のパラメータ計算
		public void Update_gameParam()
		{
			// Side 0 of gm_ is treated as the user's team throughout: its result drives the
			// rating, the streak, the player records and the supervisor wins.
			TeamData team = apdat_.tData_[gm_.teamId_[0]];
			TeamData team2 = apdat_.tData_[gm_.teamId_[1]];

			bool is_win  = false;
			bool is_draw = false;
			bool is_lose = false;
			if (gm_.score_[0] > gm_.score_[1]) {
				is_win = true;
			} else if (gm_.score_[0] == gm_.score_[1]) {
				is_draw = true;
			} else {
				is_lose = true;
			}

			int matchInfoJoin = GetMatchInfoJoin();
			
			// A positive difference means the user's team had the higher potential, so a win earns
			// less (5 falling to 1 over 0..50), while an upset win with a negative difference
			// earns up to 30.
			int differntialValue_ = team.warPotential_ - team2.warPotential_;
			// Snapshot of potential taken before AddTeamEva, so the match evaluation below
			// measures the change the match produced. An unchanged potential sits midway in the
			// -20..20 range, on the 0..1000 scale.
			int dlValue = team.warPotential_;
			int benefitValue = 0;
			if (is_win) {
				if (differntialValue_ >= 0) {
					benefitValue += GameUtil.RateConvert(differntialValue_, 0, 50, 5, 1, true);//勝利
				} else {
					benefitValue += GameUtil.RateConvert(differntialValue_, 0, -50, 5, 30, true);//大勝利
				}
			} else if (is_draw) {
				benefitValue += GameUtil.RateConvert(differntialValue_, -50, 50, 6, -3, true);//引分け
			} else {
				benefitValue += GameUtil.RateConvert(differntialValue_, -50, 50, 0, -6, true);//敗北
			}
			team.AddTeamEva(benefitValue);

			game_matchEva_ = GameUtil.RateConvert(team.warPotential_ - dlValue, -20, 20, 0, 1000, true);

			// ---
			// 連勝数を更新する
			if (is_win) {
				game_winConsecutive_++;
			} else {
				game_winConsecutive_ = 0;
			}


			// ---
			// 増えた観客の合計に加算する
			customer_total_ += apdat_.frmSoccer_.customerNum[0];
			//月ごとのお客さんの数
			customer_month_[apdat_.save_.ints[2]] += apdat_.frmSoccer_.customerNum[0];

			
			// ---
			// パラメータ増減
			for (int j = 0; j < 11; j++) {
				PlayerData pdat = (PlayerData)memberPDataist_.ElementAt(j);
				//試合数を保存
				pdat.matchNum_ = pdat.matchNum_ + 1;
				
				//得点数の連続数を保存
				int goalScore = 0;
				// A player who scores twice appears twice in the scorer list, so goalScore counts
				// every goal, not just whether the player scored.
				for (int k = 0; k < gm_.scorerListUserTeam.Size(); k++) {
					int playerId = ((JInteger)gm_.scorerListUserTeam.ElementAt(k)).IntValue();
					if (playerId == pdat.id_) { goalScore++; }
				}
				if (goalScore > 0) {
					pdat.game_goalConsecutive_++;
				} else {
					pdat.game_goalConsecutive_ = 0;
				}
				
				//得点数を保存
				if (matchInfoJoin == 0) {
					pdat.game_goalInLeague_ += goalScore;
				}
				pdat.game_goalTotal_ += goalScore;
			}
			
			//自チーム監督の勝利数
			if (is_win) {
				apdat_.svisorData_[selectSupervisorId_].winTotal_++;
			}
			
			//スポンサーの満足度を更新
			SponsorData.UpdateSatisFactPoint();
			
			//TRIAL用戦績記録
			if (is_win) {
				AddTestPlayerParam(1, 1);
			} else if (is_draw) {
				AddTestPlayerParam(2, 1);
			} else {
				AddTestPlayerParam(3, 1);
			}
			
			AddTPlayBattleRecode(gm_.teamId_[1], gm_.score_[0], gm_.score_[1]);
			
			//観客数記録
			RecordAddCustomerNum(apdat_.frmSoccer_.customerNum[0]);
		}
		
		// 選手編成フェーズ移動
		public void ChangeEditPhase(int next_phase, bool isSoccerForm)
		{
			// Every phase change restarts the phase counter. Phase 10 rebuilds the position rows,
			// and phases 0, 1, 6 and 7 set their own soft-key labels.
			phase_ = next_phase;
			phaseCnt_ = 0;
			if (phase_ == 10) {
				SetMemberChangeList();
				editMemDispMode = 0;
			}
			if (phase_ == 0) {
				FormationData.UpdateStamemRole();
				if (!isSoccerForm) {
					FormBase frm = formMan_.GetTopForm();
					frm.SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[2], null, null);
				} else {
					FormBase frm = formMan_.GetTopForm();
					frm.SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[0], null, null);
				}
			} else if (phase_ == 6) {
				FormBase frm = formMan_.GetTopForm();
				frm.SetSoftLabel(AppData.softLabels_[6], AppData.softLabels_[2], null, null);
				emdm_cnt = 0;
			} else if (phase_ == 7) {
				FormBase frm = formMan_.GetTopForm();
				frm.SetSoftLabel(AppData.softLabels_[11], AppData.softLabels_[2], null, null);
			} else if (phase_ == 1) {
				FormBase frm = formMan_.GetTopForm();
				frm.SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[2], null, null);
			}

			//選択中フォーメーションのカーソルとスクロール位置
			if (phase_ == 0) {
				// In phases 0 and 9 the cursor moves to the selected formation, and the list
				// scrolls in rows of 3 so that the cursor's row stays within a 3-row window. For
				// example, index 10 is row 3, and with scroll 0 the check 0+3 <= 3 sets scroll to
				// 1.
				FormationData dat = apdat_.formationData_[selectFormationId_];
				int et_fid = editTest_formation.IndexOf(dat);
				if (et_fid != -1) {
					et_cur[1] = et_fid;
					int iColNum  = 3;
					if (scrollValue_ > (et_cur[1] / iColNum)) {
						scrollValue_ = et_cur[1] / iColNum;
					}
					if (scrollValue_ + iColNum <= ((et_cur[1]) / iColNum)) {
						scrollValue_ = ((et_cur[1]) / iColNum) - iColNum + 1;
					}
				}
			}else if (phase_ == 9) {
				FormationData dat = apdat_.formationData_[selectFormationId_];
				int et_fid = editTest_formation.IndexOf(dat);
				if (et_fid != -1) {
					et_cur[1] = et_fid;
					int iColNum = 3;
					if (scrollValue_ > (et_cur[1] / iColNum)) {
						scrollValue_ = et_cur[1] / iColNum;
					}
					if (scrollValue_ + iColNum <= ((et_cur[1]) / iColNum)) {
						scrollValue_ = ((et_cur[1]) / iColNum) - iColNum + 1;
					}
				}
			}
			// Checked after the phase 0/9 positioning, so it uses whatever cursor is current. Bit
			// 2 of the formation's flag selects label 12 or label 13.
			if(phase_ == 1 && et_cur[1] < editTest_formation.Size())
			{
				FormationData dat = (FormationData)editTest_formation.ElementAt(et_cur[1]);
				if(BitUtil.Check(dat.flag_,  2))
				{
					FormBase frm = formMan_.GetTopForm();
					frm.SetSoftLabel(AppData.softLabels_[12], AppData.softLabels_[2], null, null);
				}else
				{
					FormBase frm = formMan_.GetTopForm();
					frm.SetSoftLabel(AppData.softLabels_[13], AppData.softLabels_[2], null, null);
				}
			}
		}

		// 編集シーンで使用する配列
		public void SetMemberChangeList()
		{
			// リストの初期化
			if (editTest_fw.Size() > 0) { editTest_fw.RemoveAllElements(); }
			if (editTest_mf.Size() > 0) { editTest_mf.RemoveAllElements(); }
			if (editTest_df.Size() > 0) { editTest_df.RemoveAllElements(); }
			if (editTest_gk.Size()  > 0) { editTest_gk.RemoveAllElements();  }
			if (editTest_temp.Size() > 0) { editTest_temp.RemoveAllElements(); }
			if (editTest_category.Size() > 0) { editTest_category.RemoveAllElements(); }
			
			// Slot 0 of the formation is always the goalkeeper. For the other slots, role codes 6
			// to 8 go to defence, 3 to 5 to midfield and 0 to 2 to forwards, each entry stored as
			// {first value, role, slot index}.
			int [][]formationSlot = apdat_.formationData_[selectFormationId_].formation_;
			editTest_gk.AddElement(new int[] {formationSlot[0][0], formationSlot[0][1], 0});
			for (int i = 1; i < formationSlot.Length; i++) {
				if (formationSlot[i][1] >= 6 && formationSlot[i][1] <= 8) {
					editTest_df.AddElement(new int[] {formationSlot[i][0], formationSlot[i][1], i});
				} if (formationSlot[i][1] >= 3 && formationSlot[i][1] <= 5) {
					editTest_mf.AddElement(new int[] {formationSlot[i][0], formationSlot[i][1], i});
				} if (formationSlot[i][1] >= 0 && formationSlot[i][1] <= 2) {
					editTest_fw.AddElement(new int[] {formationSlot[i][0], formationSlot[i][1], i});
				}
			}
			
			// An empty line gets a placeholder whose slot index is -1, so each row has at least
			// one entry.
			if (editTest_df.Size() == 0) { editTest_df.AddElement(new int[] {0, 0, -1}); }
			if (editTest_mf.Size() == 0) { editTest_mf.AddElement(new int[] {0, 0, -1}); }
			if (editTest_fw.Size() == 0) { editTest_fw.AddElement(new int[] {0, 0, -1}); }
			
			// Lines of up to 4 entries are sorted by first value and then by role, and longer
			// lines by role and then by first value, so that entries of one role sit together for
			// the split below.
			int edit_test_team_list_num = 4;
			for (int i = 0; i < editTest_df.Size()-1; i++) {
				for (int j = editTest_df.Size()-1; j > i; j--) {
					int[] p1 = (int[])editTest_df.ElementAt(i);
					int[] p2 = (int[])editTest_df.ElementAt(j);
					if (editTest_df.Size() <= edit_test_team_list_num) {
						if (p2[0] < p1[0] || (p2[0]==p1[0] && p2[1] < p1[1])) {
							editTest_df.SetElementAt(p2, i);
							editTest_df.SetElementAt(p1, j);
						}
					} else {
						if (p2[1] < p1[1] || (p2[1]==p1[1] && p2[0] < p1[0])) {
							editTest_df.SetElementAt(p2, i);
							editTest_df.SetElementAt(p1, j);
						}
					}
				}
			}
			for (int i = 0; i < editTest_mf.Size()-1; i++) {
				for (int j = editTest_mf.Size()-1; j > i; j--) {
					int[] p1 = (int[])editTest_mf.ElementAt(i);
					int[] p2 = (int[])editTest_mf.ElementAt(j);
					if (editTest_mf.Size() <= edit_test_team_list_num) {
						if (p2[0] < p1[0] || (p2[0]==p1[0] && p2[1] < p1[1])) {
							editTest_mf.SetElementAt(p2, i);
							editTest_mf.SetElementAt(p1, j);
						}
					} else {
						if (p2[1] < p1[1] || (p2[1]==p1[1] && p2[0] < p1[0])) {
							editTest_mf.SetElementAt(p2, i);
							editTest_mf.SetElementAt(p1, j);
						}
					}
				}
			}
			for (int i = 0; i < editTest_fw.Size()-1; i++) {
				for (int j = editTest_fw.Size()-1; j > i; j--) {
					int[] p1 = (int[])editTest_fw.ElementAt(i);
					int[] p2 = (int[])editTest_fw.ElementAt(j);
					if (editTest_fw.Size() <= edit_test_team_list_num) {
						if (p2[0] < p1[0] || (p2[0]==p1[0] && p2[1] < p1[1])) {
							editTest_fw.SetElementAt(p2, i);
							editTest_fw.SetElementAt(p1, j);
						}
					} else {
						if (p2[1] < p1[1] || (p2[1]==p1[1] && p2[0] < p1[0])) {
							editTest_fw.SetElementAt(p2, i);
							editTest_fw.SetElementAt(p1, j);
						}
					}
				}
			}
			bool isLineSizeEnough = true;
			int stageNum = 4;
			
			//一行に5人以上いる場合の処理
			if (editTest_df.Size() > edit_test_team_list_num || editTest_mf.Size() > edit_test_team_list_num || editTest_fw.Size() > edit_test_team_list_num) {
				stageNum = 5;
				isLineSizeEnough = false;
			}
			editTest_team = new Vector[stageNum];
			
			int listIndex = 0;
			
			//ゴールキーパーの処理
			editTest_category.AddElement(new JInteger(0));
			editTest_team[listIndex++] =  editTest_gk;
			
			//ディフェンスの処理
			editTest_category.AddElement(new JInteger(1));
			// Only the first over-full line, in the order defence, midfield, forwards, is split.
			// isLineSizeEnough becomes true afterwards, so a later over-full line stays in one
			// row.
			if(editTest_df.Size() > edit_test_team_list_num && !isLineSizeEnough)
			{
				// Takes entries from the end of the line, by role from the highest code downward,
				// and moves them to the front of editTest_temp. It stops when temp holds 5 or the
				// line is down to 1, or after a role pass once temp has entries and the line has
				// at most 5.
				for(int i = 0; i < 3; i++)
				{
					for(int j = editTest_df.Size()-1; j >= 0; j--)
					{
						int []p1 = (int [])editTest_df.ElementAt(j);
						if(p1[1] == 8 - i)
						{
							editTest_temp.InsertElementAt(editTest_df.ElementAt(j), 0);
							editTest_df.RemoveElementAt(j);
						}
						if(editTest_temp.Size() == 5)
						{
							break;
						}
						if(editTest_df.Size() == 1)
						{
							break;
						}
					}
					if(editTest_temp.Size() == 5)
					{
						break;
					}else if(editTest_temp.Size() > 0 && editTest_df.Size() <=5)
					{
						break;
					}
				}

				// A split line adds its category twice, so editTest_category stays aligned with
				// the two rows it now fills in editTest_team.
				editTest_category.AddElement(new JInteger(1));
				if(editTest_temp.Size() > 0)
				{
					editTest_team[listIndex++] = editTest_temp;
				}	
				editTest_team[listIndex++] = editTest_df;
				isLineSizeEnough = true;
			}else
			{
				editTest_team[listIndex++] = editTest_df;
			}
			
			//ミッドフィルダーの処理
			editTest_category.AddElement(new JInteger(2));
			if(editTest_mf.Size() > edit_test_team_list_num && !isLineSizeEnough)
			{
				for(int i = 0; i < 3; i++)
				{
					for(int j = editTest_mf.Size()-1; j >= 0; j--)
					{
						int []p1 = (int [])editTest_mf.ElementAt(j);
						if(p1[1] == 5 - i)
						{
							editTest_temp.InsertElementAt(editTest_mf.ElementAt(j), 0);
							editTest_mf.RemoveElementAt(j);
						}
						if(editTest_temp.Size() == 5)
						{
							break;
						}
						if(editTest_mf.Size() == 1)
						{
							break;
						}
					}
					if(editTest_temp.Size() == 5)
					{
						break;
					}else if(editTest_temp.Size() > 0 && editTest_mf.Size() <=5)
					{
						break;
					}
				}
				
				editTest_category.AddElement(new JInteger(2));
				if(editTest_temp.Size() > 0)
				{
					editTest_team[listIndex++] = editTest_temp;
				}	
				editTest_team[listIndex++] = editTest_mf;
				isLineSizeEnough = true;
			}else
			{
				editTest_team[listIndex++] = editTest_mf;
			}
			
			//フォワードの処理
			editTest_category.AddElement(new JInteger(3));
			if(editTest_fw.Size() > edit_test_team_list_num && !isLineSizeEnough)
			{
				for(int i = 0; i < 3; i++)
				{
					for(int j = editTest_fw.Size()-1; j >= 0; j--)
					{
						int []p1 = (int [])editTest_fw.ElementAt(j);
						if(p1[1] == 2 - i)
						{
							editTest_temp.InsertElementAt(editTest_fw.ElementAt(j), 0);
							editTest_fw.RemoveElementAt(j);
						}
						if(editTest_temp.Size() == 5)
						{
							break;
						}
						if(editTest_fw.Size() == 1)
						{
							break;
						}
					}
					if(editTest_temp.Size() == 5)
					{
						break;
					}else if(editTest_temp.Size() > 0 && editTest_fw.Size() <=5)
					{
						break;
					}
				}
				
				editTest_category.AddElement(new JInteger(3));
				if(editTest_temp.Size() > 0)
				{
					editTest_team[listIndex++] = editTest_temp;
				}	
				editTest_team[listIndex++] = editTest_fw;
				isLineSizeEnough = true;
			}else
			{
				editTest_team[listIndex++] = editTest_fw;
			}
		}
	}
}
