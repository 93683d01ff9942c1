/*
 * Two plain data types. QQGroup2 bundles three integers and a name. MelviniaShapeNode is a point
 * tagged with a segment type, with static helpers that search a node list for a point within a
 * distance tolerance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MiriRen
{
    public class QQGroup2
    {
        public int auth { get; set; }
        public int flag { get; set; }
        public int groupid { get; set; }

        public string groupname { get; set; }
    }

    /// <summary>
    /// Lvyh形状结点类
    /// </summary>
    public class MelviniaShapeNode
    {
        /// <summary>
        /// 结点类型
        /// </summary>
        public MelviniaSegmentType MelviniaSegmentType { get; set; }
        public float X { get; set; }
        public float Y { get; set; }

        public MelviniaShapeNode() { }
        public MelviniaShapeNode(MelviniaSegmentType type,float x, float y)
            : this()
        {
            this.MelviniaSegmentType = type;
            this.X = x;
            this.Y = y;
        }

        /// <summary>
        /// Compares squared distances against the squared tolerance, which avoids a square root and
        /// gives the same answer; an empty list returns false.
        /// </summary>
        public static bool Contains(List<MelviniaShapeNode> nodes, PointF p, double distanceError = 1)
        {
            double dx, dy, ds;
            for (int i = 0; i < nodes.Count; i++)
            {
                dx = nodes[i].X - p.X;
                dy = nodes[i].Y - p.Y;
                ds = dx * dx + dy * dy;
                if (ds <= (distanceError * distanceError))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first node within distanceError of p, or -1. When containsStartPoint is
        /// false index 0 is skipped, so a closing point equal to the start is not matched there.
        /// Example: nodes (0,0),(3,4), p=(3,4.5), tolerance 1: index 0 gives 5.4, index 1 gives
        /// 0.5, so the result is 1.
        /// </summary>
        public static int IndexOf(List<MelviniaShapeNode> nodes, PointF p, double distanceError = 1, bool containsStartPoint = true)
        {
            double dx = 0;
            double dy = 0;
            double ds = 0;
            int start = containsStartPoint == true ? 0 : 1;
            for (int i = start; i < nodes.Count; i++)
            {
                dx = nodes[i].X - p.X;
                dy = nodes[i].Y - p.Y;
                ds = Math.Sqrt(dx * dx + dy * dy);
                if (ds <= distanceError)
                {
                    return i;
                }
            }
            return -1;
        }

    }
}
