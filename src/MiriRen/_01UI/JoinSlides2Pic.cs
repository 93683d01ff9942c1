/*
 * Builds one long picture from slides. Join takes the selected slides in presentation order, or
 * every slide when the selection is not a slide selection. It exports each slide as a PNG into a
 * timestamped temporary folder under the LongImage cache folder and passes the files and the
 * form's settings to YHImageUtility.Merge. It then saves the result as a JPEG beside that folder
 * and deletes the temporary folder. The ribbon button stays disabled while the form is open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using MiriRen._02BLL;

namespace MiriRen._01UI
{
    /// <summary>
    /// 幻灯片拼图：选中的幻灯片（未选幻灯片时为全部幻灯片）导出为图片，按每行张数、宽度、边距、间距、背景色和封面/封底
    /// 拼成一张图片（YHImageUtility.Merge），保存在长图文件夹（Cache\LongImage）。
    /// </summary>
    public class JoinSlides2Pic : Form
    {
        private RibbonButton _button;
        private NumericUpDown numColumns, numWidth, numMargin, numSpacing;
        private CheckBox cbForeCover, cbBackCover;
        private Button btnBackColor;

        public JoinSlides2Pic(RibbonButton button)
        {
            this._button = button;
            button.Enabled = false;
            this.FormClosed += (s, e) => _button.Enabled = true;

            this.Text = "幻灯片拼图";
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ClientSize = new Size(250, 260);

            numColumns = AddNumber("numColumns", "每行张数", 10, 1, 20, 2);
            // The width starts at the saved longImageWidth setting, which AddNumber clamps into
            // the range 100-20000.
            numWidth = AddNumber("numWidth", "图片宽度", 40, 100, 20000, Properties.Settings.Default.longImageWidth);
            numMargin = AddNumber("numMargin", "边距", 70, 0, 1000, 20);
            numSpacing = AddNumber("numSpacing", "间距", 100, 0, 1000, 10);

            this.Controls.Add(new Label { Text = "背景色", AutoSize = true, Location = new Point(10, 135) });
            btnBackColor = new Button { Name = "btnBackColor", BackColor = Color.White, Location = new Point(100, 130), Size = new Size(60, 23) };
            btnBackColor.Click += (s, e) =>
            {
                using (ColorDialog dlg = new ColorDialog { Color = btnBackColor.BackColor })
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                        btnBackColor.BackColor = dlg.Color;
                }
            };
            cbForeCover = new CheckBox { Name = "cbForeCover", Text = "第一张作封面", AutoSize = true, Location = new Point(10, 165) };
            cbBackCover = new CheckBox { Name = "cbBackCover", Text = "最后一张作封底", AutoSize = true, Location = new Point(10, 190) };
            Button btnJoin = new Button { Name = "btnJoin", Text = "拼接", Location = new Point(160, 225) };
            btnJoin.Click += (s, e) => Join();
            this.Controls.AddRange(new Control[] { btnBackColor, cbForeCover, cbBackCover, btnJoin });
        }

        private NumericUpDown AddNumber(string name, string text, int top, int min, int max, int value)
        {
            this.Controls.Add(new Label { Text = text, AutoSize = true, Location = new Point(10, top + 3) });
            // Clamping avoids the exception NumericUpDown throws for a Value outside its range;
            // for example, a saved width of 50 becomes 100. The initializer sets Minimum and
            // Maximum before Value, which matters because the default Maximum is 100.
            NumericUpDown num = new NumericUpDown { Name = name, Minimum = min, Maximum = max, Value = Math.Max(min, Math.Min(max, value)), Location = new Point(100, top), Width = 80 };
            this.Controls.Add(num);
            return num;
        }

        private void Join()
        {
            var app = Globals.ThisAddIn.Application;
            Selection sel = app.ActiveWindow.Selection;
            List<Slide> slides = new List<Slide>();
            if (sel.Type == PpSelectionType.ppSelectionSlides)
            {
                foreach (Slide s in sel.SlideRange) slides.Add(s);
                // Sorting by SlideIndex makes the picture follow slide order, whatever order
                // SlideRange returns the slides in.
                slides = slides.OrderBy(s => s.SlideIndex).ToList();
            }
            else
            {
                foreach (Slide s in app.ActivePresentation.Slides) slides.Add(s);
            }

            string prename = Path.GetFileNameWithoutExtension(app.ActivePresentation.Name);
            string time = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss");
            string longDir = MyAssembly.GetFolder.GetCacheSubFolder("LongImage");
            // The temporary folder and the output file share the same name and timestamp, so runs
            // started in different seconds do not collide.
            string tempDir = Path.Combine(longDir, prename + " 拼图 " + time);
            Directory.CreateDirectory(tempDir);
            // Number strings from GetOrderNum name the PNGs, one for each slide, in the list's
            // order.
            string[] numbers = MyMethod.GetOrderNum(slides.Count);
            string[] files = new string[slides.Count];
            for (int i = 0; i < slides.Count; i++)
            {
                files[i] = Path.Combine(tempDir, numbers[i] + ".png");
                slides[i].Export(files[i], "PNG");
            }

            // The form's values are copied into the merge parameters, and the colour button's
            // BackColor serves as the chosen background.
            JoinMixedParams param = new JoinMixedParams
            {
                _widthNum = (int)numColumns.Value,
                _resWidth = (int)numWidth.Value,
                _margin = (int)numMargin.Value,
                _spacing = (int)numSpacing.Value,
                _backColor = btnBackColor.BackColor,
                _hasForeCover = cbForeCover.Checked,
                _hasBackCover = cbBackCover.Checked
            };
            string path = Path.Combine(longDir, prename + " 拼图 " + time + ".jpg");
            // The merged image is disposed after it is saved, before the temporary PNGs are
            // deleted.
            using (Image image = YHImageUtility.Merge(files, param))
            {
                image.Save(path, ImageFormat.Jpeg);
            }
            // The recursive delete removes the exported PNGs and their folder, so only the JPEG is
            // kept.
            Directory.Delete(tempDir, true);
            MessageBox.Show("拼图已保存：" + path);
        }
    }
}
