/*
 * Measures the length of a line, autoshape or freeform outline through an extension on LineFormat.
 * A straight line is measured as the distance between the two endpoints returned by
 * GetMsoLinePoints. Any other accepted shape is first copied to a freeform with CloneFreeformFrom.
 * Its nodes are then walked, adding straight-segment distances and cubic Bezier curve lengths. The
 * copy is deleted afterwards.
 */
using System;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;

namespace MiriRen
{
    /// <summary>
    /// Shape的信息获取,形状转换等方法
    /// </summary>
    public static partial class ShapeMethod
    {
        /// <summary>
        /// Returns 0 when the parent is not a Shape, or is not a line, autoshape or freeform.
        /// </summary>
        public static double Length(this LineFormat line)
        {
            double length = 0;
            Shape parentShape = line.Parent as Shape;
            if (parentShape == null)
            {
                return 0;
            };
            if (parentShape.Type != MsoShapeType.msoLine && parentShape.Type != MsoShapeType.msoAutoShape && parentShape.Type != MsoShapeType.msoFreeform)
            {
                return 0;
            }
            else if (parentShape.Type == MsoShapeType.msoLine)
            {//直线的类型为 MsoShapeType.msoLine ，比如直接用直线工具绘制的直线就是 MsoShapeType.msoLine
                float[,] points = GetMsoLinePoints(parentShape);
                // Row 0 holds the start point and row 1 the end point; column 0 is x and column 1
                // is y.
                float x1 = points[0,0], y1 = points[0,1], x2 = points[1,0], y2 = points[1,1];
                float dx = x2 - x1;
                float dy = y2 - y1;
                return Math.Sqrt(dx * dx + dy * dy);
            }
            else
            {//将其他类型复制为任意多边形进行计算
                Shape temFreeform = CloneFreeformFrom(parentShape);
                float x1, y1, ctlx, ctly, ctlx1, ctly1, x2, y2, dx, dy;
                double len;
                // Nodes are 1-based, and each segment's type is stored on its ending node. The
                // loop therefore stops one node early, because every step reads Nodes[i + 1].
                for (int i = 1; i < temFreeform.Nodes.Count; i++)//起点是从1开始的
                {
                    //如果 MsoSegmentType.msoSegmentLine 表示这个点和前一个点是直线连接状态
                    if (temFreeform.Nodes[i + 1].SegmentType == MsoSegmentType.msoSegmentLine)
                    {
                        // Each node's Points is a 1-based array in which [1,1] is x and [1,2] is
                        // y.
                        x1 = temFreeform.Nodes[i].Points[1, 1];
                        y1 = temFreeform.Nodes[i].Points[1, 2];
                        x2 = temFreeform.Nodes[i + 1].Points[1, 1];
                        y2 = temFreeform.Nodes[i + 1].Points[1, 2];
                        dx = x2 - x1;
                        dy = y2 - y1;
                        len = Math.Sqrt(dx * dx + dy * dy);
                        length += len;
                    }
                    //如果 MsoSegmentType.msoSegmentCurve 表示这个点和前一个点是曲线连接状态
                    else
                    {
                        x1 = temFreeform.Nodes[i].Points[1, 1];
                        y1 = temFreeform.Nodes[i].Points[1, 2];
                        // A curved segment spans four nodes: the start, two control nodes and the
                        // end. For example, at i = 1 it reads nodes 1 to 4.
                        ctlx = temFreeform.Nodes[i + 1].Points[1, 1];
                        ctly = temFreeform.Nodes[i + 1].Points[1, 2];

                        ctlx1 = temFreeform.Nodes[i + 2].Points[1, 1];
                        ctly1 = temFreeform.Nodes[i + 2].Points[1, 2];
                        x2 = temFreeform.Nodes[i + 3].Points[1, 1];
                        y2 = temFreeform.Nodes[i + 3].Points[1, 2];

                        BezierCurve curve = new BezierCurve(new System.Drawing.PointF(x1, y1), new System.Drawing.PointF(ctlx, ctly), new System.Drawing.PointF(ctlx1, ctly1), new System.Drawing.PointF(x2, y2));
                        length += curve.Length;
                        // Together with the loop's i++, this advances i by 3 to the curve's end
                        // node, so i = 1 becomes 4 and the next segment starts there.
                        i += 2;

                    }
                }
                // Only a separate temporary copy is deleted; when the two are the same object, the
                // user's shape must remain.
                if (temFreeform != parentShape)
                {
                    temFreeform.Delete();
                }

                return length;
            }
        }
    }
}
