/*
 * Tool window that reads a corner radius in centimetres, starting from the saved
 * roundCornerRadiusCM setting, and converts it to points on each Apply. Apply works on the current
 * selection. Autoshapes are first converted to freeforms. Each freeform is then replaced by the
 * shape ShapeMethod.RoundCorner returns, and that shape takes the original's formatting. The
 * originals are deleted together at the end.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using MiriRen._02BLL;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen
{
    /// <summary>
    /// 圆角工具：填写半径（厘米），应用时把所选矢量形状的直线拐角倒成圆角（与不弹窗时的圆角按钮相同），
    /// 新形状沿用原形状的格式，原形状删除。
    /// </summary>
    public class RoundCornerTool : DraggableForm
    {
        private readonly RibbonButton _button;
        private readonly NumericUpDown numRadius;

        public RoundCornerTool(RibbonButton button)
        {
            _button = button;
            button.Enabled = false;
            FormClosed += (s, e) => _button.Enabled = true;

            Text = "圆角";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new Size(200, 75);

            Controls.Add(new Label { Text = "半径(厘米)", Location = new Point(10, 13), AutoSize = true });
            numRadius = new NumericUpDown { Name = "numRadius", DecimalPlaces = 2, Increment = 0.1m, Minimum = 0.01m, Maximum = 100, Location = new Point(85, 10), Width = 70 };
            numRadius.Value = (decimal)Properties.Settings.Default.roundCornerRadiusCM;
            Controls.Add(numRadius);
            var btnOK = new Button { Name = "btnOK", Text = "应用", Location = new Point(60, 42) };
            // The conversion happens per click, so the value currently in the box is used.
            btnOK.Click += (s, e) => Apply(MyConvert.CMtoP((double)numRadius.Value));
            Controls.Add(btnOK);
        }

        private static void Apply(double radius)
        {
            PowerPoint.Application app = Globals.ThisAddIn.Application;
            PowerPoint.Selection selection = app.ActiveWindow.Selection;
            PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
            if (selection.Type != PowerPoint.PpSelectionType.ppSelectionShapes)
                return;

            List<PowerPoint.Shape> freeformList = new List<PowerPoint.Shape>();
            // This uses ShapeRange, not ChildShapeRange as the other tools do.
            foreach (PowerPoint.Shape shape in selection.ShapeRange)
            {
                if (shape.Type == Office.MsoShapeType.msoAutoShape)
                {
                    //自动形状添加一个顶点然后删除
                    shape.Nodes.Insert(1, Office.MsoSegmentType.msoSegmentLine, Office.MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                    // The inserted node is index 2, and deleting it turns the autoshape into a
                    // freeform so the Type test below picks it up.
                    shape.Nodes.Delete(2);
                }
                if (shape.Type == Office.MsoShapeType.msoFreeform)
                    freeformList.Add(shape);
            }
            // Freeforms are collected first and rounded in a second pass, so the new shapes added
            // to the slide never enter the loop.
            foreach (PowerPoint.Shape shape in freeformList)
            {
                PowerPoint.Shape sp = ShapeMethod.RoundCorner(slide, shape, radius);
                // PickUp copies the original's formatting and Apply pastes it onto the rounded
                // shape, while the original still exists.
                shape.PickUp();
                sp.Apply();
            }
            // All originals are deleted in one call, only after every replacement exists.
            freeformList.Delete();
        }
    }
}
