/*
 * Draws the SubForm dialog screens for player trades, cup-match entry and facility building,
 * choosing the screen from type_; any other type is passed on to _draw6. Each branch draws its
 * window, boxes, images and text from the apdat_ resources, and registers touch regions through
 * GameView.AddTouch so that input can be matched to buttons and list rows. The branches read
 * shared form state: select_, page_ and scrollValue_ for selection and paging, frame_ for
 * animation, listItems_ for lists, and tradeData_, qmData_ or tenantDataId_ for the record being
 * shown. Every SetFontSize is paired with ResetFontSize and every ClipRect with PopClip, so each
 * branch leaves the Graphics state as it found it.
 */
using kairo.unity.ui;
using kairo.unity.form;
using game;
using data;
using java.util ;
using kairo.unity.surface;
using surface;
using main;

namespace form 
{
 public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Renders one frame of the current dialog. Layout is in fixed screen coordinates: text and
        /// buttons centre on x = 120, and the clip rectangles here span 240 pixels wide. Each
        /// branch sets its own coordinates, so the branches do not depend on one another.
        /// </summary>
        void _draw5(Graphics g)
        {
            // c, r, x and y are scratch coordinates that every branch reuses, so they all start at
            // zero and each branch assigns them before drawing with them.
            int my = 0;
            int x, y;
        int c ;
        int r ;
        c = my;
        r = my;

        y = my;

        x = my;

        // Fetched once for the whole method, but only the non-Japanese cup-detail header uses it,
        // to measure a cup name's width.
        var font = g.GetFont(null);

        // Confirmation screen before negotiating for the player named in tradeData_, with the
        // player's portrait, mood, level, salary, position ranks, physical parameters and cost.
        if (type_ == TYPE_TRADELIST_CHECK) {
            // std
            apdat_.DrawWindow(g, 228, 176, 0, ("選手の獲得") ) ;
            apdat_.DrawBox( g, 12, 136, 227, 205) ;

            // main
            apdat_.DrawBox( g, 97, 53, 227, 134) ;

            data.TradeData td = tradeData_;
            // playerDataId_ indexes pData_ directly, with no range check here, so the trade record
            // must hold a valid player id.
            data.PlayerData pd = apdat_.pData_[td.playerDataId_];

            g.DrawImage(apdat_.resEvent_.img[8], 19, 73);

            // As in every branch that shows a player, the data is set first and then drawn; the
            // face image comes from the player record.
            udat_.SetDispPlayerData(0, 0, pd.faceImg_, 0, 1);
            udat_.DrawDispPlayer(g, 55, 128);


            x = 53 ;
            y = 95 - 0;

            int etcY = 0;

            if (En())
            {
                etcY = 6;
            }

            // The last argument has one value when the mood is exactly 100 and another for every
            // other mood.
            int fukidashiKimochi = td.feelPt_;
            apdat_.DrawFukidashiKimochi(g, x, y + 0 , fukidashiKimochi, (fukidashiKimochi == 100) ? 35 : 78);


            x = 31;
            y = 85 + 48;
            g.DrawImage(apdat_.resCom2_.img[126], x, y);
            // The level number is drawn 28 pixels right of the level icon and 2 pixels above it.
            apdat_.DrawNumImage(g, 79, pd.lv_, x + 28, y - 2, 0, 2);


            // The salary frame is an 83x16 outline with an 82x15 fill inset by one pixel, which
            // keeps the outline visible.
            x = 11 ;
            y = 66;
            g.SetColor(Graphics.GetColorOfRGB(197 , 220 , 224 ));
            g.DrawRect(x, y, 83, 16 ) ;

            g.SetColor(Graphics.GetColorOfRGB(253 , 255 , 255 ));
            g.FillRect(x + 1 , y + 1 , 82, 15 ) ;

            g.SetColor(SC_WINDOW_BLUE) ;



            SetFontSize( g, 10 ) ;
            // In English the label moves down one pixel; the font size is reset afterwards so the
            // amount below uses the default size.
            if (En())
            {
                g.DrawString(("給料") , x + 4 , y + 3+1);
            }
            else
            {
                g.DrawString(("給料") , x + 4 , y + 3);
            }
            ResetFontSize(g) ;

            g.SetColor(SC_WINDOW_BLACK) ;
            // The trailing 4 is the anchor argument this file passes for amounts placed against a
            // right edge, here x + 80; centred text at x = 120 passes 2 instead.
            g.DrawString(YEN(("万") , pd.GetSallay()), x + 80, y + 3, 4);

            // 守備力
            c = 100;
            r = 66;
            // Four position cells spaced 31 pixels apart from x = 100, so cell 2 starts at 162.
            // Each cell shows the position name and a rank from GetPositionRank, drawn as that
            // frame of the rank sprite.
            for (int pi = 0; pi < 4; pi++)
            {
                g.DrawImage(apdat_.resCom2_.img[123], c + 31 * pi, r);

                g.SetColor(SC_WINDOW_BLACK);
                SetFontSize(g, 8);

                if (En())
                {
                    g.DrawString((data.PlayerData.POSITION_NAME[pi]), c + 31 * pi + 4, r + 4+2);
                }
                else
                {
                    g.DrawString((data.PlayerData.POSITION_NAME[pi]), c + 31 * pi + 4, r + 4);
                }

                ResetFontSize(g);

                int ipr = data.PlayerData.GetPositionRank(pi, pd);
                apdat_.DrawSeb(g, c + 31 * pi + 23, r + 15, apdat_.resCom2_.seb[65], apdat_.resCom2_.img[75], ipr);
            }

            // パラメータ
            x = 120 - 0;
            // The parameter table is an 83x56 box with one 11-pixel row per entry of PARAM_NAME.
            y = 85 - 0;

            g.SetColor(Graphics.GetColorOfRGB(214 , 236 , 244 ));
            g.DrawRect(x , y , 83 , 56 ) ;

            // Per-parameter label offsets for non-Japanese text. Japanese-base languages replace
            // them with 12. PARAM_NAME must not have more than these five entries.
            int[] labelOffsetX = new int[]{8 , 11 , 13 , 9 , 11 };

            for (int pi2 = 0; pi2 < data.PlayerData.PARAM_NAME.Length; pi2++)
            {
                // Row outlines are 11 high and rows step by 11, so neighbouring borders coincide.
                // The last row is one pixel taller: with five parameters it starts at y + 44 and
                // its 12-high outline ends at y + 56, the bottom of the box.
                r = y + 11 * pi2;

                int plusY = 12;
                if (pi2 == data.PlayerData.PARAM_NAME.Length - 1)
                {
                    plusY = 13;
                }

                g.SetColor(Graphics.GetColorOfRGB(214 , 236 , 244 ));
                g.DrawRect(x, r, 30, plusY - 1 ) ;
                g.SetColor(Graphics.GetColorOfRGB(255 , 255 , 223 ));
                g.FillRect(x + 1 , r + 1 , 29, plusY - 2 ) ;




                int ipi = labelOffsetX[pi2];
                
                if (AppData.IsLanguageJpBase())
                {
                    ipi =12 ;
                }

                apdat_.DrawSeb(g, x + 15 - ipi, r -  1, apdat_.resCom2_.seb[75], apdat_.resCom2_.img[122], pi2);

                g.SetColor(Graphics.GetColorOfRGB(108 , 94 , 86 ));
                g.DrawRect(x + 31 , r + 1 , 51, 10 ) ;
                g.SetColor(Graphics.GetColorOfRGB(57 , 57 , 70 ));
                g.FillRect(x + 31 + 1 , r + 1 + 1 , 50, 9 ) ;

                // The bar width is computed against 50, the inner width of the dark track drawn
                // just above, so a full bar fills the track.
                int barPi = data.PlayerData.GetPhyParamBarW(pd.paramPhysical_[pi2], 50);

                // Each parameter gets its own bar colour. An index above 4 would keep the track's
                // fill colour from the line above, so its bar would not stand out.
                if (pi2 == 0)
                {
                    g.SetColor(Graphics.GetColorOfRGB(252 , 54 , 0 ));
                }
                else if (pi2 == 1)
                {
                    g.SetColor(Graphics.GetColorOfRGB(84 , 188 , 255 ));
                }
                else if (pi2 == 2)
                {
                    g.SetColor(Graphics.GetColorOfRGB(103 , 255 , 121 ));
                }
                else if (pi2 == 3)
                {
                    g.SetColor(Graphics.GetColorOfRGB(248 , 248 , 248 ));
                }
                else if (pi2 == 4)
                {
                    g.SetColor(Graphics.GetColorOfRGB(255 , 251 , 0 ));
                }
                g.FillRect(x + 32, r + 2, barPi, 9 ) ;
            }

            // 説明
            g.SetColor(SC_WINDOW_BLACK) ;

            if (MyFormBase.Jp())
            {
                // The single argument holds the values for both placeholders, separated by a tab;
                // non-Japanese text adds a space before the second name part.
                g.DrawString((LT("<0><1>さんの交渉に向かいます" , pd.name_ + "\t" + pd.name2_ )), 120 - 0, 157 - 0, 2);
            }
            else
            {
                g.DrawString((LT("<0><1>さんの交渉に向かいます" , pd.name_ + "\t" + " " + pd.name2_ )), 120 - 0, 157 - 0, 2);
            }

            // 費用
            string s = YEN(("万") , td.cost_);
            // When the cost cannot be paid, the amount is wrapped in a colour tag, which is why it
            // is drawn with DrawString2 rather than DrawString.
            if (!apdat_.ChPayMoney(td.cost_))
            {
                s = ("<co=FF6419>" + s+"</co>");
            }

            g.DrawString2((LT( ("") , s) ),  120 - 0, 177 - 0, 2);
            r = 195;

            y = 193;

            int wc=  40 ;

            // The button at index select_ is drawn highlighted; if select_ is neither 0 nor 1, no
            // buttons are drawn, though the touch regions below are still added.
            if (select_ == 0)
            {
                Draw_btmMsg( g, ("いざ出陣") , 120-wc, y, true, true);
                Draw_btmMsg( g, ("考え直す") , 120+wc, y, false, false);
            }
            else if (select_ == 1)
            {
                Draw_btmMsg( g, ("いざ出陣") , 120-wc, y, false, false);
                Draw_btmMsg( g, ("考え直す") , 120+wc, y, true, true);
            }

            wc = 58 ;

            // Touch regions for the two buttons: with width 58, c is 46 for hi = 0 and 136 for hi
            // = 1, and each is adjusted by its DLGSEL_TRECT row. The id ORs hi into a fixed
            // constant, so hi = 1 gives 131073.
            for (int hi = 0; hi < 2; hi++)
            {
                c = 75 - wc/2 + 90 * hi ;
                GameView.AddTouch(g, 3, c + DLGSEL_TRECT[hi][0], 
                                  r - 2 + DLGSEL_TRECT[hi][1], 
                                  wc + DLGSEL_TRECT[hi][2], 16 + DLGSEL_TRECT[hi][3], 131072 | hi);
            }
}
else if (type_ == TYPE_TRADELIST_EF) {
    // std
    apdat_.DrawWindow(g, 228, 176, 0, ("選手獲得交渉") ) ;
    apdat_.DrawBox( g, 12, 136, 227, 205) ;

    // main
    data.TradeData td = tradeData_;
    data.PlayerData pd = apdat_.pData_[td.playerDataId_];

    x = 60 - 30;
    y = 64;
    g.DrawImage(apdat_.resEvent_.img[7], x, y);

    x = 16;
    y = 70 ;
    g.DrawImage(apdat_.resEvent_.img[8], x, y);

    // Two animated characters stand on the left-hand panel, 18 pixels apart, stepped by frame_.
    Draw_chara(g, 172, 0, 0, frame_, x + 26, y + 63);
    Draw_chara(g, 171, 0, 0, frame_, x + 44, y + 63);

    // The comment parameters are derived from the frames elapsed since SP_ANIME_TIME[0] and the
    // phase length. A balloon is shown only when dp[0] is 1, using dp[1] and dp[2] to pick the
    // comment text.
    int [] dp = game.UserData.GetFeelPtEfCommentParam(frame_ - SP_ANIME_TIME[0], SP_ANIME_TIME[1] - SP_ANIME_TIME[0]);
    if (dp[0] == 1)
    {
        string s = game.UserData.EF_FEELPT_COMMENT_[dp[1]][dp[2]];
        apdat_.DrawFukidashiBalloon(g, s, x + 33, y + 24 - 0, SC_WINDOW_BLUE);
    }


    x = 155;
    y = 70;

    g.DrawImage(apdat_.resEvent_.img[8], x, y);


    udat_.SetDispPlayerData(0, 0, pd.faceImg_, 0, 2);
    udat_.DrawDispPlayer(g, x + 35, y + 63);

    // The displayed mood is derived from the same elapsed-frame and phase-length pair, so it moves
    // in step with the gauge.
    int feel = game.UserData.GetFeelPtEf(frame_ - SP_ANIME_TIME[0], SP_ANIME_TIME[1] - SP_ANIME_TIME[0]);
    apdat_.DrawFukidashiKimochi(g, 189, 94, feel, 78);

    int [] eq= game.UserData.GetAddFeelPtEf(frame_ - SP_ANIME_TIME[0], SP_ANIME_TIME[1] - SP_ANIME_TIME[0]);
    // eq[0] of 1 or more shows the value eq[1]. When eq[0] is 2 a second resource set is used and
    // the value bobs: frame_ % 8 / 4 * -2 is 0 for frames 0 to 3 and -2 for frames 4 to 7 of each
    // cycle of eight.
    if (eq[0] >= 1)
    {
        int ex = 0;
        int ey = 78 ;

        int enumid = 105 ;
        if (eq[0] == 2)
        {
            ex = frame_%8 / 4 * -2;
            ey = 35;
            enumid = 103 ;
        }


        // Offset for the sprite drawn left of the number, GetFig(eq[1]) * 8 + 10; a GetFig result
        // of 2 gives 26.
        int dw = main.AppData.GetFig(eq[1]) * 8 + 8 + 2; 

        y = 76 ;
        x = 208 ;
        // ey selects both the number image set and the sprite set, and ex shifts the vertical
        // position even though its name suggests x.
        apdat_.DrawNumImage(g, ey, eq[1], x, y + ex, 0, 4);
        apdat_.DrawSeb(g, x - dw, y + ex, apdat_.resCom2_.seb[ey], apdat_.resCom2_.img[enumid], 14);
    }



    y = 153;

    // While the gauge phase runs, the "negotiating" line is shown. Afterwards the result text is
    // unveiled by a clip whose height numY comes from RateConvert over SP_ANIME_TIME[2] to [3]
    // with outputs 0 and 12.
    if (frame_< SP_ANIME_TIME[1]) { 
        g.SetColor(SC_WINDOW_BLACK) ;
        g.DrawString((LT("<0>と交渉中" , pd.name_)), 120-0, y-0, 2);
    } else

    {
        int numY = GameUtil.RateConvert(frame_, SP_ANIME_TIME[2], SP_ANIME_TIME[3] , 0 , 12 , true);
        g.ClipRect(0 , y , 240 , numY , true);

        // The result text comes from NEGOTIATE_RESULT_DISPVALUE[3], drawn in black below 100 and
        // in blue at 100 or above.
        string rs = game.UserData.GetFeelPtEfRetStr(game.UserData.NEGOTIATE_RESULT_DISPVALUE[3]);
        if (game.UserData.NEGOTIATE_RESULT_DISPVALUE[3] < 100) {
            g.SetColor(SC_WINDOW_BLACK);
        } else {
            g.SetColor(SC_WINDOW_BLUE);
        }
        g.DrawString((rs), 120-0, y-0, 2);

        g.PopClip();
    }


    // 気力ゲージ
    x = 41 ;
    y = 169;
    // The gauge fill width comes from RateConvert over the gauge phase with outputs 0 and 156,
    // inside a 158-wide black bar with a one-pixel border.
    int wi = GameUtil.RateConvert(frame_, SP_ANIME_TIME[0], SP_ANIME_TIME[1], 0, 156, true);

    g.SetColor(Graphics.GetColorOfRGB(0 , 0 , 0 ));
    g.FillRect(x, y+1 , 158, 10 ) ;
    g.SetColor(Graphics.GetColorOfRGB(115 , 175 , 188 ));
    g.DrawRect(x, y+1 , 157, 9 ) ;
    g.SetColor(Graphics.GetColorOfRGB(0 , 254 , 0 ));
    g.FillRect(x + 1 , y + 1 + 1 , wi, 8 ) ;

    y = 206;
    // Clips the threshold markers to the 20-pixel band just above y = 206, so a marker is hidden
    // until it slides into view.
    g.ClipRect(0 , y-20 , 240
               , 20 , true);
    for (int hi = 0; hi < game.UserData.NEGOTIATE_RESULT_TH.Length; hi++)
    {
        x = 70 + 50 * hi;

        int plusY = 0;

        int rth = game.UserData.NEGOTIATE_RESULT_TH[hi];

        // Each marker's start frame lies WAIT_TIME[hi] percent into the gauge phase, 5 frames
        // early. For a phase from 0 to 100 with WAIT_TIME 50, star is 45.
        int star =
            (SP_ANIME_TIME[1] - SP_ANIME_TIME[0]) * game.UserData.WAIT_TIME[hi] / 100 
            + SP_ANIME_TIME[0]- 5;

        // plusY runs from -20 to 0 over the 10 frames after star. Markers still at -20 are
        // skipped, and the rest are drawn at x = 70 + 50 * hi.
        plusY = GameUtil.RateConvert(frame_ - star, 0, 10, -20, 0, true);

        if (plusY <= -20) 
        {
            continue;
        }

        apdat_.DrawSeb(g, x, y  + plusY, apdat_.resCom2_.seb[97], apdat_.resCom2_.img[175], rth);
    }

    g.PopClip();
    GameView.AddTouch(2);
}
else if (type_ == TYPE_TRADELIST_SUCCESS) {
    // std
    apdat_.DrawWindow(g, 228, 176, 0, ("イベント") ) ;
    apdat_.DrawBox( g, 12, 136, 227, 205) ;

    // main
    data.TradeData td = tradeData_;
    data.PlayerData pd = apdat_.pData_[td.playerDataId_];

    g.DrawImage(apdat_.resEvent_.img[9], 30, 64);

    udat_.SetDispPlayerData(15, udat_.selectUniform_, pd.faceImg_, 0, 1);
    udat_.DrawDispPlayer(g, 120, 123);

    g.DrawImage(apdat_.resEvent_.img[9], 111, 120 , 81, 56 , 20, 7 ) ;

    // The announcement text is revealed downward by a clip whose height treeW comes from
    // RateConvert over frames 0 to 50 with outputs 0 and 50, starting at y = 157.
    int treeW = GameUtil.RateConvert(frame_ , 0 , 50, 0 , 50 , true);
    g.ClipRect(0 , 157 , 240 , treeW , true);
    g.SetColor(Graphics.GetColorOfRGB(0 , 114 , 255 ));

    if (MyFormBase.Jp())
    {
        g.DrawString((LT("<0><1>さんの獲得を発表!!" , pd.name_ + "\t" + pd.name2_)), 120, 166, 2);
    }
    else
    {
        g.DrawString((LT("<0><1>さんの獲得を発表!!" , pd.name_ + "\t" + " " + pd.name2_)), 120, 166, 2);
    }
    g.SetColor(SC_WINDOW_BLACK);
    // Reports the fame gain held in getNameValue_ of the trade record.
    g.DrawString((LT("知名度が<0>ｱｯﾌﾟしました!" , td.getNameValue_)), 120, 187, 2);
    g.PopClip();

    GameView.AddTouch(2);
}
else if (type_ == TYPE_EDITFORMATION_PRINT) {

    // A black 60x192 panel centred on (120, 120): y = 120 - 96 = 24 and x = 120 - 30 = 90.
    int pf_h = 192;

    y = 120 - pf_h /2 ;
    int pf_w = 60;
    x = 120 - pf_w / 2  ;

    g.SetColor(Graphics.GetColorOfRGB(0 , 0 , 0 ));
    g.FillRect(x , y , pf_w , pf_h ) ;
    g.SetColor(Graphics.GetColorOfRGB(255 , 255 , 255 ));

    int[][] pdata = null;
    // The formation shown is the one indexed by udat_.et_cur[1]; each row prints its first two
    // values as "a, b".
    pdata = apdat_.formationData_[udat_.et_cur[1]].formation_;

    for (int hi = 0; hi < pdata.Length; hi++)
    {
        // Rows are 17 pixels apart starting 5 pixels below the panel top, so only rows whose y
        // stays under the panel's 192-pixel height land inside it.
        r = y + 5 + 17 * hi;
        g.DrawString((pdata[hi][0] + ", " + pdata[hi][1]), 120, r, 2);
    }
}
else if (type_ == TYPE_GAME_QUESTMATCH_LIST) {
    // 背景
    apdat_.DrawWindow(g, 228, DEF_WSIZE_H1, 0, ("カップ戦") ) ;
    apdat_.DrawBox(g, 15, 55, 225, 201);


    x = 20 - 0;
    y = 63 - 0;

    r = y - 12;

    // 項目名
    g.SetColor(SC_WINDOW_BLUE);
    g.DrawString(("大会の名前"), 36, r);

    if (En())
    {
        g.DrawString(("ﾗﾝｸ"), 135, r);
        g.DrawString(("費用"), 187, r);
    }
    else
    {
        g.DrawString(("ﾗﾝｸ"), 133, r);
        g.DrawString(("費用"), 183, r);
    }

    int aryh = 23;

    // hip is the visible row and the loop stops after six. For example, with scrollValue_ 3, item
    // 5 is visible row 2 at y = 69 + 2 * 23 = 115.
    for (int hi = scrollValue_; hi < listItems_.Size(); hi++)
    {
        int hip = hi - scrollValue_;
        if (hip >= 6)
        {
            break;
        }
        c = x;
        r = 69 + hip * aryh;

        QuestMatchData qmd = (QuestMatchData)listItems_.ElementAt(hi);



        // トロフィー
        int tr = qmd.trophy_ ;

        apdat_.DrawSeb(g, c - 3, r + 3, apdat_.resCom2_.seb[95], apdat_.resCom2_.img[97], tr);

        // select_ holds an absolute list index, so the highlight and cursor appear only while the
        // selected item is on screen.
        if (hi == select_)
        {
            g.SetColor(SC_WINDOW_SELECT) ;
            g.FillRect(c + 14, r + 4 - 0, 200-12 - 0,16 ) ;
            apdat_.resCom2_.seb[60].Draw(g, c - 7, r + 12 + 0 + 1, apdat_.resCom2_.img, -1);
        }

        // The touch id carries the absolute index hi, not the visible row, so a tap can be mapped
        // straight back to listItems_.
        GameView.AddTouch(g, 11, c + 14-24 , r + 4 , 200+36, 16, 131072 | hi);

        g.SetColor(SC_WINDOW_BLACK);

        SetFontSize(g, 10);
        g.DrawString((qmd.name_),c + 16,r + 6 );
        ResetFontSize(g);


        if (En())
        {
            apdat_.DrawSeb(g, c + 122 + 5 - 1, r + 18 , apdat_.resCom2_.seb[65], 
                           apdat_.resCom2_.img[75], qmd.rank_);
        }
        else
        {
            apdat_.DrawSeb(g, c + 122 , r + 18 , apdat_.resCom2_.seb[65], 
                           apdat_.resCom2_.img[75], qmd.rank_);
        }

        int iw = 200-2;

        // Free or affordable entry costs use one number and suffix resource set; unaffordable
        // costs use another. Japanese draws the number followed by a suffix sprite, frame 13,
        // while other languages use DrawMoney.
        if (apdat_.ChPayMoney(qmd.joinCost_) || qmd.joinCost_ == 0)
        {
            if (MyFormBase.Jp())
            {
                apdat_.DrawNumImageComma( g, 78, qmd.joinCost_, c + 195 - 16 - 1, r + 7, 0, 0, 4);
                apdat_.DrawSeb( g, c+195-16 , r + 7 , apdat_.resCom2_.seb[78] , apdat_.resCom2_.img[105], 13 );
            }
            else
            {
                apdat_.DrawMoney(g, 78, qmd.joinCost_, c + iw, r + 7, 0, 0, 4);
            }
        }
        else
        {
            if (MyFormBase.Jp())
            {
                apdat_.DrawNumImageComma( g, 91, qmd.joinCost_, c + 195-16-1, r + 7, 0, 0, 4);
                apdat_.DrawSeb( g, c+195-16 , r + 7 , apdat_.resCom2_.seb[91] , apdat_.resCom2_.img[109], 13 );
            }
            else
            {
                apdat_.DrawMoney( g, 91, qmd.joinCost_, c + iw, r + 7, 0, 0, 4 ) ;
            }
        }
    }

    r = 216;
    g.SetColor(SC_WINDOW_BLUE) ;
    g.DrawString(("参加する大会を選んでください") , 120 , r , 2);


    // Scroll bar whose maximum is the last item index, with six items visible per page.
    apdat_.DrawVerticalScroll2(g, x + 207, y + 3, 3, 146, scrollValue_,
                               listItems_.Size() - 1, 6);
}
else if (type_ == TYPE_GAME_QUESTMATCH_LIST2) {
    apdat_.DrawWindow(g, 228, DEF_WSIZE_H1, 0, ("カップ戦") ) ;
    apdat_.DrawBox(g, 15, 55, 225, 201);




    x = 20 - 0;
    y = 63 - 0;


    QuestMatchData qmd = qmData_ ;


    if (scrollValue_ == 0)
    {
        // トロフィー
        if (MyFormBase.Jp())
        {
            c = 120 - 90 + 30;
            r = 47 ;
            apdat_.DrawSeb(g, c, r, apdat_.resCom2_.seb[95], apdat_.resCom2_.img[97], qmd.trophy_);


            // 優勝カップ名
            c = 120;
            r = 51 ;
            g.SetColor(SC_WINDOW_BLUE) ;
            g.DrawString((qmd.name_), c, r, 2);


            apdat_.DrawSeb(g, 172, 63, apdat_.resCom2_.seb[65], apdat_.resCom2_.img[75], qmd.rank_);
        }
        else
        {
            // Non-Japanese headers centre the trophy, name and rank as one group of width wx = 26
            // + name width + 15. A name 100 pixels wide gives wx = 141, placing the trophy at 50
            // and the rank at 160.
            int wx = 26 + font.StringWidth(qmd.name_) + 5 + 10 ; 

            c = 120 - wx/2;
            r = 47;
            apdat_.DrawSeb(g, c , r, apdat_.resCom2_.seb[95], apdat_.resCom2_.img[97], qmd.trophy_);


            // 優勝カップ名
            c = 120;
            r = 51;
            g.SetColor(SC_WINDOW_BLUE);
            g.DrawString((qmd.name_), c, r, 2);

            c = 120 + wx/2 - 10;
            apdat_.DrawSeb(g, c, 63, apdat_.resCom2_.seb[65], apdat_.resCom2_.img[75], qmd.rank_);
        }
}
else
{
    r = 51;
    g.SetColor(SC_WINDOW_BLUE);
    g.DrawString(("参戦チーム一覧"), 120, r, 2);
}



// 大会情報
if (scrollValue_ == 0)
{
    // 優勝賞金

    apdat_.DrawBox(g, 20, 138, 221, 180);

    // In English the prize label starts 10 pixels further left.
    c = 57;
    if (En())
    {
        c += -10 ;
    }

    r = 82;
    g.SetColor(SC_WINDOW_BLUE);
    g.DrawString(("優勝賞金"), c , r);
    if (MyFormBase.Jp())
    {
        apdat_.DrawNumImageComma(g, 35, qmd.victoryPrize_, 172, r + 1, 0, 0, 4);
        apdat_.DrawSeb(g, 173, r + 1, apdat_.resCom2_.seb[35], apdat_.resCom2_.img[103], 13);
    }
    else
    {
        apdat_.DrawMoney(g, 35, qmd.victoryPrize_, 194, r + 1, 0, 0, 4);
    }


    x = 24;
    y = 108 ;

    string [] array = {("難度"), ("費用"), ("対戦"), ("日程")};

    // A 2x2 grid: ai / 2 picks the column, 97 pixels apart, and ai % 2 the row, 19 pixels apart.
    // ai = 3 lands at c = 121, r = 127.
    for (int ai = 0; ai < array.Length; ai++)
    {
        c = x + (ai / 2) * 97;
        r = y + (ai % 2) * 19;

        g.SetColor(Graphics.GetColorOfRGB(222 , 234 , 225 ));
        g.DrawRect( c, r, 96, 19) ;
        g.SetColor(Graphics.GetColorOfRGB(151 , 151 , 151 ));

        SetFontSize(g, 10);
        if (En())
        {
            g.DrawString(array[ai], c + 8-4, r + 5+1);
        }
        else
        {
            g.DrawString(array[ai], c + 8, r + 5);
        }
        ResetFontSize(g);

        if (ai == 0)
        {
            if (En())
            {
                apdat_.DrawSeb( g, c + 75 , r + 17,  apdat_.resCom2_.seb[65], apdat_.resCom2_.img[ 75 ], qmd.rank_);
            }
            else
            {
                apdat_.DrawSeb( g, c + 62, r + 17, apdat_.resCom2_.seb[65], apdat_.resCom2_.img[ 75 ], qmd.rank_);
            }
        }
        else if (ai == 1)
        {
            g.SetColor(SC_WINDOW_BLACK);
            g.DrawString(YEN(("万") , qmd.joinCost_), c + 93, r + 5, 4);
        }
        else if (ai == 2)
        {
            g.SetColor(SC_WINDOW_BLACK);
            if (AppData.IsLanguageJpBase( true))
            {
                g.DrawString(("全") ,  c + 38 + 10, r + 4, 4);
                g.DrawString(("試合") , c + 68, r + 4) ;
                // The match count shown is the number of entries in matchEnemy_.
                apdat_.DrawNumImage(g, 35, qmd.matchEnemy_.Length , c + 66  , r + 5, 0, 4);
            }
            else
            {
                SetFontSize(g, 6);
                g.DrawString(("全") ,  c + 38-5, r + 4+6);
                ResetFontSize(g);
                apdat_.DrawNumImage(g, 35,  qmd.matchEnemy_.Length, c + 64-5 + 28 , r + 5, 0, 4);
            }
        }
        else if (ai == 3)
        {
            g.SetColor(SC_WINDOW_BLACK);
            if (AppData.IsLanguageJpBase( true))
            {
                g.DrawString("週後" , c + 68, r + 5) ;
                apdat_.DrawNumImage(g, 35, qmd.schedule_, c + 66 , r + 6, 0, 4);
            }
            else
            {
                SetFontSize(g, 10);
                g.DrawString("週後" , c + 68 -12 -6 , r + 5+6-4) ;
                ResetFontSize(g);
                apdat_.DrawNumImage(g, 35, qmd.schedule_, c + 66 + 6, r + 6, 0, 4);
            }
        }
    }

    // テキスト 説明文
    textLay_.Draw(g, 24, 155, 0);

    // メンバー
    Draw_chara(g, 172, 0, 0, frame_, 32, 209);
    Draw_chara(g, 171, 0, 1, frame_, 209, 209);


    r = 195;

    // Only a trophy_ value of exactly 4 selects the blue status text; every other value selects
    // the grey one.
    if (qmd.trophy_ == 4)
    {
        g.SetColor(SC_WINDOW_BLUE);
        g.DrawString(("制覇済み"), 120, r, 2);
    }
    else
    {
        g.SetColor(SC_WINDOW_GRAY) ;
        g.DrawString(("未制覇"), 120, r, 2);
    }
}
else
{
    // 参戦チーム一覧
    x = 19  ;
    y = 74;

    // Sixteen fixed slots in two columns 101 pixels apart and eight 16-pixel rows. Frames are
    // drawn for every slot, names only for slots that have an opponent, so any opponents past 16
    // are not listed.
    for (int hi = 0; hi < 16; hi++)
    {
        c = x + (hi % 2) * 101;
        r = y + (hi / 2) * 16;
        g.SetColor(Graphics.GetColorOfRGB(199 , 223 , 148 ));
        g.DrawRect(c , r - 0 , 74 - 0, 16 ) ;
        g.DrawRect(c + 75 , r , 26 , 16 ) ;

        if (hi >= qmd.matchEnemy_.Length)
        {
            continue;
        }

        // Each opponent id from matchEnemy_ indexes tData_ directly.
        data.TeamData td = apdat_.tData_[qmd.matchEnemy_[hi]];

        g.SetColor(SC_WINDOW_BLACK);

        SetFontSize(g, 11);
        if (MyFormBase.Jp())
        {
            g.DrawString((MyFormBase.LT(td.name2_)), c + 8, r + 3);
        }
        else
        {
            g.DrawString((MyFormBase.LT(td.name2_)), c + 8 - 1, r + 3);
        }
        ResetFontSize(g);

        // The team's rank is shown one-based, from GetRankIndex of its war potential.
        apdat_.DrawNumImage(g, 35, udat_.GetRankIndex(td.warPotential_) + 1 , c + 89 , r + 4 , 0, 2);
    }

    g.DrawImage(apdat_.resCom2_.img[57], 100, 65);
    g.DrawImage(apdat_.resCom2_.img[57], 201, 65);
}





// 選択肢
r = 216 ;

y = 214  ;

int w = 40  ;

// On this screen the highlighted button follows page_ rather than select_.
if (page_ == 0)
{
    Draw_btmMsg( g, ("参戦する") , 120-w, y, true, true);
    Draw_btmMsg( g, ("考え直す") , 120+w, y, false, false);
}
else if (page_ == 1)
{
    Draw_btmMsg(g, ("参戦する") , 120-w, y, false, false);
    Draw_btmMsg(g, ("考え直す") , 120+w, y, true, true);
}

w = 58 ;

for (int hi = 0; hi < 2; hi++)
{
    c = 75 - w/2 + 90 * hi ;
    // These button regions use a different base constant from the other dialogs in this file, so
    // hi = 1 gives 1310721.
    GameView.AddTouch(g, 3, c + DLGSEL_TRECT[hi][0], r - 2 + DLGSEL_TRECT[hi][1], 
                      w + DLGSEL_TRECT[hi][2], 16 + DLGSEL_TRECT[hi][3], 1310720 | hi);
}



// A two-page scroll bar: maximum 1 and one page visible, matching the info and team-list pages.
apdat_.DrawVerticalScroll2(g, 228, 66, 3, 147, 
                      scrollValue_, 1, 1);
}
else if (type_ == TYPE_TENANT_STRENGTH || type_ == TYPE_TENANT_VAC) {
    // 背景
    if (type_ == TYPE_TENANT_STRENGTH)
    {
        apdat_.DrawWindow(g, 228, DEF_WSIZE_H1, 0, ("施設の強化") ) ;
    }
    else
    {
        apdat_.DrawWindow(g, 228, DEF_WSIZE_H1, 0, ("施設の建設") ) ;
    }


    y = 50 ;
    if (En())
    {
        y++ ;
    }


    SetFontSize(g, 10);
    g.SetColor(SC_WINDOW_BLUE) ;
    g.SetColor(SC_WINDOW_BLUE) ;
    g.DrawString(("建設できる建物") , 21, y - 0 );

    if (type_ == TYPE_TENANT_STRENGTH)
    {
        g.DrawString(("強化費用") , 220, y - 0, 4);
    }
    else
    {
        g.DrawString(("建設費用") , 220, y - 0, 4);
    }
    ResetFontSize(g);


    g.DrawImage(apdat_.resCom2_.img[126], 131, y + 1);




    y = 53 ;
    apdat_.DrawBox( g, 15, y, 224, y + 109) ;
    g.SetColor(SC_WINDOW_BLACK);


    x = 24 ;
    for (int hi = scrollValue_; hi < listItems_.Size(); hi++)
    {
        int hip =  hi - scrollValue_;

        if (hip >= 6)
        {
            break;
        }

        // Rows are 17 pixels apart, starting 15 pixels below the top of the box, and at most six
        // are visible from scrollValue_.
        r = y + 15 + hip * 17;

        TenantData td = (TenantData)listItems_.ElementAt(hi);
        Draw_tenantBuildIcon(g, td.icon_, x, r);


        if (hi == select_)
        {
            g.SetColor(SC_WINDOW_SELECT);
            g.FillRect(x + 16 + 1 , r, 179,16 ) ;
        }

        GameView.AddTouch(g, 11, x + 16 + 1 - 16 , r , 
                          196, 16,
                          131072 | hi,
                          TouchOption.Create(16).Margin(30, 0, 0, 0));

        if (td.IsNew( ))
        {
            Draw_newMark(g, x - 7, r + 2, frame_);
        }


        g.SetColor(SC_WINDOW_BLACK);
        g.DrawString((td.name_),x + 18, r + 2);

        if (type_ == TYPE_TENANT_STRENGTH)
        {
            // A facility in state 2 shows a progress percentage from RateConvert of stateCnt_ over
            // 0 to 200 with outputs 0 and 100, instead of its level and cost.
            if (td.state_ == 2)
            {
                g.SetColor(SC_WINDOW_BLACK);
                SetFontSize(g, 10);
                if (En())
                {
                    g.DrawString(("強化中"), 139, r + 2+1);
                }
                else
                {
                    g.DrawString(("強化中"), 139, r + 2);
                }
                ResetFontSize(g);

                int rpg = GameUtil.RateConvert(td.stateCnt_, 0, 200, 0, 100, true);

                if (En())
                {
                    apdat_.DrawNumImage(g, 35, rpg, x + 175 + 8, r + 3, 0, 4);
                    apdat_.DrawSeb(g, x + 175 + 1 + 8, r + 3 , apdat_.resCom2_.seb[90], 
                                   apdat_.resCom2_.img[131], 1);
                }
                else
                {
                    apdat_.DrawNumImage(g, 35, rpg, x + 175, r + 3, 0, 4);
                    apdat_.DrawSeb(g, x + 175 + 1, r + 3 , apdat_.resCom2_.seb[90], 
                                   apdat_.resCom2_.img[131], 1);
                }
            }
            else
            {
                // 現在のレベル
                apdat_.DrawNumImage(g, 79, td.lv_, x + 93 + 22, r + 4 - 2, 0, 2);


                // 強化費用
                {
                    // A maxed facility shows no upgrade cost. Otherwise the cost uses the
                    // affordable or unaffordable resource set, as in the cup list.
                    if (!td.IsMaxLv())
                    {
                        if (apdat_.ChPayMoney(td.paramStrengthCost_))
                        {
                            if (MyFormBase.Jp())
                            {
                                apdat_.DrawNumImageComma(g, 78, td.paramStrengthCost_, x + 195 - 12 - 1, r + 3, 0, 0, 4);
                                apdat_.DrawSeb(g, x + 195-12 , r + 3 , apdat_.resCom2_.seb[78] , apdat_.resCom2_.img[105], 17 );
                            }
                            else
                            {
                                apdat_.DrawMoney(g, 78, td.paramStrengthCost_, x + 192, r + 3, 0, 0, 4);
                            }
                        }
                        else
                        {
                            if (MyFormBase.Jp())
                            {
                                apdat_.DrawNumImageComma(g, 91, td.paramStrengthCost_, x + 195-12-1, r + 3, 0, 0, 4);
                                apdat_.DrawSeb(g, x + 195-12 , r + 3 , apdat_.resCom2_.seb[91] , apdat_.resCom2_.img[109], 17 );
                            }
                            else
                            {
                                apdat_.DrawMoney(g, 91, td.paramStrengthCost_, x + 192, r + 3, 0, 0, 4);
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // 現在のレベル
            apdat_.DrawNumImage(g, 79, td.lv_, x + 93 + 22, r + 4 - 2, 0, 2);

            // 建設費用
            {
                // Build costs are shown for every row regardless of level, using the same
                // affordable or unaffordable styling.
                if (apdat_.ChPayMoney(td.buildCost_))
                {
                    if (MyFormBase.Jp())
                    {
                        apdat_.DrawNumImageComma(g, 78, td.buildCost_, x + 195 - 12 - 1, r + 3, 0, 0, 4);
                        apdat_.DrawSeb(g, x + 195-12 , r + 3 , apdat_.resCom2_.seb[78] , 
                                       apdat_.resCom2_.img[105], 17 );
                    }
                    else
                    {
                        apdat_.DrawMoney(g, 78, td.buildCost_, x + 192, r + 3, 0, 0, 4);
                    }
                }
                else
                {
                    if (MyFormBase.Jp())
                    {
                        apdat_.DrawNumImageComma(g, 91, td.buildCost_, x + 195 -12-1, r + 3, 0, 0, 4);
                        apdat_.DrawSeb(g, x + 195-12 , r + 3 , apdat_.resCom2_.seb[91] , apdat_.resCom2_.img[109], 17 );
                    }
                    else
                    {
                        apdat_.DrawMoney(g, 91, td.buildCost_, x + 192, r + 3, 0, 0, 4);
                    }
                }
            }
        }

        if (hi == select_)
        {
            apdat_.resCom2_.seb[60].Draw( g, x - 6, r + 9, apdat_.resCom2_.img, -1);
        }

    }

    apdat_.DrawVerticalScroll2(g, 226, 64, 3, 110, 
                           scrollValue_, 
                           listItems_.Size() - 1  , 6
        );

    x = 33 ;
    y = 168 ;

    // 施設情報
    apdat_.DrawBox(g, 15, y, 224, y + 46);


    // The info panel reads the selected item by absolute index, so select_ must be a valid index
    // and listItems_ must not be empty, whether or not that row is visible.
    TenantData selectedTd = (TenantData)listItems_.ElementAt(select_);

    if (!selectedTd.IsTAreaOrStadiumTenant())
    {
        x = 24;
        y = 190;

        g.SetColor(SC_WINDOW_BLUE);
        SetFontSize(g, 10);
        if (En())
        {
            g.DrawString(("選手への影響"), x, y+1);
            g.DrawString(("一回の使用料"), x, y + 16 + 1);
        }
        else
        {
            g.DrawString(("選手への影響"), x, y);
            g.DrawString(("一回の使用料"), x, y + 16);
        }
        ResetFontSize(g);

        g.SetColor(SC_WINDOW_BLACK);

        // GetFanToEf turns efToFan_[1] into an index into EFTOFAN_STR.
        int nl = TenantData.GetFanToEf(selectedTd.efToFan_[1]);

        if (En())
        {
            g.DrawString(TenantData.EFTOFAN_STR[nl], x+112, y, 4);
            g.DrawString(YEN(("万") , selectedTd.paramUsePrice_), x + 112, y+0 + 16, 4);
        }
        else
        {
            g.DrawString(TenantData.EFTOFAN_STR[nl], x+96, y, 2);
            g.DrawString(YEN(("万") , selectedTd.paramUsePrice_), x + 108, y + 0 + 16, 4);
        }


        x = 141 ;
        y = 182;

        g.SetColor(Graphics.GetColorOfRGB(255 , 229 , 149 ));
        g.DrawRect(x, y, 79, 39 ) ;

        g.SetColor(Graphics.GetColorOfRGB(253 , 252 , 202 ));
        g.FillRect(x + 1 , y + 1, 78, 38 ) ;


        g.DrawImage(apdat_.resCom2_.img[ 170 ] , 153, 174);


        x = x + 5 ;
        y = y + 4 ;
        // Four research values in a 2x2 grid: hi / 2 picks the column, 37 pixels apart, and hi % 2
        // the row, 18 pixels apart.
        for (int hi = 0; hi < 4; hi++)
        {
            c = x + 37 * (hi / 2);
            r = y + 18 * (hi % 2);

            // レーダーチャート
            apdat_.DrawSeb(g, c, r, apdat_.resCom2_.seb[83], apdat_.resCom2_.img[94], hi);

            // レーダーチャート価格
            apdat_.DrawNumImage(g, 78, selectedTd.paramResearch_[hi], c + 26, r + 3, 0, 2);
        }
    }
    else
    {
        // 場所Tenantの場合
        textLay_.Draw(g, 25, 185, 0);
    }



    // udArrowCnt counts down once per draw, so it expires after that many frames, not after a
    // fixed time.
    if (udArrowCnt > 0)
    {
        udArrowCnt--;
    }

    x = 120;
    y = 70 ;

    // Once the count reaches zero, two plain 70x30 regions above and below the list take scroll
    // taps; while it is still running, the sprite-based arrow form of AddTouch is used instead.
    if (udArrowCnt == 0)
    {
        GameView.AddTouch(g, 2, x - 25-5, y - 50, 70    , 30, 1376456 ,
                          TouchOption.Create(2));

        GameView.AddTouch(g, 2, x - 25-5, y + 114, 70    , 30, 1376456 ,
                          TouchOption.Create(2));
    }
    else
    {
        var upOpt = TouchOption.Create(2);
        var downOpt = TouchOption.Create(2);

        GameView.AddTouch(g, 24, x , y-13 , apdat_.resCom2_.seb[24], 0, 17 , 
                          upOpt.Margin(40, 40, 45, 0));

        GameView.AddTouch(g, 24, x , y+78+13, apdat_.resCom2_.seb[24], 1, 19,
                          downOpt.Margin(40, 40, -15, 60));
    }
}
else if (type_ == TYPE_TENANT_VAC2 || type_ == TYPE_TENANT_STRENGTH2) {
    // 背景
    apdat_.DrawWindow(g, 228, 176, 0, ("確認") ) ;
    apdat_.DrawBox(g, 12, 69 , 230, 188 ) ;

    TenantData td = apdat_.tenantData_[tenantDataId_];


    x = 17 ;
    y = 66;
    g.DrawImage(apdat_.resCom2_.img[126], x, y);
    apdat_.DrawNumImage(g, 79, td.lv_, x + 24, y - 2, 0, 2);

    // 名前
    x = 52 ;
    y = 65;

    g.SetColor(SC_WINDOW_BLACK);
    g.DrawString((td.name_), x, y );


    // 維持費 場所Tenantの場合表示しない
    if (!td.IsTAreaOrStadiumTenant())
    {
        g.SetColor(SC_WINDOW_BLUE ) ;
        SetFontSize(g, 10);
        if (En())
        {
            g.DrawString(("維持費"), 149 , y+1);
        }
        else
        {
            g.DrawString(("維持費"), 149 , y);
        }
        ResetFontSize(g);
        g.SetColor(SC_WINDOW_BLACK);
        g.DrawString(YEN(("万") , td.paramKeepCost_), 225, y, 4);
    }


    // 施設アイコン
    x = 59 ;
    y = 83 ;
    g.SetColor(Graphics.GetColorOfRGB(181 , 219 , 166 ));
    g.DrawRect( x, y, 121, 75) ;
    g.SetColor(Graphics.GetColorOfRGB(219 , 249 , 207 ));
    g.FillRect( x + 1 , y + 1, 120, 74 ) ;

    // The clip keeps the facility artwork inside its 122x76 frame until the PopClip below.
    g.ClipRect(x , y , 122, 76 , true);

    x = x + 31 ;
    y = y + 16;


    if (!td.IsTAreaOrStadiumTenant())
    {
        for (int hi = 0; hi < 4; hi++)
        {
            // Four map chips laid out as a diamond from (90, 99): hi = 0 gives (90, 99), 1 gives
            // (60, 114), 2 gives (120, 114) and 3 gives (90, 129).
            c = x + (hi / 2) * 30 - (hi % 2) * 30;
            r = y + (hi / 2) * 15 + (hi % 2) * 15;

            MapchipMain mmc = null;
            if (td != null)
            {
                // お店はレベルで変わるのでtData参照
                mmc = apdat_.mapchipMain_[td.img_[hi]];
            }
            else
            {
                // ただの空き地
                mmc = apdat_.mapchipMain_[MapMain.mapchip_vacant.id_ + hi];
            }
            // Each chip entry supplies both the sprite index and the image index used to draw it.
            apdat_.DrawSeb(g, c , r, apdat_.resMapChipMain_.seb[mmc.seb_ ], apdat_.resMapChipMain_.img[mmc.img_ ],0);
        }
    }
    else
    {
        // 場所Tenantの場合
        if (td.id_ == TenantData.TENANT_ID_STADIUM)
        {
            c = 120 ;
            r = 140 ;

            int kiImg = 0;

            TeamData tdm = apdat_.tData_[0];

            // The stadium picture depends on team 0's stadium_: a value of 1 uses offset 0, and
            // every other value uses offset 2 into both the sprite and image tables.
            if (tdm.stadium_ == 1)
            {
                kiImg = 0;
            }
            else if (tdm.stadium_ == 0)
            {
                kiImg = 2;
            }
            else
            {
                kiImg = 2 ;
            }

            apdat_.DrawSeb(g, c , r, apdat_.resCom2_.seb[ 101 + kiImg ] , apdat_.resCom2_.img[ 185 + kiImg],0);
        }
        else if (td.id_ == TenantData.TENANT_ID_TRAININGAREA || td.id_ == TenantData.TENANT_ID_TRAININGAREA_SPRED)
        {
            c = 59 ;
            r = 89 ;
            g.DrawImage(apdat_.resCom2_.img[162], c, r, 0, 16, 122, 64);

            g.SetColor(Graphics.GetColorOfRGB(144 , 165 , 163 ));
            g.DrawRect(c, r, 121, 63 ) ;
        }
    }


    g.PopClip();

    if (type_ == TYPE_TENANT_VAC2)
    {
        int alrC = 0;

        // Counts the tenants already placed with this facility id; zero shows the "none yet" text
        // and any other count is shown in the message.
        for (int hi = 0; hi < udat_.tenants_.Length; hi++)
        {
            game.Tenant tt = udat_.tenants_[hi];

            if (tt.tenantDataId_ == td.id_)
            {
                alrC++ ;
            }
        }

        if (alrC == 0)
        {
            g.SetColor(SC_WINDOW_BLUE);
            g.DrawString(("敷地内にまだありません"), 120, 164, 2);
        }
        else
        {
            g.SetColor(SC_WINDOW_GRAY);
            g.DrawString((LT("<0>棟建設済み" , alrC)), 120, 164, 2);
        }

        // 費用
        g.SetColor(SC_WINDOW_BLACK);

        string s = YEN(("万円") , td.buildCost_);
        if (!apdat_.ChPayMoney(td.buildCost_))
        {
            s = ("<co=FF6419>" + s + "</co>");
        }

        g.DrawString2((LT( ("") , s) ),  120,
                      182, 2);
    }
    else
    {
        // 強化
        if (!td.IsMaxLv())
        {
            // 強化の場合レベルを表記
            x = 71 ;
            y = 165; 

            g.DrawImage(apdat_.resCom2_.img[126], x, y);
            apdat_.DrawNumImage(g, 79, td.lv_, x + 24, y - 2, 0, 2);

            x = 138 - 28 ;
            y = 169;
            apdat_.DrawSeb(g, x, y, apdat_.resCom2_.seb[ 24 ], apdat_.resCom2_.img[ 27], 1 );
            apdat_.DrawSeb(g, x + 9, y, apdat_.resCom2_.seb[ 24 ], apdat_.resCom2_.img[ 27], 1 );
            apdat_.DrawSeb(g, x + 18, y, apdat_.resCom2_.seb[ 24 ], apdat_.resCom2_.img[ 27], 1 );


            x = 138;
            y = 165;
            g.DrawImage(apdat_.resCom2_.img[126], x, y);
            apdat_.DrawNumImage(g, 79, td.lv_ + 1, x + 24, y - 2, 0, 2);


            // 費用
            g.SetColor(SC_WINDOW_BLACK);

            string s = YEN(("万円") , td.paramStrengthCost_);

            {
                if (!apdat_.ChPayMoney(td.paramStrengthCost_))
                {
                    s = ("<co=FF6419>" + s + "</co>");
                }
            }

            g.DrawString2((LT( ("") , s) ), 120, 182, 2);
        }
        else
        {
            x = 120 - 15  ;
            y = 165;


            g.DrawImage(apdat_.resCom2_.img[126], x, y);
            apdat_.DrawNumImage(g, 79, td.lv_, x + 24, y - 2, 0, 2);

            g.SetColor(SC_WINDOW_BLUE);
            g.DrawString(("最大LVです"), 120, 182, 2);
        }
    }






    r = 203 ;



    // 選択肢
    if (!td.IsMaxLv())
    {
        string s = string.Empty;

        if (type_ == TYPE_TENANT_VAC2)
        {
            s = ("建設する");
        }
        else
        {
            s = ("投資する");
        }

        y = 201;

        int w = 40 + 0;

        if (select_ == 0)
        {
            Draw_btmMsg( g, s, 120-w, y, true, true);
            Draw_btmMsg( g, ("やめておく") , 120+w, y, false, false);
        }
        else if (select_ == 1)
        {
            Draw_btmMsg( g, s, 120-w, y, false, false);
            Draw_btmMsg( g, ("やめておく") , 120+w, y, true, true);
        }

        w = 58;
        for (int hi = 0; hi < 2; hi++)
        {
            // Same two button regions as the trade confirmation, at c = 46 and 136 with ids 131072
            // and 131073.
            c = 75 - w/2 + 90 * hi ;
            GameView.AddTouch( g, 3, c + DLGSEL_TRECT[hi][0], r-2 + DLGSEL_TRECT[hi][1], w + DLGSEL_TRECT[hi][2] , 16 + DLGSEL_TRECT[hi][3] , 131072 | hi); 
}
}
else
{
    // 了解のみ
    y = r - 2;

    g.SetColor(SC_WINDOW_SELECT);
    g.FillRect(100, y, 40, 16 ) ;

    g.SetColor(SC_WINDOW_BLACK) ;

    g.DrawString("了解", 120, y + 2, 2 ) ;

    apdat_.resCom2_.seb[60].Draw(g, 96, y + 9, apdat_.resCom2_.img, -1);


    GameView.AddTouch(2);
            }

}
else { 
    // Every type not handled above is drawn by _draw6.
    _draw6( g )  ;

} 
        } 
    } 
} 
