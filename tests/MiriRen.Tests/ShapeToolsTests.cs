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

        /// <summary>Slot i of the theme gets the colour (20 i, 0, 0).</summary>
        private void DistinctAccents()
        {
            ThemeColorScheme scheme = app.ActivePresentation.SlideMaster.Theme.ThemeColorScheme;
            for (int i = 1; i <= 12; i++)
                scheme.Colors((MsoThemeColorSchemeIndex)i).RGB = MyConvert.GetRGB(i * 20, 0, 0);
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
