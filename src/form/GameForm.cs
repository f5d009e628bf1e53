using java.lang;
using kairo.unity.surface;
using surface;
using kairo.unity.ui;
using game;
using data;
using main;

namespace form
{
	/// <summary>
	/// The main screen (apdat_.frmGame_): the club's map (MapMain with its training courts), the
	/// top bar (date, money, research points), the week-by-week calendar, match days, popup
	/// messages, the main menu and taps on the facilities.
	/// </summary>
	public class GameForm : MyFormBase
	{
		// The map view under the top bar.
		public static int VIEW_X = 0;
		public static int VIEW_Y = 21;
		public static int VIEW_W = 240;
		public static int VIEW_H = 240 - VIEW_Y;

		// The training courts turn stocked play into EXP once per second (30 frames).
		public const int TRAINING_GETEXP_TIME = 30;

		// A week of the calendar runs 24 hours of HOUR_TIME frames.
		public const int HOUR_TIME = 10;
		public const int WEEK_HOURS = 24;

		// The touch area of the map view.
		private const int TOUCH_MAP = 30;
		private const int MAP_SCROLL = 30;

		// The steps of a fan activity or of facility work (the lists show stateCnt_ 0..200 as %).
		public const int TIMER_END = 200;

		// The game ends after this many years: the clear point (T19) scores the club, then the
		// title follows.
		public const int GAME_YEARS = 10;

		public const int STATE_MAIN = 0;
		public const int STATE_MATCHNEXT = 2;

		public int state_;

		private int hourCnt_;
		public int hour_;
		private bool allDraw_ = true;
		private string dateString_;
		private string moneyString_;
		private long money_;
		private int dateKey_ = -1;
		private int popupCnt_;

		public GameForm()
			: base(9)
		{
		}

		public override bool Init()
		{
			base.Init();
			apdat_.camera.ChangeMode(Camera.MODE_FIX);
			apdat_.mapMain_.UpdateTenantMapcip();
			ChangeState(STATE_MAIN);
			SetAllDraw();
			return true;
		}

		public void ChangeState(int state)
		{
			state_ = state;
			if (state_ == STATE_MAIN)
			{
				SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[4], null, null);
			}
			else
			{
				SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[0], null, null);
			}
		}

		// Makes the next Draw rebuild the top bar (after a currency change, a load, a match).
		public void SetAllDraw()
		{
			allDraw_ = true;
		}

		// Sets gm_ for the next match of the joined league (opponent and home/away from the
		// schedule) or cup (the opponent of the current round). The user's team is team 0.
		public void SetBattleData()
		{
			int join = udat_.GetMatchInfoJoin();
			if (join == 0)
			{
				LeagueData ld = apdat_.leagueData_[udat_.selectLeagueId_];
				int[] next = udat_.GetNextBattleLeagueIndex(udat_.league_setu_);
				udat_.gm_.SetBattleTeamId(0, ld.matchEnemy_[next[0]], next[1]);
			}
			else if (join == 1)
			{
				QuestMatchData qm = apdat_.qmData_[udat_.selectQmId_];
				udat_.gm_.SetBattleTeamId(0, qm.matchEnemy_[udat_.battleQmIndex_], 0);
			}
		}

		// The home team's stadium name, centred at x.
		public void Draw_stadiumName(Graphics g, int y, int x)
		{
			TeamData home = apdat_.tData_[udat_.gm_.teamId_[udat_.gm_.homeAway_ == 0 ? 0 : 1]];
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			g.DrawString(apdat_.stadiumData_[home.stadium_].name_, x, y, Graphics.HCENTER);
		}

		public override bool Update()
		{
			apdat_.UpdateEffect();
			UpdatePopup();
			if (state_ == STATE_MAIN)
			{
				// A new club starts with the opening event.
				if (!apdat_.CheckAlreadyEvent(0))
				{
					apdat_.ExecEvent(0);
					return true;
				}
				if (apdat_.save_.ints[1] >= GAME_YEARS)
				{
					return Push(new SubForm(SubForm.TYPE_CLEARPOINT));
				}
				apdat_.mapMain_.Update();
				// The map is larger than the view: the d-pad moves the camera a chip a press.
				if (canvas_.CheckKeyRepeat(Canvas.KEY_4))
				{
					Camera.pos.x_ -= MAP_SCROLL;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_6))
				{
					Camera.pos.x_ += MAP_SCROLL;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_2))
				{
					Camera.pos.y_ -= MAP_SCROLL;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_8))
				{
					Camera.pos.y_ += MAP_SCROLL;
				}
				if (apdat_.IsPushSoftLabel(4))
				{
					return Push(new SubForm(SubForm.TYPE_MAIN_MENU));
				}
				hourCnt_++;
				if (hourCnt_ >= HOUR_TIME)
				{
					hourCnt_ = 0;
					hour_++;
					if (hour_ >= WEEK_HOURS)
					{
						hour_ = 0;
						NextWeek();
					}
					else
					{
						apdat_.UpdateDelayEvents(hour_);
					}
					UpdateTimers();
				}
			}
			else if (state_ == STATE_MATCHNEXT)
			{
				// T36 chose the opponent (SetBattleData); the bus takes the team to the match.
				ChangeState(STATE_MAIN);
				return Push(new SubForm(SubForm.TYPE_GAME_BUS));
			}
			return true;
		}

		// One week on: the calendar in save_.ints[1..3] (year, month 0-11, week 0-3) and the
		// week clock save_.ints[9] that delayed events count on; a new month settles its
		// records; the joined league or cup reaches its match day after its schedule_ weeks.
		private void NextWeek()
		{
			int[] ints = apdat_.save_.ints;
			ints[9]++;
			ints[3]++;
			if (ints[3] >= 4)
			{
				ints[3] = 0;
				ints[2]++;
				if (ints[2] >= 12)
				{
					ints[2] = 0;
					ints[1]++;
					// The year end's personnel (event 110), as the debug screen raises it.
					if (ints[1] < GAME_YEARS)
					{
						apdat_.ExecEvent(110, apdat_.tData_[0].name_ + "\t" + udat_.memberPDataist_.Size(), null);
					}
				}
				NewMonth();
			}
			apdat_.UpdateDelayEvents(hour_);
			int join = udat_.GetMatchInfoJoin();
			if (join != 2)
			{
				udat_.matchInfoWeek_++;
				int schedule = join == 0 ? apdat_.leagueData_[udat_.selectLeagueId_].schedule_ : apdat_.qmData_[udat_.selectQmId_].schedule_;
				if (udat_.matchInfoWeek_ >= schedule)
				{
					Push(new SubForm(SubForm.TYPE_MATCHNEXT));
				}
			}
		}

		// A month starts with empty records; its costs are the monthly upkeep of the built
		// facilities ("維持費/月", record 1) and the coach's monthly pay ("月給", record 3). Each
		// built facility also yields its research points, and the coach has worked a month more.
		private void NewMonth()
		{
			int month = apdat_.save_.ints[2];
			for (int i = 0; i < udat_.records_[month].Length; i++)
			{
				udat_.records_[month][i][0] = 0;
				udat_.records_[month][i][1] = 0;
			}
			udat_.customer_month_[month] = 0;
			for (int i = 0; i < udat_.tenants_.Length; i++)
			{
				int id = udat_.tenants_[i].tenantDataId_;
				if (id != -1)
				{
					TenantData td = apdat_.tenantData_[id];
					apdat_.SubMoney(td.paramKeepCost_, 1);
					for (int k = 0; k < td.paramResearch_.Length; k++)
					{
						udat_.AddResearchPoint(k, td.paramResearch_[k]);
					}
				}
			}
			SupervisorData coach = apdat_.svisorData_[udat_.selectSupervisorId_];
			apdat_.SubMoney(coach.GetSallay(), 3);
			coach.workMonth_++;
		}

		// Popup messages (AddPopupMessage) show one at a time for their frames.
		private void UpdatePopup()
		{
			if (apdat_.popupMessages_.Size() == 0)
			{
				return;
			}
			object[] popup = (object[])apdat_.popupMessages_.ElementAt(0);
			popupCnt_++;
			if (popupCnt_ >= ((JInteger)popup[3]).IntValue())
			{
				apdat_.popupMessages_.RemoveElementAt(0);
				popupCnt_ = 0;
			}
		}

		// A tap on the map opens the facility's info (T65) or, on a vacant lot, the build list
		// (T61).
		public override bool OnTouchEvent(TouchEvent e)
		{
			if (e.component.id != TOUCH_MAP || state_ != STATE_MAIN)
			{
				return true;
			}
			int index = apdat_.mapMain_.GetTenantIndex(VIEW_X + e.dx, VIEW_Y + e.dy);
			if (index == -1)
			{
				return false;
			}
			Tenant tenant = udat_.tenants_[index];
			SubForm sub = new SubForm(tenant.tenantDataId_ == -1 ? SubForm.TYPE_TENANT_VAC : SubForm.TYPE_TENANT_INFO);
			sub.tenantId_ = index;
			sub.tenantDataId_ = tenant.tenantDataId_;
			Push(sub);
			return false;
		}

		// Running fan activities and facility work (state 2) advance one step an hour; at
		// TIMER_END (shown as 100%) they end: the activity's result (T41, the activity open
		// again), the facility's level up (T64, which levels it and opens it again).
		private void UpdateTimers()
		{
			SubForm sub = null;
			for (int i = 0; i < apdat_.fanActData_.Length; i++)
			{
				FanActData fad = apdat_.fanActData_[i];
				if (fad.state_ != 2)
				{
					continue;
				}
				fad.stateCnt_ = AppData.ClampMax(fad.stateCnt_ + 1, TIMER_END);
				if (sub == null && fad.stateCnt_ >= TIMER_END)
				{
					fad.ChangeState(1);
					sub = new SubForm(SubForm.TYPE_FAN_FANACT_EF2);
					sub.fanActData_ = fad;
				}
			}
			for (int i = 0; i < apdat_.tenantData_.Length; i++)
			{
				TenantData td = apdat_.tenantData_[i];
				if (td.state_ != 2)
				{
					continue;
				}
				td.stateCnt_ = AppData.ClampMax(td.stateCnt_ + 1, TIMER_END);
				if (sub == null && td.stateCnt_ >= TIMER_END)
				{
					sub = new SubForm(SubForm.TYPE_TENANT_LVUP);
					sub.tenantDataId_ = td.id_;
				}
			}
			if (sub != null)
			{
				Push(sub);
			}
		}

		public override void Draw(Graphics g)
		{
			int[] ints = apdat_.save_.ints;
			int key = ((ints[1] * 12 + ints[2]) * 4 + ints[3]) * WEEK_HOURS + hour_;
			if (allDraw_ || key != dateKey_ || money_ != apdat_.save_.lngs[0])
			{
				allDraw_ = false;
				dateKey_ = key;
				money_ = apdat_.save_.lngs[0];
				dateString_ = LT("<0>年目 <1>月<2>週 <3>時", (ints[1] + 1) + "\t" + (ints[2] + 1) + "\t" + (ints[3] + 1) + "\t" + hour_);
				moneyString_ = YEN("万円", money_);
			}
			Camera.SetDrawCenter(VIEW_X, VIEW_Y, VIEW_W, VIEW_H);
			apdat_.ClearZSortObjects();
			apdat_.mapMain_.Draw(g);
			apdat_.DrawZSortObjects(g);
			GameView.AddTouch(g, TOUCH_MAP, VIEW_X, VIEW_Y, VIEW_W, VIEW_H, 0);
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			g.FillRect(0, 0, 240, VIEW_Y);
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			g.DrawString(apdat_.tData_[0].name_, 4, 4);
			g.DrawString(dateString_, 236, 4, Graphics.RIGHT);
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			g.DrawString(moneyString_, 236, VIEW_Y + 4, Graphics.RIGHT);
			for (int i = 0; i < udat_.researchPoint_.Length; i++)
			{
				apdat_.DrawSeb(g, 4 + i * 44, VIEW_Y + 4, apdat_.resCom2_.seb[83], apdat_.resCom2_.img[94], i);
				g.DrawString(string.Empty + udat_.researchPoint_[i], 20 + i * 44, VIEW_Y + 4);
			}
			apdat_.DrawEffect(g);
			if (apdat_.popupMessages_.Size() > 0)
			{
				object[] popup = (object[])apdat_.popupMessages_.ElementAt(0);
				g.SetColor(SubForm.SC_WINDOW_TITLE2);
				g.FillRect(0, 200, 240, 18);
				g.SetColor(SubForm.SC_WINDOW_TITLE);
				g.DrawString((string)popup[1], 120, 202, Graphics.HCENTER);
			}
		}
	}
}
