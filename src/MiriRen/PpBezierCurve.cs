/*
 * Turns one cubic Bezier segment of a PowerPoint shape into a curve object by reading four
 * consecutive nodes (start, two control points, end) from a given node index, and keeps the shape
 * and index range so the segment can be traced back to its nodes.
 */
using System.Drawing;
using Microsoft.Office.Core;
using PPShape = Microsoft.Office.Interop.PowerPoint.Shape;
namespace MiriRen
{
public class PpBezierCurve : MiriRen.BezierCurve, IPpShapeLine
{
    public Microsoft.Office.Interop.PowerPoint.Shape PpShape { get; set; }

    public int StartIndex { get; set; }
    public int EndIndex { get; set; }

    public PpBezierCurve()
    {
    }
    public PpBezierCurve(Microsoft.Office.Interop.PowerPoint.Shape shape, int startNodeIndex) : this()
    {
        PpShape = shape;
        StartIndex = startNodeIndex;
        // A segment spans four nodes, so a start index of 4 gives an end index of 7; the shape
        // needs nodes up to startNodeIndex + 3.
        EndIndex = startNodeIndex + 3;

        // 获取shape的节点信息
        // 起始点
        float x0 = shape.Nodes[startNodeIndex].Points[1, 1];
        // Points[1, 1] and Points[1, 2] are the x and y of the node's point.
        float y0 = shape.Nodes[startNodeIndex].Points[1, 2];
        PointF startPoint = new PointF(x0, y0);
        // 第一个控制点
        float x1 = shape.Nodes[startNodeIndex + 1].Points[1, 1];
        float y1 = shape.Nodes[startNodeIndex + 1].Points[1, 2];
        PointF controlPoint1 = new PointF(x1, y1);
        // 第二个控制点
        float x2 = shape.Nodes[startNodeIndex + 2].Points[1, 1];
        float y2 = shape.Nodes[startNodeIndex + 2].Points[1, 2];
        PointF controlPoint2 = new PointF(x2, y2);
        // 终点
        float x3 = shape.Nodes[startNodeIndex + 3].Points[1, 1];
        float y3 = shape.Nodes[startNodeIndex + 3].Points[1, 2];
        PointF endPoint = new PointF(x3, y3);

        // These fill the inherited curve properties in start, control, control, end order.
        this.StartPoint = startPoint;
        this.ControlPoint1 = controlPoint1;
        this.ControlPoint2 = controlPoint2;
        this.EndPoint = endPoint;
    }

    /// <summary>
    /// Reads the same four nodes as the constructor into the caller's variables without creating an
    /// object.
    /// </summary>
    public static void CurverPoint(PPShape shape, int iNodeIndex, ref float x0, ref float y0, ref float x1, ref float y1, ref float x2, ref float y2, ref float x3, ref float y3)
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
}
}
