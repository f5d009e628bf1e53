using java.io;
using java.lang;
using java.util;
using kairo.unity.util;
using main;
using game;

namespace data
{
	/// <summary>
	/// A fan bonus: a feat after a match that brings fans. Columns: id, name in the club
	/// history, state (0 not yet, 1 achieved), flag (4: listed in the history, 1: only once),
	/// termMode_ with its index and value (see ChBonusEvent), the eva gains of the three fan
	/// measures, who is credited (0 players +1 popularity, 1 players +3, 2 the coach), 1 if the
	/// players gain popularity, the message. Ids FB_LEAGUE_* are the league titles (termMode 3),
	/// which UserData.League_finish marks.
	/// </summary>
	public class FanBonusData : StateData
	{
		public const int FB_LEAGUE_AMA = 0;
		public const int FB_LEAGUE_REGI = 1;
		public const int FB_LEAGUE_ALL = 2;
		public const int FB_LEAGUE_WORLD = 3;
		public const int FB_LEAGUE_BRIRILIN = 4;
		/// <summary>The bonuses of the last match: object[]{message, message box width, int[]{fan,
		/// support, name value, member count, animation}, JInteger credited, int[] member ids,
		/// JInteger popularity up}.</summary>
		public static Vector bonus_f_data1 = new Vector();

		public string info_name_;
		public int flag_;
		public int termMode_;
		public int termModeIndex_;
		public int termModeValue_;
		private int[] param_;
		private int element_;
		private int popularUp_;
		public string message_;
		/// <summary>Year, month, week of the first achievement (save_.ints[1..3]).</summary>
		public int[] achiveDay_ = new int[3];

		public FanBonusData(string[] cols) : base(cols, 2)
		{
			info_name_ = cols[1];
			flag_ = int.Parse(cols[3]);
			termMode_ = int.Parse(cols[4]);
			termModeIndex_ = int.Parse(cols[5]);
			termModeValue_ = int.Parse(cols[6]);
			param_ = ParseInts(cols[7]);
			element_ = int.Parse(cols[8]);
			popularUp_ = int.Parse(cols[9]);
			message_ = cols[10];
		}

		/// <summary>
		/// After a match, fills bonus_f_data1 with the bonuses the result earned. termMode_: 0 a
		/// win over a team at least 50 + 100 * index stronger, 1 a loss to one that much weaker,
		/// 2 value wins in a row, 4 value goals in the match, 5 a player scoring value goals,
		/// 6 a player's value-th match, 7 a player scoring in value matches in a row, 8 a
		/// player's value-th goal, 11 the coach's value-th win, 12 value spectators in all, 13 a
		/// draw with a team value stronger (index 0) or weaker (1), 15 a win by value goals.
		/// </summary>
		public static void ChBonusEvent()
		{
			AppData ap = AppData.GetInstance();
			UserData ud = UserData.GetInstance();
			int[] score = ud.gm_.score_;
			int diff = ap.tData_[ud.gm_.teamId_[1]].warPotential_ - ap.tData_[ud.gm_.teamId_[0]].warPotential_;
			Vector members = ud.memberPDataist_;
			for (int i = 0; i < ap.fanBonus_.Length; ++i) {
				FanBonusData fb = ap.fanBonus_[i];
				if (BitUtil.Check(fb.flag_, 1) && fb.state_ == 1) {
					continue;
				}
				int v = fb.termModeValue_;
				int gap = 50 + 100 * fb.termModeIndex_;
				Vector got = new Vector();
				bool team = false;
				switch (fb.termMode_) {
					case 0:
						team = score[0] > score[1] && diff >= gap;
						break;
					case 1:
						team = score[0] < score[1] && -diff >= gap;
						break;
					case 2:
						team = ud.game_winConsecutive_ >= v;
						break;
					case 4:
						team = score[0] >= v;
						break;
					case 11:
						team = score[0] > score[1] && ap.svisorData_[ud.selectSupervisorId_].winTotal_ == v;
						break;
					case 12:
						team = ud.customer_total_ >= v;
						break;
					case 13:
						team = score[0] == score[1] && (fb.termModeIndex_ == 0 ? diff : -diff) >= v;
						break;
					case 15:
						team = score[0] - score[1] >= v;
						break;
					case 5:
					case 6:
					case 7:
					case 8:
						// Only the eleven who played; a total counts in the match that reaches it.
						for (int j = 0; j < members.Size() && j < 11; ++j) {
							PlayerData pd = (PlayerData)members.ElementAt(j);
							int pv = fb.GetPlayerValue(pd);
							if (fb.termMode_ == 5 ? pv >= v : (pv == v && (fb.termMode_ != 8 || GetGoals(pd) > 0))) {
								got.AddElement(pd);
							}
						}
						break;
				}
				if (team) {
					for (int j = 0; j < members.Size() && j < 5; ++j) {
						got.AddElement(members.ElementAt(j));
					}
				}
				if (got.Size() > 0) {
					fb.AddBonus(got);
				}
			}
		}

		/// <summary>pd's goals in the match just played.</summary>
		private static int GetGoals(PlayerData pd)
		{
			Vector scorers = UserData.GetInstance().gm_.scorerListUserTeam;
			int n = 0;
			for (int k = 0; k < scorers.Size(); ++k) {
				if (((JInteger)scorers.ElementAt(k)).IntValue() == pd.id_) {
					n++;
				}
			}
			return n;
		}

		private int GetPlayerValue(PlayerData pd)
		{
			switch (termMode_) {
				case 5:
					return GetGoals(pd);
				case 6:
					return pd.matchNum_;
				case 7:
					return pd.game_goalConsecutive_;
				default:
					return pd.game_goalTotal_;
			}
		}

		private void AddBonus(Vector got)
		{
			int n = element_ == 2 ? 1 : got.Size();
			int[] member = new int[n];
			for (int i = 0; i < n; ++i) {
				member[i] = ((PlayerData)got.ElementAt(i)).id_;
			}
			// The members' animation (SoccerForm.Draw_bonusFan): 1 heads down for a loss of fans,
			// 2 a kick for a scoring feat, 0 a jump for the rest.
			int anime = param_[0] < 0 ? 1 : (termMode_ == 5 || termMode_ == 7 || termMode_ == 8 ? 2 : 0);
			int[] param = { param_[0], param_[1], param_[2], n, anime };
			int width = AppData.ClampMax(message_.Length * 12 + 20, 220);
			bonus_f_data1.AddElement(new object[] { message_, new JInteger(width), param, new JInteger(element_), member, new JInteger(popularUp_) });
			if (state_ == 0) {
				int[] ints = AppData.GetInstance().save_.ints;
				ChangeState(1);
				achiveDay_[0] = ints[1];
				achiveDay_[1] = ints[2];
				achiveDay_[2] = ints[3];
			}
		}

		public override void Serialize(OutputStream os)
		{
			base.Serialize(os);
			WriteInts(os, achiveDay_);
		}

		public override void Deserialize(InputStream stream)
		{
			base.Deserialize(stream);
			achiveDay_ = ReadInts(stream);
		}
	}
}
