namespace data
{
	/// <summary>
	/// A chip of the club's main map. Columns: id, resMapChipMain_ image, sprite set. Ids 0-3
	/// are the quarters of a vacant lot (MapMain.mapchip_vacant), 4 plain ground, then four per
	/// facility (TenantData.img_).
	/// </summary>
	public class MapchipMain : BaseData
	{
		public int img_;
		public int seb_;

		public MapchipMain(string[] cols) : base(cols)
		{
			img_ = int.Parse(cols[1]);
			seb_ = int.Parse(cols[2]);
		}
	}
}
