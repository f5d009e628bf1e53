using System;
using java.lang;
using java.util;
using kairo.unity.ui;
using kairo.unity.util;
using data;
using form;
using main;

namespace game
{
	/**
	 * 試合の進行 (udat_.gm_). Team index 0 is teamId_[0], the user's; it plays on side 0
	 * (udat_.teams_[0]) in the first half and side 1 after half time.
	 */
	public class GameManager
	{
		/** 前半の時間 (試合時計の秒) */
		public const int HALFTIME = 2700;
		/** カード表示のキー時間 (SoccerForm の SCR_CARD が数える) */
		public static readonly int[] WAIT_CARD = new int[] { 10, 50, 70 };
		/** 1 フレームで進む試合時計 (秒) */
		public const float TIME_STEP = 1.5f;
		/** ゴールからキックオフまで (フレーム) */
		public const int GOAL_WAIT = 90;

		public const int STATE_PLAY = 0;
		public const int STATE_STOP = 1;
		public const int STATE_GOAL = 8;
		public const int STATE_CARD = 10;

		public int[] score_ = new int[2];
		public int[] teamId_ = new int[2];
		/** 0: ユーザーのホーム */
		public int homeAway_;
		/** 後半 */
		public bool halfTime;
		/** ボールを持つ陣地, 2 は誰も持っていない (ゴール後はキックオフする陣地) */
		public int gameState_;
		public int state_;
		public int stateCnt_;
		public float gameTime_;
		/** ユーザーのチームの得点者 (PlayerData id の JInteger) */
		public Vector scorerListUserTeam = new Vector();
		/** チームの強さ (TeamData.warPotential_) */
		public int[] team_potential_ = new int[2];
		public int time_card;
		public int time_team;
		public int time_pId;
		public int time_animePattern;

		/** Half the teams were built for. */
		private int half_;
		private bool userTeam_;
		private string goalName_ = string.Empty;

		public void SetBattleTeamId(int team1, int team2, int homeAway)
		{
			AppData apdat = AppData.GetInstance();
			teamId_[0] = team1;
			teamId_[1] = team2;
			homeAway_ = homeAway;
			team_potential_[0] = apdat.tData_[team1].warPotential_;
			team_potential_[1] = apdat.tData_[team2].warPotential_;
		}

		/**
		 * A new match: no goals, the clock at 0, the user's players' action scores cleared, and
		 * the teams lined up (the screens before the kick-off draw them).
		 */
		public void StartSoccerMatch()
		{
			score_[0] = score_[1] = 0;
			gameTime_ = 0;
			halfTime = false;
			gameState_ = 0;
			Vector members = UserData.GetInstance().memberPDataist_;
			for (int i = 0; i < members.Size(); i++)
			{
				((PlayerData)members.ElementAt(i)).actscoreSum_ = 0;
			}
			StartSoccerForm(true);
		}

		/**
		 * Kick-off of a half: the two teams (with the user's lineup when userTeam) on their sides
		 * for this half, a new ball, and side 0 kicking off.
		 */
		public void StartSoccerForm(bool userTeam)
		{
			UserData udat = UserData.GetInstance();
			userTeam_ = userTeam;
			half_ = halfTime ? 1 : 0;
			udat.teams_ = new Team[2];
			for (int side = 0; side < 2; side++)
			{
				udat.teams_[side] = new Team(side, SideToTeam(side), userTeam && SideToTeam(side) == 0);
			}
			udat.teams_[half_].amefto_pz = Team.AMEFTO_PZ[AppData.GetInstance().frmSoccer_.statusAmeftoMode_];
			udat.ball_ = new Ball();
			KickOff(0);
		}

		private int SideToTeam(int side)
		{
			return half_ == 1 ? 1 - side : side;
		}

		public void ChangeState(int state)
		{
			state_ = state;
			stateCnt_ = 0;
		}

		/** The clock, half time (back to the edit screen, then the sides change) and full time. */
		public void Update()
		{
			stateCnt_++;
			if (state_ == STATE_PLAY)
			{
				if (SoccerForm.DEBUG_GAMETIMESTOP == 0)
				{
					gameTime_ += TIME_STEP;
				}
				if (half_ == 0 && gameTime_ >= HALFTIME)
				{
					halfTime = true;
					gameTime_ = HALFTIME;
					ChangeState(STATE_STOP);
					AppData.GetInstance().frmSoccer_.ChangeState(SoccerForm.STATE_EDIT);
				}
				else if (gameTime_ >= HALFTIME * 2)
				{
					gameTime_ = HALFTIME * 2;
					ChangeState(STATE_STOP);
					AppData.GetInstance().frmSoccer_.ChangeState(SoccerForm.STATE_MATCHEND);
				}
			}
			else if (state_ == STATE_GOAL && stateCnt_ >= GOAL_WAIT)
			{
				KickOff(gameState_);
			}
		}

		private void KickOff(int side)
		{
			UserData udat = UserData.GetInstance();
			Ball ball = udat.ball_;
			ball.owner_ = null;
			ball.lastOwner_ = null;
			ball.flag_ = 0;
			ball.pos_.Set(0, 0, 0);
			ball.SetStop();
			int kicker = udat.teams_[side].PlaceKickOff(true);
			udat.teams_[1 - side].PlaceKickOff(true);
			Restart(side, udat.teams_[side].players_[kicker], 0, 0);
			ChangeState(STATE_PLAY);
		}

		/**
		 * Play restarts with side's taker (the nearest field player when null) holding the ball
		 * still at x, z until he passes it.
		 */
		private void Restart(int side, Player taker, float x, float z)
		{
			UserData udat = UserData.GetInstance();
			Team team = udat.teams_[side];
			Ball ball = udat.ball_;
			ball.pos_.Set(x, 0, z);
			if (taker == null)
			{
				taker = team.players_[1];
				for (int i = 2; i < team.players_.Length; i++)
				{
					if (Team.Dist(team.players_[i].pos_, ball.pos_) < Team.Dist(taker.pos_, ball.pos_))
					{
						taker = team.players_[i];
					}
				}
			}
			taker.ClearScript();
			taker.pos_.Set(x, 0, z - (side == 0 ? 8 : -8));
			Receive(taker);
			taker.flag_ = BitUtil.On(taker.flag_, Player.FLAG_FREEKICK_READY);
			ball.pos_.Set(x, 0, z);
		}

		private void Receive(Player p)
		{
			UserData udat = UserData.GetInstance();
			udat.ball_.SetOwner(p);
			udat.teams_[0].players_receive_.RemoveAllElements();
			udat.teams_[1].players_receive_.RemoveAllElements();
			gameState_ = p.team_id_;
			if (p.p_id_ == 0)
			{
				// The keeper has it in his hands: nobody may tackle him.
				p.flag_ = BitUtil.On(p.flag_, Player.FLAG_FREEKICK_READY);
			}
		}

		/**
		 * Who touches the ball: keepers against shots, then the nearest player to a loose ball,
		 * tackles on the holder; then goals and the ball going out.
		 */
		public void Collision()
		{
			if (state_ != STATE_PLAY)
			{
				return;
			}
			UserData udat = UserData.GetInstance();
			Ball ball = udat.ball_;
			Team[] teams = udat.teams_;
			if (ball.owner_ == null)
			{
				gameState_ = 2;
				if (BitUtil.Check(ball.flag_, Ball.FLAG_SHOOTED))
				{
					for (int side = 0; side < 2; side++)
					{
						Player k = teams[side].players_[0];
						if (ball.targetPId != side * 100 && Team.Dist(k.pos_, ball.pos_) < 16 && Math.Abs(ball.pos_.y_ - k.pos_.y_ - 10) < 20)
						{
							Save(teams[side], k, ball);
						}
					}
				}
				else if (ball.pos_.y_ < 16)
				{
					Player best = null;
					for (int side = 0; side < 2; side++)
					{
						for (int i = 0; i < teams[side].players_.Length; i++)
						{
							Player p = teams[side].players_[i];
							if (p.script_.Size() > 0 || (p == ball.lastOwner_ && !BitUtil.Check(ball.flag_, Ball.FLAG_RECEIVE_READY)) || Team.Dist(p.pos_, ball.pos_) > 10)
							{
								continue;
							}
							if (best == null || Team.Dist(p.pos_, ball.pos_) < Team.Dist(best.pos_, ball.pos_))
							{
								best = p;
							}
						}
					}
					if (best != null)
					{
						Receive(best);
					}
				}
			}
			else if (!BitUtil.Check(ball.owner_.flag_, Player.FLAG_FREEKICK_READY))
			{
				// Each frame an opponent near the holder may win the ball: his power and technique
				// against the holder's technique, and the teams' strengths.
				Player h = ball.owner_;
				Team ht = teams[h.team_id_];
				Team ot = teams[1 - h.team_id_];
				for (int i = 0; i < ot.players_.Length; i++)
				{
					Player o = ot.players_[i];
					if (o.script_.Size() > 0 || Team.Dist(o.pos_, h.pos_) > 12)
					{
						continue;
					}
					int chance = 25 * (ot.Eff(o, 0) + ot.Eff(o, 2) + 400) / (ht.Eff(h, 2) * 2 + 400) * (2000 + team_potential_[SideToTeam(o.team_id_)] - team_potential_[SideToTeam(h.team_id_)]) / 2000;
					if (GameUtil.Random(1000) < chance)
					{
						Receive(o);
						o.AddCommandChangeSeb(5);
						o.AddCommandWait(Player.SEB_H_SLIDING_ANIME[0]);
						o.AddCommandChangeSeb(Player.SEB_H_STND);
						h.AddCommandWait(15);
						ot.AddActScore(o, 2);
						break;
					}
				}
			}
			Player toucher = ball.owner_ != null ? ball.owner_ : ball.lastOwner_;
			float x = ball.pos_.x_, z = ball.pos_.z_;
			int sx = x < 0 ? -1 : 1, sz = z < 0 ? -1 : 1;
			if (Math.Abs(z) > Team.HALF_H)
			{
				int attacker = z > 0 ? 0 : 1;
				if (Math.Abs(x) < Team.GOAL_HALF_W && ball.pos_.y_ < Team.GOAL_H)
				{
					Goal(attacker);
				}
				else if (toucher != null && toucher.team_id_ != attacker)
				{
					Restart(attacker, null, sx * (Team.HALF_W - 8), sz * (Team.HALF_H - 8));
				}
				else
				{
					Restart(1 - attacker, teams[1 - attacker].players_[0], 0, sz * (Team.HALF_H - 60));
				}
			}
			else if (Math.Abs(x) > Team.HALF_W)
			{
				Restart(toucher != null ? 1 - toucher.team_id_ : 0, null, sx * Team.HALF_W, z);
			}
		}

		/**
		 * A keeper meets a shot: his save against the shooter's power (Team.Eff, with the teams'
		 * strengths), and a dive helps; a save is held or pushed away, a miss lets the ball on.
		 */
		private void Save(Team team, Player k, Ball ball)
		{
			Team st = UserData.GetInstance().teams_[1 - team.team_id_];
			Player shooter = ball.lastOwner_;
			int chance = 50 + (team.Eff(k, 4) - st.Eff(shooter, 0)) / 20 + (BitUtil.Check(k.flag_, Player.FLAG_SAVING) ? 15 : 0);
			if (GameUtil.Random(100) >= chance)
			{
				ball.targetPId = team.team_id_ * 100;
				return;
			}
			team.AddActScore(k, 3);
			if (GameUtil.Random(2) == 0)
			{
				Receive(k);
				return;
			}
			int deg = GameUtil.Random(120) + 30;
			ball.lastOwner_ = k;
			ball.flag_ = BitUtil.Off(ball.flag_, Ball.FLAG_SHOOTED);
			ball.v_.Set(4 * GameUtil.Cos(deg), 2.5f, (k.team_id_ == 0 ? 4 : -4) * GameUtil.Sin(deg));
			ball.a_.Set(0, Ball.SHOOT_GRAVITY, 0);
			ball.SetSavePos(ball.pos_, ball.v_, ball.a_);
		}

		/** side scores: its last kicker is the scorer, then the other side kicks off. */
		private void Goal(int side)
		{
			UserData udat = UserData.GetInstance();
			AppData apdat = AppData.GetInstance();
			int team = SideToTeam(side);
			score_[team]++;
			Team t = udat.teams_[side];
			Player scorer = t.players_[t.lastKickeer_];
			PlayerData pd = apdat.pData_[scorer.pData_id_];
			if (userTeam_ && team == 0)
			{
				scorerListUserTeam.AddElement(new JInteger(pd.id_));
			}
			else if (userTeam_ && udat.GetMatchInfoJoin() == 0)
			{
				// The opponent's scorer takes his league goal now; SetScore leaves it out later.
				TeamData td = apdat.tData_[teamId_[team]];
				td.goalScore_[scorer.p_id_]++;
				td.matchGoal_++;
			}
			goalName_ = pd.name_;
			t.AddActScore(scorer, 10);
			scorer.ClearScript();
			scorer.AddCommandChangeSeb(Player.SEB_H_GLAD);
			scorer.AddCommandWait(GOAL_WAIT - 10);
			scorer.AddCommandChangeSeb(Player.SEB_H_STND);
			udat.ball_.owner_ = null;
			udat.ball_.pos_.z_ = (side == 0 ? 1 : -1) * (Team.HALF_H + 10);
			udat.ball_.SetStop();
			t.PlaceKickOff(false);
			udat.teams_[1 - side].PlaceKickOff(false);
			ChangeState(STATE_GOAL);
			gameState_ = 1 - side;
		}

		/** The goal message and the card, over the pitch. */
		public void Draw(Graphics g)
		{
			UserData udat = UserData.GetInstance();
			if (state_ == STATE_GOAL)
			{
				Draw_timeMessageWindow(g, 60, 160, 0, 120);
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
				g.DrawString("ゴール!! " + goalName_ + "  " + score_[0] + " - " + score_[1], 120, 62, 2);
			}
			else if (state_ == STATE_CARD)
			{
				Player p = udat.teams_[time_team].players_[time_pId];
				Draw_timeMessageWindow(g, 60, 160, 1, 120);
				g.SetColor(time_card == 0 ? Graphics.GetColorOfRGB(255, 255, 0) : Graphics.GetColorOfRGB(255, 0, 0));
				// The card slides in from the side that time_animePattern picks.
				int dx = (time_animePattern % 2 == 0 ? -12 : 12) * Math.Max(0, WAIT_CARD[0] - stateCnt_);
				g.DrawString((time_card == 0 ? "イエローカード " : "レッドカード ") + AppData.GetInstance().pData_[p.pData_id_].name_, 120 + dx, 62, 2);
			}
		}

		/** A message bar of width w centred on x = cx at y; type 0 and 1 are two shades. */
		public void Draw_timeMessageWindow(Graphics g, int y, int w, int type, int cx)
		{
			g.SetColor(type == 0 ? Graphics.GetColorOfRGB(20, 60, 120) : Graphics.GetColorOfRGB(10, 40, 90));
			g.FillRect(cx - w / 2, y, w, 17);
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			g.DrawRect(cx - w / 2, y, w - 1, 16);
		}
	}
}
