using java.io;
using java.util;
using kairo.unity.util;
using main;
using game;

namespace data
{
	/// <summary>
	/// A club; id 0 is the user's. Columns: id, name, short name, uniform, body image, stadium,
	/// formation, formation type, fans (0-1000), team evaluation (warPotential_), offence and
	/// defence against it, the eleven faces, the names of its scorers.
	/// </summary>
	public class TeamData : BaseData
	{
		public const int EVA_MAX = 9999;

		public string name_;
		public string name2_;
		public int uniform_;
		public int bodyImg_;
		public int stadium_;
		public int formation_;
		public int formationType_;
		public int fan_;
		public int warPotential_;
		private int offence_;
		private int deffence_;
		public int war_offence_;
		public int war_deffence_;
		public int[] warP_paramPhysical_ = new int[5];
		public int[] memberFaceId_;
		/// <summary>The eleven who play for a computer side, in formation slot order.</summary>
		public string[] memberName_;
		/// <summary>League goals of each of memberName_ (the user's players keep their own).</summary>
		public int[] goalScore_;
		/// <summary>Goals already given to their scorers in the user's league match.</summary>
		public int matchGoal_;

		public TeamData(string[] cols) : base(cols)
		{
			name_ = cols[1];
			name2_ = cols[2];
			uniform_ = int.Parse(cols[3]);
			bodyImg_ = int.Parse(cols[4]);
			stadium_ = int.Parse(cols[5]);
			formation_ = int.Parse(cols[6]);
			formationType_ = int.Parse(cols[7]);
			fan_ = int.Parse(cols[8]);
			warPotential_ = int.Parse(cols[9]);
			offence_ = int.Parse(cols[10]);
			deffence_ = int.Parse(cols[11]);
			memberFaceId_ = ParseInts(cols[12]);
			memberName_ = cols[13].Split(',');
			goalScore_ = new int[memberName_.Length];
			SetWarParamPhysical();
		}

		/// <summary>Sets the match strengths from the team evaluation.</summary>
		public void SetWarParamPhysical()
		{
			war_offence_ = warPotential_ + offence_;
			war_deffence_ = warPotential_ + deffence_;
			for (int i = 0; i < warP_paramPhysical_.Length; ++i) {
				warP_paramPhysical_[i] = AppData.Clamp(i < 3 ? war_offence_ : war_deffence_, 0, PlayerData.PARAM_MAX);
			}
		}

		public void AddTeamEva(int add)
		{
			warPotential_ = AppData.Clamp(warPotential_ + add, 0, EVA_MAX);
			SetWarParamPhysical();
		}

		/// <summary>A league result: goals scored by another club go to its members at random, but
		/// those its scorers already took in the user's match.</summary>
		public void SetScore(int goal, bool user)
		{
			if (user) {
				return;
			}
			for (int i = matchGoal_; i < goal; ++i) {
				goalScore_[GameUtil.Random(goalScore_.Length)]++;
			}
			matchGoal_ = 0;
		}

		/// <summary>
		/// The league's scorers, most goals first: names into names, {goals, team id} into
		/// records.
		/// </summary>
		public static void SetScoreRanking(LeagueData ld, Vector names, Vector records)
		{
			AppData ap = AppData.GetInstance();
			Vector members = UserData.GetInstance().memberPDataist_;
			for (int i = 0; i < ld.matchEnemy_.Length; ++i) {
				TeamData td = ap.tData_[ld.matchEnemy_[i]];
				if (td.id_ == 0) {
					for (int j = 0; j < members.Size(); ++j) {
						PlayerData pd = (PlayerData)members.ElementAt(j);
						if (pd.game_goalInLeague_ > 0) {
							AddRanking(names, records, pd.name_ + pd.name2_, pd.game_goalInLeague_, 0);
						}
					}
					continue;
				}
				for (int j = 0; j < td.goalScore_.Length; ++j) {
					if (td.goalScore_[j] > 0) {
						AddRanking(names, records, td.memberName_[j], td.goalScore_[j], td.id_);
					}
				}
			}
		}

		private static void AddRanking(Vector names, Vector records, string name, int goal, int teamId)
		{
			int i = 0;
			while (i < records.Size() && ((int[])records.ElementAt(i))[0] >= goal) {
				i++;
			}
			names.InsertElementAt(name, i);
			records.InsertElementAt(new int[] { goal, teamId }, i);
		}

		public override void Serialize(OutputStream os)
		{
			SaveData.WriteString(os, name_);
			SaveData.WriteString(os, name2_);
			StreamUtil.WriteInt(os, stadium_);
			StreamUtil.WriteInt(os, warPotential_);
			WriteInts(os, goalScore_);
		}

		public override void Deserialize(InputStream stream)
		{
			name_ = SaveData.ReadString(stream);
			name2_ = SaveData.ReadString(stream);
			stadium_ = StreamUtil.ReadInt(stream);
			warPotential_ = StreamUtil.ReadInt(stream);
			goalScore_ = ReadInts(stream);
			SetWarParamPhysical();
		}
	}
}
