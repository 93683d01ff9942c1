/*
 * Reads the two endpoint coordinates of a line segment in a PowerPoint shape from the consecutive
 * nodes iNodeIndex and iNodeIndex+1, returning them either as a 2x2 array or through four ref
 * floats.
 */
using System;
using Microsoft.Office.Interop.PowerPoint;
using Office = Microsoft.Office.Core;
namespace MiriRen
{
    /// <summary>
    /// 对Shape类的拓展方法
    /// </summary>
    public static partial class ShapeMethod
    {
        /// <summary>
        /// 获取线段指定顶点的坐标
        /// </summary>
        /// <param name="shape">形状</param>
        /// <param name="iNodeIndex">顶点序号</param>
        public static float[,] LinePoint(this Microsoft.Office.Interop.PowerPoint.Shape shape, int iNodeIndex)
        {
            // Only the node at iNodeIndex+1 is checked; if its segment is a curve, an exception is
            // thrown instead of returning coordinates.
            if (shape.Nodes[iNodeIndex + 1].SegmentType == Office.MsoSegmentType.msoSegmentCurve)
            {
                throw new Exception("传入了错误的顶点类型");
            }
            // Row 0 is the first node and row 1 the next; column 0 is x (Points[1,1]) and column 1
            // is y (Points[1,2]), so nodes at (10,20) and (30,40) give {{10,20},{30,40}}.
            float[,] point = new float[2, 2];
            point[0, 0] = shape.Nodes[iNodeIndex].Points[1, 1];
            point[0, 1] = shape.Nodes[iNodeIndex].Points[1, 2];
            point[1, 0] = shape.Nodes[iNodeIndex + 1].Points[1, 1];
            point[1, 1] = shape.Nodes[iNodeIndex + 1].Points[1, 2];
            return point;
        }
        /// <summary>
        /// 获取线段指定顶点的坐标
        /// </summary>
        /// <param name="iNodeIndex">第二个点的序号</param>
        /// <param name="x0">第一个点的坐标</param>
        /// <param name="x1">第二个点的坐标</param>
        public static void LinePoint(this Microsoft.Office.Interop.PowerPoint.Shape shape,int iNodeIndex,ref float x0,ref float y0,ref float x1,ref float y1)
        {
            // No segment-type check is made here, and iNodeIndex+1 must still be a valid node
            // index.
            x0 = shape.Nodes[iNodeIndex].Points[1, 1];
            y0 = shape.Nodes[iNodeIndex].Points[1, 2];
            x1 = shape.Nodes[iNodeIndex+1].Points[1, 1];
            y1 = shape.Nodes[iNodeIndex + 1].Points[1, 2];
        }
    }
}
