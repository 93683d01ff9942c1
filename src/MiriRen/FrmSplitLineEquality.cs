/*
 * Shows a modal dialog that asks how many equal parts to split the given curves into. Only the
 * number of curves is shown. The chosen count is stored in the user settings and becomes the
 * starting value next time.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen
{
    /// <summary>
    /// 矢量线等分：选择等分数，确定时写入设置 splitLineEqualityCount 并返回 OK，由调用者按该数等分。
    /// </summary>
    public class FrmSplitLineEquality : Form
    {
        private readonly NumericUpDown numCount;

        public FrmSplitLineEquality(List<PowerPoint.Shape> curves)
        {
            Text = "线条等分";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(220, 100);

            Controls.Add(new Label { Text = "已选择 " + curves.Count + " 个矢量形状", Location = new Point(10, 10), AutoSize = true });
            Controls.Add(new Label { Text = "等分数", Location = new Point(10, 38), AutoSize = true });
            numCount = new NumericUpDown { Name = "numCount", Minimum = 2, Maximum = 1000, Location = new Point(70, 35), Width = 60 };
            int n = Properties.Settings.Default.splitLineEqualityCount;
            // The saved value is clamped into the control's 2–1000 range before assignment,
            // because NumericUpDown rejects a Value outside Minimum and Maximum; a saved 0 shows
            // as 2.
            numCount.Value = n < 2 ? 2 : n > 1000 ? 1000 : n;
            Controls.Add(numCount);

            var btnOK = new Button { Name = "btnOK", Text = "确定", Location = new Point(30, 68) };
            // The setting is saved only here, so cancelling keeps the previous count. Setting
            // DialogResult afterwards closes the dialog with OK.
            btnOK.Click += (s, e) =>
            {
                Properties.Settings.Default.splitLineEqualityCount = (int)numCount.Value;
                Properties.Settings.Default.Save();
                DialogResult = DialogResult.OK;
            };
            var btnCancel = new Button { Name = "btnCancel", Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(115, 68) };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
    }
}
