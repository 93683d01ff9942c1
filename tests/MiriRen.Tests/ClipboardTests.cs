using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Microsoft.Office.Tools.PowerPoint;
using MiriRen._02BLL;
using PowerPointStandIn;
using Xunit;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Seg = MiriRen.MelviniaSegmentType;

namespace MiriRen.Tests
{
    /// <summary>The stand-in's clipboard packages, merge and export, through the add-in's own readers.</summary>
    public class ClipboardTests
    {
        private readonly PpApplication app = new PpApplication();
        private readonly PowerPoint.Slide slide;

        public ClipboardTests()
        {
            new ThisAddIn(new ApplicationFactory(), app).OnStartup();
            slide = app.ActiveWindow.View.Slide;
        }

        private PowerPoint.Shape Rect(float l, float t, float w, float h, Office.MsoAutoShapeType type = Office.MsoAutoShapeType.msoShapeRectangle)
            => slide.Shapes.AddShape(type, l, t, w, h);

        private static List<PointF> Vertices(PowerPoint.Shape s) =>
            Enumerable.Range(1, s.Nodes.Count).Select(i => s.Nodes[i].Points).Select(p => new PointF((float)System.Math.Round((float)p[1, 1], 1), (float)System.Math.Round((float)p[1, 2], 1))).ToList();

        [Fact]
        public void NodeReadersGiveTheNodesAndSegmentTypesOfAFreeform()
        {
            // start, a curve, a line, and a line back to the start: a closed path
            PowerPoint.FreeformBuilder b = slide.Shapes.BuildFreeform(Office.MsoEditingType.msoEditingCorner, 10, 10);
            b.AddNodes(Office.MsoSegmentType.msoSegmentCurve, Office.MsoEditingType.msoEditingCorner, 20, 0, 40, 0, 50, 10);
            b.AddNodes(Office.MsoSegmentType.msoSegmentLine, Office.MsoEditingType.msoEditingCorner, 50, 50);
            b.AddNodes(Office.MsoSegmentType.msoSegmentLine, Office.MsoEditingType.msoEditingCorner, 10, 10);
            PowerPoint.Shape closed = b.ConvertToShape();
            PowerPoint.FreeformBuilder b2 = slide.Shapes.BuildFreeform(Office.MsoEditingType.msoEditingCorner, 100, 100);
            b2.AddNodes(Office.MsoSegmentType.msoSegmentLine, Office.MsoEditingType.msoEditingCorner, 150, 120);
            PowerPoint.Shape open = b2.ConvertToShape();

            Assert.Equal(new[] { Seg.MoveTo, Seg.MoveTo, Seg.Control, Seg.Control, Seg.CurveCorner, Seg.Line, Seg.Close }, PpXml.MelviniaSegmentTypeList(closed).ToArray());
            Assert.Equal(new[] { Seg.MoveTo, Seg.MoveTo, Seg.Line }, PpXml.MelviniaSegmentTypeList(open).ToArray());
            var nodes = PpXml.GetMelviniaShapeNodes(closed);
            Assert.Equal(new[] { Seg.MoveTo, Seg.Control, Seg.Control, Seg.CurveCorner, Seg.Line, Seg.Close }, nodes.Select(n => n.MelviniaSegmentType).ToArray());
            Assert.Equal(new[] { 10f, 10, 20, 0, 40, 0, 50, 10, 50, 50, 10, 10 }, nodes.SelectMany(n => new[] { n.X, n.Y }).Select(v => (float)System.Math.Round(v, 2)));
            Assert.Equal(closed.Name, PpXml.GetShapeName(closed));
            Assert.Equal(new[] { open.Name, closed.Name }, PpXml.GetShapesName(new List<PowerPoint.Shape> { open, closed }));
        }

        [Fact]
        public void MergeShapesByXmlPastesOneShapeHoldingBothPaths()
        {
            PowerPoint.Shape a = Rect(0, 0, 50, 40), c = Rect(100, 60, 20, 20);
            PowerPoint.Shape merged = ShapeMethod.MergeShapesByXml(slide, new List<PowerPoint.Shape> { a, c }, true);

            Assert.Equal(1, slide.Shapes.Count);
            Assert.Equal(Office.MsoShapeType.msoFreeform, merged.Type);
            Assert.Equal(new[] { 0f, 0, 120, 80 }, new[] { merged.Left, merged.Top, merged.Width, merged.Height }.Select(v => (float)System.Math.Round(v, 1)));
            Assert.Equal(new[] { Seg.MoveTo, Seg.MoveTo, Seg.Line, Seg.Line, Seg.Line, Seg.Close, Seg.MoveTo, Seg.Line, Seg.Line, Seg.Line, Seg.Close },
                PpXml.MelviniaSegmentTypeList(merged).ToArray());
            Assert.Contains(new PointF(120, 80), Vertices(merged));
        }

        [Fact]
        public void IsPointsInShapeTellsInsideFromOutside()
        {
            PowerPoint.Shape triangle = Rect(0, 0, 100, 100, Office.MsoAutoShapeType.msoShapeIsoscelesTriangle);
            bool[] inside = MyMethod.IsPointsInShape(triangle, new List<PointF> { new PointF(50, 80), new PointF(10, 10), new PointF(90, 20), new PointF(50, 30) });
            Assert.Equal(new[] { true, false, false, true }, inside);
            Assert.Equal(1, slide.Shapes.Count);
        }

        [Fact]
        public void MergeShapesExSubtractLeavesTheUncoveredOutline()
        {
            PowerPoint.Shape a = Rect(0, 0, 100, 100), b = Rect(50, 50, 100, 100);
            a.Fill.ForeColor.RGB = 0x00FF00;
            PowerPoint.Shape result = PpExtensions.MergeShapesEx(new List<PowerPoint.Shape> { a, b }, Office.MsoMergeCmd.msoMergeSubtract);

            Assert.Equal(1, slide.Shapes.Count);
            Assert.Same(slide.Shapes[1], result);
            Assert.Equal(0x00FF00, result.Fill.ForeColor.RGB);
            var corners = new[] { new PointF(0, 0), new PointF(100, 0), new PointF(100, 50), new PointF(50, 50), new PointF(50, 100), new PointF(0, 100) };
            Assert.Equal(corners.OrderBy(p => p.X).ThenBy(p => p.Y), Vertices(result).Distinct().OrderBy(p => p.X).ThenBy(p => p.Y));
        }

        [Fact]
        public void ExportOfAFilledShapeHasItsFillColourInsideOnly()
        {
            PowerPoint.Shape oval = Rect(100, 100, 150, 90, Office.MsoAutoShapeType.msoShapeOval);
            oval.Fill.ForeColor.RGB = 0x0000FF;
            oval.Line.Visible = Office.MsoTriState.msoFalse;
            string file = Path.Combine(Path.GetTempPath(), "ClipboardTests-export.png");
            oval.Export(file, PowerPoint.PpShapeFormat.ppShapeFormatPNG);
            using (var bmp = new Bitmap(file))
            {
                Assert.Equal(new Size(200, 120), bmp.Size);
                Assert.Equal(Color.FromArgb(255, 255, 0, 0), bmp.GetPixel(100, 60));
                Assert.Equal(Color.FromArgb(255, 255, 0, 0), bmp.GetPixel(20, 60));
                Assert.Equal(0, bmp.GetPixel(5, 5).A);
            }
            File.Delete(file);
        }
    }
}
