/*
 * Adds PowerPoint ribbon handlers that reposition selected shapes, turn solid shape fills into
 * theme colors, and open theme-related windows and folders. Every handler reads the live selection
 * from app.ActiveWindow.Selection and changes the shapes in place; most use the child range when
 * shapes are selected inside a group. Align_Click also reads AppLastSelectionShapes and
 * AppSelectionShapes, which are kept elsewhere in the partial class, so its result depends on what
 * was selected earlier. The theme-color handler checks the whole selection first and asks for a
 * save path before it changes any theme slot, so a rejected selection or a cancelled dialog leaves
 * the presentation as it was.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using MiriRen._02BLL;
using MiriRen._03MyClass;
using MiriRen.Properties;
using log4net;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using MsoShapeType = Microsoft.Office.Core.MsoShapeType;
using Newtonsoft.Json;
using Melvinia.Libs;

namespace MiriRen
{
    public partial class MiriRenRibbon : RibbonBase
    {
        #region 对齐工具

        /// <summary>
        /// Aligns shapes to a reference box and picks the edge from the clicked button's Label, so
        /// renaming a button's label turns its click into a no-op. With shapes selected, the box is
        /// the first shape in the range, or the bounds of all AppLastSelectionShapes when
        /// cbAlignByHistory is checked and that list is not empty. With slides selected, the first
        /// shape in AppSelectionShapes supplies both the box and the z-order slot of the shape to
        /// move on each slide.
        /// </summary>
        private void Align_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection selection = app.ActiveWindow.Selection;
            if (selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                ShapeRange shapeRange = selection.ShapeRange;
                // Shapes selected inside a group are aligned within the group instead of moving
                // the group as a whole.
                if (selection.HasChildShapeRange) shapeRange = selection.ChildShapeRange;
                // PowerPoint collections are 1-based, so index 1 is the first selected shape. By
                // default it is the reference and does not move. For example, Left 100 and Width
                // 50 give rightMost 150 and centerHorizontal 125.
                var firstShape = shapeRange[1];
                float leftMost = firstShape.Left;
                float rightMost = firstShape.Left + firstShape.Width;
                float centerHorizontal = (leftMost + rightMost) / 2;
                float topMost = firstShape.Top;
                float bottomMost = firstShape.Top + firstShape.Height;
                float centerVertical = (topMost + bottomMost) / 2;

                if (cbAlignByHistory.Checked)
                {
                    if (AppLastSelectionShapes.Count > 0)
                    {
                        // History mode takes the bounding box of every remembered shape: the
                        // smallest left and top and the largest right and bottom edges.
                        leftMost = AppLastSelectionShapes.Select(s => s.Left).Min();
                        rightMost = AppLastSelectionShapes.Select(s => s.Left + s.Width).Max();
                        centerHorizontal = (leftMost + rightMost) / 2;
                        topMost = AppLastSelectionShapes.Select(s => s.Top).Min();
                        bottomMost = AppLastSelectionShapes.Select(s => s.Top + s.Height).Max();
                        centerVertical = (topMost + bottomMost) / 2;
                    }
                }
                RibbonButton btn = sender as RibbonButton;
                switch (btn.Label)
                {
                    case "左对齐":
                        for (int i = 1; i <= shapeRange.Count; i++)
                        {
                            shapeRange[i].Left = leftMost;
                        }
                        break;
                    case "左右居中":
                        for (int i = 1; i <= shapeRange.Count; i++)
                        {
                            // Centers each shape on the reference center line. With center 125, a
                            // shape of width 20 gets Left 115.
                            shapeRange[i].Left = centerHorizontal - shapeRange[i].Width / 2;
                        }
                        break;
                    case "右对齐":
                        for (int i = 1; i <= shapeRange.Count; i++)
                        {
                            // Puts the right edge on rightMost. With rightMost 150, a shape of
                            // width 30 gets Left 120.
                            shapeRange[i].Left = rightMost - shapeRange[i].Width;
                        }
                        break;
                    case "顶对齐":
                        for (int i = 1; i <= shapeRange.Count; i++)
                        {
                            shapeRange[i].Top = topMost;
                        }
                        break;
                    case "上下居中":
                        for (int i = 1; i <= shapeRange.Count; i++)
                        {
                            shapeRange[i].Top = centerVertical - shapeRange[i].Height / 2;
                        }
                        break;
                    case "底对齐":
                        for (int i = 1; i <= shapeRange.Count; i++)
                        {
                            shapeRange[i].Top = bottomMost - shapeRange[i].Height;
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                if (AppSelectionShapes.Count > 0)
                {
                    // Slide mode uses the first remembered shape as the template. Its
                    // ZOrderPosition picks the matching shape on each selected slide.
                    Microsoft.Office.Interop.PowerPoint.Shape shapeTemplate = AppSelectionShapes[0];
                    float leftMost = shapeTemplate.Left;
                    float rightMost = shapeTemplate.Left + shapeTemplate.Width;
                    float centerHorizontal = (leftMost + rightMost) / 2;
                    float topMost = shapeTemplate.Top;
                    float bottomMost = shapeTemplate.Top + shapeTemplate.Height;
                    float centerVertical = (topMost + bottomMost) / 2;

                    int pos = shapeTemplate.ZOrderPosition;

                    RibbonButton btn = sender as RibbonButton;
                    switch (btn.Label)
                    {
                        case "左对齐":
                            foreach (Microsoft.Office.Interop.PowerPoint.Slide item in selection.SlideRange)
                            {
                                if (item.Shapes.Count == 0) continue;
                                // Slides with fewer shapes than pos use their topmost shape.
                                // Because pos is overwritten, the lower value carries over to the
                                // slides after it. With pos 5 and a slide of 3 shapes, pos becomes
                                // 3 for the rest of the loop.
                                pos = item.Shapes.Count < pos ? item.Shapes.Count : pos;
                                item.Shapes[pos].Left = leftMost;
                            }
                            break;
                        case "左右居中":
                            foreach (Microsoft.Office.Interop.PowerPoint.Slide item in selection.SlideRange)
                            {
                                if (item.Shapes.Count == 0) continue;
                                pos = item.Shapes.Count < pos ? item.Shapes.Count : pos;
                                item.Shapes[pos].Left = centerHorizontal - item.Shapes[pos].Width / 2;
                            }
                            break;
                        case "右对齐":
                            foreach (Microsoft.Office.Interop.PowerPoint.Slide item in selection.SlideRange)
                            {
                                if (item.Shapes.Count == 0) continue;
                                pos = item.Shapes.Count < pos ? item.Shapes.Count : pos;
                                item.Shapes[pos].Left = rightMost - item.Shapes[pos].Width;
                            }
                            break;
                        case "顶对齐":
                            foreach (Microsoft.Office.Interop.PowerPoint.Slide item in selection.SlideRange)
                            {
                                if (item.Shapes.Count == 0) continue;
                                pos = item.Shapes.Count < pos ? item.Shapes.Count : pos;
                                item.Shapes[pos].Top = topMost;
                            }
                            break;
                        case "上下居中":
                            foreach (Microsoft.Office.Interop.PowerPoint.Slide item in selection.SlideRange)
                            {
                                if (item.Shapes.Count == 0) continue;
                                pos = item.Shapes.Count < pos ? item.Shapes.Count : pos;
                                item.Shapes[pos].Top = centerVertical - item.Shapes[pos].Height / 2;
                            }
                            break;
                        case "底对齐":
                            foreach (Microsoft.Office.Interop.PowerPoint.Slide item in selection.SlideRange)
                            {
                                if (item.Shapes.Count == 0) continue;
                                pos = item.Shapes.Count < pos ? item.Shapes.Count : pos;
                                item.Shapes[pos].Top = bottomMost - item.Shapes[pos].Height;
                            }
                            break;
                        default:
                            break;
                    }
                }
                else if (cbAlignBySelection.Checked)
                {
                    // Shows a message only when there is no remembered shape and
                    // cbAlignBySelection is checked; otherwise the click does nothing.
                    MessageBox.Show("选中了幻灯片，请检查是否要对齐到历史");
                }
            }
        }

        /// <summary>
        /// Lines the shapes up left to right in selection order, each one starting at the right
        /// edge of the one before. The first shape stays put. For example, shapes at Left 10 with
        /// Width 40 then Width 30 put the second at 50 and the third at 80.
        /// </summary>
        private void btnAlignLeftRight_Click(object sender, RibbonControlEventArgs e)
        {
            var selection = app.ActiveWindow.Selection;
            if (selection.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择要对齐的对象");
                return;
            }
            else
            {
                var shps = selection.ShapeRange;
                // Uses the shapes inside a group when they are selected, the same as Align_Click.
                if (selection.HasChildShapeRange) shps = selection.ChildShapeRange;
                for (int i = 2; i <= shps.Count; i++)
                {
                    shps[i].Left = shps[i - 1].Left + shps[i - 1].Width;
                }
            }
        }

        /// <summary>
        /// Stacks the shapes top to bottom in selection order, each one starting at the bottom edge
        /// of the one before. Only the vertical position changes, and the first shape stays put.
        /// </summary>
        private void btnAlignTopBottom_Click(object sender, RibbonControlEventArgs e)
        {
            var selection = app.ActiveWindow.Selection;
            if (selection.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择要对齐的对象");
                return;
            }
            else
            {
                var shps = selection.ShapeRange;
                if (selection.HasChildShapeRange) shps = selection.ChildShapeRange;
                for (int i = 2; i <= shps.Count; i++)
                {
                    shps[i].Top = shps[i - 1].Top + shps[i - 1].Height;
                }
            }
        }

        /// <summary>
        /// Spaces each shape from the one before by a fraction of that shape's width. The fraction
        /// comes from the user setting alignDivideCount. With divide 2, a shape at Left 0 and Width
        /// 100 puts the next shape at Left 50.
        /// </summary>
        private void btnAlignLeftDivided_Click(object sender, RibbonControlEventArgs e)
        {
            var selection = app.ActiveWindow.Selection;
            if (selection.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择形状对象");
            }
            else
            {
                int divide = Settings.Default.alignDivideCount;
                List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                // Reads the top-level ShapeRange, not a child range, and copies it into a 0-based
                // list. The loop therefore starts at index 1, and the first shape stays as the
                // anchor.
                selection.ShapeRange.Foreach(s => shapes.Add(s));
                for (int i = 1; i < shapes.Count; i++)
                {
                    // Width is a float, so dividing by the int setting gives a fractional offset
                    // and not a truncated one.
                    shapes[i].Left = shapes[i - 1].Left + shapes[i - 1].Width / divide;
                }
            }
        }

        /// <summary>
        /// Does the same as btnAlignLeftDivided_Click but vertically, stepping each shape down by
        /// the previous shape's height divided by alignDivideCount.
        /// </summary>
        private void btnAlignTopDivided_Click(object sender, RibbonControlEventArgs e)
        {
            var selection = app.ActiveWindow.Selection;
            if (selection.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择形状对象");
            }
            else
            {
                int divide = Settings.Default.alignDivideCount;
                List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                selection.ShapeRange.Foreach(s => shapes.Add(s));
                for (int i = 1; i < shapes.Count; i++)
                {
                    shapes[i].Top = shapes[i - 1].Top + shapes[i - 1].Height / divide;
                }
            }
        }

        /// <summary>
        /// Moves each selected top-level shape to the slide's top-left corner at (0,0). Any other
        /// selection type is ignored without a message.
        /// </summary>
        private void button62_Click(object sender, RibbonControlEventArgs e)
        {
            var selection = app.ActiveWindow.Selection;
            if (selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in selection.ShapeRange)
                {
                    shape.Left = 0;
                    shape.Top = 0;
                }
            }
        }


        /// <summary>
        /// Hands the work to AnimMethod.ShpToPathAnimWithR. "完成" shows only when the call returns
        /// without an exception; any exception is caught and replaced by one generic error message.
        /// </summary>
        private void btnShp2PathAnimWithR_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                _02BLL.AnimMethod.ShpToPathAnimWithR();
                MessageBox.Show("完成");
            }
            catch (Exception)
            {
                MessageBox.Show("过程中出错");
            }
        }

        #endregion

        #region 主题色工具

        /// <summary>
        /// Writes the fill colors of up to twelve selected solid shapes into the master's theme
        /// color slots, relinks each shape to its slot, and saves the scheme as an XML file.
        /// </summary>
        private void button84_Click(object sender, RibbonControlEventArgs e)
        {
            List<Microsoft.Office.Interop.PowerPoint.Shape> solidShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            var selection = app.ActiveWindow.Selection;
            if (selection.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择矢量形状后进行此操作");
                return;
            }
            var shapes = selection.ShapeRange;
            if (selection.HasChildShapeRange)
            {
                shapes = selection.ChildShapeRange;
            }
            // Checks the whole selection before changing anything: any shape that is not an
            // autoshape or freeform, or whose fill is not solid, stops the handler with a message
            // before the theme is touched.
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
            {
                if (shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform)
                {
                    if (shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                    {
                        solidShapes.Add(shape);
                    }
                    else
                    {
                        MessageBox.Show("选择的形状中包含非纯色填充");
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("选择的形状中包含非矢量形状");
                    return;
                }
            }

            // Slot order sets which shape feeds which slot: the first shape goes to Accent1, the
            // seventh to Dark1, and the twelfth to FollowedHyperlink. Shapes after the twelfth are
            // ignored.
            List<Microsoft.Office.Core.MsoThemeColorSchemeIndex> themeSlots = new List<Microsoft.Office.Core.MsoThemeColorSchemeIndex>()
            {
                Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent1,
                Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent2,
                Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent3,
                Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent4,
                Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent5,
                Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent6,
                Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeDark1,
                Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeLight1,
                Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeDark2,
                Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeLight2,
                Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeHyperlink,
                Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeFollowedHyperlink,
            };
            var presentation = app.ActivePresentation;
            var slideMaster = presentation.SlideMaster;
            // The theme of the presentation's slide master is the one changed and saved.
            var themeColorScheme = slideMaster.Theme.ThemeColorScheme;

            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Builds the per-user folder under ApplicationData where the save dialog opens for new
            // theme color files.
            folderPath += "\\Microsoft\\Templates\\Document Themes\\Theme Colors";
            //主题颜色文件路径
            string colorFilePath = string.Empty;
            var backupOption = (BackupOption)Settings.Default.newThemeColorBackupOption;
            // Only with the Delete backup option is an existing custom scheme file name looked up
            // for reuse. If that lookup returns empty, or another option is set, the user is asked
            // for a new path.
            if (backupOption == BackupOption.Delete)
            {
                colorFilePath = MyMethod.GetCustomThemeColorSchemeName(themeColorScheme);
            }

            //若没有，弹出文件保存对话框
            if (colorFilePath == string.Empty)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.InitialDirectory = folderPath;
                var dt = DateTime.Now;
                // Pads month, day, hour, minute and second to two digits, so 9 becomes "09" and
                // the default name sorts in time order.
                string month = dt.Month < 10 ? "0" + dt.Month : dt.Month.ToString();
                string day = dt.Day < 10 ? "0" + dt.Day : dt.Day.ToString();
                string hour = dt.Hour < 10 ? "0" + dt.Hour : dt.Hour.ToString();
                string minute = dt.Minute < 10 ? "0" + dt.Minute : dt.Minute.ToString();
                string second = dt.Second < 10 ? "0" + dt.Second : dt.Second.ToString();
                string dtstr = $"{dt.Year}{month}{day}-{hour}{minute}{second}";
                sfd.FileName = "MiriRen保存的主题色-" + dtstr + ".xml";
                var ans = sfd.ShowDialog();
                if (ans == DialogResult.OK)
                {
                    colorFilePath = sfd.FileName;
                }
                else
                {
                    // Cancelling the dialog returns before any slot is assigned, so the theme and
                    // the shapes are left unchanged.
                    return;
                }
            }
            //开始赋值
            for (int i = 0; i < solidShapes.Count && i < themeSlots.Count; i++)
            {
                // Copies the shape's RGB into the theme slot first, then binds the shape's fill to
                // that slot, so the shape keeps its visible color but now follows the theme.
                themeColorScheme.Colors(themeSlots[i]).RGB = solidShapes[i].Fill.ForeColor.RGB;
                // The scheme index is converted to a theme color index by its integer value, so
                // the slot the shape links to is the theme color index with the same number.
                solidShapes[i].Fill.ForeColor.ObjectThemeColor = (Microsoft.Office.Core.MsoThemeColorIndex)Convert.ToInt32(themeSlots[i]);
            }
            // Saves the updated scheme to the chosen path. This happens only after every slot in
            // range has been assigned.
            themeColorScheme.Save(colorFilePath);

            MessageBox.Show("保存成功");
        }

        /// <summary>
        /// Opens the per-user Document Themes folder, the parent of the Theme Colors folder used
        /// above, with Process.Start.
        /// </summary>
        private void btnThemeFolder_Click(object sender, RibbonControlEventArgs e)
        {
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            folderPath += "\\Microsoft\\Templates\\Document Themes";
            Process.Start(folderPath);
        }

        /// <summary>
        /// Creates a ThemeColorSchemeSet window for the clicked button and shows it modeless, owned
        /// by the window that MyAssembly.OwnerWindow returns for PowerPoint's main window handle.
        /// </summary>
        private void button85_Click(object sender, RibbonControlEventArgs e)
        {
            ThemeColorSchemeSet tcsset = null;
            if (tcsset == null || tcsset.IsDisposed)
            {
                tcsset = new ThemeColorSchemeSet((RibbonButton)sender);
                var win = MyAssembly.OwnerWindow(Process.GetCurrentProcess().MainWindowHandle);
                tcsset.Show(win);
            }
        }

        /// <summary>
        /// Creates a ChangeColor2ThemeColor window for the clicked button and shows it modeless,
        /// owned the same way as the ThemeColorSchemeSet window.
        /// </summary>
        private void button86_Click(object sender, RibbonControlEventArgs e)
        {
            ChangeColor2ThemeColor cctc = null;
            if (cctc == null || cctc.IsDisposed)
            {
                cctc = new ChangeColor2ThemeColor((RibbonButton)sender);
                var win = MyAssembly.OwnerWindow(Process.GetCurrentProcess().MainWindowHandle);
                cctc.Show(win);
            }
        }

        /// <summary>
        /// Hands the whole operation to ThemeColorTable.ChangeColorToThemeColor and passes nothing
        /// from the ribbon.
        /// </summary>
        private void button87_Click(object sender, RibbonControlEventArgs e)
        {
            ThemeColorTable.ChangeColorToThemeColor();
        }


        #endregion

        #region 其他

        private void button97_Click(object sender, RibbonControlEventArgs e)
        {
        }

        /// <summary>
        /// Calls ShapeMethod.UniformlyDistribution with false and the "center" anchor; it differs
        /// from button28_Click_1 only in that first argument.
        /// </summary>
        private void button98_Click(object sender, RibbonControlEventArgs e)
        {
            ShapeMethod.UniformlyDistribution(false, "center");
        }

        /// <summary>
        /// Calls ShapeMethod.UniformlyDistribution with true and the "center" anchor.
        /// </summary>
        private void button28_Click_1(object sender, RibbonControlEventArgs e)
        {
            ShapeMethod.UniformlyDistribution(true, "center");
        }

        /// <summary>
        /// Calls ShapeMethod.UniformlyDistribution with true, as button28_Click_1 does, but with
        /// the "lefttop" anchor in place of "center".
        /// </summary>
        private void btnAlongLineLefttop_Click(object sender, RibbonControlEventArgs e)
        {
            ShapeMethod.UniformlyDistribution(true, "lefttop");
        }

        #endregion
    }
}
