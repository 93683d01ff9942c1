/*
 * A straight segment between two PointF ends, derived from HLine. It reads back the ends, computes
 * and caches the Euclidean length, and gives points along the segment by linear interpolation.
 * PpSegmentLine subclasses it to fill the ends from shape nodes.
 */
using System;
using System.Drawing;

namespace MiriRen
{
    /// <summary>
    /// 线段类。
    /// </summary>
    public class SegmentLine: HLine
    {

        #region 构造

        /// <summary>
        /// 线段的起点。
        /// </summary>
        public System.Drawing.PointF StartPoint { get; set; }

        /// <summary>
        /// 线段的终点。
        /// </summary>
        public System.Drawing.PointF EndPoint { get; set; }

        /// <summary>
        /// 线段长度。
        /// </summary>
        private double _length = 0;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public SegmentLine() { }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="point1">线段的起点。</param>
        /// <param name="point2">线段的终点。</param>
        public SegmentLine(System.Drawing.PointF point1, System.Drawing.PointF point2)
            : this()
        {
            this.StartPoint = point1;
            this.EndPoint = point2;
        }

        /// <summary>
        /// Does not chain to this(), which has an empty body, so it leaves the same state as the
        /// PointF constructor.
        /// </summary>
        public SegmentLine(float x1, float y1, float x2, float y2)
        {
            this.StartPoint = new System.Drawing.PointF(x1, y1);
            this.EndPoint = new System.Drawing.PointF(x2, y2);
        }

        #endregion

        /// <summary>
        /// 获取线段的起点和终点坐标。
        /// </summary>
        /// <param name="x0">线段起点X坐标。</param>
        /// <param name="y0">线段起点Y坐标。</param>
        /// <param name="x1">线段终点X坐标。</param>
        /// <param name="y1">线段终点Y坐标。</param>
        public void GetPoint(ref float x0, ref float y0, ref float x1, ref float y1)
        {
            x0 = this.StartPoint.X;
            y0 = this.StartPoint.Y;
            x1 = this.EndPoint.X;
            y1 = this.EndPoint.Y;
        }

        #region 线段内插

        /// <summary>
        /// 获取线段长度。
        /// </summary>
        public double Length
        {
            get
            {
                // Zero marks "not computed", so the length is computed on the first read and then
                // kept. Setting StartPoint or EndPoint later does not update it, and a zero-length
                // segment is recomputed on every read.
                if (this._length == 0)
                {
                    double dx = this.EndPoint.X - this.StartPoint.X;
                    double dy = this.EndPoint.Y - this.StartPoint.Y;
                    this._length = Math.Sqrt(dx * dx + dy * dy);
                }
                return this._length;

            }
        }

        /// <summary>
        /// 给出插值点。
        /// </summary>
        /// <param name="ratio">插值比例。范围0~1。</param>
        public System.Drawing.PointF Insert(double ratio)
        {
            // Linear interpolation with no clamping: ratio 0 gives StartPoint and ratio 1 gives
            // EndPoint. Values outside 0..1 extend the line. Example: (0,0) to (10,20) with ratio
            // 0.25 gives (2.5,5).
            double xk = this.StartPoint.X + (this.EndPoint.X - this.StartPoint.X) * ratio;
            double yk = this.StartPoint.Y + (this.EndPoint.Y - this.StartPoint.Y) * ratio;
            return new PointF((float)xk, (float)yk);
        }

        #endregion
    }
}
