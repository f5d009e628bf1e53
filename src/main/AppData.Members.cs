using System;
using System.Collections.Generic;
using System.IO;
using java.io;
using java.lang;
using java.util;

using kairo.unity.io;
using kairo.unity.ui;
using kairo.unity.util;

using data;
using form;
using game;

namespace main
{
	public partial class AppData
	{
		private static AppData instance_;

		//	------------------------------------------------
		//	Constants
		/// <summary>Depths run from -ZSORT_PADDING; bucket index is depth + ZSORT_PADDING.</summary>
		public const int ZSORT_PADDING = 100;
		public const int ZSORT_BUCKETS = 600;
		public const int GAMEOBJECT_POOL = 512;
		/// <summary>Bits 1 to 10, one per z-sort object type.</summary>
		public const int GOBJTYPEBITS_ALL = 0x7FE;

		// Touch ids and the facing of a player picture, as GameView.AddTouch and SetDispPlayerData
		// take them.
		public const int Left = 1;
		public const int Ok = 2;
		public const int LeagueMemberSelect = 3;
		public const int AnmSelect = 1;

		// Settings slots. Speed is kept per game in save_.ints[13]; the others in sysSave_.ints.
		public const int INT_QUALITY = 1;
		public const int INT_BGMVOLUME = 3;
		public const int INT_SEVOLUME = 4;
		public const int INT_ORIENTATION = 5;
		public const int INT_SPEED = 13;
		public const int INT_CURRENCY = 14;

		public const int RESCOM2_IMG_SAVELOAD = 40;
		public const int RESCOM2_SEB_NUMBER08 = 35;

		public static readonly string SITE_URL = kairo.common.cfg.Config.URL_SITE;

		/// <summary>[0] BGM (ids 0-7), [1] sound effects and jingles (ids 8 and up).</summary>
		public static readonly string[][] SOUND_FILENAME = new string[][] {
			new string[] { "bgm_title", "bgm_match", "bgm_victory", "bgm_main", "bgm_ending", "bgm_event", "bgm_bus", "bgm_cup" },
			// ids 8-14 the kicks (Ball.SOUND_KICK, 12 the header), 15/16 the shots, 17 and 21 the
			// event jingles, 20 the victory, 22 the end of a training, 25 a level up, 26 a hit.
			new string[] { "se_kick1", "se_kick2", "se_kick3", "se_kick4", "se_head", "se_kick5", "se_kick6",
				"se_shoot_kick", "se_shoot_head", "jg_event_good", "se_cursor", "se_decide", "jg_win", "jg_event_bad",
				"se_training_end", "se_cancel", "se_money", "se_levelup", "se_hit" }
		};

		// Effects: [0] start and [1] end offset in pixels, and [0] rise time and [1] life in frames.
		public static readonly int[] EFF_TUP_DY = { 0, -16 };
		public static readonly int[] EFF_TUP_TIME = { 10, 30 };
		public static readonly int[] EFF_EXPUP_DY = { -20, -36 };
		public static readonly int[] EFF_EXPUP_TIME = { 12, 36 };
		public static readonly int[] EFF_RPUP_DY = { 0, -20 };
		public static readonly int[] EFF_RPUP_TIME = { 12, 40 };
		public static readonly int[] EFF_MONEYUP_DY = { 0, -20 };
		public static readonly int[] EFF_MONEYUP_TIME = { 12, 40 };
		/// <summary>Life in frames of each effect kind (shoot, charge, TUp, LvUp, ExpUp, RpUp, MoneyUp).</summary>
		private static readonly int[] EFF_LIFE = { 16, 24, EFF_TUP_TIME[1], 40, EFF_EXPUP_TIME[1], EFF_RPUP_TIME[1], EFF_MONEYUP_TIME[1] };

		public const long START_MONEY = 5000;
		// Record store layout: store SAVE_STORE, record 0 the settings, record 1 + slot a game.
		public const int SAVE_STORE = 2;

		//	------------------------------------------------
		//	Texts (res/text)
		public static string[] softLabels_;
		public static string[] talks_;
		public string[] newsTitles_;
		public string[] newsTexts_;
		public string[] manualTexts_;
		public string[] eventMsgs_;

		//	------------------------------------------------
		//	Resources
		public ResourceManager resCom2_;
		public ResourceManager resMapChip_;
		public ResourceManager resMapChipMain_;
		public ResourceManager resMapObject_;
		public ResourceManager resEvent_;
		public ResourceManager resHuman2_;
		public ResourceManager resHumanHead_;
		public ResourceManager resSound_;

		//	------------------------------------------------
		//	Saved state
		public SaveData save_;
		public SaveData sysSave_;
		public int saveSlot_;
		/// <summary>How far the last SaveGame got, shown when it fails.</summary>
		public int saveLine_;
		public int nowStoreIndex_;

		//	------------------------------------------------
		//	Data tables (res/data), indexed by id
		public PlayerData[] pData_;
		public TeamData[] tData_;
		public LeagueData[] leagueData_;
		public QuestMatchData[] qmData_;
		public FormationData[] formationData_;
		public TrainingData[] trainingData_;
		public FanActData[] fanActData_;
		public FanBonusData[] fanBonus_;
		public SponsorData[] sponsorData_;
		public SupervisorData[] svisorData_;
		public TradeData[] tradeData_;
		public TenantData[] tenantData_;
		public StadiumData[] stadiumData_;
		public MapchipMain[] mapchipMain_;

		//	------------------------------------------------
		//	Events
		public EventData[] eventData_;
		public int[] eventNum_;
		/// <summary>DelayEvent entries waiting for their time.</summary>
		public Vector delayEvents_ = new Vector();
		/// <summary>object[] { JInteger id, string message, JInteger icon, JInteger frames }.</summary>
		public Vector popupMessages_ = new Vector();
		public Vector popupScriptBuffer_ = new Vector();
		public Vector effect_ = new Vector();

		//	------------------------------------------------
		//	Z-sort
		public int[][] gameObjectPool_;
		public int gameObjectPoolIndex_;
		public int[][] zsortObjects_;
		public int[] zsortObjectCount_;
		public int zsortObjectStart_;
		public int zsortObjectLast_;

		public int[] tmpInt4_ = new int[4];
		public int[] getEvenlyDivisionArea_tmp_ = new int[2];

		// Values last drawn on the match screen's offscreen bar (-1: draw again).
		public int offSeason_, offYear_, offMonth_, offWeek_, offHour_, offSec_, offMoney_, offWeatherAlpha_, offScore1_, offScore2_;

		//	------------------------------------------------
		//	Forms and world
		public UserData udat_;
		public TitleForm frmTitle_;
		public GameForm frmGame_;
		public SoccerForm frmSoccer_;
		public game.Camera camera;
		public game.Map map_;
		public game.MapMain mapMain_;

		public static AppData GetInstance()
		{
			return instance_;
		}

		/// <summary>
		/// Loads res/ (texts, events, data tables) and the settings, and becomes the instance.
		/// </summary>
		public AppData()
		{
			instance_ = this;
			resCom2_ = LoadResource(0);
			resHuman2_ = LoadResource(1);
			resHumanHead_ = LoadResource(2);
			resMapChipMain_ = LoadResource(3);
			resEvent_ = LoadResource(6);
			resSound_ = LoadResource(7);

			softLabels_ = LoadTexts("text/softLabels.txt");
			talks_ = LoadTexts("text/talks.txt");
			manualTexts_ = LoadTexts("text/manual.txt");
			eventMsgs_ = LoadTexts("text/eventMsgs.txt");
			EventData.stringTable_ = LoadTexts("text/stringTable.txt");
			List<string[]> news = ReadRows("text/news.txt");
			newsTitles_ = new string[news.Count];
			newsTexts_ = new string[news.Count];
			foreach (string[] row in news) {
				newsTitles_[int.Parse(row[0])] = row[1];
				newsTexts_[int.Parse(row[0])] = row[2];
			}
			LoadEvents();

			gameObjectPool_ = JTool.MakeArray<int[][]>(new int[] { GAMEOBJECT_POOL, 10 });
			zsortObjects_ = JTool.MakeArray<int[][]>(new int[] { ZSORT_BUCKETS, 30 });
			zsortObjectCount_ = new int[ZSORT_BUCKETS];
			ClearZSortObjects();

			save_ = new SaveData();
			LoadData();
			sysSave_ = new SaveData();
			sysSave_.ints[INT_BGMVOLUME] = 3;
			sysSave_.ints[INT_SEVOLUME] = 3;
			byte[] sys = RecordStore.ReadRecord(SAVE_STORE, 0);
			if (sys != null) {
				sysSave_.Deserialize(new ByteArrayInputStream(sys));
			}
			SoundPlayer player = SoundPlayer.GetInstance();
			for (int ch = 0; ch < 2; ++ch) {
				player.SetVolume(ch, sysSave_.ints[INT_BGMVOLUME + ch] * 51);
				player.SetMute(ch, sysSave_.ints[INT_BGMVOLUME + ch] == 0);
			}
		}

		//	------------------------------------------------
		//	Loading res/
		private static ResourceManager LoadResource(int record)
		{
			ResourceManager res = new ResourceManager(null, null, null, null, null, null, null);
			res.Load(RecordStore.ReadRecord(1, record), 3);
			return res;
		}

		/// <summary>
		/// The tab-separated rows of res/NAME, without blank lines and '#' comments. "\n" in a
		/// field stands for a line break.
		/// </summary>
		public static List<string[]> ReadRows(string name)
		{
			List<string[]> rows = new List<string[]>();
			foreach (string line in System.IO.File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "res", name))) {
				if (line.Trim().Length == 0 || line.StartsWith("#")) {
					continue;
				}
				rows.Add(line.Replace("\\n", "\n").Split('\t'));
			}
			return rows;
		}

		/// <summary>Rows "id, text..." as an array by id; the fields after the id stay tab-joined.</summary>
		private static string[] LoadTexts(string name)
		{
			List<string[]> rows = ReadRows(name);
			int max = -1;
			foreach (string[] row in rows) {
				max = System.Math.Max(max, int.Parse(row[0]));
			}
			string[] texts = new string[max + 1];
			foreach (string[] row in rows) {
				texts[int.Parse(row[0])] = string.Join("\t", row, 1, row.Length - 1);
			}
			return texts;
		}

		private static T[] LoadTable<T>(Func<string[], T> make) where T : BaseData
		{
			List<T> list = new List<T>();
			int max = -1;
			foreach (string[] row in ReadRows("data/" + typeof(T).Name + ".txt")) {
				T d = make(row);
				list.Add(d);
				max = System.Math.Max(max, d.id_);
			}
			T[] table = new T[max + 1];
			foreach (T d in list) {
				table[d.id_] = d;
			}
			return table;
		}

		/// <summary>Puts every data table back to its state in res/data.</summary>
		public void LoadData()
		{
			pData_ = LoadTable(c => new PlayerData(c));
			tData_ = LoadTable(c => new TeamData(c));
			leagueData_ = LoadTable(c => new LeagueData(c));
			qmData_ = LoadTable(c => new QuestMatchData(c));
			formationData_ = LoadTable(c => new FormationData(c));
			trainingData_ = LoadTable(c => new TrainingData(c));
			fanActData_ = LoadTable(c => new FanActData(c));
			fanBonus_ = LoadTable(c => new FanBonusData(c));
			sponsorData_ = LoadTable(c => new SponsorData(c));
			svisorData_ = LoadTable(c => new SupervisorData(c));
			tradeData_ = LoadTable(c => new TradeData(c));
			tenantData_ = LoadTable(c => new TenantData(c));
			stadiumData_ = LoadTable(c => new StadiumData(c));
			mapchipMain_ = LoadTable(c => new MapchipMain(c));
		}

		private BaseData[][] GetTables()
		{
			return new BaseData[][] { pData_, tData_, leagueData_, qmData_, formationData_, trainingData_, fanActData_, fanBonus_,
				sponsorData_, svisorData_, tradeData_, tenantData_, stadiumData_, mapchipMain_ };
		}

		/// <summary>
		/// res/event/EventData.txt: one script line per row, "event id, opcode, operands". Rows of
		/// one event run in file order. An operand "aN" refers to argi[N] (int.MinValue + N).
		/// </summary>
		private void LoadEvents()
		{
			SortedDictionary<int, List<int[]>> lines = new SortedDictionary<int, List<int[]>>();
			foreach (string[] row in ReadRows("event/EventData.txt")) {
				int id = int.Parse(row[0]);
				int[] scr = new int[row.Length - 1];
				for (int i = 0; i < scr.Length; ++i) {
					string s = row[i + 1].Trim();
					scr[i] = s.StartsWith("a") ? int.MinValue + int.Parse(s.Substring(1)) : int.Parse(s);
				}
				if (!lines.ContainsKey(id)) {
					lines[id] = new List<int[]>();
				}
				lines[id].Add(scr);
			}
			List<BaseData> list = new List<BaseData>();
			foreach (KeyValuePair<int, List<int[]>> e in lines) {
				list.Add(new EventData(e.Key, e.Value.ToArray()));
			}
			eventData_ = (EventData[])AdjustDataList(list.ToArray(), 1);
			eventNum_ = new int[eventData_.Length];
		}

		//	------------------------------------------------
		//	Plain rules
		public static int Clamp(int v, int min, int max)
		{
			return v < min ? min : (v > max ? max : v);
		}

		public static int ClampMin(int v, int min)
		{
			return v < min ? min : v;
		}

		public static long ClampMin(long v, long min)
		{
			return v < min ? min : v;
		}

		public static int ClampMax(int v, int max)
		{
			return v > max ? max : v;
		}

		public static long ClampMax(long v, long max)
		{
			return v > max ? max : v;
		}

		/// <summary>Number of decimal digits: 0 to 9 give 1, 1234 gives 4. The sign is not counted.</summary>
		public static int GetFig(long v)
		{
			int fig = 1;
			while (v / 10 != 0) {
				v /= 10;
				fig++;
			}
			return fig;
		}

		public static bool IsLanguageOther()
		{
			return !Language.Japanese() && !Language.English();
		}

		public static bool IsLanguageJpBase()
		{
			return IsLanguageJpBase(true);
		}

		/// <summary>Japanese layout: Japanese, and with withOther also the languages other than English.</summary>
		public static bool IsLanguageJpBase(bool withOther)
		{
			return Language.Japanese() || (withOther && IsLanguageOther());
		}

		/// <summary>
		/// True when SOFT1 or SOFT2 was pressed this frame and the top form's label on that key is
		/// softLabels_[index].
		/// </summary>
		public bool IsPushSoftLabel(int index)
		{
			Canvas canvas = Canvas.GetInstance();
			kairo.unity.form.FormBase top = FormManager.GetInstance().GetTopForm();
			string label = softLabels_[index];
			return top != null && ((canvas.CheckKeyPulse(2097152) && label == top.GetLeftSoftLabel())
				|| (canvas.CheckKeyPulse(4194304) && label == top.GetRightSoftLabel()));
		}

		/// <summary>The soft label, or the given key.</summary>
		public bool IsPushSoftLabel(int index, int key)
		{
			return IsPushSoftLabel(index) || Canvas.GetInstance().CheckKeyPulse(key);
		}

		//	------------------------------------------------
		//	Money (save_.lngs[0], in units of 10,000 yen), booked into udat_.records_ for this
		//	month: [month][category][0] income, [1] spending.
		public void AddMoney(long v, int cat)
		{
			save_.lngs[0] += v;
			udat_.records_[save_.ints[2]][cat][0] += (int)v;
		}

		public void SubMoney(long v, int cat)
		{
			save_.lngs[0] -= v;
			udat_.records_[save_.ints[2]][cat][1] += (int)v;
		}

		public bool ChPayMoney(long v)
		{
			return save_.lngs[0] >= v;
		}

		//	------------------------------------------------
		//	Events and popups
		public SubForm ExecEvent(int id)
		{
			return ExecEvent(id, null, null);
		}

		public SubForm ExecEvent(int id, string args)
		{
			return ExecEvent(id, args, null);
		}

		public SubForm ExecuteScript(int[][] script, bool popup)
		{
			return ExecuteScript(script, popup, null, null, 0);
		}

		public SubForm ExecuteScript(int[][] script, bool popup, string args)
		{
			return ExecuteScript(script, popup, args, null, 0);
		}

		/// <summary>
		/// Runs the delayed scripts whose time has come on the save_.ints[9] clock, from the line
		/// after their delay.
		/// </summary>
		public void UpdateDelayEvents(int hour)
		{
			for (int i = 0; i < delayEvents_.Size(); ) {
				DelayEvent de = (DelayEvent)delayEvents_.ElementAt(i);
				if (de.IsDue(save_.ints[9], hour)) {
					delayEvents_.RemoveElementAt(i);
					ExecuteScript(GetDelayScript(de.id_), true, de.args_, de.argi_, de.line_);
				} else {
					++i;
				}
			}
		}

		public void AddPopupMessage(int id, string msg, int icon, int frames)
		{
			popupMessages_.AddElement(new object[] { new JInteger(id), msg, new JInteger(icon), new JInteger(frames) });
		}

		public int GetExistPopupNum(int id)
		{
			int count = 0;
			for (int i = 0; i < popupMessages_.Size(); ++i) {
				if (((JInteger)((object[])popupMessages_.ElementAt(i))[0]).IntValue() == id) {
					count++;
				}
			}
			return count;
		}

		public bool ChExistPopup(int id)
		{
			return GetExistPopupNum(id) > 0;
		}

		public void SetNowStoreIndex(int index)
		{
			nowStoreIndex_ = index;
		}

		//	------------------------------------------------
		//	Sound (recorded by SoundPlayer)
		public void PlayBgm(int id)
		{
			SoundPlayer.GetInstance().Play(SOUND_FILENAME[0][id]);
		}

		/// <summary>Sound effect ids follow the BGM ids: id 8 is SOUND_FILENAME[1][0].</summary>
		public void PlaySe(int id)
		{
			SoundPlayer.GetInstance().Play(SOUND_FILENAME[1][id - SOUND_FILENAME[0].Length]);
		}

		public void PlayJingle(int id)
		{
			PlaySe(id);
		}

		//	------------------------------------------------
		//	Drawing
		public void DrawWindow(Graphics g, int GWidth, int GHeight, int GTop, string T_S)
		{
			DrawWindow(g, GWidth, GHeight, GTop, T_S, 0);
		}

		public void DrawExp(Graphics g, int x, int y)
		{
			g.DrawString("EXP", x, y);
		}

		/// <summary>
		/// A command label: grey when not active, with a blinking cursor margin pixels before it
		/// when cursor is set.
		/// </summary>
		public void DrawCommand(Graphics g, string str, int x, int y, int anchor, bool active, int margin, bool cursor, SubForm form, int loopCounter)
		{
			g.SetColor(active ? SubForm.SC_WINDOW_BLACK : SubForm.SC_WINDOW_GRAY);
			g.DrawString(str, x, y, anchor);
			if (cursor && loopCounter % 20 < 10) {
				int left = x;
				if ((anchor & 2) != 0) {
					left -= g.GetFont(null).StringWidth(str) / 2;
				} else if ((anchor & 4) != 0) {
					left -= g.GetFont(null).StringWidth(str);
				}
				g.DrawString("▶", left - margin - 10, y);
			}
		}

		public void DrawFukidashiBalloon(Graphics g, string s, int x, int y, int col)
		{
			SubForm.SetFontSize(g, 10);
			DrawFukidashiOLD(g, s, x, y, g.GetFont(null).StringWidth(s), col);
			SubForm.ResetFontSize(g);
		}

		/// <summary>The feeling balloon of DrawFukidashiKimochiOLD, with the number drawn in sprite set numSeb.</summary>
		public void DrawFukidashiKimochi(Graphics g, int dx, int dy, int numValue, int numSeb)
		{
			int prevColor = g.GetColor();
			int enDx = MyFormBase.En() ? 8 : 0;
			DrawFukidashiOLD(g, string.Empty, dx, dy, MyFormBase.En() ? 70 : -1);
			DrawSeb(g, dx - 28 - enDx, dy - 5, resCom2_.seb[90], resCom2_.img[131], 0);
			DrawSeb(g, dx + 19 + enDx, dy - 5, resCom2_.seb[90], resCom2_.img[131], 1);
			DrawNumImage(g, numSeb, (long)numValue, dx + 17 + enDx, dy - 5, 0, 4);
			g.SetColor(prevColor);
		}

		//	------------------------------------------------
		//	Effects (see AddEffect*)
		public void UpdateEffect()
		{
			for (int i = effect_.Size() - 1; i >= 0; --i) {
				int[] e = (int[])effect_.ElementAt(i);
				e[1]++;
				if (e[1] >= EFF_LIFE[e[0]]) {
					effect_.RemoveElementAt(i);
				}
			}
		}

		/// <summary>Rise of a TUp/ExpUp/RpUp/MoneyUp effect after t frames, from its stored speed a and acceleration b.</summary>
		private static int EffectDy(int[] dy, int[] time, int t, int a, int b)
		{
			t = ClampMax(t, time[0]);
			return dy[0] + (a * t + b * t * (t + 1) / 2) / 1000;
		}

		// Where a training player's effect stands in the main screen's view (he may walk meanwhile).
		private int[] EffectPos(int tPlayerId)
		{
			Camera.ConvertGlobalToCamera(udat_.GetTPlayer(tPlayerId).pos_, effectPos_);
			return effectPos_;
		}
		private int[] effectPos_ = new int[2];

		public void DrawEffect(Graphics g)
		{
			for (int i = 0; i < effect_.Size(); ++i) {
				int[] e = (int[])effect_.ElementAt(i);
				int t = e[1];
				if (t < 0) {
					continue;
				}
				int[] pos;
				switch (e[0]) {
					case 0:
					case 1:
						// Shoot and charge flashes: frames 0 to 3 of the sprite set over the life.
						DrawSeb(g, e[2], e[3], resCom2_.seb[86 + e[0]], resCom2_.img, t * 4 / EFF_LIFE[e[0]], 1000, 1000);
						break;
					case 2:
						pos = EffectPos(e[2]);
						DrawSeb(g, pos[0], pos[1] + EffectDy(EFF_TUP_DY, EFF_TUP_TIME, t, e[4], e[5]), resCom2_.seb[88], resCom2_.img, e[3], 1000, 1000);
						break;
					case 3:
						pos = EffectPos(e[2]);
						g.SetColor(SubForm.SC_WINDOW_RED);
						g.DrawString("LvUP!", pos[0], pos[1] - 36 - ClampMax(t, 8), 2);
						break;
					case 4:
						pos = EffectPos(e[2]);
						g.SetColor(SubForm.SC_WINDOW_BLUE);
						g.DrawString("EXP+" + e[3], pos[0], pos[1] + EffectDy(EFF_EXPUP_DY, EFF_EXPUP_TIME, t, e[4], e[5]), 2);
						break;
					case 5:
						g.SetColor(SubForm.SC_WINDOW_BLUE);
						g.DrawString("RP+" + e[5], e[2], e[3] + EffectDy(EFF_RPUP_DY, EFF_RPUP_TIME, t, e[6], e[7]), 2);
						break;
					case 6:
						g.SetColor(SubForm.SC_WINDOW_BLUE);
						g.DrawString(MyFormBase.YEN("万", e[4]), e[2], e[3] + EffectDy(EFF_MONEYUP_DY, EFF_MONEYUP_TIME, t, e[5], e[6]), 2);
						break;
				}
			}
		}

		//	------------------------------------------------
		//	Forms
		/// <summary>
		/// Takes the menu forms (SubForm.IsMenu) off the stack, wherever they stand; the forms that
		/// a menu item opened stay.
		/// </summary>
		public bool RemoveAllMenuForms()
		{
			FormManager fm = FormManager.GetInstance();
			for (int i = fm.GetFormCount() - 1; i >= 0; --i) {
				SubForm sf = fm.GetForm(i) as SubForm;
				if (sf != null && sf.IsMenu()) {
					fm.Pop(sf);
				}
			}
			return true;
		}

		//	------------------------------------------------
		//	New game, save and load
		public long GetHighScore()
		{
			return sysSave_.lngs[0];
		}

		/// <summary>A fresh game in slot: the data tables from res/, the team name, the start money.</summary>
		public void NewGame(int slot, string name)
		{
			saveSlot_ = slot;
			save_ = new SaveData();
			save_.strs[0] = name;
			save_.lngs[0] = START_MONEY;
			// The new game screen (T71) has already named the user's team (tData_[0]).
			string teamName = tData_[0].name_;
			string teamName2 = tData_[0].name2_;
			LoadData();
			tData_[0].name_ = teamName;
			tData_[0].name2_ = teamName2;
			eventNum_ = new int[eventData_.Length];
			ClearRunState();
		}

		/// <summary>
		/// A new or loaded game starts with no delayed scripts, popups or effects, and the main
		/// screen (which keeps its hour when it is entered again) at hour 0.
		/// </summary>
		private void ClearRunState()
		{
			delayEvents_.RemoveAllElements();
			ClearPopupMessages();
			popupScriptBuffer_.RemoveAllElements();
			effect_.RemoveAllElements();
			frmGame_.hour_ = 0;
		}

		public void SaveSystem()
		{
			ByteArrayOutputStream os = new ByteArrayOutputStream();
			sysSave_.Serialize(os);
			RecordStore.WriteRecord(SAVE_STORE, 0, os.ToByteArray());
		}

		/// <summary>
		/// Writes the game to its slot: save_, the event counts, the tables' changing fields,
		/// UserData and the delayed scripts. Throws on failure; saveLine_ tells how far it got.
		/// </summary>
		public void SaveGame()
		{
			saveLine_ = 0;
			ByteArrayOutputStream os = new ByteArrayOutputStream();
			save_.Serialize(os);
			saveLine_ = 1;
			StreamUtil.WriteInt(os, eventNum_.Length);
			for (int i = 0; i < eventNum_.Length; ++i) {
				StreamUtil.WriteInt(os, eventNum_[i]);
			}
			saveLine_ = 2;
			foreach (BaseData[] table in GetTables()) {
				foreach (BaseData d in table) {
					if (d != null) {
						d.Serialize(os);
					}
				}
			}
			saveLine_ = 3;
			udat_.Serialize(os);
			saveLine_ = 4;
			// A delayed script is saved as {id, line, delay, hour, time, argi length (-1: null),
			// argi...}, then its args string.
			Vector scripts = new Vector();
			for (int i = 0; i < delayEvents_.Size(); ++i) {
				DelayEvent de = (DelayEvent)delayEvents_.ElementAt(i);
				int n = de.argi_ == null ? 0 : de.argi_.Length;
				int[] scr = new int[6 + n];
				scr[0] = de.id_;
				scr[1] = de.line_;
				scr[2] = de.delay_;
				scr[3] = de.hour_;
				scr[4] = de.time_;
				scr[5] = de.argi_ == null ? -1 : n;
				for (int j = 0; j < n; ++j) {
					scr[6 + j] = de.argi_[j];
				}
				scripts.AddElement(scr);
			}
			SerializeScripts(os, scripts);
			for (int i = 0; i < delayEvents_.Size(); ++i) {
				SaveData.WriteString(os, ((DelayEvent)delayEvents_.ElementAt(i)).args_);
			}
			saveLine_ = 5;
			RecordStore.WriteRecord(SAVE_STORE, 1 + saveSlot_, os.ToByteArray());
			saveLine_ = 6;
		}

		/// <summary>Reads back what SaveGame wrote to slot. Throws when the slot is empty or unreadable.</summary>
		public void LoadGame(int slot)
		{
			byte[] bytes = RecordStore.ReadRecord(SAVE_STORE, 1 + slot);
			if (bytes == null) {
				throw new System.IO.IOException("no save data in slot " + slot);
			}
			ByteArrayInputStream stream = new ByteArrayInputStream(bytes);
			saveSlot_ = slot;
			save_ = new SaveData();
			save_.Deserialize(stream);
			eventNum_ = new int[eventData_.Length];
			int eventCount = StreamUtil.ReadInt(stream);
			for (int i = 0; i < eventCount; ++i) {
				eventNum_[i] = StreamUtil.ReadInt(stream);
			}
			LoadData();
			foreach (BaseData[] table in GetTables()) {
				foreach (BaseData d in table) {
					if (d != null) {
						d.Deserialize(stream);
					}
				}
			}
			udat_.Deserialize(stream);
			Vector scripts = DeserializeScripts(stream);
			ClearRunState();
			for (int i = 0; i < scripts.Size(); ++i) {
				int[] scr = (int[])scripts.ElementAt(i);
				int[] argi = null;
				if (scr[5] >= 0) {
					argi = new int[scr[5]];
					System.Array.Copy(scr, 6, argi, 0, argi.Length);
				}
				delayEvents_.AddElement(new DelayEvent(scr[0], scr[1], scr[2], scr[3], scr[4], SaveData.ReadString(stream), argi));
			}
		}

		public void DeleteGame(int slot)
		{
			RecordStore.DeleteRecord(SAVE_STORE, 1 + slot);
		}
	}
}
