using System;
using System.IO;
using System.Linq;
using Microsoft.Office.Tools.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using PowerPointHost;
using PowerPointStandIn;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen.Tests
{
    /// <summary>
    /// Runs a job as the host example does: one stand-in PowerPoint with the add-in and its ribbon started
    /// once per process (as under Office), a fresh blank deck (or a deck file) for each test, the control
    /// raised by its name, and each message box or form answered with its default button by the host's
    /// ModalCatcher, which records what it answered in <see cref="Messages"/>.
    /// </summary>
    internal sealed class HostDriver : IDisposable
    {
        private static PpApplication app;
        private static RibbonBase[] ribbons;
        private static ThisAddIn addIn;
        private readonly StringWriter output = new StringWriter();
        private readonly ModalCatcher catcher;

        public HostDriver(string deckFile = null)
        {
            if (app == null)
            {
                app = new PpApplication();
                addIn = new ThisAddIn(new ApplicationFactory(), app);
                addIn.OnStartup();
                ribbons = addIn.GetRibbons().OfType<RibbonBase>().ToArray();
                foreach (RibbonBase ribbon in ribbons) ribbon.OnLoad();
                Program.WaitForLoad();   // RibbonLoad runs on a pool thread
            }
            Globals.ThisAddIn = addIn;   // other test classes start add-ins on stand-ins of their own
            if (deckFile != null)
            {
                app.Open(deckFile);
            }
            else
            {
                PowerPoint.Presentation p = app.Presentations.Add();
                p.Slides.AddSlide(1, p.SlideMaster.CustomLayouts[7]);
            }
            catcher = new ModalCatcher(output);
        }

        public PpApplication App => app;

        public MiriRenRibbon Ribbon => (MiriRenRibbon)ribbons[0];

        public PowerPoint.Slide Slide => app.ActiveWindow.View.Slide;

        /// <summary>What the answered message boxes and forms said, one "[MessageBox] title: text" or "[Form] title" a line.</summary>
        public string Messages => output.ToString();

        /// <summary>Adds a named auto shape to the current slide.</summary>
        public PowerPoint.Shape Add(string name, float left, float top, float width, float height,
            Office.MsoAutoShapeType type = Office.MsoAutoShapeType.msoShapeRectangle)
        {
            PowerPoint.Shape shape = Slide.Shapes.AddShape(type, left, top, width, height);
            shape.Name = name;
            return shape;
        }

        public PowerPoint.Shape Shape(string name) => Slide.Shapes.Cast<PowerPoint.Shape>().Single(s => s.Name == name);

        /// <summary>Selects the shapes and raises the control's event (Click; TextChanged with text; a group's
        /// dialog launcher), then lets the add-in's boxes and forms be answered.</summary>
        public void Click(string controlName, string text = null, params string[] select)
        {
            if (select.Length > 0) app.Select(select);
            Program.Raise(Control(controlName), text);
            catcher.Settle();
        }

        /// <summary>Clicks the check box when it is not in the state wanted (the ribbon lives as long as the process).</summary>
        public void Check(string checkBoxName, bool value)
        {
            if (((RibbonCheckBox)Control(checkBoxName)).Checked != value) Click(checkBoxName);
        }

        public RibbonComponent Control(string name) => Host.Components(ribbons).Single(c => c.Name == name);

        public void Dispose()
        {
            catcher.Dispose();
        }
    }
}
