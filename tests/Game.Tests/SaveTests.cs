// Issues 3 and 4 (J1, J2): the carry-over bins, the training actors' streams, new game, save and
// continue, and issue 11's config kept by SaveSystem.
using System.Linq;
using data;
using game;
using java.io;
using kairo.unity.util;
using main;
using Xunit;

namespace Game.Tests
{
	public class SaveTests
	{
		[Fact]
		public void NewGame_SaveThenContinue_RestoresTheGame()
		{
			GameRun g = new GameRun();
			// The name given here is what the main screen and the snapshot's team name show.
			g.NewGame("テストFC");
			g.CloseTalks();
			Assert.True(g.Shows("テストFC"), "the main screen shows the new team's name");
			g.Frames(300);
			// The first formation still locked (state 0) gives the script an id whose use the
			// snapshot records.
			int formation = g.App.formationData_.First(f => f != null && f.state_ == 0).id_;
			// The script, one EXP gain and a league result change money, research, the formation
			// in use, a player's level and the league table. The snapshot then differs from a
			// fresh game's.
			g.App.ExecuteScript(new int[][] { new[] { 0, 250 }, new[] { 25, 9 }, new[] { 11, formation } }, false);
			g.App.pData_[22].AddExp(500, false);
			LeagueData.RegistLeague(0);
			g.U.gm_.score_[0] = 2;
			g.U.League_update();
			// The snapshot is taken before the save, and the restarted run must match it exactly.
			string saved = Snapshot(g);

			g.MainMenu(5);
			Assert.Equal("GameForm > SubForm 3 > SubForm 12", g.Stack);
			g.Press(GameRun.FIRE);
			Assert.Equal("GameForm > SubForm 16", g.Stack);
			Assert.True(g.Shows("ゲームセーブ完了"));

			// A second run on the same save directory stands for a restart of the game.
			GameRun g2 = new GameRun(g.saveDir_);
			g2.Frames(5);
			// FIRE on the title's first choice continues from the save. The extra frame lets
			// GameForm take over.
			g2.Frames(1, GameRun.FIRE);
			g2.Frames(1);
			Assert.Equal("GameForm", g2.Stack);
			Assert.Equal(saved, Snapshot(g2));
			Assert.True(g2.Shows("テストFC"));
			Assert.True(g2.Shows("1年目 1月2週"));
		}

		// The game state that a save must keep, as text.
		private static string Snapshot(GameRun g)
		{
			// Each line of text groups one part of the state, so a failing Assert.Equal shows
			// which part was lost.
			AppData a = g.App;
			UserData u = g.U;
			var members = Enumerable.Range(0, u.memberPDataist_.Size()).Select(i => (PlayerData)u.memberPDataist_.ElementAt(i));
			return string.Join("\n",
				"date " + string.Join(",", a.save_.ints.Take(4)) + " clock " + a.save_.ints[9] + " flags " + a.save_.ints[8],
				"money " + a.save_.lngs[0] + " name " + a.tData_[0].name_ + "/" + a.tData_[0].name2_,
				"members " + string.Join(",", members.Select(p => p.id_ + ":" + p.lv_ + ":" + p.exp_)),
				"formations " + string.Join(",", a.formationData_.Where(f => f != null).Select(f => f.state_)) + " use " + u.selectFormationId_,
				"research " + string.Join(",", u.researchPoint_),
				"league " + u.GetMatchInfoJoin() + " " + u.selectLeagueId_ + " setu " + u.league_setu_ + " " + string.Join(";", u.league_data_.Select(r => string.Join(",", r))),
				"records " + string.Join(";", u.records_.Select(m => string.Join(",", m.SelectMany(c => c)))),
				"events " + string.Join(",", a.eventNum_) + " delayed " + a.delayEvents_.Size());
		}

		[Fact]
		public void NewGame_EmptyTeamNameAnswer_KeepsTheOldName()
		{
			GameRun g = new GameRun();
			g.Frames(5);
			g.Press(GameRun.DOWN);
			g.Press(GameRun.FIRE);
			g.Press(GameRun.LEFT);
			g.Press(GameRun.FIRE);
			string old = g.App.tData_[0].name_;
			// nextText_ is the answer the name prompt gets. An empty answer must leave the default
			// name in place.
			kfw.panel.MainPanel.nextText_ = string.Empty;
			g.Press(GameRun.FIRE);
			Assert.Equal(old, g.App.tData_[0].name_);
			g.Press(GameRun.DOWN, 3);
			g.Press(GameRun.FIRE);
			g.CloseTalks();
			Assert.True(g.Shows(old), "the main screen shows the team's old name " + old);
		}

		// The tenth year's end: the clear point screen (T19) to the title; after a restart the
		// speed setting can be changed and a new game carries the cleared levels and training
		// points, unlocked formations and trades, facility and coach levels.
		[Fact]
		public void GameClear_UnlocksTheSpeed_AndANewGameCarriesTheClearedLevels()
		{
			GameRun g = new GameRun();
			g.NewGame();
			AppData a = g.App;
			int[] formations = a.formationData_.Select(f => f.state_).ToArray();
			int locked = System.Array.FindIndex(formations, st => st == 0);
			int trade = System.Array.FindIndex(a.tradeData_, t => t.state_ == 0);
			g.CloseTalks();
			a.pData_[22].SetLv(9);
			a.pData_[22].trainingPoint_ = new[] { 10, 11, 12, 13, 14 };
			a.formationData_[locked].ChangeState(1);
			a.tradeData_[trade].ChangeState(1);
			a.tenantData_[6].SetLv(2);
			a.svisorData_[1].SetLv(3);
			// Setting the year to GAME_YEARS makes the next frame open the clear point screen
			// (T19).
			a.save_.ints[1] = form.GameForm.GAME_YEARS;
			g.Frames(1);
			Assert.Equal("GameForm > SubForm 19", g.Stack);
			// FIRE is pressed once a frame, up to 20 times, until the title's save menu is
			// reached.
			Assert.True(g.Until(() => { g.Press(GameRun.FIRE); return g.Stack == "TitleForm > SubForm 22"; }, 20));

			GameRun g2 = new GameRun(g.saveDir_);
			g2.NewGame();
			a = g2.App;
			Assert.Equal(9, a.pData_[22].lv_);
			Assert.Equal(new[] { 10, 11, 12, 13, 14 }, a.pData_[22].trainingPoint_);
			formations[locked] = 1;
			Assert.Equal(formations, a.formationData_.Select(f => f.state_).ToArray());
			// Unlocks carried into a new game must not be flagged new again.
			Assert.False(a.formationData_[locked].new_);
			Assert.True(a.tradeData_[trade].state_ >= 1 && !a.tradeData_[trade].new_);
			Assert.Equal(2, a.tenantData_[6].lv_);
			Assert.Equal(3, a.svisorData_[1].lv_);
			g2.CloseTalks();
			g2.MainMenu(5);
			// The second row of menu 5 opens the config. The next row down is the speed, which
			// RIGHT changes only after a clear.
			g2.Press(GameRun.DOWN);
			g2.Press(GameRun.FIRE);
			int speed = g2.App.save_.ints[AppData.INT_SPEED];
			g2.Press(GameRun.DOWN);
			g2.Press(GameRun.RIGHT);
			Assert.NotEqual(speed, g2.App.save_.ints[AppData.INT_SPEED]);
		}

		[Fact]
		public void TrainingPlayersAndBalls_SerializeRoundTrip()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			// A held ball makes t_owner_ non-null, so the owner checks below compare real players
			// and not nulls.
			Assert.True(g.Until(() => g.U.tBalls_.Any(b => b.t_owner_ != null), 900), "some ball is held on the courts");
			foreach (TBall b in g.U.tBalls_) {
				byte[] bytes = Bytes(b.Serialize);
				TBall c = new TBall(0);
				c.Deserialize(new ByteArrayInputStream(bytes));
				// Deserialize2 links the owners again. Assert.Same proves they are the same
				// players as the originals, not copies.
				c.Deserialize2();
				Assert.Equal(bytes, Bytes(c.Serialize));
				Assert.Same(b.t_owner_, c.t_owner_);
				Assert.Same(b.t_lastOwner_, c.t_lastOwner_);
			}
			foreach (TPlayer p in g.U.tPlayers_) {
				byte[] bytes = Bytes(p.Serialize);
				TPlayer q = new TPlayer(0);
				// Init_training with the original's pData_id_ runs before Deserialize, which then
				// overwrites only what the stream holds.
				q.Init_training(0, p.pData_id_);
				q.Deserialize(new ByteArrayInputStream(bytes));
				Assert.Equal(bytes, Bytes(q.Serialize));
			}
		}

		/// <summary>
		/// Turns any Serialize method into the bytes it writes, so original and copy can be
		/// compared byte for byte.
		/// </summary>
		private static byte[] Bytes(System.Action<OutputStream> write)
		{
			ByteArrayOutputStream os = new ByteArrayOutputStream();
			write(os);
			return os.ToByteArray();
		}

		[Fact]
		public void Config_SurvivesSaveSystemAndARestart()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			g.MainMenu(5);
			g.Press(GameRun.DOWN);
			g.Press(GameRun.FIRE);
			Assert.Equal("GameForm > SubForm 14", g.Stack);
			g.Press(GameRun.RIGHT);      // screen: the other choice
			g.Press(GameRun.DOWN, 2);
			g.Press(GameRun.RIGHT);      // BGM 3 -> 4
			g.Press(GameRun.DOWN);
			g.Press(GameRun.LEFT, 2);    // SE 3 -> 1
			int quality = g.App.sysSave_.ints[AppData.INT_QUALITY];
			// Soft key 2 keeps the settings and closes the config.
			g.PressSoft(AppData.softLabels_[2]);
			Assert.Equal("GameForm", g.Stack);

			GameRun g2 = new GameRun(g.saveDir_);
			Assert.Equal(1, quality);
			Assert.Equal(quality, g2.App.sysSave_.ints[AppData.INT_QUALITY]);
			Assert.Equal(4, g2.App.sysSave_.ints[AppData.INT_BGMVOLUME]);
			Assert.Equal(1, g2.App.sysSave_.ints[AppData.INT_SEVOLUME]);
			// The player's volumes are the levels times 51: BGM 4 gives 204 and SE 1 gives 51.
			Assert.Equal(new[] { 4 * 51, 51 }, SoundPlayer.GetInstance().volume_);
		}
	}
}
