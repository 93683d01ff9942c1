using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen
{
    /// <summary>
    /// 删除指定序号的节点：从所选矢量形状中删除该序号的节点（序号从 1 开始，与节点标记一致）。
    /// </summary>
    public class DeleteCertainNode : DraggableForm
    {
        private readonly RibbonButton _button;
        private readonly NumericUpDown numIndex;

        public DeleteCertainNode(RibbonButton button)
        {
            _button = button;
            button.Enabled = false;
            FormClosed += (s, e) => _button.Enabled = true;

            Text = "删除指定节点";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(220, 75);

            Controls.Add(new Label { Text = "节点序号", Location = new Point(10, 13), AutoSize = true });
            numIndex = new NumericUpDown { Name = "numIndex", Minimum = 1, Maximum = 100000, Value = 1, Location = new Point(80, 10), Width = 60 };
            Controls.Add(numIndex);
            var btnOK = new Button { Name = "btnOK", Text = "删除", Location = new Point(70, 42) };
            btnOK.Click += (s, e) => DeleteNode((int)numIndex.Value);
            Controls.Add(btnOK);
        }

        private void DeleteNode(int index)
        {
            PowerPoint.Selection sel = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            List<PowerPoint.Shape> shapes = sel.SelectionVecShapeRange(true, false, true);
            if (shapes.Count == 0)
            {
                MessageBox.Show("请选择矢量形状");
                return;
            }
            foreach (PowerPoint.Shape shape in shapes)
            {
                // 节点数不足该序号的形状保持不变
                if (index <= shape.Nodes.Count)
                    shape.Nodes.Delete(index);
            }
        }
    }
}
