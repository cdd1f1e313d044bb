/*
 * Shows the goods of one result page, parsed from the JSON in Form1.bodyStr, in a read-only grid
 * numbered from 1, and chooses one row to highlight.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Forms;

namespace QuasaNor
{
    /// <summary>
    /// 快照：列出宝贝所在结果页的全部宝贝（按页面顺序），并选中用户的宝贝
    /// </summary>
    public class 快照 : Form
    {
        private int selected = -1;

        public 快照(string QLType)
        {
            InitializeComponent();
            JArray goods = JArray.Parse(Form1.bodyStr);
            for (int i = 0; i < goods.Count; i++)
            {
                JObject g = (JObject)goods[i];
                dGVGoods.Rows.Add(i + 1, (string)g["title"], (string)g["nick"], (string)g["price"]);
                // TaoBaoPC compares the 1-based row number as text with QiuckLocationCount, so "5"
                // picks index 4. TianMaoPC matches on the goods id instead.
                if ((QLType == "TaoBaoPC" && Form1.QiuckLocationCount == (i + 1).ToString())
                    || (QLType == "TianMaoPC" && Form1.dataId == (string)g["id"]))
                {
                    // With several matches the last one wins; with none, selected stays -1.
                    selected = i;
                }
            }
        }

        private void 快照_Shown(object sender, EventArgs e)
        {
            // Done in Shown, once the grid holds its rows. ClearSelection drops the grid's default
            // selection, and setting CurrentCell then selects the chosen row and scrolls it into
            // view.
            dGVGoods.ClearSelection();
            if (selected != -1)
            {
                dGVGoods.CurrentCell = dGVGoods.Rows[selected].Cells[0];
            }
        }

        #region Windows 窗体设计器生成的代码
        private DataGridView dGVGoods;
        private DataGridViewTextBoxColumn number;
        private DataGridViewTextBoxColumn goodsName;
        private DataGridViewTextBoxColumn NickName;
        private DataGridViewTextBoxColumn now_price;

        private void InitializeComponent()
        {
            this.dGVGoods = new System.Windows.Forms.DataGridView();
            this.number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.goodsName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NickName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.now_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dGVGoods)).BeginInit();
            this.SuspendLayout();
            // 
            // dGVGoods
            // 
            this.dGVGoods.AllowUserToAddRows = false;
            this.dGVGoods.AllowUserToDeleteRows = false;
            this.dGVGoods.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.number,
            this.goodsName,
            this.NickName,
            this.now_price});
            this.dGVGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVGoods.Name = "dGVGoods";
            this.dGVGoods.ReadOnly = true;
            this.dGVGoods.RowHeadersVisible = false;
            this.dGVGoods.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGVGoods.TabIndex = 0;
            // 
            // number
            // 
            this.number.HeaderText = "";
            this.number.Name = "number";
            this.number.Width = 40;
            // 
            // goodsName
            // 
            this.goodsName.HeaderText = "宝贝名称";
            this.goodsName.Name = "goodsName";
            this.goodsName.Width = 360;
            // 
            // NickName
            // 
            this.NickName.HeaderText = "旺旺名称";
            this.NickName.Name = "NickName";
            this.NickName.Width = 150;
            // 
            // now_price
            // 
            this.now_price.HeaderText = "现价";
            this.now_price.Name = "now_price";
            this.now_price.Width = 80;
            // 
            // 快照
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 480);
            this.Controls.Add(this.dGVGoods);
            this.Name = "快照";
            this.Text = "快照";
            this.Shown += new System.EventHandler(this.快照_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dGVGoods)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
