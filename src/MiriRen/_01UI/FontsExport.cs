/*
 * Collects the font names used by text on every slide of the active presentation, including text
 * inside groups. It asks FontUtility for a font file for each name and shows both in a list.
 * Export copies each distinct file that was found into the chosen folder, then reports how many
 * were copied and which fonts had no file. _fontFiles is read at the same index as _fontNames, so
 * Find's result is treated as parallel to the name list, with an empty string meaning that no file
 * was found.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Melvinia.Libs;
using Microsoft.Office.Interop.PowerPoint;
using Core = Microsoft.Office.Core;

namespace MiriRen._01UI
{
    /// <summary>
    /// 导出字体：列出演示文稿用到的字体及其字体文件（FontUtility查找），把找到的字体文件复制到选定的文件夹。
    /// </summary>
    public class FontsExport : Form
    {
        private ListView lvFonts;
        private TextBox txtFolder;
        private List<string> _fontNames;
        private List<string> _fontFiles;

        public FontsExport()
        {
            this.Text = "导出字体";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(460, 330);

            _fontNames = UsedFonts(Globals.ThisAddIn.Application.ActivePresentation);
            // Find runs once, when the form opens, so fonts installed later show up only after the
            // form is reopened.
            _fontFiles = FontUtility.CreateInstance().Find(_fontNames);

            lvFonts = new ListView { Name = "lvFonts", View = System.Windows.Forms.View.Details, FullRowSelect = true, Location = new Point(10, 10), Size = new Size(440, 240) };
            lvFonts.Columns.Add("字体", 150);
            lvFonts.Columns.Add("字体文件", 280);
            for (int i = 0; i < _fontNames.Count; i++)
            {
                lvFonts.Items.Add(new ListViewItem(new[] { _fontNames[i], _fontFiles[i] == "" ? "未找到" : _fontFiles[i] }));
            }

            this.Controls.Add(new Label { Text = "导出到：", AutoSize = true, Location = new Point(10, 265) });
            txtFolder = new TextBox { Name = "txtFolder", Location = new Point(65, 262), Size = new Size(300, 23) };
            Button btnBrowse = new Button { Name = "btnBrowse", Text = "浏览...", Location = new Point(375, 260) };
            btnBrowse.Click += (s, e) =>
            {
                using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                        txtFolder.Text = dlg.SelectedPath;
                }
            };
            Button btnExport = new Button { Name = "btnExport", Text = "导出", Location = new Point(375, 295) };
            btnExport.Click += (s, e) => Export();
            this.Controls.AddRange(new Control[] { lvFonts, txtFolder, btnBrowse, btnExport });
            // button54_Click disables its button while the form is open.
            this.FormClosed += (s, e) => Globals.Ribbons.MiriRenRibbon.button54.Enabled = true;
        }

        private void Export()
        {
            string folder = txtFolder.Text.Trim();
            if (folder == "")
            {
                MessageBox.Show("请选择导出的文件夹");
                return;
            }
            Directory.CreateDirectory(folder);
            int count = 0;
            // Distinct prevents copying the same file twice when several names resolve to one
            // file, so the reported count counts files, not fonts.
            foreach (string file in _fontFiles.Where(f => f != "").Distinct())
            {
                // The target keeps only the file name and overwrite is true, so if two found files
                // share a file name in different folders, the one copied last remains.
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)), true);
                count++;
            }
            string msg = "已导出 " + count + " 个字体文件";
            List<string> missing = _fontNames.Where((n, i) => _fontFiles[i] == "").ToList();
            if (missing.Count > 0)
                msg += "\r\n未找到字体文件：" + string.Join("、", missing);
            MessageBox.Show(msg);
        }

        /// <summary>
        /// 演示文稿各幻灯片（含组合内）文字所用的字体名。
        /// </summary>
        private static List<string> UsedFonts(Presentation pre)
        {
            List<string> names = new List<string>();
            foreach (Slide slide in pre.Slides)
            {
                foreach (Shape shape in slide.Shapes)
                    AddFonts(shape, names);
            }
            // Empty names, such as a missing far-east name, are dropped and duplicates are
            // removed, keeping the order in which names were first seen.
            return names.Where(n => !string.IsNullOrEmpty(n)).Distinct().ToList();
        }

        private static void AddFonts(Shape shape, List<string> names)
        {
            if (shape.Type == Core.MsoShapeType.msoGroup)
            {
                foreach (Shape item in shape.GroupItems)
                    AddFonts(item, names);
                return;
            }
            // Shapes with no text frame, or with a frame that holds no text, contribute nothing.
            if (shape.HasTextFrame != Core.MsoTriState.msoTrue || shape.TextFrame2.HasText != Core.MsoTriState.msoTrue)
                return;
            Core.TextRange2 range = shape.TextFrame2.TextRange;
            if (!string.IsNullOrEmpty(range.Font.Name))
            {
                // Both the Latin and the far-east font names are recorded, since either one may be
                // used for the text.
                names.Add(range.Font.Name);
                names.Add(range.Font.NameFarEast);
                return;
            }
            // 字体不一致时Name为空，逐字读取
            for (int i = 1; i <= range.Text.Length; i++)
            {
                Core.Font2 font = range.get_Characters(i, 1).Font;
                names.Add(font.Name);
                names.Add(font.NameFarEast);
            }
        }
    }
}
