using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;

namespace MiriRen
{
    /// <summary>
    /// 环形阵列：把选中的形状复制成若干份，均匀排列在一个圆周上。
    /// 只选一个形状时，圆心在形状中心正下方“半径”处；再选第二个形状时，圆心为第二个形状的中心，半径为两中心的距离。
    /// </summary>
    public class CircularArray : DraggableForm
    {
        private readonly RibbonButton _button;
        internal NumericUpDown nudCount;
        internal NumericUpDown nudRadius;
        internal CheckBox cbRotate;
        internal Button btnOK;

        public CircularArray(RibbonButton button)
        {
            _button = button;
            button.Enabled = false;
            InitializeComponent();
            FormClosed += (s, e) => _button.Enabled = true;
        }

        private void InitializeComponent()
        {
            Text = "环形阵列";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(220, 150);

            Controls.Add(new Label { Text = "数量", Location = new System.Drawing.Point(10, 14), AutoSize = true });
            nudCount = new NumericUpDown { Location = new System.Drawing.Point(90, 10), Width = 110, Minimum = 2, Maximum = 360, Value = 8 };
            Controls.Add(nudCount);
            Controls.Add(new Label { Text = "半径(磅)", Location = new System.Drawing.Point(10, 44), AutoSize = true });
            nudRadius = new NumericUpDown { Location = new System.Drawing.Point(90, 40), Width = 110, Minimum = 1, Maximum = 5000, DecimalPlaces = 1, Value = 100 };
            Controls.Add(nudRadius);
            cbRotate = new CheckBox { Text = "旋转副本", Location = new System.Drawing.Point(10, 72), AutoSize = true, Checked = true };
            Controls.Add(cbRotate);
            Controls.Add(new Label { Text = "选第二个形状时以它为圆心", Location = new System.Drawing.Point(10, 96), AutoSize = true, ForeColor = Color.Gray });
            btnOK = new Button { Text = "确定", Location = new System.Drawing.Point(120, 118), Width = 80 };
            btnOK.Click += (s, e) => Arrange();
            Controls.Add(btnOK);
        }

        private void Arrange()
        {
            Selection sel = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes || sel.ShapeRange.Count > 2)
            {
                MessageBox.Show("请选择一个形状（或再选一个作为圆心的形状）");
                return;
            }
            Shape shape = sel.ShapeRange[1];
            float cx0 = shape.Left + shape.Width / 2;
            float cy0 = shape.Top + shape.Height / 2;
            double centerX, centerY;
            if (sel.ShapeRange.Count == 2)
            {
                Shape center = sel.ShapeRange[2];
                centerX = center.Left + center.Width / 2;
                centerY = center.Top + center.Height / 2;
            }
            else
            {
                centerX = cx0;
                centerY = cy0 + (double)nudRadius.Value;
            }
            double radius = Math.Sqrt((cx0 - centerX) * (cx0 - centerX) + (cy0 - centerY) * (cy0 - centerY));
            double startAngle = Math.Atan2(cy0 - centerY, cx0 - centerX);
            int count = (int)nudCount.Value;
            double step = 2 * Math.PI / count;

            var result = new List<Shape> { shape };
            for (int i = 1; i < count; i++)
            {
                Shape copy = shape.Duplicate()[1];
                double angle = startAngle + step * i;
                copy.Left = (float)(centerX + radius * Math.Cos(angle) - copy.Width / 2);
                copy.Top = (float)(centerY + radius * Math.Sin(angle) - copy.Height / 2);
                if (cbRotate.Checked)
                    copy.Rotation = (float)((shape.Rotation + 360.0 * i / count) % 360);
                result.Add(copy);
            }
            result.Select2();
        }
    }
}
