// Issue 6 (J7): matches played frame by frame through SoccerForm and the engine.
using System.Linq;
using data;
using form;
using game;
using Xunit;

namespace Game.Tests
{
	public class MatchTests
	{
		// Enough frames for a half: 1800 of play (HALFTIME / TIME_STEP) and GOAL_WAIT after each goal.
		private const int HALF_FRAMES = 6000;

		// A new game in league 0, matched with enemy as the bus screen does, then the match form.
		internal static SoccerForm StartMatch(GameRun g, int enemy)
		{
			g.NewGame();
			g.CloseTalks();
			LeagueData.RegistLeague(0);
			g.App.frmGame_.SetBattleData();
			g.U.gm_.SetBattleTeamId(0, enemy, 0);
			form.FormManager.GetInstance().ChangeCurrentForm(g.App.frmSoccer_);
			return g.App.frmSoccer_;
		}

		// FIRE through the stadium and the edit (or a talk) until the match plays.
		internal static void ToPlay(GameRun g, SoccerForm sf)
		{
			Assert.True(g.Until(() => {
				if (g.Top != sf || sf.state_ != SoccerForm.STATE_MAIN) {
					g.Press(GameRun.FIRE);
				}
				return g.Top == sf && sf.state_ == SoccerForm.STATE_MAIN;
			}, 200), "no kick-off: " + g.Stack + " state " + sf.state_);
		}

		// Plays to full time; returns the goals seen: {team index (0 the user), ball x at the line}.
		private static System.Collections.Generic.List<float[]> PlayToEnd(GameRun g, SoccerForm sf)
		{
			var goals = new System.Collections.Generic.List<float[]>();
			GameManager gm = g.U.gm_;
			int lastState = gm.state_;
			for (int f = 0; f < 6000 && sf.state_ != SoccerForm.STATE_MATCHEND2; f++) {
				if (sf.state_ != SoccerForm.STATE_MAIN || g.Top != sf) {
					g.Press(GameRun.FIRE);
					continue;
				}
				g.Frames(1);
				if (gm.state_ == GameManager.STATE_GOAL && lastState != GameManager.STATE_GOAL) {
					// The ball has crossed the end line that side attacks: +z for side 0. The user
					// is side 0 in the first half and side 1 after it.
					Ball b = g.U.ball_;
					int side = b.pos_.z_ > 0 ? 0 : 1;
					goals.Add(new float[] { gm.halfTime ? 1 - side : side, b.pos_.x_ });
				}
				lastState = gm.state_;
			}
			return goals;
		}

		[Fact]
		public void Match_ReachesMatchEnd_WithTheScoreItsGoalsMade()
		{
			GameRun g = new GameRun();
			SoccerForm sf = StartMatch(g, 1);
			// The strongest user side the team evaluation allows, so that goals are likely.
			g.U.gm_.team_potential_[0] = TeamData.EVA_MAX;
			// The pre-match edit's first row names the opponent, above the kick-off button.
			for (int i = 0; i < 30 && sf.state_ != SoccerForm.STATE_EDIT; i++) {
				g.Press(GameRun.FIRE);
			}
			Assert.Equal(SoccerForm.STATE_EDIT, sf.state_);
			Assert.Equal(g.App.tData_[1].name_, g.Texts[g.Texts.IndexOf("前半キックオフ") - 1]);
			ToPlay(g, sf);
			var goals = PlayToEnd(g, sf);
			GameManager gm = g.U.gm_;
			Assert.Equal(SoccerForm.STATE_MATCHEND2, sf.state_);
			Assert.Contains("SubForm 37", g.Stack);
			Assert.True(gm.halfTime && gm.gameTime_ >= GameManager.HALFTIME * 2);
			Assert.Equal(goals.FindAll(x => x[0] == 0).Count, gm.score_[0]);
			Assert.Equal(goals.FindAll(x => x[0] == 1).Count, gm.score_[1]);
			Assert.All(goals, x => Assert.True(System.Math.Abs(x[1]) < Team.GOAL_HALF_W, "a goal outside the posts"));
			// Each of the user's goals has its scorer from the squad.
			Assert.Equal(gm.score_[0], gm.scorerListUserTeam.Size());
			for (int i = 0; i < gm.scorerListUserTeam.Size(); i++) {
				int id = ((java.lang.JInteger)gm.scorerListUserTeam.ElementAt(i)).IntValue();
				Assert.True(g.U.memberPDataist_.IndexOf(g.App.pData_[id]) >= 0);
			}
			// The result counts in the record.
			Assert.Equal(1, g.U.matchResult_[0] + g.U.matchResult_[1] + g.U.matchResult_[2]);
		}

		// Team.Eff, which tackles, passes, shots and saves read, counts half the team's strength
		// (gm_.team_potential_): the stronger side plays with the better parameters.
		[Fact]
		public void StrongerTeam_PlaysWithBetterParameters()
		{
			GameRun g = new GameRun();
			SoccerForm sf = StartMatch(g, 1);
			ToPlay(g, sf);
			Team[] teams = g.U.teams_;
			int[][] before = teams.Select(t => Enumerable.Range(0, 5).Select(i => t.Eff(t.players_[5], i)).ToArray()).ToArray();
			g.U.gm_.team_potential_[1] += 500;
			Assert.Equal(before[0], Enumerable.Range(0, 5).Select(i => teams[0].Eff(teams[0].players_[5], i)));
			Assert.Equal(before[1].Select(v => v + 250), Enumerable.Range(0, 5).Select(i => teams[1].Eff(teams[1].players_[5], i)));
		}

		[Fact]
		public void TacticSwitch_SetsTheUsersSide_InEachHalf()
		{
			GameRun g = new GameRun();
			SoccerForm sf = StartMatch(g, 1);
			ToPlay(g, sf);
			// The first LEFT/RIGHT opens the tactic list, the next one moves in it.
			g.Press(GameRun.RIGHT, 2);
			Assert.Equal(1, sf.statusAmeftoMode_);
			Assert.Equal(Team.AMEFTO_PZ[1], g.U.teams_[0].amefto_pz);
			Assert.Equal(Team.AMEFTO_PZ[0], g.U.teams_[1].amefto_pz);
			ToPlay(g, sf);
			Assert.True(g.Until(() => sf.state_ == SoccerForm.STATE_EDIT, HALF_FRAMES), "no half time");
			ToPlay(g, sf);
			// After half time the user plays on side 1, and keeps the tactic.
			Assert.Equal(Team.AMEFTO_PZ[1], g.U.teams_[1].amefto_pz);
			Assert.Equal(Team.AMEFTO_PZ[0], g.U.teams_[0].amefto_pz);
			g.Press(GameRun.LEFT, 3);
			ToPlay(g, sf);
			Assert.Equal(2, sf.statusAmeftoMode_);
			Assert.Equal(Team.AMEFTO_PZ[2], g.U.teams_[1].amefto_pz);
			Assert.Equal(Team.AMEFTO_PZ[0], g.U.teams_[0].amefto_pz);
		}

		[Fact]
		public void SpecialMove_FiredWithFullAura_RunsOut_InEachHalf()
		{
			GameRun g = new GameRun();
			SoccerForm sf = StartMatch(g, 1);
			for (int half = 0; half < 2; half++) {
				ToPlay(g, sf);
				for (int i = 0; i < g.U.memberPDataist_.Size(); i++) {
					((PlayerData)g.U.memberPDataist_.ElementAt(i)).auraPoint_ = PlayerData.AURA_MAX;
				}
				Assert.True(g.Until(() => sf.statusPlayer_ != null && g.U.gm_.state_ == GameManager.STATE_PLAY, 300));
				Player p = sf.statusPlayer_;
				Assert.Equal(half, p.team_id_);
				g.Frames(1, GameRun.FIRE);
				Assert.True(kairo.unity.util.BitUtil.Check(p.flag_, Player.FLAG_AURA), "no special move in half " + half);
				Assert.True(g.Until(() => !kairo.unity.util.BitUtil.Check(p.flag_, Player.FLAG_AURA), 400), "the special move never ends in half " + half);
				Assert.Equal(0, g.App.pData_[p.pData_id_].auraPoint_);
				if (half == 0) {
					Assert.True(g.Until(() => sf.state_ == SoccerForm.STATE_EDIT, HALF_FRAMES), "no half time");
				}
			}
		}
	}
}
