using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using MiriRen._01UI;
using MiriRen._01UI.MiriRenPages;
using PowerPointHost;
using PowerPointStandIn;
using Xunit;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen.Tests
{
    /// <summary>The forms of the first commit, driven through their own controls.</summary>
    public class FormsTests
    {
        private readonly PpApplication app = new PpApplication();
        private readonly PowerPoint.Slide slide;

        public FormsTests()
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

        private static PointF Node(PowerPoint.Shape s, int i)
        {
            dynamic p = s.Nodes[i].Points;
            return new PointF((float)p[1, 1], (float)p[1, 2]);
        }

        private List<PowerPoint.Shape> Others(params string[] names) =>
            slide.Shapes.Cast<PowerPoint.Shape>().Where(s => !names.Contains(s.Name)).ToList();

        private static T Get<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true).Single();

        [Fact]
        public void DotGrid2MakesADotForEachDarkCellOfThePicture()
        {
            string file = Path.Combine(Path.GetTempPath(), "miriren-dotgrid2.png");
            using (var bmp = new Bitmap(40, 20))
            {
                using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.Black);
                bmp.Save(file, ImageFormat.Png);
            }
            PowerPoint.Shape pic = slide.Shapes.AddPicture(file, Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue, 10, 10, 40, 20);
            pic.Name = "P";
            app.Select("P");
            var button = new RibbonButton();
            var form = new DotGrid2(button);
            form.Show();
            Get<CheckBox>(form, "cbIndependent").Checked = true;   // each dot its own shape
            Get<NumericUpDown>(form, "numDiameter").Value = 10;
            Get<Button>(form, "btnOK").PerformClick();
            form.Close();

            List<PowerPoint.Shape> dots = Others("P");
            Assert.Equal(8, dots.Count);   // 2 rows x 4 columns of 10 pt cells
            Assert.All(dots, d => Assert.InRange(d.Left + d.Width / 2, 10f, 50f));
            Assert.True(button.Enabled);
        }

        [Fact]
        public void AddShapeNodesAddsTheAskedNumberOfNodesToASegment()
        {
            PowerPoint.Shape line = Polyline("L", 0, 0, 100, 0, 100, 100);
            app.Select("L");
            var button = new RibbonButton();
            var form = new AddShapeNodes(button);
            form.Show();
            Assert.False(button.Enabled);
            Get<RadioButton>(form, "rbSingle").Checked = true;
            Get<RadioButton>(form, "rbCount").Checked = true;
            Get<ComboBox>(form, "comboBoxNodes").SelectedIndex = 0;
            Get<NumericUpDown>(form, "updownNumber").Value = 3;
            Get<Button>(form, "button1").PerformClick();
            form.Close();

            Assert.Equal(6, line.Nodes.Count);
            Assert.Equal(new[] { 0f, 25f, 50f, 75f, 100f }, Enumerable.Range(1, 5).Select(i => Node(line, i).X));
            Assert.True(button.Enabled);
        }

        [Fact]
        public void ShapeNodesChangeRebuildsTheClosedShapeFromTheGivenVertex()
        {
            PowerPoint.Shape square = Polyline("S", 0, 0, 100, 0, 100, 100, 0, 100, 0, 0);
            app.Select("S");
            var form = new ShapeNodesChange(MiriRenRibbon.markList);
            form.Show();
            Assert.Equal("闭合", Get<Label>(form, "lbIsShapeClosed").Text);
            Get<TextBox>(form, "textBox1").Text = "3";
            using (new ModalCatcher(TextWriter.Null))   // answers "执行完毕"
                Get<Button>(form, "btnChange").PerformClick();
            form.Close();

            PowerPoint.Shape rebuilt = Others("S").Single();
            Assert.Equal(new PointF(210, 100), Node(rebuilt, 1));   // vertex 3 (100,100), placed 10 pt right of S
            Assert.Equal(new PointF(110, 100), Node(rebuilt, 2));
            Assert.Equal(new PointF(110, 0), Node(rebuilt, 3));
        }

        [Fact]
        public void ShapeNodesCountAndMarkShowsTheCountAndNumbersTheVertices()
        {
            Polyline("S", 0, 0, 100, 0, 100, 100, 0, 100, 0, 0);
            app.Select("S");
            var form = new ShapeNodesCountAndMark(new List<PowerPoint.Shape>());
            form.Show();
            Assert.Equal("5", Get<Label>(form, "lbAllNodesCount").Text);
            Get<Button>(form, "btnMark").PerformClick();
            form.Close();

            List<PowerPoint.Shape> marks = Others("S");
            Assert.Equal(new[] { "1", "2", "3", "4" }, marks.Select(m => m.TextFrame2.TextRange.Text));
            Assert.Equal(new PointF(100, 100), new PointF(marks[2].Left + marks[2].Width / 2, marks[2].Top + marks[2].Height / 2));
        }

        [Fact]
        public void ConfigFormSavesAChangedSettingThatReadsBackAfterAReload()
        {
            Properties.Settings setting = Properties.Settings.Default;
            int saved = setting.longImageWidth;
            try
            {
                using (var form = new MiriRen_ConfigForm())
                {
                    form.Show();
                    var width = Get<NumericUpDown>(form, "numLongImageWidth");
                    width.Value = width.Value == 1000 ? 1200 : 1000;
                    Get<Button>(form, "btnOK").PerformClick();
                    Assert.True(form.IsDisposed || !form.Visible);
                    setting.longImageWidth = 0;   // a value only a reload can undo
                    setting.Reload();
                    Assert.Equal((int)width.Value, setting.longImageWidth);
                }
            }
            finally
            {
                setting.longImageWidth = saved;
                setting.Save();
            }
        }
    }
}
