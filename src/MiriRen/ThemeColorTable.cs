/*
 * Links shape colours to the nearest of the presentation's twelve theme colours. The public entry
 * point handles fill and line only. The internal overload checks that shapes are selected, reads
 * the twelve slide-master scheme colours once and passes them with the flags to Link, which walks
 * the shapes and recurses into groups. For each fill, line or text colour that qualifies, Nearest
 * picks the slot at the smallest squared RGB distance, and the colour is set to that theme colour
 * index.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using MiriRen._02BLL;

namespace MiriRen
{
    /// <summary>
    /// 主题色表：演示文稿主题的12个颜色槽，以及把形状颜色链接到最接近的主题色。
    /// </summary>
    public static class ThemeColorTable
    {
        /// <summary>12个主题色槽的名称，顺序同MsoThemeColorSchemeIndex（1-12）。</summary>
        internal static readonly string[] SlotNames =
        {
            "文字/背景 - 深色 1", "文字/背景 - 浅色 1", "文字/背景 - 深色 2", "文字/背景 - 浅色 2",
            "着色 1", "着色 2", "着色 3", "着色 4", "着色 5", "着色 6", "超链接", "已访问的超链接"
        };

        /// <summary>
        /// 把选中形状的填充色和线条色链接到最接近的主题色。
        /// </summary>
        public static void ChangeColorToThemeColor()
        {
            ChangeColorToThemeColor(true, true, false);
        }

        /// <summary>
        /// 把选中形状的填充、线条、文字颜色（按参数）链接到最接近的主题色。
        /// </summary>
        internal static void ChangeColorToThemeColor(bool fill, bool line, bool font)
        {
            var app = Globals.ThisAddIn.Application;
            Selection sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择形状");
                return;
            }
            ThemeColorScheme scheme = app.ActivePresentation.SlideMaster.Theme.ThemeColorScheme;
            int[] themeColors = new int[12];
            for (int i = 0; i < 12; i++)
                themeColors[i] = scheme.Colors((MsoThemeColorSchemeIndex)(i + 1)).RGB;
            // When the selection is inside a group, only the selected child shapes are processed,
            // not the whole group.
            Link(sel.HasChildShapeRange ? sel.ChildShapeRange : sel.ShapeRange, themeColors, fill, line, font);
        }

        private static void Link(System.Collections.IEnumerable shapes, int[] themeColors, bool fill, bool line, bool font)
        {
            foreach (Shape shape in shapes)
            {
                if (shape.Type == MsoShapeType.msoGroup)
                {
                    Link(shape.GroupItems, themeColors, fill, line, font);
                    continue;
                }
                // A fill is linked only when it is visible and solid, and line shapes and pictures
                // are skipped for fill.
                if (fill && shape.Type != MsoShapeType.msoLine && shape.Type != MsoShapeType.msoPicture
                    && shape.Fill.Visible == MsoTriState.msoTrue && shape.Fill.Type == MsoFillType.msoFillSolid)
                    shape.Fill.ForeColor.ObjectThemeColor = Nearest(shape.Fill.ForeColor.RGB, themeColors);
                if (line && shape.Line.Visible == MsoTriState.msoTrue)
                    shape.Line.ForeColor.ObjectThemeColor = Nearest(shape.Line.ForeColor.RGB, themeColors);
                if (font && shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
                {
                    ColorFormat color = shape.TextFrame.TextRange.Font.Color;
                    color.ObjectThemeColor = Nearest(color.RGB, themeColors);
                }
            }
        }

        /// <summary>
        /// 与rgb距离最近（相同则为0）的主题色槽；MsoThemeColorIndex与MsoThemeColorSchemeIndex的1-12编号相同。
        /// </summary>
        private static MsoThemeColorIndex Nearest(int rgb, int[] themeColors)
        {
            int[] c = MyConvert.GetR_G_B(rgb);
            int best = 0;
            long bestDistance = long.MaxValue;
            for (int i = 0; i < themeColors.Length; i++)
            {
                int[] t = MyConvert.GetR_G_B(themeColors[i]);
                // This is the squared Euclidean distance in RGB, and no square root is needed just
                // to compare distances. Example: (200,10,10) against slot (255,0,0) gives
                // 3025+100+100=3225, and against (192,0,0) it gives 64+100+100=264, so the second
                // slot wins.
                long d = (long)(c[0] - t[0]) * (c[0] - t[0]) + (c[1] - t[1]) * (c[1] - t[1]) + (c[2] - t[2]) * (c[2] - t[2]);
                // The strict comparison keeps the lowest slot when two distances tie.
                if (d < bestDistance)
                {
                    bestDistance = d;
                    best = i;
                }
            }
            // Maps the array index 0-11 back to theme index 1-12.
            return (MsoThemeColorIndex)(best + 1);
        }
    }
}
