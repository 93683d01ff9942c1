/*
 * Shows a dialog that moves the selected shapes' animation effects next to a chosen effect in the
 * current slide's main sequence. LoadEffects fills _effects and the combo box in the same order,
 * so a combo index is also an index into _effects. The move button reads the chosen effect,
 * gathers the other effects that belong to the selected shapes and moves them. It then reloads the
 * list with the same target chosen again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;

namespace MiriRen
{
    /// <summary>
    /// 移动动画：把所选对象的动画（保持原来的先后）移到当前幻灯片主序列中另一个动画之前或之后。
    /// </summary>
    public class FrmMoveEffect : Form
    {
        private readonly Microsoft.Office.Interop.PowerPoint.Application app;
        /// <summary>
        /// Kept parallel to cmbTarget.Items: entry i is the effect shown as item i.
        /// </summary>
        private readonly List<Effect> _effects = new List<Effect>();
        private readonly ComboBox cmbTarget = new ComboBox();
        private readonly RadioButton rdoBefore = new RadioButton();
        private readonly RadioButton rdoAfter = new RadioButton();
        private readonly Button btnMove = new Button();

        public FrmMoveEffect()
        {
            app = Globals.ThisAddIn.Application;
            Text = "移动动画";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            TopMost = true;
            ClientSize = new Size(300, 110);

            Controls.Add(new Label { Text = "目标动画", AutoSize = true, Location = new Point(10, 14) });
            cmbTarget.Name = "cmbTarget";
            cmbTarget.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTarget.Bounds = new Rectangle(75, 10, 215, 21);
            rdoBefore.Name = "rdoBefore";
            rdoBefore.Text = "移到之前";
            rdoBefore.Bounds = new Rectangle(75, 42, 90, 20);
            rdoAfter.Name = "rdoAfter";
            rdoAfter.Text = "移到之后";
            rdoAfter.Checked = true;
            rdoAfter.Bounds = new Rectangle(170, 42, 90, 20);
            btnMove.Name = "btnMove";
            btnMove.Text = "移动";
            btnMove.Bounds = new Rectangle(205, 75, 85, 26);
            btnMove.Click += btnMove_Click;
            Controls.AddRange(new Control[] { cmbTarget, rdoBefore, rdoAfter, btnMove });
            AcceptButton = btnMove;

            LoadEffects(null);
        }

        /// <summary>
        /// 列出当前幻灯片主序列的动画，并重新选中目标动画。
        /// </summary>
        private void LoadEffects(Effect target)
        {
            _effects.Clear();
            cmbTarget.Items.Clear();
            Slide slide = app.ActiveWindow.View.Slide;
            foreach (Effect eff in slide.TimeLine.MainSequence)
            {
                _effects.Add(eff);
                // Items read like "3. Title Fade": a 1-based position, the shape name, and the
                // effect type name with its msoAnimEffect prefix removed.
                cmbTarget.Items.Add(_effects.Count + ". " + eff.Shape.Name + " " + eff.EffectType.ToString().Replace("msoAnimEffect", ""));
            }
            int index = target == null ? -1 : _effects.IndexOf(target);
            // Falls back to the first item when the target isn't found, and to -1 when the slide
            // has no effects, which btnMove_Click reports as no animation.
            cmbTarget.SelectedIndex = index >= 0 ? index : (_effects.Count > 0 ? 0 : -1);
        }

        private void btnMove_Click(object sender, EventArgs e)
        {
            if (cmbTarget.SelectedIndex < 0)
            {
                MessageBox.Show("当前幻灯片没有动画");
                return;
            }
            Selection sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择对象");
                return;
            }

            // Ids come from the selection, or from the selected children when the selection is
            // inside a group; effects are then matched by their shape's Id.
            HashSet<int> ids = new HashSet<int>();
            foreach (Shape shape in sel.HasChildShapeRange ? sel.ChildShapeRange : sel.ShapeRange)
            {
                ids.Add(shape.Id);
            }
            Effect target = _effects[cmbTarget.SelectedIndex];
            // The target itself is left out even when it belongs to a selected shape. The
            // remaining effects keep their main-sequence order.
            List<Effect> moving = _effects.FindAll(eff => eff != target && ids.Contains(eff.Shape.Id));
            if (moving.Count == 0)
            {
                MessageBox.Show("所选对象没有其他动画");
                return;
            }

            Effect previous = target;
            // Example with selected effects A and B and target T: "before" moves each one in turn
            // before T, giving A T and then A B T. "After" chains them: A goes after T, then B
            // after A, giving T A B. In both cases A still comes before B.
            foreach (Effect eff in moving)
            {
                if (rdoBefore.Checked)
                {
                    // 依次移到目标之前，保持原来的先后。
                    eff.MoveBefore(target);
                }
                else
                {
                    eff.MoveAfter(previous);
                    previous = eff;
                }
            }
            // The list is rebuilt because positions and numbering changed; the target stays
            // selected for a repeat move.
            LoadEffects(target);
        }
    }
}
