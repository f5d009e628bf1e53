namespace main
{
	/// <summary>The game's start: called once by the host.</summary>
	public static class GameMain
	{
		/// <summary>
		/// Creates AppData (which loads res/), UserData, the camera and the club's map, and the title, main and match screens, and
		/// makes the title screen current.
		/// </summary>
		public static void Start()
		{
			AppData apdat = new AppData();
			apdat.udat_ = new game.UserData();
			apdat.camera = new game.Camera();
			apdat.mapMain_ = new game.MapMain();
			apdat.frmTitle_ = new form.TitleForm();
			apdat.frmGame_ = new form.GameForm();
			apdat.frmSoccer_ = new form.SoccerForm();
			form.FormManager.GetInstance().ChangeCurrentForm(apdat.frmTitle_);
		}
	}
}
