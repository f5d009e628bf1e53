/*
 * Defines the constants, lookup tables and state for a multi-purpose game window, and the static
 * factories that build dialogs, waits, system messages, talk scenes and event forms. The integer
 * held in type_ selects the window's behaviour. Each factory creates an instance, sets type_ and
 * fills only the fields its kind reads. Depending on the kind, that is button labels split from a
 * tab-separated string, a configured TextLayout, or parallel arrays of event ids and texts. Talk
 * and event factories parse tab-separated records, replacing placeholders through
 * StringUtil.Replace before splitting. Static tables and several static writable fields are shared
 * by every instance.
 */
using System;
using kairo.unity.m3d4;
using kairo.unity.m3d4.util3d;
using kairo.unity.ui;
using kairo.unity.util;
using java.lang;
using java.util;
using game;
using data;
using main;
using form;

namespace form
{
	public partial class SubForm : MyFormBase{
		
		/// <summary>
		/// Printed by ToString together with err_method; it stays 0 unless something assigns it.
		/// </summary>
		private int err_line;
		
		private string err_method = string.Empty;
		
		/// <summary>
		/// Form kinds stored in type_ and chosen by the constructors and factories. The values run
		/// from 0 to 80 with no gaps or repeats, so a new kind needs a fresh number. TYPE_FADEIN
		/// and TYPE_FADEOUT (24, 25) are separate kinds from TYPE_FADE_IN, TYPE_FADE_OUT and their
		/// 2 variants.
		/// </summary>
		public const int TYPE_TALK = 0;
        public const int TYPE_DIALOG = 1;
        public const int TYPE_DIALOG_CHARA = 2;
        public const int TYPE_MAIN_MENU = 3;
        public const int TYPE_MAIN_MENU_SOCCER = 4;
        public const int TYPE_GAME_MENU = 5;
        public const int TYPE_TEAM_MENU = 6;
        public const int TYPE_CLUB_MANAGE = 7;
        public const int TYPE_SETTING_MENU = 8;
        public const int TYPE_ACTION_MENU = 9;
        public const int TYPE_LIST_MENU = 10;
        public const int TYPE_INFO_MENU = 11;
        public const int TYPE_SYSTEM_MENU = 12;
        public const int TYPE_EVENT = 13;
        public const int TYPE_CONFIG = 14;
        public const int TYPE_MANUAL = 15;
        public const int TYPE_SAVE = 16;
        public const int TYPE_NEWS = 17;
        public const int TYPE_WAIT = 18;
        public const int TYPE_CLEARPOINT = 19;
        public const int TYPE_ENDING = 20;
        public const int TYPE_NO_MYMENU = 21;
        public const int TYPE_SAVE_MENU = 22;
        public const int TYPE_DIALOG_SYSTEM = 23;
        public const int TYPE_FADEIN = 24;
        public const int TYPE_FADEOUT = 25;

        public const int TYPE_TEAMEDIT = 26;
        public const int TYPE_MEMBERINFO = 27;
        public const int TYPE_MEMBERINFO_BENCH = 28;
        public const int TYPE_MEMBERINFO2 = 29;
        public const int TYPE_MEMBERINFO_MINI = 30;
        public const int TYPE_MEMBERINFO_DISMISSAL = 31;
        public const int TYPE_MEMBERINFO_EXPLAIN_P = 32;
        
        public const int TYPE_LEAGUEINFO = 33;
        public const int TYPE_LEAGUESELECT2 = 34;
        public const int TYPE_LEAGUESELECT3 = 35;
        public const int TYPE_MATCHNEXT = 36;
        public const int TYPE_MATCHEND = 37;
        public const int TYPE_MATCH_VICTORY = 38;

        public const int TYPE_FAN_FANACT = 39;
        public const int TYPE_FAN_FANACT2 = 40;
        public const int TYPE_FAN_FANACT_EF2 = 41;
        public const int TYPE_FAN_SPONSOR = 42;
        public const int TYPE_FAN_SPONSOR2 = 43;
        public const int TYPE_FAN_SPONSOR_EF2 = 44;
        public const int TYPE_FAN_TRAINING_TOP = 45;
        public const int TYPE_FAN_TRAINING_T = 46;
        public const int TYPE_FAN_TRAINING_P = 47;
        public const int TYPE_FAN_TRAINING_EF2 = 48;
        public const int TYPE_FAN_TRAINING_EF3 = 49;
        public const int TYPE_SUPERVISOR_DATA = 50;
        public const int TYPE_SUPERVISOR_CHANGE = 51;
        public const int TYPE_SUPERVISOR_YEAREND = 52;
        public const int TYPE_TRADELIST = 53;
        public const int TYPE_TRADELIST_CHECK = 54;
        public const int TYPE_TRADELIST_EF = 55;
        public const int TYPE_TRADELIST_SUCCESS = 56;
        public const int TYPE_EDITFORMATION_PRINT = 57;
        public const int TYPE_GAME_QUESTMATCH_LIST = 58;
        public const int TYPE_GAME_QUESTMATCH_LIST2 = 59;
        public const int TYPE_TENANT_STRENGTH = 60;
        public const int TYPE_TENANT_VAC = 61;
        public const int TYPE_TENANT_VAC2 = 62;
        public const int TYPE_TENANT_STRENGTH2 = 63;
        public const int TYPE_TENANT_LVUP = 64;
        public const int TYPE_TENANT_INFO = 65;
        public const int TYPE_TENANT_DESTRUCT = 66;
        public const int TYPE_TEAM_INFO = 67;
        public const int TYPE_TICKET_PRICE = 68;
        public const int TYPE_FADE_OUT = 69;
        public const int TYPE_FADE_IN = 70;

        public const int TYPE_NEWGAME = 71;
        public const int TYPE_HUMANR_PLAYER = 72;
        public const int TYPE_TRAINING_INIT = 73;
        public const int TYPE_INCOME = 74;
        public const int TYPE_FADE_OUT2 = 75;
        public const int TYPE_FADE_IN2 = 76;
        public const int TYPE_FANBONUS_HISTORY = 77;

        public const int TYPE_GAME_BUS = 78;
        public const int TYPE_GAME_TOMATCH = 79;
        public const int TYPE_GAME_CHANGESTATE = 80;

        /// <summary>
        /// Menu item ids; each value is also the index of that item's label in MENU_STR, so
        /// MENU_SAVE = 20 reads セーブ and MENU_TITLE = 29 reads the last entry. Renumbering one of
        /// these requires reordering MENU_STR to match.
        /// </summary>
        private const int MENU_GAME = 0;
        private const int MENU_TRAINING = 1;
        private const int MENU_MANAGE = 2;
        private const int MENU_TEAM = 3;
        private const int MENU_INFO = 4;
        private const int MENU_SYSTEM = 5;

        private const int MENU_LEAGUE = 6;
        private const int MENU_EXHIBITION_MATCH = 7;
        private const int MENU_QUEST_MATCH = 8;
        private const int MENU_ABSTAIN = 9;
        private const int MENU_NEXTMATCH = 10;

        private const int MENU_MEMBER = 11;
        private const int MENU_TRADE = 12;
        private const int MENU_SVISOR = 13;

        private const int MENU_FAN_ACT = 14;
        private const int MENU_TENANT = 15;
        private const int MENU_SPONSOR = 16;

        private const int MENU_TEAMINFO = 17;
        private const int MENU_FANBONUS_HISTORY = 18;
        private const int MENU_INCOME = 19;

        private const int MENU_SAVE = 20;
        private const int MENU_CONFIG = 21;
        private const int MENU_TUTORIAL = 22;
        private const int MENU_RANKING = 23;
        private const int MENU_EXIT = 24;
        
        private const int MENU_SOCCEREND = 25;

        private const int MENU_CONTINUE = 26;   
        private const int MENU_NEWGAME = 27;
        private const int MENU_DELETE = 28;
        private const int MENU_TITLE = 29;

        /// <summary>
        /// Two button labels separated by a tab. InitDialog splits on the tab, giving a two-button
        /// dialog with the first label at index 0.
        /// </summary>
        public const string BUTTONSTR_HAI_IIE = "はい\tいいえ";

        /// <summary>
        /// Twenty-seven offsets that start at 13, drop to 0, bounce up to 3 and settle back at 0.
        /// This is an instance field, so each form allocates its own copy.
        /// </summary>
        private int[] EVENT_HAPPY_ANIME_OY = new int[]{ 13,11,10,9,7,6,5,4,3,2,1,0,0,0,0,0,1,1,2,3,3,2,2,1,1,0,0};
        /// <summary>
        /// Twenty-five offsets that sink from 0 to 7 and ease back to 3. This table is shorter than
        /// the happy one, so an index stepped through both must be bounded by each array's own
        /// length.
        /// </summary>
        private int[] EVENT_SAD_ANIME_OY = new int[] { 0,0,1,1,2,2,3,4,4,5,5,6,6,7,7,6,5,4,3,2,1,1,1,2,3};

        public const int EVENT_HAPPY = 0;
        public const int EVENT_UNHAPPY = 1;
        public const int EVENT_SPECIAL = 2;
        public const int EVENT_END = 3;

        private const int NEWS_LINES = 6;
        
        /// <summary>
        /// Character kinds for talk forms; MakeTalkForm(int, string) parses field 0 of a talk
        /// record into humanCharaType_.
        /// </summary>
        public const int TALK_CHARATYPE_CHARA = 0;
        public const int TALK_CHARATYPE_PLAYER = 1;
        public const int TALK_CHARATYPE_SPONSOR = 2;
        public const int TALK_CHARATYPE_SVISOR = 3;
        public const int TALK_CHARATYPE_SPCHARA = 4;
        
        // 定義
        public const int DEF_WSIZE_W1 = 228; //ウィンドウＳ２のサイズ
        public const int DEF_WSIZE_H1 = 204;

        public const int DEF_WSIZE_W2 = 228; //ウィンドウＳ３のサイズ
        public const int DEF_WSIZE_H2 = 176;

        public const int DEF_WSIZE_W3 = 228; //ウィンドウＳ４のサイズ
        public const int DEF_WSIZE_H3 = 176;

        public const int DEF_WSIZE_W4 = 231; //ウィンドウＳ８のサイズ
        public const int DEF_WSIZE_H4 = 185;

        public const int DEF_WSIZE_W5 = 188; //ウィンドウＳ１０のサイズ
        public const int DEF_WSIZE_H5 = 110;

        public const int DEF_WSIZE_W6 = 223; //ウィンドウＳ１６のサイズ
        public const int DEF_WSIZE_H6 = 199;

        public const int DEF_WSIZE_W7 = 210; //ウィンドウＳ１７のサイズ
        public const int DEF_WSIZE_H7 = 110;

        private const int EVENTMSG_ANIME_TIME = 60;

        private const int FA_ANIME_JTIME = 12;

        public const int TARADE_ANIME_TIME = 50;

        private const int TRA_END = 25;

        public const int SP_NEGORESULT_ANIME = 10;

        //Window表示制御用ビットフラグ
        private const int WNDFLAG_LEFT_ARW = 1;
        /// <summary>
        /// Each flag is a distinct power of two, so flags can be combined with | and tested with
        /// &amp;. For example, WNDFLAG_LEFT_ARW | WNDFLAG_BOX is 5.
        /// </summary>
        private const int WNDFLAG_RIGHT_ARW = 2;
        private const int WNDFLAG_BOX = 4;

        //Window表示用の配列添え字
        private const int WNDRET_TOP = 0;
        /// <summary>
        /// TOP through LEFT cover the outer frame and BOX_TOP through BOX_LEFT the inner box.
        /// WNDRET_BOX_END is 8, the number of slots before it, so it can size such an array.
        /// </summary>
        private const int WNDRET_RIGHT = 1;
        private const int WNDRET_BOTTOM = 2;
        private const int WNDRET_LEFT = 3;
        private const int WNDRET_BOX_TOP = 4;
        private const int WNDRET_BOX_RIGHT = 5;
        private const int WNDRET_BOX_BOTTOM = 6;
        private const int WNDRET_BOX_LEFT = 7;
        private const int WNDRET_BOX_END = 8;

        //タイトルバーの高さ（チーム編集の移動以外では不使用）
        private const int TITLE_HEIGHT = 17;

        /// <summary>
        /// The values skip 4, jumping from CP2_SELE = 3 to CP2_STBODY = 5.
        /// </summary>
        public const int CP2_MENU = 0;
        public const int CP2_KIT = 1;
        public const int CP2_HALL = 2;
        public const int CP2_SELE = 3;
        public const int CP2_STBODY = 5;

        public const string HISHOKO_NAME = "姫川チア子";
        public const string PUMPKIN_NAME = "ﾊﾟﾝﾌﾟｷﾝ商会";

        public const int MEMBERINFO_PAGE_POS = 0;
        /// <summary>
        /// 999 lies outside the 0 to 2 run closed by MEMBERINFO_PAGE_END = 3, so stepping a page
        /// from 0 up to that end never lands on it; it has to be set directly.
        /// </summary>
        public const int MEMBERINFO_PAGE_PHY = 999;
        public const int MEMBERINFO_PAGE_CATE = 1;
        public const int MEMBERINFO_PAGE_SCORE = 2;
        public const int MEMBERINFO_PAGE_END = 3;

        public const int LEAGUE_FROM_MAIN = 0;
        public const int LEAGUE_FROM_SOCCER = 1;

        /// <summary>
        /// WVIC_END is 2, the count of the slot ids before it.
        /// </summary>
        private const int WVIC_PDATAID = 0;
        private const int WVIC_WAIT = 1;
        private const int WVIC_END = 2;

        /// <summary>
        /// Lower and upper bounds for a wait value, 5 to 35.
        /// </summary>
        public const int FW_CWAIT_MAX = 35;
        public const int FW_CWAIT_MIN = 5;
        /// <summary>
        /// FW_W and FW_H match the edges below: 216 - 24 = 192 and 91 - 28 = 63. Changing an edge
        /// without the matching size, or the reverse, makes them disagree.
        /// </summary>
        public const int FW_W = 192;
        public const int FW_H = 63;
        public const int FW_LEFT_X = 24;
        public const int FW_RIGHT_X = 216;
        public const int FW_TOP_Y = 28;
        public const int FW_BOTTOM_Y = 91;

        private const int SID_TA = 0;
        private const int SID_YO = 1;
        private const int SID_NA = 2;

        /// <summary>
        /// The two horizontal endpoints are 95 apart (168 - 73).
        /// </summary>
        private const int ANIME_LEFT_X = 73;
        private const int ANIME_RIGHT_X = 168;
        private const int ANIME_Y = 146;
        private const int ANIME_ONEWAY_TIME = 28;
        private const int ANIME_KICK_TIME = 6;

        public const int ADD_TSIZE = 30;
        public const int UPARROW_OY = 13;

        private const int MOVETOBUS_START = 25;
        private const int MOVETOBUS_END = 165;

        /// <summary>
        /// WC_END is 3, the count of the WC_ slot ids before it.
        /// </summary>
        private const int WC_SEB = 0;
        private const int WC_OY = 1;
        private const int WC_F = 2;
        private const int WC_END = 3;

        private const int JAMP_TIME = 14;
        private const int JAMP_WAIT = 6;

        /// <summary>
        /// Values 0 to 9 name positions in a meterParam row, which is requested ten wide. MP_END =
        /// 10 equals that width, so it works as a count and is one past the last usable index.
        /// </summary>
        public const int MP_TIME = 0;
        public const int MP_VALUE = 1;
        public const int MP_VALUEMAX = 2;
        public const int MP_RANK = 3;
        public const int MP_RANKMAX = 4;
        public const int MP_RANKUP = 5;
        public const int MP_ADD = 6;
        public const int MP_END_VALUE = 7;
        public const int MP_END_RANK = 8;
        public const int MP_DISP_ADD = 9;
        public const int MP_END = 10;

        public const int CHARA_SEB_TATI = 0;
        public const int CHARA_SEB_SAD = 1;
        public const int CHARA_SEB_APPLAUSE = 2;

        public const int C_WAIT = 15;

        ///**********************
        //カラーパレット
        //***********************/

        //WINDOW
        public static readonly int SC_WINDOW_TITLE 		= Graphics.GetColorOfRGB(247, 253, 247);
        /// <summary>
        /// Graphics.GetColorOfRGB packs each colour when the class is first initialised. A method
        /// result cannot be const, which is why these are static readonly.
        /// </summary>
        public static readonly int SC_WINDOW_TITLE2 	= Graphics.GetColorOfRGB(44 , 54 , 105);
        public static readonly int SC_WINDOW_BLACK 		= Graphics.GetColorOfRGB(92 , 51 , 31 );
        public static readonly int SC_WINDOW_WHITE 		= Graphics.GetColorOfRGB(255, 227, 217);
        public static readonly int SC_WINDOW_RED 		= Graphics.GetColorOfRGB(255, 100, 25 );
        public static readonly int SC_WINDOW_BLUE 		= Graphics.GetColorOfRGB(0  , 100, 255);
        public static readonly int SC_WINDOW_SELECT 	= Graphics.GetColorOfRGB(255, 187, 76 );
        public static readonly int SC_WINDOW_GRAY 		= Graphics.GetColorOfRGB(156, 155, 155);

        //MENU 
        private static readonly int SC_MAINMENU_SELECT = Graphics.GetColorOfRGB(30, 30, 30);
        private static readonly int SC_MAINMENU_NOTSELECT = Graphics.GetColorOfRGB(204, 220, 228);

        /// <summary>
        /// Indexed directly by the MENU_ ids 0 to 29, so the thirty entries must stay in the same
        /// order as those constants.
        /// </summary>
        private static readonly string[] MENU_STR = new string[] {
            "試合",
            "特別な練習",
            "クラブ運営",
            "チーム編成",
            "情報を見る",
            "ｼｽﾃﾑを設定",
            "リーグ戦",
            "ｴｷｼﾋﾞｼﾞｮﾝﾏｯﾁ",
            "カップ戦",
            "棄権する",
            "(test)次の対戦",
            "作戦を設定",
            "選手の獲得",
            "監督の情報",
            "地域の活動",
            "施設の強化",
            "スポンサー",
            "チーム情報",
            "ｸﾗﾌﾞの歴史",
            "収支情報",
            "セーブ",
            "設定変更",
            "遊び方",
            "ハイスコア",
            "ｹﾞｰﾑ終了",
            "ﾀｲﾑｱｯﾌﾟ",
            "続きから",
            "最初から",
            "削除する",
            "ﾀｲﾄﾙへ",
    	};

        public static readonly string[] TROPHY_NAME = new string[] {
                string.Empty, "銅の", "銀の", "金の", "金のｶｲﾛ"
        };

        /// <summary>
        /// Nine colour names; an index from 0 to 8 picks one.
        /// </summary>
        private static readonly string[] UNIFORM_NAME = new string[] {
            "ｸﾞﾘｰﾝ", "ﾚｯﾄﾞ", "ﾋﾟﾝｸ", "ｲｴﾛｰ", "ﾊﾟｰﾌﾟﾙ", "ﾗｲﾄﾌﾞﾙｰ", "ﾌﾞﾙｰ", "ﾌﾞﾗｯｸ", "ﾎﾜｲﾄ"
    	};

        /// <summary>
        /// Five one-line descriptions, each starting with an ellipsis so it can follow a parameter
        /// label printed before it.
        /// </summary>
        private static readonly string[] PARAM_EXPLAIN1 = new string[] {
            "…ｼｭｰﾄの成功率・パスの強さ", "…走るときの早さ", "…多くの場面でのﾌﾟﾚｰの精度",
            "…転倒しにくさ","…ｺﾞｰﾙｷｰﾊﾟｰの能力"
    	};

        /// <summary>
        /// Five lines of help text with inline &lt;co=RRGGBB&gt;…&lt;/co&gt; colour spans, which
        /// show as colours only through a text renderer that interprets that markup.
        /// </summary>
        private static readonly string[] PARAM_EXPLAIN2 = new string[] {
            "選手の能力に応じてポジションの適正", "が<co=FF1800>FEDCBAのランク</co>で評価されます。",
            "<co=0A44FF>Aランク</co>に近いポジションほど実力が", "発揮されやすいです。",
            "<co=0FA5FB>ポジション配置の参考にしましょう。</co>"
    	};

        /// <summary>
        /// S_ANIME_TIME reads the last entry, 76, so this array must be declared above it. With
        /// S_SNIME_ST[4] = 140, S_ANIME_TIME works out to 10, 150, 155, 175, 180, 180 + 76 = 256
        /// and 256 + 48 = 304.
        /// </summary>
        private static readonly int[] FA_ANIME_TIME2 = new int[] { 12, 40, 66, 76 };

        /// <summary>
        /// Also read by S_ANIME_TIME, through its last entry 48; it must stay declared above it for
        /// the same reason.
        /// </summary>
        private static readonly int[] FA_ANIME_TIME3 = new int[] { 12, 22, 48 };

        private int scrollValue_ = 0;

        /// <summary>
        /// Set to true by every constructor shown.
        /// </summary>
        public bool untilActiveHide_;
        /// <summary>
        /// Static, so this animation state and the two counters below are shared by every SubForm
        /// instance. Two forms animating at once would step the same values.
        /// </summary>
        private static int anime_mode = 0;
        private static int anime_ballY = 0;
        private static int anime_cnt = 0;

        /// <summary>
        /// Static readonly initialisers run in textual order, and S_SNIME_ST reads entry 3 of this
        /// array (40), giving 10, 50, 90, 130 and 140. Moved below S_SNIME_ST, this array would
        /// still be null when read, and type initialisation would throw.
        /// </summary>
        public static readonly int[] S_ANIME_TIME2 = new int[] { 12, 16, 24, 40 };
        //セーブアニメ・シーン切り替えアニメに使用

        //(試合前イベント)試合前イベント移行に必要なS_ANIME_TIMEの時間 []
        public static readonly int[] S_SNIME_ST = new int[] {
            10,
            10 + S_ANIME_TIME2[3],
            10 + S_ANIME_TIME2[3] * 2,
            10 + S_ANIME_TIME2[3] * 3,
            20 + S_ANIME_TIME2[3] * 3
        };

        //(通常試合)スタート・ハーフ・エンドアニメに使用
        public static readonly int[] S_ANIME_TIME = new int[] { 10, 10 + S_SNIME_ST[4], 15 + S_SNIME_ST[4], 35 + S_SNIME_ST[4], 40 + S_SNIME_ST[4],
            40 + S_SNIME_ST[4] + FA_ANIME_TIME2[3], 40 + S_SNIME_ST[4] + FA_ANIME_TIME2[3] + FA_ANIME_TIME3[2] };

        //(通常試合の結果 アニメー)新作戦・FAアニメー・結果アニメー・移動アニメーの順
        public static readonly int[] FA2_ANIME_TIME = new int[] { 0, 0, 10, 60, 70, 130, 170 };

        /// <summary>
        /// Four marks, evenly spaced 3 apart.
        /// </summary>
        public static readonly int[] FW_ANIME = new int[] { 3, 6, 9, 12 };

        /// <summary>
        /// The last entry, 25, equals TRA_END and TRA_AT2[1]; changing one without the others makes
        /// them disagree.
        /// </summary>
        private static readonly int[] TRA_AT = new int[] { 7, 13, 25 };

        //TYPE_FAN_TRAINING_TOPにハネ回数と上がり具合 []
        private static readonly int[] TRA_AT2 = new int[] { 5, 25 };

        public static readonly int[] TRA_ANIME_TIME2 = new int[] { 5, 130, 145, 150, 170, 175 };

        public static readonly int[] SP_ANIME_TIME = new int[] { 5, 109, 119, 131, 141 };

        //(スポンサー)成功アニメーション []
        public static readonly int[] TLUP_ANIME_TIME = new int[] { 5, 29, 44, 74, 84, 96 };

        //(施設強化)施設を変化アニメーションに使用 
        public static readonly int[] TLUP_ANIME_TIME2 = new int[] { 5, 55, 60, 72 };

        //(施設強化)THK値をのせかえるとき待機
        public static readonly int[] VICTORY_ANIME_TIME = new int[] { 60, 75, 95, 115 };

        //(試合後 勝利)VICTORYアニメーション



        //=============================================================
        // config
        internal static readonly int CONFIG_QUALITY = 0;
        /// <summary>
        /// The five ids 0 to 4 line up position for position with CONFIG_NAMES, CONFIG_VALUE_NAMES,
        /// CONFIG_VALUES and CONFIG_VALUE_MAX, so all of them must keep the same order.
        /// </summary>
        internal static readonly int CONFIG_SPEED = 1;
        internal static readonly int CONFIG_BGM = 2;
        internal static readonly int CONFIG_SE = 3;
        internal static readonly int CONFIG_ORIENTATION = 4;

        internal static readonly string[] CONFIG_NAMES = new string[] {
        "画面", "ｽﾋﾟｰﾄﾞ", "BGM", "効果音", "画面回転"
    };

        /// <summary>
        /// The BGM and sound-effect rows are empty while CONFIG_VALUE_MAX gives them 6, so those
        /// settings have no per-value label. The two-value settings list exactly two names,
        /// matching their maximum of 2.
        /// </summary>
        internal static readonly string[][] CONFIG_VALUE_NAMES = new string[][] {
        new string[] {"描画優先", "速度優先"}, new string[] {"高速", "普通"},
        new string[0], new string[0], new string[] {"自動", "固定"}
    };

        internal static readonly int[] CONFIG_VALUES = new int[] {
        393216, 458752, 524288, 589824, 720896
    };

        internal static readonly bool[] CONFIG_VALUE_REVERSE = new bool[] {
        true, true, false, false, false, false
    };

        internal static readonly int[] CONFIG_VALUE_MAX = new int[] {
        2, 2, 6, 6, 2
    };

        //英語の時の処理
        internal static readonly int CONFIG_EN_QUALITY = 0;
        /// <summary>
        /// The English ids insert CONFIG_EN_CURRENCY at 4 and push orientation to 5. A CONFIG_ id
        /// and the CONFIG_EN_ id with the same name are therefore not interchangeable past index 3.
        /// </summary>
        internal static readonly int CONFIG_EN_SPEED = 1;
        internal static readonly int CONFIG_EN_BGM = 2;
        internal static readonly int CONFIG_EN_SE = 3;
        internal static readonly int CONFIG_EN_CURRENCY = 4;
        internal static readonly int CONFIG_EN_ORIENTATION = 5;

        internal static readonly string[] CONFIG_EN_NAMES = new string[] {
        "画面", "ｽﾋﾟｰﾄﾞ", "BGM", "効果音", "通貨単位", "画面回転"
    };


        /// <summary>
        /// Same layout as CONFIG_VALUE_NAMES, with a two-name currency row inserted at index 4.
        /// </summary>
        internal static readonly string[][] CONFIG_EN_VALUE_NAMES = new string[][] {
        new string[] {"描画優先", "速度優先"}, new string[] {"高速", "普通"},
        new string[0], new string[0], new string[] {"円", "ドル"}, new string[] {"自動", "固定"}
    };

        //英語の場合追加
        internal static readonly int[] CONFIG_EN_VALUES = new int[] {
        393216, 458752, 524288, 589824, 655360, 720896
    };

        //反転させる or どうかの判定
        internal static readonly bool[] CONFIG_EN_VALUE_REVERSE = new bool[] { 
        true, true, false, false, false, false
    };

        /// <summary>
        /// Six maxima, one per English id; the currency row's 2 matches its two names.
        /// </summary>
        internal static readonly int[] CONFIG_EN_VALUE_MAX = new int[] {
        2, 2, 6, 6, 2, 2
    };


        /// <summary>
        /// Every row holds two ints. Rows written as new int[2] start as zeros, and the rest give
        /// an explicit first value with 2 as the second.
        /// </summary>
        private static readonly int[][] softLabels_ = new int[][] {
        new int[2],
        new int[] {0, 2},
        new int[] {0, 2},
        new int[] {3, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[] {5, 2},
        new int[2],
        new int[] {0, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[2],
        new int[2],
        new int[] {0, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[2],
        new int[2],
        new int[] {0, 2},
        new int[] {8, 2},
        new int[] {8, 2},
        new int[] {8, 2},
        new int[] {8, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[2],
        new int[2],
        new int[] {0, 2},
        new int[] {0, 2},
        new int[2],
        new int[] {0, 2},
        new int[] {0, 2},
        new int[2],
        new int[] {7, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[2],
        new int[2],
        new int[] {0, 2},
        new int[] {0, 2},
        new int[2],
        new int[] {0, 2},
        new int[] {0, 2},
        new int[2],
        new int[2],
        new int[] {0, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[2],
        new int[] {10, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[] {0, 2},
        new int[2],
        new int[2],
        new int[] {0, 2},
        new int[2],
        new int[2],
        new int[] {0, 2},
        new int[2],
        new int[2],
        new int[] {0, 2},
        new int[2],
        new int[2],
        new int[2],
        new int[] {0, 2},
        new int[] {6, 2}
    };

        /// <summary>
        /// Starts at -1 rather than 0, so an unassigned id stays distinct from index 0.
        /// </summary>
        public int dialogId_ = -1;

        /// <summary>
        /// Also starts at -1, keeping "nothing recorded yet" distinct from a result of 0.
        /// </summary>
        public int result_ = -1;

        /// <summary>
        /// Public, static and writable, so any code that changes it changes the fade length for all
        /// forms.
        /// </summary>
        public static int FADE_TIME_V = 12;

        //(新)戦術変更・戦術解除切り替え時のwait時間　3 or 6
        private static readonly int[] SCENE_CHANGE_TIME = new int[] { 60, 60, 90 };

        //シーンチェンジアニメーションの移動時間 [縦,横,斜め]
        private static readonly int[] SCENE_IMG_DIV_X = new int[] { 8, 20, 8 };

        /// <summary>
        /// SCENE_IMG_DIV_X, SCENE_IMG_DIV_Y, SCENE_CHANGE_ONE and SCENE_CHANGE_WAIT each have three
        /// entries that line up by index with SCENE_CHANGE_NAME. Adding a style means extending all
        /// of them.
        /// </summary>
        private static readonly int[] SCENE_IMG_DIV_Y = new int[] { 8, 6, 8 };

        private static readonly int[] SCENE_CHANGE_ONE = new int[] { 12, 35, 8 };

        private static readonly int[] SCENE_CHANGE_WAIT = new int[] { 4, 1, 2 };

        public static readonly string[] SCENE_CHANGE_NAME = new string[] {
            "縦", "横", "斜め"
        };

        //選手交代の効果
        public static readonly int[][] DLGSEL_TRECT = new int[][] {
            new int[] {-20, -20, 40, 40}, new int[] {-20, -20, 40, 40}
        };

        //(施設強化)強化にかかる値 []
        private static int[] SP_MONEY = new int[] { 1500, 1000, 1000, 1500 };

        //***************************/
        //ClearPoint Formの定数
        //****************************/
        public const int CLEARPOINT_MODE_INIT = 0;

        public const int CLEARPOINT_MODE_NAME = 1;//クラブ名出す過程

        public const int CLEARPOINT_MODE_CPOINT = 2;//獲得ポイントまで

        public const int CLEARPOINT_MODE_SCORE = 3;//こまでスコア

        public const int CLEARPOINT_MODE_HIGHSCORE = 4;

        public const int CLEARPOINT_MODE_NEXT = 5;

        public const int CLEARPOINT_MODE_RESULT = 6;//最終順位表示

        public const int CLEARPOINT_MODE_END = 7;//おわり

        /// <summary>
        /// Eight durations, one per CLEARPOINT_MODE_ value 0 to 7, so a mode can index this
        /// directly. The END entry, 9999, is far larger than the rest.
        /// </summary>
        public static readonly int[] CLEARPOINT_ANIMETIME = new int[] { 
            75, 75, 45, 45, 65, 45, 65, 9999
       };

        private static int[][] WIDTH_DATA = new int[][] {
            new int[] {105, 85, 42}, new int[] {125, 91, 42}
        };

        /// <summary>
        /// Static, so whatever one form writes into these three slots is what every other form
        /// reads.
        /// </summary>
        private static int[] WIDTH = new int[3];

        /// <summary>
        /// Also static: three slots shared across all instances.
        /// </summary>
        private static int[] WIN_CHA = new int[3];

        /// <summary>
        /// Requested from JTool.MakeArray with dimensions 10 by 10. It is static, so every form
        /// shares one table.
        /// </summary>
        private static int[][] meterParam = JTool.MakeArray<int[][]>(new int[] { 10, 10 });
        // === [最終勝利] === ///
        private static int[] ANIME_MATCH_RESULT = new int[] { 5, 17};
        // === [最終勝利終了] === ///
        
        private static int fontSize = 12;
        
        /// <summary>
        /// Four unit steps in clockwise order on a screen where y grows downward: up (0, -1),
        /// right, down, left.
        /// </summary>
        internal int[][] MENUGRAPH_OFF = new int[][] { 
            new int[] { 0, -1 }, new int[] { 1, 0 }, new int[] { 0, 1 }, new int[] { -1, 0 },
        };
        
        private UserData udat_;
        
        private Vector3D update_tmp1 = new Vector3D();
        
        /// <summary>
        /// Factories set this from the TYPE_ constants. The parameterless constructor leaves it at
        /// 0, TYPE_TALK, until a factory assigns it.
        /// </summary>
        public int type_;
        /// <summary>
        /// InitDialog resets this to 0, so MakeDialog(text, buttons, defaultSelect) has to assign
        /// it after InitDialog has run.
        /// </summary>
        public int select_;
        private int x_;
        private int y_;
        private int loopCounter_;
        public int frame_;
        public int frame2_;
        private string name_;
        private TextLayout textLay_;
        private int[][] menus_;
        /// <summary>
        /// Filled by InitDialog from a tab-separated string. An empty input becomes the single
        /// default label.
        /// </summary>
        private string[] selectButtons_;
        
        public int value1_;
        public int value2_;
        public int training_cnt;
        
        /// <summary>
        /// InitDialog keeps the dialog text here as a plain string, whereas talk and system forms
        /// hand their text to textLay_.
        /// </summary>
        private string text_;
        /// <summary>
        /// Pages of talk text. textIdx_ selects the page loaded into textLay_, and both talk
        /// factories start at page 0.
        /// </summary>
        public string[] textAry_;
        private int textIdx_;
        public int eventPage_;
        public int eventId_;
        private int pagesNum_;
        public int page_;
        public int page2_;
        public int eventRoot_;
        
        public int humanCharaType_;
        public int humanCharaIndex_;
        
        /// <summary>
        /// Other SubForm instances this form can hold, letting forms nest.
        /// </summary>
        private SubForm dialog_;
        private SubForm subForm_;
        public DelayEvent delayEvent_;
        
        private string talkArg_;
        private int nextIndex_;
        /// <summary>
        /// MakeEvent fills this and eventTexts_ as parallel arrays of equal length, one id and one
        /// text per tab-separated event.
        /// </summary>
        private int[] eventIds_;
        private string[] eventTexts_;
        private int jingle_;
        private int saveState_;
        
        public int arg1_;
        public int arg2_;
        public int wait_;
        private int inputFig_;
        public int[] temp_paramArray;
        private Vector listItems_;
        private Vector scorerRecords_;
        
        public FanActData fanActData_;
        private SponsorData sponsorData_;
        public PlayerData playerData_;
        private TradeData tradeData_;
        
        public int tenantId_;
        public int tenantDataId_;
        private QuestMatchData qmData_;
        private LeagueData leagueData_;
        private int sponsor_income_ = 0;
        private int sponsor_num_ = 0;
        public int[][] zsort_mhobj;//移動可能なマップ状態
        
        public Vector3D[] w_vic_pos;
        
        public int[][] w_vic_data;
        
        public int[] fw_goRate;
        
        public int[] fw_cnt;
        
        public int[][] fw_pos;
        
        public int[][] fw_zsort;
        
        public int fw_commonWait;
        
        /// <summary>
        /// Static, so one message is shared by all forms.
        /// </summary>
        public static string ticketPriceMessage;
        
        public int udArrowCnt;
        
        private int[] drawWindow_tmp;
        
        public int clearPoint_mode;
        public int clearPoint_cnt;
        public int clearPoint_index;
        public long clearPoint_score;
        public long clearPoint_highScore;

		/// <summary>
		/// Leaves type_ and udArrowCnt at 0; the factories that use this constructor assign type_
		/// themselves.
		/// </summary>
		public SubForm() : base(4) {
        	untilActiveHide_ = true;
        }
        
        /// <summary>
        /// Only this overload sets udArrowCnt, to 200. MakeWait and MakeSystemDialog both go
        /// through it.
        /// </summary>
        public SubForm(int type) : base(4) {
        	type_ = (type);
        	select_ = 0;
        	untilActiveHide_ = true;
        	
        	udArrowCnt = 200;
        }
        
        /// <summary>
        /// Stores value1 and, unlike the single-argument overload, leaves udArrowCnt at 0.
        /// </summary>
        public SubForm(int type, int value1) : base(4) {
        	type_ = (type);
        	select_ = 0;
        	untilActiveHide_ = true;
        	
        	value1_ = value1;
        }
        
        /// <summary>
        /// Sets the position fields x_ and y_, which the factories otherwise zero.
        /// </summary>
        public SubForm(int type, int x, int y) : base(4) {
        	type_ = type;
        	x_ = x;
        	y_ = y;
        	select_ = 0;
        	untilActiveHide_ = true;
        }
        
        /// <summary>
        /// Joins type_, err_method and err_line with commas after a SubForm: prefix.
        /// </summary>
        public override string ToString() {
            return "SubForm:" + type_ + "," + err_method + "," + err_line;
        }
        
        /// <summary>
        /// Resets position and selection, keeps the text for drawing and turns the tab-separated
        /// buttons into selectButtons_. An empty string falls back to the single label 了解, so a
        /// plain dialog gets one button. BUTTONSTR_HAI_IIE gives two buttons, with index 0 for the
        /// first label.
        /// </summary>
        public void InitDialog(string text, string buttons) {
        	x_ = 0;
        	y_ = 0;
        	select_ = 0;
        	text_ = text;
        	if (StringEx.Length(buttons) == 0) {
        	    buttons = "了解";
        	}                          
        	selectButtons_ = StringUtil.Split(buttons, "\t");
        }
        
        /// <summary>
        /// Builds the form with the parameterless constructor, tags it TYPE_DIALOG and fills it
        /// through InitDialog.
        /// </summary>
        public static SubForm MakeDialog(string text, string buttons) {
        	SubForm form = new SubForm();
        	form.type_ = TYPE_DIALOG;
        	form.InitDialog(text, buttons);
        	return form;
        }
        
        /// <summary>
        /// Passes an empty button string, which InitDialog replaces with the single default label.
        /// </summary>
        public static SubForm MakeDialog(string text) {
        	SubForm form = MakeDialog(text, string.Empty);
        	return form;
        }
        
        /// <summary>
        /// select_ is assigned after InitDialog has zeroed it. A defaultSelect beyond the button
        /// count is stored as given.
        /// </summary>
        public static SubForm MakeDialog(string text, string buttons, int defaultSelect) {
        	SubForm form = MakeDialog(text, buttons);
        	form.select_ = defaultSelect;
        	return form;
        }
        
        /// <summary>
        /// Built as a two-button yes/no dialog first, then retagged, so it keeps those buttons but
        /// is handled as TYPE_NO_MYMENU.
        /// </summary>
        public static SubForm MakeNoMymenu(string text) {
        	SubForm form = MakeDialog(text, BUTTONSTR_HAI_IIE);
        	form.type_ = TYPE_NO_MYMENU;
        	return form;
        }
        
        /// <summary>
        /// wait_ holds the supplied count; everything else keeps the constructor's defaults.
        /// </summary>
        public static SubForm MakeWait(int wait) {
        	SubForm form = new SubForm(TYPE_WAIT);
        	form.wait_ = wait;
        	return form;
        }
        
        /// <summary>
        /// No button list is built: the text goes straight into a TextLayout that is configured and
        /// flushed here, so selectButtons_ stays null.
        /// </summary>
        public static SubForm MakeSystemDialog(string text) {
        	SubForm form = new SubForm(TYPE_DIALOG_SYSTEM);
        	form.type_ = TYPE_DIALOG_SYSTEM;
        	form.x_ = 0;
        	form.y_ = 0;
        	form.select_ = 0;
        	form.textLay_ = new TextLayout();
        	form.textLay_.SetAnchor(18);
        	form.textLay_.SetSpeed(3000);
        	form.textLay_.SetColor(SC_WINDOW_WHITE);
        	form.textLay_.SetLineSpace(4);
        	form.textLay_.SetText(text);
        	form.textLay_.Flush();
        	
        	return form;
        }
        
        /// <summary>
        /// Reads AppData.talks_[msgId], substitutes arg when it is not null, then splits on tabs.
        /// Field 0 is the character kind, field 1 the character index, field 2 nextIndex_, and
        /// fields 3 onward become pages. For example, 3\t-1\t5\tA\tB gives kind 3, the current
        /// supervisor, next 5 and two pages. A record needs at least four fields, since page 0 is
        /// loaded at once, and its first three must be integers for JInteger.ParseInt.
        /// </summary>
        public static SubForm MakeTalkForm(int msgId, string arg) {
        	UserData ud = UserData.GetInstance();

        	string str = AppData.talks_[msgId];
        	if (arg != null) {
        	    str = StringUtil.Replace(str, arg);
        	}
        	
        	string[] texts = StringUtil.Split(str, "\t");
        	int charaType = JInteger.ParseInt(texts[0]);
        	int charaIndex = JInteger.ParseInt(texts[1]);
        	
        	// An index of -1 with type 3 (TALK_CHARATYPE_SVISOR) is replaced by
        	// the user's currently selected supervisor, read from UserData when the form is built.
        	if (charaIndex == -1 && charaType == TALK_CHARATYPE_SVISOR) {
        	    charaIndex = ud.selectSupervisorId_;
        	}
        	
        	SubForm form = new SubForm();
        	form.talkArg_ = arg;
        	form.type_ = TYPE_TALK;
        	form.x_ = 0;
        	form.y_ = 0;
        	form.select_ = 0;
        	form.humanCharaType_ = charaType;
        	form.humanCharaIndex_ = charaIndex;
        	form.nextIndex_ = JInteger.ParseInt(texts[2]);
        	// The length is the field count minus the three header fields; Arraycopy copies that
        	// many, starting at field 3.
        	form.textAry_ = new string[texts.Length - 3];
        	JSystem.Arraycopy(texts, 3, form.textAry_, 0, texts.Length - 3);
        	form.textIdx_ = 0;
        	form.textLay_ = new TextLayout(false, true);
        	form.textLay_.SetSize(172f, 60f);
        	form.textLay_.SetSpeed(3000);
        	form.textLay_.SetColor(Graphics.GetColorOfRGB(37, 35, 54));
        	form.textLay_.SetLineSpace(4);
        	form.textLay_.SetText(form.textAry_[form.textIdx_]);
        	
        	return form;
        }
        
        /// <summary>
        /// Takes the pages directly from text instead of a talk record. humanCharaType_ therefore
        /// keeps its default 0 (TALK_CHARATYPE_CHARA) and nextIndex_ is -1. arg is stored in
        /// talkArg_ but not substituted into text here. text must yield at least one page, because
        /// page 0 is loaded at once.
        /// </summary>
        public static SubForm MakeTalkForm(int characterIndex, string text, string arg) {
        	AppData appData = AppData.GetInstance();
        	
        	SubForm form = new SubForm();
        	form.talkArg_ = arg;
        	form.type_ = TYPE_TALK;
        	form.x_ = 0;
        	form.y_ = 0;
        	form.select_ = 0;
        	form.humanCharaIndex_ = characterIndex;
        	form.nextIndex_ = -1;
        	form.textAry_ = StringUtil.Split(text, "\t");
        	form.textIdx_ = 0;
        	form.textLay_ = new TextLayout();
        	form.textLay_.SetSize(172f, 60f);
        	form.textLay_.SetSpeed(3000);
        	form.textLay_.SetColor(Graphics.GetColorOfRGB(7, 7, 7));
        	form.textLay_.SetLineSpace(4);
        	form.textLay_.SetText(form.textAry_[form.textIdx_]);
        	
        	return form;
        }

        /// <summary>
        /// Each tab-separated part has the form id&amp;text and is split on &amp; into eventIds_
        /// and eventTexts_. For example, 0&amp;A\t1&amp;B gives ids {0, 1} and texts {A, B}. Every
        /// part must contain &amp; so that texts[1] exists, and its id must parse as an integer.
        /// </summary>
        public static SubForm MakeEvent(string var_event, string arg, int eventMsgId) {
        	if (eventMsgId == 49 || eventMsgId == 50 || eventMsgId == 51 || eventMsgId == 52) {
        		// Ids 49 to 52 map to
        		// SP_MONEY[0..3], which has exactly four entries. For example,
        		// event 50 picks SP_MONEY[1] = 1000. For these ids the formatted
        		// amount is substituted instead of arg, so arg goes unused.
        		var_event = StringUtil.Replace(var_event, YEN("万円", (long)(SP_MONEY[(eventMsgId - 49)])));
        	} else {
        		var_event = StringUtil.Replace(var_event, arg);
        	}
        	// Substitution happens before splitting, so a replacement containing a tab or & would
        	// create extra parts or fields.
        	string[] events = StringUtil.Split(var_event, "\t");
        	SubForm form = new SubForm();
        	form.eventIds_ = new int[events.Length];
        	form.eventTexts_ = new string[events.Length];
        	for (int i = 0; i < events.Length; i++) {
        		string[] texts = StringUtil.Split(events[i], "&", false, false, false);
        		form.eventIds_[i] = JInteger.ParseInt(texts[0]);
        		form.eventTexts_[i] = texts[1];
        	}

        	form.type_ = TYPE_EVENT;
        	form.x_ = 0;
        	form.y_ = 0;
        	form.select_ = 0;
        	return form;
        }
    }
}
