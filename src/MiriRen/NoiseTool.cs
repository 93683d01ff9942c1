/*
 * Captures the shapes selected when the tool is built, or the child shapes when members of a group
 * are selected, and offers two jitter actions over that fixed list. The node action first turns
 * plain autoshapes into freeforms so they have editable nodes, then hands each freeform's nodes to
 * ShapeNodeNoise with the percentage as a fraction. The position action passes one point amplitude
 * for both axes to ShapePositionNoise.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen
{
    /// <summary>
    /// 抖动：对打开时所选的形状做节点抖动（矢量形状的每个节点随机偏移，幅度为形状宽高的百分比）
    /// 或位置抖动（每个形状随机平移，幅度为所填磅值）。
    /// </summary>
    public class NoiseTool : DraggableForm
    {
        /// <summary>
        /// Filled once in the constructor, so changing the selection later does not change which
        /// shapes are jittered.
        /// </summary>
        private readonly List<PowerPoint.Shape> _shapes = new List<PowerPoint.Shape>();
        private readonly NumericUpDown numNodePercent;
        private readonly NumericUpDown numPosition;

        public NoiseTool(PowerPoint.Selection selection)
        {
            PowerPoint.ShapeRange range = selection.HasChildShapeRange ? selection.ChildShapeRange : selection.ShapeRange;
            foreach (PowerPoint.Shape shape in range)
                _shapes.Add(shape);

            Text = "抖动";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 75);

            Controls.Add(new Label { Text = "节点幅度(%)", Location = new Point(10, 13), AutoSize = true });
            numNodePercent = new NumericUpDown { Name = "numNodePercent", DecimalPlaces = 1, Maximum = 100, Value = 5, Location = new Point(95, 10), Width = 60 };
            Controls.Add(numNodePercent);
            var btnNode = new Button { Name = "btnNodeNoise", Text = "节点抖动", Location = new Point(170, 8) };
            // The percentage is converted to a fraction here, so the default 5 is passed as 0.05.
            btnNode.Click += (s, e) => NodeNoise((double)numNodePercent.Value / 100);
            Controls.Add(btnNode);

            Controls.Add(new Label { Text = "位置幅度(磅)", Location = new Point(10, 45), AutoSize = true });
            numPosition = new NumericUpDown { Name = "numPosition", DecimalPlaces = 1, Maximum = 1000, Value = 10, Location = new Point(95, 42), Width = 60 };
            Controls.Add(numPosition);
            var btnPosition = new Button { Name = "btnPositionNoise", Text = "位置抖动", Location = new Point(170, 40) };
            btnPosition.Click += (s, e) =>
            {
                // The same amplitude is used for both directions.
                float r = (float)numPosition.Value;
                foreach (PowerPoint.Shape shape in _shapes)
                    shape.ShapePositionNoise(r, r);
            };
            Controls.Add(btnPosition);
        }

        private void NodeNoise(double randRange)
        {
            foreach (PowerPoint.Shape shape in _shapes)
            {
                if (shape.Type == Office.MsoShapeType.msoAutoShape)
                {
                    // 结点编辑使自选图形转为任意多边形
                    shape.Nodes.Insert(1, Office.MsoSegmentType.msoSegmentLine, Office.MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                    // Inserting a corner node after node 1 and then deleting that inserted node,
                    // now index 2, converts the autoshape to a freeform, which the Type test below
                    // relies on.
                    shape.Nodes.Delete(2);
                }
                // Shapes of any other type, such as pictures or groups, are skipped.
                if (shape.Type == Office.MsoShapeType.msoFreeform)
                    shape.Nodes.ShapeNodeNoise(randRange);
            }
        }
    }
}
