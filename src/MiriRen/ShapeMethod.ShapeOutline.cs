/*
 * Builds the outline of a shape's stroke as new freeform shapes on the slide, so the visible line
 * of a LINE, freeform or autoshape becomes a fillable region. ShapeOutline works on a temporary
 * copy of the shape. It walks the copy's nodes segment by segment, and for each one
 * LeftRightPoints collects points offset by half the stroke weight into a left list and a right
 * list. Afterwards the seam of a closed path is joined according to the join style, or the ends of
 * an open path are capped according to the cap style. Near-duplicate points are then dropped, and
 * the points become either one closed ring or two rings merged into one shape. The temporary copy
 * is deleted before the result list is returned.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using MiriRen._02BLL;

namespace MiriRen
{
    public static partial class ShapeMethod
    {
        /// <summary>
        /// 自由曲线的轮廓。自由曲线的轮廓，比MERGEEX的结果，大了一些。而且效果也未必满意。
        /// </summary>
        /// <param name="shape">自由曲线，一般是LINE或freeform。未来其它类型的图形，需要添加需要重新规划</param>
        public static List<Shape> ShapeOutline(Microsoft.Office.Interop.PowerPoint.Shape shape,float STEP,Slide slide)
        {
            // Result list: one merged shape, the two separate rings if merging returned null, or a
            // single ring for an open path.
            List<Shape> shapes = new List<Shape>();
            #region 
            Microsoft.Office.Interop.PowerPoint.Shape shapecopy = null;
            // All later work reads and edits this copy, so the caller's shape keeps its nodes.
            // Setting Left and Top to the original's values puts the copy's node coordinates at
            // the original position.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || shape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform)
            {
                shapecopy = shape.Duplicate()[1];
                shapecopy.Left = shape.Left;
                shapecopy.Top = shape.Top;
                //shape左右侧分别是形状左右边的轮廓
            }
            else if(shape.Type==Microsoft.Office.Core.MsoShapeType.msoLine)
            {
                // Row 0 and row 1 hold the x and y of the line's two ends. They are rebuilt as a
                // two-node freeform because the loop below needs a Nodes collection to walk.
                float[,] pointf = GetMsoLinePoints(shape);
                Microsoft.Office.Interop.PowerPoint.FreeformBuilder freeformbuilder = slide.Shapes.BuildFreeform(
                    Microsoft.Office.Core.MsoEditingType.msoEditingCorner, pointf[0, 0], pointf[0, 1]);
                freeformbuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner,
                    pointf[1,0], pointf[1,1],0,0,0,0);
                shapecopy = freeformbuilder.ConvertToShape();
                shapecopy.Left = shape.Left;
                shapecopy.Top = shape.Top;
                // PickUp followed by Apply copies the original line's formatting onto the new
                // freeform. The weight, join style and cap style read below therefore come from
                // the original line, not from defaults.
                shape.PickUp();
                shapecopy.Apply();
            }
            
            // Each side of the stroke lies this far from the path. For example, a 6 pt line gives
            // 3 pt, so the left and right point lists sit 3 pt on either side of the path.
            float shapeoutlineweight = shapecopy.Line.Weight / 2;
            //如果是封闭形状，并且第1个线段和最后1个不是一个线段，就说明，左右2个边的轮廓都比原始的轮廓，更接近原始形状；所以在绘制左右2条曲线时，
            //最后一步的多线是不需要考虑的
            //如果是不封闭的形状，左右2个边，在开始点是不变的，在闭合点会有不同
            if (shapecopy.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape)
            {
                // The node inserted after node 1 is removed again by Delete(2), so the node
                // positions of the autoshape end up as they were before.
                shapecopy.Nodes.Insert(1, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                shapecopy.Nodes.Delete(2);
            }
            // Both lists are filled in path order. Index 0 belongs to the start of the path and
            // the last index to its end, and the seam and cap code below relies on that.
            List<PointF> leftPoints = new List<PointF>();
            List<PointF> rightPoints = new List<PointF>();
            YHLineJoinStyle yhJoinStyle = YHLineJoinStyle.Miter;
            // A curve takes three nodes here: two control points and its end point. The skip below
            // jumps over them. For example, with 5 nodes where nodes 2 to 4 form a curve, the loop
            // handles node 1, moves to 3 and increments to 4, handles node 4, and then stops at 5.
            for (int nodeidx = 1; nodeidx < shapecopy.Nodes.Count; nodeidx++)
            {
                // The join style is read again on every pass. The value left from the last pass is
                // the one the seam code below uses.
                yhJoinStyle = shapecopy.Line.JoinStyle();
                // This appends the left-side offset points of the current segment to leftPoints
                // and the right-side points to rightPoints. Both lists keep path order, which the
                // joins and the final ring rely on.
                LeftRightPoints(shapecopy, nodeidx, shapeoutlineweight, STEP, yhJoinStyle, leftPoints, rightPoints);
                // The segment after nodeidx is a curve, so its two control points are skipped.
                // Together with the loop increment, the next pass starts at the curve's end node.
                if (shapecopy.Nodes[nodeidx + 1].SegmentType == Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve)//下一个是曲线的时候
                {
                    nodeidx = nodeidx + 2;
                }
            }
            // A closed path has one more corner, between the last segment and the first, and the
            // loop did not join it. Each branch below handles one combination of line and curve
            // for these two segments.
            if (Judge.IsShapeClose(shapecopy))
            {
                //闭合的形状，判断最后一个头节点，是直线还曲线，和第一个线段的计算
                int lastnodeidx = shapecopy.Nodes.Count;
                // Both the last and the first segments are straight, so their offset edges can be
                // taken straight from the ends of each point list.
                if (shapecopy.Nodes[lastnodeidx].SegmentType == Microsoft.Office.Core.MsoSegmentType.msoSegmentLine 
                    && shapecopy.Nodes[2].SegmentType==Microsoft.Office.Core.MsoSegmentType.msoSegmentLine)
                {
                    // These are the last and the first offset edges on each side. The corner at
                    // the seam is made from them.
                    SegmentLine endsegLine1 = new SegmentLine(leftPoints[leftPoints.Count - 2], leftPoints[leftPoints.Count - 1]);
                    SegmentLine startsegLine1 = new SegmentLine(leftPoints[0], leftPoints[1]);
                    SegmentLine endsegLine2 = new SegmentLine(rightPoints[rightPoints.Count - 2], rightPoints[rightPoints.Count - 1]);
                    SegmentLine startsegLine2 = new SegmentLine(rightPoints[0], rightPoints[1]);
                    //startsegLine1补全闭合处的角部轮廓
                    int clock = YHMath.Direction(shapecopy.Nodes[lastnodeidx - 1].Point2(), shapecopy.Nodes[lastnodeidx].Point2(), shapecopy.Nodes[lastnodeidx].Point2(), shapecopy.Nodes[2].Point2());
                    // With a bevel join only one side is trimmed. The other side keeps its two
                    // separate edge ends, and the straight edge between them forms the bevel.
                    if (yhJoinStyle == YHLineJoinStyle.Bevel)
                    {
                        if (clock == 9)
                        {
                            PointF crossPoint = YHMath.CalculateCrossPoint(endsegLine2, startsegLine2, true)[0];
                            // Writing the crossing point into both the first and the last entry
                            // makes that side begin and end at the same corner, so its ring closes
                            // exactly there.
                            rightPoints[rightPoints.Count - 1] = rightPoints[0] = crossPoint;
                        }
                        else if (clock == 3)
                        {
                            PointF crossPoint = YHMath.CalculateCrossPoint(endsegLine1, startsegLine1, true)[0];
                            leftPoints[leftPoints.Count - 1] = leftPoints[0] = crossPoint;
                        }
                    }
                    else if (yhJoinStyle == YHLineJoinStyle.Miter)
                    {
                        // With a miter join, both sides are extended to meet at the crossing of
                        // their edges.
                        PointF crossPoint = YHMath.CalculateCrossPoint(endsegLine1, startsegLine1, true)[0];//计算交点
                        leftPoints[leftPoints.Count - 1] = leftPoints[0] = crossPoint;//进行替换交点
                        PointF crossPoint2 = YHMath.CalculateCrossPoint(endsegLine2, startsegLine2, true)[0];//计算交点
                        rightPoints[rightPoints.Count - 1] = rightPoints[0] = crossPoint2;//进行替换交点
                    }
                    else if (yhJoinStyle == YHLineJoinStyle.Round)
                    {
                        //如果和切线的交点
                        if (clock == 9)
                        {
                            // With a round join, one side gets an arc appended and the other side
                            // is trimmed to the crossing of its edges. For code 3 the sides are
                            // swapped.
                            List<PointF> lpfs = new List<PointF>();//弧形的宽度要等于轮廓线的宽度
                            {
                                // The arc spans the two edges with a radius of half the stroke
                                // weight, so it matches the stroke width.
                                BezierCurve curve = YHMath.Arc(endsegLine1, startsegLine1, shapeoutlineweight);//生成曲线
                                lpfs = curve.Points(0.1f);//两线增面距离一样的时候，圆心和内面点是一个点；
                            }
                            leftPoints.AddRange(lpfs);
                            PointF crossPoint2 = YHMath.CalculateCrossPoint(endsegLine2, startsegLine2, true)[0];//计算交点
                            rightPoints[rightPoints.Count - 1] = rightPoints[0] = crossPoint2;//进行替换交点
                        }
                        else if (clock == 3)
                        {
                            PointF crossPoint = YHMath.CalculateCrossPoint(endsegLine1, startsegLine1, true)[0];//计算交点
                            leftPoints[leftPoints.Count - 1] = leftPoints[0] = crossPoint;//进行替换交点
                            List<PointF> lpfs = new List<PointF>();//弧形的宽度要等于轮廓线的宽度
                            {
                                BezierCurve curve = YHMath.Arc(endsegLine2, startsegLine2, shapeoutlineweight);//生成曲线
                                lpfs = curve.Points(0.1f);//两线增面距离一样的时候，圆心和内面点是一个点；
                            }
                            rightPoints.AddRange(lpfs);
                        }
                    }
                }
                else if (shapecopy.Nodes[lastnodeidx].SegmentType == Microsoft.Office.Core.MsoSegmentType.msoSegmentLine
                    && shapecopy.Nodes[2].SegmentType == Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve)
                {
                    //头-线段-曲线
                    List<PointF> lastN1PointLeftList = new List<PointF>();
                    List<PointF> lastN1PointRightList = new List<PointF>();
                    // The offset lists of the first curve are used only for their counts, which
                    // give index ranges inside the main lists.
                    LeftRightPoints(new PpBezierCurve(shapecopy, 1), shapeoutlineweight,STEP, out lastN1PointLeftList, out lastN1PointRightList);
                    // For a curve, node 2 is its first control point, so the line from node 1 to
                    // node 2 follows the start tangent. Offsetting that line stands in for the
                    // curve's edge at the seam.
                    PointF endPoint1 = shapecopy.Nodes[lastnodeidx - 1].Point2();
                    PointF endPoint2 = shapecopy.Nodes[lastnodeidx].Point2();
                    PointF startPoint1 = shapecopy.Nodes[1].Point2();
                    PointF startPoint2 = shapecopy.Nodes[2].Point2();
                    // These are the start tangent line shifted by half the weight to the left and
                    // to the right. They give straight edges that can be intersected or joined
                    // with an arc at the seam.
                    var leftStart = YHMath.GetPoint(startPoint1, startPoint2, startPoint1, shapeoutlineweight, "left");
                    var leftEnd = YHMath.GetPoint(startPoint1, startPoint2, startPoint2, shapeoutlineweight, "left");
                    var rightStart = YHMath.GetPoint(startPoint1, startPoint2, startPoint1, shapeoutlineweight, "right");
                    var rightEnd = YHMath.GetPoint(startPoint1, startPoint2, startPoint2, shapeoutlineweight, "right");
                    SegmentLine endsegLine1 = new SegmentLine(leftPoints[leftPoints.Count - 2], leftPoints[leftPoints.Count - 1]);
                    SegmentLine endsegLine2 = new SegmentLine(rightPoints[rightPoints.Count - 2], rightPoints[rightPoints.Count - 1]);
                    int clock = YHMath.Direction(endPoint1, endPoint2, startPoint1, startPoint2);
                    if (yhJoinStyle == YHLineJoinStyle.Bevel)
                    {
                        if (clock == 9)
                        {
                            // This runs CheckAdjacentCross on one side's list over the index range
                            // from the end of the first curve's points to the last edge of the
                            // path.
                            CheckAdjacentCross(rightPoints, lastN1PointRightList.Count - 1, rightPoints.Count - 2);
                        }
                        else if (clock == 3)
                        {
                            CheckAdjacentCross(leftPoints, lastN1PointLeftList.Count - 1, leftPoints.Count - 2);
                        }
                    }
                    else if (yhJoinStyle == YHLineJoinStyle.Miter)
                    {
                        if (clock == 9)
                        {
                            // The miter point goes at the front of the left list, before the first
                            // curve's points, so the ring's closing edge reaches the corner.
                            var pf = YHMath.CalculateCrossPoint(endsegLine1, new SegmentLine(leftStart, leftEnd), true)[0];
                            leftPoints.Insert(0, pf);
                            CheckAdjacentCross(rightPoints, lastN1PointRightList.Count, rightPoints.Count - 2);
                        }
                        else if (clock == 3)
                        {
                            CheckAdjacentCross(leftPoints, lastN1PointLeftList.Count, leftPoints.Count - 2);
                            var pf = YHMath.CalculateCrossPoint(endsegLine2, new SegmentLine(rightStart, rightEnd), true)[0];
                            rightPoints.Insert(0, pf);
                        }
                    }
                    else if (yhJoinStyle == YHLineJoinStyle.Round)
                    {
                        if (clock == 9)
                        {
                            // The arc joins the last straight left edge to the shifted start
                            // tangent, and its points are appended after the left list's last
                            // point.
                            BezierCurve curve = YHMath.Arc(leftPoints[leftPoints.Count - 2], leftPoints[leftPoints.Count - 1], leftStart, leftEnd, shapeoutlineweight);
                            List<PointF> lpf = curve.Points(0.1f);
                            leftPoints.AddRange(lpf);
                            CheckAdjacentCross(rightPoints, lastN1PointRightList.Count - 1, rightPoints.Count - 2);
                        }
                        else if (clock == 3)
                        {
                            CheckAdjacentCross(leftPoints, lastN1PointLeftList.Count - 1, leftPoints.Count - 2);
                            BezierCurve curve = YHMath.Arc(rightPoints[rightPoints.Count - 2], rightPoints[rightPoints.Count - 1], rightStart, rightEnd, shapeoutlineweight);//生成曲线
                            List<PointF> lpf = curve.Points(0.1f);
                            rightPoints.AddRange(lpf);
                        }
                    }
                }
                else if (shapecopy.Nodes[lastnodeidx].SegmentType == Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve
                    && shapecopy.Nodes[2].SegmentType == Microsoft.Office.Core.MsoSegmentType.msoSegmentLine)
                {
                    //头-曲线-线段
                    List<PointF> lastN1PointLeftList = new List<PointF>();
                    List<PointF> lastN1PointRightList = new List<PointF>();
                    // These are the offsets of the first, straight segment. Their first two points
                    // give its left and right edges at the seam.
                    LeftRightPoints(new PpSegmentLine(shapecopy, 1), shapeoutlineweight, out lastN1PointLeftList, out lastN1PointRightList);
                    List<PointF> Node1Points2 = new List<PointF>();//重头计算左侧点的坐标
                    List<PointF> Node2Points2 = new List<PointF>();
                    // The last curve starts at node Count minus 3, and nodes Count minus 2 through
                    // Count are its control points and end. Its offset lists are used only for
                    // their counts.
                    LeftRightPoints(new PpBezierCurve(shapecopy, lastnodeidx - 3), shapeoutlineweight,STEP, out Node1Points2, out Node2Points2);

                    // pf1 to pf2 runs from the last curve's second control point to its end, so it
                    // follows the curve's end tangent. pf3 is the end of the first line.
                    PointF pf1 = shapecopy.Nodes[lastnodeidx - 1].Point2();
                    PointF pf2 = shapecopy.Nodes[lastnodeidx].Point2();
                    PointF pf3 = shapecopy.Nodes[2].Point2();
                    var leftStart = YHMath.GetPoint(pf1, pf2, pf1, shapeoutlineweight, "left");
                    var leftEnd = YHMath.GetPoint(pf1, pf2, pf2, shapeoutlineweight, "left");
                    var rightStart = YHMath.GetPoint(pf1, pf2, pf1, shapeoutlineweight, "right");
                    var rightEnd = YHMath.GetPoint(pf1, pf2, pf2, shapeoutlineweight, "right");

                    // These are the left and right edges of the first segment, taken from the
                    // first two offset points on each side.
                    SegmentLine segLine1 = new SegmentLine(lastN1PointLeftList[0], lastN1PointLeftList[1]);
                    SegmentLine segLine2 = new SegmentLine(lastN1PointRightList[0], lastN1PointRightList[1]);

                    int clock = YHMath.Direction(pf1, pf2, pf2, pf3);
                    if (clock == 9)
                    {
                        if(yhJoinStyle == YHLineJoinStyle.Bevel)
                        {
                            // For a bevel nothing is added. The edges already present on this side
                            // form the bevel.
                            ;
                        }
                        else if (yhJoinStyle == YHLineJoinStyle.Miter)
                        {
                            PointF pf = YHMath.CalculateCrossPoint(segLine1, new SegmentLine(leftStart, leftEnd), true)[0];
                            // The miter point is both appended and put at the front, so both ends
                            // of the left list meet at the same corner.
                            leftPoints.Add(pf);
                            leftPoints.Insert(0, pf);//进行替换交点
                        }
                        else if (yhJoinStyle == YHLineJoinStyle.Round)
                        {
                            BezierCurve curve = YHMath.Arc(leftStart, leftEnd,
                                lastN1PointLeftList[0], lastN1PointLeftList[1], shapeoutlineweight);
                            List<PointF> lpf = curve.Points(0.1f);
                            leftPoints.AddRange(lpf);
                        }
                        // This checks for crossings from index 1 up to where the last curve's
                        // right points begin.
                        CheckAdjacentCross(rightPoints, 1, rightPoints.Count - Node2Points2.Count);//形状的第1条线段，可能会切入圆角当中
                    }
                    else if (clock == 3)
                    {
                        // This is the same crossing check as for code 9, here on the left side.
                        CheckAdjacentCross(leftPoints, 1, leftPoints.Count - Node1Points2.Count);
                        if (yhJoinStyle == YHLineJoinStyle.Bevel)
                        {
                            ;
                        }
                        else if (yhJoinStyle == YHLineJoinStyle.Miter)
                        {
                            PointF pf = YHMath.CalculateCrossPoint(segLine2, new SegmentLine(rightStart, rightEnd), true)[0];
                            rightPoints.Add(pf);
                            rightPoints.Insert(0, pf);//进行替换交点
                        }
                        else if (yhJoinStyle == YHLineJoinStyle.Round)
                        {
                            BezierCurve curve = YHMath.Arc(rightStart, rightEnd,
                                lastN1PointRightList[0], lastN1PointRightList[1], shapeoutlineweight);
                            List<PointF> lpf = curve.Points(0.1f);
                            rightPoints.AddRange(lpf);
                        }
                    }
                }
                else if (shapecopy.Nodes[lastnodeidx].SegmentType == Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve
                    && shapecopy.Nodes[2].SegmentType == Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve)
                {
                    //头-曲线-曲线
                    PointF pf1 = shapecopy.Nodes[lastnodeidx - 1].Point2();
                    // Both segments at the seam are curves. Each curve is replaced near the seam
                    // by its tangent line: pf1 to pf2 is the end tangent of the last curve, and
                    // pf2 to pf3 is the start tangent of the first curve.
                    PointF pf2 = shapecopy.Nodes[lastnodeidx].Point2();
                    PointF pf3 = shapecopy.Nodes[2].Point2();
                    var leftStart = YHMath.GetPoint(pf1, pf2, pf1, shapeoutlineweight, "left");
                    var leftEnd = YHMath.GetPoint(pf1, pf2, pf2, shapeoutlineweight, "left");
                    var leftStartNext = YHMath.GetPoint(pf2, pf3, pf2, shapeoutlineweight, "left");
                    var leftEndNext = YHMath.GetPoint(pf2, pf3, pf3, shapeoutlineweight, "left");
                    var rightStart = YHMath.GetPoint(pf1, pf2, pf1, shapeoutlineweight, "right");
                    var rightEnd = YHMath.GetPoint(pf1, pf2, pf2, shapeoutlineweight, "right");
                    var rightStartNext = YHMath.GetPoint(pf2, pf3, pf2, shapeoutlineweight, "right");
                    var rightEndNext = YHMath.GetPoint(pf2, pf3, pf3, shapeoutlineweight, "right");

                    List<PointF> lastN1PointLeftList = new List<PointF>();
                    List<PointF> lastN1PointRightList = new List<PointF>();
                    // The offset lists of the last curve are used only for their counts. They mark
                    // where its points begin near the end of each main list.
                    LeftRightPoints(new PpBezierCurve(shapecopy, lastnodeidx - 3), shapeoutlineweight,STEP, out lastN1PointLeftList, out lastN1PointRightList);

                    List<PointF> N1PointLeftList = new List<PointF>();
                    List<PointF> N1PointRightList = new List<PointF>();
                    // The offset lists of the first curve are also used only for their counts.
                    // They mark where its points end near the start of each main list.
                    LeftRightPoints(new PpBezierCurve(shapecopy, 1), shapeoutlineweight,STEP, out N1PointLeftList, out N1PointRightList);

                    // The same Direction code as in the other cases chooses which side gets the
                    // join and which side gets the crossing check.
                    int clock = YHMath.Direction(pf1, pf2, pf2, pf3);
                    if (clock == 9)
                    {
                        if (yhJoinStyle == YHLineJoinStyle.Bevel)
                        {
                            ;
                        }
                        else if (yhJoinStyle == YHLineJoinStyle.Miter)
                        {
                            // The miter corner is where the two shifted tangent lines cross. It is
                            // added at both ends of the left list so the ring closes on it.
                            PointF pf = YHMath.CalculateCrossPoint(new SegmentLine(leftStart, leftEnd),
                                new SegmentLine(leftStartNext, leftEndNext), true)[0];
                            leftPoints.Add(pf);
                            leftPoints.Insert(0, pf);//进行替换交点
                        }
                        else if (yhJoinStyle == YHLineJoinStyle.Round)
                        {
                            BezierCurve curve = YHMath.Arc(leftStart, leftEnd, leftStartNext, leftEndNext, shapeoutlineweight);
                            List<PointF> lpf = curve.Points(0.1f);
                            leftPoints.AddRange(lpf);
                        }
                        // The crossing check covers the right list from the end of the first
                        // curve's points to the start of the last curve's points.
                        CheckAdjacentCross(rightPoints, N1PointRightList.Count - 1, rightPoints.Count - lastN1PointRightList.Count);
                        //形状的第1条线段，可能会切入圆角当中
                    }
                    else if (clock == 3)
                    {
                        // This is the same crossing check on the left list when the turn code is
                        // 3.
                        CheckAdjacentCross(leftPoints, N1PointLeftList.Count - 1, leftPoints.Count - lastN1PointLeftList.Count);
                        if (yhJoinStyle == YHLineJoinStyle.Bevel)
                        {
                            ;
                        }
                        else if (yhJoinStyle == YHLineJoinStyle.Miter)
                        {
                            PointF pf = YHMath.CalculateCrossPoint(new SegmentLine(rightStart, rightEnd),
                                new SegmentLine(rightStartNext, rightEndNext), true)[0];
                            rightPoints.Add(pf);
                            rightPoints.Insert(0, pf);//进行替换交点
                        }
                        else if (yhJoinStyle == YHLineJoinStyle.Round)
                        {
                            // The arc between the two shifted tangents has a radius of half the
                            // stroke weight, and its points are appended after the last right
                            // point.
                            BezierCurve curve = YHMath.Arc(rightStart, rightEnd, rightStartNext, rightEndNext, shapeoutlineweight);
                            List<PointF> lpf = curve.Points(0.1f);
                            rightPoints.AddRange(lpf);
                        }
                    }
                }
            }
            else
            {
                //不封闭的形状，需要补全头尾的断点
                YHLineCapStyle yhlineCapStyle = shapecopy.Line.CapStyle();
                // With a flat cap the path ends where the offset lists end. The closing edges of
                // the final ring form the flat ends.
                if (yhlineCapStyle == YHLineCapStyle.msoLineCapFlat)//平头的，不需要处理
                {
                    ;
                }
                else if (yhlineCapStyle == YHLineCapStyle.msoLineCapSquare)//方头的，需要处理
                {
                    // A square cap pushes each end out by half the stroke width, perpendicular to
                    // the line joining the two side points. Both cap corners are added to
                    // leftPoints. rightPoints is reversed later, so the ring passes through them.
                    PointF point1 = YHMath.GetPoint(leftPoints[0], rightPoints[0], leftPoints[0], shapeoutlineweight, "right");
                    PointF point2 = YHMath.GetPoint(leftPoints[0], rightPoints[0], rightPoints[0], shapeoutlineweight, "right");
                    // Inserting point1 and then point2 at index 0 leaves the left list starting
                    // with point2, then point1, then the old first left point.
                    leftPoints.Insert(0, point1);//左侧加头，往里缩
                    leftPoints.Insert(0, point2);
                    // point3 and point4 are computed before either is appended, so both still use
                    // the original last left and right points.
                    PointF point3 = YHMath.GetPoint(leftPoints[leftPoints.Count - 1], rightPoints[rightPoints.Count - 1],
                        leftPoints[leftPoints.Count - 1], shapeoutlineweight, "left");
                    PointF point4 = YHMath.GetPoint(leftPoints[leftPoints.Count - 1], rightPoints[rightPoints.Count - 1],
                        rightPoints[rightPoints.Count - 1], shapeoutlineweight, "left");
                    leftPoints.Add(point3);//左侧加头，往里缩
                    leftPoints.Add(point4);
                }
                else if (yhlineCapStyle == YHLineCapStyle.msoLineCapRound)//圆头的，需要处理
                {
                    // center1 is the tip of the start cap. It lies half the weight from node 1,
                    // perpendicular to the line from node 1 to the first left point.
                    PointF center1 = YHMath.GetPoint(shapecopy.Nodes[1].Point2(), leftPoints[0], shapecopy.Nodes[1].Point2(), shapeoutlineweight, "left");
                    // The handles are 0.552 times the radius, the factor commonly used so that a
                    // cubic Bezier approximates a quarter circle.
                    PointF center11 = YHMath.GetPoint(center1, shapecopy.Nodes[1].Point2(), center1, shapeoutlineweight * 0.552, "left");
                    PointF center12 = YHMath.GetPoint(rightPoints[0], leftPoints[0], leftPoints[0], shapeoutlineweight * 0.552, "left");
                    PointF center13 = YHMath.GetPoint(rightPoints[0], leftPoints[0], rightPoints[0], shapeoutlineweight * 0.552, "left");
                    PointF center14 = YHMath.MirrorPoint(center11, center1);
                    // The quarter from the tip to the first left point is put in front of the left
                    // list. The quarter from the first right point to the tip is then put in front
                    // of that, so the list begins at the right side and passes the tip.
                    BezierCurve curve = new BezierCurve(center1, center11, center12, leftPoints[0]);
                    List<System.Drawing.PointF> lpfs = curve.Points(0.1f);//M1到内侧点1
                    leftPoints.InsertRange(0, lpfs);
                    {
                        BezierCurve curve2 = new BezierCurve(rightPoints[0], center13, center14, center1);
                        List<System.Drawing.PointF> lpfs2 = curve2.Points(0.1f);//M2到内侧点2
                        leftPoints.InsertRange(0, lpfs2);
                    }
                    // center2 is the tip of the end cap, half the weight beyond the last node,
                    // with handles built in the same way as at the start.
                    PointF center2 = YHMath.GetPoint(leftPoints[leftPoints.Count - 1], shapecopy.Nodes[shapecopy.Nodes.Count].Point2(),
                        shapecopy.Nodes[shapecopy.Nodes.Count].Point2(), shapeoutlineweight, "left");
                    PointF pf23 = YHMath.GetPoint(leftPoints[leftPoints.Count - 1], rightPoints[rightPoints.Count - 1],
                        leftPoints[leftPoints.Count - 1], shapeoutlineweight * 0.552, "left");
                    PointF pf24 = YHMath.GetPoint(shapecopy.Nodes[shapecopy.Nodes.Count].Point2(), center2, center2,
                        shapeoutlineweight * 0.552, "left");
                    PointF pf21 = YHMath.MirrorPoint(pf24, center2);
                    PointF pf22 = YHMath.GetPoint(leftPoints[leftPoints.Count - 1], rightPoints[rightPoints.Count - 1],
                        rightPoints[rightPoints.Count - 1], shapeoutlineweight * 0.552, "left");
                    {
                        // The quarter from the last left point to the end tip is appended. The
                        // next quarter continues from the tip to the last right point, where the
                        // reversed right list picks up.
                        BezierCurve curve3 = new BezierCurve(leftPoints[leftPoints.Count - 1], pf23, pf24, center2);
                        List<System.Drawing.PointF> lpfs3 = curve3.Points(0.2f);//内侧点1的最后点到M3
                        leftPoints.AddRange(lpfs3);
                    }
                    {
                        BezierCurve curve4 = new BezierCurve(center2, pf21, pf22, rightPoints[rightPoints.Count - 1]);
                        List<System.Drawing.PointF> lpfs4 = curve4.Points(0.2f);//M3到内侧点2的最后点
                        // Both end-cap quarters go onto leftPoints. That lets the single ring go
                        // from left to the tip and then return along the reversed right side.
                        leftPoints.AddRange(lpfs4);
                    }
                }
            }
            // Points closer than 0.1 on both axes to the point before them are removed from each
            // list. For example, (10, 10) followed by (10.05, 10.02) loses its second point.
            var xs = new List<List<PointF>>() { leftPoints, rightPoints };
            xs.ForEach(ps =>
            {
                // The loop walks backwards so that a removal never shifts an index that has not
                // been visited yet.
                for (int i = ps.Count - 1; i > 0; i--)
                {
                    PointF pf1 = ps[i];
                    PointF pf2 = ps[i - 1];
                    if (Math.Abs(pf1.X - pf2.X) < 0.1 && Math.Abs(pf1.Y - pf2.Y) < 0.1)
                    {
                        ps.RemoveAt(i);
                    }
                }
            });
            // Points[1, 1] and Points[1, 2] are the x and y of a node's first coordinate pair, so
            // this measures the distance from the first node to the last node.
            float l1StartnodeX = shapecopy.Nodes[1].Points[1, 1];
            float l1StartnodeY = shapecopy.Nodes[1].Points[1, 2];
            float l2EndnodeX = shapecopy.Nodes[shapecopy.Nodes.Count].Points[1, 1];
            float l2EndnodeY = shapecopy.Nodes[shapecopy.Nodes.Count].Points[1, 2];

            float dx = l2EndnodeX - l1StartnodeX;
            float dy = l2EndnodeY - l1StartnodeY;
            double startEndGap = Math.Sqrt(dx * dx + dy * dy);
            // When the ends are less than 2 apart the path is treated as closed. Left and right
            // each become their own closed ring, and combining them leaves the stroke band between
            // the two rings.
            if (startEndGap < 2)
            {
                Microsoft.Office.Interop.PowerPoint.Shape shape1;
                {
                    Microsoft.Office.Interop.PowerPoint.FreeformBuilder freeform = slide.Shapes.BuildFreeform(
                        Microsoft.Office.Core.MsoEditingType.msoEditingCorner, leftPoints[0].X, leftPoints[0].Y);
                    for (int i = 1; i < leftPoints.Count; i++)
                    {
                        freeform.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner,
                            leftPoints[i].X, leftPoints[i].Y, 0, 0, 0, 0);
                    }
                    shape1 = freeform.ConvertToShape();
                    // A final node back at the first point closes the ring explicitly.
                    shape1.Nodes.Insert(shape1.Nodes.Count, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine,
                        Microsoft.Office.Core.MsoEditingType.msoEditingCorner, leftPoints[0].X, leftPoints[0].Y, 0, 0, 0, 0);
                    shape1.Name = shape.Name + " 轮廓1 ";
                }
                Microsoft.Office.Interop.PowerPoint.Shape shape2;
                {
                    Microsoft.Office.Interop.PowerPoint.FreeformBuilder freeform = slide.Shapes.BuildFreeform(
                        Microsoft.Office.Core.MsoEditingType.msoEditingCorner, rightPoints[0].X, rightPoints[0].Y);
                    for (int i = 1; i < rightPoints.Count; i++)
                    {
                        freeform.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner,
                            rightPoints[i].X, rightPoints[i].Y, 0, 0, 0, 0);
                    }
                    shape2 = freeform.ConvertToShape();
                    shape2.Nodes.Insert(shape2.Nodes.Count, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine,
                        Microsoft.Office.Core.MsoEditingType.msoEditingCorner, rightPoints[0].X, rightPoints[0].Y, 0, 0, 0, 0);
                    shape2.Name = shape.Name + " 轮廓2 ";
                }
                // Both rings get no fill and a 0.01 pt line, so they show as hairline outlines.
                var oshapes = new List<Shape>() { shape1, shape2 };
                oshapes.ForEach(s =>
                {
                    s.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                    s.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                    s.Line.ForeColor.RGB = 255;
                    s.Line.Weight = 0.01f;
                });
                Shape mergedOutline = null;
                // This uses MergeShapesEx on PowerPoint version 15 or later and the XML-based
                // merge otherwise.
                if(MyAssembly.PowerPointVersion() >= 15)
                {
                    //EX版本的合并
                     mergedOutline = oshapes.MergeShapesEx(Microsoft.Office.Core.MsoMergeCmd.msoMergeCombine);
                }
                else
                {
                    //XML的合并
                    mergedOutline = MergeShapesByXml(slide, oshapes, true);
                }
                // If the merge returned nothing, the two unmerged rings are returned instead.
                if (mergedOutline != null)
                {
                    shapes.Add(mergedOutline);
                }
                else
                {
                    shapes.Add(shape1);
                    shapes.Add(shape2);
                }
            }
            else
            {
                // For an open path, one ring runs along the left points, including any cap points
                // stored there, and then back along the right points.
                Microsoft.Office.Interop.PowerPoint.FreeformBuilder freeform = slide.Shapes.BuildFreeform(
                    Microsoft.Office.Core.MsoEditingType.msoEditingCorner, leftPoints[0].X, leftPoints[0].Y);
                for (int i = 1; i < leftPoints.Count; i++)
                {
                    freeform.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner,
                        leftPoints[i].X, leftPoints[i].Y, 0, 0, 0, 0);
                };
                // The right list is walked in reverse, so the ring returns from the path's end to
                // its start without crossing itself.
                for (int i = rightPoints.Count - 1; i >= 0; i--)
                {
                    freeform.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner,
                        rightPoints[i].X, rightPoints[i].Y, 0, 0, 0, 0);
                };
                Microsoft.Office.Interop.PowerPoint.Shape shape1 = freeform.ConvertToShape();
                // Closing at the first left point completes the ring.
                shape1.Nodes.Insert(shape1.Nodes.Count, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine,
                        Microsoft.Office.Core.MsoEditingType.msoEditingCorner, leftPoints[0].X, leftPoints[0].Y, 0, 0, 0, 0);
                shape1.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                shape1.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                shape1.Line.ForeColor.RGB = 255;
                shape1.Line.Weight = 0.01f;
                shapes.Add(shape1);
            }
            #endregion
            //删除复制的形状
            shapecopy.Delete();
            // The temporary copy was deleted just above. The caller's original shape stays on the
            // slide next to the new outline shapes.
            return shapes;
        }
    }
}
