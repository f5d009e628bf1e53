// Issue 3: the league schedule and table, and the data-changing script opcodes.
using System.Collections.Generic;
using System.Linq;
using data;
using main;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Checks the league schedule from GetNextBattleLeagueIndex, the table ranking done by
	/// Update_league, and the data changes of ExecuteScript's opcodes. Pairings and table rows are
	/// indexed by a team's slot in matchEnemy_, not by its team id.
	/// </summary>
	public class LeagueAndScriptTests
	{
		/// <summary>
		/// Returns -1 when the team is not in this league.
		/// </summary>
		private static int Slot(LeagueData ld, int teamId)
		{
			return System.Array.IndexOf(ld.matchEnemy_, teamId);
		}

		[Fact]
		public void Season_GivesEveryPairingOnce_ThenNull()
		{
			GameRun g = new GameRun();
			g.NewGame();
			LeagueData.RegistLeague(0);
			LeagueData ld = g.App.leagueData_[0];
			int n = ld.matchEnemy_.Length;
			int user = Slot(ld, 0);
			HashSet<string> met = new HashSet<string>();
			HashSet<int> opponents = new HashSet<int>();
			// n slots give n - 1 matchdays; the ordered min-max key makes a repeated pairing count
			// whichever side is first, so with n = 8 all 28 pairs must appear over 7 days.
			for (int setu = 0; setu < n - 1; setu++) {
				int[] next = g.U.GetNextBattleLeagueIndex(setu);
				Assert.NotNull(next);
				HashSet<int> playing = new HashSet<int>();
				foreach (int[] pair in g.U.league_fightCombi_) {
					Assert.True(playing.Add(pair[0]) && playing.Add(pair[1]), "a team plays twice on matchday " + setu);
					Assert.True(met.Add(System.Math.Min(pair[0], pair[1]) + "-" + System.Math.Max(pair[0], pair[1])), "pairing repeated on matchday " + setu);
					if (pair[0] == user || pair[1] == user) {
						// [0] the opponent's slot, [1] 0 when the user is first of the pair.
						Assert.Equal(pair[0] == user ? pair[1] : pair[0], next[0]);
						Assert.Equal(pair[0] == user ? 0 : 1, next[1]);
					}
				}
				Assert.Equal(n, playing.Count);
				opponents.Add(next[0]);
			}
			Assert.Equal(n * (n - 1) / 2, met.Count);
			Assert.Equal(n - 1, opponents.Count);
			// Asking for the matchday one past the last gives null.
			Assert.Null(g.U.GetNextBattleLeagueIndex(n - 1));
		}

		[Fact]
		public void UpdateLeague_RanksByPoints_ThenGoalDifference()
		{
			GameRun g = new GameRun();
			g.NewGame();
			LeagueData.RegistLeague(0);
			// No attack against any defence: every match between computer sides ends 0-0.
			foreach (TeamData t in g.App.tData_.Where(t => t != null)) {
				t.war_offence_ = 0;
				t.war_deffence_ = 100000;
			}
			LeagueData ld = g.App.leagueData_[0];
			int user = Slot(ld, 0);
			int opp = g.U.GetNextBattleLeagueIndex(0)[0];
			int[] o = Enumerable.Range(0, ld.matchEnemy_.Length).Where(s => s != user && s != opp).ToArray();
			// Columns as used here: [0] points, [4] goals for, [5] goals against, [7] rank.
			int[][] table = g.U.league_data_;
			// Before this matchday: o[0..2] level on 5 points with goal differences +4, 0, -3;
			// o[3] 2 points but +9.
			int[][] before = { new[] { 5, 6, 2 }, new[] { 5, 3, 3 }, new[] { 5, 2, 5 }, new[] { 2, 9, 0 } };
			for (int i = 0; i < before.Length; i++) {
				table[o[i]][0] = before[i][0];
				table[o[i]][4] = before[i][1];
				table[o[i]][5] = before[i][2];
			}
			// The user wins 3-0 and the computer sides draw, so points go 5 to 6 three times, 2 to
			// 3, 0 to 1 twice. The three on 6 rank by goal difference +4, 0, -3 as 1 to 3; o[3] on
			// 3 points with +9 ranks 4 ahead of the user on 3 with +3; the opponent on 0 is last,
			// 8th.
			g.U.gm_.score_[0] = 3;
			g.U.gm_.score_[1] = 0;
			g.U.Update_league();

			Assert.Equal(new[] { 6, 6, 6, 3, 1, 1 }, o.Select(s => table[s][0]).ToArray());
			Assert.Equal(3, table[user][0]);
			Assert.Equal(0, table[opp][0]);
			Assert.Equal(new[] { 1, 2, 3, 4 }, o.Take(4).Select(s => table[s][7]).ToArray());
			Assert.Equal(5, table[user][7]);
			Assert.Equal(new[] { 6, 7 }, new[] { table[o[4]][7], table[o[5]][7] }.OrderBy(r => r).ToArray());
			Assert.Equal(8, table[opp][7]);
		}

		[Fact]
		public void ExecuteScript_ChangesMoneyFlagsResearchMembersAndUnlocks()
		{
			GameRun g = new GameRun();
			g.NewGame();
			AppData a = g.App;
			long money = a.save_.lngs[0];
			int month = a.save_.ints[2];
			int[] rec = (int[])a.udat_.records_[month][4].Clone();
			int formation = a.formationData_.First(f => f != null && f.state_ == 0).id_;
			int league = a.leagueData_.First(l => l != null && l.state_ == 0).id_;
			// A player from index 22 on who is not yet a member, so opcode 9 has someone to add.
			PlayerData newcomer = a.pData_.Skip(22).First(p => p != null && a.udat_.memberPDataist_.IndexOf(p) == -1);
			int members = a.udat_.memberPDataist_.Size();
			int flags = a.save_.ints[8];
			int[] research = (int[])a.udat_.researchPoint_.Clone();

			// As asserted: 0 adds money (120 - 30 = 90) and books gains and losses apart in
			// records_[month][4]; 7 sets bits of ints[8] and 8 clears them, leaving 512 set and 64
			// clear; 23 and 26 add to research points 0 and 3; 9 given the same player twice adds
			// one member; 11 and 19 set a formation's and a league's state_ to 1.
			a.ExecuteScript(new int[][] {
				new[] { 0, 120 }, new[] { 0, -30 },
				new[] { 7, 64 | 512 }, new[] { 8, 64 },
				new[] { 23, 5 }, new[] { 26, 7 },
				new[] { 9, newcomer.id_ }, new[] { 9, newcomer.id_ },
				new[] { 11, formation }, new[] { 19, league },
			}, true);

			Assert.Equal(money + 90, a.save_.lngs[0]);
			Assert.Equal(new[] { rec[0] + 120, rec[1] + 30 }, a.udat_.records_[month][4]);
			Assert.Equal(512, a.save_.ints[8] & (64 | 512));
			// The bit of value 1 is left out because the league unlock sets it.
			Assert.Equal(flags & ~(64 | 512), a.save_.ints[8] & ~(64 | 512 | 1));
			Assert.Equal(new[] { research[0] + 5, research[1], research[2], research[3] + 7 }, a.udat_.researchPoint_);
			Assert.Equal(members + 1, a.udat_.memberPDataist_.Size());
			Assert.True(a.udat_.memberPDataist_.IndexOf(newcomer) >= 0);
			Assert.Equal(1, a.formationData_[formation].state_);
			Assert.Equal(1, a.leagueData_[league].state_);
			Assert.True(a.udat_.ChEventFlg(1), "unlocking a league opens the game menu's league item (flag 1)");
		}
	}
}
