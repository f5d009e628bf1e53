/*
 * Runs one soccer match screen as a state machine, from the stadium intro through play to the
 * post-match bonus screens, and then hands control back to apdat_.frmGame_. Init loads the map
 * resources and picks the stadium from the home team. It also fixes the attendance figures in
 * customerNum and creates the offscreen that RenderGameScreen fills. Update calls _update one or
 * more times per frame; each call advances stateCnt_, drains the script_ queue and runs the branch
 * for state_. ChangeState resets stateCnt_ and prepares the data the next state reads, and _draw
 * picks its drawing by the same state_. Most shared data sits on the singletons udat_ and apdat_;
 * the bonus screens also share the temp_* and bonus_* fields set here.
 */
using game;
using kairo.unity.form;
using kairo.unity.ui;
using java.lang;
using java.util;
using surface;
using data;
using main;
using kairo.unity.surface;
using kairo.unity.io;
using kairo.unity.util;
using kairo.unity.graphics;
using kairo.unity.m3d4.util3d;
using kairo.common.cfg;
namespace form
{
	/// <summary>
	/// Holds two kinds of data: static timing and layout tables shared by every instance, and
	/// per-match counters that are only valid between Init and Finish.
	/// </summary>
	public class SoccerForm : MyFormBase
	{
		/// <summary>
		/// [0] and [1] bound the slide of the mode panel. Setting statusAmeftoCnt_ to [1] (30)
		/// opens the panel, and _draw uses 30 minus the counter, so the panel stays put for 20
		/// frames and then moves 110 pixels right during the last 10.
		/// </summary>
		public static readonly int[] STATUS_AMEFTO_ANIME = new int[]{20, 30};

		/// <summary>
		/// Indexed by statusAmeftoMode_. Its length (3) is also the modulus used to wrap the mode
		/// when keys 4 and 6 cycle it.
		/// </summary>
		public static readonly string[] STATUS_AMEFTO_NAME = new string[]{"通常", "ﾄﾞﾘﾌﾞﾙ中心", "ﾛﾝｸﾞﾊﾟｽ中心"};

		/// <summary>
		/// Parallel to STATUS_AMEFTO_NAME, one color per mode index.
		/// </summary>
		public static readonly int[] STATUS_AMEFTO_COLOR = new int[]{Graphics.GetColorOfRGB(0, 0, 0), Graphics.GetColorOfRGB(255, 255, 84), Graphics.GetColorOfRGB(31, 143, 255)};

		/// <summary>
		/// Mode indices for statusAmeftoMode_. Choosing LONGPASS or DRIBBLE also fires a one-time
		/// event the first time, through apdat_.CheckAlreadyEvent.
		/// </summary>
		public const int STATUS_AMEFTO_NORMAL = 0;

		public const int STATUS_AMEFTO_DRIBBLE = 1;

		public const int STATUS_AMEFTO_LONGPASS = 2;

		/// <summary>
		/// State ids for state_. Each one is also an index into softLabels_, so any new state needs
		/// a row there.
		/// </summary>
		public const int STATE_MAIN = 0;

		public const int STATE_PRI_MAIN = 1;

		public const int STATE_MATCHEND = 2;

		public const int STATE_MATCHEND2 = 3;

		public const int STATE_MATCHFINISH = 4;

		public const int STATE_MATCHFINISH2 = 5;

		public const int STATE_EDIT = 6;

		public const int STATE_STADIUM = 7;

		public const int STATE_STADIUM_FADEOUT = 8;

		public const int STATE_BONUS_FAN = 9;

		public const int STATE_BONUS_INCOME = 10;

		public const int STATE_BONUS_INCOME2 = 11;

		public const int STATE_BONUS_MATCH_ELSE = 12;

		public const int STATE_BONUS_LEAGUE = 13;

		public const int STATE_BONUS_NP_LV = 14;

		public const int STATE_BONUS_NP_POPULAR = 15;

		public const int STATE_BONUS_NP_TRAINING = 16;

		/// <summary>
		/// Lets pinchScaleValue_ run 40 above GetScaleMax. OnTouchCamera subtracts this padding
		/// from any value above 100 and floors the result at 100, so pinch values from 100 to 140
		/// all give a scale of 100. This gives a sticky zone at 1:1.
		/// </summary>
		public const int PINCH_SACLE_PADDING = 40;

		/// <summary>
		/// One row per state: two indices into AppData.softLabels_ that ChangeState passes to
		/// SetSoftLabel. Rows 14 to 16 put label 6 first, and those bonus states toggle
		/// bonus_softKey when soft label 6 is pushed.
		/// </summary>
		public static readonly int[][] softLabels_ = new int[][]{new int[]{0, 4}, new int[2], new int[2], new int[2], new int[2], new int[2], new int[2], new int[2], new int[2], new int[2], new int[2], new int[2], new int[2], new int[2], new int[]{6, 0}, new int[]{6, 0}, new int[]{6, 0}, new int[2], new int[2], new int[2], new int[2], new int[2]};

		/// <summary>
		/// The view rectangle statics are rewritten from the screen and scale during drawing, so
		/// these initial values only hold until the first frame. VIEW_Y (21) leaves room for the
		/// top bar.
		/// </summary>
		public static int BOTTOM_INFO_BAR = 0;

		public static int VIEW_X = 0;

		public static int VIEW_Y = 21;

		public static int VIEW_W = 240;

		public static int VIEW_H = 240 - VIEW_Y - BOTTOM_INFO_BAR;

		public const int ECM_MAINMENU = 0;

		public const int ECM_MEMBER = 1;

		public const int ECM_MEMBER2 = 2;

		public const int ECM_FORMATION_T1 = 3;

		public const int ECM_FORMATION_T2 = 4;

		public const int ECM_COAT = 5;

		public const int ECM_COAT2 = 6;

		public const int ECM_END = 7;

		public const int E_F_W = 9;

		public const int E_F_H = 9;

		public const int E_F_OFFY = 10;

		public const int E_GRASS_W = 10;

		public const int E_GRASS_H = 10;

		public static readonly int[] BONUS_P_CYCLE = new int[]{20, 50, 70, 95};

		/// <summary>
		/// Frame boundaries within one fan-bonus entry. Members walk in until 30, stand until 42,
		/// play their action until 102, stand until 114 and walk out until 144, which is where
		/// _update moves to the next entry.
		/// </summary>
		public static readonly int[] BONUS_F_CYCLE = new int[]{30, 42, 102, 114, 144};

		/// <summary>
		/// Offsets added to BONUS_F_CYCLE[0]. [0] ends the pop-in of the gain labels, and [1] to
		/// [2] is the window in which the shown values count from old to new (frames 70 to 85). The
		/// first FIRE skips to BONUS_F_CYCLE[1] + [0] = 67.
		/// </summary>
		public static readonly int[] BONUS_F_CYCLE_MAIN = new int[]{25, 40, 55, 60};

		/// <summary>
		/// Cumulative end frames for the income rows. Row i counts up between entry i-1 and entry i
		/// (row 0 from frame 0). The last value (130) ends the animation and applies the money.
		/// </summary>
		public static readonly int[] BONUS_IN_CYCLE = new int[]{22, 44, 66, 88, 110, 130};

		/// <summary>
		/// Stadium intro timing on stateCnt_: the camera holds the start position for 20 frames,
		/// pans until 185, then holds; at 205 the state moves to STATE_STADIUM_FADEOUT.
		/// </summary>
		public static readonly int[] STADIUM_CAMERA_TIME = new int[]{20, 185, 205};

		/// <summary>
		/// Start and end camera positions for the intro pan, indexed by stadiumId_. Only stadium
		/// ids 0 to 2 have rows here.
		/// </summary>
		public static readonly Vector3D[][] STADIUM_CAERA_BASE_POS = new Vector3D[][]{new Vector3D[]{new Vector3D(- 480f, - 171f, 0f), new Vector3D(0f, 69f, 0f)}, new Vector3D[]{new Vector3D(- 480f, - 210f, 0f), new Vector3D(0f, 30f, 0f)}, new Vector3D[]{new Vector3D(- 480f, - 143f, 0f), new Vector3D(0f, 97f, 0f)}};

		/// <summary>
		/// Command type codes stored in element 0 of each script_ entry. Script() decides from this
		/// code whether an entry is consumed at once or held across frames.
		/// </summary>
		public const int SCR_EVENT = 0;

		public const int SCR_WAIT = 1;

		public const int SCR_SCENE = 2;

		public const int SCR_SPECIAL = 3;

		public const int SCR_CARD = 4;

		public const int SCR_GM_CHANGESTATE = 5;

		/// <summary>
		/// Length of the fade after the stadium intro. _draw reaches full black 8 frames before the
		/// switch to STATE_EDIT.
		/// </summary>
		public const int STADIUM_CAMERA_FADETIME = 25;

		/// <summary>
		/// Thresholds on stadiumMoveCnt_ for the attendance panel. It shows placeholder glyphs
		/// before 20 and random digits until 65. From 65 it shows the real counts, and FIRE may
		/// skip. The attendance bar grows between 95 and 115.
		/// </summary>
		public static readonly int[] STADIUM_BTMINFO_TIME = new int[]{20, 65, 95, 115};

		/// <summary>
		/// Level bonus timing on stateCnt_: the header exp counts up from 0 to 40, the level bars
		/// fill from 55 to 95, and at exactly 95 the real experience is committed.
		/// </summary>
		public static readonly int[] PBONUS_NP_LV_TIME = new int[]{0, 40, 55, 95};

		/// <summary>
		/// Popularity screen timing: the gain label slides in from 10 to 22 and shows until 47; the
		/// value then counts up until 77, which is also where FIRE starts to confirm.
		/// </summary>
		public static readonly int[] PBONUS_NP_LV_POPULAR = new int[]{10, 22, 47, 77};

		/// <summary>
		/// [0] is when the first research row starts. [1] (232) equals 10 + 16 × 10 + 62, the frame
		/// where the eleventh row's reveal ends, so skipping to it shows every row finished.
		/// </summary>
		public static readonly int[] PBONUS_NP_LV_TRAINING1 = new int[]{10, 232};

		/// <summary>
		/// Per-row research timing relative to that row's start: dots build up for 42 frames, then
		/// the reward icon slides in until 62.
		/// </summary>
		public static readonly int[] PBONUS_NP_LV_T_GET = new int[]{42, 62};

		/// <summary>
		/// Frames of the level-up digit roll. temp_anime starts at this value and counts down to 0.
		/// </summary>
		public const int PBONUS_NP_LV_SANIME = 12;

		/// <summary>
		/// With 0, a camera move asks for a full redraw instead of an area copy in UpdateOffscreen.
		/// </summary>
		public static int DISP_COPAREA = 1;

		public static int FLG_PROCESSTIME = 0;

		public static int SHOW_FPS = 1;

		public static int SHOW_MEMORY = 0;

		public static int SHOW_PDTIME = 1;

		public static int SHOW_DRAWNUM = 0;

		public static int SHOW_DEBUGDRAW = 0;

		public static int SHOW_DEBUGDRAW2 = 0;

		public static int DEBUG_GK_MODE = 0;

		/// <summary>
		/// Evaluated once, when the class is initialised, so changing DEBUG_GK_MODE later does not
		/// update this value.
		/// </summary>
		public static int DEBUG_PLAYER_NOTACT = DEBUG_GK_MODE == 1 ? 1 : 0;

		public static int DEBUG_PASSSTOP_MODE = 0;

		public static int DEBUG_1KEYSTOP_MODE = 0;

		public static int DEBUG_WALLREFRECT = 0;

		public static int DEBUG_3KEY_KICKTEST = 1;

		public static int DEBUG_BALLTEST_MODE = 0;

		public static int DEBUG_BALLPLAYER = 0;

		public static int DEBUG_1KEYSTOP_MODE2 = 1;

		public static int DEBUG_8KEY_FAST = 1;

		public static int DEBUG_SCREENTRAVEL = 0;

		/// <summary>
		/// When not -1, Init seeds scores and scorers from DebugForm and jumps straight to this
		/// state, then resets the value so later matches start normally.
		/// </summary>
		public static int DEBUG_START_STATE = - 1;

		/// <summary>
		/// When either id is not -1, Init overrides the match teams, and ChangeState(STATE_MAIN)
		/// then calls StartSoccerForm(false).
		/// </summary>
		public static int DEBUG_START_P1_TEAMID = - 1;

		public static int DEBUG_START_P2_TEAMID = - 1;

		public static int DEBUG_GAMETIMESTOP = 0;

		public static int DEBUG_GAMEMODE_5KEY = 0;

		/// <summary>
		/// Top bar segment types. Each value indexes TBAR_SX and TBAR_W.
		/// </summary>
		public const int TBARTYPE_BLACK = 0;

		public const int TBARTYPE_T1 = 1;

		public const int TBARTYPE_T1_NAME = 2;

		public const int TBARTYPE_CENTER = 3;

		public const int TBARTYPE_T2_NAME = 4;

		public const int TBARTYPE_T2 = 5;

		public const int TBARTYPE_SIDE = 6;

		public const int CUSTOMER_MIN = 0;

		/// <summary>
		/// Upper end of the range that the opponent's fan_ (0 to 1000) is mapped onto in
		/// SetCustomerNum.
		/// </summary>
		public const int CUSTOMER_MAX = 100000;

		/// <summary>
		/// Weights for GetEvaCumstomer. Its formula divides by the sum of the four weights it uses,
		/// 0.5 + 0.1 + 0.05 + 0.1 = 0.75, so the result stays on the scale of its inputs.
		/// </summary>
		private const float w_fan = 0.5f;

		private const float w_assist_home = 0.15f;

		private const float w_assist_away = 0.05f;

		private const float w_nameValue = 0.1f;

		private const float w_enemyWP = 0.05f;

		private const float w_sumPopular = 0.1f;

		public static readonly int[] TEST_STATE = new int[]{0, 6, 7};

		/// <summary>
		/// Source x of each top bar segment in atlas image 32. The widths of segments 1 to 5 in
		/// TBAR_W add up to 240, the base screen width that GetDrawTBAROff centres against.
		/// </summary>
		public static readonly int[] TBAR_SX = new int[]{99, 0, 14, 99, 141, 226, 1};

		public static readonly int[] TBAR_W = new int[]{17, 14, 85, 42, 85, 14, 12};

		public UserData udat_;

		public int game_sec;

		public int game_sec_old;

		public bool flg_priCustomerInStore;

		public int stadiumId_;

		public Player statusPlayer_;

		public int statusPlayerChangeWait_;

		public int statusAmeftoMode_;

		public int statusAmeftoCnt_;

		/// <summary>
		/// Current state and the number of _update ticks spent in it. ChangeState resets the
		/// counter to 0; _update increments it before running the state, so the first tick sees 1.
		/// </summary>
		public int state_;

		public int stateCnt_;

		private SubForm dialog_;

		private SubForm menu_;

		/// <summary>
		/// Wraps at Int32.MaxValue instead of overflowing to a negative value.
		/// </summary>
		private int frame_;

		public long proc_time;

		public long draw_time;

		/// <summary>
		/// Zoom in percent. GetGameWidth and GetGameHeight divide the screen size by scale_/100, so
		/// values above 100 show less of the field.
		/// </summary>
		public int scale_;

		/// <summary>
		/// Raw pinch accumulator, kept within GetScaleMin to GetScaleMax + PINCH_SACLE_PADDING. The
		/// applied scale is derived from it in OnTouchCamera.
		/// </summary>
		public int pinchScaleValue_;

		/// <summary>
		/// Static, so only one match screen's offscreen exists at a time. InitOffscreen creates it
		/// and Finish disposes of it.
		/// </summary>
		public static Offscreen offGameScreen_;

		private static bool resetOffscreen_;

		private int offscreenDayTime_ = - 1;

		private string offscreenDayTimeString_ = string.Empty;

		private string offscreenMoneyString_ = "0";

		/// <summary>
		/// Strip widths for the copy-area redraw, in the order top, right, bottom, left.
		/// </summary>
		private int[] offUpdateSRect = new int[4];

		public SoccerForm()
			: base(2)
		{
		}

		public bool buildTrackX_;

		public bool buildTrachY_;

		public bool isBuildTrack_;

		public int buildDownX_;

		public int buildDownY_;

		public bool buildLock_;

		public int touchBuildDragFrame_;

		public bool touchSkip_;

		public bool autoSave_;

		public int editCursorMode;

		public int editTeam;

		/// <summary>
		/// Reset to zeros every time ChangeState enters STATE_EDIT.
		/// </summary>
		public int[] editCursor = new int[7];

		public int[] editStock = new int[7];

		/// <summary>
		/// FIFO of int[] commands, built by the AddCommand* methods and consumed by Script() at the
		/// start of each tick.
		/// </summary>
		public Vector script_;

		public int bonus_p_cnt;

		public int bonus_p_index;

		public int select_;

		public int select2_;

		public int scrollValue_;

		public int bonus_f_cnt;

		public int bonus_f_index;

		public int temp_fan;

		public int temp_assist;

		public int temp_nameValue;

		public int temp_addFan;

		public int temp_addAssist;

		public int temp_addNameValue;

		public int bonus_in_cnt;

		public int bonus_in_index;

		public int bonus_softKey;

		public int bonus_sponsorNum;

		/// <summary>
		/// Set in ChangeState(STATE_BONUS_NP_LV) from the opponent's war potential. Read by the
		/// level, popularity and research screens that follow.
		/// </summary>
		public int PBONUS_NP_LV_ADDEXP;

		public int PBONUS_NP_LV_GETPOPULAR;

		public int PBONUS_NP_LV_GETTRAINING;

		public static long CH_MEMORY_SUM;

		public static long CH_MEMORY_OLD;

		public int stadiumMoveCnt_;

		public Vector bonus_p_list = new Vector();

		/// <summary>
		/// Six rows of {income, expense} for the income screen. ChangeState fills rows 0 to 4 only,
		/// so row 5 stays {0, 0}, and _update skips any row that is zero in both columns.
		/// </summary>
		public int[][] bonus_in_param = JTool.MakeArray<int[][]>(new int[]{6, 2});

		internal int COAT_X = 131;

		internal int COAT_Y = 10;

		public override string ToString()
		{
			return "SoccerForm:" + state_;
		}

		public override bool Init()
		{
			// The base class runs first so apdat_, view_ and the form manager are in place for
			// everything below.
			base.Init();
			udat_ = UserData.GetInstance();
			menu_ = new SubForm(SubForm.TYPE_MAIN_MENU_SOCCER, 1, 24);
			script_ = new Vector();
			// Debug-only team override. It must run before StartSoccerMatch so the match is built
			// with the forced team ids.
			if (DEBUG_START_P1_TEAMID != - 1 || DEBUG_START_P2_TEAMID != - 1)
			{
				int[] battleLeagueId = udat_.GetNextBattleLeagueIndex(udat_.league_setu_);
				udat_.gm_.SetBattleTeamId(DEBUG_START_P1_TEAMID, DEBUG_START_P2_TEAMID, battleLeagueId[1]);
			}
			apdat_.camera.ChangeMode(2);
			udat_.gm_.StartSoccerMatch();
			// Clears the scorers of any previous match, since the debug path below may refill this
			// list.
			if (udat_.gm_.scorerListUserTeam.Size() > 0)
			{
				udat_.gm_.scorerListUserTeam.RemoveAllElements();
			}
			// A normal match opens with the stadium intro.
			int state = STATE_STADIUM;
			if (DEBUG_START_STATE == - 1)
			{
				ChangeState(state);
			}
			else
			{
				udat_.gm_.score_[0] = DebugForm.debug_testscore[0];
				udat_.gm_.score_[1] = DebugForm.debug_testscore[1];
				for (int i = 0; i < DebugForm.debug_scorevec.Size(); i++)
				{
					JInteger pId = (JInteger)DebugForm.debug_scorevec.ElementAt(i);
					udat_.gm_.scorerListUserTeam.AddElement(pId);
				}
				ChangeState(DEBUG_START_STATE);
				// Consumed once, so the next match started from the game screen goes through the
				// stadium intro again.
				DEBUG_START_STATE = - 1;
			}
			// Any resource managers still held from a previous screen are disposed before new ones
			// are loaded from records (1,4) and (1,5).
			if (apdat_.resMapChip_ != null)
			{
				apdat_.resMapChip_.Dispose();
			}
			apdat_.resMapChip_ = new ResourceManager(null, null, null, null, null, null, null);
			apdat_.resMapChip_.Load(RecordStore.ReadRecord(1, 4), 3);
			if (apdat_.resMapObject_ != null)
			{
				apdat_.resMapObject_.Dispose();
			}
			apdat_.resMapObject_ = new ResourceManager(null, null, null, null, null, null, null);
			apdat_.resMapObject_.Load(RecordStore.ReadRecord(1, 5), 3);
			// The stadium is the home side's: teamId_[0] when homeAway_ is 0, otherwise
			// teamId_[1]. If map creation throws, the error is only logged and stadiumId_ keeps
			// its earlier value.
			try
			{
				TeamData teamData = null;
				if (udat_.gm_.homeAway_ == 0)
				{
					teamData = apdat_.tData_[udat_.gm_.teamId_[0]];
				}
				else
				{
					teamData = apdat_.tData_[udat_.gm_.teamId_[1]];
				}
				stadiumId_ = teamData.stadium_;
				game.Map.CreateMap(stadiumId_, apdat_.stadiumData_[stadiumId_].fileName_);
				SetAllDraw();
			}
			catch (System.Exception e)
			{
				Log.Info(e);
			}
			// Must follow the stadium choice, because SetCustomerNum caps attendance by
			// stadiumId_.
			SetCustomerNum();
			// A pinch value of 120 minus the padding of 40 is 80, which OnTouchCamera floors at
			// 100. The initial pinch therefore agrees with the initial scale of 100.
			scale_ = 100;
			pinchScaleValue_ = 120;
			InitOffscreen();
			SoundPlayer player = SoundPlayer.GetInstance();
			// Maps the stored volume setting onto 0 to 255 by steps of 5; a setting of 3 gives
			// 153.
			player.SetVolume(1, apdat_.sysSave_.ints[4] * 255 / 5);
			return true;
		}

		/// <summary>
		/// Sizes the offscreen for the smallest possible scale (60), so it can hold the widest
		/// scaled view. A game width of 240 gives 240 × 100 / 60 + 1 = 401 pixels.
		/// </summary>
		public void GameScreenLayout(out int width, out int height, out Image.Format format, out Image.Filter filterMode)
		{
			width = view_.GetGameWidth() * 100 / 60 + 1;
			height = view_.GetGameHeight() * 100 / 60 + 1;
			format = Image.Format.TRUECOLOR;
			filterMode = Image.Filter.NEAREST;
		}

		/// <summary>
		/// Static pass of the offscreen: it only empties the z-sort list and clears
		/// resetOffscreen_.
		/// </summary>
		public bool StaticRender(Graphics g, Offscreen offscreen)
		{
			apdat_.ClearZSortObjects();
			resetOffscreen_ = false;
			return true;
		}

		/// <summary>
		/// Offscreen render callback. It takes VIEW_W and VIEW_H from the current scale, redraws
		/// the background through UpdateOffscreen, then draws the map again. Teams, ball, z-sorted
		/// objects and effects are added except during the edit and stadium states, where only the
		/// map and z-sorted objects are drawn.
		/// </summary>
		public bool RenderGameScreen(Graphics g, Offscreen offscreen)
		{
			VIEW_W = GetGameWidth();
			VIEW_H = GetGameHeight();
			game.Camera.SetDrawCenter(VIEW_X, VIEW_Y, VIEW_W, VIEW_H);
			UpdateOffscreen(g);
			bool flg_mapdraw = true;
			if (state_ == STATE_EDIT || state_ == STATE_STADIUM || state_ == STATE_STADIUM_FADEOUT)
			{
				flg_mapdraw = false;
			}
			g.SetClip(VIEW_X, VIEW_Y, VIEW_W, VIEW_H);
			Seb.SetClip(VIEW_X, VIEW_Y, VIEW_W, VIEW_H);
			if (flg_mapdraw)
			{
				apdat_.ClearZSortObjects();
				apdat_.map_.Draw(g, false);
				for (int i = 0; i < udat_.teams_.Length; i++)
				{
					udat_.teams_[i].Draw(g, false);
				}
				udat_.ball_.Draw(g);
				apdat_.DrawZSortObjects(g, false);
				apdat_.DrawEffect(g);
			}
			else
			{
				apdat_.ClearZSortObjects();
				apdat_.map_.Draw(g, false);
				apdat_.DrawZSortObjects(g, false);
			}
			// Seb and Graphics clips are set and cleared in pairs, so both are released before
			// returning.
			Seb.ClearClip();
			g.ClearClip();
			return true;
		}

		public void ResetOffscreen()
		{
			SetAllDraw();
		}

		/// <summary>
		/// Registers the three offscreen callbacks. Setting the cached off* values to -1 (money to
		/// int.MinValue) makes the first comparison with live values differ, so everything is drawn
		/// once.
		/// </summary>
		private void InitOffscreen()
		{
			offGameScreen_ = Offscreen.CreateOffscreen(RenderGameScreen, StaticRender, GameScreenLayout, 0);
			apdat_.offSeason_ = - 1;
			apdat_.offYear_ = - 1;
			apdat_.offMonth_ = - 1;
			apdat_.offWeek_ = - 1;
			apdat_.offHour_ = - 1;
			apdat_.offSec_ = - 1;
			apdat_.offMoney_ = int.MinValue;
			apdat_.offScore1_ = - 1;
			apdat_.offScore2_ = - 1;
		}

		/// <summary>
		/// On screens wider than 240 pixels, each team-name segment of the top bar is widened by
		/// 30.
		/// </summary>
		public int GetTopBarOffN()
		{
			int topbar_space = 0;
			if (GameView.GetInstance().GetGameWidth() > 240)
			{
				topbar_space = 30;
			}
			return topbar_space;
		}

		/// <summary>
		/// Returns the left x of a top bar segment, centring the bar. With a width of 320: space 30
		/// and offx = (320 − 300) / 2 = 10, so T1 gives 10, T1_NAME 10 + 14 + 15 + 43 = 82 and
		/// T2_NAME 181 + 15 + 43 = 239. Any other type gets the same value as TBARTYPE_T2.
		/// </summary>
		public int GetDrawTBAROff(int type)
		{
			int topbar_space = GetTopBarOffN();
			int offx = AppData.ClampMin((view_.GetGameWidth() - (240 + topbar_space * 2)) / 2, 0);
			if (type == TBARTYPE_T1)
			{
				return offx;
			}
			offx += TBAR_W[1];
			if (type == TBARTYPE_T1_NAME)
			{
				return offx + topbar_space / 2 + 43;
			}
			offx += TBAR_W[2] + topbar_space;
			offx += TBAR_W[3];
			if (type == TBARTYPE_T2_NAME)
			{
				return offx + topbar_space / 2 + 43;
			}
			offx += TBAR_W[4] + topbar_space;
			if (type == TBARTYPE_T2)
			{
				return offx;
			}
			return offx;
		}

		public void Draw_topBarParts(Graphics g, int type, int dx)
		{
			Draw_topBarParts(g, type, dx, TBAR_W[type]);
		}

		/// <summary>
		/// Draws one top bar segment from atlas image 32, VIEW_Y − 1 pixels high. When w exceeds
		/// the segment's source width, the BLACK, name and SIDE types tile it: a SIDE fill of 30
		/// draws slices of 12, 12 and 6.
		/// </summary>
		public void Draw_topBarParts(Graphics g, int type, int dx, int w)
		{
			int ddy = VIEW_Y - 1;
			if (type == TBARTYPE_BLACK)
			{
				if (w <= TBAR_W[type])
				{
					g.DrawImage(apdat_.resCom2_.img[32], dx, 0, TBAR_SX[type], 0, w, ddy);
				}
				else
				{
					int dw = w;
					int keeptw = 0;
					while (dw > 0)
					{
						int tw = AppData.Clamp(dw, 1, TBAR_W[type]);
						g.DrawImage(apdat_.resCom2_.img[32], dx + keeptw, 0, TBAR_SX[type], 0, tw, ddy);
						dw -= tw;
						keeptw += tw;
					}
				}
			}
			else if (type == TBARTYPE_T1 || type == TBARTYPE_T2 || type == TBARTYPE_CENTER)
			{
				// T1 and T2 are drawn at their given width. They also get a 3-pixel slice placed
				// one pixel past their outer edge, left for T1 and right for T2.
				g.DrawImage(apdat_.resCom2_.img[32], dx, 0, TBAR_SX[type], 0, w, ddy);
				if (type == TBARTYPE_T1)
				{
					g.DrawImage(apdat_.resCom2_.img[32], dx - 1, 0, TBAR_SX[type] + 1, 0, 3, ddy);
				}
				else if (type == TBARTYPE_T2)
				{
					g.DrawImage(apdat_.resCom2_.img[32], dx - 1 + w, 0, TBAR_SX[type] + 1, 0, 3, ddy);
				}
			}
			else if (type == TBARTYPE_T1_NAME || type == TBARTYPE_T2_NAME)
			{
				if (w <= TBAR_W[type])
				{
					g.DrawImage(apdat_.resCom2_.img[32], dx, 0, TBAR_SX[type], 0, w, ddy);
				}
				else
				{
					int dw = w;
					int keeptw = 0;
					while (dw > 0)
					{
						int tw = AppData.Clamp(dw, 1, TBAR_W[type]);
						g.DrawImage(apdat_.resCom2_.img[32], dx + keeptw, 0, TBAR_SX[type], 0, tw, ddy);
						dw -= tw;
						keeptw += tw;
					}
				}
			}
			else if (type == TBARTYPE_SIDE)
			{
				if (w <= TBAR_W[type])
				{
					g.DrawImage(apdat_.resCom2_.img[32], dx, 0, TBAR_SX[type], 0, w, ddy);
				}
				else
				{
					int dw = w;
					int keeptw = 0;
					while (dw > 0)
					{
						int tw = AppData.Clamp(dw, 1, TBAR_W[type]);
						g.DrawImage(apdat_.resCom2_.img[32], dx + keeptw, 0, TBAR_SX[type], 0, tw, ddy);
						dw -= tw;
						keeptw += tw;
					}
				}
			}
		}

		/// <summary>
		/// Returns the head of the script queue without removing it, or null when the queue is
		/// empty.
		/// </summary>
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

		public void AddCommandWait(int wait)
		{
			script_.AddElement(new int[]{SCR_WAIT, wait});
		}

		public void AddCommandEvent(int evtId)
		{
			script_.AddElement(new int[]{SCR_EVENT, evtId});
		}

		public void AddCommandScene(int on)
		{
			script_.AddElement(new int[]{SCR_SCENE, on});
		}

		/// <summary>
		/// Stores SCR_SPECIAL followed by the given arguments. A null argument gives a one-element
		/// entry.
		/// </summary>
		public void AddCommandSpecial(int[] arg)
		{
			if (arg == null)
			{
				arg = new int[0];
			}
			int[] t = new int[arg.Length + 1];
			t[0] = SCR_SPECIAL;
			if (arg.Length > 0)
			{
				JSystem.Arraycopy(arg, 0, t, 1, arg.Length);
			}
			script_.AddElement(t);
		}

		/// <summary>
		/// Element 1 is a frame counter that starts at 0. Script() uses it to set up the card on
		/// the first frame and to end it after GameManager.WAIT_CARD's last value.
		/// </summary>
		public void AddCommandCard(int card, int team, int p_id)
		{
			script_.AddElement(new int[]{SCR_CARD, 0, card, team, p_id});
		}

		public void AddCommandGMChangeState(int gm_state)
		{
			script_.AddElement(new int[]{SCR_GM_CHANGESTATE, gm_state});
		}

		/// <summary>
		/// Consumes script entries in order until one has to wait. SCENE and GM_CHANGESTATE entries
		/// are removed and processing continues in the same tick. WAIT pushes a wait subform, and
		/// WAIT, EVENT and SPECIAL entries are removed and then stop processing until the next
		/// tick. A CARD entry stays at the head, blocking later commands, until its counter ends.
		/// </summary>
		public void Script()
		{
			while (script_.Size() > 0)
			{
				int[] curScript = GetFirstScript();
				int type = curScript[0];
				if (type == SCR_WAIT)
				{
					Push(SubForm.MakeWait(curScript[1]));
					script_.RemoveElementAt(0);
				}
				else if (type == SCR_EVENT)
				{
					script_.RemoveElementAt(0);
				}
				else if (type == SCR_SCENE)
				{
					script_.RemoveElementAt(0);
					continue;
				}
				else if (type == SCR_SPECIAL)
				{
					script_.RemoveElementAt(0);
				}
				else if (type == SCR_CARD)
				{
					// First frame of a card: game manager state 10 is entered and the card, team,
					// player and a random pattern out of 4 are stored for it to show.
					if (curScript[1] == 0)
					{
						udat_.gm_.ChangeState(10);
						udat_.gm_.time_card = curScript[2];
						udat_.gm_.time_team = curScript[3];
						udat_.gm_.time_pId = curScript[4];
						udat_.gm_.time_animePattern = GameUtil.Random(4);
					}
					curScript[1]++;
					// Once the counter reaches the last WAIT_CARD value, the game manager goes
					// back to state 0, the entry is dropped and the next command runs in the same
					// tick.
					if (curScript[1] >= GameManager.WAIT_CARD[GameManager.WAIT_CARD.Length - 1])
					{
						udat_.gm_.ChangeState(0);
						script_.RemoveElementAt(0);
						continue;
					}
				}
				else if (type == SCR_GM_CHANGESTATE)
				{
					udat_.gm_.ChangeState(curScript[1]);
					script_.RemoveElementAt(0);
					continue;
				}
				break;
			}
		}

		public override bool Resume()
		{
			return true;
		}

		/// <summary>
		/// Releases what Init created and clears the map and teams on the shared data objects, then
		/// requests a garbage collection.
		/// </summary>
		public override bool Finish()
		{
			if (apdat_.resMapChip_ != null)
			{
				apdat_.resMapChip_.Dispose();
			}
			apdat_.resMapChip_ = null;
			if (apdat_.resMapObject_ != null)
			{
				apdat_.resMapObject_.Dispose();
			}
			apdat_.resMapObject_ = null;
			if (offGameScreen_ != null)
			{
				offGameScreen_.Dispose();
				offGameScreen_ = null;
			}
			apdat_.map_ = null;
			udat_.teams_ = null;
			JSystem.Gc();
			return true;
		}

		/// <summary>
		/// Switches state_, resets stateCnt_ and prepares the data the new state reads. It can
		/// recurse: an empty fan bonus list goes straight on to STATE_BONUS_NP_LV.
		/// </summary>
		public void ChangeState(int state)
		{
			int[] swlabels = softLabels_[state];
			if (swlabels != null)
			{
				SetSoftLabel(AppData.softLabels_[swlabels[0]], AppData.softLabels_[swlabels[1]], null, null);
			}
			state_ = state;
			stateCnt_ = 0;
			if (state_ == STATE_MAIN)
			{
				// StartSoccerForm gets false only when debug team ids are forced.
				if (DEBUG_START_P1_TEAMID == - 1 && DEBUG_START_P2_TEAMID == - 1)
				{
					udat_.gm_.StartSoccerForm(true);
				}
				else
				{
					udat_.gm_.StartSoccerForm(false);
				}
				SetAllDraw();
				int mode = udat_.GetMatchInfoJoin();
				// BGM 3 is the default. BGM 2 is used when the league (join mode 0) or a quest
				// with flag bit 2 (join mode 1) reports a victory match.
				int bgm = 3;
				if (mode == 0)
				{
					if (LeagueData.IsVictoryMatch())
					{
						bgm = 2;
					}
				}
				else if (mode == 1)
				{
					QuestMatchData qmd = apdat_.qmData_[udat_.selectQmId_];
					if (BitUtil.Check(qmd.flag_, 2) && QuestMatchData.IsVictoryQuestMatch())
					{
						bgm = 2;
					}
				}
				apdat_.PlayBgm(bgm);
				drawTopBar = false;
			}
			else if (state_ == STATE_EDIT)
			{
				// Rebuilds the formation choices from every formation whose state_ is 1. The
				// cursor moves to the selected formation when it is in that list and otherwise
				// keeps its old index.
				if (udat_.editTest_formation.Size() > 0)
				{
					udat_.editTest_formation.RemoveAllElements();
				}
				for (int i = 0; i < apdat_.formationData_.Length; i++)
				{
					FormationData formation = apdat_.formationData_[i];
					if (formation.state_ == 1)
					{
						udat_.editTest_formation.AddElement(apdat_.formationData_[i]);
					}
				}
				FormationData fd = apdat_.formationData_[udat_.selectFormationId_];
				int idx = udat_.editTest_formation.IndexOf(fd);
				if (idx != - 1)
				{
					udat_.et_cur[1] = idx;
				}
				for (int i = 0; i < editCursor.Length; i++)
				{
					editCursor[i] = 0;
				}
				udat_.SetEditForPos(true);
				udat_.et_cur[0] = 1;
				apdat_.PlayBgm(1);
				TeamData tdat = apdat_.tData_[udat_.gm_.teamId_[1]];
				// Uses the opponent's physical war parameter for both arguments. The soft labels
				// are then set again, overriding the ones this method set from softLabels_.
				udat_.SetPlayerParam(tdat.warP_paramPhysical_, tdat.warP_paramPhysical_);
				SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[0], null, null);
			}
			else if (state_ == STATE_STADIUM)
			{
				stadiumMoveCnt_ = 0;
				SetAllDraw();
			}
			else if (state_ == STATE_BONUS_FAN)
			{
				// The fan bonus list is cleared and then refilled by FanBonusData.ChBonusEvent.
				// Each entry is an object[]: message, message width, int[] params (three stat
				// deltas, member count, action type), element, member ids and a popularity flag.
				if (FanBonusData.bonus_f_data1.Size() > 0)
				{
					FanBonusData.bonus_f_data1.RemoveAllElements();
				}
				bonus_f_cnt = 0;
				bonus_f_index = 0;
				FanBonusData.ChBonusEvent();
				if (FanBonusData.bonus_f_data1.Size() == 0)
				{
					ChangeState(STATE_BONUS_NP_LV);
				}
				else
				{
					// The current fan, assist and name evaluations are saved so the screen can
					// show old → new per entry. The first entry's deltas are loaded here; later
					// ones are loaded by _update.
					temp_fan = FanActData.GetFanEva(0);
					temp_assist = FanActData.GetFanEva(1);
					temp_nameValue = FanActData.GetFanEva(2);
					object[] o = (object[])FanBonusData.bonus_f_data1.ElementAt(0);
					int[] bonus_p_param = (int[])o[2];
					temp_addFan = bonus_p_param[0];
					temp_addAssist = bonus_p_param[1];
					temp_addNameValue = bonus_p_param[2];
				}
			}
			else if (state_ == STATE_BONUS_INCOME)
			{
				// Ticket income is price × attendance / 10000; a price of 3000 with 20000
				// spectators gives 6000. Rows 1 to 3 are income, and row 4 holds the salary total
				// in the expense column.
				bonus_in_param[0][0] = udat_.ticketPrice_ * customerNum[0] / 10000;
				bonus_in_param[0][1] = 0;
				bonus_in_param[1][0] = GetMatchPrice();
				bonus_in_param[1][1] = 0;
				bonus_in_param[2][0] = GetGoodsPrice();
				bonus_in_param[2][1] = 0;
				bonus_in_param[3][0] = GetSponsorPrice();
				bonus_in_param[3][1] = 0;
				bonus_in_param[4][0] = 0;
				bonus_in_param[4][1] = GetPlayersSalary();
				bonus_in_cnt = 0;
				bonus_in_index = 0;
				bonus_softKey = 0;
				bonus_sponsorNum = GetSponsorNum();
			}
			else if (state_ == STATE_BONUS_NP_LV)
			{
				// Display copies of level and exp, which the animation advances. The real values
				// change only at the commit frame in _update.
				for (int i = 0; i < udat_.memberPDataist_.Size(); i++)
				{
					PlayerData epd = (PlayerData)udat_.memberPDataist_.ElementAt(i);
					epd.temp_lv = epd.lv_;
					epd.temp_exp = epd.exp_;
					epd.temp_anime = 0;
					epd.temp_lvUp = false;
				}
				TeamData pownerTD = apdat_.tData_[udat_.gm_.teamId_[0]];
				TeamData penemyTD = apdat_.tData_[udat_.gm_.teamId_[1]];
				// Opponent potential 50 to 700 maps to 150 to 2200 experience, then clamped to 150
				// to 5000. A draw halves it and a loss quarters it, so 2200 becomes 1100 or 550.
				PBONUS_NP_LV_ADDEXP = GameUtil.RateConvert(penemyTD.warPotential_, 50, 700, 150, 2200, false);
				PBONUS_NP_LV_ADDEXP = AppData.Clamp(PBONUS_NP_LV_ADDEXP, 150, 5000);
				if (udat_.gm_.score_[0] == udat_.gm_.score_[1])
				{
					PBONUS_NP_LV_ADDEXP = PBONUS_NP_LV_ADDEXP / 2;
				}
				else if (udat_.gm_.score_[0] < udat_.gm_.score_[1])
				{
					PBONUS_NP_LV_ADDEXP = PBONUS_NP_LV_ADDEXP / 4;
				}
				PBONUS_NP_LV_GETPOPULAR = GameUtil.RateConvert(penemyTD.warPotential_, 50, 700, 0, 15, false);
				PBONUS_NP_LV_GETTRAINING = GameUtil.RateConvert(penemyTD.warPotential_, 50, 700, 5, 15, false);
				int p_actscoreSumMin = System.Int32.MaxValue;
				int p_actscoreSumMax = 0;
				int p_actscoreSumAvg = 0;
				int p_actscoreSumTotal = 0;
				for (int i = 0; i < udat_.memberPDataist_.Size(); i++)
				{
					PlayerData memberPData = (PlayerData)udat_.memberPDataist_.ElementAt(i);
					if (p_actscoreSumMin > memberPData.actscoreSum_)
					{
						p_actscoreSumMin = memberPData.actscoreSum_;
					}
					if (p_actscoreSumMax < memberPData.actscoreSum_)
					{
						p_actscoreSumMax = memberPData.actscoreSum_;
					}
					p_actscoreSumTotal += memberPData.actscoreSum_;
				}
				// Divides by the full member count.
				p_actscoreSumAvg = p_actscoreSumTotal / udat_.memberPDataist_.Size();
				int matchJudge = 0;
				if (udat_.gm_.score_[0] > udat_.gm_.score_[1])
				{
					matchJudge = 0;
				}
				else if (udat_.gm_.score_[0] == udat_.gm_.score_[1])
				{
					matchJudge = 1;
				}
				else
				{
					matchJudge = 2;
				}
				// The result gives 100, a draw 80 and a loss 60. warP_score maps the potential gap
				// from +100 to −100 onto 80 to 120, so a weaker side earns more.
				int matchValue = 100 - matchJudge * 20;
				int warP_level = pownerTD.warPotential_ - penemyTD.warPotential_;
				int warP_score = GameUtil.RateConvert(warP_level, 100, - 100, 80, 120, true);
				// The average of the two scores plus Random(10) − 5. A win against an equal side
				// gives 100 plus noise.
				int actScore = matchValue / 2 + warP_score / 2;
				actScore += GameUtil.Random(10) - 5;
				int actScoreMin = GameUtil.RateConvert(actScore, 0, 100, 0, 100, true);
				int actScoreMax = GameUtil.RateConvert(actScore, 0, 100, 0, 30, true);
				for (int i = 0; i < udat_.memberPDataist_.Size(); i++)
				{
					PlayerData memberPData = (PlayerData)udat_.memberPDataist_.ElementAt(i);
					// The player with the lowest actscoreSum_ receives actScoreMax (the 0–30
					// mapping) and the highest receives actScoreMin (the 0–100 mapping). With
					// actScore 90 the spread is 27 to 90.
					memberPData.actscoreScore_ = GameUtil.RateConvert(memberPData.actscoreSum_, p_actscoreSumMin, p_actscoreSumMax, actScoreMax, actScoreMin, true);
				}
			}
			else if (state_ == STATE_BONUS_NP_TRAINING)
			{
				SupervisorData svisorData = apdat_.svisorData_[udat_.selectSupervisorId_];
				// Only the first 11 members, which assumes the member list holds at least 11
				// entries.
				for (int i = 0; i < 11; i++)
				{
					PlayerData memberPData = (PlayerData)udat_.memberPDataist_.ElementAt(i);
					svisorData.SetResearchData(udat_.game_matchEva_, memberPData);
				}
			}
		}

		public override bool Update()
		{
			// Advances the match by gameFlameMax ticks per frame: 2 when save flag 13 is set
			// during STATE_MAIN, otherwise 1, with debug keys raising it to 2, 10 or 20. The
			// camera position is updated once before the ticks.
			long timeOld = JSystem.CurrentTimeMillis();
			frame_ = (frame_ + 1) % System.Int32.MaxValue;
			int gameFlameMax = 1;
			if (apdat_.save_.ints[13] == 1)
			{
				gameFlameMax = 2;
			}
			if (state_ != STATE_MAIN)
			{
				gameFlameMax = 1;
			}
			if (Config.DEBUG_CMD || Config.PTW)
			{
				if (canvas_.CheckKeyState(16))
				{
					gameFlameMax = 2;
				}
				else if (canvas_.CheckKeyState(32))
				{
					gameFlameMax = 20;
				}
				else if (canvas_.CheckKeyState(64))
				{
					gameFlameMax = 10;
				}
				if (DEBUG_GAMEMODE_5KEY == 1)
				{
					gameFlameMax = 20;
				}
			}
			if (Config.DEBUG_CMD)
			{
				if (canvas_.CheckKeyRepeat(2))
				{
					SHOW_DEBUGDRAW = 1 - SHOW_DEBUGDRAW;
				}
				if (canvas_.CheckKeyRepeat(4))
				{
					SHOW_DEBUGDRAW2 = 1 - SHOW_DEBUGDRAW2;
				}
			}
			if (state_ == STATE_MAIN)
			{
				apdat_.camera.Update_pos();
			}
			// Stops early when a tick returns true, which happens when it pushed a form, so no
			// further ticks run under the new form.
			for (int gameFlame = 0; gameFlame < gameFlameMax; gameFlame++)
			{
				if (_update(gameFlame))
				{
					break;
				}
			}
			proc_time = JSystem.CurrentTimeMillis() - timeOld;
			return true;
		}

		private bool _update(int frameCount)
		{
			if ((Config.DEBUG_CMD) && (canvas_.CheckKeyPulse(1)))
			{
				return formMan_.Push(new DebugForm());
			}
			// Incremented before Script and the state branch, so a state entered by ChangeState
			// sees 1 on its first tick.
			stateCnt_ = (stateCnt_ + 1) % System.Int32.MaxValue;
			Script();
			apdat_.UpdateEffect();
			if (state_ == STATE_MAIN)
			{
				Update_main();
				SetStatusPlayer();
				if (statusPlayer_ != null && (canvas_.CheckKeyRepeat(Canvas.KEY_FIRE)))
				{
					PlayerData pdat = apdat_.pData_[statusPlayer_.pData_id_];
					// The aura starts only at the full 10000 points, when the player's flag bit
					// 262144 is clear and the game manager is in state 0.
					if (pdat.auraPoint_ == 10000 && !BitUtil.Check(statusPlayer_.flag_, 262144) && udat_.gm_.state_ == 0)
					{
						pdat.Start_aura(statusPlayer_);
					}
				}
				// The user side is team 0 in the first half and team 1 in the second. The loop
				// bound assumes both teams have the same player count.
				for (int i = 0; i < udat_.teams_[0].players_.Length; i++)
				{
					Player p = udat_.teams_[udat_.gm_.halfTime ? 1 : 0].players_[i];
					PlayerData pdat = apdat_.pData_[p.pData_id_];
					pdat.Update_aura(p);
				}
				// The mode panel timer pauses while the game manager is in state 1.
				if (udat_.gm_.state_ != 1)
				{
					if (statusAmeftoCnt_ > 0)
					{
						statusAmeftoCnt_--;
					}
				}
				int lastM = statusAmeftoMode_;
				// When the panel is closed, key 4 or 6 only opens it. Once open, each press cycles
				// the mode with wrap-around: mode 0 minus 1 gives (0 − 1 + 3) % 3 = 2.
				if (statusAmeftoCnt_ == 0)
				{
					if ((canvas_.CheckKeyRepeat(Canvas.KEY_4)) || (canvas_.CheckKeyRepeat(Canvas.KEY_6)))
					{
						statusAmeftoCnt_ = STATUS_AMEFTO_ANIME[1];
					}
				}
				else
				{
					if (canvas_.CheckKeyRepeat(Canvas.KEY_4))
					{
						statusAmeftoMode_ = (statusAmeftoMode_ - 1 + STATUS_AMEFTO_NAME.Length) % STATUS_AMEFTO_NAME.Length;
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_6))
					{
						statusAmeftoMode_ = (statusAmeftoMode_ + 1 + STATUS_AMEFTO_NAME.Length) % STATUS_AMEFTO_NAME.Length;
					}
				}
				// A mode change writes the matching Team.AMEFTO_PZ value onto the user side's team
				// and restarts the panel timer.
				if (lastM != statusAmeftoMode_)
				{
					if (udat_.gm_.halfTime == false)
					{
						udat_.teams_[0].amefto_pz = Team.AMEFTO_PZ[statusAmeftoMode_];
					}
					else
					{
						udat_.teams_[1].amefto_pz = Team.AMEFTO_PZ[statusAmeftoMode_];
					}
					statusAmeftoCnt_ = STATUS_AMEFTO_ANIME[1];
					if (statusAmeftoMode_ == STATUS_AMEFTO_LONGPASS)
					{
						if (!apdat_.CheckAlreadyEvent(139))
						{
							apdat_.ExecEvent(139, null, null);
						}
					}
					else if (statusAmeftoMode_ == STATUS_AMEFTO_DRIBBLE)
					{
						if (!apdat_.CheckAlreadyEvent(140))
						{
							apdat_.ExecEvent(140, null, null);
						}
					}
				}
				if ((Config.DEBUG_CMD) && (canvas_.CheckKeyPulse(128)))
				{
					AddCommandCard(GameUtil.Random(2), 0, 0);
				}
				// Soft label 4 opens the match menu. Returning the Push result ends the tick loop
				// in Update.
				if ((apdat_.IsPushSoftLabel(4)))
				{
					return Push(menu_);
				}
			}
			else if (state_ == STATE_PRI_MAIN)
			{
				// Waits two ticks before starting the match.
				if (stateCnt_ >= 2)
				{
					ChangeState(STATE_MAIN);
				}
			}
			else if (state_ == STATE_MATCHEND)
			{
				// Result tally: index 0 counts wins, 2 losses and 1 draws. Goals scored are added
				// to the running total.
				if (udat_.gm_.score_[0] > udat_.gm_.score_[1])
				{
					udat_.matchResult_[0]++;
				}
				else if (udat_.gm_.score_[0] < udat_.gm_.score_[1])
				{
					udat_.matchResult_[2]++;
				}
				else
				{
					udat_.matchResult_[1]++;
				}
				udat_.matchGetGoalTotal_ += udat_.gm_.score_[0];
				int mode = udat_.GetMatchInfoJoin();
				if (mode == 0)
				{
					udat_.Update_league();
				}
				udat_.Update_gameParam();
				// The state changes before the result subforms are pushed, so this branch runs
				// exactly once. Victory pushes the fade and victory forms before the match end
				// form.
				ChangeState(STATE_MATCHEND2);
				if (mode == 0)
				{
					if (LeagueData.IsVictoryLeague())
					{
						Push(new SubForm(SubForm.TYPE_FADE_OUT2));
						Push(new SubForm(SubForm.TYPE_MATCH_VICTORY));
					}
				}
				else if (mode == 1)
				{
					QuestMatchData qmd = apdat_.qmData_[udat_.selectQmId_];
					if (BitUtil.Check(qmd.flag_, 2))
					{
						if (QuestMatchData.IsVictoryQuestMatch())
						{
							Push(new SubForm(SubForm.TYPE_FADE_OUT2));
							Push(new SubForm(SubForm.TYPE_MATCH_VICTORY));
						}
					}
				}
				Push(new SubForm(SubForm.TYPE_MATCHEND));
			}
			else if (state_ == STATE_MATCHEND2)
			{
				// Goes straight to the fan bonus on the next tick.
				ChangeState(STATE_BONUS_FAN);
			}
			else if (state_ == STATE_MATCHFINISH)
			{
				udat_.matchInfoWeek_ = 0;
				udat_.Init_bus();
				apdat_.camera.SetMapMainBasePos();
				int mode = udat_.GetMatchInfoJoin();
				// League matches set the victory flag when the league is won, advance league_setu_
				// and finish the round. Other join modes update the quest instead.
				if (mode == 0)
				{
					if (LeagueData.IsVictoryLeague())
					{
						udat_.matchFlgVictory_ = 1;
					}
					udat_.league_setu_++;
					udat_.League_finish();
				}
				else
				{
					if (QuestMatchData.IsVictoryQuestMatch())
					{
						udat_.matchFlgVictory_ = 1;
					}
					udat_.Qm_update();
				}
				ChangeState(STATE_MATCHFINISH2);
			}
			else if (state_ == STATE_MATCHFINISH2)
			{
				// Hands control back to the game form in its state 0.
				formMan_.ChangeCurrentForm(apdat_.frmGame_);
				apdat_.frmGame_.ChangeState(0);
			}
			else if (state_ == STATE_EDIT)
			{
				apdat_.resCom2_.seb[61].Frame();
				apdat_.resCom2_.seb[60].Frame();
				apdat_.resCom2_.seb[62].Frame();
				// Update_edit returning true ends the formation edit and starts the match.
				if (udat_.Update_edit(true))
				{
					ChangeState(STATE_MAIN);
				}
			}
			else if (state_ == STATE_STADIUM)
			{
				stadiumMoveCnt_++;
				// Forces a full offscreen redraw every tick, because the camera moves during the
				// pan.
				SetAllDraw();
				if (stateCnt_ < STADIUM_CAMERA_TIME[0])
				{
					game.Camera.pos.Set(STADIUM_CAERA_BASE_POS[stadiumId_][0]);
				}
				else if (stateCnt_ < STADIUM_CAMERA_TIME[1])
				{
					// Linear pan over frames 20 to 185. For stadium 0 at frame 102, about half
					// way, x is near −241 and y near −52.
					game.Camera.pos.x_ = GameUtil.RateConvert((float)stateCnt_, (float)STADIUM_CAMERA_TIME[0], (float)STADIUM_CAMERA_TIME[1], STADIUM_CAERA_BASE_POS[stadiumId_][0].x_, STADIUM_CAERA_BASE_POS[stadiumId_][1].x_, true);
					game.Camera.pos.y_ = GameUtil.RateConvert((float)stateCnt_, (float)STADIUM_CAMERA_TIME[0], (float)STADIUM_CAMERA_TIME[1], STADIUM_CAERA_BASE_POS[stadiumId_][0].y_, STADIUM_CAERA_BASE_POS[stadiumId_][1].y_, true);
				}
				else
				{
					game.Camera.pos.Set(STADIUM_CAERA_BASE_POS[stadiumId_][1]);
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					// Skipping is allowed only after the real attendance is shown (stateCnt_ 65).
					// It jumps to the end time, so the fade starts in the same tick.
					if (stateCnt_ >= STADIUM_BTMINFO_TIME[1])
					{
						stateCnt_ = STADIUM_CAMERA_TIME[2];
					}
				}
				if (stateCnt_ >= STADIUM_CAMERA_TIME[2])
				{
					ChangeState(STATE_STADIUM_FADEOUT);
				}
			}
			else if (state_ == STATE_STADIUM_FADEOUT)
			{
				if (stateCnt_ >= STADIUM_CAMERA_FADETIME)
				{
					// The state change comes first. The camera is then placed at the screen
					// coordinates of the world origin for the edit view.
					ChangeState(STATE_EDIT);
					Vector3D wp = new Vector3D();
					int[] sp = new int[2];
					game.Camera.ConvertGlobalToScreen(wp, sp);
					game.Camera.pos.x_ = sp[0];
					game.Camera.pos.y_ = sp[1];
				}
			}
			else if (state_ == STATE_BONUS_FAN)
			{
				// The first FIRE jumps to frame 67, where the values are about to count. A later
				// FIRE jumps to the entry's end frame (144).
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					if (bonus_f_cnt < BONUS_F_CYCLE[1] + BONUS_F_CYCLE_MAIN[0])
					{
						bonus_f_cnt = BONUS_F_CYCLE[1] + BONUS_F_CYCLE_MAIN[0];
					}
					else
					{
						bonus_f_cnt = BONUS_F_CYCLE[BONUS_F_CYCLE.Length - 1];
					}
				}
				bonus_f_cnt++;
				if (bonus_f_cnt >= BONUS_F_CYCLE[BONUS_F_CYCLE.Length - 1])
				{
					// At the end of an entry, the previous entry's deltas are folded into the temp
					// values before the next entry's deltas are loaded, so each entry starts from
					// the running totals.
					bonus_f_cnt = 0;
					bonus_f_index++;
					if (bonus_f_index < FanBonusData.bonus_f_data1.Size())
					{
						temp_fan += temp_addFan;
						temp_assist += temp_addAssist;
						temp_nameValue += temp_addNameValue;
						object[] o = (object[])FanBonusData.bonus_f_data1.ElementAt(bonus_f_index);
						int[] bonus_p_param = (int[])o[2];
						temp_addFan = bonus_p_param[0];
						temp_addAssist = bonus_p_param[1];
						temp_addNameValue = bonus_p_param[2];
					}
					// After the last entry, every entry's deltas are applied to FanActData. When
					// an entry's popularity flag is 1, its members gain 1 popularity for element 0
					// or 3 for element 1.
					if (bonus_f_index >= FanBonusData.bonus_f_data1.Size())
					{
						ChangeState(STATE_BONUS_NP_LV);
						for (int i = 0; i < FanBonusData.bonus_f_data1.Size(); i++)
						{
							object[] o = (object[])FanBonusData.bonus_f_data1.ElementAt(i);
							int[] bonus_p_param = (int[])o[2];
							int element = ((JInteger)o[3]).IntValue();
							int[] member = ((int[])o[4]);
							int popularUp = ((JInteger)o[5]).IntValue();
							FanActData.AddFanParam(bonus_p_param[0], 0);
							FanActData.AddFanParam(bonus_p_param[1], 1);
							FanActData.AddFanParam(bonus_p_param[2], 2);
							int fanEva = FanActData.GetFanEva(0);
							if (popularUp == 1)
							{
								if (element == 0)
								{
									for (int j = 0; j < member.Length; j++)
									{
										PlayerData pd = apdat_.pData_[member[j]];
										pd.AddPopular(1);
									}
								}
								else if (element == 1)
								{
									for (int j = 0; j < member.Length; j++)
									{
										PlayerData pd = apdat_.pData_[member[j]];
										pd.AddPopular(3);
									}
								}
							}
						}
					}
				}
			}
			else if (state_ == STATE_BONUS_INCOME)
			{
				// FIRE jumps to the final frame, which applies the money on this tick.
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					bonus_in_cnt = BONUS_IN_CYCLE[BONUS_IN_CYCLE.Length - 1];
				}
				// Finds the row now animating, the first end frame above the counter. If that row
				// is zero in both columns, the counter jumps to its end. A goods income of 0 moves
				// the counter from 44 to 66, and row 5 is always skipped.
				for (int i = 0; i < BONUS_IN_CYCLE.Length; i++)
				{
					if (bonus_in_cnt < BONUS_IN_CYCLE[i])
					{
						if (bonus_in_param[i][0] == 0 && bonus_in_param[i][1] == 0)
						{
							bonus_in_cnt = BONUS_IN_CYCLE[i];
						}
						break;
					}
				}
				bonus_in_cnt++;
				if (bonus_in_cnt >= BONUS_IN_CYCLE[BONUS_IN_CYCLE.Length - 1])
				{
					bonus_in_index++;
					if (bonus_in_index >= 1)
					{
						// Applies each row's income and expense once, using category 0 for rows 0
						// to 2, then 2, 3 and 4 for rows 3, 4 and 5.
						ChangeState(STATE_BONUS_INCOME2);
						for (int i = 0; i < bonus_in_param.Length; i++)
						{
							if (i == 0 || i == 1 || i == 2)
							{
								apdat_.AddMoney(bonus_in_param[i][0], 0);
								apdat_.SubMoney(bonus_in_param[i][1], 0);
							}
							else if (i == 3)
							{
								apdat_.AddMoney(bonus_in_param[i][0], 2);
								apdat_.SubMoney(bonus_in_param[i][1], 2);
							}
							else if (i == 4)
							{
								apdat_.AddMoney(bonus_in_param[i][0], 3);
								apdat_.SubMoney(bonus_in_param[i][1], 3);
							}
							else
							{
								apdat_.AddMoney(bonus_in_param[i][0], 4);
								apdat_.SubMoney(bonus_in_param[i][1], 4);
							}
						}
					}
				}
			}
			else if (state_ == STATE_BONUS_INCOME2)
			{
				apdat_.resCom2_.seb[60].Frame();
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					if (select_ == 0)
					{
						ChangeState(STATE_BONUS_MATCH_ELSE);
						int mode = udat_.GetMatchInfoJoin();
						// League matches go on to the round results; other join modes finish
						// directly.
						if (mode == 0)
						{
							ChangeState(STATE_BONUS_MATCH_ELSE);
						}
						else
						{
							ChangeState(STATE_MATCHFINISH);
						}
					}
				}
			}
			else if (state_ == STATE_BONUS_MATCH_ELSE)
			{
				apdat_.resCom2_.seb[60].Frame();
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					if (select_ == 0)
					{
						// The league info subform is pushed after the state change, so
						// STATE_MATCHFINISH runs once it closes.
						ChangeState(STATE_MATCHFINISH);
						Push(new SubForm(SubForm.TYPE_LEAGUEINFO, 1));
					}
				}
			}
			else if (state_ == STATE_BONUS_NP_LV)
			{
				apdat_.resCom2_.seb[60].Frame();
				for (int i = 0; i < udat_.memberPDataist_.Size(); i++)
				{
					PlayerData epd = (PlayerData)udat_.memberPDataist_.ElementAt(i);
					if (epd.temp_anime > 0)
					{
						epd.temp_anime--;
					}
				}
				// Between frames 55 and 95 each member gains the difference between the
				// interpolated exp at this tick and at the previous tick, so the per-tick gains
				// add up to PBONUS_NP_LV_ADDEXP. At most one level is gained per tick, capped at
				// 30.
				if (stateCnt_ >= PBONUS_NP_LV_TIME[2] && stateCnt_ < PBONUS_NP_LV_TIME[3])
				{
					for (int i = 0; i < udat_.memberPDataist_.Size(); i++)
					{
						PlayerData epd = (PlayerData)udat_.memberPDataist_.ElementAt(i);
						int old = GameUtil.RateConvert(stateCnt_ - 1, PBONUS_NP_LV_TIME[2], PBONUS_NP_LV_TIME[3], 0, PBONUS_NP_LV_ADDEXP, true);
						int now = GameUtil.RateConvert(stateCnt_, PBONUS_NP_LV_TIME[2], PBONUS_NP_LV_TIME[3], 0, PBONUS_NP_LV_ADDEXP, true);
						int add = now - old;
						epd.temp_exp += add;
						int nextExp = PlayerData.GetNextLvUpExp(epd.temp_lv);
						if (epd.temp_exp > nextExp)
						{
							epd.temp_exp -= nextExp;
							epd.temp_lv = AppData.ClampMax(epd.temp_lv + 1, 30);
							epd.temp_lvUp = true;
							epd.temp_anime = PBONUS_NP_LV_SANIME;
						}
					}
				}
				if (stateCnt_ >= PBONUS_NP_LV_TIME[3])
				{
					if (canvas_.CheckKeyRepeat(Canvas.KEY_4))
					{
						select_ = (select_ - 1 + 2) % 2;
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_6))
					{
						select_ = (select_ + 1) % 2;
					}
				}
				// At exactly frame 95 the real experience is added to the first 11 members. Their
				// display values are replaced by the stored ones, and any level change still marks
				// a level-up.
				if (stateCnt_ == PBONUS_NP_LV_TIME[3])
				{
					for (int i = 0; i < 11; i++)
					{
						PlayerData epd = (PlayerData)udat_.memberPDataist_.ElementAt(i);
						epd.AddExp(PBONUS_NP_LV_ADDEXP, false);
						epd.temp_exp = epd.exp_;
						if (epd.temp_lv != epd.lv_)
						{
							epd.temp_lvUp = true;
						}
						epd.temp_lv = epd.lv_;
					}
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					// Skipping sets the counter to 94, so the next tick's increment lands on 95
					// and the commit above still runs.
					if (stateCnt_ < PBONUS_NP_LV_TIME[3])
					{
						stateCnt_ = PBONUS_NP_LV_TIME[3] - 1;
					}
					else if (stateCnt_ >= PBONUS_NP_LV_TIME[3] && select_ == 0)
					{
						ChangeState(STATE_BONUS_NP_TRAINING);
					}
				}
				else if (apdat_.IsPushSoftLabel(6))
				{
					bonus_softKey = 1 - bonus_softKey;
				}
			}
			else if (state_ == STATE_BONUS_NP_POPULAR)
			{
				apdat_.resCom2_.seb[60].Frame();
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					// Skipping sets the counter one below 77 so the count finishes on the next
					// tick. Confirming adds the popularity gain to every member.
					if (stateCnt_ < PBONUS_NP_LV_POPULAR[3])
					{
						stateCnt_ = PBONUS_NP_LV_POPULAR[3] - 1;
					}
					else
					{
						if (select_ == 0)
						{
							for (int i = 0; i < udat_.memberPDataist_.Size(); i++)
							{
								PlayerData epd = (PlayerData)udat_.memberPDataist_.ElementAt(i);
								epd.AddPopular(PBONUS_NP_LV_GETPOPULAR);
							}
							ChangeState(STATE_BONUS_NP_TRAINING);
						}
					}
				}
				else if (apdat_.IsPushSoftLabel(6))
				{
					bonus_softKey = 1 - bonus_softKey;
				}
			}
			else if (state_ == STATE_BONUS_NP_TRAINING)
			{
				apdat_.resCom2_.seb[60].Frame();
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					// Jumping straight to 232 shows every row finished, and the next FIRE
					// confirms.
					if (stateCnt_ < PBONUS_NP_LV_TRAINING1[1])
					{
						stateCnt_ = PBONUS_NP_LV_TRAINING1[1];
					}
					else
					{
						if (select_ == 0)
						{
							for (int i = 0; i < 11; i++)
							{
								PlayerData epd = (PlayerData)udat_.memberPDataist_.ElementAt(i);
								// A research kind of −1 means the player earned nothing, so no
								// points are added.
								if (epd.bonus_research[0] == - 1)
								{
									continue;
								}
								udat_.AddResearchPoint(epd.bonus_research[0], epd.bonus_research[1]);
							}
							ChangeState(STATE_BONUS_INCOME);
						}
					}
				}
				else if (apdat_.IsPushSoftLabel(6))
				{
					bonus_softKey = 1 - bonus_softKey;
				}
			}
			// False lets Update run the remaining ticks of this frame.
			return false;
		}

		/// <summary>
		/// One simulation step: ball, then teams, then collisions, then the game manager, so
		/// collisions see the positions moved in this step.
		/// </summary>
		public bool Update_main()
		{
			udat_.ball_.Update();
			for (int i = 0; i < udat_.teams_.Length; i++)
			{
				udat_.teams_[i].Update();
			}
			udat_.gm_.Collision();
			udat_.gm_.Update();
			return false;
		}

		/// <summary>
		/// Draws the top bar. all_update clears the cached values, so the score is redrawn; _draw
		/// passes true every frame.
		/// </summary>
		public void UpdateOffscreenTopBar(Graphics g, bool all_update)
		{
			if (all_update)
			{
				apdat_.offYear_ = - 1;
				apdat_.offMonth_ = - 1;
				apdat_.offHour_ = - 1;
				apdat_.offSec_ = - 1;
				apdat_.offMoney_ = - 1;
				apdat_.offWeatherAlpha_ = - 1;
				apdat_.offScore1_ = - 1;
				apdat_.offScore2_ = - 1;
			}
			TeamData tdat = apdat_.tData_[udat_.gm_.teamId_[0]];
			TeamData etdat = apdat_.tData_[udat_.gm_.teamId_[1]];
			GameView view = GameView.GetInstance();
			int offt0 = 0;
			int offt1 = 0;
			int offt2 = 0;
			int offt3 = 0;
			int topbar_space = GetTopBarOffN();
			int offx = AppData.ClampMin((view.GetGameWidth() - (240 + topbar_space * 2)) / 2, 0);
			// On screens wider than the bar, the leftover space on both sides is filled with SIDE
			// tiles.
			if (offx > 0)
			{
				Draw_topBarParts(g, TBARTYPE_SIDE, 0, offx);
				Draw_topBarParts(g, TBARTYPE_SIDE, view.GetGameWidth() - offx, offx);
			}
			offt0 = offx;
			Draw_topBarParts(g, TBARTYPE_T1, offx, TBAR_W[TBARTYPE_T1]);
			offx += TBAR_W[TBARTYPE_T1];
			offt1 = offx;
			Draw_topBarParts(g, TBARTYPE_T1_NAME, offx, TBAR_W[TBARTYPE_T1_NAME] + topbar_space);
			offx += TBAR_W[TBARTYPE_T1_NAME] + topbar_space;
			Draw_topBarParts(g, TBARTYPE_CENTER, offx, TBAR_W[TBARTYPE_CENTER]);
			offx += TBAR_W[TBARTYPE_CENTER];
			offt2 = offx;
			Draw_topBarParts(g, TBARTYPE_T2_NAME, offx, TBAR_W[TBARTYPE_T2_NAME] + topbar_space);
			offx += TBAR_W[TBARTYPE_T2_NAME] + topbar_space;
			offt3 = offx;
			Draw_topBarParts(g, TBARTYPE_T2, offx, TBAR_W[TBARTYPE_T2]);
			offx += TBAR_W[TBARTYPE_T2];
			apdat_.DrawSeb(g, offt0 + 1, 4, apdat_.resCom2_.seb[28], apdat_.resCom2_.img[33], udat_.selectUniform_);
			apdat_.DrawSeb(g, offt3 + 1, 4, apdat_.resCom2_.seb[28], apdat_.resCom2_.img[33], etdat.uniform_);
			g.SetColor(Graphics.GetColorOfRGB(214, 241, 255));
			g.DrawString(tdat.name_, (offt1 + topbar_space / 2 + 43), 4, 2);
			g.DrawString(etdat.name_, (offt2 + topbar_space / 2 + 43), 4, 2);
			int score_dx = 0;
			int score_dy = 0;
			// The cached scores decide what is redrawn. The left score is redrawn when either
			// score changed, and uses number set 31 while leading and 30 otherwise. The right
			// score is checked separately against offScore2_.
			if (apdat_.offScore1_ != udat_.gm_.score_[0] || apdat_.offScore2_ != udat_.gm_.score_[1])
			{
				apdat_.offScore1_ = udat_.gm_.score_[0];
				score_dx = view.GetGameWidth() / 2 - 13;
				score_dy = 4;
				g.DrawImage(apdat_.resCom2_.img[32], view.GetGameWidth() / 2 - 21, 3, 99, 3, 17, 16);
				if (udat_.gm_.score_[0] > udat_.gm_.score_[1])
				{
					apdat_.DrawNumImage(g, 31, udat_.gm_.score_[0], score_dx, score_dy, 0, 2);
				}
				else
				{
					apdat_.DrawNumImage(g, 30, udat_.gm_.score_[0], score_dx, score_dy, 0, 2);
				}
			}
			if (apdat_.offScore2_ != udat_.gm_.score_[1])
			{
				apdat_.offScore2_ = udat_.gm_.score_[1];
				score_dx = view.GetGameWidth() / 2 + 13;
				score_dy = 4;
				g.DrawImage(apdat_.resCom2_.img[32], view.GetGameWidth() / 2 + 4, 3, 124, 3, 17, 16);
				apdat_.DrawNumImage(g, 30, udat_.gm_.score_[1], score_dx, score_dy, 0, 2);
			}
		}

		/// <summary>
		/// Draws a line of length len from the centre at the given angle. The sine is subtracted
		/// because screen y grows downwards.
		/// </summary>
		private void Draw_watch(Graphics g, int cx, int cy, double len, int angle)
		{
			float cos = GameUtil.Cos(angle);
			float sin = GameUtil.Sin(angle);
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			g.DrawLine(cx, cy, cx + (int)(len * cos), cy - (int)(len * sin), 1);
		}

		/// <summary>
		/// Redraws the offscreen background at the scaled view size. VIEW_W and VIEW_H hold the
		/// scaled size only for the duration of this call. A pending SetAllDraw flag is consumed
		/// here.
		/// </summary>
		public void UpdateOffscreen(Graphics g)
		{
			int updatestate = 0;
			if (game.Camera.old_pos.x_ != game.Camera.pos.x_ || game.Camera.old_pos.y_ != game.Camera.pos.y_)
			{
				updatestate = 1;
				if (DISP_COPAREA == 0)
				{
					updatestate = 2;
				}
			}
			if (flg_allDraw)
			{
				flg_allDraw = false;
				updatestate = 2;
			}
			int view_w_old = VIEW_W;
			int view_h_old = VIEW_H;
			VIEW_W = GetGameWidth();
			VIEW_H = GetGameHeight();
			game.Camera.SetDrawCenter(VIEW_X, VIEW_Y, VIEW_W, VIEW_H);
			g.ClipRect(VIEW_X, VIEW_Y, VIEW_W, VIEW_H, true);
			Seb.SetClip(VIEW_X, VIEW_Y, VIEW_W, VIEW_H);
			apdat_.ClearZSortObjects();
			// With updatestate set to 2, every call clears the view to blue, redraws the whole map
			// and copies pos into old_pos.
			updatestate = 2;
			if (updatestate == 2)
			{
				g.SetColor(Graphics.GetColorOfRGB(0, 0, 255));
				g.FillRect(VIEW_X, VIEW_Y, VIEW_W, VIEW_H);
				apdat_.map_.Draw(g, true);
				game.Camera.old_pos.x_ = game.Camera.pos.x_;
				game.Camera.old_pos.y_ = game.Camera.pos.y_;
			}
			else
			{
				g.SetColor(Graphics.GetColorOfRGB(0, 0, 255));
				int p0x = (int)game.Camera.pos.x_;
				int p1x = (int)game.Camera.old_pos.x_;
				int dx = - (p0x - p1x);
				int p0y = (int)game.Camera.pos.y_;
				int p1y = (int)game.Camera.old_pos.y_;
				int dy = p0y - p1y;
				game.Camera.old_pos.x_ = game.Camera.pos.x_;
				game.Camera.old_pos.y_ = game.Camera.pos.y_;
				g.CopyArea(VIEW_X, VIEW_Y, VIEW_W, VIEW_H, dx, dy);
				for (int i = 0; i < offUpdateSRect.Length; i++)
				{
					offUpdateSRect[i] = 0;
				}
				if (dx > 0)
				{
					offUpdateSRect[3] = dx;
				}
				else
				{
					offUpdateSRect[1] = - dx;
				}
				if (dy > 0)
				{
					offUpdateSRect[0] = dy;
				}
				else
				{
					offUpdateSRect[2] = - dy;
				}
				int clearColor = Graphics.GetColorOfRGB(128, 210, 255);
				if (offUpdateSRect[0] > 0)
				{
					g.SetColor(clearColor);
					g.FillRect(0, VIEW_Y, 240, offUpdateSRect[0]);
				}
				if (offUpdateSRect[1] > 0)
				{
					g.SetColor(clearColor);
					g.FillRect(VIEW_W - offUpdateSRect[1], VIEW_Y, offUpdateSRect[1], VIEW_H);
				}
				if (offUpdateSRect[2] > 0)
				{
					g.SetColor(clearColor);
					g.FillRect(0, VIEW_Y + VIEW_H - offUpdateSRect[2], 240, offUpdateSRect[2]);
				}
				if (offUpdateSRect[3] > 0)
				{
					g.SetColor(clearColor);
					g.FillRect(VIEW_X, VIEW_Y, offUpdateSRect[3], VIEW_H);
				}
				apdat_.map_.Draw_copyArea(g, offUpdateSRect);
			}
			// The ClipRect and Seb clip set above are released here, and the view size is restored
			// for the caller.
			apdat_.DrawZSortObjects(g, true);
			Seb.ClearClip();
			g.PopClip();
			VIEW_W = view_w_old;
			VIEW_H = view_h_old;
		}

		private bool drawTopBar;

		private bool debugProStop_;

		public int[] customerNum = new int[2];

		private long offscreenMoney_;

		/// <summary>
		/// Marks the offscreen for a full redraw. old_pos is synced to pos so the same change is
		/// not also read as camera movement.
		/// </summary>
		public void SetAllDraw()
		{
			flg_allDraw = true;
			game.Camera.old_pos.Set(game.Camera.pos);
		}

		private bool flg_allDraw;

		public override void Draw(Graphics g)
		{
			// The scale is kept within GetScaleMin to GetScaleMax + padding. If the screen grows
			// wider than 240, the minimum becomes 75 and a scale_ of 60 is raised to 75 with an
			// offscreen reset.
			VIEW_W = view_.GetGameWidth() - VIEW_X;
			VIEW_H = view_.GetGameHeight() - VIEW_Y;
			int sc = AppData.Clamp(scale_, GetScaleMin(), GetScaleMax() + PINCH_SACLE_PADDING);
			if (sc != scale_)
			{
				SetScale(sc);
			}
			try
			{
				_draw(g);
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Draws according to state_. The live match view is drawn in every state except the intro,
		/// edit and finish states. The bonus states draw a 240×240 panel whose origin is centred:
		/// on a 320×300 screen it sits at (40, 30), and the origin is restored at the end.
		/// </summary>
		public void _draw(Graphics g)
		{
			GameView view = GameView.GetInstance();
			game.Camera.SetDrawCenter(VIEW_X, VIEW_Y, VIEW_W, VIEW_H);
			if (state_ != STATE_STADIUM && state_ != STATE_STADIUM_FADEOUT && state_ != STATE_EDIT && state_ != STATE_MATCHFINISH && state_ != STATE_MATCHFINISH2)
			{
				Draw_main(g);
			}
			int origX = g.GetOriginX();
			int origY = g.GetOriginY();
			if (state_ == STATE_BONUS_FAN || state_ == STATE_BONUS_INCOME || state_ == STATE_BONUS_INCOME2 || state_ == STATE_BONUS_MATCH_ELSE || state_ == STATE_BONUS_LEAGUE || state_ == STATE_BONUS_NP_LV || state_ == STATE_BONUS_NP_POPULAR || state_ == STATE_BONUS_NP_TRAINING)
			{
				int cx = (view.GetGameWidth() - 240) / 2;
				int cy = (view.GetGameHeight() - 240) / 2;
				g.SetOrigin(cx, cy);
				SubForm.Draw_backBlackAlpha(g);
			}
			if (state_ == STATE_MAIN)
			{
				// Touch id 17 is the camera drag area. Once a touch has started it covers a far
				// larger rectangle than the view.
				if (view.CheckFirstTouch(17))
				{
					GameView.AddTouch(g, 17, - 1000, - 1000, 2000, 2000, 0, TouchOption.Drag(1, 1).Flag(40));
				}
				else
				{
					GameView.AddTouch(g, 17, VIEW_X, VIEW_Y, VIEW_W, VIEW_H, 0, TouchOption.Drag(1, 1));
				}
				// While the mode panel is open it slides with the counter, and arrow touches 16
				// and 18 are added on it. Otherwise a 120×60 touch area sits in the top-right
				// corner.
				if (statusAmeftoCnt_ > 0)
				{
					int counter = STATUS_AMEFTO_ANIME[1] - statusAmeftoCnt_;
					int dx = GameUtil.RateConvert(counter, STATUS_AMEFTO_ANIME[0], STATUS_AMEFTO_ANIME[1], 0, 110, true);
					g.DrawImage(apdat_.resCom2_.img[91], view.GetGameWidth() - 103 + dx, 22);
					GameView.AddTouch(g, 1, view.GetGameWidth() - 99 + dx, 33, apdat_.resCom2_.seb[24], 0, 16);
					GameView.AddTouch(g, 1, view.GetGameWidth() - 9 + dx, 33, apdat_.resCom2_.seb[24], 1, 18);
					g.SetColor(Graphics.GetColorOfRGB(245, 255, 139));
					g.DrawString(STATUS_AMEFTO_NAME[statusAmeftoMode_], view.GetGameWidth() - 52 + dx, 27, 2);
				}
				else
				{
					GameView.AddTouch(g, 2, view.GetGameWidth() - 120, 0, 120, 60, 65554);
				}
				if (statusPlayer_ != null)
				{
					int sw = view.GetSideSoftWidth();
					PlayerData pdat = apdat_.pData_[statusPlayer_.pData_id_];
					bool playerReady = false;
					if (pdat.auraPoint_ == 10000)
					{
						playerReady = true;
					}
					// When the aura is ready, its icon bobs one pixel every 5 frames, and the
					// lower half of the screen becomes a touch area whose type maps to select_ in
					// GetTouchValue.
					if ((playerReady) && (udat_.gm_.state_ == 0))
					{
						g.DrawImage(apdat_.resCom2_.img[55], 2 + sw, VIEW_Y + VIEW_H - 29 - statusPlayer_.frame_ % 10 / 5);
						apdat_.DrawSeb(g, 87 + sw, VIEW_Y + VIEW_H - 23, apdat_.resCom2_.seb[49], apdat_.resCom2_.img[53], 0);
						if (statusPlayer_.frame_ % 10 / 5 == 1)
						{
							apdat_.DrawSeb(g, 94 + sw, VIEW_Y + VIEW_H - 17, apdat_.resCom2_.seb[49], apdat_.resCom2_.img[53], 1);
						}
						GameView.AddTouch(g, 2, 0, view.GetGameHeight() / 2, view.GetGameWidth(), view.GetGameHeight() / 2, 131072);
					}
				}
				// The half-time banner shows during the first 50 ticks of STATE_MAIN.
				if (stateCnt_ < 50)
				{
					if (!udat_.gm_.halfTime)
					{
						apdat_.DrawSeb(g, 77, 21, apdat_.resCom2_.seb[105], apdat_.resCom2_.img[189], 0);
					}
					else
					{
						apdat_.DrawSeb(g, 77, 21, apdat_.resCom2_.seb[105], apdat_.resCom2_.img[189], 1);
					}
				}
				if (udat_.gm_.state_ == 8)
				{
					GameView.AddTouch(2);
				}
			}
			else if (state_ == STATE_PRI_MAIN)
			{
				Draw_topBar(g);
			}
			else if (state_ == STATE_EDIT)
			{
				g.DrawScaledImage(offGameScreen_.Image, VIEW_X, VIEW_Y, VIEW_W, VIEW_H, VIEW_X, VIEW_Y, GetGameWidth(), GetGameHeight());
				g.DrawImage(apdat_.resCom2_.img[32], 0, 20, 0, 20, 81, 13);
				if (!udat_.gm_.halfTime)
				{
					apdat_.DrawSeb(g, 4, 20, apdat_.resCom2_.seb[48], apdat_.resCom2_.img[52], 0);
				}
				else
				{
					apdat_.DrawSeb(g, 4, 20, apdat_.resCom2_.seb[48], apdat_.resCom2_.img[52], 1);
				}
				// The game time is shown as minutes and two second digits; 754 seconds shows
				// 12:34.
				int disp_gameTime = (int)udat_.gm_.gameTime_;
				int dx_gameTime = 41;
				int dy_gameTime = 21;
				apdat_.DrawNumImage(g, 29, disp_gameTime / 60, dx_gameTime, dy_gameTime, 0, 4);
				apdat_.DrawSeb(g, dx_gameTime, dy_gameTime, apdat_.resCom2_.seb[29], apdat_.resCom2_.img[101], 10);
				apdat_.DrawNumImage(g, 29, disp_gameTime % 60 / 10, dx_gameTime + 13, dy_gameTime, 0, 4);
				apdat_.DrawNumImage(g, 29, disp_gameTime % 60 % 10, dx_gameTime + 20 + 1, dy_gameTime, 0, 4);
				int cx = (view.GetGameWidth() - 240) / 2;
				int cy = (view.GetGameHeight() - 240) / 2;
				g.SetOrigin(cx, cy);
				udat_.Draw_edit(g, true);
				udat_.Draw_edit2(g, true);
				g.SetOrigin(origX, origY);
			}
			else if (state_ == STATE_STADIUM || state_ == STATE_STADIUM_FADEOUT)
			{
				g.DrawScaledImage(offGameScreen_.Image, VIEW_X, VIEW_Y, VIEW_W, VIEW_H, VIEW_X, VIEW_Y, GetGameWidth(), GetGameHeight());
				g.DrawImage(apdat_.resCom2_.img[32], 0, 20, 0, 20, 81, 13);
				if (!udat_.gm_.halfTime)
				{
					apdat_.DrawSeb(g, 4, 20, apdat_.resCom2_.seb[48], apdat_.resCom2_.img[52], 0);
				}
				else
				{
					apdat_.DrawSeb(g, 4, 20, apdat_.resCom2_.seb[48], apdat_.resCom2_.img[52], 1);
				}
				int disp_gameTime = (int)udat_.gm_.gameTime_;
				int dx_gameTime = 41;
				int dy_gameTime = 21;
				apdat_.DrawNumImage(g, 29, disp_gameTime / 60, dx_gameTime, dy_gameTime, 0, 4);
				apdat_.DrawSeb(g, dx_gameTime, dy_gameTime, apdat_.resCom2_.seb[29], apdat_.resCom2_.img[101], 10);
				apdat_.DrawNumImage(g, 29, disp_gameTime % 60 / 10, dx_gameTime + 13, dy_gameTime, 0, 4);
				apdat_.DrawNumImage(g, 29, disp_gameTime % 60 % 10, dx_gameTime + 20 + 1, dy_gameTime, 0, 4);
				Draw_stadiumCamera(g);
				if (state_ == STATE_STADIUM_FADEOUT)
				{
					int time = stateCnt_;
					// Alpha rises from 0 to 255 over the first 17 frames of the fade. At frame 9
					// it is about 135. The black covers everything from just above the view top
					// downwards.
					int alpha = GameUtil.RateConvert(stateCnt_, 0, STADIUM_CAMERA_FADETIME - 8, 0, 255, true);
					if (alpha >= 0 && time >= 0)
					{
						int pw = view.GetGameWidth();
						int ph = view.GetGameHeight();
						int ptop = VIEW_Y - 3;
						g.SetColor(Graphics.GetColorOfRGB(0, 0, 0, alpha));
						g.FillRect(0, ptop, pw, ph - ptop);
						g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
					}
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (state_ == STATE_BONUS_FAN)
			{
				Draw_bonusFan(g);
			}
			else if (state_ == STATE_BONUS_INCOME || state_ == STATE_BONUS_INCOME2)
			{
				Draw_bonusIncome(g);
			}
			else if (state_ == STATE_BONUS_MATCH_ELSE)
			{
				Draw_matchElse(g);
			}
			else if (state_ == STATE_BONUS_NP_LV)
			{
				Draw_newPlayerLv(g);
			}
			else if (state_ == STATE_BONUS_NP_POPULAR)
			{
				Draw_newPlayerPopular(g);
			}
			else if (state_ == STATE_BONUS_NP_TRAINING)
			{
				Draw_newPlayerReserach(g);
			}
			if (state_ == STATE_BONUS_FAN || state_ == STATE_BONUS_INCOME || state_ == STATE_BONUS_INCOME2 || state_ == STATE_BONUS_MATCH_ELSE || state_ == STATE_BONUS_LEAGUE || state_ == STATE_BONUS_NP_LV || state_ == STATE_BONUS_NP_POPULAR || state_ == STATE_BONUS_NP_TRAINING)
			{
				g.SetOrigin(origX, origY);
			}
			// The top bar is fully redrawn last, on top of whatever the state drew.
			UpdateOffscreenTopBar(g, true);
		}

		/// <summary>
		/// Stretches the scaled offscreen area onto the view. At scale 200 on a 240-wide view, 120
		/// source pixels fill 240. It also draws the optional minimap, the status box, the game
		/// manager overlay, the clock and debug figures.
		/// </summary>
		public void Draw_main(Graphics g)
		{
			long drawTimeOld = JSystem.CurrentTimeMillis();
			g.DrawScaledImage(offGameScreen_.Image, VIEW_X, VIEW_Y, VIEW_W, VIEW_H, VIEW_X, VIEW_Y, GetGameWidth(), GetGameHeight());
			if (apdat_.save_.ints[12] == 1)
			{
				apdat_.map_.Draw_miniMap(g);
			}
			if (statusPlayer_ != null)
			{
				int sw = view_.GetSideSoftWidth();
				PlayerData pdat = apdat_.pData_[statusPlayer_.pData_id_];
				if (Jp())
				{
					g.DrawImage(apdat_.resCom2_.img[56], 0 + sw, VIEW_Y + VIEW_H - 20);
				}
				else
				{
					int st_ud_rand = 15;
					g.DrawImage(apdat_.resCom2_.img[56], 0 + sw, VIEW_Y + VIEW_H - 20, 0, 0, 80, 20);
					g.DrawImage(apdat_.resCom2_.img[56], 0 + sw + 80, VIEW_Y + VIEW_H - 20, 102 - (22 + st_ud_rand), 0, 22 + st_ud_rand, 20);
				}
				g.ClipRect(0 + sw, VIEW_Y + VIEW_H - 20, 20, 19, true);
				udat_.SetDispPlayerData(0, udat_.selectUniform_, pdat.faceImg_, 0, 1);
				udat_.DrawDispPlayer(g, 10 + sw, VIEW_Y + VIEW_H + 3);
				g.PopClip();
				// The aura gauge maps 0 to 10000 onto a 17-pixel column drawn from the bottom up,
				// so half the points fills about 8 or 9 pixels.
				int ap = GameUtil.RateConvert(pdat.auraPoint_, 0, 10000, 0, 17, true);
				g.DrawImage(apdat_.resCom2_.img[54], 18 + sw, VIEW_Y + VIEW_H - 1 - ap, 0, 17 - ap, 2, ap);
				apdat_.DrawSeb(g, 23 + sw, VIEW_Y + VIEW_H - 15, apdat_.resCom2_.seb[47], apdat_.resCom2_.img[51], statusPlayer_.role_);
				PlayerData epd = apdat_.pData_[statusPlayer_.pData_id_];
				g.SetColor(Graphics.GetColorOfRGB(246, 255, 225));
				g.DrawString(epd.name_, 47 + sw, VIEW_Y + VIEW_H - 15);
			}
			udat_.gm_.Draw(g);
			int oy = 21;
			g.DrawImage(apdat_.resCom2_.img[32], 0, oy, 0, 20, 81, 13);
			if (!udat_.gm_.halfTime)
			{
				apdat_.DrawSeb(g, 4, oy, apdat_.resCom2_.seb[48], apdat_.resCom2_.img[52], 0);
			}
			else
			{
				apdat_.DrawSeb(g, 4, oy, apdat_.resCom2_.seb[48], apdat_.resCom2_.img[52], 1);
			}
			int disp_gameTime = (int)udat_.gm_.gameTime_;
			int dx_gameTime = 41;
			apdat_.DrawNumImage(g, 29, disp_gameTime / 60, dx_gameTime, oy + 1, 0, 4);
			apdat_.DrawSeb(g, dx_gameTime, oy + 1, apdat_.resCom2_.seb[29], apdat_.resCom2_.img[101], 10);
			apdat_.DrawNumImage(g, 29, disp_gameTime % 60 / 10, dx_gameTime + 13, oy + 1, 0, 4);
			apdat_.DrawNumImage(g, 29, disp_gameTime % 60 % 10, dx_gameTime + 20 + 1, oy + 1, 0, 4);
			apdat_.camera.DrawTest(g);
			draw_time = JSystem.CurrentTimeMillis() - drawTimeOld;
			if (Config.DEBUG_CMD)
			{
				if (UserData.DEBUG_DISPFPS == 1)
				{
					apdat_.DrawNumImage(g, 23, string.Empty, FormManager.GetInstance().GetFps(), string.Empty, 5, 25, 0);
				}
			}
			if (Config.DEBUG_CMD)
			{
				if (SHOW_DEBUGDRAW2 == 1)
				{
					if (SHOW_FPS == 1)
					{
						apdat_.DrawNumImage(g, 23, string.Empty, FormManager.GetInstance().GetFps(), string.Empty, 5, 25, 0);
					}
					if (SHOW_PDTIME == 1)
					{
						apdat_.DrawNumImage(g, 23, string.Empty, proc_time, string.Empty, 5, 40, 0);
						apdat_.DrawNumImage(g, 23, string.Empty, draw_time, string.Empty, 5, 40 + 15, 0);
					}
				}
			}
		}

		/// <summary>
		/// Chooses the player shown in the status box. After a player is chosen, the choice is held
		/// for 5 ticks. In game manager state 8 it is the last kicker. Otherwise the user side's
		/// team is read according to gameState_, which picks its passer, its player with actId_ 2
		/// or its first receiver.
		/// </summary>
		public void SetStatusPlayer()
		{
			if (statusPlayerChangeWait_ > 0)
			{
				statusPlayerChangeWait_--;
				return;
			}
			statusPlayer_ = null;
			if (udat_.gm_.state_ == 8)
			{
				if (udat_.gm_.halfTime == false && udat_.gm_.gameState_ == 1)
				{
					statusPlayer_ = udat_.teams_[0].players_[udat_.teams_[0].lastKickeer_];
				}
				else if (udat_.gm_.halfTime && udat_.gm_.gameState_ == 0)
				{
					statusPlayer_ = udat_.teams_[1].players_[udat_.teams_[1].lastKickeer_];
				}
				return;
			}
			if (udat_.gm_.halfTime == false)
			{
				if (udat_.gm_.gameState_ == 0)
				{
					statusPlayer_ = udat_.teams_[0].GetPasser();
				}
				else if (udat_.gm_.gameState_ == 1)
				{
					for (int i = 0; i < udat_.teams_[0].players_.Length; i++)
					{
						if (udat_.teams_[0].players_[i].actId_ == 2)
						{
							statusPlayer_ = udat_.teams_[0].players_[i];
							break;
						}
					}
				}
				else if (udat_.teams_[0].players_receive_.Size() > 0)
				{
					statusPlayer_ = (Player)udat_.teams_[0].players_receive_.FirstElement();
				}
			}
			else
			{
				if (udat_.gm_.gameState_ == 0)
				{
					for (int i = 0; i < udat_.teams_[1].players_.Length; i++)
					{
						if (udat_.teams_[1].players_[i].actId_ == 2)
						{
							statusPlayer_ = udat_.teams_[1].players_[i];
							break;
						}
					}
				}
				else if (udat_.gm_.gameState_ == 1)
				{
					statusPlayer_ = udat_.teams_[1].GetPasser();
				}
				else if (udat_.teams_[1].players_receive_.Size() > 0)
				{
					statusPlayer_ = (Player)udat_.teams_[1].players_receive_.FirstElement();
				}
			}
			// The 5-tick hold is set before the id check below, so a rejected player also starts
			// it.
			if (statusPlayer_ != null)
			{
				statusPlayerChangeWait_ = 5;
			}
			if (statusPlayer_ != null)
			{
				int pdat_id = statusPlayer_.pData_id_;
				// Only ids from 22 up to the end of pData_ are shown; any other id clears the
				// selection.
				if (pdat_id < 22 || pdat_id >= apdat_.pData_.Length)
				{
					statusPlayer_ = null;
				}
			}
		}

		/// <summary>
		/// Draws the attendance panel at the bottom centre. Its animation runs on stadiumMoveCnt_,
		/// so skipping ahead with stateCnt_ does not rush it.
		/// </summary>
		public void Draw_stadiumCamera(Graphics g)
		{
			GameView view = GameView.GetInstance();
			int rx = 0;
			int dx = view.GetGameWidth() / 2 - 87;
			int dy = view.GetGameHeight() - 78;
			g.SetColor(Graphics.GetColorOfRGB(46, 168, 59));
			g.FillRect(dx, dy, 174, 72);
			TeamData tdat = apdat_.tData_[udat_.gm_.teamId_[0]];
			TeamData etdat = apdat_.tData_[udat_.gm_.teamId_[1]];
			apdat_.frmGame_.Draw_stadiumName(g, 39, view.GetGameWidth() / 2);
			g.DrawImage(apdat_.resCom2_.img[159], dx + 5 - 1, dy + 3 - 1, 0, 0, 166, 12);
			if (stadiumMoveCnt_ < STADIUM_BTMINFO_TIME[2])
			{
				g.DrawImage(apdat_.resCom2_.img[159], dx + 5, dy + 3, 1, 12, 82, 10);
			}
			else
			{
				int butw_old = 82;
				int butw_now = 0;
				int butw_time = 0;
				// The bar grows from half width (82) to the home share of 164 between frames 95
				// and 115. With 30000 home and 10000 away it ends at 123.
				butw_now = GameUtil.RateConvert(customerNum[0], 0, customerNum[0] + customerNum[1], 0, 164, true);
				butw_time = GameUtil.RateConvert(stadiumMoveCnt_, STADIUM_BTMINFO_TIME[2], STADIUM_BTMINFO_TIME[3], butw_old, butw_now, true);
				g.DrawImage(apdat_.resCom2_.img[159], dx + 5, dy + 3, 1, 12, butw_time, 10);
			}
			g.SetColor(Graphics.GetColorOfRGB(251, 251, 97));
			g.DrawString2("観客数", view.GetGameWidth() / 2, dy + 17, 2);
			g.DrawImage(apdat_.resCom2_.img[161], view.GetGameWidth() / 2 + 50, dy + 15);
			int ampe_cnt = stateCnt_ % 10 / 5;
			// The home mascots animate only once real counts are shown and home attendance is at
			// least the away figure. The away side uses the reverse test, so both animate on a
			// tie.
			if (stadiumMoveCnt_ < STADIUM_BTMINFO_TIME[1] || customerNum[0] < customerNum[1])
			{
				ampe_cnt = 0;
			}
			for (int i = 0; i < 2; i++)
			{
				if (ampe_cnt == 0)
				{
					udat_.SetDispPlayerData(0, tdat.bodyImg_, tdat.memberFaceId_[i], ampe_cnt, 1);
				}
				else
				{
					udat_.SetDispPlayerData(4, tdat.bodyImg_, tdat.memberFaceId_[i], 0, 1);
				}
				udat_.DrawDispPlayer(g, view.GetGameWidth() / 2 - 54 + i * 20, dy + 52);
			}
			ampe_cnt = stadiumMoveCnt_ % 10 / 5;
			if (stadiumMoveCnt_ < STADIUM_BTMINFO_TIME[1] || customerNum[1] < customerNum[0])
			{
				ampe_cnt = 0;
			}
			for (int i = 0; i < 2; i++)
			{
				if (ampe_cnt == 0)
				{
					udat_.SetDispPlayerData(0, etdat.bodyImg_, etdat.memberFaceId_[i], ampe_cnt, 2);
				}
				else
				{
					udat_.SetDispPlayerData(4, etdat.bodyImg_, etdat.memberFaceId_[i], 0, 2);
				}
				udat_.DrawDispPlayer(g, view.GetGameWidth() / 2 + 23 + i * 20, dy + 52);
			}
			if (stadiumMoveCnt_ >= STADIUM_BTMINFO_TIME[1] && customerNum[0] >= customerNum[1])
			{
				g.DrawImage(apdat_.resCom2_.img[160], view.GetGameWidth() / 2 - 66, dy + 20);
			}
			int cy = dy + 58;
			if (stadiumMoveCnt_ < STADIUM_BTMINFO_TIME[0])
			{
				rx = view.GetGameWidth() / 2 - 45;
				apdat_.DrawSeb(g, rx, cy, apdat_.resCom2_.seb[78], apdat_.resCom2_.img[105], 15);
				rx = view.GetGameWidth() / 2 + 41;
				apdat_.DrawSeb(g, rx, cy, apdat_.resCom2_.seb[78], apdat_.resCom2_.img[105], 15);
			}
			else if (stadiumMoveCnt_ < STADIUM_BTMINFO_TIME[1])
			{
				// Between frames 20 and 65 both counters show new random digits every frame.
				int randomCount = GameUtil.Random(1000000);
				rx = view.GetGameWidth() / 2 - 8;
				apdat_.DrawNumImageComma(g, 78, randomCount, rx - 12, cy, 0, 0, 4);
				randomCount = GameUtil.Random(1000000);
				rx = view.GetGameWidth() / 2 + 74;
				apdat_.DrawNumImageComma(g, 78, randomCount, rx - 12, cy, 0, 0, 4);
			}
			else
			{
				rx = view.GetGameWidth() / 2 - 8;
				apdat_.DrawNumImageComma(g, 78, customerNum[0], rx - 12, cy, 0, 0, 4);
				rx = view.GetGameWidth() / 2 + 74;
				apdat_.DrawNumImageComma(g, 78, customerNum[1], rx - 12, cy, 0, 0, 4);
			}
			if (stadiumMoveCnt_ >= STADIUM_BTMINFO_TIME[0])
			{
				rx = view.GetGameWidth() / 2 - 8;
				g.SetColor(SubForm.SC_WINDOW_BLACK);
				apdat_.DrawSeb(g, rx - 11, cy, apdat_.resCom2_.seb[78], apdat_.resCom2_.img[105], 18);
				rx = view.GetGameWidth() / 2 + 74;
				g.SetColor(SubForm.SC_WINDOW_BLACK);
				apdat_.DrawSeb(g, rx - 11, cy, apdat_.resCom2_.seb[78], apdat_.resCom2_.img[105], 18);
			}
		}

		/// <summary>
		/// Draws the fan bonus entry at bonus_f_index. After the last entry it draws nothing,
		/// because the state changes in the same tick.
		/// </summary>
		public void Draw_bonusFan(Graphics g)
		{
			if (bonus_f_index >= FanBonusData.bonus_f_data1.Size())
			{
				return;
			}
			object[] o = (object[])FanBonusData.bonus_f_data1.ElementAt(bonus_f_index);
			string bonus_message = (string)o[0];
			int bonus_message_size = ((JInteger)o[1]).IntValue();
			int[] bonus_param = (int[])o[2];
			int element = ((JInteger)o[3]).IntValue();
			int[] member = ((int[])o[4]);
			int popularUp = ((JInteger)o[5]).IntValue();
			int caldx = 0;
			int y = 0;
			int px = 0;
			int py = 0;
			int sx = 0;
			int sy = 0;
			int r = 0;
			int rx = 0;
			int dy = 0;
			int binfo_pos = 43;
			int member_start = 7;
			int member_px = 0;
			int member_center = 120;
			int member_end = 232;
			int member_anime = 0;
			int member_y = 0;
			g.SetColor(Graphics.GetColorOfRGB(162, 204, 153, 128));
			g.FillRect(5, 34, 231, 232 - 33);
			g.SetColor(Graphics.GetColorOfRGB(106, 129, 78, 128));
			g.DrawRect(7, 36, 231 - 5, 231 - 37);
			g.SetColor(Graphics.GetColorOfRGB(108, 158, 107, 128));
			g.FillRect(8, 37, 231 - 6, 231 - 38);
			g.SetColor(Graphics.GetColorOfRGB(178, 236, 179, 128));
			g.FillRect(10, 94, 220, 80);
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			for (int i = 0; i < 3; i++)
			{
				udat_.gm_.Draw_timeMessageWindow(g, 40 + 17 * i, 222, i % 2, 120);
			}
			for (int i = 0; i < 3; i++)
			{
				udat_.gm_.Draw_timeMessageWindow(g, 120 + 56 + 17 * i, 222, 1 - i % 2, 120);
			}
			TeamData tdat = apdat_.tData_[udat_.gm_.teamId_[0]];
			TeamData etdat = apdat_.tData_[udat_.gm_.teamId_[1]];
			y = binfo_pos;
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			g.DrawString("試合ボーナス", 120, y, 2);
			y += 17;
			g.DrawString(tdat.name_, 60, y, 2);
			g.DrawString(etdat.name_, 120 + 60, y, 2);
			y += 17;
			apdat_.DrawNumImage(g, 30, udat_.gm_.score_[0], 60, y, 0, 2);
			apdat_.DrawNumImage(g, 30, udat_.gm_.score_[1], 120 + 60, y, 0, 2);
			apdat_.DrawSeb(g, 120 - 4, y, apdat_.resCom2_.seb[35], apdat_.resCom2_.img[103], 15);
			px = member_center;
			py = 97;
			int sw = bonus_message_size;
			g.SetColor(Graphics.GetColorOfRGB(223, 223, 220));
			g.DrawRect(px - sw / 2, py, sw - 1, 19);
			g.SetColor(Graphics.GetColorOfRGB(153, 152, 145));
			g.DrawRect(px - sw / 2 + 1, py + 1, sw - 1 - 2, 17);
			g.SetColor(Graphics.GetColorOfRGB(224, 255, 255));
			g.FillRect(px - sw / 2 + 2, py + 2, sw - 1 - 3, 16);
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			g.DrawString(bonus_message, 120, py + 4, 2);
			if (popularUp == 1)
			{
				g.DrawImage(apdat_.resCom2_.img[177], 88, 119);
			}
			g.ClipRect(member_center - 106, 84, 211, 94, true);
			int member_width = bonus_param[3];
			int icon_size = 14;
			// The gap between member icons shrinks from 5 to 1 as the count goes from 3 to 7. Five
			// members give a 3-pixel gap and a row 5 × 14 + 4 × 3 = 82 wide.
			int icon_dis = GameUtil.RateConvert(member_width, 3, 7, 5, 1, true);
			int icon_width = member_width * icon_size + (member_width - 1) * icon_dis;
			member_y = 163;
			if (bonus_f_cnt < BONUS_F_CYCLE[0])
			{
				member_px = GameUtil.RateConvert(bonus_f_cnt, 0, BONUS_F_CYCLE[0], member_start - icon_width / 2, member_center, true);
				y = member_y;
				member_anime = 10;
				sx = bonus_f_cnt % 16 / 4;
			}
			else if (bonus_f_cnt < BONUS_F_CYCLE[1])
			{
				member_px = member_center;
				y = member_y;
				member_anime = 0;
				sx = 0;
			}
			else if (bonus_f_cnt < BONUS_F_CYCLE[2])
			{
				member_px = member_center;
				int sa = bonus_param[4];
				if (sa == 0)
				{
					int timebase = 14;
					int timeadd = 6;
					// Action type 0 is a jump repeating every 20 frames. timec runs from −3 to 16,
					// the height is clamped to the ground, and the airborne frame shows while
					// above it.
					int timec = (bonus_f_cnt - BONUS_F_CYCLE[1]) % (timebase + timeadd);
					timec -= timeadd / 2;
					float vspeed = GameUtil.SetVStop(-10f, timebase / 2);
					float a = GameUtil.SetAStop(-10f, timebase / 2);
					y = (int)(member_y + vspeed * timec + a * timec * (timec + 1) / 2f);
					if (y > member_y)
					{
						y = member_y;
					}
					if (y < member_y)
					{
						member_anime = 3;
					}
					else
					{
						member_anime = 0;
					}
					sx = 0;
				}
				else if (sa == 1)
				{
					y = member_y;
					member_anime = 11;
					sx = 0;
					caldx = -1;
				}
				else if (sa == 2)
				{
					y = member_y;
					member_anime = 1;
					// Action type 2 cycles the kick animation from Player.SEB_H_KICK_ANIME through
					// frames 0 to 2.
					int tt = (bonus_f_cnt - BONUS_F_CYCLE[1]) % Player.SEB_H_KICK_ANIME[Player.SEB_H_KICK_ANIME.Length - 1];
					if (tt < Player.SEB_H_KICK_ANIME[0])
					{
						sx = 0;
					}
					else if (tt < Player.SEB_H_KICK_ANIME[1])
					{
						sx = 1;
					}
					else if (tt < Player.SEB_H_KICK_ANIME[2])
					{
						sx = 2;
					}
				}
			}
			else if (bonus_f_cnt < BONUS_F_CYCLE[3])
			{
				member_px = member_center;
				y = member_y;
				member_anime = 0;
				sx = 0;
			}
			else if (bonus_f_cnt < BONUS_F_CYCLE[4])
			{
				member_px = GameUtil.RateConvert(bonus_f_cnt, BONUS_F_CYCLE[3], BONUS_F_CYCLE[4], member_center, member_end + icon_width / 2, true);
				y = member_y;
				member_anime = 10;
				sx = bonus_f_cnt % 16 / 4;
			}
			int face = 0;
			int uniform = 0;
			for (int i = 0; i < member_width; i++)
			{
				int member_sy = member_anime;
				// Elements 0 and 1 draw the listed players in the user uniform. Element 2 draws
				// the supervisor, swapping in supervisor-specific animation rows.
				if (element == 0 || element == 1)
				{
					PlayerData pd = apdat_.pData_[member[i]];
					face = pd.faceImg_;
					uniform = udat_.selectUniform_;
				}
				else if (element == 2)
				{
					SupervisorData svis = apdat_.svisorData_[udat_.selectSupervisorId_];
					face = svis.headImg_;
					uniform = svis.bodyImg_;
					if (member_anime == 10)
					{
						member_sy = 0;
					}
					else if (member_anime == 3)
					{
						member_sy = 16;
					}
				}
				apdat_.DrawSeb(g, member_px - icon_width / 2 + 7 + i * (icon_size + icon_dis) - 1, member_y + 1 + caldx, apdat_.resCom2_.seb[0], apdat_.resCom2_.img[2], 4);
				udat_.SetDispPlayerData(member_sy, uniform, face, sx, 1);
				udat_.DrawDispPlayer(g, member_px - icon_width / 2 + 7 + i * (icon_size + icon_dis), y);
			}
			g.PopClip();
			y = 174;
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			rx = 18;
			for (int i = 0; i < FanActData.element_name2.Length; i++)
			{
				sy = y + 4 + i * 17;
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				if (!En())
				{
					g.DrawString(FanActData.element_name[i], rx + 18, sy + 2);
				}
				else
				{
					g.DrawString(FanActData.element_name[i], rx + 18 - 12, sy + 2);
				}
				g.SetColor(Graphics.GetColorOfRGB(37, 193, 173));
				g.FillRect(rx + 64, sy, 87, 14);
				int pold = 0;
				int pnew = 0;
				r = 141;
				if (i == 0)
				{
					pold = FanActData.GetFanDispParam(temp_fan, 0);
					pnew = FanActData.GetFanDispParam(temp_fan + temp_addFan, 0);
					int pt = 0;
					if (bonus_f_cnt < BONUS_F_CYCLE[0] + BONUS_F_CYCLE_MAIN[1])
					{
						pt = pold;
					}
					else if (bonus_f_cnt >= BONUS_F_CYCLE[0] + BONUS_F_CYCLE_MAIN[1] && bonus_f_cnt < BONUS_F_CYCLE[0] + BONUS_F_CYCLE_MAIN[2])
					{
						pt = GameUtil.RateConvert(bonus_f_cnt - BONUS_F_CYCLE[0], BONUS_F_CYCLE_MAIN[1], BONUS_F_CYCLE_MAIN[2], pold, pnew, true);
					}
					else
					{
						pt = pnew;
					}
					if (Jp())
					{
						apdat_.DrawNumImageComma(g, 78, pt, r + icon_size - 2, sy + 2, 0, 0, 4);
						apdat_.DrawSeb(g, r + 15, sy + 3, apdat_.resCom2_.seb[78], apdat_.resCom2_.img[105], 18);
					}
					else
					{
						apdat_.DrawNumImageComma(g, 78, pt, r + icon_size - 2 + 10, sy + 2, 0, 0, 4);
						apdat_.DrawSeb(g, r + 15 + 10, sy + 3, apdat_.resCom2_.seb[78], apdat_.resCom2_.img[105], 18);
					}
				}
				else if (i == 1)
				{
					pold = FanActData.GetFanDispParam(temp_assist, 1);
					pnew = FanActData.GetFanDispParam(temp_assist + temp_addAssist, 1);
					int bgw = 52;
					int pbgw = 0;
					int dr = 0;
					if (bonus_f_cnt < BONUS_F_CYCLE[0] + BONUS_F_CYCLE_MAIN[1])
					{
						dr = pold;
					}
					else if (bonus_f_cnt >= BONUS_F_CYCLE[0] + BONUS_F_CYCLE_MAIN[1] && bonus_f_cnt < BONUS_F_CYCLE[0] + BONUS_F_CYCLE_MAIN[2])
					{
						dr = GameUtil.RateConvert(bonus_f_cnt - BONUS_F_CYCLE[0], BONUS_F_CYCLE_MAIN[1], BONUS_F_CYCLE_MAIN[2], pold, pnew, true);
					}
					else
					{
						dr = pnew;
					}
					apdat_.DrawNumImage(g, 78, dr, r + 22, sy + 2, 0, 4);
					// The assist value 0 to 100 becomes a bar 0 to 50 pixels long.
					pbgw = GameUtil.RateConvert(dr, 0, 100, 0, bgw - 2, true);
					g.DrawImage(apdat_.resCom2_.img[129], r + 48 - 101, sy + 4 - 2, 0, 0, 52, 10);
					g.DrawImage(apdat_.resCom2_.img[129], r + 48 + 1 - 101, sy + 5 - 2, 1, 10, pbgw, 8);
				}
				else if (i == 2)
				{
					pold = FanActData.GetFanDispParam(temp_nameValue, 2);
					pnew = FanActData.GetFanDispParam(temp_nameValue + temp_addNameValue, 2);
					int pt = 0;
					if (bonus_f_cnt < BONUS_F_CYCLE[0] + BONUS_F_CYCLE_MAIN[1])
					{
						pt = pold;
					}
					else if (bonus_f_cnt >= BONUS_F_CYCLE[0] + BONUS_F_CYCLE_MAIN[1] && bonus_f_cnt < BONUS_F_CYCLE[0] + BONUS_F_CYCLE_MAIN[2])
					{
						pt = GameUtil.RateConvert(bonus_f_cnt - BONUS_F_CYCLE[0], BONUS_F_CYCLE_MAIN[1], BONUS_F_CYCLE_MAIN[2], pold, pnew, true);
					}
					else
					{
						pt = pnew;
					}
					if (Jp())
					{
						apdat_.DrawNumImage(g, 78, pt, 163 - 40, sy + 2, 0, 2);
					}
					else
					{
						apdat_.DrawNumImage(g, 78, pt, 163, sy + 2, 0, 4);
					}
				}
				// Rows that changed show their gain. Before frame 55 the label pops in row by row,
				// starting at frames 33, 38 and 43 for rows 0, 1 and 2.
				if (bonus_f_cnt >= BONUS_F_CYCLE[0])
				{
					int addv = pnew - pold;
					if (addv == 0)
					{
						continue;
					}
					if (bonus_f_cnt < BONUS_F_CYCLE[0] + BONUS_F_CYCLE_MAIN[0])
					{
						int timebase = 12;
						int dy1 = 10 - 5 * i;
						int timeS = bonus_f_cnt - BONUS_F_CYCLE[0] - (BONUS_F_CYCLE_MAIN[0] - dy1 - timebase);
						if (timeS >= 0)
						{
							float vspeed = GameUtil.SetVStop(-6f, timebase / 2);
							float a = GameUtil.SetAStop(-6f, timebase / 2);
							dy = (int)(sy + 2 + vspeed * timeS + a * timeS * (timeS + 1) / 2f);
							if (dy >= sy + 2)
							{
								dy = (sy + 2);
							}
							SubForm.Draw_upParam(g, 35, rx + 201, dy, addv);
						}
					}
					else
					{
						SubForm.Draw_upParam(g, 35, rx + 201, sy + 2, addv);
					}
				}
			}
			GameView.AddTouch(2);
		}

		public void Draw_bonusIncome(Graphics g)
		{
			apdat_.DrawWindow(g, 228, 204, 0, "収支情報");
			apdat_.DrawBox(g, 15, 55, 225, 201);
			int x = 0;
			int x2 = 0;
			int y = 0;
			Font fnt = g.GetFont(null);
			string str = "観客数";
			// The label width, 8 pixels per attendance digit and fixed padding are added up so the
			// header can be centred on x 120.
			int sizex = fnt.StringWidth(str) + 10 + AppData.GetFig(customerNum[0]) * 8 + 10 + 8;
			if (En())
			{
				sizex -= 18;
			}
			y = 51;
			g.SetColor(SubForm.SC_WINDOW_BLUE);
			g.DrawString(str, 120 - sizex / 2, y);
			x2 = y;
			apdat_.DrawNumImageComma(g, 78, customerNum[0], 120 - sizex / 2 + (fnt.StringWidth(str) + 10), x2 + 1, 0, 0, 1);
			apdat_.DrawSeb(g, 120 - sizex / 2 + 46 + (AppData.GetFig(customerNum[0]) * 8 + 10), x2 + 2, apdat_.resCom2_.seb[78], apdat_.resCom2_.img[105], 18);
			x = 20;
			y = 72;
			g.SetColor(SubForm.SC_WINDOW_BLUE);
			g.DrawString("項目一覧", 42, y);
			g.DrawString("収支", 191, y, 2);
			g.SetColor(Graphics.GetColorOfRGB(146, 184, 247));
			g.DrawLine(x, y + 12 + 2, x + 210 - 12, y + 12 + 2, 1);
			x = 20;
			y = 95;
			string[] declare = new string[]{"チケット", "賞金", "ｸﾞｯｽﾞ販売", "ｽﾎﾟﾝｻｰ", "選手給料"};
			x2 = 210 + 6;
			string tstr = string.Empty;
			for (int i = 0; i < 5; i++)
			{
				int rowY = y + 18 * i;
				tstr = LT(declare[i]);
				if (i == 3)
				{
					tstr += LT("", (long)bonus_sponsorNum);
				}
				g.SetColor(SubForm.SC_WINDOW_BLACK);
				g.DrawString(tstr, x, rowY);
				if (i == 0)
				{
					if (!En())
					{
						SubForm.Draw_multiParam(g, 35, x + 51, rowY + 1, udat_.ticketPrice_, 1);
						int keepX = AppData.GetFig(udat_.ticketPrice_) * 8 + 8 + 5;
						apdat_.DrawSeb(g, x + 51 + keepX, rowY + 1, apdat_.resCom2_.seb[35], apdat_.resCom2_.img[103], 12);
					}
					else
					{
						apdat_.DrawSeb(g, x + 51, rowY + 1, apdat_.resCom2_.seb[35], apdat_.resCom2_.img[103], 16);
						apdat_.DrawMoney(g, 35, udat_.ticketPrice_ / 100, x + 51 + 10 + 4, rowY + 1, 0, 0, 1, false);
					}
				}
				if (i != 4)
				{
					g.SetColor(Graphics.GetColorOfRGB(199, 223, 148));
					g.DrawLine(x, rowY + 12 + 2, x + 210 - 12, rowY + 12 + 2, 1);
				}
				g.SetColor(SubForm.SC_WINDOW_BLACK);
				if (i == 0)
				{
					// Row i counts from 0 to its value between BONUS_IN_CYCLE[i − 1] and
					// BONUS_IN_CYCLE[i] (row 0 from frame 0). Earlier rows show their final value
					// and later rows show 0. Row 4 shows its expense in red.
					if (bonus_in_cnt < BONUS_IN_CYCLE[i])
					{
						int tv = GameUtil.RateConvert(bonus_in_cnt, 0, BONUS_IN_CYCLE[i], 0, bonus_in_param[i][0], true);
						int tv2 = GameUtil.RateConvert(bonus_in_cnt, 0, BONUS_IN_CYCLE[i], 0, bonus_in_param[i][1], true);
						g.SetColor(SubForm.SC_WINDOW_BLUE);
						g.DrawString(YEN("万", tv), x2, rowY, 4);
					}
					else
					{
						g.SetColor(SubForm.SC_WINDOW_BLUE);
						g.DrawString(YEN("万", bonus_in_param[i][0]), x2, rowY, 4);
					}
				}
				else
				{
					if (bonus_in_cnt < BONUS_IN_CYCLE[i - 1])
					{
						if (i == 4)
						{
							g.SetColor(SubForm.SC_WINDOW_RED);
						}
						else
						{
							g.SetColor(SubForm.SC_WINDOW_BLUE);
						}
						g.DrawString(YEN("万", 0), x2, rowY, 4);
					}
					else if (bonus_in_cnt >= BONUS_IN_CYCLE[i - 1] && bonus_in_cnt < BONUS_IN_CYCLE[i])
					{
						int tv = GameUtil.RateConvert(bonus_in_cnt, BONUS_IN_CYCLE[i - 1], BONUS_IN_CYCLE[i], 0, bonus_in_param[i][0], true);
						int tv2 = GameUtil.RateConvert(bonus_in_cnt, BONUS_IN_CYCLE[i - 1], BONUS_IN_CYCLE[i], 0, bonus_in_param[i][1], true);
						if (i == 4)
						{
							g.SetColor(SubForm.SC_WINDOW_RED);
							g.DrawString(YEN("万", tv2), x2, rowY, 4);
						}
						else
						{
							g.SetColor(SubForm.SC_WINDOW_BLUE);
							g.DrawString(YEN("万", tv), x2, rowY, 4);
						}
					}
					else
					{
						if (i == 4)
						{
							g.SetColor(SubForm.SC_WINDOW_RED);
							g.DrawString(YEN("万", bonus_in_param[i][1]), x2, rowY, 4);
						}
						else
						{
							g.SetColor(SubForm.SC_WINDOW_BLUE);
							g.DrawString(YEN("万", bonus_in_param[i][0]), x2, rowY, 4);
						}
					}
				}
			}
			x = 20;
			y = 189;
			g.SetColor(Graphics.GetColorOfRGB(146, 184, 247));
			g.DrawLine(x, y - 4, x + 210 - 12, y - 4, 1);
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			g.DrawString("合計", x, y);
			int ax = 0;
			// ax is the row still animating, and the total adds only the rows before it. At
			// counter 50, ax is 2 and rows 0 and 1 are summed; after 130 rows 0 to 4 are.
			for (int i = 0; i < BONUS_IN_CYCLE.Length; i++)
			{
				if (bonus_in_cnt < BONUS_IN_CYCLE[i] || i == BONUS_IN_CYCLE.Length - 1)
				{
					ax = i;
					break;
				}
			}
			int addv = 0;
			for (int i = 0; i < ax; i++)
			{
				if (ax >= bonus_in_param.Length)
				{
					break;
				}
				addv += bonus_in_param[i][0];
				addv -= bonus_in_param[i][1];
			}
			if (addv >= 0)
			{
				g.SetColor(SubForm.SC_WINDOW_BLUE);
			}
			else
			{
				g.SetColor(SubForm.SC_WINDOW_RED);
			}
			g.DrawString(YEN("万", addv), x2, y, 4);
			if (state_ == STATE_BONUS_INCOME2)
			{
				x = 120;
				y = 214;
				if (select_ == 0)
				{
					g.SetColor(SubForm.SC_WINDOW_SELECT);
					g.FillRect(x - 20, y, 40, 16);
				}
				g.SetColor(SubForm.SC_WINDOW_BLACK);
				g.DrawString("次へ", x, y + 2, 2);
				if ((select_ == 0) && (state_ == STATE_BONUS_INCOME2))
				{
					apdat_.resCom2_.seb[60].Draw(g, x - 20 - 4, y + 10 - 1, apdat_.resCom2_.img, - 1);
				}
			}
			GameView.AddTouch(2);
		}

		/// <summary>
		/// Draws the team names in the top bar. Both are bright during match and intro states.
		/// Otherwise phases 14 and 15 grey out the first team's name and other phases grey out the
		/// second.
		/// </summary>
		private void Draw_topBar(Graphics g)
		{
			TeamData tdat = apdat_.tData_[udat_.gm_.teamId_[0]];
			TeamData etdat = apdat_.tData_[udat_.gm_.teamId_[1]];
			int offy = 4;
			int team1NameX = GetDrawTBAROff(TBARTYPE_T1_NAME);
			int team2NameX = GetDrawTBAROff(TBARTYPE_T2_NAME);
			Graphics gx = g;
			if (state_ == STATE_MAIN || state_ == STATE_PRI_MAIN || state_ == STATE_STADIUM || state_ == STATE_STADIUM_FADEOUT)
			{
				gx.SetColor(Graphics.GetColorOfRGB(214, 241, 255));
				gx.DrawString(tdat.name_, team1NameX, offy, 2);
				gx.DrawString(etdat.name_, team2NameX, offy, 2);
			}
			else if (udat_.phase_ == 14 || udat_.phase_ == 15)
			{
				gx.SetColor(Graphics.GetColorOfRGB(128, 128, 128));
				gx.DrawString(tdat.name_, team1NameX, offy, 2);
				gx.SetColor(Graphics.GetColorOfRGB(214, 241, 255));
				gx.DrawString(etdat.name_, team2NameX, offy, 2);
			}
			else
			{
				gx.SetColor(Graphics.GetColorOfRGB(214, 241, 255));
				gx.DrawString(tdat.name_, team1NameX, offy, 2);
				gx.SetColor(Graphics.GetColorOfRGB(128, 128, 128));
				gx.DrawString(etdat.name_, team2NameX, offy, 2);
			}
			UpdateOffscreenTopBar(g, false);
		}

		public void Draw_matchElse(Graphics g)
		{
			apdat_.DrawWindow(g, 228, 204, 0, "試合結果");
			apdat_.DrawBox(g, 15, 55, 225, 201);
			int y = 0;
			int x = 0;
			int baseY = 0;
			// A null result means no next round, and only a single label is drawn.
			int[] mode = udat_.GetNextBattleLeagueIndex(udat_.league_setu_);
			if (mode == null)
			{
				baseY = 50;
				g.SetColor(SubForm.SC_WINDOW_BLACK);
				g.DrawString("終節", 51, baseY, 2);
				return ;
			}
			baseY = 51;
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			g.DrawString(LT("第<0>節", (long)(udat_.league_setu_ + 1)), 120, baseY, 2);
			baseY = 72;
			bool fightFlgWin = false;
			bool fightFlgLose = false;
			for (int i = 0; i < udat_.league_fightCombi_.Length; i++)
			{
				fightFlgWin = false;
				fightFlgLose = false;
				if (udat_.league_fightResult_[i][0] > udat_.league_fightResult_[i][1])
				{
					fightFlgWin = true;
				}
				if (udat_.league_fightResult_[i][0] < udat_.league_fightResult_[i][1])
				{
					fightFlgLose = true;
				}
				y = baseY + 20 * i;
				LeagueData ld = apdat_.leagueData_[udat_.selectLeagueId_];
				int mida = udat_.league_fightCombi_[i][0];
				int midb = udat_.league_fightCombi_[i][1];
				int ma = ld.matchEnemy_[mida];
				int mb = ld.matchEnemy_[midb];
				TeamData maTD = apdat_.tData_[ma];
				TeamData mbTD = apdat_.tData_[mb];
				apdat_.DrawSeb(g, 20, y, apdat_.resCom2_.seb[28], apdat_.resCom2_.img[33], maTD.uniform_);
				apdat_.DrawSeb(g, 209, y, apdat_.resCom2_.seb[28], apdat_.resCom2_.img[33], mbTD.uniform_);
				// Team id 0 gets a highlight box and blue text. Other teams are brown when they
				// won the pairing and grey otherwise, and the winning score uses number set 35.
				if (ma == 0)
				{
					g.SetColor(Graphics.GetColorOfRGB(210, 255, 158));
					g.FillRect(32, y - 2, 60, 16);
					g.SetColor(Graphics.GetColorOfRGB(67, 72, 255));
				}
				else if (fightFlgWin)
				{
					g.SetColor(Graphics.GetColorOfRGB(92, 51, 31));
				}
				else
				{
					g.SetColor(Graphics.GetColorOfRGB(144, 144, 144));
				}
				g.DrawString(maTD.name2_, 62, y, 2);
				if (mb == 0)
				{
					g.SetColor(Graphics.GetColorOfRGB(210, 255, 158));
					g.FillRect(148, y - 2, 60, 16);
					g.SetColor(Graphics.GetColorOfRGB(67, 72, 255));
				}
				else if (fightFlgLose)
				{
					g.SetColor(Graphics.GetColorOfRGB(92, 51, 31));
				}
				else
				{
					g.SetColor(Graphics.GetColorOfRGB(144, 144, 144));
				}
				g.DrawString(mbTD.name2_, 178, y, 2);
				if (fightFlgWin)
				{
					apdat_.DrawNumImage(g, 35, udat_.league_fightResult_[i][0], 106, y + 2, 0, 2);
				}
				else
				{
					apdat_.DrawNumImage(g, 78, udat_.league_fightResult_[i][0], 106, y + 2, 0, 2);
				}
				if (fightFlgLose)
				{
					apdat_.DrawNumImage(g, 35, udat_.league_fightResult_[i][1], 120 + 15, y + 2, 0, 2);
				}
				else
				{
					apdat_.DrawNumImage(g, 78, udat_.league_fightResult_[i][1], 120 + 15, y + 2, 0, 2);
				}
				apdat_.DrawSeb(g, 120 - 4, y + 2, apdat_.resCom2_.seb[78], apdat_.resCom2_.img[103], 15);
			}
			x = 120;
			baseY = 214;
			if (select_ == 0)
			{
				g.SetColor(SubForm.SC_WINDOW_SELECT);
				g.FillRect(x - 20, baseY, 40, 16);
			}
			GameView.AddTouch(2);
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			g.DrawString("次へ", x, baseY + 2, 2);
			if (select_ == 0)
			{
				apdat_.resCom2_.seb[60].Draw(g, x - 20 - 4, baseY + 10 - 1, apdat_.resCom2_.img, - 1);
			}
		}

		public void Draw_newPlayerLv(Graphics g)
		{
			apdat_.DrawWindow(g, 228, 204, 0, "ボーナス");
			apdat_.DrawBox(g, 15, 55, 225, 201);
			int y = 0;
			int x = 0;
			int cellX = 0;
			int cellY = 0;
			y = 51;
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			apdat_.DrawExp(g, 81, y + 2);
			g.DrawString("獲得", 120 + 20, y);
			// The header counts the experience gain up over frames 0 to 40.
			int ap = GameUtil.RateConvert(stateCnt_, PBONUS_NP_LV_TIME[0], PBONUS_NP_LV_TIME[1], 0, PBONUS_NP_LV_ADDEXP, true);
			apdat_.DrawNumImage(g, 35, string.Empty, ap, string.Empty, 120, y + 1, 0, 2);
			x = 22 - 1 - 2;
			y = 70;
			for (int i = 0; i < 11; i++)
			{
				// Eleven cells in two columns of six: i / 6 picks the column and i % 6 the row, so
				// i = 7 lands at (119, 93).
				cellX = x + i / 6 * 100;
				cellY = y + (i % 6) * 23;
				PlayerData epd = (PlayerData)udat_.memberPDataist_.ElementAt(i);
				g.SetColor(Graphics.GetColorOfRGB(199, 223, 148));
				g.DrawRect(cellX, cellY, 100, 23);
				if (bonus_softKey == 0)
				{
					g.SetColor(Graphics.GetColorOfRGB(192, 212, 153));
					g.FillRect(cellX + 5, cellY + 4, 16, 16);
					g.SetColor(Graphics.GetColorOfRGB(233, 240, 219));
					g.DrawRect(cellX + 5, cellY + 4, 15, 15);
					g.ClipRect(cellX + 5, cellY + 4, 13, 15, true);
					udat_.SetDispPlayerData(0, udat_.selectUniform_, epd.faceImg_, 0, 1);
					udat_.DrawDispPlayer(g, cellX + 13, cellY + 25);
					g.PopClip();
					apdat_.DrawSeb(g, cellX + 16 + 5, cellY + 5 + 1, apdat_.resCom2_.seb[47], apdat_.resCom2_.img[51], epd.role_);
				}
				else
				{
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					SubForm.SetFontSize(g, 10);
					if (!En())
					{
						g.DrawString(epd.name_, cellX + 5 + 1, cellY + 5 + 1);
					}
					else
					{
						g.DrawString(epd.name_, cellX + 5 + 1 - 2, cellY + 5 + 1 + 1);
					}
					SubForm.ResetFontSize(g);
				}
				if (select_ == 0)
				{
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString("Lv:", cellX + 45 + 5, cellY + 4);
					if (epd.temp_anime > 0)
					{
						// During a level-up the digit slides down from −12 to 0. At multiples of
						// 10 both digits roll; otherwise only the ones digit is clipped and
						// rolled.
						int tresy = GameUtil.RateConvert(epd.temp_anime, PBONUS_NP_LV_SANIME, 0, - PBONUS_NP_LV_SANIME, 0, true);
						if (epd.temp_lv % 10 == 0)
						{
							g.ClipRect(cellX + 89 - 20, cellY + 4, 20, 12, true);
							apdat_.DrawNumImage(g, 79, string.Empty, epd.temp_lv, string.Empty, cellX + 89, cellY + 4 + tresy, 0, 4);
							g.PopClip();
						}
						else
						{
							if (epd.temp_lv / 10 > 0)
							{
								apdat_.DrawNumImage(g, 79, string.Empty, epd.temp_lv / 10, string.Empty, cellX + 89 - 10, cellY + 4, 0, 4);
							}
							g.ClipRect(cellX + 89 - 10, cellY + 4, 10, 12, true);
							apdat_.DrawNumImage(g, 79, string.Empty, epd.temp_lv, string.Empty, cellX + 89, cellY + 4 + tresy, 0, 4);
							g.PopClip();
						}
					}
					else
					{
						apdat_.DrawNumImage(g, 79, string.Empty, epd.temp_lv, string.Empty, cellX + 89, cellY + 4, 0, 4);
					}
					int ep = 0;
					int epe = PlayerData.GetNextLvUpExp(epd.temp_lv);
					int rx = 0;
					// The exp bar maps temp_exp from 0 to the next level's requirement onto 0 to
					// 42 pixels.
					rx = GameUtil.RateConvert(epd.temp_exp, ep, epe, 0, 42, true);
					g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
					g.FillRect(cellX + 45 + 5, cellY + 15 + 2, 44, 4);
					g.SetColor(Graphics.GetColorOfRGB(10, 149, 46));
					g.DrawRect(cellX + 45 + 5, cellY + 15 + 2, 43, 3);
					g.SetColor(Graphics.GetColorOfRGB(92, 255, 7));
					g.FillRect(cellX + 45 + 5 + 1, cellY + 15 + 1 + 2, rx, 2);
				}
				else
				{
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					if (!En())
					{
						apdat_.DrawNumImage(g, 79, string.Empty, epd.actscoreScore_, string.Empty, cellX + 62 + 2 + 16, cellY + 5 + 1, 0, 4);
						g.DrawString("点", cellX + 62 + 2 + 16 + 2, cellY + 5 + 1);
					}
					else
					{
						apdat_.DrawNumImage(g, 79, string.Empty, epd.actscoreScore_, string.Empty, cellX + 62 + 2 + 16 - 2, cellY + 5 + 1, 0, 4);
						g.DrawString("点", cellX + 62 + 2 + 16 + 2 - 2, cellY + 5 + 1);
					}
				}
				// The level-up marker blinks, visible for 10 ticks out of every 20.
				if (epd.temp_lvUp && (stateCnt_ % 20 / 10) == 0)
				{
					apdat_.resCom2_.DrawSeb(g, cellX + 23, cellY + 25 - 1, 94, 0);
				}
			}
			x = 80;
			cellY = 214;
			if (select_ == 0)
			{
				g.SetColor(SubForm.SC_WINDOW_SELECT);
				g.FillRect(x - 20, cellY, 40, 16);
			}
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			g.DrawString("次へ", x, cellY + 2, 2);
			if ((select_ == 0) && (stateCnt_ >= PBONUS_NP_LV_TIME[3]))
			{
				apdat_.resCom2_.seb[60].Draw(g, x - 20 - 4, cellY + 10 - 1, apdat_.resCom2_.img, - 1);
			}
			if (!En())
			{
				x = 160;
				if (select_ == 1)
				{
					g.SetColor(SubForm.SC_WINDOW_SELECT);
					g.FillRect(x - 20, cellY, 40, 16);
				}
				g.SetColor(SubForm.SC_WINDOW_BLACK);
				g.DrawString("採点", x, cellY + 2, 2);
			}
			else
			{
				x = 170;
				if (select_ == 1)
				{
					g.SetColor(SubForm.SC_WINDOW_SELECT);
					g.FillRect(x - 25, cellY, 50, 16);
				}
				g.SetColor(SubForm.SC_WINDOW_BLACK);
				g.DrawString("採点", x, cellY + 2, 2);
			}
			if ((select_ == 1) && (stateCnt_ >= PBONUS_NP_LV_TIME[3]))
			{
				apdat_.resCom2_.seb[60].Draw(g, x - 20 - 4, cellY + 10 - 1, apdat_.resCom2_.img, - 1);
			}
			// Before frame 95 the whole screen is one touch area. After it, the two buttons become
			// touch areas whose type masks to 131072, writing the button index into select_.
			if (stateCnt_ < PBONUS_NP_LV_TIME[3])
			{
				GameView.AddTouch(2);
			}
			else
			{
				int bw = 50;
				for (int i = 0; i < 2; i++)
				{
					cellX = 80 - bw / 2 + 80 * i;
					GameView.AddTouch(g, 3, cellX + SubForm.DLGSEL_TRECT[i][0], cellY + SubForm.DLGSEL_TRECT[i][1], bw + SubForm.DLGSEL_TRECT[i][2], 16 + SubForm.DLGSEL_TRECT[i][3], 131072 | i);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
		}

		public void Draw_newPlayerPopular(Graphics g)
		{
			apdat_.DrawWindow(g, 228, 204, 0, "ボーナス");
			apdat_.DrawBox(g, 15, 55, 225, 201);
			int y = 0;
			int x = 0;
			int cellX = 0;
			int cellY = 0;
			y = 51;
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			g.DrawString("人気UP", 120, y, 2);
			x = 22 - 3;
			y = 70;
			for (int i = 0; i < 11; i++)
			{
				cellX = x + i / 6 * 100;
				cellY = y + (i % 6) * 23;
				PlayerData epd = (PlayerData)udat_.memberPDataist_.ElementAt(i);
				g.SetColor(Graphics.GetColorOfRGB(199, 223, 148));
				g.DrawRect(cellX, cellY, 100, 23);
				if (bonus_softKey == 0)
				{
					g.SetColor(Graphics.GetColorOfRGB(192, 212, 153));
					g.FillRect(cellX + 5, cellY + 4, 16, 16);
					g.SetColor(Graphics.GetColorOfRGB(233, 240, 219));
					g.DrawRect(cellX + 5, cellY + 4, 15, 15);
					g.ClipRect(cellX + 5, cellY + 4, 13, 15, true);
					udat_.SetDispPlayerData(0, udat_.selectUniform_, epd.faceImg_, 0, 1);
					udat_.DrawDispPlayer(g, cellX + 13, cellY + 25);
					g.PopClip();
					apdat_.DrawSeb(g, cellX + 16 + 5, cellY + 5 + 1, apdat_.resCom2_.seb[47], apdat_.resCom2_.img[51], epd.role_);
				}
				else
				{
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString(epd.name_, cellX + 5 + 1, cellY + 5 + 1);
				}
				if (select_ == 0)
				{
					if (stateCnt_ < PBONUS_NP_LV_POPULAR[0])
					{
					}
					else if ((stateCnt_ >= PBONUS_NP_LV_POPULAR[0]) && (stateCnt_ < PBONUS_NP_LV_POPULAR[2]))
					{
						// The gain label slides from −12 to 0 between frames 10 and 22. After 47,
						// the value counts from the stored popularity to it plus the gain; the
						// real value changes only on confirm in _update.
						int sc = GameUtil.RateConvert(stateCnt_, PBONUS_NP_LV_POPULAR[0], PBONUS_NP_LV_POPULAR[1], - 12, 0, true);
						g.ClipRect(cellX + 45 + 7, cellY + 5, 40, 16, true);
						SubForm.Draw_upParam(g, 35, cellX + 89, cellY + 7 + sc, PBONUS_NP_LV_GETPOPULAR);
						g.PopClip();
					}
					else
					{
						int pop = GameUtil.RateConvert(stateCnt_, PBONUS_NP_LV_POPULAR[2], PBONUS_NP_LV_POPULAR[3], epd.popularP_, epd.popularP_ + PBONUS_NP_LV_GETPOPULAR, true);
						apdat_.DrawNumImage(g, 35, string.Empty, pop, string.Empty, cellX + 89, cellY + 7, 0, 4);
					}
				}
				else
				{
					apdat_.DrawNumImage(g, 30, string.Empty, epd.actscoreScore_, string.Empty, cellX + 62 + 2 + 16, cellY + 5 + 1, 0, 4);
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString("点", cellX + 62 + 2 + 16 + 2, cellY + 5 + 1);
				}
			}
			x = 120;
			cellY = 214;
			if (select_ == 0)
			{
				g.SetColor(SubForm.SC_WINDOW_SELECT);
				g.FillRect(x - 20, cellY, 40, 16);
			}
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			g.DrawString("次へ", x, cellY + 2, 2);
			if (select_ == 0)
			{
				apdat_.resCom2_.seb[60].Draw(g, x - 20 - 4, cellY + 10 - 1, apdat_.resCom2_.img, - 1);
			}
		}

		public void Draw_newPlayerReserach(Graphics g)
		{
			apdat_.DrawWindow(g, 228, 204, 0, "ボーナス");
			apdat_.DrawBox(g, 15, 55, 225, 201);
			int y = 0;
			int x = 0;
			int cellX = 0;
			int cellY = 0;
			y = 51;
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			g.DrawString("研究ﾎﾟｲﾝﾄの獲得", 120, y, 2);
			x = 22 - 3;
			y = 70;
			for (int i = 0; i < 11; i++)
			{
				cellX = x + i / 6 * 100;
				cellY = y + (i % 6) * 23;
				PlayerData epd = (PlayerData)udat_.memberPDataist_.ElementAt(i);
				g.SetColor(Graphics.GetColorOfRGB(199, 223, 148));
				g.DrawRect(cellX, cellY, 100, 23);
				if (bonus_softKey == 0)
				{
					g.SetColor(Graphics.GetColorOfRGB(192, 212, 153));
					g.FillRect(cellX + 5, cellY + 4, 16, 16);
					g.SetColor(Graphics.GetColorOfRGB(233, 240, 219));
					g.DrawRect(cellX + 5, cellY + 4, 15, 15);
					g.ClipRect(cellX + 5, cellY + 4, 13, 15, true);
					udat_.SetDispPlayerData(0, udat_.selectUniform_, epd.faceImg_, 0, 1);
					udat_.DrawDispPlayer(g, cellX + 13, cellY + 25);
					g.PopClip();
					apdat_.DrawSeb(g, cellX + 16 + 5, cellY + 5 + 1, apdat_.resCom2_.seb[47], apdat_.resCom2_.img[51], epd.role_);
				}
				else
				{
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					SubForm.SetFontSize(g, 9);
					if (!En())
					{
						g.DrawString(epd.name_, cellX + 5 + 1, cellY + 5 + 1);
					}
					else
					{
						g.DrawString(epd.name_, cellX + 5 + 1 - 4, cellY + 5 + 1 + 1);
					}
					SubForm.ResetFontSize(g);
				}
				if (select_ == 0)
				{
					g.DrawImage(apdat_.resCom2_.img[165], cellX + 42 + 1, cellY + 2);
					// Row i starts 16 ticks after the previous row, at frame 10 + 16 × i. Up to
					// three dots appear over 42 frames, then the reward slides in from −20 over
					// the next 20 frames, or image 164 is shown when the research kind is −1.
					int timec = stateCnt_ - PBONUS_NP_LV_TRAINING1[0] - i * 16;
					if (timec < 0)
					{
					}
					else if (timec < PBONUS_NP_LV_T_GET[0])
					{
						int amax = GameUtil.RateConvert(timec, 0, PBONUS_NP_LV_T_GET[0], 0, 4, true);
						amax = (amax >= 4) ? 3 : amax;
						g.SetColor(SubForm.SC_WINDOW_BLACK);
						for (int j = 0; j < amax; j++)
						{
							g.DrawString("・", cellX + 56 + j * 12, cellY + 7);
						}
					}
					else if ((epd.bonus_research[0] != - 1))
					{
						int yy = GameUtil.RateConvert(timec, PBONUS_NP_LV_T_GET[0], PBONUS_NP_LV_T_GET[1], - 20, 0, true);
						g.ClipRect(cellX + 42 + 1, cellY + 2, 56, 20, true);
						apdat_.DrawSeb(g, cellX + 51 + 1, cellY + 4 + yy, apdat_.resCom2_.seb[83], apdat_.resCom2_.img[94], epd.bonus_research[0]);
						apdat_.DrawNumImage(g, 78, epd.bonus_research[1], cellX + 81 + 1, cellY + 7 + yy, 0, 2);
						g.PopClip();
						g.DrawImage(apdat_.resCom2_.img[163], cellX + 51 + 10 + 1, cellY + 16);
					}
					else
					{
						g.DrawImage(apdat_.resCom2_.img[164], cellX + 46 + 1, cellY + 6);
					}
				}
				else
				{
					apdat_.DrawNumImage(g, 79, string.Empty, epd.actscoreScore_, string.Empty, cellX + 62 + 2 + 16, cellY + 5 + 1, 0, 4);
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString("点", cellX + 62 + 2 + 16 + 2, cellY + 5 + 1);
				}
			}
			x = 120;
			cellY = 214;
			if (select_ == 0)
			{
				g.SetColor(SubForm.SC_WINDOW_SELECT);
				g.FillRect(x - 20, cellY, 40, 16);
			}
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			g.DrawString("次へ", x, cellY + 2, 2);
			if (select_ == 0)
			{
				apdat_.resCom2_.seb[60].Draw(g, x - 20 - 4, cellY + 10 - 1, apdat_.resCom2_.img, - 1);
			}
			GameView.AddTouch(2);
		}

		/// <summary>
		/// Home attendance comes from the evaluation's ideal sales and ticket rate divided by the
		/// ticket price. Away attendance comes from the opponent's fan_. Both move between −10% and
		/// +10% at random: 20000 with a roll of 15 becomes 21000.
		/// </summary>
		public void SetCustomerNum()
		{
			int eva = GetEvaCumstomer(true);
			int idealSalse = udat_.GetIdealSalse(eva);
			float w = udat_.GetTicketSalseRate(eva);
			int salCustomer = (int)(idealSalse * w);
			long psc = salCustomer * 10000L / udat_.ticketPrice_;
			customerNum[0] = (int)psc;
			TeamData etd = apdat_.tData_[udat_.gm_.teamId_[1]];
			customerNum[1] = GameUtil.RateConvert(etd.fan_, 0, 1000, 0, CUSTOMER_MAX, true);
			customerNum[0] = customerNum[0] - customerNum[0] * 10 / 100 + customerNum[0] * GameUtil.Random(20) / 100;
			customerNum[1] = customerNum[1] - customerNum[1] * 10 / 100 + customerNum[1] * GameUtil.Random(20) / 100;
			int nowStadiumSize = 0;
			// Stadium 0 caps attendance at 40000 and stadium 1 at 20000; other stadiums are not
			// capped.
			if (stadiumId_ == 0)
			{
				nowStadiumSize = 40000;
			}
			else if (stadiumId_ == 1)
			{
				nowStadiumSize = 20000;
			}
			else
			{
				nowStadiumSize = System.Int32.MaxValue;
			}
			customerNum[0] = AppData.ClampMax(customerNum[0], nowStadiumSize);
			customerNum[1] = AppData.ClampMax(customerNum[1], nowStadiumSize);
			// Both counts are rounded down to a multiple of 10, so 21037 becomes 21030.
			customerNum[0] -= customerNum[0] % 10;
			customerNum[1] -= customerNum[1] % 10;
		}

		/// <summary>
		/// Fetches the singletons if they are not yet set, so it can be called before Init. Without
		/// a match, the opponent's potential counts as 0 and the away fan rate is used.
		/// </summary>
		public int GetEvaCumstomer(bool isMatch)
		{
			if (udat_ == null)
			{
				udat_ = UserData.GetInstance();
			}
			if (apdat_ == null)
			{
				apdat_ = AppData.GetInstance();
			}
			TeamData etdat = apdat_.tData_[udat_.gm_.teamId_[1]];
			int popularTotal = 0;
			for (int i = 0; i < 11; i++)
			{
				PlayerData pd = (PlayerData)udat_.memberPDataist_.ElementAt(i);
				popularTotal += pd.popularP_;
			}
			int evaFan = FanActData.GetFanEvaToCommonValue(0);
			int evaAssist = FanActData.GetFanEvaToCommonValue(1);
			int evaName = FanActData.GetFanEvaToCommonValue(2);
			int warPTemp = 0;
			int popularAverage = popularTotal / 11;
			if (isMatch)
			{
				warPTemp = etdat.warPotential_;
			}
			float fanRate = 0;
			// Assist scales the fan value from 75% to 100% at home and from 50% to 100% otherwise.
			if (isMatch && udat_.gm_.homeAway_ == 0)
			{
				fanRate = GameUtil.RateConvert((float)evaAssist, 0f, 1000f, 75f / 100f, 1f, true);
				evaFan = (int)(evaFan * fanRate);
			}
			else
			{
				fanRate = GameUtil.RateConvert((float)evaAssist, 0f, 1000f, 50f / 100f, 1f, true);
				evaFan = (int)(evaFan * fanRate);
			}
			// Weighted mean over the four inputs. With fan 800, name 400, potential 300 and
			// popularity 60: (400 + 40 + 15 + 6) / 0.75 gives 614.
			int eva = (int)((w_fan * evaFan + w_nameValue * evaName + w_enemyWP * warPTemp + w_sumPopular * popularAverage) / (w_fan + w_nameValue + w_enemyWP + w_sumPopular));
			return eva;
		}

		/// <summary>
		/// Prize money: the match prize on a win plus the victory prize when the league or quest is
		/// won. Join modes other than 0 and 1 earn nothing.
		/// </summary>
		public int GetMatchPrice()
		{
			int mode = udat_.GetMatchInfoJoin();
			int money = 0;
			if (mode == 0)
			{
				LeagueData ld = apdat_.leagueData_[udat_.selectLeagueId_];
				if (udat_.gm_.score_[0] > udat_.gm_.score_[1])
				{
					money += ld.matchPrize_;
				}
				if (LeagueData.IsVictoryLeague())
				{
					money += ld.victoryPrize_;
				}
				return money;
			}
			else if (mode == 1)
			{
				QuestMatchData qmd = apdat_.qmData_[udat_.selectQmId_];
				if (udat_.gm_.score_[0] > udat_.gm_.score_[1])
				{
					money += qmd.matchPrize_;
				}
				if (QuestMatchData.IsVictoryQuestMatch())
				{
					money += qmd.victoryPrize_;
				}
				return money;
			}
			return 0;
		}

		/// <summary>
		/// Goods income needs a tenant with the goods id. It is then attendance × the tenant's rate
		/// / 10000.
		/// </summary>
		public int GetGoodsPrice()
		{
			bool isOwner = false;
			for (int i = 0; i < udat_.tenants_.Length; i++)
			{
				Tenant tenant = udat_.tenants_[i];
				if (tenant.tenantDataId_ == TenantData.TENANT_ID_GOODS)
				{
					isOwner = true;
					break;
				}
			}
			if (!isOwner)
			{
				return 0;
			}
			TenantData td = apdat_.tenantData_[TenantData.TENANT_ID_GOODS];
			float rate = td.GetGoodsIncomeRate();
			int salesAmount = (int)(customerNum[0] * rate / 10000f);
			return salesAmount;
		}

		/// <summary>
		/// Adds up the income of every sponsor in state 2, the same state GetSponsorNum counts.
		/// </summary>
		public int GetSponsorPrice()
		{
			if (apdat_ == null)
			{
				apdat_ = AppData.GetInstance();
			}
			int allIncome = 0;
			for (int i = 0; i < apdat_.sponsorData_.Length; i++)
			{
				SponsorData sd = apdat_.sponsorData_[i];
				if (sd.state_ == 2)
				{
					allIncome += sd.GetIncome();
				}
			}
			return allIncome;
		}

		public int GetSponsorNum()
		{
			int count = 0;
			for (int i = 0; i < apdat_.sponsorData_.Length; i++)
			{
				SponsorData sd = apdat_.sponsorData_[i];
				if (sd.state_ == 2)
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Sums the salaries of the first 11 members.
		/// </summary>
		public int GetPlayersSalary()
		{
			int salary = 0;
			for (int i = 0; i < 11; i++)
			{
				PlayerData pd = (PlayerData)udat_.memberPDataist_.ElementAt(i);
				salary += pd.GetSallay();
			}
			return salary;
		}

		/// <summary>
		/// Returns a shared buffer that the next call overwrites, so callers must read it at once.
		/// </summary>
		private int[] GetScaleRange()
		{
			getScaleRange_tmp[0] = GetScaleMin();
			getScaleRange_tmp[1] = GetScaleMax();
			return getScaleRange_tmp;
		}

		private int GetScaleMin()
		{
			if (view_.GetGameWidth() > 240)
			{
				return 75;
			}
			return 60;
		}

		private int GetScaleMax()
		{
			return 200;
		}

		/// <summary>
		/// Clamps to the scale range and does nothing if the result is unchanged. Otherwise the
		/// offscreen is marked for a full redraw.
		/// </summary>
		private void SetScale(int scale)
		{
			int[] range = GetScaleRange();
			scale = AppData.Clamp(scale, range[0], range[1]);
			if (scale == scale_)
			{
				return;
			}
			int w0 = GetGameWidth();
			int h0 = GetGameHeight();
			scale_ = scale;
			ResetOffscreen();
		}

		/// <summary>
		/// Screen width divided by scale_/100. At 240 pixels, scale 120 gives 200 and scale 60
		/// gives 400.
		/// </summary>
		public int GetGameWidth()
		{
			return (view_.GetGameWidth() - VIEW_X) * 100 / scale_;
		}

		public int GetGameHeight()
		{
			return (view_.GetGameHeight() - VIEW_Y) * 100 / scale_;
		}

		internal Vector3D touchCameraSpeed_ = new Vector3D();

		internal Vector3D touchCameraDecimal_ = new Vector3D();

		internal FastVector touchCameraPoint_ = new FastVector();

		/// <summary>
		/// Only the upper 16 bits of type pick the value, so 131072 | 1 reads select_. Scroll
		/// values come from udat_ during the edit state and from this form otherwise.
		/// </summary>
		public override int GetTouchValue(int type, int index)
		{
			type = (int)(type & 4294901760L);
			switch (type)
			{
			case 131072:
				return select_;

			case 262144:
				if (state_ == STATE_EDIT)
				{
					return udat_.scrollValue_;
				}
				return scrollValue_;

			default:
				return base.GetTouchValue(type, index);
			}
		}

		/// <summary>
		/// Scroll values are always stored on this form, including during the edit state.
		/// </summary>
		public override void SetTouchValue(int type, int value)
		{
			type = (int)(type & 4294901760L);
			switch (type)
			{
			case 131072:
				select_ = value;
				break;

			case 262144:
				scrollValue_ = value;
				break;

			default:
				base.SetTouchValue(type, value);
				break;
			}
		}

		/// <summary>
		/// Touch id 17 goes to the camera handler and returns false. Every other id returns true.
		/// </summary>
		public override bool OnTouchEvent(TouchEvent e)
		{
			switch (e.component.id)
			{
			case 17:
				OnTouchCamera(e.type, e.component.value, e);
				return false;

			default:
				return true;
			}
		}

		private int[] getScaleRange_tmp = new int[2];

		internal bool touchDragCamera_;

		internal bool touchBuildDrag_;

		public void OnTouchCamera(int type, int v, TouchEvent e)
		{
			// Drag deltas are converted into game pixels. A 30-pixel drag at scale 150 becomes 20.
			float dx = e.dx * 100 / scale_;
			float dy = e.dy * 100 / scale_;
			switch (type)
			{
			case 1:
				// During a camera drag, the speed is the delta relative to the first stored touch
				// point, and any fractional carry is reset.
				if (touchCameraPoint_.Size() > 0 && touchDragCamera_)
				{
					int[] pPos = (int[])touchCameraPoint_.FirstElement();
					touchCameraSpeed_.Set((int)dx - pPos[0], 0, (int)dy - pPos[1]);
					touchCameraDecimal_.Set(0, 0, 0);
				}
				break;

			case 12:
				touchBuildDrag_ = false;
				// Pinch updates the accumulator and cancels build and camera drags. Values above
				// 100 lose the padding but stay at least 100, so 130 maps to 100 and 150 to 110.
				pinchScaleValue_ = AppData.Clamp(pinchScaleValue_ + e.pinch, GetScaleMin(), GetScaleMax() + PINCH_SACLE_PADDING);
				int org = pinchScaleValue_;
				if (org > 100)
				{
					org = AppData.ClampMin(org - PINCH_SACLE_PADDING, 100);
				}
				SetScale(org);
				touchDragCamera_ = false;
				break;
			}
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
