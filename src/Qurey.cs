/*
 * Runs ranking searches page by page and reports the rows where a target shop nick or item id
 * appears. to_qurey_pc and to_qurey_wap build Taobao desktop and mobile page URLs and readers and
 * hand them to Search, which FormWebBrowser also uses for Tmall and JD. Search fetches each page,
 * turns it into goods objects built by Goods, and calls report once per page with the matching
 * rows. A static run counter, shared by stop() and each new search, lets a later call cancel an
 * earlier one before it reports again.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;

namespace QuasaNor
{
    public class Qurey
    {
        public delegate void QueryHandler(bool suc, JArray array);

        /// <summary>
        /// Must be assigned before a search starts; it is called on whatever thread runs Search.
        /// </summary>
        public static QueryHandler onQueryStat;

        private static int run = 0;

        public static void stop()
        {
            Interlocked.Increment(ref run);
        }

        /// <summary>
        /// 电脑端淘宝：s.taobao.com，每页44个宝贝
        /// </summary>
        public static void to_qurey_pc(object obj)
        {
            JObject jo = (JObject)obj;
            // Interlocked gives two searches started together distinct numbers.
            int me = Interlocked.Increment(ref run);
            // Desktop pages use an item offset, so page 2 sends s=44. rankType and filter parts
            // are appended raw, and a null user agent is passed.
            Search(jo, 44, page => "http://s.taobao.com/search?q=" + HttpUtility.UrlEncode((string)jo["keyWord"])
                + "&s=" + 44 * (page - 1) + (string)jo["pcRankType"] + (string)jo["pcFilter"], ReadPcGoods, null,
                () => me != run, (suc, array) => onQueryStat(suc, array));
        }

        /// <summary>
        /// 无线端淘宝：s.m.taobao.com，每页20个宝贝
        /// </summary>
        public static void to_qurey_wap(object obj)
        {
            JObject jo = (JObject)obj;
            int me = Interlocked.Increment(ref run);
            // The mobile API takes the page number itself with n=20, so page 2 sends page=2.
            Search(jo, 20, page => "http://s.m.taobao.com/search?m=api4h5&n=20&q=" + HttpUtility.UrlEncode((string)jo["keyWord"])
                + "&page=" + page + (string)jo["rankType"] + (string)jo["filter"], ReadWapGoods, null,
                () => me != run, (suc, array) => onQueryStat(suc, array));
        }

        private static JArray ReadPcGoods(string html)
        {
            // Captures the page's g_page_config line up to its final semicolon. A page without it,
            // such as a verification page, gives null, and Search reports that as refused.
            Match m = Regex.Match(html, @"g_page_config = (.*);\s*$", RegexOptions.Multiline);
            if (!m.Success)
            {
                return null;
            }
            JArray goods = new JArray();
            // Each auction is mapped into Goods in page order, taking isTmall from
            // shopcard.isTmall.
            foreach (JObject a in JObject.Parse(m.Groups[1].Value).SelectToken("mods.itemlist.data.auctions"))
            {
                goods.Add(Goods((string)a["nid"], (string)a["raw_title"], (string)a["nick"], (string)a["view_price"], (string)a["reserve_price"],
                    (string)a["item_loc"], (string)a["detail_url"], (string)a["pic_url"], (bool)a.SelectToken("shopcard.isTmall")));
            }
            return goods;
        }

        private static JArray ReadWapGoods(string json)
        {
            JArray goods = new JArray();
            // The mobile reply is plain JSON, and userType "1" is taken as Tmall.
            foreach (JObject a in JObject.Parse(json)["listItem"])
            {
                goods.Add(Goods((string)a["item_id"], (string)a["title"], (string)a["nick"], (string)a["price"], (string)a["originalPrice"],
                    (string)a["location"], (string)a["url"], (string)a["pic_path"], (string)a["userType"] == "1"));
            }
            return goods;
        }

        /// <summary>
        /// 一个宝贝：快照和结果行都从这里取值
        /// </summary>
        public static JObject Goods(string id, string title, string nick, string price, string oldPrice, string location, string url, string pic, bool isTmall)
        {
            JObject g = new JObject();
            g.Add("id", id);
            g.Add("title", title);
            g.Add("nick", nick);
            g.Add("price", price);
            g.Add("oldPrice", oldPrice);
            g.Add("location", location);
            g.Add("url", url);
            g.Add("pic", pic.StartsWith("//") ? "http:" + pic : pic);
            // isTmall is stored as the string "1" or "0", not as a JSON boolean.
            g.Add("isTmall", isTmall ? "1" : "0");
            return g;
        }

        /// <summary>
        /// 逐页查询 1..pageEnd：每页回调一次（没找到时是空数组），页面被拒绝时回调 (false, null) 后结束，stopped 之后不再回调
        /// </summary>
        public static void Search(JObject jo, int pageSize, Func<int, string> pageUrl, Func<string, JArray> readGoods,
            string userAgent, Func<bool> stopped, Action<bool, JArray> report)
        {
            string keyWord = (string)jo["keyWord"];
            // nickName holds either a shop nick or an item id. An empty one matches nothing, so
            // each page reports an empty row set.
            string target = (string)jo["nickName"];
            // number counts matches across all pages and gives each row a running index from 1.
            int number = 0;
            // Pages run from 1 to pageEnd inclusive; 0 or less fetches nothing and reports
            // nothing.
            for (int page = 1; page <= (int)jo["pageEnd"]; page++)
            {
                string url = pageUrl(page);
                JArray goods = null;
                try
                {
                    // A failed request reaches the reader as "". The HTML and desktop readers then
                    // return null, and the mobile reader's parse throws JsonException, which
                    // leaves goods null; either way the page counts as refused.
                    goods = readGoods(NetHelper.GetResponseString(NetHelper.GetHttpResponseByGet(url, 30000, userAgent, null, null)));
                }
                catch (JsonException)
                {
                }
                // Checked after the slow fetch, so a cancelled search neither reports this page
                // nor fetches another.
                if (stopped())
                {
                    return;
                }
                if (goods == null)
                {
                    report(false, null);
                    return;
                }
                // The whole page's goods are serialized once and placed in column 15 of every
                // matching row from this page.
                string content = goods.ToString(Formatting.None);
                JArray rows = new JArray();
                for (int i = 0; i < goods.Count; i++)
                {
                    JObject g = (JObject)goods[i];
                    if (target != "" && (target == (string)g["nick"] || target == (string)g["id"]))
                    {
                        number++;
                        // Overall rank is (page-1)*pageSize + i + 1. For example, page 3 with i=4
                        // at 44 per page gives rank 93, page 3, position 5. Column 1 and the last
                        // two columns start empty.
                        rows.Add(new JArray(number, null, keyWord, g["nick"], g["title"], g["id"], (page - 1) * pageSize + i + 1, page, i + 1,
                            g["price"], g["oldPrice"], g["location"], g["url"], g["pic"], url, content, g["isTmall"], "", ""));
                    }
                }
                // Rows may be empty; the caller still gets one report per finished page.
                report(true, rows);
            }
        }
    }
}
