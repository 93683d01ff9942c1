/*
 * Builds a MelviniaShapePath from a PowerPoint arc by pairing the node names in two XML path
 * elements with the arc's interop node coordinates. It also smooths a freeform PowerPoint shape by
 * turning line segments into curves and repositioning their control points. The arc reader walks
 * the first path only to count vertices, then carries that same running index through the second
 * path to fetch coordinates. The smoother edits the shape's node collection in place. It converts
 * segments first, then walks anchors three nodes apart, with special handling at the start and end
 * of the outline.
 */
using MiriRen._02BLL;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;

namespace MiriRen
{
    /// <summary>
    /// 形状操作类
    /// </summary>
    public static partial class ShapeMethod
    {
        /// <summary>
        /// 从形状获取LvyhShapePath对象,弧线路径
        /// </summary>
        /// <param name="pathes"></param>
        /// <param name="msoArc"></param>
        /// <returns></returns>
        public static MelviniaShapePath GetShapePathFromMsoArcLine(List<XElement> pathes, Microsoft.Office.Interop.PowerPoint.Shape msoArc)
        {
            MelviniaShapePath path = new MelviniaShapePath();

            //点的顶点索引
            int pointIndex = 0;
            //遍历两条路径
            for (int i = 0; i <= 1; i++)
            {
                XElement xpath = pathes[i];
                string name;

                //遍历当前路径的所有节点
                foreach (XElement xnode in xpath.Elements())
                {
                    //获取当前节点的名称
                    name = xnode.Name.LocalName;
                    //顶点索引递增
                    pointIndex++;

                    // The first path yields no nodes; it only advances pointIndex so that reading
                    // the second path starts past its vertices. Example: moveTo, cubicBezTo, close
                    // gives 1, then 2+2=4, then 5-1=4, so the second path starts reading at node
                    // 5.
                    if (i == 0)
                    {
                        //贝塞尔曲线占三个顶点
                        if (name == "cubicBezTo")
                            pointIndex += 2;
                        //关闭不占顶点
                        else if (name == "close")
                            pointIndex--;
                    }
                    else
                    {
                        //移动点
                        if (name == "moveTo")
                        {
                            // Office nodes are 1-based, and Points is a one-row array whose column
                            // 1 is x and column 2 is y.
                            float x = msoArc.Nodes[pointIndex].Points[1, 1];
                            float y = msoArc.Nodes[pointIndex].Points[1, 2];
                            path.Add(new MelviniaShapeNode(MelviniaSegmentType.MoveTo, x, y));
                        }
                        //添加线形
                        else if (name == "lnTo")
                        {
                            float x = msoArc.Nodes[pointIndex].Points[1, 1];
                            float y = msoArc.Nodes[pointIndex].Points[1, 2];
                            path.Add(new MelviniaShapeNode(MelviniaSegmentType.Line, x, y));
                        }
                        //添加贝塞尔曲线
                        else if (name == "cubicBezTo")
                        {
                            //获取当前的三个顶点
                            float x = msoArc.Nodes[pointIndex].Points[1, 1];
                            float y = msoArc.Nodes[pointIndex].Points[1, 2];
                            path.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, x, y));
                            x = msoArc.Nodes[pointIndex + 1].Points[1, 1];
                            y = msoArc.Nodes[pointIndex + 1].Points[1, 2];
                            path.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, x, y));
                            x = msoArc.Nodes[pointIndex + 2].Points[1, 1];
                            y = msoArc.Nodes[pointIndex + 2].Points[1, 2];
                            path.Add(new MelviniaShapeNode(MelviniaSegmentType.CurveCorner, x, y));
                            // pointIndex now sits on the curve's end node, so the loop's increment
                            // moves on to the node after it.
                            pointIndex += 2;
                        }
                        //关闭线形
                        else if (name == "close")
                        {
                            // close has no vertex of its own, so the increment is undone and the
                            // entry of path at that index is retagged as Close instead of a new
                            // node being added.
                            pointIndex--;
                            path[pointIndex].MelviniaSegmentType = MelviniaSegmentType.Close;
                        }
                    }
                }
            }
            // pathes needs at least two elements; the result stays empty if the second one has no
            // moveTo, lnTo or cubicBezTo children.
            return path;
        }

        #region 光滑形状方法

        /// <summary>
        /// 平滑形状
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="smoothLevel"></param>
        public static void SmoothShape(Microsoft.Office.Interop.PowerPoint.Shape shape, double smoothLevel)
        {
            // dcx, dcy is the centre of the shape's bounding box, which is passed to every
            // ShapeNodePoint call.
            float dcx = shape.Left + shape.Width / 2f;
            float dcy = shape.Top + shape.Height / 2f;

            float x;
            float y;
            float x1;
            float y1;
            FloatPoint fp;
            FloatPoint fa;
            FloatPoint fb;
            float vx;
            float vy;
            double vd;
            double dblLength;
            FloatPoint c1;
            FloatPoint c2;
            // Conversion starts at node 2; after a line becomes a curve, a += 2 plus the loop's
            // a++ moves three nodes ahead, past the nodes the curve now occupies.
            for (int a = 2; a <= shape.Nodes.Count; a++)
            {
                if (shape.Nodes[a].SegmentType == MsoSegmentType.msoSegmentLine)
                {
                    shape.Nodes.SetSegmentType(a, MsoSegmentType.msoSegmentCurve);
                    a += 2;
                }
            }

            x = y = x1 = y1 = 0;
            vx = vy = 0;
            vd = 0;
            dblLength = 0;
            c1 = new FloatPoint();
            c2 = new FloatPoint();

            int i1;
            int i2;

            fa = shape.ShapeNodePoint(2, dcx, dcy);
            // Node 2 is moved 0.01 in x and y from the point ShapeNodePoint reports, before any
            // handles are computed.
            shape.Nodes.SetPosition(2, fa.X + 0.01f, fa.Y + 0.01f);

            // i visits anchors 1, 4, 7 and so on, because the body adds 2 and the loop adds 1; i1
            // is the current anchor, i2 the next, and the anchor after i2 is read at i2 + 3, so
            // Count is expected to be a multiple of three plus one.
            for (int i = 1; i < shape.Nodes.Count; i++)
            {
                i1 = i;
                i2 = i + 3;

                //首尾控制点处理
                if (i == shape.Nodes.Count - 3)
                {
                    fa = shape.ShapeNodePoint(1, dcx, dcy);
                    fb = shape.ShapeNodePoint(shape.Nodes.Count, dcx, dcy);
                    if (Math.Abs(fa.X - fb.X) < 0.5 && Math.Abs(fa.Y - fb.Y) < 0.5)
                    {
                        i2 = 1;
                    }
                    else
                    {
                        // For an open outline, end handles 2 and Count - 1 come from
                        // YHMath.FouthPointInIsoTrapezium using the end anchor, its neighbouring
                        // anchor and the handle between them, and the loop stops without the
                        // general step.
                        fa = shape.ShapeNodePoint(1, dcx, dcy);
                        fb = shape.ShapeNodePoint(4, dcx, dcy);
                        fp = shape.ShapeNodePoint(3, dcx, dcy);
                        c1 = YHMath.FouthPointInIsoTrapezium(fa, fb, fp);
                        shape.Nodes.SetPosition2(2, c1.X, c1.Y);

                        fa = shape.ShapeNodePoint(shape.Nodes.Count, dcx, dcy);
                        fb = shape.ShapeNodePoint(shape.Nodes.Count - 3, dcx, dcy);
                        fp = shape.ShapeNodePoint(shape.Nodes.Count - 2, dcx, dcy);
                        c1 = YHMath.FouthPointInIsoTrapezium(fa, fb, fp);
                        shape.Nodes.SetPosition2(shape.Nodes.Count - 1, c1.X, c1.Y);
                        break;
                    }
                }

                fa = shape.ShapeNodePoint(i1, dcx, dcy);
                fb = shape.ShapeNodePoint(i2, dcx, dcy);
                fp = shape.ShapeNodePoint(i2 + 3, dcx, dcy);
                // x, y lies a third of the way from fb back toward fa, and x1, y1 a third of the
                // way from fb on toward fp; the handle direction follows the line between them.
                x = fb.X - (fb.X - fa.X) / 3f;
                y = fb.Y - (fb.Y - fa.Y) / 3f;
                x1 = fb.X + (fp.X - fb.X) / 3f;
                y1 = fb.Y + (fp.Y - fb.Y) / 3f;

                vx = x1 - x;
                vy = y1 - y;
                // Example: fa (0,0), fb (3,0), fp (6,0) give x=2 and x1=4, a length of 2, and
                // dblLength 2/2*3*0.552 = 1.656 when smoothLevel is 1.
                dblLength = Math.Sqrt(vx * vx + vy * vy) / 2.0 * 3.0 * 0.552 * smoothLevel;

                vd = YHMath.Angle(x, y, x1, y1);
                // c1 is placed dblLength from fb at angle vd + 180 and c2 at angle vd; c1 becomes
                // the handle before fb (node i1 + 2) and c2 the handle after it (node i2 + 1).
                c1 = YHMath.GetPoint(fb.X, fb.Y, vd + 180, dblLength);
                c2 = YHMath.GetPoint(fb.X, fb.Y, vd, dblLength);

                shape.Nodes.SetPosition2(i1 + 2, c1.X, c1.Y);
                shape.Nodes.SetPosition2(i2 + 1, c2.X, c2.Y);

                i = i + 2;
            }
            //首点特殊化处理
            fa = shape.ShapeNodePoint(2, dcx, dcy);
            // After all handles are set, node 2 is again placed 0.01 off the position
            // ShapeNodePoint now reports for it.
            shape.Nodes.SetPosition2(2, fa.X + 0.01f, fa.Y + 0.01f);
        }

        #endregion 光滑形状方法
    }
}
