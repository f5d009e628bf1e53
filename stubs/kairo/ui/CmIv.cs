// Stand-in for the framework's anchor constants (kairo.unity.ui.CmIv), the same values as Graphics.
namespace kairo.unity.ui
{
	public static class CmIv
	{
		public const int LEFT = 1;
		public const int CENTER = 2;
		public const int RIGHT = 4;
		public const int TOP = 16;
	}
}
