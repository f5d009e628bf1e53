// Issue 8 (J16): the training courts on the main screen, run by GameForm through MapMain.Update.
// Issue 15 (J16): a change of the courts' layout goes through their stop and change states.
// Issue 11 (J17): a talk chain (T0 with nextIndex_) shows its pages in order.
using System;
using System.Collections.Generic;
using System.Linq;
using data;
using form;
using game;
using Xunit;

namespace Game.Tests
{
	public class TrainingTests
	{
		// Frames of the main screen; a talk that an event raises meanwhile is read and closed.
		private static bool Run(GameRun g, Func<bool> cond, int max)
		{
			for (int i = 0; i < max; i++) {
				if (cond()) {
					return true;
				}
				if (!(g.Top is GameForm)) {
					g.CloseTalks();
				}
				g.Frames(1);
			}
			return cond();
		}

		private static string Pos(kairo.unity.m3d4.util3d.Vector3D v)
		{
			return v.x_ + "," + v.y_ + "," + v.z_;
		}

		// The coach's three policies (T50 sets selectTrainingPolicy_ and calls ChangeTraining)
		// between them lay out all five drills on the 18-man squad's courts.
		[Fact]
		public void EveryDrill_StartsOnItsCourts_AndMovesItsPlayersAndBalls()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			HashSet<int> drills = new HashSet<int>();
			for (int policy = 0; policy < 3; policy++) {
				g.U.selectTrainingPolicy_ = policy;
				g.U.ChangeTraining();
				TGroupArea[] courts = g.App.mapMain_.tAreas_.SelectMany(a => a.tGroupAreas_).Where(c => c.tPlayerList_.Size() > 0).ToArray();
				Assert.True(Run(g, () => courts.All(c => c.state_ == TGroupArea.STATE_NEW_MAIN), 900), "policy " + policy + ": every manned court starts its drill");
				Run(g, () => false, 200);

				TPlayer[][] players = courts.Select(c => Enumerable.Range(0, c.tPlayerList_.Size()).Select(i => (TPlayer)c.tPlayerList_.ElementAt(i)).ToArray()).ToArray();
				TBall[][] balls = courts.Select(c => Enumerable.Range(0, c.tBallList_.Size()).Select(i => (TBall)c.tBallList_.ElementAt(i)).ToArray()).ToArray();
				// A player moves when he walks or runs, or changes his pose (seb_: a kick, a touch).
				Func<TPlayer, string> state = p => Pos(p.pos_) + " " + p.seb_;
				string[][] p0 = players.Select(ps => ps.Select(state).ToArray()).ToArray();
				string[][] b0 = balls.Select(bs => bs.Select(b => Pos(b.pos_)).ToArray()).ToArray();
				bool[] playerMoved = new bool[courts.Length], ballMoved = new bool[courts.Length], juggled = new bool[courts.Length];
				Run(g, () => {
					for (int c = 0; c < courts.Length; c++) {
						playerMoved[c] |= players[c].Where((p, i) => state(p) != p0[c][i]).Any();
						ballMoved[c] |= balls[c].Where((b, i) => Pos(b.pos_) != b0[c][i]).Any();
						juggled[c] |= balls[c].Any(b => b.t_owner_ != null && b.pos_.y_ > 0);
					}
					return false;
				}, 300);

				for (int c = 0; c < courts.Length; c++) {
					string court = "policy " + policy + ", drill " + courts[c].tArea_.tMode_ + ", court " + courts[c].id_;
					drills.Add(courts[c].tArea_.tMode_);
					Assert.True(playerMoved[c], court + ": its players move");
					Assert.True(ballMoved[c] || balls[c].Length == 0, court + ": its balls move");
					Assert.True(juggled[c] || courts[c].tArea_.tMode_ != TArea.MODE_UP, court + ": a held ball goes up in the juggling");
				}
			}
			Assert.Equal(new[] { TArea.MODE_TEKI, TArea.MODE_UP, TArea.MODE_KOMUSYO, TArea.MODE_JUMP, TArea.MODE_GOAL }, drills.OrderBy(d => d).ToArray());
		}

		// Issue 15: a new policy through T50 lays the courts out again. They go TRAINING_STOP,
		// then TRAINING_CHANGE; a player sent out of the facility or into it walks the MOVE_POINT
		// route (door, eaves, his ground's entrance), the one sent in reaches SetTenantIn, and
		// the drills then run again and stock EXP.
		[Fact]
		public void NewPolicy_StopsAndChangesTheCourts_AndRoutesPlayersThroughTheFacility()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			// 28 players: one more than policy 0's courts hold. T73 lays the squad out again.
			for (int id = 40; g.U.memberPDataist_.Size() < 28; id++) {
				PlayerData.Employ(id);
			}
			g.App.Push(new SubForm(SubForm.TYPE_TRAINING_INIT));
			Func<TGroupArea[]> courts = () => g.App.mapMain_.tAreas_.SelectMany(a => a.tGroupAreas_).ToArray();
			Assert.True(Run(g, () => courts().All(c => c.state_ == TGroupArea.STATE_NEW_MAIN), 900), "T73: the courts start");
			TPlayer last = g.U.tPlayers_[27];
			Assert.Null(last.tGroupArea_);

			// Policy 1 (its jogging takes everyone) calls him out, policy 0 sends him back in.
			foreach (int key in new[] { GameRun.RIGHT, GameRun.LEFT }) {
				g.MainMenu(4);
				g.Press(GameRun.DOWN);
				g.Press(GameRun.FIRE);
				Assert.Equal("GameForm > SubForm 50", g.Stack);
				g.Press(key);
				g.Press(GameRun.FIRE);
				TGroupArea[] now = courts();
				// (An empty court goes on at once, within the frames that close the talk.)
				TGroupArea[] manned = now.Where(c => c.tPlayerList_.Size() > 0).ToArray();
				Dictionary<TGroupArea, List<int>> states = now.ToDictionary(c => c, c => new List<int> { c.state_ });
				float[] near = new float[MapMain.MOVE_POINT.Length];
				Array.Fill(near, float.MaxValue);
				bool trained = Run(g, () => {
					foreach (TGroupArea c in now) {
						if (states[c].Last() != c.state_) {
							states[c].Add(c.state_);
						}
					}
					for (int i = 0; i < near.Length; i++) {
						near[i] = Math.Min(near[i], Math.Abs(last.pos_.x_ - MapMain.MOVE_POINT[i].x_) + Math.Abs(last.pos_.z_ - MapMain.MOVE_POINT[i].z_));
					}
					return now.All(c => c.state_ == TGroupArea.STATE_NEW_MAIN);
				}, 1200);
				Assert.True(trained, "the drills start again");
				foreach (TGroupArea c in manned) {
					Assert.Equal(new[] { 13, 14 }, states[c].Take(2));
				}
				foreach (int point in new[] { TPlayer.POINT_ATRI_HISASI_4, TPlayer.POINT_ATRI_HISASI, TPlayer.POINT_SUTERECHI_DOWN_3 }) {
					Assert.True(near[point] < 12, "route point " + point);
				}
			}
			Assert.Null(last.tGroupArea_);
			Assert.DoesNotContain(courts(), c => c.tPlayerList_.IndexOf(last) != -1);
			Assert.True(kairo.unity.util.BitUtil.Check(last.flag_, Player.FLAG_CHECK_VISIBLE), "he is inside");

			TPlayer[] training = courts().SelectMany(c => Enumerable.Range(0, c.tPlayerList_.Size()).Select(i => (TPlayer)c.tPlayerList_.ElementAt(i))).ToArray();
			Assert.Equal(27, training.Length);
			PlayerData[] pd = training.Select(t => g.App.pData_[t.pData_id_]).ToArray();
			int[] before = pd.Select(p => { p.UpdateStockExp(); return TotalExp(p); }).ToArray();
			Run(g, () => false, 2 * GameForm.TRAINING_GETEXP_TIME);
			for (int i = 0; i < pd.Length; i++) {
				pd[i].UpdateStockExp();
				Assert.True(TotalExp(pd[i]) > before[i], pd[i].name_ + " stocks EXP");
			}
		}

		// EXP from level 1 up to the player's level and exp_.
		private static int TotalExp(PlayerData p)
		{
			return Enumerable.Range(1, p.lv_ - 1).Sum(PlayerData.GetNextLvUpExp) + p.exp_;
		}

		// Every TRAINING_GETEXP_TIME frames of a drill, each player on the court stocks the
		// coach's GetTrainigGetExp; his GET_TPOINT turns the stock into EXP and levels.
		[Fact]
		public void Courts_StockExpOnTheirTiming_AndRaiseLevels()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			TPlayer[] squad = g.U.tPlayers_;
			int[] before = squad.Select(t => TotalExp(g.App.pData_[t.pData_id_])).ToArray();
			// The d-pad brings the training ground into the main screen's view.
			g.Press(GameRun.RIGHT, 15);
			g.Press(GameRun.DOWN, 14);
			Assert.True(Run(g, () => g.Shows("LvUP!"), 2400), "a level-up is shown");

			int exp = g.App.svisorData_[g.U.selectSupervisorId_].GetTrainigGetExp();
			for (int i = 0; i < squad.Length; i++) {
				TGroupArea c = squad[i].tGroupArea_;
				int ticks = (c != null && c.state_ == TGroupArea.STATE_NEW_MAIN) ? (c.stateCnt_ + 1) / GameForm.TRAINING_GETEXP_TIME : 0;
				PlayerData p = g.App.pData_[squad[i].pData_id_];
				p.UpdateStockExp();
				Assert.Equal(ticks * exp, TotalExp(p) - before[i]);
			}
		}

		// T0: FIRE while a page types out shows it whole; the next FIRE turns the page; after
		// the last page the talk goes on with nextIndex_'s talk (0 -> 80), and then closes.
		[Fact]
		public void TalkChain_ShowsItsPagesInOrder_ThenCloses()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			string[] pages = {
				"ようこそ、テストFCの監督室へ！秘書としてクラブ運営をお手伝いします。",
				"まずはメニューからチーム編集を確認して、リーグに参加しましょう。",
				"メニューはソフトキーで開きます。",
			};
			// The drawn lines run together: a page may be broken at the window's width.
			Func<string, bool> shows = page => string.Concat(g.Texts).Contains(page);
			g.App.Push(SubForm.MakeTalkForm(0, "テストFC"));
			g.Frames(1);
			Assert.False(shows(pages[0]), "the first page types out");
			g.Frames(1, GameRun.FIRE);
			g.Frames(1);
			Assert.True(shows(pages[0]), "FIRE shows the page whole");
			for (int i = 0; i < pages.Length; i++) {
				Assert.True(g.Until(() => shows(pages[i]), 60), "page " + i + ": " + string.Join(" | ", g.Texts));
				Assert.Equal("GameForm > SubForm 0", g.Stack);
				Assert.DoesNotContain(pages, p => p != pages[i] && shows(p));
				g.Press(GameRun.FIRE);
			}
			Assert.Equal("GameForm", g.Stack);
		}
	}
}
