using System;
using java.lang;
using java.util;
using kairo.unity.ui;
using kairo.unity.m3d4.util3d;
using kairo.unity.util;
using data;
using form;
using main;

namespace game
{
	/**
	 * 試合のチーム: udat_.teams_[陣地]. 陣地 0 は -z のゴールを守って +z に攻める. ユーザーのチームは前半 0,
	 * 後半 1 (GameManager がハーフタイムに作り直す).
	 */
	public class Team
	{
		/** 攻めのタイプ (通常, ドリブル中心, ロングパス中心) のパスの距離: 正で長いパス, 負でドリブル */
		public static int[] AMEFTO_PZ = new int[] { 0, -400, 400 };
		/** ボールを持ってから次の動作を考えるまで (1/1000 秒) */
		public static int AMEFTO_ONECHARGETIME_PLAYER = 300;
		/** 評価マスの項目の有効 (Draw_coatEva の順) */
		public static int[] ch_ceva = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 };
		/** フォーメーションタイプ (バランス, 攻撃的, 守備的) ごとのラインの押し上げ */
		public static int[] FORMATION_TYPE_RATE = new int[] { 0, 150, -150 };
		/** 守備のときラインを下げる量 */
		public static int FORMATION_RATE_DEFFECNE = 150;

		public const int HALF_W = Camera.COAT_W / 2;
		public const int HALF_H = Camera.COAT_H / 2;
		/** ゴールの幅の半分と高さ (TPlayer.GOAL_W, GOAL_H) */
		public const int GOAL_HALF_W = 40;
		public const int GOAL_H = 24;

		public Player[] players_ = new Player[11];
		/** パスを受ける選手 */
		public Vector players_receive_ = new Vector();
		/** 最後に蹴った選手の番号 */
		public int lastKickeer_;
		public int amefto_pz;
		public int amefto_oneChargeTime = AMEFTO_ONECHARGETIME_PLAYER;
		/** 陣形の範囲 {中心 x, 中心 z, 幅, 奥行} */
		public float[] fPos_ = new float[4];
		/** [0] 攻めるゴール, [1] 守るゴール */
		public Vector3D[] amefto_goalPos_ = new Vector3D[2];
		/** 陣地 */
		public int team_id_;

		/** 評価マス [行 (z)][列 (x)], 0-100 */
		public int[][] coatEva_new_offence;
		public int[][] coatEva_new_deffence;
		public int[][] coatEva_new_offence_passer;
		public int[][] coatEva_passer2;
		public int[][] coatEva_freeRun2;
		public int[][] coatEva_defence;
		public int[][] coatEva_looseBall;
		public int[][] coatEva_passer;
		public int[][] coatEva_freeRun;

		/** +1: +z に攻める */
		private int dir_;
		/** GameManager のチーム番号 (0 ユーザー) */
		private int teamIndex_;
		private bool userTeam_;
		private int formationType_;
		private int frame_;
		private AppData apdat_;
		private UserData udat_;
		private static Vector3D tmp_ = new Vector3D();
		private static int[] camera_pos_shadow = new int[2];
		private static int[] tmpAddress_ = new int[2];

		/**
		 * The eleven of team index teamIndex (gm_.teamId_) on side side: the user's lineup
		 * (memberPDataist_ slot k = formation slot k) or, for a computer team, the stand-in players
		 * 0-10 / 11-21 given the team's strengths.
		 */
		public Team(int side, int teamIndex, bool userTeam)
		{
			apdat_ = AppData.GetInstance();
			udat_ = UserData.GetInstance();
			team_id_ = side;
			teamIndex_ = teamIndex;
			userTeam_ = userTeam;
			dir_ = side == 0 ? 1 : -1;
			amefto_goalPos_[0] = new Vector3D(0, 0, dir_ * HALF_H);
			amefto_goalPos_[1] = new Vector3D(0, 0, -dir_ * HALF_H);
			TeamData tData = apdat_.tData_[udat_.gm_.teamId_[teamIndex]];
			int[][] fm = apdat_.formationData_[userTeam ? udat_.selectFormationId_ : tData.formation_].formation_;
			formationType_ = userTeam ? udat_.selectFormationType_ : tData.formationType_;
			amefto_pz = AMEFTO_PZ[0];
			for (int i = 0; i < players_.Length; i++)
			{
				Player p = new Player(1);
				PlayerData pd;
				if (userTeam)
				{
					pd = (PlayerData)udat_.memberPDataist_.ElementAt(i);
					p.bodyImg_ = udat_.selectUniform_;
				}
				else
				{
					pd = apdat_.pData_[teamIndex * players_.Length + i];
					for (int k = 0; k < pd.paramPhysical_.Length; k++)
					{
						pd.paramPhysical_[k] = AppData.Clamp(tData.warP_paramPhysical_[k] + GameUtil.Random(101) - 50, 0, PlayerData.PARAM_MAX);
					}
					pd.faceImg_ = tData.memberFaceId_[i];
					pd.name_ = tData.memberName_[i];
					// GK, then FW for columns 0-2, MF 3-5, DF 6-8.
					pd.role_ = i == 0 ? 0 : 3 - fm[i][1] / 3;
					p.bodyImg_ = tData.bodyImg_;
				}
				p.udat_ = udat_;
				p.pData_id_ = pd.id_;
				pd.SetGameData(p);
				p.p_id_ = i;
				p.team_id_ = side;
				p.tData_id_ = tData.id_;
				p.formation_[0] = fm[i][0];
				p.formation_[1] = fm[i][1];
				p.physical_hp_ = PlayerData.GetPhysicalHpMax(p);
				players_[i] = p;
			}
			Init_coatEva();
		}

		public void Init_coatEva()
		{
			int[] size = new int[] { Map.MAPCHIP_COAT_HNUM, Map.MAPCHIP_COAT_WNUM };
			coatEva_new_offence = JTool.MakeArray<int[][]>(size);
			coatEva_new_deffence = JTool.MakeArray<int[][]>(size);
			coatEva_new_offence_passer = JTool.MakeArray<int[][]>(size);
			coatEva_passer2 = JTool.MakeArray<int[][]>(size);
			coatEva_freeRun2 = JTool.MakeArray<int[][]>(size);
			coatEva_defence = JTool.MakeArray<int[][]>(size);
			coatEva_looseBall = JTool.MakeArray<int[][]>(size);
			coatEva_passer = JTool.MakeArray<int[][]>(size);
			coatEva_freeRun = JTool.MakeArray<int[][]>(size);
		}

		/**
		 * Rates every pitch chip for this team: how far forward (new_offence), how near its own goal
		 * (new_deffence), how near the ball (looseBall), how far from the nearest opponent
		 * (freeRun), how near the pass length of the tactic from the ball (passer), and their mixes.
		 */
		public void Update_coatEva()
		{
			Ball ball = udat_.ball_;
			Vector3D from = ball.owner_ != null ? ball.owner_.pos_ : ball.pos_;
			// The tactic's pass length counts in full far from the goal, less near it.
			float pref = 220 + amefto_pz / 3f * Dist(from.x_, from.z_, amefto_goalPos_[0]) / 1000;
			for (int r = 0; r < coatEva_freeRun.Length; r++)
			{
				float z = -HALF_H + (r * 2 + 1) * HALF_H / (float)coatEva_freeRun.Length;
				for (int c = 0; c < coatEva_freeRun[r].Length; c++)
				{
					float x = -HALF_W + (c * 2 + 1) * HALF_W / (float)coatEva_freeRun[r].Length;
					float opp = Pressure(x, z);
					SetEva(coatEva_new_offence, 0, r, c, GameUtil.RateConvert(z * dir_, -HALF_H, HALF_H, 0, 100, true));
					SetEva(coatEva_new_deffence, 1, r, c, GameUtil.RateConvert(Dist(x, z, amefto_goalPos_[1]), 0, 1200, 100, 0, true));
					SetEva(coatEva_looseBall, 6, r, c, GameUtil.RateConvert(Dist(x, z, ball.pos_), 0, 600, 100, 0, true));
					SetEva(coatEva_freeRun, 8, r, c, GameUtil.RateConvert(opp, 0, 200, 0, 100, true));
					SetEva(coatEva_passer, 7, r, c, GameUtil.RateConvert(Math.Abs(Dist(x, z, from) - pref), 0, 500, 100, 0, true));
					SetEva(coatEva_defence, 5, r, c, (coatEva_new_deffence[r][c] + coatEva_looseBall[r][c]) / 2);
					SetEva(coatEva_freeRun2, 4, r, c, (coatEva_freeRun[r][c] + coatEva_new_offence[r][c]) / 2);
					SetEva(coatEva_passer2, 3, r, c, (coatEva_passer[r][c] + coatEva_freeRun2[r][c]) / 2);
					SetEva(coatEva_new_offence_passer, 2, r, c, (coatEva_passer2[r][c] + coatEva_new_offence[r][c]) / 2);
				}
			}
		}

		private static void SetEva(int[][] grid, int kind, int r, int c, float value)
		{
			grid[r][c] = ch_ceva[kind] == 1 ? (int)value : 0;
		}

		public static float Dist(float x, float z, Vector3D b)
		{
			return (float)JMath.Sqrt((x - b.x_) * (x - b.x_) + (z - b.z_) * (z - b.z_));
		}

		public static float Dist(Vector3D a, Vector3D b)
		{
			return Dist(a.x_, a.z_, b);
		}

		/** The player with the ball, when this team has it. */
		public Player GetPasser()
		{
			Player owner = udat_.ball_.owner_;
			if (owner != null && owner.team_id_ == team_id_)
			{
				return owner;
			}
			return null;
		}

		/** A parameter (PlayerData.PARAM_NAME order) as it counts in play: half the player's, half
		 *  the team's strength (gm_.team_potential_), and a third more under the special move. */
		public int Eff(Player p, int param)
		{
			int v = (apdat_.pData_[p.pData_id_].paramPhysical_[param] + udat_.gm_.team_potential_[teamIndex_]) / 2;
			return BitUtil.Check(p.flag_, Player.FLAG_AURA) ? v * 4 / 3 : v;
		}

		/** Counts a user player's action for the after-match scores and charges his special move. */
		public void AddActScore(Player p, int score)
		{
			if (userTeam_)
			{
				PlayerData pd = apdat_.pData_[p.pData_id_];
				pd.actscoreSum_ += score;
				pd.AddAuraPoint(score * 500, true);
			}
		}

		//***********************************************************************
		// 更新
		//***********************************************************************
		public void Update()
		{
			frame_++;
			GameManager gm = udat_.gm_;
			Ball ball = udat_.ball_;
			bool have = GetPasser() != null;
			SetFPos(ball, have);
			if (frame_ % 8 == team_id_ * 4)
			{
				Update_coatEva();
			}
			// The field player nearest a ball the team does not hold goes for it.
			int chaser = -1;
			float best = float.MaxValue;
			for (int i = 1; i < players_.Length && !have; i++)
			{
				if (Dist(players_[i].pos_, ball.pos_) < best)
				{
					best = Dist(players_[i].pos_, ball.pos_);
					chaser = i;
				}
			}
			for (int i = 0; i < players_.Length; i++)
			{
				Player p = players_[i];
				p.Update();
				if (gm.state_ == GameManager.STATE_PLAY)
				{
					SetHome(p, i, ball);
				}
				if (p.script_.Size() > 0)
				{
					continue;
				}
				if (gm.state_ != GameManager.STATE_PLAY)
				{
					p.actId_ = 0;
					RunTo(p, p.formationGo_, 40, false);
				}
				else if (ball.owner_ == p)
				{
					Think_holder(p, i, ball);
				}
				else if (i == 0)
				{
					Think_keeper(p, ball);
				}
				else if (players_receive_.IndexOf(p) >= 0)
				{
					// To where the pass was aimed, then at the ball once it is near.
					p.actId_ = 4;
					RunTo(p, Dist(p.pos_, ball.pos_) < 60 ? ball.pos_ : p.goalPos_, Speed(p), true);
				}
				else if (i == chaser)
				{
					p.actId_ = 2;
					tmp_.Set(ball.pos_.x_ + ball.v_.x_ * 4, 0, ball.pos_.z_ + ball.v_.z_ * 4);
					RunTo(p, tmp_, Speed(p), true);
				}
				else
				{
					// Off the ball: to the best chip of the own area, for space in attack and for
					// cover in defence.
					p.actId_ = have ? 1 : 0;
					BestCell(p, have ? coatEva_freeRun2 : coatEva_defence);
					bool far = Dist(p.pos_, tmp_) > 60;
					RunTo(p, tmp_, far ? Speed(p) : 40, far);
				}
			}
		}

		/** The block the team keeps: it follows the ball, pushed up in attack and by the formation
		 *  type, dropped back in defence. */
		private void SetFPos(Ball ball, bool have)
		{
			fPos_[2] = 720;
			fPos_[3] = have ? 1000 : 700;
			float cz = ball.pos_.z_ * 0.6f * dir_ + (FORMATION_TYPE_RATE[formationType_] + (have ? 200 : -FORMATION_RATE_DEFFECNE)) / 2f;
			cz = Math.Max(-HALF_H + fPos_[3] / 2 - 80, Math.Min(HALF_H - fPos_[3] / 2 + 80, cz));
			fPos_[0] = ball.pos_.x_ * 0.3f;
			fPos_[1] = cz * dir_;
		}

		/** The player's place in the block (formationGo_) and the chips around it. */
		private void SetHome(Player p, int i, Ball ball)
		{
			if (i == 0)
			{
				p.formationGo_.Set(Math.Max(-GOAL_HALF_W, Math.Min(GOAL_HALF_W, ball.pos_.x_ * 0.2f)), 0, -dir_ * (HALF_H - 20));
			}
			else
			{
				float rx = GameUtil.RateConvert((float)p.formation_[0], 0, 8, -0.5f, 0.5f, true) * dir_;
				float rz = GameUtil.RateConvert((float)p.formation_[1], 0, 8, 0.5f, -0.5f, true) * dir_;
				p.formationGo_.Set(fPos_[0] + rx * fPos_[2], 0, fPos_[1] + rz * fPos_[3]);
			}
			float w = fPos_[2] / 8, h = fPos_[3] / 8;
			for (int k = 0; k < 5; k++)
			{
				tmp_.Set(p.formationGo_.x_ + (k == 4 ? 0 : (k == 0 || k == 3) ? -w : w), 0, p.formationGo_.z_ + (k == 4 ? 0 : k < 2 ? h : -h));
				Camera.ConvertGlobalToAddress(tmp_, p.formation_address_[k]);
			}
		}

		/** Into tmp_: the centre of the best chip of grid inside the player's area. */
		private void BestCell(Player p, int[][] grid)
		{
			int best = -1;
			for (int r = p.formation_address_[3][1]; r <= p.formation_address_[0][1]; r++)
			{
				for (int c = p.formation_address_[0][0]; c <= p.formation_address_[1][0]; c++)
				{
					if (grid[r][c] > best)
					{
						best = grid[r][c];
						p.mostEvaAddres_[0] = c;
						p.mostEvaAddres_[1] = r;
					}
				}
			}
			tmp_.Set(-HALF_W + (p.mostEvaAddres_[0] * 2 + 1) * HALF_W / (float)grid[0].Length, 0, -HALF_H + (p.mostEvaAddres_[1] * 2 + 1) * HALF_H / (float)grid.Length);
		}

		/** Run (speed from the speed parameter, tiring with stamina) or walk toward target. */
		private void RunTo(Player p, Vector3D target, int speed, bool run)
		{
			if (Dist(p.pos_, target) < 4)
			{
				p.v_.Set(0, 0, 0);
				return;
			}
			if (run)
			{
				p.physical_hp_ = Math.Max(0, p.physical_hp_ - 1);
			}
			p.Move(target, -1, speed * (700 + 300 * p.physical_hp_ / PlayerData.GetPhysicalHpMax(p)) / 1000, run);
		}

		private int Speed(Player p)
		{
			return 70 + Eff(p, 1) * 40 / PlayerData.PARAM_MAX;
		}

		//***********************************************************************
		// ボールを持つ選手, キーパー
		//***********************************************************************
		private void Think_holder(Player p, int i, Ball ball)
		{
			p.actId_ = 3;
			p.ballHaveTime_++;
			bool restart = BitUtil.Check(p.flag_, Player.FLAG_FREEKICK_READY);
			int charge = restart || i == 0 ? 20 : amefto_oneChargeTime * 30 / 1000;
			if (p.ballHaveTime_ < charge)
			{
				if (!restart && i != 0)
				{
					Dribble(p);
				}
				return;
			}
			if (!restart && i != 0)
			{
				float dGoal = Dist(p.pos_, amefto_goalPos_[0]);
				if (dGoal < 300 + Eff(p, 0) / 4 && (dGoal < 220 || GameUtil.Random(100) < 20))
				{
					Shoot(p, i, ball);
					return;
				}
			}
			// A pass goes to the teammate whose chip rates best, less for each opponent near its
			// line; it has to beat the holder's own chip, which the dribble tactic raises.
			Player target = null;
			float best = -10000;
			Team op = udat_.teams_[1 - team_id_];
			for (int j = 1; j < players_.Length; j++)
			{
				Player q = players_[j];
				float d = Dist(q.pos_, p.pos_);
				if (j == i || d < 40)
				{
					continue;
				}
				float score = coatEva_passer2[q.address_[1]][q.address_[0]] + (q.pos_.z_ - p.pos_.z_) * dir_ / 10;
				for (int k = 0; k < op.players_.Length; k++)
				{
					if (DistToLine(op.players_[k].pos_, p.pos_, q.pos_) < 24)
					{
						score -= 35;
					}
				}
				if (score > best)
				{
					best = score;
					target = q;
				}
			}
			float own = coatEva_new_offence_passer[p.address_[1]][p.address_[0]] + Math.Max(0, -amefto_pz) / 20 + 10;
			if (Pressure(p.pos_.x_, p.pos_.z_) < 30)
			{
				own -= 25;
			}
			if (target != null && (restart || i == 0 || best > own))
			{
				Pass(p, i, target, ball);
			}
			else if (!restart && i != 0)
			{
				Dribble(p);
			}
		}

		/** How far the nearest opponent is from x, z. */
		private float Pressure(float x, float z)
		{
			Team op = udat_.teams_[1 - team_id_];
			float d = float.MaxValue;
			for (int k = 0; k < op.players_.Length; k++)
			{
				d = Math.Min(d, Dist(x, z, op.players_[k].pos_));
			}
			return d;
		}

		private static float DistToLine(Vector3D o, Vector3D a, Vector3D b)
		{
			float dx = b.x_ - a.x_, dz = b.z_ - a.z_;
			float t = Math.Max(0, Math.Min(1, ((o.x_ - a.x_) * dx + (o.z_ - a.z_) * dz) / (dx * dx + dz * dz)));
			return Dist(a.x_ + dx * t, a.z_ + dz * t, o);
		}

		/** Carries the ball toward the goal, straight or 35 degrees aside, where the chips ahead
		 *  rate best. */
		private void Dribble(Player p)
		{
			float gx = amefto_goalPos_[0].x_ - p.pos_.x_, gz = amefto_goalPos_[0].z_ - p.pos_.z_;
			int baseDeg = (int)(System.Math.Atan2(gz, gx) * 180 / System.Math.PI);
			int bestDeg = baseDeg;
			int best = -1;
			for (int k = -1; k <= 1; k++)
			{
				int deg = baseDeg + k * 35;
				tmp_.Set(p.pos_.x_ + 60 * GameUtil.Cos(deg), 0, p.pos_.z_ + 60 * GameUtil.Sin(deg));
				Camera.ConvertGlobalToAddress(tmp_, tmpAddress_);
				int v = coatEva_freeRun2[tmpAddress_[1]][tmpAddress_[0]] + GameUtil.Random(10) - (Math.Abs(tmp_.x_) > HALF_W - 20 ? 100 : 0);
				if (v > best)
				{
					best = v;
					bestDeg = deg;
				}
			}
			tmp_.Set(p.pos_.x_ + 40 * GameUtil.Cos(bestDeg), 0, p.pos_.z_ + 40 * GameUtil.Sin(bestDeg));
			RunTo(p, tmp_, 50 + Eff(p, 2) * 35 / PlayerData.PARAM_MAX, true);
		}

		/** Kicks toward where the receiver will be, off line by up to 13 degrees for a poor
		 *  technique; a long one is lofted. */
		private void Pass(Player p, int i, Player q, Ball ball)
		{
			tmp_.Set(q.pos_.x_ + q.v_.x_ * 10, 0, q.pos_.z_ + q.v_.z_ * 10);
			float d = Dist(tmp_, ball.pos_);
			bool longPass = d > 250 || (amefto_pz > 200 && d > 200);
			bool throwIn = BitUtil.Check(p.flag_, Player.FLAG_FREEKICK_READY) && Math.Abs(ball.pos_.x_) >= HALF_W;
			int err = Math.Max(0, (1100 - Eff(p, 2)) / 80);
			int deg = (int)(System.Math.Atan2(tmp_.z_ - ball.pos_.z_, tmp_.x_ - ball.pos_.x_) * 180 / System.Math.PI) + GameUtil.Random(err * 2 + 1) - err;
			float speed = Math.Max(PlayerData.GetPassSpeed(p), d / (longPass ? 22 : 15));
			float vy = longPass ? -Ball.PASS_GRAVITY_LONG * (d / speed + 1) / 2 : 0;
			ball.Kick(p, speed * GameUtil.Cos(deg), vy, speed * GameUtil.Sin(deg), longPass ? Ball.PASS_GRAVITY_LONG : 0);
			Kicked(p, i);
			players_receive_.AddElement(q);
			q.goalPos_.Set(tmp_);
			apdat_.PlaySe(throwIn ? Ball.SOUND_PASS[5] : Ball.SOUND_PASS[longPass ? 3 : 0]);
			AddActScore(p, 1);
		}

		/** Shoots at the goal: a poor shooter can miss it by up to 44 beside the aim. */
		private void Shoot(Player p, int i, Ball ball)
		{
			int skill = (PlayerData.GetPlayerBodyPoseEva(p, TrainingInfoForm.EVA_INDEX_SHOOT) + udat_.gm_.team_potential_[teamIndex_]) / 2;
			int err = Math.Max(0, (1100 - skill) / 25);
			tmp_.Set(amefto_goalPos_[0].x_ + GameUtil.Random(61) - 30 + GameUtil.Random(err * 2 + 1) - err, 0, amefto_goalPos_[0].z_);
			float d = Dist(tmp_, ball.pos_);
			float speed = PlayerData.GetShootSpeed(p, skill) * 1.5f;
			ball.Kick(p, speed * (tmp_.x_ - ball.pos_.x_) / d, PlayerData.GetShootV0y(p, skill), speed * (tmp_.z_ - ball.pos_.z_) / d, Ball.SHOOT_GRAVITY);
			ball.flag_ = BitUtil.On(ball.flag_, Ball.FLAG_SHOOTED);
			Kicked(p, i);
			apdat_.PlaySe(Ball.SOUND_SHOOT_KICK);
			AddActScore(p, 2);
		}

		private void Kicked(Player p, int i)
		{
			lastKickeer_ = i;
			players_receive_.RemoveAllElements();
			p.AddCommandChangeSeb(Player.SEB_H_KICK);
			p.AddCommandWait(Player.SEB_H_KICK_ANIME[Player.SEB_H_KICK_ANIME.Length - 1]);
			p.AddCommandChangeSeb(Player.SEB_H_STND);
		}

		/** Keeps goal between the ball and the goal centre, comes out for a loose ball near it and
		 *  dives, as TPlayer's keeper, for a shot about to cross the line. */
		private void Think_keeper(Player p, Ball ball)
		{
			p.actId_ = 0;
			if (BitUtil.Check(ball.flag_, Ball.FLAG_SHOOTED) && ball.targetPId != team_id_ * 100)
			{
				int t = ball.GetToGoalLineTime(p);
				int half = Player.SEB_H_SAVING_ANIME[0] / 2;
				if (t > 0 && t < half)
				{
					p.flag_ = BitUtil.On(p.flag_, Player.FLAG_SAVING);
					p.seb_startPos.Set(p.pos_);
					p.seb_v.Set((ball.pos_.x_ + ball.v_.x_ * t - p.pos_.x_) / half, GameUtil.SetVStop(10f, half), 0);
					p.seb_ay = GameUtil.SetAStop(10f, half);
					float max = PlayerData.GetKeeperJampMax(p) / 2f;
					if (Math.Abs(p.seb_v.x_) > max)
					{
						p.seb_v.x_ = p.seb_v.x_ > 0 ? max : -max;
					}
					p.direct_ = p.seb_v.x_ < 0 ? 3 : 1;
					p.AddCommandChangeSeb(Player.SEB_SAVING);
					p.AddCommand(new int[] { TPlayer.SCR_SAVING });
					p.AddCommandChangeSeb(Player.SEB_H_STND);
					return;
				}
			}
			if (ball.owner_ == null && !BitUtil.Check(ball.flag_, Ball.FLAG_SHOOTED) && Dist(ball.pos_, amefto_goalPos_[1]) < 150)
			{
				p.actId_ = 2;
				RunTo(p, ball.pos_, Speed(p), true);
				return;
			}
			RunTo(p, p.formationGo_, Speed(p), true);
		}

		//***********************************************************************
		// キックオフ
		//***********************************************************************
		/**
		 * Places the team in its own half for a kick-off (formationGo_); teleport puts them there
		 * at once. Returns the player nearest the centre spot, who kicks off.
		 */
		public int PlaceKickOff(bool teleport)
		{
			fPos_[0] = 0;
			fPos_[1] = -dir_ * 300;
			fPos_[2] = 720;
			fPos_[3] = 560;
			int kicker = 1;
			for (int i = 0; i < players_.Length; i++)
			{
				Player p = players_[i];
				SetHome(p, i, udat_.ball_);
				p.formationGo_.z_ = Math.Min(p.formationGo_.z_ * dir_, -20) * dir_;
				if (i > 0 && Dist(0, 0, p.formationGo_) < Dist(0, 0, players_[kicker].formationGo_))
				{
					kicker = i;
				}
				if (teleport)
				{
					p.ClearScript();
					p.pos_.Set(p.formationGo_);
					p.seb_ = Player.SEB_H_STND;
					p.flag_ = Player.FLAG_ANIME | (p.flag_ & Player.FLAG_AURA);
				}
			}
			players_receive_.RemoveAllElements();
			return kicker;
		}

		//***********************************************************************
		// 描画
		//***********************************************************************
		public void Draw(Graphics g, bool offscreen)
		{
			for (int i = 0; i < players_.Length; i++)
			{
				Player p = players_[i];
				Camera.ConvertGlobalToCamera(p.pos_, Player.camera_pos);
				p.shadowPos_.Set(p.pos_.x_, 0, p.pos_.z_);
				Camera.ConvertGlobalToCamera(p.shadowPos_, camera_pos_shadow);
				if (!Camera.IsInView(Player.camera_pos[0] - 7, Player.camera_pos[1] - 20, 14, 20))
				{
					continue;
				}
				int depth = camera_pos_shadow[1] + 1;
				apdat_.InsertGameObject(BackgroundObj.GMK, 0, depth, 2, 0, 4, camera_pos_shadow[0], camera_pos_shadow[1] + 1, false, 0);
				int imgPos = p.SetDrawParam(p.seb_, -1);
				apdat_.InsertGameObject(1, team_id_ * 100 + i, depth, 0, 0, 0, Player.camera_pos[0], Player.camera_pos[1], false, imgPos);
			}
		}
	}
}
