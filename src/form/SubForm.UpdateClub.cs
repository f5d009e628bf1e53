/*
 * Runs one update step for a SubForm and picks its behaviour by type_. The types cover sponsor
 * deals, fan training, supervisor policy and contracts, player trades, quest matches, tenant
 * building, upgrading and removal, ticket pricing, fades, new-game setup and the bus-to-match
 * sequence. Each branch reads keys or soft labels from canvas_ and apdat_ and moves select_, page_
 * or scrollValue_. On confirm it pushes a child SubForm, pops itself, runs numbered events or
 * changes shared data in udat_ and apdat_. A parent keeps its child in subForm_ or dialog_ and
 * reads the child's result_ on its next update, once the child has popped.
 */
using data;
using game;
using kairo;
using kairo.unity.form;
using kairo.unity.ui;
using kairo.unity.util;
using main;

namespace form {
    public partial class SubForm : MyFormBase {
		
		/// <summary>
		/// Returns the value of Push or Pop when a branch ends by returning one of them; otherwise
		/// it returns true, including branches that call Pop or Push without returning the result.
		/// </summary>
		private bool Update2() {

			if (type_ == TYPE_FAN_SPONSOR) {
				int size = listItems_.Size();
				if (canvas_.CheckKeyRepeat(Canvas.KEY_2)) {
					// Adding size before the modulo keeps the index non-negative when moving up
					// from 0, so the list wraps to its last entry. An empty list makes size zero
					// and the modulo throws.
					select_ = (select_ - 1 + size) % size;
				}
				// Moving down from the last entry wraps to 0, matching the upward wrap above.
				if (canvas_.CheckKeyRepeat(Canvas.KEY_8)) {
					select_ = (select_ + 1) % size;
				}
				// Keeps select_ inside a 6-row window starting at scrollValue_. For example,
				// select_ 7 with scrollValue_ 0 fails 0 + 6 <= 7 is false? No: 6 <= 7 holds, so
				// scrollValue_ becomes 7 - 6 + 1 = 2 and rows 2 to 7 are shown.
				int viewSize = 6;
				if (scrollValue_ > select_) {
					scrollValue_ = select_;
				}
				if (scrollValue_ + viewSize <= select_) {
					scrollValue_ = (select_ - viewSize) + 1;
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
					SponsorData.RemoveNew();
					SponsorData sponsorData = (SponsorData)listItems_.ElementAt(select_);
					// A sponsor in state 2 does not open the confirmation; event 144 gets a
					// tab-separated name, income and satisfaction point, and the list stays open.
					if (sponsorData.state_ == 2) {
						apdat_.ExecEvent(144, sponsorData.name_ + "\t" + YEN("万", sponsorData.GetIncome()) + "\t" + sponsorData.satisfactPoint_, null);
						return true;
					}
					// The confirmation form gets the selected sponsor through sponsorData_, and
					// its own update reads it back from there.
					SubForm confirmForm = new SubForm(TYPE_FAN_SPONSOR2);
					confirmForm.sponsorData_ = sponsorData;
					return Push(confirmForm);
				} else {
					if (apdat_.IsPushSoftLabel(2)) {
						SponsorData.RemoveNew();
						return Pop();
					}
				}
			} else if (type_ == TYPE_FAN_SPONSOR2) {
				if (canvas_.CheckKeyRepeat(Canvas.KEY_4)) {
					// With only two choices, both keys flip select_ between 0 and 1: from 0, (0 -
					// 1 + 2) % 2 gives 1.
					select_ = ((select_ - 1) + 2) % 2;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_6)) {
					select_ = (select_ + 1) % 2;
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
					SponsorData sponsorData = sponsorData_;
					if (select_ == 0) {
						// Choice 0 checks research points with ChResearchPoin before
						// SubResearchPoint takes them, then opens the negotiation effect for the
						// same sponsor.
						if (udat_.ChResearchPoin(sponsorData.costType_, sponsorData.cost_)) {
							udat_.SubResearchPoint(sponsorData.costType_, sponsorData.cost_);
							SubForm effectForm = new SubForm(TYPE_FAN_SPONSOR_EF2);
							effectForm.sponsorData_ = sponsorData_;
							Push(effectForm);
						} else {
							apdat_.ExecEvent(13, null, null);
						}
						// Pop runs whether or not the points were enough, so this form closes
						// after either the effect push or event 13, and the method falls through
						// to return true.
						Pop();
					} else {
						return Pop();
					}
				} else {
					if (apdat_.IsPushSoftLabel(2)) {
						return Pop();
					}
				}
			} else if (type_ == TYPE_FAN_SPONSOR_EF2) {
				for (int i = 0; i < UserData.NEGOTIATE_RESULT_TH.Length; i++) {
					int roundMark = UserData.NEGOTIATE_RESULT_TH[i];
					// The marker frame is WAIT_TIME[i] percent of the span from SP_ANIME_TIME[0]
					// to SP_ANIME_TIME[1], minus 5. With a span of 20 to 120 and WAIT_TIME 50,
					// that gives 100 * 50 / 100 + 20 - 5 = 65. Sound 26 then plays on frame 66 for
					// entries whose NEGOTIATE_RESULT_TH is 1.
					int roundFrame = (((SP_ANIME_TIME[1] - SP_ANIME_TIME[0]) * UserData.WAIT_TIME[i]) / 100 + SP_ANIME_TIME[0]) - 5;
					if (roundMark == 1 && frame_ - roundFrame == 1) {
						apdat_.PlaySe(26);
					}
				}
				// Under the DEBUG_CMD or PTW settings, holding key state 16 or 32 adds one extra
				// frame per update and speeds up the animation.
				if (kairo.common.cfg.Config.DEBUG_CMD || kairo.common.cfg.Config.PTW) {
					if (canvas_.CheckKeyState(16) || canvas_.CheckKeyState(32)) {
						frame_++;
					}
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE) || (kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
					// When GetFeelPtEf for the elapsed part of the span reaches 100, a press jumps
					// frame_ to the next marker frame not yet reached. After the last marker it
					// jumps to SP_ANIME_TIME[3], so repeated presses step through the animation.
					int feelPtEf = UserData.GetFeelPtEf(frame_ - SP_ANIME_TIME[0], SP_ANIME_TIME[1] - SP_ANIME_TIME[0]);
					if (feelPtEf >= 100) {
						for (int j = 0; j < UserData.NEGOTIATE_RESULT_TH.Length; j++) {
							int roundMark = UserData.NEGOTIATE_RESULT_TH[j];
							int roundFrame = (((SP_ANIME_TIME[1] - SP_ANIME_TIME[0]) * UserData.WAIT_TIME[j]) / 100 + SP_ANIME_TIME[0]) - 5;
							// The first marker later than frame_ wins and the loop stops there;
							// the jump to SP_ANIME_TIME[3] only happens on the last entry, when no
							// marker was ahead.
							if (frame_ < roundFrame) {
								frame_ = roundFrame;
								break;
							} else if (j == UserData.NEGOTIATE_RESULT_TH.Length - 1 && frame_ < SP_ANIME_TIME[3]) {
								frame_ = SP_ANIME_TIME[3];
							}
						}
					}
					// A press only settles the deal once frame_ has reached SP_ANIME_TIME[4];
					// earlier presses only skip ahead.
					if (frame_ >= SP_ANIME_TIME[4]) {
						SponsorData sponsorData = sponsorData_;
						// The outcome comes from NEGOTIATE_RESULT_DISPVALUE[3], not from feelPtEf
						// computed above.
						sponsorData.feelPt_ = UserData.NEGOTIATE_RESULT_DISPVALUE[3];
						if (sponsorData.feelPt_ >= 100) {
							TeamData teamData = apdat_.tData_[0];
							// Both paths pass the team name and first income value separated by a
							// tab. The Jp branch appends its literal suffix directly, and the
							// other formats the amount through YEN.
							if (Jp())
								apdat_.ExecuteScript(sponsorData.execsScript_, true, LT(teamData.name_) + "\t" + sponsorData.income_[0] + "万円", null, 0, 0, -1);
							else
								apdat_.ExecuteScript(sponsorData.execsScript_, true, LT(teamData.name_) + "\t" + YEN("万円", sponsorData.income_[0]), null, 0, 0, -1);
							// State 2 is the value the sponsor list checks to show event 144
							// instead of reopening negotiation.
							sponsorData.ChangeState(2);
							apdat_.AddPopupMessage(UserData.POPUPMEM_ID_CON_SPONSOR, sponsorData.name_);
						} else {
							// On failure, event 92 returns a form whose humanCharaIndex_ is set to
							// the sponsor id.
							SubForm eventForm = apdat_.ExecEvent(92, null, null);
							eventForm.humanCharaIndex_ = sponsorData.id_;
						}
						// Closes the effect form and then restores background music 0.
						Pop();
						apdat_.PlayBgm(0);
					}
				}
			} else if (type_ == TYPE_FAN_TRAINING_TOP) {
				// Slots 0 to 2 form one row of player slots, and entries 3 and 4 sit below it.
				// page_ remembers the last slot, so moving up from 3 or down from 4 returns to
				// that slot.
				if (canvas_.CheckKeyRepeat(Canvas.KEY_2)) {
					if (select_ <= 2) {
						select_ = 4;
					} else if (select_ == 3) {
						select_ = page_;
					} else if (select_ == 4) {
						select_ = 3;
					}
				} else if (canvas_.CheckKeyRepeat(Canvas.KEY_8)) {
					if (select_ <= 2) {
						select_ = 3;
					} else if (select_ == 3) {
						select_ = 4;
					} else if (select_ == 4) {
						select_ = page_;
					}
				} else if (canvas_.CheckKeyRepeat(Canvas.KEY_4)) {
					// Left and right only act inside the slot row and wrap between 0 and 2; on
					// entries 3 and 4 they do nothing.
					if (select_ == 0) {
						select_ = 2;
					} else if (select_ == 1 || select_ == 2) {
						select_--;
					}
				} else if (canvas_.CheckKeyRepeat(Canvas.KEY_6)) {
					if (select_ == 2) {
						select_ = 0;
					} else if (select_ == 0 || select_ == 1) {
						select_++;
					}
				}
				if (select_ < 3) {
					page_ = select_;
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
					if (select_ <= 2) {
						SubForm playerListForm = new SubForm(TYPE_FAN_TRAINING_P);
						// value1_ tells the player picker which slot to fill.
						playerListForm.value1_ = select_;
						return Push(playerListForm);
					} else if (select_ == 3) {
						// select_ is set to 4 before pushing the training list, so the cursor
						// rests on the start entry when that list pops. Event 159 runs only the
						// first time.
						select_ = 4;
						if (!apdat_.CheckAlreadyEvent(159))
							apdat_.ExecEvent(159, null, null);
						SubForm trainingListForm = new SubForm(TYPE_FAN_TRAINING_T);
						return Push(trainingListForm);
					} else {
						// Training starts only if at least one TRA_PLAYER slot holds a player id;
						// every slot at -1 leads to event 10.
						bool hasPlayer = false;
						for (int k = 0; k < TrainingData.TRA_PLAYER.Length; k++) {
							if (TrainingData.TRA_PLAYER[k] != -1) {
								hasPlayer = true;
								break;
							}
						}
						if (hasPlayer) {
							// The cost of the training chosen in the list (TRA_SELECT_TRA) is
							// checked and taken only here, when training starts; if points are
							// short, event 12 runs and the form stays.
							TrainingData trainingData = apdat_.trainingData_[TrainingData.TRA_SELECT_TRA];
							if (udat_.ChResearchPoin(trainingData.costType_, trainingData.cost_)) {
								udat_.SubResearchPoint(trainingData.costType_, trainingData.cost_);
								SubForm effectForm = new SubForm(TYPE_FAN_TRAINING_EF3);
								return Push(effectForm);
							}
							apdat_.ExecEvent(12, null, null);
						} else {
							apdat_.ExecEvent(10, null, null);
						}
					}
				} else if (apdat_.IsPushSoftLabel(2)) {
					return Pop();
				} else if (apdat_.IsPushSoftLabel(7) && select_ <= 2) {
					TrainingData.TRA_PLAYER[select_] = -1;
				}
			} else if (type_ == TYPE_FAN_TRAINING_T) {
				// pageRows is the number of rows on the current page. With 12 items on page 2, the
				// list size caps 15 at 12; (12 - 1) % 5 + 1 gives 2 rows. Page 0 gives (5 - 1) % 5
				// + 1 = 5.
				int pageRows = AppData.ClampMax((page_ + 1) * 5, listItems_.Size()) - 1;
				pageRows = ((pageRows) % 5) + 1;
				if (canvas_.CheckKeyRepeat(Canvas.KEY_2)) {
					select_ = (select_ - 1 + pageRows) % pageRows;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_8)) {
					select_ = (select_ + 1) % pageRows;
				}
				// With 12 items, lastPage is 11 / 5 = 2, so left and right keep page_ within 0 to
				// 2.
				int lastPage = (listItems_.Size() - 1) / 5;
				if (canvas_.CheckKeyRepeat(Canvas.KEY_4)) {
					page_ = AppData.ClampMin(page_ - 1, 0);
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_6)) {
					page_ = AppData.ClampMax(page_ + 1, lastPage);
				}
				// After a page change, this pulls select_ back onto an existing row when the new
				// page is shorter than the old cursor position.
				if (select_ + (page_ * pageRows) >= listItems_.Size()) {
					select_ = (listItems_.Size() - 1) % pageRows;
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
					TrainingData.RemoveNew();
					// The index uses a page size of 5 here, while the bounds check above
					// multiplies by pageRows; these agree only on full pages.
					TrainingData trainingData = (TrainingData)listItems_.ElementAt(select_ + (page_ * 5));
					if (udat_.ChResearchPoin(trainingData.costType_, trainingData.cost_)) {
						// Only affordability is checked here. The id is stored in the static
						// TRA_SELECT_TRA, and the training top form charges it when training
						// starts.
						TrainingData.TRA_SELECT_TRA = trainingData.id_;
						return Pop();
					}
					apdat_.ExecEvent(12, null, null);
				} else if (apdat_.IsPushSoftLabel(2)) {
					TrainingData.RemoveNew();
					return Pop();
				}
			} else if (type_ == TYPE_FAN_TRAINING_P) {
				int size = listItems_.Size();
				if (canvas_.CheckKeyRepeat(Canvas.KEY_2)) {
					select_ = (select_ - 1 + size) % size;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_8)) {
					select_ = (select_ + 1) % size;
				}
				// Same scroll window as the other lists, here 8 rows tall.
				int viewSize = 8;
				if (scrollValue_ > select_) {
					scrollValue_ = select_;
				}
				if (scrollValue_ + viewSize <= select_) {
					scrollValue_ = (select_ - viewSize) + 1;
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
					PlayerData playerData = (PlayerData)listItems_.ElementAt(select_);
					// Writes the chosen player's id into the slot given by value1_, which the
					// training top form set when it pushed this picker.
					TrainingData.TRA_PLAYER[value1_] = playerData.id_;
					return Pop();
				} else if (apdat_.IsPushSoftLabel(2)) {
					return Pop();
				}
			} else {
				if (type_ == TYPE_FAN_TRAINING_EF2) {
				} else if (type_ == TYPE_FAN_TRAINING_EF3) {
					// training_cnt advances once per update and drives all of the timing below.
					training_cnt++;
					if (training_cnt >= TRA_ANIME_TIME2[0] && training_cnt < TRA_ANIME_TIME2[1]) {
						// Between TRA_ANIME_TIME2[0] and [1], the animation repeats in 25-frame
						// cycles, and sound 26 plays at offset TRA_AT[0] of each cycle.
						int cycleFrame = (training_cnt - TRA_ANIME_TIME2[0]) % 25;
						if (cycleFrame == TRA_AT[0]) {
							apdat_.PlaySe(26);
						}
					}
					// Sound 22 plays once, on the frame right after TRA_ANIME_TIME2[3].
					if (training_cnt == TRA_ANIME_TIME2[3] + 1) {
						apdat_.PlaySe(22);
					}
					if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
						// A press during the loop jumps to offset TRA_AT[1] of the current cycle,
						// or of the next one if that offset has passed, capped at
						// TRA_ANIME_TIME2[1]. With [0] = 10, TRA_AT[1] = 20 and training_cnt 40:
						// loopFrame is 30, cycle is 1, and 5 < 20, so training_cnt becomes 25 + 20
						// + 10 = 55.
						if (training_cnt >= TRA_ANIME_TIME2[0] && training_cnt < TRA_ANIME_TIME2[1]) {
							int loopFrame = training_cnt - TRA_ANIME_TIME2[0];
							int cycle = loopFrame / 25;
							if (loopFrame % 25 >= TRA_AT[1]) {
								cycle++;
							}
							training_cnt = cycle * 25 + TRA_AT[1] + TRA_ANIME_TIME2[0];
							if (training_cnt >= TRA_ANIME_TIME2[1]) {
								training_cnt = TRA_ANIME_TIME2[1];
							}
						}
						// Results apply only once training_cnt reaches the last TRA_ANIME_TIME2
						// entry. Each filled slot p adds TRA_ADD[p] to its player's physical
						// parameters.
						if (training_cnt >= TRA_ANIME_TIME2[TRA_ANIME_TIME2.Length - 1]) {
							for (int p = 0; p < TrainingData.TRA_PLAYER.Length; p++) {
								if (TrainingData.TRA_PLAYER[p] == -1) {
									continue;
								}
								PlayerData playerData = apdat_.pData_[TrainingData.TRA_PLAYER[p]];
								playerData.AddPhysicalParam(TrainingData.TRA_ADD[p]);
								// Event 189 fires at most once per game, for the first parameter
								// found at 1000 or more; the inner break stops after one match per
								// player.
								if (!apdat_.CheckAlreadyEvent(189)) {
									for (int q = 0; q < playerData.paramPhysical_.Length; q++) {
										if (playerData.paramPhysical_[q] >= 1000) {
											apdat_.ExecEvent(189, playerData.name_ + "\t" + LT(PlayerData.PARAM_NAME[q]), null);
											break;
										}
									}
								}
							}
							return Pop();
						}
					}
				} else {
					if (type_ == TYPE_SUPERVISOR_DATA) {
						int policyCount = SupervisorData.TRAINING_POLICY_STR.Length;
						int beforeSelect = select_;
						if (canvas_.CheckKeyRepeat(Canvas.KEY_4)) {
							select_ = (select_ - 1 + policyCount) % policyCount;
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_6)) {
							select_ = (select_ + 1) % policyCount;
						}
						// The right soft label swaps between label 13 and label 2, depending on
						// whether the highlighted policy differs from the one in use.
						if (beforeSelect != select_) {
							if (select_ != udat_.selectTrainingPolicy_) {
								SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[13], null, null);
							} else {
								SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[2], null, null);
							}
						}
						// Confirm or soft label 13 applies a changed policy. Policies 0, 1 and 2
						// map to events 149, 150 and 151, and any other index leaves eventForm
						// null. An unchanged policy just closes.
						if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE) || apdat_.IsPushSoftLabel(13)) {
							if (select_ != udat_.selectTrainingPolicy_) {
								udat_.selectTrainingPolicy_ = select_;
								SubForm eventForm = null;
								if (udat_.selectTrainingPolicy_ == 0) {
									eventForm = apdat_.ExecEvent(149, null, null);
								} else if (udat_.selectTrainingPolicy_ == 1) {
									eventForm = apdat_.ExecEvent(150, null, null);
								} else if (udat_.selectTrainingPolicy_ == 2) {
									eventForm = apdat_.ExecEvent(151, null, null);
								}
								if (eventForm != null) {
									eventForm.humanCharaIndex_ = udat_.selectSupervisorId_;
								}
								udat_.ChangeTraining();
								apdat_.AddPopupMessage(UserData.POPUPMEM_ID_CHANGE_POLICY, null);
								Log.Info("■SubForm.java update2() UserData.POPUPMEM_ID_CHANGE_POLICY = " + UserData.POPUPMEM_ID_CHANGE_POLICY, null);
							}
							return Pop();
						} else if (apdat_.IsPushSoftLabel(2)) {
							return Pop();
						}
					} else if (type_ == TYPE_SUPERVISOR_CHANGE) {
						int beforeSelect = select_;
						int size = listItems_.Size();
						if (canvas_.CheckKeyRepeat(Canvas.KEY_4)) {
							select_ = (select_ - 1 + size) % size;
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_6)) {
							select_ = (select_ + 1) % size;
						}
						// Each change of highlight passes the new supervisor's paramPhysical_ to
						// udat_.SetPlayerParam.
						if (beforeSelect != select_) {
							SupervisorData supervisorData = (SupervisorData)listItems_.ElementAt(select_);
							udat_.SetPlayerParam(supervisorData.paramPhysical_, supervisorData.paramPhysical_);
						}
						if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
							int supervisorId = udat_.selectSupervisorId_;
							SupervisorData supervisorData = (SupervisorData)listItems_.ElementAt(select_);
							// Choosing a different supervisor calls ContractSupervisor with false
							// and runs event 113. Choosing the current one calls it with true and
							// runs event 114. Both events show that supervisor.
							if (supervisorId != supervisorData.id_) {
								SupervisorData.ContractSupervisor(supervisorData.id_, false, true);
								SubForm eventForm = apdat_.ExecEvent(113, null, null);
								eventForm.humanCharaType_ = 3;
								eventForm.humanCharaIndex_ = supervisorData.id_;
							} else {
								SupervisorData.ContractSupervisor(supervisorData.id_, true, true);
								SubForm eventForm = apdat_.ExecEvent(114, null, null);
								eventForm.humanCharaType_ = 3;
								eventForm.humanCharaIndex_ = supervisorData.id_;
							}
							// result_ 1 means a supervisor was confirmed, and 0 means cancel; the
							// year-end form reads this value.
							result_ = 1;
							return Pop();
						} else if (apdat_.IsPushSoftLabel(2)) {
							result_ = 0;
							return Pop();
						}
					} else if (type_ == TYPE_SUPERVISOR_YEAREND) {
						// When this form updates again after its supervisor-change child closed,
						// result_ 1 closes the year-end form too. Any other result only clears the
						// reference, and the choice stays open.
						if (subForm_ != null) {
							if (subForm_.result_ == 1) {
								subForm_ = null;
								return Pop();
							}
							subForm_ = null;
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_4)) {
							select_ = ((select_ - 1) + 2) % 2;
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_6)) {
							select_ = (select_ + 1) % 2;
						}
						if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
							// Choice 0 runs event 112 and opens the change list. The other choice
							// renews the current supervisor (looked up by selectSupervisorId_) and
							// closes.
							SupervisorData supervisorData = apdat_.svisorData_[udat_.selectSupervisorId_];
							if (select_ == 0) {
								apdat_.ExecEvent(112, null, null);
								subForm_ = new SubForm(TYPE_SUPERVISOR_CHANGE);
								return Push(subForm_);
							} else {
								SupervisorData.ContractSupervisor(supervisorData.id_, true, true);
								SubForm eventForm = apdat_.ExecEvent(114, null, null);
								eventForm.humanCharaType_ = 3;
								eventForm.humanCharaIndex_ = supervisorData.id_;
								return Pop();
							}
						}
					} else if (type_ == TYPE_TRADELIST) {
						// A result_ of 0 handed back through the check form means the trade
						// succeeded, so the list closes as well. Any other value keeps the list
						// open.
						if (subForm_ != null) {
							if (subForm_.result_ == 0) {
								subForm_ = null;
								return Pop();
							}
							subForm_ = null;
						}
						int beforeSelect = select_;
						int size = listItems_.Size();
						if (canvas_.CheckKeyRepeat(Canvas.KEY_2)) {
							select_ = (select_ - 1 + size) % size;
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_8)) {
							select_ = (select_ + 1) % size;
						}
						int viewSize = 5;
						if (scrollValue_ > select_) {
							scrollValue_ = select_;
						}
						if (scrollValue_ + viewSize <= select_) {
							scrollValue_ = (select_ - viewSize) + 1;
						}
						if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
							TradeData.RemoveNew();
							TradeData tradeData = (TradeData)listItems_.ElementAt(select_);
							PlayerData playerData = apdat_.pData_[tradeData.playerDataId_];
							// The event id is 73 offset by the player's category_. Soft label 8
							// below runs the same event without opening the check form.
							apdat_.ExecEvent(73 + playerData.category_, null, null);
							subForm_ = new SubForm(TYPE_TRADELIST_CHECK);
							subForm_.tradeData_ = tradeData;
							return Push(subForm_);
						} else {
							if (apdat_.IsPushSoftLabel(2)) {
								TradeData.RemoveNew();
								return Pop();
							} else if (apdat_.IsPushSoftLabel(8)) {
								TradeData.RemoveNew();
								TradeData tradeData = (TradeData)listItems_.ElementAt(select_);
								PlayerData playerData = apdat_.pData_[tradeData.playerDataId_];
								apdat_.ExecEvent(73 + playerData.category_, null, null);
							}
						}
					} else if (type_ == TYPE_TRADELIST_CHECK) {
						// When the effect child has closed, this form copies that child's result_,
						// so the trade list sees the outcome, and then pops.
						if (subForm_ != null) {
							result_ = subForm_.result_;
							subForm_ = null;
							return Pop();
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_4)) {
							select_ = ((select_ - 1) + 2) % 2;
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_6)) {
							select_ = (select_ + 1) % 2;
						}
						if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
							if (select_ == 0) {
								TradeData tradeData = tradeData_;
								// The cost is checked with ChPayMoney before SubMoney takes it.
								// The effect form is pushed through formMan_ directly and not
								// returned, so the method returns true. If money is short, result_
								// 1 tells the list to stay open.
								if (apdat_.ChPayMoney(tradeData.cost_)) {
									apdat_.SubMoney(tradeData.cost_, 4);
									subForm_ = new SubForm(TYPE_TRADELIST_EF);
									subForm_.tradeData_ = tradeData_;
									formMan_.Push(subForm_);
								} else {
									apdat_.ExecEvent(14, null, null);
									result_ = 1;
									Pop();
								}
							} else {
								return Pop();
							}
						} else if (apdat_.IsPushSoftLabel(2)) {
							return Pop();
						}
					} else if (type_ == TYPE_TRADELIST_EF) {
						// Same marker-frame timing and skip logic as the sponsor negotiation
						// effect.
						for (int l = 0; l < UserData.NEGOTIATE_RESULT_TH.Length; l++) {
							int roundMark = UserData.NEGOTIATE_RESULT_TH[l];
							int roundFrame = (((SP_ANIME_TIME[1] - SP_ANIME_TIME[0]) * UserData.WAIT_TIME[l]) / 100 + SP_ANIME_TIME[0]) - 5;
							if (roundMark == 1 && frame_ - roundFrame == 1) {
								apdat_.PlaySe(26);
							}
						}
						if (kairo.common.cfg.Config.DEBUG_CMD || kairo.common.cfg.Config.PTW) {
							if (canvas_.CheckKeyState(16) || canvas_.CheckKeyState(32)) {
								frame_++;
							}
						}
						if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE) || (kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
							int feelPtEf = UserData.GetFeelPtEf(frame_ - SP_ANIME_TIME[0], SP_ANIME_TIME[1] - SP_ANIME_TIME[0]);
							if (feelPtEf >= 100) {
								for (int m = 0; m < UserData.NEGOTIATE_RESULT_TH.Length; m++) {
									int roundMark = UserData.NEGOTIATE_RESULT_TH[m];
									int roundFrame = (((SP_ANIME_TIME[1] - SP_ANIME_TIME[0]) * UserData.WAIT_TIME[m]) / 100 + SP_ANIME_TIME[0]) - 5;
									if (frame_ < roundFrame) {
										frame_ = roundFrame;
										break;
									} else if (m == UserData.NEGOTIATE_RESULT_TH.Length - 1 && frame_ < SP_ANIME_TIME[3]) {
										frame_ = SP_ANIME_TIME[3];
									}
								}
							}
							// On success, the success screen is pushed and result_ is set to 0. On
							// failure, event 122 runs and result_ is 1. Either way, this form then
							// pops and music 0 resumes.
							if (frame_ >= SP_ANIME_TIME[4]) {
								TradeData tradeData = tradeData_;
								PlayerData playerData = apdat_.pData_[tradeData.playerDataId_];
								tradeData.feelPt_ = UserData.NEGOTIATE_RESULT_DISPVALUE[3];
								if (tradeData.feelPt_ >= 100) {
									apdat_.ExecEvent(145, null, null);
									SubForm successForm = new SubForm(TYPE_TRADELIST_SUCCESS);
									successForm.tradeData_ = tradeData_;
									Push(successForm);
									result_ = 0;
								} else {
									apdat_.ExecEvent(122, null, null);
									result_ = 1;
								}
								Pop();
								apdat_.PlayBgm(0);
							}
						}
					} else if (type_ == TYPE_TRADELIST_SUCCESS) {
						// Plays jingle 17 on frame 1 and ignores confirm until frame 50.
						formMan_.DrawAllForms();
						if (frame_ == 1) {
							apdat_.PlayJingle(17);
						}
						if (frame_ >= 50 && canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
							TradeData tradeData = tradeData_;
							PlayerData playerData = apdat_.pData_[tradeData.playerDataId_];
							// The fan gain is derived from the trade's getNameValue_. The player
							// is then employed before the trade script runs with the player's id,
							// and event 173 runs only once.
							int fanGain = FanActData.GetDispParamToEva(tradeData.getNameValue_, 2);
							FanActData.AddFanParam(fanGain, 2);
							PlayerData.Employ(playerData.id_);
							apdat_.ExecuteScript(tradeData.execsScript_, true, null, null, 0, 1, playerData.id_);
							apdat_.ExecEvent(146, null, null);
							apdat_.ExecEvent(147, null, null);
							if (!apdat_.CheckAlreadyEvent(173)) {
								apdat_.ExecEvent(173, null, null);
							}
							return Pop();
						}
					} else if (type_ == TYPE_EDITFORMATION_PRINT) {
						if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
							return Pop();
						} else if (apdat_.IsPushSoftLabel(2)) {
							return Pop();
						}
					} else if (type_ == TYPE_GAME_QUESTMATCH_LIST) {
						int size = listItems_.Size();
						if (canvas_.CheckKeyRepeat(Canvas.KEY_2)) {
							select_ = (select_ - 1 + size) % size;
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_8)) {
							select_ = (select_ + 1) % size;
						}
						// Same 6-row scroll window as the sponsor list.
						int viewSize = 6;
						if (scrollValue_ > select_) {
							scrollValue_ = select_;
						}
						if (scrollValue_ + viewSize <= select_) {
							scrollValue_ = (select_ - viewSize) + 1;
						}
						if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
							SubForm detailForm = new SubForm(TYPE_GAME_QUESTMATCH_LIST2);
							// The detail form takes the selected quest match before RemoveNew is
							// called.
							detailForm.qmData_ = (QuestMatchData)listItems_.ElementAt(select_);
							QuestMatchData.RemoveNew();
							return Push(detailForm);
						} else if (apdat_.IsPushSoftLabel(2)) {
							QuestMatchData.RemoveNew();
							return Pop();
						}
					} else if (type_ == TYPE_GAME_QUESTMATCH_LIST2) {
						if (canvas_.CheckKeyRepeat(Canvas.KEY_2)) {
							// In the detail view, up and down keep scrollValue_ within 0 and 1,
							// and left and right flip page_, which selects the action used on
							// confirm.
							scrollValue_ = AppData.ClampMin(scrollValue_ - 1, 0);
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_8)) {
							scrollValue_ = AppData.ClampMax(scrollValue_ + 1, 1);
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_4)) {
							page_ = ((page_ - 1 + 2) % 2);
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_6)) {
							page_ = (page_ + 1) % 2;
						}
						if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
							if (page_ == 0) {
								QuestMatchData questMatchData = qmData_;
								// A zero joinCost_ is allowed even when ChPayMoney fails. Joining
								// registers the match, switches the current form to the game form,
								// and passes name and schedule to event 132.
								if (apdat_.ChPayMoney(questMatchData.joinCost_) || questMatchData.joinCost_ == 0) {
									apdat_.SubMoney(questMatchData.joinCost_, 4);
									QuestMatchData.RegistQuestMatch(qmData_.id_);
									formMan_.ChangeCurrentForm(apdat_.frmGame_);
									apdat_.ExecEvent(132, questMatchData.name_ + "\t" + questMatchData.schedule_, null);
								} else {
									apdat_.ExecEvent(14, null, null);
								}
							} else {
								return Pop();
							}
						} else if (apdat_.IsPushSoftLabel(2)) {
							return Pop();
						}
					} else if (type_ == TYPE_TENANT_STRENGTH || type_ == TYPE_TENANT_VAC) {
						int beforeSelect = select_;
						int size = listItems_.Size();
						if (canvas_.CheckKeyRepeat(Canvas.KEY_2)) {
							select_ = (select_ - 1 + size) % size;
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_8)) {
							select_ = (select_ + 1) % size;
						}
						int viewSize = 6;
						if (scrollValue_ > select_) {
							scrollValue_ = select_;
						}
						if (scrollValue_ + viewSize <= select_) {
							scrollValue_ = (select_ - viewSize) + 1;
						}
						// Only when the highlight moves does the code rebuild textLay_ with the
						// tenant's explain_ text, and only for tenants where
						// IsTAreaOrStadiumTenant holds.
						if (beforeSelect != select_) {
							TenantData tenantData = (TenantData)listItems_.ElementAt(select_);
							if (tenantData.IsTAreaOrStadiumTenant()) {
								textLay_ = new TextLayout(false, true);
								textLay_.SetSize(192f, 33f);
								textLay_.SetColor(SC_WINDOW_BLACK);
								textLay_.SetLineSpace(5);
								textLay_.SetText(tenantData.explain_);
								textLay_.Flush();
							}
						}
						if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
							TenantData.RemoveNew();
							TenantData tenantData = (TenantData)listItems_.ElementAt(select_);
							if (type_ == TYPE_TENANT_STRENGTH) {
								// A tenant in state 2 only runs event 126 with its name, and the
								// list stays open.
								if (tenantData.state_ == 2) {
									apdat_.ExecEvent(126, tenantData.name_, null);
									return true;
								}
								SubForm strengthForm = new SubForm(TYPE_TENANT_STRENGTH2);
								strengthForm.tenantId_ = tenantId_;
								strengthForm.tenantDataId_ = tenantData.id_;
								return Push(strengthForm);
							} else if (type_ == TYPE_TENANT_VAC) {
								// Affordability is checked before the build confirmation opens,
								// and checked again there before any money is taken.
								if (apdat_.ChPayMoney(tenantData.buildCost_)) {
									SubForm confirmForm = new SubForm(TYPE_TENANT_VAC2);
									confirmForm.tenantId_ = tenantId_;
									confirmForm.tenantDataId_ = tenantData.id_;
									return Push(confirmForm);
								}
								apdat_.ExecEvent(14, null, null);
							}
						} else if (apdat_.IsPushSoftLabel(2)) {
							TenantData.RemoveNew();
							return Pop();
						}
					} else if (type_ == TYPE_TENANT_VAC2) {
						if (canvas_.CheckKeyRepeat(Canvas.KEY_4)) {
							select_ = ((select_ - 1) + 2) % 2;
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_6)) {
							select_ = (select_ + 1) % 2;
						}
						if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
							if (select_ == 0) {
								// Builds on the slot udat_.tenants_[tenantId_] with the data entry
								// tenantDataId_. It then refreshes the map chips, switches to the
								// game form and shows popup 31.
								Tenant tenant = udat_.tenants_[tenantId_];
								TenantData tenantData = apdat_.tenantData_[tenantDataId_];
								if (apdat_.ChPayMoney(tenantData.buildCost_)) {
									apdat_.SubMoney(tenantData.buildCost_, 1);
									tenant.BuildTenant(tenantData.id_);
									apdat_.mapMain_.UpdateTenantMapcip();
									formMan_.ChangeCurrentForm(apdat_.frmGame_);
									apdat_.AddPopupMessage(31, tenantData.name_);
								} else {
									apdat_.ExecEvent(14, null, null);
									return Pop();
								}
							} else {
								return Pop();
							}
						} else if (apdat_.IsPushSoftLabel(2)) {
							return Pop();
						}
					} else if (type_ == TYPE_TENANT_STRENGTH2) {
						TenantData tenantData = apdat_.tenantData_[tenantDataId_];
						// At level 5 or above the choice cannot be moved, so confirm acts on
						// whatever select_ already holds.
						if (tenantData.lv_ < 5) {
							if (canvas_.CheckKeyRepeat(Canvas.KEY_4)) {
								select_ = ((select_ - 1) + 2) % 2;
							}
							if (canvas_.CheckKeyRepeat(Canvas.KEY_6)) {
								select_ = (select_ + 1) % 2;
							}
						}
						if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
							if (select_ == 0) {
								if (!tenantData.IsStreangth()) {
									return Pop();
								}
								if (apdat_.ChPayMoney(tenantData.paramStrengthCost_)) {
									apdat_.SubMoney(tenantData.paramStrengthCost_, 1);
									// Ordinary tenants are upgraded with StrengthTenant and show
									// popup 32. Area or stadium tenants go through
									// ProcStrenSpecialTenant and show popup 34 for the stadium, or
									// the area popup otherwise.
									if (!tenantData.IsTAreaOrStadiumTenant()) {
										tenantData.StrengthTenant();
										formMan_.ChangeCurrentForm(apdat_.frmGame_);
										apdat_.AddPopupMessage(32, tenantData.name_);
									} else if (tenantData.IsStreangth()) {
										formMan_.ChangeCurrentForm(apdat_.frmGame_);
										TenantData.ProcStrenSpecialTenant(tenantData);
										if (tenantData.id_ == TenantData.TENANT_ID_STADIUM) {
											apdat_.AddPopupMessage(34, tenantData.name_);
										} else {
											apdat_.AddPopupMessage(UserData.POPUPMEM_ID_STREN_TAREA, tenantData.name_);
										}
									} else {
										return Pop();
									}
								} else {
									apdat_.ExecEvent(14, null, null);
									return Pop();
								}
							} else {
								return Pop();
							}
						} else if (apdat_.IsPushSoftLabel(2)) {
							return Pop();
						}
					} else if (type_ == TYPE_TENANT_LVUP) {
						// The level-up screen has two pages. Page 0 plays sound 25 on frame 3 and
						// animates meters 0 and 1 between TLUP_ANIME_TIME[4] and [5]. Page 1
						// animates meters 2 to 5 between TLUP_ANIME_TIME2[2] and [3].
						if (frame_ == 3 && page_ == 0) {
							apdat_.PlaySe(25);
						}
						if (page_ == 0) {
							if (frame_ >= TLUP_ANIME_TIME[4] && frame_ <= TLUP_ANIME_TIME[5]) {
								for (int n = 0; n < 2; n++) {
									UpdateMeterParam(frame_ - TLUP_ANIME_TIME[4], n);
								}
							}
						} else if (frame_ >= TLUP_ANIME_TIME2[2] && frame_ <= TLUP_ANIME_TIME2[3]) {
							for (int meter = 0; meter < 4; meter++) {
								UpdateMeterParam(frame_ - TLUP_ANIME_TIME2[2], meter + 2);
							}
						}
						// Confirm is ignored until the current page's meters finish. On page 0 it
						// moves to page 1 and restarts frame_ at 0; on page 1 it applies LvUp and
						// shows popup 30 with name and new level.
						if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
							if (page_ == 0) {
								if (frame_ >= TLUP_ANIME_TIME[5]) {
									page_ = 1;
									frame_ = 0;
								}
							} else if (frame_ >= TLUP_ANIME_TIME2[3]) {
								TenantData tenantData = apdat_.tenantData_[tenantDataId_];
								tenantData.LvUp();
								apdat_.AddPopupMessage(30, tenantData.name_ + "\t" + tenantData.lv_);
								return Pop();
							}
						}
					} else if (type_ == TYPE_TENANT_INFO) {
						if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
							return Pop();
						} else if (apdat_.IsPushSoftLabel(2)) {
							return Pop();
						} else if (apdat_.IsPushSoftLabel(10)) {
							Pop();
							SubForm destructForm = new SubForm(TYPE_TENANT_DESTRUCT);
							destructForm.tenantId_ = tenantId_;
							destructForm.tenantDataId_ = tenantDataId_;
							return formMan_.Push(destructForm);
						}
					} else if (type_ == TYPE_TENANT_DESTRUCT) {
						if (canvas_.CheckKeyRepeat(Canvas.KEY_4)) {
							select_ = ((select_ - 1) + 2) % 2;
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_6)) {
							select_ = (select_ + 1) % 2;
						}
						if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
							// This form pops before the removal runs. Removal happens only for
							// choice 0 with a real tenantId_; -1 skips it.
							Pop();
							if (select_ == 0 && tenantId_ != -1) {
								Tenant tenant = udat_.tenants_[tenantId_];
								tenant.DestructTenant();
							}
						} else if (apdat_.IsPushSoftLabel(2)) {
							return Pop();
						}
					} else if (type_ == TYPE_TEAM_INFO) {
						if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
							return Pop();
						} else if (apdat_.IsPushSoftLabel(2)) {
							return Pop();
						}
					} else if (type_ == TYPE_TICKET_PRICE) {
						// When the confirm dialog returns result_ 0, research points are charged.
						// The cost comes from RateConvert of rank_ on a 0 to 6 scale between
						// cost_[0] and cost_[1], then event 141 runs and the form closes.
						if (dialog_ != null) {
							if (dialog_.result_ == 0) {
								dialog_ = null;
								int cost = GameUtil.RateConvert(fanActData_.rank_, 0, 6, fanActData_.cost_[0], fanActData_.cost_[1], true);
								udat_.SubResearchPoint(fanActData_.costType_, cost);
								apdat_.ExecEvent(141, null, null);
								return Pop();
							}
							dialog_ = null;
						}
						int standartTicketPrice = udat_.GetStandartTicketPrice(apdat_.frmSoccer_.GetEvaCumstomer(false));
						int standartPriceMin = 1000;
						// The maximum price grows by 2000 per teamEvaRank_ from 3000, is capped at
						// 20000, and is rounded down to a multiple of 1000. Rank 4 gives 11000,
						// and rank 9 gives 21000, capped to 20000.
						int maxPrice = ((udat_.teamEvaRank_) * 2000) + 3000;
						maxPrice = AppData.ClampMax(maxPrice, 20000);
						maxPrice -= maxPrice % 1000;
						int beforePrice = udat_.ticketPrice_;
						// KEY_4 raises and KEY_6 lowers the price in steps of 1000, kept between
						// 1000 and maxPrice.
						if (canvas_.CheckKeyRepeat(Canvas.KEY_4)) {
							udat_.ticketPrice_ = AppData.ClampMax(udat_.ticketPrice_ + 1000, maxPrice);
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_6)) {
							udat_.ticketPrice_ = AppData.ClampMin(udat_.ticketPrice_ - 1000, standartPriceMin);
						}
						if (beforePrice != udat_.ticketPrice_) {
							// priceDiff is positive when the price is below the standard. The
							// message band is picked at 2400, 800, -800 and -2400. With a standard
							// of 5000 and a price of 2000, the difference is 3000 and the first
							// message is used.
							int priceDiff = standartTicketPrice - udat_.ticketPrice_;
							if (priceDiff >= 2400) {
								SetTicketWindowBtmMsg("安すぎでないでしょうか。");
							} else if (priceDiff >= 800) {
								SetTicketWindowBtmMsg("お買い得な値段ですね。");
							} else if (priceDiff >= -800) {
								SetTicketWindowBtmMsg("適正価格だと思います。");
							} else if (priceDiff >= -2400) {
								SetTicketWindowBtmMsg("少し高い気がします…。");
							} else {
								SetTicketWindowBtmMsg("高すぎです！");
							}
						}
						if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
							dialog_ = MakeDialog(LT("チケットの価格は\n<0>でよろしいですか", YEN("円", udat_.ticketPrice_)), BUTTONSTR_HAI_IIE);
							return Push(dialog_);
						} else if (apdat_.IsPushSoftLabel(2)) {
							// Cancel restores ticketPrice_ from value1_, which undoes the key
							// changes.
							udat_.ticketPrice_ = value1_;
							return Pop();
						}
					} else if (type_ == TYPE_FADE_OUT) {
						// Waits SCENE_CHANGE_TIME[value1_] frames, then puts the game form in
						// state 3 and closes.
						if (frame_ >= SCENE_CHANGE_TIME[value1_]) {
							apdat_.frmGame_.ChangeState(3);
							return Pop();
						}
					} else if (type_ == TYPE_FADE_IN) {
						// The fade-in sets state 0, marks the game form for a full redraw and
						// closes in the same update.
						apdat_.frmGame_.ChangeState(0);
						apdat_.frmGame_.SetAllDraw();
						return Pop();
					} else if (type_ == TYPE_NEWGAME) {
						if (canvas_.CheckKeyRepeat(Canvas.KEY_2)) {
							select_ = (select_ - 1 + 4) % 4;
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_8)) {
							select_ = (select_ + 1) % 4;
						}
						// Left and right cycle selectUniform_ through 8 values and move the cursor
						// to entry 2.
						if (canvas_.CheckKeyRepeat(Canvas.KEY_4)) {
							udat_.selectUniform_ = ((udat_.selectUniform_ - 1) + 8) % 8;
							select_ = 2;
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_6)) {
							udat_.selectUniform_ = (udat_.selectUniform_ + 1) % 8;
							select_ = 2;
						}
						if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
							TeamData t_data = apdat_.tData_[0];
							if (select_ == 0) {
								try {
									// The field allows up to 14 length units. The callback only
									// changes data when the entered text is not null.
									kfw.panel.MainPanel mainPanel = new kfw.panel.MainPanel("チーム名(全角７文字)", t_data.name_, 14);
									mainPanel.Show(canvas_, delegate(string temp_name) {
										if (temp_name != null) {
											t_data.name_ = java.lang.JString.New(temp_name);
											apdat_.frmTitle_.newGameName_ = java.lang.JString.New(temp_name);
											string shortName = string.Empty;
											int totalLength = 0;
											int maxLength = 0;
											// Builds name2_ from the start of the name. The first
											// character sets the limit: 5 for length 1 or 4
											// otherwise under Jp, and 8 for other languages.
											// Characters are then added while the running length
											// stays within it; under Jp with 2-unit characters,
											// two characters fit the limit of 4.
											for (int i = 0; i < temp_name.Length; i++) {
												char c = temp_name[i];
												int stringLength = GetStringLength(java.lang.JString.ValueOf(c));
												if (i == 0) {
													if (Jp()) {
														if (stringLength == 1) {
															maxLength = 5;
														} else {
															maxLength = 4;
														}
													} else {
														maxLength = 8;
													}
												}
												totalLength += stringLength;
												if (totalLength > maxLength) {
													break;
												}
												shortName += java.lang.JString.ValueOf(c);
											}
											t_data.name2_ = shortName;
										}
									});
								} finally {
									// Redraws every form after the input panel, even if Show
									// throws.
									formMan_.DrawAllForms();
								}
							} else if (select_ == 1) {
								try {
									kfw.panel.MainPanel mainPanel = new kfw.panel.MainPanel("短縮名(全角４文字)", t_data.name2_, 8);
									mainPanel.Show(canvas_, delegate(string temp_name) {
										if (temp_name != null) {
											t_data.name2_ = java.lang.JString.New(temp_name);
										}
									});
								} finally {
									formMan_.DrawAllForms();
								}
							} else if (select_ == 3) {
								try {
										// Entry 3 starts the game. Entry 2, the uniform row, does
										// nothing on confirm.
										apdat_.NewGame(apdat_.frmTitle_.selectSave_, apdat_.frmTitle_.newGameName_);
										udat_.NewGame();
										formMan_.ChangeCurrentForm(apdat_.frmGame_);
								}
								catch (System.Exception ex) {
									// On any exception, save_ is cleared and an error dialog is
									// pushed, while this form stays open.
									apdat_.save_ = null;
									if (kairo.common.cfg.Config.PRINT) {
										Log.Info(ex);
									}
									apdat_.save_ = null;
									Push(MakeDialog("ゲーム開始に失敗しました"));
								}
							}
						} else if (apdat_.IsPushSoftLabel(2)) {
							return Pop();
						}
					} else if (type_ == TYPE_HUMANR_PLAYER) {
						formMan_.DrawAllForms();
						if (canvas_.CheckKeyRepeat(Canvas.KEY_4)) {
							select_ = ((select_ - 1) + 2) % 2;
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_6)) {
							select_ = (select_ + 1) % 2;
						}
						if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
							if (select_ == 0) {
								// Keeping the player needs a dismissal when the squad already has
								// more than 11 members. Otherwise event 121 runs and this form
								// stays open.
								if (udat_.memberPDataist_.Size() > 11) {
									apdat_.ExecEvent(117, null, null);
									return Push(new SubForm(TYPE_MEMBERINFO_DISMISSAL));
								}
								apdat_.ExecEvent(121, null, null);
							} else {
								apdat_.ExecEvent(116, null, null);
								return Pop();
							}
						} else if (apdat_.IsPushSoftLabel(2)) {
							return Pop();
						}
					} else if (type_ == TYPE_TRAINING_INIT) {
						// Runs both setup calls and closes in the same update.
						udat_.Training_init();
						udat_.Init_bus();
						return Pop();
					} else if (type_ == TYPE_INCOME) {
						if (canvas_.CheckKeyRepeat(Canvas.KEY_4)) {
							page_ = ((page_ - 1 + 2) % 2);
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_6)) {
							page_ = (page_ + 1) % 2;
						}
						if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
							return Pop();
						}else if (apdat_.IsPushSoftLabel(2)) {
							return Pop();
						}
					} else if (type_ == TYPE_FADE_OUT2 || type_ == TYPE_FADE_IN2) {
						// Both second-style fades close after FADE_TIME_V frames.
						if (frame_ >= FADE_TIME_V) {
							return Pop();
						}
					} else if (type_ == TYPE_FANBONUS_HISTORY) {
						int size = listItems_.Size();
						if (canvas_.CheckKeyRepeat(Canvas.KEY_2)) {
							select_ = (select_ - 1 + size) % size;
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_8)) {
							select_ = (select_ + 1) % size;
						}
						// Same scroll window as the other lists, 9 rows tall.
						int viewSize = 9;
						if (scrollValue_ > select_) {
							scrollValue_ = select_;
						}
						if (scrollValue_ + viewSize <= select_) {
							scrollValue_ = (select_ - viewSize) + 1;
						}
						if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
							FanBonusData fanBonusData = (FanBonusData)listItems_.ElementAt(select_);
							// Entries in state 0 only run event 190; any other state closes the
							// history.
							if (fanBonusData.state_ == 0) {
								apdat_.ExecEvent(190, null, null);
							} else {
								return Pop();
							}
						} else if (apdat_.IsPushSoftLabel(2)) {
							return Pop();
						}
					} else if (type_ == TYPE_GAME_BUS) {
						formMan_.DrawAllForms();
						// The seb[60] animation advances one Frame per update while the bus screen
						// is shown.
						apdat_.resCom2_.seb[60].Frame();
						// The bus screen ends after 12 frames per squad member plus 20, or on
						// confirm. With 16 members that is 16 * 12 + 20 = 212 frames.
						if (frame_ >= (udat_.memberPDataist_.Size() * 12) + 20 || canvas_.CheckKeyPulse(Canvas.KEY_FIRE)) {
							apdat_.frmGame_.SetBattleData();
							int matchInfoJoin = udat_.GetMatchInfoJoin();
							// Event 176 runs once, when GetMatchInfoJoin returns 0.
							if (matchInfoJoin == 0 && !apdat_.CheckAlreadyEvent(176)) {
								apdat_.ExecEvent(176, null, null);
							}
							Push(new SubForm(TYPE_GAME_TOMATCH));
							Pop();
						}
					} else if (type_ == TYPE_GAME_TOMATCH) {
						formMan_.DrawAllForms();
						// Confirm is accepted from frame 5. It saves the map camera base position
						// and switches the current form to the soccer form, without popping this
						// form.
						if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE) && frame_ >= 5) {
							apdat_.camera.SaveMapMainBasePos();
							formMan_.ChangeCurrentForm(apdat_.frmSoccer_);
						}
					} else if (type_ == TYPE_GAME_CHANGESTATE) {
						// Passes value1_ to the game form as its new state and closes in the same
						// update.
						apdat_.frmGame_.ChangeState(value1_);
						Pop();
					}
				}
			}
			return true;
		}
    }
}
