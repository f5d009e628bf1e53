// Issues 5 and 11 (J3, J4, J17, J18): the calendar, the main menu, delayed scripts, the high score.
using System.Linq;
using form;
using main;
using Xunit;

namespace Game.Tests
{
	public class MainScreenTests
	{
		[Fact]
		public void WeekAndMonth_AdvanceTheDate_AndBookTheMonthlyCosts()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			int[] ints = g.App.save_.ints;
			// The new game's first calendar label is year 1, month 1, week 1; the asserts below
			// follow it one week and then one month.
			Assert.True(g.Shows("1年目 1月1週"));
			Assert.True(g.Until(() => ints[3] == 1, 300), "a week passes");
			g.Frames(1);
			Assert.True(g.Shows("1年目 1月2週"));

			long money = g.App.save_.lngs[0];
			// Upkeep is the sum of paramKeepCost_ over the tenants that hold data; slots whose
			// tenantDataId_ is -1 add nothing.
			int upkeep = g.U.tenants_.Where(t => t.tenantDataId_ != -1).Sum(t => g.App.tenantData_[t.tenantDataId_].paramKeepCost_);
			int salary = g.App.svisorData_[g.U.selectSupervisorId_].GetSallay();
			Assert.True(upkeep + salary > 0);
			Assert.True(g.Until(() => ints[2] == 1, 800), "a month passes");
			g.Frames(1);
			Assert.True(g.Shows("1年目 2月1週"));
			// The month's end takes both costs from money at once. For example, 1000 with upkeep
			// 30 and salary 20 leaves 950.
			Assert.Equal(money - upkeep - salary, g.App.save_.lngs[0]);
			// The month's record keeps the two costs apart, in rows 1 and 3 at index 1.
			Assert.Equal(upkeep, g.U.records_[1][1][1]);
			Assert.Equal(salary, g.U.records_[1][3][1]);
		}

		[Fact]
		public void MainMenu_BranchesOpenTheirScreens()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			// Each pair is a main menu row and the SubForm type that row must put somewhere on the
			// stack.
			int[][] rows = { new[] { 1, 45 }, new[] { 3, 26 }, new[] { 4, 11 }, new[] { 5, 12 } };
			foreach (int[] r in rows) {
				g.MainMenu(r[0]);
				Assert.Contains("SubForm " + r[1], g.Stack);
				g.BackToMain();
			}
		}

		[Fact]
		public void MainMenu_LockedBranchesAnswerWithTheirEventTalk()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			// Rows 0 and 2 are locked in a new game. Instead of a screen they run events 152 and
			// 175, whose talk is the only form over GameForm.
			foreach (int[] r in new[] { new[] { 0, 152 }, new[] { 2, 175 } }) {
				g.MainMenu(r[0]);
				Assert.Equal("GameForm > SubForm 0", g.Stack);
				Assert.True(g.App.CheckAlreadyEvent(r[1]));
				g.CloseTalks();
			}
		}

		[Fact]
		public void MainMenu_GameBranchOpensAfterTheFirstMonth()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			Assert.True(g.Until(() => g.Top is SubForm, 1300), "the opening's follow-up talk comes");
			g.CloseTalks();
			g.MainMenu(0);
			Assert.Equal("GameForm > SubForm 3 > SubForm 5", g.Stack);
		}

		[Fact]
		public void DelayLine_ResumesAtTheNextLine_WhenItsTimeComes()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			AppData a = g.App;
			// The first empty event slot takes a script that is built here.
			int id = System.Array.IndexOf(a.eventData_, null);
			// Research +1, wait one week until hour 5, then research +2 and +3 of the next kinds.
			a.eventData_[id] = new EventData(id, new int[][] { new[] { 23, 1 }, new[] { 5, 1, 5 }, new[] { 24, 2 }, new[] { 25, 3 } });
			int[] rp = g.U.researchPoint_;
			a.ExecEvent(id);
			Assert.Equal(new[] { 1, 0, 0 }, rp.Take(3).ToArray());
			// ints[9] is the clock that Snapshot saves, and the delay is due when it has gone one
			// step further.
			int due = a.save_.ints[9] + 1;
			// At hour 4 of the due step nothing after the delay line has run yet.
			Assert.True(g.Until(() => a.save_.ints[9] == due && a.frmGame_.hour_ == 4, 600));
			Assert.Equal(new[] { 1, 0, 0 }, rp.Take(3).ToArray());
			Assert.True(g.Until(() => a.frmGame_.hour_ == 5, 20));
			Assert.Equal(new[] { 1, 2, 3 }, rp.Take(3).ToArray());
			// Once the script has resumed, 300 more frames must not run its last lines again.
			g.Frames(300);
			Assert.Equal(new[] { 1, 2, 3 }, rp.Take(3).ToArray());
		}

		[Fact]
		public void HighScore_UnderTheTrial_AnswersWithTheTalk()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			g.MainMenu(5);
			// The fourth row of menu 5's list is the high score.
			g.Press(GameRun.DOWN, 3);
			g.Press(GameRun.FIRE);
			Assert.Equal("GameForm > SubForm 3 > SubForm 12 > SubForm 0", g.Stack);
			Assert.True(g.Until(() => g.Shows("正式版"), 200), "the talk says the high score is in the full version");
		}

		[Fact]
		public void ContinueWithoutASave_ShowsTheSystemNotice_UntilFire()
		{
			GameRun g = new GameRun();
			// Five frames let the title come up. FIRE on its first choice then continues with no
			// save in the fresh directory.
			g.Frames(5);
			g.Press(GameRun.FIRE);
			Assert.Equal("TitleForm > SubForm 23", g.Stack);
			Assert.True(g.Shows("セーブデータがありません"));
			g.Press(GameRun.FIRE);
			Assert.Equal("TitleForm", g.Stack);
		}

		// T12's ｹﾞｰﾑ終了 asks first: いいえ (the default) keeps the menu, はい removes every form.
		// ﾀｲﾄﾙへ goes to the title's save menu.
		[Fact]
		public void Quit_AsksFirst_ThenRemovesAllForms_AndTitleOpensTheSaveMenu()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			g.MainMenu(5);
			// The fifth row of the same list is quit. Its question opens with いいえ chosen, so the
			// first FIRE only closes it.
			g.Press(GameRun.DOWN, 4);
			g.Press(GameRun.FIRE);
			Assert.Equal("GameForm > SubForm 3 > SubForm 12 > SubForm 1", g.Stack);
			g.Press(GameRun.FIRE);
			Assert.Equal("GameForm > SubForm 3 > SubForm 12", g.Stack);
			// The row under quit is ﾀｲﾄﾙへ.
			g.Press(GameRun.DOWN);
			g.Press(GameRun.FIRE);
			Assert.Equal("TitleForm > SubForm 22", g.Stack);

			g.NewGame();
			g.CloseTalks();
			g.MainMenu(5);
			g.Press(GameRun.DOWN, 4);
			g.Press(GameRun.FIRE);
			// LEFT moves the question's choice to はい.
			g.Press(GameRun.LEFT);
			g.Press(GameRun.FIRE);
			Assert.Equal(string.Empty, g.Stack);
		}
	}
}
