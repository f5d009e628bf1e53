/*
 * Runs a full-screen debug menu that edits shared game state while the game is running. It changes
 * static tuning tables in Map, MapMain, Team, Ball and SoccerForm, save values held by AppData,
 * and the player, team and facility data reached through UserData. Update first lets one key cycle
 * between three modes, then hands off to Update_param, Update_gameParam or Update_window, which
 * read the state_ page and select_ row and apply key input. Draw hands off the same way to a
 * matching drawer that lists the rows on a 240 by 240 area, and helper drawers render a heat map,
 * goal parts and a test player sprite. On most pages row 0 turns the page, and on every page the
 * soft label at index 2 pops this form. Init must run before Update or Draw, because it fetches
 * UserData and builds the arrays they use.
 */
using System;

using java.lang;
using java.util;

using kairo.unity.form;
using kairo.unity.ui;
using kairo.unity.util;
using kairo.unity.m3d4.util3d;

using data;
using game;
using main;

namespace form
{
    /// <summary>
    /// Most of the tuning values below are static, so they keep their values when this form is
    /// popped and a new DebugForm is made later. The instance fields (mode, state_, select_, the
    /// PLAYER_ and TEST_ values, the ch_ sound indexes) start fresh with each instance and are set
    /// up again by Init.
    /// </summary>
    public class DebugForm : MyFormBase
    {
    
        /// <summary>
        /// Holds 0, 1 or 2 (MODE_PARAM, MODE_GAMEPARAM, MODE_WINDOW), which picks the Update_ and
        /// Draw_ pair that runs. Update advances it modulo 3, so it wraps from 2 back to 0.
        /// </summary>
        public int mode;

        /// <summary>
        /// One Player object reused by Draw_player as the sprite preview on game-param page 5. Each
        /// draw rewrites its direction, flags, team and role and advances its sebCnt_, so its state
        /// carries from frame to frame.
        /// </summary>
        public Player temp_player = new Player(0);
        /// <summary>
        /// The three values of mode, in the order Update cycles through them.
        /// </summary>
        private const int MODE_PARAM = 0;
        private const int MODE_GAMEPARAM = 1;
        private const int MODE_WINDOW = 2;
        /// <summary>
        /// The page number within the current mode. Param mode wraps it over 0 to 11, game-param
        /// mode over 0 to 6 and window mode over 0 to 5. Init starts at 10, and a mode change
        /// resets it to 0.
        /// </summary>
        public int state_;
        /// <summary>
        /// The highlighted row on the current page. Each page wraps it by its own row count, and
        /// the drawers put a circle mark beside row select_.
        /// </summary>
        public int select_;
        /// <summary>
        /// Counts Update calls. Draw_coatEva uses frame_ % 4 to switch the goal-line colour every
        /// two frames.
        /// </summary>
        public int frame_;
        /// <summary>
        /// Flipped between 0 and 1 on param pages 0 and 4. Draw_coatEva shows the heat map of team
        /// COATEVA_TEAM_ID and treats team 1 - COATEVA_TEAM_ID as the other team.
        /// </summary>
        public static int COATEVA_TEAM_ID;
        /// <summary>
        /// Player slot 0 to 10, set on param page 4 by wrapping modulo 11.
        /// </summary>
        public static int COATEVA_PLAYER_ID;
        /// <summary>
        /// Picks one of the nine coatEva tables (0 to 8) in Draw_coatEva. Param page 0 wraps it
        /// modulo 9, which matches the nine labels in Draw_param.
        /// </summary>
        public static int COATEVA_ROOT_INDEX;
        /// <summary>
        /// Set to 0 to draw grid outlines over the heat map, or 1 to hide them. It also indexes the
        /// waku labels.
        /// </summary>
        public static int COATEVA_WAKU;
        /// <summary>
        /// Flipped between 0 and 1 on param pages 2 and 11. CH_DATA_INDEX2 is wrapped over 0 to 5
        /// on page 2.
        /// </summary>
        public static int CH_DATA_INDEX;
        public static int CH_DATA_INDEX2;
        /// <summary>
        /// The four corners of a team's formation rectangle in field units, created in Init and
        /// rewritten by Draw_moveArea. formationRect_camera_pos holds the same four corners in
        /// screen pixels, as four rows of x and y.
        /// </summary>
        public Vector3D[] formationRect_global_pos;
        public int[][] formationRect_camera_pos;
        /// <summary>
        /// Index into apdat_.resHumanHead_.img, kept between 300 and the last index. The preview
        /// passes PLAYER_FACE - 300 as the face number, so the starting value of 300 means face 0.
        /// </summary>
        public int PLAYER_FACE = 300;
        /// <summary>
        /// Body number 0 to 99. Only numbers whose image resHuman2_.img[PLAYER_BODY + 100] is not
        /// null can be chosen.
        /// </summary>
        public int PLAYER_BODY;
        /// <summary>
        /// Animation set 0 to 16, wrapped modulo 17. Draw_player adds 100 to the body number when
        /// this is 14.
        /// </summary>
        public int PLAYER_SEB;
        /// <summary>
        /// Facing 0 to 3, wrapped modulo 4.
        /// </summary>
        public int PLAYER_DIRECT = 1;
        /// <summary>
        /// Set to 1 to let the preview animate by passing frame -1 to SetDrawParam, or 0 to show
        /// the fixed PLAYER_FRAME.
        /// </summary>
        public int PLAYER_ANIME = 1;
        /// <summary>
        /// Fixed frame of the preview. Update_gameParam keeps it below the frame count of the
        /// chosen animation set.
        /// </summary>
        public int PLAYER_FRAME;
        /// <summary>
        /// Team 0 or 1 of the preview sprite. It also selects the row of Ball.SAVING_OFF.
        /// </summary>
        public int PLAYER_TEAM;
        /// <summary>
        /// Set to 1 to add a ball to the preview, drawn at an offset taken from Ball.SAVING_OFF.
        /// </summary>
        public int BALL;
        /// <summary>
        /// Index into Player.PLAYER_EFLIST. A value of 0 draws no effect in the preview.
        /// </summary>
        public int PLAYER_EFINDEX;
        /// <summary>
        /// Set to 1 to add the player shadow to the preview.
        /// </summary>
        public int SHADOW;
        /// <summary>
        /// Set to 0 for the goal 1 tables or 1 for the goal 2 tables. GOAL_INDEX is the part being
        /// edited, and pages 8 and 9 share it.
        /// </summary>
        public int GOAL;
        public int GOAL_INDEX;
        /// <summary>
        /// Match setup for game-param page 4: team index, potential and formation for each side.
        /// UpdateTestParam reloads the potentials and formations from the chosen teams' data.
        /// TEST_P2_TEAM starts at 1, so the two sides begin as different teams.
        /// </summary>
        public int TEST_P1_TEAM;
        public int TEST_P1_POTENTIAL;
        public int TEST_P1_FORMATION;
        public int TEST_P2_TEAM = 1;
        public int TEST_P2_POTENTIAL;
        public int TEST_P2_FORMATION;
        /// <summary>
        /// TEST_STADIUM indexes apdat_.stadiumData_ and TEST_GROUND indexes Map.MAP_GROUND_NAME.
        /// Both are applied when the test match starts.
        /// </summary>
        public int TEST_STADIUM;
        public int TEST_GROUND;
        /// <summary>
        /// ch_bgmIndex indexes AppData.SOUND_FILENAME[0], and ch_seIndex indexes SOUND_FILENAME[1].
        /// A sound effect is played under the id ch_seIndex plus the BGM count.
        /// </summary>
        public int ch_bgmIndex;
        public int ch_seIndex;
        /// <summary>
        /// Volume steps 0 to 5, copied from sysSave_.ints[3] and ints[4] in Init and written back
        /// when changed.
        /// </summary>
        public int ch_bgmVolumeIndex;
        public int ch_seVolumeIndex;
        /// <summary>
        /// ch_formationId (0 to 2) picks the Team.FORMATION_TYPE_RATE entry to edit, and
        /// ch_ameftoId (0 to 2) picks the Team.AMEFTO_PZ entry.
        /// </summary>
        public int ch_formationId;
        public int ch_ameftoId;
        /// <summary>
        /// Index into SubForm.SCENE_CHANGE_NAME, which window page 3 passes to the fade-out
        /// SubForm.
        /// </summary>
        public int ch_sChangeId;
        /// <summary>
        /// Offsets of five kick sounds, each being the Ball sound id minus 8. Entry 0 covers
        /// SOUND_PASS 0 and 1, entry 1 covers SOUND_PASS 2, entry 2 covers SOUND_PASS 3 and 4,
        /// entry 3 covers SOUND_PASS 5, and entry 4 covers SOUND_HEAD.
        /// </summary>
        public int[] ch_kickSound = new int[5];
        /// <summary>
        /// Offsets of the shoot-kick and shoot-head sounds, each being the Ball sound id minus 15.
        /// They start at 0, not at the current Ball values.
        /// </summary>
        public int[] ch_shootSound = new int[2];
        /// <summary>
        /// Shown through on_off on game-param page 1. They are set to 1 when the matching fan value
        /// is written and are never cleared here.
        /// </summary>
        public static int max_fan = 0;
        public static int max_assist = 0;
        public static int max_nameValue = 0;
        /// <summary>
        /// One-way switches. A row sets its flag to 1 and runs its bulk action only when that
        /// changes the flag from 0, so a second press does nothing. Being static, a flag stays 1
        /// for later DebugForm instances too. flg_researchPointMax and flg_menuOpen are handled
        /// differently, as their rows show.
        /// </summary>
        public static int flg_playerAll = 0;
        public static int flg_playerLvMax = 0;
        public static int flg_playerTPMax = 0;
        public static int flg_formationMax = 0;
        public static int flg_warPMax = 0;
        public static int flg_researchPointMax = 0;
        public static int flg_loadCheck = 0;
        public static int flg_menuOpen = 0;
        public static int flg_leagueMax = 0;
        public static int flg_qmMax = 0;
        public static int flg_trainingMax = 0;
        public static int flg_fanPMax = 0;
        public static int flg_tradeMax = 0;
        public static int flg_tenantMax = 0;
        public static int flg_sponsorMax = 0;
        public static int flg_svisorMax = 0;
        public static int flg_LVMAX_svisor = 0;
        public static int flg_LVMAX_fanAct = 0;
        public static int flg_LVMAX_sponsor = 0;
        public static int flg_LVMAX_tenant = 0;
        /// <summary>
        /// How many entries back in udat_.tpplay_stock window page 0 shows. It is wrapped over that
        /// array's length.
        /// </summary>
        public static int tpp_index;
        /// <summary>
        /// Index of the first battle record shown on window page 1, from 0 up to the record count
        /// minus TPP_DISPMAX.
        /// </summary>
        public int tpp_scrollValue_;
        /// <summary>
        /// Labels for flags. Every flag drawn through this array must be 0, 1 or 2, or the lookup
        /// goes out of range.
        /// </summary>
        internal string[] on_off = new string[]{"off", "on", "on2"};
        internal string[] str_direct = new string[]{"↑", "→", "↓", "←"};
        /// <summary>
        /// Labels indexed by COATEVA_WAKU.
        /// </summary>
        internal string[] waku = new string[]{"○", "×"};
        internal string[] player_param = new string[11];
        /// <summary>
        /// The UserData singleton, fetched in Init. Every Update_ and Draw_ path reads it, so Init
        /// has to run first.
        /// </summary>
        private UserData udat_;
        /// <summary>
        /// The draw list of Draw_player. Each entry is {kind, sort y}, where kind 0 is the player,
        /// 1 the ball, 2 the shadow and 3 the effect.
        /// </summary>
        private Vector sortDraw = new Vector();
        /// <summary>
        /// A fixed screen origin of (120, 160), set at the start of Draw_goal and Draw_goalMini.
        /// </summary>
        private int[] camera_pos = new int[2];
        /// <summary>
        /// Number of battle-record rows visible at once on window page 1. It also sets the scroll
        /// range, as Update_window shows.
        /// </summary>
        public const int TPP_DISPMAX = 13;
        private int vCH_DATA_INDEX = 0;
        /// <summary>
        /// Index into apdat_.fanBonus_ for window page 4, wrapped over its length.
        /// </summary>
        public static int chFanBonusIndex;
        /// <summary>
        /// ch_news, ch_talks, ch_eventMsgs and ch_popUp are indexes wrapped over their tables on
        /// param page 10. ch_elements is a 0 or 1 toggle on the same page.
        /// </summary>
        public static int ch_news;
        public static int ch_talks;
        public static int ch_eventMsgs;
        public static int ch_elements;
        public static int ch_popUp;
        /// <summary>
        /// fukidashiIndex_ wraps over UserData.EF_FEELPT_COMMENT_[0], and fukidashiFeel_ is clamped
        /// to 0 to 100. Both feed the balloon previews drawn on param page 10.
        /// </summary>
        private int fukidashiIndex_;
        private int fukidashiFeel_;

        public DebugForm() : base(5)
        {
        }


        /// <summary>
        /// Index into SoccerForm.TEST_STATE. Starting the test match uses
        /// SoccerForm.TEST_STATE[TEST_STATE] as its starting state.
        /// </summary>
        public static int TEST_STATE = 0;
        /// <summary>
        /// Two scores that window page 4 writes into udat_.gm_.score_ before opening the fan bonus
        /// screen.
        /// </summary>
        public static int[] debug_testscore = new int[2];
        /// <summary>
        /// Window page 4 appends the same player id to this static vector three times for termMode
        /// 5. Nothing in this form removes entries.
        /// </summary>
        public static Vector debug_scorevec = new Vector();

        /// <summary>
        /// Page numbers used by the Update_ and Draw_ methods. Page 11 (PARAM_TEAMPLAYER) is the
        /// last page of param mode.
        /// </summary>
        private const int PARAM_1 = 1;

        private const int PARAM_2 = 2;

        private const int PARAM_3 = 3;

        private const int PARAM_4 = 4;

        private const int PARAM_6 = 6;

        private const int PARAM_9 = 9;

        private const int PARAM_TEAMPLAYER = 11;

        /// <summary>
        /// Sets up the form in a fixed order. It fetches UserData, sets the soft labels, builds the
        /// rectangle arrays, loads the test-match values, then copies volume and sound settings so
        /// the pages start at the live values.
        /// </summary>
        public override bool Init()
        {
            base.Init();
            // udat_ must be set before anything else in this class reads it.
            udat_ = UserData.GetInstance();
            // The soft label at index 6 is the one Update checks to cycle the mode. The one at
            // index 2 is checked on every page to pop this form.
            SetSoftLabel(AppData.softLabels_[6], AppData.softLabels_[2], null, null);
            mode = MODE_PARAM;
            // The four corner objects are made once here, so Draw_moveArea only rewrites their x_
            // and z_ fields.
            formationRect_global_pos = new Vector3D[4];
            for (int i = 0; i < formationRect_global_pos.Length; i++)
            {
                formationRect_global_pos[i] = new Vector3D();
            }
            // The {4, 2} shape gives four rows of two ints, the screen x and y of each corner.
            formationRect_camera_pos = JTool.MakeArray<int[][]>(new int[]{4, 2});
            // On a new instance TEST_P1_TEAM is 0 and TEST_P2_TEAM is 1, so this loads the
            // potentials and formations of those two teams' data.
            UpdateTestParam();
            // sysSave_.ints[3] and ints[4] are the same slots that game-param page 3 writes back
            // when the volume steps change.
            ch_bgmVolumeIndex = apdat_.sysSave_.ints[3];
            ch_seVolumeIndex = apdat_.sysSave_.ints[4];
            // Offsets are the current sound ids minus 8. For example, SOUND_PASS[0] = 12 gives 4,
            // and page 3 later writes 4 + 8 back. Only SOUND_PASS 0, 2, 3 and 5 are read here,
            // because page 3 writes 1 and 4 as copies of 0 and 2.
            ch_kickSound[0] = Ball.SOUND_PASS[0] - 8;
            ch_kickSound[1] = Ball.SOUND_PASS[2] - 8;
            ch_kickSound[2] = Ball.SOUND_PASS[3] - 8;
            ch_kickSound[3] = Ball.SOUND_PASS[5] - 8;
            ch_kickSound[4] = Ball.SOUND_HEAD - 8;
            // The form opens on param mode (mode was set to MODE_PARAM above) at page 10.
            state_ = 10;
            return true;
        }

        /// <summary>
        /// Has no cleanup. The static debug settings keep their values after the form closes.
        /// </summary>
        public override bool Finish()
        {
            return true;
        }

        /// <summary>
        /// Runs once per frame. It advances the frame counter, handles the mode key, then runs the
        /// update for the current mode. The result of that update (for example a Pop) is not passed
        /// on, and Update always returns true.
        /// </summary>
        public override bool Update()
        {
            // The counter wraps without overflow. When frame_ is Int32.MaxValue - 1, adding 1
            // gives MaxValue, and MaxValue % MaxValue is 0.
            frame_ = (frame_ + 1) % System.Int32.MaxValue;
            // A pulse on key code 1 or the soft label at index 6 moves to the next mode. state_
            // and select_ are reset because the page counts differ by mode: state_ = 10 is valid
            // in param mode but outside window mode's 0 to 5.
            if (canvas_.CheckKeyPulse(1) || apdat_.IsPushSoftLabel(6))
            {
                mode = (mode + 1) % 3;
                state_ = 0;
                select_ = 0;
            }
            if (mode == MODE_PARAM)
            {
                Update_param();
            }
            else
            {
                if (mode == MODE_GAMEPARAM)
                {
                    Update_gameParam();
                }
                else
                {
                    if (mode == MODE_WINDOW)
                    {
                        Update_window();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Handles the twelve param-mode pages, using state_ as the page and select_ as the row. On
        /// every page row 0 steps the page. Any row returns the result of formMan_.Pop when the
        /// soft label at index 2 is pressed, and otherwise the method returns true.
        /// </summary>
        public bool Update_param()
        {
            // Pages 0 to 11. Stepping back from page 0 gives (0 - 1 + 12) % 12 = 11.
            int maxState = 12;
            if (state_ == 0)
            {
                // Four rows, matching the four menu rows Draw_param shows for page 0. Repeat
                // checks on codes 131072 and 524288 move the row back and forward with wrap: from
                // row 0, stepping back gives (0 - 1 + 4) % 4 = 3.
                int maxSelect = 4;
                if (canvas_.CheckKeyRepeat(131072))
                {
                    select_ = (select_ - 1 + maxSelect) % maxSelect;
                }
                if (canvas_.CheckKeyRepeat(524288))
                {
                    select_ = (select_ + 1 + maxSelect) % maxSelect;
                }
                if (select_ == 0)
                {
                    // Codes 65536 and 262144 step the page down and up while held. The pulse check
                    // on 1048576 steps it forward only once per press.
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        state_ = (state_ - 1 + maxState) % maxState;
                    }
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        state_ = (state_ + 1) % maxState;
                    }
                    if (canvas_.CheckKeyPulse(1048576))
                    {
                        state_ = (state_ + 1) % maxState;
                    }
                }
                if (select_ == 1)
                {
                    // With only two teams, stepping either way is the same flip, 1 - x.
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        COATEVA_TEAM_ID = 1 - COATEVA_TEAM_ID;
                    }
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        COATEVA_TEAM_ID = 1 - COATEVA_TEAM_ID;
                    }
                }
                if (select_ == 2)
                {
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        // Nine root tables, so the value wraps modulo 9: stepping back from 0
                        // gives 8.
                        COATEVA_ROOT_INDEX = (COATEVA_ROOT_INDEX - 1 + 9) % 9;
                    }
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        COATEVA_ROOT_INDEX = (COATEVA_ROOT_INDEX + 1 + 9) % 9;
                    }
                }
                if (select_ == 3)
                {
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        // Flips whether Draw_coatEva draws the grid outlines.
                        COATEVA_WAKU = 1 - COATEVA_WAKU;
                    }
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        COATEVA_WAKU = 1 - COATEVA_WAKU;
                    }
                }
                if (apdat_.IsPushSoftLabel(2))
                {
                    // Returning here skips everything else on the page for this frame.
                    return formMan_.Pop();
                }
            }
            else
            {
                // Page 1 toggles entries of the static Team.ch_ceva array. Row i + 1 flips entry
                // i.
                if (state_ == PARAM_1)
                {
                    if (select_ == 0)
                    {
                        if (canvas_.CheckKeyRepeat(65536))
                        {
                            state_ = (state_ - 1 + maxState) % maxState;
                        }
                        if (canvas_.CheckKeyRepeat(262144))
                        {
                            state_ = (state_ + 1) % maxState;
                        }
                        if (canvas_.CheckKeyPulse(1048576))
                        {
                            state_ = (state_ + 1) % maxState;
                        }
                    }
                    for (int i = 0; i < Team.ch_ceva.Length; i++)
                    {
                        if (select_ == i + 1)
                        {
                            if (canvas_.CheckKeyRepeat(65536))
                            {
                                // Flipping with 1 - x keeps each entry at 0 or 1, provided it
                                // starts there.
                                Team.ch_ceva[i] = 1 - Team.ch_ceva[i];
                            }
                            if (canvas_.CheckKeyRepeat(262144))
                            {
                                Team.ch_ceva[i] = 1 - Team.ch_ceva[i];
                            }
                        }
                    }
                    // After any left or right step on this page, both teams rebuild their coat
                    // evaluation. This only happens when a match has created udat_.teams_;
                    // otherwise the array is null and the step changes only the flags.
                    if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144))
                    {
                        if (udat_.teams_ != null)
                        {
                            udat_.teams_[0].Update_coatEva();
                            udat_.teams_[1].Update_coatEva();
                        }
                    }
                    if (apdat_.IsPushSoftLabel(2))
                    {
                        return formMan_.Pop();
                    }
                }
                else
                {
                    if (state_ == PARAM_2)
                    {
                        if (select_ == 0)
                        {
                            if (canvas_.CheckKeyRepeat(65536))
                            {
                                state_ = (state_ - 1 + maxState) % maxState;
                            }
                            if (canvas_.CheckKeyRepeat(262144))
                            {
                                state_ = (state_ + 1) % maxState;
                            }
                            if (canvas_.CheckKeyPulse(1048576))
                            {
                                state_ = (state_ + 1) % maxState;
                            }
                        }
                        if (select_ == 1)
                        {
                            if (canvas_.CheckKeyRepeat(65536))
                            {
                                // CH_DATA_INDEX flips between 0 and 1. CH_DATA_INDEX2 on the next
                                // row wraps over 0 to 5.
                                CH_DATA_INDEX = 1 - CH_DATA_INDEX;
                            }
                            if (canvas_.CheckKeyRepeat(262144))
                            {
                                CH_DATA_INDEX = 1 - CH_DATA_INDEX;
                            }
                        }
                        if (select_ == 2)
                        {
                            if (canvas_.CheckKeyRepeat(65536))
                            {
                                CH_DATA_INDEX2 = (CH_DATA_INDEX2 - 1 + 6) % 6;
                            }
                            if (canvas_.CheckKeyRepeat(262144))
                            {
                                CH_DATA_INDEX2 = (CH_DATA_INDEX2 + 1 + 6) % 6;
                            }
                        }
                        if (apdat_.IsPushSoftLabel(2))
                        {
                            return formMan_.Pop();
                        }
                    }
                    else
                    {
                        // Page 3 edits the coat grid size and goal back-net count, and on three
                        // rows changes the camera mode.
                        if (state_ == PARAM_3)
                        {
                            // The values before any edit are saved so that the rebuild below runs
                            // only when something actually changed this frame.
                            int oldMAPCHIP_COAT_WNUM = Map.MAPCHIP_COAT_WNUM;
                            int oldMAPCHIP_COAT_HNUM = Map.MAPCHIP_COAT_HNUM;
                            // With no map loaded the old back-net count stays 0, and the rebuild
                            // check further down is skipped entirely.
                            int oldBACKNETNUM = 0;
                            if (apdat_.map_ != null)
                            {
                                oldBACKNETNUM = apdat_.map_.goalBackNetNum_;
                            }
                            if (select_ == 0)
                            {
                                if (canvas_.CheckKeyRepeat(65536))
                                {
                                    state_ = (state_ - 1 + maxState) % maxState;
                                }
                                if (canvas_.CheckKeyRepeat(262144))
                                {
                                    state_ = (state_ + 1) % maxState;
                                }
                                if (canvas_.CheckKeyPulse(1048576))
                                {
                                    state_ = (state_ + 1) % maxState;
                                }
                            }
                            if (select_ == 1)
                            {
                                if (canvas_.CheckKeyRepeat(65536))
                                {
                                    // The width is kept between 1 and 100 cells. For example, 1 -
                                    // 1 becomes 1 through ClampMin.
                                    Map.MAPCHIP_COAT_WNUM = AppData.ClampMin(Map.MAPCHIP_COAT_WNUM - 1, 1);
                                }
                                if (canvas_.CheckKeyRepeat(262144))
                                {
                                    Map.MAPCHIP_COAT_WNUM = AppData.ClampMax(Map.MAPCHIP_COAT_WNUM + 1, 100);
                                }
                            }
                            if (select_ == 2)
                            {
                                if (canvas_.CheckKeyRepeat(65536))
                                {
                                    Map.MAPCHIP_COAT_HNUM = AppData.ClampMin(Map.MAPCHIP_COAT_HNUM - 1, 1);
                                }
                                if (canvas_.CheckKeyRepeat(262144))
                                {
                                    Map.MAPCHIP_COAT_HNUM = AppData.ClampMax(Map.MAPCHIP_COAT_HNUM + 1, 100);
                                }
                            }
                            if (select_ == 3)
                            {
                                if (canvas_.CheckKeyPulse(1048576))
                                {
                                    // Rows 3, 4 and 5 set camera modes 0, 1 and 2 and close the
                                    // form at once.
                                    apdat_.camera.ChangeMode(0);
                                    return formMan_.Pop();
                                }
                            }
                            if (select_ == 4)
                            {
                                if (canvas_.CheckKeyPulse(1048576))
                                {
                                    apdat_.camera.ChangeMode(1);
                                    return formMan_.Pop();
                                }
                            }
                            if (select_ == 5)
                            {
                                if (canvas_.CheckKeyPulse(1048576))
                                {
                                    apdat_.camera.ChangeMode(2);
                                    return formMan_.Pop();
                                }
                            }
                            if (select_ == 6)
                            {
                                if (canvas_.CheckKeyRepeat(65536))
                                {
                                    // The back-net count is kept between 2 and 3. This row reads
                                    // apdat_.map_ directly.
                                    apdat_.map_.goalBackNetNum_ = AppData.ClampMin(apdat_.map_.goalBackNetNum_ - 1, 2);
                                }
                                if (canvas_.CheckKeyRepeat(262144))
                                {
                                    apdat_.map_.goalBackNetNum_ = AppData.ClampMax(apdat_.map_.goalBackNetNum_ + 1, 3);
                                }
                            }
                            if (apdat_.map_ != null)
                            {
                                // When width, height or back-net count changed, the screen data
                                // and coat lines are rebuilt first, and then each team's coat
                                // evaluation is initialised again for the new grid.
                                if (oldMAPCHIP_COAT_WNUM != Map.MAPCHIP_COAT_WNUM || oldMAPCHIP_COAT_HNUM != Map.MAPCHIP_COAT_HNUM || oldBACKNETNUM != apdat_.map_.goalBackNetNum_)
                                {
                                    Camera.SetScreenData();
                                    apdat_.map_.SetCoatLine();
                                    for (int i = 0; i < udat_.teams_.Length; i++)
                                    {
                                        udat_.teams_[i].Init_coatEva();
                                    }
                                }
                            }
                            if (apdat_.IsPushSoftLabel(2))
                            {
                                return formMan_.Pop();
                            }
                        }
                        else
                        {
                            // Page 4 picks the team (0 or 1) and player slot (0 to 10) whose
                            // evaluation is examined.
                            if (state_ == PARAM_4)
                            {
                                if (select_ == 0)
                                {
                                    if (canvas_.CheckKeyRepeat(65536))
                                    {
                                        state_ = (state_ - 1 + maxState) % maxState;
                                    }
                                    if (canvas_.CheckKeyRepeat(262144))
                                    {
                                        state_ = (state_ + 1) % maxState;
                                    }
                                    if (canvas_.CheckKeyPulse(1048576))
                                    {
                                        state_ = (state_ + 1) % maxState;
                                    }
                                }
                                if (select_ == 1)
                                {
                                    if (canvas_.CheckKeyRepeat(65536))
                                    {
                                        COATEVA_TEAM_ID = 1 - COATEVA_TEAM_ID;
                                    }
                                    if (canvas_.CheckKeyRepeat(262144))
                                    {
                                        COATEVA_TEAM_ID = 1 - COATEVA_TEAM_ID;
                                    }
                                }
                                if (select_ == 2)
                                {
                                    if (canvas_.CheckKeyRepeat(65536))
                                    {
                                        // Eleven player slots: stepping back from 0 gives (0 - 1 +
                                        // 11) % 11 = 10.
                                        COATEVA_PLAYER_ID = (COATEVA_PLAYER_ID - 1 + 11) % 11;
                                    }
                                    if (canvas_.CheckKeyRepeat(262144))
                                    {
                                        COATEVA_PLAYER_ID = (COATEVA_PLAYER_ID + 1 + 11) % 11;
                                    }
                                }
                                if (apdat_.IsPushSoftLabel(2))
                                {
                                    return formMan_.Pop();
                                }
                            }
                            else
                            {
                                // Page 5 has three rows. Row 1 advances the league by one round on
                                // a pulse, and Draw_param shows the round as league_setu_ + 1.
                                if (state_ == 5)
                                {
                                    // This page moves select_ itself, wrapping over rows 0 to 2.
                                    int maxSelect2 = 3;
                                    if (canvas_.CheckKeyRepeat(131072))
                                    {
                                        select_ = (select_ - 1 + maxSelect2) % maxSelect2;
                                    }
                                    if (canvas_.CheckKeyRepeat(524288))
                                    {
                                        select_ = (select_ + 1 + maxSelect2) % maxSelect2;
                                    }
                                    if (select_ == 0)
                                    {
                                        if (canvas_.CheckKeyRepeat(65536))
                                        {
                                            state_ = (state_ - 1 + maxState) % maxState;
                                        }
                                        if (canvas_.CheckKeyRepeat(262144))
                                        {
                                            state_ = (state_ + 1) % maxState;
                                        }
                                        if (canvas_.CheckKeyPulse(1048576))
                                        {
                                            state_ = (state_ + 1) % maxState;
                                        }
                                    }
                                    if (select_ == 1 && canvas_.CheckKeyPulse(1048576))
                                    {
                                        udat_.League_update();
                                    }
                                    if (select_ == 2)
                                    {
                                    }
                                    if (apdat_.IsPushSoftLabel(2))
                                    {
                                        return formMan_.Pop();
                                    }
                                }
                                else
                                {
                                    // On page 6 only the page step and the pop have an effect.
                                    if (state_ == 6)
                                    {
                                        if (select_ == 0)
                                        {
                                            if (canvas_.CheckKeyRepeat(65536))
                                            {
                                                state_ = (state_ - 1 + maxState) % maxState;
                                            }
                                            if (canvas_.CheckKeyRepeat(262144))
                                            {
                                                state_ = (state_ + 1) % maxState;
                                            }
                                            if (canvas_.CheckKeyPulse(1048576))
                                            {
                                                state_ = (state_ + 1) % maxState;
                                            }
                                        }
                                        if (select_ == 1)
                                        {
                                        }
                                        if (select_ == 2)
                                        {
                                        }
                                        if (apdat_.IsPushSoftLabel(2))
                                        {
                                            return formMan_.Pop();
                                        }
                                    }
                                    else
                                    {
                                        // Page 7 has six rows. Row 1 switches the current form to
                                        // the soccer form, and rows 2 and 3 edit the two team
                                        // potentials in gm_.
                                        if (state_ == 7)
                                        {
                                            int maxSelect3 = 6;
                                            if (canvas_.CheckKeyRepeat(131072))
                                            {
                                                select_ = (select_ - 1 + maxSelect3) % maxSelect3;
                                            }
                                            if (canvas_.CheckKeyRepeat(524288))
                                            {
                                                select_ = (select_ + 1 + maxSelect3) % maxSelect3;
                                            }
                                            if (select_ == 0)
                                            {
                                                if (canvas_.CheckKeyRepeat(65536))
                                                {
                                                    state_ = (state_ - 1 + maxState) % maxState;
                                                }
                                                if (canvas_.CheckKeyRepeat(262144))
                                                {
                                                    state_ = (state_ + 1) % maxState;
                                                }
                                                if (canvas_.CheckKeyPulse(1048576))
                                                {
                                                    state_ = (state_ + 1) % maxState;
                                                }
                                            }
                                            if (select_ == 1 && canvas_.CheckKeyPulse(1048576))
                                            {
                                                formMan_.ChangeCurrentForm(apdat_.frmSoccer_);
                                            }
                                            if (select_ == 2)
                                            {
                                                if (canvas_.CheckKeyRepeat(65536))
                                                {
                                                    // Potentials step by 100 within 0 to 1000. For
                                                    // example, 950 + 100 is clamped to 1000, and 50 -
                                                    // 100 to 0.
                                                    udat_.gm_.team_potential_[0] = AppData.ClampMin(udat_.gm_.team_potential_[0] - 100, 0);
                                                }
                                                if (canvas_.CheckKeyRepeat(262144))
                                                {
                                                    udat_.gm_.team_potential_[0] = AppData.ClampMax(udat_.gm_.team_potential_[0] + 100, 1000);
                                                }
                                            }
                                            if (select_ == 3)
                                            {
                                                if (canvas_.CheckKeyRepeat(65536))
                                                {
                                                    udat_.gm_.team_potential_[1] = AppData.ClampMin(udat_.gm_.team_potential_[1] - 100, 0);
                                                }
                                                if (canvas_.CheckKeyRepeat(262144))
                                                {
                                                    udat_.gm_.team_potential_[1] = AppData.ClampMax(udat_.gm_.team_potential_[1] + 100, 1000);
                                                }
                                            }
                                            if (select_ == 4)
                                            {
                                            }
                                            if (select_ == 5)
                                            {
                                            }
                                            if (apdat_.IsPushSoftLabel(2))
                                            {
                                                return formMan_.Pop();
                                            }
                                        }
                                        else
                                        {
                                            // Page 8 edits the goal part tables in Map for the
                                            // goal chosen by GOAL. Draw_param draws the result
                                            // through Draw_goal.
                                            if (state_ == 8)
                                            {
                                                int maxSelect3 = 6;
                                                if (canvas_.CheckKeyRepeat(131072))
                                                {
                                                    select_ = (select_ - 1 + maxSelect3) % maxSelect3;
                                                }
                                                if (canvas_.CheckKeyRepeat(524288))
                                                {
                                                    select_ = (select_ + 1 + maxSelect3) % maxSelect3;
                                                }
                                                if (select_ == 0)
                                                {
                                                    if (canvas_.CheckKeyRepeat(65536))
                                                    {
                                                        state_ = (state_ - 1 + maxState) % maxState;
                                                    }
                                                    if (canvas_.CheckKeyRepeat(262144))
                                                    {
                                                        state_ = (state_ + 1) % maxState;
                                                    }
                                                    if (canvas_.CheckKeyPulse(1048576))
                                                    {
                                                        state_ = (state_ + 1) % maxState;
                                                    }
                                                }
                                                if (select_ == 1)
                                                {
                                                    if (canvas_.CheckKeyRepeat(65536))
                                                    {
                                                        // Both directions flip between goal 1 and goal 2.
                                                        GOAL = 1 - GOAL;
                                                    }
                                                    if (canvas_.CheckKeyRepeat(262144))
                                                    {
                                                        GOAL = 1 - GOAL;
                                                    }
                                                }
                                                if (select_ == 2)
                                                {
                                                    if (canvas_.CheckKeyRepeat(65536))
                                                    {
                                                        // The part index wraps by the length of
                                                        // Map.GOAL1_PARTS_POS for both goals.
                                                        GOAL_INDEX = (GOAL_INDEX - 1 + Map.GOAL1_PARTS_POS.Length) % Map.GOAL1_PARTS_POS.Length;
                                                    }
                                                    if (canvas_.CheckKeyRepeat(262144))
                                                    {
                                                        GOAL_INDEX = (GOAL_INDEX + 1 + Map.GOAL1_PARTS_POS.Length) % Map.GOAL1_PARTS_POS.Length;
                                                    }
                                                }
                                                if (select_ == 3)
                                                {
                                                    // xy refers to the row array inside the static table
                                                    // (arrays are reference types), so writing xy[0]
                                                    // changes Map.GOAL1_PARTS_POS or GOAL2_PARTS_POS
                                                    // directly, with no write-back needed. The offset is
                                                    // kept within -1000 to 1000.
                                                    int[] xy = null;
                                                    if (GOAL == 0)
                                                    {
                                                        xy = Map.GOAL1_PARTS_POS[GOAL_INDEX];
                                                    }
                                                    if (GOAL == 1)
                                                    {
                                                        xy = Map.GOAL2_PARTS_POS[GOAL_INDEX];
                                                    }
                                                    if (canvas_.CheckKeyRepeat(65536))
                                                    {
                                                        xy[0] = AppData.ClampMin(xy[0] - 1, -1000);
                                                    }
                                                    if (canvas_.CheckKeyRepeat(262144))
                                                    {
                                                        xy[0] = AppData.ClampMax(xy[0] + 1, 1000);
                                                    }
                                                }
                                                if (select_ == 4)
                                                {
                                                    // Same as the row above, but for the y offset in
                                                    // xy[1].
                                                    int[] xy = null;
                                                    if (GOAL == 0)
                                                    {
                                                        xy = Map.GOAL1_PARTS_POS[GOAL_INDEX];
                                                    }
                                                    if (GOAL == 1)
                                                    {
                                                        xy = Map.GOAL2_PARTS_POS[GOAL_INDEX];
                                                    }
                                                    if (canvas_.CheckKeyRepeat(65536))
                                                    {
                                                        xy[1] = AppData.ClampMin(xy[1] - 1, -1000);
                                                    }
                                                    if (canvas_.CheckKeyRepeat(262144))
                                                    {
                                                        xy[1] = AppData.ClampMax(xy[1] + 1, 1000);
                                                    }
                                                }
                                                if (select_ == 5)
                                                {
                                                    // The depth is copied into an int, so unlike xy it
                                                    // has to be read, changed and written back
                                                    // explicitly into GOAL?_PARTS_GRA[GOAL_INDEX][2].
                                                    int depth2 = 0;
                                                    if (GOAL == 0)
                                                    {
                                                        depth2 = Map.GOAL1_PARTS_GRA[GOAL_INDEX][2];
                                                    }
                                                    if (GOAL == 1)
                                                    {
                                                        depth2 = Map.GOAL2_PARTS_GRA[GOAL_INDEX][2];
                                                    }
                                                    if (canvas_.CheckKeyRepeat(65536))
                                                    {
                                                        depth2 = AppData.ClampMin(depth2 - 1, -1000);
                                                    }
                                                    if (canvas_.CheckKeyRepeat(262144))
                                                    {
                                                        depth2 = AppData.ClampMax(depth2 + 1, 1000);
                                                    }
                                                    if (GOAL == 0)
                                                    {
                                                        Map.GOAL1_PARTS_GRA[GOAL_INDEX][2] = depth2;
                                                    }
                                                    if (GOAL == 1)
                                                    {
                                                        Map.GOAL2_PARTS_GRA[GOAL_INDEX][2] = depth2;
                                                    }
                                                }
                                                if (apdat_.IsPushSoftLabel(2))
                                                {
                                                    return formMan_.Pop();
                                                }
                                            }
                                            else
                                            {
                                                // Page 9 repeats page 8's editor on the MapMain goal
                                                // tables, which Draw_goalMini draws.
                                                if (state_ == 9)
                                                {
                                                    // GOAL_INDEX is shared with page 8, where it wraps
                                                    // by Map's table length. It is reset to 0 whenever
                                                    // it is too large for MapMain's table, so the
                                                    // lookups below stay in range.
                                                    if (GOAL_INDEX >= MapMain.GOAL1_PARTS_POS.Length)
                                                    {
                                                        GOAL_INDEX = 0;
                                                    }
                                                    if (select_ == 0)
                                                    {
                                                        if (canvas_.CheckKeyRepeat(65536))
                                                        {
                                                            state_ = (state_ - 1 + maxState) % maxState;
                                                        }
                                                        if (canvas_.CheckKeyRepeat(262144))
                                                        {
                                                            state_ = (state_ + 1) % maxState;
                                                        }
                                                        if (canvas_.CheckKeyPulse(1048576))
                                                        {
                                                            state_ = (state_ + 1) % maxState;
                                                        }
                                                    }
                                                    if (select_ == 1)
                                                    {
                                                        if (canvas_.CheckKeyRepeat(65536))
                                                        {
                                                            GOAL = 1 - GOAL;
                                                        }
                                                        if (canvas_.CheckKeyRepeat(262144))
                                                        {
                                                            GOAL = 1 - GOAL;
                                                        }
                                                    }
                                                    if (select_ == 2)
                                                    {
                                                        if (canvas_.CheckKeyRepeat(65536))
                                                        {
                                                            GOAL_INDEX = (GOAL_INDEX - 1 + MapMain.GOAL1_PARTS_POS.Length) % MapMain.GOAL1_PARTS_POS.Length;
                                                        }
                                                        if (canvas_.CheckKeyRepeat(262144))
                                                        {
                                                            GOAL_INDEX = (GOAL_INDEX + 1 + MapMain.GOAL1_PARTS_POS.Length) % MapMain.GOAL1_PARTS_POS.Length;
                                                        }
                                                    }
                                                    if (select_ == 3)
                                                    {
                                                        int[] xy = null;
                                                        if (GOAL == 0)
                                                        {
                                                            xy = MapMain.GOAL1_PARTS_POS[GOAL_INDEX];
                                                        }
                                                        if (GOAL == 1)
                                                        {
                                                            xy = MapMain.GOAL2_PARTS_POS[GOAL_INDEX];
                                                        }
                                                        if (canvas_.CheckKeyRepeat(65536))
                                                        {
                                                            xy[0] = AppData.ClampMin(xy[0] - 1, -1000);
                                                        }
                                                        if (canvas_.CheckKeyRepeat(262144))
                                                        {
                                                            xy[0] = AppData.ClampMax(xy[0] + 1, 1000);
                                                        }
                                                    }
                                                    if (select_ == 4)
                                                    {
                                                        int[] xy = null;
                                                        if (GOAL == 0)
                                                        {
                                                            xy = MapMain.GOAL1_PARTS_POS[GOAL_INDEX];
                                                        }
                                                        if (GOAL == 1)
                                                        {
                                                            xy = MapMain.GOAL2_PARTS_POS[GOAL_INDEX];
                                                        }
                                                        if (canvas_.CheckKeyRepeat(65536))
                                                        {
                                                            xy[1] = AppData.ClampMin(xy[1] - 1, -1000);
                                                        }
                                                        if (canvas_.CheckKeyRepeat(262144))
                                                        {
                                                            xy[1] = AppData.ClampMax(xy[1] + 1, 1000);
                                                        }
                                                    }
                                                    if (select_ == 5)
                                                    {
                                                        int depth2 = 0;
                                                        if (GOAL == 0)
                                                        {
                                                            depth2 = MapMain.GOAL1_PARTS_GRA[GOAL_INDEX][2];
                                                        }
                                                        if (GOAL == 1)
                                                        {
                                                            depth2 = MapMain.GOAL2_PARTS_GRA[GOAL_INDEX][2];
                                                        }
                                                        if (canvas_.CheckKeyRepeat(65536))
                                                        {
                                                            depth2 = AppData.ClampMin(depth2 - 1, -1000);
                                                        }
                                                        if (canvas_.CheckKeyRepeat(262144))
                                                        {
                                                            depth2 = AppData.ClampMax(depth2 + 1, 1000);
                                                        }
                                                        if (GOAL == 0)
                                                        {
                                                            MapMain.GOAL1_PARTS_GRA[GOAL_INDEX][2] = depth2;
                                                        }
                                                        if (GOAL == 1)
                                                        {
                                                            MapMain.GOAL2_PARTS_GRA[GOAL_INDEX][2] = depth2;
                                                        }
                                                    }
                                                    if (apdat_.IsPushSoftLabel(2))
                                                    {
                                                        return formMan_.Pop();
                                                    }
                                                }
                                                else
                                                {
                                                    // Page 10 has eleven rows of tools: load check, FPS
                                                    // display, news, talk, event and popup previews,
                                                    // unlocking game elements, the salary flag and the
                                                    // two balloon settings.
                                                    if (state_ == 10)
                                                    {
                                                        int maxSelect3 = 11;
                                                        if (canvas_.CheckKeyRepeat(131072))
                                                        {
                                                            select_ = (select_ - 1 + maxSelect3) % maxSelect3;
                                                        }
                                                        if (canvas_.CheckKeyRepeat(524288))
                                                        {
                                                            select_ = (select_ + 1 + maxSelect3) % maxSelect3;
                                                        }
                                                        if (select_ == 0)
                                                        {
                                                            if (canvas_.CheckKeyRepeat(65536))
                                                            {
                                                                state_ = (state_ - 1 + maxState) % maxState;
                                                            }
                                                            if (canvas_.CheckKeyRepeat(262144))
                                                            {
                                                                state_ = (state_ + 1) % maxState;
                                                            }
                                                            if (canvas_.CheckKeyPulse(1048576))
                                                            {
                                                                state_ = (state_ + 1) % maxState;
                                                            }
                                                        }
                                                        if (select_ == 1)
                                                        {
                                                            // Any of the three keys sets the flag, and the bulk
                                                            // setup runs only when that changes it from 0 to 1.
                                                            // Game-param row 13 shares flg_loadCheck, so
                                                            // whichever runs first keeps the other from running,
                                                            // and nothing in this form sets it back to 0.
                                                            int oldFlg = flg_loadCheck;
                                                            if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                                                            {
                                                                flg_loadCheck = 1;
                                                            }
                                                            if (oldFlg != flg_loadCheck)
                                                            {
                                                                for (int index = 0; index < udat_.tenants_.Length; index++)
                                                                {
                                                                    // Each tenant is initialised from
                                                                    // TenantData.TENANT_ROOT at the same index, built
                                                                    // with 6, and moved to state 1. This assumes
                                                                    // TENANT_ROOT has at least as many entries as
                                                                    // udat_.tenants_.
                                                                    udat_.tenants_[index].Init(TenantData.TENANT_ROOT[index]);
                                                                    udat_.tenants_[index].BuildTenant(6);
                                                                    udat_.tenants_[index].ChangeState(1);
                                                                }
                                                                for (int index = 0; index < apdat_.pData_.Length; index++)
                                                                {
                                                                    // Employment goes through pData_ from the front and
                                                                    // stops once memberPDataist_ holds 30 or more
                                                                    // entries. Players with bit 12 set in flag_ are
                                                                    // skipped.
                                                                    if (udat_.memberPDataist_.Size() >= 30)
                                                                    {
                                                                        break;
                                                                    }
                                                                    PlayerData pData = apdat_.pData_[index];
                                                                    if (BitUtil.Check(pData.flag_, 12))
                                                                    {
                                                                        continue;
                                                                    }
                                                                    PlayerData.Employ(index);
                                                                }
                                                                for (int index = 0; index < udat_.researchPoint_.Length; index++)
                                                                {
                                                                    // Adds 10000 to every research point slot.
                                                                    udat_.AddResearchPoint(index, 10000);
                                                                }
                                                                TeamData tData_0 = apdat_.tData_[0];
                                                                // Sets team 0's stadium_ to 2 and raises
                                                                // tAreaRootNum_ and tAreaLv_ by one each, capped at
                                                                // 2: a value of 1 becomes 2 and 2 stays 2.
                                                                // UpdateTrainingCoatNum runs after the root count
                                                                // changes, and SetAllDraw runs last, after all the
                                                                // values are set.
                                                                tData_0.stadium_ = 2;
                                                                udat_.tAreaRootNum_ = AppData.ClampMax(udat_.tAreaRootNum_ + 1, 2);
                                                                apdat_.mapMain_.UpdateTrainingCoatNum();
                                                                udat_.tAreaLv_ = AppData.ClampMax(udat_.tAreaLv_ + 1, 2);
                                                                apdat_.frmGame_.SetAllDraw();
                                                            }
                                                        }
                                                        if (select_ == 2)
                                                        {
                                                            if (canvas_.CheckKeyRepeat(65536))
                                                            {
                                                                // (x - 1 + 2) % 2 and (x + 1 + 2) % 2 both flip 0
                                                                // and 1, so all three keys toggle the FPS display
                                                                // flag.
                                                                UserData.DEBUG_DISPFPS = (UserData.DEBUG_DISPFPS - 1 + 2) % 2;
                                                            }
                                                            if (canvas_.CheckKeyRepeat(262144))
                                                            {
                                                                UserData.DEBUG_DISPFPS = (UserData.DEBUG_DISPFPS + 1 + 2) % 2;
                                                            }
                                                            if (canvas_.CheckKeyPulse(1048576))
                                                            {
                                                                UserData.DEBUG_DISPFPS = (UserData.DEBUG_DISPFPS + 1 + 2) % 2;
                                                            }
                                                        }
                                                        if (select_ == 3)
                                                        {
                                                            // The index wraps over apdat_.newsTitles_, which
                                                            // Draw_param also uses for the label.
                                                            int maxNews = apdat_.newsTitles_.Length;
                                                            if (canvas_.CheckKeyRepeat(65536))
                                                            {
                                                                ch_news = (ch_news - 1 + maxNews) % maxNews;
                                                            }
                                                            if (canvas_.CheckKeyRepeat(262144))
                                                            {
                                                                ch_news = (ch_news + 1 + maxNews) % maxNews;
                                                            }
                                                            // This row checks the confirm key with
                                                            // CheckKeyRepeat rather than CheckKeyPulse, so
                                                            // holding it pushes a news SubForm on every repeat.
                                                            if (canvas_.CheckKeyRepeat(1048576))
                                                            {
                                                                SubForm subForm = SubForm.MakeNews(ch_news, null);
                                                                apdat_.Push(subForm);
                                                            }
                                                        }
                                                        if (select_ == 4)
                                                        {
                                                            // The index wraps over AppData.talks_. A pulse
                                                            // pushes the talk form for that index with the
                                                            // literal text "<x>".
                                                            int maxTalks = AppData.talks_.Length;
                                                            if (canvas_.CheckKeyRepeat(65536))
                                                            {
                                                                ch_talks = (ch_talks - 1 + maxTalks) % maxTalks;
                                                            }
                                                            if (canvas_.CheckKeyRepeat(262144))
                                                            {
                                                                ch_talks = (ch_talks + 1 + maxTalks) % maxTalks;
                                                            }
                                                            if (canvas_.CheckKeyPulse(1048576))
                                                            {
                                                                SubForm subForm = SubForm.MakeTalkForm(ch_talks, "<x>");
                                                                apdat_.Push(subForm);
                                                            }
                                                        }
                                                        if (select_ == 5)
                                                        {
                                                            int maxEventMsgs = apdat_.eventMsgs_.Length;
                                                            if (canvas_.CheckKeyRepeat(65536))
                                                            {
                                                                ch_eventMsgs = (ch_eventMsgs - 1 + maxEventMsgs) % maxEventMsgs;
                                                            }
                                                            if (canvas_.CheckKeyRepeat(262144))
                                                            {
                                                                ch_eventMsgs = (ch_eventMsgs + 1 + maxEventMsgs) % maxEventMsgs;
                                                            }
                                                            if (canvas_.CheckKeyPulse(1048576))
                                                            {
                                                                // Only indexes 3 and above push an event SubForm.
                                                                // For 0 to 2 the press does nothing.
                                                                if (ch_eventMsgs >= 3)
                                                                {
                                                                    SubForm subForm = SubForm.MakeEvent(apdat_.eventMsgs_[ch_eventMsgs], "<x>", ch_eventMsgs);
                                                                    apdat_.Push(subForm);
                                                                }
                                                            }
                                                        }
                                                        if (select_ == 6)
                                                        {
                                                            // The index wraps over UserData.POPUP_MEM. A pulse
                                                            // queues that popup with "<x>" and closes this form,
                                                            // so the popup appears on the form below.
                                                            int maxId = UserData.POPUP_MEM.Length;
                                                            if (canvas_.CheckKeyRepeat(65536))
                                                            {
                                                                ch_popUp = (ch_popUp - 1 + maxId) % maxId;
                                                            }
                                                            if (canvas_.CheckKeyRepeat(262144))
                                                            {
                                                                ch_popUp = (ch_popUp + 1 + maxId) % maxId;
                                                            }
                                                            if (canvas_.CheckKeyPulse(1048576))
                                                            {
                                                                apdat_.AddPopupMessage(ch_popUp, "<x>");
                                                                base.Pop();
                                                            }
                                                        }
                                                        if (select_ == 7)
                                                        {
                                                            if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                                                            {
                                                                // Any of the three keys flips ch_elements. The bulk
                                                                // unlock runs only when the flip turns it on;
                                                                // turning it off again leaves every change in place.
                                                                ch_elements = 1 - ch_elements;
                                                                if (ch_elements == 1)
                                                                {
                                                                    for (int i = 0; i < 6; i++)
                                                                    {
                                                                        // Passes the event flags 1, 2, 4, 8, 16 and 32, one
                                                                        // bit per loop pass.
                                                                        udat_.OnEventFlg(1 << i);
                                                                    }
                                                                    // The money (save_.lngs[0]) grows by 1,000,000 on
                                                                    // each turn-on.
                                                                    apdat_.save_.lngs[0] += 1000000;
                                                                    for (int i = 0; i < udat_.researchPoint_.Length; i++)
                                                                    {
                                                                        // After the research points, the unlock sets every
                                                                        // formation to state 1 and every league to state 1,
                                                                        // sets event flag 1, and moves every quest match to
                                                                        // state 2. It then moves trainings, fan acts,
                                                                        // trades, tenants, sponsors, supervisors and fan
                                                                        // bonuses to state 1.
                                                                        udat_.AddResearchPoint(i, 10000);
                                                                    }
                                                                    for (int i = 0; i < apdat_.formationData_.Length; i++)
                                                                    {
                                                                        FormationData formationData = apdat_.formationData_[i];
                                                                        formationData.state_ = 1;
                                                                    }
                                                                    for (int i = 0; i < apdat_.leagueData_.Length; i++)
                                                                    {
                                                                        LeagueData pData = apdat_.leagueData_[i];
                                                                        pData.ChangeState(1);
                                                                    }
                                                                    udat_.OnEventFlg(1);
                                                                    for (int i = 0; i < apdat_.qmData_.Length; i++)
                                                                    {
                                                                        QuestMatchData pData = apdat_.qmData_[i];
                                                                        // Quest matches are moved to state 2, unlike the
                                                                        // other tables here, which go to state 1.
                                                                        pData.ChangeState(2);
                                                                    }
                                                                    udat_.OnEventFlg(1);
                                                                    for (int i = 0; i < apdat_.trainingData_.Length; i++)
                                                                    {
                                                                        TrainingData pData = apdat_.trainingData_[i];
                                                                        pData.ChangeState(1);
                                                                    }
                                                                    for (int i = 0; i < apdat_.fanActData_.Length; i++)
                                                                    {
                                                                        FanActData pData = apdat_.fanActData_[i];
                                                                        pData.ChangeState(1);
                                                                    }
                                                                    for (int i = 0; i < apdat_.tradeData_.Length; i++)
                                                                    {
                                                                        TradeData pData = apdat_.tradeData_[i];
                                                                        pData.ChangeState(1);
                                                                    }
                                                                    for (int i = 0; i < apdat_.tenantData_.Length; i++)
                                                                    {
                                                                        TenantData pData = apdat_.tenantData_[i];
                                                                        pData.ChangeState(1);
                                                                    }
                                                                    for (int i = 0; i < apdat_.sponsorData_.Length; i++)
                                                                    {
                                                                        SponsorData pData = apdat_.sponsorData_[i];
                                                                        pData.ChangeState(1);
                                                                    }
                                                                    for (int i = 0; i < apdat_.svisorData_.Length; i++)
                                                                    {
                                                                        SupervisorData pData = apdat_.svisorData_[i];
                                                                        pData.ChangeState(1);
                                                                    }
                                                                    // Supervisors get state 1 in the loop above and
                                                                    // level 9 in this second pass.
                                                                    for (int i = 0; i < apdat_.svisorData_.Length; i++)
                                                                    {
                                                                        SupervisorData pData = apdat_.svisorData_[i];
                                                                        pData.SetLv(9);
                                                                    }
                                                                    for (int i = 0; i < apdat_.fanBonus_.Length; i++)
                                                                    {
                                                                        apdat_.fanBonus_[i].ChangeState(1);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else if (select_ == 8)
                                                        {
                                                            // Any of the three keys flips the salary flag
                                                            // between 0 and 1, in the same way as the FPS row.
                                                            if (canvas_.CheckKeyRepeat(65536))
                                                            {
                                                                UserData.DEBUG_SALLARY_MAX = (UserData.DEBUG_SALLARY_MAX - 1 + 2) % 2;
                                                            }
                                                            if (canvas_.CheckKeyRepeat(262144))
                                                            {
                                                                UserData.DEBUG_SALLARY_MAX = (UserData.DEBUG_SALLARY_MAX + 1 + 2) % 2;
                                                            }
                                                            if (canvas_.CheckKeyPulse(1048576))
                                                            {
                                                                UserData.DEBUG_SALLARY_MAX = (UserData.DEBUG_SALLARY_MAX + 1 + 2) % 2;
                                                            }
                                                        }
                                                        else if (select_ == 9)
                                                        {
                                                            // The index wraps over the comment list at
                                                            // EF_FEELPT_COMMENT_[0]. Draw_param draws that
                                                            // comment in a balloon.
                                                            int maxFukidashiIndex = UserData.EF_FEELPT_COMMENT_[0].Length;
                                                            if (canvas_.CheckKeyRepeat(65536))
                                                            {
                                                                fukidashiIndex_ = (fukidashiIndex_ - 1 + maxFukidashiIndex) % maxFukidashiIndex;
                                                            }
                                                            if (canvas_.CheckKeyRepeat(262144))
                                                            {
                                                                fukidashiIndex_ = (fukidashiIndex_ + 1 + maxFukidashiIndex) % maxFukidashiIndex;
                                                            }
                                                        }
                                                        else if (select_ == 10)
                                                        {
                                                            if (canvas_.CheckKeyRepeat(65536))
                                                            {
                                                                // The feeling value steps by 1 and is clamped
                                                                // afterwards: 100 + 1 becomes 101, then is set back
                                                                // to 100.
                                                                fukidashiFeel_--;
                                                            }
                                                            if (canvas_.CheckKeyRepeat(262144))
                                                            {
                                                                fukidashiFeel_++;
                                                            }
                                                            if (fukidashiFeel_ < 0)
                                                            {
                                                                fukidashiFeel_ = 0;
                                                            }
                                                            if (fukidashiFeel_ >= 100)
                                                            {
                                                                fukidashiFeel_ = 100;
                                                            }
                                                        }
                                                        if (apdat_.IsPushSoftLabel(2))
                                                        {
                                                            return formMan_.Pop();
                                                        }
                                                    }
                                                    else if (state_ == PARAM_TEAMPLAYER)
                                                    {
                                                        // Page 11, the last param page, only flips
                                                        // CH_DATA_INDEX besides turning the page.
                                                        if (select_ == 0)
                                                        {
                                                            if (canvas_.CheckKeyRepeat(65536))
                                                            {
                                                                state_ = (state_ - 1 + maxState) % maxState;
                                                            }
                                                            if (canvas_.CheckKeyRepeat(262144))
                                                            {
                                                                state_ = (state_ + 1) % maxState;
                                                            }
                                                            if (canvas_.CheckKeyPulse(1048576))
                                                            {
                                                                state_ = (state_ + 1) % maxState;
                                                            }
                                                        }
                                                        if (select_ == 1)
                                                        {
                                                            if (canvas_.CheckKeyRepeat(65536))
                                                            {
                                                                CH_DATA_INDEX = (CH_DATA_INDEX - 1 + 2) % 2;
                                                            }
                                                            if (canvas_.CheckKeyRepeat(262144))
                                                            {
                                                                CH_DATA_INDEX = (CH_DATA_INDEX + 1) % 2;
                                                            }
                                                            if (canvas_.CheckKeyPulse(1048576))
                                                            {
                                                                CH_DATA_INDEX = (CH_DATA_INDEX + 1) % 2;
                                                            }
                                                        }
                                                        if (apdat_.IsPushSoftLabel(2))
                                                        {
                                                            return formMan_.Pop();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached when no branch popped the form this frame.
            return true;
        }

        /// <summary>
        /// Handles the seven game-param pages with the same state_ and select_ scheme as
        /// Update_param: the save calendar and money, bulk unlocks, formation and attack tuning,
        /// sound tests, the test match setup, the player sprite editor and the training area. It
        /// returns the Pop result when the form closes, and true otherwise.
        /// </summary>
        public bool Update_gameParam()
        {
            // Pages 0 to 6.
            int maxState = 7;
            if (state_ == 0)
            {
                // Sixteen rows, one for each label Draw_gameParam lists on page 0.
                int maxSelect = 16;
                if (canvas_.CheckKeyRepeat(131072))
                {
                    select_ = (select_ - 1 + maxSelect) % maxSelect;
                }
                if (canvas_.CheckKeyRepeat(524288))
                {
                    select_ = (select_ + 1 + maxSelect) % maxSelect;
                }
                if (select_ == 0)
                {
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        state_ = (state_ - 1 + maxState) % maxState;
                    }
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        state_ = (state_ + 1) % maxState;
                    }
                    if (canvas_.CheckKeyPulse(1048576))
                    {
                        state_ = (state_ + 1) % maxState;
                    }
                }
                if (select_ == 1)
                {
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        // save_.ints[1] is kept between 0 and 100 and is shown one-based.
                        apdat_.save_.ints[1] = AppData.ClampMin(apdat_.save_.ints[1] - 1, 0);
                    }
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        apdat_.save_.ints[1] = AppData.ClampMax(apdat_.save_.ints[1] + 1, 100);
                    }
                }
                if (select_ == 2)
                {
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        // save_.ints[2] wraps over 12 values and ints[3] over 4, both shown
                        // one-based: 11 + 1 wraps to 0 and is shown as 1. These are save_ slots,
                        // not the sysSave_ slots used for volume.
                        apdat_.save_.ints[2] = (apdat_.save_.ints[2] - 1 + 12) % 12;
                    }
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        apdat_.save_.ints[2] = (apdat_.save_.ints[2] + 1 + 12) % 12;
                    }
                }
                if (select_ == 3)
                {
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        apdat_.save_.ints[3] = (apdat_.save_.ints[3] - 1 + 4) % 4;
                    }
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        apdat_.save_.ints[3] = (apdat_.save_.ints[3] + 1 + 4) % 4;
                    }
                }
                if (select_ == 4)
                {
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        // Steps of 10000 within -10,000,000 to 1,000,000,000. The confirm key,
                        // held, adds 1,000,000 per repeat: 999,500,000 becomes 1,000,000,000 after
                        // the cap.
                        apdat_.save_.lngs[0] = AppData.ClampMin(apdat_.save_.lngs[0] - 10000, -10000000);
                    }
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        apdat_.save_.lngs[0] = AppData.ClampMax(apdat_.save_.lngs[0] + 10000, 1000000000);
                    }
                    if (canvas_.CheckKeyRepeat(1048576))
                    {
                        apdat_.save_.lngs[0] = AppData.ClampMax(apdat_.save_.lngs[0] + 1000000, 1000000000);
                    }
                }
                if (select_ == 5)
                {
                    if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                    {
                        // Rows 5 and 6 set SoccerForm's debug flags to 1. No key on these rows
                        // sets them back to 0.
                        SoccerForm.DEBUG_GAMETIMESTOP = 1;
                    }
                }
                if (select_ == 6)
                {
                    if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                    {
                        SoccerForm.DEBUG_GAMEMODE_5KEY = 1;
                    }
                }
                if (select_ == 7)
                {
                    // The one-way pattern: the employment loop runs only on the first change of
                    // flg_playerAll. Unlike the load check, it walks pData_ from the back, still
                    // stopping at 30 members and skipping flag bit 12.
                    int old = flg_playerAll;
                    if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                    {
                        flg_playerAll = 1;
                    }
                    if (old != flg_playerAll)
                    {
                        for (int index = apdat_.pData_.Length - 1; index >= 0; index--)
                        {
                            if (udat_.memberPDataist_.Size() >= 30)
                            {
                                break;
                            }
                            PlayerData pData = apdat_.pData_[index];
                            if (BitUtil.Check(pData.flag_, 12))
                            {
                                continue;
                            }
                            PlayerData.Employ(index);
                        }
                    }
                }
                if (select_ == 8)
                {
                    int old = flg_playerLvMax;
                    if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                    {
                        flg_playerLvMax = 1;
                    }
                    if (old != flg_playerLvMax)
                    {
                        for (int index = 0; index < apdat_.pData_.Length; index++)
                        {
                            PlayerData pData = apdat_.pData_[index];
                            if (BitUtil.Check(pData.flag_, 12))
                            {
                                continue;
                            }
                            // Every player without flag bit 12 is set to level 30, once.
                            pData.SetLv(30);
                        }
                    }
                }
                if (select_ == 9)
                {
                    int old = flg_playerTPMax;
                    if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                    {
                        flg_playerTPMax = 1;
                    }
                    if (old != flg_playerTPMax)
                    {
                        // Builds five entries of 1000 and adds them through AddPhysicalParam to
                        // every player without flag bit 12, once.
                        int[] add_ = new int[5];
                        for (int i = 0; i < add_.Length; i++)
                        {
                            add_[i] = 1000;
                        }
                        for (int index = 0; index < apdat_.pData_.Length; index++)
                        {
                            PlayerData pData = apdat_.pData_[index];
                            if (BitUtil.Check(pData.flag_, 12))
                            {
                                continue;
                            }
                            pData.AddPhysicalParam(add_);
                        }
                    }
                }
                if (select_ == 10)
                {
                    int old = flg_formationMax;
                    if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                    {
                        flg_formationMax = 1;
                    }
                    if (old != flg_formationMax)
                    {
                        for (int index = 0; index < apdat_.formationData_.Length; index++)
                        {
                            FormationData pData = apdat_.formationData_[index];
                            // Sets every formation to state 1, once.
                            pData.state_ = 1;
                        }
                    }
                }
                if (select_ == 11)
                {
                    int old = flg_warPMax;
                    if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                    {
                        flg_warPMax = 1;
                    }
                    if (old != flg_warPMax)
                    {
                        TeamData pData = apdat_.tData_[0];
                        // Adds 1000 to team 0's evaluation, once.
                        pData.AddTeamEva(1000);
                    }
                }
                if (select_ == 12)
                {
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        // Left clears and right sets the flag. While it is 1 and this row stays
                        // selected, 10000 is added to every research point on every Update call,
                        // not just once per press.
                        flg_researchPointMax = 0;
                    }
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        flg_researchPointMax = 1;
                    }
                    if (flg_researchPointMax == 1)
                    {
                        for (int index = 0; index < udat_.researchPoint_.Length; index++)
                        {
                            udat_.AddResearchPoint(index, 10000);
                        }
                    }
                }
                if (select_ == 13)
                {
                    // The same bulk setup as param page 10 row 1, guarded by the same shared
                    // flg_loadCheck, so it runs at most once across both pages.
                    int oldflg = flg_loadCheck;
                    if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                    {
                        flg_loadCheck = 1;
                    }
                    if (oldflg != flg_loadCheck)
                    {
                        for (int index = 0; index < udat_.tenants_.Length; index++)
                        {
                            udat_.tenants_[index].Init(TenantData.TENANT_ROOT[index]);
                            udat_.tenants_[index].BuildTenant(6);
                            udat_.tenants_[index].ChangeState(1);
                        }
                        for (int index = 0; index < apdat_.pData_.Length; index++)
                        {
                            if (udat_.memberPDataist_.Size() >= 30)
                            {
                                break;
                            }
                            PlayerData pData = apdat_.pData_[index];
                            if (BitUtil.Check(pData.flag_, 12))
                            {
                                continue;
                            }
                            PlayerData.Employ(index);
                        }
                        for (int index = 0; index < udat_.researchPoint_.Length; index++)
                        {
                            udat_.AddResearchPoint(index, 10000);
                        }
                        TeamData tData_0 = apdat_.tData_[0];
                        tData_0.stadium_ = 2;
                        udat_.tAreaRootNum_ = AppData.ClampMax(udat_.tAreaRootNum_ + 1, 2);
                        apdat_.mapMain_.UpdateTrainingCoatNum();
                        udat_.tAreaLv_ = AppData.ClampMax(udat_.tAreaLv_ + 1, 2);
                        apdat_.frmGame_.SetAllDraw();
                    }
                }
                if (select_ == 14)
                {
                    if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                    {
                        // There is no compare against the old value here, so each press sets the
                        // six event flags 1 to 32 again.
                        flg_menuOpen = 1;
                        for (int i = 0; i < 6; i++)
                        {
                            udat_.OnEventFlg(1 << i);
                        }
                    }
                }
                if (select_ == 15)
                {
                    // Counts the formations in state 1, steps the count within 0 to the table
                    // length, then rewrites the states so exactly the first newNum entries are 1.
                    // For example, states {1,0,1,0,0} count 2; stepping up gives 3, and the states
                    // become {1,1,1,0,0}.
                    int maxNum = apdat_.formationData_.Length;
                    int oldNum = 0;
                    int newNum = 0;
                    for (int index = 0; index < apdat_.formationData_.Length; index++)
                    {
                        FormationData pData = apdat_.formationData_[index];
                        if (pData.state_ == 1)
                        {
                            oldNum++;
                        }
                    }
                    newNum = oldNum;
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        newNum = AppData.ClampMin(newNum - 1, 0);
                    }
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        newNum = AppData.ClampMax(newNum + 1, maxNum);
                    }
                    if (oldNum != newNum)
                    {
                        for (int index = 0; index < apdat_.formationData_.Length; index++)
                        {
                            FormationData pData = apdat_.formationData_[index];
                            pData.state_ = 0;
                            if (index < newNum)
                            {
                                pData.state_ = 1;
                            }
                        }
                    }
                }
                if (apdat_.IsPushSoftLabel(2))
                {
                    return formMan_.Pop();
                }
            }
            else
            {
                // Page 1 has sixteen rows that fill fan values and unlock or raise the facility,
                // sponsor, supervisor and activity tables, mostly once each.
                if (state_ == PARAM_1)
                {
                    int maxSelect = 16;
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        select_ = (select_ - 1 + maxSelect) % maxSelect;
                    }
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                        select_ = (select_ + 1 + maxSelect) % maxSelect;
                    }
                    if (select_ == 0)
                    {
                        if (canvas_.CheckKeyRepeat(65536))
                        {
                            state_ = (state_ - 1 + maxState) % maxState;
                        }
                        if (canvas_.CheckKeyRepeat(262144))
                        {
                            state_ = (state_ + 1) % maxState;
                        }
                        if (canvas_.CheckKeyPulse(1048576))
                        {
                            state_ = (state_ + 1) % maxState;
                        }
                    }
                    if (select_ == 1)
                    {
                        if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                        {
                            // Rows 1 to 3 write fanParam_ slots 0, 1 and 2 (10000, 1000 and 10000)
                            // on every press, and set their max_ flag for the label.
                            max_fan = 1;
                            udat_.fanParam_[0] = 10000;
                        }
                    }
                    if (select_ == 2)
                    {
                        if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                        {
                            max_assist = 1;
                            udat_.fanParam_[1] = 1000;
                        }
                    }
                    if (select_ == 3)
                    {
                        if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                        {
                            max_nameValue = 1;
                            udat_.fanParam_[2] = 10000;
                        }
                    }
                    if (select_ == 4)
                    {
                        int old = flg_leagueMax;
                        if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                        {
                            flg_leagueMax = 1;
                        }
                        if (old != flg_leagueMax)
                        {
                            for (int index = 0; index < apdat_.leagueData_.Length; index++)
                            {
                                LeagueData pData = apdat_.leagueData_[index];
                                pData.ChangeState(1);
                            }
                            // The league unlock also sets event flag 1, as the quest-match unlock
                            // on the next row does.
                            udat_.OnEventFlg(1);
                        }
                    }
                    if (select_ == 5)
                    {
                        int old = flg_qmMax;
                        if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                        {
                            flg_qmMax = 1;
                        }
                        if (old != flg_qmMax)
                        {
                            for (int index = 0; index < apdat_.qmData_.Length; index++)
                            {
                                QuestMatchData pData = apdat_.qmData_[index];
                                // Quest matches go to state 2 here, matching the unlock on param
                                // page 10.
                                pData.ChangeState(2);
                            }
                            udat_.OnEventFlg(1);
                        }
                    }
                    if (select_ == 6)
                    {
                        int old = flg_trainingMax;
                        if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                        {
                            flg_trainingMax = 1;
                        }
                        if (old != flg_trainingMax)
                        {
                            for (int index = 0; index < apdat_.trainingData_.Length; index++)
                            {
                                TrainingData pData = apdat_.trainingData_[index];
                                pData.ChangeState(1);
                            }
                        }
                    }
                    if (select_ == 7)
                    {
                        int old = flg_fanPMax;
                        if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                        {
                            flg_fanPMax = 1;
                        }
                        if (old != flg_fanPMax)
                        {
                            for (int index = 0; index < apdat_.fanActData_.Length; index++)
                            {
                                FanActData pData = apdat_.fanActData_[index];
                                pData.ChangeState(1);
                            }
                        }
                    }
                    if (select_ == 8)
                    {
                        int old = flg_tradeMax;
                        if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                        {
                            flg_tradeMax = 1;
                        }
                        if (old != flg_tradeMax)
                        {
                            for (int index = 0; index < apdat_.tradeData_.Length; index++)
                            {
                                TradeData pData = apdat_.tradeData_[index];
                                pData.ChangeState(1);
                            }
                        }
                    }
                    if (select_ == 9)
                    {
                        int old = flg_tenantMax;
                        if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                        {
                            flg_tenantMax = 1;
                        }
                        if (old != flg_tenantMax)
                        {
                            for (int index = 0; index < apdat_.tenantData_.Length; index++)
                            {
                                TenantData pData = apdat_.tenantData_[index];
                                pData.ChangeState(1);
                            }
                        }
                    }
                    if (select_ == 10)
                    {
                        int old = flg_sponsorMax;
                        if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                        {
                            flg_sponsorMax = 1;
                        }
                        if (old != flg_sponsorMax)
                        {
                            for (int index = 0; index < apdat_.sponsorData_.Length; index++)
                            {
                                SponsorData pData = apdat_.sponsorData_[index];
                                pData.ChangeState(1);
                            }
                        }
                    }
                    if (select_ == 11)
                    {
                        int old = flg_svisorMax;
                        if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                        {
                            flg_svisorMax = 1;
                        }
                        if (old != flg_svisorMax)
                        {
                            for (int index = 0; index < apdat_.svisorData_.Length; index++)
                            {
                                SupervisorData pData = apdat_.svisorData_[index];
                                pData.ChangeState(1);
                            }
                        }
                    }
                    if (select_ == 12)
                    {
                        int old = flg_LVMAX_svisor;
                        if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                        {
                            flg_LVMAX_svisor = 1;
                        }
                        if (old != flg_LVMAX_svisor)
                        {
                            for (int index = 0; index < apdat_.svisorData_.Length; index++)
                            {
                                SupervisorData pData = apdat_.svisorData_[index];
                                pData.SetLv(9);
                            }
                        }
                    }
                    if (select_ == 13)
                    {
                        int old = flg_LVMAX_fanAct;
                        if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                        {
                            flg_LVMAX_fanAct = 1;
                        }
                        if (old != flg_LVMAX_fanAct)
                        {
                            for (int index = 0; index < apdat_.fanActData_.Length; index++)
                            {
                                FanActData pActData = apdat_.fanActData_[index];
                                for (int i = 0; i < 6; i++)
                                {
                                    // Calls RankUp six times on each fan activity, once.
                                    FanActData.RankUp(pActData);
                                }
                            }
                        }
                    }
                    if (select_ == 14)
                    {
                        int old = flg_LVMAX_sponsor;
                        if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                        {
                            flg_LVMAX_sponsor = 1;
                        }
                        if (old != flg_LVMAX_sponsor)
                        {
                            for (int index = 0; index < apdat_.sponsorData_.Length; index++)
                            {
                                SponsorData sData = apdat_.sponsorData_[index];
                                // Sets every sponsor's satisfactPoint_ to 100, once.
                                sData.satisfactPoint_ = 100;
                            }
                        }
                    }
                    if (select_ == 15)
                    {
                        int old = flg_LVMAX_tenant;
                        if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                        {
                            flg_LVMAX_tenant = 1;
                        }
                        if (old != flg_LVMAX_tenant)
                        {
                            for (int index = 0; index < apdat_.tenantData_.Length; index++)
                            {
                                TenantData tenData = apdat_.tenantData_[index];
                                // Sets every tenant to level 5, once.
                                tenData.SetLv(5);
                            }
                        }
                    }
                    if (apdat_.IsPushSoftLabel(2))
                    {
                        return formMan_.Pop();
                    }
                }
                else
                {
                    // Page 2 has eleven rows: aura, formation-type and defence rates, attack
                    // tuning, fan bonuses, training count and the currency switch.
                    if (state_ == PARAM_2)
                    {
                        int maxSelect = 11;
                        if (canvas_.CheckKeyRepeat(131072))
                        {
                            select_ = (select_ - 1 + maxSelect) % maxSelect;
                        }
                        if (canvas_.CheckKeyRepeat(524288))
                        {
                            select_ = (select_ + 1 + maxSelect) % maxSelect;
                        }
                        if (select_ == 0)
                        {
                            if (canvas_.CheckKeyRepeat(65536))
                            {
                                state_ = (state_ - 1 + maxState) % maxState;
                            }
                            if (canvas_.CheckKeyRepeat(262144))
                            {
                                state_ = (state_ + 1) % maxState;
                            }
                            if (canvas_.CheckKeyPulse(1048576))
                            {
                                state_ = (state_ + 1) % maxState;
                            }
                        }
                        if (select_ == 1)
                        {
                            if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyPulse(1048576))
                            {
                                // Sets auraPoint_ to 10000 for every current member, then closes
                                // the form.
                                for (int i = 0; i < udat_.memberPDataist_.Size(); i++)
                                {
                                    PlayerData member = (PlayerData)udat_.memberPDataist_.ElementAt(i);
                                    member.auraPoint_ = 10000;
                                }
                                return formMan_.Pop();
                            }
                        }
                        if (select_ == 2)
                        {
                            if (canvas_.CheckKeyRepeat(65536))
                            {
                                // Three formation types, wrapped 0 to 2, matching the three labels
                                // in Draw_gameParam.
                                ch_formationId = (ch_formationId - 1 + 3) % 3;
                            }
                            if (canvas_.CheckKeyRepeat(262144))
                            {
                                ch_formationId = (ch_formationId + 1 + 3) % 3;
                            }
                        }
                        if (select_ == 3)
                        {
                            if (canvas_.CheckKeyRepeat(65536))
                            {
                                // The rate steps by 10 within -1000 to 1000: 995 + 10 is clamped
                                // to 1000.
                                Team.FORMATION_TYPE_RATE[ch_formationId] = AppData.ClampMin(Team.FORMATION_TYPE_RATE[ch_formationId] - 10, -1000);
                            }
                            if (canvas_.CheckKeyRepeat(262144))
                            {
                                Team.FORMATION_TYPE_RATE[ch_formationId] = AppData.ClampMax(Team.FORMATION_TYPE_RATE[ch_formationId] + 10, 1000);
                            }
                        }
                        if (select_ == 4)
                        {
                            if (canvas_.CheckKeyRepeat(65536))
                            {
                                Team.FORMATION_RATE_DEFFECNE = AppData.ClampMin(Team.FORMATION_RATE_DEFFECNE - 10, -1000);
                            }
                            if (canvas_.CheckKeyRepeat(262144))
                            {
                                Team.FORMATION_RATE_DEFFECNE = AppData.ClampMax(Team.FORMATION_RATE_DEFFECNE + 10, 1000);
                            }
                        }
                        if (select_ == 5)
                        {
                            if (canvas_.CheckKeyRepeat(65536))
                            {
                                ch_ameftoId = (ch_ameftoId - 1 + 3) % 3;
                            }
                            if (canvas_.CheckKeyRepeat(262144))
                            {
                                ch_ameftoId = (ch_ameftoId + 1 + 3) % 3;
                            }
                        }
                        if (select_ == 6)
                        {
                            // The old value is kept so a change can be pushed into the running
                            // match. That happens only when teams exist and the edited entry is
                            // the soccer form's current statusAmeftoMode_.
                            int old = Team.AMEFTO_PZ[ch_ameftoId];
                            if (canvas_.CheckKeyRepeat(65536))
                            {
                                Team.AMEFTO_PZ[ch_ameftoId] = AppData.ClampMin(Team.AMEFTO_PZ[ch_ameftoId] - 10, -1000);
                            }
                            if (canvas_.CheckKeyRepeat(262144))
                            {
                                Team.AMEFTO_PZ[ch_ameftoId] = AppData.ClampMax(Team.AMEFTO_PZ[ch_ameftoId] + 10, 1000);
                            }
                            if (old != Team.AMEFTO_PZ[ch_ameftoId] && udat_.teams_ != null && ch_ameftoId == apdat_.frmSoccer_.statusAmeftoMode_)
                            {
                                Log.Info("■DebugForm.java update_gameParam() データ修正処理");
                                // Before half-time the value goes to team 0, and after it to team
                                // 1.
                                if (!udat_.gm_.halfTime)
                                {
                                    udat_.teams_[0].amefto_pz = Team.AMEFTO_PZ[ch_ameftoId];
                                }
                                else
                                {
                                    udat_.teams_[1].amefto_pz = Team.AMEFTO_PZ[ch_ameftoId];
                                }
                            }
                        }
                        if (select_ == 7)
                        {
                            // The charge time steps by 10 within 0 to 1000. When teams exist it is
                            // pushed live on change, using the same half-time choice but with no
                            // attack-mode check.
                            int old = Team.AMEFTO_ONECHARGETIME_PLAYER;
                            if (canvas_.CheckKeyRepeat(65536))
                            {
                                Team.AMEFTO_ONECHARGETIME_PLAYER = AppData.ClampMin(Team.AMEFTO_ONECHARGETIME_PLAYER - 10, 0);
                            }
                            if (canvas_.CheckKeyRepeat(262144))
                            {
                                Team.AMEFTO_ONECHARGETIME_PLAYER = AppData.ClampMax(Team.AMEFTO_ONECHARGETIME_PLAYER + 10, 1000);
                            }
                            if (old != Team.AMEFTO_ONECHARGETIME_PLAYER && udat_.teams_ != null)
                            {
                                if (!udat_.gm_.halfTime)
                                {
                                    udat_.teams_[0].amefto_oneChargeTime = Team.AMEFTO_ONECHARGETIME_PLAYER;
                                }
                                else
                                {
                                    udat_.teams_[1].amefto_oneChargeTime = Team.AMEFTO_ONECHARGETIME_PLAYER;
                                }
                            }
                        }
                        if (select_ == 8)
                        {
                            if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                            {
                                for (int i = 0; i < apdat_.fanBonus_.Length; i++)
                                {
                                    // Sets every fan bonus to state 1 on each press.
                                    apdat_.fanBonus_[i].ChangeState(1);
                                }
                            }
                        }
                        if (select_ == 9)
                        {
                            // The same count-and-rewrite scheme as the formation-count row,
                            // applied to trainingData_. Exactly the first newNum trainings end in
                            // state 1.
                            int maxSelect2 = apdat_.trainingData_.Length;
                            int oldNum = 0;
                            int newNum = 0;
                            for (int index = 0; index < apdat_.trainingData_.Length; index++)
                            {
                                TrainingData pData = apdat_.trainingData_[index];
                                if (pData.state_ == 1)
                                {
                                    oldNum++;
                                }
                            }
                            newNum = oldNum;
                            if (canvas_.CheckKeyRepeat(65536))
                            {
                                newNum = AppData.ClampMin(newNum - 1, 0);
                            }
                            if (canvas_.CheckKeyRepeat(262144))
                            {
                                newNum = AppData.ClampMax(newNum + 1, maxSelect2);
                            }
                            if (oldNum != newNum)
                            {
                                for (int index2 = 0; index2 < apdat_.trainingData_.Length; index2++)
                                {
                                    TrainingData pData = apdat_.trainingData_[index2];
                                    pData.state_ = 0;
                                    if (index2 < newNum)
                                    {
                                        pData.state_ = 1;
                                    }
                                }
                            }
                        }
                        if (select_ == 10)
                        {
                            if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(1048576))
                            {
                                // Flips sysSave_.ints[14] between 0 and 1.
                                apdat_.sysSave_.ints[14] = 1 - apdat_.sysSave_.ints[14];
                            }
                        }
                        if (apdat_.IsPushSoftLabel(2))
                        {
                            return formMan_.Pop();
                        }
                    }
                    else
                    {
                        // Page 3 tests and retunes sounds. It has thirteen rows: BGM and SE
                        // preview, the two volumes, the random flag, five kick offsets and two
                        // shoot offsets.
                        if (state_ == PARAM_3)
                        {
                            int maxSelect2 = 13;
                            if (canvas_.CheckKeyRepeat(131072))
                            {
                                select_ = (select_ - 1 + maxSelect2) % maxSelect2;
                            }
                            if (canvas_.CheckKeyRepeat(524288))
                            {
                                select_ = (select_ + 1 + maxSelect2) % maxSelect2;
                            }
                            SoundPlayer player = SoundPlayer.GetInstance();
                            if (select_ == 0)
                            {
                                if (canvas_.CheckKeyRepeat(65536))
                                {
                                    state_ = (state_ - 1 + maxState) % maxState;
                                }
                                if (canvas_.CheckKeyRepeat(262144))
                                {
                                    state_ = (state_ + 1) % maxState;
                                }
                                if (canvas_.CheckKeyPulse(1048576))
                                {
                                    state_ = (state_ + 1) % maxState;
                                }
                            }
                            if (select_ == 1)
                            {
                                if (canvas_.CheckKeyRepeat(65536))
                                {
                                    ch_bgmIndex = (ch_bgmIndex - 1 + AppData.SOUND_FILENAME[0].Length) % AppData.SOUND_FILENAME[0].Length;
                                }
                                if (canvas_.CheckKeyRepeat(262144))
                                {
                                    ch_bgmIndex = (ch_bgmIndex + 1 + AppData.SOUND_FILENAME[0].Length) % AppData.SOUND_FILENAME[0].Length;
                                }
                                if (canvas_.CheckKeyPulse(1048576))
                                {
                                    // Plays the chosen BGM when the confirm key is pulsed.
                                    apdat_.PlayBgm(ch_bgmIndex);
                                }
                            }
                            if (select_ == 2)
                            {
                                if (canvas_.CheckKeyRepeat(65536))
                                {
                                    ch_seIndex = (ch_seIndex - 1 + AppData.SOUND_FILENAME[1].Length) % AppData.SOUND_FILENAME[1].Length;
                                }
                                if (canvas_.CheckKeyRepeat(262144))
                                {
                                    ch_seIndex = (ch_seIndex + 1 + AppData.SOUND_FILENAME[1].Length) % AppData.SOUND_FILENAME[1].Length;
                                }
                                if (canvas_.CheckKeyPulse(1048576))
                                {
                                    // SE ids follow the BGM ids, so the BGM count is added. With
                                    // 20 BGM entries, ch_seIndex 3 plays id 23.
                                    apdat_.PlaySe(ch_seIndex + AppData.SOUND_FILENAME[0].Length);
                                }
                            }
                            if (select_ == 3)
                            {
                                int oldBGM = ch_bgmVolumeIndex;
                                if (canvas_.CheckKeyRepeat(65536))
                                {
                                    ch_bgmVolumeIndex = (ch_bgmVolumeIndex - 1 + 6) % 6;
                                }
                                if (canvas_.CheckKeyRepeat(262144))
                                {
                                    ch_bgmVolumeIndex = (ch_bgmVolumeIndex + 1 + 6) % 6;
                                }
                                if (oldBGM != ch_bgmVolumeIndex)
                                {
                                    apdat_.sysSave_.ints[3] = ch_bgmVolumeIndex;
                                    // Steps 0 to 5 become volumes 0 to 255 (5 × 51 = 255), and
                                    // step 0 also mutes the channel. The step is saved to
                                    // sysSave_.ints[3], the slot Init read.
                                    player.SetVolume(0, apdat_.sysSave_.ints[3] * 51);
                                    player.SetMute(0, apdat_.sysSave_.ints[3] == 0);
                                }
                            }
                            if (select_ == 4)
                            {
                                int oldSE = ch_seVolumeIndex;
                                if (canvas_.CheckKeyRepeat(65536))
                                {
                                    ch_seVolumeIndex = (ch_seVolumeIndex - 1 + 6) % 6;
                                }
                                if (canvas_.CheckKeyRepeat(262144))
                                {
                                    ch_seVolumeIndex = (ch_seVolumeIndex + 1 + 6) % 6;
                                }
                                if (oldSE != ch_seVolumeIndex)
                                {
                                    apdat_.sysSave_.ints[4] = ch_seVolumeIndex;
                                    player.SetVolume(1, apdat_.sysSave_.ints[4] * 51);
                                    player.SetMute(1, apdat_.sysSave_.ints[4] == 0);
                                    // After an SE volume change, sound[5] is played so the new
                                    // level can be heard.
                                    player.Play(apdat_.resSound_.sound[5]);
                                }
                            }
                            if (select_ == 5)
                            {
                                if (canvas_.CheckKeyRepeat(65536))
                                {
                                    // Flips Ball.SOUND_RANDOM between 0 and 1.
                                    Ball.SOUND_RANDOM = 1 - Ball.SOUND_RANDOM;
                                }
                                if (canvas_.CheckKeyRepeat(262144))
                                {
                                    Ball.SOUND_RANDOM = 1 - Ball.SOUND_RANDOM;
                                }
                            }
                            if (select_ == 6)
                            {
                                if (canvas_.CheckKeyRepeat(65536))
                                {
                                    // Each kick offset wraps over the length of Ball.SOUND_KICK.
                                    ch_kickSound[0] = (ch_kickSound[0] - 1 + Ball.SOUND_KICK.Length) % Ball.SOUND_KICK.Length;
                                }
                                if (canvas_.CheckKeyRepeat(262144))
                                {
                                    ch_kickSound[0] = (ch_kickSound[0] + 1 + Ball.SOUND_KICK.Length) % Ball.SOUND_KICK.Length;
                                }
                            }
                            if (select_ == 7)
                            {
                                if (canvas_.CheckKeyRepeat(65536))
                                {
                                    ch_kickSound[1] = (ch_kickSound[1] - 1 + Ball.SOUND_KICK.Length) % Ball.SOUND_KICK.Length;
                                }
                                if (canvas_.CheckKeyRepeat(262144))
                                {
                                    ch_kickSound[1] = (ch_kickSound[1] + 1 + Ball.SOUND_KICK.Length) % Ball.SOUND_KICK.Length;
                                }
                            }
                            if (select_ == 8)
                            {
                                if (canvas_.CheckKeyRepeat(65536))
                                {
                                    ch_kickSound[2] = (ch_kickSound[2] - 1 + Ball.SOUND_KICK.Length) % Ball.SOUND_KICK.Length;
                                }
                                if (canvas_.CheckKeyRepeat(262144))
                                {
                                    ch_kickSound[2] = (ch_kickSound[2] + 1 + Ball.SOUND_KICK.Length) % Ball.SOUND_KICK.Length;
                                }
                            }
                            if (select_ == 9)
                            {
                                if (canvas_.CheckKeyRepeat(65536))
                                {
                                    ch_kickSound[3] = (ch_kickSound[3] - 1 + Ball.SOUND_KICK.Length) % Ball.SOUND_KICK.Length;
                                }
                                if (canvas_.CheckKeyRepeat(262144))
                                {
                                    ch_kickSound[3] = (ch_kickSound[3] + 1 + Ball.SOUND_KICK.Length) % Ball.SOUND_KICK.Length;
                                }
                            }
                            if (select_ == 10)
                            {
                                if (canvas_.CheckKeyRepeat(65536))
                                {
                                    ch_kickSound[4] = (ch_kickSound[4] - 1 + Ball.SOUND_KICK.Length) % Ball.SOUND_KICK.Length;
                                }
                                if (canvas_.CheckKeyRepeat(262144))
                                {
                                    ch_kickSound[4] = (ch_kickSound[4] + 1 + Ball.SOUND_KICK.Length) % Ball.SOUND_KICK.Length;
                                }
                            }
                            if (select_ == 11)
                            {
                                if (canvas_.CheckKeyRepeat(65536))
                                {
                                    // Shoot offsets wrap over the length of Ball.SOUND_SHOOT.
                                    ch_shootSound[0] = (ch_shootSound[0] - 1 + Ball.SOUND_SHOOT.Length) % Ball.SOUND_SHOOT.Length;
                                }
                                if (canvas_.CheckKeyRepeat(262144))
                                {
                                    ch_shootSound[0] = (ch_shootSound[0] + 1 + Ball.SOUND_SHOOT.Length) % Ball.SOUND_SHOOT.Length;
                                }
                            }
                            if (select_ == 12)
                            {
                                if (canvas_.CheckKeyRepeat(65536))
                                {
                                    ch_shootSound[1] = (ch_shootSound[1] - 1 + Ball.SOUND_SHOOT.Length) % Ball.SOUND_SHOOT.Length;
                                }
                                if (canvas_.CheckKeyRepeat(262144))
                                {
                                    ch_shootSound[1] = (ch_shootSound[1] + 1 + Ball.SOUND_SHOOT.Length) % Ball.SOUND_SHOOT.Length;
                                }
                            }
                            // After any left or right step on this page, all Ball sound ids are
                            // rebuilt from the offsets: kick ids as offset + 8 and shoot ids as
                            // offset + 15. SOUND_PASS 1 and 4 copy entries 0 and 2.
                            if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144))
                            {
                                Ball.SOUND_PASS[0] = ch_kickSound[0] + 8;
                                Ball.SOUND_PASS[1] = ch_kickSound[0] + 8;
                                Ball.SOUND_PASS[2] = ch_kickSound[1] + 8;
                                Ball.SOUND_PASS[3] = ch_kickSound[2] + 8;
                                Ball.SOUND_PASS[4] = ch_kickSound[2] + 8;
                                Ball.SOUND_PASS[5] = ch_kickSound[3] + 8;
                                Ball.SOUND_HEAD = ch_kickSound[4] + 8;
                                Ball.SOUND_SHOOT_KICK = ch_shootSound[0] + 15;
                                Ball.SOUND_SHOOT_HEAD = ch_shootSound[1] + 15;
                            }
                            if (apdat_.IsPushSoftLabel(2))
                            {
                                return formMan_.Pop();
                            }
                        }
                        else
                        {
                            // Page 4 sets up and starts a test match. It has thirteen rows.
                            if (state_ == 4)
                            {
                                int maxSelect2 = 13;
                                if (canvas_.CheckKeyRepeat(131072))
                                {
                                    select_ = (select_ - 1 + maxSelect2) % maxSelect2;
                                }
                                if (canvas_.CheckKeyRepeat(524288))
                                {
                                    select_ = (select_ + 1 + maxSelect2) % maxSelect2;
                                }
                                // Key codes 2 and 4 set both potentials to 30 or 1000 from any
                                // row.
                                if (canvas_.CheckKeyRepeat(2))
                                {
                                    TEST_P1_POTENTIAL = 30;
                                    TEST_P2_POTENTIAL = 30;
                                }
                                if (canvas_.CheckKeyRepeat(4))
                                {
                                    TEST_P1_POTENTIAL = 1000;
                                    TEST_P2_POTENTIAL = 1000;
                                }
                                if (select_ == 0)
                                {
                                    if (canvas_.CheckKeyRepeat(65536))
                                    {
                                        state_ = (state_ - 1 + maxState) % maxState;
                                    }
                                    if (canvas_.CheckKeyRepeat(262144))
                                    {
                                        state_ = (state_ + 1) % maxState;
                                    }
                                    if (canvas_.CheckKeyPulse(1048576))
                                    {
                                        state_ = (state_ + 1) % maxState;
                                    }
                                }
                                if (select_ == 1)
                                {
                                }
                                if (select_ == 2)
                                {
                                    int maxData = apdat_.tData_.Length;
                                    // A team change calls UpdateTestParam, which reloads both
                                    // sides' potentials and formations and drops any edits made to
                                    // them.
                                    int old = TEST_P1_TEAM;
                                    if (canvas_.CheckKeyRepeat(65536))
                                    {
                                        TEST_P1_TEAM = (TEST_P1_TEAM - 1 + maxData) % maxData;
                                    }
                                    if (canvas_.CheckKeyRepeat(262144))
                                    {
                                        TEST_P1_TEAM = (TEST_P1_TEAM + 1 + maxData) % maxData;
                                    }
                                    if (old != TEST_P1_TEAM)
                                    {
                                        UpdateTestParam();
                                    }
                                }
                                if (select_ == 3)
                                {
                                    if (canvas_.CheckKeyRepeat(65536))
                                    {
                                        // Potentials step by 10 within 0 to 1000.
                                        TEST_P1_POTENTIAL = AppData.ClampMin(TEST_P1_POTENTIAL - 10, 0);
                                    }
                                    if (canvas_.CheckKeyRepeat(262144))
                                    {
                                        TEST_P1_POTENTIAL = AppData.ClampMax(TEST_P1_POTENTIAL + 10, 1000);
                                    }
                                }
                                if (select_ == 4)
                                {
                                    // The formation index wraps over apdat_.formationData_.
                                    int maxData = apdat_.formationData_.Length;
                                    if (canvas_.CheckKeyRepeat(65536))
                                    {
                                        TEST_P1_FORMATION = (TEST_P1_FORMATION - 1 + maxData) % maxData;
                                    }
                                    if (canvas_.CheckKeyRepeat(262144))
                                    {
                                        TEST_P1_FORMATION = (TEST_P1_FORMATION + 1 + maxData) % maxData;
                                    }
                                }
                                if (select_ == 5)
                                {
                                    int maxData = apdat_.tData_.Length;
                                    int old = TEST_P2_TEAM;
                                    if (canvas_.CheckKeyRepeat(65536))
                                    {
                                        TEST_P2_TEAM = (TEST_P2_TEAM - 1 + maxData) % maxData;
                                    }
                                    if (canvas_.CheckKeyRepeat(262144))
                                    {
                                        TEST_P2_TEAM = (TEST_P2_TEAM + 1 + maxData) % maxData;
                                    }
                                    if (old != TEST_P2_TEAM)
                                    {
                                        UpdateTestParam();
                                    }
                                }
                                if (select_ == 6)
                                {
                                    if (canvas_.CheckKeyRepeat(65536))
                                    {
                                        TEST_P2_POTENTIAL = AppData.ClampMin(TEST_P2_POTENTIAL - 10, 0);
                                    }
                                    if (canvas_.CheckKeyRepeat(262144))
                                    {
                                        TEST_P2_POTENTIAL = AppData.ClampMax(TEST_P2_POTENTIAL + 10, 1000);
                                    }
                                }
                                if (select_ == 7)
                                {
                                    int maxData = apdat_.formationData_.Length;
                                    if (canvas_.CheckKeyRepeat(65536))
                                    {
                                        TEST_P2_FORMATION = (TEST_P2_FORMATION - 1 + maxData) % maxData;
                                    }
                                    if (canvas_.CheckKeyRepeat(262144))
                                    {
                                        TEST_P2_FORMATION = (TEST_P2_FORMATION + 1 + maxData) % maxData;
                                    }
                                }
                                if (select_ == 8)
                                {
                                    // The stadium index wraps over stadiumData_, and the ground on
                                    // the next row over Map.MAP_GROUND_NAME.
                                    int maxData = apdat_.stadiumData_.Length;
                                    if (canvas_.CheckKeyRepeat(65536))
                                    {
                                        TEST_STADIUM = (TEST_STADIUM - 1 + maxData) % maxData;
                                    }
                                    if (canvas_.CheckKeyRepeat(262144))
                                    {
                                        TEST_STADIUM = (TEST_STADIUM + 1 + maxData) % maxData;
                                    }
                                }
                                if (select_ == 9)
                                {
                                    int maxData = Map.MAP_GROUND_NAME.Length;
                                    if (canvas_.CheckKeyRepeat(65536))
                                    {
                                        TEST_GROUND = (TEST_GROUND - 1 + maxData) % maxData;
                                    }
                                    if (canvas_.CheckKeyRepeat(262144))
                                    {
                                        TEST_GROUND = (TEST_GROUND + 1 + maxData) % maxData;
                                    }
                                }
                                if (select_ == 10)
                                {
                                    if (canvas_.CheckKeyRepeat(65536))
                                    {
                                        // The start-state index wraps over SoccerForm.TEST_STATE.
                                        TEST_STATE = (TEST_STATE - 1 + SoccerForm.TEST_STATE.Length) % SoccerForm.TEST_STATE.Length;
                                    }
                                    if (canvas_.CheckKeyRepeat(262144))
                                    {
                                        TEST_STATE = (TEST_STATE + 1 + SoccerForm.TEST_STATE.Length) % SoccerForm.TEST_STATE.Length;
                                    }
                                }
                                // Rows 11 and 12 preset both potentials to 500 or 1000. The same
                                // press then reaches the start check below, so the match begins
                                // with those values.
                                if (select_ == 11 && canvas_.CheckKeyPulse(1048576))
                                {
                                    TEST_P1_POTENTIAL = 500;
                                    TEST_P2_POTENTIAL = 500;
                                }
                                if (select_ == 12 && canvas_.CheckKeyPulse(1048576))
                                {
                                    TEST_P1_POTENTIAL = 1000;
                                    TEST_P2_POTENTIAL = 1000;
                                }
                                // This check does not depend on select_, so a confirm pulse on
                                // this page starts the match.
                                if (canvas_.CheckKeyPulse(1048576))
                                {
                                    TeamData pData = apdat_.tData_[TEST_P1_TEAM];
                                    TeamData tData = apdat_.tData_[TEST_P2_TEAM];
                                    // The test values are copied into the two teams' data, and
                                    // SetWarParamPhysical runs after the potentials are set.
                                    pData.warPotential_ = TEST_P1_POTENTIAL;
                                    tData.warPotential_ = TEST_P2_POTENTIAL;
                                    pData.formation_ = TEST_P1_FORMATION;
                                    tData.formation_ = TEST_P2_FORMATION;
                                    // The soccer form is told the team ids through its debug
                                    // statics, and the chosen P1 formation becomes
                                    // udat_.selectFormationId_.
                                    SoccerForm.DEBUG_START_P1_TEAMID = TEST_P1_TEAM;
                                    SoccerForm.DEBUG_START_P2_TEAMID = TEST_P2_TEAM;
                                    udat_.selectFormationId_ = TEST_P1_FORMATION;
                                    pData.SetWarParamPhysical();
                                    tData.SetWarParamPhysical();
                                    // After switching to the soccer form, the debug start state is
                                    // set, udat_ and apdat_ are handed to that form, and
                                    // ChangeState is called with the chosen test state.
                                    formMan_.ChangeCurrentForm(apdat_.frmSoccer_);
                                    SoccerForm.DEBUG_START_STATE = SoccerForm.TEST_STATE[TEST_STATE];
                                    apdat_.frmSoccer_.udat_ = udat_;
                                    apdat_.frmSoccer_.apdat_ = apdat_;
                                    apdat_.frmSoccer_.ChangeState(SoccerForm.TEST_STATE[TEST_STATE]);
                                    // If CreateMap throws, SetAllDraw is skipped as well. The
                                    // customer count and ground are still set below.
                                    try
                                    {
                                        Map.CreateMap(TEST_STADIUM, apdat_.stadiumData_[TEST_STADIUM].fileName_);
                                        apdat_.frmSoccer_.SetAllDraw();
                                    }
                                    catch (System.Exception)
                                    {
                                    }
                                    apdat_.frmSoccer_.SetCustomerNum();
                                    Map.MAP_GROUND = TEST_GROUND;
                                }
                                if (apdat_.IsPushSoftLabel(2))
                                {
                                    return formMan_.Pop();
                                }
                            }
                            else
                            {
                                // Page 5 is the player sprite editor. It has sixteen rows and
                                // edits the static offset tables in Player that Draw_player
                                // previews.
                                if (state_ == 5)
                                {
                                    if (PLAYER_SEB == 14)
                                    {
                                        temp_player.team_id_ = PLAYER_FRAME;
                                    }
                                    // Sixteen rows, one for each label Draw_gameParam lists on
                                    // this page.
                                    int maxSelect2 = 16;
                                    if (canvas_.CheckKeyRepeat(131072))
                                    {
                                        select_ = (select_ - 1 + maxSelect2) % maxSelect2;
                                    }
                                    if (canvas_.CheckKeyRepeat(524288))
                                    {
                                        select_ = (select_ + 1 + maxSelect2) % maxSelect2;
                                    }
                                    if (select_ == 0)
                                    {
                                        if (canvas_.CheckKeyRepeat(65536))
                                        {
                                            state_ = (state_ - 1 + maxState) % maxState;
                                        }
                                        if (canvas_.CheckKeyRepeat(262144))
                                        {
                                            state_ = (state_ + 1) % maxState;
                                        }
                                        if (canvas_.CheckKeyPulse(1048576))
                                        {
                                            state_ = (state_ + 1) % maxState;
                                        }
                                    }
                                    if (select_ == 1)
                                    {
                                        if (canvas_.CheckKeyRepeat(65536))
                                        {
                                            // Steps back one face and keeps stepping past null
                                            // images. Below 300 it wraps to the last index.
                                            // Example: from 300 with img[last] present, the result
                                            // is the last index.
                                            while (true)
                                            {
                                                if (--PLAYER_FACE < 300)
                                                {
                                                    PLAYER_FACE = apdat_.resHumanHead_.img.Length - 1;
                                                }
                                                if (apdat_.resHumanHead_.img[PLAYER_FACE] != null)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                        if (canvas_.CheckKeyRepeat(262144))
                                        {
                                            while (true)
                                            {
                                                // Steps forward, wrapping past the end back to 300,
                                                // until a non-null image is found.
                                                if (++PLAYER_FACE >= apdat_.resHumanHead_.img.Length)
                                                {
                                                    PLAYER_FACE = 300;
                                                }
                                                if (apdat_.resHumanHead_.img[PLAYER_FACE] != null)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    if (select_ == 2)
                                    {
                                        if (canvas_.CheckKeyRepeat(65536))
                                        {
                                            // Body numbers wrap within 0 to 99 and skip bodies
                                            // whose image at index body + 100 is null.
                                            while (true)
                                            {
                                                if (--PLAYER_BODY < 0)
                                                {
                                                    PLAYER_BODY = 99;
                                                }
                                                if (apdat_.resHuman2_.img[PLAYER_BODY + 100] != null)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                        if (canvas_.CheckKeyRepeat(262144))
                                        {
                                            while (true)
                                            {
                                                if (++PLAYER_BODY >= 100)
                                                {
                                                    PLAYER_BODY = 0;
                                                }
                                                if (apdat_.resHuman2_.img[PLAYER_BODY + 100] != null)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    if (select_ == 3)
                                    {
                                        if (canvas_.CheckKeyRepeat(65536))
                                        {
                                            // Seventeen animation sets, wrapped modulo 17.
                                            PLAYER_SEB = (PLAYER_SEB - 1 + 17) % 17;
                                        }
                                        if (canvas_.CheckKeyRepeat(262144))
                                        {
                                            PLAYER_SEB = (PLAYER_SEB + 1 + 17) % 17;
                                        }
                                    }
                                    if (select_ == 4)
                                    {
                                        if (canvas_.CheckKeyRepeat(65536))
                                        {
                                            PLAYER_DIRECT = (PLAYER_DIRECT - 1 + 4) % 4;
                                        }
                                        if (canvas_.CheckKeyRepeat(262144))
                                        {
                                            PLAYER_DIRECT = (PLAYER_DIRECT + 1 + 4) % 4;
                                        }
                                    }
                                    if (select_ == 5)
                                    {
                                        // The frame is kept between 0 and the frame count of the
                                        // seb resource mapped from PLAYER_SEB, minus 1.
                                        int reshumanseb = Player.SEBH_TO_RESHUMANSEB[PLAYER_SEB];
                                        int maxFrame = apdat_.resHuman2_.seb[reshumanseb].GetMaxFrame();
                                        if (canvas_.CheckKeyRepeat(65536))
                                        {
                                            PLAYER_FRAME = AppData.ClampMin(PLAYER_FRAME - 1, 0);
                                        }
                                        if (canvas_.CheckKeyRepeat(262144))
                                        {
                                            PLAYER_FRAME = AppData.ClampMax(PLAYER_FRAME + 1, maxFrame - 1);
                                        }
                                    }
                                    if (select_ == 6)
                                    {
                                        if (canvas_.CheckKeyRepeat(65536))
                                        {
                                            PLAYER_ANIME = 1 - PLAYER_ANIME;
                                        }
                                        if (canvas_.CheckKeyRepeat(262144))
                                        {
                                            PLAYER_ANIME = 1 - PLAYER_ANIME;
                                        }
                                    }
                                    if (select_ == 7)
                                    {
                                        // xy is the live row of Player.body_off, so the edit
                                        // changes the table directly. The offset is kept within
                                        // -100 to 100.
                                        int[] xy = Player.body_off[PLAYER_SEB];
                                        if (canvas_.CheckKeyRepeat(65536))
                                        {
                                            xy[0] = AppData.ClampMin(xy[0] - 1, -100);
                                        }
                                        if (canvas_.CheckKeyRepeat(262144))
                                        {
                                            xy[0] = AppData.ClampMax(xy[0] + 1, 100);
                                        }
                                    }
                                    if (select_ == 8)
                                    {
                                        int[] xy = Player.body_off[PLAYER_SEB];
                                        if (canvas_.CheckKeyRepeat(65536))
                                        {
                                            xy[1] = AppData.ClampMin(xy[1] - 1, -100);
                                        }
                                        if (canvas_.CheckKeyRepeat(262144))
                                        {
                                            xy[1] = AppData.ClampMax(xy[1] + 1, 100);
                                        }
                                    }
                                    if (select_ == 9)
                                    {
                                        // The head offset is a row of Player.head_off chosen by
                                        // seb, direction and frame, edited in place within -100 to
                                        // 100.
                                        int[] xy = Player.head_off[PLAYER_SEB][PLAYER_DIRECT][PLAYER_FRAME];
                                        if (canvas_.CheckKeyRepeat(65536))
                                        {
                                            xy[0] = AppData.ClampMin(xy[0] - 1, -100);
                                        }
                                        if (canvas_.CheckKeyRepeat(262144))
                                        {
                                            xy[0] = AppData.ClampMax(xy[0] + 1, 100);
                                        }
                                    }
                                    if (select_ == 10)
                                    {
                                        int[] xy = Player.head_off[PLAYER_SEB][PLAYER_DIRECT][PLAYER_FRAME];
                                        if (canvas_.CheckKeyRepeat(65536))
                                        {
                                            xy[1] = AppData.ClampMin(xy[1] - 1, -100);
                                        }
                                        if (canvas_.CheckKeyRepeat(262144))
                                        {
                                            xy[1] = AppData.ClampMax(xy[1] + 1, 100);
                                        }
                                    }
                                    if (select_ == 11)
                                    {
                                    }
                                    if (select_ == 12)
                                    {
                                        if (canvas_.CheckKeyRepeat(65536))
                                        {
                                            // Rows 12, 13 and 15 flip the preview's team, ball and
                                            // shadow between 0 and 1.
                                            PLAYER_TEAM = 1 - PLAYER_TEAM;
                                        }
                                        if (canvas_.CheckKeyRepeat(262144))
                                        {
                                            PLAYER_TEAM = 1 - PLAYER_TEAM;
                                        }
                                    }
                                    if (select_ == 13)
                                    {
                                        if (canvas_.CheckKeyRepeat(65536))
                                        {
                                            BALL = 1 - BALL;
                                        }
                                        if (canvas_.CheckKeyRepeat(262144))
                                        {
                                            BALL = 1 - BALL;
                                        }
                                    }
                                    if (select_ == 14)
                                    {
                                        if (canvas_.CheckKeyRepeat(65536))
                                        {
                                            // The effect index wraps over Player.PLAYER_EFLIST.
                                            PLAYER_EFINDEX = (PLAYER_EFINDEX - 1 + Player.PLAYER_EFLIST.Length) % Player.PLAYER_EFLIST.Length;
                                        }
                                        if (canvas_.CheckKeyRepeat(262144))
                                        {
                                            PLAYER_EFINDEX = (PLAYER_EFINDEX + 1 + Player.PLAYER_EFLIST.Length) % Player.PLAYER_EFLIST.Length;
                                        }
                                    }
                                    if (select_ == 15)
                                    {
                                        if (canvas_.CheckKeyRepeat(65536))
                                        {
                                            SHADOW = 1 - SHADOW;
                                        }
                                        if (canvas_.CheckKeyRepeat(262144))
                                        {
                                            SHADOW = 1 - SHADOW;
                                        }
                                    }
                                    // Runs on every frame of this page, so after the seb changes
                                    // the frame is pulled into the new range. Example: frame 7
                                    // with a new seb of 4 frames becomes 3. The head_off lookup in
                                    // Draw_gameParam depends on this.
                                    int reshumanseb2 = Player.SEBH_TO_RESHUMANSEB[PLAYER_SEB];
                                    if (PLAYER_FRAME >= apdat_.resHuman2_.seb[reshumanseb2].GetMaxFrame())
                                    {
                                        PLAYER_FRAME = apdat_.resHuman2_.seb[reshumanseb2].GetMaxFrame() - 1;
                                    }
                                    if (apdat_.IsPushSoftLabel(2))
                                    {
                                        return formMan_.Pop();
                                    }
                                }
                                else
                                {
                                    // Page 6 edits the main screen's training area level and court
                                    // count.
                                    if (state_ == PARAM_6)
                                    {
                                        int maxSelect2 = 3;
                                        if (canvas_.CheckKeyRepeat(131072))
                                        {
                                            select_ = (select_ - 1 + maxSelect2) % maxSelect2;
                                        }
                                        if (canvas_.CheckKeyRepeat(524288))
                                        {
                                            select_ = (select_ + 1 + maxSelect2) % maxSelect2;
                                        }
                                        if (select_ == 0)
                                        {
                                            if (canvas_.CheckKeyRepeat(65536))
                                            {
                                                state_ = (state_ - 1 + maxState) % maxState;
                                            }
                                            if (canvas_.CheckKeyRepeat(262144))
                                            {
                                                state_ = (state_ + 1) % maxState;
                                            }
                                            if (canvas_.CheckKeyPulse(1048576))
                                            {
                                                state_ = (state_ + 1) % maxState;
                                            }
                                        }
                                        if (select_ == 1)
                                        {
                                            int old = udat_.tAreaLv_;
                                            if (canvas_.CheckKeyRepeat(65536))
                                            {
                                                // The level is kept between 0 and 2, and the main
                                                // game form redraws when it changes.
                                                udat_.tAreaLv_ = AppData.ClampMin(udat_.tAreaLv_ - 1, 0);
                                            }
                                            if (canvas_.CheckKeyRepeat(262144))
                                            {
                                                udat_.tAreaLv_ = AppData.ClampMax(udat_.tAreaLv_ + 1, 2);
                                            }
                                            if (old != udat_.tAreaLv_)
                                            {
                                                apdat_.frmGame_.SetAllDraw();
                                            }
                                        }
                                        if (select_ == 2)
                                        {
                                            int old = udat_.tAreaRootNum_;
                                            if (canvas_.CheckKeyRepeat(65536))
                                            {
                                                // The court count is kept between 1 and 2. On
                                                // change, the training court count is updated before
                                                // the redraw.
                                                udat_.tAreaRootNum_ = AppData.ClampMin(udat_.tAreaRootNum_ - 1, 1);
                                            }
                                            if (canvas_.CheckKeyRepeat(262144))
                                            {
                                                udat_.tAreaRootNum_ = AppData.ClampMax(udat_.tAreaRootNum_ + 1, 2);
                                            }
                                            if (old != udat_.tAreaRootNum_)
                                            {
                                                apdat_.mapMain_.UpdateTrainingCoatNum();
                                                apdat_.frmGame_.SetAllDraw();
                                            }
                                        }
                                        // On this page a confirm pulse closes the form from any
                                        // row.
                                        if (canvas_.CheckKeyPulse(1048576))
                                        {
                                            return formMan_.Pop();
                                        }
                                        if (apdat_.IsPushSoftLabel(2))
                                        {
                                            return formMan_.Pop();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Handles the six window-mode pages. They view history data, scroll the battle record and
        /// open other forms or SubForms for testing. Rows that push a SubForm return the result of
        /// Push.
        /// </summary>
        public bool Update_window()
        {
            // Pages 0 to 5.
            int maxState = 6;
            if (state_ == 0)
            {
                int maxSelect = 2;
                if (canvas_.CheckKeyRepeat(131072))
                {
                    select_ = (select_ - 1 + maxSelect) % maxSelect;
                }
                if (canvas_.CheckKeyRepeat(524288))
                {
                    select_ = (select_ + 1 + maxSelect) % maxSelect;
                }
                if (select_ == 0)
                {
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        state_ = (state_ - 1 + maxState) % maxState;
                    }
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        state_ = (state_ + 1) % maxState;
                    }
                    if (canvas_.CheckKeyPulse(1048576))
                    {
                        state_ = (state_ + 1) % maxState;
                    }
                }
                if (select_ == 1)
                {
                    // The look-back index wraps over udat_.tpplay_stock. Draw_window reads nine
                    // values from the chosen entry.
                    int max = udat_.tpplay_stock.Length;
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        tpp_index = (tpp_index - 1 + max) % max;
                    }
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        tpp_index = (tpp_index + 1 + max) % max;
                    }
                }
                if (apdat_.IsPushSoftLabel(2))
                {
                    return formMan_.Pop();
                }
            }
            else
            {
                // Page 1 has no rows. Left and right turn the page from any position, and up and
                // down scroll the battle record.
                if (state_ == PARAM_1)
                {
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        state_ = (state_ - 1 + maxState) % maxState;
                    }
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        state_ = (state_ + 1) % maxState;
                    }
                    if (canvas_.CheckKeyPulse(1048576))
                    {
                        state_ = (state_ + 1) % maxState;
                    }
                    // The scroll range is the record count minus the 13 visible rows, plus 1. With
                    // 20 records that gives 8 positions (0 to 7); position 7 shows records 7 to
                    // 19. With 13 or fewer records it is 1, so the scroll stays at 0.
                    int maxSelect = udat_.tpplay_battleRecode.Size() - TPP_DISPMAX + 1;
                    if (maxSelect < 1)
                    {
                        maxSelect = 1;
                    }
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        tpp_scrollValue_ = (tpp_scrollValue_ - 1 + maxSelect) % maxSelect;
                    }
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                        // Scrolling down past the last position wraps back to 0.
                        tpp_scrollValue_ = (tpp_scrollValue_ + 1) % maxSelect;
                    }
                    if (apdat_.IsPushSoftLabel(2))
                    {
                        return formMan_.Pop();
                    }
                }
                else
                {
                    if (state_ == PARAM_2)
                    {
                        // Page 2 has fifteen rows that open other screens on a confirm pulse.
                        int maxSelect = 15;
                        if (canvas_.CheckKeyRepeat(131072))
                        {
                            select_ = (select_ - 1 + maxSelect) % maxSelect;
                        }
                        if (canvas_.CheckKeyRepeat(524288))
                        {
                            select_ = (select_ + 1 + maxSelect) % maxSelect;
                        }
                        if (select_ == 0)
                        {
                            if (canvas_.CheckKeyRepeat(65536))
                            {
                                state_ = (state_ - 1 + maxState) % maxState;
                            }
                            if (canvas_.CheckKeyRepeat(262144))
                            {
                                state_ = (state_ + 1) % maxState;
                            }
                            if (canvas_.CheckKeyPulse(1048576))
                            {
                                state_ = (state_ + 1) % maxState;
                            }
                        }
                        if (select_ == 1)
                        {
                            if (canvas_.CheckKeyPulse(1048576))
                            {
                                return formMan_.Pop();
                            }
                        }
                        if (select_ == 2)
                        {
                            if (canvas_.CheckKeyPulse(1048576))
                            {
                                return base.Push(new SubForm(SubForm.TYPE_TEAMEDIT));
                            }
                        }
                        if (select_ == 3)
                        {
                            if (canvas_.CheckKeyPulse(1048576))
                            {
                                // Resets the camera to MapMain's default position, sets camera
                                // mode 0, then switches to the main game form.
                                game.Camera.pos.x_ = MapMain.DEFAULT_INIT_CAMERA_POS[0];
                                game.Camera.pos.y_ = MapMain.DEFAULT_INIT_CAMERA_POS[1];
                                apdat_.camera.ChangeMode(0);
                                formMan_.ChangeCurrentForm(apdat_.frmGame_);
                            }
                        }
                        if (select_ == 4)
                        {
                            if (canvas_.CheckKeyPulse(1048576))
                            {
                                formMan_.ChangeCurrentForm(apdat_.frmTitle_);
                            }
                        }
                        if (select_ == 5)
                        {
                            if (canvas_.CheckKeyPulse(1048576))
                            {
                            }
                        }
                        if (select_ == 6)
                        {
                            if (canvas_.CheckKeyPulse(1048576))
                            {
                                // Closes this form first, then pushes the match-end SubForm.
                                formMan_.Pop();
                                return base.Push(new SubForm(SubForm.TYPE_MATCHEND));
                            }
                        }
                        if (select_ == 7)
                        {
                            if (canvas_.CheckKeyPulse(1048576))
                            {
                                return base.Push(new SubForm(SubForm.TYPE_FAN_FANACT));
                            }
                        }
                        if (select_ == 8)
                        {
                            if (canvas_.CheckKeyPulse(1048576))
                            {
                                return base.Push(new SubForm(SubForm.TYPE_SUPERVISOR_DATA));
                            }
                        }
                        if (select_ == 9)
                        {
                            if (canvas_.CheckKeyPulse(1048576))
                            {
                                return base.Push(new SubForm(SubForm.TYPE_TRADELIST));
                            }
                        }
                        if (select_ == 10)
                        {
                            if (canvas_.CheckKeyPulse(1048576))
                            {
                                return base.Push(new SubForm(SubForm.TYPE_MEMBERINFO2));
                            }
                        }
                        if (select_ == 11)
                        {
                            if (canvas_.CheckKeyPulse(1048576))
                            {
                                formMan_.ChangeCurrentForm(apdat_.frmSoccer_);
                            }
                        }
                        if (select_ == 12)
                        {
                            if (canvas_.CheckKeyPulse(1048576))
                            {
                                // Rows 12 to 14 set the soccer form's debug start state to a bonus
                                // screen. ChangeState is also called directly when that form
                                // already has apdat_ set.
                                formMan_.ChangeCurrentForm(apdat_.frmSoccer_);
                                SoccerForm.DEBUG_START_STATE = SoccerForm.STATE_BONUS_FAN;
                                if (apdat_.frmSoccer_.apdat_ != null)
                                {
                                    apdat_.frmSoccer_.ChangeState(SoccerForm.STATE_BONUS_FAN);
                                }
                            }
                        }
                        if (select_ == 13)
                        {
                            if (canvas_.CheckKeyPulse(1048576))
                            {
                                formMan_.ChangeCurrentForm(apdat_.frmSoccer_);
                                SoccerForm.DEBUG_START_STATE = SoccerForm.STATE_BONUS_INCOME;
                                if (apdat_.frmSoccer_.apdat_ != null)
                                {
                                    apdat_.frmSoccer_.ChangeState(SoccerForm.STATE_BONUS_INCOME);
                                }
                            }
                        }
                        if (select_ == 14)
                        {
                            if (canvas_.CheckKeyPulse(1048576))
                            {
                                formMan_.ChangeCurrentForm(apdat_.frmSoccer_);
                                SoccerForm.DEBUG_START_STATE = SoccerForm.STATE_BONUS_NP_LV;
                                if (apdat_.frmSoccer_.apdat_ != null)
                                {
                                    apdat_.frmSoccer_.ChangeState(SoccerForm.STATE_BONUS_NP_LV);
                                }
                            }
                        }
                        if (apdat_.IsPushSoftLabel(2))
                        {
                            return formMan_.Pop();
                        }
                    }
                    else
                    {
                        // Page 3 has eleven rows that open scene, event and year-end screens on a
                        // confirm pulse.
                        if (state_ == PARAM_3)
                        {
                            int maxSelect = 11;
                            if (canvas_.CheckKeyRepeat(131072))
                            {
                                select_ = (select_ - 1 + maxSelect) % maxSelect;
                            }
                            if (canvas_.CheckKeyRepeat(524288))
                            {
                                select_ = (select_ + 1 + maxSelect) % maxSelect;
                            }
                            if (select_ == 0)
                            {
                                if (canvas_.CheckKeyRepeat(65536))
                                {
                                    state_ = (state_ - 1 + maxState) % maxState;
                                }
                                if (canvas_.CheckKeyRepeat(262144))
                                {
                                    state_ = (state_ + 1) % maxState;
                                }
                                if (canvas_.CheckKeyPulse(1048576))
                                {
                                    state_ = (state_ + 1) % maxState;
                                }
                            }
                            if (select_ == 1)
                            {
                                if (canvas_.CheckKeyPulse(1048576))
                                {
                                    return base.Push(new SubForm(SubForm.TYPE_MATCH_VICTORY));
                                }
                            }
                            if (select_ == 2)
                            {
                                int maxSelect2 = SubForm.SCENE_CHANGE_NAME.Length;
                                if (canvas_.CheckKeyRepeat(65536))
                                {
                                    // The scene index wraps over SubForm.SCENE_CHANGE_NAME. On
                                    // confirm, this form is closed and a fade-out SubForm carrying
                                    // the index in value1_ is pushed.
                                    ch_sChangeId = (ch_sChangeId - 1 + maxSelect2) % maxSelect2;
                                }
                                if (canvas_.CheckKeyRepeat(262144))
                                {
                                    ch_sChangeId = (ch_sChangeId + 1) % maxSelect2;
                                }
                                if (canvas_.CheckKeyPulse(1048576))
                                {
                                    formMan_.Pop();
                                    SubForm subForm = new SubForm(SubForm.TYPE_FADE_OUT);
                                    subForm.value1_ = ch_sChangeId;
                                    return base.Push(subForm);
                                }
                            }
                            if (select_ == 3)
                            {
                                if (canvas_.CheckKeyPulse(1048576))
                                {
                                    // Closes this form, then runs event 1, or event 2 on the next
                                    // row.
                                    formMan_.Pop();
                                    apdat_.ExecEvent(1, null, null);
                                }
                            }
                            if (select_ == 4)
                            {
                                if (canvas_.CheckKeyPulse(1048576))
                                {
                                    formMan_.Pop();
                                    apdat_.ExecEvent(2, null, null);
                                }
                            }
                            if (select_ == 5)
                            {
                                if (canvas_.CheckKeyPulse(1048576))
                                {
                                    return base.Push(new SubForm(SubForm.TYPE_NEWGAME));
                                }
                            }
                            if (select_ == 6)
                            {
                                if (canvas_.CheckKeyPulse(1048576))
                                {
                                    return base.Push(new SubForm(SubForm.TYPE_SUPERVISOR_YEAREND));
                                }
                            }
                            if (select_ == 7)
                            {
                                if (canvas_.CheckKeyPulse(1048576))
                                {
                                    return base.Push(new SubForm(SubForm.TYPE_HUMANR_PLAYER));
                                }
                            }
                            if (select_ == 8)
                            {
                                if (canvas_.CheckKeyPulse(1048576))
                                {
                                    TeamData ownTeamData = apdat_.tData_[0];
                                    // The event text is team 0's name and the member count joined
                                    // by a tab, for example "Name\t25".
                                    apdat_.ExecEvent(110, ownTeamData.name_ + "\t" + udat_.memberPDataist_.Size(), null);
                                    Pop();
                                }
                            }
                            if (select_ == 9)
                            {
                                if (canvas_.CheckKeyPulse(1048576))
                                {
                                    SubForm subForm = new SubForm(SubForm.TYPE_TENANT_LVUP);
                                    // Opens the tenant level-up SubForm for tenant id 5.
                                    subForm.tenantDataId_ = 5;
                                    return base.Push(subForm);
                                }
                            }
                            if (select_ == 10)
                            {
                                if (canvas_.CheckKeyPulse(1048576))
                                {
                                    return base.Push(new SubForm(SubForm.TYPE_INCOME));
                                }
                            }
                            if (apdat_.IsPushSoftLabel(2))
                            {
                                return formMan_.Pop();
                            }
                        }
                        else
                        {
                            // Page 4 tests a chosen fan bonus. It shapes the match result data to
                            // fit the bonus condition, then opens the soccer form at its fan bonus
                            // state.
                            if (state_ == 4)
                            {
                                int maxSelect = 2;
                                if (canvas_.CheckKeyRepeat(131072))
                                {
                                    select_ = (select_ - 1 + maxSelect) % maxSelect;
                                }
                                if (canvas_.CheckKeyRepeat(524288))
                                {
                                    select_ = (select_ + 1 + maxSelect) % maxSelect;
                                }
                                if (select_ == 0)
                                {
                                    if (canvas_.CheckKeyRepeat(65536))
                                    {
                                        state_ = (state_ - 1 + maxState) % maxState;
                                    }
                                    if (canvas_.CheckKeyRepeat(262144))
                                    {
                                        state_ = (state_ + 1) % maxState;
                                    }
                                    if (canvas_.CheckKeyPulse(1048576))
                                    {
                                        state_ = (state_ + 1) % maxState;
                                    }
                                }
                                if (select_ == 1)
                                {
                                    // The index wraps over apdat_.fanBonus_, and Draw_window shows
                                    // that bonus's message_.
                                    int maxSelect2 = apdat_.fanBonus_.Length;
                                    if (canvas_.CheckKeyRepeat(65536))
                                    {
                                        chFanBonusIndex = (chFanBonusIndex - 1 + maxSelect2) % maxSelect2;
                                    }
                                    if (canvas_.CheckKeyRepeat(262144))
                                    {
                                        chFanBonusIndex = (chFanBonusIndex + 1) % maxSelect2;
                                    }
                                    if (canvas_.CheckKeyPulse(1048576))
                                    {
                                        Pop();
                                        FanBonusData fanData = apdat_.fanBonus_[chFanBonusIndex];
                                        // The form is popped and the match is fixed as team 0
                                        // against team 1 before the result data is shaped.
                                        udat_.gm_.teamId_[0] = 0;
                                        udat_.gm_.teamId_[1] = 1;
                                        TeamData pData = apdat_.tData_[udat_.gm_.teamId_[0]];
                                        TeamData tData = apdat_.tData_[udat_.gm_.teamId_[1]];
                                        // Each termMode sets a score and potentials or a counter.
                                        // For termMode 0 with termModeIndex_ 2, the score is 5-0
                                        // and the opponent's potential is 50 + 100 × 2 = 250.
                                        // termMode 1 mirrors this with a 0-5 score.
                                        if (fanData.termMode_ == 0)
                                        {
                                            debug_testscore[0] = 5;
                                            debug_testscore[1] = 0;
                                            pData.warPotential_ = 0;
                                            tData.warPotential_ = 50 + 100 * fanData.termModeIndex_;
                                        }
                                        // For termMode 13 both scores are 1-1. Index 0 gives the
                                        // opponent 150 potential, and index 1 gives it to team 0.
                                        if (fanData.termMode_ == 13 && fanData.termModeIndex_ == 0)
                                        {
                                            debug_testscore[0] = 1;
                                            debug_testscore[1] = 1;
                                            pData.warPotential_ = 0;
                                            tData.warPotential_ = 150;
                                        }
                                        if (fanData.termMode_ == 13 && fanData.termModeIndex_ == 1)
                                        {
                                            debug_testscore[0] = 1;
                                            debug_testscore[1] = 1;
                                            pData.warPotential_ = 150;
                                            tData.warPotential_ = 0;
                                        }
                                        if (fanData.termMode_ == 1)
                                        {
                                            debug_testscore[0] = 0;
                                            debug_testscore[1] = 5;
                                            pData.warPotential_ = 50 + 100 * fanData.termModeIndex_;
                                            tData.warPotential_ = 0;
                                        }
                                        if (fanData.termMode_ == 2)
                                        {
                                            debug_testscore[0] = 5;
                                            debug_testscore[1] = 0;
                                            udat_.game_winConsecutive_ = fanData.termModeValue_;
                                        }
                                        if (fanData.termMode_ == 15)
                                        {
                                            debug_testscore[0] = 5;
                                            debug_testscore[1] = 0;
                                        }
                                        if (fanData.termMode_ == 4)
                                        {
                                            debug_testscore[0] = 5;
                                            debug_testscore[1] = 5;
                                        }
                                        if (fanData.termMode_ == 5)
                                        {
                                            // The member-based cases read memberPDataist_ element
                                            // 7, so they need at least eight members.
                                            PlayerData p = (PlayerData)udat_.memberPDataist_.ElementAt(7);
                                            debug_scorevec.AddElement(new java.lang.JInteger(p.id_));
                                            debug_scorevec.AddElement(new java.lang.JInteger(p.id_));
                                            debug_scorevec.AddElement(new java.lang.JInteger(p.id_));
                                        }
                                        if (fanData.termMode_ == 6)
                                        {
                                            PlayerData p = (PlayerData)udat_.memberPDataist_.ElementAt(7);
                                            p.matchNum_ = fanData.termModeValue_;
                                        }
                                        if (fanData.termMode_ == 7)
                                        {
                                            PlayerData p = (PlayerData)udat_.memberPDataist_.ElementAt(7);
                                            p.game_goalConsecutive_ = fanData.termModeValue_;
                                        }
                                        if (fanData.termMode_ == 8)
                                        {
                                            PlayerData p = (PlayerData)udat_.memberPDataist_.ElementAt(7);
                                            p.game_goalTotal_ = fanData.termModeValue_;
                                        }
                                        if (fanData.termMode_ == 11)
                                        {
                                            // The chosen supervisor's total wins is set to
                                            // termModeValue_.
                                            SupervisorData p = apdat_.svisorData_[udat_.selectSupervisorId_];
                                            p.winTotal_ = fanData.termModeValue_;
                                        }
                                        if (fanData.termMode_ == 12)
                                        {
                                            udat_.customer_total_ = fanData.termModeValue_;
                                        }
                                        // The scores are written before and again after the state
                                        // change, so gm_.score_ holds the debug score after
                                        // ChangeState has run.
                                        formMan_.ChangeCurrentForm(apdat_.frmSoccer_);
                                        udat_.gm_.score_[0] = debug_testscore[0];
                                        udat_.gm_.score_[1] = debug_testscore[1];
                                        SoccerForm.DEBUG_START_STATE = SoccerForm.STATE_BONUS_FAN;
                                        if (apdat_.frmSoccer_.apdat_ != null)
                                        {
                                            apdat_.frmSoccer_.ChangeState(SoccerForm.STATE_BONUS_FAN);
                                        }
                                        udat_.gm_.score_[0] = debug_testscore[0];
                                        udat_.gm_.score_[1] = debug_testscore[1];
                                    }
                                }
                                if (apdat_.IsPushSoftLabel(2))
                                {
                                    return formMan_.Pop();
                                }
                            }
                            else
                            {
                                // Page 5 only shows the saved debug text. With one row, select_
                                // stays 0: (0 - 1 + 1) % 1 = 0.
                                if (state_ == 5)
                                {
                                    int maxSelect = 1;
                                    if (canvas_.CheckKeyRepeat(131072))
                                    {
                                        select_ = (select_ - 1 + maxSelect) % maxSelect;
                                    }
                                    if (canvas_.CheckKeyRepeat(524288))
                                    {
                                        select_ = (select_ + 1 + maxSelect) % maxSelect;
                                    }
                                    if (select_ == 0)
                                    {
                                        if (canvas_.CheckKeyRepeat(65536))
                                        {
                                            state_ = (state_ - 1 + maxState) % maxState;
                                        }
                                        if (canvas_.CheckKeyRepeat(262144))
                                        {
                                            state_ = (state_ + 1) % maxState;
                                        }
                                        if (canvas_.CheckKeyPulse(1048576))
                                        {
                                            state_ = (state_ + 1) % maxState;
                                        }
                                    }
                                    if (apdat_.IsPushSoftLabel(2))
                                    {
                                        return formMan_.Pop();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Draws the page for the current mode, using the same split as Update. Each drawer first
        /// fills 240 by 240 in its own dark colour: red for param, green for game-param, blue for
        /// window.
        /// </summary>
        public override void Draw(Graphics g)
        {
            if (mode == MODE_PARAM)
            {
                Draw_param(g);
            }
            else
            {
                if (mode == MODE_GAMEPARAM)
                {
                    Draw_gameParam(g);
                }
                else
                {
                    if (mode == MODE_WINDOW)
                    {
                        Draw_window(g);
                    }
                }
            }
        }

        /// <summary>
        /// Every page lists labels at x 20 and values at x 120, one row every 14 pixels from y 10,
        /// with a circle at x 5 beside row select_. Row 3, for example, is at y 52.
        /// </summary>
        public void Draw_param(Graphics g)
        {
            g.SetColor(Graphics.GetColorOfRGB(64, 0, 0));
            g.FillRect(0, 0, 240, 240);
            if (state_ == 0)
            {
                // Nine labels, matching COATEVA_ROOT_INDEX 0 to 8.
                string[] teamType = new string[]{"new_offence", "new_deffence", "new_offence_Pass", "passer2", "freerun2", "守備用", "ルーズボール用", "パッサー用", "味方フリーラン用"};
                string[][] menu = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}, new string[]{"チーム", string.Empty + COATEVA_TEAM_ID}, new string[]{"種類", string.Empty + teamType[COATEVA_ROOT_INDEX]}, new string[]{"枠" + waku[COATEVA_WAKU], string.Empty}};
                // The heat map is drawn before the menu text so the text lies on top. Any
                // exception, such as when no match teams exist, is swallowed and the menu is still
                // drawn.
                try
                {
                    Draw_coatEva(g);
                }
                catch (System.Exception)
                {
                }
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                for (int i = 0; i < menu.Length; i++)
                {
                    g.DrawString(menu[i][0], 20, 10 + i * 14);
                    g.DrawString(menu[i][1], 120, 10 + i * 14);
                    if (select_ == i)
                    {
                        g.DrawString("○", 5, 10 + i * 14);
                    }
                }
            }
            else
            {
                if (state_ == PARAM_1)
                {
                    string[][] menu = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}, new string[]{"このデバッグ機能は現在使えません", "\u3000\u3000\u3000\u3000"}};
                    g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                    for (int i = 0; i < menu.Length; i++)
                    {
                        g.DrawString(menu[i][0], 20, 10 + i * 14);
                        g.DrawString(menu[i][1], 120, 10 + i * 14);
                        if (select_ == i)
                        {
                            g.DrawString("○", 5, 10 + i * 14);
                        }
                    }
                }
                else
                {
                    if (state_ == PARAM_2)
                    {
                        string[][] menu = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}, new string[]{"このデバッグ機能は現在使えません", "\u3000\u3000\u3000\u3000"}};
                        g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                        for (int i = 0; i < menu.Length; i++)
                        {
                            g.DrawString(menu[i][0], 20, 10 + i * 14);
                            g.DrawString(menu[i][1], 120, 10 + i * 14);
                            if (select_ == i)
                            {
                                g.DrawString("○", 5, 10 + i * 14);
                            }
                        }
                    }
                    else
                    {
                        if (state_ == PARAM_3)
                        {
                            string[][] menu = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}, new string[]{"このデバッグ機能は現在使えません", "\u3000\u3000\u3000\u3000"}};
                            g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                            for (int i = 0; i < menu.Length; i++)
                            {
                                g.DrawString(menu[i][0], 20, 10 + i * 14);
                                g.DrawString(menu[i][1], 120, 10 + i * 14);
                                if (select_ == i)
                                {
                                    g.DrawString("○", 5, 10 + i * 14);
                                }
                            }
                        }
                        else
                        {
                            if (state_ == 4)
                            {
                                string[][] menu = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}, new string[]{"このデバッグ機能は現在使えません", "\u3000\u3000\u3000\u3000"}};
                                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                                for (int i = 0; i < menu.Length; i++)
                                {
                                    g.DrawString(menu[i][0], 20, 10 + i * 14);
                                    g.DrawString(menu[i][1], 120, 10 + i * 14);
                                    if (select_ == i)
                                    {
                                        g.DrawString("○", 5, 10 + i * 14);
                                    }
                                }
                            }
                            else
                            {
                                if (state_ == 5)
                                {
                                    // Shows the league round one-based and the league team count.
                                    string[][] menu = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}, new string[]{"リーグ更新", "\u3000\u3000\u3000第" + (udat_.league_setu_ + 1) + "節"}, new string[]{"チーム数", "\u3000\u3000\u3000" + udat_.league_teamNum_}};
                                    g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                                    for (int i = 0; i < menu.Length; i++)
                                    {
                                        g.DrawString(menu[i][0], 20, 10 + i * 14);
                                        g.DrawString(menu[i][1], 120, 10 + i * 14);
                                        if (select_ == i)
                                        {
                                            g.DrawString("○", 5, 10 + i * 14);
                                        }
                                    }
                                }
                                else
                                {
                                    if (state_ == 6)
                                    {
                                        string[][] menu = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}, new string[]{"このデバッグ機能は現在使えません", "\u3000\u3000\u3000\u3000"}};
                                        g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                                        for (int i = 0; i < menu.Length; i++)
                                        {
                                            g.DrawString(menu[i][0], 20, 10 + i * 14);
                                            g.DrawString(menu[i][1], 120, 10 + i * 14);
                                            if (select_ == i)
                                            {
                                                g.DrawString("○", 5, 10 + i * 14);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (state_ == 7)
                                        {
                                            // Shows the two potentials that page 7 edits.
                                            string[][] menu = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}, new string[]{"試合シーン(決定)", "\u3000\u3000\u3000"}, new string[]{"戦力値_味方", "\u3000\u3000\u3000" + udat_.gm_.team_potential_[0]}, new string[]{"戦力値_敵", "\u3000\u3000\u3000" + udat_.gm_.team_potential_[1]}, new string[]{"ﾌｫｰﾒｰｼｮﾝ_味方", "\u3000\u3000\u3000"}, new string[]{"ﾌｫｰﾒｰｼｮﾝ_敵", "\u3000\u3000\u3000"}};
                                            g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                                            for (int i = 0; i < menu.Length; i++)
                                            {
                                                g.DrawString(menu[i][0], 20, 10 + i * 14);
                                                g.DrawString(menu[i][1], 120, 10 + i * 14);
                                                if (select_ == i)
                                                {
                                                    g.DrawString("○", 5, 10 + i * 14);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (state_ == 8)
                                            {
                                                // Reads the same table row and depth that
                                                // Update_param edits on page 8, then draws the goal
                                                // parts below the menu.
                                                int[] xy = null;
                                                if (GOAL == 0)
                                                {
                                                    xy = Map.GOAL1_PARTS_POS[GOAL_INDEX];
                                                }
                                                if (GOAL == 1)
                                                {
                                                    xy = Map.GOAL2_PARTS_POS[GOAL_INDEX];
                                                }
                                                int depth = 0;
                                                if (GOAL == 0)
                                                {
                                                    depth = Map.GOAL1_PARTS_GRA[GOAL_INDEX][2];
                                                }
                                                if (GOAL == 1)
                                                {
                                                    depth = Map.GOAL2_PARTS_GRA[GOAL_INDEX][2];
                                                }
                                                string[][] menu = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}, new string[]{"GOAL", "\u3000\u3000\u3000" + GOAL}, new string[]{"GOAL_INDEX", "\u3000\u3000\u3000" + Map.GOAL_PARTS_NAME[GOAL_INDEX]}, new string[]{"OX", "\u3000\u3000\u3000" + xy[0]}, new string[]{"OY", "\u3000\u3000\u3000" + xy[1]}, new string[]{"depth", "\u3000\u3000\u3000" + depth}};
                                                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                                                for (int i = 0; i < menu.Length; i++)
                                                {
                                                    g.DrawString(menu[i][0], 20, 10 + i * 14);
                                                    g.DrawString(menu[i][1], 120, 10 + i * 14);
                                                    if (select_ == i)
                                                    {
                                                        g.DrawString("○", 5, 10 + i * 14);
                                                    }
                                                }
                                                Draw_goal(g);
                                            }
                                            else
                                            {
                                                if (state_ == 9)
                                                {
                                                    string[][] menu = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}, new string[]{"このデバッグ機能は現在使えません", "\u3000\u3000\u3000\u3000"}};
                                                    g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                                                    for (int i = 0; i < menu.Length; i++)
                                                    {
                                                        g.DrawString(menu[i][0], 20, 10 + i * 14);
                                                        g.DrawString(menu[i][1], 120, 10 + i * 14);
                                                        if (select_ == i)
                                                        {
                                                            g.DrawString("○", 5, 10 + i * 14);
                                                        }
                                                    }
                                                    // Draws the MapMain goal parts that page 9 edits.
                                                    Draw_goalMini(g);
                                                }
                                                else
                                                {
                                                    if (state_ == 10)
                                                    {
                                                        // The current talk text is split on tabs, and its
                                                        // first part is taken.
                                                        string talk = AppData.talks_[ch_talks];
                                                        string[] str = StringUtil.Split(talk, "\t");
                                                        string debugStrTalk = str[0];
                                                        // The preview rows show index/last-index. News also
                                                        // shows its title, and the popup row shows the
                                                        // one-based index with its text.
                                                        string[][] menu = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}, new string[]{"負荷チェック", "\u3000\u3000\u3000" + on_off[flg_loadCheck]}, new string[]{"ＦＰＳ表示", "\u3000\u3000\u3000" + on_off[UserData.DEBUG_DISPFPS]}, new string[]{"新聞チェック", string.Concat(new object[]{string.Empty, ch_news, "/", apdat_.newsTitles_.Length - 1, ":", apdat_.newsTitles_[ch_news]})}, new string[]{"会話文チェック", string.Concat(new object[]{string.Empty, ch_talks, "/", AppData.talks_.Length - 1})}, new string[]{"ｲﾍﾞﾝﾄﾒｯｾｰｼﾞﾁｪｯｸ", string.Concat(new object[]{string.Empty, ch_eventMsgs, "/", apdat_.eventMsgs_.Length - 1})}, new string[]{"ﾎﾟｯﾌﾟｱｯﾌﾟﾁｪｯｸ", string.Concat(new object[]{"\u3000\u3000", ch_popUp + 1, ":", UserData.POPUP_MEM[ch_popUp]})}, new string[]{"ゲーム要素open", "\u3000\u3000" + on_off[ch_elements]}, new string[]{"給料MAX", "\u3000\u3000" + on_off[UserData.DEBUG_SALLARY_MAX]}, new string[]{string.Concat(new object[]{"フキダシ(", fukidashiIndex_, "/", UserData.EF_FEELPT_COMMENT_[0].Length - 1, ")"}), string.Empty}, new string[]{"気持ち" + fukidashiFeel_ + "%", string.Empty}};
                                                        g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                                                        for (int i = 0; i < menu.Length; i++)
                                                        {
                                                            int rowY = 10 + i * 14;
                                                            g.DrawString(menu[i][0], 20, rowY);
                                                            g.DrawString(menu[i][1], 120, rowY);
                                                            if (select_ == i)
                                                            {
                                                                g.DrawString("○", 5, rowY);
                                                            }
                                                            if (i == 8)
                                                            {
                                                                // After row 8 is drawn, the balloon is placed at x
                                                                // 160, 20 pixels below that row. After row 9, the
                                                                // feeling gauge is placed 28 pixels below it.
                                                                string comment = UserData.EF_FEELPT_COMMENT_[0][fukidashiIndex_];
                                                                apdat_.DrawFukidashiBalloon(g, comment, 160, rowY + 20, SubForm.SC_WINDOW_BLUE);
                                                            }
                                                            if (i == 9)
                                                            {
                                                                apdat_.DrawFukidashiKimochi(g, 160, rowY + 20 + 8, fukidashiFeel_, 78);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (state_ == PARAM_TEAMPLAYER)
                                                        {
                                                            string[][] menu = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}, new string[]{"このデバッグ機能は現在使えません", "\u3000\u3000\u3000\u3000"}};
                                                            g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                                                            for (int i = 0; i < menu.Length; i++)
                                                            {
                                                                g.DrawString(menu[i][0], 20, 10 + i * 14);
                                                                g.DrawString(menu[i][1], 120, 10 + i * 14);
                                                                if (select_ == i)
                                                                {
                                                                    g.DrawString("○", 5, 10 + i * 14);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the game-param pages. Page 5 also draws the sprite preview beside the menu.
        /// </summary>
        public void Draw_gameParam(Graphics g)
        {
            g.SetColor(Graphics.GetColorOfRGB(0, 64, 0));
            g.FillRect(0, 0, 240, 240);
            if (state_ == 0)
            {
                // Counts formations in state 1, the same count the formation-count row steps.
                int fixedCount = 0;
                for (int index = 0; index < apdat_.formationData_.Length; index++)
                {
                    FormationData pData = apdat_.formationData_[index];
                    if (pData.state_ == 1)
                    {
                        fixedCount++;
                    }
                }
                // The three calendar values in save_.ints are shown one-based, and the money value
                // is shown with comma separators.
                string[][] menu = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "    0:window"}, new string[]{"年", "\u3000\u3000" + (apdat_.save_.ints[1] + 1)}, new string[]{"月", "\u3000\u3000" + (apdat_.save_.ints[2] + 1)}, new string[]{"週", "\u3000\u3000" + (apdat_.save_.ints[3] + 1)}, new string[]{"お金(決定+)", "\u3000\u3000" + AppData.CommaSeparate(apdat_.save_.lngs[0]) + "万"}, new string[]{"試合時間_STOP", "\u3000\u3000" + on_off[SoccerForm.DEBUG_GAMETIMESTOP]}, new string[]{"試合速度_5KEY", "\u3000\u3000" + on_off[SoccerForm.DEBUG_GAMEMODE_5KEY]}, new string[]{"f_選手全員出現", "\u3000\u3000\u3000\u3000" + on_off[flg_playerAll]}, new string[]{"f_選手全員LVMAX", "\u3000\u3000\u3000\u3000" + on_off[flg_playerLvMax]}, new string[]{"f_選手全員ﾄﾚｰﾆﾝｸﾞP_MAX", "\u3000\u3000\u3000\u3000" + on_off[flg_playerTPMax]}, new string[]{"f_ﾌｫｰﾒｰｼｮﾝMAX", "\u3000\u3000\u3000\u3000" + on_off[flg_formationMax]}, new string[]{"f_総合力MAX", "\u3000\u3000\u3000\u3000" + on_off[flg_warPMax]}, new string[]{"研究ﾎﾟｲﾝﾄMAX", "\u3000\u3000\u3000\u3000" + on_off[flg_researchPointMax]}, new string[]{"負荷ﾁｪｯｸﾓｰﾄﾞ", "\u3000\u3000\u3000\u3000" + on_off[flg_loadCheck]}, new string[]{"ﾒﾆｭｰ全部open", "\u3000\u3000\u3000\u3000" + on_off[flg_menuOpen]}, new string[]{"ﾌｫｰﾒｰｼｮﾝ数", "\u3000\u3000\u3000\u3000" + fixedCount}};
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                for (int i = 0; i < menu.Length; i++)
                {
                    g.DrawString(menu[i][0], 20, 10 + i * 14);
                    g.DrawString(menu[i][1], 120, 10 + i * 14);
                    if (select_ == i)
                    {
                        g.DrawString("○", 5, 10 + i * 14);
                    }
                }
            }
            else
            {
                if (state_ == PARAM_1)
                {
                    string[][] menu = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "    0:window"}, new string[]{"max_ファン", "\u3000\u3000\u3000" + on_off[max_fan]}, new string[]{"max_応援", "\u3000\u3000\u3000" + on_off[max_assist]}, new string[]{"max_知名度", "\u3000\u3000\u3000" + on_off[max_nameValue]}, new string[]{"f_ﾘｰｸﾞ戦MAX", "\u3000\u3000\u3000" + on_off[flg_leagueMax]}, new string[]{"f_ｶｯﾌﾟ戦MAX", "\u3000\u3000\u3000" + on_off[flg_qmMax]}, new string[]{"f_ﾄﾚｰﾆﾝｸﾞMAX", "\u3000\u3000\u3000" + on_off[flg_trainingMax]}, new string[]{"f_地域活動MAX", "\u3000\u3000\u3000" + on_off[flg_fanPMax]}, new string[]{"f_ﾄﾚｰﾄﾞMAX", "\u3000\u3000\u3000" + on_off[flg_tradeMax]}, new string[]{"f_施設MAX", "\u3000\u3000\u3000" + on_off[flg_tenantMax]}, new string[]{"f_ｽﾎﾟﾝｻｰMAX", "\u3000\u3000\u3000" + on_off[flg_sponsorMax]}, new string[]{"f_監督MAX", "\u3000\u3000\u3000" + on_off[flg_svisorMax]}, new string[]{"監督LV_MAX", "\u3000\u3000\u3000" + on_off[flg_LVMAX_svisor]}, new string[]{"地域活動RANK_MAX", "\u3000\u3000\u3000" + on_off[flg_LVMAX_fanAct]}, new string[]{"ｽﾎﾟﾝｻｰ満足度_MAX", "\u3000\u3000\u3000" + on_off[flg_LVMAX_sponsor]}, new string[]{"施設LV_MAX", "\u3000\u3000\u3000" + on_off[flg_LVMAX_tenant]}};
                    g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                    for (int i = 0; i < menu.Length; i++)
                    {
                        g.DrawString(menu[i][0], 20, 10 + i * 14);
                        g.DrawString(menu[i][1], 120, 10 + i * 14);
                        if (select_ == i)
                        {
                            g.DrawString("○", 5, 10 + i * 14);
                        }
                    }
                }
                else
                {
                    if (state_ == PARAM_2)
                    {
                        // Three labels each, matching ch_formationId and ch_ameftoId (0 to 2).
                        string[] fType = new string[]{"通常", "攻め重視", "守り重視"};
                        string[] aType = new string[]{"通常", "ﾄﾞﾘﾌﾞﾙ主体", "ﾛﾝｸﾞﾊﾟｽ主体"};
                        // Counts trainings in state 1, the same count row 9 steps.
                        int trainingCount = 0;
                        for (int index = 0; index < apdat_.trainingData_.Length; index++)
                        {
                            TrainingData pData = apdat_.trainingData_[index];
                            if (pData.state_ == 1)
                            {
                                trainingCount++;
                            }
                        }
                        string[][] menu2 = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}, new string[]{"オーラMAX", string.Empty}, new string[]{"ﾌｫｰﾒｰｼｮﾝﾀｲﾌﾟ", string.Empty + fType[ch_formationId]}, new string[]{"ﾀｲﾌﾟ別の補正値", string.Empty + Team.FORMATION_TYPE_RATE[ch_formationId]}, new string[]{"守備の補正", string.Empty + Team.FORMATION_RATE_DEFFECNE}, new string[]{"攻めのﾀｲﾌﾟ", "\u3000\u3000\u3000\u3000" + aType[ch_ameftoId]}, new string[]{"攻め:距離test", "\u3000\u3000\u3000\u3000" + Team.AMEFTO_PZ[ch_ameftoId]}, new string[]{"攻め:TIMEtest", "\u3000\u3000\u3000\u3000" + Team.AMEFTO_ONECHARGETIME_PLAYER}, new string[]{"チームの歴史", "\u3000\u3000\u3000\u3000"}, new string[]{"ﾄﾚｰﾆﾝｸﾞ数", "\u3000\u3000\u3000\u3000" + trainingCount}, new string[]{"通貨単位の切り替え", "\u3000\u3000\u3000\u3000" + apdat_.sysSave_.ints[14]}};
                        g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                        for (int i = 0; i < menu2.Length; i++)
                        {
                            g.DrawString(menu2[i][0], 20, 10 + i * 14);
                            g.DrawString(menu2[i][1], 120, 10 + i * 14);
                            if (select_ == i)
                            {
                                g.DrawString("○", 5, 10 + i * 14);
                            }
                        }
                    }
                    else
                    {
                        if (state_ == PARAM_3)
                        {
                            // A kick label is looked up in SOUND_FILENAME[1] at offset + 8 minus
                            // the BGM count. With 20 BGM entries, an offset of 14 shows SE entry
                            // 2. Shoot labels use + 15 the same way.
                            string[][] menu = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}, new string[]{"BGM_テスト", string.Empty + AppData.SOUND_FILENAME[0][ch_bgmIndex]}, new string[]{"SE_テスト", string.Empty + AppData.SOUND_FILENAME[1][ch_seIndex]}, new string[]{"BGM音量", string.Empty + ch_bgmVolumeIndex}, new string[]{"SE音量", string.Empty + ch_seVolumeIndex}, new string[]{"ｷｯｸ音ﾗﾝﾀﾞﾑ", string.Empty + on_off[Ball.SOUND_RANDOM]}, new string[]{"ﾊﾟｽ", string.Empty + AppData.SOUND_FILENAME[1][ch_kickSound[0] + 8 - AppData.SOUND_FILENAME[0].Length]}, new string[]{"ｸﾘｱｰ", string.Empty + AppData.SOUND_FILENAME[1][ch_kickSound[1] + 8 - AppData.SOUND_FILENAME[0].Length]}, new string[]{"ｾﾝﾀﾘﾝｸﾞ", string.Empty + AppData.SOUND_FILENAME[1][ch_kickSound[2] + 8 - AppData.SOUND_FILENAME[0].Length]}, new string[]{"ｽﾛｰｲﾝ", string.Empty + AppData.SOUND_FILENAME[1][ch_kickSound[3] + 8 - AppData.SOUND_FILENAME[0].Length]}, new string[]{"ﾍﾃﾞｨﾝｸﾞ", string.Empty + AppData.SOUND_FILENAME[1][ch_kickSound[4] + 8 - AppData.SOUND_FILENAME[0].Length]}, new string[]{"ｼｭｰﾄ_kick", string.Empty + AppData.SOUND_FILENAME[1][ch_shootSound[0] + 15 - AppData.SOUND_FILENAME[0].Length]}, new string[]{"ｼｭｰﾄ_head", string.Empty + AppData.SOUND_FILENAME[1][ch_shootSound[1] + 15 - AppData.SOUND_FILENAME[0].Length]}};
                            g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                            for (int i = 0; i < menu.Length; i++)
                            {
                                g.DrawString(menu[i][0], 20, 10 + i * 14);
                                g.DrawString(menu[i][1], 120, 10 + i * 14);
                                if (select_ == i)
                                {
                                    g.DrawString("○", 5, 10 + i * 14);
                                }
                            }
                        }
                        else
                        {
                            if (state_ == 4)
                            {
                                // Shows names looked up with the test indexes, so those indexes
                                // must stay within their tables.
                                string[][] menu = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}, new string[]{"試合スタート", "\u3000\u3000\u3000"}, new string[]{"Ｐ１チーム", "\u3000\u3000\u3000" + apdat_.tData_[TEST_P1_TEAM].name_}, new string[]{"Ｐ１戦力値", "\u3000\u3000\u3000" + TEST_P1_POTENTIAL}, new string[]{"Ｐ１ﾌｫｰﾒｰｼｮﾝ", "\u3000\u3000\u3000" + apdat_.formationData_[TEST_P1_FORMATION].name_}, new string[]{"Ｐ２チーム", "\u3000\u3000\u3000" + apdat_.tData_[TEST_P2_TEAM].name_}, new string[]{"Ｐ２戦力値", "\u3000\u3000\u3000" + TEST_P2_POTENTIAL}, new string[]{"Ｐ２ﾌｫｰﾒｰｼｮﾝ", "\u3000\u3000\u3000" + apdat_.formationData_[TEST_P2_FORMATION].name_}, new string[]{"スタジアム", "\u3000\u3000\u3000" + apdat_.stadiumData_[TEST_STADIUM].name_}, new string[]{"スタジアムの土", "\u3000\u3000\u3000" + Map.MAP_GROUND_NAME[TEST_GROUND]}, new string[]{"test_state", "\u3000\u3000\u3000"}, new string[]{"両チーム戦力500(決定)", "\u3000\u3000\u3000"}, new string[]{"両チーム戦力1000(決定)", "\u3000\u3000\u3000"}};
                                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                                for (int i = 0; i < menu.Length; i++)
                                {
                                    g.DrawString(menu[i][0], 20, 10 + i * 14);
                                    g.DrawString(menu[i][1], 120, 10 + i * 14);
                                    if (select_ == i)
                                    {
                                        g.DrawString("○", 5, 10 + i * 14);
                                    }
                                }
                            }
                            else
                            {
                                if (state_ == 5)
                                {
                                    int[] body_off_xy = Player.body_off[PLAYER_SEB];
                                    // Reads the head offset for the current seb, direction and
                                    // frame. This relies on Update_gameParam having clamped
                                    // PLAYER_FRAME.
                                    int[] head_off_xy = Player.head_off[PLAYER_SEB][PLAYER_DIRECT][PLAYER_FRAME];
                                    string[][] menu2 = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}, new string[]{"face", string.Empty + (PLAYER_FACE - 300)}, new string[]{"body", string.Empty + PLAYER_BODY}, new string[]{"seb", string.Empty + Player.SEB_NAME[PLAYER_SEB]}, new string[]{"direct", string.Empty + PLAYER_DIRECT}, new string[]{"frame", string.Empty + PLAYER_FRAME}, new string[]{"anime", string.Empty + on_off[PLAYER_ANIME]}, new string[]{"body_ox", string.Empty + body_off_xy[0]}, new string[]{"body_oy", string.Empty + body_off_xy[1]}, new string[]{"head_ox", string.Empty + head_off_xy[0]}, new string[]{"head_oy", string.Empty + head_off_xy[1]}, new string[]{"head_f", string.Empty}, new string[]{"team", string.Empty + PLAYER_TEAM}, new string[]{"ball", string.Empty + on_off[BALL]}, new string[]{"eff", string.Empty + Player.PLAYER_EFLIST_NAME[PLAYER_EFINDEX]}, new string[]{"shadow", string.Empty + on_off[SHADOW]}};
                                    g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                                    for (int i = 0; i < menu2.Length; i++)
                                    {
                                        g.DrawString(menu2[i][0], 20, 10 + i * 14);
                                        g.DrawString(menu2[i][1], 120, 10 + i * 14);
                                        if (select_ == i)
                                        {
                                            g.DrawString("○", 5, 10 + i * 14);
                                        }
                                    }
                                    // The sprite preview is drawn after the menu, so it appears
                                    // over the text.
                                    Draw_player(g);
                                }
                                else
                                {
                                    if (state_ == PARAM_6)
                                    {
                                        string[][] menu2 = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}, new string[]{"メイン画面_練習環境Lv", "\u3000\u3000\u3000" + udat_.tAreaLv_}, new string[]{"メイン画面_コート数", "\u3000\u3000\u3000" + udat_.tAreaRootNum_}};
                                        g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                                        for (int i = 0; i < menu2.Length; i++)
                                        {
                                            g.DrawString(menu2[i][0], 20, 10 + i * 14);
                                            g.DrawString(menu2[i][1], 120, 10 + i * 14);
                                            if (select_ == i)
                                            {
                                                g.DrawString("○", 5, 10 + i * 14);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the window pages: history values, the scrolled battle record, and menus of screens
        /// to open.
        /// </summary>
        public void Draw_window(Graphics g)
        {
            g.SetColor(Graphics.GetColorOfRGB(0, 0, 64));
            g.FillRect(0, 0, 240, 240);
            if (state_ == 0)
            {
                // The chosen history entry must hold at least nine values, because indexes 0 to 8
                // are shown.
                int[] point = udat_.tpplay_stock[tpp_index];
                string[][] menu = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}, new string[]{"チェック年数", "\u3000\u3000\u3000" + tpp_index + "年前"}, new string[]{"t_資金", "\u3000\u3000\u3000" + point[0]}, new string[]{"t_勝ち", "\u3000\u3000\u3000" + point[1]}, new string[]{"t_引分", "\u3000\u3000\u3000" + point[2]}, new string[]{"t_負け", "\u3000\u3000\u3000" + point[3]}, new string[]{"t_研究_ﾌｧﾝ", "\u3000\u3000\u3000" + point[4]}, new string[]{"t_研究_ｱｲﾃﾞｱ", "\u3000\u3000\u3000" + point[5]}, new string[]{"t_研究_ﾌｨｼﾞｶﾙ", "\u3000\u3000\u3000" + point[6]}, new string[]{"t_研究_戦術", "\u3000\u3000\u3000" + point[7]}, new string[]{"t_ﾁｰﾑ評価", "\u3000\u3000\u3000" + point[8]}};
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                for (int i = 0; i < menu.Length; i++)
                {
                    g.DrawString(menu[i][0], 20, 10 + i * 14);
                    g.DrawString(menu[i][1], 120, 10 + i * 14);
                    if (select_ == i)
                    {
                        g.DrawString("○", 5, 10 + i * 14);
                    }
                }
            }
            else
            {
                if (state_ == PARAM_1)
                {
                    string[][] menu = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}, new string[]{"試合No  対戦相手      スコア  結果", "\u3000\u3000\u3000\u3000"}};
                    g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                    for (int i = 0; i < menu.Length; i++)
                    {
                        g.DrawString(menu[i][0], 20, 10 + i * 14);
                        g.DrawString(menu[i][1], 120, 10 + i * 14);
                    }
                    // Records start at y 38, below the two header rows at y 10 and 24.
                    int offY = 38;
                    int itemY = 0;
                    // Starts at the scroll position and stops after TPP_DISPMAX rows.
                    for (int i = tpp_scrollValue_; i < udat_.tpplay_battleRecode.Size(); i++)
                    {
                        int j = i - tpp_scrollValue_;
                        if (j >= TPP_DISPMAX)
                        {
                            break;
                        }
                        int[] win_info = (int[])udat_.tpplay_battleRecode.ElementAt(i);
                        // Each record's second value packs three numbers: opponent id × 10000 +
                        // own score × 100 + opponent score. For example, 30512 is opponent 3 with
                        // a 5-12 score.
                        int opponentId = win_info[1] / 10000;
                        int ownScore = win_info[1] / 100 % 100;
                        int opponentScore = win_info[1] % 100;
                        itemY = offY + j * 14;
                        g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                        g.DrawString(win_info[0] + string.Empty, 47, itemY, 4);
                        g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                        TeamData pData = apdat_.tData_[opponentId];
                        g.DrawString(pData.name_, 66, itemY);
                        g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                        g.DrawString(ownScore + "-" + opponentScore, 166, itemY, 2);
                        string result = string.Empty;
                        // A win is marked with a circle in the window blue, a draw with a triangle
                        // in white, and a loss with a cross in the window red.
                        if (ownScore > opponentScore)
                        {
                            g.SetColor(SubForm.SC_WINDOW_BLUE);
                            result = "○";
                        }
                        else
                        {
                            if (ownScore == opponentScore)
                            {
                                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                                result = "△";
                            }
                            else
                            {
                                g.SetColor(SubForm.SC_WINDOW_RED);
                                result = "×";
                            }
                        }
                        g.DrawString(result, 206, itemY);
                    }
                    // The scroll bar is given the scroll position, the last record index and the
                    // visible row count.
                    apdat_.DrawVerticalScroll2(g, 226, 38, 3, 181, tpp_scrollValue_, udat_.tpplay_battleRecode.Size() - 1, TPP_DISPMAX);
                }
                else
                {
                    if (state_ == PARAM_2)
                    {
                        string[][] menu = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}, new string[]{"試合の画面遷移テスト(決定)", "\u3000\u3000\u3000"}, new string[]{"新編集画面テスト(決定)", "\u3000\u3000\u3000"}, new string[]{"メイン画面テスト(決定)", "\u3000\u3000\u3000"}, new string[]{"タイトル(決定)", "\u3000\u3000\u3000"}, new string[]{"他の試合結果(決定)", "\u3000\u3000\u3000"}, new string[]{"試合終了(決定)", "\u3000\u3000\u3000"}, new string[]{"ファン活動(決定)", "\u3000\u3000\u3000"}, new string[]{"監督(決定)", "\u3000\u3000\u3000"}, new string[]{"ﾄﾚｰﾄﾞﾘｽﾄ(決定)", "\u3000\u3000\u3000"}, new string[]{"ﾒﾝﾊﾞｰ一覧(決定)", "\u3000\u3000\u3000"}, new string[]{"ﾎﾞｰﾅｽ画面のﾁｪｯｸ(決定)_選手", "\u3000\u3000\u3000"}, new string[]{"ﾎﾞｰﾅｽ画面のﾁｪｯｸ(決定)_ﾌｧﾝ", "\u3000\u3000\u3000"}, new string[]{"ﾎﾞｰﾅｽ画面のﾁｪｯｸ(決定)_収支情報", "\u3000\u3000\u3000"}, new string[]{"ﾎﾞｰﾅｽ画面のﾁｪｯｸ(決定)_選手new[", "\u3000\u3000\u3000"}};
                        g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                        for (int i = 0; i < menu.Length; i++)
                        {
                            g.DrawString(menu[i][0], 20, 10 + i * 14);
                            g.DrawString(menu[i][1], 120, 10 + i * 14);
                            if (select_ == i)
                            {
                                g.DrawString("○", 5, 10 + i * 14);
                            }
                        }
                    }
                    else
                    {
                        if (state_ == PARAM_3)
                        {
                            string[][] menu = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}, new string[]{"優勝シーン", "\u3000\u3000\u3000"}, new string[]{"シーン切り替え", "\u3000\u3000\u3000" + SubForm.SCENE_CHANGE_NAME[ch_sChangeId]}, new string[]{"イベント_喜び", "\u3000\u3000\u3000"}, new string[]{"イベント_悲しみ", "\u3000\u3000\u3000"}, new string[]{"ゲームスタート", "\u3000\u3000\u3000"}, new string[]{"年末人事_監督", "\u3000\u3000\u3000"}, new string[]{"年末人事_選手", "\u3000\u3000\u3000"}, new string[]{"年末人事", "\u3000\u3000\u3000"}, new string[]{"施設のLVUP", "\u3000\u3000\u3000"}, new string[]{"収支報告", "\u3000\u3000\u3000"}};
                            g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                            for (int i = 0; i < menu.Length; i++)
                            {
                                g.DrawString(menu[i][0], 20, 10 + i * 14);
                                g.DrawString(menu[i][1], 120, 10 + i * 14);
                                if (select_ == i)
                                {
                                    g.DrawString("○", 5, 10 + i * 14);
                                }
                            }
                        }
                        else
                        {
                            if (state_ == 4)
                            {
                                string[][] menu = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}, new string[]{"ﾌｧﾝﾎﾞｰﾅｽのﾁｪｯｸ", "\u3000\u3000\u3000" + apdat_.fanBonus_[chFanBonusIndex].message_}};
                                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                                for (int i = 0; i < menu.Length; i++)
                                {
                                    g.DrawString(menu[i][0], 20, 10 + i * 14);
                                    g.DrawString(menu[i][1], 120, 10 + i * 14);
                                    if (select_ == i)
                                    {
                                        g.DrawString("○", 5, 10 + i * 14);
                                    }
                                }
                            }
                            else
                            {
                                if (state_ == 5)
                                {
                                    string[][] menu = new string[][]{new string[]{"<< 次のページへ" + state_ + " >> ", "\u3000\u3000\u3000\u3000"}};
                                    g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                                    for (int i = 0; i < menu.Length; i++)
                                    {
                                        g.DrawString(menu[i][0], 20, 10 + i * 14);
                                        g.DrawString(menu[i][1], 120, 10 + i * 14);
                                        if (select_ == i)
                                        {
                                            g.DrawString("○", 5, 10 + i * 14);
                                        }
                                    }
                                    // sysSave_.strs[11] is shown one line per row, starting one
                                    // row below the header.
                                    string debugStr = apdat_.sysSave_.strs[11];
                                    string[] str = StringUtil.Split(debugStr, "\n");
                                    g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                                    for (int i = 0; i < str.Length; i++)
                                    {
                                        g.DrawString(str[i], 20, 10 + i * 14 + 14);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true without changing state, so the form continues on the page it was on.
        /// </summary>
        public override bool Resume()
        {
            return true;
        }

        /// <summary>
        /// Draws the chosen coat evaluation table of team COATEVA_TEAM_ID as a colour grid, 10
        /// pixels per cell. It marks the passer cell, the two teams' bands, the goal line and every
        /// player on top. It needs udat_.teams_ and udat_.ball_ set by a running match.
        /// </summary>
        public void Draw_coatEva(Graphics g)
        {
            int[][] coatEva = null;
            Team targetTeam = udat_.teams_[COATEVA_TEAM_ID];
            Team otherTeam = udat_.teams_[1 - COATEVA_TEAM_ID];
            // Picks one of the nine tables from COATEVA_ROOT_INDEX. Outside 0 to 8, coatEva stays
            // null.
            if(COATEVA_ROOT_INDEX == 0) {
                coatEva = targetTeam.coatEva_new_offence;
            }
            if(COATEVA_ROOT_INDEX == 1) {
                coatEva = targetTeam.coatEva_new_deffence;
            }
            if(COATEVA_ROOT_INDEX == 2) {
                coatEva = targetTeam.coatEva_new_offence_passer;
            }
            if(COATEVA_ROOT_INDEX == 3) {
                coatEva = targetTeam.coatEva_passer2;
            }
            if(COATEVA_ROOT_INDEX == 4) {
                coatEva = targetTeam.coatEva_freeRun2;
            }
            if(COATEVA_ROOT_INDEX == 5) {
                coatEva = targetTeam.coatEva_defence;
            }
            if(COATEVA_ROOT_INDEX == 6) {
                coatEva = targetTeam.coatEva_looseBall;
            }
            if(COATEVA_ROOT_INDEX == 7) {
                coatEva = targetTeam.coatEva_passer;
            }
            if(COATEVA_ROOT_INDEX == 8) {
                coatEva = targetTeam.coatEva_freeRun;
            }
            int mt = 10;
            // The grid is centred on x 120. With a width of 9 cells, 9 / 2 = 4 under integer
            // division, so ox = 80 and the grid spans x 80 to 170.
            int ox = 120 - Map.MAPCHIP_COAT_WNUM / 2 * mt;
            int oy = 60;
            // Table row HNUM - 1 is drawn at the top (j = 0), so higher row numbers appear higher
            // on screen.
            int i = Map.MAPCHIP_COAT_HNUM - 1;
            int j = 0;
            while (i >= 0)
            {
                for (int k = 0; k < Map.MAPCHIP_COAT_WNUM; k++)
                {
                    int val = coatEva[i][k];
                    // Colours by value: under 20 blue, under 40 cyan, under 60 green, under 80
                    // yellow, otherwise red. A value of 45 is drawn green.
                    if (val < 20)
                    {
                        g.SetColor(Graphics.GetColorOfRGB(0, 0, 255));
                    }
                    else
                    {
                        if (val < 40)
                        {
                            g.SetColor(Graphics.GetColorOfRGB(0, 255, 255));
                        }
                        else
                        {
                            if (val < 60)
                            {
                                g.SetColor(Graphics.GetColorOfRGB(0, 255, 0));
                            }
                            else
                            {
                                if (val < 80)
                                {
                                    g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
                                }
                                else
                                {
                                    g.SetColor(Graphics.GetColorOfRGB(255, 0, 0));
                                }
                            }
                        }
                    }
                    int x = ox + k * mt;
                    int y = oy + j * mt;
                    g.FillRect(x, y, mt, mt);
                }
                j++;
                i--;
            }
            // Draws outlines over every cell when COATEVA_WAKU is 0.
            if (COATEVA_WAKU == 0)
            {
                g.SetColor(Graphics.GetColorOfRGB(128, 128, 128));
                for (i = Map.MAPCHIP_COAT_HNUM - 1; i >= 0; i--)
                {
                    for (int k = 0; k < Map.MAPCHIP_COAT_WNUM; k++)
                    {
                        int x = ox + k * mt;
                        int y = oy + i * mt;
                        g.DrawRect(x, y, mt, mt);
                    }
                }
            }
            // Uses the target team's passer if it has one, otherwise the other team's. Its cell
            // row is flipped as HNUM - 1 - row to match the grid drawn above.
            Player passer = targetTeam.GetPasser();
            if (passer == null)
            {
                passer = otherTeam.GetPasser();
            }
            g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
            if (passer != null)
            {
                int x = ox + passer.address_[0] * mt;
                int y = oy + (Map.MAPCHIP_COAT_HNUM - 1 - passer.address_[1]) * mt;
                g.DrawRect(x, y, mt, mt);
            }
            // The owning team comes from the ball owner, or failing that the last owner. With
            // neither, the method returns here and skips the bands, goal line and player dots.
            int own_teamId = -1;
            if (udat_.ball_.owner_ != null)
            {
                own_teamId = udat_.ball_.owner_.team_id_;
            }
            else
            {
                if (udat_.ball_.lastOwner_ != null)
                {
                    own_teamId = udat_.ball_.lastOwner_.team_id_;
                }
            }
            if (own_teamId == -1)
            {
                return;
            }
            // The bands always use team 0 and team 1, whichever team's table is shown. The
            // opponent band is drawn 2 pixels wider on each side than the own band.
            Team myTeam = udat_.teams_[0];
            Team opTeam = udat_.teams_[1];
            int bandLeft = ox;
            int bandRight = ox + Map.MAPCHIP_COAT_WNUM * mt;
            // The band edges come from fPos_[1] plus or minus half of fPos_[3]. RateConvert is
            // passed the range 900 to -900 and the pixel span from oy to the bottom of the grid.
            int bandTop = (int)GameUtil.RateConvert(opTeam.fPos_[1] + opTeam.fPos_[3] / 2, 900, -900, oy, oy + Map.MAPCHIP_COAT_HNUM * mt, true);
            int bandBottom = (int)GameUtil.RateConvert(opTeam.fPos_[1] - opTeam.fPos_[3] / 2, 900, -900, oy, oy + Map.MAPCHIP_COAT_HNUM * mt, true);
            bandLeft -= 2;
            bandRight += 2;
            g.SetColor(Graphics.GetColorOfRGB(255, 168, 255));
            // Two rectangles one pixel apart draw a border two pixels thick.
            g.DrawRect(bandLeft, bandTop, bandRight - bandLeft, bandBottom - bandTop);
            g.DrawRect(bandLeft + 1, bandTop + 1, bandRight - bandLeft - 2, bandBottom - bandTop - 2);
            bandLeft = ox;
            bandRight = ox + Map.MAPCHIP_COAT_WNUM * mt;
            bandTop = (int)GameUtil.RateConvert(myTeam.fPos_[1] + myTeam.fPos_[3] / 2, 900, -900, oy, oy + Map.MAPCHIP_COAT_HNUM * mt, true);
            bandBottom = (int)GameUtil.RateConvert(myTeam.fPos_[1] - myTeam.fPos_[3] / 2, 900, -900, oy, oy + Map.MAPCHIP_COAT_HNUM * mt, true);
            g.SetColor(Graphics.GetColorOfRGB(255, 206, 16));
            g.DrawRect(bandLeft, bandTop, bandRight - bandLeft, bandBottom - bandTop);
            g.DrawRect(bandLeft + 1, bandTop + 1, bandRight - bandLeft - 2, bandBottom - bandTop - 2);
            int lineLeft = ox;
            int lineRight = ox + Map.MAPCHIP_COAT_WNUM * mt;
            // The goal line is taken from the z_ of the target team's first amefto_goalPos_ entry,
            // using the same vertical range as the bands.
            int goalLineY = (int)GameUtil.RateConvert(targetTeam.amefto_goalPos_[0].z_, 900, -900, oy, oy + Map.MAPCHIP_COAT_HNUM * mt, true);
            // The colour switches every two frames, and each team has its own colour pair.
            if (frame_ % 4 < 2)
            {
                if (targetTeam.team_id_ == 0)
                {
                    g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
                }
                else
                {
                    g.SetColor(Graphics.GetColorOfRGB(0, 0, 255));
                }
            }
            else
            {
                if (targetTeam.team_id_ == 0)
                {
                    g.SetColor(Graphics.GetColorOfRGB(200, 255, 100));
                }
                else
                {
                    g.SetColor(Graphics.GetColorOfRGB(100, 100, 255));
                }
            }
            if (own_teamId != -1)
            {
                // Two one-pixel lines, one row apart, make a two-pixel goal line.
                g.DrawLine(lineLeft, goalLineY, lineRight, goalLineY, 1);
                g.DrawLine(lineLeft, goalLineY + 1, lineRight, goalLineY + 1, 1);
            }
            int dotSize = 6;
            // Team 1 is drawn first, so team 0's dots end up on top where they overlap.
            for (int index_1 = udat_.teams_.Length - 1; index_1 >= 0; index_1--)
            {
                for (int index_2 = 0; index_2 < udat_.teams_[index_1].players_.Length; index_2++)
                {
                    Player player = udat_.teams_[index_1].players_[index_2];
                    // x is passed with the range -450 to 450 across the grid width, and z with the
                    // range 900 to -900 down the grid height.
                    int x = (int)GameUtil.RateConvert(player.pos_.x_, -450, 450, ox, ox + Map.MAPCHIP_COAT_WNUM * mt, true);
                    int y = (int)GameUtil.RateConvert(player.pos_.z_, 900, -900, oy, oy + Map.MAPCHIP_COAT_HNUM * mt, true);
                    if (index_1 == 1)
                    {
                        g.SetColor(Graphics.GetColorOfRGB(0, 128, 128));
                    }
                    else
                    {
                        g.SetColor(Graphics.GetColorOfRGB(255, 122, 0));
                    }
                    g.FillArc(x, y, dotSize, dotSize, 0, 359);
                    g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
                    g.DrawArc(x, y, dotSize - 1, dotSize - 1, 0, 359, 1);
                    // Players with flag bit 4 get a larger magenta circle. It is drawn after their
                    // dot, so it covers the dot.
                    if (BitUtil.Check(player.flag_, 4))
                    {
                        g.SetColor(Graphics.GetColorOfRGB(255, 0, 255));
                        g.FillArc(x - 2, y - 2, dotSize + 4, dotSize + 4, 0, 359);
                    }
                }
            }
        }

        /// <summary>
        /// Draws a grid, one team's formation rectangle as a translucent red fill, the cells that
        /// player p_id may cover in green, and yellow dots for every player of that team. It uses
        /// the same grid geometry as Draw_coatEva.
        /// </summary>
        public void Draw_moveArea(Graphics g, int team_id, int p_id)
        {
            Team targetTeam = udat_.teams_[team_id];
            int mt = 10;
            int ox = 120 - Map.MAPCHIP_COAT_WNUM / 2 * mt;
            int oy = 60;
            int j;
            int i = Map.MAPCHIP_COAT_HNUM - 1;
            g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
            while (i >= 0)
            {
                for (j = 0; j < Map.MAPCHIP_COAT_WNUM; j++)
                {
                    int x = ox + j * mt;
                    int y = oy + i * mt;
                    g.DrawRect(x, y, mt, mt);
                }
                i--;
            }
            // The corners are built as (x - w/2, z + h/2), (x + w/2, z + h/2), (x + w/2, z - h/2),
            // (x - w/2, z - h/2) from fPos_ {x, z, w, h}. For example, {0, 100, 200, 300} gives x
            // ±100 and z 250 or -50.
            formationRect_global_pos[0].x_ = targetTeam.fPos_[0] - targetTeam.fPos_[2] / 2;
            formationRect_global_pos[0].z_ = targetTeam.fPos_[1] + targetTeam.fPos_[3] / 2;
            formationRect_global_pos[1].x_ = targetTeam.fPos_[0] + targetTeam.fPos_[2] / 2;
            formationRect_global_pos[1].z_ = targetTeam.fPos_[1] + targetTeam.fPos_[3] / 2;
            formationRect_global_pos[2].x_ = targetTeam.fPos_[0] + targetTeam.fPos_[2] / 2;
            formationRect_global_pos[2].z_ = targetTeam.fPos_[1] - targetTeam.fPos_[3] / 2;
            formationRect_global_pos[3].x_ = targetTeam.fPos_[0] - targetTeam.fPos_[2] / 2;
            formationRect_global_pos[3].z_ = targetTeam.fPos_[1] - targetTeam.fPos_[3] / 2;
            for (i = 0; i < formationRect_global_pos.Length; i++)
            {
                formationRect_camera_pos[i][0] = (int)GameUtil.RateConvert(formationRect_global_pos[i].x_, -450, 450, ox, ox + Map.MAPCHIP_COAT_WNUM * mt, true);
                formationRect_camera_pos[i][1] = (int)GameUtil.RateConvert(formationRect_global_pos[i].z_, 900, -900, oy, oy + Map.MAPCHIP_COAT_HNUM * mt, true);
            }
            // The fill takes its width from corners 0 and 1 and its height from corners 0 and 2,
            // with an alpha of 128.
            g.SetColor(Graphics.GetColorOfRGB(255, 0, 0, 128));
            g.FillRect(formationRect_camera_pos[0][0], formationRect_camera_pos[0][1], formationRect_camera_pos[1][0] - formationRect_camera_pos[0][0], formationRect_camera_pos[2][1] - formationRect_camera_pos[0][1]);
            for (i = 0; i < targetTeam.players_.Length; i++)
            {
                Player player = targetTeam.players_[i];
                if (i == p_id)
                {
                    int j2 = 0;
                    g.SetColor(Graphics.GetColorOfRGB(0, 255, 0, 220));
                    // Fills rows from formation_address_[0][1] down to [3][1] and columns from
                    // [0][0] to [1][0]. Each row is flipped to screen order as HNUM - row - 1.
                    for (int row = player.formation_address_[0][1]; row >= player.formation_address_[3][1]; row--)
                    {
                        for (int column = player.formation_address_[0][0]; column <= player.formation_address_[1][0]; column++)
                        {
                            int x = ox + column * mt;
                            int y = oy + (Map.MAPCHIP_COAT_HNUM - row - 1) * mt;
                            g.FillRect(x, y, mt, mt);
                        }
                        j2++;
                    }
                }
            }
            int dotSize = 6;
            for (i = 0; i < targetTeam.players_.Length; i++)
            {
                Player player = targetTeam.players_[i];
                int x = (int)GameUtil.RateConvert(player.pos_.x_, -450, 450, ox, ox + Map.MAPCHIP_COAT_WNUM * mt, true);
                int y = (int)GameUtil.RateConvert(player.pos_.z_, 900, -900, oy, oy + Map.MAPCHIP_COAT_HNUM * mt, true);
                // Here the flag-bit-4 marker is drawn before the yellow dot, so the dot sits on
                // top of it.
                if (BitUtil.Check(player.flag_, 4))
                {
                    g.SetColor(Graphics.GetColorOfRGB(255, 0, 255));
                    g.FillArc(x - 2, y - 2, dotSize + 4, dotSize + 4, 0, 359);
                }
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
                g.FillArc(x, y, dotSize, dotSize, 0, 359);
            }
        }

        /// <summary>
        /// Draws the sprite preview of game-param page 5 in a grey 50-pixel box centred at (194,
        /// 58). It can add a ball, a shadow and an effect, and draws the pieces sorted by their y
        /// value.
        /// </summary>
        public void Draw_player(Graphics g)
        {
            int seb = PLAYER_SEB;
            int direct = PLAYER_DIRECT;
            int face = PLAYER_FACE - 300;
            int body = PLAYER_BODY;
            // Animation set 14 uses body images 100 higher, the same +100 the body picker checks.
            if (seb == 14)
            {
                body += 100;
            }
            temp_player.direct_ = direct;
            // sebCnt_ advances on every draw and wraps to 0 before Int32.MaxValue, the same way as
            // frame_.
            temp_player.sebCnt_ = (temp_player.sebCnt_ + 1) % System.Int32.MaxValue;
            if (PLAYER_ANIME == 1)
            {
                // Flag bit 2 follows PLAYER_ANIME: it is set when animating and cleared when
                // showing a fixed frame.
                temp_player.flag_ = BitUtil.On(temp_player.flag_, 2);
            }
            else
            {
                temp_player.flag_ = BitUtil.Off(temp_player.flag_, 2);
            }
            temp_player.team_id_ = PLAYER_TEAM;
            temp_player.role_ = 3;
            int calc_fream = 0;
            // When animating, frame -1 is passed and SetDrawParam returns the frame it chose.
            // Otherwise the fixed PLAYER_FRAME is passed. The result is given to Draw.
            if (PLAYER_ANIME == 1)
            {
                calc_fream = temp_player.SetDrawParam(face, body, seb, -1);
            }
            else
            {
                calc_fream = temp_player.SetDrawParam(face, body, seb, PLAYER_FRAME);
            }
            int bx = 194;
            int by = 58;
            int ballSize = 50;
            g.SetColor(Graphics.GetColorOfRGB(200, 200, 200));
            g.FillRect(bx - ballSize / 2, by - ballSize / 2, ballSize, ballSize);
            // The list is cleared and rebuilt on every call, so entries never carry over between
            // frames.
            if (sortDraw.Size() > 0)
            {
                sortDraw.RemoveAllElements();
            }
            // The player's sort y is by plus draw_param[6] as filled by SetDrawParam. The ball
            // uses by itself.
            int ppy = by + temp_player.draw_param[6];
            sortDraw.AddElement(new int[]{0, ppy});
            int shadow_tx = 0;
            int shadow_ty = 0;
            if (BALL == 1)
            {
                int bally = by;
                // The ball's offset comes from Ball.SAVING_OFF for the preview team and frame.
                // BALL = 1 with PLAYER_FRAME beyond that table's frame count would go out of
                // range.
                shadow_tx = Ball.SAVING_OFF[PLAYER_TEAM][PLAYER_FRAME][0];
                shadow_ty = Ball.SAVING_OFF[PLAYER_TEAM][PLAYER_FRAME][1];
                sortDraw.AddElement(new int[]{1, bally});
            }
            int pshadow_tx = 0;
            int pshadow_ty = 0;
            if (SHADOW == 1)
            {
                // A sort y of -1000 puts the shadow first, so it is drawn under everything. Its
                // offset is read from UserData.TEST_VALUE1 and TEST_VALUE2 after the three calls
                // above.
                int pshadowy = -1000;
                UserData.Update_45v1();
                UserData.Update_78v2();
                UserData.PrintOut();
                pshadow_tx = UserData.TEST_VALUE1;
                pshadow_ty = UserData.TEST_VALUE2;
                sortDraw.AddElement(new int[]{2, pshadowy});
            }
            int eff_tx = 0;
            int eff_ty = 0;
            if (PLAYER_EFINDEX != 0)
            {
                // A sort y of 1,000,000 puts the effect last, so it is drawn over everything.
                int effy = 1000000;
                UserData.Update_45v1();
                UserData.Update_78v2();
                UserData.PrintOut();
                eff_tx = UserData.TEST_VALUE1;
                eff_ty = UserData.TEST_VALUE2;
                sortDraw.AddElement(new int[]{3, effy});
            }
            // Each pass moves the smallest remaining y to position i. For example, player 60 and
            // ball 58 are swapped, so the ball is drawn before the player.
            for (int i = 0; i < sortDraw.Size() - 1; i++)
            {
                for (int j = sortDraw.Size() - 1; j > i; j--)
                {
                    int[] sort1 = (int[])sortDraw.ElementAt(i);
                    int[] sort2 = (int[])sortDraw.ElementAt(j);
                    if (sort2[1] < sort1[1])
                    {
                        sortDraw.SetElementAt(sort2, i);
                        sortDraw.SetElementAt(sort1, j);
                    }
                }
            }
            // Draws in sorted order. Kinds 1 and 2 both use resCom2_ seb 0 and image 2 with
            // different last arguments (0 and 4); kind 3 uses seb 6 and image 9.
            for (int m = 0; m < sortDraw.Size(); m++)
            {
                int[] pm = (int[])sortDraw.ElementAt(m);
                if (pm[0] == 0)
                {
                    temp_player.Draw(g, bx, by, calc_fream, false);
                }
                else
                {
                    if (pm[0] == 1)
                    {
                        apdat_.DrawSeb(g, bx + shadow_tx, by + shadow_ty, apdat_.resCom2_.seb[0], apdat_.resCom2_.img[2], 0);
                    }
                    else
                    {
                        if (pm[0] == 2)
                        {
                            apdat_.DrawSeb(g, bx + pshadow_tx, by + pshadow_ty, apdat_.resCom2_.seb[0], apdat_.resCom2_.img[2], 4);
                        }
                        else
                        {
                            if (pm[0] == 3)
                            {
                                apdat_.DrawSeb(g, bx + eff_tx, by + eff_ty, apdat_.resCom2_.seb[6], apdat_.resCom2_.img[9], 0);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the parts of the selected goal from the Map tables through the z-sort list, and
        /// outlines the part at GOAL_INDEX in yellow. Draw_param calls it on page 8.
        /// </summary>
        public void Draw_goal(Graphics g)
        {
            // The z-sort list is cleared first, filled with the parts, and drawn sorted at the
            // end, so each call shows only this goal's parts.
            apdat_.ClearZSortObjects();
            int offX;
            int offY;
            int ox;
            int oy;
            int depth;
            offX = -13;
            offY = 17;
            camera_pos[0] = 120;
            camera_pos[1] = 160;
            if (GOAL == 0)
            {
                for (int i = 0; i < Map.GOAL1_PARTS_POS.Length; i++)
                {
                    // A part is placed at the origin plus its table offset plus (-13, 17), and its
                    // depth is that y plus GRA[i][2]. For example, offset (10, -20) gives (117,
                    // 157) and depth 157 + GRA[i][2].
                    ox = camera_pos[0] + Map.GOAL1_PARTS_POS[i][0] + offX;
                    oy = camera_pos[1] + Map.GOAL1_PARTS_POS[i][1] + offY;
                    depth = camera_pos[1] + Map.GOAL1_PARTS_POS[i][1] + offY + Map.GOAL1_PARTS_GRA[i][2];
                    apdat_.InsertGameObject(8, 0, depth, Map.GOAL1_PARTS_GRA[i][0], Map.GOAL1_PARTS_GRA[i][1], 0, ox, oy, false, 0);
                    if (i == GOAL_INDEX)
                    {
                        Image img = apdat_.resCom2_.img[Map.GOAL1_PARTS_GRA[i][0]];
                        g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
                        // The outline is the image's size with its bottom edge at oy, centred on
                        // ox.
                        g.DrawRect(ox - img.GetWidth() / 2, oy - img.GetHeight(), img.GetWidth(), img.GetHeight());
                    }
                }
            }
            // Goal 2 uses an offset of (12, 1). It is assigned whichever goal is chosen, but only
            // read when GOAL is 1.
            offX = 12;
            offY = 1;
            if (GOAL == 1)
            {
                for (int i = 0; i < Map.GOAL2_PARTS_POS.Length; i++)
                {
                    ox = camera_pos[0] + Map.GOAL2_PARTS_POS[i][0] + offX;
                    oy = camera_pos[1] + Map.GOAL2_PARTS_POS[i][1] + offY;
                    depth = camera_pos[1] + Map.GOAL2_PARTS_POS[i][1] + offY + Map.GOAL2_PARTS_GRA[i][2];
                    apdat_.InsertGameObject(8, 0, depth, Map.GOAL2_PARTS_GRA[i][0], Map.GOAL2_PARTS_GRA[i][1], 0, ox, oy, false, 0);
                    if (i == GOAL_INDEX)
                    {
                        Image img = apdat_.resCom2_.img[Map.GOAL2_PARTS_GRA[i][0]];
                        g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
                        g.DrawRect(ox - img.GetWidth() / 2, oy - img.GetHeight(), img.GetWidth(), img.GetHeight());
                    }
                }
            }
            // Draws all inserted parts in depth order.
            apdat_.DrawZSortObjects(g, true);
        }

        /// <summary>
        /// Does the same as Draw_goal but reads the MapMain goal tables, which page 9 edits. It
        /// uses the same offsets, highlighting and z-sort steps.
        /// </summary>
        public void Draw_goalMini(Graphics g)
        {
            apdat_.ClearZSortObjects();
            int offX;
            int offY;
            int ox;
            int oy;
            int depth;
            offX = -13;
            offY = 17;
            camera_pos[0] = 120;
            camera_pos[1] = 160;
            if (GOAL == 0)
            {
                // Uses MapMain's part count, which is why Update_param resets GOAL_INDEX on page 9
                // when it is too large.
                for (int i = 0; i < MapMain.GOAL1_PARTS_POS.Length; i++)
                {
                    ox = camera_pos[0] + MapMain.GOAL1_PARTS_POS[i][0] + offX;
                    oy = camera_pos[1] + MapMain.GOAL1_PARTS_POS[i][1] + offY;
                    depth = camera_pos[1] + MapMain.GOAL1_PARTS_POS[i][1] + offY + MapMain.GOAL1_PARTS_GRA[i][2];
                    apdat_.InsertGameObject(8, 0, depth, MapMain.GOAL1_PARTS_GRA[i][0], MapMain.GOAL1_PARTS_GRA[i][1], 0, ox, oy, false, 0);
                    if (i == GOAL_INDEX)
                    {
                        Image img = apdat_.resCom2_.img[MapMain.GOAL1_PARTS_GRA[i][0]];
                        g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
                        g.DrawRect(ox - img.GetWidth() / 2, oy - img.GetHeight(), img.GetWidth(), img.GetHeight());
                    }
                }
            }
            offX = 12;
            offY = 1;
            if (GOAL == 1)
            {
                for (int i = 0; i < MapMain.GOAL2_PARTS_POS.Length; i++)
                {
                    ox = camera_pos[0] + MapMain.GOAL2_PARTS_POS[i][0] + offX;
                    oy = camera_pos[1] + MapMain.GOAL2_PARTS_POS[i][1] + offY;
                    depth = camera_pos[1] + MapMain.GOAL2_PARTS_POS[i][1] + offY + MapMain.GOAL2_PARTS_GRA[i][2];
                    apdat_.InsertGameObject(8, 0, depth, MapMain.GOAL2_PARTS_GRA[i][0], MapMain.GOAL2_PARTS_GRA[i][1], 0, ox, oy, false, 0);
                    if (i == GOAL_INDEX)
                    {
                        Image img = apdat_.resCom2_.img[MapMain.GOAL2_PARTS_GRA[i][0]];
                        g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
                        g.DrawRect(ox - img.GetWidth() / 2, oy - img.GetHeight(), img.GetWidth(), img.GetHeight());
                    }
                }
            }
            // Draws the MapMain parts in depth order.
            apdat_.DrawZSortObjects(g, true);
        }

        /// <summary>
        /// Loads both sides' potentials and formations from the team data at TEST_P1_TEAM and
        /// TEST_P2_TEAM. It runs in Init and after each team change on game-param page 4, replacing
        /// any edited values.
        /// </summary>
        public void UpdateTestParam()
        {
            TeamData pData = apdat_.tData_[TEST_P1_TEAM];
            TeamData tData = apdat_.tData_[TEST_P2_TEAM];
            TEST_P1_POTENTIAL = pData.warPotential_;
            TEST_P2_POTENTIAL = tData.warPotential_;
            TEST_P1_FORMATION = pData.formation_;
            TEST_P2_FORMATION = tData.formation_;
        }

        /// <summary>
        /// This form has no touch values and always reports 0.
        /// </summary>
        public override int GetTouchValue(int type, int index)
        {
            return 0;
        }

        /// <summary>
        /// Touch values are ignored.
        /// </summary>
        public override void SetTouchValue(int type, int value)
        {
        }
    }
}
