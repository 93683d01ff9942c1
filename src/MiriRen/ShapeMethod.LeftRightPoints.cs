/*
 * Builds the two offset outlines of a PowerPoint shape's path, one on each side at distance width,
 * by handling one node at a time and appending to left and right point lists owned by the caller.
 * Straight segments get two offset points per side. Bezier segments are sampled every STEP of the
 * curve parameter, each sample is offset along its normal, and CheckSelfCross removes the loops
 * this can create. Where two segments meet, the join is shaped by YHLineJoinStyle: one side is cut
 * where the offsets cross, and the other side gets a miter point, arc points or, for bevel,
 * nothing. The node method reads the tail of the lists, so it expects the earlier nodes, starting
 * with node 1, to have filled them first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using Office = Microsoft.Office.Core;
using System.Xml.Linq;
using System.Drawing;
using MiriRen._02BLL;

namespace MiriRen
{
    public static partial class ShapeMethod
    {
        /// <summary>
        /// Appends the offset points for node iNode of shapeCenter to leftPoints and rightPoints.
        /// Node 1 only seeds the lists with the first segment. Later nodes choose a branch from the
        /// segment types of nodes iNode and iNode + 1, then reshape the join against the points
        /// already at the end of the lists. Those lists must therefore already hold at least two
        /// points each.
        /// </summary>
        private static void LeftRightPoints(Shape shapeCenter, int iNode, double width, float STEP, YHLineJoinStyle joinStyle, List<PointF> leftPoints, List<PointF> rightPoints)
        {
            // Scratch lists for the current segment; every branch that uses them first overwrites
            // them through an out argument.
            List<PointF> newLeft = new List<PointF>();
            List<PointF> newRight = new List<PointF>();
            // A node closer than 1 unit to its previous or next node adds no points, so a segment
            // of almost no length, whose direction is barely defined, is skipped.
            if ((iNode >= 2 && YHMath.Distance(shapeCenter.Nodes[iNode - 1].Point2(), shapeCenter.Nodes[iNode].Point2()) < 1) ||
                (iNode < shapeCenter.Nodes.Count && YHMath.Distance(shapeCenter.Nodes[iNode].Point2(), shapeCenter.Nodes[iNode + 1].Point2()) < 1))
            {
                // 忽略很近的点，主要看中间的点。只要忽略起始点或者终结点
            }
            else if (iNode == 1)
            {
                // For the first node, the segment type of node 2 decides whether the first segment
                // is offset as a curve or as a line; no join is built because nothing precedes it.
                if (shapeCenter.Nodes[iNode + 1].SegmentType == Office.MsoSegmentType.msoSegmentCurve)
                {
                    // Curve offsets come back as many sampled points and are appended as they are.
                    LeftRightPoints((BezierCurve)new PpBezierCurve(shapeCenter, iNode), width, STEP, out newLeft, out newRight);
                    leftPoints.AddRange(newLeft);
                    rightPoints.AddRange(newRight);
                }
                else
                {
                    // A line offset yields exactly two points per side, which the next node's join
                    // reads as the previous edge.
                    LeftRightPoints((SegmentLine)new PpSegmentLine(shapeCenter, iNode), width, out newLeft, out newRight);
                    leftPoints.AddRange(newLeft);
                    rightPoints.AddRange(newRight);
                }
            }
            else
            {
                // Line followed by line: the new segment's two offset points are joined to the
                // last two points of each list, which are the previous segment's offset ends.
                if (shapeCenter.Nodes[iNode].SegmentType == Office.MsoSegmentType.msoSegmentLine &&
                    shapeCenter.Nodes[iNode + 1].SegmentType == Office.MsoSegmentType.msoSegmentLine)
                {
                    //两直线
                    LeftRightPoints((SegmentLine)new PpSegmentLine(shapeCenter, iNode), width, out newLeft, out newRight);
                    // The previous offset edges are built from the last two points of each list,
                    // so each list needs at least two points here.
                    SegmentLine previousLeftLine = new SegmentLine(leftPoints[leftPoints.Count - 2], leftPoints[leftPoints.Count - 1]);
                    SegmentLine currentLeftLine = new SegmentLine(newLeft[0], newLeft[1]);
                    SegmentLine previousRightLine = new SegmentLine(rightPoints[rightPoints.Count - 2], rightPoints[rightPoints.Count - 1]);
                    SegmentLine currentRightLine = new SegmentLine(newRight[0], newRight[1]);
                    // Direction is given the previous and the current center segment; only the
                    // results 9 and 3 get join treatment, and any other result appends the new
                    // points unchanged.
                    int direction = YHMath.Direction(shapeCenter.Nodes[iNode - 1].Point2(), shapeCenter.Nodes[iNode].Point2(), shapeCenter.Nodes[iNode].Point2(), shapeCenter.Nodes[iNode + 1].Point2());
                    // For result 9, the left side gets the join style and the right side is cut
                    // where its two offset lines cross.
                    if (direction == 9)
                    {
                        if (joinStyle == YHLineJoinStyle.Bevel)
                        {
                            // 斜的，做斜面衔接。自动处理，无需特殊处理
                        }
                        else if (joinStyle == YHLineJoinStyle.Miter)
                        {
                            //中心左侧的的交点，以此作斜面衔接
                            var crossPoint1 = YHMath.CalculateCrossPoint(previousLeftLine, currentLeftLine, true)[0];
                            // Miter: the crossing of the two left offset lines replaces both the
                            // stored end and the new start, so the outline passes through one
                            // corner point.
                            leftPoints[leftPoints.Count - 1] = newLeft[0] = crossPoint1;
                        }
                        else if (joinStyle == YHLineJoinStyle.Round)
                        {
                            //画弧线，并且以此为交点
                            var bc = YHMath.Arc(previousLeftLine, currentLeftLine, width);
                            // Round: the arc is sampled at parameter steps of 0.1, and its points
                            // go after the stored end; the newLeft points follow them at the end
                            // of the branch.
                            var points = bc.Points(0.1f);
                            leftPoints.AddRange(points);
                        }
                        //需要进行的处理：重新计算交界点(右侧)
                        PointF crossPoint = YHMath.CalculateCrossPoint(previousRightLine, currentRightLine, true)[0];
                        // Right side: dropping the stored end and starting the new edge at the
                        // crossing removes the overlapping tails of the two right offsets.
                        rightPoints.RemoveAt(rightPoints.Count - 1);
                        newRight[0] = crossPoint;
                    }
                    else if (direction == 3)
                    {
                        //中心右侧的的交点，以此作斜面衔接
                        PointF crossPoint = YHMath.CalculateCrossPoint(previousLeftLine, currentLeftLine, true)[0];
                        // Mirror of the branch above: the left side is cut at its crossing and the
                        // right side gets the join style.
                        leftPoints.RemoveAt(leftPoints.Count - 1);
                        newLeft[0] = crossPoint;
                        if (joinStyle == YHLineJoinStyle.Bevel)
                        {
                            //斜的，做斜面衔接。自动处理，无需特殊处理
                        }
                        else if (joinStyle == YHLineJoinStyle.Miter)
                        {
                            var crossPoint1 = YHMath.CalculateCrossPoint(previousRightLine, currentRightLine, true)[0];
                            // Miter on the right: both the stored end and the new start become the
                            // crossing point.
                            rightPoints[rightPoints.Count - 1] = newRight[0] = crossPoint1;
                        }
                        else if (joinStyle == YHLineJoinStyle.Round)
                        {
                            //画弧线，并且以此为交点
                            var bc = YHMath.Arc(previousRightLine, currentRightLine, width);
                            var points = bc.Points(0.1f);
                            rightPoints.AddRange(points);
                        }
                    }
                    // Appended for every Direction result, after any edits made to the list ends
                    // above.
                    leftPoints.AddRange(newLeft);
                    rightPoints.AddRange(newRight);
                }
                // Line followed by curve: the new curve offset is joined to the previous line
                // offset already at the end of the lists.
                if (shapeCenter.Nodes[iNode].SegmentType == Office.MsoSegmentType.msoSegmentLine &&
                    shapeCenter.Nodes[iNode + 1].SegmentType == Office.MsoSegmentType.msoSegmentCurve)
                {//点1是直，点2是曲
                    LeftRightPoints((BezierCurve)new PpBezierCurve(shapeCenter, iNode), width, STEP, out newLeft, out newRight);
                    //获得曲线中间控制点的左右点，并且与两端的偏移线的端点相连，形成梯形，这个梯形在画线的时候删除这部分
                    var p1 = shapeCenter.Nodes[iNode].Point2();
                    var p2 = shapeCenter.Nodes[iNode + 1].Point2();
                    // p3–p4 and p5–p6 are left and right offset edges built from nodes iNode and
                    // iNode + 1; they are used in place of the curve's start when the miter point
                    // or arc is computed.
                    var p3 = p1.GetPoint(p2, p1, width, "left");
                    var p4 = YHMath.FouthPointInIsoTrapezium(p2, p1, p3);
                    var p5 = p1.GetPoint(p2, p1, width, "right");
                    var p6 = YHMath.FouthPointInIsoTrapezium(p2, p1, p5);
                    // The previous line's offset edges are read before CheckAdjacentCross can
                    // change the lists.
                    SegmentLine leftFirst = new SegmentLine(leftPoints[leftPoints.Count - 2], leftPoints[leftPoints.Count - 1]);
                    SegmentLine rightFirst = new SegmentLine(rightPoints[rightPoints.Count - 2], rightPoints[rightPoints.Count - 1]);
                    // These are the combined counts before the first CheckAdjacentCross. If the
                    // counts are equal afterwards, that call removed no points, and only then is a
                    // miter point or an arc added.
                    int leftCount = leftPoints.Count + newLeft.Count;
                    int rightCount = rightPoints.Count + newRight.Count;

                    // The start index Count - 2 limits the test to the last stored edge.
                    CheckAdjacentCross(leftPoints, newLeft, leftPoints.Count - 2);
                    CheckAdjacentCross(rightPoints, newRight, rightPoints.Count - 2);
                    //自动取消相交的点
                    if (leftCount == leftPoints.Count + newLeft.Count)//如果没有取消相交点，
                    {
                        if (joinStyle == YHLineJoinStyle.Miter)
                        {
                            //需要清除相交点
                            var pt = YHMath.CalculateCrossPoint(leftFirst, new SegmentLine(p3, p4), true);
                            // CalculateCrossPoint can return an empty list here, and then no miter
                            // point is added.
                            if (pt.Count > 0)
                            {
                                // Placed at the front of newLeft, so once newLeft is appended, the
                                // miter point sits between the line's end and the curve's first
                                // point.
                                newLeft.Insert(0, pt[0]);
                            }
                        }
                        else if (joinStyle == YHLineJoinStyle.Round)
                        {
                            // Round: an arc from the previous left edge to p3–p4, sampled at 0.1
                            // and appended straight to leftPoints.
                            var newLine = YHMath.Arc(leftPoints[leftPoints.Count - 2], leftPoints[leftPoints.Count - 1], p3, p4, width);
                            //画弧线，并且以此为交点
                            var points = newLine.Points(0.1f);
                            leftPoints.AddRange(points);
                        }
                    }
                    // The same test and join for the right side, using p5–p6.
                    if (rightCount == rightPoints.Count + newRight.Count)
                    {
                        if (joinStyle == YHLineJoinStyle.Miter)
                        {
                            //需要清除相交点
                            var pt = YHMath.CalculateCrossPoint(rightFirst, new SegmentLine(p5, p6), true);
                            if (pt.Count > 0)
                            {
                                newRight.Insert(0, pt[0]);
                            }
                        }
                        else if (joinStyle == YHLineJoinStyle.Round)
                        {
                            var newLine = YHMath.Arc(rightPoints[rightPoints.Count - 2], rightPoints[rightPoints.Count - 1], p5, p6, width);
                            //画弧线，并且以此为交点
                            var points = newLine.Points(0.1f);
                            rightPoints.AddRange(points);
                        }
                    }
                    //中间部分
                    newLeft.Insert(0, leftPoints[leftPoints.Count - 1]);
                    // The last stored point is put at the front of each new list so the checks
                    // below also cover the edge from the old points to the new ones. After the
                    // append, that point appears twice in a row.
                    newRight.Insert(0, rightPoints[rightPoints.Count - 1]);
                    //处理交叉点

                    //在添加曲线之前，先判断交点，如果有交点，则更换
                    CheckSelfCross(newLeft);//曲线偏移，有可能自身相交，需要处理
                    // CheckSelfCross on each combined list removes loops where the curve offset
                    // folds back, such as on the inner side of a tight bend. The second pair of
                    // CheckAdjacentCross calls then tests the cleaned points against the last
                    // stored edge again.
                    CheckSelfCross(newRight);
                    CheckAdjacentCross(leftPoints, newLeft, leftPoints.Count - 2);
                    CheckAdjacentCross(rightPoints, newRight, rightPoints.Count - 2);


                    // The new points are appended only after all trimming is done.
                    leftPoints.AddRange(newLeft);
                    rightPoints.AddRange(newRight);
                }
                // Curve followed by line: the new line's offsets are joined to the curve offset
                // already at the end of the lists.
                if (shapeCenter.Nodes[iNode].SegmentType == Office.MsoSegmentType.msoSegmentCurve &&
                    shapeCenter.Nodes[iNode + 1].SegmentType == Office.MsoSegmentType.msoSegmentLine)
                {//点1是曲，点2是直
                    // newLeft and newRight hold the two offset points of the line that starts at
                    // node iNode.
                    LeftRightPoints((SegmentLine)new PpSegmentLine(shapeCenter, iNode), width, out newLeft, out newRight);//后两个 
                    List<PointF> pcurveleft = new List<PointF>();
                    List<PointF> pcurveright = new List<PointF>();
                    // The curve built from node iNode - 3 is offset again only for
                    // pcurveleft.Count and pcurveright.Count, which set how far back from the list
                    // ends the checks below reach; its points are not used.
                    LeftRightPoints((BezierCurve)new PpBezierCurve(shapeCenter, iNode - 3), width, STEP, out pcurveleft, out pcurveright);//前两个
                    //获得曲线中间控制点的左右点，并且与两端的偏移线的端点相连，形成梯形，这个梯形在画线的时候删除这部分
                    var p1 = shapeCenter.Nodes[iNode - 1].Point2();
                    // p4–p5 and p6–p7 are the left and right offset edges built from nodes iNode -
                    // 1 and iNode.
                    var p2 = shapeCenter.Nodes[iNode].Point2();
                    var p3 = shapeCenter.Nodes[iNode + 1].Point2();
                    var p4 = p1.GetPoint(p2, p1, width, "left");
                    var p5 = YHMath.FouthPointInIsoTrapezium(p2, p1, p4);
                    var p6 = p1.GetPoint(p2, p1, width, "right");
                    var p7 = YHMath.FouthPointInIsoTrapezium(p2, p1, p6);
                    // leftFirst and rightFirst are the new line's offset edges.
                    SegmentLine leftFirst = new SegmentLine(newLeft[0], newLeft[1]); //新增线
                    SegmentLine rightFirst = new SegmentLine(newRight[0], newRight[1]);//新增
                    int leftCount = leftPoints.Count + newLeft.Count;
                    int rightCount = rightPoints.Count + newRight.Count;

                    // The search starts a curve's worth of points from the end, so the new line is
                    // tested against the preceding curve offset rather than one edge.
                    CheckAdjacentCross(leftPoints, newLeft, leftPoints.Count - pcurveleft.Count);
                    CheckAdjacentCross(rightPoints, newRight, rightPoints.Count - pcurveright.Count);
                    //自动取消相交的点
                    if (leftCount == leftPoints.Count + newLeft.Count)
                    {
                        // Miter: the crossing of p4–p5 with the new left edge is both appended to
                        // leftPoints and inserted at the front of newLeft.
                        if (joinStyle == YHLineJoinStyle.Miter)
                        {
                            //需要清除相交点
                            var pt = YHMath.CalculateCrossPoint(new SegmentLine(p4, p5), leftFirst, true);
                            if (pt.Count > 0)
                            {
                                leftPoints.Add(pt[0]);
                                newLeft.Insert(0, pt[0]);
                            }
                        }
                        else if (joinStyle == YHLineJoinStyle.Round)
                        {
                            // Round: an arc from p4–p5 to the new left edge, appended to
                            // leftPoints before the line's points.
                            var newLine = YHMath.Arc(p4, p5, newLeft[0], newLeft[1], width);
                            //画弧线，并且以此为交点
                            var points = newLine.Points(0.1f);
                            leftPoints.AddRange(points);
                        }
                    }
                    // The same rule for the right side, using p6–p7.
                    if (rightCount == rightPoints.Count + newRight.Count)
                    {
                        if (joinStyle == YHLineJoinStyle.Miter)
                        {
                            //需要清除相交点
                            var pt = YHMath.CalculateCrossPoint(new SegmentLine(p6, p7), rightFirst, true);
                            if (pt.Count > 0)
                            {
                                rightPoints.Add(pt[0]);
                                newRight.Insert(0, pt[0]);
                            }
                        }
                        else if (joinStyle == YHLineJoinStyle.Round)
                        {
                            var newLine = YHMath.Arc(p6, p7, newRight[0], newRight[1], width);
                            //画弧线，并且以此为交点
                            var points = newLine.Points(0.1f);
                            rightPoints.AddRange(points);
                        }
                    }
                    //中间部分
                    leftPoints.Add(newLeft[0]);
                    // Each list gets the line's start point before the self-cross check so that
                    // the check covers the edge into the line. The same point is added again when
                    // newLeft and newRight are appended.
                    rightPoints.Add(newRight[0]);
                    //处理交叉点

                    //在添加曲线之前，先判断交点，如果有交点，则更换
                    CheckSelfCross(leftPoints, leftPoints.Count - pcurveleft.Count, leftPoints.Count - 1);//曲线偏移，有可能自身相交，需要处理
                    // Loops are removed only in the index range from where the curve's points
                    // begin to the end of the list.
                    CheckSelfCross(rightPoints, rightPoints.Count - pcurveright.Count, rightPoints.Count - 1);
                    CheckAdjacentCross(leftPoints, newLeft, leftPoints.Count - pcurveleft.Count);
                    CheckAdjacentCross(rightPoints, newRight, rightPoints.Count - pcurveright.Count);
                    // The line's offset points are appended last, after all edits.
                    leftPoints.AddRange(newLeft);
                    rightPoints.AddRange(newRight);
                }
                if (shapeCenter.Nodes[iNode].SegmentType == Office.MsoSegmentType.msoSegmentCurve &&
                        shapeCenter.Nodes[iNode + 1].SegmentType == Office.MsoSegmentType.msoSegmentCurve)
                {
                    //点1和点2都是曲
                    LeftRightPoints((BezierCurve)new PpBezierCurve(shapeCenter, iNode), width, STEP, out newLeft, out newRight);
                    var oldp1 = shapeCenter.Nodes[iNode - 1].Point2();
                    var oldp2 = shapeCenter.Nodes[iNode].Point2();
                    var oldp3 = shapeCenter.Nodes[iNode + 1].Point2();
                    // op13–op14 is the left offset of the chord from oldp1 to oldp2, and op24–op34
                    // is the left offset of the chord from oldp2 to oldp3; the rop points are the
                    // same edges on the right. oldp1 to oldp3 are nodes iNode - 1, iNode and iNode
                    // + 1.
                    var op13 = oldp1.GetPoint(oldp2, oldp1, width, "left");//offset point1 to 3
                    var op14 = oldp1.GetPoint(oldp2, oldp2, width, "left");
                    var op24 = oldp2.GetPoint(oldp3, oldp2, width, "left");
                    var op34 = oldp2.GetPoint(oldp3, oldp3, width, "left");
                    var rop13 = oldp1.GetPoint(oldp2, oldp1, width, "right");//offset point1 to 3
                    var rop14 = oldp1.GetPoint(oldp2, oldp2, width, "right");
                    var rop24 = oldp2.GetPoint(oldp3, oldp2, width, "right");
                    var rop34 = oldp2.GetPoint(oldp3, oldp3, width, "right");
                    // The result decides which side is cut and which side gets the join; results
                    // other than 3 and 9 append both sides with no join point.
                    int turnDirection = YHMath.Direction(oldp1, oldp2, oldp2, oldp3);

                    if (joinStyle == YHLineJoinStyle.Bevel)
                    {
                        if (turnDirection == 3)
                        {
                            //Right
                            int searchFloor = leftPoints.Count - (int)(1.0 / STEP);
                            // Each new left edge is taken in order, and the stored left edges are
                            // scanned from the end backward; the first crossing found cuts out the
                            // loop between them.
                            for (int i = 0; i <= newLeft.Count - 2; i++)
                            {
                                SegmentLine lineright = new SegmentLine(newLeft[i], newLeft[i + 1]);
                                for (int j = leftPoints.Count - 1; j >= 1 && j > searchFloor; j--)
                                {
                                    SegmentLine lineleft = new SegmentLine(leftPoints[j], leftPoints[j - 1]);
                                    var intersects = YHMath.CalculateCrossPoint(lineleft, lineright, false);
                                    if (intersects.Count > 0)
                                    {
                                        var intersect = intersects[0];
                                        // Both lists now meet at the crossing. The earlier new
                                        // points and the later stored points lie on the loop and
                                        // are removed below.
                                        leftPoints[j] = newLeft[i] = intersect;
                                        // Removing from the highest index down keeps the indexes
                                        // still to be removed valid.
                                        for (int ii = i - 1; ii >= 0; ii--)
                                        {
                                            newLeft.RemoveAt(ii);
                                        }
                                        for (int j1 = leftPoints.Count - 1; j1 >= j + 1; j1--)
                                        {
                                            leftPoints.RemoveAt(j1);

                                        }
                                        // Only the inner loop ends here. The outer loop goes on
                                        // over the shortened newLeft, whose indexes have shifted.
                                        break;
                                    }
                                }
                            }
                            // After the cut, CheckAdjacentCross tests the remaining new points
                            // against the last stored edge; the right side gets only that check
                            // before it is appended.
                            CheckAdjacentCross(leftPoints, newLeft, leftPoints.Count - 2);
                            leftPoints.AddRange(newLeft);
                            CheckAdjacentCross(rightPoints, newRight, rightPoints.Count - 2);
                            rightPoints.AddRange(newRight);
                        }
                        else if (turnDirection == 9)
                        {
                            // Mirror of the branch above: the left side gets only the adjacent
                            // check, and the right side is cut at the first crossing found.
                            CheckAdjacentCross(leftPoints, newLeft, leftPoints.Count - 2);
                            leftPoints.AddRange(newLeft);

                            //Left
                            int searchFloor = rightPoints.Count - (int)(1.0 / STEP);
                            for (int i = 0; i <= newRight.Count - 2; i++)
                            {
                                SegmentLine lineleft = new SegmentLine(newRight[i], newRight[i + 1]);
                                for (int j = rightPoints.Count - 1; j >= 1 && j > searchFloor; j--)
                                {
                                    SegmentLine lineright = new SegmentLine(rightPoints[j], rightPoints[j - 1]);
                                    var intersects = YHMath.CalculateCrossPoint(lineright, lineleft, false);
                                    if (intersects.Count > 0)
                                    {
                                        var intersect = intersects[0];
                                        rightPoints[j] = newRight[i] = intersect;
                                        for (int ii = i - 1; ii >= 0; ii--)
                                        {
                                            newRight.RemoveAt(ii);
                                        }
                                        for (int j1 = rightPoints.Count - 1; j1 >= j + 1; j1--)
                                        {
                                            rightPoints.RemoveAt(j1);
                                        }
                                        break;
                                    }
                                }
                            }
                            CheckAdjacentCross(rightPoints, newRight, rightPoints.Count - 2);
                            rightPoints.AddRange(newRight);
                        }
                        else
                        {
                            // Other turn results: no cut, only the adjacent checks.
                            CheckAdjacentCross(leftPoints, newLeft, leftPoints.Count - 2);
                            leftPoints.AddRange(newLeft);
                            CheckAdjacentCross(rightPoints, newRight, rightPoints.Count - 2);
                            rightPoints.AddRange(newRight);
                        }
                    }
                    else if (joinStyle == YHLineJoinStyle.Miter)
                    {
                        // Miter, result 9: the crossing of the two left chord offsets becomes the
                        // left corner point, added both to leftPoints and at the front of newLeft.
                        if (turnDirection == 9)
                        {
                            //中间
                            var intersects = YHMath.CalculateCrossPoint(op13, op14, op24, op34, true);
                            // If the chord offsets do not cross, no corner point is added.
                            if (intersects.Count > 0)
                            {
                                var pIntersect = intersects[0];
                                leftPoints.Add(pIntersect);
                                newLeft.Insert(0, pIntersect);
                            }
                            //Right
                            CheckAdjacentCross(leftPoints, newLeft, leftPoints.Count - (int)(1.0 / STEP));
                            leftPoints.AddRange(newLeft);
                            var searchFloor = rightPoints.Count - (int)(1.0 / STEP);
                            CheckAdjacentCross(rightPoints, newRight, searchFloor);
                            rightPoints.AddRange(newRight);
                        }
                        else if (turnDirection == 3)
                        {
                            //Right
                            int searchFloor = leftPoints.Count - (int)(1.0 / STEP);
                            CheckAdjacentCross(leftPoints, newLeft, searchFloor);
                            leftPoints.AddRange(newLeft);
                            //中间
                            var intersects = YHMath.CalculateCrossPoint(rop13, rop14, rop24, rop34, true);
                            if (intersects.Count > 0)
                            {
                                var pIntersect = intersects[0];
                                rightPoints.Add(pIntersect);
                                newRight.Insert(0, pIntersect);
                            }
                            CheckAdjacentCross(rightPoints, newRight, rightPoints.Count - (int)(1.0 / STEP));
                            rightPoints.AddRange(newRight);
                        }
                        else
                        {
                            // Other results: no corner point, only the adjacent checks with the
                            // same reach.
                            int searchFloor = leftPoints.Count - (int)(1.0 / STEP);
                            CheckAdjacentCross(leftPoints, newLeft, searchFloor);
                            leftPoints.AddRange(newLeft);
                            var searchFloorRight = rightPoints.Count - (int)(1.0 / STEP);
                            CheckAdjacentCross(rightPoints, newRight, searchFloorRight);
                            rightPoints.AddRange(newRight);
                        }
                    }
                    else if (joinStyle == YHLineJoinStyle.Round)
                    {
                        if (turnDirection == 9)
                        {
                            //弧线
                            var newLine = YHMath.Arc(op13, op14, op24, op34, width);
                            var points = newLine.Points(0.1f);
                            leftPoints.AddRange(points);

                            leftPoints.AddRange(newLeft);
                            //Right
                            var searchFloorRight = rightPoints.Count - (int)(1.0 / STEP);
                            // The same backward scan and cut as in the bevel branch, applied to
                            // the right side with searchFloorRight.
                            for (int i = 0; i <= newRight.Count - 2; i++)
                            {
                                SegmentLine lineleft = new SegmentLine(newRight[i], newRight[i + 1]);
                                for (int j = rightPoints.Count - 1; j >= 1 && j > searchFloorRight; j--)
                                {
                                    SegmentLine lineright = new SegmentLine(rightPoints[j], rightPoints[j - 1]);
                                    var intersects = YHMath.CalculateCrossPoint(lineright, lineleft, false);
                                    if (intersects.Count > 0)
                                    {
                                        var intersect = intersects[0];
                                        rightPoints[j] = newRight[i] = intersect;
                                        for (int ii = i - 1; ii >= 0; ii--)
                                        {
                                            newRight.RemoveAt(ii);
                                        }
                                        for (int j1 = rightPoints.Count - 1; j1 >= j + 1; j1--)
                                        {
                                            rightPoints.RemoveAt(j1);

                                        }
                                        break;
                                    }
                                }
                            }
                            // The round branches make no CheckAdjacentCross call; the cut above is
                            // the only trimming.
                            rightPoints.AddRange(newRight);
                        }
                        else if (turnDirection == 3)
                        {
                            //Left
                            var searchFloorLeft = leftPoints.Count - (int)(1.0 / STEP);
                            // Mirror for result 3: the left side is cut first, then the right side
                            // gets the arc.
                            for (int i = 0; i <= newLeft.Count - 2; i++)
                            {
                                SegmentLine lineright = new SegmentLine(newLeft[i], newLeft[i + 1]);
                                for (int j = leftPoints.Count - 1; j >= 1 && j > searchFloorLeft; j--)
                                {
                                    SegmentLine lineleft = new SegmentLine(leftPoints[j], leftPoints[j - 1]);
                                    var intersects = YHMath.CalculateCrossPoint(lineleft, lineright, false);
                                    if (intersects.Count > 0)
                                    {
                                        var intersect = intersects[0];
                                        leftPoints[j] = newLeft[i] = intersect;
                                        for (int ii = i - 1; ii >= 0; ii--)
                                        {
                                            newLeft.RemoveAt(ii);
                                        }
                                        for (int j1 = leftPoints.Count - 1; j1 >= j + 1; j1--)
                                        {
                                            leftPoints.RemoveAt(j1);
                                        }
                                        break;
                                    }
                                }
                            }
                            leftPoints.AddRange(newLeft);
                            //中间
                            var newLine = YHMath.Arc(rop13, rop14, rop24, rop34, width);
                            var points = newLine.Points(0.1f);
                            rightPoints.AddRange(points);

                            rightPoints.AddRange(newRight);
                        }
                        else
                        {
                            // No arc and no trimming for other results.
                            leftPoints.AddRange(newLeft);
                            rightPoints.AddRange(newRight);
                        }
                    }
                }
            }
        }
        #region 根据中心线计算左右的点列表
        /// <summary>
        /// A straight segment is offset by width on each side. Each list gets exactly two points,
        /// start then end, and that is what the joins above rely on when they read newLeft[0] and newLeft[1].
        /// </summary>
        private static void LeftRightPoints(SegmentLine line, double width, out List<PointF> leftPoints, out List<PointF> rightPoints)
        {
            leftPoints = new List<PointF>();
            rightPoints = new List<PointF>();
            // All four points take their side from the direction StartPoint to EndPoint; only the
            // third argument changes which end is moved.
            var leftStart = YHMath.GetPoint(line.StartPoint, line.EndPoint, line.StartPoint, width, "left");
            var leftEnd = YHMath.GetPoint(line.StartPoint, line.EndPoint, line.EndPoint, width, "left");
            var rightStart = YHMath.GetPoint(line.StartPoint, line.EndPoint, line.StartPoint, width, "right");
            var rightEnd = YHMath.GetPoint(line.StartPoint, line.EndPoint, line.EndPoint, width, "right");
            leftPoints.Add(leftStart);
            leftPoints.Add(leftEnd);
            rightPoints.Add(rightStart);
            rightPoints.Add(rightEnd);
        }
        /// <summary>
        /// Offsets a cubic Bezier by sampling it every STEP of its parameter and moving each sample
        /// by width along the normal of the chord to the next sample. Each list gets one point per
        /// sample plus the start and end. With STEP 0.25, the points come from t = 0, 0.25, 0.5,
        /// 0.75 and 1, five per side. Loops are removed by CheckSelfCross before returning.
        /// </summary>
        private static void LeftRightPoints(BezierCurve curve, double width, float STEP, out List<PointF> leftPoints, out List<PointF> rightPoints)
        {
            leftPoints = new List<PointF>();
            rightPoints = new List<PointF>();
            // All eight coordinates start at 0 and are filled by CurverPoint with the start point,
            // the two control points and the end point.
            float x1, y1, x2, y2, x3, y3, x4, y4 = x4 = x1 = y1 = x2 = y2 = x3 = y3 = 0f;
            Bezier.CurverPoint(curve, ref x1, ref y1, ref x2, ref y2, ref x3, ref y3, ref x4, ref y4);
            float xLeft1 = x1;
            float yLeft1 = y1;
            float step = STEP;
            #region 第1点
            // At the start, the tangent is the direction from the start point to the first control
            // point, which is the curve's tangent there.
            var tangentAngle = YHMath.Angle(x1, y1, x2, y2);
            // Left normal is the tangent plus 270, right normal the tangent plus 90, brought back
            // below 360 by one subtraction. For example, tangent 120 gives left 30 and right 210.
            var leftNormalAngle = tangentAngle + 270;
            if (leftNormalAngle >= 360) leftNormalAngle -= 360;
            var leftStart = YHMath.GetPoint(x1, y1, leftNormalAngle, width);
            leftStart.Round();
            PointF leftStartF = new PointF(leftStart.X, leftStart.Y);
            leftPoints.Add(leftStartF);
            var rightNormalAngle = tangentAngle + 90;
            if (rightNormalAngle >= 360) rightNormalAngle -= 360;
            var rightStart = YHMath.GetPoint(x1, y1, rightNormalAngle, width);
            rightStart.Round();
            PointF rightStartF = new PointF(rightStart.X, rightStart.Y);
            rightPoints.Add(rightStartF);
            #endregion

            // The sample at t = STEP is only stored as the previous sample here; its offset point
            // is made in the first loop pass, once the next sample gives its direction.
            float xLeft2 = (float)Bezier.Bezier3(x1, x2, x3, x4, step);
            float yLeft2 = (float)Bezier.Bezier3(y1, y2, y3, y4, step);
            xLeft1 = xLeft2;
            yLeft1 = yLeft2;
            step += STEP;

            #region 循环部分
            // Each pass evaluates the curve at step, offsets the previous sample along the chord
            // from it to this sample, then moves on. With STEP 0.25, pass 1 evaluates t = 0.5 and
            // offsets t = 0.25, and pass 2 evaluates 0.75 and offsets 0.5.
            while (step <= 1f)
            {
                xLeft2 = (float)Bezier.Bezier3(x1, x2, x3, x4, step);
                yLeft2 = (float)Bezier.Bezier3(y1, y2, y3, y4, step);
                tangentAngle = YHMath.Angle(xLeft1, yLeft1, xLeft2, yLeft2);
                leftNormalAngle = tangentAngle + 270;
                if (leftNormalAngle >= 360) leftNormalAngle -= 360;
                var point1 = YHMath.GetPoint(xLeft1, yLeft1, leftNormalAngle, width);
                point1.Round();
                PointF point2 = new PointF(point1.X, point1.Y);
                leftPoints.Add(point2);
                rightNormalAngle = tangentAngle + 90;
                if (rightNormalAngle >= 360) rightNormalAngle -= 360;
                var point3 = YHMath.GetPoint(xLeft1, yLeft1, rightNormalAngle, width);
                point3.Round();
                PointF point4 = new PointF(point3.X, point3.Y);
                rightPoints.Add(point4);
                xLeft1 = xLeft2;
                yLeft1 = yLeft2;
                step += STEP;
                // When step reaches 1 within 0.00001, which also absorbs float drift, the last
                // interior sample is offset along its chord to the end point and the loop ends.
                // The end point itself is then offset once, below. With STEP 0.25 this pass
                // offsets t = 0.75.
                if (Math.Abs(1f - step) < 0.00001)
                {
                    tangentAngle = YHMath.Angle(xLeft1, yLeft1, x4, y4);
                    leftNormalAngle = tangentAngle + 270;
                    if (leftNormalAngle >= 360) leftNormalAngle -= 360;
                    var point5 = YHMath.GetPoint(xLeft1, yLeft1, leftNormalAngle, width);
                    point5.Round();
                    leftPoints.Add(new PointF(point5.X, point5.Y));
                    rightNormalAngle = tangentAngle + 90;
                    if (rightNormalAngle >= 360) rightNormalAngle -= 360;
                    var point6 = YHMath.GetPoint(xLeft1, yLeft1, rightNormalAngle, width);
                    point6.Round();
                    rightPoints.Add(new PointF(point6.X, point6.Y));
                    break;
                }
            }
            #endregion

            #region 最后一个点
            // At the end, the tangent is the direction from the second control point to the end
            // point, which is the curve's tangent there.
            tangentAngle = YHMath.Angle(x3, y3, x4, y4);
            leftNormalAngle = tangentAngle + 270;
            if (leftNormalAngle >= 360) leftNormalAngle -= 360;
            var leftEnd = YHMath.GetPoint(x4, y4, leftNormalAngle, width);
            leftEnd.Round();
            PointF leftEndF = new PointF(leftEnd.X, leftEnd.Y);
            leftPoints.Add(leftEndF);
            rightNormalAngle = tangentAngle + 90;
            if (rightNormalAngle >= 360) rightNormalAngle -= 360;
            var rightEnd = YHMath.GetPoint(x4, y4, rightNormalAngle, width);
            rightEnd.Round();
            PointF rightEndF = new PointF(rightEnd.X, rightEnd.Y);
            rightPoints.Add(rightEndF);
            #endregion
            // Offsets on the inner side of a tight bend can loop back, so both sides are cleaned
            // before returning.
            CheckSelfCross(leftPoints);
            CheckSelfCross(rightPoints);
        }
        /// <summary>
        /// 相连线段相交的检查
        /// </summary>
        private static void CheckSelfCross(List<PointF> points)
        {
            // Each edge j is tested against every later edge that shares no point with it; the
            // list is edited in place, and both loops reread Count on each pass. Example: in A B C
            // D E, if only A–B crosses D–E at X, then at j = 0 and i = 3 both B and D become X and
            // C is removed, leaving A X X E.
            for (int j = 0; j <= points.Count - 4; j++)
            {
                SegmentLine line1 = new SegmentLine(points[j], points[j + 1]);
                for (int i = j + 2; i <= points.Count - 2; i++)//判断当前点的下一个线段,最后一个点不再是起点
                {
                    SegmentLine line2 = new SegmentLine(points[i], points[i + 1]);
                    var intersects = YHMath.CalculateCrossPoint(line1, line2, false);
                    if (intersects.Count > 0)
                    {
                        var intersect = intersects[0];
                        points[j + 1] = points[i] = intersect;//修改点列表，替换为交点，注意，这里的intersect不会是line1的endpoint
                        // The points strictly between j + 1 and i lie on the loop; removing them
                        // from the highest index down keeps the remaining indexes valid.
                        for (int ii = i - 1; ii >= j + 2; ii--)
                        {
                            points.RemoveAt(ii);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
