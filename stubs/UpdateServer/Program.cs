// Stands in for the add-in maker's update server (ApiService.ServerRoot), so the add-in's update jobs
// run on this machine: an HttpListener on 127.0.0.1 that answers the URLs the
// add-in's own UpdateService and ApiService call, from the files of one folder:
//   update/get-api.php      the URL of download.php (UpdateService's DownloadApi)
//   update/get-version.php  the latest version: the text of version.txt, e.g. 3.8.0.0101
//   update/description.php  descriptions.json: a JSON list of {"VersionCode": .., "Description": ..}
//   update/download.php     the newest *.zip of the folder, with "Content-Disposition: attachment;
//                           filename=NAME.zip" (UpdateService.Update takes Substring(21) of it)
//   /                       a line of text, so ApiService.Connected sees the server answer
// Usage: mono UpdateServer.exe PORT FOLDER   (then set the add-in's serverRoot to http://127.0.0.1:PORT/)
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace UpdateServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: UpdateServer.exe PORT FOLDER");
                return;
            }
            Start(int.Parse(args[0]), args[1]);
            Console.WriteLine("update server: http://127.0.0.1:" + args[0] + "/ serving " + Path.GetFullPath(args[1]));
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Starts listening on 127.0.0.1:port and answers on a background thread until the listener is stopped.</summary>
        public static HttpListener Start(int port, string folder)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            var thread = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch { break; }
                    try { Answer(context, folder); }
                    catch (Exception ex) { try { Send(context.Response, 500, ex.Message); } catch { } }
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return listener;
        }

        private static void Answer(HttpListenerContext context, string folder)
        {
            HttpListenerResponse response = context.Response;
            switch (context.Request.Url.AbsolutePath)
            {
                case "/":
                    Send(response, 200, "MiriRen update server");
                    break;
                case "/update/get-api.php":
                    Send(response, 200, "http://" + context.Request.Url.Authority + "/update/download.php");
                    break;
                case "/update/get-version.php":
                    Send(response, 200, File.ReadAllText(Path.Combine(folder, "version.txt")).Trim());
                    break;
                case "/update/description.php":
                    response.ContentType = "application/json; charset=utf-8";
                    Send(response, 200, File.ReadAllText(Path.Combine(folder, "descriptions.json")));
                    break;
                case "/update/download.php":
                    string zip = new DirectoryInfo(folder).GetFiles("*.zip").OrderBy(f => f.LastWriteTimeUtc).Last().FullName;
                    byte[] bytes = File.ReadAllBytes(zip);
                    response.ContentType = "application/zip";
                    response.AddHeader("Content-Disposition", "attachment; filename=" + Path.GetFileName(zip));
                    response.ContentLength64 = bytes.Length;
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                    response.Close();
                    break;
                default:
                    Send(response, 404, "not found");
                    break;
            }
        }

        private static void Send(HttpListenerResponse response, int status, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            if (response.ContentType == null) response.ContentType = "text/plain; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}
