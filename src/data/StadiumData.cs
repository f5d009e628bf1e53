namespace data
{
	/// <summary>A stadium (TeamData.stadium_). Columns: id, name, the map file Map.CreateMap reads.</summary>
	public class StadiumData : BaseData
	{
		public string name_;
		public string fileName_;

		public StadiumData(string[] cols) : base(cols)
		{
			name_ = cols[1];
			fileName_ = cols[2];
		}
	}
}
