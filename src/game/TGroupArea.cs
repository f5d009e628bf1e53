/*
 * Manages one sub-court of a training area. It cuts its slice of the parent TArea court, keeps the
 * players and balls assigned to that slice, and runs a small state machine that queues script
 * commands for those players. SetCoatData must run before SetPosData: the corner, marker and goal
 * positions are all derived from centerPos_, coatW_ and coatH_. Draw_obj reads the traPos_ markers
 * that SetPosData builds in KOMUSYO and GOAL modes. Saving stores players and balls as ids.
 * Deserialize reads those ids into temporary arrays, and Deserialize2 must be called later to turn
 * them back into object references.
 */
using kairo.unity.m3d4.util3d;
using java.io;
using java.util;
using main;
using data;
using kairo.unity.ui;
using kairo.unity.util;
using form;

namespace game
{
    /// <summary>
    /// One instance per sub-court. id_ picks which equal slice of the parent court this group
    /// occupies in SetCoatData.
    /// </summary>
    public class TGroupArea
    {
        //============================================================================
        //	int
        //============================================================================	
        //状態
        public const   int STATE_NEW_STANDBY = 10;
        /// <summary>
        /// Values kept in state_. Update acts only in GATHER and MAIN. ChangeState queues scripts
        /// on entering GATHER, MAIN, TRAINING_STOP and TRAINING_CHANGE. STANDBY is the value that
        /// Init sets.
        /// </summary>
        public const   int STATE_NEW_GATHER = 11;
        public const   int STATE_NEW_MAIN = 12;
        public const   int STATE_NEW_TRAINING_STOP = 13;
        public const   int STATE_NEW_TRAINING_CHANGE = 14;
        
        //============================================================================
        //	object
        //============================================================================
        //<<CREATE_REF>>
        public AppData apdat_;
        public UserData udat_;
        //<<CREATE_OBJECT>>
        public int id_;
        /// <summary>
        /// World centre of this sub-court (x and z are used). SetCoatData sets it, and Init
        /// replaces the object, so SetCoatData has to run after Init.
        /// </summary>
        public Vector3D centerPos_;
        /// <summary>
        /// Width (x) and depth (z) of this sub-court. SetCoatData derives them from the parent
        /// TArea; until then both are zero.
        /// </summary>
        public float coatW_, coatH_;
        public TArea tArea_;
        /// <summary>
        /// TPlayer entries. List order matters: index 0 takes the ball in TEKI and the keeper role
        /// in GOAL, and index i picks the gather slot in TEKI and UP.
        /// </summary>
        public Vector tPlayerList_; 
        /// <summary>
        /// TBall entries. TEKI uses only ball 0, UP pairs ball i with player i, and GOAL hands
        /// balls out in turn via ballIndex_.
        /// </summary>
        public Vector tBallList_; 
        //	state
        public int state_, stateCnt_;

        //	control
        public Vector older_vec;					//呼ばれる役割ベクタ

        //代表
        public Vector3D[] filed_gpos = new Vector3D[4];
        public int[][] filed_cpos = JTool.MakeArray<int[][]>(new int[]{4,2});
        public int[] cx = new int[4];
        public int[] cy = new int[4];

        /// <summary>
        /// Four corners of the goal rectangle in GOAL mode, filled by SetPosData starting from
        /// traPos_[2].
        /// </summary>
        public Vector3D[] goal_gpos = new Vector3D[4];
        public int[][] goal_cpos = JTool.MakeArray<int[][]>(new int[]{4,2});
        /// <summary>
        /// Markers built by SetPosData: four cones in KOMUSYO and three depth points in GOAL, where
        /// index 2 anchors the goal. Other modes do not assign it, and Draw_obj reads it only in
        /// those two modes.
        /// </summary>
        public Vector3D[] traPos_;
        /// <summary>
        /// Next ball GetBall hands out in GOAL mode. It is advanced round-robin and saved with the
        /// group's state.
        /// </summary>
        public int ballIndex_;
        /// <summary>
        /// Counter that Update lowers by one per frame in MAIN for KOMUSYO and GOAL, stopping at
        /// zero.
        /// </summary>
        public int trainingWait_;
        /// <summary>
        /// These three id arrays are filled by Deserialize and consumed by Deserialize2.
        /// </summary>
        public int[] temp_olderVecId_;
        public int[] temp_tPlayerListId_;
        public int[] temp_tBallListId_;


        /// <summary>
        /// Creates an empty group for slot id under the given area. Court geometry is not computed
        /// here, so SetCoatData and then SetPosData must follow before the group is drawn or
        /// gathered.
        /// </summary>
        public TGroupArea(int id, TArea tArea)
        {
            //------------------------------------------------------main.AppData=
            apdat_ = AppData.GetInstance();
            udat_ = UserData.GetInstance();
            //--------------------------------------------------------------------

            tPlayerList_ = new Vector();
            tBallList_ = new Vector();
            
            id_ = id;
            tArea_ = tArea;
            //------------------------------------------------------------- Info=

            //<<CREATE>>
            older_vec = new Vector();
            // Init builds fresh player and ball lists and centerPos_, and puts the group in
            // STANDBY.
            Init();
            //--------------------------------------------------------------------
        }

        /// <summary>
        /// Scratch buffer for the camera-space x,y written by Camera.ConvertGlobalToCamera. It is
        /// static, so all instances share it, and each use fills it before reading it.
        /// </summary>
        private static int[] camera_pos = new int[2];
        /// <summary>
        /// Writes the runtime state in a fixed order that Deserialize mirrors exactly: state_
        /// (short), stateCnt_ (int), older_vec count (short) with one short per player, ballIndex_
        /// (short), trainingWait_ (int), player count (int) with ids (short), then ball count (int)
        /// with ids (short). Court geometry is not written.
        /// </summary>
        public void Serialize(java.io.OutputStream os)
        {
            //------------------------------------------------------------- Info=
            StreamUtil.WriteShort(os, (short)state_);
            StreamUtil.WriteInt(os, stateCnt_);
            StreamUtil.WriteShort(os, (short)older_vec.Size());
            for (int i = 0; i < older_vec.Size(); i++)
            {
                TPlayer t = (TPlayer)older_vec.ElementAt(i);
                // Players are stored by trainingId_[0], which Deserialize2 later uses as the index
                // into UserData.tPlayers_.
                StreamUtil.WriteShort(os, (short)t.trainingId_[0]);
            }
        
            StreamUtil.WriteShort(os, (short)ballIndex_);
            StreamUtil.WriteInt(os, trainingWait_);

            StreamUtil.WriteInt(os, tPlayerList_.Size());
            for (int i = 0; i < tPlayerList_.Size(); i++)
            {
                TPlayer t = (TPlayer)tPlayerList_.ElementAt(i);
                StreamUtil.WriteShort(os, (short)t.trainingId_[0]);
            }
            StreamUtil.WriteInt(os, tBallList_.Size());
            for (int i = 0; i < tBallList_.Size(); i++)
            {
                TBall t = (TBall)tBallList_.ElementAt(i);
                // Balls are stored by tId_, which Deserialize2 later uses as the index into
                // UserData.tBalls_.
                StreamUtil.WriteShort(os, (short)t.tId_);
            }
        }

        /// <summary>
        /// First of two load phases. It reads fields in the order Serialize wrote them and keeps
        /// player and ball ids in temp arrays rather than resolving them, so Deserialize2 must run
        /// afterwards to rebuild the lists.
        /// </summary>
        public void Deserialize(java.io.InputStream stream, TArea tArea)
        {
            // The parent area is not in the stream, so the caller supplies it.
            tArea_ = tArea;
            //------------------------------------------------------------- Info=
            state_ = (int)StreamUtil.ReadShort(stream);
            stateCnt_ = StreamUtil.ReadInt(stream);

            // This count is a short, matching Serialize; the player and ball counts below are
            // ints.
            int n = (int)StreamUtil.ReadShort(stream);
            temp_olderVecId_ = new int[n];
            for (int i = 0; i < temp_olderVecId_.Length; i++)
            {
                temp_olderVecId_[i] = StreamUtil.ReadShort(stream);
            }
            ballIndex_ = (int)StreamUtil.ReadShort(stream);
            trainingWait_ = StreamUtil.ReadInt(stream);

            n = StreamUtil.ReadInt(stream);
            temp_tPlayerListId_ = new int[n];
            for (int i = 0; i < temp_tPlayerListId_.Length; i++)
            {
                temp_tPlayerListId_[i] = StreamUtil.ReadShort(stream);
            }

            n = StreamUtil.ReadInt(stream);
            temp_tBallListId_ = new int[n];
            for (int i = 0; i < temp_tBallListId_.Length; i++)
            {
                temp_tBallListId_[i] = StreamUtil.ReadShort(stream);
            }
        }

        /// <summary>
        /// Second load phase. It replaces all three lists with the objects whose ids Deserialize
        /// stored, looked up by index in UserData.tPlayers_ and tBalls_. Those must already hold
        /// every stored id, so this runs after the players and balls themselves are loaded.
        /// </summary>
        public void Deserialize2()
        {
            UserData udat = UserData.GetInstance();
            older_vec = new Vector();
            tPlayerList_ = new Vector();
            tBallList_ = new Vector();

            for (int i = 0; i < temp_olderVecId_.Length; i++)
            {
                TPlayer t = udat.tPlayers_[temp_olderVecId_[i]];
                // older_vec only gains references; unlike the two lists below, its players do not
                // get tGroupArea_ pointed at this group.
                older_vec.AddElement(t);
            }
            for (int i = 0; i < temp_tPlayerListId_.Length; i++)
            {
                TPlayer t = udat.tPlayers_[temp_tPlayerListId_[i]];
                tPlayerList_.AddElement(t);
                // Back-link so the player can reach its group, for example to call GetBall.
                t.tGroupArea_ = this;
            }
            for (int i = 0; i < temp_tBallListId_.Length; i++)
            {
                TBall t = udat.tBalls_[temp_tBallListId_[i]];
                tBallList_.AddElement(t);
                t.tGroupArea_ = this;
            }
        }


        /// <summary>
        /// Resets to an empty group in STANDBY with a new zero centre. stateCnt_, trainingWait_,
        /// ballIndex_ and the geometry fields are left as they are.
        /// </summary>
        public void Init()
        {
            //ベクトル初期化
            
            //<<INIT>>
            centerPos_ = new Vector3D();
            tPlayerList_ = new Vector();
            tBallList_ = new Vector();

            state_ = STATE_NEW_STANDBY;
        }
        /// <summary>
        /// Called once per frame. Only GATHER and MAIN do work here; in every state the counter
        /// still advances.
        /// </summary>
        public void Update()
        {
            //<<UPDATE>>
            stateCnt_ = ((stateCnt_ + 1) % int.MaxValue);

            //--ゲーム全体の状態情報--------------------------------------------------------------------------
            if (state_ == STATE_NEW_GATHER)
            {
                // In TEKI and UP the group stays in GATHER until no player has queued script
                // commands, meaning all have reached their slots. Other modes enter MAIN on the
                // next frame.
                if (tArea_.tMode_ == TArea.MODE_TEKI || tArea_.tMode_ == TArea.MODE_UP)
                {
                    bool isAllStop = true;
                    for (int i = 0; i < tPlayerList_.Size(); i++)
                    {
                        game.TPlayer c_tPlayer =  (game.TPlayer)tPlayerList_.ElementAt(i);
                        if (c_tPlayer.script_.Size() > 0)
                        {
                            isAllStop = false;
                            break;
                        }
                    }
                                
                    if (isAllStop)
                    {
                        ChangeState(STATE_NEW_MAIN);
                    }
                }
                else
                {
                    ChangeState(STATE_NEW_MAIN);
                }
            }
            else if (state_ == STATE_NEW_MAIN)
            {
                // Both modes only count down and stop at zero; nothing in this method reacts when
                // the counter reaches zero.
                if (tArea_.tMode_ == TArea.MODE_KOMUSYO && trainingWait_ > 0)
                {
                    trainingWait_--;
                }
                if (tArea_.tMode_ == TArea.MODE_GOAL && trainingWait_ > 0)
                {
                    trainingWait_--;
                }

                //経験値計算
                if((stateCnt_%GameForm.TRAINING_GETEXP_TIME) == GameForm.TRAINING_GETEXP_TIME-1)
                {
                    // The amount comes from the currently selected supervisor, and every player in
                    // the group stocks the same amount.
                    data.SupervisorData sdat = apdat_.svisorData_[udat_.selectSupervisorId_];
                    int excGetExp = sdat.GetTrainigGetExp();

                    for (int i=0; i<tPlayerList_.Size(); i++)
                    {
                        game.TPlayer tPlayer =  (game.TPlayer)tPlayerList_.ElementAt(i);
                        PlayerData pdat = apdat_.pData_[tPlayer.pData_id_];
                        pdat.StockExp(excGetExp);
                    }
                }
            }
        }
        
        /// <summary>
        /// Does not draw on g. It queues game objects through AppData.InsertGameObject, and only
        /// KOMUSYO and GOAL in MAIN queue anything. In both branches the third argument is based on
        /// camera y.
        /// </summary>
        public void Draw_obj(Graphics g)
        {
            //<<DRAW>>
            if (tArea_.tMode_ == TArea.MODE_KOMUSYO && state_ == STATE_NEW_MAIN)
            {
                for (int i = 0; i < traPos_.Length; i++)
                {
                    Camera.ConvertGlobalToCamera(traPos_[i], camera_pos);
                    // Skips a marker when its 6x4 box (x-3 to x+3, y-4 to y in camera space) does
                    // not touch the view rectangle, so off-screen markers are not queued.
                    if(GameUtil.ChRectHitRect(camera_pos[0]-3, camera_pos[1]-4, 6, 4, GameForm.VIEW_X, GameForm.VIEW_Y,GameForm.VIEW_W, GameForm.VIEW_H, false) == false)
                    {
                        continue;
                    }

                    // One object per traPos_ marker, placed at its camera x,y.
                    apdat_.InsertGameObject(
                        OBJ_TYPES.GRA,
                        0,
                        camera_pos[1],
                        39,
                        37,
                        0,
                        camera_pos[0],
                        camera_pos[1],
                        false,
                        0);
                }
            }
            else if (tArea_.tMode_ == TArea.MODE_GOAL && state_ == STATE_NEW_MAIN)
            {
                int draw_offset_x = 0, draw_offset_y=0;

                int draw_x = draw_offset_y, draw_y = draw_offset_y, draw_z = draw_offset_y;
                int draw_order = 0;
                // pId_ 3 uses the GOAL1 part tables and any other value uses GOAL2. SetPosData
                // also mirrors the goal depth for pId_ 3, so both checks must stay in step.
                if (tArea_.pId_ == 3)
                {
                    // Goal graphics are anchored at traPos_[2], the goal point computed in
                    // SetPosData.
                    Camera.ConvertGlobalToCamera(traPos_[2], camera_pos);

                    for (int i = 0; i < MapMain.GOAL1_PARTS_POS.Length; i++)
                    {
                        draw_x = camera_pos[0] + MapMain.GOAL1_PARTS_POS[i][0] + draw_offset_x;
                        draw_y = camera_pos[1] + MapMain.GOAL1_PARTS_POS[i][1] + draw_offset_y;
                        // Draw order is the part's screen y plus the third column of its graphic
                        // entry.
                        draw_order = camera_pos[1] + MapMain.GOAL1_PARTS_POS[i][1] + draw_offset_y + MapMain.GOAL1_PARTS_GRA[i][2];
                        
                        apdat_.InsertGameObject(
                            OBJ_TYPES.GRA,
                            0,
                            draw_order,
                            MapMain.GOAL1_PARTS_GRA[i][0],
                            MapMain.GOAL1_PARTS_GRA[i][1],
                            0,
                            draw_x,
                            draw_y,
                            false,
                            0);
                    }
                }
                else
                {
                    draw_offset_x = 0;
                    draw_offset_y = 0;

                    Camera.ConvertGlobalToCamera(traPos_[2], camera_pos);

                    for (int i = 0; i < MapMain.GOAL2_PARTS_POS.Length; i++)
                    {
                        draw_x = camera_pos[0] + MapMain.GOAL2_PARTS_POS[i][0] + draw_offset_x;
                        draw_y = camera_pos[1] + MapMain.GOAL2_PARTS_POS[i][1] + draw_offset_y;
                        draw_order = camera_pos[1] + MapMain.GOAL2_PARTS_POS[i][1] + draw_offset_y + MapMain.GOAL2_PARTS_GRA[i][2];

                        apdat_.InsertGameObject(
                            OBJ_TYPES.GRA,
                            0,
                            draw_order,
                            MapMain.GOAL2_PARTS_GRA[i][0],
                            MapMain.GOAL2_PARTS_GRA[i][1],
                            0,
                            draw_x,
                            draw_y,
                            false,
                            0);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the new state, restarts stateCnt_ at 0, then queues entry scripts for that state
        /// and the area's mode. TEKI and UP need SetCoatData done before GATHER, because slots come
        /// from centerPos_ and coatW_. They also need balls in tBallList_ before MAIN.
        /// </summary>
        public void ChangeState(int next_state)
        {
            state_ = next_state;
            stateCnt_ = 0;

            if (state_ == STATE_NEW_GATHER)
            {
                // Entering GATHER clears each player's script first, so leftover commands cannot
                // run ahead of the new ones.
                if (tArea_.tMode_ == TArea.MODE_TEKI)
                {
                    //set next script                        
                    for (int i = 0; i < tPlayerList_.Size(); i++)
                    {
                        TPlayer c = (TPlayer)tPlayerList_.ElementAt(i);
                        c.ClearScript();
                        // Player i goes to
                        // rate 10+80i on a 0..99 scale across the court width, so i=0 sits near
                        // 10% and i=1 near 91%. That fits the limit of 2 from GetAreaMaxNum.
                        c.goalPos_.x_ = GameUtil.RateConvert(10 + 80 * i, 0, 99, centerPos_.x_ - coatW_/2, centerPos_.x_ + coatW_/2, true);
                        c.goalPos_.z_ = centerPos_.z_;
                        // A random start delay, then a walk to goalPos_, then a turn to direction
                        // 1+2i: 1 for the first player and 3 for the second.
                        c.AddCommandWait(GameUtil.Random(14));
                        c.AddCommandTrainigMoveGoalPos();
                        c.AddCommandChangeDirect(1 + i*2);
                    }
                }
                else if (tArea_.tMode_ == TArea.MODE_UP)
                {
                    //set next script                        
                    for (int i = 0; i < tPlayerList_.Size(); i++)
                    {
                        TPlayer c = (TPlayer)tPlayerList_.ElementAt(i);
                        c.ClearScript();
                        // UP uses rates 30 and 70, so the slots sit nearer the centre than in
                        // TEKI. On the 0..99 scale i=0 lands near 30% of the width and i=1 near
                        // 71%. Each player then turns to direction 2 and gets the slow-dribble
                        // flag.
                        c.goalPos_.x_ = GameUtil.RateConvert(30 + 40 * i, 0, 99, centerPos_.x_ - coatW_ / 2, centerPos_.x_ + coatW_ / 2, true);
                        c.goalPos_.z_ = centerPos_.z_;
                        c.AddCommandWait(GameUtil.Random(14));
                        c.AddCommandTrainigMoveGoalPos();
                        c.AddCommandChangeDirect(2);
                        c.AddCommandFlagOn(TPlayer.FLAG_DRIBBLE_SLOW);
                    }
                }
                else if (tArea_.tMode_ == TArea.MODE_KOMUSYO)
                {
                    //set next script                        
                    for (int i = 0; i < tPlayerList_.Size(); i++)
                    {
                        TPlayer c = (TPlayer)tPlayerList_.ElementAt(i);
                        c.ClearScript();
                        // KOMUSYO sets no positions: each player registers for the dribble order
                        // and then runs it.
                        c.AddCommandDribbleOlderRegist();
                        c.AddCommandDribbleOlder();
                    }
                }
                else if (tArea_.tMode_ == TArea.MODE_JUMP)
                {
                    //set next script                        
                    int c_wait = 15;
                    for (int i = 0; i < tPlayerList_.Size(); i++)
                    {
                        TPlayer c = (TPlayer)tPlayerList_.ElementAt(i);
                        c.ClearScript();
                        c.AddCommandWait(c_wait);
                        c_wait += 15;
                        c.AddCommandRunningRegist();
                    }
                }
                else if (tArea_.tMode_ == TArea.MODE_GOAL)
                {
                    //set next script                        
                    for (int i = 0; i < tPlayerList_.Size(); i++)
                    {
                        TPlayer c = (TPlayer)tPlayerList_.ElementAt(i);
                        c.ClearScript();
                        // The first player in the list keeps goal. Every other player registers in
                        // the shooting order and then shoots.
                        if (i == 0)
                        {                            
                            c.AddCommandShootGK();
                        }
                        else
                        {
                            c.AddCommandShootOlderRegist();
                            c.AddCommandShootOlder();
                        }
                    }
                }
            }
            else if (state_ == STATE_NEW_MAIN)
            {
                if (tArea_.tMode_ == TArea.MODE_TEKI)
                {
                    //set next script                        
                    for (int i = 0; i < tPlayerList_.Size(); i++)
                    {
                        TPlayer c = (TPlayer)tPlayerList_.ElementAt(i);

                        // No ClearScript here. Update leaves GATHER in TEKI only once every script
                        // is empty, so these commands start from an idle player.
                        if (i == 0)
                        {
                            // The single shared ball goes to player 0, who waits 10 and then kicks
                            // it; the rest wait for the ball.
                            TBall b = (TBall)tBallList_.ElementAt(0);
                            b.ReceiveBall(c);
                            c.AddCommandWait(10);
                            c.AddCommandTrainingBallKick();
                        }
                        else
                        {
                            c.AddCommandTrainingBallWait();
                        }
                    }
                }
                else if (tArea_.tMode_ == TArea.MODE_UP)
                {
                    //set next script                        
                    for (int i = 0; i < tPlayerList_.Size(); i++)
                    {
                        TPlayer c = (TPlayer)tPlayerList_.ElementAt(i);
                        // Ball i is paired with player i, so the ball list must be at least as
                        // long as the player list.
                        TBall b = (TBall)tBallList_.ElementAt(i);
                        b.ReceiveBall(c);
                        c.AddCommandLifting(0);
                    }
                }
            }
            else if (state_ == STATE_NEW_TRAINING_STOP)
            {
                for (int i = 0; i < tPlayerList_.Size(); i++)
                {
                    TPlayer c = (TPlayer)tPlayerList_.ElementAt(i);
                    // Each player stops training, and a short wait is queued after the stop.
                    c.StopTraining();
                    c.AddCommandWait(10);
                }
            }
            else if (state_ == STATE_NEW_TRAINING_CHANGE)
            {                
                // cnt staggers players who leave a tenant, with waits of 0, 6, 12 and so on. Only
                // those players advance it.
                int cnt = 0;

                for (int i = 0; i < tPlayerList_.Size(); i++)
                {                    
                    TPlayer t = (TPlayer)tPlayerList_.ElementAt(i);

                    // Four cases, split by whether the old and new trainingId_[1] are zero. Zero
                    // to zero enters the tenant. Zero to non-zero starts at POINT_ATRI_HISASI_4
                    // and walks out via POINT_ATRI_HISASI and a SUTERECHI down point to this
                    // group's gather position. Non-zero to zero walks that path in reverse and
                    // enters the tenant. Non-zero to non-zero goes straight to the gather
                    // position.
                    if(t.oldTrainingId_[1] == 0)
                    {
                        if (t.trainingId_[1] == 0)
                        {
                            t.AddCommandTenantIn();
                        }
                        else
                        {
                            //全ての降りるテナント共通　ここから
                            t.pos_.Set(MapMain.MOVE_POINT[TPlayer.POINT_ATRI_HISASI_4]);
                            t.AddCommandWait(cnt);
                            t.AddCommandFlagOff(TPlayer.FLAG_CHECK_VISIBLE);
                            t.AddCommandTrainigMoveGoalPosSet((int)MapMain.MOVE_POINT[TPlayer.POINT_ATRI_HISASI].x_, (int)MapMain.MOVE_POINT[TPlayer.POINT_ATRI_HISASI].z_);
                            
                            // trainingId_[2] chooses the down point: SUTERECHI_DOWN_3 when zero,
                            // _4 otherwise. The reverse path below uses the same rule.
                            if (t.trainingId_[2] == 0)
                            {
                                t.AddCommandTrainigMoveGoalPosSet((int)MapMain.MOVE_POINT[TPlayer.POINT_SUTERECHI_DOWN_3].x_, (int)MapMain.MOVE_POINT[TPlayer.POINT_SUTERECHI_DOWN_3].z_);
                            }
                            else
                            {
                                t.AddCommandTrainigMoveGoalPosSet((int)MapMain.MOVE_POINT[TPlayer.POINT_SUTERECHI_DOWN_4].x_, (int)MapMain.MOVE_POINT[TPlayer.POINT_SUTERECHI_DOWN_4].z_);
                            }
                                
                        
                            //default
                            Vector3D c_gatherDpos = tArea_.GetStartTrainingGatherPos(this, t);
                            t.AddCommandTrainigMoveGoalPosSet((int)c_gatherDpos.x_, (int)c_gatherDpos.z_);
                            
                            cnt += 6;
                        }
                    }
                    else
                    {
                        if(t.trainingId_[1] == 0)
                        {
                            if (t.trainingId_[2] == 0)
                            {
                                t.AddCommandTrainigMoveGoalPosSet((int)MapMain.MOVE_POINT[TPlayer.POINT_SUTERECHI_DOWN_3].x_, (int)MapMain.MOVE_POINT[TPlayer.POINT_SUTERECHI_DOWN_3].z_);
                            }
                            else
                            {
                                t.AddCommandTrainigMoveGoalPosSet((int)MapMain.MOVE_POINT[TPlayer.POINT_SUTERECHI_DOWN_4].x_, (int)MapMain.MOVE_POINT[TPlayer.POINT_SUTERECHI_DOWN_4].z_);
                            }

                            t.AddCommandTrainigMoveGoalPosSet((int)MapMain.MOVE_POINT[TPlayer.POINT_ATRI_HISASI].x_, (int)MapMain.MOVE_POINT[TPlayer.POINT_ATRI_HISASI].z_);
                            t.AddCommandTrainigMoveGoalPosSet((int)MapMain.MOVE_POINT[TPlayer.POINT_ATRI_HISASI_4].x_, (int)MapMain.MOVE_POINT[TPlayer.POINT_ATRI_HISASI_4].z_);
                            t.AddCommandTenantIn();
                        }
                        else
                        {
                            Vector3D c_gatherDpos = tArea_.GetStartTrainingGatherPos(this, t);
                            t.AddCommandTrainigMoveGoalPosSet((int)c_gatherDpos.x_, (int)c_gatherDpos.z_);
                        }
                    }
                }
            }
        }

        //============================================
        // set filed data
        //============================================
        public void SetCoatData()
        {
            if (tArea_.tMode_ == TArea.MODE_TEKI)
            {
                int courtCount = 3;

                coatW_ = tArea_.coatW_;
                coatH_ = tArea_.coatH_ / courtCount;
                centerPos_.x_ = tArea_.centerPos_.x_;
                // Slice centre along z is area z + H/2 - h/2 - h*id_, so id 0 is the slice with
                // the largest z. With H=300 and 3 slices, h=100: id 0 is at z+100, id 1 at z, and
                // id 2 at z-100.
                centerPos_.z_ = tArea_.centerPos_.z_ + tArea_.coatH_ / 2 + -coatH_ / 2 - coatH_ * id_;
            }
            else if (tArea_.tMode_ == TArea.MODE_UP)
            {
                int courtCount = 3;

                coatW_ = tArea_.coatW_;
                coatH_ = tArea_.coatH_ / courtCount;
                centerPos_.x_ = tArea_.centerPos_.x_;
                centerPos_.z_ = tArea_.centerPos_.z_ + tArea_.coatH_ / 2 + -coatH_ / 2 - coatH_ * id_;
            }
            else if (tArea_.tMode_ == TArea.MODE_KOMUSYO)
            {
                int courtCount = 2;

                coatW_ = tArea_.coatW_;
                coatH_ = tArea_.coatH_ / courtCount;
                centerPos_.x_ = tArea_.centerPos_.x_;
                centerPos_.z_ = tArea_.centerPos_.z_ + tArea_.coatH_ / 2 + -coatH_ / 2 - coatH_ * id_;
            }
            else if (tArea_.tMode_ == TArea.MODE_JUMP)
            {
                int courtCount = 1;

                coatW_ = tArea_.coatW_;
                coatH_ = tArea_.coatH_ / courtCount;
                centerPos_.x_ = tArea_.centerPos_.x_;
                centerPos_.z_ = tArea_.centerPos_.z_ + tArea_.coatH_ / 2 + -coatH_ / 2 - coatH_ * id_;
            }
            else if (tArea_.tMode_ == TArea.MODE_GOAL)
            {
                int courtCount = 1;

                coatW_ = tArea_.coatW_ / courtCount;
                coatH_ = tArea_.coatH_;
                // The same formula runs along x. With one slice coatW_ equals the area width, so
                // id 0 centres on the area and any other id shifts by whole widths toward -x.
                centerPos_.x_ = tArea_.centerPos_.x_ + tArea_.coatW_ / 2 + -coatW_ / 2 - coatW_ * id_;
                centerPos_.z_ = tArea_.centerPos_.z_;
            }
        }

        /// <summary>
        /// Builds world positions from the geometry that SetCoatData set; before that call the
        /// sizes are zero. Each listed mode fills the four court corners. KOMUSYO and GOAL also
        /// build traPos_, and GOAL also builds the goal rectangle.
        /// </summary>
        public void SetPosData()
        {
            if (tArea_.tMode_ == TArea.MODE_TEKI)
            {
                Vector3D c_centerPos = centerPos_;
                float c_w = coatW_, c_h = coatH_;
                // Corners run around the rectangle in this order: (-x,+z), (+x,+z), (+x,-z),
                // (-x,-z).
                filed_gpos[0] = new Vector3D(c_centerPos.x_ - c_w / 2, 0, c_centerPos.z_ + c_h / 2);
                filed_gpos[1] = new Vector3D(c_centerPos.x_ + c_w / 2, 0, c_centerPos.z_ + c_h / 2);
                filed_gpos[2] = new Vector3D(c_centerPos.x_ + c_w / 2, 0, c_centerPos.z_ - c_h / 2);
                filed_gpos[3] = new Vector3D(c_centerPos.x_ - c_w / 2, 0, c_centerPos.z_ - c_h / 2);
            }
            else if (tArea_.tMode_ == TArea.MODE_UP)
            {
                Vector3D c_centerPos = centerPos_;
                float c_w = coatW_, c_h = coatH_;
                filed_gpos[0] = new Vector3D(c_centerPos.x_ - c_w / 2, 0, c_centerPos.z_ + c_h / 2);
                filed_gpos[1] = new Vector3D(c_centerPos.x_ + c_w / 2, 0, c_centerPos.z_ + c_h / 2);
                filed_gpos[2] = new Vector3D(c_centerPos.x_ + c_w / 2, 0, c_centerPos.z_ - c_h / 2);
                filed_gpos[3] = new Vector3D(c_centerPos.x_ - c_w / 2, 0, c_centerPos.z_ - c_h / 2);
            }
            else if (tArea_.tMode_ == TArea.MODE_KOMUSYO)
            {
                traPos_ = new Vector3D[4];
                
                for (int i = 0; i < traPos_.Length; i++)
                {
                    traPos_[i] = new Vector3D();
                    // The four cones are spread evenly over the middle 60% of the width. For
                    // example, W=200 with centre x 0 gives x = -60, -20, 20 and 60.
                    traPos_[i].x_ = GameUtil.RateConvert((float)i, 0, traPos_.Length - 1, centerPos_.x_ - (coatW_ * 30 / 100), centerPos_.x_ + (coatW_ * 30 / 100), true);
                    traPos_[i].z_ = centerPos_.z_;
                }

                Vector3D c_centerPos = centerPos_;
                float c_w = coatW_, c_h = coatH_;
                filed_gpos[0] = new Vector3D(c_centerPos.x_ - c_w / 2, 0, c_centerPos.z_ + c_h / 2);
                filed_gpos[1] = new Vector3D(c_centerPos.x_ + c_w / 2, 0, c_centerPos.z_ + c_h / 2);
                filed_gpos[2] = new Vector3D(c_centerPos.x_ + c_w / 2, 0, c_centerPos.z_ - c_h / 2);
                filed_gpos[3] = new Vector3D(c_centerPos.x_ - c_w / 2, 0, c_centerPos.z_ - c_h / 2);
            }
            else if (tArea_.tMode_ == TArea.MODE_JUMP)
            {
                Vector3D c_centerPos = centerPos_;
                float c_w = coatW_, c_h = coatH_;
                filed_gpos[0] = new Vector3D(c_centerPos.x_ - c_w / 2, 0, c_centerPos.z_ + c_h / 2);
                filed_gpos[1] = new Vector3D(c_centerPos.x_ + c_w / 2, 0, c_centerPos.z_ + c_h / 2);
                filed_gpos[2] = new Vector3D(c_centerPos.x_ + c_w / 2, 0, c_centerPos.z_ - c_h / 2);
                filed_gpos[3] = new Vector3D(c_centerPos.x_ - c_w / 2, 0, c_centerPos.z_ - c_h / 2);            
            }
            else if (tArea_.tMode_ == TArea.MODE_GOAL)
            {
                traPos_ = new Vector3D[3];

                for (int i = 0; i < traPos_.Length; i++)
                {
                    traPos_[i] = new Vector3D();
                    traPos_[i].x_ = centerPos_.x_;
                    // Depth rates 90, 70 and 15 for points 0 to 2 map from the +z edge (rate 0) to
                    // the -z edge (rate 100). pId_ 3 uses 100-rate to mirror them. With depth 100
                    // and centre z 0, rate 15 gives z 35 and the mirrored 85 gives z -35.
                    int rate = 90;
                    if(i==1) rate = 70;
                    else if(i==2) rate = 15;    
                    
                    if(tArea_.pId_ == 3)
                    {
                        rate = 100 - rate;
                    }

                    traPos_[i].z_ = GameUtil.RateConvert(rate, 0, 100, centerPos_.z_ + coatH_ / 2, centerPos_.z_ - coatH_ / 2, true);

                }

                Vector3D c_centerPos = centerPos_;
                float c_w = coatW_, c_h = coatH_;
                filed_gpos[0] = new Vector3D(c_centerPos.x_ - c_w / 2, 0, c_centerPos.z_ + c_h / 2);
                filed_gpos[1] = new Vector3D(c_centerPos.x_ + c_w / 2, 0, c_centerPos.z_ + c_h / 2);
                filed_gpos[2] = new Vector3D(c_centerPos.x_ + c_w / 2, 0, c_centerPos.z_ - c_h / 2);
                filed_gpos[3] = new Vector3D(c_centerPos.x_ - c_w / 2, 0, c_centerPos.z_ - c_h / 2);

                Vector3D c_goalPos = traPos_[2];
                // The goal box is 80 wide and 24 deep from traPos_[2]. For pId_ 3 the depth is
                // negated, so in both cases the box extends toward the court edge nearest the goal
                // point.
                float c_goalW = 80, c_goalH = 24;
                if (tArea_.pId_ == 3)
                {
                    c_goalH = -c_goalH;
                }

                goal_gpos[0] = new Vector3D(c_goalPos.x_ - c_goalW / 2, 0, c_goalPos.z_);
                goal_gpos[1] = new Vector3D(c_goalPos.x_ + c_goalW / 2, 0, c_goalPos.z_);
                goal_gpos[2] = new Vector3D(c_goalPos.x_ + c_goalW / 2, 0, c_goalPos.z_ + c_goalH);
                goal_gpos[3] = new Vector3D(c_goalPos.x_ - c_goalW / 2, 0, c_goalPos.z_ + c_goalH);
            }
        }
        
        /// <summary>
        /// Picks the ball a player should use, according to mode. The result is null in JUMP, for
        /// unlisted modes, or when no ball matches, so callers must handle null.
        /// </summary>
        public TBall GetBall(TPlayer player, int type)
        {
            //----ボール取得--------------------------------------------------
            if (tArea_.tMode_ == TArea.MODE_TEKI)
            {
                return (TBall)tBallList_.ElementAt(0);
            }
            else if(tArea_.tMode_ == TArea.MODE_UP)
            {
                // UP indexes balls by trainingId_[4], which must be a valid position in
                // tBallList_.
                return (TBall)tBallList_.ElementAt(player.trainingId_[4]);
            }
            else if (tArea_.tMode_ == TArea.MODE_KOMUSYO)
            {
                // A player without FLAG_REGIST_CHECK gets the first ball not flagged
                // FLAG_NOT_OWNER. A registered player gets the ball it already owns, matched by
                // trainingId_[0].
                if (BitUtil.Check(player.flag_, TPlayer.FLAG_REGIST_CHECK) == false)
                {
                    for (int i = 0; i < tBallList_.Size(); i++)
                    {
                        TBall ball = (TBall)tBallList_.ElementAt(i);
                        
                        if (BitUtil.Check(ball.flag_, TBall.FLAG_NOT_OWNER) == false)
                        {
                            return ball;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < tBallList_.Size(); i++)
                    {
                        TBall ball = (TBall)tBallList_.ElementAt(i);
                        if (ball.t_owner_ != null && ball.t_owner_.trainingId_[0] == player.trainingId_[0])
                        {
                            return ball;
                        }
                    }
                }
            }
            else if (tArea_.tMode_ == TArea.MODE_JUMP)
            {
                //ランニング          
            }
            else if (tArea_.tMode_ == TArea.MODE_GOAL)
            {
                //シュートGK
                if (BitUtil.Check(player.flag_, TPlayer.FLAG_REGIST_CHECK) == false)
                {
                    TBall ball = (TBall)tBallList_.ElementAt(ballIndex_);
                    // Round-robin: with 3 balls, ballIndex_ goes 0, 1, 2 and back to 0. This
                    // branch needs at least one ball in the list.
                    ballIndex_ = (ballIndex_ + 1 + tBallList_.Size()) % tBallList_.Size();
                    return ball;
                }
                else
                {
                    for (int i = 0; i < tBallList_.Size(); i++)
                    {
                        TBall ball = (TBall)tBallList_.ElementAt(i);
                        if (ball.t_owner_ != null && ball.t_owner_.trainingId_[0] == player.trainingId_[0])
                        {
                            return ball;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Queues the same per-mode gather commands as ChangeState(STATE_NEW_GATHER), but it
        /// neither clears scripts nor changes state, so the commands are appended. JUMP also
        /// differs: its waits are 0, 6, 12 and so on instead of 15, 30, 45.
        /// </summary>
        public void SetPlayerGatherPos()
        {
            if (tArea_.tMode_ == TArea.MODE_TEKI)
            {
                for (int i = 0; i < tPlayerList_.Size(); i++)
                {
                    TPlayer c = (TPlayer)tPlayerList_.ElementAt(i);
                    c.goalPos_.x_ = GameUtil.RateConvert(10 + 80 * i, 0, 99, centerPos_.x_ - coatW_ / 2, centerPos_.x_ + coatW_ / 2, true);
                    c.goalPos_.z_ = centerPos_.z_;
                    c.AddCommandWait(GameUtil.Random(14));
                    c.AddCommandTrainigMoveGoalPos();
                    c.AddCommandChangeDirect(1 + i * 2);
                }
            }
            else if (tArea_.tMode_ == TArea.MODE_UP)
            {
                //set next script                        
                for (int i = 0; i < tPlayerList_.Size(); i++)
                {
                    TPlayer c = (TPlayer)tPlayerList_.ElementAt(i);
                    c.goalPos_.x_ = GameUtil.RateConvert(30 + 40 * i, 0, 99, centerPos_.x_ - coatW_ / 2, centerPos_.x_ + coatW_ / 2, true);
                    c.goalPos_.z_ = centerPos_.z_;
                    c.AddCommandWait(GameUtil.Random(14));
                    c.AddCommandTrainigMoveGoalPos();
                    c.AddCommandChangeDirect(2);
                    c.AddCommandFlagOn(TPlayer.FLAG_DRIBBLE_SLOW);
                }
            }
            else if (tArea_.tMode_ == TArea.MODE_KOMUSYO)
            {
                //set next script                        
                for (int i = 0; i < tPlayerList_.Size(); i++)
                {
                    TPlayer c = (TPlayer)tPlayerList_.ElementAt(i);
                    c.AddCommandDribbleOlderRegist();
                    c.AddCommandDribbleOlder();
                }
            }
            else if (tArea_.tMode_ == TArea.MODE_JUMP)
            {                
                //set next script                        
                int c_wait = 0;
                for (int i = 0; i < tPlayerList_.Size(); i++)
                {
                    TPlayer c = (TPlayer)tPlayerList_.ElementAt(i);
                    c.AddCommandWait(c_wait);
                    c_wait += 6;

                    c.AddCommandRunningRegist();
                }
            }
            else if (tArea_.tMode_ == TArea.MODE_GOAL)
            {
                //set next script                        
                for (int i = 0; i < tPlayerList_.Size(); i++)
                {
                    TPlayer c = (TPlayer)tPlayerList_.ElementAt(i);
                    if (i == 0)
                    {
                        c.AddCommandShootGK();
                    }
                    else
                    {
                        c.AddCommandShootOlderRegist();
                        c.AddCommandShootOlder();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the player cap per group for a training mode, or 0 for an unlisted mode. The
        /// TEKI and UP slot formulas stay inside the 0..99 scale only for i = 0 and 1; i = 2 would
        /// give rates 170 or 110.
        /// </summary>
        public static int GetAreaMaxNum(int trainingMode)
        {
            if (trainingMode == TArea.MODE_TEKI)
            {
                return 2;
            }
            else if (trainingMode == TArea.MODE_UP)
            {
                return 2;
            }
            else if (trainingMode == TArea.MODE_KOMUSYO)
            {
                return 5;
            }
            else if (trainingMode == TArea.MODE_JUMP)
            {
                return 100;
            }
            else if (trainingMode == TArea.MODE_GOAL)
            {
                return 5;
            }
            return 0;
        }

        //============================================================================
        //	TGroupAreazEnd
        //============================================================================
    }
}
