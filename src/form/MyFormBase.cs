using kairo.unity.form;
using kairo.unity.ui;
using kairo.unity.util;
using game;
using main;

namespace form
{
	/// <summary>
	/// Base of the game's forms: the shared singletons, the config touch values and the text
	/// helpers (language, localized text, money). Push and Pop come from FormBase.
	/// </summary>
	public class MyFormBase : FormBase
	{
		public AppData apdat_;
		public UserData udat_;
		public Canvas canvas_;
		public FormManager formMan_;
		public surface.GameView view_;
		public kairo.unity.App app_;

		public MyFormBase(int id)
			: base(id)
		{
		}

		// The singletons are taken in Init, so a form made before AppData exists still works
		// (SoccerForm.GetEvaCumstomer fetches them itself when it runs before its Init).
		public override bool Init()
		{
			base.Init();
			apdat_ = AppData.GetInstance();
			udat_ = UserData.GetInstance();
			canvas_ = Canvas.GetInstance();
			formMan_ = FormManager.GetInstance();
			view_ = surface.GameView.GetInstance();
			app_ = kairo.unity.App.GetInstance();
			return true;
		}

		// Config touch ids (SubForm.CONFIG_VALUES / CONFIG_EN_VALUES) carry the setting in the
		// upper 16 bits; Tv packs a value into the lower 16. Gives the ints that keep the id's
		// setting and its slot in them, or null for other ids.
		private int[] GetConfigInts(int type, out int slot)
		{
			switch (type & unchecked((int)0xFFFF0000))
			{
			case 0x60000:
				slot = AppData.INT_QUALITY;
				break;
			case 0x70000:
				slot = AppData.INT_SPEED;
				return apdat_.save_.ints;
			case 0x80000:
				slot = AppData.INT_BGMVOLUME;
				break;
			case 0x90000:
				slot = AppData.INT_SEVOLUME;
				break;
			case 0xA0000:
				slot = AppData.INT_CURRENCY;
				break;
			case 0xB0000:
				slot = AppData.INT_ORIENTATION;
				break;
			default:
				slot = -1;
				return null;
			}
			return apdat_.sysSave_.ints;
		}

		public override int GetTouchValue(int type, int index)
		{
			int slot;
			int[] ints = GetConfigInts(type, out slot);
			return ints != null ? ints[slot] : base.GetTouchValue(type, index);
		}

		public override void SetTouchValue(int type, int value)
		{
			// The team edit screen's buttons (UserData.Draw_editButton) carry 0x0C0000 to 0x120000:
			// types 0 to 6, each the cursor et_cur[type] (menu, formation, cells, tactic, members).
			int edit = (type >> 16) - 0x0C;
			if (edit >= 0 && edit <= 6)
			{
				udat_.et_cur[edit] = value;
				return;
			}
			int slot;
			int[] ints = GetConfigInts(type, out slot);
			if (ints == null)
			{
				base.SetTouchValue(type, value);
				return;
			}
			ints[slot] = value;
			if (slot == AppData.INT_BGMVOLUME || slot == AppData.INT_SEVOLUME)
			{
				// Volumes 0..5, applied as DebugForm does (5 * 51 = 255); channel 0 BGM, 1 SE.
				int ch = slot - AppData.INT_BGMVOLUME;
				SoundPlayer.GetInstance().SetVolume(ch, value * 51);
				SoundPlayer.GetInstance().SetMute(ch, value == 0);
			}
		}

		// A touch value: the id's upper bits with v in the lower 16 (-1 becomes 0xFFFF).
		public static int Tv(int id, int v)
		{
			return (id & unchecked((int)0xFFFF0000)) | (v & 0xFFFF);
		}

		public static bool Jp()
		{
			return Language.Japanese();
		}

		public static bool En()
		{
			return Language.English();
		}

		// The texts are written in Japanese, the base language; <0>, <1>... take the tab-separated
		// args.
		public static string LT(string fmt)
		{
			return fmt;
		}

		// An empty text stands for the argument alone (SubForm.DrawClubInfo.cs:590 draws a match count so).
		public static string LT(string fmt, string arg)
		{
			return fmt.Length == 0 ? arg : StringUtil.Replace(LT(fmt), arg);
		}

		public static string LT(string fmt, long arg)
		{
			return LT(fmt, string.Empty + arg);
		}

		// Money is kept in units of 10,000 yen ("万"); ticket prices in yen ("円"). With the dollar
		// setting (sysSave_.ints[14] == 1, "\100 = $1") a 万 amount is shown in thousands of
		// dollars with one decimal, as DrawMoney draws it: 1234万 -> "$123.4k".
		public static string YEN(string unit, long value)
		{
			if (AppData.GetInstance().sysSave_.ints[AppData.INT_CURRENCY] == 1)
			{
				if (unit == "円")
				{
					return "$" + AppData.CommaSeparate_en(value / 10);
				}
				return "$" + AppData.CommaSeparate_en(value) + "k";
			}
			return AppData.CommaSeparate(value) + LT(unit);
		}
	}
}
