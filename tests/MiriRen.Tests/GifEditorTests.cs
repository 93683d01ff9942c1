/*
 * Builds a three-frame GIF with the encoder and hands its path to the editor form through
 * ArgumentUtil.FileName. The test then deletes a frame, changes the delay and saves, and checks
 * the picture placed on the slide and the newest GIF in the cache folder.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MelviniaGifRecoder;
using MelviniaGifRecoder.Encoding;
using MelviniaGifRecoder.Util;
using Xunit;
using Office = Microsoft.Office.Core;

namespace MiriRen.Tests
{
    /// <summary>The GIF editor's frame list and delay, which the recorder and editor buttons leave as they are.</summary>
    public class GifEditorTests
    {
        /// <summary>
        /// Searches nested controls too and takes the first match, so a name that is not found
        /// throws IndexOutOfRangeException.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>
        /// Each colour becomes one 40x20 frame. The same bitmap is cleared to that colour before
        /// every AddFrame. The path is returned so the caller can assign it in one expression.
        /// </summary>
        private static string WriteGif(string file, int delay, params Color[] colors)
        {
            var encoder = new AnimatedGifEncoder();
            encoder.Start(file);
            encoder.SetDelay(delay);
            encoder.SetRepeat(0);
            using (var bmp = new Bitmap(40, 20))
            {
                foreach (Color c in colors)
                {
                    using (Graphics g = Graphics.FromImage(bmp)) g.Clear(c);
                    encoder.AddFrame(bmp, 0, 0);
                }
            }
            encoder.Finish();
            return file;
        }

        [Fact]
        public void GifEditorDeletesTheChosenFrameAndSavesWithTheNewDelay()
        {
            using (var host = new HostDriver())
            {
                ArgumentUtil.FileName = WriteGif(Path.GetTempFileName() + ".gif", 100, Color.Red, Color.Lime, Color.Blue);
                var form = new Legacy();
                form.Show();
                ListBox frames = Find<ListBox>(form, "lstFrames");
                Assert.Equal(3, frames.Items.Count);
                Assert.Equal(100, Find<NumericUpDown>(form, "numDelay").Value);

                // Index 2 is the blue frame, so red and lime remain, and lime becomes frame 1.
                frames.SelectedIndex = 2;
                Find<Button>(form, "btnDelete").PerformClick();
                Find<NumericUpDown>(form, "numDelay").Value = 500;
                Find<Button>(form, "btnSave").PerformClick();

                Assert.Equal(Office.MsoShapeType.msoPicture, host.Slide.Shapes[1].Type);
                string saved = Directory.GetFiles(MyAssembly.GetFolder.GetCacheSubFolder("Gif"), "*.gif").OrderBy(File.GetLastWriteTimeUtc).Last();
                using (Image gif = Image.FromFile(saved))
                {
                    var dim = new FrameDimension(gif.FrameDimensionsList[0]);
                    Assert.Equal(2, gif.GetFrameCount(dim));
                    // The item's first four bytes, read as an Int32 and multiplied by 10, must
                    // equal the 500 entered in numDelay.
                    Assert.Equal(500, BitConverter.ToInt32(gif.GetPropertyItem(0x5100).Value, 0) * 10);
                    gif.SelectActiveFrame(dim, 1);
                    using (var bmp = new Bitmap(gif)) Assert.Equal(Color.Lime.ToArgb(), bmp.GetPixel(20, 10).ToArgb());
                }
                // Saving also disposes the editor form.
                Assert.True(form.IsDisposed);
            }
        }
    }
}
