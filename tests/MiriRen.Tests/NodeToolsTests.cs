using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using PowerPointStandIn;
using Xunit;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen.Tests
{
    public class NodeToolsTests
    {
        private readonly PpApplication app = new PpApplication();
        private readonly PowerPoint.Slide slide;

        public NodeToolsTests()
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

        private PowerPoint.Shape Rect(string name, float left, float top, float width, float height)
        {
            PowerPoint.Shape s = slide.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, left, top, width, height);
            s.Name = name;
            return s;
        }

        private static List<float[]> Nodes(PowerPoint.Shape s)
        {
            var list = new List<float[]>();
            for (int i = 1; i <= s.Nodes.Count; i++)
            {
                dynamic p = s.Nodes[i].Points;
                list.Add(new float[] { (float)p[1, 1], (float)p[1, 2] });
            }
            return list;
        }

        private static T Get<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true).Single();

        private static void Click(Form f, string name) => Get<Button>(f, name).PerformClick();

        [Fact]
        public void AlignShapeNodesTopAlignsTheNodesInTheRange()
        {
            PowerPoint.Shape line = Polyline("L", 0, 0, 50, 30, 100, 10);
            app.Select("L");
            var button = new RibbonButton();
            var form = new AlignShapeNodes(button);
            form.Show();
            Assert.False(button.Enabled);
            Get<NumericUpDown>(form, "numFrom").Value = 2;
            Click(form, "btnTop");
            form.Close();

            List<float[]> n = Nodes(line);
            Assert.Equal(new[] { 0f, 0f }, n[0]);
            Assert.Equal(new[] { 50f, 10f }, n[1]);
            Assert.Equal(new[] { 100f, 10f }, n[2]);
            Assert.True(button.Enabled);
        }

        [Fact]
        public void ReduceNodesCallsTheMethodWithTheDialogsValues()
        {
            object[] got = null;
            var button = new RibbonButton();
            ReduceNodes.Open(button, (a, d, dis, ang, opt) => got = new object[] { a, d, dis, ang, opt });
            Form form = Application.OpenForms.OfType<ReduceNodes>().Single();
            Get<NumericUpDown>(form, "numAccuracy").Value = 2;
            Get<NumericUpDown>(form, "numDistance").Value = 20;
            Get<NumericUpDown>(form, "numAngle").Value = 45;
            Get<ComboBox>(form, "cmbAngleOption").SelectedIndex = 1;
            Click(form, "btnOK");

            Assert.Equal(new object[] { 2.0, true, 20.0, 45.0, "line" }, got);
            Assert.True(form.IsDisposed);
            Assert.True(button.Enabled);
        }

        [Fact]
        public void DeleteCertainNodeDeletesTheNumberedNode()
        {
            PowerPoint.Shape line = Polyline("L", 0, 0, 10, 5, 20, 0, 30, 5);
            app.Select("L");
            var form = new DeleteCertainNode(new RibbonButton());
            form.Show();
            Get<NumericUpDown>(form, "numIndex").Value = 2;
            Click(form, "btnOK");
            form.Close();

            List<float[]> n = Nodes(line);
            Assert.Equal(3, n.Count);
            Assert.Equal(new[] { 20f, 0f }, n[1]);
        }

        [Fact]
        public void FrmSplitLineEqualityStoresTheCountAndReturnsOK()
        {
            int saved = Properties.Settings.Default.splitLineEqualityCount;
            var form = new FrmSplitLineEquality(new List<PowerPoint.Shape> { Polyline("L", 0, 0, 100, 0) });
            try
            {
                form.Show();
                Get<NumericUpDown>(form, "numCount").Value = 5;
                Click(form, "btnOK");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(5, Properties.Settings.Default.splitLineEqualityCount);
            }
            finally
            {
                form.Close();
                Properties.Settings.Default.splitLineEqualityCount = saved;
                Properties.Settings.Default.Save();
            }
        }

        [Fact]
        public void RoundCornerToolReplacesTheRectangleByARoundedFreeform()
        {
            Rect("R", 100, 100, 200, 100);
            app.Select("R");
            var form = new RoundCornerTool(new RibbonButton());
            form.Show();
            Get<NumericUpDown>(form, "numRadius").Value = 1;
            Click(form, "btnOK");
            form.Close();

            PowerPoint.Shape s = Assert.Single(slide.Shapes.Cast<PowerPoint.Shape>());
            Assert.NotEqual("R", s.Name);
            Assert.Equal(Office.MsoShapeType.msoFreeform, s.Type);
            List<float[]> n = Nodes(s);
            Assert.DoesNotContain(n, p => Math.Abs(p[0] - 100) < 0.01 && Math.Abs(p[1] - 100) < 0.01); // corner cut
            Assert.Contains(n, p => Math.Abs(p[0] - 100 - 28.35) < 0.1 && Math.Abs(p[1] - 100) < 0.1); // arc starts 1 cm along the edge
        }

        [Fact]
        public void RegularPolygonDrawsThePolygonWithTheChosenSides()
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.OfType<RegularPolygon>().FirstOrDefault();
                if (f == null) return;
                timer.Stop();
                Get<NumericUpDown>(f, "numSides").Value = 5;
                Click(f, "btnOK");
            };
            timer.Start();
            RegularPolygon.OnClick();
            timer.Dispose();

            PowerPoint.Shape s = Assert.Single(slide.Shapes.Cast<PowerPoint.Shape>());
            var corners = Nodes(s).Select(p => new { X = Math.Round(p[0], 2), Y = Math.Round(p[1], 2) }).Distinct().ToList();
            Assert.Equal(5, corners.Count);
            Assert.All(corners, p => Assert.Equal(100, Math.Sqrt((p.X - 100) * (p.X - 100) + (p.Y - 100) * (p.Y - 100)), 1));
        }

        [Fact]
        public void FrmAddCenterCircleDrawsThePreviewAroundTheSelectedShapesCentre()
        {
            Rect("R", 100, 50, 200, 100);
            app.Select("R");
            var form = new FrmAddCenterCircle(app);
            form.Show();
            Get<NumericUpDown>(form, "numRadius").Value = 2.54m; // 72 pt
            Click(form, "btnOK");
            form.Close();

            Assert.Equal(DialogResult.OK, form.DialogResult);
            PowerPoint.Shape c = Assert.Single(form.PreviewShapes);
            Assert.Equal(Office.MsoAutoShapeType.msoShapeOval, c.AutoShapeType);
            Assert.Equal(128, c.Left, 2);
            Assert.Equal(28, c.Top, 2);
            Assert.Equal(144, c.Width, 2);
            Assert.Equal(144, c.Height, 2);
            Assert.Equal(2, slide.Shapes.Count);
        }

        [Fact]
        public void NoiseToolMovesNodesAndPosition()
        {
            PowerPoint.Shape r = Rect("R", 100, 100, 200, 100);
            List<float[]> before = Nodes(r);
            app.Select("R");
            var form = new NoiseTool(app.ActiveWindow.Selection);
            form.Show();
            Get<NumericUpDown>(form, "numNodePercent").Value = 10;
            Click(form, "btnNodeNoise");
            List<float[]> after = Nodes(r);
            float left = r.Left;
            Click(form, "btnPositionNoise");
            form.Close();

            Assert.Equal(Office.MsoShapeType.msoFreeform, r.Type);
            Assert.Equal(before.Count, after.Count);
            Assert.Contains(Enumerable.Range(0, before.Count), i => before[i][0] != after[i][0] || before[i][1] != after[i][1]);
            Assert.All(Enumerable.Range(0, before.Count), i => Assert.InRange(Math.Abs(after[i][0] - before[i][0]), 0, 20));
            Assert.NotEqual(left, r.Left);
        }
    }
}
