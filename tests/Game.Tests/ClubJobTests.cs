// Issue 10 (J9-J12, J14): a fan activity, a sponsor deal, a special training, a coach renewal and
// policy, and a facility build through their SubForm screens, each once with success and once refused.
using System.Linq;
using data;
using form;
using main;
using Xunit;

namespace Game.Tests
{
	public class ClubJobTests
	{
		// A new game past the opening's follow-up (event 0 after 4 weeks): the club menu's items
		// (trade, fan activities, facilities, sponsors) are unlocked and 10 research points of each kind given.
		private static GameRun Opened()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			Assert.True(g.Until(() => g.Top is SubForm, 1300), "the opening's follow-up comes");
			g.CloseTalks();
			return g;
		}

		private static int TopType(GameRun g)
		{
			return g.Top is SubForm s ? s.type_ : -1;
		}

		// Pages through the talks (first-visit explanations, event answers) on top.
		private static void PastTalks(GameRun g)
		{
			for (int i = 0; i < 40 && TopType(g) == SubForm.TYPE_TALK; i++) {
				g.Press(GameRun.FIRE);
			}
		}

		// Main menu → club (T7) → its row (0 trade, 1 fan activities, 2 facilities, 3 sponsors).
		private static void Club(GameRun g, int row, int screen)
		{
			g.MainMenu(2);
			Assert.EndsWith("SubForm 7", g.Stack);
			g.Press(GameRun.DOWN, row);
			g.Press(GameRun.FIRE);
			PastTalks(g);
			Assert.Equal(screen, TopType(g));
		}

		// T39 (list) → サイン会 (row 1, not a ticket sale) → T40 (confirm).
		private static FanActData ToSigning(GameRun g)
		{
			Club(g, 1, SubForm.TYPE_FAN_FANACT);
			g.Press(GameRun.DOWN);
			g.Press(GameRun.FIRE);
			Assert.Equal(SubForm.TYPE_FAN_FANACT2, TopType(g));
			FanActData fad = ((SubForm)g.Top).fanActData_;
			Assert.NotEqual(0, fad.type_);
			Assert.Equal(0, fad.rank_);
			return fad;
		}

		// Taps a vacant facility lot on the main map, as a player does (GameForm pushes T61).
		private static int TapVacantLot(GameRun g)
		{
			for (int y = GameForm.VIEW_Y; y < 240; y += 2) {
				for (int x = 0; x < 240; x += 2) {
					int i = g.App.mapMain_.GetTenantIndex(x, y);
					if (i >= 0 && g.U.tenants_[i].tenantDataId_ == -1) {
						g.Frames(1);
						surface.GameView.GetInstance().Tap(x, y);
						g.Frames(1);
						Assert.Equal(SubForm.TYPE_TENANT_VAC, TopType(g));
						return i;
					}
				}
			}
			Assert.Fail("no vacant lot in view");
			return -1;
		}

		// J9: T40 pays the research points (rank 0 cost) and starts the activity; 200 hours on, the
		// main screen shows the result (T41), whose confirm adds the rank-0 effects and rank points.
		[Fact]
		public void FanActivity_PaysStartsAndAfterItsTimeRaisesTheFans()
		{
			GameRun g = Opened();
			int[] rp = g.U.researchPoint_;
			int[] fan = (int[])g.U.fanParam_.Clone();
			FanActData fad = ToSigning(g);
			int points = rp[fad.costType_];
			g.Press(GameRun.FIRE);
			Assert.Equal(points - fad.cost_[0], rp[fad.costType_]);
			Assert.Equal(2, fad.state_);
			Assert.StartsWith("GameForm", g.Stack);
			Assert.DoesNotContain("SubForm 39", g.Stack);

			for (int i = 0; i < 2500 && TopType(g) != SubForm.TYPE_FAN_FANACT_EF2; i++) {
				PastTalks(g);
				g.Frames(1);
			}
			Assert.Equal(SubForm.TYPE_FAN_FANACT_EF2, TopType(g));
			Assert.Equal(1, fad.state_);
			Assert.Equal(fan, g.U.fanParam_);
			for (int i = 0; i < 5 && TopType(g) == SubForm.TYPE_FAN_FANACT_EF2; i++) {
				g.Press(GameRun.FIRE);
			}
			Assert.Equal("GameForm", g.Stack);
			// Below every limit (effLimit_) the gains are the rank-0 effects in full.
			Assert.Equal(new[] { fan[0] + fad.eff_[0][0], fan[1] + fad.eff_[1][0], fan[2] + fad.eff_[2][0] }, g.U.fanParam_);
			Assert.Equal(fad.difficult_, fad.rankPoint_);
		}

		[Fact]
		public void FanActivity_WithoutThePoints_IsRefused()
		{
			GameRun g = Opened();
			int[] rp = g.U.researchPoint_;
			FanActData fad = ToSigning(g);
			rp[fad.costType_] = fad.cost_[0] - 1;
			g.Press(GameRun.FIRE);
			Assert.Equal(fad.cost_[0] - 1, rp[fad.costType_]);
			Assert.Equal(1, fad.state_);
			Assert.Equal("GameForm > SubForm 39 > SubForm 0", g.Stack);
		}

		// T42 → T43 (pays) → T44. Sponsor 0's difficulty makes every round gain enough
		// (feel 50 + 3 x at least 18): the negotiation succeeds and the sponsor is contracted.
		[Fact]
		public void Sponsor_PaysNegotiatesAndContracts()
		{
			GameRun g = Opened();
			int[] rp = g.U.researchPoint_;
			SponsorData sd = g.App.sponsorData_[0];
			int points = rp[sd.costType_];
			int fans = g.U.fanParam_[0];
			Club(g, 3, SubForm.TYPE_FAN_SPONSOR);
			g.Press(GameRun.FIRE);
			Assert.Equal(SubForm.TYPE_FAN_SPONSOR2, TopType(g));
			Assert.True(g.Shows(sd.name_), "T43 is not for " + sd.name_);
			g.Press(GameRun.FIRE);
			Assert.Equal(SubForm.TYPE_FAN_SPONSOR_EF2, TopType(g));
			Assert.Equal(points - sd.cost_, rp[sd.costType_]);
			for (int i = 0; i < 40 && TopType(g) == SubForm.TYPE_FAN_SPONSOR_EF2; i++) {
				g.Press(GameRun.FIRE);
			}
			Assert.Equal(2, sd.state_);
			Assert.True(g.U.fanParam_[0] > fans, "the contract script (fans) did not run");
			Assert.DoesNotContain("SubForm 44", g.Stack);
		}

		[Fact]
		public void Sponsor_WithoutThePoints_IsRefused()
		{
			GameRun g = Opened();
			int[] rp = g.U.researchPoint_;
			SponsorData sd = g.App.sponsorData_[0];
			rp[sd.costType_] = sd.cost_ - 1;
			Club(g, 3, SubForm.TYPE_FAN_SPONSOR);
			g.Press(GameRun.FIRE);
			g.Press(GameRun.FIRE);
			Assert.Equal(sd.cost_ - 1, rp[sd.costType_]);
			Assert.Equal(1, sd.state_);
			Assert.Equal("GameForm > SubForm 42 > SubForm 0", g.Stack);
		}

		// T45: slot 0 gets another player (T47), another training is chosen (T46), then T49 runs it:
		// the points are paid and each slot's player gains the training's effects.
		[Fact]
		public void SpecialTraining_ChosenPlayerGainsTheTrainingsEffects()
		{
			GameRun g = Opened();
			int[] rp = g.U.researchPoint_;
			g.MainMenu(1);
			PastTalks(g);
			Assert.Equal(SubForm.TYPE_FAN_TRAINING_TOP, TopType(g));
			int first = TrainingData.TRA_PLAYER[0];
			g.Press(GameRun.FIRE);
			Assert.Equal(SubForm.TYPE_FAN_TRAINING_P, TopType(g));
			g.Press(GameRun.DOWN);
			g.Press(GameRun.FIRE);
			int[] slots = (int[])TrainingData.TRA_PLAYER.Clone();
			Assert.NotEqual(first, slots[0]);
			Assert.DoesNotContain(-1, slots);
			Assert.Equal(slots.Length, slots.Distinct().Count());

			int tra = TrainingData.TRA_SELECT_TRA;
			g.Press(GameRun.DOWN);
			g.Press(GameRun.FIRE);
			PastTalks(g);
			Assert.Equal(SubForm.TYPE_FAN_TRAINING_T, TopType(g));
			g.Press(GameRun.DOWN);
			g.Press(GameRun.FIRE);
			Assert.Equal(SubForm.TYPE_FAN_TRAINING_TOP, TopType(g));
			Assert.NotEqual(tra, TrainingData.TRA_SELECT_TRA);
			TrainingData td = g.App.trainingData_[TrainingData.TRA_SELECT_TRA];

			int points = rp[td.costType_];
			int[][] before = slots.Select(id => (int[])g.App.pData_[id].paramPhysical_.Clone()).ToArray();
			g.Press(GameRun.FIRE);
			Assert.Equal(SubForm.TYPE_FAN_TRAINING_EF3, TopType(g));
			Assert.Equal(points - td.cost_, rp[td.costType_]);
			for (int i = 0; i < 40 && TopType(g) == SubForm.TYPE_FAN_TRAINING_EF3; i++) {
				g.Press(GameRun.FIRE);
			}
			Assert.Equal(SubForm.TYPE_FAN_TRAINING_TOP, TopType(g));
			for (int s = 0; s < slots.Length; s++) {
				int[] after = g.App.pData_[slots[s]].paramPhysical_;
				for (int j = 0; j < after.Length; j++) {
					Assert.InRange(after[j] - before[s][j], td.eff_[j][0], td.eff_[j][1]);
				}
				Assert.Equal(TrainingData.TRA_UPPARAM[s], after);
			}
		}

		[Fact]
		public void SpecialTraining_WithoutThePoints_IsRefused()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			Assert.Equal(new[] { 0, 0, 0, 0 }, g.U.researchPoint_);
			g.MainMenu(1);
			PastTalks(g);
			int[] slots = (int[])TrainingData.TRA_PLAYER.Clone();
			int[][] before = slots.Select(id => (int[])g.App.pData_[id].paramPhysical_.Clone()).ToArray();
			g.Press(GameRun.DOWN, 2);
			g.Press(GameRun.FIRE);
			Assert.Equal("GameForm > SubForm 45 > SubForm 0", g.Stack);
			Assert.Equal(new[] { 0, 0, 0, 0 }, g.U.researchPoint_);
			Assert.Equal(before, slots.Select(id => g.App.pData_[id].paramPhysical_).ToArray());
		}

		// T45 opens on what earlier choices left: a slot whose player was dismissed (T72, T31) is
		// given to another member, and a training chosen in an earlier game, locked again in a new
		// one, gives way to the first training, where T46's cursor then starts.
		[Fact]
		public void SpecialTraining_ClearsADismissedPlayer_AndAChoiceLockedByANewGame()
		{
			GameRun g = Opened();
			// Event 200, a league title's script, opens training 2; T46 (T45's training row) chooses
			// it, with the points it costs.
			g.App.ExecEvent(200, null, null);
			g.U.AddResearchPoint(2, 10);
			g.CloseTalks();
			g.MainMenu(1);
			PastTalks(g);
			g.Press(GameRun.DOWN);
			g.Press(GameRun.FIRE);
			PastTalks(g);
			Assert.Equal(SubForm.TYPE_FAN_TRAINING_T, TopType(g));
			g.Press(GameRun.DOWN, 2 - ((SubForm)g.Top).select_);
			g.Press(GameRun.FIRE);
			Assert.Equal(2, TrainingData.TRA_SELECT_TRA);

			int gone = TrainingData.TRA_PLAYER[0];
			g.BackToMain();
			g.App.ExecuteScript(new int[] { 37 }, false, null, null);
			g.Press(GameRun.FIRE);
			PastTalks(g);
			Assert.EndsWith("SubForm 31", g.Stack);
			g.Press(GameRun.DOWN, g.U.memberPDataist_.IndexOf(g.App.pData_[gone]));
			g.Press(GameRun.FIRE);
			g.Press(GameRun.LEFT);
			g.Press(GameRun.FIRE);
			Assert.Equal(-1, g.U.memberPDataist_.IndexOf(g.App.pData_[gone]));
			g.BackToMain();
			g.MainMenu(1);
			PastTalks(g);
			Assert.Equal(SubForm.TYPE_FAN_TRAINING_TOP, TopType(g));
			Assert.DoesNotContain(gone, TrainingData.TRA_PLAYER);
			Assert.DoesNotContain(-1, TrainingData.TRA_PLAYER);

			// ﾀｲﾄﾙへ (T12's last row), then a new game, where training 2 is locked.
			g.BackToMain();
			g.MainMenu(5);
			g.Press(GameRun.DOWN, 5);
			g.Press(GameRun.FIRE);
			g.NewGame();
			g.CloseTalks();
			Assert.Equal(0, g.App.trainingData_[2].state_);
			g.MainMenu(1);
			PastTalks(g);
			Assert.Equal(0, TrainingData.TRA_SELECT_TRA);
			Assert.True(g.Shows(g.App.trainingData_[0].name_));
			g.Press(GameRun.DOWN);
			g.Press(GameRun.FIRE);
			PastTalks(g);
			SubForm list = (SubForm)g.Top;
			Assert.Equal(SubForm.TYPE_FAN_TRAINING_T, list.type_);
			Assert.Equal(0, list.select_);
			Assert.Equal(0, list.page_);
		}

		// The year end's T52 (opcode 38): "extend" keeps the coach for a year at one level more.
		[Fact]
		public void Coach_Extended_RisesALevel()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			int id = g.U.selectSupervisorId_;
			SupervisorData sd = g.App.svisorData_[id];
			int lv = sd.lv_;
			int pay = sd.GetSallay();
			int[] param = (int[])sd.paramPhysical_.Clone();
			g.App.ExecuteScript(new int[][] { new[] { 38 } }, true);
			Assert.Equal("GameForm > SubForm 52", g.Stack);
			g.Press(GameRun.RIGHT);
			g.Press(GameRun.FIRE);
			Assert.Equal("GameForm > SubForm 0", g.Stack);
			Assert.Equal(id, g.U.selectSupervisorId_);
			Assert.Equal(lv + 1, sd.lv_);
			Assert.True(sd.GetSallay() > pay, "the pay did not rise with the level");
			Assert.All(Enumerable.Range(0, param.Length), i => Assert.True(sd.paramPhysical_[i] > param[i]));
		}

		// T50: a new policy runs its event and is kept; after a save and a restart T50 opens on
		// it, and choosing it again changes nothing.
		[Fact]
		public void CoachPolicy_ChosenOnT50_IsKeptThroughASave()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			g.MainMenu(4);
			g.Press(GameRun.DOWN);
			g.Press(GameRun.FIRE);
			Assert.Equal("GameForm > SubForm 50", g.Stack);
			g.Press(GameRun.RIGHT);
			g.Press(GameRun.FIRE);
			Assert.Equal(1, g.U.selectTrainingPolicy_);
			Assert.True(g.App.CheckAlreadyEvent(150));
			g.CloseTalks();
			g.MainMenu(5);
			g.Press(GameRun.FIRE);
			Assert.Equal("GameForm > SubForm 16", g.Stack);

			GameRun g2 = new GameRun(g.saveDir_);
			g2.Frames(5);
			g2.Press(GameRun.FIRE);
			g2.MainMenu(4);
			g2.Press(GameRun.DOWN);
			g2.Press(GameRun.FIRE);
			Assert.Equal(1, ((SubForm)g2.Top).select_);
			g2.Press(GameRun.FIRE);
			Assert.Equal("GameForm", g2.Stack);
			Assert.Equal(1, g2.U.selectTrainingPolicy_);
		}

		// A vacant lot (T61) → the first building listed → T62 "build": paid, built, on the map.
		[Fact]
		public void Facility_BuiltOnAVacantLot_TakesTheMoney()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			int lot = TapVacantLot(g);
			TenantData td = g.App.tenantData_.First(t => t.state_ != 0 && !t.IsTAreaOrStadiumTenant());
			long money = g.App.save_.lngs[0];
			int month = g.App.save_.ints[2];
			int booked = g.U.records_[month][1][1];
			g.Press(GameRun.FIRE);
			Assert.Equal(SubForm.TYPE_TENANT_VAC2, TopType(g));
			Assert.True(g.Shows(td.name_), "T62 is not for " + td.name_);
			g.Press(GameRun.FIRE);
			Assert.Equal("GameForm", g.Stack);
			Assert.Equal(td.id_, g.U.tenants_[lot].tenantDataId_);
			Assert.Equal(money - td.buildCost_, g.App.save_.lngs[0]);
			Assert.Equal(booked + td.buildCost_, g.U.records_[month][1][1]);
			int[] c = game.MapMain.TenantChip(lot);
			Assert.Equal(td.img_[0], g.App.mapMain_.mapchip_[c[1]][c[0]]);
		}

		[Fact]
		public void Facility_WithoutTheMoney_IsRefused()
		{
			GameRun g = new GameRun();
			g.NewGame();
			g.CloseTalks();
			TenantData td = g.App.tenantData_.First(t => t.state_ != 0 && !t.IsTAreaOrStadiumTenant());
			g.App.save_.lngs[0] = td.buildCost_ - 1;
			int lot = TapVacantLot(g);
			g.Press(GameRun.FIRE);
			Assert.Equal("GameForm > SubForm 61 > SubForm 0", g.Stack);
			Assert.Equal(-1, g.U.tenants_[lot].tenantDataId_);
			Assert.Equal(td.buildCost_ - 1, g.App.save_.lngs[0]);
		}
	}
}
