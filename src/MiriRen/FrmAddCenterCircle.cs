/*
 * Opens a dialog that draws a circle from a centre and a radius, both entered in centimetres, onto
 * the slide that was active when the dialog was built. The constructor picks the starting centre
 * and builds three numeric rows through AddRow. It then calls DrawPreview once and wires every
 * value change back to DrawPreview, so one outline circle on the slide follows the fields as they
 * change. PreviewShapes holds that circle, and nothing in the dialog deletes it, so on cancel the
 * caller has to remove it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MiriRen._02BLL;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen
{
    /// <summary>
    /// 以圆心和半径画圆：圆心默认为所选第一个形状的中心（未选形状时为幻灯片中心），可手动输入；
    /// 编辑时在幻灯片上画出预览圆（无填充），确定时保留预览圆，否则由调用者删除 PreviewShapes。
    /// </summary>
    public class FrmAddCenterCircle : Form
    {
        /// <summary>
        /// Captured once here, so the preview keeps being drawn on this slide even if the window
        /// later shows another one.
        /// </summary>
        private readonly PowerPoint.Slide slide;
        private readonly NumericUpDown numX;
        private readonly NumericUpDown numY;
        private readonly NumericUpDown numRadius;

        /// <summary>预览圆（确定后即为画出的圆）</summary>
        public List<PowerPoint.Shape> PreviewShapes { get; } = new List<PowerPoint.Shape>();

        public FrmAddCenterCircle(PowerPoint.Application app)
        {
            slide = app.ActiveWindow.View.Slide;
            // The slide centre in points is the fallback: a 960 x 540 slide gives (480, 270).
            float cx = app.ActivePresentation.PageSetup.SlideWidth / 2;
            float cy = app.ActivePresentation.PageSetup.SlideHeight / 2;
            PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                // When the selection is inside a group, the first selected child shape is used
                // rather than the whole group.
                PowerPoint.Shape shape = sel.HasChildShapeRange ? sel.ChildShapeRange[1] : sel.ShapeRange[1];
                cx = shape.Left + shape.Width / 2;
                cy = shape.Top + shape.Height / 2;
            }

            Text = "圆心画圆";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(210, 130);

            // X and Y go down to -1000, so a centre beyond the slide's top or left edge can still
            // be entered; the radius floor of 0.01 keeps the circle from shrinking to zero.
            numX = AddRow("圆心 X(厘米)", "numX", 10, MyConvert.PtoCM(cx), -1000);
            numY = AddRow("圆心 Y(厘米)", "numY", 38, MyConvert.PtoCM(cy), -1000);
            numRadius = AddRow("半径(厘米)", "numRadius", 66, 2, 0.01m);

            var btnOK = new Button { Name = "btnOK", Text = "确定", DialogResult = DialogResult.OK, Location = new Point(20, 98) };
            var btnCancel = new Button { Name = "btnCancel", Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(110, 98) };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            // This runs before the handlers are attached, so the values set in AddRow never
            // trigger a draw, and this first call is the one that creates the circle.
            DrawPreview();
            numX.ValueChanged += (s, e) => DrawPreview();
            numY.ValueChanged += (s, e) => DrawPreview();
            numRadius.ValueChanged += (s, e) => DrawPreview();
        }

        private NumericUpDown AddRow(string label, string name, int top, double valueCM, decimal min)
        {
            Controls.Add(new Label { Text = label, Location = new Point(10, top + 3), AutoSize = true });
            var num = new NumericUpDown { Name = name, DecimalPlaces = 2, Increment = 0.1m, Minimum = min, Maximum = 1000, Location = new Point(100, top), Width = 90 };
            num.Value = (decimal)valueCM;
            Controls.Add(num);
            return num;
        }

        private void DrawPreview()
        {
            float x = (float)MyConvert.CMtoP((double)numX.Value);
            float y = (float)MyConvert.CMtoP((double)numY.Value);
            float r = (float)MyConvert.CMtoP((double)numRadius.Value);
            // Only the first call adds a shape; later calls resize PreviewShapes[0], so the list
            // never holds more than one circle.
            if (PreviewShapes.Count == 0)
            {
                // The oval sits in a 2r square centred on (x, y): with x = 100, y = 80 and r = 50
                // points, the box is left 50, top 30, 100 by 100.
                PowerPoint.Shape circle = slide.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeOval, x - r, y - r, r * 2, r * 2);
                // The fill is hidden so that only the outline shows over the slide content.
                circle.Fill.Visible = Office.MsoTriState.msoFalse;
                PreviewShapes.Add(circle);
                return;
            }
            PowerPoint.Shape c = PreviewShapes[0];
            c.Left = x - r;
            c.Top = y - r;
            c.Width = r * 2;
            c.Height = r * 2;
        }
    }
}
