// Stand-in for the OS dialog (kairo.unity.ui.Dialog): Show prints its title and text.
using System;

namespace kairo.unity.ui
{
	public class Dialog
	{
		private string title_;
		private string text_;

		public Dialog(int type, string title)
		{
			title_ = title;
		}

		public void SetText(string text)
		{
			text_ = text;
		}

		public void Show()
		{
			Console.WriteLine("[dialog " + title_ + "] " + text_);
		}
	}
}
