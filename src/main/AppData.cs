/*
 * Draws the game's shared UI pieces onto a Graphics surface: framed windows with tiled bodies and
 * shadowed titles, rounded and bevelled boxes, Seb sprite frames, and numbers or money amounts
 * built from digit sprites. It also holds rectangle hit tests, digit-grouping string builders,
 * form-stack helpers and calls that queue effects. Most drawing reads images and Seb frames from
 * the shared resCom2_ resource manager; the digit renderers pick a frame by character minus '0',
 * so frames 0 to 9 are digits and higher frames are marks. Number drawing formats the value to a
 * string first and measures width from the unformatted value to apply anchor 2 (centre) or 4
 * (right). It then walks the string, drawing each separator 2 pixels left of the digit that
 * follows it. CommaSeparate_en and the money methods read sysSave_.ints[14] to choose between a
 * dot-and-comma layout and a comma-only layout.
 */
namespace main {
    using java.lang;
    public partial class AppData {
        /// <summary>
        /// Centres a GWidth by GHeight window horizontally on x = 120 and vertically in the band
        /// from VIEW_Y to VIEW_Y + 240, shifted down by GTop. It draws two border rectangles, a
        /// tiled body, a 17-pixel header strip and, if T_S is given, a centred title.
        /// </summary>
        public void DrawWindow(kairo.unity.ui.Graphics g, int GWidth, int GHeight, int GTop, string T_S, int off_y) {
            kairo.unity.ui.Font f = g.GetFont(null);
            int VIEW_WIDTH = 240;
            int VIEW_HEIGHT = 240;
            // Windows taller than 216 use 0 as VIEW_Y; shorter ones start from the form's VIEW_Y
            // plus twice off_y. Every later vertical position uses this value.
            int VIEW_Y = (GHeight > 216) ? 0 : form.GameForm.VIEW_Y + off_y * 2;

            g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(89, 103, 91));
            // The outer border sits one pixel outside the inner one on every side. Example: VIEW_Y
            // 0, GHeight 100 and GTop 0 give a top edge of 120 - 50 - 1 - 1 = 68, and GWidth 100
            // gives a left edge of 69.
            g.DrawRect((float)(VIEW_WIDTH / 2 - GWidth / 2 - 1), (float)((VIEW_Y + VIEW_HEIGHT) / 2 - GHeight / 2 - 1 + GTop - 1), (float)(GWidth + 1), (float)(GHeight + 2));
            g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(239, 239, 221));
            g.DrawRect((float)(VIEW_WIDTH / 2 - GWidth / 2), (float)((VIEW_Y + VIEW_HEIGHT) / 2 - GHeight / 2 - 1 + GTop), (float)(GWidth - 1), (float)GHeight);

            // Steps across the width in 40-pixel strips, with one extra step so a remainder gets a
            // strip of its own. Example: GWidth 100 gives three strips starting 0, 40 and 80
            // pixels from the left edge.
            int tileCount = GWidth / 40 + 1;
            for(int n = 0 ; n < tileCount ; n++) {
                int tileX = VIEW_WIDTH / 2 - GWidth / 2 + n * 40;
                int tileW = ClampMax(GWidth - n * 40, 40);
                g.DrawImage(resCom2_.img[28], (float)tileX, (float)((VIEW_Y + VIEW_HEIGHT) / 2 - GHeight / 2 + GTop), 0, 0, tileW, GHeight);
            }
            // The header strip's source x equals its on-screen offset, so the header image lines
            // up with the screen as if the strip were cut from a full-width picture.
            g.DrawImage(resCom2_.img[29], (float)(120 - GWidth / 2 + 1), (float)((VIEW_Y + VIEW_HEIGHT) / 2 - GHeight / 2 + GTop), 120 - GWidth / 2 + 1, 0, GWidth - 2, 17);
            // With no title the frame, body and header are still drawn; only the text is skipped.
            if(T_S == null) {
                return;
            }
            // The title is drawn twice: first one pixel lower in SC_WINDOW_TITLE2, then in
            // SC_WINDOW_TITLE on top, so the first copy shows as a one-pixel shadow under the
            // text.
            g.SetColor(form.SubForm.SC_WINDOW_TITLE2);
            g.DrawString(T_S, (float)(120 - f.StringWidth(T_S) / 2), (float)((VIEW_Y + VIEW_HEIGHT) / 2 - GHeight / 2 - 1 + GTop + 0x03 + 1));
            g.SetColor(form.SubForm.SC_WINDOW_TITLE);
            g.DrawString(T_S, (float)(120 - f.StringWidth(T_S) / 2), (float)((VIEW_Y + VIEW_HEIGHT) / 2 - GHeight / 2 - 1 + GTop + 0x03));
        }

        /// <summary>
        /// Stretches the whole of img[28] over the full game view in absolute coordinates, from row
        /// oy - 1 to the bottom of the view.
        /// </summary>
        public void DrawWindow2(kairo.unity.ui.Graphics g, int GWidth, int GHeight, int GTop, int oy) {
            oy--;
            int ox = g.GetOriginX();
            int oy2 = g.GetOriginY();
            // Clears the translation so the image covers the whole view whatever origin the caller
            // set. The saved origin is restored afterwards so later drawing by the caller is not
            // shifted.
            g.SetOrigin(0, 0);
            surface.GameView gameView = surface.GameView.GetInstance();
            var image = resCom2_.img[28];

            g.DrawScaledImage(image, 0, oy, (float)gameView.GetGameWidth(), gameView.GetGameHeight() - oy, 0, 0, image.GetWidth(), image.GetHeight());

            g.SetOrigin(ox, oy2);
        }

        /// <summary>
        /// Width and height are taken before the vertical shift, so the box keeps the size given by
        /// the unshifted corners. Both Y edges then move down by half of SoccerForm.VIEW_Y.
        /// </summary>
        public void DrawBox(kairo.unity.ui.Graphics g, int BoxX1, int BoxY1, int BoxX2, int BoxY2) {
            int BoxWidth = BoxX2 - BoxX1;
            int BoxHeight = BoxY2 - BoxY1;
            BoxY1 += form.SoccerForm.VIEW_Y / 2;
            BoxY2 += form.SoccerForm.VIEW_Y / 2;
            // Paints the fill, then an outer outline, then a second outline inset by one pixel.
            // Each outline passes width minus one so its far edge lands on the last pixel of its
            // area.
            g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(247 , 253 , 247));
            g.FillRect((float)BoxX1, (float)BoxY1, (float)BoxWidth, (float)BoxHeight);
            g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(172 , 202 , 179));
            g.DrawRect((float)BoxX1, (float)BoxY1, (float)(BoxWidth - 1), (float)(BoxHeight - 1));
            g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(222 , 234 , 225));
            g.DrawRect((float)(BoxX1 + 1), (float)(BoxY1 + 1), (float)(BoxWidth - 2 - 1), (float)(BoxHeight - 2 - 1));
            // Frames 0 to 3 of seb[27] go at top-left, top-right, bottom-right and bottom-left.
            // They use the shifted corner coordinates, so they match the drawn box.
            resCom2_.seb[27].DrawFrame(g, (float)(BoxX1), (float)(BoxY1), resCom2_.img, 0);
            resCom2_.seb[27].DrawFrame(g, (float)(BoxX2), (float)(BoxY1), resCom2_.img, 1);
            resCom2_.seb[27].DrawFrame(g, (float)(BoxX2), (float)(BoxY2), resCom2_.img, 2);
            resCom2_.seb[27].DrawFrame(g, (float)(BoxX1), (float)(BoxY2), resCom2_.img, 3);
        }

        /// <summary>
        /// Outlines a rectangle with corners of radius r. Each straight edge runs from r in from
        /// one end to r in from the other, and the four 90-degree arcs fill the gaps, each inside a
        /// 2r square at its corner.
        /// </summary>
        public void DrawArcRect(kairo.unity.ui.Graphics g, int x, int y, int w, int h, int r) {
            g.DrawLine((float)x, (float)(y + r), (float)x, (float)(y + h - r), 1f);
            g.DrawLine((float)(x + w), (float)(y + r), (float)(x + w), (float)(y + h - r), 1f);
            g.DrawLine((float)(x + r), (float)y, (float)(x + w - r), (float)y, 1f);
            g.DrawLine((float)(x + r), (float)(y + h), (float)(x + w - r), (float)(y + h), 1f);
            // The start angles 90, 180, 0 and 270 pick the quarter of each circle that faces the
            // outer corner: top-left, bottom-left, top-right and bottom-right in that order.
            g.DrawArc((float)x, (float)y, (float)(r * 2), (float)(r * 2), 90, 90, 1.0f);
            g.DrawArc((float)x, (float)(y + h - r * 2), (float)(r * 2), (float)(r * 2), 180, 90, 1.0f);
            g.DrawArc((float)(x + w - r * 2), (float)y, (float)(r * 2), (float)(r * 2), 0, 90, 1.0f);
            g.DrawArc((float)(x + w - r * 2), (float)(y + h - r * 2), (float)(r * 2), (float)(r * 2), 270, 90, 1.0f);
        }

        /// <summary>
        /// Fills a rounded rectangle with five rectangles (left, right, top and bottom strips plus
        /// the centre) and four quarter discs at the corners. Example: w 20, h 10, r 3 gives a 14
        /// by 4 centre and side strips 3 wide by 4 high.
        /// </summary>
        public void FillArcRect(kairo.unity.ui.Graphics g, int x, int y, int w, int h, int r) {
            int d = r * 2;
            g.FillRect((float)x, (float)(y + r), (float)r, (float)(h - d));
            g.FillRect((float)(x + w - r), (float)(y + r), (float)r, (float)(h - d));
            g.FillRect((float)(x + r), (float)y, (float)(w - d), (float)r);
            g.FillRect((float)(x + r), (float)(y + h - r), (float)(w - d), (float)r);
            g.FillRect((float)(x + r), (float)(y + r), (float)(w - d), (float)(h - d));
            g.FillArc((float)x, (float)y, (float)(r * 2), (float)(r * 2), 90, 90);
            g.FillArc((float)x, (float)(y + h - r * 2), (float)(r * 2), (float)(r * 2), 180, 90);
            g.FillArc((float)(x + w - r * 2), (float)y, (float)(r * 2), (float)(r * 2), 0, 90);
            g.FillArc((float)(x + w - r * 2), (float)(y + h - r * 2), (float)(r * 2), (float)(r * 2), 270, 90);
        }

        /// <summary>
        /// The fill is inset one pixel on each side with w - 2 and h - 2, and the outline uses w -
        /// 1 and h - 1. The outline therefore ends on pixel x + w - 1 and wraps the fill exactly.
        /// </summary>
        public void DrawFillArcRect(kairo.unity.ui.Graphics g, int x, int y, int w, int h, int r, int r0, int g0, int b0, int r1, int g1, int b1) {
            g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(r0 , g0 , b0));
            FillArcRect(g, x + 1, y + 1, w - 2, h - 2, r);
            g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(r1 , g1 , b1));
            DrawArcRect(g, x, y, w - 1, h - 1, r);
        }

        /// <summary>
        /// colors needs at least four RGB triples: row 0 is the outer border, row 2 the top and
        /// left inner lines, row 3 the bottom and right inner lines, and row 1 the fill. Using
        /// light and dark for rows 2 and 3 gives the bevel.
        /// </summary>
        public void Draw3DBox(kairo.unity.ui.Graphics g, int offset_x, int offset_y, int width, int height, int[][] colors) {
            int x = offset_x;
            int y = offset_y;
            int w = width;
            int h = height;
            g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(colors[0][0], colors[0][1], colors[0][2]));
            g.DrawRect((float)x, (float)y, (float)(w - 1), (float)(h - 1));
            x = offset_x + 1;
            y = offset_y + 1;
            w = width - 2;
            h = height - 2;
            // The top and left inner lines stop short of the bottom-right corner, and the left
            // line starts one row down. The bottom and right lines in row 3's colour then own that
            // corner.
            g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(colors[2][0], colors[2][1], colors[2][2]));
            g.DrawLine((float)x, (float)y, (float)(x + w - 1), (float)y, 1f);
            g.DrawLine((float)x, (float)(y + 1), (float)x, (float)(y + h - 2), 1f);
            g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(colors[3][0], colors[3][1], colors[3][2]));
            g.DrawLine((float)x, (float)(y + h - 1), (float)(x + w - 1), (float)(y + h - 1), 1f);
            g.DrawLine((float)(x + w - 1), (float)(y + 1), (float)(x + w - 1), (float)(y + h - 2), 1f);
            // The fill starts two pixels in and is four pixels smaller in each direction, so it
            // sits inside both the border and the bevel lines.
            x = offset_x + 2;
            y = offset_y + 2;
            w = width - 4;
            h = height - 4;
            g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(colors[1][0], colors[1][1], colors[1][2]));
            g.FillRect((float)x, (float)y, (float)w, (float)h);
        }

        /// <summary>
        /// Compares by reference; the object casts stop any overloaded == on the form types from
        /// deciding the result.
        /// </summary>
        public bool IsTopForm(kairo.unity.form.FormBase formBase) {
            form.FormManager formManager = form.FormManager.GetInstance();
            return (object)formBase == (object)formManager.GetTopForm();
        }

        /// <summary>
        /// Draws the frame scaled to w1000/1000 horizontally and h1000/1000 vertically, and
        /// returns the rightmost x that any sprite reached. If either scale is zero or below after
        /// clamping, nothing is drawn and x is returned.
        /// </summary>
        public int DrawSeb(kairo.unity.ui.Graphics g, int x, int y, kairo.unity.ui.Seb seb, kairo.unity.ui.Image[] imgs, int frame, int w1000, int h1000) {
            return DrawSeb(g, x, y, seb, imgs, frame, w1000, h1000, -1, -1);
        }
        /// <summary>
        /// Each sprite row is used as: [1] image index, [2] and [3] source x and y, [4] and [5]
        /// size, [6] and [7] offset from (x, y). A maxWidth or maxHeight of -1 means the sprite's
        /// own width or height is used.
        /// </summary>
        public int DrawSeb(kairo.unity.ui.Graphics g, int x, int y, kairo.unity.ui.Seb seb, kairo.unity.ui.Image[] imgs, int frame, int w1000, int h1000, int maxWidth, int maxHeight) {
            var rightX = x;
            w1000 = Clamp(w1000, 0, 1000);
            h1000 = Clamp(h1000, 0, 1000);
            if (w1000 <= 0 || h1000 <= 0) {
                return rightX;
            }
            foreach (var sprite in seb.GetSprites(frame)) {
                int w = maxWidth;
                int h = maxHeight;
                if (w == -1) {
                    w = sprite[4];
                }
                if (h == -1) {
                    h = sprite[5];
                }
                var img = imgs[sprite[1]];
                // Example: a 40-pixel sprite at w1000 = 500 is drawn 20 pixels
                // wide.
                g.DrawImage(img, x + sprite[6], y + sprite[7], sprite[2], sprite[3], w * w1000 / 1000, h * h1000 / 1000);
                // The right edge uses the scaled width, so rightX follows what was drawn. Example:
                // x 10, offset 5, width 40 at w1000 500 gives 10 + 5 + 20 = 35.
                var curX = x + sprite[6] + w * w1000 / 1000;
                if (rightX < curX) {
                    rightX = curX;
                }
            }
            return rightX;
        }

        /// <summary>
        /// Moves each sprite's source x right by ucnt sprite widths, selecting the ucnt-th cell of
        /// a horizontal strip. Example: source x 0, width 16 and ucnt 3 read from x 48.
        /// </summary>
        public void DrawSeb(kairo.unity.ui.Graphics g, int x, int y, kairo.unity.ui.Seb seb, kairo.unity.ui.Image[] imgs, int frame, int ucnt) {
            foreach (var sprite in seb.GetSprites(frame)) {
                var img = imgs[sprite[1]];
                if (sprite[2] + ucnt * sprite[4] + sprite[4] < img.GetWidth()) {
                    g.DrawImage(img, x + sprite[6], y + sprite[7], sprite[2] + ucnt * sprite[4], sprite[3], sprite[4], sprite[5]);
                } else {
                    g.DrawImage(img, x + sprite[6], y + sprite[7], sprite[2] + ucnt * sprite[4], sprite[3], sprite[4], sprite[5]);
                }
            }
        }

        /// <summary>
        /// Same as the ucnt overload but steps down the image: source y moves by vcnt sprite
        /// heights.
        /// </summary>
        public void DrawSebV(kairo.unity.ui.Graphics g, int x, int y, kairo.unity.ui.Seb seb, kairo.unity.ui.Image[] imgs, int frame, int vcnt) {
            foreach (var sprite in seb.GetSprites(frame)) {
                var img = imgs[sprite[1]];
                if (sprite[3] + vcnt * sprite[5] + sprite[5] < img.GetHeight()) {
                    g.DrawImage(img, x + sprite[6], y + sprite[7], sprite[2], sprite[3] + vcnt * sprite[5], sprite[4], sprite[5]);
                } else {
                    g.DrawImage(img, x + sprite[6], y + sprite[7], sprite[2], sprite[3] + vcnt * sprite[5], sprite[4], sprite[5]);
                }
            }
        }

        /// <summary>
        /// Draws every sprite from the one given image, whatever index it names. Sprites whose
        /// index is negative are skipped.
        /// </summary>
        public void DrawSeb(kairo.unity.ui.Graphics g, int x, int y, kairo.unity.ui.Seb seb, kairo.unity.ui.Image img, int frame) {
            foreach (var sprite in seb.GetSprites(frame)) {
                if (sprite[1] < 0) {
                    continue;
                }
                g.DrawImage(img, x + sprite[6], y + sprite[7], sprite[2], sprite[3], sprite[4], sprite[5]);
            }
        }

        /// <summary>
        /// Mirrors only the placement: each sprite's right edge lands at x - sprite[6]. Example: x
        /// 100, offset 4 and width 10 draw from 86 to 96. The source region is passed unchanged.
        /// </summary>
        public void DrawSebReverse(kairo.unity.ui.Graphics g, int x, int y, kairo.unity.ui.Seb seb, int frame, kairo.unity.ui.Image[] imgs) {
            foreach (var sprite in seb.GetSprites(frame)) {
                if (sprite[1] < 0) {
                    continue;
                }
                g.DrawImage(imgs[sprite[1]], x - sprite[6] - sprite[4], y + sprite[7], sprite[2], sprite[3], sprite[4], sprite[5]);
            }
        }

        /// <summary>
        /// Uses strict comparisons, so a point lying on any edge counts as outside.
        /// </summary>
        public static bool ColRect(int x, int y, int left, int top, int right, int bottom) {
            return left < x && x < right && top < y && y < bottom;
        }

        /// <summary>
        /// Reports overlap unless one rectangle lies wholly past the other on some axis. Edges are
        /// inclusive, so rectangles that only touch (right1 10, left2 10) count as overlapping.
        /// </summary>
        public static bool ColRect(int left1, int top1, int right1, int bottom1, int left2, int top2, int right2, int bottom2) {
            return !(right1 < left2 || bottom1 < top2 || left1 > right2 || top1 > bottom2);
        }

        /// <summary>
        /// Float form of the same test, with the same inclusive edges and separate early returns
        /// for each axis.
        /// </summary>
        public static bool ColRect(float left1, float top1, float right1, float bottom1, float left2, float top2, float right2, float bottom2) {
            if (right1 < left2) return false;
            if (bottom1 < top2) return false;
            if (left1 > right2) return false;
            if (top1 > bottom2) return false;
            return true;
        }

        /// <summary>
        /// Builds the result from the last digit backwards and puts a comma before every group of
        /// three. Example: 1234567 becomes "1,234,567". A negative value is formatted as positive
        /// and the minus sign is added in front at the end.
        /// </summary>
        public static string CommaSeparate(long value) {
            var isMinus = value < 0;
            if (isMinus) {
                value = -value;
            }
            var a = string.Empty + value;
            var b = string.Empty;
            var flag = 0L;
            var k = a.Length - 1;
            while (k >= 0) {
                if (flag > 0 && flag % 3 == 0) {
                    b = ',' + b;
                }
                b = a.CharAt(k) + b;
                k--;
                flag += 1;
            }
            if (isMinus) {
                b = "-" + b;
            }
            return b;
        }

        public static string CommaSeparate_en(long value) {
            // When ints[14] is 1, the last digit is split off with a dot and the digits left of it
            // are grouped in threes. Example: 123456 becomes "12,345.6".
            var commaMode = GetInstance().sysSave_.ints[14] == 1;
            var isMinus = value < 0;
            if (isMinus) {
                value = -value;
            }
            var a = string.Empty + value;
            var b = string.Empty;
            var flag = 0L;
            if (commaMode) {
                var k = a.Length - 1;
                while (k >= 0) {
                    // flag counts digits already placed. After the first one a dot goes in; after
                    // that a comma goes in whenever flag - 1 is a multiple of three.
                    if (flag == 1) {
                        b = "." + b;
                    }
                    if (flag > 1 && (flag - 1) % 3 == 0) {
                        b = ',' + b;
                    }
                    b = a.CharAt(k) + b;
                    k--;
                    flag += 1;
                }
            } else if (kairo.unity.util.Language.English()) {
                a = string.Empty + value * 10L;
                var k = a.Length - 1;
                while (k >= 0) {
                    if (flag > 0 && flag % 3 == 0) {
                        b = ',' + b;
                    }
                    b = a.CharAt(k) + b;
                    k--;
                    flag += 1;
                }
            } else {
                var k = a.Length - 1;
                while (k >= 0) {
                    if (flag > 0 && flag % 3 == 0) {
                        b = ',' + b;
                    }
                    b = a.CharAt(k) + b;
                    k--;
                    flag += 1;
                }
            }
            if (isMinus) {
                b = "-" + b;
            }
            return b;
        }

        /// <summary>
        /// Offsets the Seb's bounding rectangle by (x, y) and keeps its width and height. The array
        /// returned is the shared tmpInt4_ buffer, so the next call overwrites it and a caller that
        /// needs the values longer must copy them.
        /// </summary>
        public int[] GetBRectSeb(kairo.unity.ui.Seb seb, int x, int y, int frame) {
            int[] bounds = seb.GetBoundingRect();
            tmpInt4_[0] = x + bounds[0];
            tmpInt4_[1] = y + bounds[1];
            tmpInt4_[2] = bounds[2];
            tmpInt4_[3] = bounds[3];
            return tmpInt4_;
        }

        public void DrawVerticalScroll2(kairo.unity.ui.Graphics g, int x, int y, int w, int h, int value, int maximum, int largeChange) {
            // Raises maximum so the range is at least one page (largeChange - 1) before the touch
            // area is registered.
            if (maximum < largeChange - 1) {
                maximum = largeChange - 1;
            }
            // Registers a touch region one pixel narrower than w and passes maximum + 1 with
            // largeChange in its options.
            surface.GameView.AddTouch(g, 12, x, y, w - 1, h, 262144, kairo.unity.surface.TouchOption.Create(new int[] { maximum + 1, largeChange, 131072 }));
        }

        public void DrawVerticalScroll3(kairo.unity.ui.Graphics g, int x, int y, int w, int h, int value, int maximum, int largeChange) {
            if (maximum < largeChange - 1) {
                maximum = largeChange - 1;
            }
            // Differs from DrawVerticalScroll2 in the touch kind, the last option value, and in
            // passing maximum as it is rather than maximum + 1.
            surface.GameView.AddTouch(g, 22, x, y, w - 1, h, 262144, kairo.unity.surface.TouchOption.Create(new int[] { maximum, largeChange, 851968 }));
        }

        /// <summary>
        /// These overloads default header and footer to empty, padding to 0 and anchor to 1. Anchor
        /// 1 matches neither centre bit nor right bit, so the number is drawn from x to the right.
        /// </summary>
        public void DrawNumImage(kairo.unity.ui.Graphics g, int seb, string header, long value, string footer, int x, int y) {
            DrawNumImage(g, seb, header, value, footer, x, y, 0, 1);
        }
        public void DrawNumImage(kairo.unity.ui.Graphics g, int seb, string header, long value, string footer, int x, int y, int padding) {
            DrawNumImage(g, seb, header, value, footer, x, y, padding, 1);
        }
        public void DrawNumImage(kairo.unity.ui.Graphics g, int seb, long value, int x, int y, int padding, int anchor) {
            DrawNumImage(g, seb, string.Empty, value, string.Empty, x, y, padding, anchor);
        }
        public void DrawNumImage(kairo.unity.ui.Graphics g, int seb, long value, int x, int y) {
            DrawNumImage(g, seb, string.Empty, value, string.Empty, x, y, 0, 1);
        }
        public void DrawNumImage(kairo.unity.ui.Graphics g, int seb, string header, long value, string footer, int x, int y, int padding, int anchor) {
            kairo.unity.ui.ResourceManager resCom2 = resCom2_;
            // The step between characters is the width of sprite 0 in frame 0, plus padding.
            var w = resCom2.seb[seb].GetSprite(0, 0)[4];
            long digitCount = 1;
            long place = 1;
            var rest = value;
            // Counts the decimal digits into digitCount and sets place to 10^(digitCount - 1). For example, 4075
            // gives digitCount = 4 and place = 1000. For zero or a negative value the count stays at 1 and place
            // at 1.
            while (rest / 10 > 0) {
                rest /= 10;
                place *= 10;
                digitCount++;
            }
            // Header and footer characters take a cell each, just like digits, and the last gap is
            // not counted. Example: 4075 with no header or footer, w 8 and padding 1 gives 4 * 9 -
            // 1 = 35, and centring moves x left by 17.
            long totalWidth = digitCount + header.Length + footer.Length;
            totalWidth = totalWidth * (w + padding) - padding;
            // Bit 2 (centre) is tested before bit 4 (right), so an anchor with both bits set
            // centres.
            if (2 == (2 & anchor)) {
                x -= (int)(totalWidth / 2);
            } else if (4 == (4 & anchor)) {
                x -= (int)totalWidth;
            }
            for (var k = 0; k < header.Length; k++) {
                var c = header.CharAt(k);
                // A space in the header or footer draws nothing but still takes its cell. Any
                // other character is drawn as frame c - '0'.
                if (c != ' ') {
                    resCom2.seb[seb].DrawFrame(g, (float)(x), (float)(y), resCom2.img, c - '0');
                }
                x += w + padding;
            }
            rest = value;
            for (var k = 0L; k < digitCount; k++) {
                // Dividing by place gives the leading digit, and the remainder and place then
                // shrink by one digit. Example: 4075 draws 4, 0, 7 and 5 as place goes 1000, 100,
                // 10, 1.
                resCom2.seb[seb].DrawFrame(g, (float)(x), (float)(y), resCom2.img, (int)(rest / place));
                rest %= place;
                place /= 10;
                x += w + padding;
            }
            for (var k = 0; k < footer.Length; k++) {
                var c = footer.CharAt(k);
                if (c != ' ') {
                    resCom2.seb[seb].DrawFrame(g, (float)(x), (float)(y), resCom2.img, c - '0');
                }
                x += w + padding;
            }
        }

        public void DrawNumImageComma(kairo.unity.ui.Graphics g, int seb, long in_value, int x, int y, int padding, int comma_padding, int anchor) {
            string value = CommaSeparate(in_value);

            int num_x = 0;
            // Width counts only the digits of the unformatted value at a fixed 8-pixel step;
            // commas are drawn over the next digit's cell and take no room. Example: 1234 with
            // padding 0 is 32 wide.
            num_x += java.lang.JString.ValueOf(in_value).Length() * (8 + padding) - padding;
            if (anchor == 2) {
                x -= num_x / 2;
            } else if (anchor == 4) {
                x -= num_x;
            }

            // A comma only sets a flag. Frame 10 is drawn 2 pixels left of the next digit, after
            // that digit has been drawn.
            bool nextComma = false;
            for (int k = 0; k < value.Length; k++) {
                char c = value.CharAt(k);
                if (c == ',') {
                    nextComma = true;
                } else {
                    resCom2_.seb[seb].DrawFrame(g, (float)(x), (float)(y), resCom2_.img, c - '0');
                    if (nextComma) {
                        resCom2_.seb[seb].DrawFrame(g, (float)(x - 2), (float)(y), resCom2_.img, 10);
                        nextComma = false;
                    }
                    x += 8 + padding;
                }
            }
        }

        public void DrawNumImageComma_en(kairo.unity.ui.Graphics g, int seb, long in_value, int x, int y, int padding, int comma_padding, int anchor) {
            string value = CommaSeparate_en(in_value);

            int num_x = 0;
            num_x += java.lang.JString.ValueOf(in_value).Length() * (8 + padding) - padding;
            if (anchor == 2) {
                x -= num_x / 2;
            } else if (anchor == 4) {
                x -= num_x;
            }

            // Like DrawNumImageComma but reads the CommaSeparate_en string; a dot is marked with
            // the same frame 10 and the same 2-pixel offset as a comma.
            bool nextComma = false;
            bool nextDot = false;
            for (int k = 0; k < value.Length; k++) {
                char c = value.CharAt(k);
                if (c == ',') {
                    nextComma = true;
                } else if (c == '.') {
                    nextDot = true;
                } else {
                    resCom2_.seb[seb].DrawFrame(g, (float)(x), (float)(y), resCom2_.img, c - '0');
                    if (nextComma) {
                        resCom2_.seb[seb].DrawFrame(g, (float)(x - 2), (float)(y), resCom2_.img, 10);
                        nextComma = false;
                    } else if (nextDot) {
                        resCom2_.seb[seb].DrawFrame(g, (float)(x - 2), (float)(y), resCom2_.img, 10);
                        nextDot = false;
                    }
                    x += 8 + padding;
                }
            }
        }

        public void DrawMoney(kairo.unity.ui.Graphics g, int seb, long in_value, int x, int y, int padding, int comma_padding, int anchor) {
            // Draws with the trailing mark (kmark true).
            DrawMoney(g, seb, in_value, x, y, padding, comma_padding, anchor, true);
        }
        public void DrawMoney(kairo.unity.ui.Graphics g, int seb, long in_value, int x, int y, int padding, int comma_padding, int anchor, bool kmark) {
            // For other languages the value is multiplied by 10 and the start moves 8 pixels left
            // before any width is measured.
            bool isOtherLanguage = false;
            if (IsLanguageOther()) {
                isOtherLanguage = true;
                in_value *= 10;
                x -= 8;
            }
            string value = CommaSeparate_en(in_value);
            bool commaMode = GetInstance().sysSave_.ints[14] == 1;
            // Without the mark, plain grouping is used; outside comma mode the value is first
            // multiplied by 100.
            if (!kmark) { 
                value = CommaSeparate(in_value);
                if(!commaMode) {
                    value = CommaSeparate(in_value * 100L);
                }
            }
            // For other languages these choices are replaced: the string is the multiplied value,
            // or one hundredth of it when kmark was false. kmark is then cleared, so frame 12 is
            // not drawn and the width loses 7.
            if (isOtherLanguage) {
                value = CommaSeparate(kmark ? in_value : in_value / 100);
                kmark = false;
            }
            int moneyWidth = 0;
            // Width is the digit cells plus 17 for the marks; non-comma mode adds 8 and having no
            // trailing mark removes 7. Example: 12345 with padding 0 in comma mode with the mark
            // is 5 * 8 + 17 = 57.
            moneyWidth += java.lang.JString.ValueOf(in_value).Length() * (8 + padding) - padding + 17;
            if (!commaMode) {
                moneyWidth += 8;
            }
            if (!kmark) {
                moneyWidth -= 7;
            }
            if (anchor == 2) {
                x -= moneyWidth / 2;
            } else if (anchor == 4) {
                x -= moneyWidth;
            }
            // The leading mark is frame 11 in comma mode and frame 17 otherwise, and it is skipped
            // for other languages. x still advances 10 + padding in every case, so digits start at
            // the same place.
            if (!isOtherLanguage) { 
                if (commaMode) {
                    resCom2_.seb[seb].DrawFrame(g, (float)(x), (float)(y), resCom2_.img, 11);
                } else {
                    resCom2_.seb[seb].DrawFrame(g, (float)(x), (float)(y), resCom2_.img, 17);
                }
            }
            x += 10 + padding;
            bool nextComma = false;
            bool nextDot = false;
            for (int k = 0; k < value.Length; k++) {
                char c = value.CharAt(k);
                if (c == ',') {
                    nextComma = true;
                } else if (c == '.') {
                    nextDot = true;
                } else {
                    // A comma moves the next digit right by comma_padding and a dot by one pixel.
                    // The gap is added before the digit is drawn, so the separator drawn at x - 2
                    // falls inside that gap.
                    if (nextComma) {
                        x += comma_padding;
                    }
                    if (nextDot) {
                        x += 1;
                    }
                    resCom2_.seb[seb].DrawFrame(g, (float)(x), (float)(y), resCom2_.img, c - '0');
                    if (nextComma) {
                        resCom2_.seb[seb].DrawFrame(g, (float)(x - 2), (float)(y), resCom2_.img, 10);
                        nextComma = false;
                    } else if (nextDot) {
                        // The dot uses frame 19, one pixel lower than the comma frame.
                        resCom2_.seb[seb].DrawFrame(g, (float)(x - 2), (float)(y + 1), resCom2_.img, 19);
                        nextDot = false;
                    }
                    x += 8 + padding;
                }
            }
            if (kmark) {
                resCom2_.seb[seb].DrawFrame(g, (float)(x), (float)(y), resCom2_.img, 12);
            }
            // For other languages a fixed 9 by 10 region of the save-load image at (37, 54)
            // replaces the trailing mark, drawn where the digits end.
            if (isOtherLanguage) {
                g.DrawImage(resCom2_.img[RESCOM2_IMG_SAVELOAD], (float)(x), (float)(y), 37, 54, 9, 10);
            }
        }

        public void DrawMoney2(kairo.unity.ui.Graphics g, int seb, long in_value, int x, int y, int padding, int comma_padding, int anchor) {
            string value = CommaSeparate_en(in_value);

            int num_x = 0;
            // The extra 7 makes room for the trailing frame 12, which DrawMoney2 always draws.
            num_x += java.lang.JString.ValueOf(in_value).Length() * (8 + padding) - padding + 7;
            if (anchor == 2) {
                x -= num_x / 2;
            } else if (anchor == 4) {
                x -= num_x;
            }

            bool nextComma = false;
            bool nextDot = false;
            for (int k = 0; k < value.Length; k++) {
                char c = value.CharAt(k);
                if (c == ',') {
                    nextComma = true;
                } else if (c == '.') {
                    nextDot = true;
                } else {
                    // Both commas and dots move the next digit by comma_padding and are marked
                    // with frame 10.
                    if (nextComma) {
                        x += comma_padding;
                    }
                    if (nextDot) {
                        x += comma_padding;
                    }
                    resCom2_.seb[seb].DrawFrame(g, (float)(x), (float)(y), resCom2_.img, c - '0');
                    if (nextComma) {
                        resCom2_.seb[seb].DrawFrame(g, (float)(x - 2), (float)(y), resCom2_.img, 10);
                        nextComma = false;
                    } else if (nextDot) {
                        resCom2_.seb[seb].DrawFrame(g, (float)(x - 2), (float)(y), resCom2_.img, 10);
                        nextDot = false;
                    }
                    x += 8 + padding;
                }
            }
            resCom2_.seb[seb].DrawFrame(g, (float)(x), (float)(y), resCom2_.img, 12);
        }

        public void DrawMoney3(kairo.unity.ui.Graphics g, int seb, long in_value, int x, int y, int padding, int comma_padding, int anchor) {
            string value = CommaSeparate_en(in_value);
            // Unlike DrawMoney2, width gains 8 outside comma mode, and dots use frame 19 one pixel
            // lower after a one-pixel gap.
            bool commaMode = GetInstance().sysSave_.ints[14] == 1;

            int num_x = 0;
            num_x += java.lang.JString.ValueOf(in_value).Length() * (8 + padding) - padding + 7;
            if (!commaMode) {
                num_x += 8;
            }
            if (anchor == 2) {
                x -= num_x / 2;
            } else if (anchor == 4) {
                x -= num_x;
            }

            bool nextComma = false;
            bool nextDot = false;
            for (int k = 0; k < value.Length; k++) {
                char c = value.CharAt(k);
                if (c == ',') {
                    nextComma = true;
                } else if (c == '.') {
                    nextDot = true;
                } else {
                    if (nextComma) {
                        x += comma_padding;
                    }
                    if (nextDot) {
                        x += 1;
                    }
                    resCom2_.seb[seb].DrawFrame(g, (float)(x), (float)(y), resCom2_.img, c - '0');
                    if (nextComma) {
                        resCom2_.seb[seb].DrawFrame(g, (float)(x - 2), (float)(y), resCom2_.img, 10);
                        nextComma = false;
                    } else if (nextDot) {
                        resCom2_.seb[seb].DrawFrame(g, (float)(x - 2), (float)(y + 1), resCom2_.img, 19);
                        nextDot = false;
                    }
                    x += 8 + padding;
                }
            }
            resCom2_.seb[seb].DrawFrame(g, (float)(x), (float)(y), resCom2_.img, 12);
        }

        public void DrawMoney4(kairo.unity.ui.Graphics g, int seb, long in_value, int x, int y, int padding, int comma_padding, int anchor) {
            string value = CommaSeparate_en(in_value);
            int num_x = 0;
            // Width counts digits only, because DrawMoney4 draws no trailing mark.
            num_x += java.lang.JString.ValueOf(in_value).Length() * (8 + padding) - padding;
            if (anchor == 2) {
                x -= num_x / 2;
            } else if (anchor == 4) {
                x -= num_x;
            }

            bool nextComma = false;
            bool nextDot = false;
            for (int k = 0; k < value.Length; k++) {
                char c = value.CharAt(k);
                if (c == ',') {
                    nextComma = true;
                } else if (c == '.') {
                    nextDot = true;
                } else {
                    if (nextComma) {
                        x += comma_padding;
                    }
                    if (nextDot) {
                        x += comma_padding;
                    }
                    resCom2_.seb[seb].DrawFrame(g, (float)(x), (float)(y), resCom2_.img, c - '0');
                    if (nextComma) {
                        resCom2_.seb[seb].DrawFrame(g, (float)(x - 2), (float)(y), resCom2_.img, 10);
                        nextComma = false;
                    } else if (nextDot) {
                        resCom2_.seb[seb].DrawFrame(g, (float)(x - 2), (float)(y), resCom2_.img, 10);
                        nextDot = false;
                    }
                    x += 8 + padding;
                }
            }
        }

        public bool Push(kairo.unity.form.FormBase form) {
            global::form.FormManager formManager = global::form.FormManager.GetInstance();
            // The form below the new one is whatever the manager reports as current; the manager's
            // result is returned unchanged.
            return formManager.Push(formManager.GetCurrentForm(), form);
        }

        public void AddEffectShoot(int sx, int sy) {
            var vector = effect_;
            // Each entry in effect_ starts with the effect kind and then 0, except for level-up,
            // where the second value is the negated wait. The values after that depend on the
            // kind; here kind 0 stores the start position.
            int[] objs = { 0, 0, sx, sy };
            vector.AddElement(objs);
        }

        public void AddEffectCharge(int sx, int sy) {
            var vector = effect_;
            // Kind 1 has the same layout as kind 0.
            int[] objs = { 1, 0, sx, sy };
            vector.AddElement(objs);
        }

        public void AddEffectTUp(int TAreaCoatNo, int pId, int t_index) {
            // Works out velocity a and acceleration b so the rise from DY[0] to DY[1], scaled by
            // 1000, stops after TIME[0]. They are stored as truncated ints.
            float a = (float)game.GameUtil.SetVStop((EFF_TUP_DY[1] - EFF_TUP_DY[0]) * 1000, EFF_TUP_TIME[0]);
            float b = (float)game.GameUtil.SetAStop((EFF_TUP_DY[1] - EFF_TUP_DY[0]) * 1000, EFF_TUP_TIME[0]);
            var vector = effect_;
            // Kind 2 stores player id, t_index and the truncated velocity and acceleration.
            // Truncating to int keeps them in the int entry.
            int[] objs = { 2, 0, pId, t_index, (int)a, (int)b };
            vector.AddElement(objs);
        }

        public void AddEffectLvUp(int wait, int pId) {
            var vector = effect_;
            // Kind 3 stores -wait as its second value where other kinds store 0, so a level-up
            // entry can start below zero.
            int[] objs = { 3, -wait, pId };
            vector.AddElement(objs);
        }

        public void AddEffectExpUp(int pId, int value) {
            // Same velocity and acceleration calculation as AddEffectTUp, using the EXPUP rise and
            // time tables.
            float a = (float)game.GameUtil.SetVStop((EFF_EXPUP_DY[1] - EFF_EXPUP_DY[0]) * 1000, EFF_EXPUP_TIME[0]);
            float b = (float)game.GameUtil.SetAStop((EFF_EXPUP_DY[1] - EFF_EXPUP_DY[0]) * 1000, EFF_EXPUP_TIME[0]);
            var vector = effect_;
            int[] objs = { 4, 0, pId, value, (int)a, (int)b };
            vector.AddElement(objs);
        }

        public void AddEffectRpUp(int sx, int sy, int rId, int value) {
            float a = (float)game.GameUtil.SetVStop((EFF_RPUP_DY[1] - EFF_RPUP_DY[0]) * 1000, EFF_RPUP_TIME[0]);
            float b = (float)game.GameUtil.SetAStop((EFF_RPUP_DY[1] - EFF_RPUP_DY[0]) * 1000, EFF_RPUP_TIME[0]);
            var vector = effect_;
            // Kind 5 layout: position, rId, value, then the two motion terms from the RPUP tables.
            int[] objs = { 5, 0, sx, sy, rId, value, (int)a, (int)b };
            vector.AddElement(objs);
        }

        public void AddEffectMoneyUp(int sx, int sy, int value) {
            float a = (float)game.GameUtil.SetVStop((EFF_MONEYUP_DY[1] - EFF_MONEYUP_DY[0]) * 1000, EFF_MONEYUP_TIME[0]);
            float b = (float)game.GameUtil.SetAStop((EFF_MONEYUP_DY[1] - EFF_MONEYUP_DY[0]) * 1000, EFF_MONEYUP_TIME[0]);
            var vector = effect_;
            // Kind 6 layout: position, value, then the two motion terms from the MONEYUP tables.
            int[] objs = { 6, 0, sx, sy, value, (int)a, (int)b };
            vector.AddElement(objs);
        }
    }
}
