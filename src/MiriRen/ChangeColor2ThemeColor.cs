using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;

namespace MiriRen
{
    /// <summary>
    /// 颜色转主题色：选择要处理的填充、线条、文字颜色，把选中形状的这些颜色链接到最接近的主题色。
    /// </summary>
    public class ChangeColor2ThemeColor : DraggableForm
    {
        private readonly RibbonButton _button;
        internal CheckBox cbFill;
        internal CheckBox cbLine;
        internal CheckBox cbFont;
        internal Button btnOK;

        public ChangeColor2ThemeColor(RibbonButton button)
        {
            _button = button;
            button.Enabled = false;
            InitializeComponent();
            FormClosed += (s, e) => _button.Enabled = true;
        }

        private void InitializeComponent()
        {
            Text = "颜色转主题色";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(220, 110);

            cbFill = new CheckBox { Text = "填充", Location = new System.Drawing.Point(10, 12), AutoSize = true, Checked = true };
            cbLine = new CheckBox { Text = "线条", Location = new System.Drawing.Point(80, 12), AutoSize = true, Checked = true };
            cbFont = new CheckBox { Text = "文字", Location = new System.Drawing.Point(150, 12), AutoSize = true };
            Controls.Add(cbFill);
            Controls.Add(cbLine);
            Controls.Add(cbFont);
            Controls.Add(new Label { Text = "链接到最接近的主题色", Location = new System.Drawing.Point(10, 44), AutoSize = true, ForeColor = Color.Gray });
            btnOK = new Button { Text = "应用", Location = new System.Drawing.Point(130, 75), Width = 80 };
            btnOK.Click += (s, e) => ThemeColorTable.ChangeColorToThemeColor(cbFill.Checked, cbLine.Checked, cbFont.Checked);
            Controls.Add(btnOK);
        }
    }
}
