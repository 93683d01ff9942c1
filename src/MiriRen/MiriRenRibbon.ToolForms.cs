/*
 * Click handlers for ribbon buttons: each handler that passes its checks shows a modeless form,
 * owned by the result of MyAssembly.OwnerWindow applied to the current process's main window
 * handle. Several forms get the clicked RibbonButton in their constructor, while the noise tool
 * gets the active window's shape selection instead. The icon handler chains two forms: a login
 * form first, then, on success, a second form after session setup and contact retrieval.
 */
using Microsoft.Office.Tools.Ribbon;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Color = System.Drawing.Color;

namespace MiriRen
{
    public partial class MiriRenRibbon
    {
        private void btnNoise_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection selection = app.ActiveWindow.Selection;

            // Only a shape selection is accepted; any other selection type shows a prompt and
            // returns without opening the form.
            if (selection.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择对象");
                return;
            }

            NoiseTool frmNoise = new NoiseTool(selection);
            // Show is modeless, so the handler returns at once while the form stays open over its
            // owner.
            frmNoise.Show(MyAssembly.OwnerWindow(Process.GetCurrentProcess().MainWindowHandle));
        }
        
        private void btnDeleteCertainNode_Click(object sender, RibbonControlEventArgs e)
        {
            DeleteCertainNode frmDeleteCertainNode = new DeleteCertainNode((RibbonButton)sender);
            frmDeleteCertainNode.Show(MyAssembly.OwnerWindow(Process.GetCurrentProcess().MainWindowHandle));
        }

        private void btnGetQQPhoto_Click(object sender, RibbonControlEventArgs e)
        {
            QQPhotoGeter frmQQPhotoGeter = new QQPhotoGeter((RibbonButton)sender);
            frmQQPhotoGeter.Show(MyAssembly.OwnerWindow(Process.GetCurrentProcess().MainWindowHandle));
        }

        private void btnGetWxImages_Click(object sender, RibbonControlEventArgs e)
        {
            FrmWxImageGeter frmWxPhotoBatchDownload = new FrmWxImageGeter((RibbonButton)sender);
            frmWxPhotoBatchDownload.Show(MyAssembly.OwnerWindow(Process.GetCurrentProcess().MainWindowHandle));
        }

        private void btnGetWxIcons_Click(object sender, RibbonControlEventArgs e)
        {
            FrmWxLoginCustom frmLogin = new FrmWxLoginCustom(null);
            // FormClosing fires however the login form is closed, so Result decides whether to
            // continue; the lambda captures sender for the next form.
            frmLogin.FormClosing += (o, ee) =>
            {
                // Activating app returns focus to the host before the next form opens.
                app.Activate();
                if(frmLogin.Result)
                {
                    // WebwxInit runs before Webwx_GetContact, and the contacts are stored in the
                    // shared WxGlobalDB.groupContacts before FrmWxPhotoGeter is constructed.
                    WxHelper.WebwxInit();
                    WxGlobalDB.groupContacts = WxHelper.Webwx_GetContact();
                    FrmWxPhotoGeter frmWxPhotoGeter = new FrmWxPhotoGeter((RibbonButton)sender);
                    // Unlike the other forms here, this one is shown without an owner.
                    frmWxPhotoGeter.Show();
                }
            };
            frmLogin.Show(MyAssembly.OwnerWindow(Process.GetCurrentProcess().MainWindowHandle));
        }

        private void btnMoveEffect_Click(object sender, RibbonControlEventArgs e)
        {
            FrmMoveEffect frmMoveEffect = new FrmMoveEffect();
            frmMoveEffect.Show(MyAssembly.OwnerWindow(Process.GetCurrentProcess().MainWindowHandle));
        }

        private void btnCustomIcon_Click(object sender, RibbonControlEventArgs e)
        {
            // The machine name is lowercased before comparing, so only a machine named
            // dev-workstation in any letter case reaches the form; any other shows a message and
            // returns.
            if (Environment.MachineName.ToLower() != "dev-workstation")
            {
                MessageBox.Show("功能还未写完");
                return;
            }
            FrmCustomIcon frmCustomIcon = new FrmCustomIcon((RibbonButton)sender);
            frmCustomIcon.Show(MyAssembly.OwnerWindow(Process.GetCurrentProcess().MainWindowHandle));
        }
    }
}
