/*
 * A small fixed dialog that shows the add-in name in 14-point bold and the current version from
 * MyAssembly, with an OK button that closes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MiriRen._01UI
{
    /// <summary>
    /// 关于窗体：插件名称和版本号。
    /// </summary>
    public class FormAbout : Form
    {
        public FormAbout(string title)
        {
            this.Text = title;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(300, 120);

            Label lblName = new Label { Name = "lblName", Text = "MiriRen", AutoSize = true, Location = new Point(20, 15) };
            // Keeps the label's default font family and changes only the size and the style.
            lblName.Font = new Font(lblName.Font.FontFamily, 14f, FontStyle.Bold);
            Label lblVersion = new Label { Name = "lblVersion", Text = "版本：" + MyAssembly.GetCurrentVersion(), AutoSize = true, Location = new Point(20, 50) };
            this.Controls.Add(lblName);
            this.Controls.Add(lblVersion);

            Button btnOK = new Button { Name = "btnOK", Text = "确定", DialogResult = DialogResult.OK, Location = new Point(205, 80) };
            this.Controls.Add(btnOK);
            // AcceptButton lets Enter press OK, and the button's DialogResult closes the dialog
            // when it is shown modally.
            this.AcceptButton = btnOK;
        }
    }
}
