/*
 * Checks for and installs program updates from the server. Versions are read lazily: the current
 * one from the assembly and the latest from a server request, both cached in fields, and
 * IsNewVersion compares them. UpdateAsnyc runs Update on a worker thread, which downloads an
 * archive into the update folder and reports progress through the optional actions. It then
 * extracts the archive into the program folder and records the new version. _isUpdating marks the
 * span from the start of the download to the end of extraction or a failure.
 */
using Melvinia;
using Melvinia.Libs;
using MiriRen.Models;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using Ionic.Zip;

namespace MiriRen
{
    class UpdateService
    {
        /// <summary>
        /// Created eagerly when the class is first used, so the constructor's network request
        /// happens at that moment, and any exception from it surfaces there.
        /// </summary>
        private static UpdateService _updateService = new UpdateService();

        private bool _isUpdating = false;

        private string _beforeVersion;

        private string _currentVersion;

        private string _lastestVersion;

        public bool IsUpdating
        {
            get
            {
                return _isUpdating;
            }
        }

        /// <summary>
        /// currentSize accumulates bytes written during Update and is not reset inside it.
        /// totalSize comes from the response's Content-Length, which is -1 when the server sends
        /// none.
        /// </summary>
        public int currentSize { get; set; }
        public int totalSize { get; set; }

        /// <summary>
        /// 下载更新API接口
        /// </summary>
        public string DownloadApi =  Path.Combine(ApiService.ServerRoot, "update/download.php");

        /// <summary>
        /// 下载进度Action
        /// </summary>
        public Action<int, int> DownloadProgress = null;

        /// <summary>
        /// 解压进度
        /// </summary>
        public Action<string> ZipProgress = null;

        public Action <string>SuccessTip= null;

        private UpdateService()
        {
            // Replaces the field initializer's value with the address the server returns. The
            // Replace turns any backslashes Path.Combine inserted into URL slashes.
            DownloadApi= MyHttpHelper.GetHtmlByUrl(Path.Combine(ApiService.ServerRoot, "update/get-api.php").Replace("\\", "/"), "", "utf-8");
        }

        public static UpdateService Default
        {
            get
            {
                return _updateService;
            }
        }

        /// <summary>
        /// 升级的原版本
        /// </summary>
        public  string BeforeVersion
        {
            get
            {
                return _beforeVersion;
            }
        }

        /// <summary>
        /// 获取当前版本
        /// </summary>
        public string CurrentVersion
        {
            get
            {
                // The first read also seeds _beforeVersion, so BeforeVersion keeps the version
                // before an update after Update overwrites _currentVersion. BeforeVersion stays
                // null until CurrentVersion has been read once.
                if (string.IsNullOrEmpty(_currentVersion))
                    _currentVersion = MyAssembly.GetCurrentVersion();

                if (string.IsNullOrEmpty(_beforeVersion))
                    _beforeVersion = _currentVersion;

                return _currentVersion;
            }

        }

        /// <summary>
        /// 获取最新版本
        /// </summary>
        public string LastestVersion
        {
            get
            {
                if(string.IsNullOrEmpty(_lastestVersion))
                {
                    // Fetched once and cached; an empty or null reply leaves the cache empty, so
                    // the next read asks the server again.
                    _lastestVersion = GetNewVersion();
                }

                return _lastestVersion;
           }
        }

        /// <summary>
        /// 是否有最新版本
        /// </summary>
        public  bool IsNewVersion
        {
            get
            {
                // Compares dot-separated parts as integers, only when both versions have the same
                // number of parts. The flag is set true when the loop finishes without any latest
                // part being greater. For example, 1.2.3 against 1.2.3 gives true, while 1.2.3
                // against 1.3.0 breaks at i=1 and gives false. Differing part counts return the
                // previous flag value, and a non-numeric part throws from Convert.ToInt32.
                string[] citems = CurrentVersion.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                string[] litems = LastestVersion.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

                if (citems.Length == litems.Length)
                {
                    int i = 0;
                    for (; i < citems.Length; i++)
                    {
                        if (Convert.ToInt32(litems[i]) > Convert.ToInt32(citems[i]))
                            break;
                    }
                    _isNewVersion = i == citems.Length;
                }

                return _isNewVersion;
            }
        }

        /// <summary>
        /// 版本标志,只有请求更新后，才方便
        /// </summary>
        private bool _isNewVersion = false;

        /// <summary>
        /// 从服务器获取最新版本
        /// </summary>
        /// <returns></returns>
        public string GetNewVersion()
        {
            string url = ApiService.ServerRoot + "update/get-version.php";

            string postDataStr = "";
            return MyHttpHelper.GetHtmlByUrl(url, postDataStr, "utf-8");
        }

        public void UpdateAsnyc( AsyncCallback callback, object @object = null)
        {
            // Runs Update through delegate BeginInvoke on a thread-pool thread and hands callback
            // and @object to it. The progress and tip actions are therefore invoked on that worker
            // thread.
            new Action(Default.Update).BeginInvoke(callback,@object);
            }
        /// <summary>
        /// 请求更新
        /// </summary>
        private void Update()
        {
            try
            {
               
                string url = Default.DownloadApi;
                
                HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                HttpWebResponse response = request.GetResponse() as HttpWebResponse;

                // Requires a Content-Disposition header and takes the file name after a fixed
                // 21-character prefix. A missing header throws and lands in the outer catch.
                string fileName = response.Headers["Content-Disposition"].Substring(21); // "attachment;filename=20190802111116.zip";
                fileName = Path.Combine(MyAssembly.GetFolder.UpdateFolder(), Path.GetFileName(fileName));

                if (File.Exists(fileName))
                {
                    // An existing file of the same name is not overwritten; LPath picks another
                    // name.
                    fileName = LPath.GetNoExitsFile(fileName);
                }

                this.totalSize = Convert.ToInt32(response.ContentLength);
                // Set only after the response headers arrive, so a failed request never reports
                // updating.
                this._isUpdating = true;
                using (Stream stream = response.GetResponseStream())
                {
                    using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                    {
                        byte[] buffer = new byte[4096];
                        int bytesize = 0;
                        // Copies in 4096-byte chunks, reporting the running total against
                        // totalSize after each chunk.
                        while ((bytesize = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            fs.Write(buffer, 0, bytesize);
                            currentSize += bytesize;

                            if (DownloadProgress != null)
                            {
                                DownloadProgress(currentSize, totalSize);
                            }
                        }
                    }

                }

                System.Threading.Thread.Sleep(300);

                if (ZipProgress != null)
                    ZipProgress("正在解压...");

                using (FileStream fs = new FileStream(fileName, FileMode.Open))
                {
                    if (ZipFile.IsZipFile(fs, true))
                    {
                        // IsZipFile reads from the stream, so the position is rewound before
                        // ZipFile.Read parses it.
                        fs.Position = 0;
                        using (ZipFile zip = ZipFile.Read(fs))
                        {
                            try
                            {

                                // Extracts over the main program folder, then deletes the archive;
                                // a failed delete is ignored.
                                MyZip.UnzipFile(zip, MyAssembly.GetFolder.AssFolder());//主目录
                                if (ZipProgress != null)
                                    ZipProgress("解压完毕");

                                if (File.Exists(fileName))
                                {
                                    try { File.Delete(fileName); } catch { }
                                }
                                System.Threading.Thread.Sleep(200);

                                if (SuccessTip != null)
                                    SuccessTip("升级成功，请重启PPT");

                                // Only after a successful extraction: the latest version becomes
                                // current, the flag is set and ApiService.AfterUpdate runs.
                                _currentVersion = _lastestVersion;
                                _isNewVersion = true;
                                ApiService.AfterUpdate();
                               
                            }
                            catch (Exception e1)
                            {
                                // An extraction failure is logged and reported through
                                // ZipProgress, and the archive stays on disk.
                                _isNewVersion = false;
                                if (ZipProgress != null)
                                    ZipProgress("解压失败");
                                Logger.Instance.Error(e1.Message + Environment.NewLine + e1.StackTrace);
                            }
                            finally
                            {
                                this._isUpdating = false;
                            }

                        }
                    }
                    else
                    {
                        // A downloaded file that is not a zip archive clears both flags and
                        // reports failure without logging.
                        _isNewVersion = false;
                        this._isUpdating = false;
                        if (ZipProgress != null)
                            ZipProgress("解压失败");
                    }
                }

            }
            catch (Exception e1)
            {
                // Network, header and file errors end here; they are logged only, with no progress
                // or tip message.
                this._isUpdating = false;
                string msg = e1.Message + Environment.NewLine + e1.StackTrace;
                Logger.Instance.Error(msg);
            }
        }

        public List<VersionDescription> GetDescriptions()
        {
            // Downloads the version notes, decodes them as UTF-8 JSON and deserializes them into a
            // list of descriptions.
            string url = ApiService.ServerRoot + "update/description.php";
            WebClient wc = new WebClient();
            byte[] bytes = wc.DownloadData(url);
            string jsonStr = new UTF8Encoding().GetString(bytes);
            return JsonHelper.ToObject<List<VersionDescription>>(jsonStr);
        }
    }
}
