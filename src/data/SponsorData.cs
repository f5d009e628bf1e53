using java.io;
using kairo.unity.ui;
using kairo.unity.util;
using form;
using main;
using game;

namespace data
{
	/// <summary>
	/// A sponsor. Columns: id, name, state (0 none, 1 can be asked, 2 under contract), its
	/// character, research-point type and cost of a negotiation, difficulty, feeling (feelPt_),
	/// monthly income at satisfaction 0 and 100 (万), the fan measure and eva of its privilege,
	/// the contract script (args: team name, income), explanation.
	/// </summary>
	public class SponsorData : StateData
	{
		/// <summary>resCom2_ image of character 0; character i is the next ones.</summary>
		public const int SPONSOR_CHARA_IMG = 200;

		public string name_;
		public int charaIndex_;
		public int costType_;
		public int cost_;
		public int difficult_;
		public int feelPt_;
		public int[] income_;
		public int privilegeType_;
		public int privilegeValue_;
		public int[][] execsScript_;
		public string explain_;
		/// <summary>0 to 100; the matches raise or lower it.</summary>
		public int satisfactPoint_ = 50;

		public SponsorData(string[] cols) : base(cols, 2)
		{
			name_ = cols[1];
			charaIndex_ = int.Parse(cols[3]);
			costType_ = int.Parse(cols[4]);
			cost_ = int.Parse(cols[5]);
			difficult_ = int.Parse(cols[6]);
			feelPt_ = int.Parse(cols[7]);
			income_ = ParseInts(cols[8]);
			privilegeType_ = int.Parse(cols[9]);
			privilegeValue_ = int.Parse(cols[10]);
			execsScript_ = ParseScript(cols[11]);
			explain_ = cols[12];
		}

		public int GetIncome()
		{
			return GameUtil.RateConvert(satisfactPoint_, 0, 100, income_[0], income_[1], true);
		}

		/// <summary>After a match: a win pleases the sponsors under contract, a loss displeases them.</summary>
		public static void UpdateSatisFactPoint()
		{
			int[] score = UserData.GetInstance().gm_.score_;
			int add = score[0] > score[1] ? 10 : (score[0] < score[1] ? -10 : 0);
			SponsorData[] list = AppData.GetInstance().sponsorData_;
			for (int i = 0; i < list.Length; ++i) {
				if (list[i].state_ == 2) {
					list[i].satisfactPoint_ = AppData.Clamp(list[i].satisfactPoint_ + add, 0, 100);
				}
			}
		}

		public static void Draw_sponsorChara(Graphics g, int charaIndex, int x, int y)
		{
			SubForm.Draw_chara(g, SPONSOR_CHARA_IMG + charaIndex, 0, 0, 0, x, y);
		}

		public static bool IsExistNew()
		{
			return ExistNew(AppData.GetInstance().sponsorData_);
		}

		public static void RemoveNew()
		{
			ClearNew(AppData.GetInstance().sponsorData_);
		}

		public override void Serialize(OutputStream os)
		{
			base.Serialize(os);
			StreamUtil.WriteInt(os, feelPt_);
			StreamUtil.WriteInt(os, satisfactPoint_);
		}

		public override void Deserialize(InputStream stream)
		{
			base.Deserialize(stream);
			feelPt_ = StreamUtil.ReadInt(stream);
			satisfactPoint_ = StreamUtil.ReadInt(stream);
		}
	}
}
