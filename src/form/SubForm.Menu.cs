/*
 * Draws SubForm's menus and status screens. Menus are held in menus_ as {menuId, state} pairs that
 * AddMenu appends. FrameMenu steps them each frame, DrawMenu renders them, and ScrollControl and
 * ScrollUpdate keep select_ and scrollValue_ inside a visible window for longer lists. FrameMenu
 * and DrawMenu share frame_: FrameMenu raises it to a cap of 3, and DrawMenu grows the rows in and
 * shows labels and new marks only once the cap is reached. select_ picks both the highlighted row
 * and the entry returned on confirm. Static helpers draw the bus-boarding transition and the
 * pre-match face-off screen from the AppData and UserData singletons, and smaller helpers draw the
 * bottom info panel, number fields, segmented meters and command labels.
 */
namespace form {
    using java.lang;
    using kairo.unity;
    using kairo.unity.form;
    using kairo.unity.ui;
    using main;
    using surface;
    using game;
    using data;

    public partial class SubForm : MyFormBase {
        /// <summary>
        /// Moves select_ one step up or down with wrap-around on key repeat, then re-aligns the
        /// scroll window. With num = 5 and select_ = 0, UP gives (0 - 1 + 5) % 5 = 4, so the cursor
        /// jumps to the last row. The + num keeps the left operand non-negative, because C# % keeps
        /// the sign of the dividend.
        /// </summary>
        private void ScrollControl(int num, int showMax) {
            // An empty list has nothing to select and num is used as a modulus below, so the
            // method returns without touching select_.
            if (num <= 0)
                return;
            // UP is tested first, so when both keys repeat in the same frame only the upward move
            // is applied.
            if (canvas_.CheckKeyRepeat(Canvas.UP))
                this.select_ = (this.select_ - 1 + num) % num;
            else if (canvas_.CheckKeyRepeat(Canvas.DOWN))
                this.select_ = (this.select_ + 1) % num;
            // Runs even without key input, so the window is realigned to whatever select_
            // currently holds.
            this.ScrollUpdate(num, showMax);
        }

        /// <summary>
        /// Keeps the current selection visible.
        /// </summary>
        public void ScrollUpdate(int num, int showMax) {
            this.ScrollUpdate(num, showMax, this.select_);
        }

        /// <summary>
        /// Slides scrollValue_, the first visible row, just far enough that value lies within
        /// showMax rows of it. Example: showMax = 4, scrollValue_ = 0, value = 6 gives scrollValue_
        /// = 6 - 3 = 3, so rows 3..6 show with the selection at the bottom. A later value of 1 is
        /// below 3 and sets scrollValue_ to 1, putting it at the top.
        /// </summary>
        public void ScrollUpdate(int num, int showMax, int value) {
            // num only serves to skip the update for an empty list.
            if (num <= 0)
                return;
            // The selection is past the bottom of the window, so scroll down until it becomes the
            // last visible row.
            if (value >= this.scrollValue_ + showMax)
                this.scrollValue_ = value - (showMax - 1);
            // The selection is above the top of the window, so scroll up until it becomes the
            // first visible row.
            if (value < this.scrollValue_)
                this.scrollValue_ = value;
        }

        /// <summary>
        /// Appends one {menuId, state} entry, so call order is display order and an entry's index
        /// equals the select_ value that picks it. A null menus_ is treated as an empty list, and
        /// duplicate ids become separate rows.
        /// </summary>
        private void AddMenu(int menuId, int state) {
            if (this.menus_ == null)
                this.menus_ = new int[0][];
            // Arrays have a fixed size, so each call allocates an outer array one slot longer,
            // copies the old entries, and puts the new entry in the last slot.
            int[][] newMenus = new int[this.menus_.Length + 1][];
            if (this.menus_.Length > 0)
                JSystem.Arraycopy(this.menus_, 0, newMenus, 0,
                    this.menus_.Length);
            newMenus[newMenus.Length - 1] = new int[] { menuId, state };
            this.menus_ = newMenus;
        }

        // カレンダーかトレーニングかマネージメント
        private void DrawMenu(Graphics g, int type) {
            // Draws every row of menus_ as a bar, an optional icon, a label, new marks and the
            // selection arrow. type (0..2) indexes WIDTH and _arrowLeft2 and picks the bar
            // artwork. frameMax must match the cap in FrameMenu: rows scale by frame_ / frameMax,
            // and labels appear only once frame_ reaches it.
            int frameMax = 3;
            // Rows are 29 px apart. height adds 5 px and is used only to keep the menu inside the
            // game area; 4 entries give 29 * 4 + 5 = 121 px.
            int LINE_HEIGHT = 29;
            int height = LINE_HEIGHT * this.menus_.Length + 5;
            // WIDTH is refilled from one of the two WIDTH_DATA rows on every draw, so the widths
            // follow Jp() at drawing time.
            if (Jp()) {
                for (int i = 0; i < WIDTH.Length; i++) {
                    WIDTH[i] = WIDTH_DATA[0][i];
                }
            } else {
                for (int i = 0; i < WIDTH.Length; i++) {
                    WIDTH[i] = WIDTH_DATA[1][i];
                }
            }

            // Per-type extra offset; half of it is added to the label x, and it is forced to 0
            // when Jp() is true.
            int[] _arrowLeft2 = { 20, 6, 0 };
            int width = WIDTH[type];
            int left2 = _arrowLeft2[type];
            if (Jp())
                left2 = 0;
            GameView gameView = GameView.GetInstance();
            int dx = 0, dy = 0;
            // Shifts the whole menu left or up when the origin plus its size would cross the game
            // area's right or bottom edge. Example: origin x 200, width 90 and game width 240 give
            // dx = 240 - 90 - 200 = -50. dx and dy therefore stay 0 or negative.
            if (g.GetOriginX() + width > gameView.GetGameWidth()) {
                dx = gameView.GetGameWidth() - width - g.GetOriginX();
            }
            if (g.GetOriginY() + height > gameView.GetGameHeight()) {
                dy = gameView.GetGameHeight() - height - g.GetOriginY();
            }
            for (int i = 0; i < this.menus_.Length; i++) {
                int[] menu = this.menus_[i];
                // Grows 0, 333, 666, 1000 as frame_ goes 0..3 in integer arithmetic, and is used
                // as both the horizontal and vertical scale.
                int scale = 1000 * frame_ / frameMax;
                // Each type owns two sprite levels: the odd level 2 * type + 1 for normal rows and
                // the even one below it for the selected row. For example, type 1 uses level 3, or
                // 2 when selected.
                int sc_level = type * 2 + 1;
                if (i == this.select_)
                    sc_level--;
                // With Jp() the bar is one scaled sprite; otherwise it is four unscaled slices of
                // image 25, so the grow-in scaling applies only in this first branch.
                if (Jp()) {
                    this.apdat_.DrawSeb(g, dx + 1, dy + 1 + LINE_HEIGHT * i,
                        this.apdat_.resCom2_.seb[22], this.apdat_.resCom2_.img,
                        sc_level, scale, scale);
                } else {
                    int tx = dx + 1;
                    int ty = dy + 1 + LINE_HEIGHT * i;
                    int offset = 0;
                    if (type == 0) {
                        // Unselected rows read the slice 30 px lower in the source image.
                        if (i != this.select_) {
                            offset += 30;
                        }

                        // Type 0 bar: a 24 px left cap, a 72 px section, a filler and a 10 px
                        // right cap. w2 makes the four widths add up to width; width 150 gives w2
                        // = 44.
                        int w2 = width - 24 - 72 - 10;
                        g.DrawImage(apdat_.resCom2_.img[25], tx, ty, 0, offset,
                            24, 30);
                        tx += 24;
                        g.DrawImage(apdat_.resCom2_.img[25], tx, ty, 24, offset,
                            72, 30);
                        tx += 72;
                        // The filler starts at the same source x as the section before it.
                        g.DrawImage(apdat_.resCom2_.img[25], tx, ty, 24, offset,
                            w2, 30);
                        tx += w2;
                        g.DrawImage(apdat_.resCom2_.img[25], tx, ty, 96, offset,
                            10, 30);
                    } else {
                        if (i != this.select_) {
                            offset += 30;
                        }

                        // Other types use a 4 px cap, a 70 px section, a filler and an 11 px cap.
                        // w2 = width - 85 makes the pieces total width.
                        int w2 = width - 15 - 70;

                        g.DrawImage(apdat_.resCom2_.img[25], tx, ty, 106, offset,
                            4, 30);
                        tx += 4;
                        g.DrawImage(apdat_.resCom2_.img[25], tx, ty, 110, offset,
                            70, 30);
                        tx += 70;
                        g.DrawImage(apdat_.resCom2_.img[25], tx, ty, 110, offset,
                            w2, 30);
                        tx += w2;
                        g.DrawImage(apdat_.resCom2_.img[25], tx, ty, 180, offset,
                            11, 30);
                    }
                }

                // The text area starts 10 px in, or 20 px in for type 0.
                int left = dx + 10;
                if (type == 0) {
                    left += 10;
                }

                int top1 = dy + 7 + LINE_HEIGHT * i;
                int textX = left;
                int textY = top1;
                // The form's type_, not the type argument, decides the icon and the touch region.
                // The icon cell follows the menu id, and ids not listed keep cell 0.
                if (this.type_ == TYPE_MAIN_MENU) {
                    // アイコン

                    int seb1 = 0;
                    switch (menu[0]) {
                        case MENU_GAME:
                            seb1 = 0;
                            break;
                        case MENU_TRAINING:
                            seb1 = 1;
                            break;
                        case MENU_TEAM:
                            seb1 = 2;
                            break;
                        case MENU_MANAGE:
                            seb1 = 3;
                            break;
                        case MENU_INFO:
                            seb1 = 4;
                            break;
                        case MENU_SYSTEM:
                            seb1 = 5;
                            break;
                    }
                    this.apdat_.resCom2_.DrawSeb(g, left - 17, top1 - 2, 93,
                        seb1);
                    // Labels use HCENTER, so textX is the label's centre, moved past the icon by
                    // 42 plus half of left2.
                    textX += 42 + (left2 / 2);
                    // Registers the whole row as a touch region whose code is Canvas.UP ORed with
                    // the row index, so a hit identifies its row.
                    GameView.AddTouch(g, 8, dx, dy + LINE_HEIGHT * i, width,
                        LINE_HEIGHT, Canvas.UP | i);
                } else if (this.type_ == TYPE_MAIN_MENU_SOCCER) {
                    // アイコン

                    int seb1 = 0;
                    // Only the config and tutorial ids get their own cells here; others keep cell
                    // 0.
                    switch (menu[0]) {
                        case MENU_CONFIG:
                            seb1 = 4;
                            break;
                        case MENU_TUTORIAL:
                            seb1 = 5;
                            break;
                    }
                    this.apdat_.resCom2_.DrawSeb(g, left - 17, top1 - 2, 93,
                        seb1);
                    textX += 42 + (left2 / 2);
                    GameView.AddTouch(g, 8, dx, dy + LINE_HEIGHT * i, width,
                        LINE_HEIGHT, Canvas.UP | i);
                } else {
                    // Menus without icons put the label centre 34 + left2 / 2 px past left.
                    textX += 34 + (left2 / 2);
                    GameView.AddTouch(g, 9, dx, dy + LINE_HEIGHT * i, width,
                        LINE_HEIGHT, Canvas.UP | i);
                }
                if (i == this.select_)
                    g.SetColor(SC_MAINMENU_SELECT);
                else
                    g.SetColor(SC_MAINMENU_NOTSELECT);
                // The label waits until the grow-in has finished; the bar and touch region were
                // already drawn above.
                if (frame_ >= frameMax)
                    g.DrawString(MENU_STR[menu[0]], textX, textY + 2, Graphics.HCENTER);

                // New marks and the cursor arrow are skipped for this row while the animation
                // runs.
                if (frame_ < frameMax)
                    continue;

                // Main-menu marks combine the per-area flags: a row is marked when any of its data
                // sources reports something new. MENU_GAME checks both league and quest match,
                // which the game menu marks separately.
                if (this.type_ == TYPE_MAIN_MENU) {
                    int menuId = menu[0];
                    switch (menuId) {
                        case MENU_GAME:
                            if (LeagueData.IsExistNew() ||
                                QuestMatchData.IsExistNew())
                                Draw_newMark(g, left - 18, top1 - 5,
                                    frame2_);
                            break;
                        case MENU_TRAINING:
                            if (TrainingData.IsExistNew())
                                Draw_newMark(g, left - 18, top1 - 5,
                                    frame2_);
                            break;
                        case MENU_MANAGE:
                            if (TradeData.IsExistNew() ||
                                FanActData.IsExistNew() ||
                                TenantData.IsExistNew() ||
                                SponsorData.IsExistNew())
                                Draw_newMark(g, left - 18, top1 - 5,
                                    frame2_);
                            break;
                        case MENU_TEAM:
                            if (FormationData.IsExistNew() ||
                                PlayerData.IsExistNew())
                                Draw_newMark(g, left - 18, top1 - 5,
                                    frame2_);
                            break;
                    }
                } else if (this.type_ == TYPE_GAME_MENU) {
                    // Submenus draw the mark 12 px further left than left - 7.
                    int dx2 = -12;
                    switch (menu[0]) {
                        case MENU_LEAGUE:
                            if (LeagueData.IsExistNew())
                                Draw_newMark(g, left - 7 + dx2, top1 - 5,
                                    frame2_);
                            break;
                        case MENU_QUEST_MATCH:
                            if (QuestMatchData.IsExistNew())
                                Draw_newMark(g, left - 7 + dx2, top1 - 5,
                                    frame2_);
                            break;
                    }
                } else if (this.type_ == TYPE_CLUB_MANAGE) {
                    int dx2 = -12;
                    switch (menu[0]) {
                        case MENU_TRADE:
                            if (TradeData.IsExistNew())
                                Draw_newMark(g, left - 7 + dx2, top1 - 5,
                                    frame2_);
                            break;
                        case MENU_FAN_ACT:
                            if (FanActData.IsExistNew())
                                Draw_newMark(g, left - 7 + dx2, top1 - 5,
                                    frame2_);
                            break;
                        case MENU_TENANT:
                            if (TenantData.IsExistNew())
                                Draw_newMark(g, left - 7 + dx2, top1 - 5,
                                    frame2_);
                            break;
                        case MENU_SPONSOR:
                            if (SponsorData.IsExistNew())
                                Draw_newMark(g, left - 7 + dx2, top1 - 5,
                                    frame2_);
                            break;
                    }
                }

                // The arrow is drawn only for the selected row and only while this form is the top
                // form, so a covered menu shows no arrow.
                if (i == this.select_ && this.apdat_.IsTopForm(this)) {
                    int plusx = 0;
                    if (type == 2)
                        plusx = 3;

                    // Sprite 61 goes right of the bar when dx < 120, and sprite 60 goes left of it
                    // otherwise. Type 2 moves the right-side arrow 3 px further out.
                    if (dx < 120) {
                        this.apdat_.resCom2_.seb[61].Draw(g, dx + width + plusx + 2,
                            dy + 5 + LINE_HEIGHT * i + 8, apdat_.resCom2_.img, -1);
                    } else {
                        this.apdat_.resCom2_.seb[60].Draw(g, dx - 2,
                            dy + 5 + LINE_HEIGHT * i + 8, apdat_.resCom2_.img, -1);
                    }
                }
            }
        }

        // メイン画面下部情報表示
        public void DrawMenu_btmInfo(Graphics g) {
            // Draws the bottom panel of the main screen. Unless GetMatchInfoJoin() returns 2, a
            // two-row match box appears on the left. The right side holds the rank emblem, team
            // strength and three fan figures. Positions are measured from the game area's bottom
            // edge and the side soft-key width, so the panel follows the view size.
            int cx = 0, cy = 0;
            int left = 0, top = 0;
            TeamData teamData = this.apdat_.tData_[0];
            GameView gv = GameView.GetInstance();
            // 試合進行状態
            int joinMode = udat_.GetMatchInfoJoin();
            // Any join mode other than 2 draws the 111 x 41 box with two 20 px rows. The switch
            // fills the first row only for modes 0 and 1; for other modes numOfSchedule stays 0.
            if (2 != joinMode) {
                left = gv.GetSideSoftWidth() + 1;
                top = gv.GetGameHeight() - 68;
                g.SetColor(Graphics.GetColorOfRGB(46, 209, 80));
                g.DrawRect(left, top, 111, 41);
                g.SetColor(Graphics.GetColorOfRGB(34, 154, 59));
                g.DrawRect(left + 1, top + 1, 109, 19);
                g.DrawRect(left + 1, top + 1 + 20, 109, 19);
                g.SetColor(Graphics.GetColorOfRGB(22, 96, 37));
                g.FillRect(left + 2, top + 2, 108, 18);
                g.FillRect(left + 2, top + 2 + 20, 108, 18);

                SetFontSize(g, 10);
                int numOfSchedule = 0;

                // Mode 0 shows the selected league's name and info[7] from GetLeagueData(0)
                // through LT. Mode 1 shows the selected quest match's name. Both set numOfSchedule
                // to the competition's schedule_ minus matchInfoWeek_.
                switch (joinMode) {
                    case 0: {
                            LeagueData ld =
                                apdat_.leagueData_[udat_.selectLeagueId_];
                            g.SetColor(Graphics.GetColorOfRGB(255, 236, 238));
                            g.DrawString(ld.name_, left + 5, top + 5);
                            int[] info = udat_.GetLeagueData(0);
                            g.DrawString(LT("<0>位", (long)(info[7])),
                                left + 105, top + 5, Graphics.RIGHT);
                            numOfSchedule = ld.schedule_ - udat_.matchInfoWeek_;
                            break;
                        }

                    case 1: {
                            QuestMatchData qmData =
                                this.apdat_.qmData_[udat_.selectQmId_];
                            g.SetColor(Graphics.GetColorOfRGB(255, 236, 238));
                            g.DrawString(qmData.name_, left + 5, top + 5);
                            numOfSchedule = qmData.schedule_ -
                                udat_.matchInfoWeek_;
                            break;
                        }
                }

                g.DrawString("次の試合", left + 5, top + 5 + 20);
                // Adds numOfSchedule weeks to ints[3], carries into ints[2] every 4 weeks, and
                // wraps the result to 1..12. Example: ints[2] = 10, ints[3] = 2, numOfSchedule = 7
                // give (10 + 9 / 4) % 12 + 1 = 1, and the next line gives 9 % 4 + 1 = 2.
                int month = (this.apdat_.save_.ints[2] +
                            (this.apdat_.save_.ints[3] + numOfSchedule) / 4) %
                            12 + 1;
                int week = (this.apdat_.save_.ints[3] + numOfSchedule) % 4 + 1;
                g.DrawString(LT("<0>月<1>週", month + "\t" + week),
                                  left + 105, top + 5 + 20, Graphics.RIGHT);
                ResetFontSize(g);
            }

            // Emblem background image, placed 123 px in from the right edge of the play area.
            cx = gv.GetGameWidth() - 123 - gv.GetSideSoftWidth();
            cy = gv.GetGameHeight() - 106;
            g.DrawImage(apdat_.resCom2_.img[134], cx, cy);

            cx = gv.GetGameWidth() - 91 - gv.GetSideSoftWidth();
            cy = gv.GetGameHeight() - 99;

            // The rank index is shown as rank + 1 and also indexes RANK_NAME, so it must lie
            // inside that array.
            var rank = udat_.GetRankIndex();
            // En() only moves the number 6 px right and the name 2 px lower.
            if(En()) this.apdat_.DrawNumImage(g, 35, rank + 1, cx + 6, cy, 0, 2);
            else this.apdat_.DrawNumImage(g, 35, rank + 1, cx, cy, 0, 2);

            g.SetColor(SC_WINDOW_BLACK);

            SetFontSize(g, 10);
            if (En()) g.DrawString(game.UserData.RANK_NAME[rank], cx + 51, cy, Graphics.HCENTER);
            else g.DrawString(game.UserData.RANK_NAME[rank], cx + 51, cy - 2, Graphics.HCENTER);
            ResetFontSize(g);

            // Right-aligned values are drawn at cx - 14, measured from 2 px inside the right edge.
            // Team strength sits above the three fan rows.
            cx = gv.GetGameWidth() - 2 - gv.GetSideSoftWidth();
            cy = gv.GetGameHeight() - 84;
            this.apdat_.DrawNumImageComma(g, 78,
                teamData.warPotential_, cx - 14, cy, 0, 0, 4);
            top = gv.GetGameHeight() - 70;
            // Three rows 14 px apart. Each value comes from GetFanEva(i) mapped through
            // GetFanDispParam: row 0 as a comma-grouped number, row 1 as a bar, row 2 as a plain
            // number.
            for (int i = 0; i < 3; i++) {
                cx = gv.GetGameWidth() - 2 - gv.GetSideSoftWidth();
                cy = top + 14 * i;
                int param = FanActData.GetFanEva(i);
                int wParam = FanActData.GetFanDispParam(param, i);
                // 人数
                if (i == 0) {
                    this.apdat_.DrawNumImageComma(g, 78, wParam,
                            cx - 14, cy, 0, 0, 4);
                }
                // 満足度
                else if (i == 1) {
                    int bar_w = 52;
                    int w = 0;
                    // RateConvert takes wParam from the range 0..100 to 0..bar_w - 2, which is the
                    // width cut from image 129 starting at source x 1, y 10.
                    w = GameUtil.RateConvert(wParam, 0, 100, 0, bar_w - 2, true);
                    g.DrawImage(apdat_.resCom2_.img[129], cx - 52 + 1 - 13, cy + 2, 1,
                        10, w, 8);
                }
                // 視聴者
                else if (i == 2) {
                    this.apdat_.DrawNumImage(g, 78, (long)wParam, cx - 14,
                            cy + 1, 0, 4);
                }
            }
        }

        /// <summary>
        /// Uses -1 as the result stored on back.
        /// </summary>
        private int[] FrameMenu() {
            return this.FrameMenu(-1);
        }

        /// <summary>
        /// Per-frame menu step. It advances the grow-in counter, redraws all forms, moves select_
        /// with wrap-around, and returns the selected {menuId, state} entry on confirm. On back it
        /// stores backResult in result_ and pops this form, but still returns null, as when nothing
        /// was chosen. menus_ must hold at least one entry, since its Length is the modulus.
        /// </summary>
        private int[] FrameMenu(int backResult) {
            int frameMax = 3;

            // frame_ counts up once per call and stays at 3, the value DrawMenu treats as fully
            // open.
            this.frame_++;
            if (this.frame_ > frameMax) {
                this.frame_ = frameMax;
            }

            // Forms are drawn before input is read, so this frame shows the selection as it stood
            // before this call.
            this.formMan_.DrawAllForms();
            // Both keys are tested, unlike in ScrollControl, so UP and DOWN in the same frame
            // cancel out.
            if (canvas_.CheckKeyRepeat(Canvas.UP)) {
                this.select_ = (this.select_ + this.menus_.Length - 1) %
                             this.menus_.Length;
            }

            if (canvas_.CheckKeyRepeat(Canvas.DOWN)) {
                this.select_ = (this.select_ + 1) % this.menus_.Length;
            }

            // FIRE confirms for every type; SELECT also confirms, but only for the listed menu
            // types.
            if (canvas_.CheckKeyPulse(Canvas.FIRE) ||
                ((type_ == TYPE_MAIN_MENU || type_ == TYPE_MAIN_MENU_SOCCER || type_ == TYPE_GAME_MENU || type_ == TYPE_TEAM_MENU ||
                 type_ == TYPE_CLUB_MANAGE || type_ == TYPE_SYSTEM_MENU || type_ == TYPE_INFO_MENU || type_ == TYPE_ACTION_MENU ||
                 type_ == TYPE_LIST_MENU || type_ == TYPE_SETTING_MENU) && canvas_.CheckKeyPulse(
                     Canvas.SELECT))) {
                // Jumps frame_ to its cap and redraws, so the menu appears fully open, with
                // labels, in the frame the choice is made.
                this.frame_ = frameMax;
                this.formMan_.DrawAllForms();
                return this.menus_[this.select_];
            }
            // Soft label 2 cancels for any type, and BACK cancels for the listed types. This
            // branch does not return early, so the method still ends by returning null.
            if (apdat_.IsPushSoftLabel(2) ||
                ((type_ == TYPE_MAIN_MENU || type_ == TYPE_MAIN_MENU_SOCCER || type_ == TYPE_GAME_MENU || type_ == TYPE_TEAM_MENU ||
                 type_ == TYPE_CLUB_MANAGE || type_ == TYPE_SYSTEM_MENU || type_ == TYPE_INFO_MENU || type_ == TYPE_ACTION_MENU ||
                 type_ == TYPE_LIST_MENU || type_ == TYPE_SETTING_MENU) &&
                 canvas_.CheckKeyPulse(Canvas.BACK))) {
                this.result_ = backResult;
                this.formMan_.Pop();
            }
            return null;
        }

        private void SetEvent(int index) {
            int param = this.eventIds_[index];
        }

        /// <summary>
        /// Draws value right-aligned at right in color. When active and not in input mode, a
        /// light-blue box fig digits wide sits behind it. In input mode only one 6 px cell is lit,
        /// inputFig_ digits left of the rightmost: inputFig_ = 0 fills x from right - 7, and 1
        /// fills x from right - 13.
        /// </summary>
        public void DrawInputValue(Graphics g, int right, int top, int value,
                                   bool inputMode, bool active, int color,
                                   int fig) {
            g.SetColor(Graphics.GetColorOfRGB(200, 200, 255));
            // Each digit is counted as 6 px, plus 2 px of margin; fig 3 gives 20.
            int w = 6 * fig + 2;
            if (active) {
                if (!inputMode)
                    g.FillRect(right - w - 1, top - 1, w + 2, 14);
                else {
                    g.SetColor(Graphics.GetColorOfRGB(205, 235, 111));
                    g.FillRect(right - 6 - this.inputFig_ * 6 - 1, top, 6, 12);
                    if (this.apdat_.IsTopForm(this)) {
                    }
                }
            }
            g.SetColor(color);
            g.DrawString(JString.ValueOf(value), right, top, Graphics.RIGHT);
        }

        /// <summary>
        /// True for the form types treated as list menus.
        /// </summary>
        public bool IsMenu() {
            return this.type_ == TYPE_MAIN_MENU || this.type_ == TYPE_MAIN_MENU_SOCCER || this.type_ == TYPE_GAME_MENU ||
                   this.type_ == TYPE_TEAM_MENU || this.type_ == TYPE_CLUB_MANAGE || this.type_ == TYPE_SYSTEM_MENU ||
                   this.type_ == TYPE_SAVE_MENU || this.type_ == TYPE_INFO_MENU || this.type_ == TYPE_SETTING_MENU ||
                   this.type_ == TYPE_ACTION_MENU || this.type_ == TYPE_LIST_MENU;
        }

        /// <summary>
        /// True only for the team-edit and fade-out form types.
        /// </summary>
        public bool IsDrawWindow() {
            return type_ == TYPE_TEAMEDIT || type_ == TYPE_FADE_OUT;
        }

        /// <summary>
        /// A header sits 16 px above a box's top edge.
        /// </summary>
        public static int GetBoxHeaderY(int boxTop) {
            return boxTop - 16;
        }

        /// <summary>
        /// A footer sits 4 px below a box's bottom edge.
        /// </summary>
        public static int GetBoxFooterY(int boxBottom) {
            return boxBottom + 4;
        }

        /// <summary>
        /// The overloads fill in anchor 0 and margin 1, then pass this form and loopCounter_ on to
        /// AppData.DrawCommand.
        /// </summary>
        public void DrawCommand(Graphics g, string str, int x, int y,
                                bool active, bool cursor) {
            this.DrawCommand(g, str, x, y, 0, active,
                             1, cursor);
        }

        public void DrawCommand(Graphics g, string str, int x, int y,
                                int anchor, bool active, bool cursor) {
            this.DrawCommand(g, str, x, y, anchor, active, 1, cursor);
        }

        public void DrawCommand(Graphics g, string str, int x, int y,
                                int anchor, bool active, int margin,
                                bool cursor) {
            this.apdat_.DrawCommand(g, str, x, y, anchor, active, margin,
                                    cursor, this, this.loopCounter_);
        }

        /// <summary>
        /// Default meter with 40 columns, filled left to right.
        /// </summary>
        private void DrawMeter(Graphics g, int x, int y, int value, int max) {
            this.DrawMeter(g, x, y, value, max, 40, false);
        }

        private void DrawMeter(Graphics g, int x, int y, int value, int max,
                               int scaleNum) {
            this.DrawMeter(g, x, y, value, max, scaleNum, false);
        }

        /// <summary>
        /// Segmented gauge: value is clamped to 0..max and spread over scaleNum 1 px columns 2 px
        /// apart. Each column fills up to 4 px in proportion to its share div = max / scaleNum.
        /// Example: max 100 and scaleNum 40 give div 2; value 7 fills three columns fully (7, 5 and
        /// 3 give 14, 10 and 6, capped at 4), then remaining 1 gives 1 * 4 / 2 = 2 px.
        /// </summary>
        private void DrawMeter(Graphics g, int x, int y, int value, int max,
                               int scaleNum, bool rev) {
            value = AppData.Clamp(value, 0, max);
            // These shifts are undone by the +28 and +2 offsets below, so the frame starts at the
            // given x and y and the columns at x + 2.
            x -= 28;
            y -= 2;
            g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
            g.FillRect(x + 28, y + 2, scaleNum * 2 + 3, 8);
            g.SetColor(Graphics.GetColorOfRGB(64, 64, 64));
            g.FillRect(x + 29, y + 3, scaleNum * 2 + 1, 6);
            int div = max / scaleNum;
            int remaining = value;
            x += 30;
            // Reversed meters start at the last column and step left, so the fill grows from the
            // right.
            if (rev) {
                x += (scaleNum - 1) * 2;
            }
            for (int i = 0; i < scaleNum; i++) {
                int h = 4;
                g.SetColor(Graphics.GetColorOfRGB(32, 32, 32));
                // A dark 1 px column is drawn first, then the green part from its bottom up.
                g.FillRect(x, y + 4, 1, h);
                int barHeight = AppData.ClampMax(remaining * h / div, h);
                if (barHeight > 0) {
                    g.SetColor(Graphics.GetColorOfRGB(64, 255, 128));
                    g.FillRect(x, y + 4 + h - barHeight, 1, barHeight);
                }
                remaining -= div;
                if (rev) {
                    x -= 2;
                } else {
                    x += 2;
                }
            }
        }

        // 試合へ行く演出
        public static void Draw_moveToBus(Graphics g, int frame) {
            // Bus-boarding transition driven by frame. The backdrop darkens as frame rises, a
            // window and box are drawn, and the squad walks right 2 px per frame toward
            // MOVETOBUS_END. All state is read from the AppData and UserData singletons.
            int bx = 190;
            int by = 106;
            GameView gv = GameView.GetInstance();
            // 背景
            int alpha = GameUtil.RateConvert(frame, 0, 100, 0, 180, true);
            g.SetColor(Graphics.GetColorOfRGB(0, 0, 0, alpha));
            // The origin is reset so the fill covers the whole game area, then restored for the
            // window drawn after it.
            int ox = g.GetOriginX();
            int oy = g.GetOriginY();
            g.SetOrigin(0, 0);
            g.FillRect(0, 0, gv.GetGameWidth(), gv.GetGameHeight());
            g.SetOrigin(ox, oy);
            AppData ad = AppData.GetInstance();
            // ウィンドウ
            UserData ud = UserData.GetInstance();
            int OY = 4;
            ad.DrawWindow(g, bx, by, -15, "バスに乗り込み中", 3 + OY);
            ad.DrawBox(g, 30, 80 + OY, 209, 80 + OY + 71);
            int y1 = 91;
            // Image 184 is tiled three times, 80 px apart, clipped to the box interior.
            g.ClipRect(32, 91, 175, 72, true);
            y1 = 93 + OY;
            for (int i = 0; i < 3; i++) {
                g.DrawImage(ad.resCom2_.img[184], 0 + i * 80, y1);
            }
            g.PopClip();

            int sx = 0;
            int sy = 158 + OY;
            // Walking pose cycles 0..3, changing every 4 frames.
            int pose = frame % 16 / 4;
            ad.DrawSeb(g, MOVETOBUS_END, sy - 4, ad.resCom2_.seb[46], ad.resCom2_.img[50], 1);
            g.ClipRect(32, 70 + OY, 180 - 1, 63 * 2, true);
            for (int i = 0; i < ud.memberPDataist_.Size(); i++) {
                PlayerData player = (PlayerData)ud.memberPDataist_.ElementAt(i);
                // Each player starts 15 px further left than the one before, and all move 2 px per
                // frame. A player is drawn only while x is between 25 and MOVETOBUS_END; player 2
                // first shows at frame 15, where sx = 25 - 30 + 30 = 25.
                sx = (25 - i * 15) + 2 * frame;
                if (25 <= sx && sx <= MOVETOBUS_END) {
                    // Called before each DrawDispPlayer so the figure drawn uses this player's
                    // face, the current pose and the selected uniform.
                    ud.SetDispPlayerData(0, ud.selectUniform_, player.faceImg_, pose, 1);
                    ud.DrawDispPlayer(g, sx, sy);
                }
            }
            g.PopClip();
        }

        // バトル画面表示
        public static void Draw_battlePic(Graphics g, int frame) {
            // Pre-match face-off screen: a darkened view strip, a competition header, a team bar
            // with uniforms, names and home/away marks, a bench with three players per side, and
            // two info panels. Teams are read through ud.gm_.teamId_. Join type 0 shows the
            // stadium name, 1 adds the quest round line, and other values skip the header.
            GameView gv = GameView.GetInstance();
            int gox = g.GetOriginX();
            int goy = g.GetOriginY();
            g.SetOrigin(0, 0);
            g.SetColor(Graphics.GetColorOfRGB(0, 0, 0, 180));
            g.FillRect(GameForm.VIEW_X, 0, GameForm.VIEW_W, gv.GetGameHeight());
            g.SetOrigin(gox, goy);
            AppData ad = AppData.GetInstance();
            UserData ud = UserData.GetInstance();
            int sx = 0, sw = 0;
            int adx;
            // From here on, sx holds a y coordinate and sw an x coordinate.
            adx = sw = sx = 0;
            TeamData ht = ad.tData_[ud.gm_.teamId_[0]];
            TeamData at = ad.tData_[ud.gm_.teamId_[1]];
            int joinType = ud.GetMatchInfoJoin();
            if (joinType == 0) {
                sx = 25;
                ad.frmGame_.Draw_stadiumName(g, sx, 120);
            } else if (joinType == 1) {
                QuestMatchData qmData = ad.qmData_[ud.selectQmId_];
                sx = 9;
                ud.gm_.Draw_timeMessageWindow(g, sx, 222, 1, 120);

                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                // The round is shown as battleQmIndex_ + 1, so the first round reads 1.
                g.DrawString(LT("<0>  <1>回戦", qmData.name_ + "\t" + (ud.battleQmIndex_ + 1)),
                    120, sx + 3, Graphics.HCENTER);
                sx = 32;
                ad.frmGame_.Draw_stadiumName(g, sx, 120);
            }
            adx = 0;
            sw = 4;
            sx = 61;
            g.SetColor(Graphics.GetColorOfRGB(0, 162, 35));
            g.FillRect(sw, sx, 232, 17);
            g.SetColor(Graphics.GetColorOfRGB(3, 59, 63));
            g.DrawLine((sw - 1), sx, (sw - 1), (sx + 16), 1);
            g.DrawLine((sw + 232), sx, (sw + 232), (sx + 16), 1);
            g.DrawLine((sw - 1), (sx - 1), (sw + 232), (sx - 1), 1);
            // uniform
            ad.DrawSeb(g, 7, sx + 4, ad.resCom2_.seb[28], ad.resCom2_.img[33],
                ht.uniform_);
            ad.DrawSeb(g, 221 + adx, sx + 4, ad.resCom2_.seb[28],
                ad.resCom2_.img[33], at.uniform_);
            // 名前
            g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
            g.DrawString(ht.name_, 65, sx + 3, Graphics.HCENTER);
            g.DrawString(at.name_, 177 + adx, sx + 3, Graphics.HCENTER);
            // vs
            g.DrawImage(ad.resCom2_.img[58], 100 + 12, 65);
            // The left team gets cell homeMark and the right team 1 - homeMark, so the two sides
            // always show opposite cells.
            int homeMark = 0;
            if (ud.gm_.homeAway_ == 1)
                homeMark = 1;
            ad.DrawSeb(g, 2, sx - 10, ad.resCom2_.seb[51], ad.resCom2_.img[60], homeMark);
            ad.DrawSeb(g, 215, sx - 10, ad.resCom2_.seb[51], ad.resCom2_.img[60],
                1 - homeMark);
            // ベンチ
            sx = 93;
            for (int i = 0; i < 3; i++) {
                g.DrawImage(ad.resCom2_.img[184], 0 + i * 80, sx);
            }
            int seb = 0;
            sw = 0;
            // The stadium sprite goes under the home side: x 57 with the left team's stadium_ when
            // homeAway_ is 0, otherwise x 183 with the right team's. stadium_ offsets both the seb
            // and img indices.
            if (ud.gm_.homeAway_ == 0) {
                sw = 57;
                seb = ht.stadium_;
            } else {
                sw = 183;
                seb = at.stadium_;
            }
            ad.DrawSeb(g, sw, 147, ad.resCom2_.seb[101 + seb],
                ad.resCom2_.img[185 + seb], 0);
            // pose alternates between 0 and 1 every 5 frames. Pose 1 calls SetDispPlayerData with
            // first argument 4 and pose 0.
            int pose = frame % 10 / 5;
            // HOME
            for (int i = 0; i < 3; i++) {
                if (pose == 0) {
                    ud.SetDispPlayerData(0, ht.bodyImg_, ht.memberFaceId_[i], pose, 1);
                } else {
                    ud.SetDispPlayerData(4, ht.bodyImg_, ht.memberFaceId_[i], 0, 1);
                }
                ud.DrawDispPlayer(g, 37 + i * 20, sx + 30 + 33);
            }
            // AWAY
            for (int i = 0; i < 3; i++) {
                if (pose == 0) {
                    ud.SetDispPlayerData(0, at.bodyImg_, at.memberFaceId_[i], pose, 2);
                } else {
                    ud.SetDispPlayerData(4, at.bodyImg_, at.memberFaceId_[i], 0, 2);
                }
                ud.DrawDispPlayer(g, 95 + 68 + i * 20, sx + 30 + 33);
            }
            sw = 4;
            sx = 100 + 76 - 2;
            // Two panels, at x 4 for the left team and x 129 for the right, each with three 17 px
            // rows: the competition figure, the rank number and the rank name.
            for (int i = 0; i < 2; i++) {
                sw = 4;
                sx = 174;
                if (i == 1) {
                    sw = 129;
                }
                TeamData team = null;
                if (i == 0) {
                    team = ht;
                } else if (i == 1) {
                    team = at;
                }
                g.SetColor(Graphics.GetColorOfRGB(0, 124, 27));
                g.FillRect(sw, sx, 107, 17);
                g.SetColor(Graphics.GetColorOfRGB(0, 162, 35));
                g.FillRect(sw, sx + 17, 107, 17);
                g.SetColor(Graphics.GetColorOfRGB(0, 124, 27));
                g.FillRect(sw, sx + 34, 107, 17);
                g.SetColor(Graphics.GetColorOfRGB(3, 59, 63));
                g.DrawLine((sw - 1), sx, (sw - 1), (sx + 51), 1);
                g.DrawLine((sw + 107), sx, (sw + 107), (sx + 51), 1);
                g.DrawLine((sw - 1), (sx + 51), (sw + 107), (sx + 51), 1);
                // League play shows the team's league[7]; other join types show the team's
                // warPotential_ instead.
                if (joinType == 0) {
                    int[] league = ud.GetLeagueData(team.id_);
                    if (Jp()) {
                        adx = 0;

                        g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                        g.DrawString("ﾘｰｸﾞ", (sw + 19 + adx), (sx + 3));
                        ad.DrawNumImage(g, 30, league[7],
                            (sw + 77 + adx), sx + 3, 0, 4);
                        g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
                        g.DrawString("位", (sw + 79 + adx), sx + 3);
                    } else {
                        g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                        g.DrawString("ﾘｰｸﾞ", (sw + 9), (sx + 3));
                        int adsub = 77;
                        g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
                        SetFontSize(g, 10);
                        g.DrawString("位", (sw + adsub - 30 + 6),
                            (sx + 3) + 2);
                        ResetFontSize(g);
                        ad.DrawNumImage(g, 30, league[7],
                        sw + adsub + 9 + 3, sx + 3, 0, 2);
                    }
                } else {
                    // 戦力表示
                    int warPotential = team.warPotential_;
                    adx = 0;

                    g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                    SetFontSize(g, 10);
                    if (Jp()) {
                        g.DrawString("ﾁｰﾑ評価", (sw + 19 + adx), sx + 3);
                    }
                    else {
                        g.DrawString("ﾁｰﾑ評価", (sw + 19 + adx - 6), sx + 3 + 1);
                    }
                    ResetFontSize(g);
                    if (Jp()) {
                        ad.DrawNumImage(g, 30, warPotential, sw + 77 + adx + 8 - 8 + 2, sx + 3, 0, 2);
                    }
                    else
                    {
                        ad.DrawNumImage(g, 30, warPotential, sw + 77 + adx + 8 - 8 + 2 + 1, sx + 3, 0, 2);
                    }
                }
                adx = 0;
                g.DrawImage(ad.resCom2_.img[57], sw + 37 + adx,
                    sx + 17 + 4);
                // Rank comes from each team's own warPotential_. It is shown 1-based, while the
                // zero-based index selects RANK_NAME.
                int place = ud.GetRankIndex(team.warPotential_);
                ad.DrawNumImage(g, 35, place + 1, sw + 53 + adx + 2,
                    sx + 17 + 4 + 1, 0, 1);

                // ランク
                adx = 0;
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                g.DrawString(game.UserData.RANK_NAME[place], sw + 53 + adx, sx + 34 + 3,
                             Graphics.HCENTER);
            }
        }

        /// <summary>
        /// Passes 4 as the last argument to the six-parameter Draw_upParam.
        /// </summary>
        public static void Draw_upParam(Graphics g, int seb, int dx, int dy,
                                 int cnt) {
            Draw_upParam(g, seb, dx, dy, cnt, 4);
        }
    }
}
