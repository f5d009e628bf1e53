// Issue 17 (J15): the info screens.
using System.Linq;
using data;
using form;
using game;
using kairo.unity.util;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Starts a game for a club named テストFC, closes the opening talks and runs frames until
	/// save_.ints[2] reaches 2, closing any talk that takes the top on the way. It then opens four
	/// rows of the info menu (main menu row 4) and checks each screen's drawn text against the
	/// game's own data: the coach's name and salary from svisorData_, the club's rank name, and the
	/// tenants' summed paramKeepCost_. The income screen's monthly page should show one month's
	/// upkeep and pay, and its yearly page twice each, since two months have been booked.
	/// </summary>
	public class InfoScreenTests
	{
		// Two months in, T11's rows open team info (T67), coach data (T50), club history (T77) and
		// income (T74), each showing the game's own values.
		[Fact]
		public void InfoScreens_ShowTheTeamTheCoachTheHistoryAndTheBookedCosts()
		{
			GameRun g = new GameRun();
			g.NewGame("テストFC");
			g.CloseTalks();
			int[] ints = g.App.save_.ints;
			// At most 10 rounds of up to 2000 frames each; a round stops early when a SubForm
			// takes the top, so the talk is paged through before more frames run.
			for (int i = 0; i < 10 && ints[2] < 2; i++) {
				g.Until(() => ints[2] == 2 || g.Top is SubForm, 2000);
				g.CloseTalks();
			}
			Assert.Equal(2, ints[2]);
			SupervisorData coach = g.App.svisorData_[g.U.selectSupervisorId_];
			int pay = coach.GetSallay();
			int upkeep = g.U.tenants_.Where(t => t.tenantDataId_ != -1).Sum(t => g.App.tenantData_[t.tenantDataId_].paramKeepCost_);
			Assert.True(upkeep > 0 && pay > 0);
			string Drawn() => "|" + string.Join("|", g.Texts) + "|";
			// The value of a row is the text drawn two entries after its label, found by the
			// label's first occurrence in draw order.
			string Debit(string row) => g.Texts[g.Texts.IndexOf(row) + 2];
			void Open(int row, int type) {
				// Popping to GameForm first makes every screen open from the same menu state.
				g.BackToMain();
				g.MainMenu(4);
				g.Press(GameRun.DOWN, row);
				g.Press(GameRun.FIRE);
				Assert.Equal("GameForm > SubForm " + type, g.Stack);
			}

			Open(0, SubForm.TYPE_TEAM_INFO);
			Assert.Contains("|テストFC|" + UserData.RANK_NAME[g.U.GetRankIndex()] + "|1年目|監督|選手数|" + coach.name_ + coach.name2_ + "|", Drawn());

			Open(1, 50);
			Assert.Contains("|" + coach.name_ + " " + coach.name2_ + "|", Drawn());
			Assert.Contains("|月給|就任|" + MyFormBase.YEN("万", pay) + "|2ヵ月|", Drawn());

			Open(2, SubForm.TYPE_FANBONUS_HISTORY);
			FanBonusData[] rows = g.App.fanBonus_.Where(f => BitUtil.Check(f.flag_, 4)).Take(9).ToArray();
			Assert.True(rows.Length > 0);
			Assert.Equal(rows.Count(f => f.state_ != 1), g.Texts.Count(t => t == "未達成"));
			Assert.All(rows.Where(f => f.state_ == 1), f => Assert.Contains(f.info_name_, g.Texts));

			Open(3, SubForm.TYPE_INCOME);
			Assert.Contains("|収支情報 1/2|月間|", Drawn());
			Assert.Equal(MyFormBase.YEN("万", upkeep), Debit("施設"));
			Assert.Equal(MyFormBase.YEN("万", pay), Debit("人件費"));
			g.Press(GameRun.RIGHT);
			Assert.Contains("|収支情報 2/2|年間|", Drawn());
			// Two booked months of 施設 and 人件費 make each yearly figure double the monthly one.
			Assert.Equal(MyFormBase.YEN("万", 2 * upkeep), Debit("施設"));
			Assert.Equal(MyFormBase.YEN("万", 2 * pay), Debit("人件費"));
			g.Press(GameRun.FIRE);
			Assert.Equal("GameForm", g.Stack);
		}
	}
}
