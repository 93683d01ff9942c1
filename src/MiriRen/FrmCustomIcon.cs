/*
 * Shows a dialog that inserts one picture file as an icon sized by its longer side. The icon goes
 * at the centre of each selected shape, or at the slide centre when no shapes are selected. The
 * browse button only fills the path box. The insert button reads that path, checks that the file
 * exists, works out each centre and passes each one to AddIcon, which embeds, scales, centres and
 * names the picture. The ribbon button that opened the form stays disabled until the form closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen
{
    /// <summary>
    /// 自定义图标：选一个图片文件，按给定大小（长边）作为图标插入到每个所选对象的中心；没有选择对象时插入到幻灯片中心。
    /// </summary>
    public class FrmCustomIcon : Form
    {
        private readonly RibbonButton _button;
        private readonly TextBox txtFile = new TextBox();
        private readonly Button btnBrowse = new Button();
        private readonly NumericUpDown numSize = new NumericUpDown();
        private readonly Button btnInsert = new Button();

        public FrmCustomIcon(RibbonButton button)
        {
            _button = button;
            // The button is disabled while this form exists and re-enabled on FormClosed, so it
            // can't open a second copy at the same time.
            _button.Enabled = false;
            FormClosed += (s, e) => _button.Enabled = true;

            Text = "自定义图标";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            // TopMost keeps the dialog above other windows while the user changes the selection in
            // PowerPoint.
            TopMost = true;
            ClientSize = new Size(320, 90);
            Controls.Add(new Label { Text = "图标文件", AutoSize = true, Location = new Point(10, 14) });
            txtFile.Name = "txtFile";
            txtFile.Bounds = new Rectangle(70, 10, 180, 21);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Text = "浏览...";
            btnBrowse.Bounds = new Rectangle(255, 9, 55, 23);
            btnBrowse.Click += btnBrowse_Click;
            Controls.Add(new Label { Text = "大小(磅)", AutoSize = true, Location = new Point(10, 45) });
            numSize.Name = "numSize";
            numSize.Minimum = 1;
            numSize.Maximum = 2000;
            numSize.Value = 32;
            numSize.Bounds = new Rectangle(70, 41, 70, 21);
            btnInsert.Name = "btnInsert";
            btnInsert.Text = "插入";
            btnInsert.Bounds = new Rectangle(225, 58, 85, 26);
            btnInsert.Click += btnInsert_Click;
            Controls.AddRange(new Control[] { txtFile, btnBrowse, numSize, btnInsert });
            AcceptButton = btnInsert;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "请选择图标文件";
                dialog.Filter = "图片文件|*.png;*.jpg;*.jpeg;*.gif;*.bmp;*.ico";
                if (dialog.ShowDialog() == DialogResult.OK) txtFile.Text = dialog.FileName;
            }
        }

        private void btnInsert_Click(object sender, EventArgs e)
        {
            string file = txtFile.Text.Trim();
            // Trimmed text that names no existing file, including an empty box, stops here with a
            // prompt.
            if (!File.Exists(file))
            {
                MessageBox.Show("请选择图标文件");
                return;
            }

            PowerPoint.Application app = Globals.ThisAddIn.Application;
            PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
            PowerPoint.Selection sel = app.ActiveWindow.Selection;
            float size = (float)numSize.Value;
            if (sel.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                // Inside a group, each selected child shape gets an icon; otherwise each selected
                // top-level shape does. Every icon is centred on its shape's bounding box.
                foreach (PowerPoint.Shape shape in sel.HasChildShapeRange ? sel.ChildShapeRange : sel.ShapeRange)
                {
                    AddIcon(slide, file, size, shape.Left + shape.Width / 2, shape.Top + shape.Height / 2);
                }
            }
            else
            {
                AddIcon(slide, file, size, app.ActivePresentation.PageSetup.SlideWidth / 2, app.ActivePresentation.PageSetup.SlideHeight / 2);
            }
        }

        /// <summary>
        /// 插入图标：长边为size，保持宽高比，中心在(centerX, centerY)。
        /// </summary>
        private static void AddIcon(PowerPoint.Slide slide, string file, float size, float centerX, float centerY)
        {
            // The picture is embedded rather than linked (LinkToFile false, SaveWithDocument true)
            // and inserted at its native size, which the scale below starts from.
            PowerPoint.Shape icon = slide.Shapes.AddPicture(file, Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue, 0, 0);
            // The scale maps the longer side to size: a 200 x 100 picture with size 32 gets scale
            // 0.16 and ends up 32 x 16.
            float scale = size / Math.Max(icon.Width, icon.Height);
            // With the aspect ratio locked, setting Width would also resize Height, and the next
            // line would then scale Height twice. The lock is therefore dropped for the two
            // assignments and restored afterwards.
            icon.LockAspectRatio = Office.MsoTriState.msoFalse;
            icon.Width *= scale;
            icon.Height *= scale;
            icon.LockAspectRatio = Office.MsoTriState.msoTrue;
            // Position is set only after resizing, because the offset from the centre depends on
            // the final width and height.
            icon.Left = centerX - icon.Width / 2;
            icon.Top = centerY - icon.Height / 2;
            icon.Name = "图标 " + Path.GetFileNameWithoutExtension(file);
        }
    }
}
