/*
 * Static helpers shared across the add-in: a fixed version string, the version of an assembly file
 * on disk, lazily cached access to the settings object and the PowerPoint Application, an
 * owner-window wrapper for dialogs, version lookups from the host and from the registry, and an
 * error message box. The nested GetFolder class builds all its paths from the executing assembly's
 * directory. Most of its methods create the folder on first request, so callers can write into it
 * straight away.
 */
using System;

using System.Reflection;
using PPT = Microsoft.Office.Interop.PowerPoint;

using System.Windows.Forms;

namespace MiriRen
{
    /// <summary>
    /// <para>MiriRen.dll是本加载项的类库，该类库主要用于获取MiriRen.dll的版本号和与本加载项相关的参数。</para>
    /// </summary>
    public static class MyAssembly
    {
        /// <summary>
        /// 加载项名称。
        /// </summary>
        public static string AddinFileName = "DordaBex.dll";

        /// <summary>
        /// 返回当前版本号
        /// </summary>
        public static string GetCurrentVersion()
        {
            // A literal string, not read from assembly metadata, so it does not change when the
            // assembly's version attributes change; GetDLlVersion is the one that reads metadata.
            return "3.7.18.0429";
        }

        /// <summary>
        /// 获取指定Dll的版本号。
        /// </summary>
        public static string GetDLlVersion(string filefullname)
        {
            // Assembly.LoadFile loads the file into the current AppDomain, where it stays loaded,
            // and throws if the path is missing or is not a .NET assembly; filefullname must be an
            // absolute path.
            Assembly ass = Assembly.LoadFile(filefullname);
            AssemblyName assName = ass.GetName();
            Version ver = assName.Version;
            return ver.ToString();
        }

        /// <summary>
        /// 保存MiriRen所有设置参数
        /// </summary>
        private static Properties.Settings _addinSetting = null;
        /// <summary>
        /// Settings.Default is already a shared instance; the field only keeps the reference after
        /// the first read.
        /// </summary>
        internal static Properties.Settings AddinSetting
        {
            get
            {
                if (_addinSetting == null)
                    _addinSetting = Properties.Settings.Default;
                return _addinSetting;
            }
        }

        /// <summary>
        /// 获取当前PowerPoint的Application对象。
        /// </summary>
        private static PPT.Application _app = null;
        internal static PPT.Application App
        {
            get
            {
                if (_app == null)
                {
                    try
                    {
                        // If reading the host Application throws, the getter returns null and
                        // leaves _app null, so a later read tries again instead of keeping the
                        // failure.
                        _app = Globals.ThisAddIn.Application;
                    }
                    catch
                    {
                        return null;
                    }
                }
                return _app;
            }
        }

        /// <summary>
        /// The host's window as the owner of a form, so the form stays above it (NativeWindow.FromHandle
        /// finds nothing for PowerPoint's window, which is not a WinForms one). A handle of 0, where
        /// there is no main window, gives null, and the form is shown without an owner.
        /// </summary>
        public static IWin32Window OwnerWindow(IntPtr handle)
        {
            return handle == IntPtr.Zero ? null : new HostWindow(handle);
        }

        /// <summary>
        /// Minimal IWin32Window that only carries a raw handle, enough for Form.Show or ShowDialog
        /// to use it as owner.
        /// </summary>
        private sealed class HostWindow : IWin32Window
        {
            private readonly IntPtr _handle;
            public HostWindow(IntPtr handle) { _handle = handle; }
            public IntPtr Handle { get { return _handle; } }
        }
      
		/// <summary>
        /// 返回PowerPoint版本号，
        /// </summary>
        public static int PowerPointVersion()
        {
            // Application.Version is a dotted string; only the text before the first dot is kept,
            // so "16.0" gives 16. Unlike App, this reads Globals directly and lets any exception
            // reach the caller.
            string officeVer = Globals.ThisAddIn.Application.Version;
            officeVer = officeVer.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries)[0];
            return Convert.ToInt32(officeVer);
        }

        /// <summary>
        /// versiontoreport value is end like "16.0.14729.20260"
        /// </summary>
        public static string GetOffice16FullVersion()
        {
            string versionStr = string.Empty;
            try
            {
                string subkey =@"SOFTWARE\Microsoft\Office\ClickToRun";
                using (Microsoft.Win32.RegistryKey key = Melvinia.Libs.RegeditHelper.GetRegistryKey($@"{subkey}\Configuration"))
                {
                    // If the value is absent, GetValue returns null and ToString throws; the catch
                    // below handles it and the method returns the empty string.
                    versionStr = key.GetValue("VersionToReport").ToString();
                }
            }
            catch (Exception ex)
            {
                string s = ex.Message + Environment.NewLine + ex.StackTrace;
                // Every failure is logged with message and stack trace, and the caller gets
                // string.Empty rather than an exception.
                Logger.Instance.Error(s);
            }
            return versionStr;
        }

        /// <summary>
        /// Extension method on Exception: a modal box with message and stack trace, shown with no
        /// owner window.
        /// </summary>
        public static void ShowError(this Exception ex)
        {
            MessageBox.Show(ex.Message + "\n\n\n" + ex.StackTrace);
        }

        /// <summary>
        /// Folder helpers rooted at AssFolder(); Cache() is the parent of the Image, QQPhotos and
        /// named subfolders.
        /// </summary>
        public static class GetFolder
        {
            /// <summary>
            /// 加载项程序文件夹。
            /// 如果是VSTO发布，当前加载项的位置是按系统应用数据 %systemdrive%\users\%username%\AppData\Local\Apps\2.0 查找
            /// 该路径无法直接获取
            /// </summary>
            public static string AssFolder()
            {
                Assembly assem = Assembly.GetExecutingAssembly();
                AssemblyName assemName = assem.GetName();
                // CodeBase is a file URI of the original location; Uri.LocalPath turns it into an
                // ordinary path before the directory is taken.
                string location = new Uri(assemName.CodeBase).LocalPath;
                return System.IO.Path.GetDirectoryName(location);
            }

            /// <summary>
            /// 升级文件文件夹，是加载项程序文件夹下的开始一级子文件夹。
            /// </summary>
            /// <returns>如果不存在，则创建该文件夹。</returns>
            public static string UpdateFolder()
            {
                // Created on demand, so the returned folder always exists when the method returns
                // normally.
                string folder = System.IO.Path.Combine(AssFolder(), "update");
                if (!System.IO.Directory.Exists(folder))
                {
                    System.IO.Directory.CreateDirectory(folder);
                }
                return folder;
            }


            /// <summary>
            /// GIF缓存文件夹
            /// </summary>
            public static string GifCache()
            {
                // Unlike the other cache helpers, this joins strings directly and creates neither
                // Cache nor Gif, so callers must create it before writing.
                return AssFolder() + "\\Cache\\Gif";
            }


            /// <summary>
            /// Image缓存文件夹。
            /// </summary>
            public static string ImageCache()
            {
                string cache = Cache();
                cache = System.IO.Path.Combine(cache, "Image");
                if (!System.IO.Directory.Exists(cache))
                    System.IO.Directory.CreateDirectory(cache);
                return cache;
            }

            /// <summary>
            /// General form of ImageCache and QQPhotos for any subfolder name; Path.Combine returns
            /// folderName itself if it is a rooted path.
            /// </summary>
            public static string GetCacheSubFolder(string folderName)
            {
                string cache = Cache();
                cache = System.IO.Path.Combine(cache, folderName);
                if (!System.IO.Directory.Exists(cache))
                    System.IO.Directory.CreateDirectory(cache);
                return cache;
            }

            /// <summary>
            /// QQPhotos缓存文件夹。
            /// </summary>
            public static string QQPhotos()
            {
                string cache = Cache();
                cache = System.IO.Path.Combine(cache, "QQPhotos");
                if (!System.IO.Directory.Exists(cache))
                    System.IO.Directory.CreateDirectory(cache);
                return cache;
            }

            /// <summary>
            /// 缓存文件夹的路径。
            /// </summary>
            public static string Cache()
            {
                // Directory.CreateDirectory also creates any missing parent directories.
                string cache = System.IO.Path.Combine(AssFolder(), "Cache");
                if (!System.IO.Directory.Exists(cache))
                    System.IO.Directory.CreateDirectory(cache);
                return cache;
            }

        }


    }
}
