/*
 * Runs a desktop window that checks where listings rank in keyword search results, fills a results
 * grid and keeps a server-side search history. A search click packs the form's choices into a
 * JObject and starts a worker: Qurey for PC or Wap with rbTaoBao, or a FormWebBrowser on an STA
 * thread for PC with rbTianMao or rbJinDong. Workers report each page through static onQueryStat
 * callbacks into updataUI, which adds rows on the UI thread and advances progress. At completion,
 * a thread fetches per-row start and end times and the rows are posted to the history service.
 * Login state sits in static fields filled from app settings at load.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace QuasaNor
{
    /// <summary>
    /// Handlers read dGVres cells by fixed index, so the designer's column order is a contract: 1
    /// icon, 2 keyword, 5 goods id, 7 page, 8 rank on page, 12 goods link, 13 picture, 15 content,
    /// 16 IsTmall, 17 and 18 start and end times. Inserting or reordering a column shifts every one
    /// of these reads.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// Casting the signed tick count to uint lets Delay subtract two readings with unsigned
        /// wrap-around, so the elapsed time stays correct after Environment.TickCount turns
        /// negative.
        /// </summary>
        private static uint GetTickCount() { return (uint)Environment.TickCount; }

        /// <summary>
        /// Filled from hidden column 15 by QuickLocation and set to null on every left click in the
        /// results grid; it is public static so other classes can reach it, and this class only
        /// writes it.
        /// </summary>
        public static string bodyStr;

        /// <summary>
        /// Goods id from column 5, written just before a TianMaoPC quick location opens its window.
        /// </summary>
        public static string dataId = "";
        /// <summary>
        /// Check key from the login data; an empty value means no session and makes
        /// SaveSearchResult, live and ClientLogOut do nothing.
        /// </summary>
        public static string ck = "";

        /// <summary>
        /// Copied from column 8 (rank on page) by QuickLocation and reset to null on each left
        /// click.
        /// </summary>
        public static string QiuckLocationCount;

        /// <summary>
        /// Number of successful page callbacks in the current search; updataUI divides it by the
        /// end page to get the progress percentage.
        /// </summary>
        private int pagesDone = 0;

        /// <summary>
        /// rankTypeStr is sent as "rankType" and pcRankTypeStr as "pcRankType"; rankType() assigns
        /// them only in the branches that match the current radio buttons.
        /// </summary>
        private string rankTypeStr = null;
        private string pcRankTypeStr = null;
        /// <summary>
        /// Price filter fragments built by filter(); null when both price boxes are blank.
        /// </summary>
        private string priceStr = null;
        private string pcPriceStr = null;
        /// <summary>
        /// Set true at the start of each search and cleared by rankType or filter on bad input;
        /// button1_Click starts a worker only while it is still true.
        /// </summary>
        private bool go = true;

        /// <summary>
        /// True while a search runs; it decides whether button1 starts a search or cancels one.
        /// </summary>
        private bool busy = false;

        /// <summary>
        /// Compared with the seven characters that follow "Version=" on the update page; any
        /// difference offers an update.
        /// </summary>
        private string version = "2.0.0.9";

        /// <summary>
        /// Icon file under the startup folder that updataUI loads into column 1 of each result row.
        /// </summary>
        private string imgPath = "";

        /// <summary>
        /// Row index of the last right-click in the results grid, -1 until the first one; both
        /// context menu handlers act on it.
        /// </summary>
        private int MenuSelectedRow = -1;

        /// <summary>
        /// Created on the STA thread started for rbTianMao or rbJinDong searches.
        /// </summary>
        private FormWebBrowser webbrowser = null;

        /// <summary>
        /// -1 means no logged-in user; initUser sets it from the "Id" field of the login data.
        /// </summary>
        public static int UserId = -1;
        private Label label_version;
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel2;
        private ContextMenuStrip contextMenuStripDGRes;
        private ToolStripMenuItem toolStripMenuItemGoodsUrl;
        private ToolStripMenuItem toolStripMenuItemQuickLocation;
        private LinkLabel linkLabelLogin;
        private LinkLabel linkLabelLogOut;
        private TabControl tabControl1;
        private TabPage tabPageSearch;
        private TabPage tabPageSearchLog;
        private Label label1;
        private TextBox tb_key;
        private Label label2;
        private TextBox tb_wwh;
        private Button button1;
        private TextBox tb_page_start;
        private Label label_page_start_text;
        private TextBox tb_page_end;
        private Label label_page_end_text;
        private ProgressBar pb_search;
        private RadioButton rb_defualt;
        private RadioButton rb_popular;
        private RadioButton rb_sale;
        private RadioButton rb_credit;
        private TextBox tb_price_low;
        private TextBox tb_price_high;
        private ComboBox cb_webBrowser;
        private DataGridViewTextBoxColumn EndTime;
        private DataGridViewTextBoxColumn StartTime;
        private DataGridViewTextBoxColumn IsTmall;
        private DataGridViewTextBoxColumn content;
        private DataGridViewTextBoxColumn quick_location_url;
        private DataGridViewTextBoxColumn picPath;
        private DataGridViewTextBoxColumn goodsAddress;
        private DataGridViewTextBoxColumn take_goods_address;
        private DataGridViewTextBoxColumn old_price;
        private DataGridViewTextBoxColumn now_price;
        private DataGridViewTextBoxColumn page_rank;
        private DataGridViewTextBoxColumn goodsPage;
        private DataGridViewTextBoxColumn Ranking;
        private DataGridViewTextBoxColumn goodsId;
        private DataGridViewTextBoxColumn goodsName;
        private DataGridViewTextBoxColumn NickName;
        private DataGridViewTextBoxColumn KeyWord;
        private DataGridViewImageColumn QiuckLocation;
        private DataGridViewTextBoxColumn number;
        /// <summary>
        /// Results grid: one row per listing found, with column order fixed by the designer and
        /// read by index everywhere.
        /// </summary>
        private DataGridView dGVres;
        private Label label3;
        private Label label4;
        private Label label5;
        private PictureBox pictureBoxDetail;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label labelUserName;
        /// <summary>
        /// Ticks every 300000 ms, five minutes, and each tick sends one keep-alive request through
        /// live().
        /// </summary>
        private System.Windows.Forms.Timer timerLive;
        private Label label9;
        private RadioButton rbCustomWap;
        private RadioButton rbCustomPC;
        private GroupBox groupBox1;
        private Label label10;
        private GroupBox groupBox2;
        private RadioButton rbTaoBao;
        private RadioButton rbTianMao;
        private RadioButton rbJinDong;
        private Label label11;
        private GroupBox groupBox3;
        private RadioButton rb_price_high;
        private RadioButton rb_price_low;
        /// <summary>
        /// History grid; its hidden columns 7 to 14 hold the saved search settings that a click
        /// copies back into the search controls.
        /// </summary>
        private DataGridView DGVSearchHistory;
        private Label label12;
        private Label labelScore;
        private Label label13;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Both worker classes hold the callback in static fields, so whichever Form1 registered
        /// last receives every worker's results.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            Qurey.onQueryStat = new Qurey.QueryHandler(updataUI);
            FormWebBrowser.onQueryStat = new FormWebBrowser.QueryHandler(updataUI);
        }

        /// <summary>
        /// Order matters: the callbacks and the icon path must exist before any search, autoUpdate
        /// makes a blocking request with a 30000 timeout argument and may close the form, and
        /// CheckLogin runs only afterwards.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            Qurey.onQueryStat = new Qurey.QueryHandler(updataUI);
            FormWebBrowser.onQueryStat = new FormWebBrowser.QueryHandler(updataUI);
            this.Text = "爱查";
            imgPath = Path.Combine(Application.StartupPath, "image", "quick_location.png");
            initForm();
            autoUpdate();
            CheckLogin();
        }

        /// <summary>
        /// The bar's 0 to 100 range matches the percentage updataUI computes; the label shows the
        /// assembly version, which is separate from the version field that autoUpdate compares.
        /// </summary>
        private void initForm()
        {
            pb_search.Maximum = 100;
            pb_search.Minimum = 0;
            rb_defualt.Checked = true;
            pictureBoxDetail.Hide();
            label_version.Text = "版本号：" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// One button toggles between starting and cancelling, decided by busy; the start branch
        /// reads every control on the UI thread and hands the workers only the JObject.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (!busy)
            {
                label8.Hide();
                busy = true;
                button1.Text = "取消";
                pagesDone = 0;
                string key = tb_key.Text.Trim();
                string wwh = tb_wwh.Text.Trim();
                // Int32.Parse throws FormatException on empty or non-numeric page text, before any
                // state beyond busy and the button text has changed.
                int page_start = Int32.Parse(tb_page_start.Text.Trim());
                int page_end = Int32.Parse(tb_page_end.Text.Trim());
                dGVres.Rows.Clear();
                // Keys in this object are what the worker threads read, so renaming one here means
                // changing the consumer too.
                JObject jo = new JObject();
                jo.Add("SearchPort", GetSearchPort());
                jo.Add("SearchWay", GetSearchWay());
                jo.Add("keyWord", key);
                jo.Add("nickName", wwh);
                jo.Add("pageEnd", page_end);
                // go is reset before rankType and filter because either can clear it to block the
                // search.
                go = true;
                rankType();
                jo.Add("rankType", rankTypeStr);
                jo.Add("pcRankType", pcRankTypeStr);
                filter();
                jo.Add("filter", priceStr);
                jo.Add("pcFilter", pcPriceStr);
                // Controls are disabled before the worker starts so SaveSearchState, which reads
                // them when saving, sees the same choices the search used; button1 stays enabled
                // to allow cancelling.
                SetWidghtState(false);
                if (rbCustomPC.Checked)
                {
                    if (go)
                    {
                        if (rbTaoBao.Checked)
                        {
                            // A background thread does not keep the process alive if the window
                            // closes mid-search.
                            Thread t = new Thread(new ParameterizedThreadStart(Qurey.to_qurey_pc));
                            t.IsBackground = true;
                            t.Start(jo);
                        }
                        if (rbTianMao.Checked || rbJinDong.Checked)
                        {
                            // A thread that creates a form needs a single-threaded apartment; this
                            // thread is left as a foreground thread, unlike the Qurey ones.
                            Thread t = new Thread(new ParameterizedThreadStart(TianMaoPaiMingInvoker));
                            t.SetApartmentState(ApartmentState.STA);
                            t.Priority = ThreadPriority.Normal;
                            t.Start(jo);
                        }
                    }
                }
                // Wap searches are started only for rbTaoBao; any other channel just shows a
                // message.
                if (rbCustomWap.Checked)
                {
                    if (go)
                    {
                        if (rbTaoBao.Checked)
                        {
                            Thread t = new Thread(new ParameterizedThreadStart(Qurey.to_qurey_wap));
                            t.IsBackground = true;
                            t.Start(jo);
                        }
                        else
                        {
                            MessageBox.Show(this, "无线功能暂时只支持淘宝");
                        }   //无线端只开发了淘宝的功能
                    }
                }
            }
            else
            {
                // Cancel stops both worker kinds, saves whatever rows already arrived, then
                // restores the idle UI.
                Qurey.stop();
                FormWebBrowser.stop();
                if (dGVres.Rows.Count > 0)
                {
                    SaveSearchResult();
                }
                button1.Text = "查询";
                busy = false;
                pb_search.Value = 0;
                pagesDone = 0;
                SetWidghtState(true);
            }
        }

        /// <summary>
        /// 回调接口
        /// </summary>
        /// <param name="suc"></param>
        /// <param name="array"></param>
        private void updataUI(bool suc, JArray array)
        {
            // Workers call this from their own threads, so all work is marshalled to the UI thread
            // with Invoke; each call with suc true and a non-null array counts as one finished
            // page.
            this.Invoke(new EventHandler(delegate
            {
                if (suc)
                {
                    if (array != null)
                    {
                        pagesDone++;
                        // Percentage of pages done: with end page 10, the third page gives
                        // 3*100/10 = 30, and the bar reaches exactly 100 when pagesDone equals the
                        // end page.
                        pb_search.Value = (pagesDone * 100) / Int16.Parse(tb_page_end.Text.Trim());
                        for (int i = 0; i < array.Count; i++)
                        {
                            // Each array item is itself a JSON array whose values follow the
                            // dGVres column order, so it becomes one object[] row.
                            object[] cells = JsonConvert.DeserializeObject<object[]>(array[i].ToString());
                            dGVres.Rows.Add(cells);

                            // Loads the icon from imgPath into column 1 of every row in the grid,
                            // replacing whatever the JSON put in that cell.
                            for (int t = 0; t < dGVres.Rows.Count; t++)
                            {
                                dGVres.Rows[t].Cells[1].Value = Image.FromFile(imgPath);
                            }
                        }
                        // A page that arrives after the user cancelled puts the bar back to zero.
                        if (!busy)
                        {
                            pb_search.Value = 0;
                            busy = false;
                        }
                        // Completion: an empty grid shows the not-found label, otherwise a
                        // separate thread starts fetching start and end times for each row.
                        if (pb_search.Value == 100)
                        {
                            if (dGVres.Rows.Count <= 0)
                            {
                                label8.Show();
                            }
                            else
                            {
                                label8.Hide();
                                // The time lookup sends one request per row with a pause after
                                // each, so it runs off the UI thread.
                                Thread th = new Thread(new ThreadStart(ShelvesAndEndTime));
                                th.Priority = ThreadPriority.Normal;
                                th.Start();
                            }

                            MessageBox.Show(this, "查询完成", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                            pb_search.Value = 0;
                            button1.Text = "查询";
                            busy = false;
                            SetWidghtState(true);
                            // Saved after the UI is reset; SaveSearchResult sends nothing when no
                            // check key is held.
                            SaveSearchResult();    //查询完成，保存查询记录
                        }
                    }
                }
                else
                {
                    // suc false is treated as a rate-limit response: the Qurey worker is stopped
                    // and the UI is reset only when the user presses OK, so Cancel leaves the
                    // button in its cancel state.
                    Qurey.stop();
                    DialogResult dr = MessageBox.Show(this, "亲，您查询太频繁了，建议您过五到十分钟后再查询", "提醒", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (dr.ToString() == "OK")
                    {
                        pb_search.Value = 0;
                        button1.Text = "查询";
                        busy = false;
                        SetWidghtState(true);
                    }
                }
            }));
        }

        /// <summary>
        /// Maps the sort radio to two query fragments: rankTypeStr for the Wap request and
        /// pcRankTypeStr per channel. For example, rb_sale with rbTaoBao gives "&amp;sort=_sale"
        /// and "&amp;sort=sale-desc". rbJinDong matches no pcRankTypeStr branch, and rb_popular
        /// sets no rankTypeStr.
        /// </summary>
        private void rankType()
        {
            if (rb_defualt.Checked)
            {
                rankTypeStr = "";
                if (rbTaoBao.Checked)
                    pcRankTypeStr = "&sort = default";
                if (rbTianMao.Checked)
                    pcRankTypeStr = "&sort=s";
            }
            if (rb_sale.Checked)
            {
                rankTypeStr = "&sort=_sale";
                if (rbTaoBao.Checked)
                    pcRankTypeStr = "&sort=sale-desc";
                if (rbTianMao.Checked)
                {
                    pcRankTypeStr = "&sort=d";
                }
            }//销量
            if (rb_credit.Checked)
            {
                rankTypeStr = "&sort=_ratesum";
                if (rbTaoBao.Checked)
                    pcRankTypeStr = "&sort=credit-desc";
                if (rbTianMao.Checked)
                {
                    pcRankTypeStr = "&sort=new";
                }
            }//信用
            // Popular sort has no Wap form, so on Wap it warns and clears go, which stops the
            // search.
            if (rb_popular.Checked)
            {
                if (rbCustomWap.Checked)
                {
                    MessageBox.Show(this, "无线端没有人气排名");
                    go = false;
                }
                if (rbTaoBao.Checked)
                    pcRankTypeStr = "&sort=renqi-desc";
                if (rbTianMao.Checked)
                {
                    pcRankTypeStr = "&sort=rq";
                }
            }//人气

            if (rb_price_high.Checked)
            {
                rankTypeStr = "&sort=_bid";
                if (rbTaoBao.Checked)
                    pcRankTypeStr = "&sort=price-desc";
                if (rbTianMao.Checked)
                {
                    pcRankTypeStr = "&sort=pd";
                }
            }//价格降序
            if (rb_price_low.Checked)
            {
                rankTypeStr = "&sort=bid";
                if (rbTaoBao.Checked)
                    pcRankTypeStr = "&sort=price-asc";
                if (rbTianMao.Checked)
                {
                    pcRankTypeStr = "&sort=p";
                }
            }//价格升序
        }

        /// <summary>
        /// Blank boxes become -1, so blank means no limit. Both blank sends no filter. Both filled
        /// with high &gt; low builds the fragments: low 10, high 50 gives pcPriceStr
        /// "&amp;filter=reserve_price%5B10%2C50%5D", which is reserve_price[10,50] once
        /// URL-decoded. One box blank, or high &lt;= low, clears go. Decimal.Parse throws on
        /// non-numeric text, and a typed -1 counts as blank.
        /// </summary>
        private void filter()
        {
            string lowText = tb_price_low.Text.Trim();
            string highText = tb_price_high.Text.Trim();
            decimal low = -1, high = -1;
            if (!lowText.Equals(""))
            {
                low = Decimal.Parse(lowText);
            }
            if (!highText.Equals(""))
            {
                high = Decimal.Parse(highText);
            }
            if (low == -1 && high == -1)
            {
                priceStr = null;
                pcPriceStr = null;
            }
            else if (low != -1 && high != -1 && high > low)
            {
                priceStr = "&start_price=" + low + "&end_price=" + high;
                if (rbTaoBao.Checked)
                    pcPriceStr = "&filter=reserve_price%5B" + low + "%2C" + high + "%5D";
                if (rbTianMao.Checked)
                {
                    pcPriceStr = "&start_price=" + low + "&end_price=" + high;
                }

            }
            else
            {
                go = false;
                MessageBox.Show(this, "请填写正确的价格筛选条件");
            }
        }
        /// <summary>
        /// 当选中淘宝时事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbTaoBao_CheckedChanged(object sender, EventArgs e)
        {
            // The handler ignores whether the button became checked or unchecked and only relabels
            // rb_credit, whose meaning switches per channel in rankType.
            rb_credit.Text = "信用";
        }
        /// <summary>
        /// 当选中天猫时事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbTianMao_CheckedChanged(object sender, EventArgs e)
        {
            // With rbTianMao the same radio button sends "&sort=new" in rankType, so its text
            // changes to match.
            rb_credit.Text = "新品";
        }
        /// <summary>
        /// 当选中晶东时事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbJinDong_CheckedChanged(object sender, EventArgs e)
        {
            // With rbJinDong the tb_wwh box takes a sku id, so only its label changes; the value
            // is still sent as "nickName".
            if (rbJinDong.Checked)
                label2.Text = "skuID";
            else
            {
                label2.Text = "旺旺号/宝贝ID";
            }
        }

        private void tb_page_start_TextChanged(object sender, EventArgs e)
        {
        }

        private void tb_page_end_TextChanged(object sender, EventArgs e)
        {
        }

        private void dGVres_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Hovering the goods name column, 4, previews the picture URL from column 13 and keeps the
        /// goods link from column 12 in Tag for the click handler; any other cell hides the
        /// preview. The header row has index -1 and is skipped.
        /// </summary>
        private void dGVres_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            int columnNum = e.ColumnIndex;
            int rowNum = e.RowIndex;
            if (columnNum == 4 & rowNum != -1)
            {
                string url = dGVres.Rows[e.RowIndex].Cells[13].Value.ToString();
                pictureBoxDetail.ImageLocation = url;
                pictureBoxDetail.Tag = dGVres.Rows[e.RowIndex].Cells[12].Value.ToString();
                pictureBoxDetail.Show();
            }
            else
            {
                pictureBoxDetail.Hide();
            }
        }

        /// <summary>
        /// Links without a scheme, such as ones starting with "//", get "https:" put in front
        /// before the default browser opens them.
        /// </summary>
        private void pictureBoxDetail_Click(object sender, EventArgs e)
        {
            string url = (string)(pictureBoxDetail.Tag);
            if (url.StartsWith("http"))
            {
                System.Diagnostics.Process.Start(url);
            }
            else
            {
                System.Diagnostics.Process.Start("https:" + url);
            }
        }

        /// <summary>
        /// Opens a fixed web page in the default browser.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.rankhelper.example");
        }

        /// <summary>
        /// Opens a fixed help page in the default browser.
        /// </summary>
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.rankhelper.example/article-121-1.html");
        }

        /// <summary>
        /// Copies the goods link, column 12, of the row last right-clicked.
        /// </summary>
        private void toolStripMenuItemGoodsUrl_Click(object sender, EventArgs e)
        {
            if (MenuSelectedRow != -1)
            {
                Clipboard.SetDataObject(dGVres.Rows[MenuSelectedRow].Cells[12].Value.ToString());
            }
        }

        /// <summary>
        /// Same quick-location path as a left click on the icon column, but for the right-clicked
        /// row; only PC is handled.
        /// </summary>
        private void toolStripMenuItemQuickLocation_Click(object sender, EventArgs e)
        {
            if (MenuSelectedRow != -1)
            {
                if (rbCustomPC.Checked)
                {
                    if (rbTaoBao.Checked)
                    {
                        QuickLocation("TaoBaoPC", MenuSelectedRow);
                    }
                    if (rbTianMao.Checked)
                    {
                        dataId = dGVres.Rows[MenuSelectedRow].Cells[5].Value.ToString();
                        QuickLocation("TianMaoPC", MenuSelectedRow);
                    }
                }
                else
                {
                    MessageBox.Show(this, "wap端快照功能暂时未开发", "提醒", MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// A right-click selects only the clicked row, shows the menu at the cursor and records the
        /// row for the menu handlers.
        /// </summary>
        private void dGVres_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right & e.RowIndex != -1)
            {
                //联动代码
                dGVres.ClearSelection();
                dGVres.Rows[e.RowIndex].Selected = true;
                contextMenuStripDGRes.Show(Control.MousePosition.X, Control.MousePosition.Y);
                MenuSelectedRow = e.RowIndex;
            }
            if (e.Button == MouseButtons.Left)
            {
                // Cleared on every left click, so a click outside the icon column leaves no stale
                // values from an earlier row.
                QiuckLocationCount = null;
                bodyStr = null;
                int columnNum = e.ColumnIndex;
                int rowNum = e.RowIndex;
                if (columnNum == 1 & rowNum != -1)
                {
                    if (rbCustomPC.Checked)
                    {
                        if (rbTaoBao.Checked)
                        {
                            QuickLocation("TaoBaoPC", e.RowIndex);
                        }
                        if (rbTianMao.Checked)
                        {
                            // dataId must be set before QuickLocation opens the window for the
                            // TianMaoPC type.
                            dataId = dGVres.Rows[rowNum].Cells[5].Value.ToString();
                            QuickLocation("TianMaoPC", e.RowIndex);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "wap端快照功能暂时未开发", "提醒", MessageBoxButtons.OK);
                    }
                }
            }
        }

        /// <summary>
        /// Returns "PC" or "Wap", the same strings SaveSearchState stores; empty only if neither
        /// radio is checked.
        /// </summary>
        private string GetSearchPort()
        {
            string searchPort = "";
            if (rbCustomPC.Checked)
            {
                searchPort = "PC";
            }
            if (rbCustomWap.Checked)
                searchPort = "Wap";
            return searchPort;
        }

        /// <summary>
        /// Returns the channel string written into the search JObject as "SearchWay"; empty if none
        /// is checked.
        /// </summary>
        private string GetSearchWay()
        {
            string searchWay = "";
            if (rbJinDong.Checked)
                searchWay = "JingDong";
            if (rbTianMao.Checked)
                searchWay = "TianMao";
            if (rbTaoBao.Checked)
                searchWay = "TaoBao";
            return searchWay;
        }

        /// <summary>
        /// Enables or disables every search input together; button1 is left out so a running search
        /// can still be cancelled.
        /// </summary>
        private void SetWidghtState(bool IsAbled)
        {
            rbCustomPC.Enabled = IsAbled;
            rbCustomWap.Enabled = IsAbled;
            rbJinDong.Enabled = IsAbled;
            rbTaoBao.Enabled = IsAbled;
            rbTianMao.Enabled = IsAbled;
            rb_credit.Enabled = IsAbled;
            rb_defualt.Enabled = IsAbled;
            rb_popular.Enabled = IsAbled;
            rb_price_high.Enabled = IsAbled;
            rb_price_low.Enabled = IsAbled;
            rb_sale.Enabled = IsAbled;
            cb_webBrowser.Enabled = IsAbled;
            tb_key.Enabled = IsAbled;
            tb_page_end.Enabled = IsAbled;
            tb_page_start.Enabled = IsAbled;
            tb_price_high.Enabled = IsAbled;
            tb_price_low.Enabled = IsAbled;
            tb_wwh.Enabled = IsAbled;
        }

        /// <summary>
        /// Copies the row's rank (column 8) and content (column 15) into the statics, changes the
        /// user agent through Helper, then opens a non-modal 快照 window of the given type.
        /// </summary>
        private void QuickLocation(string QLType, int RowIndex)
        {
            QiuckLocationCount = dGVres.Rows[RowIndex].Cells[8].Value.ToString();
            bodyStr = dGVres.Rows[RowIndex].Cells[15].Value.ToString();
            Helper.ChangeUserAgent("Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/48.0.2564.116 Safari/537.36");
            快照 form = new 快照(QLType);
            form.Show();
        }
        /// <summary>
        /// Waits by polling while pumping the message queue, so the UI stays responsive. The uint
        /// subtraction survives tick wrap-around: start 4294967000 and a later reading of 300 give
        /// 596 ms elapsed. Exceptions from event handlers run inside DoEvents are only logged.
        /// </summary>
        private static void Delay(int ms)
        {
            uint start = GetTickCount();
            try
            {
                while ((GetTickCount() - start) < ms)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
        }

        public void autoUpdate()
        {
            string remoteUrl = "http://update.rankhelper.example/aicha/Update.html";
            string versionStr = NetHelper.GetResponseString(NetHelper.GetHttpResponseByGet(remoteUrl, 30000, null, null, null));
            int index = versionStr.IndexOf("Version=");
            if (index != -1)
            {
                versionStr = versionStr.Substring(index + 8);
                versionStr = versionStr.Remove(7);
                string AiChaUpdateEXEPath = Application.StartupPath + "\\AiChaUpdate.exe";
                if (!versionStr.Equals(version))
                {
                    DialogResult dr = MessageBox.Show(this, "检测到新版本，是否更新？", "提醒", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (dr.ToString() == "OK")
                    {
                        // When the updater is already present it is downloaded again over the old
                        // copy and started, and this window closes; when it is missing it is
                        // downloaded and started only after a second prompt, and this window stays
                        // open.
                        if (File.Exists(AiChaUpdateEXEPath))
                        {
                            DownloadUpdateEXE();
                            Close();
                        }
                        else
                        {
                            DialogResult drDownLoad = MessageBox.Show(this, "更新文件缺失,更新失败。是否下载更新文件？", "警告", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                            if (drDownLoad.ToString() == "OK")
                            {
                                DownloadUpdateEXE();
                            }
                        }
                    }
                }
                else
                {
                    CloseRunningEXE("AiChaUpdate");
                }
            }
        }

        /// <summary>
        /// WebClient.DownloadFile blocks until the file is written; the 2-second pause then runs
        /// before the downloaded program is launched.
        /// </summary>
        private void DownloadUpdateEXE()
        {
            string strPath = Application.StartupPath;
            string AiChaUpdateEXEPath = strPath + "\\AiChaUpdate.exe";
            WebClient wc = new WebClient();
            string updateEXEUrl = "http://update.rankhelper.example/aicha/AiChaUpdate.exe";
            wc.DownloadFile(updateEXEUrl, AiChaUpdateEXEPath);
            Delay(2000);
            System.Diagnostics.Process.Start(AiChaUpdateEXEPath);
        }

        /// <summary>
        /// Matches on a name prefix, so every process starting with EXEName is killed; a failure to
        /// kill one is logged and shown, and the loop goes on to the next.
        /// </summary>
        private void CloseRunningEXE(string EXEName)
        {
            Process[] Processes = System.Diagnostics.Process.GetProcesses();
            foreach (Process p in Processes)
            {
                if (p.ProcessName.StartsWith(EXEName))
                {
                    try
                    {
                        p.Kill();
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Debug.WriteLine(ex.ToString());
                        MessageBox.Show(ex.ToString());
                    }
                }
            }
            Delay(1000);
        }

        /// <summary>
        /// Writes times straight into cells 17 and 18, so it must be called on the UI thread.
        /// </summary>
        public void ShelvesAndEndTime(int row, string StartTime, string EndTime)
        {
            dGVres.Rows[row].Cells[17].Value = StartTime;
            dGVres.Rows[row].Cells[18].Value = EndTime;
        }

        private void testWEbbrowser(int row)
        {
        }

        /// <summary>
        /// Builds a product page address from the goods id in column 5, choosing the pattern by
        /// IsTmall ("1" or "0"); any other value returns null.
        /// </summary>
        private string getUrl(int row)
        {
            string url = null;
            string isTmall = dGVres.Rows[row].Cells[16].Value.ToString();
            if (isTmall == "1")
            {
                url = "https://detail.tmall.com/item.htm?spm=a1z10.1-b.w5003-12699871054.10.tqUsLb&id=" + dGVres.Rows[row].Cells[5].Value.ToString() + "&rn=e5194288b7ca1b498352ff68c67f476c&abbucket=8&scene=taobao_shop";
            }
            if (isTmall == "0")
            {
                url = "https://world.taobao.com/item/" + dGVres.Rows[row].Cells[5].Value.ToString() + ".htm";
            }
            return url;
        }

        /// <summary>
        /// Runs on its own thread after a search completes; each row costs one POST plus a 500 ms
        /// pause, so 40 rows take at least 20 seconds.
        /// </summary>
        private void ShelvesAndEndTime()
        {
            int count = dGVres.Rows.Count;
            DataGridViewRow[] rows = new DataGridViewRow[count];    //这次查询的行：再次查询清空表格后不写到新行上
            dGVres.Rows.CopyTo(rows, 0);
            for (int row = 0; row < count; row++)
            {
                PostShelves(rows[row].Cells[5].Value.ToString(), rows[row]);
            }
        }

        /// <summary>
        /// Posts the goods id as a form with fixed pattern, wwid and page fields and a 60-second
        /// timeout; a null response leaves that row's time cells empty.
        /// </summary>
        private void PostShelves(string goodid, DataGridViewRow row)
        {
            string url = "http://www.taodaxiang.com/shelf/index/get";
            IDictionary<string, string> param = new Dictionary<string, string>();
            param.Add("pattern", "1");
            param.Add("wwid", "");
            param.Add("goodid", goodid);
            param.Add("page", "1");
            HttpWebResponse res = NetHelper.CreatePostHttpResponse(url, param, 60 * 1000,
                "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/48.0.2564.116 Safari/537.36", null);
            Delay(500);
            if (res != null)
            {
                string json = NetHelper.GetResponseString(res);
                UpdateShelvesAndEndTime(json, row);
            }
        }

        /// <summary>
        /// Expects JSON with "code" and a "data" array whose first object has "start" and "end" in
        /// seconds. Appending "000" turns seconds into milliseconds for StampToDateTime. The cells
        /// are written through Invoke on the row objects captured earlier, and a non-zero code
        /// leaves them as they are.
        /// </summary>
        private void UpdateShelvesAndEndTime(string response, DataGridViewRow row)
        {
            JObject jo = JObject.Parse(response);
            JArray ja = (JArray)jo.GetValue("data");
            int code = (int)jo.GetValue("code");
            if (code == 0)
            {
                JObject jo1 = (JObject)ja[0];
                int startTimeSp = (int)jo1.GetValue("start");
                int endTimeSp = (int)jo1.GetValue("end");
                string startTime = StampToDateTime(startTimeSp + "000").ToString();
                string endTime = StampToDateTime(endTimeSp + "000").ToString();
                this.Invoke(new EventHandler(delegate
                {
                    row.Cells[17].Value = startTime;
                    row.Cells[18].Value = endTime;
                }));
            }
        }

        /// <summary>  
        /// 时间戳转为C#格式时间  
        /// </summary>  
        /// <param name="timeStamp"></param>  
        /// <returns></returns>  
        private DateTime StampToDateTime(string timeStamp)
        {
            // Takes milliseconds as text; appending "0000" gives ticks, since one millisecond is
            // 10,000 ticks. For example "1500000000000" becomes 15000000000000000 ticks, or 1.5
            // billion seconds after the epoch, which has first been shifted to local time.
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));//当地时区  
            long lTime = long.Parse(timeStamp + "0000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }

        /// <summary>  
        /// 时间戳转为C#格式时间  
        /// </summary>  
        /// <param name="timeStamp"></param>  
        /// <returns></returns>  
        private DateTime GetTimeByStamp(string timeStamp)
        {
            // Takes seconds as text; appending seven zeros gives ticks, since one second is
            // 10,000,000 ticks. The base sits at 08:00, so 60 gives one minute past that base
            // whatever the machine's time zone is.
            DateTime dateTimeStart = new DateTime(1970, 1, 1, 8, 0, 0);//当地时区  
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }

        /// <summary>
        /// Inverse of GetTimeByStamp: seconds from the 08:00 base to the local clock, rounded by
        /// Convert.ToInt32; the two round-trip only on a machine whose clock runs eight hours ahead
        /// of UTC.
        /// </summary>
        private int GetStamptime()
        {
            DateTime startTime = new DateTime(1970, 1, 1, 8, 0, 0); //中国地区基准时间
            return Convert.ToInt32((DateTime.Now - startTime).TotalSeconds);
        }

        /// <summary>
        /// FormLogin gets this form so it can call back into it, for example through initUser.
        /// </summary>
        private void linkLabelLogin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FormLogin form = new FormLogin(this);
            form.Show();
        }

        /// <summary>
        /// Reads the saved login from app settings. A user name, a non-empty password and auto
        /// equal to "0" trigger a hidden login, after which the user panel is filled from the
        /// stored "data" setting; every other case shows the login link instead.
        /// </summary>
        public void CheckLogin()
        {
            string uName = ConfigurationManager.AppSettings["userName"];
            string pWord = ConfigurationManager.AppSettings["password"];
            string auto = ConfigurationManager.AppSettings["auto"];
            string data = ConfigurationManager.AppSettings["data"];
            if (uName != null && uName != "")
            {
                if (pWord != "" && auto == "0")
                {
                    FormLogin form = new FormLogin(this);
                    form.login(uName, pWord);
                    form.Hide();
                    initUser(data);
                    linkLabelLogin.Hide();
                }
                else
                {
                    panelUserData.Hide();
                    linkLabelLogin.Show();
                }
            }
            else
            {
                panelUserData.Hide();
                linkLabelLogin.Show();
            }
        }

        /// <summary>
        /// Expects the login JSON with UserName, ActiveCode (shown in the score label), CheckKey
        /// and Id, and fills ck and UserId from it; an empty string switches the display to the
        /// logged-out state.
        /// </summary>
        public void initUser(string data)
        {
            if (data != "")
            {
                JObject jo = JObject.Parse(data);
                panelUserData.Show();
                labelUserName.Text = (string)jo["UserName"];
                labelScore.Text = (string)jo["ActiveCode"];
                ck = (string)jo["CheckKey"];
                UserId = (int)jo["Id"];
            }
            else
            {
                panelUserData.Hide();
                linkLabelLogin.Show();
                labelUserName.Text = "";
                labelScore.Text = "";
            }
        }

        /// <summary>
        /// Sends the session's uid and check key; only a SuccessFlag of "0" clears the local
        /// session and the saved login settings.
        /// </summary>
        private void ClientLogOut()
        {
            if (UserId > -1 && ck != "")
            {
                string lUrl = "http://my.memberhub.example/home/ClientLogOut/?uid=" + UserId + "&ck=" + ck;
                String loginRes = NetHelper.GetResponseString(NetHelper.GetHttpResponseByGet(lUrl, 30000, null, null, null));
                JObject jo = JObject.Parse(loginRes);
                string successFlag = (string)jo.GetValue("SuccessFlag");
                if (successFlag.Equals("0"))
                {
                    clearUserData();
                }
            }
        }

        /// <summary>
        /// Assumes the userName, password and data keys exist in the exe config, since a missing
        /// key makes the indexer return null. The auto setting is not touched.
        /// </summary>
        private void clearUserData()
        {
            initUser("");
            Configuration appConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            appConfig.AppSettings.Settings["userName"].Value = "";
            appConfig.AppSettings.Settings["password"].Value = "";
            appConfig.AppSettings.Settings["data"].Value = "";
            appConfig.Save();
        }

        private void linkLabelLogOut_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)//注销
        {
            ClientLogOut();
        }

        /// <summary>
        /// Keep-alive request with the same uid and check key as logout; the reply is parsed but
        /// nothing depends on it.
        /// </summary>
        private void live()
        {
            if (ck != "")
            {
                if (UserId > -1 && ck != "")
                {
                    string lUrl = "http://my.memberhub.example/home/live/?uid=" + UserId + "&ck=" + ck;
                    String loginRes = NetHelper.GetResponseString(NetHelper.GetHttpResponseByGet(lUrl, 30000, null, null, null));
                    JObject jo = JObject.Parse(loginRes);
                    string successFlag = (string)jo.GetValue("SuccessFlag");
                    if (successFlag.Equals("0"))
                    {

                    }
                }
            }
        }

        /// <summary>
        /// The timer is paused while the blocking request runs, so no further Tick is raised during
        /// it; turning it back on restarts the five-minute count.
        /// </summary>
        private void timerLive_Tick(object sender, EventArgs e)
        {
            timerLive.Enabled = false;
            live();
            timerLive.Enabled = true;
        }

        private void TianMaoPaiMing()
        {
        }

        /// <summary>
        /// Thread entry for rbTianMao and rbJinDong searches: sets the user agent through Helper,
        /// then builds the FormWebBrowser with the search JObject on this STA thread.
        /// </summary>
        public void TianMaoPaiMingInvoker(object obj)
        {
            Helper.ChangeUserAgent("Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/48.0.2564.116 Safari/537.36");
            webbrowser = new FormWebBrowser(obj);
        }

        /// <summary>
        /// Builds the JSON array by hand, one object per grid row. Keyword is escaped, but
        /// DetailUrl is inserted as is and PageRank (column 7) and Rank (column 8) are inserted as
        /// bare numbers, so those cells must hold numeric text for the JSON to parse.
        /// </summary>
        private void SaveSearchResult()
        {
            if (ck != "")
            {
                StringBuilder jsonArray = new StringBuilder();
                jsonArray.Append("[");
                for (int row = 0; row < dGVres.Rows.Count; row++)
                {

                    // Taken again for every row; the history tab groups rows by this time at
                    // one-second resolution, so a save that crosses a second boundary shows up as
                    // two groups.
                    int Stamptime = GetStamptime();
                    string Keyword = dGVres.Rows[row].Cells[2].Value.ToString();
                    string GoodHref = dGVres.Rows[row].Cells[12].Value.ToString();
                    string PageRank = dGVres.Rows[row].Cells[7].Value.ToString();
                    string Rank = dGVres.Rows[row].Cells[8].Value.ToString();
                    string state = SaveSearchState();

                    string data = "{\"SearchTime\":" + Stamptime +
                                   ",\"Keyword\":\"" + HttpUtility.JavaScriptStringEncode(Keyword) +
                                   "\",\"DetailUrl\":\"" + GoodHref +
                                   "\",\"PageRank\":" + PageRank +
                                   ",\"Rank\":" + Rank +
                                   state + "}";
                    jsonArray.Append(data);
                    if (row < dGVres.Rows.Count - 1)
                    {
                        jsonArray.Append(",");
                    }
                }
                jsonArray.Append("]");
                string jsonArrayResult = jsonArray.ToString();
                SaveSearchHistory(UserId + "", ck, jsonArrayResult);
            }
        }

        /// <summary>
        /// Returns the tail of a row object, starting with a comma. PC, rbTaoBao, default sort,
        /// target "abc", pages 1 to 10 and blank prices give
        /// ,"SearchPort":"PC","SearchWay":"TaoBao","SearchType":"Default","SearchTarget":"abc","BrowserType":…,"PageStart":1,"PageEnd":10,"PriceSection":"-".
        /// </summary>
        private string SaveSearchState()
        {
            StringBuilder state = new StringBuilder();
            state.Append(",\"SearchPort\":\"");
            if (rbCustomPC.Checked)
            {
                state.Append("PC");
            }
            if (rbCustomWap.Checked)
            {
                state.Append("Wap");
            }
            state.Append("\",\"SearchWay\":\"");
            if (rbTaoBao.Checked)
            {
                state.Append("TaoBao");
            }
            if (rbTianMao.Checked)
            {
                state.Append("TianMao");
            }
            if (rbJinDong.Checked)
            {
                state.Append("JingDong");
            }
            state.Append("\",\"SearchType\":\"");
            if (rb_defualt.Checked)
            {
                state.Append("Default");
            }
            if (rb_popular.Checked)
            {
                state.Append("Popular");
            }
            if (rb_price_high.Checked)
            {
                state.Append("PriceHigh");
            }
            if (rb_price_low.Checked)
            {
                state.Append("PriceLow");
            }
            if (rb_sale.Checked)
            {
                state.Append("Sale");
            }
            if (rb_credit.Checked)
            {
                state.Append("Credit");
            }
            state.Append("\",\"SearchTarget\":\"");
            // Only the target is escaped; the page texts are written bare and must be numeric for
            // valid JSON.
            state.Append(HttpUtility.JavaScriptStringEncode(tb_wwh.Text));
            state.Append("\",\"BrowserType\":\"");
            state.Append("Chrome");
            state.Append("\",\"PageStart\":");
            state.Append(tb_page_start.Text);
            state.Append(",\"PageEnd\":");
            state.Append(tb_page_end.Text);
            state.Append(",\"PriceSection\":\"");
            // Blank prices give "-", which SetPriceSection later splits back into two empty boxes.
            state.Append(tb_price_low.Text + "-" + tb_price_high.Text + "\"");
            return state.ToString();
        }

        /// <summary>
        /// The JSON is URL-encoded as UTF-8 bytes before it goes in as the "data" form field; the
        /// reply is read and ignored, and the 500 ms pause pumps messages on the calling thread.
        /// </summary>
        private void SaveSearchHistory(string id, string ck, string data)
        {
            string url = "http://c.rankhelper.example/aisearch/SaveSearchHis";
            IDictionary<string, string> param = new Dictionary<string, string>();
            param.Add("id", id);
            param.Add("ck", ck);
            data = HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(data));
            param.Add("data", data);
            HttpWebResponse res = NetHelper.CreatePostHttpResponse(url, param, 60 * 1000,
                "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/48.0.2564.116 Safari/537.36", null);
            Delay(500);
            if (res != null)
            {
                NetHelper.GetResponseString(res);
            }
        }

        /// <summary>
        /// Clears the history grid first, so a failed fetch leaves it empty. It needs both a user
        /// id and a shown user name; otherwise it asks the user to log in, opens FormLogin on OK
        /// and returns null.
        /// </summary>
        private string getSearchHistory()
        {
            DGVSearchHistory.Rows.Clear();
            if (UserId != -1 && labelUserName.Text != "")
            {
                string lUrl = "http://c.rankhelper.example/aisearch/GetSearchHis/?id=" + UserId + "&ck=" + ck;
                HttpWebResponse res = NetHelper.GetHttpResponseByGet(lUrl, 30000, null, null, null);
                if (res != null)
                {
                    return NetHelper.GetResponseString(res);
                }
            }
            else
            {
                if (MessageBox.Show("请登录！！").ToString() == "OK")
                {
                    FormLogin form = new FormLogin(this);
                    form.Show();
                }
            }
            return null;
        }

        /// <summary>
        /// Loads history whenever the history tab is selected. Records group by adjacent formatted
        /// time: the first record of a group gets a sequence number, the "再查一次" action, the time
        /// and the keyword, and later ones leave those five cells null. Grouping works only if the
        /// server returns records of one search next to each other.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tabPageSearchLog)
            {
                string json = getSearchHistory();
                if (json != null)
                {
                    JObject jo = JObject.Parse(json);
                    int flag = (int)jo.GetValue("SuccessFlag");
                    if (flag == 0)
                    {

                        string groupTime = "";
                        int ident = 1;
                        int count = 1;
                        int groupRow = 0;
                        bool flageIsChange = false;
                        DGVSearchHistory.Rows.Clear();
                        JArray ja = (JArray)jo.GetValue("Data");
                        for (int i = 0; i < ja.Count; i++)
                        {
                            JObject jr = (JObject)ja[i];
                            long SearchTime = (long)jr.GetValue("SearchTime");
                            string Keyword = (string)jr.GetValue("Keyword");
                            string DetailUrl = (string)jr.GetValue("DetailUrl");
                            int PageRank = (int)jr.GetValue("PageRank");
                            int Rank = (int)jr.GetValue("Rank");
                            string SearchPort = (string)jr.GetValue("SearchPort");
                            string SearchWay = (string)jr.GetValue("SearchWay");
                            string SearchType = (string)jr.GetValue("SearchType");
                            string SearchTarget = (string)jr.GetValue("SearchTarget");
                            string BrowserType = (string)jr.GetValue("BrowserType");
                            string PriceSection = (string)jr.GetValue("PriceSection");
                            int PageStart = (int)jr.GetValue("PageStart");
                            int PageEnd = (int)jr.GetValue("PageEnd");
                            JArray row = new JArray();
                            string st = GetTimeByStamp(SearchTime + "").ToString();
                            // A record whose formatted time equals the previous one joins the
                            // current group and only raises its count.
                            if (groupTime.Equals(st))
                            {
                                count++;
                                row.Add(null);//序号
                                row.Add(null);//快速操作
                                row.Add(null);//查询时间
                                row.Add(null);//查询结果
                                row.Add(null);//关键词

                            }
                            else
                            {
                                row.Add(ident);//序号
                                row.Add("再查一次");//快速操作
                                row.Add(st);
                                row.Add(null);//查询结果
                                row.Add(Keyword);
                                ident++;
                                groupTime = st;
                                // Writes the finished group's total onto its head row. On the very
                                // first record the grid is still empty, so flageIsChange turns
                                // true and stays true, after which every added row refreshes the
                                // current head. Times A, A, B give head row 0 "共查到2个宝贝" and head
                                // row 2 "共查到1个宝贝".
                                if (DGVSearchHistory.Rows.Count > groupRow)
                                {
                                    DGVSearchHistory.Rows[groupRow].Cells[3].Value = "共查到" + count + "个宝贝";
                                }
                                else
                                {
                                    flageIsChange = true;
                                }
                                // groupRow uses the record index, which equals the grid row index
                                // because one grid row is added per record.
                                groupRow = i;
                                count = 1;
                            }
                            row.Add("第" + PageRank + "页第" + Rank + "位");
                            // Drops the first two characters of the stored link and throws if it
                            // is shorter than two.
                            row.Add(DetailUrl.Substring(2));
                            row.Add(SearchPort);
                            row.Add(SearchWay);
                            row.Add(SearchType);
                            row.Add(SearchTarget);
                            row.Add(BrowserType);
                            row.Add(PageStart);
                            row.Add(PageEnd);
                            row.Add(PriceSection);
                            // The JArray follows DGVSearchHistory's column order, so its values
                            // fill one grid row in order.
                            object[] cells = JsonConvert.DeserializeObject<object[]>(row.ToString());
                            DGVSearchHistory.Rows.Add(cells);
                            if (flageIsChange)
                            {
                                DGVSearchHistory.Rows[groupRow].Cells[3].Value = "共查到" + count + "个宝贝";
                            }
                        }
                    }
                    else
                    {
                        // Any non-zero SuccessFlag shows the server's Message text.
                        string Message = (string)jo.GetValue("Message");
                        MessageBox.Show(Message);
                    }
                }
            }
        }

        /// <summary>
        /// Only group head rows have a value in the action cell, column 1, so only they restore
        /// settings. Hidden columns 7 to 14 go back into the controls, and setting radio buttons
        /// fires their CheckedChanged handlers, which relabel rb_credit and label2. Then the search
        /// tab is shown.
        /// </summary>
        private void DGVSearchHistory_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int rowNum = e.RowIndex;
                int columnNum = e.ColumnIndex;
                if (columnNum == 1 & rowNum != -1 && DGVSearchHistory.Rows[rowNum].Cells[1].Value != null)
                {
                    SetSearchPort(DGVSearchHistory.Rows[rowNum].Cells[7].Value.ToString());
                    SetSearchWay(DGVSearchHistory.Rows[rowNum].Cells[8].Value.ToString());
                    SetSearchType(DGVSearchHistory.Rows[rowNum].Cells[9].Value.ToString());
                    SetSearchTarget(DGVSearchHistory.Rows[rowNum].Cells[10].Value.ToString());
                    SetBrowserType();
                    SetPageStart(DGVSearchHistory.Rows[rowNum].Cells[12].Value.ToString());
                    SetPageEnd(DGVSearchHistory.Rows[rowNum].Cells[13].Value.ToString());
                    SetPriceSection(DGVSearchHistory.Rows[rowNum].Cells[14].Value.ToString());
                    SetKeyword(DGVSearchHistory.Rows[rowNum].Cells[4].Value.ToString());
                    tabControl1.SelectedTab = tabPageSearch;
                }
            }
        }

        /// <summary>
        /// An unknown string matches no case and leaves the current selection as it is.
        /// </summary>
        private void SetSearchPort(string SearchPort)
        {
            switch (SearchPort)
            {
                case "PC": rbCustomPC.Checked = true; break;
                case "Wap": rbCustomWap.Checked = true; break;
            }
        }

        private void SetSearchWay(string SearchWay)
        {
            switch (SearchWay)
            {
                case "JingDong": rbJinDong.Checked = true; break;
                case "TaoBao": rbTaoBao.Checked = true; break;
                case "TianMao": rbTianMao.Checked = true; break;
            }
        }

        private void SetSearchType(string SearchType)
        {
            switch (SearchType)
            {
                case "Default": rb_defualt.Checked = true; break;
                case "Popular": rb_popular.Checked = true; break;
                case "PriceHigh": rb_price_high.Checked = true; break;
                case "PriceLow": rb_price_low.Checked = true; break;
                case "Credit": rb_credit.Checked = true; break;
                case "Sale": rb_sale.Checked = true; break;
            }
        }

        private void SetKeyword(string Keyword)
        {
            tb_key.Text = Keyword;
        }

        private void SetSearchTarget(string SearchTarget)
        {
            tb_wwh.Text = SearchTarget;
        }

        private void SetBrowserType()
        {
        }

        private void SetPageStart(string PageStart)
        {
            tb_page_start.Text = PageStart;
        }

        private void SetPageEnd(string PageEnd)
        {
            tb_page_end.Text = PageEnd;
        }

        /// <summary>
        /// Splits on '-': "10-50" fills 10 and 50, "-" fills two empty boxes, and text with no '-'
        /// throws IndexOutOfRangeException on Price[1].
        /// </summary>
        private void SetPriceSection(string PriceSection)
        {
            string[] Price = PriceSection.Split('-');
            tb_price_low.Text = Price[0];
            tb_price_high.Text = Price[1];
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu and timerLive, so disposing it also stops the
            // keep-alive timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Columns of DGVSearchHistory; their order in the designer's AddRange sets the cell
        /// indexes used when history is loaded and clicked.
        /// </summary>
        private DataGridViewTextBoxColumn Id;
        private DataGridViewTextBoxColumn QuickOperate;
        private DataGridViewTextBoxColumn Time;
        private DataGridViewTextBoxColumn Result;
        private DataGridViewTextBoxColumn SearchKeyword;
        private DataGridViewTextBoxColumn SearchRank;
        private DataGridViewTextBoxColumn GoodsUrl;
        private DataGridViewTextBoxColumn SearchPort;
        private DataGridViewTextBoxColumn SearchWay;
        private DataGridViewTextBoxColumn SearchType;
        private DataGridViewTextBoxColumn SearchTarget;
        private DataGridViewTextBoxColumn BrowserType;
        private DataGridViewTextBoxColumn PageStart;
        private DataGridViewTextBoxColumn PageEnd;
        private DataGridViewTextBoxColumn PriceSection;
        /// <summary>
        /// Holds the user name, score and logout link; shown only while logged in.
        /// </summary>
        private Panel panelUserData;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.label_version = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.contextMenuStripDGRes = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemGoodsUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemQuickLocation = new System.Windows.Forms.ToolStripMenuItem();
            this.linkLabelLogin = new System.Windows.Forms.LinkLabel();
            this.linkLabelLogOut = new System.Windows.Forms.LinkLabel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageSearch = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rb_price_high = new System.Windows.Forms.RadioButton();
            this.rb_price_low = new System.Windows.Forms.RadioButton();
            this.rb_defualt = new System.Windows.Forms.RadioButton();
            this.rb_popular = new System.Windows.Forms.RadioButton();
            this.rb_sale = new System.Windows.Forms.RadioButton();
            this.rb_credit = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbJinDong = new System.Windows.Forms.RadioButton();
            this.rbTaoBao = new System.Windows.Forms.RadioButton();
            this.rbTianMao = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbCustomPC = new System.Windows.Forms.RadioButton();
            this.rbCustomWap = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pictureBoxDetail = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dGVres = new System.Windows.Forms.DataGridView();
            this.number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QiuckLocation = new System.Windows.Forms.DataGridViewImageColumn();
            this.KeyWord = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NickName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.goodsName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.goodsId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ranking = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.goodsPage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.page_rank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.now_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.old_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.take_goods_address = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.goodsAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.picPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.quick_location_url = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.content = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsTmall = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cb_webBrowser = new System.Windows.Forms.ComboBox();
            this.tb_price_high = new System.Windows.Forms.TextBox();
            this.tb_price_low = new System.Windows.Forms.TextBox();
            this.pb_search = new System.Windows.Forms.ProgressBar();
            this.label_page_end_text = new System.Windows.Forms.Label();
            this.tb_page_end = new System.Windows.Forms.TextBox();
            this.label_page_start_text = new System.Windows.Forms.Label();
            this.tb_page_start = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.tb_wwh = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_key = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPageSearchLog = new System.Windows.Forms.TabPage();
            this.DGVSearchHistory = new System.Windows.Forms.DataGridView();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuickOperate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Result = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SearchKeyword = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SearchRank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GoodsUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SearchPort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SearchWay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SearchType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SearchTarget = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BrowserType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PageStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PageEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PriceSection = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelUserName = new System.Windows.Forms.Label();
            this.timerLive = new System.Windows.Forms.Timer(this.components);
            this.label12 = new System.Windows.Forms.Label();
            this.labelScore = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.panelUserData = new System.Windows.Forms.Panel();
            this.contextMenuStripDGRes.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageSearch.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVres)).BeginInit();
            this.tabPageSearchLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGVSearchHistory)).BeginInit();
            this.panelUserData.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_version
            // 
            this.label_version.AutoSize = true;
            this.label_version.Location = new System.Drawing.Point(852, 540);
            this.label_version.Name = "label_version";
            this.label_version.Size = new System.Drawing.Size(0, 12);
            this.label_version.TabIndex = 31;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(784, 540);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(53, 12);
            this.linkLabel1.TabIndex = 32;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "官方主页";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(725, 540);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(53, 12);
            this.linkLabel2.TabIndex = 33;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "新手教程";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // contextMenuStripDGRes
            // 
            this.contextMenuStripDGRes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemGoodsUrl,
            this.toolStripMenuItemQuickLocation});
            this.contextMenuStripDGRes.Name = "contextMenuStripDGRes";
            this.contextMenuStripDGRes.ShowImageMargin = false;
            this.contextMenuStripDGRes.Size = new System.Drawing.Size(124, 48);
            // 
            // toolStripMenuItemGoodsUrl
            // 
            this.toolStripMenuItemGoodsUrl.Name = "toolStripMenuItemGoodsUrl";
            this.toolStripMenuItemGoodsUrl.Size = new System.Drawing.Size(123, 22);
            this.toolStripMenuItemGoodsUrl.Text = "复制宝贝链接";
            this.toolStripMenuItemGoodsUrl.Click += new System.EventHandler(this.toolStripMenuItemGoodsUrl_Click);
            // 
            // toolStripMenuItemQuickLocation
            // 
            this.toolStripMenuItemQuickLocation.Name = "toolStripMenuItemQuickLocation";
            this.toolStripMenuItemQuickLocation.Size = new System.Drawing.Size(123, 22);
            this.toolStripMenuItemQuickLocation.Text = "快照";
            this.toolStripMenuItemQuickLocation.Click += new System.EventHandler(this.toolStripMenuItemQuickLocation_Click);
            // 
            // linkLabelLogin
            // 
            this.linkLabelLogin.AutoSize = true;
            this.linkLabelLogin.Location = new System.Drawing.Point(28, 540);
            this.linkLabelLogin.Name = "linkLabelLogin";
            this.linkLabelLogin.Size = new System.Drawing.Size(29, 12);
            this.linkLabelLogin.TabIndex = 35;
            this.linkLabelLogin.TabStop = true;
            this.linkLabelLogin.Text = "登录";
            this.linkLabelLogin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLogin_LinkClicked);
            // 
            // linkLabelLogOut
            // 
            this.linkLabelLogOut.AutoSize = true;
            this.linkLabelLogOut.Location = new System.Drawing.Point(397, 6);
            this.linkLabelLogOut.Name = "linkLabelLogOut";
            this.linkLabelLogOut.Size = new System.Drawing.Size(29, 12);
            this.linkLabelLogOut.TabIndex = 36;
            this.linkLabelLogOut.TabStop = true;
            this.linkLabelLogOut.Text = "注销";
            this.linkLabelLogOut.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLogOut_LinkClicked);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageSearch);
            this.tabControl1.Controls.Add(this.tabPageSearchLog);
            this.tabControl1.ItemSize = new System.Drawing.Size(100, 25);
            this.tabControl1.Location = new System.Drawing.Point(1, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(980, 530);
            this.tabControl1.TabIndex = 37;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageSearch
            // 
            this.tabPageSearch.Controls.Add(this.groupBox3);
            this.tabPageSearch.Controls.Add(this.label11);
            this.tabPageSearch.Controls.Add(this.groupBox2);
            this.tabPageSearch.Controls.Add(this.label10);
            this.tabPageSearch.Controls.Add(this.groupBox1);
            this.tabPageSearch.Controls.Add(this.label9);
            this.tabPageSearch.Controls.Add(this.label8);
            this.tabPageSearch.Controls.Add(this.label7);
            this.tabPageSearch.Controls.Add(this.label6);
            this.tabPageSearch.Controls.Add(this.pictureBoxDetail);
            this.tabPageSearch.Controls.Add(this.label5);
            this.tabPageSearch.Controls.Add(this.label4);
            this.tabPageSearch.Controls.Add(this.label3);
            this.tabPageSearch.Controls.Add(this.dGVres);
            this.tabPageSearch.Controls.Add(this.cb_webBrowser);
            this.tabPageSearch.Controls.Add(this.tb_price_high);
            this.tabPageSearch.Controls.Add(this.tb_price_low);
            this.tabPageSearch.Controls.Add(this.pb_search);
            this.tabPageSearch.Controls.Add(this.label_page_end_text);
            this.tabPageSearch.Controls.Add(this.tb_page_end);
            this.tabPageSearch.Controls.Add(this.label_page_start_text);
            this.tabPageSearch.Controls.Add(this.tb_page_start);
            this.tabPageSearch.Controls.Add(this.button1);
            this.tabPageSearch.Controls.Add(this.tb_wwh);
            this.tabPageSearch.Controls.Add(this.label2);
            this.tabPageSearch.Controls.Add(this.tb_key);
            this.tabPageSearch.Controls.Add(this.label1);
            this.tabPageSearch.Location = new System.Drawing.Point(4, 29);
            this.tabPageSearch.Name = "tabPageSearch";
            this.tabPageSearch.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSearch.Size = new System.Drawing.Size(972, 497);
            this.tabPageSearch.TabIndex = 0;
            this.tabPageSearch.Text = "查排名";
            this.tabPageSearch.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rb_price_high);
            this.groupBox3.Controls.Add(this.rb_price_low);
            this.groupBox3.Controls.Add(this.rb_defualt);
            this.groupBox3.Controls.Add(this.rb_popular);
            this.groupBox3.Controls.Add(this.rb_sale);
            this.groupBox3.Controls.Add(this.rb_credit);
            this.groupBox3.Location = new System.Drawing.Point(100, 88);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(429, 34);
            this.groupBox3.TabIndex = 69;
            this.groupBox3.TabStop = false;
            // 
            // rb_price_high
            // 
            this.rb_price_high.AutoSize = true;
            this.rb_price_high.Location = new System.Drawing.Point(320, 12);
            this.rb_price_high.Name = "rb_price_high";
            this.rb_price_high.Size = new System.Drawing.Size(95, 16);
            this.rb_price_high.TabIndex = 50;
            this.rb_price_high.Text = "价格从高到低";
            this.rb_price_high.UseVisualStyleBackColor = true;
            // 
            // rb_price_low
            // 
            this.rb_price_low.AutoSize = true;
            this.rb_price_low.Location = new System.Drawing.Point(219, 12);
            this.rb_price_low.Name = "rb_price_low";
            this.rb_price_low.Size = new System.Drawing.Size(95, 16);
            this.rb_price_low.TabIndex = 49;
            this.rb_price_low.Text = "价格从低到高";
            this.rb_price_low.UseVisualStyleBackColor = true;
            // 
            // rb_defualt
            // 
            this.rb_defualt.AutoSize = true;
            this.rb_defualt.Checked = true;
            this.rb_defualt.Location = new System.Drawing.Point(7, 12);
            this.rb_defualt.Name = "rb_defualt";
            this.rb_defualt.Size = new System.Drawing.Size(47, 16);
            this.rb_defualt.TabIndex = 45;
            this.rb_defualt.TabStop = true;
            this.rb_defualt.Text = "综合";
            this.rb_defualt.UseVisualStyleBackColor = true;
            // 
            // rb_popular
            // 
            this.rb_popular.AutoSize = true;
            this.rb_popular.Location = new System.Drawing.Point(60, 12);
            this.rb_popular.Name = "rb_popular";
            this.rb_popular.Size = new System.Drawing.Size(47, 16);
            this.rb_popular.TabIndex = 46;
            this.rb_popular.Text = "人气";
            this.rb_popular.UseVisualStyleBackColor = true;
            // 
            // rb_sale
            // 
            this.rb_sale.AutoSize = true;
            this.rb_sale.Location = new System.Drawing.Point(113, 12);
            this.rb_sale.Name = "rb_sale";
            this.rb_sale.Size = new System.Drawing.Size(47, 16);
            this.rb_sale.TabIndex = 47;
            this.rb_sale.Text = "销量";
            this.rb_sale.UseVisualStyleBackColor = true;
            // 
            // rb_credit
            // 
            this.rb_credit.AutoSize = true;
            this.rb_credit.Location = new System.Drawing.Point(166, 12);
            this.rb_credit.Name = "rb_credit";
            this.rb_credit.Size = new System.Drawing.Size(47, 16);
            this.rb_credit.TabIndex = 48;
            this.rb_credit.Text = "信用";
            this.rb_credit.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(42, 100);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 68;
            this.label11.Text = "搜索方式：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbJinDong);
            this.groupBox2.Controls.Add(this.rbTaoBao);
            this.groupBox2.Controls.Add(this.rbTianMao);
            this.groupBox2.Location = new System.Drawing.Point(100, 48);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(251, 34);
            this.groupBox2.TabIndex = 67;
            this.groupBox2.TabStop = false;
            // 
            // rbJinDong
            // 
            this.rbJinDong.AutoSize = true;
            this.rbJinDong.Location = new System.Drawing.Point(166, 11);
            this.rbJinDong.Name = "rbJinDong";
            this.rbJinDong.Size = new System.Drawing.Size(47, 16);
            this.rbJinDong.TabIndex = 65;
            this.rbJinDong.Text = "京东";
            this.rbJinDong.UseVisualStyleBackColor = true;
            this.rbJinDong.CheckedChanged += new System.EventHandler(this.rbJinDong_CheckedChanged);
            // 
            // rbTaoBao
            // 
            this.rbTaoBao.AutoSize = true;
            this.rbTaoBao.Checked = true;
            this.rbTaoBao.Location = new System.Drawing.Point(7, 12);
            this.rbTaoBao.Name = "rbTaoBao";
            this.rbTaoBao.Size = new System.Drawing.Size(47, 16);
            this.rbTaoBao.TabIndex = 63;
            this.rbTaoBao.TabStop = true;
            this.rbTaoBao.Text = "淘宝";
            this.rbTaoBao.UseVisualStyleBackColor = true;
            this.rbTaoBao.CheckedChanged += new System.EventHandler(this.rbTaoBao_CheckedChanged);
            // 
            // rbTianMao
            // 
            this.rbTianMao.AutoSize = true;
            this.rbTianMao.Location = new System.Drawing.Point(91, 12);
            this.rbTianMao.Name = "rbTianMao";
            this.rbTianMao.Size = new System.Drawing.Size(47, 16);
            this.rbTianMao.TabIndex = 64;
            this.rbTianMao.Text = "天猫";
            this.rbTianMao.UseVisualStyleBackColor = true;
            this.rbTianMao.CheckedChanged += new System.EventHandler(this.rbTianMao_CheckedChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(42, 61);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 66;
            this.label10.Text = "搜索渠道：";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbCustomPC);
            this.groupBox1.Controls.Add(this.rbCustomWap);
            this.groupBox1.Location = new System.Drawing.Point(100, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(210, 34);
            this.groupBox1.TabIndex = 65;
            this.groupBox1.TabStop = false;
            // 
            // rbCustomPC
            // 
            this.rbCustomPC.AutoSize = true;
            this.rbCustomPC.Checked = true;
            this.rbCustomPC.Location = new System.Drawing.Point(7, 12);
            this.rbCustomPC.Name = "rbCustomPC";
            this.rbCustomPC.Size = new System.Drawing.Size(59, 16);
            this.rbCustomPC.TabIndex = 63;
            this.rbCustomPC.TabStop = true;
            this.rbCustomPC.Text = "电脑端";
            this.rbCustomPC.UseVisualStyleBackColor = true;
            // 
            // rbCustomWap
            // 
            this.rbCustomWap.AutoSize = true;
            this.rbCustomWap.Location = new System.Drawing.Point(91, 12);
            this.rbCustomWap.Name = "rbCustomWap";
            this.rbCustomWap.Size = new System.Drawing.Size(59, 16);
            this.rbCustomWap.TabIndex = 64;
            this.rbCustomWap.Text = "无线端";
            this.rbCustomWap.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(391, 18);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 62;
            this.label9.Text = "浏览器类型";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.DarkGray;
            this.label8.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.Location = new System.Drawing.Point(294, 295);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(472, 16);
            this.label8.TabIndex = 61;
            this.label8.Text = "小爱跑了一圈,没有找到您的商品-_-!  换个关键词再试一次吧^_^";
            this.label8.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(771, 102);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(11, 12);
            this.label7.TabIndex = 60;
            this.label7.Text = "-";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(509, 59);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 12);
            this.label6.TabIndex = 59;
            this.label6.Text = "页";
            // 
            // pictureBoxDetail
            // 
            this.pictureBoxDetail.Location = new System.Drawing.Point(576, 247);
            this.pictureBoxDetail.Name = "pictureBoxDetail";
            this.pictureBoxDetail.Size = new System.Drawing.Size(197, 193);
            this.pictureBoxDetail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxDetail.TabIndex = 58;
            this.pictureBoxDetail.TabStop = false;
            this.pictureBoxDetail.Click += new System.EventHandler(this.pictureBoxDetail_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(42, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 57;
            this.label5.Text = "搜索端口：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(610, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 12);
            this.label4.TabIndex = 56;
            this.label4.Text = "价格区间（元）：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(547, 102);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 55;
            this.label3.Text = "筛选条件：";
            // 
            // dGVres
            // 
            this.dGVres.AllowUserToAddRows = false;
            this.dGVres.AllowUserToDeleteRows = false;
            this.dGVres.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGVres.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.number,
            this.QiuckLocation,
            this.KeyWord,
            this.NickName,
            this.goodsName,
            this.goodsId,
            this.Ranking,
            this.goodsPage,
            this.page_rank,
            this.now_price,
            this.old_price,
            this.take_goods_address,
            this.goodsAddress,
            this.picPath,
            this.quick_location_url,
            this.content,
            this.IsTmall,
            this.StartTime,
            this.EndTime});
            this.dGVres.Location = new System.Drawing.Point(15, 199);
            this.dGVres.Name = "dGVres";
            this.dGVres.ReadOnly = true;
            this.dGVres.RowHeadersVisible = false;
            this.dGVres.RowHeadersWidth = 20;
            this.dGVres.RowTemplate.Height = 30;
            this.dGVres.Size = new System.Drawing.Size(941, 299);
            this.dGVres.TabIndex = 53;
            this.dGVres.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dGVres_CellMouseClick);
            this.dGVres.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGVres_CellMouseEnter);
            // 
            // number
            // 
            this.number.FillWeight = 30F;
            this.number.HeaderText = "";
            this.number.Name = "number";
            this.number.ReadOnly = true;
            this.number.Width = 30;
            // 
            // QiuckLocation
            // 
            this.QiuckLocation.HeaderText = "快照";
            this.QiuckLocation.Name = "QiuckLocation";
            this.QiuckLocation.ReadOnly = true;
            this.QiuckLocation.Width = 40;
            // 
            // KeyWord
            // 
            this.KeyWord.HeaderText = "关键词";
            this.KeyWord.Name = "KeyWord";
            this.KeyWord.ReadOnly = true;
            // 
            // NickName
            // 
            this.NickName.HeaderText = "旺旺名称";
            this.NickName.Name = "NickName";
            this.NickName.ReadOnly = true;
            this.NickName.Width = 150;
            // 
            // goodsName
            // 
            this.goodsName.HeaderText = "宝贝名称";
            this.goodsName.Name = "goodsName";
            this.goodsName.ReadOnly = true;
            this.goodsName.Width = 200;
            // 
            // goodsId
            // 
            this.goodsId.HeaderText = "宝贝ID";
            this.goodsId.Name = "goodsId";
            this.goodsId.ReadOnly = true;
            // 
            // Ranking
            // 
            this.Ranking.HeaderText = "总排名";
            this.Ranking.Name = "Ranking";
            this.Ranking.ReadOnly = true;
            this.Ranking.Width = 80;
            // 
            // goodsPage
            // 
            this.goodsPage.HeaderText = "宝贝页面";
            this.goodsPage.Name = "goodsPage";
            this.goodsPage.ReadOnly = true;
            this.goodsPage.Width = 80;
            // 
            // page_rank
            // 
            this.page_rank.HeaderText = "页面排名";
            this.page_rank.Name = "page_rank";
            this.page_rank.ReadOnly = true;
            this.page_rank.Width = 80;
            // 
            // now_price
            // 
            this.now_price.HeaderText = "现价";
            this.now_price.Name = "now_price";
            this.now_price.ReadOnly = true;
            this.now_price.Width = 60;
            // 
            // old_price
            // 
            this.old_price.HeaderText = "原价";
            this.old_price.Name = "old_price";
            this.old_price.ReadOnly = true;
            this.old_price.Width = 60;
            // 
            // take_goods_address
            // 
            this.take_goods_address.HeaderText = "发货地";
            this.take_goods_address.Name = "take_goods_address";
            this.take_goods_address.ReadOnly = true;
            // 
            // goodsAddress
            // 
            this.goodsAddress.HeaderText = "商品链接";
            this.goodsAddress.Name = "goodsAddress";
            this.goodsAddress.ReadOnly = true;
            this.goodsAddress.Visible = false;
            // 
            // picPath
            // 
            this.picPath.HeaderText = "图片地址";
            this.picPath.Name = "picPath";
            this.picPath.ReadOnly = true;
            this.picPath.Visible = false;
            // 
            // quick_location_url
            // 
            this.quick_location_url.HeaderText = "快照链接";
            this.quick_location_url.Name = "quick_location_url";
            this.quick_location_url.ReadOnly = true;
            this.quick_location_url.Visible = false;
            // 
            // content
            // 
            this.content.HeaderText = "content";
            this.content.Name = "content";
            this.content.ReadOnly = true;
            this.content.Visible = false;
            // 
            // IsTmall
            // 
            this.IsTmall.HeaderText = "IsTmall";
            this.IsTmall.Name = "IsTmall";
            this.IsTmall.ReadOnly = true;
            this.IsTmall.Visible = false;
            this.IsTmall.Width = 50;
            // 
            // StartTime
            // 
            this.StartTime.HeaderText = "上架时间";
            this.StartTime.Name = "StartTime";
            this.StartTime.ReadOnly = true;
            this.StartTime.Width = 150;
            // 
            // EndTime
            // 
            this.EndTime.HeaderText = "下架时间";
            this.EndTime.Name = "EndTime";
            this.EndTime.ReadOnly = true;
            this.EndTime.Width = 150;
            // 
            // cb_webBrowser
            // 
            this.cb_webBrowser.FormattingEnabled = true;
            this.cb_webBrowser.Location = new System.Drawing.Point(473, 15);
            this.cb_webBrowser.Name = "cb_webBrowser";
            this.cb_webBrowser.Size = new System.Drawing.Size(121, 20);
            this.cb_webBrowser.TabIndex = 52;
            this.cb_webBrowser.Text = "IE8";
            // 
            // tb_price_high
            // 
            this.tb_price_high.Location = new System.Drawing.Point(788, 99);
            this.tb_price_high.Name = "tb_price_high";
            this.tb_price_high.Size = new System.Drawing.Size(48, 21);
            this.tb_price_high.TabIndex = 51;
            // 
            // tb_price_low
            // 
            this.tb_price_low.Location = new System.Drawing.Point(717, 99);
            this.tb_price_low.Name = "tb_price_low";
            this.tb_price_low.Size = new System.Drawing.Size(48, 21);
            this.tb_price_low.TabIndex = 50;
            // 
            // pb_search
            // 
            this.pb_search.Location = new System.Drawing.Point(15, 172);
            this.pb_search.Name = "pb_search";
            this.pb_search.Size = new System.Drawing.Size(941, 12);
            this.pb_search.TabIndex = 44;
            // 
            // label_page_end_text
            // 
            this.label_page_end_text.AutoSize = true;
            this.label_page_end_text.Location = new System.Drawing.Point(453, 59);
            this.label_page_end_text.Name = "label_page_end_text";
            this.label_page_end_text.Size = new System.Drawing.Size(17, 12);
            this.label_page_end_text.TabIndex = 43;
            this.label_page_end_text.Text = "到";
            // 
            // tb_page_end
            // 
            this.tb_page_end.HideSelection = false;
            this.tb_page_end.Location = new System.Drawing.Point(476, 54);
            this.tb_page_end.Name = "tb_page_end";
            this.tb_page_end.Size = new System.Drawing.Size(26, 21);
            this.tb_page_end.TabIndex = 42;
            this.tb_page_end.Text = "10";
            // 
            // label_page_start_text
            // 
            this.label_page_start_text.AutoSize = true;
            this.label_page_start_text.Location = new System.Drawing.Point(391, 59);
            this.label_page_start_text.Name = "label_page_start_text";
            this.label_page_start_text.Size = new System.Drawing.Size(17, 12);
            this.label_page_start_text.TabIndex = 41;
            this.label_page_start_text.Text = "从";
            // 
            // tb_page_start
            // 
            this.tb_page_start.HideSelection = false;
            this.tb_page_start.Location = new System.Drawing.Point(414, 54);
            this.tb_page_start.Name = "tb_page_start";
            this.tb_page_start.ReadOnly = true;
            this.tb_page_start.Size = new System.Drawing.Size(26, 21);
            this.tb_page_start.TabIndex = 40;
            this.tb_page_start.Text = "1";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(812, 26);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 52);
            this.button1.TabIndex = 39;
            this.button1.Text = "查询";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // tb_wwh
            // 
            this.tb_wwh.Location = new System.Drawing.Point(418, 140);
            this.tb_wwh.Name = "tb_wwh";
            this.tb_wwh.Size = new System.Drawing.Size(128, 21);
            this.tb_wwh.TabIndex = 38;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(333, 143);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 12);
            this.label2.TabIndex = 37;
            this.label2.Text = "旺旺号/宝贝ID";
            // 
            // tb_key
            // 
            this.tb_key.Location = new System.Drawing.Point(100, 140);
            this.tb_key.Name = "tb_key";
            this.tb_key.Size = new System.Drawing.Size(210, 21);
            this.tb_key.TabIndex = 36;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(48, 143);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 35;
            this.label1.Text = "关键字";
            // 
            // tabPageSearchLog
            // 
            this.tabPageSearchLog.Controls.Add(this.DGVSearchHistory);
            this.tabPageSearchLog.Location = new System.Drawing.Point(4, 29);
            this.tabPageSearchLog.Name = "tabPageSearchLog";
            this.tabPageSearchLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSearchLog.Size = new System.Drawing.Size(972, 497);
            this.tabPageSearchLog.TabIndex = 1;
            this.tabPageSearchLog.Text = "历史记录";
            this.tabPageSearchLog.UseVisualStyleBackColor = true;
            // 
            // DGVSearchHistory
            // 
            this.DGVSearchHistory.AllowUserToAddRows = false;
            this.DGVSearchHistory.AllowUserToDeleteRows = false;
            this.DGVSearchHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGVSearchHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id,
            this.QuickOperate,
            this.Time,
            this.Result,
            this.SearchKeyword,
            this.SearchRank,
            this.GoodsUrl,
            this.SearchPort,
            this.SearchWay,
            this.SearchType,
            this.SearchTarget,
            this.BrowserType,
            this.PageStart,
            this.PageEnd,
            this.PriceSection});
            this.DGVSearchHistory.Location = new System.Drawing.Point(15, 23);
            this.DGVSearchHistory.Name = "DGVSearchHistory";
            this.DGVSearchHistory.RowHeadersVisible = false;
            this.DGVSearchHistory.RowTemplate.Height = 23;
            this.DGVSearchHistory.Size = new System.Drawing.Size(940, 468);
            this.DGVSearchHistory.TabIndex = 0;
            this.DGVSearchHistory.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGVSearchHistory_CellMouseClick);
            // 
            // Id
            // 
            this.Id.HeaderText = "";
            this.Id.Name = "Id";
            this.Id.Width = 30;
            // 
            // QuickOperate
            // 
            this.QuickOperate.HeaderText = "快速操作";
            this.QuickOperate.Name = "QuickOperate";
            // 
            // Time
            // 
            this.Time.HeaderText = "查询时间";
            this.Time.Name = "Time";
            this.Time.Width = 120;
            // 
            // Result
            // 
            this.Result.HeaderText = "结果";
            this.Result.Name = "Result";
            // 
            // SearchKeyword
            // 
            this.SearchKeyword.HeaderText = "关键词";
            this.SearchKeyword.Name = "SearchKeyword";
            this.SearchKeyword.Width = 200;
            // 
            // SearchRank
            // 
            this.SearchRank.HeaderText = "排名";
            this.SearchRank.Name = "SearchRank";
            // 
            // GoodsUrl
            // 
            this.GoodsUrl.HeaderText = "宝贝链接";
            this.GoodsUrl.Name = "GoodsUrl";
            this.GoodsUrl.Width = 300;
            // 
            // SearchPort
            // 
            this.SearchPort.HeaderText = "搜索端口";
            this.SearchPort.Name = "SearchPort";
            this.SearchPort.Visible = false;
            // 
            // SearchWay
            // 
            this.SearchWay.HeaderText = "搜索渠道";
            this.SearchWay.Name = "SearchWay";
            this.SearchWay.Visible = false;
            // 
            // SearchType
            // 
            this.SearchType.HeaderText = "搜索方式";
            this.SearchType.Name = "SearchType";
            this.SearchType.Visible = false;
            // 
            // SearchTarget
            // 
            this.SearchTarget.HeaderText = "搜索目标";
            this.SearchTarget.Name = "SearchTarget";
            this.SearchTarget.Visible = false;
            // 
            // BrowserType
            // 
            this.BrowserType.HeaderText = "浏览器类型";
            this.BrowserType.Name = "BrowserType";
            this.BrowserType.Visible = false;
            // 
            // PageStart
            // 
            this.PageStart.HeaderText = "开始页";
            this.PageStart.Name = "PageStart";
            this.PageStart.Visible = false;
            // 
            // PageEnd
            // 
            this.PageEnd.HeaderText = "结束页";
            this.PageEnd.Name = "PageEnd";
            this.PageEnd.Visible = false;
            // 
            // PriceSection
            // 
            this.PriceSection.HeaderText = "价格区间";
            this.PriceSection.Name = "PriceSection";
            this.PriceSection.Visible = false;
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.Location = new System.Drawing.Point(70, 6);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(0, 12);
            this.labelUserName.TabIndex = 38;
            // 
            // timerLive
            // 
            this.timerLive.Enabled = true;
            this.timerLive.Interval = 300000;
            this.timerLive.Tick += new System.EventHandler(this.timerLive_Tick);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(233, 6);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 12);
            this.label12.TabIndex = 39;
            this.label12.Text = "积分：";
            // 
            // labelScore
            // 
            this.labelScore.AutoSize = true;
            this.labelScore.Location = new System.Drawing.Point(274, 6);
            this.labelScore.Name = "labelScore";
            this.labelScore.Size = new System.Drawing.Size(0, 12);
            this.labelScore.TabIndex = 40;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(5, 6);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 41;
            this.label13.Text = "普通会员：";
            // 
            // panelUserData
            // 
            this.panelUserData.Controls.Add(this.linkLabelLogOut);
            this.panelUserData.Controls.Add(this.labelScore);
            this.panelUserData.Controls.Add(this.label13);
            this.panelUserData.Controls.Add(this.label12);
            this.panelUserData.Controls.Add(this.labelUserName);
            this.panelUserData.Location = new System.Drawing.Point(13, 534);
            this.panelUserData.Name = "panelUserData";
            this.panelUserData.Size = new System.Drawing.Size(462, 25);
            this.panelUserData.TabIndex = 70;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(983, 561);
            this.Controls.Add(this.panelUserData);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.linkLabelLogin);
            this.Controls.Add(this.linkLabel2);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.label_version);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.contextMenuStripDGRes.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageSearch.ResumeLayout(false);
            this.tabPageSearch.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVres)).EndInit();
            this.tabPageSearchLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGVSearchHistory)).EndInit();
            this.panelUserData.ResumeLayout(false);
            this.panelUserData.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
