/*
 * Shows a small top-most dialog that parses one or more QQ numbers and gets each avatar as a PNG.
 * The PNG comes from the QQPhotos cache folder, or is downloaded and cached there. The pictures
 * are then inserted in a row on the current slide. btnGet_Click does the splitting, validation and
 * placement. GetPhoto handles the cache lookup and the download and returns null on failure, so
 * the click loop skips that number. The ribbon button is disabled while the dialog is open.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen
{
    /// <summary>
    /// QQ头像：输入QQ号（可多个），头像取自缓存文件夹QQPhotos，没有时从网上下载并存入，再作为图片插入当前幻灯片。
    /// </summary>
    public class QQPhotoGeter : Form
    {
        /// <summary>
        /// QQ头像地址，{0}为QQ号。
        /// </summary>
        private const string PhotoUrl = "https://q1.qlogo.cn/g?b=qq&nk={0}&s=640";

        private readonly RibbonButton _button;
        private readonly TextBox txtQQ = new TextBox();
        private readonly Button btnGet = new Button();

        public QQPhotoGeter(RibbonButton button)
        {
            _button = button;
            _button.Enabled = false;
            FormClosed += (s, e) => _button.Enabled = true;

            Text = "获取QQ头像";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            TopMost = true;
            ClientSize = new Size(300, 80);
            Controls.Add(new Label { Text = "QQ号(多个以逗号分隔)", AutoSize = true, Location = new Point(10, 10) });
            txtQQ.Name = "txtQQ";
            txtQQ.Bounds = new Rectangle(10, 30, 280, 21);
            btnGet.Name = "btnGet";
            btnGet.Text = "获取并插入";
            btnGet.Bounds = new Rectangle(190, 52, 100, 24);
            btnGet.Click += btnGet_Click;
            Controls.Add(txtQQ);
            Controls.Add(btnGet);
            AcceptButton = btnGet;
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            // Commas, semicolons (ASCII and full-width), spaces and line breaks all separate
            // numbers, and empty pieces are dropped. "12345, ,67890" therefore yields two numbers.
            string[] numbers = txtQQ.Text.Split(new[] { ',', '，', ';', '；', ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (numbers.Length == 0)
            {
                MessageBox.Show("请输入QQ号");
                return;
            }

            PowerPoint.Slide slide = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            // Pictures are laid out left to right starting at 10 pt, all with top 10. Each one is
            // placed 10 pt after the previous one's right edge.
            float left = 10;
            foreach (string qq in numbers)
            {
                // Only five to eleven digits are accepted. An invalid entry is reported and
                // skipped without stopping the others.
                if (!Regex.IsMatch(qq, @"^\d{5,11}$"))
                {
                    MessageBox.Show("QQ号不正确：" + qq);
                    continue;
                }
                string file = GetPhoto(qq);
                if (file == null) continue;
                PowerPoint.Shape picture = slide.Shapes.AddPicture(file, Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue, left, 10);
                picture.Name = "QQ" + qq;
                left += picture.Width + 10;
            }
        }

        /// <summary>
        /// 头像文件：缓存里有就用缓存，否则下载后存入缓存；下载失败返回null。
        /// </summary>
        private static string GetPhoto(string qq)
        {
            // A cached file is reused whenever it exists, so a number is only downloaded the first
            // time.
            string file = Path.Combine(MyAssembly.GetFolder.QQPhotos(), qq + ".png");
            if (File.Exists(file)) return file;
            try
            {
                // The host passed to WxHelper is parsed from the same URL.
                using (Image image = WxHelper.GetImageByUrl(string.Format(PhotoUrl, qq), new Uri(string.Format(PhotoUrl, qq)).Host, ""))
                {
                    image.Save(file, ImageFormat.Png);
                }
                return file;
            }
            catch (Exception ex)
            {
                // Any exception, including a failed save, is reported and turned into null, so the
                // caller inserts nothing for that number.
                MessageBox.Show("获取QQ头像失败，请检查网络：" + ex.Message);
                return null;
            }
        }
    }
}
