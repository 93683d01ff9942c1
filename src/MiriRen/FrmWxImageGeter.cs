/*
 * Shows a dialog that takes image addresses, one per line, fetches each through GetImage and
 * inserts the results side by side on the current slide. GetImage names a PNG cache file after the
 * MD5 of the address, so an address fetched before is read from disk instead of downloaded again.
 * Bad addresses and failed downloads each show a message and are skipped, and the remaining lines
 * still run.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen
{
    /// <summary>
    /// 微信图片批量下载：每行一个图片地址（如公众号文章里的图片），下载到缓存文件夹WxImages（已下载的直接用），
    /// 作为图片依次插入当前幻灯片。
    /// </summary>
    public class FrmWxImageGeter : Form
    {
        private readonly RibbonButton _button;
        private readonly TextBox txtUrls = new TextBox();
        private readonly Button btnGet = new Button();

        public FrmWxImageGeter(RibbonButton button)
        {
            _button = button;
            _button.Enabled = false;
            FormClosed += (s, e) => _button.Enabled = true;

            Text = "获取微信图片";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            TopMost = true;
            ClientSize = new Size(400, 200);
            Controls.Add(new Label { Text = "图片地址(每行一个)", AutoSize = true, Location = new Point(10, 10) });
            txtUrls.Name = "txtUrls";
            txtUrls.Multiline = true;
            txtUrls.ScrollBars = ScrollBars.Vertical;
            txtUrls.Bounds = new Rectangle(10, 30, 380, 130);
            btnGet.Name = "btnGet";
            btnGet.Text = "下载并插入";
            btnGet.Bounds = new Rectangle(290, 168, 100, 26);
            btnGet.Click += btnGet_Click;
            Controls.Add(txtUrls);
            Controls.Add(btnGet);
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            // Splitting on both CR and LF and removing empty entries means a CRLF line break
            // doesn't produce blank addresses.
            string[] urls = txtUrls.Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (urls.Length == 0)
            {
                MessageBox.Show("请输入图片地址");
                return;
            }

            PowerPoint.Slide slide = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            float left = 10;
            foreach (string line in urls)
            {
                string url = line.Trim();
                // Lines that aren't absolute addresses, such as a whitespace-only line that trims
                // to nothing, are reported and skipped.
                if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
                {
                    MessageBox.Show("图片地址不正确：" + url);
                    continue;
                }
                string file = GetImage(url);
                if (file == null) continue;
                // Pictures go left to right at top 10, 10 points apart: widths 100 then 200 give
                // lefts 10 and 120, and the next one starts at 330.
                PowerPoint.Shape picture = slide.Shapes.AddPicture(file, Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue, left, 10);
                left += picture.Width + 10;
            }
        }

        /// <summary>
        /// 缓存文件名取地址的MD5；没有缓存时下载（不带来源页，以免被防盗链拒绝），失败返回null。
        /// </summary>
        private static string GetImage(string url)
        {
            string name;
            using (MD5 md5 = MD5.Create())
            {
                // The hash is written as 32 lowercase hex characters, so the same address always
                // maps to the same cache file.
                name = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(url))).Replace("-", "").ToLower();
            }
            string file = Path.Combine(MyAssembly.GetFolder.GetCacheSubFolder("WxImages"), name + ".png");
            if (File.Exists(file)) return file;
            try
            {
                using (Image image = WxHelper.GetImageByUrl(url, new Uri(url).Host, ""))
                {
                    // The image is saved as PNG whatever its source format, which matches the .png
                    // name used for the cache lookup.
                    image.Save(file, ImageFormat.Png);
                }
                return file;
            }
            catch (Exception ex)
            {
                // Any failure, including data that isn't an image, is shown to the user and
                // returns null, so the caller skips this address.
                MessageBox.Show("下载图片失败，请检查网络：" + ex.Message);
                return null;
            }
        }
    }
}
