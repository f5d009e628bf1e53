using java.io;
using kairo.unity.util;
using main;
using game;

namespace data
{
	/// <summary>
	/// A coach. Columns: id, name, name2, state (0 unknown, 1 can be hired; the one hired is
	/// udat_.selectSupervisorId_), body, head, favourite formation, lv, the five coaching
	/// parameters at Lv 1 and at LV_MAX, the research points of each type (a player gets his
	/// position's) at Lv 1 and at LV_MAX, monthly pay at Lv 1 and at LV_MAX (万), explanation.
	/// </summary>
	public class SupervisorData : StateData
	{
		public const int LV_MAX = 9;
		public static readonly string[] TRAINING_POLICY_STR = { "バランス重視", "攻撃重視", "守備重視" };

		public string name_;
		public string name2_;
		public int bodyImg_;
		public int headImg_;
		public int formation_;
		public string explain_;
		public int lv_;
		public int[] paramPhysical_ = new int[5];
		public int[] paramResearch_ = new int[4];
		/// <summary>Rank 0 (F) to 6 (S) of the coaching parameters.</summary>
		public int rankPhysical_;
		private int[][] param_;
		private int[][] research_;
		private int[] sallary_;
		public int winTotal_;
		public int workMonth_;

		public SupervisorData(string[] cols) : base(cols, 3)
		{
			name_ = cols[1];
			name2_ = cols[2];
			bodyImg_ = int.Parse(cols[4]);
			headImg_ = int.Parse(cols[5]);
			formation_ = int.Parse(cols[6]);
			param_ = new int[][] { ParseInts(cols[8]), ParseInts(cols[9]) };
			research_ = new int[][] { ParseInts(cols[10]), ParseInts(cols[11]) };
			sallary_ = ParseInts(cols[12]);
			explain_ = cols[13];
			SetLv(int.Parse(cols[7]));
		}

		public void SetLv(int lv)
		{
			lv_ = AppData.Clamp(lv, 1, LV_MAX);
			int total = 0;
			for (int i = 0; i < paramPhysical_.Length; ++i) {
				paramPhysical_[i] = GameUtil.RateConvert(lv_, 1, LV_MAX, param_[0][i], param_[1][i], true);
				total += paramPhysical_[i];
			}
			for (int i = 0; i < paramResearch_.Length; ++i) {
				paramResearch_[i] = GameUtil.RateConvert(lv_, 1, LV_MAX, research_[0][i], research_[1][i], true);
			}
			rankPhysical_ = GameUtil.RateConvert(total / paramPhysical_.Length, 0, PlayerData.PARAM_MAX, 0, 6, true);
		}

		public int GetSallay()
		{
			return GameUtil.RateConvert(lv_, 1, LV_MAX, sallary_[0], sallary_[1], true);
		}

		/// <summary>EXP each player on the courts stocks per training tick; the training
		/// ground's level (udat_.tAreaLv_ 0-2) adds half as much again per level.</summary>
		public int GetTrainigGetExp()
		{
			int total = 0;
			for (int i = 0; i < paramPhysical_.Length; ++i) {
				total += paramPhysical_[i];
			}
			return (5 + total / paramPhysical_.Length / 50) * (2 + UserData.GetInstance().tAreaLv_) / 2;
		}

		/// <summary>
		/// After a match, gives pd his research points: the type of his position, more for a
		/// better match (matchEva 0-1000).
		/// </summary>
		public void SetResearchData(int matchEva, PlayerData pd)
		{
			int type = pd.category_;
			int point = GameUtil.RateConvert(matchEva, 0, 1000, 0, paramResearch_[type], true);
			pd.bonus_research[0] = point > 0 ? type : -1;
			pd.bonus_research[1] = point;
		}

		/// <summary>
		/// Hires coach id (or, with extend, keeps him for another year, a level more); with
		/// retrain the training courts follow the new coach.
		/// </summary>
		public static void ContractSupervisor(int id, bool extend, bool retrain)
		{
			UserData ud = UserData.GetInstance();
			SupervisorData sd = AppData.GetInstance().svisorData_[id];
			if (extend) {
				sd.SetLv(sd.lv_ + 1);
			} else {
				sd.workMonth_ = 0;
				sd.winTotal_ = 0;
			}
			ud.selectSupervisorId_ = id;
			if (retrain) {
				ud.ChangeTraining();
			}
		}

		public override void Serialize(OutputStream os)
		{
			base.Serialize(os);
			StreamUtil.WriteInt(os, lv_);
			StreamUtil.WriteInt(os, winTotal_);
			StreamUtil.WriteInt(os, workMonth_);
		}

		public override void Deserialize(InputStream stream)
		{
			base.Deserialize(stream);
			SetLv(StreamUtil.ReadInt(stream));
			winTotal_ = StreamUtil.ReadInt(stream);
			workMonth_ = StreamUtil.ReadInt(stream);
		}
	}
}
