// Issue 9 (J5, J13): team edit through UserData.Update_edit (T26), transfers (T53-T56) and
// dismissal (T72, T31).
using data;
using form;
using Xunit;

namespace Game.Tests
{
	public class TeamEditTests
	{
		// Closes the talks (T0) on top, wherever the screen under them stands.
		private static void SkipTalks(GameRun g)
		{
			for (int i = 0; i < 20 && g.Top is SubForm s && s.type_ == 0; i++) {
				g.Press(GameRun.FIRE);
			}
		}

		private static PlayerData Member(GameRun g, int slot)
		{
			return (PlayerData)g.U.memberPDataist_.ElementAt(slot);
		}

		[Fact]
		public void Edit_MovesAFormationCell_SwapsTwoStarters_AndBringsOnABenchPlayer()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			g.MainMenu(3);
			SkipTalks(g);
			Assert.EndsWith("SubForm 26", g.Stack);

			// ﾌｫｰﾒｰｼｮﾝ, the editable オリジナル, 編集: cell row 3 col 1 (slot 9) to row 2.
			g.Press(GameRun.FIRE);
			SkipTalks(g);
			g.Frames(12);
			g.Press(GameRun.RIGHT);
			g.PressSoft("編集");
			g.Press(GameRun.DOWN, 3);
			g.Press(GameRun.LEFT);
			g.Press(GameRun.FIRE);
			g.Press(GameRun.UP);
			g.Press(GameRun.FIRE);
			Assert.Equal(new[] { 2, 1 }, g.App.formationData_[5].formation_[9]);

			// Back to the menu, ﾒﾝﾊﾞｰ: the first two defenders (slots 1 and 2) change places.
			g.PressSoft("戻る");
			g.PressSoft("戻る");
			g.Frames(12);
			g.Press(GameRun.RIGHT);
			g.Press(GameRun.FIRE);
			SkipTalks(g);
			g.Frames(12);
			PlayerData a = Member(g, 1), b = Member(g, 2), bench = Member(g, 11);
			g.Press(GameRun.RIGHT);
			g.Press(GameRun.FIRE);
			g.Press(GameRun.DOWN);
			g.Press(GameRun.FIRE);
			Assert.Same(b, Member(g, 1));
			Assert.Same(a, Member(g, 2));

			// ベンチ on slot 2 opens the bench (T28); its second row is the first substitute.
			g.Press(GameRun.FIRE);
			g.PressSoft("ベンチ");
			Assert.EndsWith("SubForm 26 > SubForm 28", g.Stack);
			g.Press(GameRun.DOWN);
			g.Press(GameRun.FIRE);
			Assert.Same(bench, Member(g, 2));
			Assert.Same(a, Member(g, 11));
		}

		[Fact]
		public void Transfer_WithoutTheMoneyIsRefused_ThenSignsThePlayerAndTakesTheCost()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			Assert.True(g.Until(() => g.Top is SubForm, 1300), "the opening's follow-up talk comes");
			g.CloseTalks();
			TradeData trade = g.App.tradeData_[0];
			PlayerData player = g.App.pData_[trade.playerDataId_];
			trade.feelPt_ = 100;
			int members = g.U.memberPDataist_.Size();

			// クラブ運営 → 選手の獲得 (T53) → the first offer (T54) → いざ出陣.
			g.MainMenu(2);
			g.Press(GameRun.FIRE);
			SkipTalks(g);
			Assert.EndsWith("SubForm 53", g.Stack);
			g.Press(GameRun.FIRE);
			SkipTalks(g);
			Assert.EndsWith("SubForm 54", g.Stack);
			g.App.save_.lngs[0] = trade.cost_ - 1;
			g.Press(GameRun.FIRE);
			Assert.DoesNotContain("SubForm 55", g.Stack);
			Assert.Equal(trade.cost_ - 1, g.App.save_.lngs[0]);
			Assert.Equal(members, g.U.memberPDataist_.Size());

			SkipTalks(g);
			Assert.EndsWith("SubForm 53", g.Stack);
			g.App.save_.lngs[0] = 1000;
			g.Press(GameRun.FIRE);
			SkipTalks(g);
			g.Press(GameRun.FIRE);
			Assert.EndsWith("SubForm 55", g.Stack);
			Assert.Equal(1000 - trade.cost_, g.App.save_.lngs[0]);
			Assert.True(g.Until(() => {
				g.Press(GameRun.FIRE);
				return g.U.memberPDataist_.IndexOf(player) != -1;
			}, 60), "the player is signed: " + g.Stack);
			Assert.Equal(members + 1, g.U.memberPDataist_.Size());
		}

		[Fact]
		public void Dismissal_FromTheYearEndScreen_RemovesThePlayer()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			int members = g.U.memberPDataist_.Size();
			PlayerData second = Member(g, 1);
			PlayerData third = Member(g, 2);
			PlayerData firstSub = Member(g, 11);

			// The year-end script's screen (op 37, T72): はい → T31, the second row, はい.
			g.App.ExecuteScript(new int[] { 37 }, false, null, null);
			g.Press(GameRun.FIRE);
			SkipTalks(g);
			Assert.EndsWith("SubForm 31", g.Stack);
			g.Press(GameRun.DOWN);
			g.Press(GameRun.FIRE);
			g.Press(GameRun.LEFT);
			g.Press(GameRun.FIRE);
			Assert.Equal(members - 1, g.U.memberPDataist_.Size());
			Assert.Equal(-1, g.U.memberPDataist_.IndexOf(second));
			// The starter's place goes to the first substitute; the other starters keep theirs.
			Assert.Same(firstSub, Member(g, 1));
			Assert.Same(third, Member(g, 2));
		}
	}
}
