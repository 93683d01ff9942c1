using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Win32;
using MiriRen._01UI;
using MiriRen._01UI.MiriRenPages;
using PowerPointStandIn;
using Xunit;

namespace MiriRen.Tests
{
    /// <summary>
    /// The update server stand-in, the add-in's update and usage services, the font forms, the about
    /// and slide-join forms. Under Mono MyAssembly.GetFolder.AssFolder() is a relative path (CodeBase
    /// minus "file://" and one more character), so the tests that write into the add-in's folder run
    /// from a temporary current directory and look where AssFolder() points from there.
    /// </summary>
    public class ServicesTests
    {
        static readonly string ServerFolder = Path.Combine(Path.GetTempPath(), "miriren-server-" + Guid.NewGuid().ToString("N"));
        // An explicit static constructor: the server runs before any test touches UpdateService.
        static ServicesTests()
        {
            Directory.CreateDirectory(ServerFolder);
            File.WriteAllText(Path.Combine(ServerFolder, "version.txt"), "9.0.0.0101");
            File.WriteAllText(Path.Combine(ServerFolder, "descriptions.json"), "[{\"VersionCode\":\"9.0.0.0101\",\"Description\":\"新功能\"}]");
            using (var zip = new Ionic.Zip.ZipFile())
            {
                zip.AddEntry("miriren-update-test.txt", "updated");
                zip.Save(Path.Combine(ServerFolder, "20190802111116.zip"));
            }
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            UpdateServer.Program.Start(port, ServerFolder);
            Properties.Settings.Default.serverRoot = "http://127.0.0.1:" + port + "/";
            AppDomain.CurrentDomain.DomainUnload += (s, e) => Directory.Delete(ServerFolder, true);
        }

        static PpApplication StartAddIn()
        {
            var app = new PpApplication();
            new ThisAddIn(new Microsoft.Office.Tools.PowerPoint.ApplicationFactory(), app).OnStartup();
            return app;
        }

        /// <summary>Runs body from a fresh temporary current directory; passes it the add-in folder seen from there.</summary>
        static void InAddInFolder(Action<string> body)
        {
            string old = Environment.CurrentDirectory;
            string work = Path.Combine(Path.GetTempPath(), "miriren-cwd-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            Environment.CurrentDirectory = work;
            try
            {
                string folder = Path.GetFullPath(MyAssembly.GetFolder.AssFolder());
                Directory.CreateDirectory(folder);
                body(folder);
            }
            finally { Environment.CurrentDirectory = old; Directory.Delete(work, true); }
        }

        static void WaitFor(Func<bool> done)
        {
            var sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < 20000) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        /// <summary>Runs body, closing each message box as it opens; returns how many opened.</summary>
        static int AnsweringMessageBoxes(Action body)
        {
            int count = 0;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        count++;
                        f.Close();
                    }
                };
                timer.Start();
                body();
            }
            return count;
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void UpdateServiceGetsTheLatestVersionDescriptionsAndUnzipsTheDownload()
        {
            Assert.Equal("9.0.0.0101", UpdateService.Default.LastestVersion);
            Assert.Equal("新功能", UpdateService.Default.GetDescriptions().Single().Description);
            InAddInFolder(folder =>
            {
                bool done = false;
                UpdateService.Default.UpdateAsnyc(r => done = true);
                WaitFor(() => done);
                Assert.Equal("updated", File.ReadAllText(Path.Combine(folder, "miriren-update-test.txt")));
                Assert.Empty(Directory.GetFiles(Path.Combine(folder, "update")));
                File.Delete(Path.Combine(folder, "miriren-update-test.txt"));
            });
        }

        [Fact]
        public void ApiServiceSeesTheServerAndPostsAUsageRecord()
        {
            Assert.True(ApiService.Connected);
            Assert.True(ApiService.ApiUsedFunc(7, "左对齐", "2026-12-13 10:00"));
            Assert.Contains("7\t左对齐\t2026-12-13 10:00", File.ReadAllText(Path.Combine(ServerFolder, "usage.log")));
        }

        [Fact]
        public void FrmUpdateShowsBothVersionsAndTheDescriptionsAndReportsTheUpdate()
        {
            InAddInFolder(folder =>
            {
                string current = UpdateService.Default.CurrentVersion;
                using (var frm = new FrmUpdate())
                {
                    frm.Show();
                    Assert.Equal("当前版本：" + current, Find<Label>(frm, "lblCurrent").Text);
                    Assert.Equal("最新版本：9.0.0.0101", Find<Label>(frm, "lblLatest").Text);
                    Assert.Contains("新功能", Find<TextBox>(frm, "txtDescriptions").Text);
                    Find<Button>(frm, "btnUpdate").PerformClick();
                    WaitFor(() => Find<Button>(frm, "btnUpdate").Enabled);
                    Assert.Equal("升级成功，请重启PPT", Find<Label>(frm, "lblState").Text);
                    Assert.True(File.Exists(Path.Combine(folder, "miriren-update-test.txt")));
                    File.Delete(Path.Combine(folder, "miriren-update-test.txt"));
                    frm.Close();
                }
            });
        }

        [Fact]
        public void FormAboutShowsTheTitleAndVersion()
        {
            using (var frm = new FormAbout("关于插件"))
            {
                frm.Show();
                Assert.Equal("关于插件", frm.Text);
                Assert.Equal("版本：3.7.18.0429", Find<Label>(frm, "lblVersion").Text);
                frm.Close();
            }
        }

        [Fact]
        public void FavFontServiceReadsTheListFileInTheAddInFolder()
        {
            InAddInFolder(folder =>
            {
                File.WriteAllLines(Path.Combine(folder, "FavFonts.txt"), new[] { "DejaVu Sans", "", "微软雅黑" });
                Assert.Equal(new[] { "DejaVu Sans", "微软雅黑" }, FavFontService.Default.GetFavFonts());
                File.Delete(Path.Combine(folder, "FavFonts.txt"));
            });
        }

        [Fact]
        public void FontsFavouriteSavesAnAddedInstalledFont()
        {
            InAddInFolder(folder =>
            {
                using (var frm = new FontsFavourite())
                {
                    frm.Show();
                    Find<ListBox>(frm, "lstInstalled").SelectedItem = "DejaVu Sans";
                    Find<Button>(frm, "btnAdd").PerformClick();
                    Find<Button>(frm, "btnOK").PerformClick();
                }
                Assert.Equal(new[] { "DejaVu Sans" }, FavFontService.Default.GetFavFonts());
                File.Delete(Path.Combine(folder, "FavFonts.txt"));
            });
        }

        [Fact]
        public void FontsExportCopiesTheFileOfAFontTheSlidesUse()
        {
            // FontUtility reads Windows' font registry key and the user's fonts folder: give Mono's
            // registry the DejaVu Sans entry and make sure the fonts folder exists.
            const string keyPath = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts";
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(keyPath))
                key.SetValue("DejaVu Sans (TrueType)", "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf");
            string fontsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            bool madeFontsFolder = !Directory.Exists(fontsFolder);
            Directory.CreateDirectory(fontsFolder);
            var app = StartAddIn();
            var box = app.ActivePresentation.Slides[1].Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 10, 10, 200, 50);
            box.TextFrame2.TextRange.Text = "字体";
            box.TextFrame2.TextRange.Font.Name = "DejaVu Sans";
            string target = Path.Combine(Path.GetTempPath(), "miriren-fonts-" + Guid.NewGuid().ToString("N"));
            var boxes = AnsweringMessageBoxes(() =>
            {
                using (var frm = new FontsExport())
                {
                    frm.Show();
                    Find<TextBox>(frm, "txtFolder").Text = target;
                    Find<Button>(frm, "btnExport").PerformClick();
                    frm.Close();
                }
            });
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath, true))
                key.DeleteValue("DejaVu Sans (TrueType)");
            if (madeFontsFolder) Directory.Delete(fontsFolder);
            Assert.True(File.Exists(Path.Combine(target, "DejaVuSans.ttf")));
            Assert.Equal(1, boxes);
            Directory.Delete(target, true);
        }

        [Fact]
        public void JoinSlides2PicJoinsTheSelectedSlidesIntoOnePictureInTheLongImageFolder()
        {
            InAddInFolder(folder =>
            {
                var app = StartAddIn();
                var pre = app.ActivePresentation;
                pre.Slides.AddSlide(2, pre.SlideMaster.CustomLayouts[7]);
                pre.Slides[2].Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 0, 0, 960, 540).Fill.ForeColor.RGB = 0x0000FF;
                app.SelectSlides(1, 2);
                var button = Globals.Factory.GetRibbonFactory().CreateRibbonButton();
                var boxes = AnsweringMessageBoxes(() =>
                {
                    using (var frm = new JoinSlides2Pic(button))
                    {
                        frm.Show();
                        Assert.False(button.Enabled);
                        Find<NumericUpDown>(frm, "numWidth").Value = 400;
                        Find<NumericUpDown>(frm, "numMargin").Value = 0;
                        Find<NumericUpDown>(frm, "numSpacing").Value = 0;
                        Find<Button>(frm, "btnJoin").PerformClick();
                        frm.Close();
                    }
                });
                Assert.True(button.Enabled);
                string file = Directory.GetFiles(Path.Combine(folder, "Cache", "LongImage"), "*拼图*.jpg").Single();
                using (var bmp = new System.Drawing.Bitmap(file))
                {
                    Assert.Equal(new System.Drawing.Size(400, 112), bmp.Size);
                    Assert.True(bmp.GetPixel(300, 50).R > 200 && bmp.GetPixel(300, 50).B < 60);
                }
                Assert.Equal(1, boxes);
                Directory.Delete(Path.Combine(folder, "Cache"), true);
            });
        }

        [Fact]
        public void KeyboardHookFailsSoftWhereUser32IsMissing()
        {
            Assert.False(new Common.KeyboardHook(() => { }).InitHook());
        }
    }
}
