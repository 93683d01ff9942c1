using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace MiriRen._01UI
{
    /// <summary>
    /// 关于窗体：插件名称、版本号和插件的链接（官网、微博、QQ、QQ群）。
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
            this.ClientSize = new Size(300, 200);

            Label lblName = new Label { Name = "lblName", Text = "MiriRen", AutoSize = true, Location = new Point(20, 15) };
            lblName.Font = new Font(lblName.Font.FontFamily, 14f, FontStyle.Bold);
            Label lblVersion = new Label { Name = "lblVersion", Text = "版本：" + MyAssembly.GetCurrentVersion(), AutoSize = true, Location = new Point(20, 50) };
            this.Controls.Add(lblName);
            this.Controls.Add(lblVersion);

            // 与功能区按钮打开的链接相同
            AddLink("官网", ApiService.ServerRoot, 80);
            AddLink("微博", "http://weibo.com/u/1000000001", 100);
            AddLink("QQ", "tencent://message/?uin=10000001", 120);
            AddLink("QQ群", "tencent://groupwpa/?subcmd=all&param=0000000000000000", 140);

            Button btnOK = new Button { Name = "btnOK", Text = "确定", DialogResult = DialogResult.OK, Location = new Point(205, 160) };
            this.Controls.Add(btnOK);
            this.AcceptButton = btnOK;
        }

        private void AddLink(string text, string url, int top)
        {
            LinkLabel link = new LinkLabel { Text = text + "：" + url, AutoSize = true, Location = new Point(20, top) };
            link.LinkArea = new LinkArea(text.Length + 1, url.Length);
            link.LinkClicked += (s, e) => Process.Start(url);
            this.Controls.Add(link);
        }
    }
}
