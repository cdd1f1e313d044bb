/*
 * Holds the single user agent that FormWebBrowser searches send; ChangeUserAgent replaces it.
 */
namespace QuasaNor
{
    public class Helper
    {
        /// <summary>
        /// FormWebBrowser 请求页面时使用的 User-Agent
        /// </summary>
        public static string UserAgent;

        public static void ChangeUserAgent(string userAgent)
        {
            UserAgent = userAgent;
        }
    }
}
