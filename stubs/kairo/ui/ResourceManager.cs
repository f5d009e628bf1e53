// Stand-in for the framework's resource pack (kairo.unity.ui.ResourceManager): Load gives blank
// images, sprite sets and sound handles, COUNT of each, more than the highest index the code uses
// (resCom2_.img up to 192, seb up to about 110, the debug screen's head images from 300).
namespace kairo.unity.ui
{
	public class ResourceManager
	{
		public const int COUNT = 512;

		public Image[] img;
		public Seb[] seb;
		public object[] sound;

		// The engine's loader arguments; the stand-in has nothing to load them with.
		public ResourceManager(params object[] loaderArgs)
		{
		}

		// data is the pack's record (null when absent); the stand-in makes blank entries.
		public void Load(byte[] data, int flags)
		{
			img = new Image[COUNT];
			seb = new Seb[COUNT];
			sound = new object[COUNT];
			for (int i = 0; i < COUNT; i++) {
				img[i] = new Image(256, 256);
				seb[i] = new Seb();
				sound[i] = i;
			}
		}

		public void Dispose()
		{
			img = null;
			seb = null;
			sound = null;
		}

		public void DrawSeb(Graphics g, int x, int y, int sebIndex, int frame)
		{
			seb[sebIndex].Draw(g, x, y, img, frame);
		}
	}
}
