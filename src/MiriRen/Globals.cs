/*
 * Static holders for the add-in object and the VSTO factory, plus a ribbon lookup, all reached
 * through Globals.
 */
using System.Linq;
using Microsoft.Office.Tools.PowerPoint;

namespace MiriRen
{
    /// <summary>
    /// 加载项的全局对象：ThisAddIn、功能区和VSTO工厂。
    /// </summary>
    internal static partial class Globals
    {
        internal static ThisAddIn ThisAddIn { get; set; }

        internal static ApplicationFactory Factory { get; set; }

        internal static ThisRibbonCollection Ribbons { get; } = new ThisRibbonCollection();
    }

    /// <summary>
    /// 加载项的功能区：PowerPoint向加载项要到的那一个MiriRenRibbon。
    /// </summary>
    internal sealed class ThisRibbonCollection
    {
        internal MiriRenRibbon MiriRenRibbon
        {
            // Looked up from ThisAddIn.GetRibbons() on every access; returns null when no
            // MiriRenRibbon is among them.
            get { return Globals.ThisAddIn.GetRibbons().OfType<MiriRenRibbon>().FirstOrDefault(); }
        }
    }
}
