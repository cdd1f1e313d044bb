/*
 * Checks Form1's member features through its named controls. It covers logging in through
 * FormLogin and the settings this writes, auto-login at the next start, logout, the message on a
 * refused login, the login prompt on the history tab, and the search history grid with its
 * search-again link.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QuasaNor.Tests
{
    public class MemberTests
    {
        /// <summary>
        /// Clicks the form's login link, fills the FormLogin fields, presses its button, and
        /// returns the dialog so the caller can check whether it closed.
        /// </summary>
        private static FormLogin Login(Form1 form, string userName, string password, bool auto)
        {
            form.Find<LinkLabel>("linkLabelLogin").Raise("OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
            FormLogin login = Ui.Open<FormLogin>();
            login.Find<TextBox>("tbUserName").Text = userName;
            login.Find<TextBox>("tbPassword").Text = password;
            login.Find<CheckBox>("cbAuto").Checked = auto;
            login.Find<Button>("buttonLogin").PerformClick();
            Ui.Wait(200);
            return login;
        }

        /// <summary>
        /// Raises timerLive's tick directly instead of waiting for the timer's interval.
        /// </summary>
        private static void Tick(Form1 form)
        {
            form.Field<Timer>("timerLive").Raise("OnTick", EventArgs.Empty);
        }

        [Fact]
        public void Login_SavesAccount_AutoLoginAtNextStart_LogoutClearsIt()
        {
            Ui.ClearAccount();
            using (Form1 form = Ui.Start())
            {
                // A disposed dialog shows that login reached Close, which happens only when the
                // service answered SuccessFlag "0".
                Assert.True(Login(form, "xiaoai", "ai123456", true).IsDisposed);
                Assert.True(form.Find<Panel>("panelUserData").Visible);
                Assert.Equal("xiaoai", form.Find<Label>("labelUserName").Text);
                Assert.Equal("120", form.Find<Label>("labelScore").Text);
                // auto is "0" because the box was ticked, matching FormLogin's inverted coding.
                Assert.Equal(new[] { "xiaoai", "ai123456", "0" }, new[] { "userName", "password", "auto" }.Select(Ui.Setting));
                // data holds the service's Data JSON, recognised here by its CheckKey property
                // name.
                Assert.Contains("\"CheckKey\"", Ui.Setting("data"));
            }
            // A second start with the saved account and auto "0" is expected to show the member
            // panel with no login step.
            using (Form1 form = Ui.Start())
            {
                Assert.True(form.Find<Panel>("panelUserData").Visible);
                Assert.False(form.Find<LinkLabel>("linkLabelLogin").Visible);
                Assert.Equal("xiaoai", form.Find<Label>("labelUserName").Text);
                Assert.Equal("0", Ui.Setting("auto"));
                // Ticks once while logged in and once after logout, and neither tick may produce
                // any message.
                Tick(form);
                form.Find<LinkLabel>("linkLabelLogOut").Raise("OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
                Assert.False(form.Find<Panel>("panelUserData").Visible);
                Assert.True(form.Find<LinkLabel>("linkLabelLogin").Visible);
                // Logout is expected to blank the saved user name and data.
                Assert.Equal("", Ui.Setting("userName"));
                Assert.Equal("", Ui.Setting("data"));
                Tick(form);
                Assert.Empty(Ui.Said);
            }
        }

        [Fact]
        public void Login_WrongPassword_ShowsServiceMessage()
        {
            Ui.ClearAccount();
            using (Form1 form = Ui.Start())
            {
                // A refused login leaves the dialog open, so the test disposes it itself.
                using (FormLogin login = Login(form, "xiaoai", "wrong", false))
                {
                    Assert.Equal(new[] { "用户名或密码错误" }, Ui.Said);
                    Assert.False(login.IsDisposed);
                }
                Assert.False(form.Find<Panel>("panelUserData").Visible);
                // Nothing is written to the config when the login is refused.
                Assert.Equal("", Ui.Setting("userName"));
            }
        }

        [Fact]
        public void History_NotLoggedIn_AsksToLogIn()
        {
            Ui.ClearAccount();
            using (Form1 form = Ui.Start())
            {
                TabControl tabs = form.Find<TabControl>("tabControl1");
                tabs.SelectedTab = form.Find<TabPage>("tabPageSearchLog");
                // Merely selecting the history tab while logged out gives the prompt and opens a
                // login dialog, which is then disposed.
                Assert.Equal(new[] { "请登录！！" }, Ui.Said);
                Ui.Open<FormLogin>().Dispose();
            }
        }

        [Fact]
        public void History_ListsSearchesByTime_AndSearchAgainFillsTheForm()
        {
            Ui.ClearAccount();
            using (new Stand(""))
            using (Form1 form = Ui.Start())
            {
                Login(form, "shopkeeper", "pass8888", false);
                form.Find<TextBox>("tb_price_low").Text = "100";
                form.Find<TextBox>("tb_price_high").Text = "300";
                // The first search runs on mobile by shop name, sorted by sales, with a 100 to 300
                // price range. Its row count, found, is used below.
                int found = Ui.Search(form, "连衣裙", "小爱的衣橱", 2, "rbCustomWap", "rb_sale").Rows.Count;
                Ui.Wait(1100);
                form.Find<TextBox>("tb_price_low").Text = "";
                form.Find<TextBox>("tb_price_high").Text = "";
                Ui.Search(form, "连衣裙", "522000000100", 1, "rbCustomPC", "rb_defualt");
                TabControl tabs = form.Find<TabControl>("tabControl1");
                tabs.SelectedTab = form.Find<TabPage>("tabPageSearchLog");
                DataGridView history = form.Find<DataGridView>("DGVSearchHistory");
                // The first search fills found rows and the second, by item id, adds one.
                Assert.Equal(found + 1, history.Rows.Count);
                // The first row of a search carries its number (1, as a long), the search-again
                // link, the total found and the keyword.
                Assert.Equal(new object[] { 1L, "再查一次", "共查到" + found + "个宝贝", "连衣裙" }, new[] { 0, 1, 3, 4 }.Select(c => history.Rows[0].Cells[c].Value));
                Assert.Null(history.Rows[1].Cells[1].Value);
                // The second search starts at index found, with number 2, its single find, its
                // rank text and the item link.
                Assert.Equal(new object[] { 2L, "共查到1个宝贝", "第1页第1位", "item.taobao.com/item.htm?id=522000000100" }, new[] { 0, 3, 5, 6 }.Select(c => history.Rows[found].Cells[c].Value));

                // a grouped row has no 再查一次, and a header is no row: the form stays as it is
                form.Find<RadioButton>("rb_price_low").Checked = true;
                // Row 1 is a grouped row with no link and row -1 is a header; after both clicks
                // the tab and the rb_price_low choice set just before must be unchanged.
                history.Raise("OnCellMouseClick", new DataGridViewCellMouseEventArgs(1, 1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                form.Raise("DGVSearchHistory_CellMouseClick", history, new DataGridViewCellMouseEventArgs(1, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                Assert.Equal("tabPageSearchLog", tabs.SelectedTab.Name);
                Assert.True(form.Find<RadioButton>("rb_price_low").Checked);
                // Clicking row 0's link switches to the search tab and restores the first search's
                // way, sort, keyword, shop, page count and price range.
                history.Raise("OnCellMouseClick", new DataGridViewCellMouseEventArgs(1, 0, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                Assert.Equal("tabPageSearch", tabs.SelectedTab.Name);
                Assert.True(form.Find<RadioButton>("rbCustomWap").Checked && form.Find<RadioButton>("rb_sale").Checked);
                Assert.Equal(new[] { "连衣裙", "小爱的衣橱", "2", "100", "300" }, new[] { "tb_key", "tb_wwh", "tb_page_end", "tb_price_low", "tb_price_high" }.Select(n => form.Find<TextBox>(n).Text));
            }
        }
    }
}
