using kairo.unity.ui;
using main;

namespace form
{
	/// <summary>
	/// The high score screen of the full version (system menu, SubForm.UpdateMenus.cs:476; the trial shows
	/// a talk instead). It shows AppData.GetHighScore() and closes on FIRE or back.
	/// </summary>
	public class RankForm : MyFormBase
	{
		private long highScore_;

		public RankForm()
			: base(6)
		{
		}

		public override bool Init()
		{
			base.Init();
			SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[2], null, null);
			highScore_ = apdat_.GetHighScore();
			return true;
		}

		public override bool Update()
		{
			if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE) || apdat_.IsPushSoftLabel(2))
			{
				return Pop();
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			apdat_.DrawWindow(g, SubForm.DEF_WSIZE_W7, SubForm.DEF_WSIZE_H7, 0, "ハイスコア");
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			g.DrawString(AppData.CommaSeparate(highScore_), 120, 120, Graphics.HCENTER);
		}
	}
}
