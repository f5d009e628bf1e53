/*
 * Runs one frame of the team-edit screen. Update_edit reads key presses and soft-label presses,
 * then advances a state machine held in phase_. Its cursors all live in et_cur: 0 is the main
 * menu, 1 the formation list, 2 and 3 the two grid cells of a position move, 4 the formation type,
 * and 5 and 6 the two member slots of a player swap. Phases 4 and 8 apply a change once phaseCnt_
 * reaches 6, while phases 9–13, 15 and 16 are timed transitions that call SetEditForPos each frame
 * and move on once phaseCnt_ exceeds 8. isSoccerForm selects one of two phase-0 menu layouts and
 * is passed to every ChangeEditPhase and SetEditForPos call, and the method returns true only when
 * phase 0 leaves the editor after FormationData.RemoveNew().
 */
namespace game
{
	using System;
	using java.util;
	using kairo.unity.form;
	using kairo.unity.ui;
	using kairo.unity.util;
	using data;
	using form;
	using main;
	
	public partial class UserData
	{
		public bool Update_edit(bool isSoccerForm)
		{
			isSoccerForm_ = isSoccerForm;
			// The modulo wraps the counter before it can overflow; the waits in phases 4, 8 and
			// the transitional phases compare it against small thresholds.
			phaseCnt_ = (phaseCnt_ + 1) % (Int32.MaxValue);
			if (phase_ == 0)
			{
				if (!isSoccerForm)
				{
					if (canvas_.CheckKeyRepeat(Canvas.KEY_4))
					{
						// Menu items sit in rows of three. Left from the first column jumps to the
						// third column of the same row (3 → 5); otherwise it steps back one,
						// wrapping over MENU_STR.Length (4 → 3).
						if (et_cur[0] % 3 == 0)
						{
							et_cur[0] += 2;
						}
						else
						{
							et_cur[0] = (et_cur[0] - 1 + MENU_STR.Length) % MENU_STR.Length;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_6))
					{
						// Right mirrors left: from the third column it jumps back to the first (5
						// → 3), otherwise it steps forward one (4 → 5).
						if (et_cur[0] % 3 == 2)
						{
							et_cur[0] -= 2;
						}
						else
						{
							et_cur[0] = (et_cur[0] + 1 + MENU_STR.Length) % MENU_STR.Length;
						}
					}
					if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
					{
						if (et_cur[0] == 4)
						{
							FormBase top = formMan_.GetTopForm();
							top.Push(new SubForm(SubForm.TYPE_TRADELIST));
							return false;
						}
						else if (et_cur[0] == 2)
						{
							// The event runs only while CheckAlreadyEvent reports it as not yet
							// run; the member-info sub form is pushed either way.
							if (!apdat_.CheckAlreadyEvent(163))
							{
								apdat_.ExecEvent(163, null, null);
							}
							apdat_.Push(new SubForm(SubForm.TYPE_MEMBERINFO));
							return false;
						}
						else if (et_cur[0] == 0)
						{
							if (!apdat_.CheckAlreadyEvent(161))
							{
								apdat_.ExecEvent(161, null, null);
							}
							// Phase 9 is a timed transition that ends on the formation list, phase
							// 1.
							ChangeEditPhase(9, isSoccerForm);
						}
						else if (et_cur[0] == 1)
						{
							if (!apdat_.CheckAlreadyEvent(162))
							{
								apdat_.ExecEvent(162, null, null);
							}
							// Phase 10 is a timed transition that ends on member selection, phase
							// 6.
							ChangeEditPhase(10, isSoccerForm);
						}
						else if (et_cur[0] == 3)
						{
							FormBase top = formMan_.GetTopForm();
							top.Push(new SubForm(SubForm.TYPE_SUPERVISOR_DATA));
							return false;
						}
					}
					else if (apdat_.IsPushSoftLabel(2))
					{
						// This, and fire on item 1 of the soccer layout, are the only paths that
						// return true.
						FormationData.RemoveNew();
						return true;
					}
				}
				else
				{
					// Item 0 is turned into 1 before any key is read, so the cursor rests on item
					// 1 or on the row of items 2 to 4.
					if (et_cur[0] == 0)
					{
						et_cur[0] = 1;
					}
					// Items 2, 3 and 4 form one row below item 1. Up returns to 1, down from 1
					// enters at 2, and left and right move along the row without wrapping.
					if (canvas_.CheckKeyRepeat(Canvas.KEY_2))
					{
						if (et_cur[0] >= 2)
						{
							et_cur[0] = 1;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_8))
					{
						if (et_cur[0] == 0)
						{
							et_cur[0] = 1;
						}
						else if (et_cur[0] == 1)
						{
							et_cur[0] = 2;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_4))
					{
						if (et_cur[0] >= 3)
						{
							et_cur[0]--;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_6))
					{
						if (et_cur[0] == 1)
						{
							// Right from item 1 starts the path phase 15 → 14 → 16 → 0.
							ChangeEditPhase(15, isSoccerForm);
						}
						else if (et_cur[0] == 2 || et_cur[0] == 3)
						{
							et_cur[0]++;
						}
					}
					if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
					{
						if (et_cur[0] == 0)
						{
							ChangeEditPhase(15, isSoccerForm);
						}
						else if (et_cur[0] == 1)
						{
							FormationData.RemoveNew();
							return true;
						}
						else if (et_cur[0] == 2)
						{
							ChangeEditPhase(9, isSoccerForm);
						}
						else if (et_cur[0] == 3)
						{
							ChangeEditPhase(10, isSoccerForm);
						}
						else if (et_cur[0] == 4)
						{
							FormBase top = formMan_.GetTopForm();
							top.Push(new SubForm(SubForm.TYPE_MEMBERINFO));
							return false;
						}
					}
				}
			}
			else if (phase_ == 1)
			{
				// The formation list is a grid three wide. et_cur[1] indexes editTest_formation,
				// so its row is /3 and its column is %3.
				int sz = editTest_formation.Size();
				int pre_ = et_cur[1];
				if (canvas_.CheckKeyRepeat(Canvas.KEY_2))
				{
					if (et_cur[1] / 3 > 0)
					{
						et_cur[1] -= 3;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_8))
				{
					// Down adds a row and clamps to the last entry; if the clamp lands in the same
					// row, the move is undone. With 5 entries: 3 → 6 → 4, still row 1, so it goes
					// back to 3. With 7 entries: 4 → 7 → 6, which is kept.
					int i = et_cur[1] / 3;
					int j = et_cur[1];
					et_cur[1] += 3;
					if (et_cur[1] >= sz)
					{
						et_cur[1] = sz - 1;
					}
					if (et_cur[1] / 3 == i)
					{
						et_cur[1] = j;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_4))
				{
					if (et_cur[1] % 3 != 0)
					{
						et_cur[1]--;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_6))
				{
					if (et_cur[1] % 3 != 2)
					{
						et_cur[1]++;
					}
					// Right clamps too, for a partly filled last row.
					if (et_cur[1] >= sz)
					{
						et_cur[1] = sz - 1;
					}
				}
				// Three rows are visible, and scrollValue_ is pulled so the cursor row stays
				// within scrollValue_..scrollValue_+2. For example, row 5 with scroll 2 sets
				// scroll to 5-3+1 = 3.
				int n = 3;
				if (scrollValue_ > et_cur[1] / 3)
				{
					scrollValue_ = et_cur[1] / 3;
				}
				if (scrollValue_ + n <= et_cur[1] / 3)
				{
					scrollValue_ = et_cur[1] / 3 - n + 1;
				}
				// Runs only when the cursor moved: the preview is rebuilt, and the left soft label
				// becomes 12 if bit 2 of the entry's flag_ is set, or 13 otherwise. This decides
				// which branch below can fire.
				if (pre_ != et_cur[1])
				{
					SetEditForPos(isSoccerForm);
					FormationData fdat = (FormationData) editTest_formation.ElementAt(et_cur[1]);
					if (BitUtil.Check(fdat.flag_, 2))
					{
						FormBase form = formMan_.GetTopForm();
						form.SetSoftLabel(AppData.softLabels_[12], AppData.softLabels_[2], null, null);
					}
					else
					{
						FormBase form = formMan_.GetTopForm();
						form.SetSoftLabel(AppData.softLabels_[13], AppData.softLabels_[2], null, null);
					}
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE) || apdat_.IsPushSoftLabel(13))
				{
					ChangeEditPhase(5, isSoccerForm);
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					ChangeEditPhase(11, isSoccerForm);
				}
				else if (apdat_.IsPushSoftLabel(12))
				{
					// Label 12 only shows for entries with flag bit 2, so only those open position
					// editing; the chosen id is kept in selectFormationId_.
					FormationData fdat = (FormationData)editTest_formation.ElementAt(et_cur[1]);
					selectFormationId_ = fdat.id_;
					ChangeEditPhase(2, isSoccerForm);
				}
			}
			else if (phase_ == 2)
			{
				// et_cur[2] packs a grid cell as row*10 + column, each from 0 to 8, matching
				// formation_ entries [row, column]. Up and down change the row; key 4 raises the
				// column and key 6 lowers it.
				if (canvas_.CheckKeyRepeat(Canvas.KEY_2))
				{
					if (et_cur[2] / 10 > 0)
					{
						et_cur[2] -= 10;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_8))
				{
					if (et_cur[2] + 10 < 90)
					{
						et_cur[2] += 10;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_4))
				{
					if (et_cur[2] % 10 != 8)
					{
						et_cur[2]++;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_6))
				{
					if (et_cur[2] % 10 != 0)
					{
						et_cur[2]--;
					}
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					// The second cell starts where the first one is, then phase 3 moves it.
					et_cur[3] = et_cur[2];
					ChangeEditPhase(3, isSoccerForm);
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					ChangeEditPhase(1, isSoccerForm);
				}
			}
			else if (phase_ == 3)
			{
				if (canvas_.CheckKeyRepeat(Canvas.KEY_2))
				{
					if (et_cur[3] / 10 > 0)
					{
						et_cur[3] -= 10;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_8))
				{
					if (et_cur[3] + 10 < 90)
					{
						et_cur[3] += 10;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_4))
				{
					if (et_cur[3] % 10 != 8)
					{
						et_cur[3]++;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_6))
				{
					if (et_cur[3] % 10 != 0)
					{
						et_cur[3]--;
					}
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					FormationData fdat = (FormationData)editTest_formation.ElementAt(et_cur[1]);
					int[][] fm_ = fdat.formation_;
					int[] na = null;
					int[] nb = null;
					// Index 0 of formation_ is skipped; a later entry found at the first or second
					// cell is kept in na or nb.
					for (int i = 1; i < fm_.Length; i++)
					{
						if (fm_[i][0] == et_cur[2] / 10 && fm_[i][1] == et_cur[2] % 10)
						{
							na = fm_[i];
						}
						if (fm_[i][0] == et_cur[3] / 10 && fm_[i][1] == et_cur[3] % 10)
						{
							nb = fm_[i];
						}
					}
					// The move runs in phase 4 only if at least one cell holds a position.
					// Otherwise the first cursor jumps to the second cell and editing continues.
					if (na != null || nb != null)
					{
						ChangeEditPhase(4, isSoccerForm);
					}
					else
					{
						et_cur[2] = et_cur[3];
						ChangeEditPhase(2, isSoccerForm);
					}
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					et_cur[2] = et_cur[3];
					ChangeEditPhase(2, isSoccerForm);
				}
			}
			else if (phase_ == 4)
			{
				SetEditForPos(isSoccerForm);
				// Waits until phaseCnt_ reaches 6, then repeats the lookup made in phase 3.
				if (phaseCnt_ >= 6)
				{
					FormationData fdat = (FormationData)editTest_formation.ElementAt(et_cur[1]);
					int[][] fm_ = fdat.formation_;
					int[] na = null;
					int[] nb = null;
					for (int i = 1; i < fm_.Length; i++)
					{
						if (fm_[i][0] == et_cur[2] / 10 && fm_[i][1] == et_cur[2] % 10)
						{
							na = fm_[i];
						}
						if (fm_[i][0] == et_cur[3] / 10 && fm_[i][1] == et_cur[3] % 10)
						{
							nb = fm_[i];
						}
					}
					// The arrays inside fdat.formation_ are changed in place: two occupied cells
					// swap coordinates, and a single occupied cell moves to the other one. With
					// et_cur[2]=23, et_cur[3]=45 and only (2,3) occupied, that position moves to
					// (4,5). Choosing the same cell twice gives one array and no change.
					if (na != null && nb != null)
					{
						int a = na[0];
						na[0] = nb[0];
						nb[0] = a;
						a = na[1];
						na[1] = nb[1];
						nb[1] = a;
					}
					else if (na != null)
					{
						na[0] = et_cur[3] / 10;
						na[1] = et_cur[3] % 10;
					}
					else if (nb != null)
					{
						nb[0] = et_cur[2] / 10;
						nb[1] = et_cur[2] % 10;
					}
					// The first cursor follows to the target cell, ready for the next move.
					et_cur[2] = et_cur[3];
					ChangeEditPhase(2, isSoccerForm);
				}
			}
			else if (phase_ == 5)
			{
				// et_cur[4] picks one of three formation types and wraps at both ends.
				int sz = 3;
				if (canvas_.CheckKeyRepeat(Canvas.KEY_2))
				{
					et_cur[4] = (et_cur[4] - 1 + sz) % sz;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_8))
				{
					et_cur[4] = (et_cur[4] + 1 + sz) % sz;
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE) || apdat_.IsPushSoftLabel(13))
				{
					// 全体保存
					FormationData fdat = (FormationData)editTest_formation.ElementAt(et_cur[1]);
					selectFormationId_ = fdat.id_;
					selectFormationType_ = et_cur[4];
					SetEditForPos(isSoccerForm);
					ChangeEditPhase(12, isSoccerForm);
					// The event id is 70 plus the type, and its text is the formation name and the
					// FORMATIONTYPE_STR entry joined by a tab.
					apdat_.ExecEvent(70 + selectFormationType_, fdat.name_ + "\t" + FORMATIONTYPE_STR[selectFormationType_], null);
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					ChangeEditPhase(1, isSoccerForm);
				}
			}
			else if (phase_ == 6)
			{
				// emdm_cnt counts frames in phase 6 and restarts at 0 whenever editMemDispMode
				// changes.
				emdm_cnt++;
				FormBase form = formMan_.GetTopForm();
				// While the left label still equals this literal, it is replaced by label 6, with
				// label 2 on the right.
				if (form.GetLeftSoftLabel() == "ベンチ")
				{
					form.SetSoftLabel(AppData.softLabels_[6], AppData.softLabels_[2], null, null);
				}
				// et_cur[5] packs group*10 + slot into editTest_team, and both parts are clamped
				// to the current sizes before keys are read. With three groups, 37 becomes 27; if
				// group 2 has two slots, that becomes 21. The packing needs every group to hold at
				// most ten slots.
				int j = et_cur[5] / 10;
				if (j >= editTest_team.Length)
				{
					j = editTest_team.Length - 1;
				}
				et_cur[5] = et_cur[5] % 10 + j * 10;
				j = et_cur[5] % 10;
				if (j >= editTest_team[et_cur[5] / 10].Size())
				{
					j = editTest_team[et_cur[5] / 10].Size() - 1;
					et_cur[5] = et_cur[5] / 10 * 10 + j;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_2))
				{
					// Up and down wrap inside the current group. Left and right wrap over the
					// groups and keep the slot, clamped to the new group's last slot: 14 moved to
					// a three-slot group 2 gives 22.
					int a = et_cur[5] / 10;
					et_cur[5] = et_cur[5] % 10;
					et_cur[5] = (et_cur[5] - 1 + editTest_team[a].Size()) % editTest_team[a].Size();
					et_cur[5] = et_cur[5] + a * 10;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_8))
				{
					int a = et_cur[5] / 10;
					et_cur[5] = et_cur[5] % 10;
					et_cur[5] = (et_cur[5] + 1 + editTest_team[a].Size()) % editTest_team[a].Size();
					et_cur[5] = et_cur[5] + a * 10;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_4))
				{
					int newteam = et_cur[5] % 10;
					et_cur[5] = et_cur[5] / 10;
					et_cur[5] = (et_cur[5] - 1 + editTest_team.Length) % editTest_team.Length;
					et_cur[5] = et_cur[5] * 10;
					if (newteam >= editTest_team[et_cur[5] / 10].Size())
					{
						newteam = editTest_team[et_cur[5] / 10].Size() - 1;
					}
					et_cur[5] += newteam;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_6))
				{
					int newteam = et_cur[5] % 10;
					et_cur[5] = et_cur[5] / 10;
					et_cur[5] = (et_cur[5] + 1 + editTest_team.Length) % editTest_team.Length;
					et_cur[5] = et_cur[5] * 10;
					if (newteam >= editTest_team[et_cur[5] / 10].Size())
					{
						newteam = editTest_team[et_cur[5] / 10].Size() - 1;
					}
					et_cur[5] += newteam;
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					// Element [2] of a slot is -1 when the slot is empty, otherwise an index into
					// memberPDataist_. Only occupied slots start a swap, and et_cur[6] begins on
					// the same slot.
					int[] i = (int[])editTest_team[et_cur[5] / 10].ElementAt(et_cur[5] % 10);
					if (i[2] != -1)
					{
						ChangeEditPhase(7, isSoccerForm);
						et_cur[6] = et_cur[5];
					}
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					ChangeEditPhase(13, isSoccerForm);
				}
				else if (apdat_.IsPushSoftLabel(6))
				{
					// Cycles the display mode through 0–4.
					editMemDispMode = (editMemDispMode + 1) % 5;
					emdm_cnt = 0;
				}
			}
			else if (phase_ == 7)
			{
				// et_cur[6] moves with the same packing and wrap rules as et_cur[5] in phase 6.
				if (canvas_.CheckKeyRepeat(Canvas.KEY_2))
				{
					int a = et_cur[6] / 10;
					et_cur[6] = et_cur[6] % 10;
					et_cur[6] = (et_cur[6] - 1 + editTest_team[a].Size()) % editTest_team[a].Size();
					et_cur[6] = et_cur[6] + a * 10;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_8))
				{
					int a = et_cur[6] / 10;
					et_cur[6] = et_cur[6] % 10;
					et_cur[6] = (et_cur[6] + 1 + editTest_team[a].Size()) % editTest_team[a].Size();
					et_cur[6] = et_cur[6] + a * 10;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_4))
				{
					int newteam = et_cur[6] % 10;
					et_cur[6] = et_cur[6] / 10;
					et_cur[6] = (et_cur[6] - 1 + editTest_team.Length) % editTest_team.Length;
					et_cur[6] = et_cur[6] * 10;
					if (newteam >= editTest_team[et_cur[6] / 10].Size())
					{
						newteam = editTest_team[et_cur[6] / 10].Size() - 1;
					}
					et_cur[6] += newteam;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_6))
				{
					int newteam = et_cur[6] % 10;
					et_cur[6] = et_cur[6] / 10;
					et_cur[6] = (et_cur[6] + 1 + editTest_team.Length) % editTest_team.Length;
					et_cur[6] = et_cur[6] * 10;
					if (newteam >= editTest_team[et_cur[6] / 10].Size())
					{
						newteam = editTest_team[et_cur[6] / 10].Size() - 1;
					}
					et_cur[6] = et_cur[6] + newteam;
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					int[] i = (int[])editTest_team[et_cur[6] / 10].ElementAt(et_cur[6] % 10);
					if (i[2] != -1)
					{
						ChangeEditPhase(8, isSoccerForm);
					}
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					ChangeEditPhase(6, isSoccerForm);
				}
				else if (apdat_.IsPushSoftLabel(11))
				{
					FormBase form = formMan_.GetTopForm();
					SubForm sub = new SubForm(SubForm.TYPE_MEMBERINFO_BENCH);
					// The bench member info shows the player from the first selection (et_cur[5]),
					// not the cursor now moving in phase 7; an empty slot opens the popup without
					// player data.
					int a = et_cur[5] / 10;
					int b = et_cur[5] % 10;
					Vector tm = editTest_team[a];
					int[] i = (int[])tm.ElementAt(b);
					if (i[2] != -1)
					{
						int fn = i[2];
						PlayerData pm = (PlayerData)memberPDataist_.ElementAt(fn);
						sub.playerData_ = pm;
					}
					form.Push(sub);
				}
			}
			else if (phase_ == 8)
			{
				SetEditForPos(isSoccerForm);
				// After phaseCnt_ reaches 6, a is the player index held by the second slot and b
				// the index held by the first.
				if (phaseCnt_ >= 6)
				{
					int[] i = (int[])editTest_team[et_cur[6] / 10].ElementAt(et_cur[6] % 10);
					if (i[2] != -1)
					{
						int[] j = (int[])editTest_team[et_cur[6] / 10].ElementAt(et_cur[6] % 10);
						int a = j[2];
						j = (int[])editTest_team[et_cur[5] / 10].ElementAt(et_cur[5] % 10);
						int b = j[2];
						PlayerData pl = (PlayerData)memberPDataist_.ElementAt(b);
						// The list entries at a and b trade places, so both slots keep their
						// indices but now point at the other player; SetMemberChangeList runs
						// after the swap.
						memberPDataist_.SetElementAt(memberPDataist_.ElementAt(a), b);
						memberPDataist_.SetElementAt(pl, a);
						SetMemberChangeList();
						ChangeEditPhase(6, isSoccerForm);
						SetEditForPos(isSoccerForm);
						// The first cursor moves to the second slot, which now holds the player
						// chosen first.
						et_cur[5] = et_cur[6];
					}
				}
			}
			else if (phase_ == 14)
			{
				// Phase 14 waits for left or fire, then leaves through phase 16.
				if (canvas_.CheckKeyRepeat(Canvas.KEY_4))
				{
					ChangeEditPhase(16, isSoccerForm);
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					ChangeEditPhase(16, isSoccerForm);
				}
			}
			// This check sits after the chain above, so a phase set earlier in this call is
			// already handled here in the same frame. No target is in this set, so at most one
			// transition happens per call.
			if (phase_ == 9 || phase_ == 10 || phase_ == 11 || phase_ == 12 || phase_ == 13 || phase_ == 15 || phase_ == 16)
			{
				SetEditForPos(isSoccerForm);
				// The mapping is 9 → 1, 10 → 6, 15 → 14, and 11, 12, 13 and 16 → 0.
				if (phaseCnt_ > 8)
				{
					if (phase_ == 9)
					{
						ChangeEditPhase(1, isSoccerForm);
					}
					if (phase_ == 10)
					{
						ChangeEditPhase(6, isSoccerForm);
					}
					if (phase_ == 11)
					{
						ChangeEditPhase(0, isSoccerForm);
					}
					if (phase_ == 12)
					{
						ChangeEditPhase(0, isSoccerForm);
					}
					if (phase_ == 13)
					{
						ChangeEditPhase(0, isSoccerForm);
					}
					if (phase_ == 15)
					{
						ChangeEditPhase(14, isSoccerForm);
					}
					if (phase_ == 16)
					{
						ChangeEditPhase(0, isSoccerForm);
					}
				}
			}
			return false;
		}
	}

}
