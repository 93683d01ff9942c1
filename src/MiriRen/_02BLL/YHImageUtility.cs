/*
 * Builds one composite image from several image files laid out in a grid, with an optional
 * full-width cover image on the first row, the last row, or both, and measures the transparent
 * borders of a bitmap. Merge loads every file, derives all cell sizes from the first image's
 * aspect ratio, sizes the canvas, draws the images in order, then disposes the sources.
 * GetBitmapMargin scans a bitmap's pixels from each requested edge inward and reports how many
 * nearly transparent rows or columns lie on that side.
 */
using MiriRen._03DAL;
using System.Collections.Generic;
using System.Drawing;

namespace MiriRen._02BLL
{
    /// <summary>
    /// 图片工具类
    /// </summary>
    public static class YHImageUtility
    {
        /// <summary>
        /// 多图合并图像
        /// </summary>
        /// <param name="imageFileNames">图像文件列表</param>
        /// <param name="param">合并参数对象</param>
        public static Image Merge(string[] imageFileNames, JoinMixedParams param)
        {
            // An empty list yields null before any file is opened, so callers must handle a null
            // result.
            if (imageFileNames.Length == 0)
            {
                return null;
            }
            // Every file is loaded up front because the first bitmap's size drives the layout of
            // all cells.
            List<Bitmap> bitmaps = new List<Bitmap>();
            foreach (string imageFileName in imageFileNames)
            {
                Bitmap bitmap = new Bitmap(imageFileName);
                bitmaps.Add(bitmap);
            }
            int col = 0;
            int cellWidth = 0;
            int cellHeight = 0;
            int normalCellWidth = 0;
            int normalCellHeight = 0;
            int resHeight = 0;
            // Plain grid with no covers. Example: _resWidth 1000, _margin 20, _spacing 10,
            // _widthNum 3 gives cell width (1000-40-20)/3 = 313 by integer division, leaving 1
            // pixel unused; a 600x400 first image gives cell height 313*400/600 = 208; 7 images in
            // 3 rows give height 10*2 + 208*3 + 40 = 684.
            if (!param._hasForeCover && !param._hasBackCover)
            {
                double num1 = imageFileNames.Length * 1.0 / param._widthNum;
                // col is the count of stacked rows, as its use in resHeight shows, taken from
                // YHMath.Ceiling of images per row.
                col = YHMath.Ceiling(num1);
                normalCellWidth = (param._resWidth - param._margin * 2 - param._spacing * (param._widthNum - 1)) / param._widthNum;
                // Every cell uses the first image's aspect ratio, so images with other proportions
                // are stretched to fit.
                normalCellHeight = normalCellWidth * bitmaps[0].Height / bitmaps[0].Width;
                cellWidth = normalCellWidth;
                cellHeight = normalCellHeight;
                resHeight = param._spacing * (col - 1) + normalCellHeight * col + param._margin * 2;
            }
            else if (param._hasForeCover && param._hasBackCover)
            {
                // Both covers: the first and last images are excluded from the grid and each gets
                // its own full-width row, hence the +2 rows.
                double num2 = (imageFileNames.Length - 2) * 1.0 / param._widthNum;
                col = (YHMath.Ceiling(num2)) + 2;
                cellWidth = param._resWidth - param._margin * 2;
                cellHeight = cellWidth * bitmaps[0].Height / bitmaps[0].Width;
                normalCellWidth = (param._resWidth - param._margin * 2 - param._spacing * (param._widthNum - 1)) / param._widthNum;
                normalCellHeight = normalCellWidth * bitmaps[0].Height / bitmaps[0].Width;
                resHeight = param._spacing * (col - 1) + cellHeight * 2 + normalCellHeight * (col - 2) + param._margin * 2;
            }
            else
            {
                // Exactly one cover, either front or back; both cases share this sizing because
                // each adds one full-width row.
                double num2 = (imageFileNames.Length - 1) * 1.0 / param._widthNum;
                col = (YHMath.Ceiling(num2)) + 1;
                cellWidth = param._resWidth - param._margin * 2;
                cellHeight = cellWidth * bitmaps[0].Height / bitmaps[0].Width;
                normalCellWidth = (param._resWidth - param._margin * 2 - param._spacing * (param._widthNum - 1)) / param._widthNum;
                normalCellHeight = normalCellWidth * bitmaps[0].Height / bitmaps[0].Width;
                resHeight = param._spacing * (col - 1) + cellHeight + normalCellHeight * (col - 1) + param._margin * 2;
            }

            // The returned bitmap belongs to the caller; _backColor fills any area no image
            // covers, such as empty slots in a short last row.
            Bitmap resBitMap = new Bitmap(param._resWidth, resHeight);
            Graphics graph = Graphics.FromImage(resBitMap);
            graph.FillRectangle(new SolidBrush(param._backColor), 0, 0, param._resWidth, resHeight);
            int x = param._margin;
            int y = param._margin;
            if (!param._hasForeCover && !param._hasBackCover)
            {
                for (int i = 0; i <= bitmaps.Count - 1; i++)
                {
                    graph.DrawImage(bitmaps[i], x, y, normalCellWidth, normalCellHeight);
                    // After every _widthNum images, x returns to the margin and y moves down one
                    // cell plus spacing.
                    if ((i + 1) % param._widthNum != 0)
                    {
                        x = x + normalCellWidth + param._spacing;
                    }
                    else
                    {
                        x = param._margin;
                        y = y + normalCellHeight + param._spacing;
                    }
                }
            }
            else if (param._hasForeCover && param._hasBackCover)
            {
                // The front cover spans the full inner width at the top-left margin.
                graph.DrawImage(bitmaps[0], x, y, cellWidth, cellHeight);
                int i = 1;
                x = param._margin;
                y = y + cellHeight + param._spacing;

                // Grid images here are numbered from 1, so i % _widthNum itself marks the end of a
                // row, without the +1 used in the loops that start at 0.
                while (i <= bitmaps.Count - 2)
                {
                    graph.DrawImage(bitmaps[i], x, y, normalCellWidth, normalCellHeight);
                    if (i % param._widthNum != 0)
                    {
                        x = x + normalCellWidth + param._spacing;
                    }
                    else
                    {
                        x = param._margin;
                        y = y + normalCellHeight + param._spacing;
                    }
                    i++;
                }
                x = param._margin;
                // The back cover is pinned to the bottom margin by computing y from resHeight,
                // independent of where the grid ended.
                y = resHeight - param._margin - cellHeight;
                // When the loop ends, i equals bitmaps.Count - 1, so this draws the last image.
                graph.DrawImage(bitmaps[i], x, y, cellWidth, cellHeight);
            }
            else if (param._hasForeCover)
            {
                graph.DrawImage(bitmaps[0], x, y, cellWidth, cellHeight);
                int i = 1;
                x = param._margin;
                y = y + cellHeight + param._spacing;
                while (i <= bitmaps.Count - 1)
                {
                    graph.DrawImage(bitmaps[i], x, y, normalCellWidth, normalCellHeight);
                    if (i % param._widthNum != 0)
                    {
                        x = x + normalCellWidth + param._spacing;
                    }
                    else
                    {
                        x = param._margin;
                        y = y + normalCellHeight + param._spacing;
                    }
                    i++;
                }
            }
            else
            {
                // Back cover only: every image except the last fills the grid from index 0.
                for (int i = 0; i <= bitmaps.Count - 2; i++)
                {
                    graph.DrawImage(bitmaps[i], x, y, normalCellWidth, normalCellHeight);
                    if ((i + 1) % param._widthNum != 0)
                    {
                        x = x + normalCellWidth + param._spacing;
                    }
                    else
                    {
                        x = param._margin;
                        y = y + normalCellHeight + param._spacing;
                    }
                }
                x = param._margin;
                y = resHeight - param._margin - cellHeight;
                graph.DrawImage(bitmaps[bitmaps.Count - 1], x, y, cellWidth, cellHeight);
            }
            // Disposing the sources releases the images loaded from files, including their file
            // handles; the composite no longer needs them once drawn.
            for (int i = bitmaps.Count - 1; i >= 0; i--)
            {
                bitmaps[i].Dispose();
            }

            return resBitMap;
        }

        /// <summary>
        /// Each enabled side yields the count of pixel columns or rows at that edge whose every
        /// pixel has alpha at or below the threshold; a pixel with alpha exactly 128 counts as
        /// transparent by default. Disabled sides are not scanned.
        /// </summary>
        public static BitmapMargin GetBitmapMargin(Bitmap bitmap, int alpha = 128, bool left = true, bool top = true, bool right = true, bool bottom = true)
        {
            BitmapMargin bitmapMargin = new BitmapMargin();
            // x and y live outside the loops so the outer loop can tell from them whether the
            // inner loop stopped early on a visible pixel.
            int x = 0, y = 0;
            if (left)
            {
                // Columns are scanned left to right; the first column holding any pixel above the
                // threshold gives Left.
                for (x = 0; x < bitmap.Width; x++)
                {
                    for (y = 0; y < bitmap.Height; y++)
                    {
                        if (bitmap.GetPixel(x, y).A > alpha)
                        {
                            bitmapMargin.Left = x;
                            break;
                        }
                    }
                    // y below Height means the inner loop broke on a hit, so the scan ends;
                    // otherwise the column was fully transparent and the next one is tried.
                    if (y < bitmap.Height)
                    {
                        break;
                    }
                }
            }
            if (top)
            {
                // Rows are scanned top to bottom the same way; here x signals a hit.
                for (y = 0; y < bitmap.Height; y++)
                {
                    for (x = 0; x < bitmap.Width; x++)
                    {
                        if (bitmap.GetPixel(x, y).A > alpha)
                        {
                            bitmapMargin.Top = y;
                            break;
                        }
                    }
                    if (x < bitmap.Width)
                    {
                        break;
                    }
                }
            }
            if (right)
            {
                for (x = bitmap.Width - 1; x >= 0; x--)
                {
                    for (y = 0; y < bitmap.Height; y++)
                    {
                        if (bitmap.GetPixel(x, y).A > alpha)
                        {
                            // Example: width 100 and rightmost visible column 89 give Right = 100
                            // - 89 - 1 = 10.
                            bitmapMargin.Right = bitmap.Width - x - 1;
                            break;
                        }
                    }
                    if (y < bitmap.Height)
                    {
                        break;
                    }
                }
            }
            if (bottom)
            {
                for (y = bitmap.Height - 1; y >= 0; y--)
                {
                    for (x = 0; x < bitmap.Width; x++)
                    {
                        if (bitmap.GetPixel(x, y).A > alpha)
                        {
                            // Example: height 50 and lowest visible row 44 give Bottom = 50 - 44 -
                            // 1 = 5.
                            bitmapMargin.Bottom = bitmap.Height - y - 1;
                            break;
                        }
                    }
                    if (x < bitmap.Width)
                    {
                        break;
                    }
                }
            }
            // A side that is disabled or has no pixel above the threshold keeps whatever value
            // BitmapMargin starts with.
            return bitmapMargin;
        }
    }
}
