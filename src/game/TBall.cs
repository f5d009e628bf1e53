/*
 * Training-mode ball: Update_training advances it one frame (following its owner, or damping,
 * gravity and bouncing when loose, plus a goal-post clamp in pass training), Draw_training queues
 * its sprite and shadow with dribble sway, and ReceiveBall, ReleaseBall, SetPassDataTraining and
 * SetShoot change who holds it and how it moves. Ownership is kept in t_owner_ together with
 * FLAG_OWNER_HAVE, which ReceiveBall and ReleaseBall set and clear as a pair. Serialize writes
 * owners as trainingId_[0] or -1; Deserialize drops the owner references, and Deserialize2 must
 * run afterwards, once UserData's tPlayers_ is filled, to resolve them. Init_training must precede
 * Update_training, which dereferences tGroupArea_ whenever the ball is loose.
 */
using System;
using kairo.unity.ui;
using java.lang;
using kairo.unity.m3d4.util3d;
using kairo.unity.util;
using java.io;
using form;
using data;
using kairo.unity.io;
using java.util;

namespace game
{
	public class TBall : Ball
	{
		public TBall (int tId)
		{
			tId_ = tId;
		}

		//바비안트그룹
		public int tId_;
		/// <summary>
		/// Set by Init_training; Update_training reads its area mode and goal positions while the
		/// ball is loose.
		/// </summary>
		public TGroupArea tGroupArea_;
		//역직렬화에만 쓰인다.
		private int ownerId_;
		/// <summary>
		/// Like ownerId_, holds a raw id between Deserialize and Deserialize2; -1 means none.
		/// </summary>
		private int lastOwnerId_;
		/// <summary>
		/// Non-null only while FLAG_OWNER_HAVE is on; ReleaseBall moves it into t_lastOwner_.
		/// </summary>
		public TPlayer t_owner_;
		public TPlayer t_lastOwner_;

		/// <summary>GetBall hands out only balls without this bit: a ball somebody holds.</summary>
		public const int FLAG_NOT_OWNER = FLAG_OWNER_HAVE;

		/// <summary>
		/// Static scratch buffers, so every TBall instance shares them; camera_pos_dribble also
		/// carries the previous dribble offset from one draw to the next.
		/// </summary>
		private static int[] camera_pos_shadow = new int[2];
		private static int[] camera_pos_dribble = new int[2];

		public void Init_training (TGroupArea tGroupArea)
		{
			tGroupArea_ = tGroupArea;
		}

		public void Serialize (OutputStream os)
		{
			// The field order here must match Deserialize exactly, and ids are narrowed to short
			// on both sides.
			StreamUtil.WriteShort (os, (short)tId_);
			StreamUtil.WriteInt (os, frame_);
			StreamUtil.WriteShort (os, (short)direct_);
			StreamUtil.WriteVector3D (os, pos_);
			StreamUtil.WriteVector3D (os, shadowPos_);
			StreamUtil.WriteVector3D (os, v_);
			StreamUtil.WriteVector3D (os, a_);
			StreamUtil.WriteInt (os, screen_pos_ [0]);
			StreamUtil.WriteInt (os, screen_pos_ [1]);
			StreamUtil.WriteInt (os, screen_shadowPos_ [0]);
			StreamUtil.WriteInt (os, screen_shadowPos_ [1]);
			StreamUtil.WriteInt (os, camera_pos_ [0]);
			StreamUtil.WriteInt (os, camera_pos_ [1]);
			StreamUtil.WriteFloat (os, v_len_);
			StreamUtil.WriteInt (os, flag_);
			StreamUtil.WriteShort (os, (short)state_);
			StreamUtil.WriteInt (os, stateCnt_);
			// An owner is stored by trainingId_[0], the same index Deserialize2 uses into
			// UserData's tPlayers_.
			if (t_owner_ == null) {
				StreamUtil.WriteShort (os, -1);
			} else {
				StreamUtil.WriteShort (os, (short)t_owner_.trainingId_ [0]);
			}
			if (t_lastOwner_ == null) {
				StreamUtil.WriteShort (os, -1);
			} else {
				StreamUtil.WriteShort (os, (short)t_lastOwner_.trainingId_ [0]);
			}
		}
		public void Deserialize (InputStream stream)
		{
			tId_ = StreamUtil.ReadShort (stream);
			frame_ = StreamUtil.ReadInt (stream);
			direct_ = StreamUtil.ReadShort (stream);
			pos_ = StreamUtil.ReadVector3D (stream);
			shadowPos_ = StreamUtil.ReadVector3D (stream);
			v_ = StreamUtil.ReadVector3D (stream);
			a_ = StreamUtil.ReadVector3D (stream);
			screen_pos_ [0] = StreamUtil.ReadInt (stream);
			screen_pos_ [1] = StreamUtil.ReadInt (stream);
			screen_shadowPos_ [0] = StreamUtil.ReadInt (stream);
			screen_shadowPos_ [1] = StreamUtil.ReadInt (stream);
			camera_pos_ [0] = StreamUtil.ReadInt (stream);
			camera_pos_ [1] = StreamUtil.ReadInt (stream);
			v_len_ = StreamUtil.ReadFloat (stream);
			flag_ = StreamUtil.ReadInt (stream);
			state_ = StreamUtil.ReadShort (stream);
			stateCnt_ = StreamUtil.ReadInt (stream);
			ownerId_ = StreamUtil.ReadShort (stream);
			lastOwnerId_ = StreamUtil.ReadShort (stream);
			// References are cleared because the players may not exist yet; Deserialize2 fills
			// them from ownerId_ and lastOwnerId_.
			t_owner_ = null;
			t_lastOwner_ = null;
		}
		public void Deserialize2 ()
		{
			if (ownerId_ != -1) {
				t_owner_ = (TPlayer)UserData.GetInstance ().tPlayers_ [ownerId_];
			}
			if (lastOwnerId_ != -1) {
				t_lastOwner_ = (TPlayer)UserData.GetInstance ().tPlayers_ [lastOwnerId_];
			}
		}
		public void Update_training ()
		{
			// The modulo wraps the counter to 0 when it would reach Int32.MaxValue, so it stays
			// non-negative.
			frame_ = (frame_ + 1) % System.Int32.MaxValue;
			savePosFrame_ = (savePosFrame_ + 1) % System.Int32.MaxValue;
			bool air = BitUtil.Check (flag_, 64);
			old_pos.Set (pos_);
			if (t_owner_ != null) {
				// During a free-kick setup the ball keeps integrating its own velocity instead of
				// snapping to the owner.
				if (BitUtil.Check (t_owner_.flag_, TPlayer.FLAG_FREEKICK_READY)) {
					v_.Add (a_);
					pos_.Add (v_);
				} else {
					pos_.Set (t_owner_.pos_);
				}
			} else {
				// With no vertical motion or on the ground, horizontal speed gets a
				// rolling-friction factor chosen between 0.99 and 0.93 by savePosFrame_ within
				// 0–60 frames.
				if (a_.y_ == 0 || v_.y_ == 0 || pos_.y_ <= 0) {
					float vxr = GameUtil.RateConvert (savePosFrame_, 0, 60, 0.99f, 0.93f, true);
					float vzr = GameUtil.RateConvert (savePosFrame_, 0, 60, 0.99f, 0.93f, true);
					v_.x_ = v_.x_ * vxr;
					v_.z_ = v_.z_ * vzr;
				} else {
					// In flight, unless the 64 bit is set, damping is graded over fallTime_
					// frames, ending at 0.96 for long-pass gravity and 0.97 otherwise; vertical
					// speed loses a flat 0.5% per frame.
					if (!air) {
						float vxr, vzr;
						if (a_.y_ == Ball.PASS_GRAVITY_LONG) {
							vxr = GameUtil.RateConvert (savePosFrame_, 0, fallTime_ * 100 / 100, 0.995f, 0.96f, true);
							vzr = GameUtil.RateConvert (savePosFrame_, 0, fallTime_ * 100 / 100, 0.995f, 0.96f, true);
						} else {
							vxr = GameUtil.RateConvert (savePosFrame_, 0, fallTime_ * 100 / 100, 0.995f, 0.97f, true);
							vzr = GameUtil.RateConvert (savePosFrame_, 0, fallTime_ * 100 / 100, 0.995f, 0.97f, true);
						}
						v_.x_ = v_.x_ * vxr;
						v_.y_ = v_.y_ * 0.995f;
						v_.z_ = v_.z_ * vzr;
					}
				}
				v_.Add (a_);
				pos_.Add (v_);
				// v_len_ is horizontal speed only; the vertical component is left out.
				v_len_ = (float)JMath.Sqrt (v_.x_ * v_.x_ + v_.z_ * v_.z_);
				if (tGroupArea_.tArea_.tMode_ == TArea.TMODE_TRAIN_PASS) {
					//골문 안쪽 통과시 골대 기둥을 통과하도록 하는 구현.
					//이동전 우측하단 좌표 pos_ + (ballBox.x,z);
					bool double_check = false;
					float ua;
					int[] ballBox = udat_.GetCollisionData (0, 1);//phys 666,64
					Vector3D[] gg = tGroupArea_.goal_gpos;
					// Area 2 tests the ball box against the pole rectangle at gg[3], other areas
					// against gg[0]; a hit only counts while the ball is below height 15.
					if (tGroupArea_.tArea_.pId_ == 2) {
						if (GameUtil.ChRectHitRect (old_pos.x_ + ballBox [0], old_pos.z_ + ballBox [1], ballBox [2], ballBox [3], gg [3].x_, gg [3].z_, 80, 24, true)) {//pole
							if (old_pos.y_ < 15) {//height
								double_check = true;
							}
						}
					} else {
						if (GameUtil.ChRectHitRect (old_pos.x_ + ballBox [0], old_pos.z_ + ballBox [1], ballBox [2], ballBox [3], gg [0].x_, gg [0].z_, 80, 24, true)) {//pole
							if (old_pos.y_ < 15) {//height
								double_check = true;
							}
						}
					}
					// If the ball started between the posts in x, its new x is clamped back to
					// them, e.g. posts at 100 and 200, old x 150, new x 210 gives 200.
					if (double_check && old_pos.x_ >= gg [0].x_ && old_pos.x_ <= gg [1].x_) {
						if (pos_.x_ < gg [0].x_ || pos_.x_ > gg [1].x_) {
							//light
							if (pos_.x_ < gg [0].x_) {
								pos_.x_ = gg [0].x_;
							}
							if (pos_.x_ > gg [1].x_) {
								pos_.x_ = gg [1].x_;
							}
						}
					}
					// After a pole contact the ball cannot cross the back of the goal, gg[3].z_:
					// moving toward +z in area 2, toward -z in the mirrored area.
					if (double_check && tGroupArea_.tArea_.pId_ == 2) {
						if (old_pos.z_ <= gg [3].z_ && pos_.z_ > gg [3].z_) {
							pos_.z_ = gg [3].z_;
						}
					} else if (double_check) {
						if (old_pos.z_ >= gg [3].z_ && pos_.z_ < gg [3].z_) {
							pos_.z_ = gg [3].z_;
						}
					}
					// After a pole contact the ball is also held at height 15 or lower.
					if (double_check && pos_.y_ > 15) {
						pos_.y_ = 15;
					}
				}
			}
			// Counts down a delay set by ReleaseBall or SetPassDataTraining; when it reaches zero
			// the ball may be received again, and at -1 the countdown stops.
			if (receive_wait >= 0) {
				receive_wait--;
				if (receive_wait <= 0) {
					flag_ = BitUtil.On (flag_, Ball.FLAG_RECEIVE_READY);
				}
			}
			// Bounce: the dip below ground is mirrored, vertical speed flips and halves and
			// horizontal speed loses 10%, e.g. v_.y_ -2 becomes 1; from -0.5 the result 0.25 is
			// under 0.3, so the ball stops.
			if (pos_.y_ < 0) {
				boundNum_++;
				pos_.y_ *= -1.0f;
				v_.y_ = -v_.y_ / 2;
				v_.x_ = v_.x_ * 0.9f;
				v_.z_ = v_.z_ * 0.9f;
				if (v_.y_ < 0.3f) {
					SetStop ();
				} else {
					SetSavePos (pos_, v_, a_);
				}
				targetPId = -1;
			}

			//update
			Camera.ConvertGlobalToAddress (pos_, address_);
			Camera.ConvertGlobalToScreen (pos_, screen_pos_);
			// The shadow shares the ball's x and z but keeps its own y, so it stays on the ground.
			shadowPos_.x_ = pos_.x_;
			shadowPos_.z_ = pos_.z_;
			Camera.ConvertGlobalToScreen (shadowPos_, screen_shadowPos_);
		}
		public void Draw_training (kairo.unity.ui.Graphics g)
		{
			if (BitUtil.Check (flag_, FLAG_OBJECT_OFF)) {
				return;
			}
			Camera.ConvertGlobalToCamera (pos_, camera_pos_);
			Camera.ConvertGlobalToCamera (shadowPos_, camera_pos_shadow);
			// Culls the ball when the 11×11 box around its shadow's camera position falls outside
			// the game view.
			if (!GameUtil.ChRectHitRect (camera_pos_shadow [0] - 5, camera_pos_shadow [1] - 11, 11, 11, GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H, false)) {
				return;
			}

			int cpos_y = camera_pos_shadow [1];
			bool isDribble = false;
			// Alternates between sprite frames 0 and 1 every 6 frames, e.g. frame 7 gives 7 % 12 /
			// 6 = 1.
			int temp_frame = frame_ % 12 / 6;
			if (t_owner_ != null) {
				if (BitUtil.Check (t_owner_.flag_, TPlayer.FLAG_FREEKICK_READY)) {
					cpos_y += 3;
				} else {
					if (t_owner_.seb_ == Player.SEB_SAVING) {
						pos_.Set (t_owner_.pos_);
						direct_ = t_owner_.direct_;
						cpos_y += 3;
					} else {
						pos_.Set (t_owner_.pos_);
						direct_ = t_owner_.direct_;
						float rate = 50;
						float player_v = (float)JMath.Sqrt (t_owner_.v_.x_ * t_owner_.v_.x_ + t_owner_.v_.z_ * t_owner_.v_.z_);
						// Owner speed 0–10 becomes a 0–100 rate that picks dribble offsets between
						// DRIBBLE_DIRECT_DIS rows 0 and 1 for the start and rows 2 and 3 for the
						// end, per facing direction.
						rate = GameUtil.RateConvert (player_v, 0, 10, 0, 100, true);
						//DRIBBLE_DIRECT_DIS[direct_][?][0or1]
						int x1 = (int)GameUtil.RateConvert (rate, 0, 100, DRIBBLE_DIRECT_DIS [direct_] [0] [0], DRIBBLE_DIRECT_DIS [direct_] [1] [0], true);//start
						int x2 = (int)GameUtil.RateConvert (rate, 0, 100, DRIBBLE_DIRECT_DIS [direct_] [2] [0], DRIBBLE_DIRECT_DIS [direct_] [3] [0], true);//end
						int y1 = (int)GameUtil.RateConvert (rate, 0, 100, DRIBBLE_DIRECT_DIS [direct_] [0] [1], DRIBBLE_DIRECT_DIS [direct_] [1] [1], true);//start
						int y2 = (int)GameUtil.RateConvert (rate, 0, 100, DRIBBLE_DIRECT_DIS [direct_] [2] [1], DRIBBLE_DIRECT_DIS [direct_] [3] [1], true);//end
						int t_frame = frame_ % 16;
						// |t_frame - 8| runs 8 down to 0 and back over 16 frames, so the offset
						// swings from x1 at t_frame 0 to x2 at t_frame 8 and returns.
						int newx = GameUtil.RateConvert (JMath.Abs (t_frame - 8), 8, 0, x1, x2, true);
						int newy = GameUtil.RateConvert (JMath.Abs (t_frame - 8), 8, 0, y1, y2, true);
						float distance = (float)JMath.Sqrt ((camera_pos_dribble [0] - newx) * (camera_pos_dribble [0] - newx) + (camera_pos_dribble [1] - newy) * (camera_pos_dribble [1] - newy));
						// The swing is reduced to three quarters with integer division and added
						// to both ball and shadow positions.
						int x = newx * 3 / 4;
						int y = newy * 3 / 4;
						camera_pos_dribble [0] = x;
						camera_pos_dribble [1] = y;
						camera_pos_ [0] += x;
						camera_pos_ [1] += y;
						camera_pos_shadow [0] += x;
						camera_pos_shadow [1] += y;
						//rolling speed
						if (rotate_ == 0 || t_frame == 0) {
							rotate_ = (int)GameUtil.RateConvert (rate, 0, 100, 8, 2, true);
						}
						// Cycles sprite frames 0–3, advancing every rotate_ frames, e.g. rotate_ 2
						// and frame 5 give 5 % 8 / 2 = 2.
						temp_frame = frame_ % (rotate_ * 4) / rotate_;
						cpos_y = camera_pos_ [1];
					}
				}
			}
			int fieldId = BackgroundObj.FIELD;
			int door_off_x = 0;
			int door_off_y = 0;
			if (t_owner_ != null) {
				if (t_owner_.seb_ == Player.SEB_SAVING) {
					// cpos_y, passed as InsertGameObject's third argument, is nudged by ±1 by team
					// for a save and by facing direction otherwise.
					if (t_owner_.team_id_ == 0) {
						cpos_y += -1;
					} else {
						cpos_y += 1;
					}
					int direct = 0;
					// Maps the keeper's facing to a SAVING_OFF column, mirrored between teams;
					// other directions keep column 0.
					if (t_owner_.team_id_ == 0) {
						if (t_owner_.direct_ == 3) {
							direct = 0;
						} else if (t_owner_.direct_ == 0) {
							direct = 1;
						} else if (t_owner_.direct_ == 1) {
							direct = 2;
						}
					} else {
						if (t_owner_.direct_ == 3) {
							direct = 0;
						} else if (t_owner_.direct_ == 2) {
							direct = 1;
						} else if (t_owner_.direct_ == 1) {
							direct = 2;
						}
					}
					door_off_x = SAVING_OFF [t_owner_.team_id_] [direct] [0];
					door_off_y = SAVING_OFF [t_owner_.team_id_] [direct] [1];
				} else {
					if (t_owner_.direct_ == 0 || t_owner_.direct_ == 3) {
						cpos_y += -1;
					} else {
						cpos_y += 1;
					}
				}
			}

			// The separate shadow sprite is queued only while nobody holds the ball.
			if (t_owner_ == null) {
				apdat_.InsertGameObject (BackgroundObj.GMK, 0, cpos_y, 2, 0, 4, camera_pos_shadow [0], camera_pos_shadow [1] + 1, isDribble, 0);
			}
			//플레이어의 레이악아웃 순서에 따라 결정되도록 구현되어있음.
			apdat_.InsertGameObject (fieldId, 0, cpos_y, 2, 0, temp_frame, camera_pos_ [0] + door_off_x, camera_pos_ [1] + door_off_y, isDribble, 0);
		}

		public void ReceiveBall (TPlayer player)
		{
			// Only horizontal acceleration is cleared; a_.y_ is left as it was.
			a_.x_ = 0;
			a_.z_ = 0;
			player.flag_ = BitUtil.On (player.flag_, TPlayer.FLAG_BALL_HAVE);
			player.ballHaveTime_ = 0;
			player.ballDribbleTime_ = 0;
			flag_ = BitUtil.On (flag_, Ball.FLAG_OWNER_HAVE);
			t_owner_ = player;
			pos_.Set (t_owner_.pos_);
			// Zero here means the next Update_training ends the countdown at once.
			receive_wait = 0;
			flag_ = BitUtil.On (flag_, Ball.FLAG_RECEIVE_READY);
			boundNum_ = 0;
			// Receiving ends any shot, save or bounce state the ball was in.
			flag_ = BitUtil.Off (flag_, Ball.FLAG_BOUND_READY | Ball.FLAG_SHOOTED | Ball.FLAG_SAVE_ON);
			targetPId = -1;
		}

		public void ReleaseBall (TPlayer player)
		{
			// Does nothing if the ball is not held, so a second release is harmless.
			if (!BitUtil.Check (flag_, Ball.FLAG_OWNER_HAVE)) {
				return;
			}
			player.flag_ = BitUtil.Off (player.flag_, TPlayer.FLAG_BALL_HAVE);
			player.ballHaveTime_ = 0;
			flag_ = BitUtil.Off (flag_, Ball.FLAG_OWNER_HAVE);
			t_lastOwner_ = t_owner_;
			t_owner_ = null;
			// The ball cannot be received again until Update_training counts RECEIVE_WAIT_MIN
			// frames down.
			receive_wait = Ball.RECEIVE_WAIT_MIN;
			flag_ = BitUtil.Off (flag_, Ball.FLAG_RECEIVE_READY);
			boundNum_ = 0;
		}
		public void SetPassDataTraining (TPlayer player, int pass_mode, bool jamp)
		{
			v_.Set (0, 0, 0);
			a_.Set (0, 0, 0);
			// The target is element 1 - trainingId_[4] of the passer's area list; its x and z set
			// the direction.
			TPlayer tGoalKeeper = (TPlayer)player.tGroupArea_.tPlayerList_.ElementAt (1 - player.trainingId_ [4]);
			temp_pos.x_ = tGoalKeeper.pos_.x_;
			temp_pos.z_ = tGoalKeeper.pos_.z_;
			float sizeXZ = (float)JMath.Sqrt ((temp_pos.x_ - pos_.x_) * (temp_pos.x_ - pos_.x_) + (temp_pos.z_ - pos_.z_) * (temp_pos.z_ - pos_.z_));
			float pass_speed = PlayerData.GetPassSpeed (player);
			// A flat pass: the horizontal direction is normalized and scaled to pass_speed, with
			// zero vertical speed and acceleration.
			v_.x_ = pass_speed * (temp_pos.x_ - pos_.x_) / sizeXZ;
			v_.y_ = 0;
			v_.z_ = pass_speed * (temp_pos.z_ - pos_.z_) / sizeXZ;
			SetSavePos (pos_, v_, a_);//중요!!! 클라이언트에서 공의 이동경로를 결정할때 사용된다.
			receive_wait = Ball.RECEIVE_WAIT_MIN;
		}

		public void SetShoot (Player player, Vector3D goal_center)
		{
			v_.Set (0, 0, 0);
			a_.Set (0, 0, 0);
			
			// The roll 0–99 spreads the aim across ±40 of the goal centre in x, e.g. 0 gives
			// center - 40 and 99 gives center + 40; z is fixed at the goal line.
			int roll = GameUtil.Random (100);
			g1.x_ = GameUtil.RateConvert (roll, 0, 99, goal_center.x_ - 40, goal_center.x_ + 40, true);
			g1.z_ = goal_center.z_;

			int shoot_skill = PlayerData.GetPlayerBodyPoseEva (player, TrainingInfoForm.EVA_INDEX_SHOOT);
			float shoot_speed = PlayerData.GetShootSpeed (player, shoot_skill);
			
			float sizeXZ = (float)JMath.Sqrt ((g1.x_ - pos_.x_) * (g1.x_ - pos_.x_) + (g1.z_ - pos_.z_) * (g1.z_ - pos_.z_));
			v_.x_ = shoot_speed * (g1.x_ - pos_.x_) / sizeXZ;
			v_.z_ = shoot_speed * (g1.z_ - pos_.z_) / sizeXZ;
			int tb = shoot_skill;
			float y0 = PlayerData.GetShootV0y (player, tb);
			v_.y_ = y0;
			// A shot is the only launch here with vertical motion: it starts at GetShootV0y and is
			// pulled down 0.1 per frame.
			a_.y_ = -0.1f;
			shoot_goalPos.Set (g1);
			flag_ = BitUtil.On (flag_, FLAG_SAVE_ON | Ball.FLAG_SHOOTED);
			SetSavePos (pos_, v_, a_);
		}
		/// <summary>
		/// True only after a shot still travelling toward the player along z: toward +z in area 2,
		/// toward -z elsewhere.
		/// </summary>
		public bool ChBallDirectHere (TPlayer tPlayer)
		{
			if (BitUtil.Check (flag_, Ball.FLAG_SHOOTED)) {
				if (tPlayer.tGroupArea_.tArea_.pId_ == 2) {
					if (pos_.z_ < tPlayer.pos_.z_ && v_.z_ > 0) {
						return true;
					}
				} else if (pos_.z_ > tPlayer.pos_.z_ && v_.z_ < 0) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Frames until the ball reaches g1's z at its current z speed, ignoring acceleration, e.g.
		/// g1 z 300, ball z 100, v_.z_ 4 gives 50; -1 when not moving in z, and negative when
		/// moving away.
		/// </summary>
		public override int GetToGoalLineTime (Player player)
		{
			if (v_.z_ == 0) {
				return -1;
			}
			return (int)((g1.z_ - pos_.z_) / v_.z_);
		}

		/// <summary>
		/// The shot target chosen by SetShoot and read by GetToGoalLineTime; shoot_goalPos receives
		/// a copy of it.
		/// </summary>
		public Vector3D g1 = new Vector3D ();
		public Vector3D shoot_goalPos = new Vector3D ();
	}
}
