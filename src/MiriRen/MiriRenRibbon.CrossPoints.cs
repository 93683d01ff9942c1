/*
 * Marks each point where the outlines of the selected shapes cross with a small red dot on the
 * current slide, then groups the dots. The click handler turns the selection into node-based
 * outlines, building temporary freeforms for straight lines. It splits each outline into straight
 * segments and cubic Bézier curves tagged with their node indices, then asks YHMath for crossings
 * in three passes: segment–segment, segment–curve and curve–curve. The first two passes drop
 * points that are only a corner shared by neighbouring edges. The temporary freeforms are deleted,
 * one oval is drawn per point, ovals at identical positions are removed, and the count and elapsed
 * time are shown.
 */
namespace MiriRen
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Xml.Linq;
    using Office = Microsoft.Office.Core;
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
    using Microsoft.Office.Tools.Ribbon;
    using System.Windows.Forms;
    using MiriRen._02BLL;
    using System.Drawing;
    using System.Diagnostics.CodeAnalysis;
    using MiriRen._03DAL;
    using System.Text.RegularExpressions;

    public partial class MiriRenRibbon : RibbonBase
    {

        /// <summary>
        /// Needs a shape selection; anything else stops here before any slide is changed.
        /// </summary>
        private void btnCrossPoint_Click(object sender, RibbonControlEventArgs e)
        {
            //选中的多个形状
            PowerPoint.Selection slection = app.ActiveWindow.Selection;

            //得到多个形状时才进行
            if (slection.Type != PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择矢量形状");
                return;
            }

            // Timing starts after the selection check, so the reported time covers collection,
            // intersection, drawing, de-duplication and grouping.
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // Both the temporary line freeforms and the dot ovals are added to this slide.
            PowerPoint.Slide slide = app.ActiveWindow.View.Slide;


            
            //参与计算交点的所有形状
            List<PowerPoint.Shape> outlineShapes = new List<PowerPoint.Shape>();
            //表示原来是直线的形状，要进重新变为矢量图片，存放在这里
            List<PowerPoint.Shape> lineFreeforms = new List<PowerPoint.Shape>();

            //--将所有的轮廓收集起来
            foreach (PowerPoint.Shape item in slection.ShapeRange)
            {
                // Only autoshapes, straight lines and freeforms take part; every other shape type
                // in the selection is silently ignored.
                if (item.Type == Office.MsoShapeType.msoAutoShape)   //自选图形
                {
                    // A corner node is inserted after node 1 and at once deleted again, so the
                    // outline's points end as before while the shape has gone through node
                    // editing; the shape itself is then used directly.
                    item.Nodes.Insert(1, Office.MsoSegmentType.msoSegmentLine, Office.MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                    item.Nodes.Delete(2);
                    outlineShapes.Add(item);
                }
                else if (item.Type == Office.MsoShapeType.msoLine)   //直线
                {
                    //之前我没有注意到直线的坐标是基于幻灯片的，而矢量图形的坐标是基于相对图形的
                    float[,] ary = ShapeMethod.GetMsoLinePoints(item);
                    // The two endpoints from ShapeMethod.GetMsoLinePoints become a two-node
                    // freeform, so a straight line can be read through Nodes like any other
                    // outline.
                    PowerPoint.FreeformBuilder myfb = slide.Shapes.BuildFreeform(Office.MsoEditingType.msoEditingCorner, ary[0, 0], ary[0, 1]);
                    myfb.AddNodes(Office.MsoSegmentType.msoSegmentLine, Office.MsoEditingType.msoEditingCorner, ary[1, 0], ary[1, 1], 0, 0, 0, 0);   //添加第二个点坐标
                    PowerPoint.Shape myshape = myfb.ConvertToShape();
                    outlineShapes.Add(myshape);
                    // Kept separately so these helper shapes can be removed from the slide once
                    // all crossings are found.
                    lineFreeforms.Add(myshape);
                }
                else if (item.Type == Office.MsoShapeType.msoFreeform)  //矢量图形
                {
                    outlineShapes.Add(item);
                }
            }

            //--将所有的线段与曲线收集起来
            List<PpSegmentLine> segments = new List<PpSegmentLine>();
            List<PpBezierCurve> curves = new List<PpBezierCurve>();

            // Nodes are 1-based; each step looks at node j+1's segment type to decide what kind of
            // edge starts at node j.
            for (int i = 0; i < outlineShapes.Count; i++) 
            {
                PowerPoint.Shape shape = outlineShapes[i];
                //添加线段(第一个节点后)，从第二个节点开始，循环添加到最后个节点前的一个节点
                for (int j = 1; j < shape.Nodes.Count; j++)
                {
                    // A line segment runs from node j to node j+1, and both indices are stored so
                    // adjacency can be tested later.
                    if (shape.Nodes[j + 1].SegmentType == Office.MsoSegmentType.msoSegmentLine)
                    {
                        PointF startPoint = new PointF(shape.Nodes[j].Points[1, 1], shape.Nodes[j].Points[1, 2]);
                        PointF endPoint = new PointF(shape.Nodes[j + 1].Points[1, 1], shape.Nodes[j + 1].Points[1, 2]);
                        PpSegmentLine seg = new PpSegmentLine()
                        {
                            StartPoint = startPoint,
                            EndPoint = endPoint,
                            PpShape = shape,
                            StartIndex = j,
                            EndIndex = j + 1
                        };
                        segments.Add(seg);
                    }
                    else if (shape.Nodes[j + 1].SegmentType == Office.MsoSegmentType.msoSegmentCurve)
                    {
                        // A curve segment uses four nodes: j is the start, j+1 and j+2 are control
                        // points, and j+3 is the end.
                        PointF startPoint = new PointF(shape.Nodes[j].Points[1, 1], shape.Nodes[j].Points[1, 2]);
                        PointF controlPoint1 = new PointF(shape.Nodes[j + 1].Points[1, 1], shape.Nodes[j + 1].Points[1, 2]);
                        PointF controlPoint2 = new PointF(shape.Nodes[j + 2].Points[1, 1], shape.Nodes[j + 2].Points[1, 2]);
                        PointF endPoint = new PointF(shape.Nodes[j + 3].Points[1, 1], shape.Nodes[j + 3].Points[1, 2]);
                        PpBezierCurve seg = new PpBezierCurve()
                        {
                            StartPoint = startPoint,
                            ControlPoint1 = controlPoint1,
                            ControlPoint2 = controlPoint2,
                            EndPoint = endPoint,
                            PpShape = shape,
                            StartIndex = j,
                            EndIndex = j + 3
                        };
                        curves.Add(seg);
                        // Together with the loop's own j++, this moves j to the curve's end node.
                        // For example, a curve at j=1 covers nodes 1..4, and the next edge starts
                        // at node 4.
                        j = j + 2;
                    }
                }
            }

            //--计算所有线段直线的交点

            List<PointF> crossPoints = new List<PointF>();    //最终交点保存在这里了
            var crossintPointList = new List<PointF>();   //每次的计算结果保存在这里

            for (int i = 0; i < segments.Count; i++)   //外部图形每根线段
            {
                crossintPointList.Clear();

                for (int j = i + 1; j < segments.Count; j++)   //内部图形的每根线段
                {
                    // Pairs start at i+1, so each pair of segments is tested once and a segment is
                    // never paired with itself.
                    if (!YHMath.IsLineIntersect2(segments[i], segments[j]))    //两条线段不相交则跳过
                        continue;

                    // The result replaces the list rather than adding to it, so only this pair's
                    // points are filtered below.
                    crossintPointList=YHMath.CalculateCrossPoint(segments[i],segments[j], false);

                    //要剔除相邻边重复的交点：如果两条边有公共点那么说明是相邻边，必定会增加一个交点
                    if (segments[i].PpShape == segments[j].PpShape)
                    {
                        // Walking backwards keeps RemoveAt from shifting entries that have not
                        // been checked yet.
                        for (int pp = crossintPointList.Count - 1; pp >= 0; pp--)
                        {
                            // A point is a candidate for removal only if it equals one of the four
                            // endpoints of the two segments.
                            bool a = YHMath.PointIsInList(crossintPointList[pp], new PointF[] { segments[i].StartPoint, segments[i].EndPoint, segments[j].StartPoint, segments[j].EndPoint });
                            bool b = (segments[i].EndIndex == segments[j].StartIndex);
                            bool c = (segments[i].StartIndex == segments[j].EndIndex);
                            // Covers the wrap-around pair: the edge that starts at node 1 and the
                            // edge that ends at the last node meet at the outline's starting
                            // corner.
                            bool d = (segments[i].StartIndex == 1 && segments[j].EndIndex == segments[i].PpShape.Nodes.Count);
                            // Removal needs both conditions, so a true crossing away from the
                            // shared corner, or a touch between non-adjacent edges of the same
                            // shape, is kept.
                            if ((b || c || d) && a)
                            {
                                crossintPointList.RemoveAt(pp);
                            }
                        }
                    }

                    // Points from every pair are added unchecked; a point found by several pairs
                    // is removed later as a duplicate oval.
                    crossPoints.AddRange(crossintPointList);
                }
            }

            //--计算所以直线与曲线的交点
            for (int ii = 0; ii < segments.Count; ii++)
            {
                for (int j = 0; j < curves.Count; j++)
                {
                    crossintPointList = YHMath.CalculateCrossPoint(segments[ii], curves[j]);

                    // Skips a segment–curve pair only when both belong to the same shape and share
                    // a corner node index.
                    bool noSameShape = segments[ii].PpShape != curves[j].PpShape;
                    bool shareSameCornerPoint = segments[ii].StartIndex == curves[j].EndIndex || segments[ii].EndIndex == curves[j].StartIndex;
                    if (!noSameShape && shareSameCornerPoint)
                        continue;

                    //剔除相邻边的交点:同一个矢量图形，共用角图形的相邻图形所产生的交点，会重复算两次交点
                    for (int pp = crossintPointList.Count - 1; pp >= 0; pp--)
                    {
                        // For every other pair, including pairs from different shapes, any point
                        // equal to an endpoint of the segment or the curve is dropped.
                        bool has = YHMath.PointIsInList(crossintPointList[pp], new PointF[] { segments[ii].StartPoint, segments[ii].EndPoint, curves[j].StartPoint, curves[j].EndPoint });
                        if (has)
                        {
                            crossintPointList.RemoveAt(pp);
                        }
                    }

                    crossPoints.AddRange(crossintPointList);
                }
            }

            //--计算所有曲线与曲线的交点
            crossintPointList=YHMath.CalculateCrossPoint(curves);
            // Curve–curve crossings are added as returned, with no adjacency filtering in this
            // handler.
            crossPoints.AddRange(crossintPointList);

            //删除由直线转换而来的临时图形
            for (int i = lineFreeforms.Count - 1; i >= 0; i--)
            {
                // This runs only after all three passes, because the segments and curves still
                // refer to these shapes through PpShape and their node counts.
                lineFreeforms[i].Delete();
            }
            
            //表示交点形状的这些对象
            List<PowerPoint.Shape> shapeList = new List<PowerPoint.Shape>();

            //--添加交点形状
            float left, top, radius = 4, diameter = radius * 2, w = diameter, h = diameter;
            // One colour value is computed once and used for every dot.
            int color = MyConvert.GetRGB(255, 0, 0);

            for (int i = 0; i < crossPoints.Count; i++)
            {
                // Offsetting by the radius centres the 8×8 oval on the point; for example, (100,
                // 50) gives left 96 and top 46.
                left = crossPoints[i].X - radius;
                top = crossPoints[i].Y - radius;
                PowerPoint.Shape shape = slide.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeOval, left, top, w, h);
                shape.Line.Visible = Office.MsoTriState.msoFalse;
                shape.Fill.ForeColor.RGB = color;
                shapeList.Add(shape);
            }

            //--删除重复的交点
            for (int i = 0; i < shapeList.Count; i++)
            {
                // The inner loop runs from the end down to i+1, so deleting at j never shifts
                // indices that are still to be compared.
                for (int j = shapeList.Count - 1; j >= i + 1; j--)
                {
                    // Duplicates are matched by exact equality of Left and Top, so dots that
                    // differ by any amount both stay.
                    if (shapeList[i].Left == shapeList[j].Left && shapeList[i].Top == shapeList[j].Top)
                    {
                        shapeList[j].Delete();
                        shapeList.RemoveAt(j);
                    }
                }
            }

            //组合所有
            if (shapeList.Count > 1)
            {
                // Passing msoTrue replaces the current selection with the first dot; the later
                // msoFalse calls add each remaining dot to it.
                shapeList[0].Select(Office.MsoTriState.msoTrue);
                for (int i = 1; i < shapeList.Count; i++)
                {
                    shapeList[i].Select(Office.MsoTriState.msoFalse);
                }

                // Grouping happens only for two or more dots; with zero or one dot the slide is
                // left ungrouped.
                PowerPoint.Shape groupShape = this.app.ActiveWindow.Selection.ShapeRange.Group();
                groupShape.Select(Office.MsoTriState.msoTrue);
            }
            
            sw.Stop();
            // The count is taken after duplicates are removed, so it equals the number of dots
            // left on the slide.
            MessageBox.Show("共找到 " + shapeList.Count + "个交点\n共用时：" + sw.Elapsed);

        }
    }
}
