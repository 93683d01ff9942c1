/*
 * Ribbon handlers for one part of the add-in's ribbon class. They act on the active PowerPoint
 * window's selection or current slide: cutting shapes into a grid of pieces, restacking shapes,
 * selecting the layers between two shapes, switching text orientation, blanking slide layouts, and
 * moving shapes to or from the slide layout. The grid size typed into the rows and columns boxes
 * is validated and saved to user settings, and the cut button reads it back from those boxes.
 * Vector shapes are cut by intersecting copies with invisible cell rectangles through MergeShape2;
 * everything else is cut by cropping a pasted PNG copy. Both restacking handlers use the same
 * method: collect the shapes' current z positions, sort them, and assign those slots back in a new
 * order.
 */
using MiriRen._01UI;
using MiriRen._02BLL;
using MiriRen._03MyClass;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using System;
using System.Collections.Generic;
using System.Linq;
using mso = Microsoft.Office.Core;
using ppt = Microsoft.Office.Interop.PowerPoint;
using win = System.Windows.Forms;
namespace MiriRen
{
    public partial class MiriRenRibbon
    {
        #region 裁切图片
        /// <summary>
        /// Accepts only whole numbers of at least 1. An accepted value is written back in
        /// normalized form and saved, so "03" becomes "3" and is stored as 3. Text like "0" or
        /// "abc" is replaced by the last saved row count.
        /// </summary>
        private void cmbRows_TextChanged(object sender, RibbonControlEventArgs e)  //行数
        {
            int rows = 0;
            if (Int32.TryParse(this.cmbRows.Text, out rows))
            {
                if (rows >= 1)
                {
                    this.cmbRows.Text = rows.ToString();
                    Properties.Settings.Default.cutRowsCount = rows;
                    Properties.Settings.Default.Save();
                }
                else
                {
                    this.cmbRows.Text = Properties.Settings.Default.cutRowsCount.ToString();
                }
            }
            else
            {
                this.cmbRows.Text = Properties.Settings.Default.cutRowsCount.ToString();
            }
        }
        /// <summary>
        /// Same validation as the rows box, applied to the column count and its own setting: parsed
        /// values below 1 and unparsable text both fall back to the saved column count.
        /// </summary>
        private void cmbColumns_TextChanged(object sender, RibbonControlEventArgs e)  //列数
        {
            int columns = 0;
            if (Int32.TryParse(this.cmbColumns.Text, out columns))
            {
                if (columns >= 1)
                {
                    this.cmbColumns.Text = columns.ToString();
                    Properties.Settings.Default.cutColumnsCount = columns;
                    Properties.Settings.Default.Save();
                }
                else
                {
                    this.cmbColumns.Text = Properties.Settings.Default.cutColumnsCount.ToString();
                }
            }
            else
            {
                this.cmbColumns.Text = Properties.Settings.Default.cutColumnsCount.ToString();
            }
        }
        /// <summary>
        /// Cuts every selected shape into rows × columns pieces, then hides, deletes or keeps the
        /// originals according to the saved backup option, and finally leaves only the new pieces
        /// selected.
        /// </summary>
        private void btnCutPic_Click(object sender, RibbonControlEventArgs e)
        {
            ppt.Selection selection = app.ActiveWindow.Selection;
            Slide sld = app.ActiveWindow.View.Slide;
            if (selection.Type != PpSelectionType.ppSelectionShapes)
            {
                win.MessageBox.Show("请选择一张图片");
                return;
            }
            List<ppt.Shape> shapes = new List<Shape>();
            foreach (ppt.Shape shape in selection.ShapeRange)
            {
                shapes.Add(shape);
            }
            if (shapes.Count == 0)
            {
                win.MessageBox.Show("请选择要裁切的对象");
                return;
            }
            try
            {
                List<ppt.Shape> shapesList = new List<ppt.Shape>();
                shapesList.Clear();
                // Convert.ToInt32 throws on text that is not a number; the catch below turns that
                // into a message box instead of an unhandled error.
                int iClms = Convert.ToInt32(this.cmbColumns.Text);
                int iRows = Convert.ToInt32(this.cmbRows.Text);
                if (iClms <= 0 || iRows <= 0)
                {
                    win.MessageBox.Show("请输入非负整数");
                    return;
                }
                for (int i = 1; i <= shapes.Count; i++)   // shapes(i) PowerPointBase里面下标比c#序号大1
                {
                    ppt.Shape shape = shapes[i - 1];
                    // AutoShapes and freeforms are cut geometrically so they stay vector shapes.
                    // Every other type goes through CutPicture, which rasterizes it first.
                    if (shape.Type == mso.MsoShapeType.msoAutoShape || shape.Type == mso.MsoShapeType.msoFreeform)
                    {
                        //矢量图形
                        List<ppt.Shape> cropedShapes = CutVectorialShape(shape, sld, iRows, iClms);
                        shapesList.AddRange(cropedShapes);
                    }
                    else
                    {
                        //位图
                        List<ppt.Shape> cropedShapes = CutPicture(shape, sld, iRows, iClms);
                        shapesList.AddRange(cropedShapes);
                    }
                }
                // The originals are handled only after all shapes have been cut, because both
                // cutting methods copy or duplicate the source shape and need it still on the
                // slide.
                switch ((BackupOption)Properties.Settings.Default.cutPicBackupOption)
                {
                    case BackupOption.Hide:
                        shapes.ForEach((s) => s.Visible = mso.MsoTriState.msoFalse);
                        break;
                    case BackupOption.Delete:
                        shapes.ForEach(s => s.Delete());
                        break;
                    case BackupOption.Show:
                        break;
                }
                int cropShapesCount = shapesList.Count;
                // Clearing the selection first and then calling Select with msoFalse on each piece
                // adds the pieces one by one, so the final selection holds exactly the new pieces.
                app.ActiveWindow.Selection.Unselect();
                shapesList.ForEach(s => s.Select(mso.MsoTriState.msoFalse));
            }
            catch (Exception ex)
            {
                win.MessageBox.Show("运行中出错:\n\n" + ex.Message + "\n\n\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 切割图片
        /// </summary>
        public static List<Shape> CutPicture(Shape shape, Slide sld, int rowsCount, int columnCount)
        {
            // Copies the shape and pastes it back as a PNG, so any shape type becomes a picture
            // whose PictureFormat crop values can be set. Each grid cell is a duplicate of that
            // picture cropped down to its cell, and the temporary picture is deleted at the end.
            ppt.Application app = Globals.ThisAddIn.Application;
            shape.Copy();
            Shape picOne = sld.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, mso.MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse).Item(1); //picOne默认选中         
            picOne.Left = shape.Left;
            picOne.Top = shape.Top;
            // Selecting the source and then adding the pasted copy puts both in one ShapeRange.
            // Aligning their lefts and tops snaps the copy onto the source's edges even if the
            // pasted bounds differ from the source's coordinates.
            shape.Select(mso.MsoTriState.msoTrue);
            picOne.Select(mso.MsoTriState.msoFalse);//通过调整Selection选中的shape以调整shape的top等                  
            ppt.Selection selection = app.ActiveWindow.Selection;
            selection.ShapeRange.Align(MsoAlignCmd.msoAlignLefts, mso.MsoTriState.msoFalse);
            selection.ShapeRange.Align(MsoAlignCmd.msoAlignTops, mso.MsoTriState.msoFalse);
            selection.Unselect();
            // Size is read after alignment from the pasted picture, not from the source, because
            // the crop amounts below are measured against the picture.
            float width = picOne.Width, height = picOne.Height;
            string originalName = shape.Name;
            List<Shape> shapesList = new List<ppt.Shape>();
            int shapeIndex = 0;
            for (int row = 1; row <= rowsCount; row++)
            {
                for (int column = 1; column <= columnCount; column++)
                {
                    shapeIndex++;
                    // Duplicate places the copy at an offset, so Left and Top are reset to the
                    // temporary picture's position before cropping.
                    ppt.Shape newShape = picOne.Duplicate().Item(1);
                    // Pieces are numbered row by row starting at 1. A 2×3 cut of a shape named
                    // "Pic" gives "Pic_裁图1" to "Pic_裁图6".
                    newShape.Name = string.Format("{0}_裁图{1}", originalName, shapeIndex);
                    newShape.Left = picOne.Left;
                    newShape.Top = picOne.Top;
                    // Each side crops away everything outside the cell. With width 300 and 3
                    // columns, column 2 gets l = 100 and r = 300 − 200 = 100, keeping the middle
                    // third. With height 200 and 2 rows, row 1 gets t = 0 and b = 100.
                    float l = width / columnCount * (column - 1); 
                    float r = width - width / columnCount * (column);
                    float t = height / rowsCount * (row - 1);
                    float b = height - height / rowsCount * (row);
                    
                    // In the last column or row, r and b should be 0. Floating-point rounding can
                    // leave a tiny negative value, which these lines clamp to zero.
                    if (r < 0) r = 0;
                    if (b < 0) b = 0;
                    newShape.PictureFormat.CropLeft = l;
                    newShape.PictureFormat.CropRight = r;
                    newShape.PictureFormat.CropTop = t;
                    newShape.PictureFormat.CropBottom = b;
                    shapesList.Add(newShape);
                }
            }
            picOne.Delete();
            return shapesList;
        }
        /// <summary>
        /// 切割矢量图形 Freeform and so on
        /// </summary>
        public static List<Shape> CutVectorialShape(Shape shape, Slide slide, int rowsCount, int columnsCount) 
        {
            // Returns an empty list for anything other than a freeform, AutoShape or text box. For
            // each grid cell it intersects a fresh duplicate of the shape with an invisible
            // rectangle covering that cell, so the pieces keep their vector outlines.
            ppt.Application app = Globals.ThisAddIn.Application;
            List<ppt.Shape> shapesList = new List<Shape>();
            if (shape.Type != mso.MsoShapeType.msoFreeform && shape.Type != MsoShapeType.msoAutoShape && shape.Type !=  mso.MsoShapeType.msoTextBox) return shapesList;
            float left = 0f, top = 0f;
            // Example: a 200×100 shape at (50, 20) cut into 2 rows and 2 columns gives 100×50
            // cells. The cell in row 1, column 1 (zero-based) starts at (150, 70).
            float cellWidth = (shape.Width) / columnsCount ;
            float cellHeight = (shape.Height) / rowsCount ;
             for (int row = 0; row < rowsCount; row++)
            {
                for (int column = 0; column < columnsCount; column++)
                {
                    left = shape.Left + cellWidth * column  ;
                    top = shape.Top + cellHeight * row ;

                    // A new duplicate is made for every cell because the merge replaces its input
                    // shapes. The original therefore survives every intersection.
                    ppt.Shape shapeCuttingSource = shape.Duplicate().Item(1);
                    shapeCuttingSource.Left = shape.Left;
                    shapeCuttingSource.Top = shape.Top;

                     ppt.Shape cuttingShape = slide.Shapes.AddShape(mso.MsoAutoShapeType.msoShapeRectangle, left, top, cellWidth, cellHeight);
                     cuttingShape.Fill.Visible = mso.MsoTriState.msoFalse;
                     cuttingShape.Line.Visible = mso.MsoTriState.msoFalse;
                    // Selecting the duplicate first and then adding the rectangle builds the
                    // two-shape range that the intersect merge works on.
                    shapeCuttingSource.Select(mso.MsoTriState.msoTrue);
                    cuttingShape.Select(mso.MsoTriState.msoFalse);
                    var regionShape = MergeShape2(slide, app.ActiveWindow.Selection.ShapeRange, mso.MsoMergeCmd.msoMergeIntersect, shapeCuttingSource);
                    // A null result means the merge produced no new shape, such as a cell that
                    // does not overlap the shape's outline. That cell then simply yields no piece.
                    if (regionShape != null) shapesList.Add(regionShape);
                }
            }
            return shapesList;
        }
        /// <summary>
        /// Records every shape on the slide before merging and returns the first shape afterwards
        /// that was not in that snapshot, which is taken to be the merge result. It returns null
        /// when no new shape appears, and throws when the detected PowerPoint version is below 15.
        /// </summary>
        public static Shape MergeShape2(Slide slide, ShapeRange shaperange, MsoMergeCmd cmd, Shape PrimaryShape = null)
        {
            Shape shape = null;
            List<Shape> shapes = new List<Shape>();
            foreach (Shape s in slide.Shapes) shapes.Add(s);
            var version = MyAssembly.PowerPointVersion();
            if (version >= 15)
            {
                shaperange.MergeShapes(cmd, PrimaryShape);
                foreach (Shape s in slide.Shapes)
                {
                    if (!shapes.Contains(s))
                    {
                        shape = s;
                        break;
                    }
                }
                return shape;
            }
            else
            {
                throw new Exception("[MergeShape2]运行过程中出错,可保存此页幻灯片联系此插件作者");
            }
        }
        #endregion
        #region 动画
        /// <summary>
        /// A single instance is kept so repeated clicks reuse the open form. A new form is created
        /// only when none exists yet or the previous one has been disposed.
        /// </summary>
        private FormAnimSerlz _formAnimSerlz;
        private void btnAnimSerialize_Click(object sender, RibbonControlEventArgs e)//序列化动画
        {
            if (_formAnimSerlz == null || _formAnimSerlz.IsDisposed)
            {
                _formAnimSerlz = new FormAnimSerlz();
            }
            IntPtr pp = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;  //程序处于调试下collect主线程（但器执行者是PowerPoint.EXE）IntPtr值为0
            // The handle from the current process is overwritten here. The form is owned by the
            // PowerPoint window found through app.HWND.
            pp = new IntPtr(app.HWND);
            win.IWin32Window currentWindow = MyAssembly.OwnerWindow(pp);
            _formAnimSerlz.Show(currentWindow);
            // btnAnimTiming is disabled after the serialization form is shown and is not
            // re-enabled in this handler.
            btnAnimTiming.Enabled = false;
        }
        private void btnGroupAnims_Click(object sender, RibbonControlEventArgs e)    //组合动画效果
        {
            GroupAnimation0.GroupAnim();
        }

        #endregion
        #region 形状
        private void btnCheckSeq_Click(object sender, RibbonControlEventArgs e)
        {
            MyMethod.RemoveEffectWithoutShape();
        }
        /// <summary>
        /// Keeps the set of stacking slots these shapes occupy, but reassigns those slots in list
        /// order. List order is the selection's order, or the slide's shape collection order when
        /// no shapes are selected. Example: A, B, C at positions 2, 5, 7 on a seven-shape slide are
        /// brought to front in turn, ending at 5, 6, 7. A is then sent back to 2, and B drops to 5,
        /// while C stays at 7.
        /// </summary>
        private void btnChangeLayerOrder1_Click(object sender, RibbonControlEventArgs e)
        {
            ppt.Selection selection = app.ActiveWindow.Selection;
            List<Shape> shapes = new List<Shape>();
            List<int> zorders = new List<int>();
            if (selection.Type == PpSelectionType.ppSelectionShapes)
            {
                selection.ShapeRange.Foreach(
                     (s) => {
                         shapes.Add(s);
                         zorders.Add(s.ZOrderPosition);
                     });

            }
            else
            {
                Slide slide = app.ActiveWindow.View.Slide;
                slide.Shapes.Foreach(
                    (s) => {
                        shapes.Add(s);
                        zorders.Add(s.ZOrderPosition);
                    });
            }

            //重新排序
            zorders = zorders.OrderBy((z) => z).ToList();
            // Bringing every shape to the front first places them all above the slots they will
            // end in. Each following shape then only moves downward, and lowering it never
            // disturbs the shapes already placed beneath it.
            shapes.ForEach((s) => s.ZOrder(mso.MsoZOrderCmd.msoBringToFront));
            for (int i = 0; i < shapes.Count; i++)
            {
                // Each msoSendBackward step moves the shape down one position. The loop stops at
                // the first position at or below the i-th smallest original slot.
                while (shapes[i].ZOrderPosition > zorders[i])
                {
                    shapes[i].ZOrder(mso.MsoZOrderCmd.msoSendBackward);
                }
            }
        }
        /// <summary>
        /// Needs exactly two selected shapes. It selects them together with every shape stacked
        /// strictly between them, keeping the selection ordered from the first selected shape to
        /// the second.
        /// </summary>
        private void btnSelectLayersBetween_Click(object sender, RibbonControlEventArgs e)
        {
            ppt.Selection selection = app.ActiveWindow.Selection;

            if (selection.Type != PpSelectionType.ppSelectionShapes || selection.ShapeRange.Count != 2)
            {
                win.MessageBox.Show("请选择两个对象");
                return;
            }
            // ShapeRange is indexed from 1, so these are the two shapes in selection order.
            Shape shape1 = selection.ShapeRange[1];
            Shape shape2 = selection.ShapeRange[2];

            int zorder1 = 0;
            int zorder2 = 0;
            List<Shape> shapesToSelakected = new List<Shape>();

            // zorder1 always holds the lower of the two positions and zorder2 the higher,
            // whichever shape was selected first.
            if (shape1.ZOrderPosition < shape2.ZOrderPosition)
            {
                zorder1 = shape1.ZOrderPosition;
                zorder2 = shape2.ZOrderPosition;
            }
            else
            {
                zorder1 = shape2.ZOrderPosition;
                zorder2 = shape1.ZOrderPosition;
            }

            Slide slide = app.ActiveWindow.View.Slide;
            foreach (ppt.Shape s in slide.Shapes)
            {
                // The bounds are strict and the two chosen shapes are excluded, so only shapes
                // lying between them are collected, in the slide's collection order.
                if (s != shape1 && s != shape2 && s.ZOrderPosition > zorder1 && s.ZOrderPosition < zorder2)
                {
                    shapesToSelakected.Add(s);
                }
            }
            // msoTrue replaces the current selection with shape1. Every later Select call uses
            // msoFalse and adds to it.
            shape1.Select(MsoTriState.msoTrue);

            //根据两个形状的前后来选择性的反序选中
            if (shape1.ZOrderPosition < shape2.ZOrderPosition)
            {
                for (int i = 0; i < shapesToSelakected.Count; i++)
                {
                    shapesToSelakected[i].Select(MsoTriState.msoFalse);
                }
            }
            else
            {
                for (int i = shapesToSelakected.Count - 1; i >= 0; i--)
                {
                    shapesToSelakected[i].Select(MsoTriState.msoFalse);
                }

            }
            shape2.Select(MsoTriState.msoFalse);
        }
        /// <summary>
        /// Restacks the selected shapes, or every shape on the slide when none are selected, so
        /// that their z order follows their names, sorted ascending by string key. The slots used
        /// are the ones the shapes already occupied. Example: shapes named "b" at 3 and "a" at 4
        /// end with "a" at 3 and "b" at 4.
        /// </summary>
        private void btnOrderByNames_Click(object sender, RibbonControlEventArgs e)
        {
            ppt.Selection selection = app.ActiveWindow.Selection;
            List<Shape> shapes = new List<Shape>();
            List<int> ids = new List<int>();
            List<int> zorders = new List<int>();
            if (selection.Type == PpSelectionType.ppSelectionShapes)
            {
                selection.ShapeRange.Foreach(
                    (s) => {
                        shapes.Add(s);
                        ids.Add(s.Id);
                        zorders.Add(s.ZOrderPosition);
                    });
            }
            else
            {
                Slide slide = app.ActiveWindow.View.Slide;
                slide.Shapes.Foreach(
                    (s) => {
                        shapes.Add(s);
                        ids.Add(s.Id);
                        zorders.Add(s.ZOrderPosition);
                    });
            }
            if (shapes.Count > 0)
            {
                //排序
                string[] names = PpXml.GetShapesName(shapes);
                List<KeyValuePair<string, ppt.Shape>> namedShapes = new List<KeyValuePair<string, ppt.Shape>>();
                for (int i = 0; i < shapes.Count; i++)
                {
                    // Names need not be unique. Shapes that share a name keep their original
                    // relative order after sorting.
                    namedShapes.Add(new KeyValuePair<string, ppt.Shape>(names[i], shapes[i])); //反正key value是一一对应的  根据key的大小排序 namedShapes是无序的并不代表sapesList是无序的
                }
                var shapesSorted = namedShapes.OrderBy(s => s.Key).ToList();
                zorders = zorders.OrderBy((z) => z).ToList();
                // Uses the same bring-to-front-then-lower method as the layer-order handler, but
                // assigns the sorted slots in name order instead of list order.
                shapes.ForEach((s) => s.ZOrder(mso.MsoZOrderCmd.msoBringToFront));
                for (int i = 0; i < shapesSorted.Count; i++)
                {
                    while (shapesSorted[i].Value.ZOrderPosition > zorders[i])
                    {
                        shapesSorted[i].Value.ZOrder(mso.MsoZOrderCmd.msoSendBackward);
                    }
                }
            }
        }

        /// <summary>
        /// Sends each shape to the back in turn, walking the collection by its current index. With
        /// A, B, C at indexes 1, 2, 3, the steps give A,B,C, then B,A,C, then C,B,A, which is the
        /// reversed stack. Slides with zero or one shape are left alone.
        /// </summary>
        private void btnReverseAllLayerOrder_Click(object sender, RibbonControlEventArgs e)
        {
            Slide slide = app.ActiveWindow.View.Slide;
            if (slide.Shapes.Count <= 1) return;
            for (int i = 0; i < slide.Shapes.Count; i++)
            {
                slide.Shapes[i + 1].ZOrder(mso.MsoZOrderCmd.msoSendToBack);
            }
        }

        /// <summary>
        /// Only shapes that report a text frame are changed; all others are skipped. The position
        /// is saved before the orientation change and restored afterwards so each shape stays where
        /// it was placed.
        /// </summary>
        private void btnTextFrame2Horizontal_Click(object sender, RibbonControlEventArgs e)
        {
            ppt.Selection selection = app.ActiveWindow.Selection;
            if (selection.Type != PpSelectionType.ppSelectionShapes) return;
            foreach (Shape shape in selection.ShapeRange)
            {
                if (shape.HasTextFrame == mso.MsoTriState.msoFalse) continue;
                float shapeLeftInit = shape.Left;
                float shapeTopInit = shape.Top;
                shape.TextFrame2.Orientation = mso.MsoTextOrientation.msoTextOrientationHorizontal;
                shape.Left = shapeLeftInit;
                shape.Top = shapeTopInit;
            }
        }

        /// <summary>
        /// Same steps as the horizontal handler, but sets the vertical East Asian orientation, and
        /// again restores each shape's Left and Top afterwards.
        /// </summary>
        private void btnTextFrame2FarEast_Click(object sender, RibbonControlEventArgs e)
        {
            ppt.Selection selection = app.ActiveWindow.Selection;
            if (selection.Type != PpSelectionType.ppSelectionShapes) return;
            foreach (Shape shape in selection.ShapeRange)
            {
                if (shape.HasTextFrame == mso.MsoTriState.msoFalse) continue;
                float shapeLeftInit = shape.Left;
                float shapeTopInit = shape.Top;
                shape.TextFrame2.Orientation = mso.MsoTextOrientation.msoTextOrientationVerticalFarEast;
                shape.Left = shapeLeftInit;
                shape.Top = shapeTopInit;
            }
        }

        #endregion

        #region 幻灯片
        /// <summary>
        /// Applies the blank layout to every slide in the current selection's slide range.
        /// </summary>
        private void btnUseNoneLayout_Click(object sender, RibbonControlEventArgs e)
        {
            ppt.Selection selection = app.ActiveWindow.Selection;

            foreach (Slide slide in selection.SlideRange)//SlideRange是IEnumerablle的                                        
            {
                slide.Layout = ppt.PpSlideLayout.ppLayoutBlank;
            }
        }
        #endregion

        #region 占位符
        /// <summary>
        /// Moves the selected non-placeholder shapes onto the current slide's custom layout.
        /// Placeholders are skipped, and the message appears when nothing else remains.
        /// </summary>
        private void btnMoveToLayout_Click(object sender, RibbonControlEventArgs e)
        {
            List<ppt.Shape> shapeListSelect = new List<ppt.Shape>();

            Selection selection = app.ActiveWindow.Selection;
            if (selection.Type != PpSelectionType.ppSelectionShapes)
            {
                win.MessageBox.Show("请选择对象");
                return;
            }
            foreach (Shape shape in selection.ShapeRange)
            {
                if (shape.Type == MsoShapeType.msoPlaceholder) continue;
                shapeListSelect.Add(shape);
            }
            if (shapeListSelect.Count == 0)
            {
                win.MessageBox.Show("请选择对象");
                return;
            }

            Slide sld = app.ActiveWindow.View.Slide;
            ppt.CustomLayout layoutOri = sld.CustomLayout;

            // Each shape is pasted into the layout's shapes and given the source's Left and Top,
            // so it keeps its place on the page.
            foreach (Shape shape in shapeListSelect)
            {
                shape.Copy();  //shape被隐藏无法粘贴
                Shape newPasteShape = layoutOri.Shapes.Paste()[1];
                newPasteShape.Left = shape.Left;
                newPasteShape.Top = shape.Top;
            }
            // The layout is assigned back to the slide after all pastes. The selected shapes are
            // then deleted from the slide in one call, only after every copy has been made, since
            // each Copy needs its source still present.
            sld.CustomLayout = layoutOri;
            shapeListSelect.Delete();
        }
        /// <summary>
        /// Converts each selected shape by type. Text boxes and pictures become placeholders.
        /// Title, body, subtitle, vertical and slide-number placeholders, and picture placeholders,
        /// become ordinary shapes. Anything else is counted as unconverted.
        /// </summary>
        private void btnConvertPlaceholder_Click(object sender, RibbonControlEventArgs e)
        {
            List<ppt.Shape> shapeListSelect = new List<ppt.Shape>();
            ppt.Selection selection = app.ActiveWindow.Selection;
            if (selection.Type != PpSelectionType.ppSelectionShapes)
            {
                win.MessageBox.Show("请选择对象");
                return;
            }
            foreach (Shape shape in selection.ShapeRange)
            {
                shapeListSelect.Add(shape);
            }
            if (shapeListSelect.Count == 0)
            {
                win.MessageBox.Show("请选择对象");
                return;
            }
            int unConvertedCnt = 0;
            Slide sld = app.ActiveWindow.View.Slide;
            ppt.CustomLayout layout = sld.CustomLayout;

            for (int i = 0; i < shapeListSelect.Count; i++)
            {
                ppt.Shape shape = shapeListSelect[i];
                if (shape.Type == MsoShapeType.msoTextBox)
                {
                    ConvertTextboxToPlaceholder(sld, shape);
                    continue;
                }
                else if (shape.Type == MsoShapeType.msoPicture)
                {
                    ConvertPictureToPlaceholder(sld, shape);
                    continue;
                }

                else if (shape.Type == MsoShapeType.msoPlaceholder)
                {
                    // Supported placeholder kinds end their iteration with continue. Any other
                    // kind leaves the switch and is counted as unconverted.
                    switch (shape.PlaceholderFormat.Type)
                    {
                        case PpPlaceholderType.ppPlaceholderTitle:
                        case PpPlaceholderType.ppPlaceholderBody:
                        case PpPlaceholderType.ppPlaceholderCenterTitle:
                        case PpPlaceholderType.ppPlaceholderSubtitle:
                        case PpPlaceholderType.ppPlaceholderVerticalTitle:
                        case PpPlaceholderType.ppPlaceholderVerticalBody:
                        case PpPlaceholderType.ppPlaceholderSlideNumber:
                            ConvertPlaceholderTextToNormal(sld, sld.CustomLayout, shape, true);
                            continue;
                        case PpPlaceholderType.ppPlaceholderPicture:
                            ConvertPlaceholderPictureToNormal(shape, sld, true);
                            continue;

                    }
                    unConvertedCnt++;
                }
                else
                {
                    unConvertedCnt++;
                }

                // Only unconverted shapes reach this line, so the notice appears once, at the
                // first shape that is skipped.
                if (unConvertedCnt == 1) win.MessageBox.Show("此功能只支持文本框和图片，其他对象将忽略");
            }
            // The summary has three outcomes: if every shape was skipped, it reports that nothing
            // was converted; if some were skipped, it reports success with the skipped count; if
            // nothing was skipped, no message is shown.
            if (unConvertedCnt == shapeListSelect.Count)
            {
                win.MessageBox.Show("没有对象进行转换");
            }
            else if (unConvertedCnt > 0)
            {
                win.MessageBox.Show("转换成功！\n未转换的对象的数量为：" + unConvertedCnt + " 个");
            }
        }
        #endregion
    }
}
