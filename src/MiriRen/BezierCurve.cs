/*
 * Models a cubic Bezier curve from a start point, two control points and an end point, and
 * evaluates it per axis with Bezier3. Points samples the curve at fixed parameter steps. Length2
 * numerically integrates the curve's speed, and Length caches that result in _length.
 * GetTimeByLength repeats the same integration but stops once a target distance is passed,
 * returning the parameter reached. Insert splits the curve at a parameter into two curves that
 * together trace the same path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MiriRen
{
    /// <summary>
    /// 贝赛尔曲线,从网上扒下来修改的,实用性有待验证
    /// </summary>
    public class BezierCurve
    {
        public PointF StartPoint { get; set; }
        public PointF ControlPoint1 { get; set; }
        public PointF ControlPoint2 { get; set; }
        public PointF EndPoint { get; set; }
        /// <summary>
        /// Cached arc length; -1 means not yet computed, and any value at or below zero makes
        /// Length recompute, so a zero-length curve is integrated again on every read. The cache is
        /// not cleared when the points are changed later through the setters.
        /// </summary>
        private double _length=-1;
        public BezierCurve(){}
        /// <summary>
        /// curvePoint1 becomes StartPoint and curvePoint2 becomes EndPoint; the two control points
        /// keep their order.
        /// </summary>
        public BezierCurve(PointF curvePoint1,PointF controlPoint1,PointF controlPoint2,PointF curvePoint2):this()
        {
            this.StartPoint = curvePoint1;
            this.ControlPoint1 = controlPoint1;
            this.ControlPoint2 = controlPoint2;
            this.EndPoint = curvePoint2;
        }

        /// <summary>
        /// Evaluates one axis of the Bernstein form (1-t)^3*P0 + 3(1-t)^2*t*P1 + 3(1-t)*t^2*P2 +
        /// t^3*P3. At t=0 it gives StartPoint and at t=1 EndPoint; for example, X values 0,1,2,3 at
        /// t=0.5 give 0.125*0 + 0.375*1 + 0.375*2 + 0.125*3 = 1.5.
        /// </summary>
        public double Bezier3(double t, string point_type)
        {
            // The comparison ignores case, so "X" and "Y" are accepted; any other string throws.
            if (point_type.ToLower() == "x")
            {
                return this.StartPoint.X * (1.0 - t) * (1.0 - t) * (1.0 - t) + 3 * this.ControlPoint1.X * (1 - t) * (1 - t) * t + 3 * this.ControlPoint2.X * (1 - t) * t * t + this.EndPoint.X * t * t * t;
            }
            else if (point_type.ToLower() == "y")
            {
                return this.StartPoint.Y * (1.0 - t) * (1.0 - t) * (1.0 - t) + 3 * this.ControlPoint1.Y * (1 - t) * (1 - t) * t + 3 * this.ControlPoint2.Y * (1 - t) * t * t + this.EndPoint.Y * t * t * t;
            }
            else throw new Exception("未知类型");
        }
        /// <summary>
        /// 获取曲线上的轨迹点(不一定均匀)
        /// </summary>
        /// <param name="step"></param>
        /// <returns></returns>
        public List<PointF> Points(double step)
        {
            List<PointF> points = new List<PointF>();
            // step must be positive or the loop never ends. Samples start at t=0 and include t=1
            // only when the summed steps stay at or below 1; step 0.25 gives five points, t = 0,
            // 0.25, 0.5, 0.75 and 1.
            for (double pos = 0; pos <= 1; pos += step)
            {
                double x = Bezier3(pos, "x");
                double y = Bezier3(pos, "y");
                points.Add(new PointF((float)x, (float)y));
            }
            return points;
        }

        /// <summary>
        /// 曲线的长度
        /// </summary>
        public double Length
        {
            get
            {
                // Computed lazily on first read through Length2 with the current four points.
                if (_length <= 0)
                 _length = Length2(StartPoint,ControlPoint1,ControlPoint2,EndPoint);
                return this._length;
            }
        }

        /// <summary>
        /// 用最笨的方式求长度
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private double Length1(BezierCurve c)
        {
            // Approximates length as the sum of straight chords between 200 samples spaced 0.005
            // apart, starting from StartPoint.
            double length = 0;
            double interval = 0.005;
            double pos = interval;
            double x1 = c.StartPoint.X;
            double y1 = c.StartPoint.Y;
            double sum = 0;

            while (pos <= 1)
            {
                double x = c.Bezier3(pos, "x");
                double y = c.Bezier3(pos, "y");
                sum = Math.Sqrt((x - x1) * (x - x1) + (y - y1) * (y - y1));
                x1 = x;
                y1 = y;
                length += sum;
                pos += interval;
            }
            return length;
        }


        /// <summary>
        /// 根据网上搜到的公式
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <param name="p4"></param>
        /// <returns></returns>
        public static double Length2(PointF p1, PointF p2, PointF p3, PointF p4)
        {
            // Integrates |B'(t)| over t in (0,1] with a right Riemann sum of width 0.0005, about
            // 2000 samples. The p2 and p3 coordinates are pre-multiplied by 3 so the derivative
            // coefficients below come out directly.
            double length = 0;
            double interval = 0.0005;
            double pos = interval;
            double sum;

            double v0 = p1.X;
            double v1 = p1.Y;
            double v2 = 3 * p2.X;
            double v3 = 3 * p2.Y;
            double v4 = 3 * p3.X;

            double v5 = 3 * p3.Y;
            double v6 = p4.X;
            double v7 = p4.Y;
            // v8/v9, v10/v11 and v12/v13 are the t^2, t and constant coefficients of the
            // derivative in x and y, so B'(t) = v8*t^2 + v10*t + v12 on the x axis.
            double v8 = 3 * (-v0 + v2 - v4 + v6);
            double v9 = 3 * (-v1 + v3 - v5 + v7);
            double v10 = 2 * (3 * v0 - 2 * v2 + v4);
            double v11 = 2 * (3 * v1 - 2 * v3 + v5);

            double v12 = -3 * v0 + v2;
            double v13 = -3 * v1 + v3;
            // Squaring the derivative gives a quartic in t; v14 through v18 are its coefficients
            // from t^4 down to the constant, so only one square root is needed per sample.
            double v14 = v8 * v8 + v9 * v9;
            double v15 = 2 * (v8 * v10 + v9 * v11);
            double v16 = 2 * v8 * v12 + v10 * v10 + 2 * v9 * v13 + v11 * v11;
            double v17 = 2 * (v10 * v12 + v11 * v13);
            double v18 = v12 * v12 + v13 * v13;

            while (pos <= 1)
            {
                double tt = pos * pos;
                // Each slice adds speed times width. For a straight curve from (0,0) to (3,0) with
                // controls at (1,0) and (2,0), only v12 = 3 is nonzero, the speed is 3 everywhere,
                // and the sum is about 2000 * 3 * 0.0005 = 3.
                sum = Math.Sqrt(v14 * tt * tt + v15 * tt * pos + v16 * tt + v17 * pos + v18) * interval;

                length = length + sum;
                pos += interval;
            }
            return length;
        }

        /// <summary>
        /// 根据距离求时间
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="length"></param>
        /// <param name="currentLength"></param>
        /// <returns></returns>
        public static double GetTimeByLength(BezierCurve curve, double length,out double currentLength)
        {
            //无需计算
            if (Math.Abs(curve.Length - length) < 0.001)
            {
                // When the requested distance is within 0.001 of the whole length, it returns t =
                // 1 and reports the full cached length without integrating.
                currentLength = curve.Length;
                return 1;
            }

            currentLength = 0;
            // Runs the same integration as Length2 but with a finer 0.0002 step, so the distance
            // accumulated here can differ slightly from the cached Length.
            double interval = 0.0002;
            double pos = interval;
            double sum=0;            
            double p0 = curve.StartPoint.X;
            double p1 = curve.StartPoint.Y;
            double p2 = 3 * curve.ControlPoint1.X;
            double p3 = 3 * curve.ControlPoint1.Y;
            double p4 = 3 * curve.ControlPoint2.X;
            double p5 = 3 * curve.ControlPoint2.Y;
            double p6 = curve.EndPoint.X;
            double p7 = curve.EndPoint.Y;
            double v8 = 3 * (-p0 + p2 - p4 + p6);
            double v9 = 3 * (-p1 + p3 - p5 + p7);
            double v10 = 2 * (3 * p0 - 2 * p2 + p4);
            double v11 = 2 * (3 * p1 - 2 * p3 + p5);
            double v12 = -3 * p0 + p2;
            double v13 = -3 * p1 + p3;
            double v14 = v8 * v8 + v9 * v9;
            double v15 = 2 * (v8 * v10 + v9 * v11);
            double v16 = 2 * v8 * v12 + v10 * v10 + 2 * v9 * v13 + v11 * v11;
            double v17 = 2 * (v10 * v12 + v11 * v13);
            double v18 = v12 * v12 + v13 * v13;

            while (pos <= 1)
            {
                double tt = pos * pos;
                sum = Math.Sqrt(v14 * tt * tt + v15 * tt * pos + v16 * tt + v17 * pos + v18) * interval;
                currentLength = currentLength + sum;
                if (currentLength > length)
                {
                    // Returns the parameter of the previous sample, the last one before the target
                    // was exceeded; currentLength already includes the slice that crossed it.
                    return pos - interval;
                }
                pos += interval;
            }
            // -1 means the summed length never exceeded the target, for example when the requested
            // distance is longer than the curve.
            return -1;
        }
        /// <summary>
        /// 贝塞尔曲线分割方法
        /// </summary>
        /// <param name="t">取线段中t处的一点分成两条</param>
        /// <param name="curve1"></param>
        /// <param name="curve2"></param>
        public void Insert(double t,out BezierCurve curve1,out BezierCurve curve2)
        {
            // Splits with de Casteljau's construction. The first half keeps StartPoint and the
            // second keeps EndPoint, and each inner control point is a linear interpolation at t.
            // At t = 0.5 on the straight curve 0,1,2,3 the halves are 0, 0.5, 1, 1.5 and 1.5, 2,
            // 2.5, 3.
            curve1 = new BezierCurve() { StartPoint = this.StartPoint };
            curve2 = new BezierCurve() { EndPoint = this.EndPoint };

            double p1x = StartPoint.X + t * (ControlPoint1.X - StartPoint.X);
            double p1y = StartPoint.Y + t * (ControlPoint1.Y - StartPoint.Y);
            curve1.ControlPoint1 = new PointF((float)p1x, (float)p1y);
            double p12x = ControlPoint1.X + t * (ControlPoint2.X - ControlPoint1.X);
            double p12y = ControlPoint1.Y + t * (ControlPoint2.Y - ControlPoint1.Y);

            double p2x = p1x + t * (p12x - p1x);

            double p2y = p1y + t * (p12y - p1y);
            curve1.ControlPoint2 = new PointF((float)p2x, (float)p2y);

            double p3x = ControlPoint2.X + t * (EndPoint.X - ControlPoint2.X);

            double p3y = ControlPoint2.Y + t * (EndPoint.Y - ControlPoint2.Y);
            curve2.ControlPoint2 = new PointF((float)p3x, (float)p3y);

            double p2x1 = p12x + t * (p3x - p12x);

            double p2y1 = p12y + t * (p3y - p12y);

            curve2.ControlPoint1 = new PointF((float)p2x1, (float)p2y1);

            // The last interpolation gives the point on the curve at t. It becomes the shared end
            // of curve1 and start of curve2, so the halves join without a gap.
            double px = p2x + t * (p2x1 - p2x);

            double py = p2y + t * (p2y1 - p2y);

            curve1.EndPoint = new PointF((float)px, (float)py);
            curve2.StartPoint = new PointF((float)px, (float)py);

        }
    }
}
