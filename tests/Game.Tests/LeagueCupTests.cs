// Issue 7 (J6, J8): a league season to its end, a cup run, and a join without the money.
using System.Linq;
using data;
using main;
using Xunit;

namespace Game.Tests
{
	public class LeagueCupTests
	{
		// Every matchday as SoccerForm's MATCHEND and MATCHFINISH run it; the user wins each 2-0.
		[Fact]
		public void Season_ThroughUpdateLeagueAndLeagueFinish_RanksGivesTrophyAndPrize()
		{
			GameRun g = new GameRun();
			g.NewGame();
			LeagueData.RegistLeague(0);
			LeagueData ld = g.App.leagueData_[0];
			int days = ld.matchEnemy_.Length - 1;
			long money = g.App.save_.lngs[0];
			bool title = false;
			for (int d = 0; d < days; d++) {
				g.U.gm_.score_[0] = 2;
				g.U.gm_.score_[1] = 0;
				g.U.Update_league();
				if (d == days - 1) {
					title = LeagueData.IsVictoryLeague();
				}
				g.U.league_setu_++;
				g.U.League_finish();
				Assert.Equal(d == days - 1 ? 2 : 0, g.U.GetMatchInfoJoin());
			}
			int[] ranks = g.U.league_data_.Select(r => r[7]).OrderBy(r => r).ToArray();
			Assert.Equal(Enumerable.Range(1, ld.matchEnemy_.Length).ToArray(), ranks);
			Assert.Equal(1, ld.userPriOlder_);
			Assert.Equal(4, ld.trophy_);
			// SoccerForm.GetMatchPrice adds victoryPrize_ on the title match.
			Assert.True(title);
			// The title script: its prize money and the next league opened.
			Assert.True(g.App.save_.lngs[0] > money, "no title prize money");
			Assert.Equal(1, g.App.leagueData_[1].state_);
			// Next season's order is this season's final table, the champion first.
			Assert.Equal(0, ld.matchEnemyNext_[0]);
		}

		[Fact]
		public void Cup_EndsEarlyAfterALoss_AndWithATrophyAfterItsLastWin()
		{
			GameRun g = new GameRun();
			g.NewGame();
			QuestMatchData qm = g.App.qmData_[1];
			int n = qm.matchEnemy_.Length;

			QuestMatchData.RegistQuestMatch(1);
			Play(g, 1, 0);
			Assert.Equal(1, g.U.GetMatchInfoJoin());
			Play(g, 0, 1);
			Assert.Equal(2, g.U.GetMatchInfoJoin());
			Assert.Equal(1, qm.trophy_);

			QuestMatchData.RegistQuestMatch(1);
			for (int i = 0; i < n - 1; i++) {
				Play(g, 3, 1);
				Assert.Equal(1, g.U.GetMatchInfoJoin());
			}
			g.U.gm_.score_[0] = 1;
			g.U.gm_.score_[1] = 0;
			Assert.True(QuestMatchData.IsVictoryQuestMatch());
			g.U.Qm_update();
			Assert.Equal(2, g.U.GetMatchInfoJoin());
			Assert.Equal(-1, g.U.selectQmId_);
			Assert.Equal(4, qm.trophy_);
		}

		private static void Play(GameRun g, int own, int other)
		{
			g.U.gm_.score_[0] = own;
			g.U.gm_.score_[1] = other;
			g.U.Qm_update();
		}

		// From the game menu: the league list (T34), the second league (shown first), confirm (T35).
		[Fact]
		public void JoinLeague_WithoutTheMoney_IsRefused()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			g.App.ExecuteScript(new int[][] { new[] { 19, 0 }, new[] { 19, 1 } }, true);
			LeagueData ld = g.App.leagueData_[1];
			g.App.save_.lngs[0] = ld.joinCost_ - 1;
			g.MainMenu(0);
			g.Press(GameRun.FIRE);
			// The second league's talk, raised by T34's Init, is read first.
			Assert.EndsWith("SubForm 34 > SubForm 0", g.Stack);
			g.Frames(100);
			Assert.True(g.Shows("地域リーグに参加できるように"));
			g.Press(GameRun.FIRE);
			Assert.EndsWith("SubForm 34", g.Stack);
			// The list opens on the last open league.
			g.Press(GameRun.FIRE);
			Assert.True(g.Shows(ld.name2_), "T35 is not for " + ld.name2_);
			Assert.EndsWith("SubForm 34 > SubForm 35", g.Stack);
			g.Press(GameRun.FIRE);
			Assert.Equal(2, g.U.GetMatchInfoJoin());
			Assert.Equal(ld.joinCost_ - 1, g.App.save_.lngs[0]);
		}

		// The opponent's goals in the user's league match go, in the table of scorers, to the
		// players the goal message named, and to nobody else.
		[Fact]
		public void OpponentsGoals_GoToTheScorersTheMatchShowed()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			LeagueData.RegistLeague(0);
			g.App.frmGame_.SetBattleData();
			form.SoccerForm sf = g.App.frmSoccer_;
			form.FormManager.GetInstance().ChangeCurrentForm(sf);
			g.U.gm_.team_potential_[1] = TeamData.EVA_MAX;
			TeamData enemy = g.App.tData_[g.U.gm_.teamId_[1]];
			int[] before = (int[])enemy.goalScore_.Clone();
			var shown = new System.Collections.Generic.List<string>();
			int seen = 0;
			for (int f = 0; f < 8000 && sf.state_ != form.SoccerForm.STATE_MATCHEND2; f++) {
				if (sf.state_ != form.SoccerForm.STATE_MAIN || g.Top != sf) {
					g.Press(GameRun.FIRE);
					continue;
				}
				g.Frames(1);
				if (g.U.gm_.score_[1] > seen) {
					seen = g.U.gm_.score_[1];
					string msg = g.Texts.First(t => t.StartsWith("ゴール!! "));
					shown.Add(msg.Split(' ')[1]);
				}
			}
			Assert.Equal(form.SoccerForm.STATE_MATCHEND2, sf.state_);
			Assert.True(shown.Count > 0, "the opponent scored no goal");
			for (int j = 0; j < enemy.goalScore_.Length; j++) {
				Assert.Equal(shown.Count(n => n == enemy.memberName_[j]), enemy.goalScore_[j] - before[j]);
			}
		}

		// League 1 costs its joinCost_, which T35 pays. schedule_ weeks later the main screen's
		// calendar raises the match day: T36 sets the opponent and pops in its own Init, then the
		// bus (T78) and the to-match screen (T79, under the first league match's talk) lead to
		// the match.
		[Fact]
		public void JoinLeague_PaysTheCost_AndItsMatchDayTakesTheBusToTheMatch()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			g.App.ExecuteScript(new int[][] { new[] { 19, 0 }, new[] { 19, 1 } }, true);
			LeagueData ld = g.App.leagueData_[1];
			long money = g.App.save_.lngs[0];
			Assert.True(ld.joinCost_ > 0 && money >= ld.joinCost_);
			g.MainMenu(0);
			g.Press(GameRun.FIRE);
			g.Frames(100);
			g.Press(GameRun.FIRE, 2);
			Assert.EndsWith("SubForm 34 > SubForm 35", g.Stack);
			g.Press(GameRun.FIRE);
			Assert.Equal(0, g.U.GetMatchInfoJoin());
			Assert.Equal(1, g.U.selectLeagueId_);
			Assert.Equal(money - ld.joinCost_, g.App.save_.lngs[0]);
			g.CloseTalks();
			int[] ints = g.App.save_.ints;
			Assert.Equal(new[] { 0, 0, 0 }, ints.Skip(1).Take(3).ToArray());
			// The first matchday of the circle schedule: slot 0 (the user) at home to the last slot.
			int enemy = ld.matchEnemy_[ld.matchEnemy_.Length - 1];
			var stacks = new System.Collections.Generic.List<string> { g.Stack };
			bool enemyShown = false;
			Assert.True(g.Until(() => {
				if (g.Stack != stacks.Last()) {
					stacks.Add(g.Stack);
				}
				enemyShown |= g.Stack.EndsWith("SubForm 79") && g.Shows(g.App.tData_[enemy].name_);
				if (g.Top is form.SubForm) {
					g.Press(GameRun.FIRE);
				}
				return g.Stack.StartsWith("SoccerForm");
			}, 1000), "no match: " + g.Stack);
			Assert.Equal(new[] { "GameForm", "GameForm > SubForm 78", "GameForm > SubForm 79 > SubForm 0", "GameForm > SubForm 79" }, stacks);
			Assert.Equal(new[] { 0, 0, ld.schedule_ }, ints.Skip(1).Take(3).ToArray());
			Assert.True(enemyShown, "T79 does not show the opponent");
			Assert.Equal(new[] { 0, enemy }, g.U.gm_.teamId_);
			Assert.Equal(0, g.U.gm_.homeAway_);
		}
	}
}
