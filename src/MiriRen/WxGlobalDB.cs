/*
 * Static session state for the web chat requests in WxHelper: the cookie header string, login
 * tokens, a device id and group contacts, all shared process-wide.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace MiriRen
{
    public class WxGlobalDB
    {
        public static string cookie = "";
        private static CookieCollection cCoolection = new CookieCollection();
        /// <summary>
        /// Passing null clears every cookie. Otherwise the cookie is added and the whole header is
        /// rebuilt as "name=value" pairs joined by "; ", for example "a=1; b=2".
        /// </summary>
        public static void AddCookie(Cookie c)
        {
            if (c == null)
            {
                cCoolection = new CookieCollection();
                cookie = "";
            }
            else
            {
                cCoolection.Add(c);
                cookie = "";
                for (int i = 0; i < cCoolection.Count; i++)
                {
                    cookie += cCoolection[i].Name + "=" + cCoolection[i].Value;
                    if (i < cCoolection.Count - 1)
                    {
                        cookie += "; ";
                    }
                }
            }
        }
        public static string uuid = "";
        public static string ret = "";
        public static string message = "";
        public static string skey = "";
        public static string wxsid = "";
        public static string wxuin = "";
        public static string pass_ticket = "";
        public static string isgrayscale = "";
        public static bool isLogin = false;
        public static List<WxContact> groupContacts = new List<WxContact>();
        public static string deviceId = "";
        public static void InitDeviceId()
        {
            Random r = new Random();
            string rus = r.NextDouble().ToString();
            // Appends the five characters after the leading "0." of a random double to a fixed
            // prefix.
            deviceId = "e3131699711" + rus.Substring(2, 5);
        }
        public static string GetR(int num)
        {
            // Returns exactly num characters: the fixed five-character prefix plus the first num-5
            // digits of the current tick count. GetR(13) gives 5 + 8 characters, and num below 5
            // throws.
            return "10806" + DateTime.Now.Ticks.ToString().Substring(0, num - 5);
        }
        public static string BaseRequest()
        {
            // Builds the JSON object that request bodies embed under "BaseRequest" from the
            // current uin, sid, skey and device id.
            return "{\"Uin\":\"" + wxuin + "\",\"Sid\":\"" + wxsid + "\",\"Skey\":\"" + skey + "\",\"DeviceID\":\"" + deviceId + "\"}";
        }
    }
}
