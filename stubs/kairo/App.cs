// Stand-in for the framework's application object (kairo.unity.App, the type of MyFormBase.app_):
// the console is a fixed device standing in portrait orientation (0).
namespace kairo.unity
{
	public class App
	{
		private static App instance_;

		private int orientation_ = 0;

		public static App GetInstance()
		{
			if (instance_ == null) {
				instance_ = new App();
			}
			return instance_;
		}

		public int GetOrientation()
		{
			return orientation_;
		}
	}
}
