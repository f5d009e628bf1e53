// Stand-in for the engine host: a console program that makes the framework's singletons, starts the
// game, and runs frames from the commands read on standard input (see README.md). After each
// command it prints the form stack and every string drawn in the last frame.
using System;
using System.Collections.Generic;
using form;
using kairo.common.cfg;
using kairo.unity.ui;

namespace Host
{
	public static class Program
	{
		private static readonly Dictionary<string, int> KEYS = new Dictionary<string, int>
		{
			{ "LEFT", 65536 }, { "UP", 131072 }, { "RIGHT", 262144 }, { "DOWN", 524288 },
			{ "FIRE", 1048576 }, { "SOFT1", 2097152 }, { "SOFT2", 4194304 },
		};

		// A key is held for one frame, then released for RELEASE_FRAMES.
		private const int RELEASE_FRAMES = 10;

		private static Canvas canvas_;
		private static FormManager formMan_;
		private static bool hadForms_;

		public static void Main(string[] args)
		{
			if (Array.IndexOf(args, "--debug") >= 0) {
				Config.DEBUG_CMD = true;
			}
			for (int i = 0; i <= 9; i++) {
				KEYS["KEY" + i] = 1 << i;
			}
			canvas_ = Canvas.GetInstance();
			formMan_ = FormManager.GetInstance();
			surface.GameView.GetInstance();
			main.GameMain.Start();
			hadForms_ = formMan_.GetFormCount() > 0;
			string line;
			while (!Ended() && (line = Console.ReadLine()) != null) {
				string[] w = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
				if (w.Length == 0) {
					continue;
				}
				if (w[0] == "quit") {
					break;
				}
				if (KEYS.ContainsKey(w[0])) {
					int n = w.Length > 1 ? int.Parse(w[1]) : 1;
					for (int i = 0; i < n && !Ended(); i++) {
						Press(KEYS[w[0]]);
					}
				} else if (w[0] == "wait") {
					Frames(0, w.Length > 1 ? int.Parse(w[1]) : 1);
				} else if (w[0] == "tap") {
					string[] p = w[1].Split(' ', StringSplitOptions.RemoveEmptyEntries);
					Press(surface.GameView.GetInstance().Tap(int.Parse(p[0]), int.Parse(p[1])));
				} else if (w[0] == "text") {
					kfw.panel.MainPanel.nextText_ = w.Length > 1 ? w[1] : string.Empty;
				} else {
					Console.WriteLine("unknown command: " + w[0]);
					continue;
				}
				Print();
			}
		}

		// The program ends when its last form is removed.
		private static bool Ended()
		{
			return hadForms_ && formMan_.GetFormCount() == 0;
		}

		private static void Press(int keys)
		{
			Frames(keys, 1);
			Frames(0, RELEASE_FRAMES);
		}

		private static void Frames(int keys, int n)
		{
			for (int i = 0; i < n && !Ended(); i++) {
				canvas_.SetKeyState(keys);
				formMan_.Update();
				formMan_.DrawAllForms();
				hadForms_ |= formMan_.GetFormCount() > 0;
			}
		}

		private static void Print()
		{
			List<string> names = new List<string>();
			for (int i = 0; i < formMan_.GetFormCount(); i++) {
				names.Add(formMan_.GetForm(i).GetStackName());
			}
			Console.WriteLine("[" + string.Join(" > ", names) + "]");
			foreach (string s in Graphics.drawn_) {
				Console.WriteLine(s.Replace("\n", "\\n"));
			}
		}
	}
}
