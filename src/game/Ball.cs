using System;
using java.lang;
using kairo.unity.ui;
using kairo.unity.m3d4.util3d;
using kairo.unity.util;

namespace game
{
	/** 試合のボール (TBall の基底) */
	public class Ball
	{
		/** フラグ 描画しない */
		public const int FLAG_OBJECT_OFF = 1;
		/** フラグ 持ち主がいる */
		public const int FLAG_OWNER_HAVE = 2;
		/** フラグ バウンド済み */
		public const int FLAG_BOUND_READY = 4;
		/** フラグ 受け取れる (TPlayer reads it as bit 8) */
		public const int FLAG_RECEIVE_READY = 8;
		/** フラグ シュート */
		public const int FLAG_SHOOTED = 16;
		/** フラグ キーパーがセーブできる */
		public const int FLAG_SAVE_ON = 32;

		/** ロングパスの重力 */
		public const float PASS_GRAVITY_LONG = -0.15f;
		/** シュートの重力 */
		public const float SHOOT_GRAVITY = -0.1f;
		/** 蹴った本人が受け取れるまでの時間 */
		public const int RECEIVE_WAIT_MIN = 8;

		/** 効果音 (id = 8 + SOUND_KICK の番号, シュートは 15 + SOUND_SHOOT の番号):
		 *  パス, パス, クリアー, センタリング, センタリング, スローイン */
		public static int[] SOUND_PASS = new int[] { 8, 8, 9, 10, 10, 11 };
		public static int SOUND_HEAD = 12;
		public static readonly int[] SOUND_KICK = new int[] { 8, 9, 10, 11, 12, 13, 14 };
		public static readonly int[] SOUND_SHOOT = new int[] { 15, 16 };
		public static int SOUND_SHOOT_KICK = 15;
		public static int SOUND_SHOOT_HEAD = 16;
		/** 1: キック音をランダムに選ぶ */
		public static int SOUND_RANDOM = 0;

		/** ドリブル中の足元からの表示位置 [向き][遅い始点, 速い始点, 遅い終点, 速い終点] {x, y} */
		public static readonly int[][][] DRIBBLE_DIRECT_DIS = new int[][][] {
			new int[][] { new int[] { 2, -1 }, new int[] { 4, -2 }, new int[] { 6, -3 }, new int[] { 12, -6 } },
			new int[][] { new int[] { 2, 1 }, new int[] { 4, 2 }, new int[] { 6, 3 }, new int[] { 12, 6 } },
			new int[][] { new int[] { -2, 1 }, new int[] { -4, 2 }, new int[] { -6, 3 }, new int[] { -12, 6 } },
			new int[][] { new int[] { -2, -1 }, new int[] { -4, -2 }, new int[] { -6, -3 }, new int[] { -12, -6 } }
		};
		/** セービング中のキーパーが持つボールの位置 [陣地][向き 0-2] {x, y} */
		public static readonly int[][][] SAVING_OFF = new int[][][] {
			new int[][] { new int[] { -6, -10 }, new int[] { 6, -8 }, new int[] { 6, -2 } },
			new int[][] { new int[] { 6, -10 }, new int[] { -6, -8 }, new int[] { -6, -2 } }
		};

		public main.AppData apdat_;
		public UserData udat_;
		public int frame_;
		public int direct_;
		public int state_;
		public int stateCnt_;
		public int flag_;
		public Vector3D pos_ = new Vector3D();
		public Vector3D old_pos = new Vector3D();
		public Vector3D shadowPos_ = new Vector3D();
		public Vector3D v_ = new Vector3D();
		public Vector3D a_ = new Vector3D();
		public Vector3D temp_pos = new Vector3D();
		public int[] screen_pos_ = new int[2];
		public int[] screen_shadowPos_ = new int[2];
		public int[] camera_pos_ = new int[2];
		public int[] address_ = new int[2];
		/** 水平の速さ */
		public float v_len_;
		/** SetSavePos からの時間 */
		public int savePosFrame_;
		/** SetSavePos の軌道が地面に戻るまでの時間 */
		public int fallTime_;
		public int receive_wait;
		public int boundNum_;
		/** セーブに失敗したキーパー (陣地 * 100 + 番号), -1 なし */
		public int targetPId = -1;
		public int rotate_;
		public Player owner_;
		public Player lastOwner_;

		private static int[] camera_pos_shadow = new int[2];

		public Ball()
		{
			apdat_ = main.AppData.GetInstance();
			udat_ = UserData.GetInstance();
		}

		/** Rolls the ball to a stop on the ground. */
		public void SetStop()
		{
			v_.Set(0, 0, 0);
			a_.Set(0, 0, 0);
			pos_.y_ = 0;
			v_len_ = 0;
			flag_ = BitUtil.Off(flag_, FLAG_SHOOTED);
			SetSavePos(pos_, v_, a_);
		}

		/**
		 * Starts a new path from pos with speed v and acceleration a: the path clock restarts and
		 * fallTime_ becomes the frames until the height pos.y + v.y*t + a.y*t(t+1)/2 is back to 0.
		 */
		public void SetSavePos(Vector3D pos, Vector3D v, Vector3D a)
		{
			savePosFrame_ = 0;
			fallTime_ = 0;
			if (a.y_ < 0)
			{
				float qa = a.y_ / 2, qb = v.y_ + a.y_ / 2;
				fallTime_ = (int)((-qb - JMath.Sqrt(qb * qb - 4 * qa * pos.y_)) / (2 * qa));
			}
		}

		/**
		 * Frames until the ball crosses the goal line that player defends, at its present speed
		 * along z; -1 when it is not moving toward that line.
		 */
		public virtual int GetToGoalLineTime(Player player)
		{
			float lineZ = player.team_id_ == 0 ? -Camera.COAT_H / 2 : Camera.COAT_H / 2;
			float t = (lineZ - pos_.z_) / v_.z_;
			if (v_.z_ == 0 || t < 0)
			{
				return -1;
			}
			return (int)t;
		}

		/** Gives the ball to player, who keeps it at his feet. */
		public void SetOwner(Player player)
		{
			if (owner_ != null)
			{
				owner_.flag_ = BitUtil.Off(owner_.flag_, Player.FLAG_BALL_HAVE | Player.FLAG_FREEKICK_READY);
			}
			v_.Set(0, 0, 0);
			a_.Set(0, 0, 0);
			pos_.Set(player.pos_);
			owner_ = player;
			player.flag_ = BitUtil.On(player.flag_, Player.FLAG_BALL_HAVE);
			player.ballHaveTime_ = 0;
			flag_ = BitUtil.On(flag_, FLAG_RECEIVE_READY);
			flag_ = BitUtil.Off(flag_, FLAG_SHOOTED);
			receive_wait = 0;
			targetPId = -1;
		}

		/** The owner kicks the ball away with speed v and vertical acceleration ay. */
		public void Kick(Player kicker, float vx, float vy, float vz, float ay)
		{
			kicker.flag_ = BitUtil.Off(kicker.flag_, Player.FLAG_BALL_HAVE | Player.FLAG_FREEKICK_READY);
			kicker.ballHaveTime_ = 0;
			lastOwner_ = kicker;
			owner_ = null;
			flag_ = BitUtil.Off(flag_, FLAG_RECEIVE_READY);
			receive_wait = RECEIVE_WAIT_MIN;
			v_.Set(vx, vy, vz);
			a_.Set(0, ay, 0);
			SetSavePos(pos_, v_, a_);
		}

		public void Update()
		{
			frame_ = (frame_ + 1) % int.MaxValue;
			savePosFrame_ = (savePosFrame_ + 1) % int.MaxValue;
			old_pos.Set(pos_);
			if (owner_ != null)
			{
				if (!BitUtil.Check(owner_.flag_, Player.FLAG_FREEKICK_READY))
				{
					// At the feet, a little ahead in the owner's facing.
					pos_.Set(owner_.pos_);
					pos_.y_ = 0;
					pos_.x_ += owner_.direct_ == 1 ? 6 : owner_.direct_ == 3 ? -6 : 0;
					pos_.z_ += owner_.direct_ == 0 ? 6 : owner_.direct_ == 2 ? -6 : 0;
				}
			}
			else
			{
				if (pos_.y_ <= 0 && a_.y_ == 0)
				{
					// Rolling: the drag grows from 1% to 7% a frame over the first 60 frames.
					float r = GameUtil.RateConvert(savePosFrame_, 0, 60, 0.99f, 0.93f, true);
					v_.x_ *= r;
					v_.z_ *= r;
				}
				else
				{
					v_.x_ *= 0.995f;
					v_.z_ *= 0.995f;
				}
				v_.Add(a_);
				pos_.Add(v_);
				v_len_ = (float)JMath.Sqrt(v_.x_ * v_.x_ + v_.z_ * v_.z_);
				// Bounce: 40% of the vertical speed back up, 40% off the horizontal; too small a
				// rebound leaves the ball rolling.
				if (pos_.y_ < 0)
				{
					pos_.y_ = -pos_.y_;
					v_.Set(v_.x_ * 0.6f, -v_.y_ * 0.4f, v_.z_ * 0.6f);
					if (v_.y_ < 0.3f)
					{
						pos_.y_ = 0;
						v_.y_ = 0;
						a_.y_ = 0;
					}
					SetSavePos(pos_, v_, a_);
					targetPId = -1;
				}
				if (v_len_ < 0.05f && pos_.y_ == 0)
				{
					SetStop();
				}
			}
			if (receive_wait >= 0)
			{
				receive_wait--;
				if (receive_wait <= 0)
				{
					flag_ = BitUtil.On(flag_, FLAG_RECEIVE_READY);
				}
			}
			shadowPos_.Set(pos_.x_, 0, pos_.z_);
		}

		public void Draw(Graphics g)
		{
			if (BitUtil.Check(flag_, FLAG_OBJECT_OFF))
			{
				return;
			}
			Camera.ConvertGlobalToCamera(pos_, camera_pos_);
			Camera.ConvertGlobalToCamera(shadowPos_, camera_pos_shadow);
			int cpos_y = camera_pos_shadow[1] + (owner_ != null && (owner_.direct_ == 1 || owner_.direct_ == 2) ? 1 : -1);
			// Rolls faster the faster it goes: 4 frames every 8 ticks at rest, every 2 at speed 10.
			rotate_ = (int)GameUtil.RateConvert(owner_ != null ? (float)JMath.Sqrt(owner_.v_.x_ * owner_.v_.x_ + owner_.v_.z_ * owner_.v_.z_) : v_len_, 0, 10, 8, 2, true);
			apdat_.InsertGameObject(BackgroundObj.GMK, 0, camera_pos_shadow[1], 2, 0, 4, camera_pos_shadow[0], camera_pos_shadow[1] + 1, false, 0);
			apdat_.InsertGameObject(BackgroundObj.FIELD, 0, cpos_y, 2, 0, frame_ % (rotate_ * 4) / rotate_, camera_pos_[0], camera_pos_[1], false, 0);
		}
	}
}
