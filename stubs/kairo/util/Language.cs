// Stand-in for the framework's device-language query (kairo.unity.util.Language). The console
// host answers Japanese.
namespace kairo.unity.util
{
	public static class Language
	{
		private static string code_ = "ja-JP";

		public static string GetLanguageCode()
		{
			return code_;
		}

		public static bool Japanese()
		{
			return code_ == "ja-JP";
		}

		public static bool English()
		{
			return code_ == "en-US";
		}
	}
}
