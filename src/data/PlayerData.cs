using java.io;
using java.util;
using kairo.unity.util;
using main;
using game;

namespace data
{
	/// <summary>
	/// A player; ids below 22 stand in for the computer sides on the pitch (SoccerForm.cs:2064).
	/// Columns: id, name, name2, face, category (0 GK, 1 DF, 2 MF, 3 FW), teamId (0 the user's
	/// squad at a new game, -1 not signed), flag (12: never hired), lv, the five parameters
	/// at Lv 1, at Lv 30, salary at Lv 1 and 30 (万), popularity.
	/// paramPhysical_ is worked out from the level and the points added by training
	/// (trainingPoint_), capped at PARAM_MAX: [0] power, [1] speed, [2] technique, [3] stamina,
	/// [4] keeping.
	/// </summary>
	public class PlayerData : BaseData
	{
		public const int LV_MAX = 30;
		public const int PARAM_MAX = 1000;
		public const int AURA_MAX = 10000;
		/// <summary>Aura points a running special move uses up per frame.</summary>
		public const int AURA_USE = 50;

		public static readonly string[] PARAM_NAME = { "パワー", "スピード", "テクニック", "スタミナ", "セーブ" };
		public static readonly string[] POSITION_NAME = { "GK", "DF", "MF", "FW" };
		public static readonly string[] CATEGORY_STR = { "ｺﾞｰﾙｷｰﾊﾟｰ", "ﾃﾞｨﾌｪﾝﾀﾞｰ", "ﾐｯﾄﾞﾌｨﾙﾀﾞｰ", "ﾌｫﾜｰﾄﾞ" };

		public string name_;
		public string name2_;
		public int faceImg_;
		public int category_;
		public int role_;
		public int teamId_;
		public int flag_;
		public int lv_;
		public int exp_;
		public int[] paramPhysical_ = new int[5];
		public int[] paramPhysicalMax_;
		private int[] paramBase_;
		public int[] trainingPoint_ = new int[5];
		private int[] sallary_;
		public int popularP_;
		public int auraPoint_;
		private int stockExp_;
		public bool new_;

		public int matchNum_;
		public int game_goalInLeague_;
		public int game_goalTotal_;
		public int game_goalConsecutive_;
		// One match's play score (the match adds to actscoreSum_) and its rating after the match.
		public int actscoreSum_;
		public int actscoreScore_;
		/// <summary>{research type, points} the coach gives after a match, type -1 for none.</summary>
		public int[] bonus_research = { -1, 0 };

		// What the after-match EXP screen shows while it counts up.
		public int temp_lv;
		public int temp_exp;
		public int temp_anime;
		public bool temp_lvUp;

		public PlayerData(string[] cols) : base(cols)
		{
			name_ = cols[1];
			name2_ = cols[2];
			faceImg_ = int.Parse(cols[3]);
			category_ = int.Parse(cols[4]);
			role_ = category_;
			teamId_ = int.Parse(cols[5]);
			flag_ = int.Parse(cols[6]);
			paramBase_ = ParseInts(cols[8]);
			paramPhysicalMax_ = ParseInts(cols[9]);
			sallary_ = ParseInts(cols[10]);
			popularP_ = int.Parse(cols[11]);
			SetLv(int.Parse(cols[7]));
		}

		public void SetLv(int lv)
		{
			lv_ = AppData.Clamp(lv, 1, LV_MAX);
			UpdatePhysicalParam();
		}

		/// <summary>Works paramPhysical_ out again from the level and the training points.</summary>
		public void UpdatePhysicalParam()
		{
			for (int i = 0; i < paramPhysical_.Length; ++i) {
				int v = GameUtil.RateConvert(lv_, 1, LV_MAX, paramBase_[i], paramPhysicalMax_[i], true);
				paramPhysical_[i] = AppData.Clamp(v + trainingPoint_[i], 0, PARAM_MAX);
			}
		}

		/// <summary>EXP from level lv to the next.</summary>
		public static int GetNextLvUpExp(int lv)
		{
			return 30 * lv * lv + 70;
		}

		/// <summary>Adds EXP and levels up as often as it fills; with popup a level-up is announced.</summary>
		public void AddExp(int add, bool popup)
		{
			int lv = lv_;
			exp_ += add;
			while (lv_ < LV_MAX && exp_ > GetNextLvUpExp(lv_)) {
				exp_ -= GetNextLvUpExp(lv_);
				lv_++;
			}
			if (lv_ == LV_MAX) {
				exp_ = AppData.ClampMax(exp_, GetNextLvUpExp(lv_));
			}
			if (lv != lv_) {
				UpdatePhysicalParam();
				if (popup) {
					AppData.GetInstance().AddPopupMessage(30, name_ + "\t" + lv_);
				}
			}
		}

		/// <summary>EXP earned on the training courts waits here until UpdateStockExp.</summary>
		public void StockExp(int exp)
		{
			stockExp_ += exp;
		}

		/// <summary>Turns the stocked EXP into EXP; returns how much.</summary>
		public int UpdateStockExp()
		{
			int exp = stockExp_;
			stockExp_ = 0;
			if (exp > 0) {
				AddExp(exp, false);
			}
			return exp;
		}

		public void AddPhysicalParam(int[] add)
		{
			for (int i = 0; i < trainingPoint_.Length; ++i) {
				trainingPoint_[i] += add[i];
			}
			UpdatePhysicalParam();
		}

		public void AddPhysicalParam(int add, int index)
		{
			trainingPoint_[index] += add;
			UpdatePhysicalParam();
		}

		/// <summary>Writes into up the parameters this player will have after adding add.</summary>
		public void SetTrainingAddParam(int[] add, int[] up)
		{
			for (int i = 0; i < paramPhysical_.Length; ++i) {
				up[i] = AppData.Clamp(paramPhysical_[i] + add[i], 0, PARAM_MAX);
			}
		}

		public void AddPopular(int add)
		{
			popularP_ = AppData.ClampMin(popularP_ + add, 0);
		}

		/// <summary>Charges the special move; rate scales the points by the player's technique.</summary>
		public void AddAuraPoint(int add, bool rate)
		{
			if (rate) {
				add = add * (500 + paramPhysical_[2]) / 1000;
			}
			auraPoint_ = AppData.Clamp(auraPoint_ + add, 0, AURA_MAX);
		}

		/// <summary>Monthly salary (万); UserData.DEBUG_SALLARY_MAX shows the Lv 30 one.</summary>
		public int GetSallay()
		{
			if (UserData.DEBUG_SALLARY_MAX == 1) {
				return sallary_[1];
			}
			return GameUtil.RateConvert(lv_, 1, LV_MAX, sallary_[0], sallary_[1], true);
		}

		public bool IsNew()
		{
			return new_;
		}

		public static bool IsExistNew()
		{
			Vector members = UserData.GetInstance().memberPDataist_;
			for (int i = 0; i < members.Size(); ++i) {
				if (((PlayerData)members.ElementAt(i)).new_) {
					return true;
				}
			}
			return false;
		}

		public static void RemoveNew()
		{
			PlayerData[] list = AppData.GetInstance().pData_;
			for (int i = 0; i < list.Length; ++i) {
				list[i].new_ = false;
			}
		}

		/// <summary>Signs player id into the squad, with a new-mark.</summary>
		public static void Employ(int id)
		{
			PlayerData pd = AppData.GetInstance().pData_[id];
			Vector members = UserData.GetInstance().memberPDataist_;
			if (members.IndexOf(pd) == -1) {
				members.AddElement(pd);
				pd.new_ = true;
				pd.role_ = pd.category_;
			}
		}

		/// <summary>The player leaves the squad; a starter's place (slots 0-10) goes to the first
		/// substitute, and the others keep theirs.</summary>
		public static void Dismissal(int id)
		{
			PlayerData pd = AppData.GetInstance().pData_[id];
			Vector members = UserData.GetInstance().memberPDataist_;
			int slot = members.IndexOf(pd);
			members.RemoveElement(pd);
			if (slot < 11 && members.Size() >= 11) {
				object sub = members.ElementAt(10);
				members.RemoveElementAt(10);
				members.InsertElementAt(sub, slot);
			}
			pd.new_ = false;
		}

		/// <summary>How well the parameters suit position category (0 GK .. 3 FW), 0 to PARAM_MAX.</summary>
		public static int GetPositionEva(int category, int[] p)
		{
			switch (category) {
				case 0:
					return p[4];
				case 1:
					return (p[3] * 2 + p[1] + p[2]) / 4;
				case 2:
					return (p[2] * 2 + p[0] + p[1]) / 4;
				default:
					return (p[0] * 2 + p[1] + p[2]) / 4;
			}
		}

		/// <summary>Position rank 0 (F) to 6 (S), as the rank sprites count.</summary>
		public static int GetPositionRank(int category, PlayerData pd)
		{
			return GameUtil.RateConvert(GetPositionEva(category, pd.paramPhysical_), 0, PARAM_MAX, 0, 6, true);
		}

		public static int GetMostEvaPosition(int[] p)
		{
			int best = 0;
			for (int i = 1; i < POSITION_NAME.Length; ++i) {
				if (GetPositionEva(i, p) > GetPositionEva(best, p)) {
					best = i;
				}
			}
			return best;
		}

		public static int GetPhyParamBarW(int value, int w)
		{
			return GameUtil.RateConvert(value, 0, PARAM_MAX, 0, w, true);
		}

		// --- on the pitch (match and training courts): speeds per frame from the parameters ---

		private static int[] Param(Player p)
		{
			return AppData.GetInstance().pData_[p.pData_id_].paramPhysical_;
		}

		public static float GetPassSpeed(Player p)
		{
			return GameUtil.RateConvert((float)Param(p)[0], 0f, PARAM_MAX, 4f, 7f, true);
		}

		/// <summary>The parameter that evaluation index (TrainingInfoForm.EVA_INDEX_*) rates.</summary>
		public static int GetPlayerBodyPoseEva(Player p, int evaIndex)
		{
			return Param(p)[evaIndex];
		}

		public static float GetShootSpeed(Player p, int skill)
		{
			return GameUtil.RateConvert((float)skill, 0f, PARAM_MAX, 6f, 10f, true);
		}

		/// <summary>A better kicker's shot rises less.</summary>
		public static float GetShootV0y(Player p, int skill)
		{
			return GameUtil.RateConvert((float)skill, 0f, PARAM_MAX, 2f, 0.8f, true);
		}

		public static float GetKeeperJampMax(Player p)
		{
			return GameUtil.RateConvert((float)Param(p)[4], 0f, PARAM_MAX, 6f, 16f, true);
		}

		public static int GetPhysicalHpMax(Player p)
		{
			return PARAM_MAX + Param(p)[3];
		}

		/// <summary>Gives the game object this player's face and role.</summary>
		public void SetGameData(Player p)
		{
			p.faceImg_ = faceImg_;
			p.role_ = role_;
		}

		/// <summary>Starts the special move, which runs until the aura points are used up.</summary>
		public void Start_aura(Player p)
		{
			p.flag_ = BitUtil.On(p.flag_, Player.FLAG_AURA);
		}

		public void Update_aura(Player p)
		{
			if (BitUtil.Check(p.flag_, Player.FLAG_AURA)) {
				auraPoint_ = AppData.ClampMin(auraPoint_ - AURA_USE, 0);
				if (auraPoint_ == 0) {
					p.flag_ = BitUtil.Off(p.flag_, Player.FLAG_AURA);
				}
			}
		}

		public override void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, lv_);
			StreamUtil.WriteInt(os, exp_);
			WriteInts(os, trainingPoint_);
			StreamUtil.WriteInt(os, stockExp_);
			StreamUtil.WriteInt(os, role_);
			StreamUtil.WriteInt(os, popularP_);
			StreamUtil.WriteInt(os, auraPoint_);
			StreamUtil.WriteBoolean(os, new_);
			StreamUtil.WriteInt(os, matchNum_);
			StreamUtil.WriteInt(os, game_goalInLeague_);
			StreamUtil.WriteInt(os, game_goalTotal_);
			StreamUtil.WriteInt(os, game_goalConsecutive_);
		}

		public override void Deserialize(InputStream stream)
		{
			lv_ = StreamUtil.ReadInt(stream);
			exp_ = StreamUtil.ReadInt(stream);
			trainingPoint_ = ReadInts(stream);
			stockExp_ = StreamUtil.ReadInt(stream);
			role_ = StreamUtil.ReadInt(stream);
			popularP_ = StreamUtil.ReadInt(stream);
			auraPoint_ = StreamUtil.ReadInt(stream);
			new_ = StreamUtil.ReadBoolean(stream);
			matchNum_ = StreamUtil.ReadInt(stream);
			game_goalInLeague_ = StreamUtil.ReadInt(stream);
			game_goalTotal_ = StreamUtil.ReadInt(stream);
			game_goalConsecutive_ = StreamUtil.ReadInt(stream);
			UpdatePhysicalParam();
		}
	}
}
