/*
 * Builds a new freeform from a PowerPoint shape's outline, replacing sharp corners with curved
 * arcs of a given radius. RoundCorner walks the source nodes in order. At each corner it either
 * gets an arc's start, control and end points from YHMath.FindArcRelativePoints, or copies the
 * segment unchanged into a FreeformBuilder. For a closed outline, the last corner wraps around to
 * node 2, and the built shape's first node is moved onto that arc's end. The new shape is
 * returned.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using MiriRen._02BLL;
using MiriRen._03MyClass;

namespace MiriRen
{
    public static partial class ShapeMethod
    {
        /// <summary>
        /// With nodeIndex at -1, every node whose following two segments are both lines is rounded;
        /// otherwise only node nodeIndex is rounded, whatever its segment types.
        /// </summary>
        public static Shape RoundCorner(Slide slide, Shape vecShape, double radius, int nodeIndex=-1)
        {
            if (vecShape.Type == MsoShapeType.msoAutoShape)
            {
                // Inserts a node after node 1, where it becomes node 2, and deletes it at once, so
                // the node count ends as it began.
                vecShape.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0);
                vecShape.Nodes.Delete(2);
            }
            ShapeNodes nodesx = vecShape.Nodes;
            int lastnode = vecShape.Nodes.Count;
            double min = 0.05;
            bool isclose = false;
            // Treats the outline as closed when its first and last nodes differ by under 0.05 on
            // both axes, e.g. (10,10) and (10.03,10).
            if (Math.Abs(vecShape.Nodes[1].Points[1, 1] - vecShape.Nodes[lastnode].Points[1, 1]) < min && Math.Abs(vecShape.Nodes[1].Points[1, 2] - vecShape.Nodes[lastnode].Points[1, 2]) < min)
            {
                isclose = true;
            }
            float x1 = 0, y1 = 0, v11 = 0, v12 = 0;
            Vector vec1 = null;
            Vector vec2 = null;
            List<DoublePoint> arcPoints = new List<DoublePoint>();
            float startx1 = 0, starty1 = 0, endx1 = 0, endy1 = 0, ctrl1X = 0, ctrl1Y = 0, v21 = 0, v22 = 0;
            bool nearPrevY = false;
            bool nearPrevX = false;
            bool descendend = false;
            // prevalx and prevaly track the builder's current pen point, starting at node 1.
            FreeformBuilder builder = slide.Shapes.BuildFreeform(MsoEditingType.msoEditingCorner, vecShape.Nodes[1].Points[1, 1], vecShape.Nodes[1].Points[1, 2]);
            float prevalx =vecShape.Nodes[1].Points[1, 1];
            float prevaly = vecShape.Nodes[1].Points[1, 2];
            int a = 0, b = 0, c = 0;
            bool wrapped = false; 
            for (int i = 1; i < lastnode; i++)
            {
                // b is the corner being rounded, with a before it and c after it.
                a = i; b = i + 1; c = i + 2;
                // On the last pair, a closed outline wraps c to node 1. An open one adds a closing
                // line when the last segment is a line, then stops.
                if (i == nodesx.Count - 1)
                {
                      if (isclose)
                    {
                        c = 1;
                        wrapped = true;
                    }
                    else
                    {
                        if (nodesx[nodesx.Count].SegmentType == MsoSegmentType.msoSegmentLine)
                        {
                            builder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner,
                                vecShape.Nodes[lastnode].Points[1, 1], vecShape.Nodes[lastnode].Points[1, 2],
                                0, 0, 0, 0);
                        }
                        break;
                    }
                }
                if ((nodeIndex==-1&&nodesx[b].SegmentType == MsoSegmentType.msoSegmentLine && nodesx[c].SegmentType == MsoSegmentType.msoSegmentLine) || (nodeIndex!=-1 && nodeIndex == b))
                {
                    x1 = vecShape.Nodes[a].Points[1, 1];
                    y1 = vecShape.Nodes[a].Points[1, 2];
                    v11 = vecShape.Nodes[b].Points[1, 1];
                    v12 = vecShape.Nodes[b].Points[1, 2];
                    if (!wrapped)
                    {
                        endx1 = vecShape.Nodes[c].Points[1, 1];
                        endy1 = vecShape.Nodes[c].Points[1, 2];
                    }
                    else
                    {
                        // In the wrapped case node 1 coincides with the last node, so node 2 is
                        // used as the outgoing leg's far point.
                        endx1 = vecShape.Nodes[2].Points[1, 1];
                        endy1 = vecShape.Nodes[2].Points[1, 2];
                    }
                    double len1 = Math.Sqrt((x1 - v11) * (x1 - v11) + (y1 - v12) * (y1 - v12));
                    double len2 = Math.Sqrt((endx1 - v11) * (endx1 - v11) + (endy1 - v12) * (endy1 - v12));
                    // Corners with a leg under 0.05 are skipped and add no node, so the path runs
                    // straight on to the next point added.
                    if (len1 < 0.05 || len2 < 0.05) continue;
                    vec1 = new Vector(new DoublePoint(v11, v12), new DoublePoint(x1, y1));
                    vec2 = new Vector(new DoublePoint(v11, v12), new DoublePoint(endx1, endy1));
                    // Entry 0 is the arc start, entries 1 and 2 are the Bézier control points, and
                    // entry 3 is the arc end, which matches the order AddNodes takes for a curve.
                    arcPoints = YHMath.FindArcRelativePoints(new DoublePoint(v11, v12), vec1, vec2, radius);
                    startx1 = (float)arcPoints[0].X;
                    starty1 = (float)arcPoints[0].Y;
                    ctrl1X = (float)arcPoints[1].X;
                    ctrl1Y=(float)arcPoints[1].Y;
                    v21 = (float)arcPoints[2].X;
                    v22 = (float)arcPoints[2].Y;
                    endx1 = (float)arcPoints[3].X;
                    endy1 = (float)arcPoints[3].Y;
                    nearPrevX = Math.Abs(prevalx - startx1) < 2;
                    nearPrevY = Math.Abs(prevaly - starty1) < 2;
                    // When the arc start is within 2 of the pen on both axes, the curve is drawn
                    // without a line first; e.g. pen (100,50) and start (101,50.5) add only the
                    // curve.
                    if (nearPrevX && nearPrevY)
                    {
                        builder.AddNodes(MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner,
                            ctrl1X, ctrl1Y, v21, v22, endx1, endy1);

                    }
                    else
                    {
                        builder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner,
                            startx1, starty1, 0, 0, 0, 0);
                        builder.AddNodes(MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner,
                            ctrl1X, ctrl1Y, v21, v22, endx1, endy1);
                    }
                    prevalx = endx1;
                    prevaly = endy1;
                    if (wrapped) descendend = true;
                }
                else
                {
                    // An unrounded line segment is copied as a single line node to node b.
                    if (nodesx[b].SegmentType == MsoSegmentType.msoSegmentLine)
                    {
                        startx1 = (float)vecShape.Nodes[i + 1].Points[1, 1];
                        starty1 = (float)vecShape.Nodes[i + 1].Points[1, 2];
                        builder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, startx1, starty1, 0, 0, 0, 0);
                    }
                    else
                    {
                        // A curve segment spans three nodes, two control points and an end, so
                        // nodes i+1 to i+3 are copied and i skips two of them.
                        v21 = (float)vecShape.Nodes[i + 1].Points[1, 1];
                        v22 = (float)vecShape.Nodes[i + 1].Points[1, 2];
                        v11 = (float)vecShape.Nodes[i + 2].Points[1, 1];
                        v12 = (float)vecShape.Nodes[i + 2].Points[1, 2];
                        builder.AddNodes(MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner, v21, v22, v11, v12,
                            (float)vecShape.Nodes[i + 3].Points[1, 1], (float)vecShape.Nodes[i + 3].Points[1, 2]);
                        i += 2;
                    }
                }

            }
            Shape returnshape = builder.ConvertToShape();
            // Once the wrapping corner is rounded, node 1 still sits on the sharp corner, so it is
            // moved to the arc end to close the outline there.
            if (descendend)
            {
                returnshape.Nodes.SetPosition(1, endx1,endy1);
            }
            return returnshape;



        }
    }
}
