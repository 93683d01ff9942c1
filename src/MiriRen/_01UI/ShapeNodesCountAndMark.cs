/*
 * Shows node information for the first selected PowerPoint vector shape and places numbered marks
 * or control-point markers on the slide. Load subscribes to the application's selection changes,
 * and each change runs ShowSel, which refills the labels and the shared points list. btnMark then
 * places ovals at those points and appends them to markList, which the clear, resize and font-size
 * handlers all work on. MarkControlPoints is static and reads node data straight from the shape,
 * grouping its markers. Closing the form unsubscribes the event and saves the mark sizes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Drawing;
using MiriRen._02BLL;

namespace MiriRen._01UI
{
    /// <summary>
    /// 形状节点数量和标记
    /// </summary>
    public partial class ShapeNodesCountAndMark : Form
    {
        #region 字段

        /// <summary>
        /// Set in Load and used by every handler, so the form must be loaded before any button or
        /// event runs.
        /// </summary>
        Microsoft.Office.Interop.PowerPoint.Application app;
        /// <summary>
        /// Replaced by the caller's list in the constructor, so marks stay on record after this
        /// form closes and can be cleared from a later instance.
        /// </summary>
        List<Shape> markList = new List<Shape>();
        /// <summary>
        /// Node positions of the last shape read by ShowSel, with X from Points[1,1] and Y from
        /// Points[1,2]; btnMark relies on it matching the current selection.
        /// </summary>
        List<PointF> points = new List<PointF>();

        #endregion

        #region 公开构造函数
        /// <summary>
        /// 创建实例
        /// </summary>
        /// <param name="mark">要记录当前标记的列表</param>
        public ShapeNodesCountAndMark(List<Shape> mark)
        {
            // The designer wires the ValueChanged handlers here, so they can fire later while
            // markList already holds the caller's marks.
            InitializeComponent();

            // The caller's list object is used directly, so marks added here are visible to the
            // caller.
            markList = mark;
        }

        #endregion

        #region 事件
      

        /// <summary>
        /// Runs on every selection change while the form is open, keeping the labels and points in
        /// step with what btnMark will mark.
        /// </summary>
        private void app_WindowSelectionChange(Selection Sel)
        {
            ShowSel(Sel);
        }

        /// <summary>
        /// 窗体加载：获取PowerPoint，恢复上次的标记大小，跟踪选择的变化，并显示当前选择的形状
        /// </summary>
        private void ShapeNodesChange_Load(object sender, EventArgs e)
        {
            // Saved values are assigned before the event is hooked; they must lie within the
            // controls' ranges (width from 10, font from 5, both up to the default maximum of
            // 100), or NumericUpDown throws.
            app = Globals.ThisAddIn.Application;
            // If this value differs from the designer default, numMarkShapeWidth_ValueChanged
            // fires and resizes any marks already in markList.
            numMarkShapeWidth.Value = (decimal)MiriRen.Properties.Settings.Default.markShapeWidth;
            numMarkFontSize.Value = (decimal)MiriRen.Properties.Settings.Default.markShapeFontSize;
            app.WindowSelectionChange += app_WindowSelectionChange;
            // Fills the labels at once instead of waiting for the first selection change.
            ShowSel(app.ActiveWindow.Selection);
        }

        private void ShapeNodesChange_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Detaching the handler stops PowerPoint from calling into a closed form.
            app.WindowSelectionChange -= app_WindowSelectionChange;
            Globals.Ribbons.MiriRenRibbon.button8.Enabled = true;
            Globals.ThisAddIn.Application.Activate();

            // The current sizes are stored so the next Load can restore them.
            MiriRen.Properties.Settings.Default.markShapeWidth = (float)numMarkShapeWidth.Value;
            MiriRen.Properties.Settings.Default.markShapeFontSize = (float)numMarkFontSize.Value;
            MiriRen.Properties.Settings.Default.Save();
        }

        #endregion

        #region 方法

        /// <summary>
        /// Resets the labels first so every early return leaves a cleared display; btnMark depends
        /// on lbAllNodesCount being non-numeric when no vector shape is selected.
        /// </summary>
        void ShowSel(Selection sel)
        {
            lbShapeName.Text = "没有选择任何形状，请进行选择";
            lbAllNodesCount.Text = string.Empty;
            lbEditableNodesCount.Text = string.Empty;
            lbIsShapeClosed.Text = string.Empty;

            // Only shape selections are examined; text or slide selections keep the cleared
            // labels.
            if (sel.Type == PpSelectionType.ppSelectionShapes)
            {
                ShapeRange shapes = sel.ShapeRange;

                //如果选中的组合形状中的元素，则获取元素列表
                if (sel.HasChildShapeRange)
                {
                    shapes = sel.ChildShapeRange;
                }

                // ShapeRange is 1-based, so this is the first shape; any others in the selection
                // are ignored.
                Shape shape = shapes[1];



                Shape sampleShape = null;

                // Only auto shapes and freeforms are handled here; pictures, groups and other
                // types return with the counts blank.
                if (shape.Type != MsoShapeType.msoAutoShape && shape.Type != MsoShapeType.msoFreeform)
                {
                    lbShapeName.Text = "没有选择矢量形状！ 请选择一个矢量形状";
                    lbAllNodesCount.Text = string.Empty;
                    return;
                }

                lbShapeName.Text = shape.Name;
                sampleShape = shape;

                //当为自动形状的情况下，节点数量并不是路径的长度，无法根据顶点反推形状
                //因此临时复制一份并转换为矢量路径
                if (sampleShape.Type == MsoShapeType.msoAutoShape)
                {
                    // The copy is moved back onto the original so its node coordinates, stored in
                    // points, line up with the real shape on the slide.
                    sampleShape = shape.Duplicate()[1];
                    sampleShape.Left = shape.Left;
                    sampleShape.Top = shape.Top;
                    // Inserting a node after node 1 and then deleting node 2 is the edit that
                    // turns the copy into a path, as described above; the node set ends up as
                    // before.
                    sampleShape.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                    sampleShape.Nodes.Delete(2);
                }

                points.Clear();
                // Nodes are 1-based; points gets one entry per node, control handles and a
                // repeated closing point included.
                for (int i = 1; i <= sampleShape.Nodes.Count; i++)
                {
                    points.Add(new PointF(sampleShape.Nodes[i].Points[1, 1], sampleShape.Nodes[i].Points[1, 2]));
                }

                int all = sampleShape.Nodes.Count;
                int editableNodesCount = ShapeMethod.GetShapeNodesCount(sampleShape);

                bool isShapeClosed = Judge.IsShapeClose(sampleShape);

                // Removes the temporary copy once all counts are taken; a freeform is never
                // deleted because it is the original.
                if (sampleShape != shape) sampleShape.Delete();







                lbAllNodesCount.Text = all.ToString();
                lbEditableNodesCount.Text = editableNodesCount.ToString();


                if (isShapeClosed)
                {
                    lbIsShapeClosed.Text = "闭合";
                }
                else
                {
                    lbIsShapeClosed.Text = "不闭合";
                }
            }

        }

        #endregion

        private void btnMark_Click(object sender, EventArgs e)
        {

            int nodesCount = 0;
            // The label holds a number only after ShowSel accepted a vector shape, so this acts as
            // the check that points is valid.
            if (int.TryParse(lbAllNodesCount.Text, out nodesCount))
            {
                Slide slide = null;
                try
                {
                    // View.Slide throws when the window is not showing a single slide, so that
                    // case is reported and the click ends.
                    slide = app.ActiveWindow.View.Slide;
                }
                catch (Exception)
                {
                    MessageBox.Show("请在正常视图下使用此功能");
                    return;
                }

                if (slide != null)
                {
                    Selection sel = app.ActiveWindow.Selection;


                    var shapes = sel.ShapeRange;

                    //如果选中的组合形状中的元素，则获取元素列表
                    if (sel.HasChildShapeRange)
                    {
                        shapes = sel.ChildShapeRange;
                    }

                    // Uses the first shape of the current selection, the same rule ShowSel used to
                    // fill points.
                    Shape shape = shapes[1];

                    // For a closed shape the last node repeats the first position, so it is
                    // dropped: a closed square with 5 points gets 4 marks.
                    if (Judge.IsShapeClose(shape))
                    {
                        nodesCount = points.Count - 1;
                    }
                    else
                    {
                        nodesCount = points.Count;
                    }







                    List<Shape> newMarks = new List<Shape>();

                    float markShapeWidth = (float)numMarkShapeWidth.Value;
                    float markFontSize = (float)numMarkFontSize.Value;



                    int markNum = 0;
                    // Checked marks every stored point, handles included; unchecked marks only end
                    // points.
                    if (cbWithControlPoints.Checked)
                    {
                        for (int i = 1; i <= nodesCount; i++)
                        {
                            markNum++;
                            float xValue = points[i - 1].X;
                            float yValue = points[i - 1].Y;
                            // Each oval is centred on the point: width 10 at (100, 50) gives Left
                            // 95, Top 45, size 10 by 10.
                            Shape markShape = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, xValue - markShapeWidth / 2, yValue - markShapeWidth / 2, markShapeWidth, markShapeWidth);
                            markShape.Line.ForeColor.RGB = MyConvert.GetRGB(255, 255, 255);

                            markShape.TextFrame2.MarginBottom = 0;
                            markShape.TextFrame2.MarginLeft = 0;
                            markShape.TextFrame2.MarginRight = 0;
                            markShape.TextFrame2.MarginTop = 0;
                            markShape.TextFrame2.TextRange.Text = markNum.ToString();
                            markShape.TextFrame2.TextRange.Font.Name = "Arial";
                            markShape.TextFrame2.TextRange.Font.NameAscii = "Arial";
                            markShape.TextFrame2.TextRange.Font.NameOther = "Arial";
                            markShape.TextFrame2.TextRange.Font.Size = markFontSize;
                            newMarks.Add(markShape);
                        }
                    }
                    else
                    {
                        // Marks are numbered by markNum, not by node index, so numbers stay
                        // consecutive when handles are skipped.
                        for (int i = 1; i <= nodesCount; i++)
                        {
                            markNum++;
                            float xValue = points[i - 1].X;
                            float yValue = points[i - 1].Y;
                            Shape markShape = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, xValue - markShapeWidth / 2, yValue - markShapeWidth / 2, markShapeWidth, markShapeWidth);
                            markShape.Line.ForeColor.RGB = MyConvert.GetRGB(255, 255, 255);

                            markShape.TextFrame2.MarginBottom = 0;
                            markShape.TextFrame2.MarginLeft = 0;
                            markShape.TextFrame2.MarginRight = 0;
                            markShape.TextFrame2.MarginTop = 0;
                            markShape.TextFrame2.TextRange.Text = markNum.ToString();
                            markShape.TextFrame2.TextRange.Font.Name = "Arial";
                            markShape.TextFrame2.TextRange.Font.NameAscii = "Arial";
                            markShape.TextFrame2.TextRange.Font.NameOther = "Arial";
                            markShape.TextFrame2.TextRange.Font.Size = markFontSize;
                            newMarks.Add(markShape);

                            // When the next node starts a curve, nodes i+1 and i+2 are its two
                            // handles; adding 2 plus the loop's increment moves from node 1 to
                            // node 4.
                            if (i < nodesCount && shape.Nodes[i + 1].SegmentType == MsoSegmentType.msoSegmentCurve)
                            {
                                i = i + 2;
                            }
                        }
                    }



                    // New marks are passed to Select2 and then added to markList so the clear and
                    // resize handlers can reach them.
                    if (newMarks.Count > 0)
                    {
                        newMarks.Select2(MsoTriState.msoTrue);


                        markList.AddRange(newMarks);
                    }
                }




            }
            else
            {
                MessageBox.Show("请选择矢量形状后进行此操作");
            }
        }

        private void btnClearMark_Click(object sender, EventArgs e)
        {
            if (markList.Count != 0)
            {

                int num = markList.Count;
                // Each Delete failure is ignored so a mark already removed by hand does not stop
                // the rest from being deleted.
                for (int i = num - 1; i >= 0; i--)
                {
                    try
                    {
                        markList[i].Delete();
                    }
                    catch
                    {
                    }
                }
                // The list is emptied even if some deletes failed, so those entries are never
                // tried again.
                markList.Clear();
            }
        }

        private void numMarkShapeWidth_ValueChanged(object sender, EventArgs e)
        {
            if (markList.Count > 0)
            {
                float markShapeWidth = (float)numMarkShapeWidth.Value;
                float markHalfShapeWidth = markShapeWidth / 2;
                foreach (var markShape in markList)
                {
                    // Each mark keeps its centre: Left 95 with width 10 gives centre 100, and a
                    // new width of 20 moves Left to 90.
                    float midX = markShape.Left + markShape.Width / 2;
                    float midY = markShape.Top + markShape.Height / 2;

                    markShape.Left = midX - markHalfShapeWidth;
                    markShape.Top = midY - markHalfShapeWidth;
                    markShape.Width = markShapeWidth;
                    markShape.Height = markShapeWidth;
                }
            }
        }

        /// <summary>
        /// Changes only the font size of existing marks; new marks read the control's value when
        /// created.
        /// </summary>
        private void numMarkFontSize_ValueChanged(object sender, EventArgs e)
        {
            if (markList.Count > 0)
            {
                float markFontSize = (float)numMarkFontSize.Value;
                foreach (var markShape in markList)
                {
                    markShape.TextFrame.TextRange.Font.Size = markFontSize;
                }
            }
        }

        private void btnConnectControlPoints_Click(object sender, EventArgs e)
        {
            var sel = app.ActiveWindow.Selection;

            if (!(sel.Type == PpSelectionType.ppSelectionShapes))
            {
                MessageBox.Show("请选择形状");
            }
            else
            {
                // The shapes are copied into a list first because MarkControlPoints selects and
                // groups its markers, replacing the window's selection.
                List<Shape> shapeListSel = new List<Shape>();

                ShapeRange shapes = sel.ShapeRange;
                if (sel.HasChildShapeRange) shapes = sel.ChildShapeRange;
                foreach (Shape shape in shapes)
                {
                    shapeListSel.Add(shape);
                }

                // Used as the marker's width and height in MarkControlPoints, so markers are 4
                // points across.
                var circleRadius = 4;
                var withLine = true;
                var listCount = shapeListSel.Count;
                for (int i = 0; i < listCount; i++)
                {
                    Shape shape = shapeListSel[i];
                    MarkControlPoints(shape, circleRadius, withLine);

                }
            }
        }

        /// <summary>
        /// 标记形状的控制点
        /// </summary>
        /// <param name="markedShape"></param>
        /// <param name="circleRadius"></param>
        /// <param name="withLine"></param>
        public static void MarkControlPoints(Shape markedShape, float circleRadius, bool withLine)
        {
            // Returns without marking when the active view has no slide.
            Slide slide = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            if (slide == null) return;

            if (markedShape.Type != MsoShapeType.msoAutoShape && markedShape.Type != MsoShapeType.msoFreeform) return;

            Shape operetionShape;
            if (markedShape.Type == MsoShapeType.msoAutoShape)
            {
                // An auto shape is marked through a pasted copy, moved onto the original and
                // turned into a path with the same insert-and-delete pair as in ShowSel.
                markedShape.Copy();
                operetionShape = slide.Shapes.Paste()[1];
                operetionShape.Left = markedShape.Left;
                operetionShape.Top = markedShape.Top;
                operetionShape.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                operetionShape.Nodes.Delete(2);

            }
            else
            {
                operetionShape = markedShape;
            }

            var shapes = new List<Shape>();

            // Walks nodes from last to node 2, working on the segment that ends at node i.
            for (int i = operetionShape.Nodes.Count; i > 1; i--)
            {
                // A straight segment gets two markers at one third and two thirds of its length:
                // from x 0 to x 30 gives 20, then 10.
                if (operetionShape.Nodes[i].SegmentType == MsoSegmentType.msoSegmentLine)
                {
                    float x11 = operetionShape.Nodes[i - 1].Points[1, 1];
                    float y11 = operetionShape.Nodes[i - 1].Points[1, 2];
                    float x12 = operetionShape.Nodes[i].Points[1, 1];
                    float y12 = operetionShape.Nodes[i].Points[1, 2];
                    float x1 = (x11 + 2 * x12) / 3;
                    float y1 = (y11 + 2 * y12) / 3;

                    var o1 = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, x1 - circleRadius / 2, y1 - circleRadius / 2, circleRadius, circleRadius);
                    // An RGB value of 255 is pure red; the marker outline is hidden.
                    o1.Fill.ForeColor.RGB = 255;
                    o1.Line.Visible = MsoTriState.msoFalse;

                    x1 = (2 * x11 + x12) / 3;
                    y1 = (2 * y11 + y12) / 3;


                    var o2 = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, x1 - circleRadius / 2, y1 - circleRadius / 2, circleRadius, circleRadius);
                    o2.Fill.ForeColor.RGB = 255;
                    o2.Line.Visible = MsoTriState.msoFalse;

                    shapes.Add(o1);
                    shapes.Add(o2);
                }
                else
                {
                    //当前节点一侧的曲线控制点
                    float x1 = operetionShape.Nodes[i - 1].Points[1, 1];
                    float y1 = operetionShape.Nodes[i - 1].Points[1, 2];
                    //上一节点一侧的曲线控制点
                    float x2 = operetionShape.Nodes[i - 2].Points[1, 1];
                    float y2 = operetionShape.Nodes[i - 2].Points[1, 2];



                    // On a curve segment nodes i-1 and i-2 are its two handles and node i-3 is the
                    // anchor where the segment starts.
                    var o21 = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, x1 - circleRadius / 2, y1 - circleRadius / 2, circleRadius, circleRadius);
                    var o22 = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, x2 - circleRadius / 2, y2 - circleRadius / 2, circleRadius, circleRadius);


                    o21.Fill.ForeColor.RGB = 255;
                    o21.Line.Visible = MsoTriState.msoFalse;
                    o22.Fill.ForeColor.RGB = 255;
                    o22.Line.Visible = MsoTriState.msoFalse;

                    shapes.Add(o21);
                    shapes.Add(o22);




                    if (withLine)
                    {
                        //当前节点坐标
                        float x11B = operetionShape.Nodes[i].Points[1, 1];
                        float y11B = operetionShape.Nodes[i].Points[1, 2];
                        //上一节点坐标
                        float x22B = operetionShape.Nodes[i - 3].Points[1, 1];
                        float y22B = operetionShape.Nodes[i - 3].Points[1, 2];

                        // Each line joins an anchor to the handle next to it: node i to handle
                        // i-1, and handle i-2 to anchor i-3.
                        var r1 = slide.Shapes.AddLine(x11B, y11B, x1, y1);
                        var r2 = slide.Shapes.AddLine(x2, y2, x22B, y22B);

                        r1.Line.ForeColor.RGB = 0;
                        r2.Line.ForeColor.RGB = 0;
                        shapes.Add(r1);
                        shapes.Add(r2);
                    }
                    // Together with the loop's decrement this moves i to i-3, the anchor that ends
                    // the previous segment.
                    i = i - 2;
                }
            }
            // Only the pasted copy is deleted; a freeform passed in is left in place.
            if (operetionShape != markedShape) operetionShape.Delete();

            // The first Select replaces the selection and the rest add to it, so exactly the new
            // markers end up selected.
            shapes[0].Select(MsoTriState.msoTrue);
            for (int i = 1; i < shapes.Count; i++)
            {
                shapes[i].Select(MsoTriState.msoFalse);
            }




            var application = Globals.ThisAddIn.Application;
            var selection = application.ActiveWindow.Selection;
            // The selected markers are grouped into one named shape, and the selection is then
            // cleared.
            var markGroup = selection.ShapeRange.Group();
            markGroup.Name = "控制柄标记组";
            selection.Unselect();
        }
    }
}
