using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace SampleDocking
{
    partial class StockTradeDetailForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelCustomerId;
        private Label labelCustomerIdValue;
        private Label labelCustomerName;
        private Label labelCustomerNameValue;
        private Label labelProductName;
        private Label labelProductNameValue;
        private Label labelContractedTime;
        private Label labelContractedTimeValue;
        private Label labelMoney;
        private Label labelMoneyValue;
        private Label labelExpireTime;
        private Label labelExpireTimeValue;
        private Label labelStatus;
        private Label labelStatusValue;
        private Label labelUser;
        private Label labelUserValue;
        private Label labelCreateTime;
        private Label labelCreateTimeValue;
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
            this.labelCustomerId = newLabel("labelCustomerId", "客户编号：", 20, 20);
            this.labelCustomerIdValue = newLabel("labelCustomerIdValue", "", 100, 20);
            this.labelCustomerName = newLabel("labelCustomerName", "客户名：", 20, 44);
            this.labelCustomerNameValue = newLabel("labelCustomerNameValue", "", 100, 44);
            this.labelProductName = newLabel("labelProductName", "产品名称：", 20, 68);
            this.labelProductNameValue = newLabel("labelProductNameValue", "", 100, 68);
            this.labelContractedTime = newLabel("labelContractedTime", "签约时间：", 20, 92);
            this.labelContractedTimeValue = newLabel("labelContractedTimeValue", "", 100, 92);
            this.labelMoney = newLabel("labelMoney", "金额：", 20, 116);
            this.labelMoneyValue = newLabel("labelMoneyValue", "", 100, 116);
            this.labelExpireTime = newLabel("labelExpireTime", "到期时间：", 20, 140);
            this.labelExpireTimeValue = newLabel("labelExpireTimeValue", "", 100, 140);
            this.labelStatus = newLabel("labelStatus", "状态：", 20, 164);
            this.labelStatusValue = newLabel("labelStatusValue", "", 100, 164);
            this.labelUser = newLabel("labelUser", "录入人：", 20, 188);
            this.labelUserValue = newLabel("labelUserValue", "", 100, 188);
            this.labelCreateTime = newLabel("labelCreateTime", "创建时间：", 20, 212);
            this.labelCreateTimeValue = newLabel("labelCreateTimeValue", "", 100, 212);

            this.buttonClose = new Button();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.FlatStyle = FlatStyle.Popup;
            this.buttonClose.ForeColor = Color.White;
            this.buttonClose.Location = new Point(135, 242);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "关闭";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // StockTradeDetailForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new Size(345, 280);
            this.Controls.Add(this.labelCustomerId);
            this.Controls.Add(this.labelCustomerIdValue);
            this.Controls.Add(this.labelCustomerName);
            this.Controls.Add(this.labelCustomerNameValue);
            this.Controls.Add(this.labelProductName);
            this.Controls.Add(this.labelProductNameValue);
            this.Controls.Add(this.labelContractedTime);
            this.Controls.Add(this.labelContractedTimeValue);
            this.Controls.Add(this.labelMoney);
            this.Controls.Add(this.labelMoneyValue);
            this.Controls.Add(this.labelExpireTime);
            this.Controls.Add(this.labelExpireTimeValue);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.labelStatusValue);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.labelUserValue);
            this.Controls.Add(this.labelCreateTime);
            this.Controls.Add(this.labelCreateTimeValue);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StockTradeDetailForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Style = VisualStyle.Office2007Blue;
            this.Text = "产品购买详情";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
