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
        public void KeyboardHookFailsSoftWhereUser32IsMissing()
        {
            Assert.False(new Common.KeyboardHook(() => { }).InitHook());
        }
    }
}
