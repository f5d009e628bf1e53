namespace main
{
	/// <summary>
	/// One event: its id and its script, one int[] row per line (opcode, then operands), as
	/// AppData.ExecuteScript runs it. Loaded from res/event/EventData.txt.
	/// </summary>
	public class EventData : data.BaseData
	{
		/// <summary>The texts that talk (2) and event (4) lines name by index after their first operand.</summary>
		public static string[] stringTable_;

		public int[][] execsScript_;

		public EventData(int id, int[][] script)
		{
			id_ = id;
			execsScript_ = script;
		}
	}
}
