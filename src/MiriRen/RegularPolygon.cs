/*
 * Shows a modal dialog asking for a side count from 3 to 100, default 6. OnClick shows it and,
 * only when the result is OK, creates the polygon through ShapeMethod.CreatRegularPolygon and
 * selects the new shape.
 */
using System.Drawing;
using System.Windows.Forms;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen
{
    /// <summary>
    /// 正多边形：询问边数，在当前幻灯片上画出该边数的正多边形（ShapeMethod.CreatRegularPolygon）并选中。
    /// </summary>
    public class RegularPolygon : Form
    {
        private readonly NumericUpDown numSides;

        public static void OnClick()
        {
            // numSides is read while the dialog still exists, and the using block disposes the
            // dialog once the shape is created.
            using (RegularPolygon form = new RegularPolygon())
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return;
                PowerPoint.Shape shape = ShapeMethod.CreatRegularPolygon((int)form.numSides.Value);
                // msoTrue replaces the current selection with the new shape.
                shape.Select(Office.MsoTriState.msoTrue);
            }
        }

        private RegularPolygon()
        {
            Text = "正多边形";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(200, 75);

            Controls.Add(new Label { Text = "边数", Location = new Point(10, 13), AutoSize = true });
            numSides = new NumericUpDown { Name = "numSides", Minimum = 3, Maximum = 100, Value = 6, Location = new Point(60, 10), Width = 60 };
            Controls.Add(numSides);
            // Setting DialogResult on the buttons closes the modal dialog with that result, and
            // AcceptButton and CancelButton map Enter and Esc to them.
            var btnOK = new Button { Name = "btnOK", Text = "确定", DialogResult = DialogResult.OK, Location = new Point(15, 42) };
            var btnCancel = new Button { Name = "btnCancel", Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(105, 42) };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
    }
}
