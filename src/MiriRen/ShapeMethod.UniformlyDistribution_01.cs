/*
 * Spreads the selected PowerPoint shapes evenly along the path of the first selected shape, taking
 * the others in selection order from index 2 on. For a straight line it interpolates linearly
 * between the two end points. For other shapes it reads the nodes as a chain of cubic Bezier
 * segments. It samples each segment in small steps and adds up the chord lengths, and each time
 * that running length reaches the next target it centres the next shape on the sample point and
 * can rotate it to the chord's direction.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using MiriRen;
using MiriRen._02BLL;
using Newtonsoft.Json.Linq;

namespace MiriRen
{
    public static partial class ShapeMethod
    {
        /// <summary>
        /// 均匀分布
        /// </summary>
        /// <param name="autoRotate">自动使对象沿曲线旋转</param>
        public static void UniformlyDistribution_01(bool autoRotate = true)
        {
            Microsoft.Office.Interop.PowerPoint.Application app = Globals.ThisAddIn.Application;
            Selection sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择对象，且第一个对象为矢量形状或者一个组合，其他的形状将沿着第一个形状的线条均匀分布");
                return;
            }
            ShapeRange shr = sel.ShapeRange;
            // When shapes inside a group are selected, the child range is used, so the group's
            // members are arranged rather than the group itself.
            if (sel.HasChildShapeRange)
                shr = sel.ChildShapeRange;
            Shape shape = shr[1];//第一个形状规定为线条
            if (shape.Type != MsoShapeType.msoLine && shape.Type != MsoShapeType.msoAutoShape && shape.Type != MsoShapeType.msoFreeform)
            {
                MessageBox.Show("要求选择的第一个对象为矢量形状或者一个组合，其他的形状将沿着第一个形状的线条均匀分布");
                return;
            }
            if (shape.Type == MsoShapeType.msoLine)//针对直线的情况
            {
                float[,] points = GetMsoLinePoints(shape);
                float x1 = points[0, 0];
                float y1 = points[0, 1];
                float x2 = points[1, 0];
                float y2 = points[1, 1];

                // n shapes leave n − 1 gaps, so the first and last shapes land on the two ends:
                // from x1=0 to x2=100 with n=3, cx=50 gives 0, 50 and 100. With one shape, cx=0
                // and it goes to the start.
                int n = shr.Count - 1;
                float cx = n > 1 ? (x2 - x1) / (n - 1) : 0;
                float cy = n > 1 ? (y2 - y1) / (n - 1) : 0;

                for (int i = 2; i <= shr.Count; i++)
                {
                    // Left and Top are set directly, so each shape's top-left corner sits on the
                    // point.
                    shr[i].Left = x1 + cx * (i - 2);
                    shr[i].Top = y1 + cy * (i - 2);
                }
            }
            else//针对曲线的情况
            {
                if (shape.Type == MsoShapeType.msoAutoShape)//实现类似：用兰德曲线绘制任何曲线的方法。
                {
                    shape.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0);
                    shape.Nodes.Delete(2);
                }

                int n = shr.Count - 1;

                double x, y, c1x, c1y, c2x, c2y, x4, y4;
                double t = 0, angle, walkedLength = 0;

                double startX = shape.Nodes[1].Points[1, 1];
                double startY = shape.Nodes[1].Points[1, 2];
                double endX = shape.Nodes[shape.Nodes.Count].Points[1, 1];
                double endY = shape.Nodes[shape.Nodes.Count].Points[1, 2];
                double distance = YHMath.Distance(startX, startY, endX, endY);
                double length = MyMethod.GetCurvelineLength(shape);
                // When start and end lie within 0.5 of each other, the path is treated as closed
                // and divided into n gaps, so the last shape does not land on the first. With
                // length 300 and n=4 the spacing is 75 instead of 100.
                double spacing = distance > 0.5 ? length / (n - 1) : length / n;

                // walkedLength and nextTarget carry over from segment to segment, so the spacing
                // continues across node boundaries.
                double nextTarget = 1; int interpolationIndex = 2;
                for (int i = 1; i < shape.Nodes.Count; i++)
                {
                    if (shape.Nodes[i + 1].SegmentType == MsoSegmentType.msoSegmentLine)
                    {
                        x = shape.Nodes[i].Points[1, 1];
                        y = shape.Nodes[i].Points[1, 2];
                        x4 = shape.Nodes[i + 1].Points[1, 1];
                        y4 = shape.Nodes[i + 1].Points[1, 2];
                        // A straight segment gets control points at one third and two thirds of
                        // the chord, so the same cubic formula traces a straight line.
                        c1x = x + (x4 - x) / 3;
                        c1y = y + (y4 - y) / 3;
                        c2x = x + (x4 - x) / 3 * 2;
                        c2y = y + (y4 - y) / 3 * 2;
                    }
                    else
                    {
                        x = shape.Nodes[i].Points[1, 1];
                        y = shape.Nodes[i].Points[1, 2];
                        c1x = shape.Nodes[i + 1].Points[1, 1];
                        c1y = shape.Nodes[i + 1].Points[1, 2];
                        c2x = shape.Nodes[i + 2].Points[1, 1];
                        c2y = shape.Nodes[i + 2].Points[1, 2];
                        x4 = shape.Nodes[i + 3].Points[1, 1];
                        y4 = shape.Nodes[i + 3].Points[1, 2];
                        // A curved segment uses nodes i+1 to i+3; this step and the loop's i++
                        // move on to its end node, i+3.
                        i += 2;
                    }

                    double A = x, B = y, Ax, Ay;
                    // A step of 0.001 gives 1000 chords per segment, which is how finely the
                    // length is resolved.
                    double tStep = 0.001;
                    t = tStep;
                    while (t <= 1)
                    {
                        Ax = x * Math.Pow(1 - t, 3) + 3 * c1x * t * Math.Pow(1 - t, 2) + 3 * c2x * t * t * (1 - t) + x4 * t * t * t;
                        Ay = y * Math.Pow(1 - t, 3) + 3 * c1y * t * Math.Pow(1 - t, 2) + 3 * c2y * t * t * (1 - t) + y4 * t * t * t;
                        walkedLength += Math.Sqrt(Math.Pow(Ax - A, 2) + Math.Pow(Ay - B, 2));
                        bool passedTarget = walkedLength > nextTarget;
                        // A target counts as reached once the walked length passes it or comes
                        // within 0.00001 of it, and only while shapes remain.
                        if (interpolationIndex <= shr.Count && (passedTarget || Math.Abs(walkedLength - nextTarget) < 0.00001))
                        {
                            // The direction of the last chord stands in for the tangent at this
                            // point.
                            angle = YHMath.Angle((float)A, (float)B, (float)Ax, (float)Ay);
                            if (interpolationIndex == 2)//针对起始点的情况
                            {
                                // The first shape goes on the previous sample point, the segment
                                // start when it fires on the first step; the width and height
                                // halves centre each shape.
                                shr[interpolationIndex].Left = (float)A - shr[interpolationIndex].Width / 2;
                                shr[interpolationIndex].Top = (float)B - shr[interpolationIndex].Height / 2;
                            }
                            else
                            {
                                shr[interpolationIndex].Left = (float)Ax - shr[interpolationIndex].Width / 2;
                                shr[interpolationIndex].Top = (float)Ay - shr[interpolationIndex].Height / 2;
                            }
                            if (autoRotate)
                                shr[interpolationIndex].Rotation += (float)angle;
                            interpolationIndex++;
                            // Targets grow by spacing from the first shape. With an
                            // interval of 25, the targets are 25, 50, 75 and so on.
                            nextTarget = (interpolationIndex - 2) * spacing;
                        }
                        A = Ax;
                        B = Ay;
                        // Snapping t to exactly 1 stops rounding drift from skipping the final
                        // sample at the segment's end.
                        t = Math.Abs(t + tStep - 1) < 0.00001 ? 1 : t + tStep;
                    }
                }
            }
        }
    }
}
