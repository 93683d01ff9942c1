using System;
using System.Drawing;

namespace MiriRen
{
    /// <summary>
    /// 浮点型坐标点数据，大部分图形直接使用的PowerPoint.Point实现。
    /// </summary>
    public class FloatPoint
    {
        /// <summary>
        /// X坐标。
        /// </summary>
        public float X { get; set; }

        /// <summary>
        /// Y坐标。
        /// </summary>
        public float Y { get; set; }

        /// <summary>
        /// 构造方法。
        /// </summary>
        public FloatPoint() { }

        /// <summary>
        /// 构造方法。
        /// </summary>
        /// <param name="x">X坐标。</param>
        /// <param name="y">Y坐标。</param>
        public FloatPoint(float x, float y)
        {
            this.X = x;
            this.Y = y;
        }

        /// <summary>
        /// 坐标值四舍五入精确到小数后第3位。
        /// </summary>
        public void Round()
        {
            // The float is widened to double before rounding, so a value that prints as an exact
            // half may already sit just off it. The result is cast back to float. For example,
            // 12.34567 becomes 12.346.
            this.X = (float)Math.Round(this.X, 3, MidpointRounding.AwayFromZero);
            this.Y = (float)Math.Round(this.Y, 3, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 返回本坐标点System.Drawing.PointF格式。
        /// </summary>
        public System.Drawing.PointF Pointf()
        {
            // PointF is a struct, so the caller gets a copy, and changing it does not move this
            // point.
            return new PointF(X, Y);
        }

    }
}
