/*
 * Ribbon handlers that draw geometry on the active PowerPoint slide from the current shape
 * selection. Selected shapes are reduced to their bounding-box centres, and an outline-only circle
 * is placed by centre and radius. One handler samples points along the curved segments of a path,
 * one registers a keyboard hook, and one lists a freeform's node segment types. The file also
 * holds the ribbon's constructor, a few fields and disposal of the component container.
 */
#pragma warning disable 1591

namespace MiriRen
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;
    using Microsoft.Office.Tools.Ribbon;
    using Melvinia;

    public partial class MiriRenRibbon : RibbonBase
    {
        /// <summary>
        /// Samples points along each Bezier segment of the first selected shape and marks each
        /// point with a small oval on the current slide.
        /// </summary>
        private void button1_Click_1(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection selPath = app.ActiveWindow.Selection;
            if (selPath.Type == PpSelectionType.ppSelectionShapes)
            {
                Microsoft.Office.Interop.PowerPoint.Shape shp = selPath.ShapeRange[1];

                // The node insert and delete are applied only to autoshapes, before any node is
                // read.
                if (shp.Type == MsoShapeType.msoAutoShape)
                {
                    shp.Nodes.Insert(1,MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                    shp.Nodes.Delete(2);
                }

                List<IPpShapeLine> line = new List<IPpShapeLine>();
                // Node i+1 holds the segment type of the segment that starts at node i. A curve is
                // read from three consecutive nodes, so i skips the two control nodes to land on
                // the curve's end node.
                for (int i = 1; i < shp.Nodes.Count; i++)
                {
                    if (shp.Nodes[i + 1].SegmentType == MsoSegmentType.msoSegmentLine)
                        line.Add(new PpSegmentLine(shp, i));
                    else if (shp.Nodes[i + 1].SegmentType == MsoSegmentType.msoSegmentCurve)
                    {
                        line.Add(new PpBezierCurve(shp, i));
                        i += 2;
                    }
                }

                Slide sl = app.ActiveWindow.View.Slide;
                for (int i = 0; i < line.Count; i++)
                {
                    if (line[i] is PpBezierCurve)
                    {
                        PpBezierCurve bCurve = line[i] as PpBezierCurve;

                        double len = bCurve.Length;

                        // The step is one tenth of the curve length, so points are spaced evenly
                        // by arc length. For a length of 200, samples are taken at lengths 20, 40,
                        // 60 and so on.
                        double len1 = len / 10;

                        double stepLen = len1;

                        double time = 0;
                        double curTime = 0;
                        int ctrl = 0;
                        // GetTimeByLength maps an arc length to a curve parameter. A negative
                        // result ends sampling, so stepLen must keep growing for the loop to stop.
                        while ((curTime = BezierCurve.GetTimeByLength(bCurve, stepLen, out time)) >= 0)
                        {
                            ctrl++;

                            float x = (float)bCurve.Bezier3(curTime, "x");
                            float y = (float)bCurve.Bezier3(curTime, "y");

                            // The 10 by 10 oval is offset by 5 on each axis so that its centre
                            // sits on the sampled point.
                            Microsoft.Office.Interop.PowerPoint.Shape shape = sl.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, x - 5, y - 5, 10, 10);
                            stepLen += len1;
                        }
                       
                    }
                }
            }
        }

        /// <summary>
        /// Each click creates and starts a new hook. When the hook fires, its callback adds a 100
        /// by 100 rectangle at the slide's top-left corner.
        /// </summary>
        private void btnAltZ_Click(object sender, RibbonControlEventArgs e)
        {
            MiriRen.Common.KeyboardHook hook = new Common.KeyboardHook(() =>
            {
                Slide sl = app.ActiveWindow.View.Slide;
                sl.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 0, 0, 100, 100);
            });
            hook.InitHook();
        }

        /// <summary>
        /// Draws a circle centred on the first selected shape that passes through the second
        /// shape's centre.
        /// </summary>
        private void btnDrawOvalr_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection selPath = app.ActiveWindow.Selection;
            if (selPath.Type != PpSelectionType.ppSelectionShapes || selPath.ShapeRange.Count != 2)
            {
                MessageBox.Show("请选择两个对象，以选择的第一个对象为圆心");
                return;
            }
            Microsoft.Office.Interop.PowerPoint.Shape shape1 = selPath.ShapeRange[1];
            Microsoft.Office.Interop.PowerPoint.Shape shape2 = selPath.ShapeRange[2];


            float x1 = shape1.Left + shape1.Width / 2, y1 = shape1.Top + shape1.Height / 2;

            float x2 = shape2.Left + shape2.Width / 2, y2 = shape2.Top + shape2.Height / 2;

            // The radius is the distance between the two centres. With centres (100,100) and
            // (130,140), r is 50, and the oval's box is at (50,50) with a size of 100.
            float r = (float)Math.Sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2));

            Slide sl = app.ActiveWindow.View.Slide;
            Microsoft.Office.Interop.PowerPoint.Shape shape = sl.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, x1 - r, y1 - r, r * 2, r * 2);
            // Hiding the fill leaves only the outline, so the shapes underneath stay visible.
            shape.Fill.Visible = MsoTriState.msoFalse;


        }

        /// <summary>
        /// Draws the circle whose diameter joins the centres of the two selected shapes.
        /// </summary>
        private void btnDrawOvald_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection selPath = app.ActiveWindow.Selection;
            if (selPath.Type != PpSelectionType.ppSelectionShapes || selPath.ShapeRange.Count != 2)
            {
                MessageBox.Show("请选择2个对象");
                return;
            }
            Microsoft.Office.Interop.PowerPoint.Shape shape1 = selPath.ShapeRange[1];
            Microsoft.Office.Interop.PowerPoint.Shape shape2 = selPath.ShapeRange[2];


            float x1 = shape1.Left + shape1.Width / 2, y1 = shape1.Top + shape1.Height / 2;

            float x2 = shape2.Left + shape2.Width / 2, y2 = shape2.Top + shape2.Height / 2;

            // The centre is the midpoint and the radius is half the distance. With centres
            // (100,100) and (130,140), this gives centre (115,120) and r 25.
            float xc = (x1 + x2) / 2, yc = (y1 + y2) / 2;

            float r = (float)Math.Sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2)) / 2;

            Slide sl = app.ActiveWindow.View.Slide;
            Microsoft.Office.Interop.PowerPoint.Shape shape = sl.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, xc - r, yc - r, r * 2, r * 2);
            shape.Fill.Visible = MsoTriState.msoFalse;

        }

        /// <summary>
        /// Draws the circle through the centres of the three selected shapes, also called the
        /// circumcircle.
        /// </summary>
        private void btnDrawOval3p_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection selPath = app.ActiveWindow.Selection;
            if (selPath.Type != PpSelectionType.ppSelectionShapes || selPath.ShapeRange.Count != 3)
            {
                MessageBox.Show("请选择3个对象");
                return;
            }
            Microsoft.Office.Interop.PowerPoint.Shape shape1 = selPath.ShapeRange[1];
            Microsoft.Office.Interop.PowerPoint.Shape shape2 = selPath.ShapeRange[2];
            Microsoft.Office.Interop.PowerPoint.Shape shape3 = selPath.ShapeRange[3];

            PointF p1 = new PointF(shape1.Left + shape1.Width / 2, shape1.Top + shape1.Height / 2);
            PointF p2 = new PointF(shape2.Left + shape2.Width / 2, shape2.Top + shape2.Height / 2);
            PointF p3 = new PointF(shape3.Left + shape3.Width / 2, shape3.Top + shape3.Height / 2);

            double A, B, C;
            // The perpendicular bisectors of p1p2 and p1p3 each pass through the circle's centre,
            // so solving the two line equations together gives that centre.
            MiriRen._02BLL.YHMath.MidPerpendicularLine(p1, p2, out A, out B, out C);

            double A1, B1, C1;
            MiriRen._02BLL.YHMath.MidPerpendicularLine(p1, p3, out A1, out B1, out C1);

            PointF pc = MiriRen._02BLL.YHMath.SolveLinearEquation(A, B, C, A1, B1, C1);

            // The centre is the same distance from all three points, so p1 alone gives the radius.
            float r = (float)MiriRen._02BLL.YHMath.Distance(p1, pc);

            Slide sl = app.ActiveWindow.View.Slide;
            Microsoft.Office.Interop.PowerPoint.Shape shape = sl.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, pc.X - r, pc.Y - r, r * 2, r * 2);
            shape.Fill.Visible = MsoTriState.msoFalse;


        }

        /// <summary>
        /// Shows the segment type of every node of the first selected shape, one per line, and only
        /// when that shape is a freeform.
        /// </summary>
        private void button2_Click(object sender, RibbonControlEventArgs e)
        {


            Microsoft.Office.Interop.PowerPoint.Selection selPath = app.ActiveWindow.Selection;
            if (selPath.Type == PpSelectionType.ppSelectionShapes)
            {
                Microsoft.Office.Interop.PowerPoint.Shape shp = selPath.ShapeRange[1];

                if (shp.Type != MsoShapeType.msoFreeform)
                    return;

                string text = "";
                for (int i = 1; i <= shp.Nodes.Count; i++)
                {
                    text += shp.Nodes[i].SegmentType.ToString() + Environment.NewLine;
                }


                MessageBox.Show(text);
            }
        }




        #region 变量声明

        MiriRen._01UI.MiriRenPages.FrmUpdate frmUpdate = null;

        int errJoinErrorCount = 0;

        #endregion


        /// <summary>
        /// Container for designer-created components. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the ribbon through the VSTO ribbon factory, then creates its controls.
        /// </summary>
        public MiriRenRibbon()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose and only if it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

#pragma warning restore 1591
