/*
 * Drives the add-in's ribbon jobs through HostDriver the way the host raises them, then checks
 * three things: the log of message boxes and forms in host.Messages, the resulting slides and
 * shapes, and the files written. The static constructor starts one local HTTP update server for
 * the whole class, and the update tests point Settings.Default.serverRoot at it. Tests that change
 * shared state restore it in finally blocks so later tests see the defaults. That state includes
 * Settings.Default, PATH, the current directory, registry values and files in the add-in folder.
 * Every log comparison first strips '\r', so the expected strings use '\n' only.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Win32;
using MiriRen._01UI;
using MiriRen._01UI.MiriRenPages;
using MiriRen.Properties;
using PowerPointHost;
using Xunit;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen.Tests
{
    /// <summary>Jobs of tab 1, groups About, File, Font and Layout, raised as the host raises them (MONO_IOMAP=all, as .ci/run sets it).</summary>
    public class JobsLayoutTests
    {
        /// <summary>
        /// Base URL of the local update server, ending in '/', set once by the static constructor
        /// and assigned to Settings.Default.serverRoot by the update tests.
        /// </summary>
        private static readonly string Server;

        static JobsLayoutTests()
        {
            // The update server's stand-in, serving a newer version and an update zip.
            string folder = TempDir();
            // The server's version is meant to be newer than the add-in's, so a check or an update
            // finds something to do.
            File.WriteAllText(Path.Combine(folder, "version.txt"), "9.0.0.0101");
            // The description list is a JSON array with one entry whose VersionCode matches
            // version.txt.
            File.WriteAllText(Path.Combine(folder, "descriptions.json"), "[{\"VersionCode\":\"9.0.0.0101\",\"Description\":\"新功能\"}]");
            // The zip holds one text entry with the content "updated". The background-update test
            // later expects to find it unpacked in the add-in folder.
            using (var zip = new Ionic.Zip.ZipFile())
            {
                zip.AddEntry("miriren-update-test.txt", "updated");
                zip.Save(Path.Combine(folder, "20190802111116.zip"));
            }
            // Binding to port 0 lets the OS pick a free loopback port. The listener is stopped
            // right after, so the port is free again when the update server binds it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            UpdateServer.Program.Start(port, folder);
            Server = "http://127.0.0.1:" + port + "/";
            // The served folder outlives every test and is removed only when the AppDomain
            // unloads.
            AppDomain.CurrentDomain.DomainUnload += (s, e) => Directory.Delete(folder, true);
        }

        private static string TempDir()
        {
            // The GUID in "N" format is 32 hex digits with no hyphens, so concurrent runs get
            // distinct folders.
            string dir = Path.Combine(Path.GetTempPath(), "miriren-layout-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Deletes a folder whose entries may have backslashes in their names (Directory.Delete maps them under MONO_IOMAP).</summary>
        private static void Remove(string dir) => Process.Start("rm", "-rf '" + dir + "'").WaitForExit();

        /// <summary>
        /// Writes a 40 by 30 pixel bitmap filled with one colour as a PNG to a unique temp path.
        /// The caller deletes the file.
        /// </summary>
        private static string Png(Color color)
        {
            string file = Path.Combine(Path.GetTempPath(), "miriren-layout-" + Guid.NewGuid().ToString("N") + ".png");
            using (var bmp = new Bitmap(40, 30))
            {
                using (Graphics g = Graphics.FromImage(bmp)) g.Clear(color);
                bmp.Save(file, ImageFormat.Png);
            }
            return file;
        }

        /// <summary>
        /// Searches nested controls too. Single throws when the name matches zero controls or more
        /// than one, so a renamed control fails the test at once.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// Shape names in the slide's Shapes order, which is the z-order from back to front, joined
        /// with commas.
        /// </summary>
        private static string Names(PowerPoint.Slide slide) => string.Join(",", slide.Shapes.Cast<PowerPoint.Shape>().Select(s => s.Name));

        private static void WaitFor(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            // Messages are pumped while waiting, because the background work can report back
            // through the UI thread. After 20 seconds the loop gives up silently and the following
            // assertion reports the failure.
            while (!done() && clock.ElapsedMilliseconds < 20000) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        [Fact]
        public void AboutButtonsOpenTheAboutWindowTitledByTheirLabel()
        {
            using (var host = new HostDriver())
            {
                // Four ribbon buttons, clicked in order, each open one window; the log shows one
                // window title per click in the same order.
                foreach (string c in new[] { "splitBtnAbout", "btnAbout", "btnAboutFollow", "button9" }) host.Click(c);
                Assert.Equal("[Form] 关于插件\n[Form] 关于\n[Form] 关注作者\n[Form] 版本信息\n", host.Messages.Replace("\r", ""));
            }
        }

        [Fact]
        public void AddInFolderIsHandedToExplorer()
        {
            // explorer.exe is looked up in PATH: one that writes down its arguments stands in for it.
            string bin = TempDir(), log = Path.Combine(bin, "args.txt"), path = Environment.GetEnvironmentVariable("PATH");
            // A shell script named explorer.exe writes its arguments into args.txt. Putting its
            // folder first in PATH makes the add-in's call land on it.
            File.WriteAllText(Path.Combine(bin, "explorer.exe"), "#!/bin/sh\necho \"$*\" > '" + log + "'\n");
            // The script is only found as a command once it is executable.
            Process.Start("chmod", "+x " + Path.Combine(bin, "explorer.exe")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                using (var host = new HostDriver()) host.Click("btnFolder");
                // The process starts asynchronously, so the log file may not exist or may still be
                // empty right after the click.
                WaitFor(() => File.Exists(log) && File.ReadAllText(log).Length > 0);
                // The argument must be exactly the add-in folder path, with the trailing newline
                // from echo trimmed.
                Assert.Equal(MyAssembly.GetFolder.AssFolder(), File.ReadAllText(log).Trim());
            }
            finally { Environment.SetEnvironmentVariable("PATH", path); Directory.Delete(bin, true); }
        }

        [Fact]
        public void CheckUpdateAsksForTheNetworkThenTheServerThenShowsTheUpdateWindow()
        {
            // The original server root is restored in finally, because the test points it at three
            // different places.
            string root = Settings.Default.serverRoot;
            try
            {
                using (var host = new HostDriver())
                {
                    // Three clicks take three branches. Without internet permission a message asks
                    // for it. With an unreachable server, port 1 on loopback, a message says there
                    // is no connection. With the class's server, the check-update window opens.
                    Settings.Default.allowInternet = false;
                    host.Click("btnCheckUpdate");
                    Settings.Default.allowInternet = true;
                    Settings.Default.serverRoot = "http://127.0.0.1:1/";
                    host.Click("btnCheckUpdate");
                    Settings.Default.serverRoot = Server;
                    host.Click("btnCheckUpdate");
                    Assert.Equal("[MessageBox] : 请在设置窗体里授予该插件的联网权限\n[MessageBox] : 未连接到服务器\n[Form] 检查更新\n", host.Messages.Replace("\r", ""));
                }
            }
            finally { Settings.Default.allowInternet = true; Settings.Default.serverRoot = root; }
        }

        [Fact]
        public void BackgroundUpdateUnzipsIntoTheAddInFolderAndTheButtonFollowsItsLabel()
        {
            // The update zip's single entry is expected to be unpacked into the add-in folder
            // under this name.
            string root = Settings.Default.serverRoot, file = Path.Combine(MyAssembly.GetFolder.AssFolder(), "miriren-update-test.txt");
            Settings.Default.serverRoot = Server;
            using (var host = new HostDriver())
            {
                var button = (RibbonButton)host.Control("btnUpdate");
                string label = button.Label;
                try
                {
                    host.Click("btnUpdate");
                    // The update runs in the background; its end is detected by the button's label
                    // changing.
                    WaitFor(() => button.Label != label);
                    Assert.Equal("更新成功\n", button.Label);   // the label btnUpdate_Click gives, new line included
                    Assert.Equal("updated", File.ReadAllText(file));
                    // From here on the click's effect depends only on the label the button shows
                    // at the time. The test sets the labels by hand to reach the "in progress" and
                    // "finished" branches.
                    button.Label = "正在更新";                  // an update DetectNewVersion started
                    host.Click("btnUpdate");
                    button.Label = "更新成功";                  // and finished
                    button.Visible = true;
                    host.Click("btnUpdate");
                    // Clicking while the label reads as finished hides the button.
                    Assert.False(button.Visible);
                    Assert.Equal("[MessageBox] : 已在后台进行更新\n[Form] 检查更新\n[MessageBox] : 已经自动更新至最新版本，可以重新启动PowerPoint软件以刷新\n", host.Messages.Replace("\r", ""));
                }
                finally { button.Label = label; File.Delete(file); Settings.Default.serverRoot = root; }
            }
        }

        [Fact]
        public void OptionsDialogShowsTab2AtOnceAndSavesTheOptions()
        {
            using (var host = new HostDriver())
            {
                // Clicking the group itself, as its dialog launcher, opens the options window.
                // That is all the log records; the form is then driven separately below.
                host.Click("grpAbout");
                Assert.Equal("[Form] 选项\n", host.Messages.Replace("\r", ""));
                try
                {
                    using (var form = new MiriRen_ConfigForm())
                    {
                        form.Show();
                        // Checking the box shows tab 2 immediately, before OK is pressed.
                        Find<CheckBox>(form, "cbShowTab2").Checked = true;
                        Assert.True(host.Ribbon.Melvinia_tab2.Visible);
                        Find<Button>(form, "btnOK").PerformClick();
                    }
                    // Reload discards the in-memory value, so the assertion below only passes if
                    // OK really wrote the setting out.
                    Settings.Default.Reload();   // saved: it reads back from the user's settings file
                    Assert.True(Settings.Default.showTab2);
                }
                finally
                {
                    // Turning tab 2 off is saved as well, so the persisted user settings do not
                    // leak into later runs.
                    Settings.Default.showTab2 = false;
                    Settings.Default.Save();
                    host.Ribbon.Melvinia_tab2.Visible = false;
                }
            }
        }

        [Fact]
        public void Button23SaysItIsNotWritten()
        {
            using (var host = new HostDriver())
            {
                host.Click("button23");
                Assert.Equal("[MessageBox] : 功能未写\n", host.Messages.Replace("\r", ""));
            }
        }

        [Fact]
        public void SelectionGoesToANewPresentationOfTheSameSize()
        {
            using (var host = new HostDriver())
            {
                // Four clicks with four kinds of selection; the log ends up with one message.
                PowerPoint.Presentation source = host.App.ActivePresentation;
                // The width of 720 and the red background (RGB 255) are what the copied slide is
                // later checked for.
                source.PageSetup.SlideWidth = 720;
                host.Slide.FollowMasterBackground = Office.MsoTriState.msoFalse;
                host.Slide.Background.Fill.ForeColor.RGB = 255;
                host.Add("A", 10, 10, 50, 50);
                host.Add("B", 100, 100, 50, 50);
                // With text selected, the job refuses with a message and opens no presentation, so
                // the active one is still the source.
                host.App.SelectText("A");
                host.Click("btnCreatPpt");
                Assert.Same(source, host.App.ActivePresentation);

                // With slide 1 selected, the whole slide goes to a new presentation. It keeps the
                // slide width of 720, both shapes A and B, and the non-master background.
                host.App.SelectSlides(1);
                host.Click("btnCreatPpt");
                PowerPoint.Presentation slides = host.App.ActivePresentation;
                Assert.Equal(720, slides.PageSetup.SlideWidth);
                Assert.Equal("A,B", Names(slides.Slides[1]));
                Assert.Equal(255, slides.Slides[1].Background.Fill.ForeColor.RGB);

                // With only B selected, the new presentation gets just B, at its original left of
                // 100.
                host.Click("btnCreatPpt", null, "B");
                PowerPoint.Presentation shapes = host.App.ActivePresentation;
                Assert.Equal("B", Names(shapes.Slides[1]));
                Assert.Equal(100, shapes.Slides[1].Shapes[1].Left);

                // Nothing is selected, and the active presentation is now the one that holds only
                // B, so the new copy again contains just B.
                host.App.Select();
                host.Click("btnCreatPpt");
                Assert.Equal("B", Names(host.App.ActivePresentation.Slides[1]));
                // Each successful click creates a fresh presentation, so the source and three
                // copies are four distinct objects.
                Assert.Equal(4, new[] { source, slides, shapes, host.App.ActivePresentation }.Distinct().Count());
                Assert.Equal("[MessageBox] : 请勿在选中文本内容的时候使用此命令\n", host.Messages.Replace("\r", ""));
            }
        }

        [Fact]
        public void PictureOnlyDeckHasEachSlideAsItsBackgroundPicture()
        {
            using (var host = new HostDriver())
            {
                PowerPoint.Presentation source = host.App.ActivePresentation;
                host.Slide.FollowMasterBackground = Office.MsoTriState.msoFalse;
                host.Slide.Background.Fill.ForeColor.RGB = 255;
                // Office colours are stored as 0xBBGGRR, so 0xFF0000 is blue and 255 (the
                // background) is red.
                host.Add("Blue", 480, 270, 200, 100).Fill.ForeColor.RGB = 0xFF0000;
                host.Add("G", 100, 100, 100, 100).Fill.PresetGradient(Office.MsoGradientStyle.msoGradientHorizontal, 1, Office.MsoPresetGradientType.msoGradientBrass);
                // A second slide is added so the picture deck must hold one picture per slide (2
                // slides).
                source.Slides.AddSlide(2, source.SlideMaster.CustomLayouts[7]);

                host.Click("button24");

                PowerPoint.Presentation pictures = host.App.ActivePresentation;
                Assert.Equal(2, pictures.Slides.Count);
                Assert.All(pictures.Slides.Cast<PowerPoint.Slide>(), s => Assert.Equal(Office.MsoFillType.msoFillPicture, s.Background.Fill.Type));
                string png = Path.GetTempFileName() + ".png";
                pictures.Slides[1].Export(png, "PNG");
                using (var bmp = new Bitmap(png))
                {
                    // k converts slide points to exported pixels, assuming a 960-point-wide slide.
                    // Point (20, 20) lies on the red background. Point (580, 320) is the centre of
                    // Blue: left 480 plus half of 200, top 270 plus half of 100.
                    float k = bmp.Width / 960f;
                    Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel((int)(20 * k), (int)(20 * k)).ToArgb());
                    Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel((int)(580 * k), (int)(320 * k)).ToArgb());
                }
                File.Delete(png);
                // After the export the source slide is left as it was: the same two shapes in the
                // same order, and G visible.
                Assert.Equal("Blue,G", Names(source.Slides[1]));   // the gradient's stand-in picture is gone, G shows again
                Assert.Equal(Office.MsoTriState.msoTrue, source.Slides[1].Shapes["G"].Visible);
                Assert.Equal("[MessageBox] : 完成\n", host.Messages.Replace("\r", ""));
            }
        }

        [Fact]
        public void ShapesToGifLandsInTheDesktopFolderUnderItsWindowsName()
        {
            // The folder is both the current directory and the root of the relative Desktop path
            // set below.
            string old = Environment.CurrentDirectory, work = TempDir();
            Environment.CurrentDirectory = work;
            // A relative Desktop keeps the path free of '/', so Mono names the files as the add-in writes them.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", "Desktop");
            try
            {
                using (var host = new HostDriver())
                {
                    host.Add("A", 0, 0, 72, 54);
                    host.Add("B", 100, 0, 36, 27);
                    host.Click("btnToGif");
                    // The first click has nothing selected and only logs a message. The second
                    // exports A and B as GIF frames and then opens the output folder, which may
                    // throw a Win32Exception here.
                    Exception e = Record.Exception(() => host.Click("btnToGif", null, "A", "B"));
                    Assert.True(e == null || e is Win32Exception, "" + e);   // the folder is opened through the shell
                    // The GIF is <time>.gif in Desktop/20160302-0000; the frames are files named 20160302-0000\<time>\1.png
                    // and 2.png in Desktop.
                    string gif = Directory.GetFiles(Path.Combine(work, "Desktop", "20160302-0000"), "*.gif").Single();
                    // The frame files sit directly in Desktop because their names contain
                    // backslashes. That makes two PNGs there, one per selected shape.
                    Assert.Equal(2, Directory.GetFiles(Path.Combine(work, "Desktop"), "*.png").Length);
                    using (Image image = Image.FromFile(gif))
                    {
                        Assert.Equal(2, image.GetFrameCount(FrameDimension.Time));
                        // A is 72 by 54 points, which at 96 pixels per inch is 96 by 72 pixels.
                        // The GIF takes that size, not B's smaller one.
                        Assert.Equal(new Size(96, 72), image.Size);
                    }
                    Assert.Equal("[MessageBox] : 请选择对象\n[MessageBox] : 成功\n", host.Messages.Replace("\r", ""));
                }
            }
            finally { Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", null); Environment.CurrentDirectory = old; Remove(work); }
        }

        [Fact]
        public void GifRecorderSavesTheSelectedShapesAsFramesAndInsertsTheGif()
        {
            using (var host = new HostDriver())
            {
                // A is not a picture, so the editor click on A alone only logs the request for a
                // picture.
                host.Add("A", 0, 0, 60, 30).Fill.ForeColor.RGB = 255;
                host.Add("B", 100, 0, 60, 30);
                host.Click("btnEditGifShape", null, "A");
                // The recorder turns the two selected shapes into a GIF and inserts it on the
                // slide as shape 3.
                host.Click("btnGifRecorder", null, "A", "B");
                Assert.Equal(Office.MsoShapeType.msoPicture, host.Slide.Shapes[3].Type);
                host.Click("btnEditGifShape", null, host.Slide.Shapes[3].Name);   // the editor opens the inserted GIF and saves it again
                // The file-based editor asks for a GIF file, and it too leaves a picture on the
                // slide, as shape 4.
                host.Click("btnEditGifFile");

                Assert.Equal(Office.MsoShapeType.msoPicture, host.Slide.Shapes[4].Type);
                // The recorder button is re-enabled once its job has finished.
                Assert.True(host.Control("btnGifRecorder").Enabled);
                // The newest GIF in the cache's Gif folder is taken as the most recent output, and
                // it still has the two frames recorded from A and B.
                string gif = Directory.GetFiles(MyAssembly.GetFolder.GetCacheSubFolder("Gif"), "*.gif").OrderBy(File.GetLastWriteTimeUtc).Last();
                using (Image image = Image.FromFile(gif)) Assert.Equal(2, image.GetFrameCount(FrameDimension.Time));
                // The editor's window title ends with the GIF's path, which differs between runs,
                // so the log is matched by pattern rather than compared exactly.
                Assert.Matches("^\\[MessageBox\\] : 请选择一个图片对象\n\\[Form\\] Gif录制\n\\[Form\\] Gif编辑器 - [^\n]+\\.gif\n\\[Form\\] 请选择一个Gif文件\n$", host.Messages.Replace("\r", ""));
            }
        }

        [Fact]
        public void CopyPictureForQqPutsItsCopyOnTheClipboardAsHtml()
        {
            using (var host = new HostDriver())
            {
                host.Add("R", 0, 0, 60, 30);
                string png = Png(Color.Red);
                // The PNG is embedded in the deck, so deleting the source file right away proves
                // the job reads the image from the slide's own package.
                host.Slide.Shapes.AddPicture(png, Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue, 100, 0).Name = "P";
                File.Delete(png);
                // R is an autoshape, not a picture, so the job only logs a format message.
                host.Click("btnCopyPicToQQ", null, "R");
                Assert.Equal("[MessageBox] : 请选择图片格式的对象\n", host.Messages.Replace("\r", ""));
                // The picture's media file is found in the slide's package and, with no D: drive here, copied to the
                // temp folder; the HTML on the clipboard shows that copy, its header giving the fragment's byte offsets.
                host.Click("btnCopyPicToQQ", null, "P");
                string html = Clipboard.GetText(TextDataFormat.Html);
                // The file URL in the img tag is the temp copy of the embedded image. It keeps the
                // original 40 by 30 size.
                string copy = Regex.Match(html, "src=\"file:///([^\"]+)\"").Groups[1].Value;
                Assert.StartsWith(Path.GetTempPath(), copy);
                using (Image image = Image.FromFile(copy)) Assert.Equal(new Size(40, 30), image.Size);
                byte[] bytes = Encoding.UTF8.GetBytes(html);
                // The CF_HTML header stores byte offsets into the UTF-8 text as "Key:digits". The
                // offsets are checked against the UTF-8 bytes, not the C# string length, because
                // these can differ.
                int Offset(string key) => int.Parse(Regex.Match(html, key + ":(\\d+)").Groups[1].Value);
                // EndFragment must point at the 18-character end marker, and EndHTML must equal
                // the total byte length.
                Assert.Equal("<!--EndFragment-->", Encoding.UTF8.GetString(bytes, Offset("EndFragment"), 18));
                Assert.Equal(bytes.Length, Offset("EndHTML"));
                File.Delete(copy);
            }
        }

        [Fact]
        public void FavouriteFontGoesToTheSelectedShapesAndShowsForTheSelection()
        {
            string file = Path.Combine(MyAssembly.GetFolder.AssFolder(), "FavFonts.txt");
            // The favourites list is read from FavFonts.txt in the add-in folder, one font per
            // line. LoadFavFonts has to run after writing the file so the ribbon's static list
            // picks it up.
            File.WriteAllLines(file, new[] { "DejaVu Sans", "微软雅黑" });
            MiriRenRibbon.LoadFavFonts();
            try
            {
                using (var host = new HostDriver())
                {
                    var combo = (RibbonComboBox)host.Control("cmboxFavFonts");
                    host.Add("A", 0, 0, 100, 40).TextFrame2.TextRange.Text = "甲";
                    PowerPoint.Shape b = host.Add("B", 0, 100, 100, 40);
                    b.TextFrame2.TextRange.Text = "乙";
                    b.TextFrame2.TextRange.Font.Name = "微软雅黑";
                    // Choosing a favourite with A selected sets A's East Asian font name.
                    host.Click("cmboxFavFonts", "DejaVu Sans", "A");
                    Assert.Equal("DejaVu Sans", host.Shape("A").TextFrame2.TextRange.Font.NameFarEast);
                    // Selecting B makes the combo show B's font, because that font is on the
                    // favourites list.
                    host.App.Select("B");
                    Assert.Equal("微软雅黑", combo.Text);
                    // A font missing from the list clears the combo's text and logs a message.
                    host.Click("cmboxFavFonts", "Comic Sans");
                    Assert.Equal("", combo.Text);
                    Assert.Equal("[MessageBox] : 收藏夹中未找到此字体\n", host.Messages.Replace("\r", ""));
                }
            }
            finally { File.Delete(file); MiriRenRibbon.LoadFavFonts(); }
        }

        [Fact]
        public void FavouriteFontsDialogSavesAndRefillsTheRibbonsList()
        {
            string file = Path.Combine(MyAssembly.GetFolder.AssFolder(), "FavFonts.txt");
            try
            {
                using (var host = new HostDriver())
                {
                    host.Click("grpFont");
                    Assert.Equal("[Form] 收藏字体\n", host.Messages.Replace("\r", ""));
                    using (var form = new FontsFavourite())
                    {
                        form.Show();
                        // The installed-fonts list is expected to contain DejaVu Sans.
                        Find<ListBox>(form, "lstInstalled").SelectedItem = "DejaVu Sans";
                        Find<Button>(form, "btnAdd").PerformClick();
                        // OK writes the favourites file and refills the ribbon combo, which then
                        // holds exactly the one added font.
                        Find<Button>(form, "btnOK").PerformClick();
                    }
                    Assert.Equal(new[] { "DejaVu Sans" }, File.ReadAllLines(file));
                    Assert.Equal(new[] { "DejaVu Sans" }, ((RibbonComboBox)host.Control("cmboxFavFonts")).Items.Select(i => i.Label));
                }
            }
            finally { File.Delete(file); MiriRenRibbon.LoadFavFonts(); }
        }

        [Fact]
        public void TextInTheChosenFontBecomesVectorsThroughTheRibbonsTextToVector()
        {
            using (var host = new HostDriver())
            {
                host.Add("R", 0, 0, 50, 50);
                // R holds no text, so the job only logs a request for a text box.
                host.Click("btnConvertFont2Vector", null, "R");
                // Two text boxes in different fonts; only the one in the font picked in the dialog
                // should be converted.
                foreach (var (name, font) in new[] { ("T1", "Arial"), ("T2", "DejaVu Sans") })
                {
                    PowerPoint.Shape t = host.Slide.Shapes.AddTextbox(Office.MsoTextOrientation.msoTextOrientationHorizontal, 100, 100, 200, 50);
                    t.Name = name;
                    t.TextFrame2.TextRange.Text = "AB";
                    t.TextFrame2.TextRange.Font.Name = font;
                }
                host.App.Select();
                host.Click("btnConvertFont2Vector");   // the dialog's default: the first font, Arial

                string names = Names(host.Slide);
                // T1 (Arial) has been replaced by freeform outlines, while T2 (DejaVu Sans) is
                // untouched.
                Assert.DoesNotContain("T1", names);
                Assert.Contains("T2", names);
                Assert.Contains(host.Slide.Shapes.Cast<PowerPoint.Shape>(), s => s.Type == Office.MsoShapeType.msoFreeform);
                Assert.Equal("[MessageBox] : 请选择含有文本的文本框\n[Form] 指定字体转矢量\n", host.Messages.Replace("\r", ""));
            }
        }

        [Fact]
        public void ExportFontsCopiesTheFontFilesTheDeckUses()
        {
            // FontUtility reads Windows' font registry key and the fonts folder (~/.fonts under Mono): both are given here.
            const string keyPath = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts";
            // The registry maps a font's display name to its file, as on Windows. The value is
            // removed again in finally.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(keyPath))
                key.SetValue("DejaVu Sans (TrueType)", "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf");
            string fonts = Environment.GetFolderPath(Environment.SpecialFolder.Fonts), target = TempDir();
            // The Fonts folder is deleted afterwards only if this test created it.
            bool madeFonts = !Directory.Exists(fonts);
            Directory.CreateDirectory(fonts);
            try
            {
                using (var host = new HostDriver())
                {
                    PowerPoint.Shape t = host.Slide.Shapes.AddTextbox(Office.MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 200, 50);
                    t.TextFrame2.TextRange.Text = "字体";
                    t.TextFrame2.TextRange.Font.Name = "DejaVu Sans";
                    // The event is raised directly, because the export window is modeless and a
                    // blocking click would not return. The open form is then found through
                    // Application.OpenForms.
                    Program.Raise(host.Control("button54"), null);   // shown modeless
                    FontsExport form = Application.OpenForms.OfType<FontsExport>().Single();
                    // The button stays disabled while its window is open and is re-enabled once
                    // the window closes.
                    Assert.False(host.Control("button54").Enabled);
                    // Exporting with no folder entered only asks for one. The second export, with
                    // the target folder set, copies the one font the deck uses.
                    Find<Button>(form, "btnExport").PerformClick();
                    Find<TextBox>(form, "txtFolder").Text = target;
                    Find<Button>(form, "btnExport").PerformClick();
                    form.Close();
                    Assert.True(host.Control("button54").Enabled);
                    Assert.True(File.Exists(Path.Combine(target, "DejaVuSans.ttf")));
                    Assert.Equal(new[] { "[MessageBox] : 请选择导出的文件夹", "[MessageBox] : 已导出 1 个字体文件" },
                        host.Messages.Replace("\r", "").Split('\n').Where(l => l.StartsWith("[MessageBox]")));
                }
            }
            finally
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath, true)) key.DeleteValue("DejaVu Sans (TrueType)");
                if (madeFonts) Directory.Delete(fonts);
                Directory.Delete(target, true);
            }
        }

        [Fact]
        public void SelectedSlidesOrTheCurrentOneGetTheBlankLayout()
        {
            using (var host = new HostDriver())
            {
                PowerPoint.Presentation p = host.App.ActivePresentation;
                // Slides 2 to 4 use a layout that gives each slide 2 placeholders.
                for (int i = 2; i <= 4; i++) p.Slides.AddSlide(i, p.SlideMaster.CustomLayouts[2]);
                host.App.SelectSlides(2, 3);
                // With slides 2 and 3 selected, only those lose their shapes; slide 4 keeps its 2.
                host.Click("btnBlankLayout");
                Assert.Equal(new[] { 0, 0, 2 }, new[] { 2, 3, 4 }.Select(i => p.Slides[i].Shapes.Count));
                host.App.ActiveWindow.View.GotoSlide(4);
                host.App.Select();
                // With no selection the current slide, here slide 4, is changed instead.
                host.Click("btnBlankLayout");
                Assert.Equal(PowerPoint.PpSlideLayout.ppLayoutBlank, p.Slides[4].Layout);
            }
        }

        [Fact]
        public void ShapesMoveIntoTheSlidesLayoutInPlace()
        {
            using (var host = new HostDriver())
            {
                PowerPoint.Presentation p = host.App.ActivePresentation;
                // A new slide with layout 6 becomes current; its title placeholder is Title 1.
                host.App.ActiveWindow.View.GotoSlide(p.Slides.AddSlide(2, p.SlideMaster.CustomLayouts[6]).SlideIndex);
                // Title 1 alone is not moved: it is still on the slide at the end.
                host.Click("btnMoveToLayout", null, "Title 1");
                host.Add("X", 300, 200, 50, 40);
                // X moves from the slide into the slide's custom layout with its position kept
                // (300, 200); the placeholder Title 1 stays on the slide.
                host.Click("btnMoveToLayout", null, "X", "Title 1");
                Assert.Equal("Title 1", Names(host.Slide));
                PowerPoint.Shape x = host.Slide.CustomLayout.Shapes.Cast<PowerPoint.Shape>().Single(s => s.Name == "X");
                Assert.Equal(new[] { 300f, 200f }, new[] { x.Left, x.Top });
                Assert.Equal("[MessageBox] : 请选择对象\n", host.Messages.Replace("\r", ""));
            }
        }

        [Fact]
        public void TextBoxesAndPicturesBecomePlaceholdersAndBack()
        {
            // The deck is written as JSON with single quotes, which are swapped for double quotes
            // before saving. Both slides use layout 9, so they share one layout.
            string png = Png(Color.Blue), deck = Path.GetTempFileName();
            File.WriteAllText(deck, ("{'Slides':[{'Layout':9,'Shapes':[" +
                "{'Name':'Title 1','Type':'msoPlaceholder','PlaceholderType':'ppPlaceholderTitle','Text':{'Text':'T'},'Left':66,'Top':36,'Width':309.6,'Height':126}," +
                "{'Name':'Picture Placeholder 2','Type':'msoPlaceholder','PlaceholderType':'ppPlaceholderPicture','PictureFile':'" + png + "','Left':408,'Top':77.75,'Width':486,'Height':383.75}," +
                "{'Name':'Text Placeholder 3','Type':'msoPlaceholder','PlaceholderType':'ppPlaceholderBody','Left':66,'Top':162,'Width':309.6,'Height':300}," +
                "{'Name':'Box','Type':'msoTextBox','Text':{'Text':'B'},'Left':100,'Top':470,'Width':100,'Height':30}," +
                "{'Name':'Pic','Type':'msoPicture','PictureFile':'" + png + "','Left':600,'Top':470,'Width':40,'Height':30}," +
                "{'Name':'O','Type':'msoAutoShape','AutoShapeType':'msoShapeOval','Left':800,'Top':470,'Width':40,'Height':30}]}," +
                "{'Layout':9,'Shapes':[]}]}").Replace('\'', '"'));
            using (var host = new HostDriver(deck))
            {
                PowerPoint.Slide slide = host.Slide;
                // Each click converts one shape. Text boxes and pictures become body and picture
                // placeholders; placeholders become a text box or a picture again.
                host.Click("btnConvertPlaceholder", null, "Box");   // the layout is shared with slide 2: a copy is changed
                host.Click("btnConvertPlaceholder", null, "Pic");
                host.Click("btnConvertPlaceholder", null, "Picture Placeholder 2");
                host.Click("btnConvertPlaceholder", null, "Title 1");
                // O is an oval, neither a text box nor a picture, so it is left as it is.
                host.Click("btnConvertPlaceholder", null, "O");

                string Kind(int i) => slide.Shapes[i].Type == Office.MsoShapeType.msoPlaceholder ? slide.Shapes[i].PlaceholderFormat.Type.ToString() : slide.Shapes[i].Type.ToString();
                // Shapes 1 to 4 are the original stack with Title 1 and the picture placeholder
                // turned back into plain shapes. Shapes 5 and 6 are the new placeholders made from
                // Box and Pic, added at the top of the z-order.
                Assert.Equal(new[] { "msoTextBox", "msoPicture", "ppPlaceholderBody", "msoAutoShape", "ppPlaceholderBody", "ppPlaceholderPicture" },
                    Enumerable.Range(1, slide.Shapes.Count).Select(Kind));
                Assert.Equal("T", slide.Shapes[1].TextFrame2.TextRange.Text);
                // The picture taken out of its placeholder keeps the placeholder's position and
                // size exactly.
                Assert.Equal(new[] { 408f, 77.75f, 486f, 383.75f }, new[] { slide.Shapes[2].Left, slide.Shapes[2].Top, slide.Shapes[2].Width, slide.Shapes[2].Height });
                Assert.Equal(new[] { 100f, 600f }, new[] { slide.Shapes[5].Left, slide.Shapes[6].Left });
                // Because the layout is shared, slide 1 is switched to a changed copy, and slide 2
                // keeps the original layout object.
                Assert.NotSame(host.App.ActivePresentation.Slides[2].CustomLayout, slide.CustomLayout);
                Assert.Equal("[MessageBox] : 此功能只支持文本框和图片，其他对象将忽略\n[MessageBox] : 没有对象进行转换\n", host.Messages.Replace("\r", ""));
            }
            File.Delete(deck);
            File.Delete(png);
        }

        [Fact]
        public void LayersRestackBySelectionReverseAndByName()
        {
            using (var host = new HostDriver())
            {
                // The shapes are added so their names are out of order in the stack: b, c, a from
                // back to front.
                foreach (string name in new[] { "b", "c", "a" }) host.Add(name, 0, 0, 10, 10);
                // Sorting by name gives a,b,c. Reversing gives c,b,a. Restacking the selection a
                // then c puts the first selected shape into the back slot c held, giving a,b,c
                // again.
                host.Click("btnOrderByName");
                Assert.Equal("a,b,c", Names(host.Slide));
                host.Click("btnChangeOrder");
                Assert.Equal("c,b,a", Names(host.Slide));
                host.Click("btnOrderShape", null, "a", "c");
                Assert.Equal("a,b,c", Names(host.Slide));
                host.Add("a", 0, 0, 10, 10);   // names need not be unique
                // With nothing selected, sorting covers every shape on the slide, and the two
                // shapes named a end up next to each other.
                host.App.ActiveWindow.Selection.Unselect();   // the whole slide
                host.Click("btnOrderByName");
                Assert.Equal("a,a,b,c", Names(host.Slide));
            }
        }

        [Fact]
        public void SelectionGrowsToTheShapesStackedBetweenTwo()
        {
            using (var host = new HostDriver())
            {
                foreach (string name in new[] { "A", "B", "C", "D" }) host.Add(name, 0, 0, 10, 10);
                // A single selected shape is not enough and only logs a request for two shapes.
                host.Click("btnSelectLayersBetween", null, "B");
                // D and A bound the stack, so B and C between them join the selection. The
                // selection then runs from the first selected shape down: D,C,B,A.
                host.Click("btnSelectLayersBetween", null, "D", "A");
                Assert.Equal("D,C,B,A", string.Join(",", host.App.ActiveWindow.Selection.ShapeRange.Cast<PowerPoint.Shape>().Select(s => s.Name)));
                Assert.Equal("[MessageBox] : 请选择两个对象\n", host.Messages.Replace("\r", ""));
            }
        }

        [Fact]
        public void AlignToTheFirstShapeThePreviousSelectionOrAcrossSlides()
        {
            using (var host = new HostDriver())
            {
                host.Add("A", 100, 50, 120, 80);
                host.Add("B", 300, 200, 100, 60);
                host.Add("C", 500, 350, 80, 90);
                // In selection mode the first selected shape is the reference: C moves to A's left
                // of 100, and unselected B stays at 300.
                host.Check("cbAlignBySelection", true);

                host.Click("btnAlignLeft", null, "A", "C");

                Assert.Equal(100, host.Shape("C").Left, 3);
                Assert.Equal(300, host.Shape("B").Left, 3);

                // Turning on history mode unchecks selection mode, so the two modes are mutually
                // exclusive.
                host.Check("cbAlignByHistory", true);
                Assert.False(((RibbonCheckBox)host.Control("cbAlignBySelection")).Checked);
                host.App.Select("B");
                // B spans top 200 to 260, so its middle is 230. A (height 80) gets top 190 and C
                // (height 90) gets top 185.
                host.Click("btnAlignMidUD", null, "A", "C");   // to the previous selection, B
                Assert.Equal(new[] { 190f, 185f }, new[] { host.Shape("A").Top, host.Shape("C").Top });

                // Slides selected: the recorded shape (A) gives its edge to the shape at its z-position on each slide;
                // a slide without shapes is passed over.
                PowerPoint.Presentation p = host.App.ActivePresentation;
                // Slide 2 is left without shapes; slides 3 and 4 each get one 40-point-wide
                // rectangle.
                p.Slides.AddSlide(2, p.SlideMaster.CustomLayouts[7]);
                for (int i = 3; i <= 4; i++) p.Slides.AddSlide(i, p.SlideMaster.CustomLayouts[7]).Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, 0, 0, 40, 40);
                host.App.SelectSlides(2, 3, 4);
                host.Click("btnAlignRight");
                // A ends at 100 + 120 = 220 on the right. Each rectangle, at A's z-position 1 on
                // its slide, gets left 220 − 40 = 180.
                Assert.Equal(new[] { 180f, 180f }, new[] { p.Slides[3].Shapes[1].Left, p.Slides[4].Shapes[1].Left });
            }
        }

        [Fact]
        public void ShapesChainEdgeToEdgeOrByAPartOfThePrevious()
        {
            int divide = Settings.Default.alignDivideCount;
            // With a divide count of 2, the "divided" alignments step by half of the previous
            // shape's size.
            Settings.Default.alignDivideCount = 2;
            try
            {
                using (var host = new HostDriver())
                {
                    host.Add("A", 10, 10, 50, 20);
                    host.Add("B", 200, 100, 30, 40);
                    host.Add("C", 400, 300, 20, 10);
                    // Each shape goes to the previous one's far edge. B.Left = 10 + 50 = 60 and
                    // C.Left = 60 + 30 = 90. B.Top = 10 + 20 = 30 and C.Top = 30 + 40 = 70.
                    host.Click("btnAlignLeftRight", null, "A", "B", "C");
                    host.Click("btnAlignTopBottom", null, "A", "B", "C");
                    Assert.Equal(new[] { 60f, 90f, 30f, 70f }, new[] { host.Shape("B").Left, host.Shape("C").Left, host.Shape("B").Top, host.Shape("C").Top });
                    // B.Left = 10 + 50 / 2 = 35 and B.Top = 10 + 20 / 2 = 20.
                    host.Click("btnAlignLeftDivided", null, "A", "B");
                    host.Click("btnAlignTopDivided", null, "A", "B");
                    Assert.Equal(new[] { 35f, 20f }, new[] { host.Shape("B").Left, host.Shape("B").Top });
                    // With nothing selected, the two jobs log different messages, one per click.
                    host.App.Select();
                    host.Click("btnAlignLeftRight");
                    host.Click("btnAlignLeftDivided");
                    Assert.Equal("[MessageBox] : 请选择要对齐的对象\n[MessageBox] : 请选择形状对象\n", host.Messages.Replace("\r", ""));
                }
            }
            finally { Settings.Default.alignDivideCount = divide; }
        }
    }
}
