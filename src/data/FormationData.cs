using java.io;
using java.util;
using kairo.unity.util;
using main;
using game;

namespace data
{
	/// <summary>
	/// A formation. Columns: id, name, state (0 locked, 1 open), flag (2: the user may move its
	/// cells), the eleven cells "row,col;..." (slot 0 the keeper; col 0-2 forward, 3-5
	/// midfield, 6-8 defence; rows 0-8), explanation.
	/// </summary>
	public class FormationData : StateData
	{
		public string name_;
		public int flag_;
		public int[][] formation_;
		public string explain_;

		public FormationData(string[] cols) : base(cols, 2)
		{
			name_ = cols[1];
			flag_ = int.Parse(cols[3]);
			formation_ = ParseScript(cols[4]);
			explain_ = cols[5];
		}

		/// <summary>Role of formation slot k: 0 GK, 1 DF, 2 MF, 3 FW.</summary>
		private int GetRole(int k)
		{
			if (k == 0) {
				return 0;
			}
			return 3 - formation_[k][1] / 3;
		}

		/// <summary>Gives the starting eleven the roles of their cells; the bench plays its own position.</summary>
		public static void UpdateStamemRole()
		{
			UserData ud = UserData.GetInstance();
			FormationData fd = AppData.GetInstance().formationData_[ud.selectFormationId_];
			Vector members = ud.memberPDataist_;
			for (int i = 0; i < members.Size(); ++i) {
				PlayerData pd = (PlayerData)members.ElementAt(i);
				pd.role_ = i < fd.formation_.Length ? fd.GetRole(i) : pd.category_;
			}
		}

		public static bool IsExistNew()
		{
			return ExistNew(AppData.GetInstance().formationData_);
		}

		public static void RemoveNew()
		{
			ClearNew(AppData.GetInstance().formationData_);
		}

		public override void Serialize(OutputStream os)
		{
			base.Serialize(os);
			for (int i = 0; i < formation_.Length; ++i) {
				StreamUtil.WriteInt(os, formation_[i][0]);
				StreamUtil.WriteInt(os, formation_[i][1]);
			}
		}

		public override void Deserialize(InputStream stream)
		{
			base.Deserialize(stream);
			for (int i = 0; i < formation_.Length; ++i) {
				formation_[i][0] = StreamUtil.ReadInt(stream);
				formation_[i][1] = StreamUtil.ReadInt(stream);
			}
		}
	}
}
