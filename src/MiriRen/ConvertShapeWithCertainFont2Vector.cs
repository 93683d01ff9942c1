using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Ionic.Zip;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace MiriRen
{
    /// <summary>
    /// 指定字体转矢量：列出选中（未选形状时为当前幻灯片全部）文本框用到的字体，
    /// 把使用所选字体的文本框按“文字转形状”（button13_Click）的步骤转成矢量形状。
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
            foreach (Shape shape in textBoxes.Where(s => FontNames(s).Contains(font)).Reverse().ToList())
                TextToVector(shape, slide);
        }

        private static IEnumerable<string> FontNames(Shape shape)
        {
            Font2 f = shape.TextFrame2.TextRange.Font;
            return new[] { f.Name, f.NameFarEast }.Where(n => !string.IsNullOrEmpty(n));
        }

        /// <summary>
        /// button13_Click的步骤：复制文本框、以增强型图元文件粘贴并取消组合得到字形，
        /// 每个字形的GVML去掉spLocks后重新粘贴为可编辑形状并填充文字颜色，最后删除原文本框。
        /// </summary>
        internal static void TextToVector(Shape shape, Slide slide)
        {
            Font2 font = shape.TextFrame2.TextRange.Font;
            int fillcolor = font.Fill.Type == MsoFillType.msoFillSolid ? font.Fill.ForeColor.RGB : 0;
            // The outline becomes part of the metafile, as in button13_Click.
            font.Line.ForeColor.RGB = 0;
            font.Line.Weight = 0.1f;

            shape.Copy();
            Shape picture = slide.Shapes.PasteSpecial(PpPasteDataType.ppPasteEnhancedMetafile)[1];
            Shape groupShape;
            try
            {
                groupShape = picture.Ungroup()[1];
            }
            catch
            {
                MessageBox.Show("解组失败");
                return;
            }
            groupShape.Left = shape.Left;
            groupShape.Top = shape.Top;
            groupShape.LockAspectRatio = MsoTriState.msoTrue;
            groupShape.Width = shape.Width;

            var pieces = new List<Shape>();
            for (int i = groupShape.GroupItems.Count; i >= 1; i--)
            {
                if (groupShape.GroupItems[i].Name.Contains("AutoShape")) groupShape.GroupItems[i].Delete();
                else pieces.Add(groupShape.GroupItems[i]);
            }
            if (pieces.Count > 2) groupShape.Ungroup();

            var vectors = new List<Shape>();
            for (int i = pieces.Count - 1; i >= 0; i--)
            {
                Shape item = pieces[i];
                Clipboard.Clear();
                item.Copy();
                var data = Clipboard.GetData(PpXml.ShapeClipboardFormat) as MemoryStream;
                using (ZipFile zip = ZipFile.Read(data))
                {
                    ZipEntry entry = zip[PpXml.ShapeFilename];
                    if (entry != null && !entry.IsDirectory)
                    {
                        var xml = new MemoryStream();
                        entry.Extract(xml);
                        xml.Seek(0, SeekOrigin.Begin);
                        XDocument doc = XDocument.Load(xml);
                        doc.Descendants().FirstOrDefault(n => n.Name.LocalName == "spLocks")?.Remove();
                        var edited = new MemoryStream();
                        doc.Save(edited);
                        edited.Seek(0, SeekOrigin.Begin);
                        zip.UpdateEntry(PpXml.ShapeFilename, edited);
                        var package = new MemoryStream();
                        zip.Save(package);
                        Clipboard.SetData(PpXml.ShapeClipboardFormat, package);
                        Shape vector = slide.Shapes.Paste()[1];
                        vector.Left = item.Left;
                        vector.Top = item.Top;
                        vector.Fill.Visible = MsoTriState.msoTrue;
                        vector.Fill.ForeColor.RGB = fillcolor;
                        vector.Line.Visible = MsoTriState.msoFalse;
                        vectors.Add(vector);
                    }
                }
                item.Delete();
            }

            // The metafile holds every glyph twice (fill and 0.1 pt outline); every second copy goes.
            for (int i = vectors.Count - 1; i > 0; i -= 2)
            {
                vectors[i].Delete();
                vectors.RemoveAt(i);
            }
            vectors.Select2();
            if (vectors.Count > 2)
            {
                // Grouping only to size the glyphs to the text width, then they are ungrouped again.
                Shape group = vectors.Group();
                group.Width = shape.Width - shape.TextFrame2.MarginLeft - shape.TextFrame2.MarginRight;
                group.Ungroup();
            }
            shape.Delete();
        }
    }
}
