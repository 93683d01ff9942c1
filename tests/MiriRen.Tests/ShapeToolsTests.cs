using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using MiriRen._02BLL;
using PowerPointStandIn;
using Xunit;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace MiriRen.Tests
{
    public class ShapeToolsTests
    {
        private readonly PpApplication app = new PpApplication();
        private Slide Slide => (Slide)app.ActiveWindow.View.Slide;

        private Shape Rect(string name, float left, float top, float width, float height)
        {
            Shape s = Slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, left, top, width, height);
            s.Name = name;
            return s;
        }

        private void Start(params string[] selected)
        {
            app.Select(selected);
            new ThisAddIn(new ApplicationFactory(), app).OnStartup();
        }

        /// <summary>Answers the next modal form of type T (opened by ShowDialog) with <paramref name="answer"/>.</summary>
        private static void WhenShown<T>(Action<T> answer) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = System.Windows.Forms.Application.OpenForms.OfType<T>().FirstOrDefault();
                if (form == null) return;
                timer.Stop();
                answer(form);
            };
            timer.Start();
        }

        [Fact]
        public void SuperGradientFillsTheSelectionWithTheStopsAndAngle()
        {
            Shape a = Rect("A", 100, 100, 200, 100);
            Start("A");
            var button = new RibbonButton();
            var form = new SuperGradient(button);
            form.Show();
            form.btnAddStop.PerformClick();
            form.stopColors[2].BackColor = Color.Red;
            form.stopPositions[2].Value = 40;
            form.nudAngle.Value = 45;
            form.btnOK.PerformClick();
            form.Close();

            Assert.Equal(MsoFillType.msoFillGradient, a.Fill.Type);
            Assert.Equal(3, a.Fill.GradientStops.Count);
            Assert.Equal(255, a.Fill.GradientStops[2].Color.RGB);
            Assert.Equal(0.4f, a.Fill.GradientStops[2].Position, 3);
            Assert.Equal(45f, a.Fill.GradientAngle, 3);
            Assert.True(button.Enabled);
        }

        [Fact]
        public void CircularArrayPlacesRotatedCopiesAroundTheSecondShape()
        {
            Rect("A", 100, 100, 20, 20);
            Rect("C", 200, 100, 20, 20);
            Start("A", "C");
            var form = new CircularArray(new RibbonButton());
            form.Show();
            form.nudCount.Value = 4;
            form.btnOK.PerformClick();
            form.Close();

            Assert.Equal(5, Slide.Shapes.Count);
            Shape first = Slide.Shapes[3];
            Assert.Equal(200f, first.Left, 2);
            Assert.Equal(0f, first.Top, 2);
            Assert.Equal(90f, first.Rotation, 2);
            Shape third = Slide.Shapes[5];
            Assert.Equal(200f, third.Left, 2);
            Assert.Equal(200f, third.Top, 2);
        }

        [Fact]
        public void ShapeTweenAddsInBetweenShapes()
        {
            foreach (var (name, dx) in new[] { ("A", 0f), ("B", 200f) })
            {
                FreeformBuilder fb = Slide.Shapes.BuildFreeform(MsoEditingType.msoEditingCorner, 10 + dx, 10);
                fb.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 110 + dx, 10);
                fb.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 10 + dx, 110);
                fb.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 10 + dx, 10);
                fb.ConvertToShape().Name = name;
            }
            Start("A", "B");
            var form = new ShapeTween(new RibbonButton());
            form.Show();
            form.nudSteps.Value = 3;
            form.btnOK.PerformClick();
            form.Close();

            Assert.Equal(5, Slide.Shapes.Count);
            Assert.Equal(110f, Slide.Shapes[4].Left, 1);
            Assert.Equal(4, Slide.Shapes[4].Nodes.Count);
        }

        [Fact]
        public void LowPolyCoversThePictureWithTrianglesInItsColours()
        {
            string file = Path.Combine(Path.GetTempPath(), "lowpoly-" + Guid.NewGuid().ToString("N") + ".png");
            using (var bmp = new Bitmap(200, 100))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Red);
                    g.FillRectangle(Brushes.Blue, 100, 0, 100, 100);
                }
                bmp.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            }
            Slide.Shapes.AddPicture(file, MsoTriState.msoFalse, MsoTriState.msoTrue, 0, 0, 200, 100).Name = "P";
            Start("P");
            LowPoly.CreatTriangles();
            File.Delete(file);

            Shape group = Slide.Shapes[2];
            Assert.Equal(MsoShapeType.msoGroup, group.Type);
            var items = Enumerable.Range(1, group.GroupItems.Count).Select(i => group.GroupItems[i]).ToList();
            Assert.True(items.Count > 100);
            Assert.All(items.Where(t => t.Left + t.Width < 90), t => Assert.Equal(255, t.Fill.ForeColor.RGB));
            Assert.All(items.Where(t => t.Left > 110), t => Assert.Equal(MyConvert.GetRGB(0, 0, 255), t.Fill.ForeColor.RGB));
        }

        [Fact]
        public void ConvertShapeWithCertainFont2VectorConvertsOnlyTextInTheChosenFont()
        {
            foreach (var (name, font) in new[] { ("T1", "Arial"), ("T2", "Courier New") })
            {
                Shape t = Slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 100, 100, 200, 50);
                t.Name = name;
                t.TextFrame2.TextRange.Text = "AB";
                t.TextFrame2.TextRange.Font.Name = font;
            }
            Start();
            WhenShown<ConvertShapeWithCertainFont2Vector>(f =>
            {
                f.cmbFonts.SelectedItem = "Arial";
                f.btnOK.PerformClick();
            });
            ConvertShapeWithCertainFont2Vector.OnClick(app.ActiveWindow.Selection);

            var shapes = Enumerable.Range(1, Slide.Shapes.Count).Select(i => Slide.Shapes[i]).ToList();
            Assert.DoesNotContain(shapes, s => s.Name == "T1");
            Assert.Contains(shapes, s => s.Name == "T2");
            Assert.Contains(shapes, s => s.Type == MsoShapeType.msoFreeform);
        }

        [Fact]
        public void ColorPickerSetsTheLineColour()
        {
            Shape a = Rect("A", 100, 100, 50, 50);
            Start("A");
            WhenShown<ColorPicker>(f =>
            {
                f.panelColor.BackColor = Color.FromArgb(10, 20, 30);
                f.btnOK.PerformClick();
            });
            ColorPicker.Open(new[] { a }.ToList(), FillTarget.Line);

            Assert.Equal(MyConvert.GetRGB(10, 20, 30), a.Line.ForeColor.RGB);
        }

        [Fact]
        public void ThemeColorSchemeSetWritesAndSavesTheColours()
        {
            Start();
            var button = new RibbonButton();
            var form = new ThemeColorSchemeSet(button);
            form.Show();
            string name = "test-" + Guid.NewGuid().ToString("N");
            form.txtName.Text = name;
            form.slotColors[4].BackColor = Color.FromArgb(1, 2, 3);
            form.btnSave.PerformClick();

            ThemeColorScheme scheme = app.ActivePresentation.SlideMaster.Theme.ThemeColorScheme;
            Assert.Equal(MyConvert.GetRGB(1, 2, 3), scheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent1).RGB);
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "Microsoft", "Templates", "Document Themes", "Theme Colors", name + ".xml");
            Assert.True(File.Exists(file));
            File.Delete(file);
            Assert.True(form.IsDisposed);
            Assert.True(button.Enabled);
        }

        /// <summary>Slot i of the theme gets the colour (20 i, 0, 0).</summary>
        private void DistinctAccents()
        {
            ThemeColorScheme scheme = app.ActivePresentation.SlideMaster.Theme.ThemeColorScheme;
            for (int i = 1; i <= 12; i++)
                scheme.Colors((MsoThemeColorSchemeIndex)i).RGB = MyConvert.GetRGB(i * 20, 0, 0);
        }

        [Fact]
        public void ChangeColor2ThemeColorLinksOnlyTheChosenColours()
        {
            DistinctAccents();
            Shape a = Rect("A", 100, 100, 50, 50);
            a.Fill.Solid();
            a.Fill.ForeColor.RGB = MyConvert.GetRGB(102, 3, 0);   // nearest to slot 5 (100,0,0)
            a.Line.Visible = MsoTriState.msoTrue;
            a.Line.ForeColor.RGB = MyConvert.GetRGB(40, 0, 0);
            Start("A");
            var form = new ChangeColor2ThemeColor(new RibbonButton());
            form.Show();
            form.cbLine.Checked = false;
            form.btnOK.PerformClick();
            form.Close();

            Assert.Equal(MsoThemeColorIndex.msoThemeColorAccent1, a.Fill.ForeColor.ObjectThemeColor);
            Assert.Equal(MsoThemeColorIndex.msoNotThemeColor, a.Line.ForeColor.ObjectThemeColor);
        }

        [Fact]
        public void ThemeColorTableLinksFillAndLineToTheNearestThemeColours()
        {
            DistinctAccents();
            Shape a = Rect("A", 100, 100, 50, 50);
            a.Fill.Solid();
            a.Fill.ForeColor.RGB = MyConvert.GetRGB(200, 0, 0);   // slot 10 exactly
            a.Line.Visible = MsoTriState.msoTrue;
            a.Line.ForeColor.RGB = MyConvert.GetRGB(38, 5, 5);
            Start("A");
            ThemeColorTable.ChangeColorToThemeColor();

            Assert.Equal(MsoThemeColorIndex.msoThemeColorAccent6, a.Fill.ForeColor.ObjectThemeColor);
            Assert.Equal(MsoThemeColorIndex.msoThemeColorLight1, a.Line.ForeColor.ObjectThemeColor);   // slot 2 (40,0,0)
        }
    }
}
