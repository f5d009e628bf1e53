/*
 * Runs one frame of a SubForm by branching on type_. Each branch reads the direction keys, FIRE
 * and soft labels for its screen and updates the form's own fields: select_, page_, scrollValue_
 * and frame_. It then pushes a child form, pops itself, switches the current form, or clears every
 * menu form through apdat_. A screen that asks a yes/no question stores the dialog in dialog_ and
 * pushes it. On a later frame the same branch reads dialog_.result_ before anything else and
 * clears dialog_. Types not listed here are passed on to Update2.
 */
using System;

using java.lang;
using java.util;

using kairo.common.cfg;
using kairo.unity.form;
using kairo.unity.graphics;
using kairo.unity.ui;
using kairo.unity.util;

using data;
using game;
using main;

namespace form
{
	/**
	 * サブフォーム
	 */
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// The return value is whatever the Push, Pop, RemoveAllMenuForms or ChangeCurrentForm call
		/// hands back on the path taken. Most other paths return true, but the setting menu returns
		/// false after handling a dialog.
		/// </summary>
		public override bool Update()
		{
			err_method = "update()";
			// The modulo keeps the counter from overflowing: at int.MaxValue - 1 the next value is
			// int.MaxValue % int.MaxValue = 0. Branches that test frame_ == 1 rely on this
			// increment running before them.
			frame_ = (frame_ + 1) % int.MaxValue;
			frame2_ = (frame2_ + 1) % int.MaxValue;
			FormManager formMan = FormManager.GetInstance();
			untilActiveHide_ = false;
			// While a wait is pending the form only redraws and counts down. With wait_ = 2, the
			// first call draws and returns at 1. The second call draws, reaches 0 and goes on to
			// read input in that same call.
			if (wait_ > 0)
			{
				formMan_.DrawAllForms();
				wait_--;
				if (wait_ > 0)
				{
					return true;
				}
			}
			// Counts how many of the four direction keys are held at once.
			int keyStateNum = 0;
			if (canvas_.CheckKeyState(Canvas.KEY_2))
			{
				keyStateNum++;
			}
			if (canvas_.CheckKeyState(Canvas.KEY_8))
			{
				keyStateNum++;
			}
			if (canvas_.CheckKeyState(Canvas.KEY_4))
			{
				keyStateNum++;
			}
			if (canvas_.CheckKeyState(Canvas.KEY_6))
			{
				keyStateNum++;
			}
			// With two or more direction keys held, the key buffer is cleared before any branch
			// below reads repeats or pulses.
			if (keyStateNum > 1)
			{
				canvas_.ClearKeyBuffer();
			}
			loopCounter_ = (loopCounter_ + 1) % int.MaxValue;
			// A queued jingle plays once here. It is then reset to -1, so it cannot play again on
			// the next frame.
			if (jingle_ != -1)
			{
				apdat_.PlayJingle(jingle_);
			}
			jingle_ = -1;
			
			// These three sound entries are advanced every frame, whatever screen type is active.
			apdat_.resCom2_.seb[61].Frame();
			apdat_.resCom2_.seb[60].Frame();
			apdat_.resCom2_.seb[62].Frame();
			
			// Left and right wrap over the buttons: with two buttons and select_ 0, KEY_4 gives (0
			// - 1 + 2) % 2 = 1. Because this is an else-if chain, only one of move, confirm or
			// back happens per frame. In debug builds, key code 64 held also counts as FIRE here
			// and in later branches.
			if (type_ == TYPE_DIALOG || type_ == TYPE_NO_MYMENU || type_ == TYPE_DIALOG_CHARA)
			{
				//メニュー選択
				if (canvas_.CheckKeyRepeat(Canvas.KEY_6))
				{
					select_ = (select_ + 1) % selectButtons_.Length;
				}
				else if (canvas_.CheckKeyRepeat(Canvas.KEY_4))
				{
					select_ = (select_ - 1 + selectButtons_.Length) % selectButtons_.Length;
				}
				else if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//決定
					result_ = select_;
					// The parent reads result_ through its dialog_ reference after this form is
					// popped. Soft label 2 pops without assigning result_.
					formMan.Pop();
					if (type_ == TYPE_NO_MYMENU && result_ == 0)
					{
						Canvas.OpenBrowser(AppData.SITE_URL);
					}
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					formMan.Pop();
				}
			}
			else if (type_ == TYPE_MAIN_MENU)
			{
				// In trial builds the left label is checked every frame. It is rewritten only
				// while it still equals softLabels_[3].
				if (Config.TRIAL_VERSION && GetLeftSoftLabel() == AppData.softLabels_[3])
				{
					SetSoftLabel(AppData.softLabels_[5], AppData.softLabels_[2], null, null);
				}
				
				int dialogResult = 0;
				// dialog_ is cleared as soon as its result is read, so each dialog answer is
				// handled once. A result of -1 closes every menu form.
				if (dialog_ != null)
				{
					dialogResult = dialog_.result_;
					dialog_ = null;
					if (dialogResult == -1)
					{
						//ハードキー
						return apdat_.RemoveAllMenuForms();
					}
				}
				// Child menus open beside this one at x_ plus this offset. Their height follows
				// the chosen row: at y = 29 and select_ 2, the child opens 58 below y_.
				int x = 0;
				if (Jp())
				{
					x = 104;
				}
				else
				{
					x = 124;
				}
				// A non-null result means an item was chosen. Element 0 is the item's tag and
				// element 1 goes into itemNum.
				int[] ret = FrameMenu();
				if (ret != null)
				{
					int tag = ret[0];
					int itemNum = ret[1];
					int y = 29;
					if (tag == 0)
					{
						// The game menu opens only after event flag 1 or 8 is set. Otherwise event
						// 152 runs and control falls to the RemoveAllMenuForms call below.
						if (!udat_.ChEventFlg(1) && !udat_.ChEventFlg(8))
						{
							apdat_.ExecEvent(152);
						}
						else
						{
							return Push(new SubForm(TYPE_GAME_MENU, x_ + x, y_ + y * select_));
						}
					}
					else if (tag == 1)
					{
						// Event 158 runs only the first time. Push's result is dropped here, and
						// control goes on to RemoveAllMenuForms, while tags 4 and 5 return
						// straight from Push.
						if (!apdat_.CheckAlreadyEvent(158))
						{
							apdat_.ExecEvent(158);
						}
						Push(new SubForm(TYPE_FAN_TRAINING_TOP));
					}
					else if (tag == 2)
					{
						// Club management needs any one of event flags 2, 16, 4 or 32. Without
						// them, event 175 runs and all menu forms close.
						if (!udat_.ChEventFlg(2) && !udat_.ChEventFlg(16) && !udat_.ChEventFlg(4) && !udat_.ChEventFlg(32))
						{
							apdat_.ExecEvent(175);
						}
						else
						{
							return Push(new SubForm(TYPE_CLUB_MANAGE, x_ + x, y_ + y * select_));
						}
					}
					else if (tag == 3)
					{
						Push(new SubForm(TYPE_TEAMEDIT));
					}
					else if (tag == 4)
					{
						return Push(new SubForm(TYPE_INFO_MENU, x_ + x, y_ + y * select_));
					}
					else if (tag == 5)
					{
						return Push(new SubForm(TYPE_SYSTEM_MENU, x_ + x, y_ + y * select_));
					}
					// Every tag that didn't already return ends here, including tags with no
					// branch above.
					return apdat_.RemoveAllMenuForms();
				}
				else if (apdat_.IsPushSoftLabel(3))
				{
					//メニューを終了
					formMan.Pop();
					// The main menu is popped first, so the save screen replaces it rather than
					// stacking above it.
					return Push(new SubForm(TYPE_SAVE));
				}
				else if (apdat_.IsPushSoftLabel(5))
				{
					Canvas.OpenBrowser(Config.URL_SITE);
				}
				
			}
			else if (type_ == TYPE_MAIN_MENU_SOCCER)
			{
				// frame2_ was already advanced at the top of Update, so on this screen it grows by
				// two per call.
				frame2_ = (frame2_ + 1) % int.MaxValue;
				int dialogResult = 0;
				if (dialog_ != null)
				{
					dialogResult = dialog_.result_;
					dialog_ = null;
					if (dialogResult == -1)
					{
						//ハードキー
						return apdat_.RemoveAllMenuForms();
					}
				}
				int x = 104;
				int[] ret = FrameMenu();
				if (ret != null)
				{
					int tag = ret[0];
					int itemNum = ret[1];
					int y = 24;
					if (tag == 21)
					{
						Push(new SubForm(TYPE_CONFIG));
					}
					else if (tag == 22)
					{
						Push(new SubForm(TYPE_MANUAL));
					}
					else if (tag == 25)
					{
						// Choosing tag 25 moves the match clock to halftime and sets the halftime
						// flag before all menus close.
						udat_.gm_.gameTime_ = GameManager.HALFTIME;
						udat_.gm_.halfTime = true;
					}
					return apdat_.RemoveAllMenuForms();
				}
			}
			else if (type_ == TYPE_SETTING_MENU)
			{
				// Either answer clears dialog_ and ends this frame with false. Only result 0 also
				// pops the setting menu.
				int dialogResult = 0;
				if (dialog_ != null)
				{
					dialogResult = dialog_.result_;
					if (dialogResult == 0)
					{
						//戻る
						formMan.Pop();
					}
					dialog_ = null;
					return false;
				}
				int[] ret = FrameMenu();
				if (ret != null)
				{
					int tag = ret[0];
					int itemNum = ret[1];
					return apdat_.RemoveAllMenuForms();
				}
			}
			else if (type_ == TYPE_GAME_MENU)
			{
				if (dialog_ != null)
				{
					// Result 0 confirms withdrawal from the entered tournament. When the join
					// state is 0, the league score is reset and trophy value 1 is set on the
					// selected league. The join state is then set to 2 in both cases.
					if (dialog_.result_ == 0)
					{
						dialog_ = null;
						int joinState = udat_.GetMatchInfoJoin();
						if (joinState == 0)
						{
							udat_.League_resetScore();
							LeagueData ldata = apdat_.leagueData_[udat_.selectLeagueId_];
							ldata.SetGetTrophy(1);
						}
						udat_.SetMatchInfoJoin(2);
						
						return Pop();
					}
					else
					{
						// Any other answer just drops the dialog, and the menu keeps running in
						// the same frame.
						dialog_ = null;
					}
				}
				int[] ret = FrameMenu();
				if (ret != null)
				{
					int tag = ret[0];
					int itemNum = ret[1];
					if (tag == 6)
					{
						Push(new SubForm(TYPE_LEAGUEINFO, 0));
					}
					else if (tag == 7)
					{
					}
					else if (tag == 8)
					{
						Push(new SubForm(TYPE_GAME_QUESTMATCH_LIST));
					}
					else if (tag == 9)
					{
						// The dialog is kept in dialog_ so the block at the top of this branch
						// reads its answer once it closes.
						dialog_ = MakeDialog("参加中の大会を棄権します", BUTTONSTR_HAI_IIE, 1);
						return Push(dialog_);
					}
					else if (tag == 10)
					{
					}

					return apdat_.RemoveAllMenuForms();
				}
			}
			else if (type_ == TYPE_TEAM_MENU)
			{
				int[] ret = FrameMenu();
				if (ret != null)
				{
					int tag = ret[0];
					int itemNum = ret[1];
					
					if (tag == 11)
					{
						Push(new SubForm(TYPE_TEAMEDIT));
					}
					
					return apdat_.RemoveAllMenuForms();
				}
			}
			else if (type_ == TYPE_CLUB_MANAGE)
			{
				int[] ret = FrameMenu();
				if (ret != null)
				{
					int tag = ret[0];
					int itemNum = ret[1];
					if (tag == 14)
					{
						if (!apdat_.CheckAlreadyEvent(165))
						{
							apdat_.ExecEvent(165);
						}
						Push(new SubForm(TYPE_FAN_FANACT));
					}
					else if (tag == 12)
					{
						// A roster of 30 or more stops the trade path: event 143 runs and the menu
						// stays open.
						if (udat_.memberPDataist_.Size() >= 30)
						{
							apdat_.ExecEvent(143);
							return true;
						}
						
						if (!apdat_.CheckAlreadyEvent(154))
						{
							//トレードの紹介
							apdat_.ExecEvent(154);
						}
						int startNum = 0;
						// Counts trade entries whose state_ is 1.
						for (int i=0;i<apdat_.tradeData_.Length;i++)
						{
							var tradeData = apdat_.tradeData_[i];
							if (tradeData.state_ == 1)
							{
								startNum++;
							}
						}
						// With no such entries, event 124 runs and this menu pops. Otherwise the
						// count goes to event 123 as text; for example, three open offers pass
						// "3".
						if (startNum == 0)
						{
							//候補なし
							apdat_.ExecEvent(124);
							return Pop();
						}
						else
						{
							apdat_.ExecEvent(123, startNum+"");
							Push(new SubForm(TYPE_TRADELIST));
						}
					}
					else if (tag == 15)
					{
						if (!apdat_.CheckAlreadyEvent(164))
						{
							//臨時スタッフの紹介
							apdat_.ExecEvent(164);
						}
						Push(new SubForm(TYPE_TENANT_STRENGTH));
					}
					else if (tag == 16)
					{
						if (!apdat_.CheckAlreadyEvent(155))
						{
							//広告の紹介
							apdat_.ExecEvent(155);
						}
						Push(new SubForm(TYPE_FAN_SPONSOR));
					}
					return apdat_.RemoveAllMenuForms();
				}
			}
			else if (type_ == TYPE_INFO_MENU)
			{
				int[] ret = FrameMenu();
				if (ret != null)
				{
					int tag = ret[0];
					int itemNum = ret[1];
					
					if (tag == 17)
					{
						//選手確認
						Push(new SubForm(TYPE_TEAM_INFO));
					}
					else if (tag == 13)
					{
						//チーム状態
						Push(new SubForm(TYPE_SUPERVISOR_DATA));
					}
					else if (tag == 18)
					{
						//ファンサポート履歴
						Push(new SubForm(TYPE_FANBONUS_HISTORY));
					}
					else if (tag == 19)
					{
						Push(new SubForm(TYPE_INCOME));
					}

					return apdat_.RemoveAllMenuForms();
				}
			}
			else if (type_ == TYPE_SYSTEM_MENU)
			{
				// 設定・ハイスコア選択
				if (dialog_ != null)
				{
					if (dialog_.result_ == 0)
					{
						// A confirmed dialog with dialogId_ 99 opens the site and lets the menu
						// continue. A confirmed dialog with any other id removes every form
						// through formMan_, not only the menu forms.
						if (dialog_.dialogId_ == 99)
						{
							dialog_ = null;
							Canvas.OpenBrowser(AppData.SITE_URL);
						}
						else
						{
							return formMan_.RemoveAllForms();
						}

					}
					dialog_ = null;
				}
				int[] ret = FrameMenu();
				if (ret != null)
				{
					int tag = ret[0];
					int itemNum = ret[1];
					if (tag == 20)
					{
						Push(new SubForm(TYPE_SAVE));
					}
					else if (tag == 21)
					{
						Push(new SubForm(TYPE_CONFIG));
					}
					else if (tag == 22)
					{
						Push(new SubForm(TYPE_MANUAL));
					}
					else if (tag == 23)
					{
						// Trial builds show a talk form in place of the ranking and return at
						// once.
						if (!Config.TRIAL_VERSION)
						{
							//ハイスコア
							Push(new RankForm());
						}
						else
						{
							return Push(MakeTalkForm(0, LT("ハイスコアは<br>正式版でご利用頂けます!!"), null));
						}
					}
					else if (tag == 24)
					{	//ゲーム終了
						dialog_ = MakeDialog("ゲームを終了します", BUTTONSTR_HAI_IIE, 1);
						return Push(dialog_);
					}
					else if (tag == 29)
					{
						// Tag 29 replaces the current form with the title form instead of closing
						// menus.
						return formMan_.ChangeCurrentForm(apdat_.frmTitle_);
					}
					return apdat_.RemoveAllMenuForms();
				}
				else if (apdat_.IsPushSoftLabel(5))
				{
					Canvas.OpenBrowser(Config.URL_SITE);
				}
			}
			else if (type_ == TYPE_SAVE_MENU)
			{
				if (dialog_ != null)
				{
					// Result 0 pops this menu while result_ still holds the 1 or 2 set by the tag
					// that opened the dialog. This is how the caller tells overwrite from delete.
					if (dialog_.result_ == 0)
					{
						//戻る
						return Pop();
					}
					else
					{
						dialog_ = null;
					}
				}
				int[] ret = FrameMenu();
				if (ret != null)
				{
					int tag = ret[0];
					int itemNum = ret[1];
					// Tag 26 returns result 0 without asking. Tags 27 and 28 set result_ first and
					// then ask for confirmation. Any other tag leaves the menu open, since this
					// branch has no RemoveAllMenuForms call.
					if (tag == 26)
					{
						result_ = 0;
						return Pop();
					}
					else if (tag == 27)
					{
						result_ = 1;
						dialog_ = MakeDialog("今のセーブデータに\n上書きされます", BUTTONSTR_HAI_IIE, 1);
						return Push(dialog_);
					}
					else if (tag == 28)
					{
						result_ = 2;
						dialog_ = MakeDialog("今のセーブデータは\n消えてしまいます", BUTTONSTR_HAI_IIE, 1);
						return Push(dialog_);
					}
				}
			}
			else if (type_ == TYPE_TALK)
			{
				// The forms underneath are drawn first, and then the text layout advances one
				// step.
				formMan_.DrawAllForms();
				textLay_.Frame();
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					// FIRE on a page still being shown only flushes it to full. FIRE on a finished
					// page moves to the next page, or to the chained talk after the last one.
					if (textLay_.IsEnd())
					{
						textIdx_++;
						if (textIdx_ < textAry_.Length)
						{
							textLay_.SetText(textAry_[textIdx_]);
						}
						else
						{
							if (nextIndex_ == -1)
							{
								return formMan.Pop();
							}
							// talkArg_ stays set, so it is substituted into every talk reached
							// through this chain.
							string talkData = AppData.talks_[nextIndex_];
							if (talkArg_ != null)
							{
								talkData = StringUtil.Replace(talkData, talkArg_);
							}
							string[] strs = StringUtil.Split(talkData, "\t");
							// A talk entry is laid out as MakeTalkForm reads it: field 2 is the next
							// talk index and fields 3 onward are pages. "t\tr\t7\tA\tB" continues
							// with talk 7 after showing A and B.
							nextIndex_ = JInteger.ParseInt(strs[2]);
							// A chained entry needs at least one page field, because textAry_[0]
							// is read right after this copy.
							textAry_ = new string[strs.Length - 3];
							JSystem.Arraycopy(strs, 3, textAry_, 0, strs.Length - 3);
							textIdx_ = 0;
							textLay_.SetText(textAry_[textIdx_]);
						}
					}
					else
					{
						textLay_.Flush();
					}
				}
			}
			else if (type_ == TYPE_EVENT)
			{
				// frame_ == 1 is the first call after a page starts. The next-page step sets
				// frame_ to 0, and the increment at the top of Update makes it 1, so each page
				// gets its own jingle.
				int id = eventIds_[page_];
				if (frame_ == 1)
				{
					//音
					if (id == 0)
					{
						apdat_.PlayJingle(17);
					}
					else if (id == 1)
					{
						apdat_.PlayJingle(21);
					}
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//決定
					if (frame_ < 60)
					{
						// FIRE before frame 60 only skips ahead to 60. The page advance or close
						// needs a second press.
						frame_ = 60;
					}
					else if (page_ < eventIds_.Length - 1)
					{
						// Each "id&text" entry is a page of its own: the next one starts over
						// (with its jingle), and FIRE on the last one closes the screen.
						page_++;
						frame_ = 0;
					}
					else if (frame_ >= 60)
					{
						formMan.Pop();
					}
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					//戻る
					formMan.Pop();
				}
			}
			else if (type_ == TYPE_CONFIG)
			{
				//設定
				frame_ = (frame_ + 1) % 20;
				// The English table is used only when Jp() is false and the language code is en-US
				// or starts with "*". Every other code is forced onto the Japanese table.
				bool jp = Jp();
				if (Language.GetLanguageCode() != "ja-JP" && Language.GetLanguageCode() != "en-US" && !Language.GetLanguageCode().StartsWith("*"))
				{
					jp = true;
				}
				if (jp)
				{
					if (canvas_.CheckKeyRepeat(Canvas.KEY_2))
					{
						select_ = (select_ - 1 + CONFIG_NAMES.Length) % CONFIG_NAMES.Length;
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_8))
					{
						select_ = (select_ + 1) % CONFIG_NAMES.Length;
					}
					// The stored value is turned into a display index. Reversed entries swap 0 and
					// 1. For the orientation entry, a stored -1 shows as 0 and anything else shows
					// as 1.
					int tempValue = GetTouchValue(CONFIG_VALUES[select_], 0);
					if (CONFIG_VALUE_REVERSE[select_])
					{
						tempValue = (tempValue + 1) % 2;
					}
					if (select_ == CONFIG_ORIENTATION)
					{
						if (tempValue == -1)
						{
							tempValue = 0;
						}
						else
						{
							tempValue = 1;
						}
					}
					int beforeValue = tempValue;
					// The speed entry can be changed only while sysSave_.ints[9] is nonzero.
					if (select_ != CONFIG_SPEED || apdat_.sysSave_.ints[9] != 0)
					{
						if (canvas_.CheckKeyRepeat(Canvas.KEY_4))
						{
							// Values wrap within CONFIG_VALUE_MAX: with a maximum of 3, pressing
							// left at 0 gives (0 - 1 + 3) % 3 = 2.
							tempValue = (tempValue - 1 + CONFIG_VALUE_MAX[select_]) % CONFIG_VALUE_MAX[select_];
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_6))
						{
							tempValue = (tempValue + 1) % CONFIG_VALUE_MAX[select_];
						}
					}
					// On a change the display mapping is undone before storing. Reversed entries
					// swap back. Orientation index 0 is stored as -1, and index 1 stores the app's
					// current orientation.
					if (beforeValue != tempValue)
					{
						if (CONFIG_VALUE_REVERSE[select_])
						{
							tempValue = (tempValue + 1) % 2;
						}
						if (select_ == CONFIG_ORIENTATION)
						{
							if (tempValue == 0)
							{
								tempValue = -1;
							}
							else
							{
								tempValue = app_.GetOrientation();
							}
						}
						// Nothing is written while the value is unchanged.
						SetTouchValue(CONFIG_VALUES[select_], tempValue);
					}
					if (apdat_.IsPushSoftLabel(2))
					{
						try
						{
							// A failed save is only logged when Config.PRINT is set. The form
							// still pops.
							apdat_.SaveSystem();
						}
						catch (Exception e)
						{
							if (Config.PRINT) Log.Info(e);
						}
						return Pop();
					}
				}
				else
				{
					if (canvas_.CheckKeyRepeat(Canvas.KEY_2))
					{
						select_ = (select_ - 1 + CONFIG_EN_NAMES.Length) % CONFIG_EN_NAMES.Length;
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_8))
					{
						select_ = (select_ + 1) % CONFIG_EN_NAMES.Length;
					}
					int tempValue = GetTouchValue(CONFIG_EN_VALUES[select_], 0);
					if (CONFIG_EN_VALUE_REVERSE[select_])
					{
						tempValue = (tempValue + 1) % 2;
					}
					if (select_ == CONFIG_EN_ORIENTATION)
					{
						if (tempValue == -1)
						{
							tempValue = 0;
						}
						else
						{
							tempValue = 1;
						}
					}
					int beforeValue = tempValue;
					if (select_ != CONFIG_EN_SPEED || apdat_.sysSave_.ints[9] != 0)
					{
						if (canvas_.CheckKeyRepeat(Canvas.KEY_4))
						{
							tempValue = (tempValue - 1 + CONFIG_EN_VALUE_MAX[select_]) % CONFIG_EN_VALUE_MAX[select_];
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_6))
						{
							tempValue = (tempValue + 1) % CONFIG_EN_VALUE_MAX[select_];
						}
					}
					if (beforeValue != tempValue)
					{
						if (CONFIG_EN_VALUE_REVERSE[select_])
						{
							tempValue = (tempValue + 1) % 2;
						}
						if (select_ == CONFIG_EN_ORIENTATION)
						{
							if (tempValue == 0)
							{
								tempValue = -1;
							}
							else
							{
								tempValue = app_.GetOrientation();
							}
						}
						SetTouchValue(CONFIG_EN_VALUES[select_], tempValue);
						// Changing the currency redraws the game form at once, so amounts show in
						// the new currency without waiting for the save.
						if (select_ == CONFIG_EN_CURRENCY)
						{
							//通貨の切り替え
							apdat_.frmGame_.SetAllDraw();
						}
					}
					if (apdat_.IsPushSoftLabel(2))
					{
						try
						{
							apdat_.SaveSystem();
							apdat_.frmGame_.SetAllDraw();
						}
						catch (Exception e)
						{
							if (Config.PRINT) Log.Info(e);
						}
						return Pop();
					}
				}
			}
			else if (type_ == TYPE_MANUAL)
			{
				//マニュアル画面
				frame_ = (frame_ + 1) % int.MaxValue;
				// frame_ was already advanced at the top of Update, so here it grows by two per
				// call.
				int beforePage = page_;
				// FIRE and right both go forward, and the last page wraps to the first.
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE) || canvas_.CheckKeyRepeat(Canvas.KEY_6))
				{
					page_ = (page_ + 1) % apdat_.manualTexts_.Length;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_4))
				{
					page_ = (page_ - 1 + apdat_.manualTexts_.Length) % apdat_.manualTexts_.Length;
				}
				if (beforePage != page_)
				{
					// Flush shows the whole new page at once instead of revealing it gradually.
					textLay_.SetText(apdat_.manualTexts_[page_]);
					textLay_.Flush();
				}
				if (page_ == apdat_.manualTexts_.Length - 1)
				{
					anime_cnt = (anime_cnt + 1) % int.MaxValue;
					int animeFrame = anime_cnt % 56;
					// Because 56 is a multiple of 28, this test is true whenever anime_cnt is a
					// multiple of 28. The values are re-rolled at 28, 56, 84 and so on, but not at
					// 0.
					if ((animeFrame) % 28 == 0 && anime_cnt != 0)
					{
						anime_mode = GameUtil.Random(2);
						// The ball offset is the negative of Random(25) + 5, so its size is 5
						// greater than what Random returns.
						anime_ballY = -(GameUtil.Random(25) + 5);
					}
				}
				if (apdat_.IsPushSoftLabel(2, Canvas.KEY_FIRE))
				{
					//戻る
					return formMan.Pop();
				}
			}
			else if (type_ == TYPE_SAVE)
			{
				// SaveGame runs on the second call, not the first, so at least one frame passes in
				// state 1 before the save.
				if (saveState_ == 0)
				{
					saveState_ = 1;
				}
				else if (saveState_ == 1)
				{
					try
					{
						apdat_.SaveGame();
						text_ = "ゲームセーブ完了";
					}
					catch (Exception ex)
					{
						if (Config.PRINT) Log.Info(ex);
						text_ = LT("セーブに失敗しました【<0>】", apdat_.saveLine_) + ex;
						
						// The error text is appended to a log kept in sysSave_.strs[10].
						apdat_.sysSave_.strs[10] += ex.ToString() + ":" + text_;
						// Only the last 1024 characters are kept: a 1300-character log keeps its
						// text from index 276 on.
						if (apdat_.sysSave_.strs[10].Length() > 1024)
						{
							apdat_.sysSave_.strs[10] = apdat_.sysSave_.strs[10].SubstringJ(apdat_.sysSave_.strs[10].Length() - 1024);
						}
						try
						{
							// The log is saved separately. Any failure of this second save is
							// ignored.
							apdat_.SaveSystem();
						}
						catch (Exception e)
						{
						}
					}
					// State 2 is reached whether the save worked or not. After that, only soft
					// label 2 or FIRE closes the screen.
					saveState_ = 2;
				}
				else if (saveState_ == 2 && apdat_.IsPushSoftLabel(2, Canvas.KEY_FIRE))
				{
					return formMan.Pop();
				}
			}
			else if (type_ == TYPE_NEWS)
			{
				//メッセージ
				frame_ = (frame_ + 1) % 20;
				if (canvas_.CheckKeyRepeat(Canvas.KEY_4))
				{
					// pagesNum_ must be positive, since a modulo by zero throws
					// DivideByZeroException in C#.
					page_ = (page_ - 1 + pagesNum_) % pagesNum_;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_6))
				{
					page_ = (page_ + 1 + pagesNum_) % pagesNum_;
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//決定
					page_++;
					// Unlike the arrow keys, FIRE does not wrap. Moving past the last page closes
					// the news.
					if (page_ >= pagesNum_)
					{
						return formMan.Pop();
					}
				}
				if (apdat_.IsPushSoftLabel(2))
				{
					//戻る
					return formMan.Pop();
				}
			}
			else if (type_ == TYPE_WAIT)
			{
				// With value1_ = 3, the form pops on the third call.
				value1_--;
				if (value1_ <= 0)
				{
					return formMan.Pop();
				}
			
			}
			else if (type_ == TYPE_CLEARPOINT)
			{
				//勝利ポイント獲得
				Update_clearPoint();
			}
			else if (type_ == TYPE_DIALOG_SYSTEM)
			{
				frame_++;
				formMan_.DrawAllForms();
				// frame_ rises by two per call here. Starting from 0, the first call leaves it at
				// 2 and the second at 4, so input is read from the second call on.
				if (frame_ > 3)
				{
					if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
					{
						formMan.Pop();
					}
					else if (apdat_.IsPushSoftLabel(2))
					{
						formMan.Pop();
					}
				}
			}
			else if (type_ == TYPE_FADEIN || type_ == TYPE_FADEOUT)
			{
				//フェード
				frame_++;
				formMan_.DrawAllForms();
				// With the double increment, a fade lasts about half of FADE_TIME_V calls.
				if (frame_ >= FADE_TIME_V)
				{
					this.Pop();
				}
			}
			else if (type_ == TYPE_TEAMEDIT)
			{
				//FAスタッフ編集画面
				if (frame_ == 1)
				{
					if (!apdat_.CheckAlreadyEvent(160))
					{
						//FAスタッフ編集の解説
						apdat_.ExecEvent(160);
					}
				}
				// The form pops once udat_.Update_edit reports true.
				if (udat_.Update_edit(false))
				{
					return this.Pop();
				}
			}
			else if (type_ == TYPE_MEMBERINFO || type_ == TYPE_MEMBERINFO_BENCH || type_ == TYPE_MEMBERINFO_DISMISSAL)
			{
				//スタッフ一覧
				if (dialog_ != null)
				{
					// Result 0 confirms dismissal of the player under the cursor. Any other answer
					// drops the dialog and returns without reading input this frame.
					if (dialog_.result_ == 0)
					{
						//解雇
						PlayerData pdata = (PlayerData)(listItems_.ElementAt(select_));
						PlayerData.Dismissal(pdata.id_);
						dialog_ = null;
						// The event form returned here is told to show the dismissed player,
						// through the character type and the player id.
						SubForm eventForm = apdat_.ExecEvent(118 + GameUtil.Random(3));
						eventForm.humanCharaType_ = 1;
						eventForm.humanCharaIndex_ = pdata.id_;
						return this.Pop();
					}
					else
					{
						dialog_ = null;
						return true;
					}
				}
				// listItems_ must not be empty when up or down is pressed, or the modulo divides
				// by zero.
				int size = listItems_.Size();
				if (canvas_.CheckKeyRepeat(Canvas.KEY_2))
				{
					select_ = (select_ - 1 + size) % size;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_8))
				{
					select_ = (select_ + 1) % size;
				}
				int viewSize = 8;
				// Keeps select_ inside an eight-row window that starts at scrollValue_. From
				// scroll 0, moving to row 8 gives scroll 1. Wrapping from row 0 to row 19 of 20
				// gives scroll 12.
				if (scrollValue_ > select_)
				{
					scrollValue_ = select_;
				}
				if (scrollValue_ + viewSize <= select_)
				{
					scrollValue_ = select_ - viewSize + 1;
				}

				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					PlayerData pdata = (PlayerData)(listItems_.ElementAt(select_));
					PlayerData.RemoveNew();
					if (type_ == TYPE_MEMBERINFO)
					{
						// The detail form gets the chosen player through playerData_.
						SubForm infoForm = new SubForm(TYPE_MEMBERINFO_MINI);
						infoForm.playerData_ = pdata;
						return Push(infoForm);
					}
					else if (type_ == TYPE_MEMBERINFO_DISMISSAL)
					{
						//退職
						if (MyFormBase.Jp())
						{
							dialog_ = MakeDialog(MyFormBase.LT(pdata.name_) + MyFormBase.LT("選手を解雇しますか"), BUTTONSTR_HAI_IIE, 1);
						}
						else
						{
							dialog_ = MakeDialog(MyFormBase.LT("選手を解雇しますか"), BUTTONSTR_HAI_IIE, 1);
						}
						return Push(dialog_);
					}
					else if (type_ == TYPE_MEMBERINFO_BENCH)
					{
						int pid = pdata.id_;
						// et_cur[5] holds a group and a position: 23 selects group 2, element 3.
						// slot[2] is the roster index of the player now in that slot.
						int[] slot = (int[])udat_.editTest_team[udat_.et_cur[5] / 10].ElementAt(udat_.et_cur[5] % 10);
						int from = slot[2];
						PlayerData slotPlayer = (PlayerData)(udat_.memberPDataist_.ElementAt(from));
						int to = udat_.memberPDataist_.IndexOf(pdata);
						
						// The chosen player and the slot's player swap places in memberPDataist_.
						udat_.memberPDataist_.SetElementAt(pdata, from);
						udat_.memberPDataist_.SetElementAt(slotPlayer, to);
						
						// This calls the base class's Pop, not this class's, before the edit phase
						// changes to 6.
						base.Pop();
						
						udat_.ChangeEditPhase(6, false);
						return true;
					}
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					// 戻る
					PlayerData.RemoveNew();
					return Pop();
				}
				else if (apdat_.IsPushSoftLabel(8))
				{
					//解説
					return Push(new SubForm(TYPE_MEMBERINFO_EXPLAIN_P));
				}
			}
			else if (type_ == TYPE_MEMBERINFO2)
			{
				//スタッフ一覧(FA)
				int size = listItems_.Size();
				if (canvas_.CheckKeyRepeat(Canvas.KEY_2))
				{
					select_ = (select_ - 1 + size) % size;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_8))
				{
					select_ = (select_ + 1) % size;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_4))
				{
					// The three pages wrap: left from page 0 goes to page 2.
					page_ = (page_ - 1 + 3) % 3;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_6))
				{
					page_ = (page_ + 1) % 3;
				}
				int viewSize = 9;
				if (scrollValue_ > select_)
				{
					scrollValue_ = select_;
				}
				if (scrollValue_ + viewSize <= select_)
				{
					scrollValue_ = select_ - viewSize + 1;
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					return Pop();
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					//戻る
					return Pop();
				}
			}
			else if (type_ == TYPE_MEMBERINFO_MINI)
			{
				//選手詳細
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					return Push(new SubForm(TYPE_MEMBERINFO_EXPLAIN_P));
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					//戻る
					return Pop();
				}
				else if (apdat_.IsPushSoftLabel(8))
				{
					//解説
					return Push(new SubForm(TYPE_MEMBERINFO_EXPLAIN_P));
				}
			}
			else if (type_ == TYPE_MEMBERINFO_EXPLAIN_P)
			{
				//選手・スタッフの解説
				if (canvas_.CheckKeyRepeat(Canvas.KEY_4))
				{
					select_ = (select_ - 1 + 2) % 2;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_6))
				{
					select_ = (select_ + 1) % 2;
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					return Pop();
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					//戻る
					return Pop();
				}
			}
			else if (type_ == TYPE_LEAGUEINFO)
			{
				formMan_.DrawAllForms();
				int beforePage = page_;

				if (canvas_.CheckKeyRepeat(Canvas.KEY_4))
				{
					page_ = (page_ - 1 + 3) % 3;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_6))
				{
					page_ = (page_ + 1 + 3) % 3;
				}
				// Pages 0 and 1 scroll one list and page 2 scrolls another. Scroll resets only
				// when moving between these two groups, so switching between pages 0 and 1 keeps
				// the position.
				if (beforePage != page_)
				{
					if (beforePage == 0 || beforePage == 1)
					{
						if (page_ == 2)
						{
							scrollValue_ = 0;
						}
					}
					if (page_ == 0 || page_ == 1)
					{
						if (beforePage == 2)
						{
							scrollValue_ = 0;
						}
					}
				}
				if (page_ == 0 || page_ == 1)
				{
					int entryCount = udat_.league_dispOlder_.Length;
					int viewSize = 6;
					// slideMax is the number of possible top rows. Ten entries with six visible
					// give 5, so scrollValue_ runs 0 to 4 and wraps. With six or fewer entries,
					// scrolling does nothing.
					int slideMax = entryCount - viewSize + 1;
					if (slideMax > 0)
					{
						if (canvas_.CheckKeyRepeat(Canvas.KEY_2))
						{
							scrollValue_ = (scrollValue_ - 1 + slideMax) % slideMax;
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_8))
						{
							scrollValue_ = (scrollValue_ + 1) % slideMax;
						}
					}
				}
				else if (page_ == 2)
				{
					int entryCount = listItems_.Size();
					int viewSize = 6;
					int slideMax = entryCount - viewSize + 1;
					if (slideMax > 0)
					{
						if (canvas_.CheckKeyRepeat(Canvas.KEY_2))
						{
							scrollValue_ = (scrollValue_ - 1 + slideMax) % slideMax;
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_8))
						{
							scrollValue_ = (scrollValue_ + 1) % slideMax;
						}
					}
				}
				if (apdat_.IsPushSoftLabel(2))
				{
					//戻る
					return Pop();
				}

                // In debug builds, pulses of key codes 2, 4 and 8 set a 1-0, 0-0 or 0-1 score and
                // then run League_update, one result per press.
                if (Config.DEBUG_CMD)
                {
                    bool hit_a = canvas_.CheckKeyPulse(2);
                    bool hit_b = canvas_.CheckKeyPulse(4);
                    bool hit_x = canvas_.CheckKeyPulse(8);

                    if (hit_a || hit_b || hit_x)
                    {
                        udat_.gm_.score_[0] = 0;
                        udat_.gm_.score_[1] = 0;
                        if (hit_a)
                        {
                            udat_.gm_.score_[0] = 1;
                        }
                        else if (hit_b)
                        {
                        }
                        else
                        {
                            udat_.gm_.score_[1] = 1;
                        }
                        if (udat_.League_update())
                        {
                        }
                    }
                }

				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					//決定
					return Pop();
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					//戻る
					return Pop();
				}
				
			}
			else if (type_ == TYPE_LEAGUESELECT2)
			{
				if (canvas_.CheckKeyRepeat(Canvas.KEY_2))
				{
					scrollValue_ = AppData.ClampMin(scrollValue_ - 1, 0);
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_8))
				{
					scrollValue_ = AppData.ClampMax(scrollValue_ + 1, 1);
				}
				int beforePage = page_;
				int size = listItems_.Size();
				if (canvas_.CheckKeyRepeat(Canvas.KEY_4))
				{
					page_ = (page_ - 1 + size) % size;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_6))
				{
					page_ = (page_ + 1) % size;
				}
				// When the shown league changes, its explanation is written into textLay_.
				if (beforePage != page_)
				{
					LeagueData ldata = (LeagueData)listItems_.ElementAt(page_);
					ldata.SetLeagueInfoExplain(textLay_);
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					//決定
					SubForm confirmForm = new SubForm(TYPE_LEAGUESELECT3);
					// The confirmation form gets the league shown on the current page, not
					// select_.
					LeagueData ldata = (LeagueData)(listItems_.ElementAt(page_));
					confirmForm.leagueData_ = ldata;
					LeagueData.RemoveNew();
					return Push(confirmForm);
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					//戻る
					LeagueData.RemoveNew();
					return Pop();
				}
			}
			else if (type_ == TYPE_LEAGUESELECT3)
			{
				if (canvas_.CheckKeyRepeat(Canvas.KEY_4))
				{
					select_ = (select_ - 1 + 2) % 2;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_6))
				{
					select_ = (select_ + 1) % 2;
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					//決定
					if (select_ == 0)
					{
						LeagueData ldata = leagueData_;
						// Joining needs enough money for joinCost_. On success the money is taken,
						// the league is registered, the game form becomes current and event 128
						// gets the name and schedule as tab-separated text.
						if (apdat_.ChPayMoney(ldata.joinCost_))
						{
							apdat_.SubMoney(ldata.joinCost_, 4);
							LeagueData.RegistLeague(leagueData_.id_);
							formMan_.ChangeCurrentForm(apdat_.frmGame_);
							apdat_.ExecEvent(128, ldata.name_ + "\t" + ldata.schedule_);

							// League id 0 also runs event 174, but only the first time.
							if (ldata.id_ == 0 && !apdat_.CheckAlreadyEvent(174))
							{
								apdat_.ExecEvent(174);
							}

						}
						else
						{
							// Without enough money, event 14 runs and this form stays open.
							apdat_.ExecEvent(14);
						}

					}
					else
					{
						return Pop();
					}
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					return Pop();
				}
			}
			else if (type_ == TYPE_MATCHNEXT)
			{
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					// Battle data is set before the pop.
					apdat_.frmGame_.SetBattleData();
					return Pop();
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					return Pop();
				}
			}
			else if (type_ == TYPE_MATCHEND)
			{
				formMan_.DrawAllForms();
				// FIRE is ignored until the result animation reaches ANIME_MATCH_RESULT[1].
				if (frame_ >= ANIME_MATCH_RESULT[1] && canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					return Pop();
				}
			}
			else if (type_ == TYPE_MATCH_VICTORY)
			{
				//勝利時花火
				if (frame_ == 1)
				{
					apdat_.PlayJingle(20);
				}
				// The fireworks start only after frame VICTORY_ANIME_TIME[2]. Each slot's counter
				// counts down to 0, and a slot at 0 is free to fire again.
				if (frame_ >= VICTORY_ANIME_TIME[2])
				{
					for (int i=0;i<fw_cnt.Length;i++)
					{
						if (fw_cnt[i] > 0)
						{
							fw_cnt[i]--;
						}
					}
					if (fw_commonWait > 0)
					{
						fw_commonWait--;
					}
					// A new firework is placed only when the shared wait has run out.
					if (fw_commonWait <= 0)
					{
						//花火の準備
						int goRateSum = 0;
						for (int i=0;i<fw_goRate.Length;i++)
						{
							goRateSum += fw_goRate[i];
						}
						// This is a weighted pick over fw_goRate. With weights 0, 100 and 200 the
						// sum is 300, and a roll of 150 steps down to 150, then 50, and lands on
						// index 2.
						int goRateValue = GameUtil.Random(goRateSum);
						for (int i=0;i<fw_goRate.Length;i++)
						{
							if (goRateValue < fw_goRate[i])
							{
								goRateValue = i;
								break;
							}
							goRateValue -= fw_goRate[i];
						}
						int goIndex = 0;
						// The picked number is used as a count of free slots: the loop takes the
						// slot at that position among slots whose counter is 0. It scans the slots
						// twice so the count can wrap.
						for (int i = 0; i < fw_cnt.Length * 2; i++)
						{
							if (fw_cnt[i % fw_cnt.Length] > 0)
							{
								continue;
							}
							if (goIndex == goRateValue)
							{
								goIndex = i % fw_cnt.Length;
								fw_cnt[goIndex] = FW_ANIME[3];
								// Each slot owns one horizontal band starting at x 24, FW_W /
								// slot-count wide. The firework's x is drawn at random inside that
								// band, and its y between 28 and FW_BOTTOM_Y.
								int left = GameUtil.RateConvert(i % fw_cnt.Length, 0, fw_cnt.Length - 1, 24, FW_RIGHT_X - FW_W / fw_cnt.Length, true);
								int right = GameUtil.RateConvert(i % fw_cnt.Length, 0, fw_cnt.Length - 1, 24 + FW_W / fw_cnt.Length, FW_RIGHT_X, true);
								fw_pos[goIndex][0] = GameUtil.RateConvert(GameUtil.Random(100), 0, 99, left, right, true);
								fw_pos[goIndex][1] = GameUtil.RateConvert(GameUtil.Random(100), 0, 99, 28, FW_BOTTOM_Y, true);
								break;
							}
							goIndex++;
						}
						// The next firework waits 5 plus Random(30) frames.
						fw_commonWait = GameUtil.Random(30) + 5;
						// The slot that just fired drops to weight 0 and every other slot gains
						// 100. This makes a repeat from the same slot less likely on the next
						// pick.
						for (int i=0;i<fw_goRate.Length;i++)
						{
							if (i == goIndex)
							{
								fw_goRate[i] = 0;
							}
							else
							{
								fw_goRate[i] += 100;
							}
						}
					}
				}

				// FIRE closes the screen only after VICTORY_ANIME_TIME[3].
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE) && frame_ >= VICTORY_ANIME_TIME[3])
				{
					return Pop();
				}
			}
			else if (type_ == TYPE_FAN_FANACT)
			{
				int size = listItems_.Size();
				if (canvas_.CheckKeyRepeat(Canvas.KEY_2))
				{
					select_ = (select_ - 1 + size) % size;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_8))
				{
					select_ = (select_ + 1) % size;
				}
				int viewSize = 5;
				if (scrollValue_ > select_)
				{
					scrollValue_ = select_;
				}
				if (scrollValue_ + viewSize <= select_)
				{
					scrollValue_ = select_ - viewSize + 1;
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					FanActData.RemoveNew();
					FanActData fadata = (FanActData)(listItems_.ElementAt(select_));
					// An activity with state_ 2 only runs event 127 with its name. Any other state
					// opens the confirmation form.
					if (fadata.state_ == 2)
					{
						//演出中
						apdat_.ExecEvent(127, fadata.name_);
					}
					else
					{
						SubForm confirmForm = new SubForm(TYPE_FAN_FANACT2);
						confirmForm.fanActData_ = fadata;
						return Push(confirmForm);
					}
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					FanActData.RemoveNew();
					return Pop();
				}
			}
			else if (type_ == TYPE_FAN_FANACT2)
			{
				if (canvas_.CheckKeyRepeat(Canvas.KEY_4))
				{
					select_ = (select_ - 1 + 2) % 2;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_6))
				{
					select_ = (select_ + 1) % 2;
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					//決定
					FanActData fadata = fanActData_;
					if (select_ == 0)
					{
						// GameUtil.RateConvert derives the cost from rank_ on a 0 to 6 scale,
						// between cost_[0] and cost_[1].
						int cost = GameUtil.RateConvert(fadata.rank_, 0, 6, fadata.cost_[0], fadata.cost_[1], true);
						if (udat_.ChResearchPoin(fadata.costType_, cost))
						{
							// Type 0 opens the ticket price form without spending any points here.
							if (fadata.type_ == 0)
							{
								//チケット
								var priceForm = new SubForm(TYPE_TICKET_PRICE);
								priceForm.fanActData_ = fadata;
								Push(priceForm);
							}
							else
							{
								// Other types spend the points, set state 2, return to the game
								// form and post a popup. Types 1 to 6 then run events 178 to 183.
								udat_.SubResearchPoint(fadata.costType_, cost);
								fadata.ChangeState(2);
								formMan_.ChangeCurrentForm(apdat_.frmGame_);
								apdat_.AddPopupMessage(UserData.POPUPMEM_ID_FANACT_START, fadata.name_);

								if (fadata.type_ == 1)
								{
									apdat_.ExecEvent(178);
								}
								else if (fadata.type_ == 2)
								{
									apdat_.ExecEvent(179);
								}
								else if (fadata.type_ == 3)
								{
									apdat_.ExecEvent(180);
								}
								else if (fadata.type_ == 4)
								{
									apdat_.ExecEvent(181);
								}
								else if (fadata.type_ == 5)
								{
									apdat_.ExecEvent(182);
								}
								else if (fadata.type_ == 6)
								{
									apdat_.ExecEvent(183);
								}
							}
						}
						else
						{
							apdat_.ExecEvent(13);
						}

						// Every path after a confirmed choice pops here. Pop's result is dropped,
						// and the method ends with true.
						Pop();
					}
					else
					{
						return Pop();
					}
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					return Pop();
				}
			}
			else if (type_ == TYPE_FAN_FANACT_EF2)
			{
				//FA強化演出
				if (frame_ == FA2_ANIME_TIME[2] + 1)
				{
					apdat_.PlaySe(25);
				}
				// Between FA2_ANIME_TIME[5] and [6] the four meters are updated, using the number
				// of frames since [5].
				if (frame_ >= FA2_ANIME_TIME[5] && frame_ <= FA2_ANIME_TIME[6])
				{
					for (int i=0;i < 4;i++)
					{
						UpdateMeterParam(frame_ - FA2_ANIME_TIME[5], i);
					}
				}
				if (frame_ == FA2_ANIME_TIME[6])
				{
					for (int i=0;i < 4;i++)
					{
						FinishMeterParam(i);
					}
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_FIRE))
				{
					//決定
					FanActData fadata = fanActData_;
					// The first FIRE skips to frame [4]. A second FIRE before [6] jumps to [6] -
					// 1, so the next call's increment lands exactly on [6] and FinishMeterParam
					// runs.
					if (frame_ < FA2_ANIME_TIME[4])
					{
						frame_ = FA2_ANIME_TIME[4];
					}
					else if (frame_ < FA2_ANIME_TIME[6])
					{
						frame_ = FA2_ANIME_TIME[6] - 1;
					}
					else
					{
						// rank_ is saved before the four meter values are applied. Meter id 3 can
						// raise the activity's rank, and the other ids add to fan values.
						int rank = fadata.rank_;
						for (int i=0;i<4;i++)
						{
							int[] meterParam = GetMeterParam(i);
							int id = FanActData.fa_id[i];
							if (id == 3)
							{
								FanActData.AddRankUpParam(meterParam[6], fadata);
							}
							else
							{
								FanActData.AddFanParam(meterParam[6], id);
							}
						}
						// If the rank changed, the script stored for the new rank runs, at index
						// rank_ - 1.
						if (fadata.rank_ != rank)
						{
							//スクリプトを実行
							apdat_.ExecuteScript(fadata.execsScript_[fadata.rank_ - 1], true, null, null, 0, 0, -1);
						}
						return Pop();
					}
				}
			}
			else
			{
				// Screen types not handled above are updated by Update2, and its result is
				// returned.
				return Update2();
			}
			return true;
		}
	}
}
