using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Tools.PowerPoint;
using MiriRen._02BLL;
using PowerPointStandIn;
using Xunit;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen.Tests
{
    /// <summary>Issue [B]: YHMath, the ShapeMethod/MyMethod node rules and SvgHelper on stand-in shapes.</summary>
    public class GeometryTests
    {
        private readonly PpApplication app = new PpApplication();
        private readonly PowerPoint.Slide slide;

        public GeometryTests()
        {
            new ThisAddIn(new ApplicationFactory(), app).OnStartup();
            slide = app.ActiveWindow.View.Slide;
        }

        private PowerPoint.Shape Polyline(string name, params float[] xy)
        {
            PowerPoint.FreeformBuilder b = slide.Shapes.BuildFreeform(Office.MsoEditingType.msoEditingCorner, xy[0], xy[1]);
            for (int i = 2; i < xy.Length; i += 2)
                b.AddNodes(Office.MsoSegmentType.msoSegmentLine, Office.MsoEditingType.msoEditingCorner, xy[i], xy[i + 1]);
            PowerPoint.Shape s = b.ConvertToShape();
            s.Name = name;
            return s;
        }

        private PowerPoint.Shape Square(string name)
        {
            PowerPoint.Shape s = slide.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, 0, 0, 10, 10);
            s.Name = name;
            return s;
        }

        private static List<PointF> Nodes(PowerPoint.Shape s) =>
            Enumerable.Range(1, s.Nodes.Count).Select(i => new PointF(s.Nodes[i].Points[1, 1], s.Nodes[i].Points[1, 2])).ToList();

        private static void Near(float x, float y, PointF p, double tolerance = 0.01)
        {
            Assert.True(YHMath.Distance(x, y, p.X, p.Y) <= tolerance, $"expected ({x}, {y}), got ({p.X}, {p.Y})");
        }

        private static PointF Centre(PowerPoint.Shape s) => new PointF(s.Left + s.Width / 2, s.Top + s.Height / 2);

        private PowerPoint.Shape Svg(string element) =>
            SvgHelper.SvgElement2Shape(slide, XElement.Parse("<svg>" + element + "</svg>").Elements().Single());

        #region YHMath crossings and arcs, with the lines ShapeMethod gives them

        [Fact]
        public void CrossingSegmentsGiveTheirCrossingPoint()
        {
            // CheckSelfCross and the along-curve joins ask for crossings within both segments.
            List<PointF> found = YHMath.CalculateCrossPoint(new SegmentLine(0, 0, 100, 100), new SegmentLine(0, 100, 100, 0), false);
            Near(50, 50, Assert.Single(found));
        }

        [Fact]
        public void ACrossingOnTheExtensionCountsOnlyForInfiniteLines()
        {
            // Miter corners use infinite lines: the offset edges meet beyond their ends.
            var a = new SegmentLine(0, 0, 10, 0);
            var b = new SegmentLine(20, -5, 20, 5);
            Assert.Empty(YHMath.CalculateCrossPoint(a, b, false));
            Near(20, 0, Assert.Single(YHMath.CalculateCrossPoint(a, b, true)));
        }

        [Fact]
        public void ParallelLinesHaveNoCrossingAndNoTurn()
        {
            var a = new SegmentLine(0, 0, 10, 0);
            var b = new SegmentLine(0, 5, 10, 5);
            Assert.Empty(YHMath.CalculateCrossPoint(a, b, true));
            // ShapeMethod asks Direction first and adds no join where it gives 0.
            Assert.Equal(0, YHMath.Direction(a.StartPoint, a.EndPoint, b.StartPoint, b.EndPoint));
        }

        [Fact]
        public void RoundJoinArcRunsAtTheStrokeRadiusAroundTheCorner()
        {
            // Path (0,0) → (100,0) → (100,100) with a 10 pt half-width: a clockwise turn on the
            // slide (Direction 9), so the left offsets are outside and get the arc.
            PointF p1 = new PointF(0, 0), corner = new PointF(100, 0), p3 = new PointF(100, 100);
            Assert.Equal(9, YHMath.Direction(p1, corner, corner, p3));
            var previousLeft = new SegmentLine(p1.GetPoint(corner, p1, 10, "left"), p1.GetPoint(corner, corner, 10, "left"));
            var currentLeft = new SegmentLine(corner.GetPoint(p3, corner, 10, "left"), corner.GetPoint(p3, p3, 10, "left"));

            BezierCurve arc = YHMath.Arc(previousLeft, currentLeft, 10);

            Near(100, -10, arc.StartPoint);
            Near(110, 0, arc.EndPoint);
            List<PointF> points = arc.Points(0.1f);
            Assert.True(points.Count >= 10);
            Assert.All(points, p => Assert.Equal(10, YHMath.Distance(p, corner), 1)); // within 0.05 pt of the radius
            Assert.All(points, p => Assert.True(p.X >= 99.99 && p.Y <= 0.01, $"({p.X}, {p.Y}) is not on the outer side"));
        }

        #endregion

        #region ShapeMethod / MyMethod node rules on stand-in shapes

        [Fact]
        public void ShapeOutlineOfAnOpenPolylineMitersTheOuterCornerAndTrimsTheInner()
        {
            PowerPoint.Shape line = Polyline("L", 0, 0, 100, 0, 100, 100);
            line.Line.Weight = 20;

            List<PowerPoint.Shape> outline = ShapeMethod.ShapeOutline(line, 0.1f, slide);

            PowerPoint.Shape ring = Assert.Single(outline);
            List<PointF> n = Nodes(ring);
            var expected = new[] { new PointF(0, -10), new PointF(110, -10), new PointF(110, 100), new PointF(90, 100), new PointF(90, 10), new PointF(0, 10), new PointF(0, -10) };
            Assert.Equal(expected.Length, n.Count);
            for (int i = 0; i < n.Count; i++) Near(expected[i].X, expected[i].Y, n[i]);
            Assert.Equal(2, slide.Shapes.Count); // the working copy is deleted, the source kept
        }

        [Fact]
        public void DeleteNodesOnSameStraightLineKeepsOnlyTheCorners()
        {
            PowerPoint.Shape line = Polyline("L", 0, 0, 50, 0.2f, 100, 0, 100, 50, 100, 100);

            PowerPoint.Shape result = ShapeMethod.DeleteNodesOnSameStraightLine(line, 1);

            List<PointF> n = Nodes(result);
            Assert.Equal(3, n.Count);
            Near(0, 0, n[0]);
            Near(100, 0, n[1]);
            Near(100, 100, n[2]);
            Assert.Equal(5, line.Nodes.Count); // the source is left to the caller
        }

        [Fact]
        public void SmoothShapeTurnsSegmentsIntoCurvesWithOpposedEqualHandles()
        {
            PowerPoint.Shape s = Polyline("L", 0, 0, 100, 0, 100, 100);

            ShapeMethod.SmoothShape(s, 1);

            Assert.Equal(7, s.Nodes.Count);
            Assert.Equal(Office.MsoSegmentType.msoSegmentCurve, s.Nodes[2].SegmentType);
            Assert.Equal(Office.MsoSegmentType.msoSegmentCurve, s.Nodes[5].SegmentType);
            List<PointF> n = Nodes(s);
            Near(0, 0, n[0]);
            Near(100, 0, n[3]);
            Near(100, 100, n[6]);
            // The vertex (100,0) gets handles on one line through it, opposite and equal: the
            // chord between the one-third points (66.7,0)-(100,33.3) is 47.14, so each handle is
            // 47.14 / 2 * 3 * 0.552 = 39.03 long, along the chord's direction (45°).
            Near(100 - 27.6f, -27.6f, n[2], 0.05);
            Near(100 + 27.6f, 27.6f, n[4], 0.05);
        }

        [Fact]
        public void LengthAddsLineAndCurveSegments()
        {
            PowerPoint.FreeformBuilder b = slide.Shapes.BuildFreeform(Office.MsoEditingType.msoEditingCorner, 0, 0);
            b.AddNodes(Office.MsoSegmentType.msoSegmentLine, Office.MsoEditingType.msoEditingCorner, 30, 40);
            // A quarter circle of radius 100 around (30,140), from (30,40) to (130,140).
            b.AddNodes(Office.MsoSegmentType.msoSegmentCurve, Office.MsoEditingType.msoEditingCorner, 85.23f, 40, 130, 84.77f, 130, 140);
            PowerPoint.Shape s = b.ConvertToShape();

            Assert.Equal(50 + Math.PI * 50, s.Line.Length(), 0); // 207.08, within 0.5 pt
            Assert.Equal(1, slide.Shapes.Count);
        }

        [Fact]
        public void LengthOfAnAutoShapeIsMeasuredOnAFreeformCloneThatIsDeleted()
        {
            PowerPoint.Shape r = slide.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, 100, 100, 200, 100);

            Assert.Equal(600, r.Line.Length(), 2);
            Assert.Equal(1, slide.Shapes.Count);
            Assert.Equal(Office.MsoShapeType.msoAutoShape, r.Type);
        }

        [Fact]
        public void UniformlyDistributionSpacesShapesEvenlyAlongThePathAndTurnsThem()
        {
            Polyline("P", 0, 100, 300, 100, 300, 400); // 600 pt long, open
            PowerPoint.Shape[] shapes = { Square("A"), Square("B"), Square("C"), Square("D") };
            app.Select("P", "A", "B", "C", "D");

            ShapeMethod.UniformlyDistribution(true, "center");

            // Open path: n - 1 gaps of 200 pt, the first shape on the start, the last on the end.
            Near(0, 100, Centre(shapes[0]), 0.5);
            Near(200, 100, Centre(shapes[1]), 0.5);
            Near(300, 200, Centre(shapes[2]), 0.5);
            Near(300, 400, Centre(shapes[3]), 0.5);
            Assert.Equal(new[] { 0f, 0f, 90f, 90f }, shapes.Select(s => (float)Math.Round(s.Rotation)));
        }

        #endregion

        #region SvgHelper: SVG elements into shapes

        [Fact]
        public void SvgRectBecomesARectangleAtItsBox()
        {
            PowerPoint.Shape s = Svg("<rect x='10' y='20' width='100' height='50' fill='#ff0000'/>");

            Assert.Equal(Office.MsoAutoShapeType.msoShapeRectangle, s.AutoShapeType);
            List<PointF> n = Nodes(s);
            foreach (PointF corner in new[] { new PointF(10, 20), new PointF(110, 20), new PointF(110, 70), new PointF(10, 70) })
                Assert.Contains(n, p => YHMath.Distance(p, corner) < 0.01);
            Assert.Equal(255, s.Fill.ForeColor.RGB);
            Assert.Equal(Office.MsoTriState.msoFalse, s.Line.Visible);
        }

        [Fact]
        public void SvgCircleBecomesAnOvalAroundItsCentre()
        {
            PowerPoint.Shape s = Svg("<circle cx='50' cy='30' r='20'/>");

            Assert.Equal(Office.MsoAutoShapeType.msoShapeOval, s.AutoShapeType);
            Assert.Equal(30, s.Left, 2);
            Assert.Equal(10, s.Top, 2);
            Assert.Equal(40, s.Width, 2);
            Assert.Equal(40, s.Height, 2);
            var vertices = Enumerable.Range(1, s.Nodes.Count).Where(i => (i - 1) % 3 == 0); // start, then the end of each curve triple
            Assert.Equal(0, (s.Nodes.Count - 1) % 3);
            Assert.All(vertices, i => Assert.Equal(20, YHMath.Distance(s.Nodes[i].Points[1, 1], s.Nodes[i].Points[1, 2], 50f, 30f), 2));
        }

        [Fact]
        public void SvgPathBecomesAFreeformWithItsLinesCurvesAndClosingLine()
        {
            PowerPoint.Shape s = Svg("<path d='M10 10 h100 C110 60 60 110 10 110 z'/>");

            Assert.Equal(Office.MsoShapeType.msoFreeform, s.Type);
            List<PointF> n = Nodes(s);
            var expected = new[] { new PointF(10, 10), new PointF(110, 10), new PointF(110, 60), new PointF(60, 110), new PointF(10, 110), new PointF(10, 10) };
            Assert.Equal(expected.Length, n.Count);
            for (int i = 0; i < n.Count; i++) Near(expected[i].X, expected[i].Y, n[i]);
            var segments = Enumerable.Range(2, s.Nodes.Count - 1).Select(i => s.Nodes[i].SegmentType).ToArray();
            Assert.Equal(new[] { Office.MsoSegmentType.msoSegmentLine, Office.MsoSegmentType.msoSegmentCurve, Office.MsoSegmentType.msoSegmentCurve,
                Office.MsoSegmentType.msoSegmentCurve, Office.MsoSegmentType.msoSegmentLine }, segments);
        }

        [Fact]
        public void SvgPathWithTwoSubpathsBecomesOneMergedShape()
        {
            PowerPoint.Shape s = Svg("<path d='M0 0 L100 0 L100 100 Z M200 200 L300 200 L300 300 Z'/>");

            Assert.Same(s, Assert.Single(slide.Shapes.Cast<PowerPoint.Shape>())); // the pieces are deleted
            List<PointF> n = Nodes(s);
            foreach (PointF p in new[] { new PointF(0, 0), new PointF(100, 0), new PointF(100, 100), new PointF(200, 200), new PointF(300, 200), new PointF(300, 300) })
                Assert.Contains(n, q => YHMath.Distance(p, q) < 0.01);
            Assert.Equal(8, n.Count);
        }

        [Fact]
        public void SvgPolylineBecomesAnOpenFreeformThroughItsPoints()
        {
            PowerPoint.Shape s = Svg("<polyline points='0,0 50,50 100,0' stroke='#0000ff' stroke-width='2'/>");

            Assert.Equal(Office.MsoShapeType.msoFreeform, s.Type);
            List<PointF> n = Nodes(s);
            Assert.Equal(3, n.Count);
            Near(0, 0, n[0]);
            Near(50, 50, n[1]);
            Near(100, 0, n[2]);
            Assert.Equal(2, s.Line.Weight, 2);
            Assert.Equal(0xFF0000, s.Line.ForeColor.RGB);
        }

        #endregion
    }
}
