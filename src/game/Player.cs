using System;
using java.lang;
using java.util;
using kairo.unity.ui;
using kairo.unity.m3d4.util3d;
using kairo.unity.util;

namespace game
{
	/** 試合のプレイヤー (TPlayer の基底) */
	public class Player
	{
		/** フラグ 非表示 (TPlayer: テナント内, 待機 s[2]==1) */
		public const int FLAG_CHECK_VISIBLE = 1;
		/** フラグ アニメーションする */
		public const int FLAG_ANIME = 2;
		/** フラグ ボール保持 */
		public const int FLAG_BALL_HAVE = 4;
		/** フラグ セービング中 */
		public const int FLAG_SAVING = 8;
		/** フラグ ボールをその場に置いたまま持つ (リスタート, リフティング):
		 *  TBall moves an owned ball by its own speed only while the owner has this bit, which the
		 *  juggling drill switches with FLAG_DRIBBLE_SLOW and FLG_TRA_LIFTING, so they are one bit. */
		public const int FLAG_FREEKICK_READY = 128;
		public const int FLAG_DRIBBLE_SLOW = FLAG_FREEKICK_READY;
		public const int FLG_TRA_LIFTING = FLAG_FREEKICK_READY;
		/** フラグ ボール登録済み: a player registered with a ball is one holding it, so that
		 *  TGroupArea.GetBall hands a dribbler or shooter back his own ball */
		public const int FLAG_REGIST_CHECK = FLAG_BALL_HAVE;
		/** フラグ オーラ (必殺技) 発動中: PlayerData.Start_aura sets it, SoccerForm tests it */
		public const int FLAG_AURA = 262144;

		/** MapMain.MOVE_POINT の番号 */
		public const int POINT_ATRI_HISASI_4 = 0;
		public const int POINT_ATRI_HISASI = 1;
		public const int POINT_SUTERECHI_DOWN_3 = 3;
		public const int POINT_SUTERECHI_DOWN_4 = 4;

		/** セリフ (動作) */
		public const int SEB_H_STND = 0;
		public const int SEB_H_KICK = 1;
		public const int SEB_H_WALK = 2;
		public const int SEB_H_GLAD = 8;
		public const int SEB_H_RUN = 10;
		public const int SEB_SAVING = 14;
		public static readonly string[] SEB_NAME = new string[] { "STND", "KICK", "WALK", "DRIBBLE", "THROWIN", "SLIDING", "HEAD", "VOLLEY", "GLAD", "SAD", "RUN", "DOWN", "CATCH", "GK_STND", "SAVING", "CHEST", "KEEP" };
		/** セリフ -> resHuman2_ の seb 番号 */
		public static readonly int[] SEBH_TO_RESHUMANSEB = new int[] { 0, 1, 2, 3, 4, 5, 6, 1, 7, 8, 2, 9, 10, 0, 11, 12, 13 };
		/** セリフのアニメーションコマ数 */
		public static readonly int[] SEB_FRAME_NUM = new int[] { 1, 4, 4, 4, 2, 3, 3, 4, 2, 2, 4, 1, 2, 1, 3, 2, 1 };
		/** アニメーションのキー時間 (sebCnt_) */
		public static readonly int[] SEB_H_KICK_ANIME = new int[] { 3, 6, 9, 12 };
		public static readonly int[] SEB_H_SAVING_ANIME = new int[] { 16, 26, 36 };
		public static readonly int[] SEB_H_SLIDING_ANIME = new int[] { 10, 20 };
		public static readonly int[] SEB_H_HEAD_ANIME = new int[] { 6, 12 };
		public static readonly int[] SEB_H_GOALGLAD_ANIME = new int[] { 10, 14 };
		/** 体と頭の表示位置 (DebugForm で調整): body_off[seb] {x, y}, head_off[seb][direct][frame] {x, y} */
		public const int HEAD_FRAME_MAX = 4;
		public static int[][] body_off = new int[SEB_NAME.Length][];
		public static int[][][][] head_off = new int[SEB_NAME.Length][][][];
		/** エフェクト (resCom2_ の seb, -1 なし) */
		public static readonly int[] PLAYER_EFLIST = new int[] { -1, 6 };
		public static readonly string[] PLAYER_EFLIST_NAME = new string[] { "なし", "オーラ" };

		public static int[] camera_pos = new int[2];

		static Player()
		{
			for (int s = 0; s < SEB_NAME.Length; s++)
			{
				body_off[s] = new int[] { 0, 0 };
				head_off[s] = JTool.MakeArray<int[][][]>(new int[] { 4, HEAD_FRAME_MAX, 2 });
				for (int d = 0; d < 4; d++)
				{
					for (int f = 0; f < HEAD_FRAME_MAX; f++)
					{
						head_off[s][d][f][1] = -14;
					}
				}
			}
		}

		public main.AppData apdat_;
		public UserData udat_;
		public Canvas canvas_;

		public int obj_type_;
		public int pData_id_;
		public int p_id_;
		/** 陣地 (0: -z のゴールを守る, 1: +z) */
		public int team_id_;
		public int tData_id_;
		public int role_;
		public int frame_;
		/** 向き 0:+z 1:+x 2:-z 3:-x */
		public int direct_;
		public int seb_;
		public int sebCnt_;
		public int faceImg_;
		public int bodyImg_;

		public Vector script_ = new Vector();
		/** -1: AddCommand appends; otherwise commands go in at this index (the running one is 0) */
		public int insertScriptIndex_ = -1;

		public Vector3D pos_ = new Vector3D();
		public Vector3D shadowPos_ = new Vector3D();
		public Vector3D goalPos_ = new Vector3D();
		public Vector3D formationGo_ = new Vector3D();
		public Vector3D v_ = new Vector3D();
		public Vector3D seb_startPos = new Vector3D();
		public Vector3D seb_v = new Vector3D();
		public float seb_ay;

		/** フォーメーション {row (横 0-8), col (縦 0 FW - 8 DF)} */
		public int[] formation_ = new int[2];
		public int[][] formation_param_ = JTool.MakeArray<int[][]>(new int[] { 5, 2 });
		/** 守備範囲のマス: 左上, 右上, 右下, 左下, 中心 */
		public int[][] formation_address_ = JTool.MakeArray<int[][]>(new int[] { 5, 2 });
		public int[] address_ = new int[2];
		public int[] mostEvaAddres_ = new int[2];
		public int[] screen_pos_ = new int[2];
		public int[] directBox_ = new int[4];
		/** SetDrawParam の結果: 顔, 体, resHuman2_ seb, 向き, セリフ, 体 x, 体 y */
		public int[] draw_param = new int[7];

		/** 0: 移動した, 以降描画ごとに加算 */
		public int notMoveCnt_;
		private bool run_;
		public int flag_;
		public int state_;
		public int stateCnt_;
		/** 試合の行動 0:配置 1:フリーラン 2:ボールへ 3:保持 4:パス受け */
		public int actId_;
		public int coliState_;
		public int coliBallState_;
		public int physical_hp_;
		public int ballHaveTime_;
		public int ballDribbleTime_;

		public Player(int objType)
		{
			obj_type_ = objType;
			apdat_ = main.AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
			flag_ = FLAG_ANIME;
			notMoveCnt_ = 1;
		}

		public void ChangeState(int state)
		{
			state_ = state;
			stateCnt_ = 0;
		}

		//***********************************************************************
		// スクリプト
		//***********************************************************************
		public int[] GetFirstScript()
		{
			if (script_.Size() == 0)
			{
				return null;
			}
			return (int[])script_.FirstElement();
		}

		public void ClearScript()
		{
			script_.RemoveAllElements();
		}

		/** A command added while one runs goes right after it, before the rest of the queue. */
		public void AddCommand(int[] command)
		{
			if (insertScriptIndex_ < 0)
			{
				script_.AddElement(command);
			}
			else
			{
				script_.InsertElementAt(command, insertScriptIndex_);
				insertScriptIndex_++;
			}
		}

		/** {SCR_WAIT, frames, hide}: hide 1 keeps the player hidden while waiting */
		public void AddCommandWait(int wait)
		{
			AddCommand(new int[] { TPlayer.SCR_WAIT, wait, 0 });
		}

		public void AddCommandChangeSeb(int seb)
		{
			AddCommand(new int[] { TPlayer.SCR_CHANGE_SEB, seb });
		}

		public void AddCommandChangeDirect(int direct)
		{
			AddCommand(new int[] { TPlayer.SCR_CHANGE_DIRECT, direct });
		}

		public void AddCommandFlagOn(int flag)
		{
			AddCommand(new int[] { TPlayer.SCR_FLAG_ON, flag });
		}

		public void AddCommandFlagOff(int flag)
		{
			AddCommand(new int[] { TPlayer.SCR_FLAG_OFF, flag });
		}

		/** 試合の動作: コマンドが終わるまで Team の判断は止まる. Only what the match queues (waits,
		 *  action changes, the keeper's dive); TPlayer.Script runs the rest for the training. */
		public virtual bool Script()
		{
			while (script_.Size() > 0)
			{
				int[] s = GetFirstScript();
				switch (s[0])
				{
					case TPlayer.SCR_WAIT:
						s[1]--;
						if (s[1] <= 0)
						{
							script_.RemoveElementAt(0);
							continue;
						}
						break;
					case TPlayer.SCR_CHANGE_SEB:
						seb_ = s[1];
						sebCnt_ = 0;
						frame_ = 0;
						flag_ = BitUtil.On(flag_, FLAG_ANIME);
						script_.RemoveElementAt(0);
						continue;
					case TPlayer.SCR_SAVING:
						// The keeper's dive, as TPlayer's: full speed until the first key, a
						// third of it after, on the jump curve v*t + a*t(t+1)/2.
						int t0 = Math.Min(sebCnt_, SEB_H_SAVING_ANIME[0]);
						float slow = (sebCnt_ - t0) / 3f;
						pos_.x_ = seb_startPos.x_ + seb_v.x_ * (t0 + slow);
						pos_.z_ = seb_startPos.z_ + seb_v.z_ * (t0 + slow);
						pos_.y_ = Math.Max(0, seb_v.y_ * sebCnt_ + seb_ay * sebCnt_ * (sebCnt_ + 1) / 2);
						if (sebCnt_ >= SEB_H_SAVING_ANIME[SEB_H_SAVING_ANIME.Length - 1])
						{
							pos_.y_ = 0;
							flag_ = BitUtil.Off(flag_, FLAG_SAVING);
							script_.RemoveElementAt(0);
							continue;
						}
						break;
				}
				return false;
			}
			return false;
		}

		//***********************************************************************
		// 更新
		//***********************************************************************
		public void Update()
		{
			frame_ = (frame_ + 1) % int.MaxValue;
			sebCnt_ = (sebCnt_ + 1) % int.MaxValue;
			Script();
			Camera.ConvertGlobalToAddress(pos_, address_);
		}

		public void Move(Vector3D goal, int direct)
		{
			Move(goal, direct, 50, false);
		}

		/**
		 * One step toward goal at speed / 20 units a frame (walk 50, run 60 on the main map).
		 * direct -1 faces the way of the step.
		 */
		public void Move(Vector3D goal, int direct, int speed, bool run)
		{
			float dx = goal.x_ - pos_.x_;
			float dz = goal.z_ - pos_.z_;
			float len = (float)JMath.Sqrt(dx * dx + dz * dz);
			float step = speed / 20f;
			if (len > step)
			{
				dx = dx * step / len;
				dz = dz * step / len;
			}
			v_.Set(dx, 0, dz);
			pos_.x_ += dx;
			pos_.z_ += dz;
			if (direct != -1)
			{
				direct_ = direct;
			}
			else if (len > 0)
			{
				direct_ = GetDirect(dx, dz);
			}
			notMoveCnt_ = 0;
			run_ = run;
		}

		public static int GetDirect(float dx, float dz)
		{
			if (Math.Abs(dz) >= Math.Abs(dx))
			{
				return dz >= 0 ? 0 : 2;
			}
			return dx >= 0 ? 1 : 3;
		}

		//***********************************************************************
		// 描画
		//***********************************************************************
		public int SetDrawParam(int seb, int frame)
		{
			return SetDrawParam(faceImg_, bodyImg_, seb, frame);
		}

		/** Keeps what Draw needs and returns the animation frame; frame -1 picks it from the
		 *  action's time (a standing player who moved this frame walks or runs). */
		public int SetDrawParam(int face, int body, int seb, int frame)
		{
			int cnt = sebCnt_;
			if (seb == SEB_H_STND && notMoveCnt_ == 0)
			{
				seb = run_ ? SEB_H_RUN : SEB_H_WALK;
				cnt = frame_;
			}
			notMoveCnt_++;
			if (frame < 0)
			{
				frame = BitUtil.Check(flag_, FLAG_ANIME) ? cnt / 4 % SEB_FRAME_NUM[seb] : 0;
			}
			draw_param[0] = face;
			draw_param[1] = body;
			draw_param[2] = SEBH_TO_RESHUMANSEB[seb];
			draw_param[3] = direct_;
			draw_param[4] = seb;
			draw_param[5] = body_off[seb][0];
			draw_param[6] = body_off[seb][1];
			return frame;
		}

		/** Body then head, at the point SetDrawParam was worked out for. */
		public void Draw(Graphics g, int x, int y, int imgPos, bool isMatch)
		{
			int[] head = head_off[draw_param[4]][draw_param[3]][imgPos];
			apdat_.DrawSeb(g, x + draw_param[5], y + draw_param[6], apdat_.resHuman2_.seb[draw_param[2]], apdat_.resHuman2_.img[draw_param[1]], imgPos);
			apdat_.DrawSeb(g, x + head[0], y + head[1], apdat_.resHumanHead_.seb[draw_param[3]], apdat_.resHumanHead_.img[draw_param[0]], 0);
		}
	}
}
