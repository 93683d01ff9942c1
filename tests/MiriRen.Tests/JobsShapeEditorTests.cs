/*
 * Drives the shape editing and layout jobs of the ribbon through a HostDriver that stands in for
 * PowerPoint, then checks the resulting slide geometry. Each test builds its own host inside a
 * using block, adds shapes, selects them by name and clicks a control or opens its modeless form
 * with Open. The helpers read positions and node coordinates back through the interop object
 * model. Expected numbers are worked out by hand from the inputs, for example 28.35 pt per
 * centimetre. Tests that change Properties.Settings.Default restore the old values in a finally
 * block, because the settings object is shared across tests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using PowerPointHost;
using Xunit;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen.Tests
{
    /// <summary>Jobs of tab 1, group Shapes, shape editor and layout menus, raised as the host raises them.</summary>
    public class JobsShapeEditorTests
    {
        private static PowerPoint.Shape Polyline(HostDriver host, string name, params float[] xy)
        {
            // The first pair of xy is the start node and each later pair adds a straight corner
            // segment, so xy needs an even length of at least two. An odd length would read past
            // the end of the array on the last pair.
            PowerPoint.FreeformBuilder b = host.Slide.Shapes.BuildFreeform(Office.MsoEditingType.msoEditingCorner, xy[0], xy[1]);
            for (int i = 2; i < xy.Length; i += 2)
                b.AddNodes(Office.MsoSegmentType.msoSegmentLine, Office.MsoEditingType.msoEditingCorner, xy[i], xy[i + 1]);
            PowerPoint.Shape s = b.ConvertToShape();
            s.Name = name;
            return s;
        }

        private static PowerPoint.Shape TextBox(HostDriver host, string name, string text)
        {
            // Fixed at 120 x 40 at (100,100); later asserts such as the knock-out bounds depend on
            // these exact values.
            PowerPoint.Shape t = host.Slide.Shapes.AddTextbox(Office.MsoTextOrientation.msoTextOrientationHorizontal, 100, 100, 120, 40);
            t.Name = name;
            // Turning off auto-size keeps the box at 120 x 40 whatever the text, so shapes derived
            // from it have predictable bounds.
            t.TextFrame2.AutoSize = Office.MsoAutoSize.msoAutoSizeNone;
            t.TextFrame2.TextRange.Text = text;
            // RGB 255 puts 255 in the low byte, which Office reads as pure red; the glyph and
            // knock-out tests look for this value.
            t.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = 255;
            return t;
        }

        /// <summary>Raises the control as the host does but leaves the modeless form it shows open, to be driven.</summary>
        private static T Open<T>(HostDriver host, string control, params string[] select) where T : Form
        {
            // Selection must come first, because the job reads the current selection when it is
            // raised.
            host.App.Select(select);
            Program.Raise(host.Control(control), null);
            // Last picks the newest form if an earlier test left one of the same type open.
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>
        /// Searches child controls recursively; Single throws if the name matches no control or
        /// more than one.
        /// </summary>
        private static T Get<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true).Single();

        /// <summary>
        /// Points is 1-based and indexed [point, coordinate], so [1,1] is the x of the node's first
        /// point.
        /// </summary>
        private static float X(PowerPoint.Shape s, int node) => (float)s.Nodes[node].Points[1, 1];

        private static float CenterX(PowerPoint.Shape s) => s.Left + s.Width / 2;

        private static float CenterY(PowerPoint.Shape s) => s.Top + s.Height / 2;

        /// <summary>
        /// Shapes are returned in slide order, so an index in the list follows the order in which
        /// the shapes were created.
        /// </summary>
        private static List<PowerPoint.Shape> OfType(HostDriver host, Office.MsoShapeType type) =>
            host.Slide.Shapes.Cast<PowerPoint.Shape>().Where(s => s.Type == type).ToList();

        [Fact]
        public void RoundCornersReplacesTheShapeWithARoundedFreeformWithOrWithoutTheTool()
        {
            // The test writes two shared settings, so their old values are saved here and put back
            // in the finally block.
            Properties.Settings setting = Properties.Settings.Default;
            bool showForm = setting.roundCornerShowForm;
            double radius = setting.roundCornerRadiusCM;
            try
            {
                using (var host = new HostDriver())
                {
                    host.Add("A", 100, 100, 200, 120).Fill.ForeColor.RGB = 255;
                    host.Add("B", 400, 100, 200, 120);
                    // With the form turned off the click rounds at once using the stored radius;
                    // the second half turns the form on and sets the radius there.
                    setting.roundCornerShowForm = false;
                    setting.roundCornerRadiusCM = 1;
                    host.Click("btnCornerTool", null, "A");

                    PowerPoint.Shape a = OfType(host, Office.MsoShapeType.msoFreeform).Single();
                    Assert.Equal(17, a.Nodes.Count);   // 4 sides + 4 corner curves of 3 nodes + the closing node
                    // 1 cm is 72 / 2.54 ≈ 28.35 pt, so the first node sits one radius in from A's
                    // left edge at x = 100.
                    Assert.Equal(100 + 28.35f, X(a, 1), 0);   // radius 1 cm
                    Assert.Equal(255, a.Fill.ForeColor.RGB);

                    setting.roundCornerShowForm = true;
                    var tool = Open<RoundCornerTool>(host, "btnCornerTool", "B");
                    Get<NumericUpDown>(tool, "numRadius").Value = 2;
                    Get<Button>(tool, "btnOK").PerformClick();
                    tool.Close();

                    Assert.Equal(2, OfType(host, Office.MsoShapeType.msoFreeform).Count);
                    // The radius is 2 cm ≈ 56.69 pt from B's left at 400; B's freeform is second
                    // because it was created after A's.
                    Assert.Equal(400 + 56.69f, X(OfType(host, Office.MsoShapeType.msoFreeform)[1], 1), 0);
                    // Neither original rectangle remains, so both were replaced rather than
                    // copied.
                    Assert.Empty(OfType(host, Office.MsoShapeType.msoAutoShape));
                }
            }
            finally
            {
                setting.roundCornerShowForm = showForm;
                setting.roundCornerRadiusCM = radius;
            }
        }

        [Fact]
        public void RegularPolygonDrawsAHexagonByDefault()
        {
            using (var host = new HostDriver())
            {
                host.Click("btnAddRegularPolygon");

                // Nothing is selected, so the default is used: a hexagon 200 pt wide is 200·√3/2 ≈
                // 173.21 pt tall, and top 13.4 ≈ (200 − 173.21)/2.
                PowerPoint.Shape p = OfType(host, Office.MsoShapeType.msoFreeform).Single();
                Assert.Contains("[Form] 正多边形", host.Messages);
                Assert.Equal(new[] { 0f, 13.4f, 200f, 173.21f }, new[] { p.Left, p.Top, p.Width, p.Height }.Select(v => (float)Math.Round(v, 2)));
            }
        }

        [Fact]
        public void CenterCircleKeepsAnUnfilledCircleAroundTheSelectedShapesCentre()
        {
            using (var host = new HostDriver())
            {
                host.Add("A", 100, 100, 200, 100);
                host.Click("btnAddCenterCircle", null, "A");

                // Index 2 is the shape added after A.
                PowerPoint.Shape c = host.Slide.Shapes[2];
                Assert.Equal(Office.MsoAutoShapeType.msoShapeOval, c.AutoShapeType);
                // The circle's centre matches A's centre (100 + 200/2, 100 + 100/2) = (200,150);
                // 113.39 pt is 4 cm.
                Assert.Equal(new[] { 200f, 150f, 113.39f }, new[] { CenterX(c), CenterY(c), c.Width }.Select(v => (float)Math.Round(v, 2)));
                Assert.Equal(Office.MsoTriState.msoFalse, c.Fill.Visible);
            }
        }

        [Fact]
        public void CirclesFromPointsByRadiusDiameterAndThreePoints()
        {
            using (var host = new HostDriver())
            {
                host.Add("P1", 90, 90, 20, 20);     // centre (100,100)
                host.Add("P2", 120, 130, 20, 20);   // centre (130,140)
                host.Add("P3", 190, 90, 20, 20);    // centre (200,100)
                // Radius job: centre at P1, radius |P1P2| = √(30² + 40²) = 50, giving left 50, top
                // 50, width 100.
                host.Click("btnDrawOvalr", null, "P1", "P2");
                // Diameter job: the midpoint of P1 and P2 is (115,120) and the diameter is 50,
                // giving left 90, top 95.
                host.Click("btnDrawOvald", null, "P1", "P2");
                host.Click("btnDrawOval3p", null, "P1", "P2", "P3");
                // A single selected shape adds no oval and shows the select-three message instead,
                // so only three ovals follow the three points.
                host.Click("btnDrawOval3p", null, "P1");

                // The first three shapes are P1 to P3, so skipping them leaves only the ovals in
                // creation order.
                float[][] ovals = host.Slide.Shapes.Cast<PowerPoint.Shape>().Skip(3)
                    .Select(o => new[] { o.Left, o.Top, o.Width }.Select(v => (float)Math.Round(v, 2)).ToArray()).ToArray();
                Assert.Equal(new[] { 50f, 50f, 100f }, ovals[0]);
                Assert.Equal(new[] { 90f, 95f, 50f }, ovals[1]);
                Assert.Equal(new[] { 99.61f, 43.36f, 100.78f }, ovals[2]);   // centre (150,93.75), radius 50.39
                Assert.Equal(3, ovals.Length);
                Assert.Contains("请选择3个对象", host.Messages);
            }
        }

        [Fact]
        public void SuperGradientFillsTheSelectedShapeWithTheToolsStops()
        {
            using (var host = new HostDriver())
            {
                PowerPoint.Shape a = host.Add("A", 100, 100, 200, 100);
                var form = Open<SuperGradient>(host, "button19", "A");
                // The button stays disabled while the form is open; after OK and Close it is
                // enabled again.
                Assert.False(host.Control("button19").Enabled);
                form.btnOK.PerformClick();
                form.Close();

                Assert.Equal(2, a.Fill.GradientStops.Count);
                Assert.Equal(0xFFFFFF, a.Fill.GradientStops[1].Color.RGB);
                // Office RGB packs red in the low byte, so this stop is red 68, green 114, blue
                // 196.
                Assert.Equal(68 + (114 << 8) + (196 << 16), a.Fill.GradientStops[2].Color.RGB);
                Assert.True(host.Control("button19").Enabled);
            }
        }

        [Fact]
        public void SplitTextMakesABoxPerCharacterAndWrapsAtTheRightEdge()
        {
            using (var host = new HostDriver())
            {
                TextBox(host, "T", "Hello World");
                host.Click("btnSplitWords", null, "T");

                // The space is a box too: the eleven boxes together spell the original text.
                List<PowerPoint.Shape> boxes = OfType(host, Office.MsoShapeType.msoTextBox).Where(s => s.Name != "T").ToList();
                Assert.Equal("Hello World", string.Concat(boxes.Select(b => b.TextFrame2.TextRange.Text)));
                // Box 10 is "d"; it starts a new line back at the first box's left edge and below
                // box 9.
                Assert.Equal(boxes[0].Left, boxes[10].Left);   // "d" no longer fits: a new line
                Assert.True(boxes[10].Top > boxes[9].Top);
                Assert.True(boxes[1].Left > boxes[0].Left);
            }
        }

        [Fact]
        public void TextToVectorsLeavesAFreeformPerGlyphInTheTextColour()
        {
            using (var host = new HostDriver())
            {
                TextBox(host, "T", "Hello");
                host.Click("button13", null, "T");

                List<PowerPoint.Shape> glyphs = OfType(host, Office.MsoShapeType.msoFreeform);
                // One freeform per letter of "Hello", each keeping the red of the text.
                Assert.Equal(5, glyphs.Count);
                Assert.All(glyphs, g => Assert.Equal(255, g.Fill.ForeColor.RGB));
                Assert.Equal(5, host.Slide.Shapes.Count);   // the text box and the metafile's frame are gone
            }
        }

        [Fact]
        public void KnockTextOutLeavesARectangleInTheTextColourWithTheTextCut()
        {
            using (var host = new HostDriver())
            {
                TextBox(host, "T", "Hi");
                host.Add("R", 300, 300, 50, 50);
                // The first click on a rectangle only shows the select-a-text-box message and
                // changes nothing.
                host.Click("button11", null, "R");
                host.Click("button11", null, "T");

                PowerPoint.Shape knocked = OfType(host, Office.MsoShapeType.msoFreeform).Single();
                Assert.Contains("请选择文本框对象", host.Messages);
                // The result takes the text box's exact bounds, which is why TextBox turns off
                // auto-size.
                Assert.Equal(new[] { 100f, 100f, 120f, 40f }, new[] { knocked.Left, knocked.Top, knocked.Width, knocked.Height });
                Assert.True(knocked.Nodes.Count > 5);   // the rectangle's outline and the glyphs' holes
                Assert.Equal(255, knocked.Fill.ForeColor.RGB);
                Assert.Empty(OfType(host, Office.MsoShapeType.msoTextBox));
            }
        }

        [Fact]
        public void DistributeAlongPathCentresOrAnchorsTheShapesAndTurnsThemWithThePath()
        {
            // Each control runs on a fresh host so the three modes do not affect each other.
            foreach (string control in new[] { "btnAlongLine", "button28", "btnAlongLineLefttop" })
                using (var host = new HostDriver())
                {
                    // A vertical line from (100,100) to (100,400); its direction is 90 degrees.
                    Polyline(host, "L", 100, 100, 100, 400);   // downwards: 90 degrees
                    var shapes = new[] { host.Add("A", 0, 300, 20, 20), host.Add("B", 50, 300, 20, 20), host.Add("C", 100, 300, 20, 20) };
                    host.Click(control, null, "L", "A", "B", "C");

                    bool lefttop = control == "btnAlongLineLefttop";
                    float[] ys = shapes.Select(s => lefttop ? s.Top : CenterY(s)).ToArray();
                    Assert.All(shapes, s => Assert.Equal(100, lefttop ? s.Left : CenterX(s), 1));
                    // Three shapes spread over a 300 pt path land at its start, middle and end:
                    // 100, 250 and 400.
                    Assert.Equal(new[] { 100f, 250f, 400f }, ys.Select(y => (float)Math.Round(y)));
                    // btnAlongLine keeps rotation 0, while the other two controls turn each shape
                    // to the path's 90 degree direction.
                    Assert.All(shapes, s => Assert.Equal(control == "btnAlongLine" ? 0 : 90, s.Rotation, 1));
                }
        }

        [Fact]
        public void DistributeWithDialogPreviewsTwoShapesOnAnOpenPathAndCancelRestoresThem()
        {
            using (var host = new HostDriver())
            {
                Polyline(host, "L", 100, 100, 400, 100);
                PowerPoint.Shape a = host.Add("A", 0, 300, 20, 20), b = host.Add("B", 50, 300, 20, 20);
                var preview = new List<float>();
                RibbonComponent button = host.Control("btnDisplayShapeWithOption");
                // Records the preview positions at the moment the button is enabled again, which
                // happens while the form closes and before the shapes are put back.
                PropertyChangedEventHandler closing = (s, e) => { if (button.Enabled) preview.AddRange(new[] { CenterX(a), CenterX(b) }); };
                button.PropertyChanged += closing;   // the form enables the button again as it closes
                host.Click("btnDisplayShapeWithOption", null, "L", "A", "B");
                button.PropertyChanged -= closing;

                Assert.Equal("[Form] 沿线不等距分布", host.Messages.Trim());   // its Load runs through
                Assert.Equal(100, preview[0], 0);
                // Sampling is per point along the path, so the end shape is allowed to land within
                // 1 pt of x = 400.
                Assert.InRange(preview[1], 399, 401);   // an open path: the last shape at its end (sampled per point)
                // The shapes were moved only for the preview; closing without OK restores their
                // left edges.
                Assert.Equal(new[] { 0f, 50f }, new[] { a.Left, b.Left });   // closed without OK: put back
                Assert.Equal(3, host.Slide.Shapes.Count);
            }
        }

        [Fact]
        public void ScatterInsideBoundaryMovesTheOutsideShapesIntoTheLastShape()
        {
            using (var host = new HostDriver())
            {
                // Each of these centres lies outside the ellipse (x−350)²/150² + (y−250)²/100² <
                // 1.
                var outside = new[] { host.Add("A", 10, 10, 10, 10), host.Add("B", 800, 20, 10, 10), host.Add("C", 20, 500, 10, 10) };
                // Centre (295,245) gives 0.134 + 0.0025 < 1, so this shape is already inside and
                // must not move.
                PowerPoint.Shape inside = host.Add("In", 290, 240, 10, 10);
                host.Add("O", 200, 150, 300, 200, Office.MsoAutoShapeType.msoShapeOval);   // centre (350,250), radii 150 and 100
                TextBox(host, "T", "x");
                host.Click("btnInnerDistribution", null, "A", "B", "C", "In", "O");
                // A text box as the last (boundary) shape is refused with a message.
                host.Click("btnInnerDistribution", null, "A", "T");

                Assert.All(outside, s => Assert.True(Math.Pow((CenterX(s) - 350) / 150, 2) + Math.Pow((CenterY(s) - 250) / 100, 2) < 1));
                Assert.Equal(290, inside.Left);
                Assert.Contains("边界形状不是矢量图形", host.Messages);
                // Six shapes are the six added above; neither click left an extra copy behind.
                Assert.Equal(6, host.Slide.Shapes.Count);   // a text box boundary stops at its message: no working copy left
            }
        }

        [Fact]
        public void NoiseMovesTheSelectedShapeAndItsNodesWithinTheAmplitudes()
        {
            using (var host = new HostDriver())
            {
                PowerPoint.Shape a = host.Add("A", 100, 100, 200, 100);
                var tool = Open<NoiseTool>(host, "btnNoise", "A");
                Get<Button>(tool, "btnPositionNoise").PerformClick();   // ±5 pt
                // Left is read after position noise but before node noise, which converts the
                // shape and moves its nodes.
                float left = a.Left;
                Get<Button>(tool, "btnNodeNoise").PerformClick();       // ±5 % of the size
                tool.Close();
                // Clearing the selection makes the next click show the select-an-object message.
                host.App.Select();
                host.Click("btnNoise");

                Assert.InRange(left, 95, 105);
                Assert.NotEqual(100, left);
                Assert.Equal(Office.MsoShapeType.msoFreeform, a.Type);
                // Each node moves up to 5 % of 200 = 10 pt, so the top edge between nodes 1 and 2
                // can change by up to 20 pt.
                Assert.InRange(X(a, 2) - X(a, 1), 200 - 20, 200 + 20);
                Assert.NotEqual(200, X(a, 2) - X(a, 1));
                Assert.Contains("请选择对象", host.Messages);
            }
        }

        [Fact]
        public void ChainPathsMovesEachPathsStartOntoThePreviousEnd()
        {
            using (var host = new HostDriver())
            {
                Polyline(host, "L1", 100, 100, 200, 100);
                PowerPoint.Shape l2 = Polyline(host, "L2", 300, 300, 300, 400);
                PowerPoint.Shape l3 = Polyline(host, "L3", 50, 50, 80, 80);
                host.Click("button22", null, "L1", "L2", "L3");

                // L1 ends at (200,100), so L2's start moves there; as a vertical line its top-left
                // is its start.
                Assert.Equal(new[] { 200f, 100f }, new[] { l2.Left, l2.Top });
                // L2 now ends at (200,200), which becomes L3's start.
                Assert.Equal(new[] { 200f, 200f }, new[] { l3.Left, l3.Top });
            }
        }

        [Fact]
        public void CircularArrayCopiesTheShapeRoundTheSecondShapesCentre()
        {
            using (var host = new HostDriver())
            {
                host.Add("A", 90, 90, 20, 20);             // centre (100,100)
                host.Add("C", 90, 190, 20, 20, Office.MsoAutoShapeType.msoShapeOval);   // centre (100,200)
                var tool = Open<CircularArray>(host, "btnCircularArray", "A", "C");
                tool.nudCount.Value = 4;
                tool.btnOK.PerformClick();
                tool.Close();

                // The first two shapes are A and C; the rest are the copies.
                List<PowerPoint.Shape> copies = host.Slide.Shapes.Cast<PowerPoint.Shape>().Skip(2).ToList();
                // Count 4 includes the original at 0°: the copies sit at 90°, 180° and 270° on a
                // radius of 100 around (100,200).
                Assert.Equal(new[] { "200,200,90", "100,300,180", "0,200,270" },
                    copies.Select(s => $"{Math.Round(CenterX(s))},{Math.Round(CenterY(s))},{s.Rotation}"));
            }
        }

        [Fact]
        public void ShapeTweenAddsTheStepsBetweenTwoShapesWithTheSameNodeCount()
        {
            using (var host = new HostDriver())
            {
                Polyline(host, "S1", 0, 0, 40, 0, 40, 40, 0, 0);
                Polyline(host, "S2", 400, 0, 440, 0, 440, 40, 400, 0);
                var tool = Open<ShapeTween>(host, "button4", "S1", "S2");
                tool.nudSteps.Value = 3;
                tool.btnOK.PerformClick();
                tool.Close();

                // Three steps split the 400 pt gap between S1 and S2 evenly, so the steps sit at
                // 100, 200 and 300.
                Assert.Equal(new[] { 100f, 200f, 300f }, host.Slide.Shapes.Cast<PowerPoint.Shape>().Skip(2).Select(s => s.Left));
            }
        }
    }
}
