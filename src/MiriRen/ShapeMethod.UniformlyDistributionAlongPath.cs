/*
 * Places every shape in the list at equal spacing along the path shape1, and can turn each one to
 * follow the path. A straight line is handled by even steps between its two end points. Any other
 * path is first made editable through its nodes, measured by MyMethod.GetCurvelineLength, and then
 * walked segment by segment as cubic Bézier curves. A shape is dropped each time the walked length
 * reaches the next multiple of the spacing, so shapes are placed in list order from the path's
 * first node onward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using MiriRen._02BLL;

namespace MiriRen
{
    public static partial class ShapeMethod
    {
        //匀速运动
        private static void UniformlyDistribution(Shape shape1, List<Shape> shapes, bool autoRotate, string anchor)
        {

            // Distributes shapes at equal spacing along shape1: a straight line, or any other
            // shape walked node by node as cubic Bézier segments. anchor is "center" or "lefttop";
            // any other value moves nothing but rotation still applies on the curve path.
            int placedCount = 0;//运动图形计数器
            int n = shapes.Count;
            // An empty list returns before anything else happens, so shape1 is never converted to
            // a freeform in that case.
            if (n == 0)
                return;
            if (shape1.Type == MsoShapeType.msoLine)
            {
                // Row 0 holds the start point and row 1 the end point, each as x then y.
                float[,] points = GetMsoLinePoints(shape1);
                float pointX1 = points[0, 0];
                float pointY1 = points[0, 1];
                float pointX2 = points[1, 0];
                float pointY2 = points[1, 1];
                // With n shapes there are n-1 gaps: a line from (0,0) to (100,50) with n=3 gives
                // steps of 50 and 25, so points fall at (0,0), (50,25) and (100,50). A single
                // shape gets a step of 0 and sits on the start point.
                float xx = n > 1 ? (pointX2 - pointX1) / (n - 1) : 0;
                float yy = n > 1 ? (pointY2 - pointY1) / (n - 1) : 0;
                if (anchor == "center")
                {
                    for (int i = 0; i < n; i++)
                    {
                        // Half the width and height are subtracted so the shape's centre, not its
                        // corner, lands on the point.
                        shapes[i].Left = pointX1 + xx * i - shapes[i].Width / 2;
                        shapes[i].Top = pointY1 + yy * i - shapes[i].Height / 2;
                    }
                }
                else if (anchor == "lefttop")
                {
                    for (int i = 0; i < n; i++)
                    {
                        shapes[i].Left = pointX1 + xx * i;
                        shapes[i].Top = pointY1 + yy * i;
                    }
                }
            }
            else//shape1是自由曲线或者其他图形
            {
                if (shape1.Type == MsoShapeType.msoAutoShape)//如果图形类型是自定义图形，则改为自由曲线
                {
                    // The new node goes in after node 1 and so becomes node 2, which the next line
                    // deletes again; the outline is left as it was, but the shape can now be
                    // walked through Nodes.
                    shape1.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                    shape1.Nodes.Delete(2);
                }

                //曲线起点和终点
                double startX = shape1.Nodes[1].Points[1, 1];
                double startY = shape1.Nodes[1].Points[1, 2];
                double endX = shape1.Nodes[shape1.Nodes.Count].Points[1, 1];
                double endY = shape1.Nodes[shape1.Nodes.Count].Points[1, 2];
                // The gap between the first and last node tells an open path from a closed one. An
                // open path with s=300 and n=4 uses a spacing of 100, which puts shapes at both
                // ends. A closed path (gap ≤ 0.5) uses 75, so the last shape does not land on top
                // of the first.
                double gap = YHMath.Distance(startX, startY, endX, endY);
                //曲线总长度
                double s = MyMethod.GetCurvelineLength(shape1);
                //播放动画时平均间隔
                double spacing = gap > 0.5 ? s / (n - 1) : s / n;

                // Starting the target at 0 places the first shape on the first sample.
                double nextTarget = 0;
                //以下参数是当前贝塞尔线段的起点、两个控制点和终点
                double px1, py1;
                double px2 = 0, py2 = 0;
                double px5 = 0, py5 = 0;
                double px6, py6;
                double angle = 0;
                float prevX = 0, prevY = 0;//上一个计算点的坐标
                double t = 0, walkedLength = 0;//t是曲线参数，walkedLength是累计长度
                for (int i = 1; i < shape1.Nodes.Count; i++)
                {
                    // A straight segment gets control points at one third and two thirds of its
                    // chord, which makes it an exact cubic, so one evaluation loop serves both
                    // kinds of segment.
                    if (shape1.Nodes[i + 1].SegmentType == MsoSegmentType.msoSegmentLine)//下一个是直线线段时
                    {
                        px1 = shape1.Nodes[i].Points[1, 1];
                        py1 = shape1.Nodes[i].Points[1, 2];
                        px6 = shape1.Nodes[i + 1].Points[1, 1];
                        py6 = shape1.Nodes[i + 1].Points[1, 2];
                        px2 = px1 + (px6 - px1) / 3;
                        py2 = py1 + (py6 - py1) / 3;
                        px5 = px1 + (px6 - px1) / 3 * 2;
                        py5 = py1 + (py6 - py1) / 3 * 2;

                    }
                    else
                    {
                        px1 = shape1.Nodes[i].Points[1, 1];
                        py1 = shape1.Nodes[i].Points[1, 2];
                        px2 = shape1.Nodes[i + 1].Points[1, 1];
                        py2 = shape1.Nodes[i + 1].Points[1, 2];
                        px5 = shape1.Nodes[i + 2].Points[1, 1];
                        py5 = shape1.Nodes[i + 2].Points[1, 2];
                        px6 = shape1.Nodes[i + 3].Points[1, 1];
                        py6 = shape1.Nodes[i + 3].Points[1, 2];
                        // Nodes i+1 and i+2 are control points and i+3 is the end point; this skip
                        // plus the loop's own increment makes i+3 the start of the next segment.
                        i += 2;
                    }
                    // Starting prev at the segment's first point makes the first chord begin there
                    // and not at the last sample of the previous segment.
                    prevX = (float)px1;
                    prevY = (float)py1;
                    double ti = 0.001;
                    t = ti;
                    // Arc length is estimated by summing chords over 1000 steps of t per segment;
                    // walkedLength keeps growing across segments and is never reset.
                    while (t <= 1)
                    {
                        // Standard cubic Bézier in Bernstein form, evaluated at t.
                        double qx = px1 * Math.Pow(1 - t, 3) + 3 * px2 * t * Math.Pow(1 - t, 2) + 3 * px5 * t * t * (1 - t) + px6 * t * t * t;
                        double qy = py1 * Math.Pow(1 - t, 3) + 3 * py2 * t * Math.Pow(1 - t, 2) + 3 * py5 * t * t * (1 - t) + py6 * t * t * t;
                        walkedLength += Math.Sqrt(Math.Pow((qx - prevX), 2) + Math.Pow((qy - prevY), 2));
                        // A shape is placed once the accumulated length reaches the next target
                        // placedCount*spacing; the looser 0.001 tolerance lets the last shape catch a
                        // target that rounding leaves just out of reach at the end.
                        if (walkedLength > nextTarget || Math.Abs(walkedLength - nextTarget) < 0.000001
                            || placedCount==shapes.Count-1 && Math.Abs(walkedLength - nextTarget) < 0.001)//前方边上的点夹脚
                        {
                            // On the first sample prevX and prevY still hold the path's start
                            // point, so shape 0 sits exactly on it.
                            if (placedCount==0)
                            {
                                if (anchor=="center")
                                {
                                    shapes[0].Left = prevX - shapes[0].Width / 2;
                                    shapes[0].Top = prevY - shapes[0].Height / 2;
                                }
                                else if (anchor=="lefttop")
                                {
                                    shapes[0].Left = prevX;
                                    shapes[0].Top = prevY;
                                }
                                
                            }
                            else
                            {
                                if (anchor == "center")
                                {
                                    // The centre anchor uses the current sample, while the lefttop
                                    // anchor below uses the previous one; the two differ by one
                                    // step of t.
                                    shapes[placedCount].Left = (float)qx - shapes[placedCount].Width / 2;
                                    shapes[placedCount].Top = (float)qy - shapes[placedCount].Height / 2;
                                }
                                else if (anchor == "lefttop")
                                {
                                    shapes[placedCount].Left = prevX;
                                    shapes[placedCount].Top = prevY;
                                }
                            }
                            if (autoRotate)
                            {
                                // The turn is the angle YHMath.Angle gives for the chord between
                                // the two latest samples. It is added to the shape's existing
                                // rotation, so running this twice turns shapes twice.
                                angle = YHMath.Angle(prevX, prevY, (float)qx, (float)qy);
                                shapes[placedCount].Rotation += (float)angle;
                            }
                            placedCount++;
                            nextTarget = placedCount * spacing;
                            // If the path runs out before this count is reached, the remaining
                            // shapes keep their old positions.
                            if (placedCount == shapes.Count)
                            {
                                return;
                            }

                        }
                        prevX = (float)qx;
                        prevY = (float)qy;
                        // Snapping to 1 stops the rounding in repeated 0.001 steps from carrying t
                        // just past 1, which would skip the segment's end point.
                        t = Math.Abs(t + ti - 1) < 0.00001 ? 1 : t + ti;//避免浮点误差跳过终点
                    }
                }
            }

        }
    }
}
