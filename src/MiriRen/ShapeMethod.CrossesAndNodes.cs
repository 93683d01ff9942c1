/*
 * Geometry helpers for PowerPoint outlines, working on plain PointF lists and on live Shape node
 * collections. The point-list methods trim interference where segments of one outline, or of two
 * joined outlines, cross. Each replaces the crossing's end points with the intersection from
 * YHMath.CalculateCrossPoint and removes the nodes in between, editing the lists in place. The
 * Shape methods split Bezier segments, count vertices, rebuild a line as a rotated rectangle,
 * build regular polygons, and read first or last node coordinates. Several of them edit nodes,
 * which changes the shape they are given or a temporary duplicate of it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Office.Interop.PowerPoint;
using MiriRen._02BLL;
using Microsoft.Office.Core;
using System.Windows.Forms;

namespace MiriRen
{
    static public partial class ShapeMethod//图形方法
    {
        /// <summary>
        /// 检测图形中同一图形与自身是否相交。如果相交，去除干涉部分,可以简化图形。
        /// </summary>
        /// <param name="points">原图形的节点</param>
        /// <param name="startIndex">点集索引开始（包含）</param>
        /// <param name="endIndex">点集索引结尾（包含）</param>
        private static void CheckSelfCross(List<PointF> points, int startIndex, int endIndex)
        {
            // Out-of-range bounds are clamped to the list, so callers may pass loose indices.
            if (startIndex < 0)
                startIndex = 0;
            if (endIndex > points.Count - 1)
                endIndex = points.Count - 1;
            // influenceCount is the number of trailing points after endIndex, which are never
            // touched. The loop limits subtract it from the current Count, so they follow the list
            // as it shrinks. Example: Count 10 and endIndex 7 give influenceCount 2; i runs to 4
            // (segment 4–5) and j to 6 (segment 6–7), so only segments inside startIndex..endIndex
            // are compared.
            int influenceCount = points.Count - 1 - endIndex;
            for (int i = startIndex; i <= points.Count - influenceCount - 4; i++)
            {
                SegmentLine SegmentLine1 = new SegmentLine(points[i], points[i + 1]);
                for (int j = i + 2; j <= points.Count - influenceCount - 2; j++)
                {
                    SegmentLine SegmentLine2 = new SegmentLine(points[j], points[j + 1]);
                    List<PointF> CalculateCrossPointPointFs = YHMath.CalculateCrossPoint(SegmentLine1, SegmentLine2, false);
                    if (CalculateCrossPointPointFs.Count > 0)
                    {
                        PointF crossPointF = CalculateCrossPointPointFs[0];
                        // Both segments now end or start at the crossing, so the loop between them
                        // collapses into a single corner.
                        points[i + 1] = crossPointF;
                        points[j] = crossPointF;
                        // Points i+2..j-1 lie on the cut-off loop; removing them from the highest
                        // index down keeps the lower indices valid while deleting.
                        for (int k = j - 1; k >= i + 2; k--)
                        {
                            points.RemoveAt(k);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 检测图形中两个相交图形相邻节点之间是否相交。如果相交，去除干涉部分。
        /// </summary>
        /// <param name="ps1">图形1的节点集合</param>
        /// <param name="ps2">图形2的节点集合</param>
        /// <param name="ps1MiddleCount">图形1中起始点和重合点之中的节点数</param>
        private static void CheckAdjacentCross(List<PointF> ps1, List<PointF> ps2, int ps1MiddleCount)
        {
            // ps1 is walked backwards from its last segment, and only segments past the first
            // ps1MiddleCount points are tried. Each one is compared with every segment of ps2 from
            // its start.
            for (int i = ps1.Count - 1; i >= 1 && i > ps1MiddleCount; i--)
            {
                SegmentLine SegmentLine1 = new SegmentLine(ps1[i], ps1[i - 1]);
                for (int j = 0; j <= ps2.Count - 2; j++)
                {
                    SegmentLine SegmentLine2 = new SegmentLine(ps2[j], ps2[j + 1]);
                    List<PointF> pointFs = YHMath.CalculateCrossPoint(SegmentLine1, SegmentLine2, false);
                    if (pointFs.Count > 0)
                    {
                        PointF crossPointF = pointFs[0];
                        // The crossing becomes the shared joint: ps1 is cut after i and ps2 before
                        // j, so ps1's tail and ps2's head no longer overlap.
                        ps1[i] = ps2[j] = crossPointF;
                        for (int k = ps1.Count - 1; k > i; k--)
                        {
                            ps1.RemoveAt(k);
                        }
                        for (int k = j - 1; k >= 0; k--)
                        {
                            ps2.RemoveAt(k);
                        }
                        // Only the inner scan stops here. The outer loop goes on with i-1 over the
                        // shortened ps1, so a later crossing nearer ps1's start can trim both
                        // lists again.
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 检测图形中相邻节点之间是否相交。如果相交，去除干涉部分。
        /// </summary>
        /// <param name="ps">图形节点集合</param>
        /// <param name="startEnd">图形起始端节点集合中索引小于该值的被检测。</param>
        /// <param name="endStart">图形末端节点集合中索引大于于该值的被检测。</param>
        private static void CheckAdjacentCross(List<PointF> ps, int startEnd, int endStart)
        {
            // The clamp keeps i-1 at zero or above for the tail segment (ps[i], ps[i-1]).
            if (endStart < 0)
                endStart = 0;
            // Tail segments (index above endStart) are tried from the end backwards against head
            // segments (index below startEnd). Reading ps[j+1] needs startEnd to be at most
            // Count-1.
            for (int i = ps.Count - 1; i > endStart; i--)
            {
                SegmentLine SegmentLine1 = new SegmentLine(ps[i], ps[i - 1]);
                int j = 0;
                for (; j < startEnd; j++)
                {
                    SegmentLine SegmentLine2 = new SegmentLine(ps[j], ps[j + 1]);
                    List<PointF> pointFs = YHMath.CalculateCrossPoint(SegmentLine1, SegmentLine2, false);
                    if (pointFs.Count > 0)
                    {
                        PointF crossPointF = pointFs[0];
                        ps[i] = ps[j] = crossPointF;
                        // The tail after i is removed first, because those indices are all above j
                        // and do not shift the head. Removing the head first would move i.
                        for (int k = ps.Count - 1; k > i; k--)
                            ps.RemoveAt(k);
                        for (int k = j - 1; k >= 0; k--)
                            ps.RemoveAt(k);
                        break;
                    }
                }
                // j stops below startEnd only when a crossing was handled, so the whole method
                // ends after the first trim.
                if (j < startEnd)
                    break;
            }
        }
        /// <summary>
        /// 形状插值，插入点控制插入点位置。
        /// </summary>
        /// <param name="shape">图形。</param>
        /// <param name="iNodeIndex">图形要插入点的索引</param>
        /// <param name="time">插入点位置</param>
        public static void ShapeInsertPoint(Shape shape, int iNodeIndex, float time)
        {
            {
                // The zero starts only satisfy C#'s definite-assignment rule for ref arguments;
                // Bezier.CurverPoint fills all eight.
                float x0 = 0f;
                float y0 = 0f;
                float x1 = 0f;
                float y1 = 0f;
                float x2 = 0f;
                float y2 = 0f;
                float x3 = 0f;
                float y3 = 0f;

                // Only a curve segment leaving iNodeIndex is split; a straight segment leaves the
                // shape unchanged.
                if (shape.Nodes[iNodeIndex + 1].SegmentType == MsoSegmentType.msoSegmentCurve)//确定是插入图形为曲线图形
                {
                    Bezier.CurverPoint(shape, iNodeIndex, ref x0, ref y0, ref x1, ref y1, ref x2, ref y2, ref x3, ref y3);

                    float[] points = new float[8] { x0, y0, x1, y1, x2, y2, x3, y3 };
                    float[] newpoints = new float[10];
                    // The four control points of the segment go in, and ten floats (five points)
                    // come back for time.
                    Bezier.BezierInsertPoint(points, time, out newpoints);
                    float x0new = newpoints[0];
                    float y0new = newpoints[1];
                    float x1new = newpoints[2];
                    float y1new = newpoints[3];
                    float x2new = newpoints[4];
                    float y2new = newpoints[5];
                    float x3new = newpoints[6];
                    float y3new = newpoints[7];
                    float x4new = newpoints[8];
                    float y4new = newpoints[9];

                    // The first three result points form the first new curve. The next two, plus
                    // the old end point (x3, y3), form the second curve, which is inserted three
                    // nodes further on.
                    shape.Nodes.Insert(iNodeIndex, MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner, x0new, y0new, x1new, y1new, x2new, y2new);
                    shape.Nodes.Insert(iNodeIndex + 3, MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner, x3new, y3new, x4new, y4new, x3, y3);
                    // Each curve insert adds three nodes, so the old segment's nodes have moved
                    // six places. Index iNodeIndex+7 is where its first control node now sits.
                    shape.Nodes.Delete(iNodeIndex + 7);
                }
            }
        }
        /// <summary>
        /// 得到线条时点的坐标
        /// </summary>
        /// <param name="line"></param>
        /// <param name="editedNodeIndex">线条的索引（0为起始端，1为末尾端）</param>
        /// <param name="lengthScale">比例，0至1为返回线条上点的坐标。值不在0至1之间，则返回延长线条的点坐标。</param>
        /// <returns></returns>
        public static FloatPoint GetPoint(this LineFormat line, int editedNodeIndex, double lengthScale)
        {
            FloatPoint PFPoint = new FloatPoint(0, 0);
            double Length = ShapeMethod.Length(line);
            return PFPoint;
        }

        public static float[] GetPoint(this LineFormat line, double lengthScale)
        {
            return new float[2];
        }
        /// <summary>
        /// 得到图形中点的数量
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static int GetShapeNodesCount(Shape shape)
        {
            if (shape.Type == MsoShapeType.msoAutoShape)
            {
                // A dummy node is inserted after node 1 and deleted again at index 2, leaving the
                // same node set after an edit to the autoshape's nodes.
                shape.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                shape.Nodes.Delete(2);
            }
            int n = 0;
            // n counts vertices: every loop pass adds one, and for a curve segment the two control
            // nodes are skipped.
            for (int i = 1; i <= shape.Nodes.Count; i++)
            {
                n++;
                // Example: nodes 1 (vertex), 2 and 3 (curve controls), 4 (vertex). i=1 gives n=1
                // and jumps to 3; then i=4 gives n=2.
                if (i + 1 < shape.Nodes.Count && shape.Nodes[i + 1].SegmentType == MsoSegmentType.msoSegmentCurve)
                    i += 2;
            }
            // One is taken off when Judge.IsShapeClose reports the outline closed.
            if (Judge.IsShapeClose(shape))
                n--;
            return n;
        }

        /// <summary>
        /// 把使用PPT工具栏【工具】-【线条】生成的线条矢量图转为形状直线矢量图。
        /// </summary>
        /// <param name="shape1">线条矢量图</param>
        /// <returns>矩形矢量图</returns>
        public static Shape ConvertLine2Rectangle(Shape shape1)//将使用PPT工具栏【工具】-【线条】生成的线条矢量图转为形状直线矢量图。
        {
            // Only msoLine shapes are accepted; anything else throws.
            if (shape1.Type != MsoShapeType.msoLine)
            {
                throw new Exception("传入的不是线条类型(MsoShapeType.msoLine)的对象");
            }
            Slide slide = shape1.Parent as Slide;
            // The rectangle is created with zero size and hidden border, then sized to the line:
            // the length becomes its width and the line weight becomes its height.
            Shape rectangle = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 0, 0, 0, 0);
            rectangle.Line.Visible = MsoTriState.msoFalse;
            float[,] shapePoints = GetMsoLinePoints(shape1);
            float x1 = shapePoints[0, 0];
            float y1 = shapePoints[0, 1];
            float x2 = shapePoints[1, 0];
            float y2 = shapePoints[1, 1];
            float detalx = x2 - x1;
            float detaly = y2 - y1;
            float length = (float)Math.Sqrt(detalx * detalx + detaly * detaly);
            rectangle.Width = length;
            rectangle.Height = shape1.Line.Weight;
            // The rectangle is centred on the line's midpoint, because PowerPoint rotates a shape
            // about its centre. Example: (0,0)–(3,4) gives length 5, Left = 1.5 − 2.5 = −1, and
            // Top = 2 − weight/2.
            rectangle.Left = (x1 + x2) / 2 - length / 2;
            rectangle.Top = (y1 + y2) / 2 - (rectangle.Height / 2);
            if (y1 == y2)
            {
                rectangle.Rotation = 0;
            }
            else if (x1 == x2)
            {
                rectangle.Rotation = 90;
            }
            else//得到要转矢量图，直线的旋转角。
            {
                // Atan returns only −90°..90°, so 180° is added when the line points leftwards.
                // Example: (0,0)–(3,4) gives about 53.13°, and (3,4)–(0,0) gives 53.13 + 180 =
                // 233.13°.
                double tanAlpha = detaly / detalx;
                double radians = Math.Atan(tanAlpha);
                radians = radians / Math.PI * 180;
                if (x2 < x1)
                    radians += 180;
                rectangle.Rotation = (float)radians;
            }
            return rectangle;
        }
        /// <summary>
        /// 创建正多边形
        /// </summary>
        /// <param name="count">正多边形的边数</param>
        /// <returns>返回创建好的正多边形</returns>
        public static Shape CreatRegularPolygon(int count)
        {
            // The polygon is centred at (100,100) with radius 100, with one vertex every 360/count
            // degrees.
            double angle = 360.0 / count;
            Microsoft.Office.Interop.PowerPoint.Application PPTApp = Globals.ThisAddIn.Application;
            Slide tarSlide = PPTApp.ActiveWindow.View.Slide;
            float x = 100;
            float y = 100;
            float r = 100;
            // The first vertex is at angle 0, directly right of the centre at (x+r, y).
            FreeformBuilder myFreeformBuilder = tarSlide.Shapes.BuildFreeform(MsoEditingType.msoEditingCorner, x + r, y);
            for (int i = 2; i <= count; i++)
            {
                // Vertices 2..count come from YHMath.GetPoint at angle·(i−1). Example: count 4
                // gives angles 90, 180 and 270.
                FloatPoint pf = YHMath.GetPoint(x, y, angle * (i - 1), r);
                myFreeformBuilder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, pf.X, pf.Y, 0, 0, 0, 0);
            }
            // A final node back at (x+r, y) closes the outline.
            myFreeformBuilder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, x + r, y, 0, 0, 0, 0);
            Shape retShape = myFreeformBuilder.ConvertToShape();

            retShape.Nodes.Insert(count, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, x + r, y, 0, 0, 0, 0);
            return retShape;
        }
        /// <summary>
        /// 得到矢量图形开始节点位置
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static float[] StartNodePoints(this Shape shape)
        {
            float ret1;
            float ret2;
            float shapeLeft = shape.Left;
            float shapeTop = shape.Top;
            // Nodes are read on a duplicate, so the caller's shape is never edited. The duplicate
            // is moved to the original's Left and Top so its coordinates match the original's
            // position.
            shape = shape.Duplicate()[1];
            shape.Left = shapeLeft;
            shape.Top = shapeTop;
            // This is the same dummy insert-then-delete node edit used in GetShapeNodesCount.
            if (shape.Type == MsoShapeType.msoAutoShape)
            {
                shape.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                shape.Nodes.Delete(2);
            }
            // For a straight line, row 0 of GetMsoLinePoints holds the start point and row 1 the
            // end point.
            if (shape.Type == MsoShapeType.msoLine)
            {
                float[,] ps = GetMsoLinePoints(shape);
                shape.Delete();
                return new float[2] { ps[0, 0], ps[0, 1] };
            }
            else if (shape.Type == MsoShapeType.msoFreeform)
            {
                // Points[1,1] and Points[1,2] are the x and y of the first node.
                ret1 = shape.Nodes[1].Points[1, 1];
                ret2 = shape.Nodes[1].Points[1, 2];
                shape.Delete();
                return new float[2] { ret1, ret2 };
            }
            else
            {
                // Other shape types return (0,0). The duplicate is deleted on every branch before
                // returning.
                shape.Delete();
                return new float[2] { 0, 0 };
            }
        }
        /// <summary>
        /// 获取矢量图形结束节点位置
        /// </summary>
        /// <param name="shape"></param>
        /// <returns>返回该节点的坐标。</returns>
        public static float[] EndNodePoints(this Shape shape)
        {
            float ret1 = 0;
            float ret2 = 0;
            float shapeLeft = shape.Left;//需要加上原矢量图的位置。
            float shapeTop = shape.Top;
            shape = shape.Duplicate()[1];
            shape.Left = shapeLeft;
            shape.Top = shapeTop;
            if (shape.Type == MsoShapeType.msoAutoShape)
            {
                shape.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                shape.Nodes.Delete(2);
            }
            if (shape.Type == MsoShapeType.msoLine)
            {
                float[,] ps = GetMsoLinePoints(shape);
                shape.Delete();
                return new float[2] { ps[1, 0], ps[1, 1] };
            }
            else if (shape.Type == MsoShapeType.msoFreeform)
            {
                // The last node, at index Nodes.Count, gives the end point; lines use row 1 of
                // GetMsoLinePoints instead.
                ret1 = shape.Nodes[shape.Nodes.Count].Points[1, 1];
                ret2 = shape.Nodes[shape.Nodes.Count].Points[1, 2];
                shape.Delete();
                return new float[2] { ret1, ret2 };
            }
            else
            {
                shape.Delete();
                return new float[2] { 0, 0 };
            }
        }
    }
}
