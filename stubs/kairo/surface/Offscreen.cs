// Stand-in for the engine's offscreen surface (kairo.unity.surface.Offscreen): a blank image of the
// layout's size. Its render callbacks run at every DrawAllForms (the static one first, once), on a
// graphics of their own whose strings are recorded with the screen's.
using System.Collections.Generic;
using kairo.unity.ui;

namespace kairo.unity.surface
{
	public class Offscreen
	{
		public delegate bool RenderFunc(Graphics g, Offscreen offscreen);

		public delegate void LayoutFunc(out int width, out int height, out Image.Format format, out Image.Filter filter);

		private static List<Offscreen> live_ = new List<Offscreen>();

		private RenderFunc render_;
		private RenderFunc staticRender_;
		private bool staticDone_;
		private Graphics g_ = new Graphics();

		public Image Image;

		public static Offscreen CreateOffscreen(RenderFunc render, RenderFunc staticRender, LayoutFunc layout, int flags)
		{
			Offscreen o = new Offscreen();
			o.render_ = render;
			o.staticRender_ = staticRender;
			int w, h;
			Image.Format format;
			Image.Filter filter;
			layout(out w, out h, out format, out filter);
			o.Image = new Image(w, h);
			live_.Add(o);
			return o;
		}

		public static void RenderAll()
		{
			foreach (Offscreen o in live_.ToArray()) {
				if (!o.staticDone_) {
					o.staticDone_ = true;
					o.staticRender_(o.g_, o);
				}
				o.render_(o.g_, o);
			}
		}

		public void Dispose()
		{
			live_.Remove(this);
			Image = null;
		}
	}
}
