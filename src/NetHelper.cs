/*
 * Wraps HttpWebRequest for the program's GET and form POST calls. CreateRequest sets method,
 * timeout, user agent, referer and optional cookies, and GetResponse turns a WebException into
 * null. GetResponseString reads and disposes a response and maps null to "", so a failed request
 * reaches callers as an empty string instead of an exception. Callers chain GetHttpResponseByGet
 * into GetResponseString.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace QuasaNor
{
    public class NetHelper
    {
        /// <summary>
        /// GET 请求，失败时返回 null
        /// </summary>
        public static HttpWebResponse GetHttpResponseByGet(string url, int timeout, string userAgent, CookieCollection cookies, string referer)
        {
            return GetResponse(CreateRequest(url, "GET", timeout, userAgent, cookies, referer));
        }

        /// <summary>
        /// POST 表单请求（k=v&amp;k=v，值按原样发送），失败时返回 null
        /// </summary>
        public static HttpWebResponse CreatePostHttpResponse(string url, IDictionary<string, string> parameters, int timeout, string userAgent, CookieCollection cookies)
        {
            // POSTs are built with a null referer.
            HttpWebRequest request = CreateRequest(url, "POST", timeout, userAgent, cookies, null);
            request.ContentType = "application/x-www-form-urlencoded";
            List<string> pairs = new List<string>();
            foreach (KeyValuePair<string, string> kv in parameters)
            {
                // Pairs follow the dictionary's enumeration order; for example, {a:1, b:2} gives
                // the body a=1&b=2.
                pairs.Add(kv.Key + "=" + kv.Value);
            }
            // The body is UTF-8, and ContentType names no charset.
            byte[] body = Encoding.UTF8.GetBytes(string.Join("&", pairs));
            try
            {
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }
            catch (WebException)
            {
                // A failure while writing the body is reported as null, the same as a failed
                // response.
                return null;
            }
            return GetResponse(request);
        }

        private static HttpWebRequest CreateRequest(string url, string method, int timeout, string userAgent, CookieCollection cookies, string referer)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            // Timeout is in milliseconds; the callers shown pass 30000.
            request.Timeout = timeout;
            request.UserAgent = userAgent;
            request.Referer = referer;
            // Without cookies no CookieContainer is set, so cookies sent back by the server are
            // not kept.
            if (cookies != null)
            {
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(cookies);
            }
            return request;
        }

        private static HttpWebResponse GetResponse(HttpWebRequest request)
        {
            try
            {
                // WebException covers timeouts, connection failures and HTTP error statuses, so
                // all of these come back as null.
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException)
            {
                return null;
            }
        }

        /// <summary>
        /// 按响应的字符集读取内容，null 返回 ""
        /// </summary>
        public static string GetResponseString(HttpWebResponse response)
        {
            if (response == null)
            {
                return "";
            }
            // The using disposes the response on every path, including when decoding throws.
            using (response)
            {
                Encoding encoding = Encoding.UTF8;
                // Falls back to UTF-8 when the server names no charset. A charset name that
                // Encoding does not know makes GetEncoding throw.
                if (!string.IsNullOrEmpty(response.CharacterSet))
                {
                    encoding = Encoding.GetEncoding(response.CharacterSet);
                }
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
