/*
 * Tool window that takes a step count from 1 to 100. For exactly two selected shapes, it asks
 * MyMethod.TweenShapesWithSameNodesCount for that many in-between shapes, formats them like the
 * first shape and selects them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using MiriRen._02BLL;

namespace MiriRen
{
    /// <summary>
    /// 形状补间：在选中的两个顶点数相同的矢量形状之间生成若干个过渡形状（MyMethod.TweenShapesWithSameNodesCount），
    /// 过渡形状使用第一个形状的格式。
    /// </summary>
    public class ShapeTween : DraggableForm
    {
        private readonly RibbonButton _button;
        internal NumericUpDown nudSteps;
        internal Button btnOK;

        public ShapeTween(RibbonButton button)
        {
            _button = button;
            button.Enabled = false;
            InitializeComponent();
            FormClosed += (s, e) => _button.Enabled = true;
        }

        private void InitializeComponent()
        {
            Text = "形状补间";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(220, 80);

            Controls.Add(new Label { Text = "补间数量", Location = new System.Drawing.Point(10, 14), AutoSize = true });
            nudSteps = new NumericUpDown { Location = new System.Drawing.Point(90, 10), Width = 110, Minimum = 1, Maximum = 100, Value = 5 };
            Controls.Add(nudSteps);
            btnOK = new Button { Text = "确定", Location = new System.Drawing.Point(120, 45), Width = 80 };
            btnOK.Click += (s, e) => Tween();
            Controls.Add(btnOK);
        }

        private void Tween()
        {
            Selection sel = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes || sel.ShapeRange.Count != 2)
            {
                MessageBox.Show("请选择两个矢量形状");
                return;
            }
            // ShapeRange is 1-based, and shape1 supplies the formatting.
            Shape shape1 = sel.ShapeRange[1];
            Shape shape2 = sel.ShapeRange[2];
            // The backend shows its own message (wrong types, different node counts) and returns null.
            List<Shape> tweens = MyMethod.TweenShapesWithSameNodesCount(shape1, shape2, (int)nudSteps.Value);
            // A null or empty result ends the action with nothing formatted or selected.
            if (tweens == null || tweens.Count == 0) return;
            shape1.PickUp();
            foreach (Shape shape in tweens) shape.Apply();
            tweens.Select2();
        }
    }
}
