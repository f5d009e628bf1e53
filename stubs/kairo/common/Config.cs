// Stand-in for the build configuration (kairo.common.cfg.Config). TRIAL_VERSION is fixed true:
// the trial check stays in force and nothing may switch it.
namespace kairo.common.cfg
{
	public static class Config
	{
		// The debug screen's switch; the console host sets it from --debug.
		public static bool DEBUG_CMD = false;
		public const bool TRIAL_VERSION = true;
		public const bool ADMOB_ENABLE = false;
		public const bool PTW = false;
		public const bool DEBUG = false;
		public const bool PRINT = false;
		public const string URL_SITE = "http://localhost/";
	}
}
