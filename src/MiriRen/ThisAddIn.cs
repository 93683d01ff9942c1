/*
 * Entry point of the add-in. The constructor keeps PowerPoint's Application, publishes this
 * instance and the factory through Globals, and wires Startup and Shutdown. These two handlers add
 * and remove the window selection-change handler, which records each selection change first and
 * then passes it to the ribbon.
 */
using System;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen
{
    /// <summary>
    /// 加载项入口：PowerPoint加载本插件时创建，保存PowerPoint的Application对象。
    /// </summary>
    public partial class ThisAddIn : AddInBase
    {
        internal PowerPoint.Application Application;

        public ThisAddIn(ApplicationFactory factory, PowerPoint.Application application)
            : base(factory)
        {
            Application = application;
            Globals.Factory = factory;
            Globals.ThisAddIn = this;
            InternalStartup();
        }

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            Application.WindowSelectionChange += Application_WindowSelectionChange;
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            // Unsubscribing on shutdown detaches the handler from the PowerPoint event that
            // Startup subscribed to.
            Application.WindowSelectionChange -= Application_WindowSelectionChange;
        }

        /// <summary>
        /// 选择改变时：记录选择历史（按历史对齐用），并让功能区显示所选文字的收藏字体。
        /// </summary>
        private void Application_WindowSelectionChange(PowerPoint.Selection Sel)
        {
            MiriRenRibbon.RecordSelectionHistory(Sel);
            Globals.Ribbons.MiriRenRibbon.OnAppSelectionChange(Sel);
        }

        protected override IRibbonExtension[] CreateRibbonObjects()
        {
            return new IRibbonExtension[] { new MiriRenRibbon() };
        }

        private void InternalStartup()
        {
            this.Startup += new EventHandler(ThisAddIn_Startup);
            this.Shutdown += new EventHandler(ThisAddIn_Shutdown);
        }
    }
}
