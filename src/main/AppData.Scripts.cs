/*
 * Draws speech bubbles and number tags, runs event scripts, evaluates script conditions and keeps
 * a depth-bucketed draw list of game objects, all as members of AppData. An event script is an
 * array of int lines. ExecEvent finds an event's script and passes it to the multi-line
 * ExecuteScript. That method feeds each line to the single-line ExecuteScript until a head-5 line
 * parks the rest of the script as a DelayEvent. CheckTermScript tests condition lines against
 * save, match and fan data. Each frame, ClearZSortObjects must run before InsertGameObject calls
 * fill the pool, and DrawZSortObjects then draws the pooled objects in ascending depth order.
 */
using System;
using java.io;
using java.lang;
using java.util;

using kairo.common.cfg;
using kairo.unity.graphics;
using kairo.unity.ui;
using kairo.unity.util;

using main;
using data;
using form;
using game;

namespace main
{
	public partial class AppData
	{
		/// <summary>
		/// Draws a bubble with an icon on each side and a number between them. Japanese uses the
		/// fixed-width bubble; English uses a 70-wide bubble and moves both icons and the number 8
		/// pixels outward. If neither language matches, nothing is drawn and only the color is
		/// restored.
		/// </summary>
		public void DrawFukidashiKimochiOLD(Graphics g, int dx, int dy, int numValue, int numSeb)
		{
			int prevColor = g.GetColor();
			
			if (MyFormBase.Jp()) {
				this.DrawFukidashiOLD(g, string.Empty, dx, dy, -1);
				this.DrawSeb(g, dx - 28, dy - 5, this.resCom2_.seb[90], this.resCom2_.img[131], 0);
				this.DrawSeb(g, dx + 19, dy - 5, this.resCom2_.seb[90], this.resCom2_.img[131], 1);
				this.DrawNumImage(g, RESCOM2_SEB_NUMBER08, (long)numValue, dx + 17, dy - 5, 0, 4);
			}else if (MyFormBase.En()) {
				int EnDx = 8;
				this.DrawFukidashiOLD(g, string.Empty, dx, dy, 70);
				this.DrawSeb(g, dx - 28 - EnDx, dy - 5, this.resCom2_.seb[90], this.resCom2_.img[131], 0);
				this.DrawSeb(g, dx + 19 + EnDx, dy - 5, this.resCom2_.seb[90], this.resCom2_.img[131], 1);
				this.DrawNumImage(g, RESCOM2_SEB_NUMBER08, (long)numValue, dx + 17 + EnDx, dy - 5, 0, 4);
			}
			g.SetColor(prevColor);
		}
		
		/// <summary>
		/// Sets font size 10 before measuring, so the width used for the bubble matches the size
		/// the text is drawn at. It resets the size afterwards.
		/// </summary>
		public void DrawFukidashiOLD(Graphics g, string str, int dx, int dy)
		{
			SubForm.SetFontSize(g, 10);
			int strLen = g.GetFont(null).StringWidth(str);
			this.DrawFukidashiOLD(g, str, dx, dy, strLen, SubForm.SC_WINDOW_BLUE);
			SubForm.ResetFontSize(g);
		}
		
		public void DrawFukidashiOLD(Graphics g, string str, int dx, int dy, int len)
		{
			this.DrawFukidashiOLD(g, str, dx, dy, len, SubForm.SC_WINDOW_BLUE);
		}
		
		/// <summary>
		/// With a given len, the bubble is built from slices of image 130: a stretched body taken
		/// from source x 6, a 6-wide left cap from x 0, a 6-wide right cap from x 66 and a 5x5 tail
		/// from x 72 placed under dx. With len -1, the whole 72-wide strip is drawn centered
		/// instead. The caller's color is restored at the end.
		/// </summary>
		public void DrawFukidashiOLD(Graphics g, string str, int dx, int dy, int len, int color)
		{
			int prevColor = g.GetColor();
			g.SetColor(color);
			if (len != -1) {
				// The 12 added here covers the two 6-pixel caps. For a 40-wide string, len becomes
				// 52: the body spans dx-20 to dx+20, the left cap starts at dx-26 and the right
				// cap at dx+20.
				len = len + 12;
				if (len < 72) {
					g.DrawImage(this.resCom2_.img[130], (float)(dx - len / 2 + 6), (float)(dy - 9), 6, 0, len - 12, 18);
				}else{
					g.DrawImage(this.resCom2_.img[130], (float)(dx - len / 2 + 6), (float)(dy - 9), 6, 0, 60, 18);
					g.DrawImage(this.resCom2_.img[130], (float)(dx - len / 2 + 6 + 60), (float)(dy - 9), 6, 0, len - 12 - 60, 18);
				}
				g.DrawImage(this.resCom2_.img[130], (float)(dx - len / 2), (float)(dy - 9), 0, 0, 6, 18);
				g.DrawImage(this.resCom2_.img[130], (float)(dx + len / 2 - 6), (float)(dy - 9), 66, 0, 6, 18);
				g.DrawImage(this.resCom2_.img[130], (float)(dx - 1), (float)(dy + 7), 72, 0, 5, 5);
				g.DrawString(str, (float)dx, (float)dy, 34);
			}else{
				g.DrawImage(this.resCom2_.img[130], (float)(dx - 36), (float)(dy - 9), 0, 0, 72, 18);
				g.DrawString2(str, (float)dx, (float)dy, 34);
				g.DrawImage(this.resCom2_.img[130], (float)(dx - 1), (float)(dy + 7), 72, 0, 5, 5);
			}
			g.SetColor(prevColor);
		}
		
		/// <summary>
		/// Splits [left, right] into max equal cells separated by padding and returns the start and
		/// end of cell index. For left 0, right 100, padding 10, max 3: width is (100-20)/3 = 26,
		/// so index 1 gives [36, 62]. The returned array is a shared field that the next call
		/// overwrites, so callers must copy it if they keep it.
		/// </summary>
		public int[] GetEvenlyDivisionArea(int left, int right, int padding, int index, int max)
		{
			int width = (right - left - padding * (max - 1)) / max;
			this.getEvenlyDivisionArea_tmp_[0] = left + index * (width + padding);
			this.getEvenlyDivisionArea_tmp_[1] = left + index * (width + padding) + width;
			return this.getEvenlyDivisionArea_tmp_;
		}

		/// <summary>
		/// Sorts in place in descending order, because a larger value is swapped toward the front.
		/// Each pass of i pulls the largest remaining value down to position i: [1,3,2] becomes
		/// [3,1,2] after the first pass and [3,2,1] after the second.
		/// </summary>
		public void BubbleSort(int[] list)
		{
			for (int i = 0; i < list.Length - 1; i++) {
				for (int j = list.Length - 1; j > i; j--) {
					if (list[j] > list[j - 1]) {
						int tmp = list[j];
						list[j] = list[j - 1];
						list[j - 1] = tmp;
					}
				}
			}
		}
		
		/// <summary>
		/// Converts grid coordinates to isometric screen offsets, 30 pixels across and 15 down per
		/// step. Cell (2,1) maps to x 30 (this method) and y 45 (GetIsometricY).
		/// </summary>
		public int GetIsometricX(int xi, int yi)
		{
			return xi * 30 - yi * 30;
		}
		
		public int GetIsometricY(int xi, int yi)
		{
			return yi * 15 + xi * 15;
		}

		/// <summary>
		/// Builds an array indexed by each entry's id_, sized to the largest id plus one, so slots
		/// with no entry stay null. Only id 1 allocates an array, and that array is of EventData. A
		/// list with ids 0 and 3 gives a 4-slot array with slots 1 and 2 empty.
		/// </summary>
		public BaseData[] AdjustDataList(BaseData[] list, int id)
		{
			int max = 0;
			for (int i = 0; i < list.Length; ++i) {
				if (max < list[i].id_) {
					max = list[i].id_;
				}
			}
			max++;
			BaseData[] tmp = null;
			switch (id) {
				case 1:
					tmp = new EventData[max];
					break;
			}
			for (int i = 0; i < list.Length; ++i) {
				tmp[list[i].id_] = list[i];
			}
			return tmp;
		}

		/// <summary>
		/// Writes the script count, then for each script its length followed by its values.
		/// DeserializeScripts reads this same layout back. Every element of scripts must be an
		/// int[], or the cast throws.
		/// </summary>
		public void SerializeScripts(OutputStream os, Vector scripts)
		{
			StreamUtil.WriteInt(os, scripts.Size());
			for (int i = 0; i < scripts.Size(); ++i) {
				int[] script = (int[])scripts.ElementAt(i);
				StreamUtil.WriteInt(os, script.Length);
				for (int j = 0; j < script.Length; ++j) {
					StreamUtil.WriteInt(os, script[j]);
				}
			}
		}
		
		/// <summary>
		/// Reads exactly the layout SerializeScripts writes. An empty list is written as a single 0
		/// and read back as an empty Vector.
		/// </summary>
		public Vector DeserializeScripts(InputStream stream)
		{
			Vector resList = new Vector();
			int scrNum = StreamUtil.ReadInt(stream);
			for (int i = 0; i < scrNum; ++i) {
				int scrLen = StreamUtil.ReadInt(stream);
				int[] scr = new int[scrLen];
				for (int j = 0; j < scr.Length; ++j) {
					scr[j] = StreamUtil.ReadInt(stream);
				}
				resList.AddElement(scr);
			}
			return resList;
		}
		
		public SubForm ExecEvent(int id, string args, int[] argi)
		{
			if (id < 0 || eventData_.Length <= id) {
				return null;
			}
			if (args == null) {
				args = this.save_.strs[0];
			}
			EventData eve = eventData_[id];
			eventNum_[id] = ClampMax(eventNum_[id] + 1, int.MaxValue);
			
			if (Config.PRINT) {
				if (eve.execsScript_ == null || eve.execsScript_.Length == 0) {
					Log.Info("ID[" + id + "] のイベントは存在しません", null);
				}
			}
			
			return this.ExecuteScript(eve.execsScript_, true, args, argi, 0);
		}
		
		public bool CheckAlreadyEvent(int id)
		{
			if (id < 0 || eventData_.Length <= id) {
				return false;
			}
			return (eventNum_[id] > 0);
		}
		
		/// <summary>
		/// Runs lines in order starting at line. It returns the form made by the last line
		/// executed, which can be null even when an earlier line pushed a form.
		/// </summary>
		public SubForm ExecuteScript(int[][] script, bool popup, string args, int[] argi, int line)
		{
			return ExecuteScript(script, popup, args, argi, line, 0, -1);
		}
		
		public SubForm ExecuteScript(int[][] script, bool popup, string args, int[] argi, int line, int talkCharaType, int talkCharaIndex)
		{
			if (script == null) {
				return null;
			}
			SubForm tmp = null;
			int i;

			DelayEvent delayEve = null;
			int[] scr;
			for (i = line; i < script.Length; ++i) {
				scr = script[i];
				int head = scr[0];
				
				// A head-5 line stops execution. It queues a DelayEvent that records the owning
				// event id, the next line index i+1, scr[1], the current save_.ints[9] and the
				// arguments, with an optional hour from scr[2]. The remaining lines wait in that
				// DelayEvent.
				switch (head) {
					case 5: {
						delayEve = new DelayEvent(GetDelayId(script), i + 1, scr[1], -1, this.save_.ints[9], args, argi);
						if (2 < scr.Length) {
							delayEve.hour_ = scr[2];
						}
						this.delayEvents_.AddElement(delayEve);
						return tmp;
					}
				}
				tmp = ExecuteScript(scr, popup, args, argi, script);
				// A form that has no character of its own takes the talking character given by the
				// caller. When talkCharaIndex is -1, forms are left unchanged.
				if (talkCharaIndex != -1 && tmp != null && tmp.humanCharaIndex_ == -1) {
					tmp.humanCharaType_ = talkCharaType;
					tmp.humanCharaIndex_ = talkCharaIndex;
				}
			}
			return tmp;
		}

		public SubForm ExecuteScript(int[] scr, bool popup, string args, int[] argi)
		{
			return ExecuteScript(scr, popup, args, argi, null);
		}

		/// <summary>
		/// Runs a single script line: scr[0] selects the action and the following values are its
		/// operands. Heads that are not listed do nothing. Only heads that create a form return it;
		/// every other head returns null.
		/// </summary>
		public SubForm ExecuteScript(int[] scr, bool popup, string args, int[] argi, int[][] script)
		{
			if (scr == null || scr.Length == 0) {
				return null;
			}
			SubForm tmp = null;
			int head = scr[0];
			int fanEva = 0;
			TeamData team = null;
			TenantData tenant = null;

			// Works on a copy, so substituting arguments never changes the stored script data.
			int[] tmpScr = new int[scr.Length];
			System.Array.Copy(scr, 0, tmpScr, 0, tmpScr.Length);
			for (int i = 1; i < tmpScr.Length; ++i) {
				// Operand values from int.MinValue up to int.MinValue+99 stand for argi[0] to
				// argi[99]. The position is the value minus int.MinValue, so int.MinValue+2 reads
				// argi[2].
				if (-2147483549 >= tmpScr[i]) {
					int argiPos = tmpScr[i] - int.MinValue;
					if (Config.DEBUG) {
						if (argi == null) {
							Dialog dlg = new Dialog(0, "ｴﾗｰ");
							dlg.SetText("スクリプトの実行に失敗しました。整数引数への参照が null です。");
							dlg.Show();
						}else if (argi.Length <= argiPos) {
							Dialog dlg = new Dialog(0, "ｴﾗｰ");
							dlg.SetText("スクリプトの実行に失敗しました。整数引数への参照番号が範囲外です。" + argiPos + "/" + argi.Length);
							dlg.Show();
						}
					}
					tmpScr[i] = argi[argiPos];
				}
			}
			scr = tmpScr;

			switch (head) {
				case 0:
					// A negative amount is subtracted with no popup; zero or more is added and
					// shown as a popup.
					if (scr[1] < 0) {
						SubMoney(-scr[1], 4);
					}else{
						AddMoney(scr[1], 4);
						AddPopupMessage(1, MyFormBase.YEN("万", scr[1]));
					}
					break;
				
				case 1:
					// Runs another event by id recursively, passing on the same arguments. That
					// event's run count goes up as well.
					tmp = this.ExecEvent(scr[1], args, argi);
					break;
				
				case 2:
					// Every operand after the template id is a stringTable_ index. Each entry gets
					// args substituted, and the results are joined with tabs to form the new args
					// for the form. With operands 5 and 7, args becomes entry 5, a tab, then entry
					// 7.
					if (scr.Length > 2) {
						string str = string.Empty;
						for (int i = 2; i < scr.Length; ++i) {
							if (i != 2) {
								str += "\t";
							}
							string entry = EventData.stringTable_[scr[i]];
							str += kairo.unity.util.StringUtil.Replace(entry, args);
						}
						args = str;
					}
					tmp = SubForm.MakeTalkForm(scr[1], args);
					this.Push(tmp);
					break;
				
				case 3:
					// The dialog is pushed before the news form, so the two forms go into Push in
					// that order.
					Push(SubForm.MakeDialog(MyFormBase.LT("開幕ｷｯｸｵﾌ通信\nが発行されました")));
					tmp = SubForm.MakeNews(scr[1], args);
					this.Push(tmp);
					break;
				
				case 4:
					if (scr.Length > 2) {
						string str = string.Empty;
						for (int i = 2; i < scr.Length; ++i) {
							if (i != 2) {
								str += "\t";
							}
							string entry = EventData.stringTable_[scr[i]];
							str += kairo.unity.util.StringUtil.Replace(entry, args);
						}
						args = str;
					}
					tmp = SubForm.MakeEvent(this.eventMsgs_[scr[1]], args, scr[1]);
					this.Push(tmp);
					break;
					
				case 6:
					tmp = SubForm.MakeWait(scr[1]);
					this.Push(tmp);
					break;
					
				case 7:
					// Heads 7 and 8 set and clear the bits given by scr[1] in save_.ints[8].
					save_.ints[8] |= scr[1];
					break;

				case 8:
					save_.ints[8] = BitUtil.Off(save_.ints[8], scr[1]);
					break;
					
				case 9: {
					// For heads 9 to 19, an operand of -1 skips the action entirely.
					if (scr[1] != -1) {
						PlayerData mem = pData_[scr[1]];
					
						// The player is added only once, but the popup is shown even when the
						// player was already a member.
						if (this.udat_.memberPDataist_.IndexOf(mem) == -1) {
							this.udat_.memberPDataist_.AddElement(mem);
						}
						AddPopupMessage(4, mem.name_ + string.Empty);
					}
				}
				break;
				
				case 10: {
					if (scr[1] != -1) {
						SupervisorData supervisor = svisorData_[scr[1]];
						supervisor.ChangeState(1);
						if (!ChExistPopup(UserData.POPUPMEM_ID_E_SVISOR)) {
							AddPopupMessage(UserData.POPUPMEM_ID_E_SVISOR, null);
						}
					}
				}
				break;
				
				case 11: {
					if (scr[1] != -1) {
						FormationData formation = formationData_[scr[1]];
						formation.ChangeState(1);
					}
				}
				break;
				
				case 12: {
					if (scr[1] != -1) {
						tenant = tenantData_[scr[1]];
						tenant.ChangeState(1);
						AddPopupMessage(UserData.POPUPMEM_ID_E_TENANT, tenant.name_);
						if (!this.udat_.ChEventFlg(4)) {
							this.udat_.OnEventFlg(4);
						}
					}
				}
				break;
				
				case 13: {
					if (scr[1] != -1) {
						FanActData fanAct = fanActData_[scr[1]];
						fanAct.ChangeState(1);
						AddPopupMessage(25, fanAct.name_);
						if (!this.udat_.ChEventFlg(2)) {
							this.udat_.OnEventFlg(2);
						}
					}
				}
				break;
				
				case 14: {
					if (scr[1] != -1) {
						TrainingData training = trainingData_[scr[1]];
						training.ChangeState(1);
						AddPopupMessage(UserData.POPUPMEM_ID_E_TRAINING, string.Empty + training.name_);
					}
				}
				break;
				
				case 15: {
					if (scr[1] != -1) {
						SponsorData sponsor = sponsorData_[scr[1]];
						// Only a record still in state 0 is moved to state 1; records in other
						// states keep their state, but the popup and flag are still applied.
						if (sponsor.state_ == 0) {
							sponsor.ChangeState(1);
						}
						if (!ChExistPopup(22)) {
							AddPopupMessage(22, null);
						}
						if (!this.udat_.ChEventFlg(32)) {
							this.udat_.OnEventFlg(32);
						}
					}
				}
				break;
				
				case 16: {
					if (scr[1] != -1) {
						QuestMatchData questMatch = qmData_[scr[1]];
						if (questMatch.state_ == 0) {
							questMatch.ChangeState(1);
						}
						if (!ChExistPopup(6)) {
							AddPopupMessage(6, null);
						}
						if (!this.udat_.ChEventFlg(8)) {
							this.udat_.OnEventFlg(8);
						}
					}
				}
				break;
				
				case 17: {
					if (scr[1] != -1) {
						TradeData trade = tradeData_[scr[1]];
						// A trade in state 2 is left alone, with no popup and no flag change.
						if (trade.state_ != 2) {
							trade.ChangeState(1);
							if (!ChExistPopup(3)) {
								AddPopupMessage(3, null);
							}
							if (!this.udat_.ChEventFlg(16)) {
								this.udat_.OnEventFlg(16);
							}
						}
					}
				}
				break;
				
				case 18:{
					// Enables every trade whose group matches scr[1]. The popup is added at most
					// once, because ChExistPopup sees the first one.
					for (int i = 0; i < tradeData_.Length; i++) {
						TradeData trade = tradeData_[i];
						if (trade.tradeGroup_ == scr[1]) {
							trade.ChangeState(1);
							if (!ChExistPopup(2)) {
								AddPopupMessage(2, null);
							}
						}
					}
				}
				break;
				
				case 19: {
					if (scr[1] != -1) {
						LeagueData league = leagueData_[scr[1]];
						league.ChangeState(1);
						AddPopupMessage(5, league.name_);
						if (!this.udat_.ChEventFlg(1)) {
							this.udat_.OnEventFlg(1);
						}
					}
				}
				break;
				
				case 20: {
					tenant = tenantData_[TenantData.TENANT_ID_STADIUM];
					tenant.ChangeState(1);
					AddPopupMessage(38, tenant.name_);
					if (!this.udat_.ChEventFlg(4)) {
						this.udat_.OnEventFlg(4);
					}
				}
				break;
				
				case 21: {
					tenant = tenantData_[TenantData.TENANT_ID_TRAININGAREA_SPRED];
					tenant.ChangeState(1);
					AddPopupMessage(38, tenant.name_);
					if (!this.udat_.ChEventFlg(4)) {
						this.udat_.OnEventFlg(4);
					}
				}
				break;
				
				case 22: {
					tenant = tenantData_[TenantData.TENANT_ID_TRAININGAREA];
					tenant.ChangeState(1);
					AddPopupMessage(38, tenant.name_);
					if (!this.udat_.ChEventFlg(4)) {
						this.udat_.OnEventFlg(4);
					}
				}
				break;
				
				case 23:
					// Heads 23 to 26 add scr[1] research points to categories 0 to 3 in that
					// order.
					udat_.AddResearchPoint(0, scr[1]);
					break;
				
				case 24:
					udat_.AddResearchPoint(1, scr[1]);
					break;
				
				case 25:
					udat_.AddResearchPoint(2, scr[1]);
					break;
				
				case 26:
					udat_.AddResearchPoint(3, scr[1]);
					break;
				
				case 27:
					// Heads 27 to 33 apply scr[1] to every current member, then show a single
					// popup carrying the amount.
					for (int i = 0; i < udat_.memberPDataist_.Size(); ++i) {
						PlayerData member = (PlayerData)udat_.memberPDataist_.ElementAt(i);
						member.AddExp(scr[1], true);
					}
					AddPopupMessage(7, string.Empty + scr[1]);
					break;
				
				case 28:
					for (int i = 0; i < udat_.memberPDataist_.Size(); ++i) {
						PlayerData member = (PlayerData)udat_.memberPDataist_.ElementAt(i);
						member.AddPhysicalParam(scr[1], 0);
					}
					AddPopupMessage(8, string.Empty + scr[1]);
					break;
				
				case 29:
					for (int i = 0; i < udat_.memberPDataist_.Size(); ++i) {
						PlayerData member = (PlayerData)udat_.memberPDataist_.ElementAt(i);
						member.AddPhysicalParam(scr[1], 1);
					}
					AddPopupMessage(9, string.Empty + scr[1]);
					break;
				
				case 30:
					for (int i = 0; i < udat_.memberPDataist_.Size(); ++i) {
						PlayerData member = (PlayerData)udat_.memberPDataist_.ElementAt(i);
						member.AddPhysicalParam(scr[1], 2);
					}
					AddPopupMessage(10, string.Empty + scr[1]);
					break;
				
				case 31:
					for (int i = 0; i < udat_.memberPDataist_.Size(); ++i) {
						PlayerData member = (PlayerData)udat_.memberPDataist_.ElementAt(i);
						member.AddPhysicalParam(scr[1], 3);
					}
					AddPopupMessage(11, string.Empty + scr[1]);
					break;
				
				case 32:
					for (int i = 0; i < udat_.memberPDataist_.Size(); ++i) {
						PlayerData member = (PlayerData)udat_.memberPDataist_.ElementAt(i);
						member.AddPhysicalParam(scr[1], 4);
					}
					AddPopupMessage(12, string.Empty + scr[1]);
					break;
				
				case 33:
					for (int i = 0; i < udat_.memberPDataist_.Size(); ++i) {
						PlayerData member = (PlayerData)udat_.memberPDataist_.ElementAt(i);
						member.AddAuraPoint(scr[1], false);
					}
					AddPopupMessage(13, string.Empty + scr[1]);
					break;
				
				case 34:
					// The operand is a displayed value and is converted to an internal one before
					// it is applied. The sign of the converted value decides between the increase
					// popup and the decrease popup.
					fanEva = FanActData.GetDispParamToEva(scr[1], 0);
					FanActData.AddFanParam(fanEva, 0);
					if (fanEva >= 0) {
						AddPopupMessage(14, string.Empty + scr[1]);
					}else{
						AddPopupMessage(15, string.Empty + scr[1]);
					}
					break;
				
				case 35:
					fanEva = FanActData.GetDispParamToEva(scr[1], 1);
					FanActData.AddFanParam(fanEva, 1);
					if (fanEva >= 0) {
						AddPopupMessage(16, string.Empty + scr[1]);
					}else{
						AddPopupMessage(17, string.Empty + scr[1]);
					}
					break;
				
				case 36:
					fanEva = FanActData.GetDispParamToEva(scr[1], 2);
					FanActData.AddFanParam(fanEva, 2);
					if (fanEva >= 0) {
						AddPopupMessage(UserData.POPUPMEM_ID_E_NVALUE, string.Empty + scr[1]);
					}else{
						AddPopupMessage(UserData.POPUPMEM_ID_E_NVALUE_DECRE, string.Empty + scr[1]);
					}
					break;
				
				case 37:
					tmp = new SubForm(SubForm.TYPE_HUMANR_PLAYER);
					Push(tmp);
					break;
				
				case 38:
					tmp = new SubForm(SubForm.TYPE_SUPERVISOR_YEAREND);
					Push(tmp);
					break;
				
				case 39:
					tmp = new SubForm(SubForm.TYPE_FADE_IN);
					Push(tmp);
					break;
				
				case 40:
					tmp = new SubForm(SubForm.TYPE_FADE_OUT);
					// Heads 37 to 42 push a new form of a fixed type. Only the fade-out form gets
					// an operand, stored in value1_.
					tmp.value1_ = scr[1];
					Push(tmp);
					break;
				
				case 41:
					team = tData_[0];
					// Always changes the team in slot 0 of tData_.
					team.AddTeamEva(scr[1]);
					if (scr[1] >= 0) {
						AddPopupMessage(20, string.Empty + scr[1]);
					}else{
						AddPopupMessage(21, string.Empty + scr[1]);
					}
					break;
				
				case 42:
					tmp = new SubForm(SubForm.TYPE_TRAINING_INIT);
					Push(tmp);
					break;
			}
			return tmp;
		}
		
		/// <summary>
		/// Combines every condition line with AND and stops at the first false one. An empty array
		/// gives true.
		/// </summary>
		public bool CheckTermScript(int[][] terms)
		{
			bool tmp = true;
			for (int i = 0; i < terms.Length; ++i) {
				tmp = CheckTermScript(terms[i]);
				if (!tmp) {
					break;
				}
			}
			return tmp;
		}
		
		/// <summary>
		/// term[0] == 1 negates the result and term[1] selects the value to test. Tokens 6 to 12
		/// return at once, so negation and the range check never apply to them. Token 0 always
		/// fails before negation. An unlisted token leaves value at 0 and result true, so only the
		/// range check decides.
		/// </summary>
		public bool CheckTermScript(int[] terms)
		{
			long value = 0;
			value = 0L;
			int[] term = terms;
			int token = term[1];
			int index = 2;
			bool result = true;
			switch (token) {
				case 0:
					result = false;
					break;
				case 1:
					value = this.save_.lngs[0];
					break;
				case 2:
					// Here term[2] is an event id rather than a bound. Index moves past it, so any
					// values after it would be range-checked against value 0.
					result = this.CheckAlreadyEvent(term[index++]);
					break;
				case 3:
					// Tokens 3 to 5 test the stored value plus one, so a stored 0 is compared as
					// 1.
					value = (long)(this.save_.ints[1] + 1);
					break;
				case 4:
					value = (long)(this.save_.ints[2] + 1);
					break;
				case 5:
					value = (long)(this.save_.ints[3] + 1);
					break;
				case 6: {
					// game_sec is split into groups of 6, and the group must equal term[2]
					// exactly. For example, game_sec 14 falls in group 2.
					int gameSecQuat = this.frmSoccer_.game_sec / 6;
					if (gameSecQuat == term[2]) {
						return true;
					}
					return false;
				}
				case 7: {
					int tmpCupRank = udat_.GetRankIndex();
					// Passes when the rank index plus one reaches term[2].
					if ((tmpCupRank + 1) >= term[2]) {
						return true;
					}
					return false;
				}
				case 8: {
					// Counts all games by summing matchResult_ slots 0, 1 and 2. Tokens 9 to 11
					// read slot 0 as wins, slot 2 as losses and slot 1 as draws.
					int tmpGameCnt = udat_.matchResult_[0] + udat_.matchResult_[1] + udat_.matchResult_[2];
					if (tmpGameCnt >= term[2]) {
						return true;
					}
					return false;
				}
				case 9: {
					int tmpWin = udat_.matchResult_[0];
					if (tmpWin >= term[2]) {
						return true;
					}
					return false;
				}
				case 10: {
					int tmpLose = udat_.matchResult_[2];
					if (tmpLose >= term[2]) {
						return true;
					}
					return false;
				}
				case 11: {
					int tmpDraw = udat_.matchResult_[1];
					if (tmpDraw >= term[2]) {
						return true;
					}
					return false;
				}
				case 12: {
					// Compares the displayed value of fan parameter 0, not its internal value.
					int tmpFqOfc = FanActData.GetFanDispParam(FanActData.GetFanEva(0), 0);
					if (tmpFqOfc >= term[2]) {
						return true;
					}
					return false;
				}
			}
			// Range check applies only when operands remain: term[index] is the inclusive lower
			// bound and term[index + 1], if present, the inclusive upper bound. With value = 5 and
			// operands 3, 8 the term holds; with only 3 it means value >= 3.
			if (result && index < term.Length) {
				result = (term[index] <= value && (term.Length <= index + 1 || !(value > (long)term[index + 1])));
			}
			// Negation is applied after the range check, so a negated term with operands 3 and 8
			// passes only when value is outside 3 to 8.
			if (term[0] == 1) {
				result = !result;
			}
			if (!result) {
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Finds the event that owns a script by comparing array references, not contents. A copied
		/// script therefore gives -1. The returned index is the delay id that GetDelayScript maps
		/// back to a script.
		/// </summary>
		public int GetDelayId(int[][] script)
		{
			for (int i = 0; i < eventData_.Length; ++i) {
				if (eventData_[i] != null) {
					if (script == eventData_[i].execsScript_) {
						return 0 + i;
					}
				}
			}
			if (Config.PRINT) {
				Log.Info("getDelayId:-1", null);
			}
			return -1;
		}
		
		/// <summary>
		/// Reverses GetDelayId, returning the script of the event with that index.
		/// </summary>
		public int[][] GetDelayScript(int delayId)
		{
			// Ids at or above 1000 give null; below it the modulo leaves the id unchanged.
			int id = delayId % 1000;
			if (delayId < 1000) {
				return eventData_[id].execsScript_;
			}
			return null;
		}
		
		/// <summary>
		/// Logs with a marker prefix, and only when Config.PRINT is set.
		/// </summary>
		public static void Print(string str)
		{
			if (Config.PRINT) {
				Log.Info("■" + str, null);
			}
		}

		/// <summary>
		/// Must run before each round of inserts. The start index is set past the last bucket and
		/// the last index to 0, so the first insert sets both. With no inserts, the draw loop runs
		/// zero times.
		/// </summary>
		public void ClearZSortObjects()
		{
			gameObjectPoolIndex_ = 0;
			zsortObjectStart_ = zsortObjectCount_.Length;
			zsortObjectLast_ = 0;
			for (int i = 0; i < zsortObjectCount_.Length; i++) {
				zsortObjectCount_[i] = 0;
			}
		}
		public void InsertGameObject(int type, int id, int depth, int seb, int frame, int x, int y)
		{
			InsertGameObject(type, id, depth, -1, seb, frame, x, y, false, -1);
		}
		public void InsertGameObject(int type, int id, int depth, int img, int seb, int frame, int x, int y)
		{
			InsertGameObject(type, id, depth, img, seb, frame, x, y, false, -1);
		}
		public void InsertGameObject(int type, int id, int depth, int seb, int frame, int x, int y, bool dark)
		{
			InsertGameObject(type, id, depth, -1, seb, frame, x, y, dark, -1);
		}
		public void InsertGameObject(int type, int id, int depth, int img, int seb, int frame, int x, int y, bool dark)
		{
			InsertGameObject(type, id, depth, img, seb, frame, x, y, dark, -1);
		}
		/// <summary>
		/// Stores the object in the next pool slot and records that slot in the bucket for its
		/// depth. When the pool is full, or the depth maps outside the buckets, the object is
		/// dropped without notice.
		/// </summary>
		public void InsertGameObject(int type, int id, int depth, int img, int seb, int frame, int x, int y, bool dark, int layer)
		{
			if (gameObjectPoolIndex_ >= gameObjectPool_.Length) {
				return;
			}
			while (true) {
				int index = depth + AppData.ZSORT_PADDING;
				if (index < 0 || zsortObjectCount_.Length <= index) {
					break;
				}
				// A bucket holds 30 objects. When it is full, the object moves to the next depth,
				// and the depth stored in slot 2 is that adjusted one. If depth d is full, the
				// object lands at d+1.
				if (zsortObjectCount_[index] >= 30) {
					++depth;
				}else{
					zsortObjects_[index][zsortObjectCount_[index]] = gameObjectPoolIndex_;
					zsortObjectCount_[index]++;
					if (zsortObjectStart_ > index) {
						zsortObjectStart_ = index;
					}
					if (zsortObjectLast_ < index) {
						zsortObjectLast_ = index;
					}
					int[] gameObject = gameObjectPool_[gameObjectPoolIndex_];
					// Pool slot layout: 0 type, 1 id, 2 depth, 3 image, 4 sprite sheet, 5 frame, 6
					// x, 7 y, 8 dark flag, 9 layer.
					gameObject[(0)] = type;
					gameObject[(1)] = id;
					gameObject[(2)] = depth;
					gameObject[(3)] = img;
					gameObject[(4)] = seb;
					gameObject[(5)] = frame;
					gameObject[(6)] = x;
					gameObject[(7)] = y;
					gameObject[(8)] = (dark ? 1 : 0);
					gameObject[(9)] = layer;
					gameObjectPoolIndex_++;
					break;
				}
			}
		}
		public void DrawZSortObjects(Graphics g)
		{
			DrawZSortObjects(g, false, AppData.GOBJTYPEBITS_ALL);
		}
		public void DrawZSortObjects(Graphics g, bool offscreen)
		{
			DrawZSortObjects(g, offscreen, AppData.GOBJTYPEBITS_ALL);
		}
		/// <summary>
		/// Draws the used buckets from the lowest depth upward, and objects within a bucket in
		/// insertion order. Bit 1&lt;&lt;type in typeBits must be set for a type to be drawn. Types
		/// that are not listed are skipped.
		/// </summary>
		public void DrawZSortObjects(Graphics g, bool offscreen, int typeBits)
		{
			Player o = null;
			int x, y;
			x = y = 0;
			MeshManager meshManager = g.GetMeshManager();
			for (int i = zsortObjectStart_; i <= zsortObjectLast_; ++i) {
				for (int j = 0; j < zsortObjectCount_[i]; ++j) {
					int[] gameObj = gameObjectPool_[zsortObjects_[i][j]];
					bool dark = (gameObj[8] == 1);
					int type = gameObj[0];
					if (!offscreen) {
						// Mesh depth is the stored depth shifted left by 10, so later depths sort
						// in front. Offscreen drawing leaves the depth alone.
						meshManager.SetDepth(((gameObj[2]) << 10), false);
					}
					switch (type) {
						case 1:
							if (!BitUtil.Check(typeBits, 1 << type)) {
								continue;
							}
							// The id packs two values as id/100 and id%100, so 305 becomes
							// GetPlayer(3, 5).
							o = udat_.GetPlayer(gameObj[1] / 100, gameObj[1] % 100);
							o.Draw(g, gameObj[6], gameObj[7], gameObj[9], true);
							break;
						case 2:
							if (!BitUtil.Check(typeBits, 1 << type)) {
								continue;
							}
							TPlayer t = udat_.GetTPlayer(gameObj[1]);
							t.Draw(g, gameObj[6], gameObj[7], gameObj[9], false);
							break;
						case 3:
							if (!BitUtil.Check(typeBits, 1 << type)) {
								continue;
							}
							udat_.tp_svisor_.Draw(g, gameObj[6], gameObj[7], gameObj[9], false);
							break;
						case 8:
							if (!BitUtil.Check(typeBits, 1 << type)) {
								continue;
							}
							this.DrawSeb(g, gameObj[6], gameObj[7], this.resCom2_.seb[(gameObj[4])], this.resCom2_.img[gameObj[3]], gameObj[5]);
							break;
						case 9:
							if (!BitUtil.Check(typeBits, 1 << type)) {
								continue;
							}
							this.DrawSeb(g, gameObj[6], gameObj[7], this.resCom2_.seb[gameObj[4]], this.resCom2_.img[gameObj[3]], gameObj[5]);
							if (SoccerForm.SHOW_DEBUGDRAW == 1) {
								int[][] colpos = UserData.COLLISION_SPOS[1];
								g.SetColor(Graphics.GetColorOfRGB(255, 0, 0));
								for (int k = 0; k < colpos.Length; ++k) {
									// Draws the four sides of the collision outline, and (k+1)%4
									// closes the last side back to the first point.
									g.DrawLine(gameObj[6] + colpos[k][0], gameObj[7] - colpos[k][1], gameObj[6] + colpos[(k + 1) % 4][0], gameObj[7] - colpos[(k + 1) % 4][1], 1.0f);
								}
							}
							break;
						case 4:
							if (!BitUtil.Check(typeBits, 1 << type)) {
								continue;
							}
							this.DrawSeb(g, gameObj[6], gameObj[7], this.resMapChip_.seb[gameObj[4]], this.resMapChip_.img[gameObj[3]], gameObj[5]);
							break;
						case 5:
							if (!BitUtil.Check(typeBits, 1 << type)) {
								continue;
							}
							this.DrawSeb(g, gameObj[6], gameObj[7], this.resMapChipMain_.seb[gameObj[4]], this.resMapChipMain_.img[gameObj[3]], gameObj[5]);
							break;
						case 6:
							if (!BitUtil.Check(typeBits, 1 << type)) {
								continue;
							}
							g.DrawImage(resMapChipMain_.img[gameObj[3]], gameObj[6], gameObj[7]);
							break;
						case 7:
							if (!BitUtil.Check(typeBits, 1 << type)) {
								continue;
							}
							g.DrawImage(resMapObject_.img[gameObj[3]], gameObj[6], gameObj[7]);
							break;
						case 10:
							if (!BitUtil.Check(typeBits, 1 << type)) {
								continue;
							}
							TPlayer player = udat_.tPlayers_[gameObj[1]];
							PlayerData pd = this.pData_[player.pData_id_];
							x = gameObj[6] - 25;
							y = gameObj[7] - 18;
							g.DrawImage(resCom2_.img[136], x, y, 0, 0, 51, 18);
							// The clip and image clip confine the face to a 16x13 window inside
							// the plate. They are undone in reverse order before the gauge is
							// drawn.
							g.ClipRect(x + 1, y + 2, 16, 13, true);
							g.SetImageClip(x + 1, y + 2, 16, 13);
							udat_.SetDispPlayerData(0, udat_.selectUniform_, pd.faceImg_, 0, 1);
							udat_.DrawDispPlayer(g, x + 10, y + 16 + 6);
							g.ClearImageClip();
							g.PopClip();
							// Maps the tenant use count from 0..USETENANT_TIME[0] to a gauge width
							// of 0 to 30 pixels.
							int timeGauge = GameUtil.RateConvert(player.useTenantCnt_, 0, Tenant.USETENANT_TIME[0], 0, 30, true);
							g.DrawImage(resCom2_.img[136], x + 19, y + 10, 19, 18, timeGauge, 4);
							break;
					}
				}
			}
			// Restores the front depth after the loop, so later drawing is not left at the depth
			// of the last object.
			meshManager.SetDepthFront();
		}
		
		/// <summary>
		/// Null inputs become an empty script and an empty message. Each entry is stored as an
		/// object array of script, boxed popId and message.
		/// </summary>
		public void AddPopupScriptBuffer(int[] script, int popId, string popMsg)
		{
			if (script == null) {
				script = new int[0];
			}
			if (popMsg == null) {
				popMsg = string.Empty;
			}
			this.popupScriptBuffer_.AddElement(new object[]{ script, new java.lang.JInteger(popId), popMsg });
		}
		
		public void ChangeMap(int next_mapId)
		{
			this.SetNowStoreIndex(next_mapId);
		}

		/// <summary>
		/// save_.ints[2] values 2 to 4 give 0, 5 to 7 give 1 and 8 to 10 give 2. Every other value,
		/// including 11, 12 and 1, gives 3.
		/// </summary>
		public int GetSeason()
		{
			if (save_.ints[2] >= 2 && save_.ints[2] <= 4) {
				return 0;
			}else if (save_.ints[2] >= 5 && save_.ints[2] <= 7) {
				return 1;
			}else if (save_.ints[2] >= 8 && save_.ints[2] <= 10) {
				return 2;
			}else{
				return 3;
			}
		}
		
		public void ClearPopupMessages()
		{
			popupMessages_.RemoveAllElements();
		}
		
		/// <summary>
		/// Queues a popup using the localized POPUP_MEM text for id with args substituted. It is
		/// ignored when two popups with the same id already exist, so repeated script lines add at
		/// most two.
		/// </summary>
		public void AddPopupMessage(int id, string args)
		{
			int exist = GetExistPopupNum(id);
			if (exist >= 2) {
				return;
			}
			string msg = MyFormBase.LT(UserData.POPUP_MEM[id]);
			msg = kairo.unity.util.StringUtil.Replace(msg, args);
			AddPopupMessage(id, msg, -1, 60);
		}
	}
}
