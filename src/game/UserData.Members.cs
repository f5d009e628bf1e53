using System;
using data;
using form;
using java.io;
using java.lang;
using java.util;
using kairo.unity.m3d4.util3d;
using kairo.unity.ui;
using kairo.unity.util;
using main;

namespace game
{
	// UserData's members that the other files use: the club's changing state, the edit screen's
	// layout tables and the rules behind them.
	public partial class UserData
	{
		//============================================================================
		//	constants
		//============================================================================
		// Popup message ids (index of POPUP_MEM).
		public const int POPUPMEM_ID_E_TRAINING = 23;
		public const int POPUPMEM_ID_E_TENANT = 24;
		public const int POPUPMEM_ID_E_SVISOR = 26;
		public const int POPUPMEM_ID_CON_SPONSOR = 27;
		public const int POPUPMEM_ID_E_NVALUE = 18;
		public const int POPUPMEM_ID_E_NVALUE_DECRE = 19;
		public const int POPUPMEM_ID_STREN_TAREA = 33;
		public const int POPUPMEM_ID_FANACT_START = 35;
		public const int POPUPMEM_ID_CHANGE_POLICY = 37;

		public static readonly string[] POPUP_MEM = {
			"お知らせがあります", "資金<0>を獲得しました", "トレード候補が増えました", "トレードの話が届きました",
			"<0>が加入しました", "<0>に参加できます", "カップ戦に参加できます", "全選手の経験値+<0>",
			"全選手のﾊﾟﾜｰ+<0>", "全選手のｽﾋﾟｰﾄﾞ+<0>", "全選手のﾃｸﾆｯｸ+<0>", "全選手のｽﾀﾐﾅ+<0>",
			"全選手のｾｰﾌﾞ+<0>", "全選手のｵｰﾗ+<0>", "ファン+<0>", "ファン<0>",
			"応援+<0>", "応援<0>", "知名度+<0>", "知名度<0>",
			"チーム評価+<0>", "チーム評価<0>", "スポンサーの話が届きました", "特別練習「<0>」ができます",
			"<0>を建設できます", "ファン活動「<0>」ができます", "新しい監督の候補がいます", "<0>と契約しました",
			"<0>", "今年もよろしくお願いします", "<0>がLv<1>になりました", "<0>を建設しました",
			"<0>を強化しました", "練習場「<0>」を強化しました", "スタジアム「<0>」を強化しました", "<0>を開始しました",
			"<0>", "練習方針を変更しました", "<0>が使えるようになりました"
		};

		// Edit menu: formation, members, player info, coach, trades (cursor et_cur[0]).
		public static readonly string[] MENU_STR = { "ﾌｫｰﾒｰｼｮﾝ", "ﾒﾝﾊﾞｰ", "選手情報", "監督", "ﾄﾚｰﾄﾞ" };
		public static readonly string[] HELP_STR = {
			"ﾌｫｰﾒｰｼｮﾝとﾀｲﾌﾟを変更します。", "試合に出るﾒﾝﾊﾞｰを入れ替えます。", "選手の情報を確認します。",
			"監督の情報を確認します。", "他のﾁｰﾑの選手を獲得します。"
		};
		public static readonly string[] FORMATIONTYPE_STR = { "ﾊﾞﾗﾝｽ", "攻撃的", "守備的" };

		// Edit screen layout: each table holds {x, y} for the resting place [0] and the place it
		// slides to or from [1].
		public const int EDIT_FOR_W = 213;
		public const int EDIT_FOR_H = 95;
		public const int EDIT_MEM_W = 212;
		public static readonly int[] EMDM_ANIME_TIME = { 6, 60 };
		public static readonly int[][] EDIT_POS_MENU = { new int[] { 16, 52 }, new int[] { 16, 250 } };
		public static readonly int[][] EDIT_POS_MENU_SOC = { new int[] { 16, 50 }, new int[] { 16, 250 } };
		public static readonly int[][] EDIT_POS_MENU_ENE = { new int[] { 16, 50 }, new int[] { -224, 50 } };
		public static readonly int[][] EDIT_POS_MENU_F = { new int[] { 26, 56 }, new int[] { 26, 250 } };
		public static readonly int[][] EDIT_POS_MENU_M = { new int[] { 14, 28 }, new int[] { 14, 250 } };
		public static readonly int[][] EDIT_POS_TOPHELP_F = { new int[] { 16, 36 }, new int[] { 16, 36 } };
		public static readonly int[][] EDIT_POS_TOPHELP_M = { new int[] { 16, 36 }, new int[] { 16, -20 } };
		public static readonly int[][] EDIT_POS_FOR_F = { new int[] { 13, 110 }, new int[] { 13, 124 } };
		public static readonly int[][] EDIT_POS_FOR_M = { new int[] { 13, 110 }, new int[] { 13, 140 } };
		public static readonly int[][] EDIT_POS_FOR_ENE = { new int[] { 13, 124 }, new int[] { -227, 124 } };
		public static readonly int[][] EDIT_POS_ENE_FOR = { new int[] { 253, 124 }, new int[] { 13, 124 } };
		public static readonly int[][] EDIT_POS_ENE_MENU = { new int[] { 256, 60 }, new int[] { 16, 60 } };
		// Label positions around the parameter graph, one per physical parameter.
		public static readonly int[][] GRAPH_POS = {
			new int[] { -4, -34 }, new int[] { 21, -14 }, new int[] { 13, 16 }, new int[] { -21, 16 }, new int[] { -29, -14 }
		};
		private const int GRAPH_R = 20;

		public static readonly string[] RANK_NAME = { "駆け出し", "新鋭", "中堅", "実力派", "強豪", "名門", "超一流", "伝説" };
		public static readonly string[] RECORD_NAME = { "試合", "施設", "ｽﾎﾟﾝｻｰ", "人件費", "その他" };

		// League scores: the offence minus defence gap is spread over WARP_SUB_MIN..WARP_SUB_MAX;
		// rows are {at the gap's end, at 0} for base min, base max (hundredths of a goal), and the
		// chances of halving, doubling, +1 and -1.
		public const int WARP_SUB_MAX = 300;
		public const int WARP_SUB_MIN = -300;
		public static readonly int[][] WARPSUB_BATTLESCORE_PLUS = {
			new int[] { 50, 150 }, new int[] { 150, 350 }, new int[] { 30, 10 }, new int[] { 5, 25 }, new int[] { 10, 30 }, new int[] { 20, 5 }
		};
		public static readonly int[][] WARPSUB_BATTLESCORE_MINUS = {
			new int[] { 0, 50 }, new int[] { 50, 150 }, new int[] { 50, 30 }, new int[] { 0, 5 }, new int[] { 0, 10 }, new int[] { 40, 20 }
		};

		// Negotiation (sponsors T44, trades T55): three rounds. NEGOTIATE_RESULT_TH[i] is round i's
		// mark (1 hit, 0 miss), NEGOTIATE_RESULT_DISPVALUE the feel value before the rounds [0] and
		// after each [1..3], WAIT_TIME the percent of the meter at which each round lands.
		public static int[] NEGOTIATE_RESULT_TH = new int[3];
		public static int[] NEGOTIATE_RESULT_DISPVALUE = new int[4];
		public static readonly int[] WAIT_TIME = { 30, 60, 90 };
		// Speech balloons of the negotiator: [0] after a missed round, [1] after a hit, per round.
		public static readonly string[][] EF_FEELPT_COMMENT_ = {
			new string[] { "ご検討ください", "何とかお願いします", "もう一声いかがでしょう" },
			new string[] { "いい話でしょう!", "今が絶好の機会です!", "一緒に勝ちましょう!" }
		};
		private const int FEELPT_MOVE_TIME = 5;
		private const int FEELPT_SHOW_TIME = 20;
		private static int[] retFeelPtComment_ = new int[3];
		private static int[] retAddFeelPt_ = new int[2];

		// Talk characters of type 4 (town people): sponsor image and name.
		public int[] TALK_SCHARA_IMGINDEX = { 0, 1, 2 };
		public string[] TALK_SCHARA_NAME = { "記者", "ファン代表", "町長" };

		// Collision boxes {x, z, w, h} around a position: [0] a player, [1] a ball or goal point;
		// part 0 the body, 1 the centre, 5 the arrival box of a walk.
		private static readonly int[][][] COLLISION_DATA = {
			new int[][] { new int[] { -6, -4, 12, 8 }, new int[] { -4, -3, 8, 6 }, new int[] { -6, -4, 12, 8 }, new int[] { -6, -4, 12, 8 }, new int[] { -6, -4, 12, 8 }, new int[] { -3, -3, 6, 6 } },
			new int[][] { new int[] { -3, -2, 6, 4 }, new int[] { -3, -3, 6, 6 }, new int[] { -3, -3, 6, 6 }, new int[] { -3, -3, 6, 6 }, new int[] { -3, -3, 6, 6 }, new int[] { -3, -3, 6, 6 } }
		};
		// The same body boxes as four corners {x, y up}, for the debug outline.
		public static readonly int[][][] COLLISION_SPOS = {
			new int[][] { new int[] { -6, -4 }, new int[] { 6, -4 }, new int[] { 6, 4 }, new int[] { -6, 4 } },
			new int[][] { new int[] { -3, -3 }, new int[] { 3, -3 }, new int[] { 3, 3 }, new int[] { -3, 3 } }
		};

		// Debug switches (DebugForm) and the sprite-lab offsets moved with keys 4/5 and 7/8.
		public static int DEBUG_DISPFPS = 0;
		public static int DEBUG_MEMBERPARAM_DISP = 0;
		public static int DEBUG_SALLARY_MAX = 0;
		public static int TEST_VALUE1 = 0;
		public static int TEST_VALUE2 = 0;

		private const int TPPLAY_YEAR_NUM = 5;

		//============================================================================
		//	fields
		//============================================================================
		private static UserData instance_;
		public Canvas canvas_;
		public FormManager formMan_;
		public GameManager gm_;
		public Vector memberPDataist_ = new Vector();

		// league
		public int league_setu_;
		public int league_teamNum_;
		public int[][] league_data_;
		public int[][] league_dispOlder_;
		public int[][] league_fightCombi_;
		public int[][] league_fightResult_;
		public int[] retNextBattleData = new int[2];
		public int[] temp_param = new int[6];

		// selections
		public int selectLeagueId_;
		public int selectQmId_ = -1;
		public int selectSupervisorId_;
		public int selectFormationId_;
		public int selectFormationType_;
		public int selectUniform_;
		public int selectTrainingPolicy_;
		public int battleQmIndex_;

		// results and club figures
		public int[] matchResult_ = new int[3];
		public int matchGetGoalTotal_;
		public int matchFlgVictory_;
		public int matchInfoWeek_;
		public int matchInfoJoin_ = 2;
		public int customer_total_;
		public int[] customer_month_ = new int[12];
		public int game_matchEva_;
		public int game_winConsecutive_;
		public int ticketPrice_ = 3000;
		public int[] researchPoint_ = new int[4];
		public int[][][] records_ = JTool.MakeArray<int[][][]>(new int[] { 12, 5, 2 });
		public int[] fanParam_ = new int[3];

		// world
		public Team[] teams_;
		public Tenant[] tenants_;
		public TPlayer[] tPlayers_;
		public TBall[] tBalls_;
		public Ball ball_;
		public TPlayer tp_svisor_;
		public int tAreaLv_;
		public int tAreaRootNum_ = 1;
		public Vector tpplay_battleRecode = new Vector();
		public int[][] tpplay_stock = JTool.MakeArray<int[][]>(new int[] { TPPLAY_YEAR_NUM, 10 });

		// edit screen
		public int phase_;
		public int phaseCnt_;
		public int scrollValue_;
		public bool isSoccerForm_;
		public int[] et_cur = new int[7];
		public Vector editTest_formation = new Vector();
		public Vector editTest_fw = new Vector();
		public Vector editTest_mf = new Vector();
		public Vector editTest_df = new Vector();
		public Vector editTest_gk = new Vector();
		public Vector editTest_temp = new Vector();
		public Vector editTest_category = new Vector();
		public Vector[] editTest_team = new Vector[0];
		public int[][] editForPos = new int[0][];
		public int[][] editForPosEnemy = new int[0][];
		public int editMemDispMode;
		public int emdm_cnt;
		public int[] playerParam1 = new int[5];
		public int[] playerParam2 = new int[5];
		private Player dispPlayer_;
		private int[] dispParam_ = new int[7];

		public UserData()
		{
			instance_ = this;
			apdat_ = AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
			formMan_ = FormManager.GetInstance();
			gm_ = new GameManager();
		}

		public static UserData GetInstance()
		{
			return instance_;
		}

		// The team's evaluation rank, which caps the ticket price.
		public int teamEvaRank_
		{
			get { return GetRankIndex(); }
		}

		//============================================================================
		//	new game
		//============================================================================
		public void NewGame()
		{
			TeamData team = apdat_.tData_[0];
			memberPDataist_ = new Vector();
			for (int i = 0; i < apdat_.pData_.Length; i++) {
				if (apdat_.pData_[i].teamId_ == 0) {
					memberPDataist_.AddElement(apdat_.pData_[i]);
				}
			}
			selectFormationId_ = team.formation_;
			selectFormationType_ = team.formationType_;
			selectSupervisorId_ = 0;
			selectTrainingPolicy_ = 0;
			selectLeagueId_ = 0;
			selectQmId_ = -1;
			battleQmIndex_ = 0;
			// The first league's table stands empty until it is joined, for the screens that show it.
			SetMatchInfoJoin(0);
			matchInfoJoin_ = 2;
			matchResult_ = new int[3];
			matchGetGoalTotal_ = 0;
			matchFlgVictory_ = 0;
			customer_total_ = 0;
			customer_month_ = new int[12];
			game_matchEva_ = 0;
			game_winConsecutive_ = 0;
			ticketPrice_ = 3000;
			researchPoint_ = new int[4];
			records_ = JTool.MakeArray<int[][][]>(new int[] { 12, RECORD_NAME.Length, 2 });
			fanParam_ = new int[3];
			tpplay_battleRecode = new Vector();
			tpplay_stock = JTool.MakeArray<int[][]>(new int[] { TPPLAY_YEAR_NUM, 10 });
			tAreaLv_ = 0;
			tAreaRootNum_ = 1;
			tenants_ = new Tenant[TenantData.TENANT_ROOT.Length];
			for (int i = 0; i < tenants_.Length; i++) {
				tenants_[i] = new Tenant();
				tenants_[i].Init(TenantData.TENANT_ROOT[i]);
			}
			apdat_.mapMain_.UpdateTenantMapcip();
			phase_ = 0;
			phaseCnt_ = 0;
			scrollValue_ = 0;
			et_cur = new int[7];
			editMemDispMode = 0;
			emdm_cnt = 0;
			ReflectContinueGameData();
			Training_init();
			GetOffBus();
			StartTrainingCoat(TGroupArea.STATE_NEW_GATHER);
		}

		//============================================================================
		//	league and cup
		//============================================================================
		// 0 league, 1 cup, 2 none. Joining a league starts its table from leagueData_[selectLeagueId_];
		// joining a cup starts from its first opponent.
		public int GetMatchInfoJoin()
		{
			return matchInfoJoin_;
		}

		public void SetMatchInfoJoin(int join)
		{
			matchInfoJoin_ = join;
			matchInfoWeek_ = 0;
			if (join == 0) {
				LeagueData league_data = apdat_.leagueData_[selectLeagueId_];
				league_setu_ = 0;
				league_teamNum_ = league_data.matchEnemy_.Length;
				league_data_ = JTool.MakeArray<int[][]>(new int[] { league_teamNum_, 9 });
				league_dispOlder_ = JTool.MakeArray<int[][]>(new int[] { league_teamNum_, 3 });
				league_fightCombi_ = JTool.MakeArray<int[][]>(new int[] { league_teamNum_ / 2, 2 });
				league_fightResult_ = JTool.MakeArray<int[][]>(new int[] { league_teamNum_ / 2, 2 });
				for (int i = 0; i < league_teamNum_; i++) {
					league_data_[i][7] = i + 1;
					league_data_[i][8] = league_data.matchEnemy_[i];
					league_dispOlder_[i][0] = league_data.matchEnemy_[i];
				}
			} else if (join == 1) {
				battleQmIndex_ = 0;
			}
		}

		// Round robin by the circle method: slot 0 stays, the others turn one place a round, so
		// every pair meets once in league_teamNum_-1 rounds. Slot 0's side alternates.
		public void SetFightCombi(int setu)
		{
			int n = league_teamNum_;
			for (int k = 0; k < n / 2; k++) {
				int a = (k == 0) ? 0 : (k - 1 + setu) % (n - 1) + 1;
				int b = (n - 2 - k + setu) % (n - 1) + 1;
				if (k == 0 && setu % 2 == 1) {
					league_fightCombi_[k][0] = b;
					league_fightCombi_[k][1] = a;
				} else {
					league_fightCombi_[k][0] = a;
					league_fightCombi_[k][1] = b;
				}
			}
		}

		//============================================================================
		//	research points, event flags, rank
		//============================================================================
		public void AddResearchPoint(int type, int value)
		{
			researchPoint_[type] += value;
		}

		public void SubResearchPoint(int type, int value)
		{
			researchPoint_[type] -= value;
		}

		public bool ChResearchPoin(int type, int cost)
		{
			return researchPoint_[type] >= cost;
		}

		// Event flags are the bits of save_.ints[8], the same bits that script opcodes 7 and 8 set
		// and clear.
		public bool ChEventFlg(int bit)
		{
			return (apdat_.save_.ints[8] & bit) != 0;
		}

		public void OnEventFlg(int bit)
		{
			apdat_.save_.ints[8] |= bit;
		}

		// Rank from a team evaluation: one rank per 100 points, the first at 50.
		public int GetRankIndex(int warPotential)
		{
			return AppData.Clamp((warPotential + 50) / 100, 0, RANK_NAME.Length - 1);
		}

		public int GetRankIndex()
		{
			return GetRankIndex(apdat_.tData_[0].warPotential_);
		}

		//============================================================================
		//	tickets and customers
		//============================================================================
		// The price that suits the customers' evaluation (0..1000), in yen, 1000 to 10000.
		public int GetStandartTicketPrice(int eva)
		{
			int price = GameUtil.RateConvert(eva, 0, 1000, 1000, 10000, true);
			return price - price % 100;
		}

		// Ticket sales (in 10000 yen) when the price is the standard one.
		public int GetIdealSalse(int eva)
		{
			int customer = GameUtil.RateConvert(eva, 0, 1000, 500, SoccerForm.CUSTOMER_MAX, true);
			return (int)((long)customer * GetStandartTicketPrice(eva) / 10000);
		}

		// Share of the ideal sales that the current price brings: cheaper tickets sell more but
		// earn less, dearer ones lose customers fast.
		public float GetTicketSalseRate(int eva)
		{
			float r = (float)ticketPrice_ / GetStandartTicketPrice(eva);
			if (r <= 1f) {
				return GameUtil.RateConvert(r, 0f, 1f, 0.5f, 1f, true);
			}
			return GameUtil.RateConvert(r, 1f, 3f, 1f, 0.1f, true);
		}

		//============================================================================
		//	trial records
		//============================================================================
		// tpplay_stock[0] is this year's row: money, wins, draws, losses, four research values,
		// team rating, customers.
		public void AddTestPlayerParam(int index, int value)
		{
			tpplay_stock[0][index] += value;
		}

		// Each record is {match number, opponent*10000 + own score*100 + opponent score}.
		public void AddTPlayBattleRecode(int enemyId, int score0, int score1)
		{
			tpplay_battleRecode.AddElement(new int[] { tpplay_battleRecode.Size() + 1, enemyId * 10000 + score0 * 100 + score1 });
		}

		public void RecordAddCustomerNum(int num)
		{
			tpplay_stock[0][9] += num;
		}

		public static void Update_45v1()
		{
			Canvas c = Canvas.GetInstance();
			if (c.CheckKeyRepeat(1 << 4)) {
				TEST_VALUE1--;
			}
			if (c.CheckKeyRepeat(1 << 5)) {
				TEST_VALUE1++;
			}
		}

		public static void Update_78v2()
		{
			Canvas c = Canvas.GetInstance();
			if (c.CheckKeyRepeat(1 << 7)) {
				TEST_VALUE2--;
			}
			if (c.CheckKeyRepeat(1 << 8)) {
				TEST_VALUE2++;
			}
		}

		public static void PrintOut()
		{
			Log.Info("TEST_VALUE1 = " + TEST_VALUE1 + " TEST_VALUE2 = " + TEST_VALUE2);
		}

		//============================================================================
		//	negotiation
		//============================================================================
		// Plays out the three rounds from the partner's feel value (0..100) and difficulty: a hit
		// is likelier and every gain larger on easy partners; a hit doubles the gain.
		public void SetNegotiateResult(int feelPt, int difficult)
		{
			int chance = GameUtil.RateConvert(difficult, 0, 150, 80, 20, true);
			NEGOTIATE_RESULT_DISPVALUE[0] = feelPt;
			for (int i = 0; i < NEGOTIATE_RESULT_TH.Length; i++) {
				int add = GameUtil.RateConvert(difficult, 0, 150, 20, 5, true) + GameUtil.Random(5);
				NEGOTIATE_RESULT_TH[i] = 0;
				if (GameUtil.Random(100) < chance) {
					NEGOTIATE_RESULT_TH[i] = 1;
					add *= 2;
				}
				NEGOTIATE_RESULT_DISPVALUE[i + 1] = AppData.ClampMax(NEGOTIATE_RESULT_DISPVALUE[i] + add, 100);
			}
		}

		// The frame within the meter (0..time) at which round i lands.
		private static int GetFeelPtRoundTime(int i, int time)
		{
			return time * WAIT_TIME[i] / 100;
		}

		// The last round landed by frame cnt of a meter of time frames, or -1.
		private static int GetFeelPtRound(int cnt, int time)
		{
			int round = -1;
			for (int i = 0; i < WAIT_TIME.Length; i++) {
				if (cnt >= GetFeelPtRoundTime(i, time)) {
					round = i;
				}
			}
			return round;
		}

		// The feel value shown at frame cnt: it climbs to each round's value over a few frames.
		public static int GetFeelPtEf(int cnt, int time)
		{
			int i = GetFeelPtRound(cnt, time);
			if (i < 0) {
				return NEGOTIATE_RESULT_DISPVALUE[0];
			}
			return GameUtil.RateConvert(cnt - GetFeelPtRoundTime(i, time), 0, FEELPT_MOVE_TIME, NEGOTIATE_RESULT_DISPVALUE[i], NEGOTIATE_RESULT_DISPVALUE[i + 1], true);
		}

		// {kind, gain} of the last round while its number is shown: kind 0 none, 1 a gain, 2 the
		// gain of a hit.
		public static int[] GetAddFeelPtEf(int cnt, int time)
		{
			int i = GetFeelPtRound(cnt, time);
			retAddFeelPt_[0] = 0;
			retAddFeelPt_[1] = 0;
			if (i >= 0 && cnt - GetFeelPtRoundTime(i, time) < FEELPT_SHOW_TIME) {
				retAddFeelPt_[1] = NEGOTIATE_RESULT_DISPVALUE[i + 1] - NEGOTIATE_RESULT_DISPVALUE[i];
				if (retAddFeelPt_[1] > 0) {
					retAddFeelPt_[0] = 1 + NEGOTIATE_RESULT_TH[i];
				}
			}
			return retAddFeelPt_;
		}

		// {shown, group, entry} of the negotiator's balloon: shown while a round's number is.
		public static int[] GetFeelPtEfCommentParam(int cnt, int time)
		{
			int i = GetFeelPtRound(cnt, time);
			retFeelPtComment_[0] = 0;
			if (i >= 0 && cnt - GetFeelPtRoundTime(i, time) < FEELPT_SHOW_TIME) {
				retFeelPtComment_[0] = 1;
				retFeelPtComment_[1] = NEGOTIATE_RESULT_TH[i];
				retFeelPtComment_[2] = i;
			}
			return retFeelPtComment_;
		}

		public static string GetFeelPtEfRetStr(int feelPt)
		{
			if (feelPt >= 100) {
				return "交渉成立!";
			}
			return "交渉は不調に終わった…";
		}

		//============================================================================
		//	clear point
		//============================================================================
		// The score of the last clear: money, team evaluation, wins and customers.
		public long clearPoint_;

		// Writes what a new game after this clear carries over (read back by
		// ReflectContinueGameData): levels and training points, unlocked formations, tenant and
		// coach levels, opened trades; then takes the clear score and raises the high score
		// (sysSave_.lngs[0]) with it, unlocks the speed setting (sysSave_.ints[9]) and keeps the
		// system save.
		public void SetClearPoint()
		{
			ByteArrayOutputStream os = new ByteArrayOutputStream();
			for (int i = 0; i < apdat_.pData_.Length; i++) {
				PlayerData ppd = apdat_.pData_[i];
				StreamUtil.WriteInt(os, ppd.lv_);
				for (int j = 0; j < ppd.trainingPoint_.Length; j++) {
					StreamUtil.WriteInt(os, ppd.trainingPoint_[j]);
				}
			}
			apdat_.sysSave_.bins[0] = os.ToByteArray();
			os = new ByteArrayOutputStream();
			for (int i = 0; i < apdat_.formationData_.Length; i++) {
				StreamUtil.WriteBoolean(os, apdat_.formationData_[i].state_ >= 1);
			}
			apdat_.sysSave_.bins[1] = os.ToByteArray();
			os = new ByteArrayOutputStream();
			for (int i = 0; i < apdat_.tenantData_.Length; i++) {
				StreamUtil.WriteInt(os, apdat_.tenantData_[i].lv_);
			}
			apdat_.sysSave_.bins[2] = os.ToByteArray();
			os = new ByteArrayOutputStream();
			for (int i = 0; i < apdat_.svisorData_.Length; i++) {
				StreamUtil.WriteInt(os, apdat_.svisorData_[i].lv_);
			}
			apdat_.sysSave_.bins[3] = os.ToByteArray();
			os = new ByteArrayOutputStream();
			for (int i = 0; i < apdat_.tradeData_.Length; i++) {
				StreamUtil.WriteBoolean(os, apdat_.tradeData_[i].state_ >= 1);
			}
			apdat_.sysSave_.bins[4] = os.ToByteArray();
			clearPoint_ = apdat_.save_.lngs[0] + apdat_.tData_[0].warPotential_ * 100L + matchResult_[0] * 100L + customer_total_ / 100;
			if (clearPoint_ > apdat_.sysSave_.lngs[0]) {
				apdat_.sysSave_.lngs[0] = clearPoint_;
			}
			apdat_.sysSave_.ints[9] = 1;
			apdat_.SaveSystem();
		}

		//============================================================================
		//	edit screen
		//============================================================================
		// The pitch's top for the current phase, as Draw_edit2 places it.
		private int GetEditForOy(bool isSoccerForm)
		{
			int cnt = phaseCnt_;
			if (!isSoccerForm) {
				if (phase_ >= 1 && phase_ <= 5) { return EDIT_POS_FOR_F[1][1]; }
				if (phase_ == 9) { return GameUtil.RateConvert(cnt, 0, 4, EDIT_POS_FOR_F[0][1], EDIT_POS_FOR_F[1][1], true); }
				if (phase_ == 11 || phase_ == 12) { return GameUtil.RateConvert(cnt, 0, 4, EDIT_POS_FOR_F[1][1], EDIT_POS_FOR_F[0][1], true); }
				if (phase_ >= 6 && phase_ <= 8) { return EDIT_POS_FOR_M[1][1]; }
				if (phase_ == 10) { return GameUtil.RateConvert(cnt, 0, 4, EDIT_POS_FOR_M[0][1], EDIT_POS_FOR_M[1][1], true); }
				if (phase_ == 13) { return GameUtil.RateConvert(cnt, 0, 4, EDIT_POS_FOR_M[1][1], EDIT_POS_FOR_M[0][1], true); }
				return EDIT_POS_FOR_F[0][1];
			}
			if (phase_ >= 6 && phase_ <= 8) { return EDIT_POS_FOR_M[1][1]; }
			if (phase_ == 10) { return GameUtil.RateConvert(cnt, 0, 4, EDIT_POS_FOR_F[1][1], EDIT_POS_FOR_M[1][1], true); }
			if (phase_ == 13) { return GameUtil.RateConvert(cnt, 0, 4, EDIT_POS_FOR_M[1][1], EDIT_POS_FOR_F[1][1], true); }
			return EDIT_POS_FOR_F[1][1];
		}

		// A formation cell {row, col} as the player's foot point {x before the pitch offset, y}.
		private static void SetEditCellPos(int[] pos, int row, int col, int oy)
		{
			pos[0] = GameUtil.RateConvert(col, 0, 9, EDIT_FOR_W - 1 - 35, 35, true) + 5;
			pos[1] = oy + GameUtil.RateConvert(row, 0, 9, 2, EDIT_FOR_H - 3, true) + 9;
		}

		// Places the players drawn on the pitch: editForPos[k] = {x, y, member index} for
		// formation slot k of the formation on show (the browsed one in phases 1-5); a cell move
		// (phase 4) and a member swap (phase 8) are shown while they run. In the match the
		// opponent's formation goes into editForPosEnemy.
		public void SetEditForPos(bool isSoccerForm)
		{
			FormationData fdat = apdat_.formationData_[selectFormationId_];
			if (phase_ >= 1 && phase_ <= 5 && et_cur[1] < editTest_formation.Size()) {
				fdat = (FormationData)editTest_formation.ElementAt(et_cur[1]);
			}
			int[][] fm = fdat.formation_;
			int oy = GetEditForOy(isSoccerForm);
			editForPos = JTool.MakeArray<int[][]>(new int[] { fm.Length, 3 });
			int[] to = new int[2];
			for (int k = 0; k < fm.Length; k++) {
				SetEditCellPos(editForPos[k], fm[k][0], fm[k][1], oy);
				editForPos[k][2] = k;
				int cell = fm[k][0] * 10 + fm[k][1];
				int dst = (cell == et_cur[2]) ? et_cur[3] : (cell == et_cur[3]) ? et_cur[2] : -1;
				if (phase_ == 4 && k > 0 && dst != -1) {
					SetEditCellPos(to, dst / 10, dst % 10, oy);
					editForPos[k][0] = GameUtil.RateConvert(phaseCnt_, 0, 6, editForPos[k][0], to[0], true);
					editForPos[k][1] = GameUtil.RateConvert(phaseCnt_, 0, 6, editForPos[k][1], to[1], true);
				}
			}
			if (phase_ == 8) {
				int a = ((int[])editTest_team[et_cur[5] / 10].ElementAt(et_cur[5] % 10))[2];
				int b = ((int[])editTest_team[et_cur[6] / 10].ElementAt(et_cur[6] % 10))[2];
				for (int k = 0; k < editForPos.Length; k++) {
					if (editForPos[k][2] == a) { editForPos[k][2] = b; }
					else if (editForPos[k][2] == b) { editForPos[k][2] = a; }
				}
			}
			if (isSoccerForm) {
				int[][] efm = apdat_.formationData_[apdat_.tData_[gm_.teamId_[1]].formation_].formation_;
				editForPosEnemy = JTool.MakeArray<int[][]>(new int[] { efm.Length, 3 });
				for (int k = 0; k < efm.Length; k++) {
					SetEditCellPos(editForPosEnemy[k], efm[k][0], efm[k][1], EDIT_POS_ENE_FOR[1][1]);
					editForPosEnemy[k][2] = k;
				}
			}
		}

		// A blinking frame; alpha 0..255 sets how strongly it shows.
		public void Draw_colorRect(Graphics g, int ox, int oy, int cnt, int W, int H, int alpha)
		{
			int v = (cnt % 16 < 8) ? cnt % 8 * 32 : 255 - cnt % 8 * 32;
			g.SetColor(Graphics.GetColorOfRGB(255, v, 0, alpha));
			g.DrawRect(ox, oy, W, H);
			g.DrawRect(ox + 1, oy + 1, W - 2, H - 2);
		}

		// The person drawn by DrawDispPlayer: sprite (motion), body or uniform, face, frame (-1
		// animates), direction, role (0 keeper) and TeamData id (-1 none).
		public void SetDispPlayerData(int seb, int body, int face, int frame, int direct)
		{
			SetDispPlayerData(seb, body, face, frame, direct, 3, -1);
		}

		public void SetDispPlayerData(int seb, int body, int face, int frame, int direct, int role, int teamId)
		{
			dispParam_[0] = seb;
			dispParam_[1] = body;
			dispParam_[2] = face;
			dispParam_[3] = frame;
			dispParam_[4] = direct;
			dispParam_[5] = role;
			dispParam_[6] = teamId;
		}

		public void DrawDispPlayer(Graphics g, int x, int y)
		{
			if (dispPlayer_ == null) {
				dispPlayer_ = new Player(0);
			}
			dispPlayer_.direct_ = dispParam_[4];
			dispPlayer_.role_ = dispParam_[5];
			dispPlayer_.tData_id_ = dispParam_[6];
			dispPlayer_.sebCnt_ = (dispPlayer_.sebCnt_ + 1) % Int32.MaxValue;
			int frame = dispPlayer_.SetDrawParam(dispParam_[2], dispParam_[1], dispParam_[0], dispParam_[3]);
			dispPlayer_.Draw(g, x, y, frame, false);
		}

		// The graphs are drawn out of 100 (DrawGraph_menuElement's callers); the parameters run to
		// PlayerData.PARAM_MAX.
		public void SetPlayerParam(int[] param1, int[] param2)
		{
			playerParam1 = new int[param1.Length];
			playerParam2 = new int[param2.Length];
			for (int i = 0; i < param1.Length; i++) {
				playerParam1[i] = param1[i] * 100 / PlayerData.PARAM_MAX;
				playerParam2[i] = param2[i] * 100 / PlayerData.PARAM_MAX;
			}
		}

		// Radar graph of the parameters around (x, y): the frame, then param2 and param1 over it,
		// each value out of max.
		public void DrawGraph_menuElement(Graphics g, int x, int y, int[] param1, int[] param2, int max)
		{
			int n = param1.Length;
			int[][] pt = JTool.MakeArray<int[][]>(new int[] { 3, 2 * n });
			for (int i = 0; i < n; i++) {
				int deg = 270 + 360 * i / n;
				int v1 = AppData.Clamp(param1[i], 0, max);
				int v2 = AppData.Clamp(param2[i], 0, max);
				pt[0][i * 2] = x + (int)(GameUtil.Cos(deg) * GRAPH_R);
				pt[0][i * 2 + 1] = y + (int)(GameUtil.Sin(deg) * GRAPH_R);
				pt[1][i * 2] = x + (int)(GameUtil.Cos(deg) * GRAPH_R * v2 / max);
				pt[1][i * 2 + 1] = y + (int)(GameUtil.Sin(deg) * GRAPH_R * v2 / max);
				pt[2][i * 2] = x + (int)(GameUtil.Cos(deg) * GRAPH_R * v1 / max);
				pt[2][i * 2 + 1] = y + (int)(GameUtil.Sin(deg) * GRAPH_R * v1 / max);
			}
			int[] col = { Graphics.GetColorOfRGB(160, 160, 160), Graphics.GetColorOfRGB(255, 150, 0), Graphics.GetColorOfRGB(0, 120, 255) };
			for (int p = 0; p < 3; p++) {
				g.SetColor(col[p]);
				for (int i = 0; i < n; i++) {
					int j = (i + 1) % n;
					g.DrawLine(pt[p][i * 2], pt[p][i * 2 + 1], pt[p][j * 2], pt[p][j * 2 + 1], 1);
					if (p == 0) {
						g.DrawLine(x, y, pt[p][i * 2], pt[p][i * 2 + 1], 1);
					}
				}
			}
		}

		//============================================================================
		//	save
		//============================================================================
		private static void WriteInts(OutputStream os, int[] a)
		{
			StreamUtil.WriteInt(os, a.Length);
			for (int i = 0; i < a.Length; i++) {
				StreamUtil.WriteInt(os, a[i]);
			}
		}

		private static int[] ReadInts(InputStream stream)
		{
			int[] a = new int[StreamUtil.ReadInt(stream)];
			for (int i = 0; i < a.Length; i++) {
				a[i] = StreamUtil.ReadInt(stream);
			}
			return a;
		}

		private static void WriteIntss(OutputStream os, int[][] a)
		{
			StreamUtil.WriteInt(os, a.Length);
			for (int i = 0; i < a.Length; i++) {
				WriteInts(os, a[i]);
			}
		}

		private static int[][] ReadIntss(InputStream stream)
		{
			int[][] a = new int[StreamUtil.ReadInt(stream)][];
			for (int i = 0; i < a.Length; i++) {
				a[i] = ReadInts(stream);
			}
			return a;
		}

		// The game's changing state for SaveGame: selections, league and cup, results, money
		// records, research points, squad (player ids in slot order), facilities, trial records
		// and the training courts.
		public void Serialize(OutputStream os)
		{
			WriteInts(os, new int[] { selectLeagueId_, selectQmId_, selectSupervisorId_, selectFormationId_, selectFormationType_,
				selectUniform_, selectTrainingPolicy_, battleQmIndex_, league_setu_, league_teamNum_, matchGetGoalTotal_, matchFlgVictory_,
				matchInfoWeek_, matchInfoJoin_, customer_total_, game_matchEva_, game_winConsecutive_, ticketPrice_, tAreaLv_, tAreaRootNum_ });
			WriteIntss(os, league_data_);
			WriteIntss(os, league_dispOlder_);
			WriteIntss(os, league_fightCombi_);
			WriteIntss(os, league_fightResult_);
			WriteInts(os, matchResult_);
			WriteInts(os, customer_month_);
			WriteInts(os, researchPoint_);
			WriteInts(os, fanParam_);
			for (int i = 0; i < records_.Length; i++) {
				WriteIntss(os, records_[i]);
			}
			WriteIntss(os, tpplay_stock);
			apdat_.SerializeScripts(os, tpplay_battleRecode);
			StreamUtil.WriteInt(os, memberPDataist_.Size());
			for (int i = 0; i < memberPDataist_.Size(); i++) {
				StreamUtil.WriteInt(os, ((PlayerData)memberPDataist_.ElementAt(i)).id_);
			}
			StreamUtil.WriteInt(os, tenants_.Length);
			for (int i = 0; i < tenants_.Length; i++) {
				StreamUtil.WriteInt(os, tenants_[i].tenantDataId_);
				StreamUtil.WriteInt(os, tenants_[i].state_);
			}
			// Training courts: players, balls, coach, then every court of the areas in order.
			StreamUtil.WriteInt(os, tPlayers_.Length);
			for (int i = 0; i < tPlayers_.Length; i++) {
				tPlayers_[i].Serialize(os);
			}
			StreamUtil.WriteInt(os, tBalls_.Length);
			for (int i = 0; i < tBalls_.Length; i++) {
				tBalls_[i].Serialize(os);
			}
			tp_svisor_.Serialize(os);
			TArea[] areas = apdat_.mapMain_.tAreas_;
			for (int i = 0; i < areas.Length; i++) {
				for (int j = 0; j < areas[i].tGroupAreas_.Length; j++) {
					areas[i].tGroupAreas_[j].Serialize(os);
				}
			}
		}

		// Reads what Serialize wrote; the data tables must be loaded first.
		public void Deserialize(InputStream stream)
		{
			int[] v = ReadInts(stream);
			selectLeagueId_ = v[0];
			selectQmId_ = v[1];
			selectSupervisorId_ = v[2];
			selectFormationId_ = v[3];
			selectFormationType_ = v[4];
			selectUniform_ = v[5];
			selectTrainingPolicy_ = v[6];
			battleQmIndex_ = v[7];
			league_setu_ = v[8];
			league_teamNum_ = v[9];
			matchGetGoalTotal_ = v[10];
			matchFlgVictory_ = v[11];
			matchInfoWeek_ = v[12];
			matchInfoJoin_ = v[13];
			customer_total_ = v[14];
			game_matchEva_ = v[15];
			game_winConsecutive_ = v[16];
			ticketPrice_ = v[17];
			tAreaLv_ = v[18];
			tAreaRootNum_ = v[19];
			league_data_ = ReadIntss(stream);
			league_dispOlder_ = ReadIntss(stream);
			league_fightCombi_ = ReadIntss(stream);
			league_fightResult_ = ReadIntss(stream);
			matchResult_ = ReadInts(stream);
			customer_month_ = ReadInts(stream);
			researchPoint_ = ReadInts(stream);
			fanParam_ = ReadInts(stream);
			for (int i = 0; i < records_.Length; i++) {
				records_[i] = ReadIntss(stream);
			}
			tpplay_stock = ReadIntss(stream);
			tpplay_battleRecode = apdat_.DeserializeScripts(stream);
			memberPDataist_ = new Vector();
			for (int n = StreamUtil.ReadInt(stream), i = 0; i < n; i++) {
				memberPDataist_.AddElement(apdat_.pData_[StreamUtil.ReadInt(stream)]);
			}
			tenants_ = new Tenant[StreamUtil.ReadInt(stream)];
			for (int i = 0; i < tenants_.Length; i++) {
				tenants_[i] = new Tenant();
				tenants_[i].tenantDataId_ = StreamUtil.ReadInt(stream);
				tenants_[i].state_ = StreamUtil.ReadInt(stream);
			}
			apdat_.mapMain_.UpdateTenantMapcip();
			tPlayers_ = new TPlayer[StreamUtil.ReadInt(stream)];
			for (int i = 0; i < tPlayers_.Length; i++) {
				tPlayers_[i] = new TPlayer(0);
				tPlayers_[i].Init_training(i, 0);
				tPlayers_[i].Deserialize(stream);
			}
			tBalls_ = new TBall[StreamUtil.ReadInt(stream)];
			for (int i = 0; i < tBalls_.Length; i++) {
				tBalls_[i] = new TBall(i);
				tBalls_[i].Deserialize(stream);
			}
			tp_svisor_ = new TPlayer(0);
			tp_svisor_.Init_training(0, 0);
			tp_svisor_.Deserialize(stream);
			// Deserialize gives him the looks of the player data with his id; he is the coach.
			tp_svisor_.faceImg_ = apdat_.svisorData_[selectSupervisorId_].headImg_;
			apdat_.mapMain_.UpdateTrainingCoatNum();
			TArea[] areas = apdat_.mapMain_.tAreas_;
			for (int i = 0; i < areas.Length; i++) {
				for (int j = 0; j < areas[i].tGroupAreas_.Length; j++) {
					areas[i].tGroupAreas_[j].Deserialize(stream, areas[i]);
					areas[i].tGroupAreas_[j].Deserialize2();
				}
			}
			for (int i = 0; i < tBalls_.Length; i++) {
				tBalls_[i].Deserialize2();
			}
		}

		//============================================================================
		//	match and training objects
		//============================================================================
		public Player GetPlayer(int team, int index)
		{
			return teams_[team].players_[index];
		}

		public TPlayer GetTPlayer(int id)
		{
			return tPlayers_[id];
		}

		public int[] GetCollisionData(int type, int part)
		{
			return COLLISION_DATA[type][part];
		}

		// Builds the training areas for the grounds and the coach's policy and shares the squad
		// out among their courts in squad order, up to each drill's GetAreaMaxNum; who is left
		// over waits inside the facilities (area 0) by his ground: hidden at once, or in a change
		// routed in by the last court (TGroupArea state 14, then SetTenantIn). Each court gets
		// the balls its drill hands out.
		private void SetTrainingCoat(bool change)
		{
			apdat_.mapMain_.UpdateTrainingCoatNum();
			TArea[] areas = apdat_.mapMain_.tAreas_;
			Vector balls = new Vector();
			TGroupArea ga = null;
			int p = 0;
			for (int i = 0; i < areas.Length; i++) {
				for (int j = 0; j < areas[i].tGroupAreas_.Length; j++) {
					ga = areas[i].tGroupAreas_[j];
					int max = TGroupArea.GetAreaMaxNum(areas[i].tMode_);
					for (int g = 0; g < max && p < tPlayers_.Length; g++, p++) {
						TPlayer t = tPlayers_[p];
						t.SetTrainingId(areas[i].rootId_, areas[i].pId_, j, g);
						t.tGroupArea_ = ga;
						ga.tPlayerList_.AddElement(t);
					}
					int playerCount = ga.tPlayerList_.Size();
					int mode = areas[i].tMode_;
					int ballCount = (mode == TArea.MODE_TEKI) ? System.Math.Min(playerCount, 1) : (mode == TArea.MODE_JUMP) ? 0 : (mode == TArea.MODE_GOAL) ? System.Math.Max(playerCount - 1, 0) : playerCount;
					for (int b = 0; b < ballCount; b++) {
						TBall ball = new TBall(balls.Size());
						ball.Init_training(ga);
						ball.pos_ = new Vector3D(ga.centerPos_.x_, 0, ga.centerPos_.z_);
						ga.tBallList_.AddElement(ball);
						balls.AddElement(ball);
					}
				}
			}
			for (; p < tPlayers_.Length; p++) {
				TPlayer t = tPlayers_[p];
				t.SetTrainingId(t.trainingId_[TPlayer.TID_ROOT], 0, 0, 0);
				if (change) {
					t.tGroupArea_ = ga;
					ga.tPlayerList_.AddElement(t);
				} else {
					t.tGroupArea_ = null;
					t.flag_ = BitUtil.On(t.flag_, 1);
				}
			}
			tBalls_ = new TBall[balls.Size()];
			for (int i = 0; i < tBalls_.Length; i++) {
				tBalls_[i] = (TBall)balls.ElementAt(i);
			}
		}

		// The courts start again in state: every player on a court stops; in GATHER he walks to
		// his start from where he stands, in TRAINING_STOP the court changes over to him
		// (UpdateTrainingChange). The coach walks his beat.
		private void StartTrainingCoat(int state)
		{
			for (int i = 0; i < tPlayers_.Length; i++) {
				if (tPlayers_[i].tGroupArea_ != null) {
					tPlayers_[i].StopTraining();
				}
			}
			TArea[] areas = apdat_.mapMain_.tAreas_;
			for (int i = 0; i < areas.Length; i++) {
				for (int j = 0; j < areas[i].tGroupAreas_.Length; j++) {
					areas[i].tGroupAreas_[j].ChangeState(state);
				}
			}
			tp_svisor_.ClearScript();
			tp_svisor_.AddCommandSvisorAct();
		}

		// The squad's training players (tPlayers_[i] for memberPDataist_ slot i), the coach and
		// the courts.
		public void Training_init()
		{
			tPlayers_ = new TPlayer[memberPDataist_.Size()];
			for (int i = 0; i < tPlayers_.Length; i++) {
				tPlayers_[i] = new TPlayer(0);
				tPlayers_[i].Init_training(i, ((PlayerData)memberPDataist_.ElementAt(i)).id_);
				((PlayerData)memberPDataist_.ElementAt(i)).SetGameData(tPlayers_[i]);
				tPlayers_[i].trainingPriority_ = (i < 11) ? TPlayer.TRAININT_PRIORITY_STAMEM : TPlayer.TRAININT_PRIORITY_SUB;
				tPlayers_[i].pos_.Set(MapMain.MOVE_POINT[TPlayer.POINT_ATRI_HISASI_4]);
			}
			SupervisorData sdat = apdat_.svisorData_[selectSupervisorId_];
			tp_svisor_ = new TPlayer(0);
			tp_svisor_.Init_training(tPlayers_.Length, 0);
			tp_svisor_.faceImg_ = sdat.headImg_;
			tp_svisor_.bodyImg_ = sdat.bodyImg_;
			tp_svisor_.pos_.Set(MapMain.MOVE_POINT[8]);
			SetTrainingCoat(false);
		}

		// The layout changes (the coach's policy, the training ground's level or extension, the
		// squad at T73): the courts are laid out again, SetTrainingId keeping each player's old
		// place, and go TRAINING_STOP, then TRAINING_CHANGE, which routes him from his old place
		// to his new one.
		public void ChangeTraining()
		{
			SetTrainingCoat(true);
			StartTrainingCoat(TGroupArea.STATE_NEW_TRAINING_STOP);
		}

		// A court in TRAINING_STOP or TRAINING_CHANGE goes on once all its players stand idle:
		// to TRAINING_CHANGE, then, when they have come, to its drill's start.
		public void UpdateTrainingChange(TGroupArea ga)
		{
			if (ga.state_ != TGroupArea.STATE_NEW_TRAINING_STOP && ga.state_ != TGroupArea.STATE_NEW_TRAINING_CHANGE) {
				return;
			}
			for (int i = 0; i < ga.tPlayerList_.Size(); i++) {
				if (((TPlayer)ga.tPlayerList_.ElementAt(i)).script_.Size() > 0) {
					return;
				}
			}
			if (ga.state_ == TGroupArea.STATE_NEW_TRAINING_STOP) {
				ga.ChangeState(TGroupArea.STATE_NEW_TRAINING_CHANGE);
			} else {
				ga.SetPlayerGatherPos();
				ga.state_ = TGroupArea.STATE_NEW_GATHER;
			}
		}

		// The squad comes back by bus (after a match, and at T73): the players on the courts get
		// off at the club gate, and the courts change over to them.
		public void Init_bus()
		{
			GetOffBus();
			ChangeTraining();
		}

		private void GetOffBus()
		{
			for (int i = 0; i < tPlayers_.Length; i++) {
				if (tPlayers_[i].tGroupArea_ != null) {
					tPlayers_[i].pos_.Set(MapMain.MOVE_POINT[6]);
				}
			}
		}

		// The player has walked into the facility (hidden): he leaves his court and waits at its
		// door, as those left over in SetTrainingCoat.
		public void SetTenantIn(TPlayer tPlayer)
		{
			if (tPlayer.tGroupArea_ != null) {
				tPlayer.tGroupArea_.tPlayerList_.RemoveElement(tPlayer);
			}
			tPlayer.tGroupArea_ = null;
			tPlayer.pos_.Set(MapMain.MOVE_POINT[TPlayer.POINT_ATRI_HISASI_4]);
		}
	}
}
