using kairo.unity.ui;
using kairo.unity.util;
using kairo.common.cfg;
using main;

namespace form
{
	/// <summary>
	/// The title screen (apdat_.frmTitle_). It opens the save menu (T22) on entry, and again on
	/// FIRE after backing out of it. The menu's result_ is read
	/// when the menu has closed: 0 continue, 1 new game (T71 reads selectSave_ and newGameName_),
	/// 2 delete, -1 back.
	/// </summary>
	public class TitleForm : MyFormBase
	{
		// The save slot in use.
		public int selectSave_;

		// The new team's name, written by T71's name input.
		public string newGameName_;

		private SubForm saveMenu_;
		private bool openMenu_;

		public TitleForm()
			: base(1)
		{
		}

		public override bool Init()
		{
			base.Init();
			SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[0], null, null);
			saveMenu_ = null;
			openMenu_ = true;
			selectSave_ = 0;
			return true;
		}

		public override bool Update()
		{
			if (saveMenu_ != null)
			{
				if (formMan_.GetTopForm() != this)
				{
					return true;
				}
				int result = saveMenu_.result_;
				saveMenu_ = null;
				if (result == 0)
				{
					//続きから
					try
					{
						apdat_.LoadGame(selectSave_);
					}
					catch (System.Exception e)
					{
						if (Config.PRINT) Log.Info(e);
						return Push(SubForm.MakeSystemDialog("セーブデータがありません"));
					}
					return formMan_.ChangeCurrentForm(apdat_.frmGame_);
				}
				else if (result == 1)
				{
					//最初から
					newGameName_ = apdat_.tData_[0].name_;
					return Push(new SubForm(SubForm.TYPE_NEWGAME));
				}
				else if (result == 2)
				{
					//削除する
					apdat_.DeleteGame(selectSave_);
				}
				return true;
			}
			if (openMenu_ || canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
			{
				openMenu_ = false;
				saveMenu_ = new SubForm(SubForm.TYPE_SAVE_MENU);
				return Push(saveMenu_);
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			g.FillRect(0, 0, 240, 240);
		}
	}
}
