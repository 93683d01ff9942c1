// Stand-in for the VSTO runtime (Microsoft.Office.Tools.Common / Microsoft.Office.Tools.PowerPoint):
// the add-in's base class and the factory the add-in reaches as Globals.Factory.
// The host plays Office's part: it makes an ApplicationFactory, makes the add-in with it, calls
// OnStartup(), asks GetRibbons() once, raises each ribbon's Load (RibbonBase.OnLoad()), and calls
// OnShutdown() at the end.
using System;
using System.ComponentModel;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools.PowerPoint
{
    /// <summary>The VSTO factory of a PowerPoint add-in (VSTO: an interface; here a class the host makes).</summary>
    public class ApplicationFactory
    {
        private readonly RibbonFactory ribbonFactory = new RibbonFactory();

        /// <summary>The factory every ribbon of the add-in is built with (always the same one).</summary>
        public RibbonFactory GetRibbonFactory()
        {
            return ribbonFactory;
        }
    }
}

namespace Microsoft.Office.Tools
{
    /// <summary>Base of the add-in's ThisAddIn.</summary>
    public class AddInBase : Component
    {
        private IRibbonExtension[] ribbons;

        public AddInBase(Microsoft.Office.Tools.PowerPoint.ApplicationFactory factory)
        {
            Factory = factory;
        }

        /// <summary>The factory the add-in was made with.</summary>
        public Microsoft.Office.Tools.PowerPoint.ApplicationFactory Factory { get; }

        public event EventHandler Startup;

        public event EventHandler Shutdown;

        /// <summary>Called by the host when the add-in is loaded: raises Startup.</summary>
        public void OnStartup()
        {
            Startup?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Called by the host when the add-in is unloaded: raises Shutdown.</summary>
        public void OnShutdown()
        {
            Shutdown?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The add-in's ribbons; overridden by the add-in (VSTO's designer code does
        /// <c>return new IRibbonExtension[] { new MiriRenRibbon() };</c>).</summary>
        protected virtual IRibbonExtension[] CreateRibbonObjects()
        {
            return new IRibbonExtension[0];
        }

        /// <summary>The add-in's ribbons, as Office asks VSTO for them: CreateRibbonObjects is called
        /// on the first call only, and every call returns those same objects.</summary>
        public IRibbonExtension[] GetRibbons()
        {
            if (ribbons == null) ribbons = CreateRibbonObjects() ?? new IRibbonExtension[0];
            return ribbons;
        }
    }
}
