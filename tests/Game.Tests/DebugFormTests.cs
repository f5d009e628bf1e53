// Issue 12 (J19): the debug screen, opened with key 0 on the match screen under --debug.
using System.Linq;
using form;
using kairo.common.cfg;
using Xunit;

namespace Game.Tests
{
	public class DebugFormTests
	{
		private const int KEY0 = 1;

		// A match under --debug, and the debug screen opened on it (MODE_PARAM page 10).
		private static SoccerForm OpenDebug(GameRun g)
		{
			Config.DEBUG_CMD = true;
			SoccerForm sf = MatchTests.StartMatch(g, 1);
			MatchTests.ToPlay(g, sf);
			g.Press(KEY0);
			Assert.Equal("SoccerForm > DebugForm", g.Stack);
			return sf;
		}

		[Fact]
		public void TestMatch_FromGameParamPage4_StartsBetweenTheChosenTeams()
		{
			GameRun g = new GameRun();
			try {
				SoccerForm sf = OpenDebug(g);
				g.Press(KEY0);
				Assert.True(g.Shows("年"));
				// Page 4, then row 5 (P2's team): team 1 moves on to team 4.
				g.Press(GameRun.RIGHT, 4);
				Assert.True(g.Shows("Ｐ２チーム"));
				g.Press(GameRun.DOWN, 5);
				g.Press(GameRun.RIGHT, 3);
				Assert.True(g.Shows(g.App.tData_[4].name_));
				g.Press(GameRun.FIRE);
				Assert.Equal("SoccerForm", g.Stack);
				Assert.Equal(SoccerForm.STATE_MAIN, sf.state_);
				Assert.Equal(new int[] { 0, 4 }, g.U.gm_.teamId_);
				Assert.Equal(4, g.U.teams_[1].players_[0].tData_id_);
				// Both sides are computer sides, with the potentials the page set.
				Assert.Equal(g.App.tData_[4].warPotential_, g.U.gm_.team_potential_[1]);
				Assert.Equal(g.App.pData_[0].id_, g.U.teams_[0].players_[0].pData_id_);
			} finally {
				Config.DEBUG_CMD = false;
				SoccerForm.DEBUG_START_P1_TEAMID = -1;
				SoccerForm.DEBUG_START_P2_TEAMID = -1;
				SoccerForm.DEBUG_START_STATE = -1;
			}
		}

		[Fact]
		public void OpenAllElements_AddsMoney_AndOpensTheMenus()
		{
			GameRun g = new GameRun();
			try {
				OpenDebug(g);
				long money = g.App.save_.lngs[0];
				Assert.Contains(g.App.formationData_, f => f.state_ != 1);
				// MODE_PARAM page 10, row 7: "ゲーム要素open".
				g.Press(GameRun.DOWN, 7);
				g.Press(GameRun.RIGHT);
				Assert.True(g.Shows("ゲーム要素open"));
				Assert.Equal(money + 1000000, g.App.save_.lngs[0]);
				Assert.True(g.U.ChEventFlg(1));
				Assert.All(g.App.formationData_, f => Assert.Equal(1, f.state_));
			} finally {
				Config.DEBUG_CMD = false;
			}
		}
	}
}
