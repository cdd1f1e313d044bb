/*
 * Drives searches through Form1's controls and checks the result grid dGVres. It covers desktop
 * rank arithmetic at 44 per page and mobile at 20, sorts and price filters, an empty result, a bad
 * price range, the frequency warning, cancel, and the hover picture and link menu. Grid columns
 * follow the row Qurey.Search builds: 0 running number, 2 keyword, 3 shop nick, 5 id, 6 overall
 * rank, 7 page, 8 position, 9 price, 12 link, 13 picture and 16 isTmall. Columns 17 and 18 are
 * filled after the search.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static QuasaNor.Tests.Ui;

namespace QuasaNor.Tests
{
    public class TaoBaoSearchTests
    {
        [Fact]
        public void PcSearch_ByShopName_ListsRanksAndListingCycle()
        {
            Ui.ClearAccount();
            using (Form1 form = Ui.Start())
            {
                // the listing times are set on the window's own thread
                int window = Thread.CurrentThread.ManagedThreadId;
                // offThread becomes true if any dGVres cell change runs on a thread other than the
                // form's.
                bool offThread = false;
                form.Find<DataGridView>("dGVres").CellValueChanged += (s, e) => offThread |= Thread.CurrentThread.ManagedThreadId != window;
                DataGridView grid = Ui.Search(form, "连衣裙", "小爱的衣橱", 3);
                Assert.Equal("查询完成", Ui.Said.Last());
                // Matches are expected on each of the three pages.
                Assert.Equal(new[] { "1", "2", "3" }, Enumerable.Range(0, grid.Rows.Count).Select(r => Cell(grid, r, 7)).Distinct());
                for (int r = 0; r < grid.Rows.Count; r++)
                {
                    Assert.Equal((r + 1).ToString(), Cell(grid, r, 0));
                    Assert.Equal("小爱的衣橱", Cell(grid, r, 3));
                    // Overall rank is (page-1)*44 + position; for example, page 2, position 3
                    // gives 47.
                    Assert.Equal((int.Parse(Cell(grid, r, 7)) - 1) * 44 + int.Parse(Cell(grid, r, 8)), int.Parse(Cell(grid, r, 6)));
                    // The link keeps its protocol-relative form, while the picture in column 13
                    // gains http: in Qurey.Goods.
                    Assert.Equal("//item.taobao.com/item.htm?id=" + Cell(grid, r, 5), Cell(grid, r, 12));
                    Assert.StartsWith("http://", Cell(grid, r, 13));
                }
                Assert.Equal(new[] { "连衣裙", "小爱的衣橱", "气质雪纺连衣裙", "522000000100", "1", "1", "1", "261.00", "391.50", "浙江 杭州" },
                    Enumerable.Range(2, 10).Select(c => Cell(grid, 0, c)));
                // Column 18 of the last row is the last listing time to be filled. In each row it
                // lies seven days after column 17, which must not be in the future.
                Ui.Pump(() => Cell(grid, grid.Rows.Count - 1, 18) != "");
                Assert.Equal(TimeSpan.FromDays(7), DateTime.Parse(Cell(grid, 0, 18)) - DateTime.Parse(Cell(grid, 0, 17)));
                Assert.True(DateTime.Parse(Cell(grid, 0, 17)) <= DateTime.Now);
                Assert.False(offThread);
            }
        }

        [Fact]
        public void PcSearch_ByGoodsIdWithSortAndPriceRange_RanksAmongThoseGoods()
        {
            // the goods of the keyword within 100..200 yuan, by sales, as the site ranks them
            string[][] goods = File.ReadAllLines(Path.Combine(Stand.Stubs, "goods.tsv")).Skip(1).Select(l => l.Split('\t'))
                .Where(g => g[1] != "jd" && g[3].Contains("连衣裙") && double.Parse(g[4]) >= 100 && double.Parse(g[4]) <= 200)
                .OrderByDescending(g => int.Parse(g[7])).ToArray();
            Ui.ClearAccount();
            using (Form1 form = Ui.Start())
            {
                form.Find<TextBox>("tb_price_low").Text = "100";
                form.Find<TextBox>("tb_price_high").Text = "200";
                // goods holds the keyword's goods priced 100 to 200 from goods.tsv, with the
                // header and jd rows dropped, ordered by column 7 descending. goods[40] is the
                // 41st of them, so on one 44-item page it must be rank 41, page 1, position 41.
                DataGridView grid = Ui.Search(form, "连衣裙", goods[40][0], 1, "rb_sale");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal(new[] { goods[40][0], "41", "1", "41" }, Enumerable.Range(5, 4).Select(c => Cell(grid, 0, c)));

                // a decimal price, and one above 32767 yuan
                form.Find<TextBox>("tb_price_low").Text = "100.5";
                form.Find<TextBox>("tb_price_high").Text = "40000";
                grid = Ui.Search(form, "连衣裙", "小爱的衣橱", 1);
                Assert.Equal("查询完成", Ui.Said.Last());
                Assert.NotEmpty(grid.Rows);
                // Every row's price in column 9 must respect the decimal low bound of 100.5.
                Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.True(double.Parse(Cell(grid, r.Index, 9)) >= 100.5));
            }
        }

        [Fact]
        public void PriceSorts_OnPcAndWap_FollowTheirLabels()
        {
            Ui.ClearAccount();
            using (Form1 form = Ui.Start())
            {
                // Three ways are covered: desktop Taobao, desktop Tmall and mobile Taobao, each
                // with both price sorts.
                foreach (string[] way in new[] { new[] { "rbCustomPC", "rbTaoBao" }, new[] { "rbCustomPC", "rbTianMao" }, new[] { "rbCustomWap", "rbTaoBao" } })
                {
                    foreach (string sort in new[] { "rb_price_high", "rb_price_low" })
                    {
                        DataGridView grid = Ui.Search(form, "连衣裙", "雅致旗舰店", 1, way[0], way[1], sort);
                        double[] prices = grid.Rows.Cast<DataGridViewRow>().Select(r => double.Parse(Cell(grid, r.Index, 9))).ToArray();
                        // Prices must ascend for rb_price_low and descend for rb_price_high.
                        // Because the first and last differ, an unsorted list of equal prices
                        // cannot pass.
                        Assert.Equal(sort == "rb_price_low" ? prices.OrderBy(p => p) : prices.OrderByDescending(p => p), prices);
                        Assert.NotEqual(prices.First(), prices.Last());
                    }
                }
            }
        }

        [Fact]
        public void WapSearch_ByShopName_RanksTwentyAPage()
        {
            Ui.ClearAccount();
            using (Form1 form = Ui.Start())
            {
                DataGridView grid = Ui.Search(form, "连衣裙", "雅致旗舰店", 2, "rbCustomWap");
                Assert.Equal("查询完成", Ui.Said.Last());
                Assert.Equal("533000000100", Cell(grid, 0, 5));
                // Columns 6 to 8 of the first match give rank 2, page 1, position 2.
                Assert.Equal(new[] { "2", "1", "2" }, Enumerable.Range(6, 3).Select(c => Cell(grid, 0, c)));
                // isTmall "1" here comes from the mobile reply's userType "1".
                Assert.Equal("1", Cell(grid, 0, 16));
                // Some match on page 2 must rank 20 plus its position; for example, position 5
                // gives 25.
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => Cell(grid, r.Index, 7) == "2" && Cell(grid, r.Index, 6) == (20 + int.Parse(Cell(grid, r.Index, 8))).ToString());
            }
        }

        [Fact]
        public void Search_NothingFound_ShowsLabel()
        {
            Ui.ClearAccount();
            using (Form1 form = Ui.Start())
            {
                DataGridView grid = Ui.Search(form, "连衣裙", "没有这家店", 2);
                Assert.Equal(0, grid.Rows.Count);
                // label8 is expected to show when no row was found.
                Assert.True(form.Find<Label>("label8").Visible);
            }
        }

        [Fact]
        public void Search_WrongPriceRange_SaysSoAndAsksNothing()
        {
            Ui.ClearAccount();
            using (Form1 form = Ui.Start())
            {
                form.Find<TextBox>("tb_price_low").Text = "200";
                form.Find<TextBox>("tb_price_high").Text = "100";
                // A low bound above the high bound must stop the search before any request: one
                // message and no rows.
                Ui.Fill(form, "连衣裙", "小爱的衣橱", 1).PerformClick();
                Ui.Wait(1000);
                Assert.Equal(new[] { "请填写正确的价格筛选条件" }, Ui.Said);
                Assert.Equal(0, form.Find<DataGridView>("dGVres").Rows.Count);
            }
        }

        [Fact]
        public void Search_TooFrequent_WarnsAndResetsForm()
        {
            Ui.ClearAccount();
            // Under Stand("--limit 1") the search is expected to end with the frequency warning,
            // with tb_key enabled again and pb_search back at 0.
            using (new Stand("--limit 1"))
            using (Form1 form = Ui.Start())
            {
                Ui.Search(form, "连衣裙", "小爱的衣橱", 3);
                Assert.Equal("亲，您查询太频繁了，建议您过五到十分钟后再查询", Ui.Said.Last());
                Assert.True(form.Find<TextBox>("tb_key").Enabled);
                Assert.Equal(0, form.Find<ProgressBar>("pb_search").Value);
            }
        }

        [Fact]
        public void Search_Cancel_StopsAndKeepsRows()
        {
            Ui.ClearAccount();
            using (Form1 form = Ui.Start())
            {
                DataGridView grid = form.Find<DataGridView>("dGVres");
                // Ten pages leave time to press the button again in the middle of the search.
                Button button = Ui.Fill(form, "连衣裙", "小爱的衣橱", 10);
                button.PerformClick();
                Ui.Pump(() => grid.Rows.Count > 0);
                // The second click cancels: the button text returns at once, and no rows or
                // messages arrive afterwards, since Search returns before reporting once stopped.
                button.PerformClick();
                int rows = grid.Rows.Count;
                Assert.Equal("查询", button.Text);
                Ui.Wait(1500);
                Assert.Equal(rows, grid.Rows.Count);
                Assert.Empty(Ui.Said);
            }
        }

        [Fact]
        public void ResultGrid_HoverShowsPictureAndMenuCopiesLink()
        {
            Ui.ClearAccount();
            using (Form1 form = Ui.Start())
            {
                DataGridView grid = Ui.Search(form, "连衣裙", "小爱的衣橱", 1);
                PictureBox picture = form.Find<PictureBox>("pictureBoxDetail");
                // Hovering row 1 is expected to show the picture from that row's column 13.
                grid.Raise("OnCellMouseEnter", new DataGridViewCellEventArgs(4, 1));
                Assert.True(picture.Visible);
                Assert.Equal(Cell(grid, 1, 13), picture.ImageLocation);
                Ui.Pump(() => picture.Image != null);
                // a right-click on a column header is no row (.NET's grid raises it with row -1, Mono's raises nothing)
                form.Raise("dGVres_CellMouseClick", grid, new DataGridViewCellMouseEventArgs(3, -1, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)));
                // A right-click on row 1 followed by the menu item is expected to copy that row's
                // link in column 12 to the clipboard.
                grid.Raise("OnCellMouseClick", new DataGridViewCellMouseEventArgs(3, 1, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)));
                form.Field<ToolStripMenuItem>("toolStripMenuItemGoodsUrl").PerformClick();
                Ui.Pump(() => Clipboard.GetText() == Cell(grid, 1, 12));
            }
        }
    }
}
