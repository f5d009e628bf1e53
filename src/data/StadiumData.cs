namespace data
{
	/// <summary>A stadium (TeamData.stadium_). Columns: id, name, the map resource name that SoccerForm passes to Map.CreateMap.</summary>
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
