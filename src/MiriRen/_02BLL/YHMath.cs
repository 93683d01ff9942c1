using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MiriRen._03MyClass;

namespace MiriRen._02BLL
{
    /// <summary>
    /// 平面几何计算。坐标是PowerPoint的坐标：x向右，y向下，单位为磅。
    /// Angles are in degrees, 0 to 360, measured from the +x axis towards +y, which is clockwise
    /// on the slide, the same way as Shape.Rotation.
    /// </summary>
    public static class YHMath
    {
        #region 距离与角度

        /// <summary>
        /// 两点间距离。
        /// </summary>
        public static double Distance(double x1, double y1, double x2, double y2)
        {
            double dx = x2 - x1;
            double dy = y2 - y1;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// 两点间距离。
        /// </summary>
        public static double Distance(float x1, float y1, float x2, float y2)
        {
            return Distance((double)x1, (double)y1, (double)x2, (double)y2);
        }

        /// <summary>
        /// 两点间距离。
        /// </summary>
        public static double Distance(PointF p1, PointF p2)
        {
            return Distance((double)p1.X, (double)p1.Y, (double)p2.X, (double)p2.Y);
        }

        /// <summary>
        /// 两点间距离。
        /// </summary>
        public static double Distance(DoublePoint p1, DoublePoint p2)
        {
            return Distance(p1.X, p1.Y, p2.X, p2.Y);
        }

        /// <summary>
        /// 向量(x, y)与x轴的夹角，单位为度，范围0~360，从+x转向+y（幻灯片上顺时针）。
        /// For example (0, 1), straight down, gives 90. A zero vector gives 0.
        /// </summary>
        public static double Degree(double x, double y)
        {
            double degree = Math.Atan2(y, x) * 180 / Math.PI;
            if (degree < 0) degree += 360;
            if (degree >= 360) degree -= 360;
            return degree;
        }

        /// <summary>
        /// 从点1指向点2的方向角，单位为度，范围0~360，从+x转向+y（幻灯片上顺时针）。
        /// GetPoint(x1, y1, Angle(x1, y1, x2, y2), Distance(...)) gives back point 2.
        /// </summary>
        public static double Angle(float x1, float y1, float x2, float y2)
        {
            return Degree((double)x2 - x1, (double)y2 - y1);
        }

        /// <summary>
        /// 两条有向线段p1→p2、p3→p4的转向，按钟点表示。
        /// 9: the cross product of the two directions is positive (counter-clockwise in y-up
        /// terms, clockwise on the slide); the "left" offsets of GetPoint are then on the outside
        /// of the turn. 3: the opposite turn, the "right" offsets are outside. 0: parallel, within
        /// about 0.06 degrees, or a zero-length direction.
        /// </summary>
        public static int Direction(PointF p1, PointF p2, PointF p3, PointF p4)
        {
            double d1x = p2.X - p1.X, d1y = p2.Y - p1.Y;
            double d2x = p4.X - p3.X, d2y = p4.Y - p3.Y;
            double cross = d1x * d2y - d1y * d2x;
            double lengths = Math.Sqrt((d1x * d1x + d1y * d1y) * (d2x * d2x + d2y * d2y));
            if (lengths == 0 || Math.Abs(cross) <= 1e-3 * lengths) return 0;
            return cross > 0 ? 9 : 3;
        }

        #endregion

        #region 点

        /// <summary>
        /// 从(x, y)沿angle方向（度，同Angle）前进distance得到的点。
        /// </summary>
        public static FloatPoint GetPoint(float x, float y, double angle, double distance)
        {
            double radian = angle * Math.PI / 180;
            return new FloatPoint((float)(x + distance * Math.Cos(radian)), (float)(y + distance * Math.Sin(radian)));
        }

        /// <summary>
        /// 把p3垂直于直线p1→p2平移width。"left" is the left of the direction p1→p2 as seen on the
        /// slide (the direction Angle + 270), "right" the other side (Angle + 90). p3 is returned
        /// unchanged when p1 and p2 coincide.
        /// </summary>
        /// <param name="direction">"left" or "right".</param>
        public static PointF GetPoint(this PointF p1, PointF p2, PointF p3, double width, string direction)
        {
            double turn;
            if (direction == "left") turn = 270;
            else if (direction == "right") turn = 90;
            else throw new ArgumentException("direction must be \"left\" or \"right\"", "direction");
            if (p1 == p2) return p3;
            return GetPoint(p3.X, p3.Y, Angle(p1.X, p1.Y, p2.X, p2.Y) + turn, width).Pointf();
        }

        /// <summary>
        /// 点point关于点center的中心对称点。
        /// </summary>
        public static PointF MirrorPoint(PointF point, PointF center)
        {
            return new PointF(2 * center.X - point.X, 2 * center.Y - point.Y);
        }

        /// <summary>
        /// 点point关于直线p1p2的对称点。If p1 and p2 coincide, the point is mirrored about p1.
        /// </summary>
        public static PointF MirrorPoint(PointF point, PointF p1, PointF p2)
        {
            double dx = p2.X - p1.X, dy = p2.Y - p1.Y;
            double length2 = dx * dx + dy * dy;
            if (length2 == 0) return MirrorPoint(point, p1);
            double t = ((point.X - p1.X) * dx + (point.Y - p1.Y) * dy) / length2;
            PointF foot = new PointF((float)(p1.X + t * dx), (float)(p1.Y + t * dy));
            return MirrorPoint(point, foot);
        }

        /// <summary>
        /// 等腰梯形的第4个点：a、b是一条底边的两端，c与b相邻；结果与a相邻，是c关于ab中垂线的对称点，
        /// so a-b-c-result is an isosceles trapezium with ab parallel to c-result. If c-b is
        /// perpendicular to ab this is the rectangle corner a + (c - b). c is returned when a and b
        /// coincide.
        /// </summary>
        public static PointF FouthPointInIsoTrapezium(PointF a, PointF b, PointF c)
        {
            double ux = b.X - a.X, uy = b.Y - a.Y;
            double length2 = ux * ux + uy * uy;
            if (length2 == 0) return c;
            double mx = (a.X + b.X) / 2.0, my = (a.Y + b.Y) / 2.0;
            double t = 2 * ((c.X - mx) * ux + (c.Y - my) * uy) / length2;
            return new PointF((float)(c.X - t * ux), (float)(c.Y - t * uy));
        }

        /// <summary>
        /// 等腰梯形的第4个点，同PointF版本。
        /// </summary>
        public static FloatPoint FouthPointInIsoTrapezium(FloatPoint a, FloatPoint b, FloatPoint c)
        {
            PointF d = FouthPointInIsoTrapezium(a.Pointf(), b.Pointf(), c.Pointf());
            return new FloatPoint(d.X, d.Y);
        }

        /// <summary>
        /// point与列表中某点重合（各坐标相差小于0.01磅）时返回true。
        /// </summary>
        public static bool PointIsInList(PointF point, PointF[] points)
        {
            return points.Any(p => Math.Abs(p.X - point.X) < 0.01 && Math.Abs(p.Y - point.Y) < 0.01);
        }

        #endregion

        #region 交点

        /// <summary>
        /// 直线p1p2与直线p3p4的交点。
        /// </summary>
        /// <param name="infinite">true: both are taken as infinite lines, so the crossing may lie
        /// on their extensions (used for miter corners); false: only a crossing on both segments
        /// counts, end points included (two segments that share an end point give that point).</param>
        /// <returns>One point, or none if the lines are parallel (or a segment has zero length) or,
        /// with infinite false, the segments do not meet.</returns>
        public static List<PointF> CalculateCrossPoint(PointF p1, PointF p2, PointF p3, PointF p4, bool infinite)
        {
            List<PointF> result = new List<PointF>();
            double d1x = p2.X - p1.X, d1y = p2.Y - p1.Y;
            double d2x = p4.X - p3.X, d2y = p4.Y - p3.Y;
            double denominator = d1x * d2y - d1y * d2x;
            double lengths = Math.Sqrt((d1x * d1x + d1y * d1y) * (d2x * d2x + d2y * d2y));
            if (Math.Abs(denominator) <= 1e-10 * lengths) return result;
            double ex = p3.X - p1.X, ey = p3.Y - p1.Y;
            // p1 + t * d1 = p3 + u * d2
            double t = (ex * d2y - ey * d2x) / denominator;
            double u = (ex * d1y - ey * d1x) / denominator;
            const double eps = 1e-9;
            if (!infinite && (t < -eps || t > 1 + eps || u < -eps || u > 1 + eps)) return result;
            result.Add(new PointF((float)(p1.X + t * d1x), (float)(p1.Y + t * d1y)));
            return result;
        }

        /// <summary>
        /// 两条线段（或其所在直线）的交点，infinite同PointF版本。Also serves PpSegmentLine.
        /// </summary>
        public static List<PointF> CalculateCrossPoint(SegmentLine line1, SegmentLine line2, bool infinite)
        {
            return CalculateCrossPoint(line1.StartPoint, line1.EndPoint, line2.StartPoint, line2.EndPoint, infinite);
        }

        /// <summary>
        /// 线段与三次贝塞尔曲线的交点（端点也算）。The curve is searched in 100 steps of its
        /// parameter and each sign change is refined by bisection, so a point where the curve only
        /// touches the line without crossing it can be missed.
        /// </summary>
        public static List<PointF> CalculateCrossPoint(SegmentLine line, BezierCurve curve)
        {
            List<PointF> result = new List<PointF>();
            PointF a = line.StartPoint;
            double dx = line.EndPoint.X - a.X, dy = line.EndPoint.Y - a.Y;
            double length2 = dx * dx + dy * dy;
            if (length2 == 0) return result;
            // f(t) is the signed distance (times the length) of the curve point from the line.
            Func<double, double> f = t => dx * (curve.Bezier3(t, "y") - a.Y) - dy * (curve.Bezier3(t, "x") - a.X);
            const int n = 100;
            double[] values = new double[n + 1];
            for (int i = 0; i <= n; i++) values[i] = f((double)i / n);
            for (int i = 0; i <= n; i++)
            {
                double t;
                if (values[i] == 0)
                {
                    // A run of zeros means the curve lies along the line there: no single point.
                    if ((i > 0 && values[i - 1] == 0) || (i < n && values[i + 1] == 0)) continue;
                    t = (double)i / n;
                }
                else if (i < n && values[i + 1] != 0 && (values[i] < 0) != (values[i + 1] < 0))
                {
                    double lo = (double)i / n, hi = (double)(i + 1) / n, flo = values[i];
                    for (int k = 0; k < 50; k++)
                    {
                        double mid = (lo + hi) / 2, fmid = f(mid);
                        if ((fmid < 0) == (flo < 0)) { lo = mid; flo = fmid; } else hi = mid;
                    }
                    t = (lo + hi) / 2;
                }
                else continue;
                double x = curve.Bezier3(t, "x"), y = curve.Bezier3(t, "y");
                double s = ((x - a.X) * dx + (y - a.Y) * dy) / length2;
                if (s < -1e-9 || s > 1 + 1e-9) continue;
                PointF p = new PointF((float)x, (float)y);
                if (!PointIsInList(p, result.ToArray())) result.Add(p);
            }
            return result;
        }

        /// <summary>
        /// 曲线之间的交点：every pair of curves, and the loop of a single curve that crosses itself.
        /// Each curve is taken as 100 straight pieces. A crossing that lies on an end point of one
        /// of the two curves is left out, as neighbouring curves of a path always meet there.
        /// </summary>
        public static List<PointF> CalculateCrossPoint(IEnumerable<BezierCurve> curves)
        {
            List<PointF> result = new List<PointF>();
            List<BezierCurve> list = curves.ToList();
            List<List<PointF>> polylines = new List<List<PointF>>();
            List<RectangleF> bounds = new List<RectangleF>();
            foreach (BezierCurve curve in list)
            {
                List<PointF> points = curve.Points(0.01);
                if (points.Count == 0 || points[points.Count - 1] != curve.EndPoint) points.Add(curve.EndPoint);
                polylines.Add(points);
                RectangleF box = RectangleF.FromLTRB(points.Min(p => p.X), points.Min(p => p.Y), points.Max(p => p.X), points.Max(p => p.Y));
                box.Inflate(0.01f, 0.01f);
                bounds.Add(box);
            }
            for (int i = 0; i < list.Count; i++)
            {
                for (int j = i; j < list.Count; j++)
                {
                    if (!bounds[i].IntersectsWith(bounds[j])) continue;
                    List<PointF> pi = polylines[i], pj = polylines[j];
                    PointF[] ends = { list[i].StartPoint, list[i].EndPoint, list[j].StartPoint, list[j].EndPoint };
                    List<PointF> found = new List<PointF>();
                    for (int a = 0; a < pi.Count - 1; a++)
                    {
                        // Within one curve, neighbouring pieces share a point and are skipped.
                        for (int b = (i == j ? a + 2 : 0); b < pj.Count - 1; b++)
                        {
                            foreach (PointF p in CalculateCrossPoint(pi[a], pi[a + 1], pj[b], pj[b + 1], false))
                            {
                                if (!PointIsInList(p, ends) && !PointIsInList(p, found.ToArray())) found.Add(p);
                            }
                        }
                    }
                    result.AddRange(found);
                }
            }
            return result;
        }

        /// <summary>
        /// 两线段是否相交，端点接触和共线重叠也算。
        /// </summary>
        public static bool IsLineIntersect2(SegmentLine line1, SegmentLine line2)
        {
            PointF a = line1.StartPoint, b = line1.EndPoint, c = line2.StartPoint, d = line2.EndPoint;
            double d1 = (b.X - a.X) * ((double)c.Y - a.Y) - (b.Y - a.Y) * ((double)c.X - a.X);
            double d2 = (b.X - a.X) * ((double)d.Y - a.Y) - (b.Y - a.Y) * ((double)d.X - a.X);
            double d3 = (d.X - c.X) * ((double)a.Y - c.Y) - (d.Y - c.Y) * ((double)a.X - c.X);
            double d4 = (d.X - c.X) * ((double)b.Y - c.Y) - (d.Y - c.Y) * ((double)b.X - c.X);
            if (Math.Sign(d1) * Math.Sign(d2) > 0 || Math.Sign(d3) * Math.Sign(d4) > 0) return false;
            // The bounding boxes decide the collinear case.
            return Math.Min(a.X, b.X) <= Math.Max(c.X, d.X) && Math.Min(c.X, d.X) <= Math.Max(a.X, b.X)
                && Math.Min(a.Y, b.Y) <= Math.Max(c.Y, d.Y) && Math.Min(c.Y, d.Y) <= Math.Max(a.Y, b.Y);
        }

        /// <summary>
        /// 两线段是否严格相交：each segment has its ends on opposite sides of the other. Touching at
        /// an end point or lying on one line does not count (the ray test in MyMethod counts end
        /// points itself).
        /// </summary>
        public static bool IsLineSection(MelviniaLineF line1, MelviniaLineF line2)
        {
            PointF a = line1.StartPoint, b = line1.EndPoint, c = line2.StartPoint, d = line2.EndPoint;
            double d1 = (b.X - a.X) * ((double)c.Y - a.Y) - (b.Y - a.Y) * ((double)c.X - a.X);
            double d2 = (b.X - a.X) * ((double)d.Y - a.Y) - (b.Y - a.Y) * ((double)d.X - a.X);
            double d3 = (d.X - c.X) * ((double)a.Y - c.Y) - (d.Y - c.Y) * ((double)a.X - c.X);
            double d4 = (d.X - c.X) * ((double)b.Y - c.Y) - (d.Y - c.Y) * ((double)b.X - c.X);
            return Math.Sign(d1) * Math.Sign(d2) < 0 && Math.Sign(d3) * Math.Sign(d4) < 0;
        }

        #endregion

        #region 圆弧

        /// <summary>
        /// 两线之间的圆角：a circular arc of the given radius from p2, the end of line p1→p2, to
        /// p3, the start of line p3→p4, tangent to line p1→p2 at p2 and going on in its direction.
        /// The centre lies radius from p2, perpendicular to the line, on the side of p3 (for the
        /// outer side of an outline's corner this is the corner node). Returned as one cubic
        /// curve, which stays within about 0.03% of the radius up to 90 degrees of arc.
        /// </summary>
        public static BezierCurve Arc(PointF p1, PointF p2, PointF p3, PointF p4, double radius)
        {
            double dx = p2.X - p1.X, dy = p2.Y - p1.Y;
            double length = Math.Sqrt(dx * dx + dy * dy);
            if (length == 0 || radius <= 0) return new BezierCurve(p2, p2, p3, p3);
            dx /= length;
            dy /= length;
            double side = dx * (p3.Y - p2.Y) - dy * (p3.X - p2.X) >= 0 ? 1 : -1;
            double cx = p2.X - side * dy * radius, cy = p2.Y + side * dx * radius;
            double ax = p2.X - cx, ay = p2.Y - cy, bx = p3.X - cx, by = p3.Y - cy;
            // Sweep from p2 to p3 in the direction of travel; a small negative value only comes
            // from p3 lying a little behind p2 by rounding, and -180 is the same half turn as 180.
            double sweep = side * Math.Atan2(ax * by - ay * bx, ax * bx + ay * by);
            if (sweep < -Math.PI / 2) sweep += 2 * Math.PI;
            double handle = 4.0 / 3.0 * Math.Tan(sweep / 4) * radius;
            double bl = Math.Sqrt(bx * bx + by * by);
            PointF c1 = new PointF((float)(p2.X + dx * handle), (float)(p2.Y + dy * handle));
            PointF c2 = new PointF((float)(p3.X - side * -by / bl * handle), (float)(p3.Y - side * bx / bl * handle));
            return new BezierCurve(p2, c1, c2, p3);
        }

        /// <summary>
        /// 两线段之间的圆角，从line1的终点到line2的起点，同PointF版本。
        /// </summary>
        public static BezierCurve Arc(SegmentLine line1, SegmentLine line2, double radius)
        {
            return Arc(line1.StartPoint, line1.EndPoint, line2.StartPoint, line2.EndPoint, radius);
        }

        /// <summary>
        /// 角的圆角：corner is the vertex, vector1 and vector2 give the directions of the two edges
        /// away from it (only their X and Y are used). Returns the arc of the given radius tangent
        /// to both edges as [start on edge 1, control point 1, control point 2, end on edge 2]. The
        /// tangent points are not limited to the edge lengths. If an edge has no length or the
        /// edges fold back onto each other, all four points are the corner.
        /// </summary>
        public static List<DoublePoint> FindArcRelativePoints(DoublePoint corner, Vector vector1, Vector vector2, double radius)
        {
            double length1 = Math.Sqrt(vector1.X * vector1.X + vector1.Y * vector1.Y);
            double length2 = Math.Sqrt(vector2.X * vector2.X + vector2.Y * vector2.Y);
            if (length1 == 0 || length2 == 0)
            {
                return new List<DoublePoint> { corner, corner, corner, corner };
            }
            double ux = vector1.X / length1, uy = vector1.Y / length1;
            double vx = vector2.X / length2, vy = vector2.Y / length2;
            // Angle between the edges, 0 to 180 degrees.
            double angle = Math.Acos(Math.Max(-1, Math.Min(1, ux * vx + uy * vy)));
            if (angle < 1e-8)
            {
                return new List<DoublePoint> { corner, corner, corner, corner };
            }
            // Distance from the corner to the tangent points, and the handle length for the
            // arc's sweep, which is 180 degrees minus the corner angle.
            double tangent = radius / Math.Tan(angle / 2);
            double handle = 4.0 / 3.0 * Math.Tan((Math.PI - angle) / 4) * radius;
            return new List<DoublePoint>
            {
                new DoublePoint(corner.X + ux * tangent, corner.Y + uy * tangent),
                new DoublePoint(corner.X + ux * (tangent - handle), corner.Y + uy * (tangent - handle)),
                new DoublePoint(corner.X + vx * (tangent - handle), corner.Y + vy * (tangent - handle)),
                new DoublePoint(corner.X + vx * tangent, corner.Y + vy * tangent),
            };
        }

        #endregion

        #region 方程

        /// <summary>
        /// 线段p1p2的中垂线 A*x + B*y + C = 0。
        /// </summary>
        public static void MidPerpendicularLine(PointF p1, PointF p2, out double a, out double b, out double c)
        {
            a = (double)p2.X - p1.X;
            b = (double)p2.Y - p1.Y;
            c = -(a * (p1.X + p2.X) / 2 + b * (p1.Y + p2.Y) / 2);
        }

        /// <summary>
        /// 解方程组 a1*x + b1*y + c1 = 0, a2*x + b2*y + c2 = 0（系数形式同MidPerpendicularLine）。
        /// Without a single solution (parallel lines) both coordinates are NaN.
        /// </summary>
        public static PointF SolveLinearEquation(double a1, double b1, double c1, double a2, double b2, double c2)
        {
            double determinant = a1 * b2 - a2 * b1;
            if (determinant == 0) return new PointF(float.NaN, float.NaN);
            return new PointF((float)((b1 * c2 - b2 * c1) / determinant), (float)((a2 * c1 - a1 * c2) / determinant));
        }

        /// <summary>
        /// 向上取整。
        /// </summary>
        public static int Ceiling(double value)
        {
            return (int)Math.Ceiling(value);
        }

        #endregion
    }
}
