/*
 * Sends HTTP requests to the web chat service and parses its replies into contact lists.
 * GetHtmlByUrl and GetImageByUrl attach the session cookie from WxGlobalDB, and GetHtmlByUrl
 * stores any Set-Cookie values back into it, so each reply's cookies feed the next request.
 * WebwxInit and the two contact calls build their URLs from WxUrl templates and WxGlobalDB tokens.
 * The contact calls slice the JSON list out of the reply, deserialize it, and pass it through
 * CorrectContact, which strips emoji markup and completes relative image paths.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace MiriRen
{
    public class WxHelper
    {
        public class WxUrl
        {
            /// <summary>
            /// A format template; WebwxInit fills it with string.Format.
            /// </summary>
            public static string webwxinit = "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxinit?r=-1156479975&lang=zh_CN&pass_ticket={1}";

            public static string WebwxBatchgetcontact(string r, string pass_ticket)
            {
                return string.Format("https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxbatchgetcontact?type=ex&r={0}&lang=zh_CN&pass_ticket={1}", r, pass_ticket);
            }

            public static string webwxgetcontact = "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxgetcontact?lang=zh_CN&pass_ticket={0}&r={1}&seq=0&skey={2}";

            public static string WebwxGeticon(string username, string chatroomid)
            {
                // seq gets a fresh nine-character value from GetR, and skey comes from the current
                // session.
                return string.Format("https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxgeticon?seq={0}&username={1}&skey={2}&chatroomid={3}", WxGlobalDB.GetR(9), username, WxGlobalDB.skey, chatroomid);
            }

        }
        public static string ToJson<T>(T obj)
        {
            
            return JsonConvert.SerializeObject(obj);
        }
        public static T ToObject<T>(string content)
        {
           return JsonConvert.DeserializeObject<T>(content);
        }
        /// <summary>
        /// Host defaults to the chat server when null. The request uses no keep-alive, and the
        /// cookie header is sent only when one has been collected.
        /// </summary>
        public static string GetHtmlByUrl(string url,string host=null,string referer=null, string postDataStr = null)
        {
            GC.Collect();
            string html = null;
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.Host = host == null ? "wx.qq.com" : host;
            // Referer rules: null uses the default site, an empty string sends none, and any other
            // value is sent as given.
            if (referer == null)
                request.Referer = "https://wx.qq.com/";
            else if (referer != "")
                request.Referer = referer;
            request.KeepAlive = false;
            request.UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/49.0.2623.108 Safari/537.36";
           
            if (WxGlobalDB.cookie.Length > 0)
                request.Headers.Add("Cookie", WxGlobalDB.cookie);
            // A non-empty body switches to POST and is written as UTF-8 before GetResponse;
            // otherwise the default GET is used.
            if (!string.IsNullOrEmpty(postDataStr))
            {
                request.Method = "POST";
                byte[] bs = Encoding.UTF8.GetBytes(postDataStr);
                using (var s = request.GetRequestStream())
                {
                    s.Write(bs, 0, bs.Length);
                }
            }
            try
            {
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    if (response.Headers.AllKeys.Contains("Set-Cookie"))
                    {
                        // A logout reply first clears all stored cookies, so only the cookies it
                        // sets remain.
                        if (url.Contains("webwxlogout"))
                        {
                            WxGlobalDB.AddCookie(null);
                        }
                        string cookiestr = response.GetResponseHeader("Set-Cookie");
                        var cs = response.Headers.GetValues("Set-Cookie");
                        for (int i = 0; i < cs.Length; i++)
                        {
                            if (cs[i].Contains("="))
                            {
                                // Keeps only the part before the first ';' and splits it at the
                                // first '='. "a=b=c; Path=/" gives name "a" and value "b=c", and a
                                // cookie with no value gets an empty one.
                                string s = cs[i].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                                string[] ss = s.Split(new char[] { '=' }, 2, StringSplitOptions.RemoveEmptyEntries);
                                Cookie c = new Cookie(ss[0], ss.Length > 1 ? ss[1] : "");
                                WxGlobalDB.AddCookie(c);
                            }
                        }
                    }
                    // The body is always decoded as UTF-8, whatever charset the response declares.
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8")))
                    {
                        html = sr.ReadToEnd();
                    }
                }
            }
            finally
            {
            }
            request.Abort();
            return html;
        }

        public static System.Drawing.Image GetImageByUrl(string url,string host=null,string referer=null)
        {
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.Host = host == null ? "wx.qq.com" : host;
            request.Referer = referer == null ? "https://wx.qq.com/" : referer;
            request.UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/49.0.2623.108 Safari/537.36";

            if (WxGlobalDB.cookie.Length > 0)
                request.Headers.Add("Cookie", WxGlobalDB.cookie);
            try
            {
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                    {
                        response.GetResponseStream().CopyTo(ms);
                        ms.Seek(0, System.IO.SeekOrigin.Begin);
                        using (System.Drawing.Image image = System.Drawing.Image.FromStream(ms))
                        {
                            // The decoded image is copied into a new Bitmap because an image
                            // loaded from a stream depends on that stream, which the using blocks
                            // dispose on return.
                            return new System.Drawing.Bitmap(image);
                        }
                    }
                }
            }
            finally
            {
            }
        }

        public static void WebwxInit()
        {
            string url = string.Format(WxUrl.webwxinit, WxGlobalDB.GetR(10), WxGlobalDB.pass_ticket);
            string q = "{\"BaseRequest\":" + WxGlobalDB.BaseRequest() + "}";
            // Posts the session BaseRequest; the reply is not used.
            string html1 = GetHtmlByUrl(url,null,null, q);
        }
        public static List<WxContact> Webwx_GetContact()
        {
            string url = string.Format(WxHelper.WxUrl.webwxgetcontact, WxGlobalDB.pass_ticket, WxGlobalDB.GetR(13), WxGlobalDB.skey);
            string html = GetHtmlByUrl(url);
            if (html.Contains("MemberList"))
            {
                // The offset of 13 skips the ten-letter key plus three characters, landing on the
                // list's '[' when the reply is laid out as "MemberList": [. The slice runs to the
                // last ']' in the whole reply.
                int startindex = html.IndexOf("MemberList") + 13;
                int lastindex = html.LastIndexOf("]");
                string memberlist = html.Substring(startindex, lastindex - startindex + 1);
                List<WxContact> contactlist = ToObject<List<WxContact>>(memberlist);
                CorrectContact(contactlist);
                // Keeps only contacts whose user name starts with "@@"; a reply without MemberList
                // yields null.
                List<WxContact> groupContacts = contactlist.Where(c => c.UserName.StartsWith("@@")).ToList();
                List<string> nicknames = contactlist.Select(c => c.NickName).ToList();
                string nicknamestr = string.Join("\n", nicknames);
                return groupContacts;
            }
            else return null;
        }

        public static List<WxContact> Webwx_Batch_GetContact(List<WxContact> contacts)
        {
            string url = WxUrl.WebwxBatchgetcontact(WxGlobalDB.GetR(13), WxGlobalDB.pass_ticket);
            string BaseRequest = WxGlobalDB.BaseRequest();
            string Count = WxGlobalDB.groupContacts.Count.ToString();
            // Each requested contact becomes one list entry holding its user name and an empty
            // chat room id.
            string[] ss = contacts.Select(c => "{\"UserName\":\"" + c.UserName + "\",\"EncryChatRoomId\":\"\"}").ToArray();
            string List = string.Join(",", ss);
            string q = "{\"BaseRequest\":" + BaseRequest + ",\"Count\":" + Count + ",\"List\":[" + List + "]}";
            string html = GetHtmlByUrl(url,null,null, q);
            if (html.Contains("ContactList"))
            {
                // Takes everything from the first '[' to the last ']' in the reply as the contact
                // array.
                int startindex = html.IndexOf("[");
                int lastindex = html.LastIndexOf("]");
                string memberlist = html.Substring(startindex, lastindex - startindex + 1);
                List<WxContact> contactlist = ToObject<List<WxContact>>(memberlist);
                CorrectContact(contactlist);
                for (int i = 0; i < contactlist.Count; i++)
                {
                    // Copies nicknames back by position, so the reply must list contacts in the
                    // request's order; a reply with more entries than requested throws.
                    contactlist[i].NickName = contacts[i].NickName;
                }
                return contactlist;
            }
            else return null;
        }

        public static System.Drawing.Image GetImageFromBase64(string base64)
        {
            // The memory stream is left open because the Bitmap created from it may keep reading
            // it.
            byte[] bs = Convert.FromBase64String(base64);
            System.IO.MemoryStream ms = new System.IO.MemoryStream(bs);
            return new System.Drawing.Bitmap(ms);
        }

        public static void CorrectContact(List<WxContact> contacts)
        {
            // Matches an emoji span whose class suffix is letters or digits; the Contains checks
            // skip the regex for names without such markup.
            string pattern = @"<span class=\""emoji emoji[a-zA-Z0-9]+""></span>";
            foreach (WxContact item in contacts)
            {
                if (item.NickName.Contains("<span class=\"emoji emoji"))
                {
                    item.NickName = System.Text.RegularExpressions.Regex.Replace(item.NickName, pattern, "");
                }
                if (item.DisplayName.Contains("<span class=\"emoji emoji"))
                {
                    item.DisplayName = System.Text.RegularExpressions.Regex.Replace(item.DisplayName, pattern, "");
                }
                if (!item.HeadImgUrl.StartsWith("http"))
                {
                    // Image paths not starting with "http" are treated as relative and get the
                    // server host prepended.
                    item.HeadImgUrl = "https://wx.qq.com" + item.HeadImgUrl;
                }
                // Member names are cleaned only when MemberCount is positive, and then every entry
                // in MemberList is visited.
                if (item.MemberCount > 0)
                {
                    foreach (WxMember wm in item.MemberList)
                    {
                        if (wm.NickName.Contains("<span class=\"emoji emoji"))
                        {
                            wm.NickName = System.Text.RegularExpressions.Regex.Replace(wm.NickName, pattern, "");
                        }
                        if (wm.DisplayName.Contains("<span class=\"emoji emoji"))
                        {
                            wm.DisplayName = System.Text.RegularExpressions.Regex.Replace(wm.DisplayName, pattern, "");
                        }
                    }
                }

            }
        }
    }
}
