/*
 * Performs one blocking HTTP request and returns the whole response body as text. The same named
 * encoding is used for the form body and for the reply.
 */
using System.IO;
using System.Net;
using System.Text;

namespace MiriRen
{
    /// <summary>
    /// 简单的HTTP请求。
    /// </summary>
    static class MyHttpHelper
    {
        /// <summary>
        /// 请求url并按encoding读出应答文本；postData为空时用GET，否则以表单POST。
        /// </summary>
        public static string GetHtmlByUrl(string url, string postData, string encoding)
        {
            // Encoding.GetEncoding throws for an unknown name before any request is made.
            Encoding enc = Encoding.GetEncoding(encoding);
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            if (!string.IsNullOrEmpty(postData))
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] bs = enc.GetBytes(postData);
                // ContentLength is the encoded byte count, which can be larger than
                // postData.Length for multibyte encodings.
                request.ContentLength = bs.Length;
                using (Stream s = request.GetRequestStream())
                {
                    s.Write(bs, 0, bs.Length);
                }
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader sr = new StreamReader(response.GetResponseStream(), enc))
            {
                return sr.ReadToEnd();
            }
        }
    }
}
