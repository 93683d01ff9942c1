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

    }
}
