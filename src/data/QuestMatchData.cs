using java.io;
using kairo.unity.util;
using main;
using game;

namespace data
{
	/// <summary>
	/// A cup. Columns: id, name, state (0 locked, 1 open), rank, entry cost, prize per win, prize
	/// for the cup (万), weeks between matches, matchLeague_ (0-2: the cup list draws one
	/// opponent by war potential, -1: the opponents below), flag (2: the final is a title match
	/// with its ceremony), opponents, script for the first win, for a repeated win, explanation.
	/// trophy_ as LeagueData's: 1 took part, 4 won.
	/// </summary>
	public class QuestMatchData : StateData
	{
		public string name_;
		public int rank_;
		public int joinCost_;
		public int matchPrize_;
		public int victoryPrize_;
		public int schedule_;
		public int matchLeague_;
		public int flag_;
		public int[] matchEnemy_;
		public int[][] execsScript_;
		public int[][] execsScript2_;
		public string explain_;
		public int trophy_;

		public QuestMatchData(string[] cols) : base(cols, 2)
		{
			name_ = cols[1];
			rank_ = int.Parse(cols[3]);
			joinCost_ = int.Parse(cols[4]);
			matchPrize_ = int.Parse(cols[5]);
			victoryPrize_ = int.Parse(cols[6]);
			schedule_ = int.Parse(cols[7]);
			matchLeague_ = int.Parse(cols[8]);
			flag_ = int.Parse(cols[9]);
			matchEnemy_ = ParseInts(cols[10]);
			execsScript_ = ParseScript(cols[11]);
			execsScript2_ = ParseScript(cols[12]);
			explain_ = cols[13];
		}

		public void SetGetTrophy(int trophy)
		{
			trophy_ = AppData.ClampMin(trophy_, trophy);
		}

		public static void RegistQuestMatch(int id)
		{
			UserData ud = UserData.GetInstance();
			ud.selectQmId_ = id;
			ud.SetMatchInfoJoin(1);
		}

		/// <summary>True when the match just played was the cup's last and the user won it.</summary>
		public static bool IsVictoryQuestMatch()
		{
			UserData ud = UserData.GetInstance();
			if (ud.GetMatchInfoJoin() != 1) {
				return false;
			}
			QuestMatchData qm = AppData.GetInstance().qmData_[ud.selectQmId_];
			return ud.battleQmIndex_ == qm.matchEnemy_.Length - 1 && ud.gm_.score_[0] > ud.gm_.score_[1];
		}

		public static bool IsExistNew()
		{
			return ExistNew(AppData.GetInstance().qmData_);
		}

		public static void RemoveNew()
		{
			ClearNew(AppData.GetInstance().qmData_);
		}

		public override void Serialize(OutputStream os)
		{
			base.Serialize(os);
			StreamUtil.WriteInt(os, trophy_);
			WriteInts(os, matchEnemy_);
		}

		public override void Deserialize(InputStream stream)
		{
			base.Deserialize(stream);
			trophy_ = StreamUtil.ReadInt(stream);
			matchEnemy_ = ReadInts(stream);
		}
	}
}
