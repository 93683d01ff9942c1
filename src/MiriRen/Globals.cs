using Microsoft.Office.Tools.PowerPoint;

namespace MiriRen
{
    /// <summary>
    /// 加载项的全局对象：ThisAddIn和VSTO工厂。
    /// </summary>
    internal static partial class Globals
    {
        internal static ThisAddIn ThisAddIn { get; set; }

        internal static ApplicationFactory Factory { get; set; }
    }
}
