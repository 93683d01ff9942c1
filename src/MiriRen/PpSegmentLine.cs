/*
 * Represents one straight segment of a PowerPoint shape's node path. It keeps the shape together
 * with the indices of the two adjacent nodes it came from, so later code can map the geometric
 * segment back to those nodes.
 */
using PPT = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen
{
    /// <summary>
    /// PowerPoint图形线段类。
    /// </summary>
    public class PpSegmentLine : SegmentLine, IPpShapeLine
    {
        /// <summary>
        /// 线段所属的PowerPoint图形。
        /// </summary>
        public Microsoft.Office.Interop.PowerPoint.Shape PpShape { get; set; }

        /// <summary>
        /// 线段起点在PowerPoint图形节点的索引。
        /// </summary>
        public int StartIndex { get; set; }

        /// <summary>
        /// 线段终点在PowerPoint图形节点的索引。
        /// </summary>
        public int EndIndex { get; set; }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public PpSegmentLine() { }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="shape">线段所在PowerPoint图形对象。</param>
        /// <param name="startNodeIndex">线段起点在PowerPoint图形节点的索引。</param>
        public PpSegmentLine(Microsoft.Office.Interop.PowerPoint.Shape shape, int startNodeIndex)
            :this()
        {
             // StartPoint comes from the first coordinate pair of node startNodeIndex and EndPoint
             // from the next node, so the index must leave room for one more node. Nodes is
             // 1-based, so valid values run from 1 to Nodes.Count - 1; startNodeIndex 2 gives
             // StartIndex 2 and EndIndex 3.
             PpShape = shape;
            float x0 = (float)shape.Nodes[startNodeIndex].Points[1, 1];
            float y0 = (float)shape.Nodes[startNodeIndex].Points[1, 2];
            this.StartPoint = new System.Drawing.PointF(x0, y0);
            this.StartIndex = startNodeIndex;

            float x1 = (float)shape.Nodes[startNodeIndex+1].Points[1, 1];
            float y1 = (float)shape.Nodes[startNodeIndex+1].Points[1, 2];
            this.EndPoint = new System.Drawing.PointF(x1, y1);
            this.EndIndex = startNodeIndex + 1;
        }
    }
}
