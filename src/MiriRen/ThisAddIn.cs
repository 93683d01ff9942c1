using System;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.PowerPoint;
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
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
        }

        private void InternalStartup()
        {
            this.Startup += new EventHandler(ThisAddIn_Startup);
            this.Shutdown += new EventHandler(ThisAddIn_Shutdown);
        }
    }
}
