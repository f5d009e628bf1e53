using java.io;
using kairo.unity.util;
using main;
using game;

namespace data
{
	/// <summary>
	/// A transfer offer. Columns: id, player id, state (0 none, 1 offered, 2 closed: the player
	/// is or was in the squad), transfer fee (万), difficulty, feeling (feelPt_), name value
	/// the signing brings (shown value), group (script opcode 18 opens a whole group), the
	/// script run on signing.
	/// </summary>
	public class TradeData : StateData
	{
		public int playerDataId_;
		public int cost_;
		public int difficult_;
		public int feelPt_;
		public int getNameValue_;
		public int tradeGroup_;
		public int[][] execsScript_;

		public TradeData(string[] cols) : base(cols, 2)
		{
			playerDataId_ = int.Parse(cols[1]);
			cost_ = int.Parse(cols[3]);
			difficult_ = int.Parse(cols[4]);
			feelPt_ = int.Parse(cols[5]);
			getNameValue_ = int.Parse(cols[6]);
			tradeGroup_ = int.Parse(cols[7]);
			execsScript_ = ParseScript(cols[8]);
		}

		public bool IsPlayerInMember()
		{
			return UserData.GetInstance().memberPDataist_.IndexOf(AppData.GetInstance().pData_[playerDataId_]) != -1;
		}

		public static bool IsExistNew()
		{
			return ExistNew(AppData.GetInstance().tradeData_);
		}

		public static void RemoveNew()
		{
			ClearNew(AppData.GetInstance().tradeData_);
		}

		public override void Serialize(OutputStream os)
		{
			base.Serialize(os);
			StreamUtil.WriteInt(os, feelPt_);
		}

		public override void Deserialize(InputStream stream)
		{
			base.Deserialize(stream);
			feelPt_ = StreamUtil.ReadInt(stream);
		}
	}
}
