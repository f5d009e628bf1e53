// Stand-in for the OS text-input panel (kfw.panel.MainPanel): Show answers at once with the text
// that the host's "text S" command set (null, as a cancel, when none was set), then forgets it.
// The panel opens on the current text, so an empty answer leaves that text as it was.
using System;
using kairo.unity.ui;

namespace kfw.panel
{
	public class MainPanel
	{
		public static string nextText_;

		private string title_;
		private string text_;

		public MainPanel(string title, string text, int maxLength)
		{
			title_ = title;
			text_ = text;
		}

		public void Show(Canvas canvas, Action<string> done)
		{
			string s = nextText_ == string.Empty ? text_ : nextText_;
			nextText_ = null;
			Console.WriteLine("[text " + title_ + "] " + (s ?? "(cancel)"));
			done(s);
		}
	}
}
