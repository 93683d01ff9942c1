/*
 * Splits the outlines of selected vector shapes into a set number of pieces of equal length, and
 * removes straight segments that lie on top of each other. The split runs in two passes over the
 * selected freeforms. The first pass walks each path's line and Bézier segments, inserts a node
 * wherever the running length reaches the per-piece length, and records the node index of each
 * cut. The second pass rebuilds every span between consecutive cuts as a new freeform with the
 * source's formatting, then deletes the sources and selects the pieces. The overlap remover
 * compares the endpoints of straight two-point shapes in both orders and deletes later matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Melvinia;
using Microsoft.Office.Core;
using Newtonsoft.Json;
using Ionic.Zip;

namespace MiriRen
{
    public partial class MiriRenRibbon
    {


        /// <summary>
        /// 将所选矢量形状的轮廓等分为若干段
        /// </summary>
        public static void SplitCurveEquality()
        {
            // Any exception in either pass is handed to MyAssembly.ShowError rather than escaping
            // to the ribbon.
            try
            {
                var app = Globals.ThisAddIn.Application;
                PowerPoint.Slide oSlide = app.ActiveWindow.View.Slide;
                // The piece count is used both as the divisor of each shape's total length and as
                // the number of cuts the second pass reads per shape.
                var count = Properties.Settings.Default.splitLineEqualityCount;
                List<Shape> items = new List<Shape>();
                var selection = app.ActiveWindow.Selection;
                if (selection.Type == PpSelectionType.ppSelectionShapes)
                {
                    ShapeRange shapeRange = selection.ShapeRange;
                    // When shapes inside a group are selected, those child shapes replace the
                    // group so that its members are processed.
                    if (selection.HasChildShapeRange)
                        shapeRange = selection.ChildShapeRange;
                    foreach (Shape shape in shapeRange)
                    {
                        if (shape.Type == MsoShapeType.msoAutoShape)
                        {
                            shape.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                            shape.Nodes.Delete(2);//  // 利用结点编辑，自选图形将转为任意多边形，element 变为 path
                        }
                        // This is tested after the node edit, so an autoshape converted above can
                        // be collected here too; other shape types are ignored.
                        if (shape.Type == MsoShapeType.msoFreeform)
                        {
                            items.Add(shape);
                        }
                    }
                }
                if (items.Count == 0)
                {
                    MessageBox.Show("请选择矢量形状");
                    return;
                }

                List<Shape> lines = new List<Shape>();
                // Entry i holds the cut node indexes for items[i], in path order.
                List<List<int>> cutIndexesPerShape = new List<List<int>>(); // 存放各条perLength线 详细位置索引
                // 等分位置清单
                for (int i = 0; i < items.Count; i++)
                {
                    PowerPoint.Shape item = items[i];
                    double totalLength = ShapeMethod.Length(item.Line);

                    double perLength = totalLength / count;
                    List<int> cutIndexes = new List<int>();
                    // This is the 1-based node where the walk for the next piece begins. It moves
                    // past each segment as that segment is measured, so after a cut the next piece
                    // starts at the cut node.
                    int segmentStart = 1;
                    for (int c = 0; c < count; c++)
                    {
                        double all = 0;  // 目前为止，总共有多长
                        // The type of node index+1 names the segment. A line ends at index+1,
                        // while a curve uses index+1 and index+2 as control points and ends at
                        // index+3.
                        for (int index = segmentStart; index < item.Nodes.Count; index++)  // 每段曲线，遍历所有的点
                        {
                            if (item.Nodes[index + 1].SegmentType == MsoSegmentType.msoSegmentLine)
                            {
                                segmentStart = index + 1;
                                PpSegmentLine currentItem = new PpSegmentLine(item, index);
                                // The cut lands on the segment's end when the running length hits
                                // perLength within 0.0001, or when the path's last segment is
                                // reached still short, so rounding cannot leave a piece without a
                                // cut.
                                if (Math.Abs(all + currentItem.Length - perLength) < 0.0001 ||
                                    all + currentItem.Length < perLength && index + 1 == item.Nodes.Count)
                                {//刚好满足
                                    cutIndexes.Add(index + 1);
                                    break;
                                }
                                if (all + currentItem.Length > perLength)
                                {//在该线段的某个位置中
                                    // Example: with perLength 100, a 60-long line followed by an
                                    // 80-long line gives all = 60 and fraction (100-60)/80 = 0.5,
                                    // so the new node is the midpoint of the 80-long line.
                                    var point = currentItem.Insert((perLength - all) / currentItem.Length);
                                    // Nodes.Insert adds the new node after node index, so the
                                    // split point becomes node index+1. segmentStart already equals index+1,
                                    // so the next piece starts exactly at the split.
                                    item.Nodes.Insert(index, MsoSegmentType.msoSegmentLine,
                                        MsoEditingType.msoEditingCorner,
                                        point.X, point.Y, 0, 0, 0, 0);
                                    // Earlier cut indexes stay valid, because every later
                                    // insertion is placed after a node at or beyond them.
                                    cutIndexes.Add(index + 1);
                                    break;
                                }
                                if (all + currentItem.Length < perLength)
                                {// 中止该曲线，开始下一段曲线
                                    all += currentItem.Length;
                                    continue;
                                }
                            }
                            else
                            {
                                // A curve spans three nodes, so the next measurement would start
                                // at its end node.
                                segmentStart = index + 3;
                                PpBezierCurve currentItem = new PpBezierCurve(item, index);
                                if (Math.Abs(all + currentItem.Length - perLength) < 0.0001 ||
                                    all + currentItem.Length < perLength && index + 3 == item.Nodes.Count)
                                {//刚好满足
                                    cutIndexes.Add(segmentStart);
                                    break;
                                }
                                if (all + currentItem.Length > perLength)
                                {//在该线段的某个位置中
                                    // GetTimeByLength finds the curve parameter at the remaining
                                    // length. Its out value overwrites all, which does not matter
                                    // because the loop breaks right after.
                                    double t = BezierCurve.GetTimeByLength(currentItem, perLength - all, out all);

                                    BezierCurve temp1;
                                    BezierCurve temp2;
                                    currentItem.Insert(t, out temp1, out temp2);
                                    // The inserted curve carries the first half's controls and end
                                    // point. The original segment now follows it, so its control
                                    // nodes shift to index+4 and index+5, and they are overwritten
                                    // with the second half's controls.
                                    item.Nodes.Insert(index, MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner,
                                        temp1.ControlPoint1.X, temp1.ControlPoint1.Y,
                                        temp1.ControlPoint2.X, temp1.ControlPoint2.Y, temp1.EndPoint.X, temp1.EndPoint.Y);
                                    item.Nodes.SetPosition2(index + 4, temp2.ControlPoint1.X, temp2.ControlPoint1.Y);
                                    item.Nodes.SetPosition2(index + 5, temp2.ControlPoint2.X, temp2.ControlPoint2.Y);
                                    cutIndexes.Add(segmentStart);
                                    break;
                                }
                                if (all + currentItem.Length < perLength)
                                {// 中止该曲线，开始下一段曲线                                   
                                    all += currentItem.Length;
                                    // Together with the loop's own increment, this moves index to
                                    // the curve's end node at index+3.
                                    index += 2;// 跳过曲线的控制点，处理下一段
                                    continue;
                                }
                            }
                        }
                    }
                    cutIndexesPerShape.Add(cutIndexes);
                }

                for (int i = 0; i < items.Count; i++)
                {//遍历源形状
                    var current = items[i];//源形状
                    var location = cutIndexesPerShape[i]; // 当前形状，被平均划分的位置
                    // This node cursor is shared by all pieces of one shape. Each piece starts at
                    // the node where the previous one stopped, so adjacent pieces share an
                    // endpoint.
                    int equalityIndex = 1;
                    int nextStop = 0;
                    float endX = 0;
                    float endY = 0;
                    float pre1 = 0;
                    float pre2 = 0;
                    float ctrl1X = 0;
                    float ctrl1Y = 0;
                    float ctrl2X = 0;
                    float ctrl2Y = 0;

                    for (int j = 0; j < count; j++)
                    {
                        // Each iteration reads the cut recorded for piece j. The span from
                        // equalityIndex up to this node becomes one new shape.
                        nextStop = location[j]; // 当前段切割的结束位置（曲线还需要加2）
                        FreeformBuilder freeformBuilder = oSlide.Shapes.BuildFreeform(
                            MsoEditingType.msoEditingCorner,
                             current.Nodes[equalityIndex].Points[1, 1],
                             current.Nodes[equalityIndex].Points[1, 2]);// 新结点的产生，从上一段最后一个点开始

                        while (equalityIndex < nextStop)
                        {
                            // 构造自由曲线
                            if (current.Nodes[equalityIndex + 1].SegmentType == MsoSegmentType.msoSegmentLine)
                            {
                                freeformBuilder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner,
                                    current.Nodes[equalityIndex + 1].Points[1, 1],
                                    current.Nodes[equalityIndex + 1].Points[1, 2]);
                                equalityIndex++;
                            }
                            else
                            {
                                // CurverPoint fills the control and end coordinates for the curve
                                // that starts at equalityIndex. pre1 and pre2 are passed in and
                                // hold the second node of the previously built piece.
                                PpBezierCurve.CurverPoint(current, equalityIndex, ref pre1, ref pre2,
                                    ref ctrl1X, ref ctrl1Y, ref ctrl2X, ref ctrl2Y,
                                    ref endX, ref endY);
                                freeformBuilder.AddNodes(MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner,
                                    ctrl1X, ctrl1Y, ctrl2X, ctrl2Y, endX, endY);
                                // A curve segment consumes two control nodes plus its end node.
                                equalityIndex += 3;
                            }
                        }
                        PowerPoint.Shape freeform = freeformBuilder.ConvertToShape();
                        // The second node of the new piece is moved by 0.001 and then straight
                        // back, so its final position is unchanged.
                        pre1 = freeform.Nodes[2].Points[1, 1];
                        pre2 = freeform.Nodes[2].Points[1, 2];
                        freeform.Nodes.SetPosition2(2, pre1 + 0.001f, pre2);
                        freeform.Nodes.SetPosition2(2, pre1, pre2);
                        current.PickUp();// 复制格式
                        freeform.Apply();// 应用格式
                        lines.Add(freeform);
                    }
                }
                // The sources are deleted only after all pieces are built, because the second pass
                // reads their nodes.
                PpExtensions.Delete(items);
                
                // The new pieces end up as the selection, replacing the deleted sources.
                PpExtensions.Select2(lines, MsoTriState.msoTrue);
            }
            catch (Exception e)
            {
                MyAssembly.ShowError(e);
            }
        }
   
        /// <summary>
        /// 去除重合的直线段（端点距离在容差内即视为重合）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemoveOverlappedLines_Click(object sender, RibbonControlEventArgs e)
        {
            var selection = app.ActiveWindow.Selection;

            if (selection.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择多条直线段");
                return;
            }
            ShapeRange shapeRange = selection.ShapeRange;
            if (selection.HasChildShapeRange)
                shapeRange = selection.ChildShapeRange;

            List<PowerPoint.Shape> items = new List<PowerPoint.Shape>();
            foreach (PowerPoint.Shape line in shapeRange)
            {
                // Only straight segments qualify: line shapes, or freeforms with exactly two
                // nodes. Everything else in the selection is left alone.
                if (line.Type == MsoShapeType.msoLine || (line.Type == MsoShapeType.msoFreeform && line.Nodes.Count == 2))
                {
                    items.Add(line);
                }
            }

            List<PowerPoint.Shape> duplicates = new List<PowerPoint.Shape>();
            for (int i = 0; i < items.Count; i++)
            {
                // Row 0 and row 1 of the array are the two endpoints, and columns 0 and 1 hold
                // their x and y, as the comparisons below use them.
                float[,] orginPoints = items[i].Type == MsoShapeType.msoLine ?
                    ShapeMethod.GetMsoLinePoints(items[i]) :
                    ShapeMethod.LinePoint(items[i], 1);

                // Walking j downward lets RemoveAt(j) drop a match without shifting the indexes
                // still to be visited, and a removed shape is never compared again.
                for (int j = items.Count - 1; j > i; j--)
                {
                    float[,] currentPoints = items[j].Type == MsoShapeType.msoLine ?
                        ShapeMethod.GetMsoLinePoints(items[j]) : ShapeMethod.LinePoint(items[j], 1);

                    double d1 = orginPoints[0, 0] - currentPoints[0, 0];
                    double d2 = orginPoints[0, 1] - currentPoints[0, 1];
                    double d3 = orginPoints[1, 0] - currentPoints[1, 0];
                    double d4 = orginPoints[1, 1] - currentPoints[1, 1];
                    // Both endpoints must lie within distance 1 of their counterparts in the same
                    // order, measured as a squared distance under 1.
                    bool same = Math.Abs(d1 * d1 + d2 * d2) < 1 && Math.Abs(d3 * d3 + d4 * d4) < 1;
                    d1 = orginPoints[0, 0] - currentPoints[1, 0];
                    d2 = orginPoints[0, 1] - currentPoints[1, 1];
                    d3 = orginPoints[1, 0] - currentPoints[0, 0];
                    d4 = orginPoints[1, 1] - currentPoints[0, 1];
                    // The reversed order catches the same segment drawn the other way. For
                    // example, (0,0)-(100,0) against (100,0.5)-(0.3,0) gives squared distances
                    // 0.09 and 0.25, so it counts as a duplicate.
                    bool same2 = Math.Abs(d1 * d1 + d2 * d2) < 1 && Math.Abs(d3 * d3 + d4 * d4) < 1;
                    if (same || same2)
                    {
                        // The first shape of each matching group stays, and only the later ones
                        // are queued for deletion.
                        duplicates.Add(items[j]);
                        items.RemoveAt(j);
                    }
                }
            }

            // 从右向左删除
            for (int i = duplicates.Count - 1; i >= 0; i--)
            {

                duplicates[i].Delete();
            }
            // This confirmation is shown even when no duplicates were found.
            MessageBox.Show("完成");
        }
    }
}
