/*
 * Declares the callback signature for collinear-node deletion and a small dialog that collects its
 * five parameters. Open builds the dialog and shows it modelessly, owned by the window
 * MyAssembly.OwnerWindow returns for the current process's main window handle. The ribbon button
 * is disabled while the dialog exists and re-enabled on close. Pressing OK converts the controls
 * into plain values, calls the supplied method once and closes. The dialog itself deletes nothing.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;

namespace MiriRen
{
    /// <summary>
    /// 删除共线顶点的执行方法：共线误差度、是否判定距离、距离数值、角度数值、角度判定方式
    /// </summary>
    public delegate void DeleteNodesMethod(double accuracy, bool disOption, double dis, double angle2, string angleOption);

    /// <summary>
    /// 删除共线顶点的参数窗口：确定时以所填参数调用传入的方法。
    /// </summary>
    public class ReduceNodes : DraggableForm
    {
        private readonly RibbonButton _button;
        private readonly DeleteNodesMethod _deleteNodes;
        private readonly NumericUpDown numAccuracy;
        private readonly CheckBox cbDistance;
        private readonly NumericUpDown numDistance;
        private readonly NumericUpDown numAngle;
        private readonly ComboBox cmbAngleOption;

        /// <summary>
        /// The constructor is private, so this is the way to show the dialog. Show returns at once,
        /// and the result arrives only through the callback.
        /// </summary>
        public static void Open(RibbonButton button, DeleteNodesMethod deleteNodes)
        {
            ReduceNodes form = new ReduceNodes(button, deleteNodes);
            form.Show(MyAssembly.OwnerWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle));
        }

        private ReduceNodes(RibbonButton button, DeleteNodesMethod deleteNodes)
        {
            _button = button;
            _deleteNodes = deleteNodes;
            button.Enabled = false;
            FormClosed += (s, e) => _button.Enabled = true;

            Text = "删除共线顶点";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(250, 170);

            // 默认值与一键删除（button30）所用的固定参数一致
            Controls.Add(new Label { Text = "共线误差度(°)", Location = new Point(10, 13), AutoSize = true });
            // The angle tolerance ranges from 0 to 180 in steps of 0.1.
            numAccuracy = new NumericUpDown { Name = "numAccuracy", DecimalPlaces = 1, Increment = 0.1m, Maximum = 180, Value = 0.5m, Location = new Point(130, 10), Width = 80 };
            Controls.Add(numAccuracy);
            cbDistance = new CheckBox { Name = "cbDistance", Text = "判定距离", Checked = true, Location = new Point(10, 38), AutoSize = true };
            Controls.Add(cbDistance);
            Controls.Add(new Label { Text = "距离小于", Location = new Point(10, 65), AutoSize = true });
            // Distance, angle and angle mode are editable only while cbDistance is checked, as set
            // by the enabling lines at the end.
            numDistance = new NumericUpDown { Name = "numDistance", DecimalPlaces = 1, Maximum = 10000, Value = 15, Location = new Point(130, 62), Width = 80 };
            Controls.Add(numDistance);
            Controls.Add(new Label { Text = "且角度小于(°)", Location = new Point(10, 91), AutoSize = true });
            numAngle = new NumericUpDown { Name = "numAngle", DecimalPlaces = 1, Maximum = 180, Value = 30, Location = new Point(130, 88), Width = 80 };
            Controls.Add(numAngle);
            cmbAngleOption = new ComboBox { Name = "cmbAngleOption", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(10, 114), Width = 200 };
            // Item order matters: index 0 maps to "corner" and index 1 to "line" in the OK
            // handler.
            cmbAngleOption.Items.AddRange(new object[] { "相邻线段夹角", "与起点连线夹角" });
            cmbAngleOption.SelectedIndex = 0;
            Controls.Add(cmbAngleOption);

            var btnOK = new Button { Name = "btnOK", Text = "确定", Location = new Point(85, 140) };
            btnOK.Click += (s, e) =>
            {
                // The decimal values are cast to double. Distance, angle and mode are always
                // passed together with the checkbox state, whether or not it is checked.
                _deleteNodes((double)numAccuracy.Value, cbDistance.Checked, (double)numDistance.Value,
                    (double)numAngle.Value, cmbAngleOption.SelectedIndex == 0 ? "corner" : "line");
                Close();
            };
            Controls.Add(btnOK);
            // The initial enabled state is set here because the handler below is attached after
            // Checked was already set to true, so it does not fire for that.
            numDistance.Enabled = numAngle.Enabled = cmbAngleOption.Enabled = cbDistance.Checked;
            cbDistance.CheckedChanged += (s, e) => numDistance.Enabled = numAngle.Enabled = cmbAngleOption.Enabled = cbDistance.Checked;
        }
    }
}
