/*
 * Checks what Form1 does at start. With its own version it opens without a prompt and shows the
 * login link, and with the update service unreachable it still opens quietly. When another version
 * is given, it asks to update, downloads the missing updater and starts it while staying open. On
 * the next start, with the updater present, it asks once, runs the updater and is expected to
 * close.
 */
using System.IO;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace QuasaNor.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_OwnVersion_OpensWindowWithoutPrompt()
        {
            Ui.ClearAccount();
            using (Form1 form = Ui.Start())
            {
                Assert.Equal("爱查", form.Text);
                Assert.Equal("版本号：2.0.0.9", form.Find<Label>("label_version").Text);
                Assert.True(form.Find<LinkLabel>("linkLabelLogin").Visible);
                Assert.False(form.Find<Panel>("panelUserData").Visible);
                Assert.Empty(Ui.Said);
            }
        }

        [Fact]
        public void Start_UpdateServiceUnreachable_OpensWindowWithoutPrompt()
        {
            Ui.ClearAccount();
            // DefaultWebProxy is process-wide, so it is restored in finally for the tests that
            // follow.
            IWebProxy before = WebRequest.DefaultWebProxy;
            // Points default-proxy requests at a local port so the update service cannot be
            // reached.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
            try
            {
                using (Form1 form = Ui.Start())
                {
                    Assert.True(form.Visible);
                    Assert.Empty(Ui.Said);
                }
            }
            finally
            {
                WebRequest.DefaultWebProxy = before;
            }
        }

        [Fact]
        public void Start_OtherVersion_DownloadsAndStartsUpdater()
        {
            string updater = Path.Combine(Application.StartupPath, "AiChaUpdate.exe");
            string log = Path.Combine(Application.StartupPath, "AiChaUpdate.log");
            // Starts without the updater or its log, so the download branch is taken and log lines
            // can be counted from zero.
            File.Delete(updater);
            File.Delete(log);
            Ui.ClearAccount();
            try
            {
                using (new Stand("--version 2.0.1.0"))
                {
                    using (Form1 form = Ui.Start())
                    {
                        // There are two prompts: the update question, then the missing-file
                        // question that leads to the download.
                        Assert.Equal(new[] { "检测到新版本，是否更新？", "更新文件缺失,更新失败。是否下载更新文件？" }, Ui.Said);
                        Assert.True(File.Exists(updater));
                        // The log appears once the downloaded updater has run, and the form stays
                        // open after starting it.
                        Ui.Pump(() => File.Exists(log));
                        Assert.True(form.Visible);
                    }
                    using (Form1 form = Ui.Start())
                    {
                        // With the updater now on disk only the update question is asked. A second
                        // log line shows that the updater ran again, and the form is expected to
                        // be disposed.
                        Assert.Equal(new[] { "检测到新版本，是否更新？" }, Ui.Said);
                        Ui.Pump(() => File.ReadAllLines(log).Length == 2);
                        Assert.True(form.IsDisposed);
                    }
                }
            }
            finally
            {
                // Removed even when an assertion fails, so the next run starts without an updater.
                File.Delete(updater);
                File.Delete(log);
            }
        }
    }
}
