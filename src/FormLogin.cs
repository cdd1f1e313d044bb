/*
 * Sends the entered user name and password as URL-encoded query parameters of a GET to the member
 * service and parses the JSON reply. When SuccessFlag is "0", it writes the account, the
 * auto-login choice and the reply's Data into the exe's appSettings and saves them. It then hands
 * Data to the owning Form1 through initUser and closes. Any other flag shows the reply's Message
 * and leaves the dialog open for another try.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Configuration;
using System.Web;
using System.Windows.Forms;

namespace QuasaNor
{
    public class FormLogin : Form
    {
        private Form1 form1;

        public FormLogin(Form1 form1)
        {
            InitializeComponent();
            this.form1 = form1;
            // The auto setting stores a ticked box as "0", the same coding that login writes back.
            // The key must already exist in appSettings.
            cbAuto.Checked = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["auto"].Value == "0";
        }

        private void buttonLogin_Click(object sender, EventArgs e)
        {
            // The user name is trimmed, but the password is sent exactly as typed.
            login(tbUserName.Text.Trim(), tbPassword.Text);
        }

        public void login(string userName, string password)
        {
            string lUrl = "http://my.memberhub.example/home/ClientLogin/?userName=" + HttpUtility.UrlEncode(userName) + "&password=" + HttpUtility.UrlEncode(password);
            string loginRes = NetHelper.GetResponseString(NetHelper.GetHttpResponseByGet(lUrl, 30000, null, null, null));
            JObject jo = JObject.Parse(loginRes);
            if ((string)jo.GetValue("SuccessFlag") == "0")
            {
                // Data is kept as compact JSON text, and that same string is both saved and passed
                // to initUser.
                string data = jo.GetValue("Data").ToString(Formatting.None);
                Configuration appConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                appConfig.AppSettings.Settings["userName"].Value = userName;
                appConfig.AppSettings.Settings["password"].Value = password;
                appConfig.AppSettings.Settings["auto"].Value = cbAuto.Checked ? "0" : "1";
                appConfig.AppSettings.Settings["data"].Value = data;
                appConfig.Save();
                form1.initUser(data);
                Close();
            }
            else
            {
                MessageBox.Show(this, (string)jo.GetValue("Message"));
            }
        }

        #region Windows 窗体设计器生成的代码
        private Label label1;
        private Label label2;
        private TextBox tbUserName;
        private TextBox tbPassword;
        private CheckBox cbAuto;
        private Button buttonLogin;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbUserName = new System.Windows.Forms.TextBox();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.cbAuto = new System.Windows.Forms.CheckBox();
            this.buttonLogin = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 28);
            this.label1.Name = "label1";
            this.label1.Text = "用户名：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 62);
            this.label2.Name = "label2";
            this.label2.Text = "密码：";
            // 
            // tbUserName
            // 
            this.tbUserName.Location = new System.Drawing.Point(95, 25);
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.Size = new System.Drawing.Size(160, 21);
            this.tbUserName.TabIndex = 0;
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(95, 59);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(160, 21);
            this.tbPassword.TabIndex = 1;
            // 
            // cbAuto
            // 
            this.cbAuto.AutoSize = true;
            this.cbAuto.Location = new System.Drawing.Point(95, 92);
            this.cbAuto.Name = "cbAuto";
            this.cbAuto.TabIndex = 2;
            this.cbAuto.Text = "自动登录";
            // 
            // buttonLogin
            // 
            this.buttonLogin.Location = new System.Drawing.Point(95, 122);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Size = new System.Drawing.Size(160, 28);
            this.buttonLogin.TabIndex = 3;
            this.buttonLogin.Text = "登录";
            this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
            // 
            // FormLogin
            // 
            this.AcceptButton = this.buttonLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 175);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbUserName);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.cbAuto);
            this.Controls.Add(this.buttonLogin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormLogin";
            this.Text = "登录";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
