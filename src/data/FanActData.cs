using java.io;
using kairo.unity.util;
using main;
using game;

namespace data
{
	/// <summary>
	/// A fan activity. Columns: id, name, state (0 locked, 1 open, 2 running: stateCnt_ counts
	/// up to 200), type (0 ticket price, 1-6 the others), icon, research-point type, cost at
	/// rank 0 and 6, rank points per run (difficult_), for each fan measure the gain at rank 0
	/// and 6 (eva), the measure's level above which gains shrink at rank 0 and 6, a script for
	/// each new rank 1-6 ("|" between them), explanation, rank.
	/// The fan measures are udat_.fanParam_ (eva): 0 fans, 1 support, 2 name value.
	/// </summary>
	public class FanActData : StateData
	{
		public const int RANK_MAX = 6;
		public const int RANK_POINT_MAX = 100;
		public static readonly int[] FAN_MAX = { 10000, 1000, 10000 };
		/// <summary>The fan measures 0-2 and, as meter 3 of the result (T41), the rank.</summary>
		public static readonly string[] element_name = { "ファン", "応援", "知名度", "ランク" };
		public static readonly string[] element_name2 = { "ﾌｧﾝ", "応援", "知名" };
		/// <summary>The measure each result meter shows (3: the activity's rank).</summary>
		public static int[] fa_id = new int[4];
		public static readonly int[] FARESULT_RATE = { 60, 90, 100 };
		public static int fa_result;

		public string name_;
		public int type_;
		public int icon_;
		public int costType_;
		public int[] cost_;
		public int difficult_;
		public int[][] eff_;
		public int[] effLimit_;
		public int[][][] execsScript_;
		public string explain_;
		public int rank_;
		public int rankPoint_;
		public int stateCnt_;

		public FanActData(string[] cols) : base(cols, 2)
		{
			name_ = cols[1];
			type_ = int.Parse(cols[3]);
			icon_ = int.Parse(cols[4]);
			costType_ = int.Parse(cols[5]);
			cost_ = ParseInts(cols[6]);
			difficult_ = int.Parse(cols[7]);
			eff_ = ParseScript(cols[8]);
			effLimit_ = ParseInts(cols[9]);
			execsScript_ = ParseScripts(cols[10]);
			explain_ = cols[11];
			rank_ = int.Parse(cols[12]);
		}

		public override void ChangeState(int state)
		{
			base.ChangeState(state);
			stateCnt_ = 0;
		}

		public static int GetFanEva(int element)
		{
			return UserData.GetInstance().fanParam_[element];
		}

		/// <summary>The shown value of an eva: fans in people, support in %, name value 0-100.</summary>
		public static int GetFanDispParam(int eva, int element)
		{
			if (element == 0) {
				return eva * 10;
			}
			return element == 1 ? eva / 10 : eva / 100;
		}

		public static int GetDispParamToEva(int disp, int element)
		{
			if (element == 0) {
				return disp / 10;
			}
			return element == 1 ? disp * 10 : disp * 100;
		}

		/// <summary>A measure on the common scale 0-1000.</summary>
		public static int GetFanEvaToCommonValue(int element)
		{
			return GameUtil.RateConvert(GetFanEva(element), 0, FAN_MAX[element], 0, 1000, true);
		}

		/// <summary>The part of a gain that takes eva above limit counts a quarter.</summary>
		public static int GetAddEvaLimitOver(int element, int eva, int add, int limit)
		{
			if (eva + add <= limit) {
				return add;
			}
			int under = AppData.ClampMin(limit - eva, 0);
			return under + (add - under) / 4;
		}

		/// <summary>Arrows (0-3) that show a gain of add.</summary>
		public static int GetFanAddParamNum(int add, int element)
		{
			int per = add * 100 / FAN_MAX[element];
			if (add <= 0) {
				return 0;
			}
			if (per < 3) {
				return 1;
			}
			return per < 8 ? 2 : 3;
		}

		public static void AddFanParam(int add, int element)
		{
			int[] fan = UserData.GetInstance().fanParam_;
			fan[element] = AppData.Clamp(fan[element] + add, 0, FAN_MAX[element]);
		}

		/// <summary>Adds rank points; each full RANK_POINT_MAX is a rank up to RANK_MAX.</summary>
		public static void AddRankUpParam(int add, FanActData fad)
		{
			fad.rankPoint_ += add;
			while (fad.rankPoint_ >= RANK_POINT_MAX && fad.rank_ < RANK_MAX) {
				fad.rankPoint_ -= RANK_POINT_MAX;
				RankUp(fad);
			}
		}

		public static void RankUp(FanActData fad)
		{
			fad.rank_ = AppData.ClampMax(fad.rank_ + 1, RANK_MAX);
		}

		public static bool IsExistNew()
		{
			return ExistNew(AppData.GetInstance().fanActData_);
		}

		public static void RemoveNew()
		{
			ClearNew(AppData.GetInstance().fanActData_);
		}

		public override void Serialize(OutputStream os)
		{
			base.Serialize(os);
			StreamUtil.WriteInt(os, stateCnt_);
			StreamUtil.WriteInt(os, rank_);
			StreamUtil.WriteInt(os, rankPoint_);
		}

		public override void Deserialize(InputStream stream)
		{
			base.Deserialize(stream);
			stateCnt_ = StreamUtil.ReadInt(stream);
			rank_ = StreamUtil.ReadInt(stream);
			rankPoint_ = StreamUtil.ReadInt(stream);
		}
	}
}
