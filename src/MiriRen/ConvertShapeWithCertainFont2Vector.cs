using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace MiriRen
{
    /// <summary>
    /// 指定字体转矢量：列出选中（未选形状时为当前幻灯片全部）文本框用到的字体，
    /// 选中使用所选字体的文本框，由功能区的“文字转形状”（button13_Click）转成矢量形状。
    /// </summary>
    public class ConvertShapeWithCertainFont2Vector : Form
    {
        internal ComboBox cmbFonts;
        internal Button btnOK;

        private ConvertShapeWithCertainFont2Vector(IEnumerable<string> fonts)
        {
            Text = "指定字体转矢量";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(250, 80);
            Controls.Add(new Label { Text = "字体", Location = new System.Drawing.Point(10, 14), AutoSize = true });
            cmbFonts = new ComboBox { Location = new System.Drawing.Point(50, 10), Width = 190, DropDownStyle = ComboBoxStyle.DropDownList };
            cmbFonts.Items.AddRange(fonts.Cast<object>().ToArray());
            cmbFonts.SelectedIndex = 0;
            Controls.Add(cmbFonts);
            btnOK = new Button { Text = "转换", Location = new System.Drawing.Point(80, 45), Width = 75, DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "取消", Location = new System.Drawing.Point(165, 45), Width = 75, DialogResult = DialogResult.Cancel };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public static void OnClick(Selection selection)
        {
            Slide slide = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            System.Collections.IEnumerable range = slide.Shapes;
            if (selection.Type == PpSelectionType.ppSelectionShapes)
                range = selection.HasChildShapeRange ? selection.ChildShapeRange : selection.ShapeRange;
            // Only text boxes, as in button13_Click.
            var textBoxes = new List<Shape>();
            foreach (Shape shape in range)
            {
                if (shape.Type == MsoShapeType.msoTextBox && shape.TextFrame2.HasText == MsoTriState.msoTrue)
                    textBoxes.Add(shape);
            }
            var fonts = textBoxes.SelectMany(FontNames).Distinct().OrderBy(f => f).ToList();
            if (fonts.Count == 0)
            {
                MessageBox.Show("请选择含有文本的文本框");
                return;
            }
            string font;
            using (var form = new ConvertShapeWithCertainFont2Vector(fonts))
            {
                if (form.ShowDialog() != DialogResult.OK) return;
                font = (string)form.cmbFonts.SelectedItem;
            }
            // The ribbon's text-to-vector handler (button13_Click) converts the selected text boxes.
            List<Shape> chosen = textBoxes.Where(s => FontNames(s).Contains(font)).ToList();
            for (int i = 0; i < chosen.Count; i++)
                chosen[i].Select(i == 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse);
            Globals.Ribbons.MiriRenRibbon.button13_Click(null, null);
        }

        private static IEnumerable<string> FontNames(Shape shape)
        {
            Font2 f = shape.TextFrame2.TextRange.Font;
            return new[] { f.Name, f.NameFarEast }.Where(n => !string.IsNullOrEmpty(n));
        }
    }
}
