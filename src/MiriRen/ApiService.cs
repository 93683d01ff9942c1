using System;
using System.Net;

namespace MiriRen
{
    /// <summary>
    /// 插件服务器接口：服务器地址、连接检测、当前用户、使用记录上传、更新后的处理。
    /// </summary>
    static class ApiService
    {
        /// <summary>
        /// 服务器根地址（以“/”结尾），来自设置serverRoot。
        /// </summary>
        public static string ServerRoot
        {
            get { return Properties.Settings.Default.serverRoot; }
        }

        /// <summary>
        /// 服务器是否在短时间内应答。
        /// </summary>
        public static bool Connected
        {
            get
            {
                try
                {
                    HttpWebRequest request = WebRequest.Create(ServerRoot) as HttpWebRequest;
                    request.Timeout = 3000;
                    using (request.GetResponse())
                    {
                        return true;
                    }
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 当前登录用户。登录没有重建：这里只是一个空白替身，没有用户，Uid为0，所以不上传使用记录。
        /// </summary>
        public static ApiUser User { get; } = new ApiUser();

        public class ApiUser
        {
            public int Uid { get; }
        }

        /// <summary>
        /// 上传一条功能使用记录，失败返回false。
        /// </summary>
        public static bool ApiUsedFunc(int uid, string func, string time)
        {
            try
            {
                string postData = "uid=" + uid + "&func=" + Uri.EscapeDataString(func ?? "") + "&time=" + Uri.EscapeDataString(time ?? "");
                string rev = MyHttpHelper.GetHtmlByUrl(ServerRoot + "user/used-func.php", postData, "utf-8");
                return rev.Trim() == "ok";
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 更新包解压到插件目录之后调用：记下新版本。
        /// </summary>
        public static void AfterUpdate()
        {
            Logger.Instance.Info("插件已更新至版本 " + UpdateService.Default.CurrentVersion + "，重启PowerPoint后生效");
        }
    }
}
