/*
 * Runs one training-mode player, or the supervisor, from a queue of int[] commands in script_:
 * element 0 picks a case in Script, and later elements are its arguments. Update_trainings
 * advances frame_ and sebCnt_, wrapping below int.MaxValue, then runs Script and refreshes
 * screen_pos_. Script consumes commands from the head until one needs more frames. Drill commands
 * queue their own follow-ups, so a drill loops until EndTrainingScript or StopTraining clears the
 * queue. Drills share balls, traPos_ points, the court box, the older_vec line and trainingWait_
 * with the TGroupArea in tGroupArea_, which must be attached after Init_training and before any
 * drill runs.
 */
using System;
using java.lang;
using java.util;
using java.io;
using kairo.unity.ui;
using kairo.unity.m3d4.util3d;
using kairo.unity.util;

namespace game
{
    /** トレーニングモードのときのプレイヤー */
    public class TPlayer : Player
    {
        /// <summary>
        /// Only forwards obj_type to Player. trainingId_, script_ and the position vectors stay
        /// unset until Init_training runs, so every other method here needs that call first.
        /// </summary>
        public TPlayer(int obj_type) : base(obj_type)
        {
        }

        /** スクリプトキー状態「移動」 */
        public const int SCR_MOVE = 0;
        /** スクリプトキー状態「待機」 */
        public const int SCR_WAIT = 1;
        /** スクリプトキー状態「状態変化」 */
        public const int SCR_CHANGE_STATE = 2;
        /** スクリプトキー状態「セリフ変化」 */
        public const int SCR_CHANGE_SEB = 3;
        /** スクリプトキー状態「向き変化」 */
        public const int SCR_CHANGE_DIRECT = 4;
        /** スクリプトキー状態「フラグ変化」 */
        public const int SCR_FLAG = 5;
        /** スクリプトキー状態「フラグオン」 */
        public const int SCR_FLAG_ON = 6;
        /** スクリプトキー状態「フラグオフ」 */
        public const int SCR_FLAG_OFF = 7;
        
        /** スクリプトキー状態「キック」 */
        public const int SCR_KICK = 8;
        /** スクリプトキー状態「セーブ」 */
        public const int SCR_SAVING = 9;
        /** スクリプトキー状態「スライディング」 */
        public const int SCR_SLIDING = 10;
        /** スクリプトキー状態「ヘッド」 */
        public const int SCR_HEAD = 11;
        /** スクリプトキー状態「ボレー」 */
        public const int SCR_VOLLEY = 12;
        /** スクリプトキー状態「スロー」 */
        public const int SCR_THROWIN = 13;
        /** スクリプトキー状態「ゴール達成」 */
        public const int SCR_GOAL_GLAD = 14;
        /** スクリプトキー状態「ゴール失敗」 */
        public const int SCR_GOAL_SAD = 15;
        /** スクリプトキー状態「倒れる」 */
        public const int SCR_DOWN = 16;
        /** スクリプトキー状態「移動：ゴール位置」 */
        public const int SCR_TRA_MOVEGOALPOS = 17;
        /** スクリプトキー状態「移動：ゴール位置直設定」 */
        public const int SCR_TRA_MOVEGOALPOS_SET = 18;
        //
        /** スクリプトキー状態「送球＆蹴る */
        public const int SCR_TRA_BALLPASS = 19;
        /** スクリプトキー状態「ボール 待機」 */
        public const int SCR_TRA_BALLWAIT = 20;
        /** スクリプトキー状態「ボール 追跡」 */
        public const int SCR_TRA_BALLCHASE = 21;
        /** スクリプトキー状態「リフティング」 */
        public const int SCR_TRA_LIFTING = 22;
        /** スクリプトキー状態「リフティング ボール 追跡」 */
        public const int SCR_TRA_LIFTING_BALLCHASE = 23;
        //
        /** スクリプトキー状態「ドリブル 直進」 */
        public const int SCR_TRA_DRIBBLE = 24;
        /** スクリプトキー状態「ドリブル 直進 おっさん」 */
        public const int SCR_TRA_DRIBBLE_OLDER = 25;
        /** スクリプトキー状態「ドリブル 直進 おっさん 待ち登録」 */
        public const int SCR_TRA_DRIBBLE_OLDERREGIST = 26;
        /** スクリプトキー状態「シュート」 */
        public const int SCR_TRA_SHOOT = 27;
        /** スクリプトキー状態「シュート おっさん」 */
        public const int SCR_TRA_SHOOT_OLDER = 28;
        /** スクリプトキー状態「シュート おっさん 待ち登録」 */
        public const int SCR_TRA_SHOOT_OLDERREGIST = 29;
        /** スクリプトキー状態「シュート おっさん GK」 */
        public const int SCR_TRA_SHOOT_GK = 30;
        /** スクリプトキー状態「シュート おっさん GK セーブ」 */
        public const int SCR_TRA_SHOOT_SAVING = 31;
        //
        /** スクリプトキー状態「ランニング 開始」 */
        public const int SCR_TRA_RUNNING_REGIST = 32;
        /** スクリプトキー状態「ランニング 移動＆点数カウント」 */
        public const int SCR_TRA_RUNNING = 33;
        /** スクリプトキー状態「経験値加算」 */
        public const int SCR_TRA_GET_TPOINT = 34;
        //
        /** スクリプトキー状態「テナント入り」 */
        public const int SCR_TRA_TENANT_IN = 35;
        /** スクリプトキー状態「監督アクト」 */
        public const int SCR_TRA_SVISOR_ACT = 36;

        /** トレーニングで使うid ID */
        public const int TID_ID = 0;
        /** トレーニングで使うid AREA */
        public const int TID_AREA = 1;
        /** トレーニングで使うid ROOT */
        public const int TID_ROOT = 2;
        /** トレーニングで使うid GROUPAREA */
        public const int TID_GROUPAREA = 3;
        /** トレーニングで使うid GROUP */
        public const int TID_GROUP = 4;
        /** トレーニングで使うid 最大数 */
        public const int TID_MAX = 5;

        ////////////////
        // リフティング時間テーブル
        public static readonly int[][] LIFTING_TIME = new int[][] { new int[] { 20, 24, 16 }, new int[] { 24, 20, 16 }, new int[] { 16, 16, 10 } };
        /** リフティング位置データ 左蹴り */
        public const int LIFT_LEFTKICK = 0;
        /** リフティング位置データ 右蹴り */
        public const int LIFT_RIGHTKICK = 1;
        /** リフティング位置データ ヘッド */
        public const int LIFT_HEAD = 2;
        /** リフティング位置データ 終端 */
        public const int LIFT_END = 3;
        /** リフティング位置データ エラー */
        public const int LIFT_FAIL = -1;
        /** リフティング位置データ */
        public static readonly Vector3D[] LIFTING_POS = new Vector3D[] { new Vector3D(-10, 7, 0), new Vector3D(10, 7, 0), new Vector3D(0, 22, 0) };
        /** リフティング ボール加速度Y */
        public const float LIFT_AY = -0.45f;
        /** コーナー 定数 数 */
        public const int CORN_NUM = 4;
        /** コーナー 定数 相対座標X */
        public const float CORN_LEN_X = 20;
        /** コーナー 定数 相対座標Z */
        public const float CORN_LEN_Z = 40;
        /** コーナー周回位置 */
        public static readonly Vector3D[][] CORN_AROUND_POS = new Vector3D[][] { new Vector3D[] { new Vector3D(-20, 0, 0), new Vector3D(-20, 0, 0) }, new Vector3D[] { new Vector3D(-20, 0, -40), new Vector3D(-20 * (float)JMath.Cos(JMath.PI / 4), 0, -40 * (float)JMath.Sin(JMath.PI / 4) / 2) }, new Vector3D[] { new Vector3D(0, 0, -40), new Vector3D(0, 0, -20) }, new Vector3D[] { new Vector3D(20, 0, -40), new Vector3D(20 * (float)JMath.Cos(JMath.PI / 4), 0, -40 * (float)JMath.Sin(JMath.PI / 4) / 2) } };
        /** ゴール定数 幅 */
        public const float GOAL_W = 80;
        /** ゴール定数 高さ */
        public const float GOAL_H = 24;

        /** トレーニング待ち時間 */
        public const int TRAININT_PRIORITY_STAMEM = 40;
        /** 乱数の幅 */
        public const int TRAININT_PRIORITY_SUB = 100;

        /** ボール取得種別 パス */
        public const int GB_TYPE_PASS = 0;
        /** ボール取得種別 パス待ち */
        public const int GB_TYPE_PASS_WAIT = 1;
        /** ボール取得種別 パス失敗 */
        public const int GB_TYPE_PASS_FAIL = 2;
        /** ボール取得種別 リフティング */
        public const int GB_TYPE_LIFTING = 3;
        /** ボール取得種別 リフティング失敗 */
        public const int GB_TYPE_LIFTING_FAIL = 4;
        /** ボール取得種別 ドリブル終了 */
        public const int GB_TYPE_DRIBBLE_END = 5;
        /** ボール取得種別 ドリブル おっさん */
        public const int GB_TYPE_DRIBBLE_OLDER = 6;
        /** ボール取得種別 シュート */
        public const int GB_TYPE_SHOOT = 7;
        /** ボール取得種別 シュート おっさん */
        public const int GB_TYPE_SHOOT_OLDER = 8;

        /** 所属するグループエリア */
        public TGroupArea tGroupArea_;
        /** トレーニングid */
        public int[] trainingId_;
        /** 前回のトレーニングid */
        public int[] oldTrainingId_;
        /** テナント使用カウント */
        public int useTenantCnt_;
        /** トレーニング優先度 */
        public int trainingPriority_;
        /** ドリブルコーン */
        public int dcorn;
        /** ドリブルポイント */
        public int dpoint;

        //
        /** トレーニング 作業用 */
        public static int[] TEMP_TPOINT_UP = new int[5];

        /// <summary>
        /// Static scratch buffers for the shadow's camera coordinates, shared by every TPlayer.
        /// Each draw call fills them and reads them back at once, so nothing may rely on their
        /// contents between calls.
        /// </summary>
        private static int[] camera_pos_shadow = new int[2];
        /// <summary>
        /// Camera coordinates of seb_startPos, used only to place the sliding sand effect in
        /// Draw_training.
        /// </summary>
        private static int[] camera_pos_sliding = new int[2];

        /** 初期化 training用 */
        public void Init_training(int pId, int pDataId)
        {
            // The shared AppData, Canvas and UserData references are fetched before anything else.
            // The last step reads role_ from apdat_.pData_, and Script later reads udat_ for every
            // collision box.
            apdat_ = main.AppData.GetInstance();
            canvas_ = Canvas.GetInstance();
            udat_ = UserData.GetInstance();

            // pDataId indexes apdat_.pData_ for level, experience and physical parameters. pId
            // becomes both p_id_ and trainingId_[TID_ID], the id used when drawing the player and
            // showing its effects.
            pData_id_ = pDataId;
            trainingId_ = new int[TID_MAX];
            trainingId_[0] = pId;
            // oldTrainingId_ starts all zero and is filled only by SetTrainingId.
            oldTrainingId_ = new int[TID_MAX];
            p_id_ = pId;
            role_ = 0;
            frame_ = 0;
            direct_ = 0;
            seb_ = 0;
            faceImg_ = 0;
            // The body image starts at 100.
            bodyImg_ = 100;
            // An empty command queue, so the player does nothing in Script until commands are
            // added.
            script_ = new Vector();
            pos_ = new Vector3D();
            shadowPos_ = new Vector3D();
            goalPos_ = new Vector3D();
            formationGo_ = new Vector3D();
            v_ = new Vector3D();
            formation_ = new int[2];
            formation_param_ = JTool.MakeArray<int[][]>(new int[] { 5, 2 });
            formation_address_ = JTool.MakeArray<int[][]>(new int[] { 5, 2 });
            address_ = new int[2];
            mostEvaAddres_ = new int[2];
            screen_pos_ = new int[2];

            notMoveCnt_ = 0;
            flag_ = 0;
            state_ = 0;
            stateCnt_ = 0;
            actId_ = 0;

            coliState_ = 0;
            coliBallState_ = 0;

            // Flag 2 is turned on here, the same flag that StopTraining and EndTrainingScript turn
            // on again when a drill ends.
            flag_ = BitUtil.On(flag_, 2);
            // physical_hp_ starts at the maximum PlayerData gives for this player.
            physical_hp_ = data.PlayerData.GetPhysicalHpMax(this);
            // ここからトレーニングのみ
            directBox_ = new int[4];
            //
            role_ = apdat_.pData_[pDataId].role_;
        }

        //
        public void SetTrainingId(int rootId, int areaId, int groupAreaId, int groupId)
        {
            // Only the four group-placement slots are copied into oldTrainingId_ before being
            // overwritten. TID_ID keeps the value from Init_training, and its old slot is left as
            // it was.
            oldTrainingId_[TID_ROOT] = trainingId_[TID_ROOT];
            oldTrainingId_[TID_AREA] = trainingId_[TID_AREA];
            oldTrainingId_[TID_GROUPAREA] = trainingId_[TID_GROUPAREA];
            oldTrainingId_[TID_GROUP] = trainingId_[TID_GROUP];
            trainingId_[TID_ROOT] = rootId;
            trainingId_[TID_AREA] = areaId;
            trainingId_[TID_GROUPAREA] = groupAreaId;
            trainingId_[TID_GROUP] = groupId;
        }

        /** 保存 */
        public void Serialize(OutputStream os)
        {
            // 反転/位置
            StreamUtil.WriteShort(os, (short)obj_type_);		// オブジェクト種別
            // Fields are written in the exact order Deserialize reads them, so a change to one
            // method must be matched in the other. Values written as short must fit in 16 bits,
            // because the cast drops the higher bits. This covers the ids, direct_, seb_, the
            // image numbers, state_, dcorn, dpoint and the command counts.
            StreamUtil.WriteShort(os, (short)pData_id_);		// パーソナルデータ
            StreamUtil.WriteShort(os, (short)p_id_);			// プレイヤーID
            StreamUtil.WriteShort(os, (short)team_id_);		// チームID
            StreamUtil.WriteShort(os, (short)tData_id_);		// TeamData配列番号
            StreamUtil.WriteShort(os, (short)role_);			// ポジション種別

            StreamUtil.WriteInt(os, frame_);		// アニメーションコマ
            StreamUtil.WriteShort(os, (short)direct_);		// 方向
            StreamUtil.WriteShort(os, (short)seb_);			// セリフ
            StreamUtil.WriteInt(os, sebCnt_);		// セリフ延長
            StreamUtil.WriteShort(os, (short)faceImg_);		// 顔画像
            StreamUtil.WriteShort(os, (short)bodyImg_);		// 体画像

            // Each command is stored as its length followed by that many ints, so commands of any
            // length round-trip. For example, a MOVEGOALPOS_SET command writes 3, then the id, x
            // and z.
            StreamUtil.WriteShort(os, (short)script_.Size());
            for (int i = 0; i < script_.Size(); i++)
            {
                int[] a = (int[])script_.ElementAt(i);
                StreamUtil.WriteShort(os, (short)a.Length);
                for (int j = 0; j < a.Length; j++)
                {
                    StreamUtil.WriteInt(os, a[j]);
                }
            }

            StreamUtil.WriteVector3D(os, pos_);	// 座標
            StreamUtil.WriteVector3D(os, shadowPos_);	// 座標 影
            StreamUtil.WriteVector3D(os, goalPos_);		// 目標座標
            StreamUtil.WriteVector3D(os, v_);		// 速度
            StreamUtil.WriteShort(os, (short)address_[0]);		// マップアドレス
            StreamUtil.WriteShort(os, (short)address_[1]);		// マップアドレス
            StreamUtil.WriteInt(os, screen_pos_[0]);   // 画面上の位置
            StreamUtil.WriteInt(os, screen_pos_[1]);

            // 状態管理
            StreamUtil.WriteInt(os, flag_);	// フラグ
            StreamUtil.WriteShort(os, (short)state_);			// 状態

            StreamUtil.WriteInt(os, stateCnt_);// 状態カウンタ

            StreamUtil.WriteShort(os, (short)dcorn);			// ドリブルコーン
            StreamUtil.WriteShort(os, (short)dpoint);			// ドリブルポイント

            // The save-jump start point, speed and fall rate are kept, so a save or slide in
            // progress resumes along the same path after loading.
            StreamUtil.WriteVector3D(os, seb_startPos);
            StreamUtil.WriteVector3D(os, seb_v);
            StreamUtil.WriteFloat(os, seb_ay);
            // Both id arrays are written whole, TID_MAX ints each. Deserialize reads back exactly
            // that many values into each.
            for (int i = 0; i < trainingId_.Length; i++)
            {
                StreamUtil.WriteInt(os, trainingId_[i]);
            }
            for (int i = 0; i < oldTrainingId_.Length; i++)
            {
                StreamUtil.WriteInt(os, oldTrainingId_[i]);
            }
            // useTenantCnt_ and trainingPriority_ are only saved and restored in this class.
            StreamUtil.WriteInt(os, useTenantCnt_);
            StreamUtil.WriteInt(os, trainingPriority_);
        }

        /** 復帰 */
        public void Deserialize(InputStream stream)
        {
            // Reads the stream that Serialize writes, field by field in the same order. A stream
            // with any other layout shifts every later field.
            obj_type_ = StreamUtil.ReadShort(stream);		// オブジェクト種別
            pData_id_ = StreamUtil.ReadShort(stream);		// パーソナルデータ
            p_id_ = StreamUtil.ReadShort(stream);			// プレイヤーID
            team_id_ = StreamUtil.ReadShort(stream);		// チームID
            tData_id_ = StreamUtil.ReadShort(stream);		// TeamData配列番号
            role_ = StreamUtil.ReadShort(stream);			// ポジション種別

            frame_ = StreamUtil.ReadInt(stream);		// アニメーションコマ
            direct_ = StreamUtil.ReadShort(stream);		// 方向
            seb_ = StreamUtil.ReadShort(stream);			// セリフ
            sebCnt_ = StreamUtil.ReadInt(stream);		// セリフ延長
            faceImg_ = StreamUtil.ReadShort(stream);		// 顔画像
            bodyImg_ = StreamUtil.ReadShort(stream);		// 体画像

            // The queue is rebuilt from scratch: a count, then for each command its length and its
            // ints.
            script_ = new Vector();
            for (int commandCount = StreamUtil.ReadShort(stream), i = 0; i < commandCount; i++)
            {
                int length = StreamUtil.ReadShort(stream);
                int[] command = new int[length];
                for (int j = 0; j < length; j++)
                {
                    command[j] = StreamUtil.ReadInt(stream);
                }
                script_.AddElement(command);
            }

            pos_ = StreamUtil.ReadVector3D(stream);	// 座標
            shadowPos_ = StreamUtil.ReadVector3D(stream);	// 座標 影
            goalPos_ = StreamUtil.ReadVector3D(stream);		// 目標座標
            v_ = StreamUtil.ReadVector3D(stream);		// 速度
            // address_ and screen_pos_ are allocated fresh, so Deserialize also works on an object
            // whose arrays were never set up.
            address_ = new int[2];
            screen_pos_ = new int[2];
            address_[0] = StreamUtil.ReadShort(stream);		// マップアドレス
            address_[1] = StreamUtil.ReadShort(stream);		// マップアドレス
            screen_pos_[0] = StreamUtil.ReadInt(stream);   // 画面上の位置
            screen_pos_[1] = StreamUtil.ReadInt(stream);

            // 状態管理
            flag_ = StreamUtil.ReadInt(stream);	// フラグ
            state_ = StreamUtil.ReadShort(stream);			// 状態
            stateCnt_ = StreamUtil.ReadInt(stream);// 状態カウンタ

            dcorn = StreamUtil.ReadShort(stream);			// ドリブルコーン
            dpoint = StreamUtil.ReadShort(stream);			// ドリブルポイント

            seb_startPos = StreamUtil.ReadVector3D(stream);
            seb_v = StreamUtil.ReadVector3D(stream);
            seb_ay = StreamUtil.ReadFloat(stream);
            // The id arrays are recreated at TID_MAX, matching the fixed count Serialize writes.
            trainingId_ = new int[TID_MAX];
            oldTrainingId_ = new int[TID_MAX];
            for (int i = 0; i < trainingId_.Length; i++)
            {
                trainingId_[i] = StreamUtil.ReadInt(stream);
            }
            for (int i = 0; i < oldTrainingId_.Length; i++)
            {
                oldTrainingId_[i] = StreamUtil.ReadInt(stream);
            }
            useTenantCnt_ = StreamUtil.ReadInt(stream);
            trainingPriority_ = StreamUtil.ReadInt(stream);

            // apdat_ is not read from the stream, so it must already be set on this object, as
            // Init_training does, before this step runs. tGroupArea_ is not in the stream either,
            // so it has to be attached again before any drill command runs. The PlayerData entry
            // for pData_id_ is then handed this player through SetGameData.
            data.PlayerData pdata = apdat_.pData_[pData_id_];
            pdata.SetGameData(this);
        }

        /// <summary>
        /// Has no body, so calling it changes nothing.
        /// </summary>
        public void Deserialize2()
        {
        }

        public void AddCommandTrainigMoveGoalPos()
        {
            // Each AddCommand helper queues one int[] whose first element is a script id. Most
            // carry only the id. MoveGoalPosSet adds x and z, Lifting adds the previous touch as a
            // LIFTING_TIME row, and Running adds the target corner.
            AddCommand(new int[]{ SCR_TRA_MOVEGOALPOS });
        }
        public void AddCommandTrainigMoveGoalPosSet(int x, int z)
        {
            // x and z arrive as ints, so a goal set this way always lands on whole units. The
            // goal's y is left unchanged by the command.
            AddCommand(new int[] { SCR_TRA_MOVEGOALPOS_SET, x, z });
        }
        public void AddCommandTrainingBallKick()
        {
            AddCommand(new int[]{SCR_TRA_BALLPASS});
        }
        public void AddCommandTrainingBallWait()
        {
            AddCommand(new int[] { SCR_TRA_BALLWAIT });
        }
        public void AddCommandTrainingBallChase()
        {
            AddCommand(new int[] { SCR_TRA_BALLCHASE });
        }
        public void AddCommandTenantIn()
        {
            AddCommand(new int[] { SCR_TRA_TENANT_IN });
        }
        public void AddCommandSvisorAct()
        {
            AddCommand(new int[] { SCR_TRA_SVISOR_ACT });
        }
        public void AddCommandLifting(int lift_id)
        {
            // lift_id is the touch just made (LIFT_LEFTKICK, LIFT_RIGHTKICK or LIFT_HEAD) and
            // selects the row of LIFTING_TIME for the next touch.
            AddCommand(new int[] { SCR_TRA_LIFTING, lift_id });
        }
        public void AddCommandLiftingBallChase()
        {
            AddCommand(new int[] { SCR_TRA_LIFTING_BALLCHASE });
        }
        public void AddCommandDribble()
        {
            AddCommand(new int[] { SCR_TRA_DRIBBLE });
        }
        public void AddCommandDribbleOlder()
        {
            AddCommand(new int[] { SCR_TRA_DRIBBLE_OLDER });
        }
        public void AddCommandDribbleOlderRegist()
        {
            AddCommand(new int[] { SCR_TRA_DRIBBLE_OLDERREGIST });
        }
        public void AddCommandShoot()
        {
            AddCommand(new int[] { SCR_TRA_SHOOT });
        }
        public void AddCommandShootOlder()
        {
            AddCommand(new int[] { SCR_TRA_SHOOT_OLDER });
        }
        public void AddCommandShootOlderRegist()
        {
            AddCommand(new int[] { SCR_TRA_SHOOT_OLDERREGIST });
        }
        public void AddCommandShootGK()
        {
            AddCommand(new int[] { SCR_TRA_SHOOT_GK });
        }
        public void AddCommandTraSaving()
        {
            AddCommand(new int[] { SCR_TRA_SHOOT_SAVING });
        }
        public void AddCommandRunningRegist()
        {
            AddCommand(new int[] { SCR_TRA_RUNNING_REGIST });
        }
        public void AddCommandRunning(int next_point)
        {
            // next_point is a corner number from 0 to 3, read by the SCR_TRA_RUNNING case.
            AddCommand(new int[] { SCR_TRA_RUNNING, next_point });
        }
        public void AddCommandGetTPoint()
        {
            AddCommand(new int[] { SCR_TRA_GET_TPOINT });
        }

        //***********************************************************************
        // スクリプト
        //***********************************************************************
        /** スクリプトによって動かす */
        public override bool Script()
        {
            // Each pass handles the command at the head of script_. A case ending in continue has
            // removed its command and lets the next one run in the same frame, so chains of
            // instant commands such as direction, seb_ or flag changes finish at once. A case
            // ending in break stops processing until the next call.
            while (script_.Size() > 0)
            {
                // insertScriptIndex_ is held at 1 while one command runs and reset to -1 in the
                // finally block, even on return or exception. AddCommand calls made inside a case
                // therefore see 1, while calls made from outside Script see -1.
                insertScriptIndex_ = 1;
                try
                {

                    // s is the command array from GetFirstScript. s[0] selects the case, and the
                    // later elements are its arguments.
                    int[] s = GetFirstScript();
                    switch (s[0])
                    {
                        case SCR_WAIT:      // 待機

                            // When the third element is 1, the wait also sets flag 1 on every
                            // frame it lasts. Both draw methods check that flag and skip the
                            // player while it is set.
                            if (s[2] == 1)
                            {
                                flag_ = BitUtil.On(flag_, 1);
                            }

                            // s[1] counts down once per call, and the command is removed in the
                            // call where it reaches 0; the next command then runs in that same
                            // call. A wait of 3 therefore holds the queue for two calls and
                            // releases it on the third. A count of 0 or less is dropped on its
                            // first call.
                            s[1]--;
                            if (s[1] <= 0)
                            {
                                script_.RemoveElementAt(0);
                                continue;
                            }
                            break;

                        case SCR_CHANGE_STATE:      // 状態変化
                            // ChangeState runs and the command is removed at once, so it costs no
                            // frame.
                            ChangeState(s[1]);
                            script_.RemoveElementAt(0);
                            continue;

                        case SCR_CHANGE_SEB:        // セリフ変化
                            // A new seb_ value restarts sebCnt_ and frame_. The saving, sliding
                            // and heading cases therefore measure sebCnt_ from the moment this
                            // command runs.
                            seb_ = s[1];
                            sebCnt_ = 0;
                            frame_ = 0;
                            flag_ = BitUtil.On(flag_, 2);
                            script_.RemoveElementAt(0);
                            continue;

                        case SCR_CHANGE_DIRECT:     // 方向変化
                            direct_ = s[1];
                            script_.RemoveElementAt(0);
                            continue;

                        case SCR_FLAG:              // フラグ
                            // Unlike SCR_FLAG_ON and SCR_FLAG_OFF, this replaces every flag bit
                            // with s[1].
                            flag_ = s[1];
                            script_.RemoveElementAt(0);
                            continue;

                        case SCR_FLAG_ON:           // フラグ設定
                            flag_ = BitUtil.On(flag_, s[1]);
                            script_.RemoveElementAt(0);
                            continue;

                        case SCR_FLAG_OFF:          // フラグ解除
                            flag_ = BitUtil.Off(flag_, s[1]);
                            script_.RemoveElementAt(0);
                            continue;

                        case SCR_SAVING:            // ボールセーブ
                            // For the first SEB_H_SAVING_ANIME[0] frames the keeper moves at seb_v
                            // in x and z from seb_startPos. Height is the sum of seb_v.y_ plus k
                            // times seb_ay over frames k = 1 to t, which equals seb_v.y_*t +
                            // seb_ay*t*(t+1)/2. With seb_v.y_ of 3, seb_ay of -0.5 and t of 4,
                            // that gives 12 - 5 = 7. Height is measured from 0, not from the start
                            // point's y.
                            if (sebCnt_ < SEB_H_SAVING_ANIME[0])
                            {
                                pos_.x_ = seb_startPos.x_ + seb_v.x_ * sebCnt_;
                                pos_.z_ = seb_startPos.z_ + seb_v.z_ * sebCnt_;
                                pos_.y_ = seb_v.y_ * sebCnt_ + seb_ay * sebCnt_ * (sebCnt_ + 1) / 2;
                            }
                            else
                            {
                                // After the first animation entry, horizontal travel continues at
                                // a third of seb_v from the point already reached. With
                                // SEB_H_SAVING_ANIME[0] of 10, seb_v.x_ of 3 and sebCnt_ of 13, x
                                // is start + 30 + 3 = start + 33. Height keeps falling and is
                                // clamped at 0.
                                pos_.x_ = seb_startPos.x_ + seb_v.x_ * SEB_H_SAVING_ANIME[0] + seb_v.x_ / 3 * (sebCnt_ - SEB_H_SAVING_ANIME[0]);
                                pos_.z_ = seb_startPos.z_ + seb_v.z_ * SEB_H_SAVING_ANIME[0] + seb_v.z_ / 3 * (sebCnt_ - SEB_H_SAVING_ANIME[0]);
                                pos_.y_ = seb_v.y_ * sebCnt_ + seb_ay * sebCnt_ * (sebCnt_ + 1) / 2;
                                if (pos_.y_ < 0)
                                {   // 地面下
                                    pos_.y_ = 0;
                                }
                            }
                            // 終了している
                            if (sebCnt_ >= SEB_H_SAVING_ANIME[SEB_H_SAVING_ANIME.Length - 1])
                            {
                                // At the last animation entry, flag 8 is cleared and the command
                                // removed, so the next command runs in this same frame.
                                flag_ = BitUtil.Off(flag_, 8);
                                script_.RemoveElementAt(0);
                                continue;
                            }
                            break;

                        case SCR_SLIDING:           // スライディング
                            if (sebCnt_ < SEB_H_SLIDING_ANIME[0])
                            {
                                // Unlike the save, the slide adds seb_v each frame instead of
                                // recomputing from seb_startPos. It therefore stops advancing
                                // after SEB_H_SLIDING_ANIME[0] frames while the command waits for
                                // the last entry.
                                pos_.x_ += seb_v.x_;
                                pos_.z_ += seb_v.z_;
                            }
                            // 終了している
                            if (sebCnt_ >= SEB_H_SLIDING_ANIME[SEB_H_SLIDING_ANIME.Length - 1])
                            {
                                flag_ = BitUtil.Off(flag_, 48);
                                script_.RemoveElementAt(0);
                                continue;
                            }
                            break;

                        case SCR_HEAD:              // ヘッド
                            // Height uses the same per-frame sum as the save, but the ground clamp
                            // happens only in the final frame. Until then pos_.y_ can go below 0.
                            pos_.y_ = seb_v.y_ * sebCnt_ + seb_ay * sebCnt_ * (sebCnt_ + 1) / 2;
                            // 終了している
                            if (sebCnt_ >= SEB_H_HEAD_ANIME[SEB_H_HEAD_ANIME.Length - 1])
                            {
                                flag_ = BitUtil.Off(flag_, 64);
                                if (pos_.y_ < 0)
                                {   // 地面下
                                    pos_.y_ = 0;
                                }
                                script_.RemoveElementAt(0);
                                continue;
                            }
                            break;

                        case SCR_VOLLEY:
                            script_.RemoveElementAt(0);
                            continue;

                        case SCR_THROWIN:
                            script_.RemoveElementAt(0);
                            continue;

                        case SCR_GOAL_GLAD:
                            // cnt restarts every SEB_H_GOALGLAD_ANIME[1] frames, which gives
                            // repeated hops. The start speed and fall rate come from SetVStop and
                            // SetAStop for 8 over half of SEB_H_GOALGLAD_ANIME[0]. The command is
                            // never removed here, so the hopping continues until the queue is
                            // cleared.
                            int cnt = sebCnt_ % SEB_H_GOALGLAD_ANIME[1];
                            float vt = GameUtil.SetVStop(8f, SEB_H_GOALGLAD_ANIME[0] / 2);
                            float at = GameUtil.SetAStop(8f, SEB_H_GOALGLAD_ANIME[0] / 2);
                            pos_.y_ = vt * cnt + at * cnt * (cnt + 1) / 2;
                            if (pos_.y_ < 0)
                            {   // 地面下
                                pos_.y_ = 0;
                            }
                            break;

                        case SCR_GOAL_SAD:
                            script_.RemoveElementAt(0);
                            continue;


                        ////////////////
                        // トレーニング用
                        case SCR_TRA_MOVEGOALPOS:
                            // Arrival is a rectangle overlap in the x-z plane between the player
                            // box and the goal box. Both boxes come from UserData collision data
                            // at index 5, offset from pos_ and goalPos_, and y plays no part.
                            int[] gl = udat_.GetCollisionData(/*TPlayer*/0, 5);
                            int[] go = udat_.GetCollisionData(/*TPlayer*/1, 5);
                            if (GameUtil.ChRectHitRect(pos_.x_ + gl[0], pos_.z_ + gl[1], gl[2], gl[3], goalPos_.x_ + go[0], goalPos_.z_ + go[1], go[2], go[3], true))
                            {   // 目標地点に到達している
                                script_.RemoveElementAt(0);
                                continue;
                            }
                            else
                            {   // 到達目標にまだ移動していない
                                // Walk speed 50 is used when there is no group area or while the
                                // area is in STATE_NEW_MAIN. Any other area state makes the player
                                // run at 60.
                                int moveS = 50;
                                bool run = false;
                                if (tGroupArea_ != null && tGroupArea_.state_ != TGroupArea.STATE_NEW_MAIN)
                                {
                                    moveS = 60;
                                    run = true;
                                }
                                // The command stays at the head and Move is called again every
                                // frame until the boxes overlap.
                                Move(goalPos_, -1, moveS, run);
                            }
                            break;

                        case SCR_TRA_MOVEGOALPOS_SET:
                            // Works like SCR_TRA_MOVEGOALPOS, except that goalPos_ x and z are
                            // first taken from the command. The target is therefore reapplied
                            // every frame, even if something else changed goalPos_.
                            goalPos_.x_ = s[1];
                            goalPos_.z_ = s[2];
                            int[] gg = udat_.GetCollisionData(/*TPlayer*/0, 5);
                            int[] gl1 = udat_.GetCollisionData(/*TPlayer*/1, 5);
                            if (GameUtil.ChRectHitRect(pos_.x_ + gg[0], pos_.z_ + gg[1], gg[2], gg[3], goalPos_.x_ + gl1[0], goalPos_.z_ + gl1[1], gl1[2], gl1[3], true))
                            {   // 目標地点に到達している
                                script_.RemoveElementAt(0);
                                continue;
                            }
                            else
                            {   // 到達目標にまだ移動していない
                                int moveS = 50;
                                bool run = false;
                                if (tGroupArea_ != null && tGroupArea_.state_ != TGroupArea.STATE_NEW_MAIN)
                                {
                                    moveS = 60;
                                    run = true;
                                }
                                Move(goalPos_, -1, moveS, run);
                            }
                            break;

                        // 送球パス
                        case SCR_TRA_BALLPASS:
                            // The second GetBall argument here and in the later drill cases runs
                            // from 0 to 8, in the order and with the values of GB_TYPE_PASS
                            // through GB_TYPE_SHOOT_OLDER. The pass data is set on the ball before
                            // ReleaseBall.
                            TBall ballPasser = tGroupArea_.GetBall(this, 0);
                            ballPasser.SetPassDataTraining(this, 0, false);
                            ballPasser.ReleaseBall(this);

                            // The queued follow-ups are: seb_ 1 for the kick, an optional
                            // experience step, a wait of the kick animation's last entry, seb_ 0
                            // for standing, then SCR_TRA_BALLWAIT. A pass therefore always ends
                            // with this player waiting for the return ball.
                            AddCommandChangeSeb(/*SCR_SETA_KICK*/1);    // 蹴りに
                            // きまぐれで
                            if (GameUtil.Random(100) < 8)
                            {
                                // A draw from Random(100) under 8 adds an experience step to this
                                // pass.
                                AddCommandGetTPoint();
                            }
                            AddCommandWait(SEB_H_KICK_ANIME[SEB_H_KICK_ANIME.Length - 1]);
                            AddCommandChangeSeb(/*SEB_H_STND*/0);       // たちものに
                            AddCommandTrainingBallWait();               // ボールまち
                            script_.RemoveElementAt(0);
                            continue;

                        // ボールをまつ
                        case SCR_TRA_BALLWAIT:
                            TBall ballWaiter = tGroupArea_.GetBall(this, 1);
                            // Nothing happens until the ball's flag 8 is set, which the case's own
                            // comment calls the kicked state. Until then the command stays and the
                            // player does not move.
                            if (BitUtil.Check(ballWaiter.flag_, 8))
                            {   // キックされたレシーブ
                                int[] glw = udat_.GetCollisionData(/*TPlayer*/0, /*STC_BODY*/0);
                                int[] gow = udat_.GetCollisionData(/*TBall*/1, /*TBAC_CENTER*/1);
                                if (GameUtil.ChRectHitRect(pos_.x_ + glw[0], pos_.z_ + glw[1], glw[2], glw[3], ballWaiter.pos_.x_ + gow[0], ballWaiter.pos_.z_ + gow[1], gow[2], gow[3], true))
                                {   // キックされたボールに触れている
                                    // Touching the kicked ball hands it to this player first. The
                                    // bounce-off branch below then releases it again.
                                    ballWaiter.ReceiveBall(this);
                                    // ランダムで受け流し
                                    if (GameUtil.Random(100) < 10)
                                    {
                                        // A draw under 10 of 100 makes the ball bounce off.
                                        // receive_wait is doubled, and the ball flies at speed 7
                                        // in a random heading rY and at an upward angle rZ of 10
                                        // plus Random(20), falling under LIFT_AY. Speed 7 is split
                                        // by rZ into vertical and horizontal parts, and the
                                        // horizontal part is split by rY into x and z.
                                        ballWaiter.ReleaseBall(this);
                                        ballWaiter.receive_wait *= 2;
                                        int rY = GameUtil.Random(360);
                                        int rZ = GameUtil.Random(20) + 10;
                                        float vs = 7 * GameUtil.Sin(rZ);
                                        float vx = 7 * GameUtil.Cos(rZ) * GameUtil.Cos(rY);
                                        float vz = 7 * GameUtil.Cos(rZ) * GameUtil.Sin(rY);
                                        ballWaiter.v_.Set(vx, vs, vz);
                                        ballWaiter.a_.Set(0, LIFT_AY, 0);

                                        AddCommandWait(14);
                                        AddCommandTrainingBallChase();
                                        // After the chase, the player returns to its side of the
                                        // court. The value 10 + group*80 on a 0 to 99 scale is
                                        // mapped across the court width, so group 0 goes near the
                                        // left edge and group 1 near the right, at the court's
                                        // center z.
                                        int x = (int)GameUtil.RateConvert(10 + trainingId_[TPlayer.TID_GROUP] * 80, 0, 99, tGroupArea_.centerPos_.x_ - tGroupArea_.coatW_ / 2, tGroupArea_.centerPos_.x_ + tGroupArea_.coatW_ / 2, true);
                                        int z = (int)tGroupArea_.centerPos_.z_;
                                        AddCommandTrainigMoveGoalPosSet(x, z);
                                        // Group 0 then faces direction 1 and group 1 faces
                                        // direction 3 before the next pass.
                                        AddCommandChangeDirect(1 + trainingId_[TPlayer.TID_GROUP] * 2);
                                        AddCommandWait(GameUtil.Random(10) + 4);
                                        AddCommandTrainingBallKick();
                                    }
                                    else
                                    {
                                        // Otherwise the ball is kept and passed back after a short
                                        // wait of 4 plus Random(10).
                                        AddCommandWait(GameUtil.Random(10) + 4);    // たまに見る
                                        AddCommandTrainingBallKick();               // 早めに受け止めている
                                    }
                                    script_.RemoveElementAt(0);
                                    continue;
                                }
                            }
                            // This is reached while the ball is either not kicked or not touching.
                            // The command stays and is tried again next frame.
                            break;

                        // ボール追跡追いかける
                        case SCR_TRA_BALLCHASE:
                            // Each frame the player heads for the ball's current position. Only a
                            // touch while the ball's flag 8 is set ends the chase.
                            TBall ballChaser = tGroupArea_.GetBall(this, 2);
                            int[] glwc = udat_.GetCollisionData(/*TPlayer*/0, /*STC_BODY*/0);
                            int[] gowc = udat_.GetCollisionData(/*TBall*/1, /*TBAC_CENTER*/1);
                            if (GameUtil.ChRectHitRect(pos_.x_ + glwc[0], pos_.z_ + glwc[1], glwc[2], glwc[3], ballChaser.pos_.x_ + gowc[0], ballChaser.pos_.z_ + gowc[1], gowc[2], gowc[3], true))
                            {   // 目標地点に到達している
                                // Touching a ball whose flag 8 is clear neither receives it nor
                                // moves the player. The player waits beside the ball until that
                                // flag is set.
                                if (BitUtil.Check(ballChaser.flag_, 8))
                                {   // キックされたレシーブ
                                    ballChaser.ReceiveBall(this);
                                    script_.RemoveElementAt(0);
                                    continue;
                                }
                            }
                            else
                            {   // 到達目標にまだ移動していない
                                // This Move overload takes only the target and -1, unlike the
                                // goal-position moves, which also pass a speed and a run flag.
                                Move(ballChaser.pos_, -1);
                            }
                            break;

                        // リフティング
                        case SCR_TRA_LIFTING:
                            TBall ballLifter = tGroupArea_.GetBall(this, 3);
                            // The next touch is picked from left kick, right kick and head (0 to
                            // 2).
                            int lift_id = GameUtil.Random(3);
                            // ランダムで失敗
                            if (GameUtil.Random(100) < 10)
                            {
                                // Failure is drawn first, and the experience draw happens only
                                // when it does not hit. With even draws the experience chance is
                                // therefore 90% times 8%, about 7.2% per touch.
                                lift_id = LIFT_FAIL;
                            }
                            else if (GameUtil.Random(100) < 8)
                            {
                                AddCommandGetTPoint();
                            }
                            int time = 10;
                            if (lift_id != LIFT_FAIL)
                            {
                                // time is the ball's flight in frames, read from LIFTING_TIME with
                                // the previous touch as row and the new touch as column. For
                                // example, a right kick (column 1) after a left kick (row 0) gets
                                // 24 frames.
                                time = LIFTING_TIME[s[1]][lift_id];
                                // vy is solved from the per-frame height sum so the ball reaches
                                // the LIFTING_POS height after time frames: target - start = vy*t
                                // + LIFT_AY*t*(t+1)/2. From height 7 to the head's 22 in 16
                                // frames, vy = 15/16 + 0.45*17/2 = 4.7625.
                                float vy = (LIFTING_POS[lift_id].y_ - ballLifter.pos_.y_) / time - LIFT_AY * (time + 1) / 2;
                                // The x speed closes the gap between the ball and the player's x
                                // plus the touch offset in the same number of frames, and the z
                                // speed is 0. The target height is absolute, while the target x is
                                // relative to pos_.x_.
                                float vx = (pos_.x_ + LIFTING_POS[lift_id].x_ - ballLifter.pos_.x_) / time;
                                ballLifter.v_.Set(vx, vy, 0);
                                ballLifter.a_.Set(0, LIFT_AY, 0);
                            }
                            else
                            {
                                // A failed touch sends the ball off at speed 7 in a random
                                // heading. Its angle is Random(60) minus 45, so it can point below
                                // level.
                                int rY = GameUtil.Random(360);
                                int rZ = GameUtil.Random(60) - 45;
                                float vs = 7 * GameUtil.Sin(rZ);
                                float vx = 7 * GameUtil.Cos(rZ) * GameUtil.Cos(rY);
                                float vz = 7 * GameUtil.Cos(rZ) * GameUtil.Sin(rY);
                                ballLifter.v_.Set(vx, vs, vz);
                                ballLifter.a_.Set(0, LIFT_AY, 0);
                            }
                            if (lift_id == 0)
                            {
                                // For a kick the waits add up to time + 5. The player waits out
                                // most of the flight, turns (2 for a left kick, 1 for a right
                                // kick), waits 5, holds seb_ 1 for the kick animation's last entry
                                // minus 1, stands, and queues the next touch with this one as its
                                // row.
                                AddCommandWait(time - (SEB_H_KICK_ANIME[SEB_H_KICK_ANIME.Length - 1] - 1));
                                AddCommandChangeDirect(2);
                                AddCommandWait(5);
                                AddCommandChangeSeb(1);
                                AddCommandWait(SEB_H_KICK_ANIME[SEB_H_KICK_ANIME.Length - 1] - 1);
                                AddCommandChangeSeb(0);
                                AddCommandLifting(lift_id);
                            }
                            else if (lift_id == 1)
                            {
                                AddCommandWait(time - (SEB_H_KICK_ANIME[SEB_H_KICK_ANIME.Length - 1] - 1));
                                AddCommandChangeDirect(1);
                                AddCommandWait(5);
                                AddCommandChangeSeb(1);
                                AddCommandWait(SEB_H_KICK_ANIME[SEB_H_KICK_ANIME.Length - 1] - 1);
                                AddCommandChangeSeb(0);
                                AddCommandLifting(lift_id);
                            }
                            else if (lift_id == 2)
                            {
                                // A header waits time - 9, drops flag 2 for 14 frames and turns it
                                // back on. This again totals time + 5 before the next touch.
                                AddCommandWait(time - 14 + 5);
                                AddCommandFlagOff(2);
                                AddCommandWait(14);
                                AddCommandFlagOn(2);
                                AddCommandLifting(lift_id);
                            }
                            else if (lift_id == LIFT_FAIL)
                            {
                                // On a miss, the lifting flag is cleared and the ball is freed
                                // with a doubled receive_wait. The player waits 14 frames, chases
                                // the ball, and returns to a spot at 30 + group*40 of the court
                                // width (30 for group 0, 70 for group 1). It then sets the flag
                                // again, faces 2 and restarts with the left-kick row.
                                flag_ = BitUtil.Off(flag_, FLG_TRA_LIFTING);
                                ballLifter.ReleaseBall(this);
                                ballLifter.receive_wait *= 2;
                                AddCommandWait(14);
                                AddCommandLiftingBallChase();
                                int x = (int)GameUtil.RateConvert(30 + trainingId_[TPlayer.TID_GROUP] * 40, 0, 99, tGroupArea_.centerPos_.x_ - tGroupArea_.coatW_ / 2, tGroupArea_.centerPos_.x_ + tGroupArea_.coatW_ / 2, true);
                                int z = (int)tGroupArea_.centerPos_.z_;
                                AddCommandTrainigMoveGoalPosSet(x, z);
                                AddCommandFlagOn(FLG_TRA_LIFTING);
                                AddCommandChangeDirect(2);
                                AddCommandLifting(LIFT_LEFTKICK);
                            }
                            // In every branch the current command is removed, and the newly queued
                            // commands start in this same frame.
                            script_.RemoveElementAt(0);
                            continue;

                        // リフティング ボール追跡
                        case SCR_TRA_LIFTING_BALLCHASE:
                            // The same chase as SCR_TRA_BALLCHASE, with GetBall's lifting-failure
                            // value 4.
                            TBall ballLifterChaser = tGroupArea_.GetBall(this, 4);
                            int[] glls = udat_.GetCollisionData(/*TPlayer*/0, /*STC_BODY*/0);
                            int[] glos = udat_.GetCollisionData(/*TBall*/1, /*TBAC_CENTER*/1);
                            if (GameUtil.ChRectHitRect(pos_.x_ + glls[0], pos_.z_ + glls[1], glls[2], glls[3], ballLifterChaser.pos_.x_ + glos[0], ballLifterChaser.pos_.z_ + glos[1], glos[2], glos[3], true))
                            {   // 目標地点に到達している
                                if (BitUtil.Check(ballLifterChaser.flag_, 8))
                                {   // キックされたレシーブ
                                    ballLifterChaser.ReceiveBall(this);
                                    script_.RemoveElementAt(0);
                                    continue;
                                }
                            }
                            else
                            {   // 到達目標にまだ移動していない
                                Move(ballLifterChaser.pos_, -1);
                            }
                            break;

                        // ドリブルで移動トレーニング
                        case SCR_TRA_DRIBBLE:
                            data.PlayerData tdPdata = apdat_.pData_[pData_id_];
                            // paramPhysical_[2] from this player's PlayerData, on a 0 to 1000
                            // scale, sets how tightly the cones are rounded.
                            int tdPhysical = tdPdata.paramPhysical_[2];
                            // コーナーとの相対座標
                            float tdParX = GameUtil.RateConvert(tdPhysical, 0, 1000, CORN_AROUND_POS[dpoint][0].x_, CORN_AROUND_POS[dpoint][1].x_, true);
                            float tdParZ = GameUtil.RateConvert(tdPhysical, 0, 1000, CORN_AROUND_POS[dpoint][0].z_, CORN_AROUND_POS[dpoint][1].z_, true);
                            // The target is the current cone in traPos_ plus the blended offset.
                            // dcorn selects the cone and is below CORN_NUM here, so traPos_ needs
                            // at least four points.
                            goalPos_.Set(tGroupArea_.traPos_[dcorn]);
                            goalPos_.x_ += tdParX;
                            // The z offset is added for even cones and subtracted for odd ones, so
                            // consecutive cones are rounded on opposite sides.
                            if (dcorn % 2 == 0) { goalPos_.z_ += +tdParZ; }
                            else { goalPos_.z_ += -tdParZ; }
                            int[] tdgl = udat_.GetCollisionData(/*TPlayer*/0, 5);
                            int[] tdgo = udat_.GetCollisionData(/*TPlayer*/1, 5);
                            if (GameUtil.ChRectHitRect(pos_.x_ + tdgl[0], pos_.z_ + tdgl[1], tdgl[2], tdgl[3], goalPos_.x_ + tdgo[0], goalPos_.z_ + tdgo[1], tdgo[2], tdgo[3], true))
                            {   // 目標地点に到達している
                                // Reaching a point advances dpoint. Unless the last cone is done,
                                // this branch ends in break, so the new target takes effect next
                                // frame.
                                dpoint ++;
                                // After the fourth point, dpoint wraps to 0 and dcorn moves to the
                                // next cone. Once all CORN_NUM cones are done, dcorn stays at
                                // CORN_NUM until SCR_TRA_DRIBBLE_OLDER resets it.
                                if (dpoint == CORN_AROUND_POS.Length)
                                {   // 一周ポイント
                                    dpoint = 0;
                                    dcorn++;
                                    if (dcorn == CORN_NUM)
                                    {
                                        // ボールリリース
                                        TBall dball = tGroupArea_.GetBall(this, 5);
                                        // The ball is released and its flag 1 set.
                                        // SCR_TRA_DRIBBLE_OLDER clears that flag on the ball it
                                        // hands to the head of the line.
                                        dball.ReleaseBall(this);
                                        dball.flag_ = BitUtil.On(dball.flag_, 1);
                                        AddCommandGetTPoint();
                                        AddCommandDribbleOlderRegist(); // おっさん待ちに行く
                                        // The player joins the waiting list first. It then walks
                                        // through two fixed points, CORN_LEN_X past the last cone
                                        // and CORN_LEN_X before the first, each GOAL_W beyond the
                                        // first cone in z, before going to its place in line.
                                        AddCommandTrainigMoveGoalPosSet((int)(tGroupArea_.traPos_[tGroupArea_.traPos_.Length - 1].x_ + CORN_LEN_X), (int)(tGroupArea_.traPos_[0].z_ + GOAL_W));
                                        AddCommandTrainigMoveGoalPosSet((int)(tGroupArea_.traPos_[0].x_ - CORN_LEN_X), (int)(tGroupArea_.traPos_[0].z_ + GOAL_W));
                                        AddCommandDribbleOlder();   // おっさんにいく
                                        script_.RemoveElementAt(0);
                                        continue;
                                    }
                                }
                            }
                            else
                            {   // 到達目標にまだ移動していない
                                Move(goalPos_, -1);
                            }
                            break;

                        // おっさんドリブルトレーニング
                        case SCR_TRA_DRIBBLE_OLDER:
                            // The index in older_vec is this player's place in line. It is read
                            // every frame, so when the head leaves, every later target moves one
                            // place forward.
                            int old_num = tGroupArea_.older_vec.IndexOf(this);
                            goalPos_.Set(tGroupArea_.traPos_[0]);
                            goalPos_.x_ -= CORN_LEN_X;
                            // Places start CORN_LEN_X before the first cone in x and are spaced
                            // CORN_LEN_X apart in z.
                            goalPos_.z_ += old_num * CORN_LEN_X;
                            int[] gmlo = udat_.GetCollisionData(/*TPlayer*/0, 5);
                            int[] gmoo = udat_.GetCollisionData(/*TPlayer*/1, 5);
                            if (GameUtil.ChRectHitRect(pos_.x_ + gmlo[0], pos_.z_ + gmlo[1], gmlo[2], gmlo[3], goalPos_.x_ + gmoo[0], goalPos_.z_ + gmoo[1], gmoo[2], gmoo[3], true))
                            {   // 目標地点に到達している
                                direct_ = 2;
                                // Only the head of the line takes a ball and starts, and only once
                                // trainingWait_ has run down to 0 or below.
                                if (old_num == 0 && tGroupArea_.trainingWait_ <= 0)
                                {
                                    TBall dball = tGroupArea_.GetBall(this, 6);
                                    // With no ball available, Script returns true, the only path
                                    // that does so, and the command stays for the next frame.
                                    if (dball == null) { return true; }
                                    dball.ReceiveBall(this);
                                    dball.flag_ = BitUtil.Off(dball.flag_, 1);
                                    // Removing this player makes the next one in older_vec the
                                    // head of the line.
                                    tGroupArea_.older_vec.RemoveElementAt(old_num);
                                    // The group's next start waits 40 frames
                                    // on trainingWait_.
                                    tGroupArea_.trainingWait_ = 40;
                                    // dcorn and dpoint are reset so the new run starts at the
                                    // first cone's first point.
                                    dcorn = dpoint = 0;
                                    AddCommandDribble();
                                    script_.RemoveElementAt(0);
                                    continue;
                                }
                            }
                            else
                            {   // 到達目標にまだ移動していない
                                Move(goalPos_, -1);
                            }
                            break;
                        case SCR_TRA_DRIBBLE_OLDERREGIST:
                            // Registration happens once per lap, so the order in which players
                            // reach this command sets the order of the line.
                            tGroupArea_.older_vec.AddElement(this);
                            script_.RemoveElementAt(0);
                            continue;

                        // シュート
                        case SCR_TRA_SHOOT:
                            data.PlayerData tsPdata = apdat_.pData_[pData_id_];
                            int tsPhysical = 100;
                            // SetShoot aims the ball at traPos_[2] before the ball is released.
                            TBall tsball = tGroupArea_.GetBall(this, 7);
                            tsball.SetShoot(this, tGroupArea_.traPos_[2]);
                            tsball.ReleaseBall(this);
                            AddCommandChangeSeb(1);    // 蹴りに
                            AddCommandWait(SEB_H_KICK_ANIME[SEB_H_KICK_ANIME.Length - 1]);
                            AddCommandChangeSeb(0);       // たちものに
                            // After the kick and a 6-frame look, the shooter earns experience and
                            // joins the shooting line. The drill therefore cycles through shoot,
                            // wait in line, move to the shot point and shoot again.
                            AddCommandWait(6);                        // ルックアップ
                            AddCommandGetTPoint();
                            AddCommandShootOlderRegist();   // おっさん移動から開始
                            AddCommandShootOlder();
                            script_.RemoveElementAt(0);
                            continue;

                        case SCR_TRA_SHOOT_OLDER:
                            // The shooting line runs along x from traPos_[0], CORN_LEN_X per
                            // place.
                            int so_num = tGroupArea_.older_vec.IndexOf(this);
                            goalPos_.Set(tGroupArea_.traPos_[0]);
                            goalPos_.x_ -= so_num * CORN_LEN_X;
                            int[] glso = udat_.GetCollisionData(/*TPlayer*/0, 5);
                            int[] goso = udat_.GetCollisionData(/*TPlayer*/1, 5);
                            if (GameUtil.ChRectHitRect(pos_.x_ + glso[0], pos_.z_ + glso[1], glso[2], glso[3], goalPos_.x_ + goso[0], goalPos_.z_ + goso[1], goso[2], goso[3], true))
                            {   // 目標地点に到達している
                                direct_ = 1;
                                // Players in line face 1. The head instead faces 0 or 2, depending
                                // on whether the shot point traPos_[1] lies at higher or lower z
                                // than traPos_[0].
                                if (so_num == 0)
                                {
                                    if (tGroupArea_.traPos_[1].z_ > tGroupArea_.traPos_[0].z_)
                                    {
                                        direct_ = 0;
                                    }
                                    else
                                    {
                                        direct_ = 2;
                                    }
                                }
                                // The head starts once trainingWait_ allows it: it takes a ball,
                                // leaves the line and sets the wait to 50 for the next shooter.
                                if (so_num == 0 && tGroupArea_.trainingWait_ <= 0)
                                {
                                    TBall sball = tGroupArea_.GetBall(this, 8);
                                    sball.ReceiveBall(this);
                                    sball.flag_ = BitUtil.Off(sball.flag_, 1);
                                    tGroupArea_.older_vec.RemoveElementAt(so_num);
                                    tGroupArea_.trainingWait_ = 50;

                                    int sky = 0;
                                    // Players whose area id is odd face 2 at the shot point, and
                                    // all others face 0.
                                    if (trainingId_[TPlayer.TID_AREA] % 2 == 1) { sky = 2; }
                                    // The head walks to the shot point, turns, waits 12 frames and
                                    // shoots, which chains back into SCR_TRA_SHOOT.
                                    AddCommandTrainigMoveGoalPosSet((int)tGroupArea_.traPos_[1].x_, (int)tGroupArea_.traPos_[1].z_);    // シュート地点に移動し...
                                    AddCommandChangeDirect(sky);
                                    AddCommandWait(12);
                                    AddCommandShoot();
                                    script_.RemoveElementAt(0);
                                    continue;
                                }
                            }
                            else
                            {   // 到達目標にまだ移動していない
                                Move(goalPos_, -1);
                            }
                            break;
                        case SCR_TRA_SHOOT_OLDERREGIST:
                            tGroupArea_.older_vec.AddElement(this);
                            script_.RemoveElementAt(0);
                            continue;

                        // シュート GK
                        case SCR_TRA_SHOOT_GK:
                            // ボール探索＆セーブ移行動作
                            for (int i = 0; i < tGroupArea_.tBallList_.Size(); i++)
                            {
                                // The keeper checks each ball in the group and skips those for
                                // which ChBallDirectHere is false.
                                TBall tball = (TBall)tGroupArea_.tBallList_.ElementAt(i);
                                if (!tball.ChBallDirectHere(this)) { continue; }
                                int timeGoal = tball.GetToGoalLineTime(this);
                                // A save starts when the ball will reach the goal line in more
                                // than 0 and fewer than half of SEB_H_SAVING_ANIME[0] frames,
                                // using integer math. With 15, that limit is 7.
                                if (timeGoal > 0 && timeGoal < SEB_H_SAVING_ANIME[0] * 5 / 10)
                                {
                                    // Flag 8 is turned on at once, so the waiting block below is
                                    // skipped in this frame.
                                    flag_ = BitUtil.On(flag_, 8);
                                    AddCommandChangeSeb(14);
                                    AddCommandTraSaving();
                                    // seb_startPos, seb_v and seb_ay set here drive
                                    // SCR_TRA_SHOOT_SAVING. The seb_ change queued before it
                                    // zeroes sebCnt_, so the dive is computed from t = 0.
                                    seb_startPos.Set(pos_);
                                    // The vertical speed and fall rate come from SetVStop and
                                    // SetAStop for 10 over half of the first animation entry.
                                    seb_v.y_ = GameUtil.SetVStop(10f, SEB_H_SAVING_ANIME[0] / 2);       // ベクトル変更
                                    seb_ay = GameUtil.SetAStop(10f, SEB_H_SAVING_ANIME[0] / 2); // ベクトル変更
                                    // The horizontal speed is set to reach the ball's g1 x in half
                                    // of the first animation entry, and the z speed is 0.
                                    seb_v.x_ = (tball.g1.x_ - pos_.x_) / (SEB_H_SAVING_ANIME[0] / 2);
                                    seb_v.z_ = 0;
                                    // GK最大ジャンプ力制限
                                    float gkL = (float)JMath.Sqrt(seb_v.x_ * seb_v.x_ + seb_v.z_ * seb_v.z_);
                                    float gkV = data.PlayerData.GetKeeperJampMax(this) / 2f;
                                    if (gkL > gkV)
                                    {   // 超えてるから修正
                                        seb_v.x_ *= gkV / gkL;
                                        seb_v.z_ *= gkV / gkL;
                                    }
                                    //
                                    if (gkL < 1.5f)
                                    {   // 直線シュートだ。
                                        // The facing choice uses gkL from before the cap. Under
                                        // 1.5 the keeper faces the goal: 2 when the area's pId_ is
                                        // 2, and 0 otherwise. Otherwise it faces 3 for a dive
                                        // toward negative x and 1 for one toward positive x.
                                        if (tGroupArea_.tArea_.pId_ == 2)
                                        {   // 左向きゴールだ
                                            direct_ = 2;
                                        }
                                        else
                                        {   // 右向きゴールだ
                                            direct_ = 0;
                                        }
                                    }
                                    else if (seb_v.x_ < 0)
                                    {   // 左
                                        direct_ = 3;
                                    }
                                    else
                                    {   // 右
                                        direct_ = 1;
                                    }
                                    // Removing the GK command leaves the queued seb_ change and
                                    // save at the front. This break ends only the ball loop, so
                                    // the first qualifying ball wins, Script returns false, and
                                    // the dive starts next frame.
                                    script_.RemoveElementAt(0);
                                    break;
                                }
                            }
                            // ボールが来てないときの待機
                            if (!BitUtil.Check(flag_, 8))
                            {
                                // With no save started, the keeper takes a spot 30 in z from
                                // traPos_[2]: toward negative z when pId_ is 2, toward positive z
                                // otherwise. It faces the matching direction once there.
                                int[] glsg = udat_.GetCollisionData(/*TPlayer*/0, 5);
                                int[] gosg = udat_.GetCollisionData(/*TPlayer*/1, 5);
                                goalPos_.Set(tGroupArea_.traPos_[2]);
                                if (tGroupArea_.tArea_.pId_ == 2)
                                {   // 左向きゴールだ
                                    goalPos_.z_ += -30f;
                                }
                                else
                                {   // 右向きゴールだ
                                    goalPos_.z_ += 30f;
                                }
                                if (GameUtil.ChRectHitRect(pos_.x_ + glsg[0], pos_.z_ + glsg[1], glsg[2], glsg[3], goalPos_.x_ + gosg[0], goalPos_.z_ + gosg[1], gosg[2], gosg[3], true))
                                {   // 目標地点に到達している
                                    if (tGroupArea_.tArea_.pId_ == 2)
                                    {   // 左向きゴールだ
                                        direct_ = 2;
                                    }
                                    else
                                    {   // 右向きゴールだ
                                        direct_ = 0;
                                    }
                                }
                                else
                                {   // 到達目標にまだ移動していない
                                    Move(goalPos_, -1);
                                }
                            }
                            break;

                        // GKセーブ
                        case SCR_TRA_SHOOT_SAVING:
                            // セーブの最中のボールに修正を加える動作
                            if (BitUtil.Check(flag_, 8) && !BitUtil.Check(flag_, 4))
                            {
                                // While flag 8 is set and flag 4 is clear, each ball that
                                // ChBallDirectHere accepts goes through CollisionSaving.
                                for (int i = 0; i < tGroupArea_.tBallList_.Size(); i++)
                                {
                                    TBall tball = (TBall)tGroupArea_.tBallList_.ElementAt(i);
                                    if (!tball.ChBallDirectHere(this)) { continue; }
                                    CollisionSaving(tball);
                                }
                            }
                            // セーブ位置更新アニメーション
                            if (sebCnt_ < SEB_H_SAVING_ANIME[0])
                            {
                                // Position follows the same rise, third-speed glide and ground
                                // clamp as SCR_SAVING.
                                pos_.x_ = seb_startPos.x_ + seb_v.x_ * sebCnt_;
                                pos_.z_ = seb_startPos.z_ + seb_v.z_ * sebCnt_;
                                pos_.y_ = seb_v.y_ * sebCnt_ + seb_ay * sebCnt_ * (sebCnt_ + 1) / 2;
                            }
                            else
                            {
                                pos_.x_ = seb_startPos.x_ + seb_v.x_ * SEB_H_SAVING_ANIME[0] + seb_v.x_ / 3 * (sebCnt_ - SEB_H_SAVING_ANIME[0]);
                                pos_.z_ = seb_startPos.z_ + seb_v.z_ * SEB_H_SAVING_ANIME[0] + seb_v.z_ / 3 * (sebCnt_ - SEB_H_SAVING_ANIME[0]);
                                pos_.y_ = seb_v.y_ * sebCnt_ + seb_ay * sebCnt_ * (sebCnt_ + 1) / 2;
                                if (pos_.y_ < 0)
                                {   // 地面下
                                    pos_.y_ = 0;
                                }
                            }
                            // 保持しているボール
                            TBall ball = null;
                            // With flag 4 set, the list is searched for the ball whose t_owner_
                            // has this player's trainingId_[0], so that ball can be released at
                            // the end.
                            if (BitUtil.Check(flag_, 4))
                            {
                                for (int i = 0; i < tGroupArea_.tBallList_.Size(); i++)
                                {
                                    ball = (TBall)tGroupArea_.tBallList_.ElementAt(i);
                                    if (ball.t_owner_ != null && ball.t_owner_.trainingId_[0] == trainingId_[0]) { break; }
                                }
                            }
                            // 終了している
                            if (sebCnt_ >= SEB_H_SAVING_ANIME[SEB_H_SAVING_ANIME.Length - 1])
                            {
                                // When the animation ends, the keeper gains experience, lets go of
                                // the ball, clears flag 8, stands with seb_ 0 and requeues
                                // SCR_TRA_SHOOT_GK. Keeping goal therefore loops until the queue
                                // is cleared.
                                AddCommandGetTPoint();
                                if (ball != null) { ball.ReleaseBall(this); }
                                flag_ = BitUtil.Off(flag_, 8);
                                AddCommandChangeSeb(0);
                                AddCommandShootGK();    //GKにもどり
                                script_.RemoveElementAt(0);
                                continue;
                            }
                            break;

                        // ランニング 開始
                        case SCR_TRA_RUNNING_REGIST:
                            // seb_ is set directly to 10 for the lap, without the sebCnt_ and
                            // frame_ reset that SCR_CHANGE_SEB performs.
                            seb_ = 10;
                            int bl_num = 0;
                            int set_num = 0;
                            // The position is sorted into a 3 by 3 grid against the court box.
                            // bl_num is 0, 1 or 2 for left, inside or right in x, and set_num is
                            // 0, 1 or 2 for top, inside or bottom in z. A point exactly on any
                            // edge counts as outside.
                            if (pos_.x_ >= tGroupArea_.centerPos_.x_ + tGroupArea_.coatW_ / 2)
                            {   // 右
                                bl_num = 2;
                            }
                            else if (pos_.x_ > tGroupArea_.centerPos_.x_ - tGroupArea_.coatW_ / 2)
                            {   // 中
                                bl_num = 1;
                            }
                            else
                            {   // 左
                                bl_num = 0;
                            }
                            if (pos_.z_ >= tGroupArea_.centerPos_.z_ + tGroupArea_.coatH_ / 2)
                            {   // 上
                                set_num = 0;
                            }
                            else if (pos_.z_ > tGroupArea_.centerPos_.z_ - tGroupArea_.coatH_ / 2)
                            {   // 中
                                set_num = 1;
                            }
                            else
                            {   // 下
                                set_num = 2;
                            }
                            // Outside coordinates snap to the nearest court edge and inside ones
                            // stay as they are, so the player first walks straight to the edge. A
                            // player already inside the box stands on its goal.
                            if (bl_num == 0)
                            {   // 左端
                                goalPos_.x_ = tGroupArea_.centerPos_.x_ - tGroupArea_.coatW_ / 2;
                            }
                            else if (bl_num == 1)
                            {   // そのまま
                                goalPos_.x_ = pos_.x_;
                            }
                            else
                            {   // 右端
                                goalPos_.x_ = tGroupArea_.centerPos_.x_ + tGroupArea_.coatW_ / 2;
                            }
                            if (set_num == 0)
                            {   // 上端
                                goalPos_.z_ = tGroupArea_.centerPos_.z_ + tGroupArea_.coatH_ / 2;
                            }
                            else if (set_num == 1)
                            {   // そのまま
                                goalPos_.z_ = pos_.z_;
                            }
                            else
                            {   // 下端
                                goalPos_.z_ = tGroupArea_.centerPos_.z_ - tGroupArea_.coatH_ / 2;
                            }
                            int[] gmlr = udat_.GetCollisionData(/*TPlayer*/0, 5);
                            int[] gmor = udat_.GetCollisionData(/*TPlayer*/1, 5);
                            // goalPos_ is rebuilt from pos_ every frame, so once the player
                            // crosses into the inside band on an axis, that axis matches at once.
                            if (GameUtil.ChRectHitRect(pos_.x_ + gmlr[0], pos_.z_ + gmlr[1], gmlr[2], gmlr[3], goalPos_.x_ + gmor[0], goalPos_.z_ + gmor[1], gmor[2], gmor[3], true))
                            {   // 目標地点に到達している
                                // vect numbers the grid cell as bl_num + set_num*3: 0 top-left, 1
                                // top, 2 top-right, 3 left, 4 inside, 5 right, 6 bottom-left, 7
                                // bottom, 8 bottom-right. Cells 1 and 2 pick side 0, cells 0 and 3
                                // pick side 3, cells 6 and 7 pick side 2, and cells 5 and 8 pick
                                // side 1.
                                int vect = bl_num + set_num * 3;
                                int ran_run = 0;
                                if (vect == 1 || vect == 2)
                                {
                                    ran_run = 0;
                                }
                                else if (vect == 0 || vect == 3)
                                {
                                    ran_run = 3;
                                }
                                else if (vect == 6 || vect == 7)
                                {
                                    ran_run = 2;
                                }
                                else if (vect == 8 || vect == 5)
                                {
                                    ran_run = 1;
                                }
                                else
                                {
                                    // Only the inside cell 4 reaches this branch, where the side
                                    // is drawn from Random(4).
                                    ran_run = GameUtil.Random(4);
                                }
                                // 外周に沿って次の位置を設定
                                if (ran_run == 0)
                                {   // 上
                                    // The first leg moves straight to the chosen side at the
                                    // current x or z. SCR_TRA_RUNNING then heads for the corner
                                    // with the same number.
                                    AddCommandTrainigMoveGoalPosSet((int)pos_.x_, (int)(tGroupArea_.centerPos_.z_ + tGroupArea_.coatH_ / 2));
                                }
                                else if (ran_run == 1)
                                {   // 右
                                    AddCommandTrainigMoveGoalPosSet((int)(tGroupArea_.centerPos_.x_ + tGroupArea_.coatW_ / 2), (int)pos_.z_);
                                }
                                else if (ran_run == 2)
                                {   // 下
                                    AddCommandTrainigMoveGoalPosSet((int)pos_.x_, (int)(tGroupArea_.centerPos_.z_ - tGroupArea_.coatH_ / 2));
                                }
                                else if (ran_run == 3)
                                {   // 左
                                    AddCommandTrainigMoveGoalPosSet((int)(tGroupArea_.centerPos_.x_ - tGroupArea_.coatW_ / 2), (int)pos_.z_);
                                }
                                AddCommandRunning(ran_run);
                                script_.RemoveElementAt(0);
                                continue;
                            }
                            else
                            {   // 到達目標にまだ移動していない
                                Move(goalPos_, -1);
                            }
                            break;

                        // ランニング 角から角へ
                        case SCR_TRA_RUNNING:
                            // Corners are numbered 0 top-left, 1 top-right, 2 bottom-right and 3
                            // bottom-left, taken from centerPos_ and the court width and height.
                            if (s[1] == 0)
                            {   // 左上
                                goalPos_.x_ = tGroupArea_.centerPos_.x_ - tGroupArea_.coatW_ / 2;
                                goalPos_.z_ = tGroupArea_.centerPos_.z_ + tGroupArea_.coatH_ / 2;
                            }
                            else if (s[1] == 1)
                            {   // 右上
                                goalPos_.x_ = tGroupArea_.centerPos_.x_ + tGroupArea_.coatW_ / 2;
                                goalPos_.z_ = tGroupArea_.centerPos_.z_ + tGroupArea_.coatH_ / 2;
                            }
                            else if (s[1] == 2)
                            {   // 右下
                                goalPos_.x_ = tGroupArea_.centerPos_.x_ + tGroupArea_.coatW_ / 2;
                                goalPos_.z_ = tGroupArea_.centerPos_.z_ - tGroupArea_.coatH_ / 2;
                            }
                            else if (s[1] == 3)
                            {   // 左下
                                goalPos_.x_ = tGroupArea_.centerPos_.x_ - tGroupArea_.coatW_ / 2;
                                goalPos_.z_ = tGroupArea_.centerPos_.z_ - tGroupArea_.coatH_ / 2;
                            }
                            int[] grl = udat_.GetCollisionData(/*TPlayer*/0, 5);
                            int[] gro = udat_.GetCollisionData(/*TPlayer*/1, 5);
                            if (GameUtil.ChRectHitRect(pos_.x_ + grl[0], pos_.z_ + grl[1], grl[2], grl[3], goalPos_.x_ + gro[0], goalPos_.z_ + gro[1], gro[2], gro[3], true))
                            {   // 目標地点に到達している
                                // Each corner reached gives experience and queues the previous
                                // corner number, wrapping around: 0 goes to 3, 3 to 2, 2 to 1 and
                                // 1 to 0. Laps therefore keep one direction until the queue is
                                // cleared.
                                int next_run = (s[1] - 1 + 4) % 4;
                                AddCommandGetTPoint();
                                AddCommandRunning(next_run);
                                script_.RemoveElementAt(0);
                                continue;
                            }
                            else
                            {   // 到達目標にまだ移動していない
                                Move(goalPos_, -1);
                            }
                            break;

                        // 経験値取得
                        case SCR_TRA_GET_TPOINT:
                            data.PlayerData tgPlayerData = apdat_.pData_[pData_id_];
                            // The level is read before UpdateStockExp, so a different value
                            // afterward means a level-up.
                            int tpLv = tgPlayerData.lv_;
                            int exp = tgPlayerData.UpdateStockExp();
                            if (exp > 0)
                            {   // 経験値のエフェクト
                                // The experience effect uses trainingId_[TID_ID] and appears only
                                // when some experience was granted.
                                apdat_.AddEffectExpUp(trainingId_[TID_ID], exp);
                            }
                            if (tpLv != tgPlayerData.lv_)
                            {   // レベルアップ
                                apdat_.AddEffectLvUp(main.AppData.EFF_EXPUP_TIME[1], trainingId_[TID_ID]);
                            }
                            script_.RemoveElementAt(0);
                            continue;

                        // テナントに入る
                        case SCR_TRA_TENANT_IN:
                            // Flag 1 is the one both draw methods check before drawing, so the
                            // player is no longer drawn once handed to SetTenantIn.
                            flag_ = BitUtil.On(flag_, 1);
                            udat_.SetTenantIn(this);
                            script_.RemoveElementAt(0);
                            continue;

                        // トレーニング監督の行動
                        case SCR_TRA_SVISOR_ACT:
                            int rnd_act = GameUtil.Random(100);   // ある程度、目的位置を決める
                            // One draw, rnd_act, feeds both axes, so the target lies on the line
                            // between MapMain.MOVE_POINT[8] and [9], not anywhere in the box they
                            // span.
                            float rnd_act_x = GameUtil.RateConvert(rnd_act, 0, 99, MapMain.MOVE_POINT[8].x_, MapMain.MOVE_POINT[9].x_, true);
                            float rnd_act_z = GameUtil.RateConvert(rnd_act, 0, 99, MapMain.MOVE_POINT[8].z_, MapMain.MOVE_POINT[9].z_, true);
                            AddCommandTrainigMoveGoalPosSet((int)rnd_act_x, (int)rnd_act_z);
                            // A wait of 25 plus a draw below 30, and a
                            // look-around when the draw out of 100 is below 30.
                            AddCommandWait(25 + GameUtil.Random(30));
                            if (GameUtil.Random(100) < 30)
                            {
                                AddCommandChangeDirect(GameUtil.Random(4));
                                AddCommandWait(20 + GameUtil.Random(10));
                            }
                            // The supervisor requeues its own act, so it wanders until the queue
                            // is cleared.
                            AddCommandSvisorAct();
                            script_.RemoveElementAt(0);
                            continue;
                    }
                    // Every break lands here: Script returns false, and the head command stays for
                    // the next call.
                    return false;
                }
                finally
                {
                    insertScriptIndex_ = -1;
                }
            }
            // An empty queue also returns false.
            return false;
        }

        //***********************************************************************
        // 更新
        //***********************************************************************
        public void Update_trainings()
        {
            /** アニメーションコマ */
            frame_ = (frame_ + 1) % int.MaxValue;
            /** セリフ継続時間 */
            sebCnt_ = (sebCnt_ + 1) % int.MaxValue;
            /** スクリプトによって動かす */
            Script();
            /** スクリーン座標 */
            Camera.ConvertGlobalToScreen(pos_, screen_pos_);
        }

        //***********************************************************************
        // 描画
        //***********************************************************************
        public void Draw_training(Graphics g)
        {
            // Drawing is skipped while flag 1 is set, which SCR_TRA_TENANT_IN and waits whose
            // third element is 1 turn on.
            if (BitUtil.Check(flag_, 1))
            {	// 使っていない
                return;
            }
            // camera_pos is filled from pos_. The shadow point copies only x and z and keeps
            // shadowPos_'s own y, so it does not rise when the player jumps.
            Camera.ConvertGlobalToCamera(pos_, camera_pos);

            shadowPos_.x_ = pos_.x_;
            shadowPos_.z_ = pos_.z_;
            // The visibility test that follows uses a 14 by 20 box, reaching 7 to each side of the
            // body point and 20 above it, checked against the game view.
            Camera.ConvertGlobalToCamera(shadowPos_, camera_pos_shadow);

            // カメラがオブジェクトを見えているか
            if (!GameUtil.ChRectHitRect(camera_pos[0] - 7, camera_pos[1] - 20, 14, 20, form.GameForm.VIEW_X, form.GameForm.VIEW_Y, form.GameForm.VIEW_W, form.GameForm.VIEW_H, false))
            {
                return;
            }
            // Draw depth is the shadow's screen y plus 1, so a jumping player sorts by its ground
            // spot, not by its raised body.
            int pos_z = camera_pos_shadow[1] + 1;
            bool dark = false;
            int spc_flag = flag_;
            // 影
            int offY = 1;
            // When seb_ is 11, the shadow is drawn with a y offset of 0 instead of 1.
            if (seb_ == 11) { offY = 0; }
            apdat_.InsertGameObject(8, 0, pos_z, 2, 0, 4, camera_pos_shadow[0], camera_pos_shadow[1] + offY, dark, 0);
            // スライディング砂
            if (seb_ == 5)
            {
                // Sand shows only while seb_ is 5 and steps one image every 3 counts of sebCnt_.
                // It therefore appears for counts 0 to 8, at the slide's start point.
                int anime = sebCnt_ / 3;
                if (anime <= 2)
                {
                    Camera.ConvertGlobalToCamera(seb_startPos, camera_pos_sliding);
                    apdat_.InsertGameObject(8, 0, pos_z, 10, 7, anime, camera_pos_sliding[0], camera_pos_sliding[1] + offY, dark, 0);
                }
            }
            //
            int imgPos = SetDrawParam(seb_, -1);
            // SetDrawParam picks the image for seb_, and the player is submitted under
            // trainingId_[TID_ID] with the same depth as its shadow.
            apdat_.InsertGameObject(2, trainingId_[TID_ID], pos_z, 0, 0, 0, camera_pos[0], camera_pos[1], dark, imgPos);
        }

        /** 監督の描画 */
        public void Draw_svisor(Graphics g)
        {
            // Follows the same steps as Draw_training, but without the sand effect, with the
            // shadow offset always 1, and with a SetDrawParam overload that also takes faceImg_
            // and bodyImg_.
            if (BitUtil.Check(flag_, 1))
            {	// 使っていない
                return;
            }
            // オブジェクト
            Camera.ConvertGlobalToCamera(pos_, camera_pos);
            shadowPos_.x_ = pos_.x_;
            shadowPos_.z_ = pos_.z_;
            Camera.ConvertGlobalToCamera(shadowPos_, camera_pos_shadow);
            if (!GameUtil.ChRectHitRect(camera_pos[0] - 7, camera_pos[1] - 20, 14, 20, form.GameForm.VIEW_X, form.GameForm.VIEW_Y, form.GameForm.VIEW_W, form.GameForm.VIEW_H, false))
            {	// カメラがオブジェクトを見えているか
                return;
            }
            int pos_z = camera_pos_shadow[1] + 1;
            bool dark = false;
            int offY = 1;
            apdat_.InsertGameObject(8, 0, pos_z, 2, 0, 4, camera_pos_shadow[0], camera_pos_shadow[1] + offY, dark, 0);
            int imgPos = SetDrawParam(faceImg_, bodyImg_, seb_, -1);
            apdat_.InsertGameObject(3, trainingId_[TID_ID], pos_z, 0, 0, 0, camera_pos[0], camera_pos[1], dark, imgPos);
        }

        //***********************************************************************
        // 当たり判定
        //***********************************************************************
        public void CollisionSaving(TBall tball)
        {
            // The hit test uses the same body and ball-center boxes as the chases, and it acts
            // only while flag 8 is still set.
            int[] player_body = udat_.GetCollisionData(/*TPlayer*/0, /*STC_BODY*/0);
            int[] others_body = udat_.GetCollisionData(/*TBall*/1, /*TBAC_CENTER*/1);
            if (GameUtil.ChRectHitRect(pos_.x_ + player_body[0], pos_.z_ + player_body[1], player_body[2], player_body[3], tball.pos_.x_ + others_body[0], tball.pos_.z_ + others_body[1], others_body[2], others_body[3], true) && BitUtil.Check(flag_, 8))
            {
                // Random(3) chooses the outcome: 2 is a catch, 1 a strong deflection, and any
                // other value a weaker one.
                int sgtRnd = GameUtil.Random(3);
                if (sgtRnd == 2)
                {   // キャッチ
                    // On a catch the ball's speed is zeroed before ReceiveBall. The deflections
                    // instead set a new speed after releasing the ball.
                    tball.v_.Set(0, 0, 0);
                    tball.ReceiveBall(this);
                }
                else if (sgtRnd == 1)
                {   // 2段セーブ
                    // The heading is Random(180) plus team_id_*180, so team 0 sends the ball into
                    // the first half-turn and team 1 into the second.
                    int rtr = GameUtil.Random(180) + team_id_ * 180;
                    float maxJump = GameUtil.RateConvert(GameUtil.Random(100), 0, 99, 5, 10, true);
                    int pRnd = GameUtil.Random(100);
                    // jump (5 to 20) and rtn (5 to 10) come from the same pRnd, so a higher bounce
                    // always takes more frames. The horizontal speed of 5 to 10 uses a separate
                    // draw.
                    float jump = GameUtil.RateConvert(pRnd, 0, 99, 5, 20, true);
                    int rtn = GameUtil.RateConvert(pRnd, 0, 99, 5, 10, true);
                    // ReceiveBall followed by ReleaseBall frees the ball before its new speed is
                    // set.
                    tball.ReceiveBall(this);
                    tball.ReleaseBall(this);
                    tball.v_.Set(maxJump * GameUtil.Cos(rtr), 0, maxJump * GameUtil.Sin(rtr));
                    tball.v_.y_ = GameUtil.SetVStop(jump, rtn);
                    tball.a_.y_ = GameUtil.SetAStop(jump, rtn);
                }
                else
                {   // ボレー
                    // The heading is 45 plus Random(90), plus 180 for team 0. This gives a
                    // quarter-turn inside the half-turn opposite to the one the strong deflection
                    // uses for the same team.
                    int rtr = GameUtil.Random(90) + 45 + (1 - team_id_) * 180;
                    // The speed of 2.5 to 5 and the height of 2 to 10 over 5 to 10 frames are
                    // below the strong deflection's ranges.
                    float maxJump = GameUtil.RateConvert(GameUtil.Random(100), 0, 99, 2.5f, 5, true);
                    int pRnd = GameUtil.Random(100);
                    float jump = GameUtil.RateConvert(pRnd, 0, 99, 2, 10, true);
                    int rtn = GameUtil.RateConvert(pRnd, 0, 99, 5, 10, true);
                    tball.ReceiveBall(this);
                    tball.ReleaseBall(this);
                    tball.v_.Set(maxJump * GameUtil.Cos(rtr), 0, maxJump * GameUtil.Sin(rtr));
                    tball.v_.y_ = GameUtil.SetVStop(jump, rtn);
                    tball.a_.y_ = GameUtil.SetAStop(jump, rtn);
                }
            }
        }

        /** スクリプトの最終場所設定 */
        public void EndTrainingScript()
        {
            // Two separate draws place the rest spot in a box around the court center, 10% of the
            // width to either side and 5% of the height up or down. In MODE_GOAL areas the player
            // stays where it is.
            int rpri_x = GameUtil.Random(100);
            int rpri_z = GameUtil.Random(100);
            if (tGroupArea_.tArea_.tMode_ == TArea.MODE_GOAL) { goalPos_.x_ = pos_.x_; goalPos_.z_ = pos_.z_; }
            else { goalPos_.x_ = GameUtil.RateConvert(rpri_x, 0, 99, tGroupArea_.centerPos_.x_ - tGroupArea_.coatW_ * 10 / 100, tGroupArea_.centerPos_.x_ + tGroupArea_.coatW_ * 10 / 100, true); goalPos_.z_ = GameUtil.RateConvert(rpri_z, 0, 99, tGroupArea_.centerPos_.z_ + tGroupArea_.coatH_ * 5 / 100, tGroupArea_.centerPos_.z_ - tGroupArea_.coatH_ * 5 / 100, true); }
            // ClearScript runs after goalPos_ is set and before the new commands are added. Only
            // the standing seb_, flag 2 and the walk to goalPos_ then remain, and
            // SCR_TRA_MOVEGOALPOS reads goalPos_ rather than carrying a target.
            ClearScript();
            AddCommandChangeSeb(0);
            AddCommandFlagOn(2);
            // 目標位置へ移動
            AddCommandTrainigMoveGoalPos();
        }

        /** トレーニング中の動作を止める */
        public void StopTraining()
        {
            // seb_ is set to 0 directly, without the sebCnt_ and frame_ reset that SCR_CHANGE_SEB
            // performs.
            seb_ = 0;
            // The given bit pattern and the juggling bit are cleared and bit 2 set, as in
            // Init_training, and a player in the air is put on the ground before the queue is
            // cleared.
            flag_ = BitUtil.Off(flag_, 12 | FLG_TRA_LIFTING);
            flag_ = BitUtil.On(flag_, 2);
            if (pos_.y_ > 0) { pos_.y_ = 0; }
            ClearScript();
        }
    }
}
