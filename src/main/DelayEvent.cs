namespace main
{
	/// <summary>
	/// A script suspended by a delay line (opcode 5): it goes on from line_ of event id_'s script
	/// once delay_ has passed on the save_.ints[9] clock since time_, at hour_ when that is not -1.
	/// </summary>
	public class DelayEvent
	{
		public int id_;
		public int line_;
		public int delay_;
		public int hour_;
		public int time_;
		public string args_;
		public int[] argi_;

		public DelayEvent(int id, int line, int delay, int hour, int time, string args, int[] argi)
		{
			id_ = id;
			line_ = line;
			delay_ = delay;
			hour_ = hour;
			time_ = time;
			args_ = args;
			argi_ = argi;
		}

		/// <summary>Due on the clock now at the given hour.</summary>
		public bool IsDue(int now, int hour)
		{
			return now - time_ >= delay_ && (hour_ == -1 || hour_ == hour);
		}
	}
}
