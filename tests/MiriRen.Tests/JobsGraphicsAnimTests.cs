/*
 * Raises the ribbon jobs of the Shapes, Cut picture, Animations and Other groups through
 * HostDriver, using a fresh deck for each test. It checks the shapes, effects, selection and
 * answered messages that result. Host points the animation classes' static app fields at the
 * current PpApplication before any job runs. The helpers build auto shapes, freeform polylines,
 * two-colour PNG pictures and an SVG file in the temp folder. Tests that change saved settings put
 * them back in finally blocks. Tests that drive a form call Show and PerformClick themselves, and
 * WaitFor pumps messages while a form works.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MiriRen._02BLL;
using Microsoft.Office.Tools.Ribbon;
using Newtonsoft.Json.Linq;
using PowerPointHost;
using Xunit;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen.Tests
{
    /// <summary>Jobs of tab 1, groups Shapes (SVG to dot grid), Cut picture, Animations and Other, raised as the host raises them.</summary>
    public class JobsGraphicsAnimTests
    {
        /// <summary>
        /// Lets reflection reach private instance members; the SVG import test uses it to call the
        /// ribbon's GetShapesFromXDocument directly.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>A fresh deck; the animation classes keep the Application they first saw, other test classes set theirs.</summary>
        private static HostDriver Host(string deck = null)
        {
            var host = new HostDriver(deck);
            // The fields are static, so SetValue takes a null target. Without this, they would
            // keep the Application of whichever test ran first.
            foreach (Type t in new[] { typeof(AnimMethod), typeof(GroupAnimation0) })
                t.GetField("app", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, host.App);
            return host;
        }

        /// <summary>
        /// Takes flat x,y pairs. The first pair starts the freeform, and each later pair adds a
        /// straight corner node. So (100,300, 300,300, 300,400) gives an open polyline of two
        /// segments. An odd count of numbers throws on xy[i + 1].
        /// </summary>
        private static PowerPoint.Shape Poly(HostDriver host, string name, params float[] xy)
        {
            PowerPoint.FreeformBuilder b = host.Slide.Shapes.BuildFreeform(Office.MsoEditingType.msoEditingCorner, xy[0], xy[1]);
            for (int i = 2; i < xy.Length; i += 2) b.AddNodes(Office.MsoSegmentType.msoSegmentLine, Office.MsoEditingType.msoEditingCorner, xy[i], xy[i + 1]);
            PowerPoint.Shape s = b.ConvertToShape();
            s.Name = name;
            return s;
        }

        /// <summary>A PNG whose left 40 % and right 60 % have the two colours.</summary>
        private static string Png(string name, Color l, Color r)
        {
            // The path depends only on name, so calling again with the same name overwrites the
            // earlier file.
            string file = Path.Combine(Path.GetTempPath(), "miriren-" + name + ".png");
            using (var bmp = new Bitmap(100, 100))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The 100x100 bitmap splits at x = 40. A picture stretched to 240 pt wide
                // therefore changes colour at 96 pt from its left edge.
                g.FillRectangle(new SolidBrush(l), 0, 0, 40, 100);
                g.FillRectangle(new SolidBrush(r), 40, 0, 60, 100);
                bmp.Save(file, ImageFormat.Png);
            }
            return file;
        }

        private static PowerPoint.Shape Picture(HostDriver host, string name, float left, float top, float width, float height, Color l, Color r)
        {
            // The picture is embedded, not linked, and stretched to the given box regardless of
            // the PNG's own size.
            PowerPoint.Shape s = host.Slide.Shapes.AddPicture(Png(name, l, r), Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue, left, top, width, height);
            s.Name = name;
            return s;
        }

        /// <summary>The numbers of a motion path.</summary>
        private static double[] Numbers(string path) => path.Split(' ').Where(t => double.TryParse(t, out _)).Select(double.Parse).ToArray();

        private static List<PowerPoint.Shape> Shapes(HostDriver host) => host.Slide.Shapes.Cast<PowerPoint.Shape>().ToList();

        private static List<PowerPoint.Effect> Effects(HostDriver host) => host.Slide.TimeLine.MainSequence.Cast<PowerPoint.Effect>().ToList();

        /// <summary>
        /// Names come in the order ShapeRange gives them.
        /// </summary>
        private static string[] Selected(HostDriver host) => host.App.ActiveWindow.Selection.ShapeRange.Cast<PowerPoint.Shape>().Select(s => s.Name).ToArray();

        /// <summary>
        /// Single makes both a missing name and a duplicated name throw.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        private static void WaitFor(Func<bool> done)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            // Pumps the message loop every 10 ms so work that posts back to the UI thread can
            // finish. It gives up silently after 20 s, and the caller's assertions then report the
            // failure.
            while (!done() && clock.ElapsedMilliseconds < 20000) { Application.DoEvents(); Thread.Sleep(10); }
        }

        /// <summary>
        /// A 200x100 drawing: a red rectangle at the top level, and a blue circle and a green
        /// triangle inside one g element. The DOCTYPE is why the reader below must allow DTD
        /// parsing.
        /// </summary>
        private const string Svg = "<?xml version=\"1.0\"?><!DOCTYPE svg PUBLIC \"-//W3C//DTD SVG 1.1//EN\" \"http://www.w3.org/Graphics/SVG/1.1/DTD/svg11.dtd\">" +
            "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"200\" height=\"100\"><rect x=\"10\" y=\"10\" width=\"50\" height=\"30\" fill=\"#ff0000\"/>" +
            "<g><circle cx=\"100\" cy=\"50\" r=\"20\" fill=\"#0000ff\"/><path d=\"M120 10 L180 10 L150 60 Z\" fill=\"#00ff00\"/></g></svg>";

        private static string SvgFile()
        {
            // Fixed path, rewritten on every call.
            string file = Path.Combine(Path.GetTempPath(), "miriren-icon.svg");
            File.WriteAllText(file, Svg);
            return file;
        }

        [Fact]
        public void ImportSvgBuildsItsElementsWithTheGroupsKept()
        {
            using (var host = Host())
            {
                // what btnImportSVG_Click does with the file its dialog gives (a modal file dialog is not answered reliably under Mono)
                var settings = new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Parse, XmlResolver = null };
                // DtdProcessing.Parse lets the DOCTYPE through. The null XmlResolver keeps the
                // external DTD from being fetched.
                using (var reader = System.Xml.XmlReader.Create(SvgFile(), settings))
                    typeof(MiriRenRibbon).GetMethod("GetShapesFromXDocument", Private).Invoke(host.Ribbon, new object[] { host.Slide, System.Xml.Linq.XDocument.Load(reader) });

                PowerPoint.Shape rect = Shapes(host).Single(s => s.Type == Office.MsoShapeType.msoAutoShape);
                // The rectangle keeps the SVG's x, y, width and height as points, one to one.
                Assert.Equal(new[] { 10f, 10f, 50f, 30f }, new[] { rect.Left, rect.Top, rect.Width, rect.Height });
                PowerPoint.Shape group = Shapes(host).Single(s => s.Type == Office.MsoShapeType.msoGroup);
                Assert.Equal(2, group.GroupItems.Count);
                // The bounds are the union of the circle (x 80..120, y 30..70) and the triangle (x
                // 120..180, y 10..60): left 80, top 10, width 100, height 60.
                Assert.Equal(new[] { 80f, 10f, 100f, 60f }, new[] { group.Left, group.Top, group.Width, group.Height });
            }
        }

        [Fact]
        public void ExportSvgWritesAPathPerShapeAndNoFillForAHiddenFill()
        {
            string file = Path.Combine(Path.GetTempPath(), "miriren-export.svg");
            // Deleted first so a file left by an earlier run cannot satisfy the assertions.
            File.Delete(file);
            using (var host = Host())
            {
                host.Add("R", 100, 100, 200, 100);
                // An open two-segment polyline whose fill is hidden, to check the exported fill
                // attribute.
                Poly(host, "P", 100, 300, 300, 300, 300, 400).Fill.Visible = Office.MsoTriState.msoFalse;
                host.Add("G1", 400, 100, 50, 50);
                host.Add("G2", 500, 100, 50, 50);
                // G1 and G2 are grouped and named G, so the group is exported as one element.
                host.Slide.Shapes.Range(new[] { "G1", "G2" }).Group().Name = "G";
                // what btnExportSVG_Click does with the selection once its dialog gives the file
                SvgHelper.ExportSVG(new List<PowerPoint.Shape> { host.Shape("R"), host.Shape("P"), host.Shape("G") }, file);
            }
            // One child element per exported shape, in list order: R, P, then G.
            var paths = System.Xml.Linq.XDocument.Load(file).Root.Elements().ToList();
            Assert.Equal(3, paths.Count);
            // R, placed at 100,100 with size 200x100, is written from 21,21 with the same extent.
            // The path walks the four corners clockwise and returns to the start before Z.
            Assert.Equal("M 21 21 L 221 21 L 221 121 L 21 121 L 21 21 Z", paths[0].Attribute("d").Value.Trim());
            Assert.Equal("none", paths[1].Attribute("fill").Value);   // SVG would fill it black
            Assert.Equal(2, paths[2].Elements().Count());   // both members of the group
        }

        [Fact]
        public void EditableIconReplacesTheSvgPictureWithItsShapes()
        {
            using (var host = Host())
            {
                // The SVG file is placed as a 400x200 picture; the job is expected to replace it
                // with a single group.
                host.Slide.Shapes.AddPicture(SvgFile(), Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue, 100, 100, 400, 200).Name = "Icon";

                host.Click("btnEnditableSvg", null, "Icon");

                PowerPoint.Shape group = Assert.Single(Shapes(host));
                Assert.Equal(Office.MsoShapeType.msoGroup, group.Type);
                // Values are rounded to two places to absorb float error; the height is not
                // compared.
                Assert.Equal(new[] { 100f, 100f, 400f }, new[] { group.Left, group.Top, group.Width }.Select(v => (float)Math.Round(v, 2)));   // the stand-in's export of an SVG picture is blank: no margins
            }
        }

        [Fact]
        public void LineExpandTurnsTheStrokeIntoAFilledOutline()
        {
            bool delete = Properties.Settings.Default.deleteAfterGetSketch;
            // The outcome depends on this saved setting. Forcing it on makes the original line go,
            // so only the outline remains. The finally block restores the setting for other tests.
            Properties.Settings.Default.deleteAfterGetSketch = true;
            try
            {
                using (var host = Host())
                {
                    PowerPoint.Shape line = host.Slide.Shapes.AddLine(100, 100, 400, 100);
                    line.Name = "L";
                    line.Line.Weight = 10;

                    host.Click("btnLineExpand", null, "L");

                    PowerPoint.Shape outline = Assert.Single(Shapes(host));
                    Assert.Equal(Office.MsoShapeType.msoFreeform, outline.Type);
                    Assert.Equal(new[] { 100f, 95f, 300f, 10f }, new[] { outline.Left, outline.Top, outline.Width, outline.Height });
                }
            }
            finally
            {
                Properties.Settings.Default.deleteAfterGetSketch = delete;
            }
        }

        /// <summary>
        /// The oval spans 100..500 by 100..400. In1 (centre 300,250) and In2 (centre 215,215) lie
        /// inside the ellipse. OutCorner (centre 110,110) is inside the oval's bounding box but
        /// outside the ellipse. OutFar (centre 725,325) is beyond both.
        /// </summary>
        private static void Region(HostDriver host)
        {
            host.Add("Bound", 100, 100, 400, 300, Office.MsoAutoShapeType.msoShapeOval);
            host.Add("In1", 280, 230, 40, 40);
            host.Add("In2", 200, 200, 30, 30);
            host.Add("OutCorner", 100, 100, 20, 20);
            host.Add("OutFar", 700, 300, 50, 50);
        }

        [Fact]
        public void SelectInRegionSelectsTheShapesCentredInsideAndHidesTheBoundary()
        {
            using (var host = Host())
            {
                Region(host);
                host.Click("btnSelectShapeRegion", null, "Bound");

                // OutCorner is left out although it lies inside the boundary's rectangle, so the
                // test is made against the oval's outline.
                Assert.Equal(new[] { "In1", "In2" }, Selected(host));
                Assert.Equal(Office.MsoTriState.msoFalse, host.Shape("Bound").Visible);
            }
        }

        [Fact]
        public void DeleteOutsideDeletesTheShapesCentredOutsideTheLastShape()
        {
            using (var host = Host())
            {
                Region(host);
                // The last selected shape is the boundary: OutCorner and OutFar go and In1 stays.
                // In2 is not selected and stays as well.
                host.Click("btnDeleteOuterShape", null, "In1", "OutCorner", "OutFar", "Bound");
                host.Slide.Shapes.AddTextbox(Office.MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 200, 50).Name = "T";
                // With a text box as the last shape, nothing is deleted and the message is shown
                // instead.
                host.Click("btnDeleteOuterShape", null, "In1", "T");

                Assert.Equal(new[] { "Bound", "In1", "In2", "T" }, Shapes(host).Select(s => s.Name));   // a text box boundary stops at its message
                Assert.Contains("边界形状不是矢量图形", host.Messages);
            }
        }

        [Fact]
        public void MirrorCopyPlacesTheCopiesAcrossTheLastShape()
        {
            // button → copies' left,top (A: 100,100 50x80; mirror centre 300,200; custom: the line x = 300)
            var expected = new Dictionary<string, float[]>
            {
                { "btnMirrorLeftRight", new[] { 450f, 100f } }, { "btnMirrorUpDown", new[] { 100f, 220f } },
                { "btnMirrorFour", new[] { 450f, 100f, 100f, 220f, 450f, 220f } }, { "btnMirrorCenter", new[] { 450f, 220f } },
                { "btnMirrorCustom", new[] { 450f, 100f } },
            };
            // Worked example for A (100,100, 50x80) and mirror centre 300,200: the left-right left
            // is 2 * 300 - (100 + 50) = 450, and the up-down top is 2 * 200 - (100 + 80) = 220.
            foreach (var job in expected)
            {
                using (var host = Host())
                {
                    host.Add("A", 100, 100, 50, 80, Office.MsoAutoShapeType.msoShapeRightTriangle);
                    host.Add("M", 290, 190, 20, 20, Office.MsoAutoShapeType.msoShapeOval);
                    host.Slide.Shapes.AddLine(300, 50, 300, 400).Name = "L";

                    // The last selected shape sets the mirror: the small oval's centre for most
                    // jobs, and the line x = 300 for the custom one.
                    host.Click(job.Key, null, "A", job.Key == "btnMirrorCustom" ? "L" : "M");

                    // Copies keep the default auto-shape name, while the original is named A, so
                    // only the copies match.
                    var copies = Shapes(host).Where(s => s.Name.StartsWith("Right Triangle")).ToList();
                    Assert.Equal(job.Value, copies.SelectMany(s => new[] { s.Left, s.Top }).Select(v => (float)Math.Round(v, 2)));
                    // A mirror through the centre point equals a half turn, so only that job's
                    // copy has rotation 180.
                    Assert.Equal(job.Key == "btnMirrorCenter" ? 180f : 0f, copies[0].Rotation);
                }
            }
        }

        [Fact]
        public void IntersectAndSubtractMergeEachShapeWithACopyOfTheLast()
        {
            foreach (string button in new[] { "btnIntersect", "btnSubstract" })
            {
                using (var host = Host())
                {
                    host.Add("A", 100, 100, 100, 100);
                    host.Add("B", 300, 100, 100, 100);
                    // T is last, so each of A and B is merged with a copy of it; the original T
                    // stays, as checked below.
                    host.Add("T", 150, 150, 200, 20);
                    host.Click(button, null, "A", "B", "T");

                    var merged = Shapes(host).Where(s => s.Type == Office.MsoShapeType.msoFreeform).ToList();
                    Assert.Equal(2, merged.Count);
                    // A (100..200) meets the bar (x 150..350, y 150..170) in x 150..200, y
                    // 150..170, which gives 150, 150, 50, 20.
                    if (button == "btnIntersect") Assert.Equal(new[] { 150f, 150f, 50f, 20f }, new[] { merged[0].Left, merged[0].Top, merged[0].Width, merged[0].Height });
                    else Assert.Equal(9, merged[0].Nodes.Count);   // the square notched by the bar
                    Assert.NotNull(host.Shape("T"));
                }
            }
            using (var host = Host())
            {
                host.Slide.Shapes.AddLine(0, 0, 100, 100).Name = "L1";
                host.Slide.Shapes.AddLine(0, 100, 100, 0).Name = "L2";
                host.Click("btnIntersect", null, "L1", "L2");   // nothing that merges
                // Carriage returns are removed so the comparison does not depend on the platform's
                // line ending.
                Assert.Equal("[MessageBox] : 请选择多个形状，前 N-1 个形状作为经典布尔运算中的第一个形状\n", host.Messages.Replace("\r", ""));
            }
        }

        [Fact]
        public void CrossingPointsMarksEachCrossingWithAGroupedDot()
        {
            using (var host = Host())
            {
                host.Add("A", 100, 100, 100, 100);
                host.Add("B", 150, 150, 100, 100);
                host.Slide.Shapes.AddLine(50, 120, 300, 120).Name = "L";

                host.Click("btnCrossPoint", null, "A", "B", "L");

                Assert.Contains("共找到 4个交点", host.Messages);
                PowerPoint.Shape group = Shapes(host).Single(s => s.Type == Office.MsoShapeType.msoGroup);
                Assert.Equal(4, group.GroupItems.Count);
                // The four crossings are (100,120), (200,120), (200,150) and (150,200). With 8 pt
                // dots centred on them, the group spans 96..204 by 116..204: width 108, height 88.
                Assert.Equal(new[] { 96f, 116f, 108f, 88f }, new[] { group.Left, group.Top, group.Width, group.Height });
            }
        }

        [Fact]
        public void LowPolyCoversThePictureWithTrianglesInItsColours()
        {
            using (var host = Host())
            {
                Picture(host, "P", 100, 100, 240, 160, Color.Red, Color.Blue);
                host.Click("btnCreatLowPolyTriangle", null, "P");

                PowerPoint.Shape group = Shapes(host).Single(s => s.Type == Office.MsoShapeType.msoGroup);
                Assert.Equal(new[] { 100f, 100f, 240f, 160f }, new[] { group.Left, group.Top, group.Width, group.Height });
                var items = group.GroupItems.Cast<PowerPoint.Shape>().ToList();
                Assert.Equal(288, items.Count);   // 12 x 12 cells, two triangles each
                // Office packs RGB as R + G*256 + B*65536, so 0xFF is pure red and 0xFF0000 is
                // pure blue.
                Assert.Equal(0xFF, items.OrderBy(s => s.Left).First().Fill.ForeColor.RGB);             // red on the left
                Assert.Equal(0xFF0000, items.OrderBy(s => s.Left).Last().Fill.ForeColor.RGB);          // blue on the right
            }
        }

        [Fact]
        public void DotGridFormsPutDotsOnTheDarkPartOfThePicture()
        {
            foreach (string button in new[] { "spbDotGrid", "btnDotGrid2" })
            {
                using (var host = Host())
                {
                    Picture(host, "P", 100, 100, 100, 100, Color.Black, Color.White);
                    host.Dispose();   // the form is driven here, not closed by the host's answering
                    host.App.Select("P");
                    // Raised directly, without Settle, so the form stays open for the test to
                    // drive.
                    Program.Raise(host.Control(button), null);
                    // Exactly one form of either type must be open.
                    Form form = Application.OpenForms.Cast<Form>().Single(f => f is DotGrid || f is DotGrid2);
                    Find<NumericUpDown>(form, "numDiameter").Value = 20;
                    Find<CheckBox>(form, "cbIndependent").Checked = button == "btnDotGrid2";
                    Find<Button>(form, "btnOK").PerformClick();
                    // OK comes back enabled once the work has finished.
                    WaitFor(() => Find<Button>(form, "btnOK").Enabled);
                    // DotGrid has its own exit button; the other form is simply closed.
                    if (form is DotGrid) Find<Button>(form, "btnExit").PerformClick(); else form.Close();
                    Assert.True(host.Control(button).Enabled);

                    // 5 x 5 cells of 20 pt, the left two columns dark: ten dots of full size at the left
                    var dots = Shapes(host).Where(s => s.Name != "P").ToList();
                    // 100 / 20 gives 5 x 5 cells, and the black part (0..40) covers two columns: 2
                    // x 5 = 10 separate dots.
                    if (button == "btnDotGrid2") Assert.Equal(10, dots.Count);
                    else Assert.Equal(new[] { 100f, 100f, 40f, 100f }, new[] { dots[0].Left, dots[0].Top, dots[0].Width, dots[0].Height });
                    // A tolerance of 1 pt allows for rounding of the dot outlines.
                    Assert.Equal(100f, dots.Min(s => s.Left), 1);
                    Assert.Equal(140f, dots.Max(s => s.Left + s.Width), 1);
                }
            }
        }

        [Fact]
        public void CutMakesRowsTimesColumnsPiecesOfPicturesAndShapes()
        {
            var settings = Properties.Settings.Default;
            int rows = settings.cutRowsCount, columns = settings.cutColumnsCount, backup = settings.cutPicBackupOption;
            try
            {
                using (var host = Host())
                {
                    // the boxes show the saved counts from the start (RibbonLoad)
                    Assert.Equal(rows.ToString(), ((RibbonComboBox)host.Control("cmbRows")).Text);
                    Assert.Equal(columns.ToString(), ((RibbonComboBox)host.Control("cmbColumns")).Text);
                    // With a text, Click raises TextChanged, as typing in the combo box would.
                    host.Click("cmbRows", "2");
                    host.Click("cmbColumns", "x");   // not a number: the saved count comes back
                    Assert.Equal(columns.ToString(), ((RibbonComboBox)host.Control("cmbColumns")).Text);
                    host.Click("cmbColumns", "3");
                    // With the Hide option, the original picture is kept but hidden, as checked at
                    // the end.
                    settings.cutPicBackupOption = (int)BackupOption.Hide;
                    Picture(host, "P", 100, 100, 240, 160, Color.Red, Color.Blue);
                    host.Add("O", 400, 100, 300, 100, Office.MsoAutoShapeType.msoShapeOval);

                    host.Click("btnCutShape", null, "P", "O");

                    var pieces = Shapes(host).Where(s => s.Name.StartsWith("P_")).ToList();
                    // 240 / 3 = 80 wide and 160 / 2 = 80 high, giving lefts 100, 180, 260 and tops
                    // 100, 180, row by row.
                    Assert.Equal(new[] { 100f, 180f, 260f, 100f, 180f, 260f }, pieces.Select(s => (float)Math.Round(s.Left, 2)));
                    Assert.Equal(new[] { 100f, 100f, 100f, 180f, 180f, 180f }, pieces.Select(s => (float)Math.Round(s.Top, 2)));
                    Assert.All(pieces, s => Assert.Equal(80f, s.Width, 2));
                    // The oval is cut into 6 freeform pieces as well.
                    Assert.Equal(6, Shapes(host).Count(s => s.Type == Office.MsoShapeType.msoFreeform));
                    // Six picture pieces plus six oval pieces are left selected.
                    Assert.Equal(12, Selected(host).Length);
                    Assert.Equal(Office.MsoTriState.msoFalse, host.Shape("P").Visible);
                }
            }
            finally
            {
                settings.cutRowsCount = rows;
                settings.cutColumnsCount = columns;
                settings.cutPicBackupOption = backup;
                // Save writes the restored counts so later runs start from them.
                settings.Save();
                // The ribbon lives as long as the process, so its combo boxes are set back through
                // a new driver.
                using (var host = new HostDriver())
                {
                    host.Click("cmbRows", rows.ToString());
                    host.Click("cmbColumns", columns.ToString());
                }
            }
        }

        /// <summary>A, B and C with a fade, a fly and a zoom.</summary>
        private static void Animated(HostDriver host)
        {
            // A, B and C get effects in that order; later tests rely on that order.
            var seq = host.Slide.TimeLine.MainSequence;
            seq.AddEffect(host.Add("A", 100, 100, 100, 100), PowerPoint.MsoAnimEffect.msoAnimEffectFade);
            seq.AddEffect(host.Add("B", 300, 100, 100, 100), PowerPoint.MsoAnimEffect.msoAnimEffectFly);
            seq.AddEffect(host.Add("C", 500, 300, 50, 50), PowerPoint.MsoAnimEffect.msoAnimEffectZoom);
        }

        [Fact]
        public void AnimationTimingFormSpacesTheEffectsByTheStep()
        {
            using (var host = Host())
            {
                Animated(host);
                host.Click("btnAnimTiming");   // its default button applies start 0, step 0.2

                Assert.Contains("[Form] 动画序列化", host.Messages);
                // Rounded to three places to absorb float error in the delays.
                Assert.Equal(new[] { 0f, 0.2f, 0.4f }, Effects(host).Select(e => (float)Math.Round(e.Timing.TriggerDelayTime, 3)));
                // The third effect starts with the previous one.
                Assert.Equal(PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious, Effects(host)[2].Timing.TriggerType);
                Assert.True(host.Control("btnAnimTiming").Enabled);   // back on when the form closed
            }
        }

        [Fact]
        public void GroupKeepingAnimationsGroupsTheShapesAndTheirEffectsFollow()
        {
            using (var host = Host())
            {
                Animated(host);
                host.Click("btnAnimGroup", null, "A", "B");

                // The job leaves the deck with a single slide.
                Assert.Equal(1, host.App.ActivePresentation.Slides.Count);
                PowerPoint.Shape group = Shapes(host).Single(s => s.Type == Office.MsoShapeType.msoGroup);
                var items = group.GroupItems.Cast<PowerPoint.Shape>().ToList();
                Assert.Equal(new[] { "A", "B" }, items.Select(s => s.Name));
                // The effects now target the group's members, in their old order, and C's effect
                // is unchanged.
                Assert.Equal(new[] { items[0].Id, items[1].Id, host.Shape("C").Id }, Effects(host).Select(e => e.Shape.Id));
            }
        }

        [Fact]
        public void GroupKeepingAnimationsGroupsShapesOnASlideWithoutAnimations()
        {
            using (var host = Host())
            {
                host.Add("A", 100, 100, 100, 100);
                host.Add("B", 300, 100, 100, 100);
                host.Click("btnAnimGroup", null, "A", "B");   // the slide XML has no p:timing

                // The job still reports that it is done when the slide has no timing data.
                Assert.Contains("完成", host.Messages);
                PowerPoint.Shape group = Assert.Single(Shapes(host));
                Assert.Equal(new[] { "A", "B" }, group.GroupItems.Cast<PowerPoint.Shape>().Select(s => s.Name));
            }
        }

        [Fact]
        public void MotionPathWithRotationTurnsThePathByEachStep()
        {
            using (var host = Host())
            {
                for (int i = 1; i <= 3; i++) host.Add("S" + i, 100 * i, 100, 20, 20, Office.MsoAutoShapeType.msoShapeOval);
                // The text "0 90" gives the first and last turn, so S1, S2 and S3 are turned by
                // 0°, 45° and 90°.
                host.Add("Path", 300, 200, 192, 108).TextFrame2.TextRange.Text = "0 90";

                host.Click("btnShp2PathAnimWithR", null, "S1", "S2", "S3", "Path");

                var paths = Effects(host).Select(e => Numbers(e.Behaviors[1].MotionEffect.Path)).ToList();
                Assert.Equal(new[] { 0, 0, 0.2, 0, 0.2, 0.2 }, paths[0].Take(6));                    // 192 / 960, 108 / 540
                Assert.Equal(new[] { 0, 0, 0, 0.3556 }, paths[2].Take(4).Select(v => Math.Round(v, 4)));   // turned by 90°: 192 / 540 downwards
                // At 45°, the 192 pt step becomes 135.76 pt across and 135.76 pt down: 135.76 /
                // 960 = 0.1414 and 135.76 / 540 = 0.2514.
                Assert.Equal(new[] { 0.1414, 0.2514 }, paths[1].Skip(2).Take(2).Select(v => Math.Round(v, 4)));   // 45°
                // The path shape itself is left unturned.
                Assert.Equal(0f, host.Shape("Path").Rotation);
            }
        }

        [Fact]
        public void WipeButtonsAddWipesInTurnOrTogether()
        {
            foreach (string button in new[] { "btnWipe_TimeSuccessively", "btnWipeExit_TimeSuccessively", "btnWipe_TimeRandom", "btnWipeExit_TimeRandom" })
            {
                using (var host = Host())
                {
                    Poly(host, "Poly", 100, 100, 300, 100, 300, 200);
                    host.Slide.Shapes.AddLine(400, 300, 400, 100).Name = "L";
                    host.Click(button, null, "Poly", "L");

                    var effects = Effects(host);
                    bool successively = button.EndsWith("Successively");
                    // Only the in-turn jobs split the polyline, so they add one more effect than
                    // the random ones.
                    Assert.Equal(successively ? 3 : 2, effects.Count);   // the polyline split into its two segments
                    Assert.All(effects, e => Assert.Equal(MsoWipe(button), e.Exit));
                    // The gaps of 1.75 s and 0.875 s are in the 2:1 ratio of the first two
                    // segments' lengths, 200 pt and 100 pt.
                    Assert.Equal(successively ? new[] { 0f, 1.75f, 2.625f } : new[] { 0f, 0f }, effects.Select(e => e.Timing.TriggerDelayTime));
                    Assert.Equal(PowerPoint.MsoAnimDirection.msoAnimDirectionDown, effects.Last().EffectParameters.Direction);   // L drawn upwards
                    // The polyline is removed only when it has been split into segments.
                    Assert.Equal(successively, !Shapes(host).Any(s => s.Name == "Poly"));
                }
            }
        }

        private static Office.MsoTriState MsoWipe(string button) => button.Contains("Exit") ? Office.MsoTriState.msoTrue : Office.MsoTriState.msoFalse;

        [Fact]
        public void FlyFromAllAroundFliesEachShapeInFromItsSide()
        {
            using (var host = Host())
            {
                // Mid is centred on the middle of the 960x540 slide, and the others lie to its
                // west, east, north and south.
                host.Add("Mid", 440, 250, 80, 40);
                host.Add("West", 100, 250, 80, 40);
                host.Add("East", 780, 250, 80, 40);
                host.Add("North", 440, 50, 80, 40);
                host.Add("South", 440, 450, 80, 40);
                host.Click("button5", null, "Mid", "West", "East", "North", "South");   // default answer: Yes, pseudo 3D

                var effects = Effects(host);
                // The middle shape zooms instead of flying in.
                Assert.Equal(PowerPoint.MsoAnimEffect.msoAnimEffectZoom, effects[0].EffectType);
                Assert.Equal(new[] { PowerPoint.MsoAnimDirection.msoAnimDirectionLeft, PowerPoint.MsoAnimDirection.msoAnimDirectionRight,
                    PowerPoint.MsoAnimDirection.msoAnimDirectionUp, PowerPoint.MsoAnimDirection.msoAnimDirectionDown },
                    effects.Skip(1).Select(e => e.EffectParameters.Direction).ToArray());
                // Each shape that flies in also carries a full 360° rotation behaviour.
                Assert.All(effects.Skip(1), e => Assert.Contains(e.Behaviors.Cast<PowerPoint.AnimationBehavior>(), b => b.Type == PowerPoint.MsoAnimType.msoAnimTypeRotation && b.RotationEffect.By == 360));
            }
        }

        [Fact]
        public void TweenButtonsOfBothTabsMoveTheFirstHalfOntoTheSecond()
        {
            foreach (string button in new[] { "btnTweenAnim1", "btnTweenAnim2" })
            {
                using (var host = Host())
                {
                    host.Add("A", 100, 250, 80, 40);
                    host.Add("B", 500, 250, 160, 40);
                    host.Click(button, null, "A", "B");

                    var effects = Effects(host);
                    PowerPoint.Effect path = effects.Single(e => e.EffectType == PowerPoint.MsoAnimEffect.msoAnimEffectPathRight);
                    var props = path.Behaviors.Cast<PowerPoint.AnimationBehavior>().Where(b => b.Type == PowerPoint.MsoAnimType.msoAnimTypeProperty).ToList();
                    // Besides the motion, only the width is animated, from 80 to B's 160.
                    Assert.Equal(PowerPoint.MsoAnimProperty.msoAnimWidth, Assert.Single(props).PropertyEffect.Property);
                    if (button == "btnTweenAnim1")
                    {
                        Assert.Equal("A", path.Shape.Name);
                        Assert.Equal("M 0 0 L 0.458 0.000", path.Behaviors[1].MotionEffect.Path);   // (580 - 140) / 960
                        // In the first tab's job, A moves onto B and B is hidden.
                        Assert.Equal(Office.MsoTriState.msoFalse, host.Shape("B").Visible);
                    }
                    else
                    {
                        Assert.Equal("B", path.Shape.Name);
                        // In the second tab's job, B moves from A's place back to its own.
                        Assert.Equal("M -0.458 0.000 L 0 0", path.Behaviors[1].MotionEffect.Path);
                        Assert.Equal(Office.MsoTriState.msoTrue, effects[0].Exit);   // A leaves
                    }
                }
            }
        }

        [Fact]
        public void FrameAnimationShowsEachShapeForATenthOfASecondAndKeepsTheLast()
        {
            using (var host = Host())
            {
                host.Add("F1", 100, 100, 50, 50);
                host.Add("F2", 100, 100, 50, 50);
                host.Add("F3", 100, 100, 50, 50);
                host.Click("btnFrameAnim", null, "F1", "F2", "F3");

                var effects = Effects(host);
                Assert.Equal(new[] { "F1", "F2", "F3" }, effects.Select(e => e.Shape.Name));
                // Rounded to three places; each frame starts 0.09 s after the one before.
                Assert.Equal(new[] { 0f, 0.09f, 0.18f }, effects.Select(e => (float)Math.Round(e.Timing.TriggerDelayTime, 3)));
                Assert.Equal(new[] { 2, 2, 1 }, effects.Select(e => e.Behaviors.Count));   // the last frame is not hidden
                foreach (PowerPoint.Effect frame in effects.Take(2))
                {
                    PowerPoint.AnimationBehavior hide = frame.Behaviors[2];
                    Assert.Equal(PowerPoint.MsoAnimProperty.msoAnimVisibility, hide.SetEffect.Property);
                    Assert.Equal("hidden", hide.SetEffect.To);
                    // Each frame is hidden 0.099 s after its own start, while the next frame
                    // appears 0.09 s after that start.
                    Assert.Equal(0.099f, hide.Timing.TriggerDelayTime, 3);
                }
            }
        }

        [Fact]
        public void RemoveOrphanEffectsDeletesTheEffectsOfShapesThatAreGone()
        {
            // PpApplication saves decks as JSON, so the file can be edited below.
            string deck = Path.Combine(Path.GetTempPath(), "miriren-orphan.json");
            using (var host = Host())
            {
                Animated(host);
                host.App.Save(deck);
            }
            JObject json = JObject.Parse(File.ReadAllText(deck));
            json["Slides"][0]["TimeLine"]["MainSequence"][1]["ShapeId"] = 99;   // B's fly targets no shape
            File.WriteAllText(deck, json.ToString());
            using (var host = Host(deck))
            {
                host.Click("btnCheckSeq");

                // Only the effect whose shape id matches no shape is removed.
                Assert.Equal(new[] { "A", "C" }, Effects(host).Select(e => e.Shape.Name));
            }
        }

        [Fact]
        public void MoveEffectsMovesTheSelectedShapesEffectsAfterTheTarget()
        {
            using (var host = Host())
            {
                Animated(host);
                host.Click("btnMoveEffect", null, "C");   // default: after the first effect

                Assert.Contains("[Form] 移动动画", host.Messages);
                // C's effect is moved after A's, and B's moves down one place.
                Assert.Equal(new[] { "A", "C", "B" }, Effects(host).Select(e => e.Shape.Name));
            }
        }

        [Fact]
        public void QQAvatarInsertsTheCachedPhoto()
        {
            // A photo is placed in the QQ photos folder under the number the form is given.
            string cached = Path.Combine(MyAssembly.GetFolder.QQPhotos(), "12345678.png");
            File.Copy(Png("qq", Color.Red, Color.Red), cached, true);
            try
            {
                using (var host = Host())
                {
                    var form = new QQPhotoGeter((RibbonButton)host.Control("btnGetQQPhoto"));   // as the handler makes it
                    form.Show();
                    Find<TextBox>(form, "txtQQ").Text = "12345678";
                    Find<Button>(form, "btnGet").PerformClick();
                    form.Close();

                    // The inserted picture is named QQ followed by the number.
                    Assert.Equal("QQ12345678", Assert.Single(Shapes(host)).Name);
                }
            }
            finally
            {
                // Removed even when an assertion fails, so later runs start without it.
                File.Delete(cached);
            }
        }

        [Fact]
        public void WeChatImagesDownloadsEachAddressAndInsertsIt()
        {
            // Derived from the tick count so the port differs between runs.
            int port = 39000 + Environment.TickCount % 1000;
            string url = "http://127.0.0.1:" + port + "/a.png";
            using (var host = Host())
            using (var server = new HttpListener())
            {
                byte[] png = File.ReadAllBytes(Png("wx", Color.Blue, Color.Blue));
                server.Prefixes.Add("http://127.0.0.1:" + port + "/");
                server.Start();
                // The listener answers one request only, with the PNG's bytes.
                server.BeginGetContext(r => { var c = server.EndGetContext(r); c.Response.OutputStream.Write(png, 0, png.Length); c.Response.Close(); }, null);

                var form = new FrmWxImageGeter((RibbonButton)host.Control("btnGetWxImages"));
                form.Show();
                Find<TextBox>(form, "txtUrls").Text = url;
                Find<Button>(form, "btnGet").PerformClick();
                form.Close();

                Assert.Equal(Office.MsoShapeType.msoPicture, Assert.Single(Shapes(host)).Type);
                // The cache file name is the lowercase hex MD5 of the URL's UTF-8 bytes, followed
                // by .png.
                string name = BitConverter.ToString(System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(url))).Replace("-", "").ToLower();
                string cached = Path.Combine(MyAssembly.GetFolder.GetCacheSubFolder("WxImages"), name + ".png");
                Assert.True(File.Exists(cached));   // the next time it comes from the cache
                File.Delete(cached);
            }
        }

        [Fact]
        public void WeChatLoginOpensTheLoginFormAndClosingItFetchesNothing()
        {
            using (var host = Host())
            {
                host.Click("btnGetWxIcons");   // the QR code comes from wx.qq.com: not reached here

                Assert.Contains("[Form] 自定义登录", host.Messages);
                // Closing the login form leaves no login form open, and nothing is inserted.
                Assert.False(Application.OpenForms.OfType<FrmWxPhotoGeter>().Any());
                Assert.Empty(Shapes(host));
            }
        }
    }
}
