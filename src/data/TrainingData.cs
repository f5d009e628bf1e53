using main;

namespace data
{
	/// <summary>
	/// A special training. Columns: id, name, state (0 locked, 1 open), icon, animation mode,
	/// research-point type, cost, and for each of the five parameters the gain "low,high" (the
	/// gain a player gets lies between them by his speed limit, paramPhysicalMax_[1], 200-700).
	/// The statics hold the session being set up (T45-T49).
	/// </summary>
	public class TrainingData : StateData
	{
		/// <summary>Player ids in the three slots, -1 for an empty slot.</summary>
		public static int[] TRA_PLAYER = { -1, -1, -1 };
		public static int TRA_SELECT_TRA = 0;
		/// <summary>Per slot: what each parameter gains, the values after it, and the real rise.</summary>
		public static int[][] TRA_ADD = { new int[5], new int[5], new int[5] };
		public static int[][] TRA_UPPARAM = { new int[5], new int[5], new int[5] };
		public static int[][] TRA_UPPARAM_DISP = { new int[5], new int[5], new int[5] };
		/// <summary>Cumulative odds of the results (the last entry is the total).</summary>
		public static readonly int[] FARESULT_RATE = { 60, 90, 100 };
		public static int fa_result;

		public string name_;
		public int icon_;
		public int tMode_;
		public int costType_;
		public int cost_;
		public int[][] eff_;

		public TrainingData(string[] cols) : base(cols, 2)
		{
			name_ = cols[1];
			icon_ = int.Parse(cols[3]);
			tMode_ = int.Parse(cols[4]);
			costType_ = int.Parse(cols[5]);
			cost_ = int.Parse(cols[6]);
			eff_ = ParseScript(cols[7]);
		}

		/// <summary>Arrows (1-3) that show a parameter gain.</summary>
		public static int GetTrainingAddParamNum(int add)
		{
			if (add < 20) {
				return 1;
			}
			return add < 40 ? 2 : 3;
		}

		public static bool IsExistNew()
		{
			return ExistNew(AppData.GetInstance().trainingData_);
		}

		public static void RemoveNew()
		{
			ClearNew(AppData.GetInstance().trainingData_);
		}
	}
}
