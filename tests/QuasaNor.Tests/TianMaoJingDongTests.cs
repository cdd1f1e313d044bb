/*
 * Drives Form1 end to end through Ui against the stub server, checking searches made with the 天猫
 * and 京东 options and the 快照 window that a result row opens. Each test first blanks the saved
 * account, then starts the form in a using block so that it is disposed at the end. Ui.Search
 * fills the keyword, target and page count, clicks the button and pumps messages until a new
 * message box has been answered. Grid cells are then read by column index as strings. Snapshot
 * tests open the window from a result row, by left click or by the right-click menu.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static QuasaNor.Tests.Ui;

namespace QuasaNor.Tests
{
    public class TianMaoJingDongTests
    {
        [Fact]
        public void TianMaoSearch_ByShopName_RanksSixtyAPage()
        {
            // Blanks userName, password, auto and data, so Load starts as at a first run.
            Ui.ClearAccount();
            using (Form1 form = Ui.Start())
            {
                DataGridView grid = Ui.Search(form, "连衣裙", "雅致旗舰店", 2, "rbTianMao");
                Assert.Equal("查询完成", Ui.Said.Last());
                Assert.Equal(new[] { "雅致旗舰店", "气质显瘦连衣裙", "533000000100", "1", "1", "1", "88.00" }, Enumerable.Range(3, 7).Select(c => Cell(grid, 0, c)));
                Assert.Equal("//detail.tmall.com/item.htm?id=533000000100", Cell(grid, 0, 12));
                DataGridViewRow last = grid.Rows[grid.Rows.Count - 1];
                Assert.Equal("2", Cell(grid, last.Index, 7));
                // On the last row, column 6 must be 60 plus column 8: with column 7 at 2 and
                // column 8 at 5, column 6 must read 65.
                Assert.Equal(60 + int.Parse(Cell(grid, last.Index, 8)), int.Parse(Cell(grid, last.Index, 6)));
                Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal("1", Cell(grid, r.Index, 16)));
            }
        }

        [Fact]
        public void JingDongSearch_BySku_FindsItOnSecondPage()
        {
            Ui.ClearAccount();
            using (Form1 form = Ui.Start())
            {
                DataGridView grid = Ui.Search(form, "连衣裙", "100012340031", 2, "rbJinDong");
                Assert.Equal("skuID", form.Find<Label>("label2").Text);
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal(new[] { "100012340031", "32", "2", "2" }, Enumerable.Range(5, 4).Select(c => Cell(grid, 0, c)));
                Assert.Equal("//item.jd.com/100012340031.html", Cell(grid, 0, 12));
            }
        }

        [Fact]
        public void TianMaoSearch_RefusedPage_Warns()
        {
            Ui.ClearAccount();
            // Starts a separate stub server with --limit 1 and points the default proxy at it;
            // disposing restores the proxy and kills the process.
            using (new Stand("--limit 1"))
            using (Form1 form = Ui.Start())
            {
                DataGridView grid = Ui.Search(form, "连衣裙", "雅致旗舰店", 3, "rbTianMao");
                Assert.Equal("亲，您查询太频繁了，建议您过五到十分钟后再查询", Ui.Said.Last());
                // Three pages are asked for, but the last row's column 7 is still 1.
                Assert.Equal("1", Cell(grid, grid.Rows.Count - 1, 7));
            }
        }

        [Fact]
        public void Snapshot_OfTaoBaoAndTianMaoRows_SelectsTheGoods()
        {
            Ui.ClearAccount();
            using (Form1 form = Ui.Start())
            {
                DataGridView grid = Ui.Search(form, "连衣裙", "小爱的衣橱", 1);
                // The arguments are column 1 and row 2, so the click lands on the third row.
                grid.Raise("OnCellMouseClick", new DataGridViewCellMouseEventArgs(1, 2, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                Assert.Equal(new[] { "44", Cell(grid, 2, 8), Cell(grid, 2, 4) }, Snapshot());

                grid = Ui.Search(form, "连衣裙", "雅致旗舰店", 1, "rbTianMao");
                // A right click on column 3 of row 1 selects that row for the quick-location menu
                // item.
                grid.Raise("OnCellMouseClick", new DataGridViewCellMouseEventArgs(3, 1, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)));
                form.Field<ToolStripMenuItem>("toolStripMenuItemQuickLocation").PerformClick();
                Assert.Equal(new[] { "60", Cell(grid, 1, 8), Cell(grid, 1, 4) }, Snapshot());
            }
        }

        /// <summary>The open snapshot's goods count, and the number and title of the goods selected in it; closes it.</summary>
        private static string[] Snapshot()
        {
            using (快照 snapshot = Ui.Open<快照>())
            {
                DataGridView goods = snapshot.Find<DataGridView>("dGVGoods");
                // Pump fails with "timed out" if no single row gets selected within 30 s.
                Ui.Pump(() => goods.SelectedRows.Count == 1);
                DataGridViewRow row = goods.SelectedRows[0];
                return new[] { goods.Rows.Count.ToString(), Cell(goods, row.Index, 0), Cell(goods, row.Index, 1) };
            }
        }

        [Fact]
        public void Snapshot_OfWapRow_IsNotThereYet()
        {
            Ui.ClearAccount();
            using (Form1 form = Ui.Start())
            {
                DataGridView grid = Ui.Search(form, "连衣裙", "小爱的衣橱", 1, "rbCustomWap");
                grid.Raise("OnCellMouseClick", new DataGridViewCellMouseEventArgs(1, 0, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                Ui.Pump(() => Ui.Said.Last() == "wap端快照功能暂时未开发");
                // Open returns null because no 快照 form was opened.
                Assert.Null(Ui.Open<快照>());
            }
        }
    }
}
