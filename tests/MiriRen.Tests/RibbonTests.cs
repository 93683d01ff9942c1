using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.Office.Tools.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using PowerPointHost;
using PowerPointStandIn;
using Xunit;
using Office = Microsoft.Office.Core;

namespace MiriRen.Tests
{
    /// <summary>The ribbon as the host starts it: ThisAddIn, GetRibbons, Load.</summary>
    public class RibbonTests
    {
        private readonly PpApplication app = new PpApplication();
        private readonly RibbonBase[] ribbons;

        public RibbonTests()
        {
            var addIn = new ThisAddIn(new ApplicationFactory(), app);
            addIn.OnStartup();
            ribbons = addIn.GetRibbons().OfType<RibbonBase>().ToArray();
            foreach (RibbonBase r in ribbons) r.OnLoad();
            // RibbonLoad runs on a pool thread and sets the ribbon's app first.
            FieldInfo appField = typeof(MiriRenRibbon).GetField("app", BindingFlags.Instance | BindingFlags.NonPublic);
            Eventually(() => appField.GetValue(ribbons[0]) != null);
        }

        private static void Eventually(Func<bool> condition)
        {
            var clock = Stopwatch.StartNew();
            while (!condition() && clock.ElapsedMilliseconds < 5000) Thread.Sleep(10);
            Assert.True(condition());
        }

        private RibbonComponent Control(string name) => Host.Components(ribbons).Single(c => c.Name == name);

        [Fact]
        public void EveryTabGroupAndControlIsLabelledFromTheResx()
        {
            MiriRenRibbon ribbon = Assert.IsType<MiriRenRibbon>(Assert.Single(ribbons));
            Assert.Same(ribbon, Globals.Ribbons.MiriRenRibbon);
            List<RibbonComponent> all = Host.Components(ribbons).ToList();
            Assert.Equal(new[] { "Melvinia_tab1", "Melvinia_tab2" }, all.OfType<RibbonTab>().Select(t => t.Name));
            Assert.Equal(13, all.OfType<RibbonGroup>().Count());
            Assert.Empty(all.Where(c => !(c is RibbonSeparator || c is RibbonDialogLauncher) && string.IsNullOrEmpty(c.Label)).Select(c => c.Name));

            // the labels three handlers dispatch on
            var dispatch = new Dictionary<string, string>
            {
                { "btnAlignLeft", "左对齐" }, { "btnAlignMidLR", "左右居中" }, { "btnAlignRight", "右对齐" },
                { "btnAlignTop", "顶对齐" }, { "btnAlignMidUD", "上下居中" }, { "btnAlignBottom", "底对齐" },
                { "btnMirrorLeftRight", "左右镜像" }, { "btnMirrorUpDown", "上下镜像" }, { "btnMirrorCustom", "自定义镜像" },
                { "btnMirrorFour", "坐标轴镜像" }, { "btnIntersect", "相交" }, { "btnSubstract", "减除" },
            };
            foreach (var d in dispatch) Assert.Equal(d.Value, Control(d.Key).Label);
            string[] numbers = Enumerable.Range(1, 12).Select(i => i.ToString()).ToArray();
            Assert.Equal(numbers, ribbon.cmbRows.Items.Select(i => i.Label));
            Assert.Equal(numbers, ribbon.cmbColumns.Items.Select(i => i.Label));

            // RibbonLoad: tab 2 follows the setting
            Eventually(() => ribbon.Melvinia_tab2.Visible == Properties.Settings.Default.showTab2);
        }

        [Fact]
        public void AlignByHistoryAlignsToThePreviousSelection()
        {
            var shapes = app.ActiveWindow.View.Slide.Shapes;
            var a = shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, 100, 50, 120, 80);
            var b = shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, 300, 200, 100, 60);
            var c = shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, 500, 350, 80, 90);
            a.Name = "A"; b.Name = "B"; c.Name = "C";
            app.Select("A");
            app.Select("B", "C");
            Assert.True(((RibbonCheckBox)Control("cbAlignByHistory")).Checked);
            ((RibbonButton)Control("btnAlignLeft")).PerformClick();

            // the reference is the previous selection (A), not the first selected shape (B)
            Assert.Equal(100f, b.Left);
            Assert.Equal(100f, c.Left);
        }
    }
}
