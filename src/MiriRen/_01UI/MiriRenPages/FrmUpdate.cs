/*
 * Update dialog over UpdateService.Default. It shows the current and latest versions and the
 * version notes, and starts an update when asked. The constructor hooks the service's download,
 * unzip and success callbacks, each routed through OnUI to run on the form's thread, and unhooks
 * them when the form closes. When UpdateAsnyc completes, the button is re-enabled and a failure
 * text is shown unless the success callback set _succeeded first.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MiriRen._01UI.MiriRenPages
{
    /// <summary>
    /// 检查更新：显示当前版本、最新版本和各版本说明，开始更新并显示下载进度、解压和成功提示（UpdateService的回调）。
    /// </summary>
    public class FrmUpdate : Form
    {
        private Label lblState;
        private ProgressBar progressBar;
        private Button btnUpdate;
        /// <summary>
        /// Set only by the SuccessTip callback and reset each time an update starts; the completion
        /// callback reads it to tell success from failure.
        /// </summary>
        private bool _succeeded = false;

        public FrmUpdate()
        {
            UpdateService service = UpdateService.Default;
            this.Text = "检查更新";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(400, 330);

            Label lblCurrent = new Label { Name = "lblCurrent", Text = "当前版本：" + service.CurrentVersion, AutoSize = true, Location = new Point(10, 10) };
            Label lblLatest = new Label { Name = "lblLatest", Text = "最新版本：" + service.LastestVersion, AutoSize = true, Location = new Point(10, 35) };
            lblState = new Label { Name = "lblState", Text = service.IsNewVersion ? "已是最新版本" : "发现新版本", AutoSize = true, Location = new Point(200, 35) };
            TextBox txtDescriptions = new TextBox
            {
                Name = "txtDescriptions", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical,
                Location = new Point(10, 60), Size = new Size(380, 200),
                Text = string.Join("\r\n\r\n", service.GetDescriptions().Select(d => d.VersionCode + "\r\n" + d.Description))
            };
            progressBar = new ProgressBar { Name = "progressBar", Location = new Point(10, 270), Size = new Size(380, 20) };
            btnUpdate = new Button { Name = "btnUpdate", Text = "立即更新", Location = new Point(315, 298) };
            btnUpdate.Click += BtnUpdate_Click;
            this.Controls.AddRange(new Control[] { lblCurrent, lblLatest, lblState, txtDescriptions, progressBar, btnUpdate });

            service.DownloadProgress = (current, total) => OnUI(() =>
            {
                // Maximum is kept at 1 or more and Value is clamped to it; for example, total 0
                // and current 5 give Maximum 1 and Value 1.
                progressBar.Maximum = Math.Max(total, 1);
                progressBar.Value = Math.Min(current, progressBar.Maximum);
            });
            service.ZipProgress = text => OnUI(() => lblState.Text = text);
            service.SuccessTip = text => OnUI(() => { _succeeded = true; lblState.Text = text; });
            // 窗体关闭后不再接收更新进度
            this.FormClosed += (s, e) =>
            {
                service.DownloadProgress = null;
                service.ZipProgress = null;
                service.SuccessTip = null;
            };
        }

        private void BtnUpdate_Click(object sender, EventArgs e)
        {
            // A second click during an update starts nothing and only shows the busy text.
            if (UpdateService.Default.IsUpdating)
            {
                lblState.Text = "正在更新...";
                return;
            }
            _succeeded = false;
            btnUpdate.Enabled = false;
            lblState.Text = "正在下载...";
            UpdateService.Default.UpdateAsnyc(r => OnUI(() =>
            {
                if (!_succeeded)
                    lblState.Text = "更新失败";
                btnUpdate.Enabled = true;
            }));
        }

        private void OnUI(Action action)
        {
            // Calls that arrive after the form is disposed, or before its handle exists, are
            // dropped. BeginInvoke queues the action without waiting, so the posted actions run in
            // the order they were posted.
            if (!IsDisposed && IsHandleCreated)
                BeginInvoke(action);
        }
    }
}
