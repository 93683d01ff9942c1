/*
 * Reads the four points of a cubic Bezier curve from a PowerPoint shape's nodes or from a
 * BezierCurve, then evaluates, measures and splits that curve one coordinate at a time. Bezier3 is
 * the base evaluator used by the rest of the code. BezierLength adds up the lengths of straight
 * chords taken at parameter steps of 0.001. GetBezierCurvePoint first calls BezierLength to get
 * the full length, then walks the curve again in the same steps until it has covered the requested
 * share of that length.
 */
using System;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen
{
    public class Bezier
    {
        /// <summary>
        /// Reads four consecutive nodes starting at iNodeIndex, taking Points[1, 1] as x and
        /// Points[1, 2] as y, so nodes up to iNodeIndex + 3 must exist.
        /// </summary>
        public static void CurverPoint(PowerPoint.Shape shape, int iNodeIndex, ref float x0, ref float y0, ref float x1, ref float y1, ref float x2, ref float y2, ref float x3, ref float y3)
        {
            x0 = shape.Nodes[iNodeIndex].Points[1, 1];
            y0 = shape.Nodes[iNodeIndex].Points[1, 2];

            x1 = shape.Nodes[iNodeIndex + 1].Points[1, 1];
            y1 = shape.Nodes[iNodeIndex + 1].Points[1, 2];

            x2 = shape.Nodes[iNodeIndex + 2].Points[1, 1];
            y2 = shape.Nodes[iNodeIndex + 2].Points[1, 2];

            x3 = shape.Nodes[iNodeIndex + 3].Points[1, 1];
            y3 = shape.Nodes[iNodeIndex + 3].Points[1, 2];
        }

        public static void CurverPoint(BezierCurve curve, ref float x0, ref float y0, ref float x1, ref float y1, ref float x2, ref float y2, ref float x3, ref float y3)
        {
            x0 = curve.StartPoint.X;
            y0 = curve.StartPoint.Y;

            x1 = curve.ControlPoint1.X;
            y1 = curve.ControlPoint1.Y;

            x2 = curve.ControlPoint2.X;
            y2 = curve.ControlPoint2.Y;

            x3 = curve.EndPoint.X;
            y3 = curve.EndPoint.Y;
        }

        /// <summary>
        /// Evaluates the cubic Bernstein form for one coordinate; t = 0 gives p0 and t = 1 gives
        /// p3. For example, with p = 0, 0, 1, 1 and t = 0.5 the terms are 0, 0, 0.375 and 0.125,
        /// giving 0.5.
        /// </summary>
        public static double Bezier3( float p0,  float p1,  float p2,  float p3,  float t)
        {
            return p0 * (Math.Pow(1 - t, 3)) +
                    3 * p1 * t * (Math.Pow(1 - t, 2)) +
                    3 * p2 * (t * t) * (1 - t) +
                    p3 * (t * t * t);
        }

        //贝赛尔曲线长度,简单计算
        public static double BezierLength( float x0,  float y0,  float x1,  float y1,  float x2,  float y2,  float x3,  float y3)
        {
             float t = 0.001f;//精度.此值越小越精确.
            float t0 = t;//的当前点.
            double s = 0f;
             double l;

            float x, y, dx, dy;
            // The walk starts at P0, so the first chord runs from the start point to t = 0.001,
            // and the last one ends at about t = 1.
            x = x0;
            y = y0;
            for (int i = 1; i <= (1 / t); i++)
            {
                t0 = t * i;
                dx = (float)Bezier3(x0, x1, x2, x3, t0);
                dy = (float)Bezier3(y0, y1, y2, y3, t0);
                float distanceX = dx - x;
                float distanceY = dy - y;
                l = Math.Sqrt(distanceX * distanceX + distanceY * distanceY);

                s += l;
                x = dx;
                y = dy;
            }
            return s;
        }

        //插入节点
        public static void BezierInsertPoint(float[] srcPoints, float time, out float[] insertedPoint)
        {
             // This is de Casteljau subdivision. P5 to P7 are the first round of interpolations,
             // P8 and P9 the second, and P10 is the point on the curve. The output {P5, P8, P10,
             // P9, P7} together with the unchanged P1 and P4 gives the halves P1 P5 P8 P10 and P10
             // P9 P7 P4. With x = 0, 0, 1, 1 and time 0.5, the x values are 0, 0.25, 0.5, 0.75 and
             // 1.
             float x1 = srcPoints[0];
             float y1 = srcPoints[1];
             float x2 = srcPoints[2];
             float y2 = srcPoints[3];
             float x3 = srcPoints[4];
             float y3 = srcPoints[5];
             float x4 = srcPoints[6];
             float y4 = srcPoints[7];
            float x5 = x1 + time * (x2 - x1);
            float y5 = y1 + time * (y2 - y1);
            float x6 = x2 + time * (x3 - x2);
            float y6 = y2 + time * (y3 - y2);
            float x7 = x3 + time * (x4 - x3);
            float y7 = y3 + time * (y4 - y3);
            float x8 = x5 + time * (x6 - x5);
            float y8 = y5 + time * (y6 - y5);
            float x9 = x6 + time * (x7 - x6);
            float y9 = y6 + time * (y7 - y6);
            float x10 = x8 + time * (x9 - x8);
            float y10 = y8 + time * (y9 - y8);
            insertedPoint = new float[] { x5, y5, x8, y8, x10, y10, x9, y9, x7, y7 };
        }

        /// <summary>
        /// 获取贝赛尔曲线上指定长度比例处的点
        /// </summary>        
        /// <param name="lengthScale">长度比例因子</param>
        /// <returns></returns>
        public static float[] GetBezierCurvePoint( float x0,  float y0,  float x1,  float y1,
                                                   float x2,  float y2,  float x3,  float y3,  double lengthScale)
        {
            // The target length is len * lengthScale. For example, a scale of 0.5 on a curve of
            // length 200 stops once 100 units have been walked.
            double len = BezierLength(x0, y0, x1, y1, x2, y2, x3, y3);

             float time = 0;
            double curLen = 0;            
             double lenTemp = len * lengthScale;
             double xVal = 0, yVal = 0, dx = 0, dy = 0;
             double disX = xVal, disY = yVal;
            xVal = x0;
            yVal = y0;

            // The first pass runs at time 0 and adds a zero-length chord. The point returned is
            // the first sample where the walked length reaches the target, so the result is
            // accurate to one 0.001 step.
            while (curLen < lenTemp)
            {
                dx = Bezier3(x0, x1, x2, x3, time);
                dy = Bezier3(y0, y1, y2, y3, time);

                disX = dx - xVal;
                disY = dy - yVal;

                curLen += Math.Sqrt(disX * disX + disY * disY);

                xVal = dx;
                yVal = dy;
                time += 0.001f;
            }
            return new float[] { (float)dx, (float)dy };
        }
    }
}
