using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using QuasaNor;
using Xunit;

namespace QuasaNor.Tests
{
    /// <summary>
    /// Drives Form1 as a user does: through its own controls, answering its message boxes with OK.
    /// </summary>
    static class Ui
    {
        /// <summary>The texts of the message boxes shown, in order.</summary>
        public static List<string> Said = new List<string>();

        private static System.Windows.Forms.Timer boxes;

        /// <summary>Starts the window as Program.Main does (Load runs the update check and auto-login).</summary>
        public static Form1 Start()
        {
            Said.Clear();
            // Form1 takes its picture from the program folder: under the test host, the host's folder
            string image = Path.Combine(Application.StartupPath, "image");
            Directory.CreateDirectory(image);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "image", "quick_location.png"), Path.Combine(image, "quick_location.png"), true);
            if (boxes == null)
            {
                boxes = new System.Windows.Forms.Timer { Interval = 100 };
                boxes.Tick += (s, e) => AnswerBoxes();
                boxes.Start();
            }
            // a new start reads the exe's settings afresh: Mono's RefreshSection keeps what it read, and once System.Web
            // is loaded its reader no longer reads the exe's file, so the exe's reader is made anew
            Type client = typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem");
            typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Activator.CreateInstance(client, true));
            Form1 form = new Form1();
            // clear of the pointer, which Xvfb puts at the middle of its 1280x1024 screen: a mouse move that Mono makes up there
            // would hover the grid and start a second picture load while the test's own is running
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new System.Drawing.Point(650, 520);
            form.Show();
            Pump(() => true);
            return form;
        }

        private static void AnswerBoxes()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null && f.Visible)
                {
                    string said = (string)text.GetValue(f);
                    Said.Add(said);
                    foreach (Control c in f.Controls)
                    {
                        if (c.Text == "OK")
                        {
                            ((Button)c).PerformClick();
                        }
                    }
                }
            }
        }

        public static T Open<T>() where T : Form
        {
            foreach (Form f in Application.OpenForms.Cast<Form>())
            {
                if (f is T)
                {
                    return (T)f;
                }
            }
            return null;
        }

        /// <summary>Runs the message loop until done holds, at most 30 s.</summary>
        public static void Pump(Func<bool> done, int ms = 30000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (!done() && watch.ElapsedMilliseconds < ms);
            Application.DoEvents();
            Assert.True(done(), "timed out");
        }

        /// <summary>Runs the message loop for a while, to see that nothing more comes.</summary>
        public static void Wait(int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            Pump(() => watch.ElapsedMilliseconds >= ms);
        }

        public static string Cell(DataGridView grid, int row, int column)
        {
            return Convert.ToString(grid.Rows[row].Cells[column].Value);
        }

        public static T Find<T>(this Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>A part of a form that is no control (menu items, timers).</summary>
        public static T Field<T>(this Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void Raise(this object control, string method, params object[] args)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, args);
        }

        /// <summary>Fills the search form and clicks 查询; waits for 查询完成 or another message.</summary>
        public static DataGridView Search(Form1 form, string keyWord, string target, int pages, params string[] check)
        {
            int said = Said.Count;
            Fill(form, keyWord, target, pages, check).PerformClick();
            Pump(() => Said.Count > said && form.Find<Button>("button1").Text == "查询");
            return form.Find<DataGridView>("dGVres");
        }

        public static Button Fill(Form1 form, string keyWord, string target, int pages, params string[] check)
        {
            foreach (string name in check)
            {
                form.Find<RadioButton>(name).Checked = true;
            }
            form.Find<TextBox>("tb_key").Text = keyWord;
            form.Find<TextBox>("tb_wwh").Text = target;
            form.Find<TextBox>("tb_page_end").Text = pages.ToString();
            return form.Find<Button>("button1");
        }

        /// <summary>The program's settings file, where FormLogin and clearUserData write.</summary>
        private static Configuration Exe()
        {
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        }

        /// <summary>No saved account, as at a first start.</summary>
        public static void ClearAccount()
        {
            Configuration config = Exe();
            foreach (string key in new[] { "userName", "password", "auto", "data" })
            {
                config.AppSettings.Settings[key].Value = "";
            }
            config.Save();
        }

        public static string Setting(string key)
        {
            return Exe().AppSettings.Settings[key].Value;
        }
    }

    /// <summary>
    /// An own instance of stubs/server.py with other options (--version, --limit), used in place of the one that stubs/run started.
    /// </summary>
    class Stand : IDisposable
    {
        private static int next = 8790;
        private Process server;
        private IWebProxy before = WebRequest.DefaultWebProxy;

        public static string Stubs
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(dir, "stubs")))
                {
                    dir = Path.GetDirectoryName(dir);
                }
                return Path.Combine(dir, "stubs");
            }
        }

        public Stand(string options)
        {
            int port = Interlocked.Increment(ref next);
            server = Process.Start(new ProcessStartInfo("python3", Path.Combine(Stubs, "server.py") + " --port " + port + " " + options) { UseShellExecute = false });
            Ui.Pump(() =>
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    return true;
                }
                catch (SocketException)
                {
                    return false;
                }
            });
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = before;
            server.Kill();
        }
    }
}
