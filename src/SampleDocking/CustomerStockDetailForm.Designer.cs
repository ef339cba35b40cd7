using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace SampleDocking
{
    partial class CustomerStockDetailForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelCustomer;
        private Label labelCustomerValue;
        private Label labelStockName;
        private Label labelStockNameValue;
        private Label labelStockCode;
        private Label labelStockCodeValue;
        private Label labelCost;
        private Label labelCostValue;
        private Label labelCount;
        private Label labelCountValue;
        private Label labelAsset;
        private Label labelAssetValue;
        private Label labelNowPrice;
        private Label labelNowPriceValue;
        private Label labelFloat;
        private Label labelFloatValue;
        private Label labelStatus;
        private Label labelStatusValue;
        private Label labelRecommend;
        private Label labelRecommendValue;
        private Label labelBuy;
        private Label labelBuyValue;
        private Label labelSell;
        private Label labelSellValue;
        private Label labelLoss;
        private Label labelLossValue;
        private Label labelUser;
        private Label labelUserValue;
        private Label labelCreateTime;
        private Label labelCreateTimeValue;
        private Label labelNotes;
        private TextBox textBoxNotes;
        private Button buttonClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private Label newLabel(string name, string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(x, y);
            label.Name = name;
            label.Text = text;
            return label;
        }

        private void InitializeComponent()
        {
            this.labelCustomer = newLabel("labelCustomer", "客户：", 20, 20);
            this.labelCustomerValue = newLabel("labelCustomerValue", "", 100, 20);
            this.labelStockName = newLabel("labelStockName", "股票名称：", 20, 44);
            this.labelStockNameValue = newLabel("labelStockNameValue", "", 100, 44);
            this.labelStockCode = newLabel("labelStockCode", "股票代码：", 20, 68);
            this.labelStockCodeValue = newLabel("labelStockCodeValue", "", 100, 68);
            this.labelCost = newLabel("labelCost", "成本价：", 20, 92);
            this.labelCostValue = newLabel("labelCostValue", "", 100, 92);
            this.labelCount = newLabel("labelCount", "股数：", 20, 116);
            this.labelCountValue = newLabel("labelCountValue", "", 100, 116);
            this.labelAsset = newLabel("labelAsset", "当前资产：", 20, 140);
            this.labelAssetValue = newLabel("labelAssetValue", "", 100, 140);
            this.labelNowPrice = newLabel("labelNowPrice", "当前价：", 20, 164);
            this.labelNowPriceValue = newLabel("labelNowPriceValue", "", 100, 164);
            this.labelFloat = newLabel("labelFloat", "浮动盈亏：", 20, 188);
            this.labelFloatValue = newLabel("labelFloatValue", "", 100, 188);
            this.labelStatus = newLabel("labelStatus", "状态：", 20, 212);
            this.labelStatusValue = newLabel("labelStatusValue", "", 100, 212);
            this.labelRecommend = newLabel("labelRecommend", "属性：", 20, 236);
            this.labelRecommendValue = newLabel("labelRecommendValue", "", 100, 236);
            this.labelBuy = newLabel("labelBuy", "买入日期：", 20, 260);
            this.labelBuyValue = newLabel("labelBuyValue", "", 100, 260);
            this.labelSell = newLabel("labelSell", "卖出日期：", 20, 284);
            this.labelSellValue = newLabel("labelSellValue", "", 100, 284);
            this.labelLoss = newLabel("labelLoss", "平仓盈亏：", 20, 308);
            this.labelLossValue = newLabel("labelLossValue", "", 100, 308);
            this.labelUser = newLabel("labelUser", "录入人：", 20, 332);
            this.labelUserValue = newLabel("labelUserValue", "", 100, 332);
            this.labelCreateTime = newLabel("labelCreateTime", "录入时间：", 20, 356);
            this.labelCreateTimeValue = newLabel("labelCreateTimeValue", "", 100, 356);
            this.labelNotes = newLabel("labelNotes", "备注：", 20, 380);
            this.textBoxNotes = new TextBox();
            this.textBoxNotes.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxNotes.Location = new Point(100, 376);
            this.textBoxNotes.Multiline = true;
            this.textBoxNotes.Name = "textBoxNotes";
            this.textBoxNotes.ReadOnly = true;
            this.textBoxNotes.Size = new Size(220, 50);
            this.textBoxNotes.TabIndex = 0;
            this.buttonClose = new Button();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.FlatStyle = FlatStyle.Popup;
            this.buttonClose.ForeColor = Color.White;
            this.buttonClose.Location = new Point(135, 446);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "关闭";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // CustomerStockDetailForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new Size(345, 484);
            this.Controls.Add(this.labelCustomer);
            this.Controls.Add(this.labelCustomerValue);
            this.Controls.Add(this.labelStockName);
            this.Controls.Add(this.labelStockNameValue);
            this.Controls.Add(this.labelStockCode);
            this.Controls.Add(this.labelStockCodeValue);
            this.Controls.Add(this.labelCost);
            this.Controls.Add(this.labelCostValue);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.labelCountValue);
            this.Controls.Add(this.labelAsset);
            this.Controls.Add(this.labelAssetValue);
            this.Controls.Add(this.labelNowPrice);
            this.Controls.Add(this.labelNowPriceValue);
            this.Controls.Add(this.labelFloat);
            this.Controls.Add(this.labelFloatValue);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.labelStatusValue);
            this.Controls.Add(this.labelRecommend);
            this.Controls.Add(this.labelRecommendValue);
            this.Controls.Add(this.labelBuy);
            this.Controls.Add(this.labelBuyValue);
            this.Controls.Add(this.labelSell);
            this.Controls.Add(this.labelSellValue);
            this.Controls.Add(this.labelLoss);
            this.Controls.Add(this.labelLossValue);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.labelUserValue);
            this.Controls.Add(this.labelCreateTime);
            this.Controls.Add(this.labelCreateTimeValue);
            this.Controls.Add(this.labelNotes);
            this.Controls.Add(this.textBoxNotes);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerStockDetailForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Style = VisualStyle.Office2007Blue;
            this.Text = "客户荐股详情";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
