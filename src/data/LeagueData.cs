using java.io;
using kairo.unity.ui;
using kairo.unity.util;
using form;
using main;
using game;

namespace data
{
	/// <summary>
	/// A league. Columns: id, name, short name, state (0 locked, 1 open), rank, join cost,
	/// prize per win, prize for the title (万), weeks between matchdays, team ids (0 the user,
	/// an even count), script for the first title, for a repeated title, for any other finish
	/// (args: the rank), explanation. trophy_ is the best finish so far: 0 none, 1 took part,
	/// 2 third, 3 second, 4 won.
	/// </summary>
	public class LeagueData : StateData
	{
		public string name_;
		public string name2_;
		public int rank_;
		public int joinCost_;
		public int matchPrize_;
		public int victoryPrize_;
		public int schedule_;
		public int[] matchEnemy_;
		/// <summary>The teams in last season's final order, for the next season (-1: none yet).</summary>
		public int[] matchEnemyNext_;
		public int[][] execsScript_;
		public int[][] execsScript2_;
		public int[][] execsScript3_;
		public string explain_;
		public int trophy_;
		public int userPriOlder_ = -1;

		public LeagueData(string[] cols) : base(cols, 3)
		{
			name_ = cols[1];
			name2_ = cols[2];
			rank_ = int.Parse(cols[4]);
			joinCost_ = int.Parse(cols[5]);
			matchPrize_ = int.Parse(cols[6]);
			victoryPrize_ = int.Parse(cols[7]);
			schedule_ = int.Parse(cols[8]);
			matchEnemy_ = ParseInts(cols[9]);
			execsScript_ = ParseScript(cols[10]);
			execsScript2_ = ParseScript(cols[11]);
			execsScript3_ = ParseScript(cols[12]);
			explain_ = cols[13];
			matchEnemyNext_ = new int[matchEnemy_.Length];
			matchEnemyNext_[0] = -1;
		}

		public void SetGetTrophy(int trophy)
		{
			trophy_ = AppData.ClampMin(trophy_, trophy);
		}

		public void SetLeagueInfoExplain(TextLayout tl)
		{
			tl.SetSize(192, 40);
			tl.SetColor(SubForm.SC_WINDOW_BLACK);
			tl.SetLineSpace(5);
			tl.SetText(explain_);
			tl.Flush();
		}

		/// <summary>Joins league id; a season after the first runs in last season's order.</summary>
		public static void RegistLeague(int id)
		{
			UserData ud = UserData.GetInstance();
			LeagueData ld = AppData.GetInstance().leagueData_[id];
			if (ld.matchEnemyNext_[0] != -1) {
				System.Array.Copy(ld.matchEnemyNext_, ld.matchEnemy_, ld.matchEnemy_.Length);
			}
			ud.selectLeagueId_ = id;
			ud.SetMatchInfoJoin(0);
		}

		/// <summary>True for the last matchday of the joined league.</summary>
		public static bool IsVictoryMatch()
		{
			UserData ud = UserData.GetInstance();
			return ud.GetMatchInfoJoin() == 0 && ud.league_setu_ == ud.league_teamNum_ - 2;
		}

		/// <summary>True once the last matchday is played and the user stands first.</summary>
		public static bool IsVictoryLeague()
		{
			UserData ud = UserData.GetInstance();
			return IsVictoryMatch() && ud.GetLeagueData(0)[7] == 1;
		}

		public static bool IsExistNew()
		{
			return ExistNew(AppData.GetInstance().leagueData_);
		}

		public static void RemoveNew()
		{
			ClearNew(AppData.GetInstance().leagueData_);
		}

		public override void Serialize(OutputStream os)
		{
			base.Serialize(os);
			StreamUtil.WriteInt(os, trophy_);
			StreamUtil.WriteInt(os, userPriOlder_);
			WriteInts(os, matchEnemy_);
			WriteInts(os, matchEnemyNext_);
		}

		public override void Deserialize(InputStream stream)
		{
			base.Deserialize(stream);
			trophy_ = StreamUtil.ReadInt(stream);
			userPriOlder_ = StreamUtil.ReadInt(stream);
			matchEnemy_ = ReadInts(stream);
			matchEnemyNext_ = ReadInts(stream);
		}
	}
}
