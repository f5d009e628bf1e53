// Boots the game as the console host does (stubs/Host/Program.cs): GameMain.Start with its own
// GAME_SAVE_DIR, then frames of key state, FormManager.Update and DrawAllForms.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using kairo.unity.form;
using kairo.unity.ui;
using main;
using game;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	public sealed class GameRun
	{
		public const int LEFT = 65536, UP = 131072, RIGHT = 262144, DOWN = 524288, FIRE = 1048576, SOFT1 = 2097152, SOFT2 = 4194304;

		public readonly string saveDir_;

		// A fresh start; pass the folder of an earlier run to restart the program on its saves.
		public GameRun(string saveDir = null)
		{
			saveDir_ = saveDir ?? Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(saveDir_);
			Environment.SetEnvironmentVariable("GAME_SAVE_DIR", saveDir_);
			form.FormManager.GetInstance().RemoveAllForms();
			Canvas.GetInstance().SetKeyState(0);
			kfw.panel.MainPanel.nextText_ = null;
			surface.GameView.GetInstance();
			GameMain.Start();
		}

		public AppData App { get { return AppData.GetInstance(); } }
		public UserData U { get { return UserData.GetInstance(); } }
		public FormBase Top { get { return form.FormManager.GetInstance().GetTopForm(); } }

		public string Stack
		{
			get {
				form.FormManager fm = form.FormManager.GetInstance();
				return string.Join(" > ", Enumerable.Range(0, fm.GetFormCount()).Select(i => fm.GetForm(i).GetStackName()));
			}
		}

		// The strings drawn in the last frame, without their positions.
		public List<string> Texts { get { return Graphics.drawn_.Select(s => s.Substring(s.IndexOf(' ') + 1)).ToList(); } }

		public bool Shows(string part)
		{
			return Texts.Any(t => t.Contains(part));
		}

		public void Frames(int n, int keys = 0)
		{
			form.FormManager fm = form.FormManager.GetInstance();
			for (int i = 0; i < n; i++) {
				Canvas.GetInstance().SetKeyState(keys);
				fm.Update();
				fm.DrawAllForms();
			}
		}

		// Held one frame, released ten, as the host does.
		public void Press(int key, int times = 1)
		{
			for (int i = 0; i < times; i++) {
				Frames(1, key);
				Frames(10);
			}
		}

		// Presses the soft key that carries this label on the top form.
		public void PressSoft(string label)
		{
			Assert.True(Top.GetLeftSoftLabel() == label || Top.GetRightSoftLabel() == label, "no soft key '" + label + "' on " + Stack);
			Press(Top.GetLeftSoftLabel() == label ? SOFT1 : SOFT2);
		}

		// Frames until cond holds (at most max); false when it never did.
		public bool Until(Func<bool> cond, int max)
		{
			for (int i = 0; i < max; i++) {
				if (cond()) {
					return true;
				}
				Frames(1);
			}
			return cond();
		}

		// Title: the save menu's "new game", the overwrite dialog's "yes", then T71 (name typed
		// when given) and "join" (row 3): the main screen.
		public void NewGame(string name = null)
		{
			Frames(5);
			Press(DOWN);
			Press(FIRE);
			Press(LEFT);
			Press(FIRE);
			Assert.Equal("TitleForm > SubForm 71", Stack);
			if (name != null) {
				kfw.panel.MainPanel.nextText_ = name;
				Press(FIRE);
			}
			Press(DOWN, 3);
			Press(FIRE);
			Assert.StartsWith("GameForm", Stack);
		}

		// Pages through talks on top until the main screen has the top again.
		public void CloseTalks()
		{
			for (int i = 0; i < 40 && Top is form.SubForm; i++) {
				Press(FIRE);
			}
			Assert.Equal("GameForm", Stack);
		}

		// The main menu's row (0 game, 1 training, 2 club, 3 team edit, 4 info, 5 system).
		public void MainMenu(int row)
		{
			PressSoft(AppData.softLabels_[4]);
			Assert.Equal("GameForm > SubForm 3", Stack);
			Press(DOWN, row);
			Press(FIRE);
		}

		public void BackToMain()
		{
			form.FormManager fm = form.FormManager.GetInstance();
			while (fm.GetFormCount() > 1) {
				fm.Pop();
			}
		}
	}
}
