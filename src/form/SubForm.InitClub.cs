/*
 * Init2 prepares the state that each kind of sub form needs before it is shown, branching on
 * type_. For fan training, it reconciles the shared static slot table in TrainingData with the
 * current team, builds the training and player pick lists, and rolls a result and parameter gains.
 * Other branches fill listItems_ for supervisors, trades, cups and fan bonuses, and assign a cup
 * opponent to each cup. Some branches pop the form instead of showing it and return Pop()'s
 * result. Draw centres a 240 by 240 layout on larger screens, and always resets the graphics
 * origin after calling _draw.
 */
using System;

using kairo.common.cfg;
using kairo.unity.form;
using kairo.unity.ui;
using kairo.unity.util;

using data;
using main;
using game;

namespace form {
	/// <summary>
	/// サブフォーム
	/// </summary>
	public partial class SubForm : MyFormBase {
		/**
	 * 初期化
	 * 
	 * @return 実行結果（true:正常／false:エラー）
	 */
		public bool Init2() {
			// A slot holds a player id, and -1 marks an empty slot. Stale ids are cleared first so
			// that the fill pass below sees the real empty slots.
			if (type_ == TYPE_FAN_TRAINING_TOP) {
				//---------------------------------------------
				for (int i = 0; i < data.TrainingData.TRA_PLAYER.Length; i++) {
					// A filled slot whose player is no longer a team member is cleared.
					if (data.TrainingData.TRA_PLAYER[i] != -1) {
						bool isMember = false;
						// This is a linear search of the member list for the slot's id.
						for (int j = 0; j < udat_.memberPDataist_.Size(); j++) {
							data.PlayerData p = (data.PlayerData)udat_.memberPDataist_.ElementAt(j);
							if (data.TrainingData.TRA_PLAYER[i] == p.id_) {
								isMember = true;
								break;
							}
						}
						if (!isMember) {
							data.TrainingData.TRA_PLAYER[i] = -1;
						}
					}
				}
				// A chosen training that is locked again (in a new game) gives way to the first one.
				if (apdat_.trainingData_[data.TrainingData.TRA_SELECT_TRA].state_ != 1) {
					data.TrainingData.TRA_SELECT_TRA = 0;
				}

				//スロットに登録
				{
					bool isPlaced = false;
					// Each empty slot takes the first member, in list order, whose id is in no
					// slot yet, so no id fills two slots. For example, slots {5,-1,-1} with
					// members 5, 7 and 9 become {5,7,9}. Slots stay -1 when every member is
					// already placed.
					for (int i = 0; i < data.TrainingData.TRA_PLAYER.Length; i++) {
						if (data.TrainingData.TRA_PLAYER[i] != -1) {
							continue;
						}

						for (int j = 0; j < udat_.memberPDataist_.Size(); j++) {
							data.PlayerData p = (data.PlayerData)udat_.memberPDataist_.ElementAt(j);
							// The flag is reset for each candidate, because it still holds the
							// result for the previous member.
							isPlaced = false;
							for (int k = 0; k < data.TrainingData.TRA_PLAYER.Length; k++) {
								if (p.id_ == data.TrainingData.TRA_PLAYER[k]) {
									isPlaced = true;
									break;
								}
							}

							if (!isPlaced) {
								data.TrainingData.TRA_PLAYER[i] = p.id_;
								break;
							}
						}
					}
				}
				//---------------------------------------------
			} else if (type_ == TYPE_FAN_TRAINING_T) {
				//-------------------------
				//トレーニング開始待ちのトレーニングリストから、選択中のトレーニングを決定する
				listItems_ = new java.util.Vector();
				// Only trainings with state_ 1 are listed. The selected training's position in
				// this filtered list is split into five rows per page, so index 12 gives page_ 2
				// and select_ 2.
				for (int i = 0; i < apdat_.trainingData_.Length; i++) {
					data.TrainingData td = apdat_.trainingData_[i];
					if (td.state_ == 1) {
						listItems_.AddElement(td);
					}
				}
				if (data.TrainingData.TRA_SELECT_TRA != -1) {
					int index = listItems_.IndexOf(apdat_.trainingData_[data.TrainingData.TRA_SELECT_TRA]);
					select_ = index % 5;
					page_ = index / 5;
				}
				//-------------------------
			} else if (type_ == TYPE_FAN_TRAINING_P) {
				//-------------------------
				listItems_ = new java.util.Vector();
				// All members are copied, then players sitting in other slots are removed, so one
				// player cannot fill two slots. Slot value1_ is skipped, so its current player
				// stays pickable.
				for (int i = 0; i < udat_.memberPDataist_.Size(); i++) {
					listItems_.AddElement(udat_.memberPDataist_.ElementAt(i));
				}
				for (int i = 0; i < data.TrainingData.TRA_PLAYER.Length; i++) {
					if (data.TrainingData.TRA_PLAYER[i] == -1) {
						continue;
					}
					if (value1_ == i) {
						continue;
					}
					// Slot values index pData_ directly, so a player's id must equal its position
					// in pData_.
					data.PlayerData p = apdat_.pData_[data.TrainingData.TRA_PLAYER[i]];
					listItems_.RemoveElement(p);
				}
				//初期値はすでに選択中の選手にあわせる
				if (data.TrainingData.TRA_PLAYER[value1_] != -1) {
					data.PlayerData p = apdat_.pData_[data.TrainingData.TRA_PLAYER[value1_]];
					select_ = listItems_.IndexOf(p);
					if (select_ == -1) {
						select_ = 0;
					}
					// The scroll keeps the selection inside an 8-row window. For example, with
					// scrollValue_ 0 and select_ 10, the scroll becomes 3 and shows rows 3 to 10.
					int visibleRows = 8;
					if (scrollValue_ > select_) {
						scrollValue_ = select_;
					}
					if (scrollValue_ + visibleRows <= select_) {
						scrollValue_ = select_ - visibleRows + 1;
					}
				}
				//-------------------------
			} else if (type_ == TYPE_FAN_TRAINING_EF2 || type_ == TYPE_FAN_TRAINING_EF3) {
				//-------------------------

				//成果をランダムで決める
				int dice = game.GameUtil.Random(data.TrainingData.FARESULT_RATE[data.TrainingData.FARESULT_RATE.Length - 1]);
				// FARESULT_RATE holds rising thresholds, and the dice range is set by the last
				// one. The first threshold above the dice gives the result. With {50,80,100} and a
				// dice of 65, fa_result is 1.
				for (int i = 0; i < data.TrainingData.FARESULT_RATE.Length; i++) {
					if (dice < data.TrainingData.FARESULT_RATE[i]) {
						data.TrainingData.fa_result = i;
						break;
					}
				}

				//決まった成果に沿って、各プレイヤーデータのパラメーター上昇値を決める
				data.TrainingData td = apdat_.trainingData_[data.TrainingData.TRA_SELECT_TRA];

				for (int i = 0; i < data.TrainingData.TRA_PLAYER.Length; i++) {
					if (data.TrainingData.TRA_PLAYER[i] == -1) {
						continue;
					}

					//プレイヤーパラメーターの上限や現在の値により、上昇度合いも変わる
					data.PlayerData pd = apdat_.pData_[data.TrainingData.TRA_PLAYER[i]];
					// Each gain comes from the player's paramPhysicalMax_[1], the bounds 200 and
					// 700, and the training's two eff_ values for that parameter. It is stored in
					// TRA_ADD for this slot.
					for (int j = 0; j < td.eff_.Length; j++) {//パラメーターの種類の分
						data.TrainingData.TRA_ADD[i][j] = game.GameUtil.RateConvert(pd.paramPhysicalMax_[1], 200, 700, td.eff_[j][0], td.eff_[j][1], true);
					}

					//決まったパラメーター増加値をプレイヤーデータに適用する
					pd.UpdatePhysicalParam(); //元の値・・・restoreParam_を更新
					pd.SetTrainingAddParam(data.TrainingData.TRA_ADD[i], data.TrainingData.TRA_UPPARAM[i]);

					//結果表示用・・・実質的なパラメーター上昇
					for (int j = 0; j < pd.paramPhysical_.Length; j++) {
						// The shown gain is TRA_UPPARAM minus the current value. For example, 60
						// against 52 shows 8.
						data.TrainingData.TRA_UPPARAM_DISP[i][j] = data.TrainingData.TRA_UPPARAM[i][j] - pd.paramPhysical_[j];
					}
				}

				//-------------------------
			} else if (type_ == TYPE_SUPERVISOR_DATA) {
				//-------------------------
				data.SupervisorData sd = apdat_.svisorData_[udat_.selectSupervisorId_];
				// The supervisor's parameters are passed as both arguments.
				udat_.SetPlayerParam(sd.paramPhysical_, sd.paramPhysical_);
				select_ = udat_.selectTrainingPolicy_;
				//-------------------------
			} else if (type_ == TYPE_SUPERVISOR_CHANGE) {
				//-------------------------
				listItems_ = new java.util.Vector();
				// Only supervisors with state_ 1 are listed. The first one's parameters are shown,
				// so the list needs at least one entry.
				for (int i = 0; i < apdat_.svisorData_.Length; i++) {
					if (apdat_.svisorData_[i].state_ == 1) {
						listItems_.AddElement(apdat_.svisorData_[i]);
					}
				}
				data.SupervisorData sd = (data.SupervisorData)listItems_.FirstElement();
				udat_.SetPlayerParam(sd.paramPhysical_, sd.paramPhysical_);
				//-------------------------
			} else if (type_ == TYPE_SUPERVISOR_YEAREND) {
				//-------------------------
				//-------------------------
			} else if (type_ == TYPE_TRADELIST) {
				//-------------------------
				listItems_ = new java.util.Vector();
				// A trade whose player is already a team member is moved to state 2 and left out
				// of the list. If no trade remains, event 124 runs and the form closes.
				for (int i = 0; i < apdat_.tradeData_.Length; i++) {
					data.TradeData td = apdat_.tradeData_[i];
					if (td.state_ == 1) {
						data.PlayerData p = apdat_.pData_[td.playerDataId_];

						int index = udat_.memberPDataist_.IndexOf(p);
						if (index != -1) {
							td.ChangeState(2);
						} else {
							listItems_.AddElement(td);
						}
					}
				}
				if (listItems_.Size() == 0) {
					apdat_.ExecEvent(124, null, null);
					return Pop();
				}
				//-------------------------
			} else if (type_ == TYPE_TRADELIST_CHECK) {
				//-------------------------
				//-------------------------
			} else if (type_ == TYPE_TRADELIST_EF) {
				//-------------------------
				data.TradeData td = tradeData_;

				// The negotiation result comes from the trade's feel points and difficulty, and
				// BGM 4 starts with it.
				udat_.SetNegotiateResult(td.feelPt_, td.difficult_);

				apdat_.PlayBgm(4);
				//-------------------------
			} else if (type_ == TYPE_TRADELIST_SUCCESS) {
				//-------------------------
				//-------------------------
			} else if (type_ == TYPE_EDITFORMATION_PRINT) {
			} else if (type_ == TYPE_GAME_QUESTMATCH_LIST) {
				int join = udat_.GetMatchInfoJoin();
				// A join value of 0 runs event 18 with the league name, and 1 runs event 19 with
				// the cup name. Both close the form. Any other value goes on to pick opponents.
				if (join == 0) {
					data.LeagueData league = apdat_.leagueData_[udat_.selectLeagueId_];
					apdat_.ExecEvent(18, league.name_, null);
					return Pop();
				}
				if (join == 1) {
					data.QuestMatchData cup = apdat_.qmData_[udat_.selectQmId_];
					apdat_.ExecEvent(19, cup.name_, null);
					return Pop();
				}

				java.util.Vector tarList = new java.util.Vector();
				java.util.Vector inRangeList = new java.util.Vector();
				// Team index 0 is the user's team. tarList holds all the other teams, and the
				// exchange sort below orders it by warPotential_, strongest first.
				for (int i = 0; i < apdat_.tData_.Length; i++) {
					if (i == 0) {//自チームは除く
						continue;
					}
					tarList.AddElement(apdat_.tData_[i]);
				}
				for (int i = 0; i < tarList.Size() - 1; i++) {
					for (int j = tarList.Size() - 1; j > i; j--) {
						data.TeamData td1 = (data.TeamData)tarList.ElementAt(i);
						data.TeamData td2 = (data.TeamData)tarList.ElementAt(j);
						if (td2.warPotential_ > td1.warPotential_) {
							tarList.SetElementAt(td2, i);
							tarList.SetElementAt(td1, j);
						}
					}
				}

				// Each row is a low and high offset around the user's warPotential_, chosen by the
				// cup's matchLeague_. With myPot 300, row 0 accepts teams from 280 to 305.
				int[][] ranges = new int[][] {
					new int[] { -20, 5, },
					new int[] { -120, 20, },
					new int[] { 0, 200, },
				};

				int myPot = apdat_.tData_[0].warPotential_;
				for (int i = 0; i < ranges.Length; i++) {
					// Every cup gets a single opponent id in matchEnemy_, and the window is
					// rebuilt for each cup.
					for (int j = 0; j < apdat_.qmData_.Length; j++) {
						data.QuestMatchData qm = apdat_.qmData_[j];
						if (qm.matchLeague_ != i) {
							continue;
						}

						if (inRangeList.Size() > 0) {
							inRangeList.RemoveAllElements();
						}
						for (int k = 0; k < apdat_.tData_.Length; k++) {
							if (k == 0) {//自チームは除く
								continue;
							}
							data.TeamData td = apdat_.tData_[k];
							if (td.warPotential_ >= myPot + ranges[i][0] && td.warPotential_ <= myPot + ranges[i][1]) {
								inRangeList.AddElement(td);
							}
						}
						for (int k = 0; k < inRangeList.Size() - 1; k++) {
							for (int l = inRangeList.Size() - 1; l > i; l--) {
								data.TeamData td1 = (data.TeamData)inRangeList.ElementAt(k);
								data.TeamData td2 = (data.TeamData)inRangeList.ElementAt(l);
								if (td2.warPotential_ > td1.warPotential_) {
									inRangeList.SetElementAt(td2, k);
									inRangeList.SetElementAt(td1, l);
								}
							}
						}

						//ヘボチームは除く
						if (i == 0 && qm.trophy_ == 0) {
							qm.matchEnemy_ = new int[1];
							qm.matchEnemy_[0] = 1;//1リーグ弱小チーム
							continue;
						}

						//予選
						if (inRangeList.Size() == 0) {
							// With no team in the window, the first team in tarList weaker than
							// the user's team is taken. Since tarList is sorted, that is the
							// strongest weaker team. Team 1 is used if there is none.
							qm.matchEnemy_ = new int[1];
							{
								int teamId = -1;
								for (int k = 0; k < tarList.Size(); k++) {
									data.TeamData td = (data.TeamData)tarList.ElementAt(k);
									if (td.warPotential_ < myPot) {
										teamId = td.id_;
										break;
									}
								}
								if (teamId != -1) {
									qm.matchEnemy_[0] = teamId;
								} else {
									qm.matchEnemy_[0] = 1;//1リーグ弱小チーム
								}
							}
							continue;
						}

						qm.matchEnemy_ = new int[1];
						// Otherwise a random team from the window becomes the opponent.
						qm.matchEnemy_[0] = ((data.TeamData)inRangeList.ElementAt(game.GameUtil.Random(inRangeList.Size()))).id_;
					}
				}

				//リストに、開催中のカップのみセットする
				listItems_ = new java.util.Vector();

				// Only cups with a nonzero state_ are listed. With none, a message dialog is
				// pushed before this form pops.
				for (int i = 0; i < apdat_.qmData_.Length; i++) {
					data.QuestMatchData qm = apdat_.qmData_[i];
					if (qm.state_ == 0) {
						continue;
					}
					listItems_.AddElement(qm);
				}
				if (listItems_.Size() == 0) {
					Push(MakeDialog("カップ戦が存在しません"));
					return Pop();
				}
			} else if (type_ == TYPE_GAME_QUESTMATCH_LIST2) {
				listItems_ = new java.util.Vector();
				// There is one list row per opponent id in the chosen cup, taken from tData_.
				for (int i = 0; i < qmData_.matchEnemy_.Length; i++) {
					listItems_.AddElement(apdat_.tData_[qmData_.matchEnemy_[i]]);
				}

				data.QuestMatchData cup = qmData_;
				textLay_ = new TextLayout(false, true);
				// The cup explanation is laid out in a box 194 by 32. It uses anchor 2 only when
				// En() holds.
				if (En()) {
					textLay_.SetAnchor(2);
				}
				textLay_.SetSize(194, 32);
				textLay_.SetColor(SC_WINDOW_BLACK);
				textLay_.SetLineSpace(5);
				textLay_.SetText(cup.explain_);
				textLay_.Flush();
			}
			//テナントメインメニュー
			else if (type_ == TYPE_TENANT_INFO) {
				// A tenantDataId_ of -1 stands for a vacant lot, which has no tenant data.
				data.TenantData tenant = tenantDataId_ == -1 ? null : apdat_.tenantData_[tenantDataId_];
				// The right soft key is set only while bit 2 of the tenant flag is clear, and on a
				// vacant lot.
				if (tenant == null || !BitUtil.Check(tenant.flag_, 2)) {
					SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[2], null, null);
				}
			}
			//テナント解体
			else if (type_ == TYPE_TENANT_DESTRUCT) {
			} else if (type_ == TYPE_TEAM_INFO) {
				//-------------------------
				data.TeamData td = apdat_.tData_[0];

				int addTotal = 0;
				// Each team parameter is the integer average of members 1 to 10. For example, a
				// sum of 655 gives 65. Index 4 instead copies member 0's value. At least 11
				// members are needed.
				for (int i = 0; i < td.warP_paramPhysical_.Length; i++) {
					addTotal = 0;

					if (i == 4) {//ＧＫのパラメーターだけは別
						data.PlayerData p = (data.PlayerData)udat_.memberPDataist_.ElementAt(0);
						td.warP_paramPhysical_[i] = p.paramPhysical_[i];
						continue;
					}

					for (int j = 1; j < 11; j++) {
						data.PlayerData p = (data.PlayerData)udat_.memberPDataist_.ElementAt(j);
						addTotal += p.paramPhysical_[i];
					}
					td.warP_paramPhysical_[i] = addTotal / 10;
				}

				//ユーザーチームのパラメータ反映
				udat_.SetPlayerParam(td.warP_paramPhysical_, td.warP_paramPhysical_);

				sponsor_income_ = apdat_.frmSoccer_.GetSponsorPrice();
				sponsor_num_ = apdat_.frmSoccer_.GetSponsorNum();
				//-------------------------
			} else if (type_ == TYPE_TICKET_PRICE) {
				SetTicketWindowBtmMsg("左右ｷｰで設定します。");
				// The left and right adjustment starts from the current ticket price.
				value1_ = udat_.ticketPrice_;
			} else if (type_ == TYPE_FADE_OUT) {
				//-------------------------
				//-------------------------
			} else if (type_ == TYPE_NEWGAME) {
				//-------------------------
				//-------------------------
			} else if (type_ == TYPE_HUMANR_PLAYER) {
				//-------------------------
				//-------------------------
			} else if (type_ == TYPE_INCOME) {
				//-------------------------
				//-------------------------
			} else if (type_ == TYPE_FANBONUS_HISTORY) {
				//-------------------------
				listItems_ = new java.util.Vector();
				// Only fan bonuses with bit 4 of flag_ set are listed.
				for (int i = 0; i < apdat_.fanBonus_.Length; i++) {
					if (!BitUtil.Check(apdat_.fanBonus_[i].flag_, 4)) {
						continue;
					}
					listItems_.AddElement(apdat_.fanBonus_[i]);
				}
				//-------------------------
			}

			return true;
		}

		/**
	 * 描画
	 * 
	 * @param g グラフィックスオブジェクト
	 */
		public override void Draw(Graphics g) {
			int x = x_;
			int y = y_;
			// On a screen larger than 240 in either dimension, the 240 by 240 layout is centred. A
			// 480 by 240 screen shifts x by 120 and y by 0. No shift is made when the bottom
			// form's id is 9 or 2 and IsMenu() holds.
			if (view_.GetGameWidth() > 240 || view_.GetGameHeight() > 240) {
				FormBase form = formMan_.GetForm(0);
				int type = form.GetId();
				if (type == 9 && IsMenu()) {
					//何もしない
				} else if (type == 2 && IsMenu()) {
					//ホーム画面（シーズンメニュー）だったら
					//何もしない
				} else {
					x += (view_.GetGameWidth() - 240) / 2;
					y += (view_.GetGameHeight() - 240) / 2;
				}
			}

			// The origin is reset in finally, so a failing _draw does not leave later drawing
			// offset. The error is logged only when DEBUG_CMD is on, and is always rethrown.
			g.SetOrigin(x, y);
			try {
				_draw(g);
			} catch (Exception e) {
				if (Config.DEBUG_CMD) {
					Log.Info("■SubForm.java draw()でエラー発生 type_ = " + type_ + ", toString() = " + ToString(), null);
				}
				throw e;
			} finally {
				g.SetOrigin(0, 0);
			}
		}

	}
}
