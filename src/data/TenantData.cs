using java.io;
using kairo.unity.util;
using main;
using game;

namespace data
{
	/// <summary>
	/// A facility. Columns: id, name, state (0 locked, 1 open, 2 being strengthened: stateCnt_
	/// runs until the main screen levels it up with T64), icon, flag (2: can be destroyed, T65
	/// offers 撤去), top level, lv, build cost, strengthening cost, use price, upkeep per month (万) and fan
	/// effect (0-10), each "at Lv 1,at the top level", research points at Lv 1 and at the top
	/// level, the four MapchipMain ids of its 2 x 2 chips, explanation.
	/// </summary>
	public class TenantData : StateData
	{
		public const int TENANT_ID_STADIUM = 0;
		public const int TENANT_ID_TRAININGAREA = 1;
		public const int TENANT_ID_TRAININGAREA_SPRED = 2;
		public const int TENANT_ID_GOODS = 3;
		/// <summary>The facility each lot on the main map holds at a new game, -1 for a vacant lot.</summary>
		public static readonly int[] TENANT_ROOT = { 0, 1, 2, -1, -1, -1, -1, -1 };
		public static readonly string[] EFTOFAN_STR = { "小", "中", "大" };

		public string name_;
		public int icon_;
		public int flag_;
		private int lvMax_;
		public int lv_;
		public int buildCost_;
		private int[] strengthCost_;
		private int[] usePrice_;
		private int[] keepCost_;
		private int[][] research_;
		/// <summary>Fan effect at Lv 1 and at the top level.</summary>
		public int[] efToFan_;
		public int paramStrengthCost_;
		public int paramUsePrice_;
		public int paramKeepCost_;
		public int paramEfToFan_;
		public int[] paramResearch_ = new int[4];
		public int[] img_;
		public string explain_;
		public int stateCnt_;

		public TenantData(string[] cols) : base(cols, 2)
		{
			name_ = cols[1];
			icon_ = int.Parse(cols[3]);
			flag_ = int.Parse(cols[4]);
			lvMax_ = int.Parse(cols[5]);
			buildCost_ = int.Parse(cols[7]);
			strengthCost_ = ParseInts(cols[8]);
			usePrice_ = ParseInts(cols[9]);
			keepCost_ = ParseInts(cols[10]);
			efToFan_ = ParseInts(cols[11]);
			research_ = new int[][] { ParseInts(cols[12]), ParseInts(cols[13]) };
			img_ = ParseInts(cols[14]);
			explain_ = cols[15];
			SetLv(int.Parse(cols[6]));
		}

		private int AtLv(int[] a, int lv)
		{
			return GameUtil.RateConvert(lv, 1, lvMax_, a[0], a[1], true);
		}

		public void SetLv(int lv)
		{
			lv_ = AppData.Clamp(lv, 1, lvMax_);
			paramStrengthCost_ = AtLv(strengthCost_, lv_);
			paramUsePrice_ = AtLv(usePrice_, lv_);
			paramKeepCost_ = AtLv(keepCost_, lv_);
			paramEfToFan_ = AtLv(efToFan_, lv_);
			for (int i = 0; i < paramResearch_.Length; ++i) {
				paramResearch_[i] = AtLv(new int[] { research_[0][i], research_[1][i] }, lv_);
			}
		}

		/// <summary>What the next level adds: {use price, upkeep, research points 0-3}.</summary>
		public int[] GetLvUpAddParam()
		{
			int lv = AppData.ClampMax(lv_ + 1, lvMax_);
			int[] add = new int[2 + paramResearch_.Length];
			add[0] = AtLv(usePrice_, lv) - paramUsePrice_;
			add[1] = AtLv(keepCost_, lv) - paramKeepCost_;
			for (int i = 0; i < paramResearch_.Length; ++i) {
				add[2 + i] = AtLv(new int[] { research_[0][i], research_[1][i] }, lv) - paramResearch_[i];
			}
			return add;
		}

		public bool IsMaxLv()
		{
			return lv_ >= lvMax_;
		}

		public bool IsStreangth()
		{
			return state_ == 1 && !IsMaxLv();
		}

		public bool IsTAreaOrStadiumTenant()
		{
			return id_ == TENANT_ID_STADIUM || id_ == TENANT_ID_TRAININGAREA || id_ == TENANT_ID_TRAININGAREA_SPRED;
		}

		public override void ChangeState(int state)
		{
			base.ChangeState(state);
			stateCnt_ = 0;
		}

		/// <summary>Starts the work of strengthening; its level rises when it is done (LvUp).</summary>
		public void StrengthTenant()
		{
			ChangeState(2);
		}

		public void LvUp()
		{
			SetLv(lv_ + 1);
			ChangeState(1);
		}

		/// <summary>
		/// The stadium and the training grounds rise at once: the stadium moves the club to the
		/// next StadiumData, the training ground raises its courts' level, its extension adds a
		/// ground.
		/// </summary>
		public static void ProcStrenSpecialTenant(TenantData td)
		{
			AppData ap = AppData.GetInstance();
			UserData ud = UserData.GetInstance();
			td.LvUp();
			if (td.id_ == TENANT_ID_STADIUM) {
				TeamData team = ap.tData_[0];
				team.stadium_ = AppData.ClampMax(team.stadium_ + 1, ap.stadiumData_.Length - 1);
			} else {
				if (td.id_ == TENANT_ID_TRAININGAREA) {
					ud.tAreaLv_ = AppData.ClampMax(ud.tAreaLv_ + 1, 2);
				} else {
					ud.tAreaRootNum_ = AppData.ClampMax(ud.tAreaRootNum_ + 1, 2);
				}
				ud.ChangeTraining();
			}
			ap.frmGame_.SetAllDraw();
		}

		/// <summary>Goods sold per 10,000 spectators (万), by the shop's price and fan effect.</summary>
		public float GetGoodsIncomeRate()
		{
			return paramUsePrice_ * (10 + paramEfToFan_) / 10f;
		}

		/// <summary>EFTOFAN_STR index of a fan effect 0-10.</summary>
		public static int GetFanToEf(int ef)
		{
			if (ef <= 3) {
				return 0;
			}
			return ef <= 6 ? 1 : 2;
		}

		public static bool IsExistNew()
		{
			return ExistNew(AppData.GetInstance().tenantData_);
		}

		public static void RemoveNew()
		{
			ClearNew(AppData.GetInstance().tenantData_);
		}

		public override void Serialize(OutputStream os)
		{
			base.Serialize(os);
			StreamUtil.WriteInt(os, stateCnt_);
			StreamUtil.WriteInt(os, lv_);
		}

		public override void Deserialize(InputStream stream)
		{
			base.Deserialize(stream);
			stateCnt_ = StreamUtil.ReadInt(stream);
			SetLv(StreamUtil.ReadInt(stream));
		}
	}
}
