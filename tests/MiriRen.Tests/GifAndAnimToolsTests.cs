using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MelviniaGifRecoder;
using MelviniaGifRecoder.Encoding;
using MelviniaGifRecoder.Util;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using PowerPointStandIn;
using Xunit;
using Office = Microsoft.Office.Core;

namespace MiriRen.Tests
{
    public class GifAndAnimToolsTests
    {
        private static Slide Start(PpApplication app)
        {
            new ThisAddIn(new Microsoft.Office.Tools.PowerPoint.ApplicationFactory(), app).OnStartup();
            return app.ActiveWindow.View.Slide;
        }

        private static Shape Box(Slide slide, string name, float left)
        {
            Shape shape = slide.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, left, 100, 80, 80);
            shape.Name = name;
            return shape;
        }

        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        private static List<Effect> Effects(Slide slide) => slide.TimeLine.MainSequence.Cast<Effect>().ToList();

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

        private static (int frames, int delay, Color last) ReadGif(string file)
        {
            using (Image gif = Image.FromFile(file))
            {
                var dim = new FrameDimension(gif.FrameDimensionsList[0]);
                int count = gif.GetFrameCount(dim);
                int delay = BitConverter.ToInt32(gif.GetPropertyItem(0x5100).Value, 0) * 10;
                gif.SelectActiveFrame(dim, count - 1);
                using (var bmp = new Bitmap(gif)) return (count, delay, bmp.GetPixel(bmp.Width / 2, bmp.Height / 2));
            }
        }

        [Fact]
        public void AnimatedGifEncoderWritesTheFramesWithTheirDelay()
        {
            string file = WriteGif(Path.GetTempFileName() + ".gif", 300, Color.Red, Color.Lime, Color.Blue);

            var (frames, delay, last) = ReadGif(file);
            Assert.Equal(3, frames);
            Assert.Equal(300, delay);
            Assert.Equal(Color.Blue.ToArgb(), last.ToArgb());
        }

        [Fact]
        public void LegacyShowsTheGifFramesAndInsertsTheEditedGif()
        {
            var app = new PpApplication();
            Slide slide = Start(app);
            ArgumentUtil.FileName = WriteGif(Path.GetTempFileName() + ".gif", 100, Color.Red, Color.Lime, Color.Blue);
            var form = new Legacy();
            form.Show();
            ListBox frames = Find<ListBox>(form, "lstFrames");
            Assert.Equal(3, frames.Items.Count);
            Assert.Equal(100, Find<NumericUpDown>(form, "numDelay").Value);

            frames.SelectedIndex = 2;
            Find<Button>(form, "btnDelete").PerformClick();
            Find<NumericUpDown>(form, "numDelay").Value = 500;
            Find<Button>(form, "btnSave").PerformClick();

            Shape picture = slide.Shapes[1];
            Assert.Equal(Office.MsoShapeType.msoPicture, picture.Type);
            string saved = Directory.GetFiles(MyAssembly.GetFolder.GetCacheSubFolder("Gif"), "*.gif").OrderBy(File.GetLastWriteTimeUtc).Last();
            var (count, delay, last) = ReadGif(saved);
            Assert.Equal(2, count);
            Assert.Equal(500, delay);
            Assert.Equal(Color.Lime.ToArgb(), last.ToArgb());
            Assert.True(form.IsDisposed);
        }

        private static Slide ThreeEffects(PpApplication app)
        {
            Slide slide = Start(app);
            foreach (string name in new[] { "A", "B", "C" })
            {
                slide.TimeLine.MainSequence.AddEffect(Box(slide, name, 0), MsoAnimEffect.msoAnimEffectFade);
            }
            return slide;
        }

        [Fact]
        public void FrmMoveEffectMovesTheSelectedShapesEffectAfterTheTarget()
        {
            var app = new PpApplication();
            Slide slide = ThreeEffects(app);
            app.Select("A");
            var form = new FrmMoveEffect();
            form.Show();

            Find<ComboBox>(form, "cmbTarget").SelectedIndex = 2;
            Find<Button>(form, "btnMove").PerformClick();

            Assert.Equal(new[] { "B", "C", "A" }, Effects(slide).Select(e => e.Shape.Name));
            form.Close();
        }

        [Fact]
        public void FormAnimSerlzStepsTheDelaysInSequence()
        {
            var app = new PpApplication();
            Slide slide = ThreeEffects(app);
            RibbonButton button = Globals.Ribbons.MiriRenRibbon.btnAnimTiming;
            button.Enabled = false;
            var form = new FormAnimSerlz();
            form.Show();

            Find<NumericUpDown>(form, "numStart").Value = 0.5m;
            Find<NumericUpDown>(form, "numStep").Value = 0.25m;
            Find<NumericUpDown>(form, "numDuration").Value = 1m;
            Find<Button>(form, "btnApply").PerformClick();

            List<Effect> effects = Effects(slide);
            Assert.Equal(new[] { 0.5f, 0.75f, 1f }, effects.Select(e => e.Timing.TriggerDelayTime));
            Assert.All(effects, e => Assert.Equal(1f, e.Timing.Duration));
            Assert.Equal(MsoAnimTriggerType.msoAnimTriggerOnPageClick, effects[0].Timing.TriggerType);
            Assert.All(effects.Skip(1), e => Assert.Equal(MsoAnimTriggerType.msoAnimTriggerWithPrevious, e.Timing.TriggerType));
            form.Close();
            Assert.True(button.Enabled);
        }

    }
}
