/*
 * Diagnostic helper that pops up a message box showing the view type of the active window's pane,
 * read through the PowerPoint application held in a static field.
 */
namespace MiriRen._02BLL
{
    // 判断类对象
    public static class AUX_Judge
    {
        // 显示当前窗格的视图类型
        public static void ShowActivePaneViewType()
        {
            System.Windows.Forms.MessageBox.Show("【app.ActiveWindow.ActivePane.ViewType】:\n\n" + app.ActiveWindow.ActivePane.ViewType.ToString());
        }

        #region    类初始化
        // 初始化app model
        private static Microsoft.Office.Interop.PowerPoint.Application app = Globals.ThisAddIn.Application;
        #endregion

    }
}
