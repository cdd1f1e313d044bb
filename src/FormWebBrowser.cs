/*
 * Runs a Tmall or JD desktop search inside the constructor. It builds each result-page URL from
 * the job's keyword and passes the builder, a page reader and the shared Helper.UserAgent to
 * Qurey.Search. The reader cuts the returned HTML into goods with regular expressions. Results go
 * to the static onQueryStat handler. The static run counter lets stop() or a newer search end the
 * current one: each search keeps its own number and quits once run has moved past it.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace QuasaNor
{
    /// <summary>
    /// 天猫、京东电脑端排名：在构造函数里逐页读取结果页（Mono 的 WebBrowser 没有引擎，页面经 NetHelper 读取）
    /// </summary>
    public class FormWebBrowser : Form
    {
        public delegate void QueryHandler(bool suc, JArray array);

        /// <summary>
        /// Must be assigned before a search starts, because the report lambda calls it without a
        /// null check.
        /// </summary>
        public static QueryHandler onQueryStat;

        private static int run = 0;

        public static void stop()
        {
            Interlocked.Increment(ref run);
        }

        public FormWebBrowser(object obj)
        {
            InitializeComponent();
            JObject jo = (JObject)obj;
            // This is the search's own number; stopped() turns true as soon as stop() or another
            // constructor increments run.
            int me = Interlocked.Increment(ref run);
            string keyWord = (string)jo["keyWord"];
            if ((string)jo["SearchWay"] == "JingDong")
            {
                // JD pages are counted as 30 goods each, and page n requests the site's odd page
                // 2n-1; for example, page 3 sends page=5.
                Qurey.Search(jo, 30, page => "http://search.jd.com/Search?keyword=" + HttpUtility.UrlEncode(keyWord) + "&enc=utf-8&page=" + (2 * page - 1),
                    ReadJingDongGoods, Helper.UserAgent, () => me != run, (suc, array) => onQueryStat(suc, array));
            }
            else
            {
                // Tmall takes the keyword GBK-encoded and an item offset of 60 per page, so page 3
                // sends s=120. The job's sort and filter strings are appended as given.
                Qurey.Search(jo, 60, page => "http://list.tmall.com/search_product.htm?q=" + HttpUtility.UrlEncode(keyWord, Encoding.GetEncoding("GBK"))
                    + "&type=p&s=" + 60 * (page - 1) + (string)jo["pcRankType"] + (string)jo["pcFilter"],
                    ReadTianMaoGoods, Helper.UserAgent, () => me != run, (suc, array) => onQueryStat(suc, array));
            }
        }

        private static JArray ReadTianMaoGoods(string html)
        {
            // Tmall goods get no original price or location, so both are empty strings, and every
            // item is marked as Tmall.
            return ReadGoods(html, "J_ItemList", "<div class=\"product\" data-id=", match => Qurey.Goods(Find(match, "data-id=\"([^\"]*)"),
                Find(match, "class=\"productTitle\">\\s*<a [^>]*title=\"([^\"]*)"), Find(match, "class=\"productShop-name\"[^>]*>([^<]*)"),
                Find(match, "class=\"productPrice\">\\s*<em title=\"([^\"]*)"), "", "", Find(match, "class=\"productTitle\">\\s*<a href=\"([^\"]*)"),
                Find(match, "<img [^>]*src=\"([^\"]*)"), true));
        }

        private static JArray ReadJingDongGoods(string html)
        {
            // JD goods are marked non-Tmall, and the picture is taken from the lazy-load attribute
            // rather than src.
            return ReadGoods(html, "J_goodsList", "<li class=\"gl-item\" data-sku=", match => Qurey.Goods(Find(match, "data-sku=\"([^\"]*)"),
                Find(match, "class=\"p-name\">\\s*<a [^>]*title=\"([^\"]*)"), Find(match, "data-shop_name=\"([^\"]*)"),
                Find(match, "class=\"p-price\">\\s*<strong>\\s*<i>([^<]*)"), "", "", Find(match, "class=\"p-name\">\\s*<a href=\"([^\"]*)"),
                Find(match, "data-lazy-img=\"([^\"]*)"), false));
        }

        /// <summary>
        /// 按宝贝的开头标记切分页面；没有商品列表（如验证页）时返回 null
        /// </summary>
        private static JArray ReadGoods(string html, string list, string start, Func<string, JObject> read)
        {
            // Search treats this null as a refused page and ends with (false, null).
            if (!html.Contains(list))
            {
                return null;
            }
            // The lookahead split keeps each start marker at the head of its part. Part 0 is the
            // page text before the first item and is skipped, so a page with the list but no items
            // gives an empty array.
            string[] parts = Regex.Split(html, "(?=" + start + ")");
            JArray goods = new JArray();
            for (int i = 1; i < parts.Length; i++)
            {
                goods.Add(read(parts[i]));
            }
            return goods;
        }

        private static string Find(string html, string pattern)
        {
            // A failed match yields an empty group 1, so a missing field becomes "" rather than an
            // error.
            return HttpUtility.HtmlDecode(Regex.Match(html, pattern).Groups[1].Value);
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FormWebBrowser
            // 
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "FormWebBrowser";
            this.Text = "FormWebBrowser";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
