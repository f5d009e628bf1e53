// The data tables: res/data/<ClassName>.txt for every class here (PlayerData, TeamData,
// LeagueData, QuestMatchData, FormationData, TrainingData, FanActData, FanBonusData, SponsorData,
// SupervisorData, TradeData, TenantData, StadiumData, MapchipMain). One tab-separated row per
// entry, the id first; AppData skips '#' lines. A cell holding ints is "1,2,3"; a table of rows
// (a script, a formation) is "1,2;3,4"; a list of scripts is "1,2;3|4,5". "-" is an empty script.
using java.io;
using kairo.unity.util;

namespace data
{
	public class BaseData
	{
		public int id_;

		public BaseData()
		{
		}

		public BaseData(string[] cols)
		{
			id_ = int.Parse(cols[0]);
		}

		/// <summary>Writes the fields that change in play (nothing for a fixed table).</summary>
		public virtual void Serialize(OutputStream os)
		{
		}

		public virtual void Deserialize(InputStream stream)
		{
		}

		public static int[] ParseInts(string s)
		{
			string[] a = s.Split(',');
			int[] res = new int[a.Length];
			for (int i = 0; i < a.Length; ++i) {
				res[i] = int.Parse(a[i]);
			}
			return res;
		}

		public static int[][] ParseScript(string s)
		{
			if (s == "-") {
				return new int[0][];
			}
			string[] rows = s.Split(';');
			int[][] res = new int[rows.Length][];
			for (int i = 0; i < rows.Length; ++i) {
				res[i] = ParseInts(rows[i]);
			}
			return res;
		}

		public static int[][][] ParseScripts(string s)
		{
			string[] a = s.Split('|');
			int[][][] res = new int[a.Length][][];
			for (int i = 0; i < a.Length; ++i) {
				res[i] = ParseScript(a[i]);
			}
			return res;
		}

		public static void WriteInts(OutputStream os, int[] a)
		{
			StreamUtil.WriteInt(os, a.Length);
			for (int i = 0; i < a.Length; ++i) {
				StreamUtil.WriteInt(os, a[i]);
			}
		}

		public static int[] ReadInts(InputStream stream)
		{
			int[] a = new int[StreamUtil.ReadInt(stream)];
			for (int i = 0; i < a.Length; ++i) {
				a[i] = StreamUtil.ReadInt(stream);
			}
			return a;
		}
	}

	/// <summary>
	/// An entry that the game opens: state_ 0 is locked (not listed), 1 open; the classes give
	/// 2 their own meaning (running, contracted, closed...). new_ is the new-mark, set when the
	/// entry leaves state 0 and cleared when its list is left (RemoveNew).
	/// </summary>
	public class StateData : BaseData
	{
		public int state_;
		public bool new_;

		public StateData(string[] cols, int stateCol) : base(cols)
		{
			state_ = int.Parse(cols[stateCol]);
		}

		public virtual void ChangeState(int state)
		{
			if (state_ == 0 && state != 0) {
				new_ = true;
			}
			state_ = state;
		}

		public bool IsNew()
		{
			return new_;
		}

		protected static bool ExistNew(StateData[] list)
		{
			for (int i = 0; i < list.Length; ++i) {
				if (list[i].new_ && list[i].state_ == 1) {
					return true;
				}
			}
			return false;
		}

		protected static void ClearNew(StateData[] list)
		{
			for (int i = 0; i < list.Length; ++i) {
				list[i].new_ = false;
			}
		}

		public override void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, state_);
			StreamUtil.WriteBoolean(os, new_);
		}

		public override void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadInt(stream);
			new_ = StreamUtil.ReadBoolean(stream);
		}
	}
}
