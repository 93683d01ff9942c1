/*
 * Tests the add-in's geometry helpers against the in-memory PowerPoint: corner joins and outlines
 * of thick lines, lengths of curved and auto-shape outlines, SVG path and polyline import, and the
 * Delaunay point-count check. xUnit makes a new instance for each test, so each test starts on the
 * same fresh slide, and the shape counts it asserts include only shapes that test made. The
 * helpers build corner-only polylines from coordinate pairs, read each node's first point, compare
 * points within a tolerance and turn one SVG element into a shape.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using ceometric.DelaunayTriangulator;
using Point = ceometric.DelaunayTriangulator.Point;
using Microsoft.Office.Tools.PowerPoint;
using MiriRen._02BLL;
using PowerPointStandIn;
using Xunit;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen.Tests
{
    /// <summary>Geometry rules and branches the jobs rest on that no job test reaches: corners of a line outline,
    /// lengths of curves and auto shapes, SVG path commands and elements the import test lacks, too few points to triangulate.</summary>
    public class GeometryTests
    {
        private readonly PpApplication app = new PpApplication();
        private readonly PowerPoint.Slide slide;

        public GeometryTests()
        {
            new ThisAddIn(new ApplicationFactory(), app).OnStartup();
            // Every helper and test draws on this one current slide of the active window.
            slide = app.ActiveWindow.View.Slide;
        }

        private PowerPoint.Shape Polyline(string name, params float[] xy)
        {
            // The first pair starts the freeform and each later pair adds a straight corner
            // segment, so xy needs an even length of at least 2; an odd length reads past the
            // array.
            PowerPoint.FreeformBuilder b = slide.Shapes.BuildFreeform(Office.MsoEditingType.msoEditingCorner, xy[0], xy[1]);
            for (int i = 2; i < xy.Length; i += 2)
                b.AddNodes(Office.MsoSegmentType.msoSegmentLine, Office.MsoEditingType.msoEditingCorner, xy[i], xy[i + 1]);
            PowerPoint.Shape s = b.ConvertToShape();
            s.Name = name;
            return s;
        }

        /// <summary>
        /// Points is 1-based: [1,1] and [1,2] are the x and y of the node's first point, so a
        /// curve's control nodes appear as nodes too.
        /// </summary>
        private static List<PointF> Nodes(PowerPoint.Shape s) =>
            Enumerable.Range(1, s.Nodes.Count).Select(i => new PointF(s.Nodes[i].Points[1, 1], s.Nodes[i].Points[1, 2])).ToList();

        private static void Near(float x, float y, PointF p, double tolerance = 0.01)
        {
            // The default tolerance is 0.01 pt of straight-line distance; the message shows both
            // points when the check fails.
            Assert.True(YHMath.Distance(x, y, p.X, p.Y) <= tolerance, $"expected ({x}, {y}), got ({p.X}, {p.Y})");
        }

        private PowerPoint.Shape Svg(string element) =>
            SvgHelper.SvgElement2Shape(slide, XElement.Parse("<svg>" + element + "</svg>").Elements().Single());

        #region Line outline: the joins at a corner

        [Fact]
        public void RoundJoinArcRunsAtTheStrokeRadiusAroundTheCorner()
        {
            // Path (0,0) → (100,0) → (100,100) with a 10 pt half-width: a clockwise turn on the
            // slide (Direction 9), so the left offsets are outside and get the arc.
            PointF p1 = new PointF(0, 0), corner = new PointF(100, 0), p3 = new PointF(100, 100);
            Assert.Equal(9, YHMath.Direction(p1, corner, corner, p3));
            // These are the left offsets of the two path segments, 10 pt out: (0,-10)→(100,-10)
            // and (110,0)→(110,100). The arc must join the end of the first to the start of the
            // second.
            var previousLeft = new SegmentLine(p1.GetPoint(corner, p1, 10, "left"), p1.GetPoint(corner, corner, 10, "left"));
            var currentLeft = new SegmentLine(corner.GetPoint(p3, corner, 10, "left"), corner.GetPoint(p3, p3, 10, "left"));

            BezierCurve arc = YHMath.Arc(previousLeft, currentLeft, 10);

            Near(100, -10, arc.StartPoint);
            Near(110, 0, arc.EndPoint);
            List<PointF> points = arc.Points(0.1f);
            Assert.True(points.Count >= 10);
            Assert.All(points, p => Assert.Equal(10, YHMath.Distance(p, corner), 1)); // within 0.05 pt of the radius
            // The outer side is the quadrant above and to the right of the corner, x ≥ 100 and y ≤
            // 0, with 0.01 pt of slack.
            Assert.All(points, p => Assert.True(p.X >= 99.99 && p.Y <= 0.01, $"({p.X}, {p.Y}) is not on the outer side"));
        }

        [Fact]
        public void ShapeOutlineOfAnOpenPolylineMitersTheOuterCornerAndTrimsTheInner()
        {
            // Weight 20 gives a half-width of 10. The outer corner is mitred to (110,-10) and the
            // inner corner is cut back to (90,10), and the ends stay square.
            PowerPoint.Shape line = Polyline("L", 0, 0, 100, 0, 100, 100);
            line.Line.Weight = 20;

            List<PowerPoint.Shape> outline = ShapeMethod.ShapeOutline(line, 0.1f, slide);

            PowerPoint.Shape ring = Assert.Single(outline);
            List<PointF> n = Nodes(ring);
            var expected = new[] { new PointF(0, -10), new PointF(110, -10), new PointF(110, 100), new PointF(90, 100), new PointF(90, 10), new PointF(0, 10), new PointF(0, -10) };
            Assert.Equal(expected.Length, n.Count);
            for (int i = 0; i < n.Count; i++) Near(expected[i].X, expected[i].Y, n[i]);
            // The source line and the single outline ring are the only shapes left.
            Assert.Equal(2, slide.Shapes.Count); // the working copy is deleted, the source kept
        }

        #endregion

        #region Line length

        [Fact]
        public void LengthAddsCurveSegmentsAndMeasuresAnAutoShapeOnADeletedFreeformClone()
        {
            PowerPoint.FreeformBuilder b = slide.Shapes.BuildFreeform(Office.MsoEditingType.msoEditingCorner, 0, 0);
            b.AddNodes(Office.MsoSegmentType.msoSegmentLine, Office.MsoEditingType.msoEditingCorner, 30, 40);
            // A quarter circle of radius 100 around (30,140), from (30,40) to (130,140).
            b.AddNodes(Office.MsoSegmentType.msoSegmentCurve, Office.MsoEditingType.msoEditingCorner, 85.23f, 40, 130, 84.77f, 130, 140);
            PowerPoint.Shape s = b.ConvertToShape();
            PowerPoint.Shape r = slide.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, 100, 100, 200, 100);

            // The straight part (0,0)→(30,40) is 50 pt long (a 30-40-50 triangle), and the arc is
            // π·100/2 ≈ 157.08, giving 207.08 in all.
            Assert.Equal(50 + Math.PI * 50, s.Line.Length(), 0); // 207.08, within 0.5 pt
            // The 200 by 100 rectangle measures 2·(200+100) = 600 around its outline.
            Assert.Equal(600, r.Line.Length(), 2);
            Assert.Equal(2, slide.Shapes.Count);
            // Measuring must leave the rectangle an auto shape, with its freeform clone removed,
            // as the count of 2 above also shows.
            Assert.Equal(Office.MsoShapeType.msoAutoShape, r.Type);
        }

        #endregion

        #region SvgHelper: path commands and elements the import test has not

        [Fact]
        public void SvgPathCommandsHAndCBecomeLineAndCurveSegmentsWithTheClosingLine()
        {
            PowerPoint.Shape s = Svg("<path d='M10 10 h100 C110 60 60 110 10 110 z'/>");

            Assert.Equal(Office.MsoShapeType.msoFreeform, s.Type);
            List<PointF> n = Nodes(s);
            var expected = new[] { new PointF(10, 10), new PointF(110, 10), new PointF(110, 60), new PointF(60, 110), new PointF(10, 110), new PointF(10, 10) };
            Assert.Equal(expected.Length, n.Count);
            for (int i = 0; i < n.Count; i++) Near(expected[i].X, expected[i].Y, n[i]);
            // The first node only starts the path, so segment types are read from node 2 on. The
            // one C command gives three curve nodes, and z adds the closing line back to (10,10).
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
            // Each closed triangle gives four nodes, its three corners plus the closing return to
            // its start, so two subpaths give 8.
            Assert.Equal(8, n.Count);
        }

        [Fact]
        public void SvgPolylineAndAPathOfPairsAfterMBecomeOpenFreeformsThroughTheirPointsWithTheirStroke()
        {
            // Both spellings must import the same way, the polyline element and a path whose pairs
            // after M are implicit line-tos.
            foreach (string element in new[] { "<polyline points='0,0 50,50 100,0' stroke='#0000ff' stroke-width='2'/>", "<path d='M0 0 50 50 100 0' stroke='#0000ff' stroke-width='2'/>" })
            {
                PowerPoint.Shape s = Svg(element);

                Assert.Equal(Office.MsoShapeType.msoFreeform, s.Type);
                List<PointF> n = Nodes(s);
                Assert.Equal(3, n.Count);
                Near(0, 0, n[0]);
                Near(50, 50, n[1]);
                Near(100, 0, n[2]);
                Assert.Equal(Office.MsoTriState.msoTrue, s.Line.Visible);
                Assert.Equal(2, s.Line.Weight, 2);
                // Office RGB keeps red in the low byte, so SVG blue #0000ff reads as 0xFF0000.
                Assert.Equal(0xFF0000, s.Line.ForeColor.RGB);
            }
        }

        #endregion

        [Fact]
        public void DelaunayRefusesFewerThanThreePoints()
        {
            // Two points cannot form a triangle, and the triangulation must reject them with an
            // ArgumentException.
            Assert.Throws<ArgumentException>(() =>
                new DelaunayTriangulation2d().Triangulate(new List<Point> { new Point(0, 0, 0), new Point(1, 1, 0) }));
        }
    }
}
