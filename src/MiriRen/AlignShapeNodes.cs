using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen
{
    /// <summary>
    /// 节点对齐：把所选矢量形状中序号在范围内的节点对齐到它们的最左/最右/最上/最下或中线，
    /// 和形状对齐一样，参照的是所有参与节点的外框。
    /// </summary>
    public class AlignShapeNodes : DraggableForm
    {
        private readonly RibbonButton _button;
        private readonly NumericUpDown numFrom;
        private readonly NumericUpDown numTo;

        public AlignShapeNodes(RibbonButton button)
        {
            _button = button;
            button.Enabled = false;
            FormClosed += (s, e) => _button.Enabled = true;

            Text = "节点对齐";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(250, 130);

            Controls.Add(new Label { Text = "起始节点", Location = new Point(10, 13), AutoSize = true });
            numFrom = new NumericUpDown { Name = "numFrom", Minimum = 1, Maximum = 100000, Value = 1, Location = new Point(70, 10), Width = 50 };
            Controls.Add(numFrom);
            Controls.Add(new Label { Text = "结束节点", Location = new Point(130, 13), AutoSize = true });
            numTo = new NumericUpDown { Name = "numTo", Minimum = 0, Maximum = 100000, Value = 0, Location = new Point(190, 10), Width = 50 };
            Controls.Add(numTo);
            Controls.Add(new Label { Text = "（结束节点为 0 表示最后一个节点）", Location = new Point(10, 38), AutoSize = true });

            string[] names = { "btnLeft", "btnMidLR", "btnRight", "btnTop", "btnMidUD", "btnBottom" };
            string[] labels = { "左对齐", "左右居中", "右对齐", "顶对齐", "上下居中", "底对齐" };
            for (int i = 0; i < names.Length; i++)
            {
                string how = labels[i];
                var btn = new Button { Name = names[i], Text = how, Width = 72, Location = new Point(10 + (i % 3) * 78, 62 + (i / 3) * 30) };
                btn.Click += (s, e) => Align(how);
                Controls.Add(btn);
            }
        }

        private void Align(string how)
        {
            PowerPoint.Selection sel = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            List<PowerPoint.Shape> shapes = sel.SelectionVecShapeRange(true, false, true);
            if (shapes.Count == 0)
            {
                MessageBox.Show("请选择矢量形状");
                return;
            }

            bool horizontal = how == "左对齐" || how == "左右居中" || how == "右对齐";
            int axis = horizontal ? 1 : 2; // Points[1,1] 为 x，Points[1,2] 为 y
            float min = float.MaxValue, max = float.MinValue;
            foreach (PowerPoint.Shape shape in shapes)
            {
                int from, to;
                NodeRange(shape, out from, out to);
                for (int i = from; i <= to; i++)
                {
                    float v = shape.Nodes[i].Points[1, axis];
                    min = Math.Min(min, v);
                    max = Math.Max(max, v);
                }
            }
            if (min > max)
            {
                MessageBox.Show("所选形状没有该范围内的节点");
                return;
            }

            float target;
            if (how == "左对齐" || how == "顶对齐") target = min;
            else if (how == "右对齐" || how == "底对齐") target = max;
            else target = (min + max) / 2;

            foreach (PowerPoint.Shape shape in shapes)
            {
                int from, to;
                NodeRange(shape, out from, out to);
                for (int i = from; i <= to; i++)
                {
                    float x = shape.Nodes[i].Points[1, 1];
                    float y = shape.Nodes[i].Points[1, 2];
                    if (horizontal) shape.Nodes.SetPosition(i, target, y);
                    else shape.Nodes.SetPosition(i, x, target);
                }
            }
        }

        /// <summary>节点序号范围（从 1 开始，与节点标记的序号一致），截到形状的节点数以内。</summary>
        private void NodeRange(PowerPoint.Shape shape, out int from, out int to)
        {
            int count = shape.Nodes.Count;
            from = (int)numFrom.Value;
            to = numTo.Value == 0 ? count : Math.Min((int)numTo.Value, count);
        }
    }
}
