/*
 * Draws the English-layout settings screen, registering touch regions for each row while drawing
 * it, and provides static text helpers. DrawConfig_en walks the CONFIG_EN_NAMES rows, reads each
 * current value with GetTouchValue, draws either a volume slider or a pair of option columns, and
 * then prints help text for the row in select_. SetFontSize and ResetFontSize share the static
 * fontSize field, so the saved size is only meaningful after SetFontSize has run, and both return
 * at once unless En() holds. The Draw_btmMsg overloads draw a centered highlighted label with a
 * cursor sprite, and GetStringLength counts narrow characters as one unit and all others as two.
 */
using main;
using kairo.unity.ui;
using kairo.unity.surface;
using kairo.unity.util;
using kairo.common.cfg;

namespace form
{
public partial class SubForm : MyFormBase
{
    #region === Config ===

    // 設定画面描画処理 英語
    private void DrawConfig_en(Graphics g)
    {
        // The code uses indices 7, 4 and 5 of the returned array as the left, top and right
        // reference edges for the rows, and index 6 to place the footer help text.
        int[] box = DrawWindow(g, 210, 210, LT("設定"), 4, 4, 39, 80, 4);
        int dx = box[7] + 10;
        int dy = box[4] + 10;
        int dt = 24;
        int x = dx + 65;
        int x1 = box[5] - 15;
        for (int i = 0; i < CONFIG_EN_NAMES.Length; i++)
        {
            // This width applies only to the Jp() highlight; otherwise the highlight is a fixed 56
            // pixels. BGM and SE rows use 54, currency and orientation use 48, and the rest use
            // 36.
            int labelWidth = 36;

            if (i == CONFIG_EN_BGM || i == CONFIG_EN_SE)
            {
                labelWidth = 54;
            }
            else
            {
                if (i == CONFIG_EN_CURRENCY || i == CONFIG_EN_ORIENTATION)
                {
                    labelWidth = 48;
                }
            }
            if (select_ == i)
            {
                g.SetColor(SC_WINDOW_SELECT);
                if (Jp())
                {
                    g.FillRect(dx - 1, dy - 1, labelWidth + 2, 14);
                }
                else
                {
                    g.FillRect(dx - 1, dy - 1, 56, 14);
                }
            }
            int wx = dx + 30;
            // This region spans the whole row, starting 120 pixels left of the label, and carries
            // 0x20000 | i as the row code. For row 3 the code is 0x20003.
            surface.GameView.AddTouch(g, 6, -120, dy - 6, 120 + wx, dt, 0x20000 | i);
            g.SetColor(30, 30, 30);
            g.DrawString(CONFIG_EN_NAMES[i], dx, dy);
            // Reversed rows swap 0 and 1 by adding one modulo two: 0 becomes 1 and 1 becomes 0, so
            // this only suits two-valued settings.
            int current = GetTouchValue(CONFIG_EN_VALUES[i], 0);
            if (CONFIG_EN_VALUE_REVERSE[i])
            {
                current = (current + 1) % 2;
            }
            if (i == CONFIG_EN_BGM || i == CONFIG_EN_SE)
            {
                g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                g.DrawString(current, x - 12, dy, 4);

                // - Button
                surface.GameView.AddTouch(g, 21, wx, dy - 6, (x + 20 - wx), dt, (0x20000 | i), TouchOption.Create().ExtendValues(0x10010));

                // + Button
                surface.GameView.AddTouch(g, 20, (x1 - 20), dy - 6, 240, dt, (0x20000 | i),
                        TouchOption.Create().ExtendValues(0x10012));
                // The slider's drag area runs from x + 25 across (x1 - x) - 50 pixels, which
                // leaves room for the minus and plus buttons on either side. The row code is
                // passed as an extended value.
                surface.GameView.AddTouch(g, 19, (x + 25), (dy - 6), (x1 - x) - 50, dt, CONFIG_VALUES[i],
                        TouchOption.Drag((x + 25), 0, (x1 - x) - 50, 0, 6, 0).Flag(0x4).ExtendValues(0x20000 | i));
            }
            else
            {

                for (int j = 0; j < CONFIG_EN_VALUE_NAMES[i].Length; j++)
                {
                    // This splits the span from x to x1 into two equal columns and returns the
                    // bounds of column j, so rows with more than two option names would overlap.
                    int[] column = apdat_.GetEvenlyDivisionArea(x, x1, 2, j, 2);
                    bool selected = false;
                    // For orientation, a stored value of -1 highlights the first option and any
                    // other value highlights the second.
                    if (i == CONFIG_EN_ORIENTATION)
                    {
                        if (j == 0 && current == -1)
                        {
                            selected = true;
                        }
                        if (j == 1 && current != -1)
                        {
                            selected = true;
                        }
                    }
                    else
                    {
                        if (current == j)
                        {
                            selected = true;
                        }
                    }
                    if (selected)
                    {
                        g.SetColor(SC_WINDOW_SELECT);
                        // The highlight is 54 pixels wide and centered on the column. For a column
                        // from 100 to 160 the center is 130, so the rectangle starts at 103.
                        g.FillRect((column[0] + (column[1] - column[0]) / 2) - 26 - 1, dy - 1, 26 * 2 + 2, 14);
                    }
                    g.SetColor(30, 30, 30);
                    if (i == CONFIG_EN_SPEED && j == 0)
                    {
                        // While sysSave_.ints[9] is 0, the first speed option is drawn grey. The
                        // continue further down skips its touch region, so it cannot be chosen.
                        if (apdat_.sysSave_.ints[9] == 0)
                        {
                            g.SetColor(128, 128, 128);
                        }
                    }
                    // When ADMOB_ENABLE is set, the first orientation option is only greyed. Its
                    // touch region is still registered.
                    if (Config.ADMOB_ENABLE && i == CONFIG_EN_ORIENTATION && j == 0)
                    {
                        g.SetColor(128, 128, 128);
                    }
                    g.DrawString(CONFIG_EN_VALUE_NAMES[i][j], column[0] + (column[1] - column[0]) / 2, dy, 2);
                    if (i == CONFIG_EN_SPEED && j == 0)
                    {
                        if (apdat_.sysSave_.ints[9] == 0)
                        {
                            continue;
                        }
                    }
                    // This is the value a tap stores. Orientation sends -1 for the first option
                    // and the app's current orientation for the second. Other rows send j, flipped
                    // for reversed rows so that it matches the flip applied to current above.
                    int optionValue;
                    if (i == CONFIG_EN_ORIENTATION)
                    {
                        if (j == 0)
                        {
                            optionValue = -1;
                        }
                        else
                        {
                            optionValue = app_.GetOrientation();
                        }
                    }
                    else
                    {
                        optionValue = j;
                        if (CONFIG_EN_VALUE_REVERSE[i])
                        {
                            optionValue = (optionValue + 1) % 2;
                        }
                    }

                    // The first option's region starts at wx, which covers the gap after the
                    // label. Later options start 2 pixels left of their column and extend 240
                    // pixels to the right.
                    if (j == 0)
                    {
                        surface.GameView.AddTouch(g, 6, wx, dy - 6, column[1] + 2 - wx, dt, (Tv(CONFIG_EN_VALUES[i], optionValue)),
                                TouchOption.Create().ExtendValues(0x20000 | i));
                    }
                    else
                    {
                        surface.GameView.AddTouch(g, 6, column[0] - 2, dy - 6, 240, dt, Tv(CONFIG_EN_VALUES[i], optionValue),
                                TouchOption.Create().ExtendValues(0x20000 | i));
                    }
                }

            }
            dy = dy + dt;
        }
        // The help text below the box depends only on select_. Rows without a branch show nothing.
        dy = GetBoxFooterY(box[6]);

        if (select_ == CONFIG_EN_QUALITY)
        {
            g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
            g.DrawString("速度優先にすると一部の演出や", box[7] + 15, dy, 17);
            g.DrawString("表示が削除されます", box[7] + 15, dy + 18, 17);
        }
        else if (select_ == CONFIG_EN_SPEED)
        {
            g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
            g.DrawString("ゲームの動作速度を変更します", box[7] + 15, dy, 17);
            g.SetColor(Graphics.GetColorOfRGB(200, 0, 0));
            g.DrawString("ｹﾞｰﾑをｸﾘｱすると変更できます", box[7] + 15, dy + 18);
        }
        else if (select_ == CONFIG_EN_BGM || select_ == CONFIG_EN_SE)
        {
            g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
            g.DrawString("ゲーム中のボリュームを", box[7] + 15, dy, 17);
            g.DrawString("設定します", box[7] + 15, dy + 18, 17);
        }
        else if (select_ == CONFIG_EN_CURRENCY)
        {
            g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
            g.DrawString("お金の表記を変更できます", box[7] + 15, dy, 17);
            g.DrawString("\\100 = $1というレートです", box[7] + 15, dy + 18, 17);
        }
        else if (select_ == CONFIG_EN_ORIENTATION)
        {
            if (Config.ADMOB_ENABLE)
            {
                g.SetColor(Graphics.GetColorOfRGB(200, 0, 0));
                g.DrawString("Landscape mode available", box[7] + 15, dy, 17);
                g.DrawString("in the Full Version!", box[7] + 15, dy + 18, 17);
            }
            else
            {
                g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                g.DrawString("本体の向きに合わせて", box[7] + 15, dy, 17);
                g.DrawString("画面を回転するか設定します", box[7] + 15, dy + 18, 17);
            }
        }
    }



    // フォントサイズを変更
    // @param g Graphicsクラスのインスタンス
    // @param size フォントサイズの設定
    public static void SetFontSize(Graphics g, int size)
    {
        if (!En())
        {
            return;
        }
        // This saves the current size into the static fontSize before changing it, so
        // ResetFontSize can restore it later. A second call without a reset overwrites the saved
        // size.
        Font f = g.GetFont();
        fontSize = f.GetSize();
        f.SetSize(size, true);
        g.SetFont(f);
    }

    // フォントサイズをデフォルトに戻す
    // @param g Graphicsクラスのインスタンス
    public static void ResetFontSize(Graphics g)
    {
        Font f;
        if (!En())
        {
            return;
        }
        f = g.GetFont();
        f.SetSize(fontSize, true);
        g.SetFont(f);
    }

    #endregion

    /// <summary>
    /// This overload draws both the highlight and the cursor.
    /// </summary>
    public static void Draw_btmMsg(Graphics g, string str, int dy)
    {
        Draw_btmMsg(g, str, dy, true, true);
    }

    // 選択項目の文字列表示（中央配置）
    public static void Draw_btmMsg(Graphics g, string str, int dy, bool flgSelect, bool flgCursor)
    {
        int wx = g.GetFont().StringWidth(str);
        AppData appData = AppData.GetInstance();
        if (flgSelect)
        {
            g.SetColor(SC_WINDOW_SELECT);
            // The label is centered at x = 120 with 8 pixels of padding on each side. For a string
            // width of 40, the rectangle starts at 92 and is 56 pixels wide.
            g.FillRect(120 - (wx + 16) / 2, dy, wx + 16, 16);
        }
        g.SetColor(SC_WINDOW_BLACK);
        g.DrawString(str, 120, (dy + 2), 2);

        if (flgCursor)
        {
            // Sprite 60 is drawn 4 pixels left of the highlight box, at dy + 9, the vertical
            // middle of the 16-pixel box.
            appData.resCom2_.seb[60].Draw(g, (120 - (wx + 16) / 2 - 4), (dy + 9), appData.resCom2_.img, -1);
        }
    }

    /// <summary>
    /// Like the other short overload, this enables both the highlight and the cursor, but centers
    /// on dx instead of 120.
    /// </summary>
    public static void Draw_btmMsg(Graphics g, string str, int dx, int dy)
    {
        Draw_btmMsg(g, str, dx, dy, true, true);
    }

    // 選択項目の座標位置指定の文字列表示（中央配置）
    public static void Draw_btmMsg(Graphics g, string str, int dx, int dy, bool flgSelect, bool flgCursor)
    {
        int wx = g.GetFont().StringWidth(str);
        AppData appData = AppData.GetInstance();
        if (flgSelect)
        {
            g.SetColor(SC_WINDOW_SELECT);
            // This uses the same padding as the fixed-center version, with dx as the center, so
            // the highlight is wx + 16 wide and starts at dx - (wx + 16) / 2.
            g.FillRect(dx - (wx + 16) / 2, dy, wx + 16, 16 );
        }
        g.SetColor(SC_WINDOW_BLACK);
        g.DrawString(str, dx, (dy + 2), 2);

        if (flgCursor)
        {
            appData.resCom2_.seb[60].Draw(g, (dx - (wx + 16) / 2 - 4), (dy + 9), appData.resCom2_.img, -1);
        }
    }

    public override int GetHashCode()
    {
        // This only defers to the base implementation and adds no state of its own.
        return base.GetHashCode();
    }

    // 文字列が文字数ベースで何文字かを返す
    // @param str 文字列
    public static int GetStringLength(string s)
    {
        int result = 0;
        // Each character adds one if IsSimpleChara accepts it and two otherwise. For "Aｱ語" the
        // result is 1 + 1 + 2 = 4.
        for (int i = 0; i < java.lang.StringEx.Length(s); i++)
        {
            if (IsSimpleChara(java.lang.StringEx.CharAt(s, i)))
            {
                result++;
            }
            else
            {
                result += 2;
            }
        }
        return result;
    }

    private static bool IsSimpleChara(char c)
    {
        // Printable ASCII from 32 to 126 and halfwidth forms U+FF61 to U+FF9F count as narrow.
        // Characters 127 and above outside that range, along with control characters below 32,
        // count as wide.
        return c < (char)127 && c >= (char)32
                || c > '\uFF60' && c <= '\uFF9F';
    }
}

}
