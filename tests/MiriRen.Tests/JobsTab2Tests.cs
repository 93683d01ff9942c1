/*
 * Drives the tab 2 jobs (text direction, theme colours, colour picking, slide images and placing
 * shapes at the slide origin) through a HostDriver that stands in for PowerPoint. Each test
 * creates its own host, selects shapes by name and clicks a control, or raises a control with
 * Raise and drives the single form it opens. Theme colour tests run inside WithThemeColorsFolder,
 * which points the user's application data at a fresh temp folder for the whole test and deletes
 * it afterwards. Image tests read the written files back to check pixel sizes and then delete
 * them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MiriRen._01UI;
using MiriRen.Properties;
using Microsoft.Office.Tools.Ribbon;
using PowerPointHost;
using Xunit;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen.Tests
{
    /// <summary>Jobs of tab 2, raised as the host raises them.</summary>
    public class JobsTab2Tests
    {
        /// <summary>Runs body with the user's application data (XDG_CONFIG_HOME) in a fresh temp folder holding the
        /// theme colours folder as button84 names it (backslashes: the same folder only with MONO_IOMAP=all).</summary>
        private static void WithThemeColorsFolder(Action<string, string> body)
        {
            // A GUID suffix gives each run its own folder, so parallel or leftover runs do not
            // share files.
            string appData = Path.Combine(Path.GetTempPath(), "miriren-appdata-" + Guid.NewGuid().ToString("N"));
            string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // On this runtime ApplicationData resolves from XDG_CONFIG_HOME, so setting it
            // redirects the folder the job writes to.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            try
            {
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Microsoft\\Templates\\Document Themes\\Theme Colors";
                Directory.CreateDirectory(folder);
                body(appData, folder);
            }
            finally
            {
                // The old value is restored even if body throws, since the variable is
                // process-wide.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
                // without MONO_IOMAP the backslashes make one odd name beside appData: both go
                foreach (string d in Directory.GetDirectories(Path.GetTempPath(), Path.GetFileName(appData) + "*")) Directory.Delete(d, true);
            }
        }

        private static T Raise<T>(HostDriver host, string control) where T : Form
        {
            Program.Raise(host.Control(control), null);
            // Single throws unless exactly one form of type T is open, so a form left behind by a
            // previous test makes this fail.
            return Application.OpenForms.OfType<T>().Single();
        }

        private static Office.ThemeColorScheme Scheme(HostDriver host) => host.App.ActivePresentation.SlideMaster.Theme.ThemeColorScheme;

        [Fact]
        public void TextDirectionTurnsTheTextFrameAndKeepsThePosition()
        {
            using (var host = new HostDriver())
            {
                PowerPoint.Shape a = host.Add("A", 100, 50, 200, 40);
                host.Click("btnTextboxVertical", null, "A");
                Assert.Equal(Office.MsoTextOrientation.msoTextOrientationVerticalFarEast, a.TextFrame2.Orientation);
                host.Click("btnTextboxHorizontal", null, "A");
                Assert.Equal(Office.MsoTextOrientation.msoTextOrientationHorizontal, a.TextFrame2.Orientation);
                // After two turns the shape keeps its original position.
                Assert.Equal(new[] { 100f, 50f }, new[] { a.Left, a.Top });
            }
        }

        [Fact]
        public void ShapeColoursBecomeAThemeColourSetSavedInTheThemeColorsFolder()
        {
            // The setting is shared, so its value is saved here and restored in the finally block.
            int option = Settings.Default.newThemeColorBackupOption;
            WithThemeColorsFolder((appData, folder) =>
            {
                using (var host = new HostDriver())
                try
                {
                    host.Add("A", 100, 50, 120, 80).Fill.ForeColor.RGB = 0x0000FF;
                    host.Add("B", 300, 50, 120, 80).Fill.ForeColor.RGB = 0x00FF00;
                    Settings.Default.newThemeColorBackupOption = (int)BackupOption.Show;
                    host.Click("button84", null, "A", "B");   // Save dialog, saved in the folder
                    string file = Assert.Single(Directory.GetFiles(folder));
                    // The selected shapes' fills become the accents in order, so A's colour is
                    // accent 1 and B is relinked to accent 2.
                    Assert.Equal(0x0000FF, Scheme(host).Colors(Office.MsoThemeColorSchemeIndex.msoThemeAccent1).RGB);
                    Assert.Equal(Office.MsoThemeColorIndex.msoThemeColorAccent2, host.Shape("B").Fill.ForeColor.ObjectThemeColor);
                    // The file stores colours as RRGGBB, while Office RGB puts red in the low
                    // byte; 0x00FF00 is green and reads the same either way.
                    Assert.Contains("00FF00", File.ReadAllText(file));

                    // RGB 0x00FFFF is red 255, green 255, so the rewritten file shows FFFF00.
                    host.Shape("A").Fill.ForeColor.RGB = 0x00FFFF;
                    Settings.Default.newThemeColorBackupOption = (int)BackupOption.Delete;
                    host.Click("button84", null, "A", "B");   // the file of the current colours is overwritten
                    Assert.Equal(file, Assert.Single(Directory.GetFiles(folder)));
                    Assert.Contains("FFFF00", File.ReadAllText(file));
                    // Only the first save showed a form; the Delete option overwrites silently.
                    Assert.Equal(1, host.Messages.Split('\n').Count(l => l.StartsWith("[Form]")));
                    Assert.EndsWith("[MessageBox] : 保存成功", host.Messages.Trim());
                }
                finally
                {
                    Settings.Default.newThemeColorBackupOption = option;
                }
            });
        }

        [Fact]
        public void ThemeColourSetEditorWritesTheThemeAndItsFile()
        {
            WithThemeColorsFolder((appData, folder) =>
            {
                using (var host = new HostDriver())
                {
                    var form = Raise<ThemeColorSchemeSet>(host, "button85");
                    Assert.False(host.Control("button85").Enabled);
                    // Color.FromArgb(255,0,0) is red, which reads back as 0x0000FF in Office RGB;
                    // the accent 1 check ties this slot to accent 1.
                    form.slotColors[4].BackColor = Color.FromArgb(255, 0, 0);
                    form.txtName.Text = "测试主题色";
                    form.btnSave.PerformClick();

                    Assert.Equal(0x0000FF, Scheme(host).Colors(Office.MsoThemeColorSchemeIndex.msoThemeAccent1).RGB);
                    Assert.True(File.Exists(Path.Combine(appData, "Microsoft", "Templates", "Document Themes", "Theme Colors", "测试主题色.xml")));
                    // Saving disposes the form and enables the button again.
                    Assert.True(form.IsDisposed && host.Control("button85").Enabled);
                }
            });
        }

        [Fact]
        public void ColoursAreLinkedToTheNearestThemeColours()
        {
            using (var host = new HostDriver())
            {
                PowerPoint.Shape a = host.Add("A", 100, 50, 120, 80);
                // In Office RGB this is F07030, close to accent 2 ED7D31.
                a.Fill.ForeColor.RGB = 0x3070F0;   // near accent 2 (ED7D31)
                a.TextFrame.TextRange.Text = "甲";
                a.TextFrame.TextRange.Font.Color.RGB = 0x101010;
                host.Click("button87", null, "A");
                Assert.Equal(Office.MsoThemeColorIndex.msoThemeColorAccent2, a.Fill.ForeColor.ObjectThemeColor);
                // Linking replaces the colour with the theme's exact value, 0x317DED in Office
                // RGB.
                Assert.Equal(0x317DED, a.Fill.ForeColor.RGB);

                var form = Raise<ChangeColor2ThemeColor>(host, "button86");
                // Only font colour is turned on, so the near-black text is linked to Dark 1 and
                // fill and line are left as they are.
                form.cbFill.Checked = form.cbLine.Checked = false;
                form.cbFont.Checked = true;
                form.btnOK.PerformClick();
                Assert.Equal(Office.MsoThemeColorIndex.msoThemeColorDark1, a.TextFrame.TextRange.Font.Color.ObjectThemeColor);
                form.Close();
            }
        }

        [Fact]
        public void PickedColourGoesToTheFillLineOrFontOfTheSelection()
        {
            using (var host = new HostDriver())
            {
                PowerPoint.Shape a = host.Add("A", 100, 50, 120, 80), b = host.Add("B", 300, 50, 120, 80);
                a.Fill.ForeColor.RGB = 0x0000FF;
                a.Line.ForeColor.RGB = 0x00FF00;
                a.TextFrame2.TextRange.Text = "甲";
                b.TextFrame2.TextRange.Text = "乙";
                a.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = 0xFF0000;
                // The picker opens with the first shape's colour; its default button OK gives it to all.
                host.Click("btnPickClr2Shape", null, "A", "B");
                host.Click("btnPickClr2Line", null, "A", "B");
                host.Click("btnPickClr2Font", null, "A", "B");
                Assert.Equal(new[] { 0x0000FF, 0x00FF00, 0xFF0000 },
                    new[] { b.Fill.ForeColor.RGB, b.Line.ForeColor.RGB, b.TextFrame2.TextRange.Font.Fill.ForeColor.RGB });
                // Substring(7) drops the "[Form] " prefix, leaving the three picker titles in
                // click order.
                Assert.Equal(new[] { "填充颜色", "线条颜色", "文字颜色" }, host.Messages.Split('\n').Where(l => l.StartsWith("[Form]")).Select(l => l.Substring(7).Trim()));
            }
        }

        [Fact]
        public void SlidesBecomeOneLongImageInTheCache()
        {
            using (var host = new HostDriver())
            {
                var pres = host.App.ActivePresentation;
                pres.Slides.AddSlide(2, pres.SlideMaster.CustomLayouts[7]);
                host.Add("A", 100, 50, 120, 80);
                string dir = MyAssembly.GetFolder.GetCacheSubFolder("LongImage");
                Func<Size> newest = () =>
                {
                    var file = new DirectoryInfo(dir).GetFiles(pres.Name + " 长图 *.jpg").OrderBy(f => f.LastWriteTimeUtc).Last();
                    using (var img = Image.FromFile(file.FullName)) return img.Size;
                };
                // The slide is 960 x 540 pt, so each slide's strip in the image is width × 540/960
                // pixels high.
                int width = Settings.Default.longImageWidth, slideHeight = width * 540 / 960;

                // Explorer.exe /select is Windows only: the image is written before it.
                Assert.Throws<Win32Exception>(() => host.Click("button60"));
                // With no slides selected both slides are stacked, giving twice the slide height.
                Assert.Equal(new Size(width, 2 * slideHeight), newest());
                Assert.Equal(Office.MsoShapeType.msoPicture, pres.Slides[1].Shapes[1].Type);   // why the box asks for an undo
                host.App.SelectSlides(1);
                Assert.Throws<Win32Exception>(() => host.Click("btnExportLongPictureBySelection"));
                // With slide 1 selected only that slide is exported.
                Assert.Equal(new Size(width, slideHeight), newest());
                Assert.Contains("成功，请手动进行撤销一部操作", host.Messages);
                // Images go to a shared cache folder, so they are removed here.
                foreach (var f in Directory.GetFiles(dir, pres.Name + " 长图 *.jpg")) File.Delete(f);
            }
        }

        [Fact]
        public void JoinSlidesLaysTheSlidesOutInColumns()
        {
            using (var host = new HostDriver())
            {
                var pres = host.App.ActivePresentation;
                pres.Slides.AddSlide(2, pres.SlideMaster.CustomLayouts[7]);
                pres.Slides.AddSlide(3, pres.SlideMaster.CustomLayouts[7]);
                var form = Raise<JoinSlides2Pic>(host, "button61");
                Assert.False(host.Control("button61").Enabled);
                // The join form disables its own button, while btnAlignMidLR stays enabled.
                Assert.True(host.Control("btnAlignMidLR").Enabled);
                ((NumericUpDown)form.Controls["numWidth"]).Value = 800;
                ((Button)form.Controls["btnJoin"]).PerformClick();

                // 2 columns, margin 20, spacing 10: cells 375 x 210, two rows
                string path = host.Messages.Split('\n').Single(l => l.Contains("拼图已保存：")).Split('：')[1].Trim();
                // Cells are (800 − 2·20 − 10)/2 = 375 wide and 375 × 540/960 ≈ 210 high, so the
                // height is 20 + 210 + 10 + 210 + 20 = 470.
                using (var img = Image.FromFile(path)) Assert.Equal(new Size(800, 470), img.Size);
                File.Delete(path);
                // The join may already have closed the form.
                if (!form.IsDisposed) form.Close();
                Assert.True(host.Control("button61").Enabled);
            }
        }

        [Fact]
        public void ShapeGoesToTheSlideOriginByCentreFirstNodeOrCorner()
        {
            using (var host = new HostDriver())
            {
                PowerPoint.Shape a = host.Add("A", 100, 50, 120, 80), b = host.Add("B", 300, 200, 100, 60);
                host.Click("button26", null, "A");
                // button26 puts A's centre at the origin: half of 120 x 80 gives (−60,−40).
                Assert.Equal(new[] { -60f, -40f }, new[] { a.Left, a.Top });
                host.Click("button27", null, "B");
                // button27 moves B so that its first node is at (0,0).
                dynamic p = b.Nodes[1].Points;
                Assert.Equal(new[] { 0f, 0f }, new[] { (float)p[1, 1], (float)p[1, 2] });
                // button62 moves each selected shape's top-left corner to the origin.
                host.Click("button62", null, "A", "B");
                Assert.Equal(new[] { 0f, 0f, 0f, 0f }, new[] { a.Left, a.Top, b.Left, b.Top });
                // With two shapes selected button26 refuses and shows its single-shape error.
                host.Click("button26", null, "A", "B");
                Assert.Contains("错误2：只支持选择矢量图形的数量为 1 个", host.Messages);
            }
        }

        [Fact]
        public void CustomIconIsForTheMakersMachineItsFormInsertsTheIcon()
        {
            using (var host = new HostDriver())
            {
                host.Add("A", 100, 50, 120, 80);
                host.Click("btnCustomIcon", null, "A");
                Assert.Equal("[MessageBox] : 功能还未写完", host.Messages.Trim());   // this machine is not "dev-workstation"

                string png = Path.Combine(Path.GetTempPath(), "miriren-icon.png");
                using (var bmp = new Bitmap(20, 10)) bmp.Save(png, ImageFormat.Png);
                // The form is built and shown directly, which bypasses the machine check the
                // ribbon click runs.
                var form = new FrmCustomIcon((RibbonButton)host.Control("btnCustomIcon"));
                form.Show();
                form.Controls["txtFile"].Text = png;
                ((Button)form.Controls["btnInsert"]).PerformClick();
                form.Close();
                PowerPoint.Shape icon = host.Slide.Shapes[2];
                // A 20 x 10 bitmap is inserted at 32 x 16, keeping its 2:1 ratio, with its centre
                // at (160,90).
                Assert.Equal(new[] { 160f, 90f, 32f, 16f }, new[] { icon.Left + icon.Width / 2, icon.Top + icon.Height / 2, icon.Width, icon.Height });
            }
        }
    }
}
