namespace SampleDocking
{
    partial class MobileRecvSmsDetailForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelTelephoneTitle = new System.Windows.Forms.Label();
            this.labelTelephone = new System.Windows.Forms.Label();
            this.labelCustomerNameTitle = new System.Windows.Forms.Label();
            this.labelCustomerName = new System.Windows.Forms.Label();
            this.labelUserNameTitle = new System.Windows.Forms.Label();
            this.labelUserName = new System.Windows.Forms.Label();
            this.labelRecvDateTitle = new System.Windows.Forms.Label();
            this.labelRecvDate = new System.Windows.Forms.Label();
            this.labelIsProcessTitle = new System.Windows.Forms.Label();
            this.labelIsProcess = new System.Windows.Forms.Label();
            this.labelContent = new System.Windows.Forms.Label();
            this.richTextBoxContent = new System.Windows.Forms.RichTextBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTelephoneTitle
            // 
            this.labelTelephoneTitle.AutoSize = true;
            this.labelTelephoneTitle.Location = new System.Drawing.Point(20, 16);
            this.labelTelephoneTitle.Name = "labelTelephoneTitle";
            this.labelTelephoneTitle.Text = "电话号码：";
            // 
            // labelTelephone
            // 
            this.labelTelephone.AutoSize = true;
            this.labelTelephone.Location = new System.Drawing.Point(100, 16);
            this.labelTelephone.Name = "labelTelephone";
            this.labelTelephone.Text = "";
            this.Controls.Add(this.labelTelephoneTitle);
            this.Controls.Add(this.labelTelephone);
            // 
            // labelCustomerNameTitle
            // 
            this.labelCustomerNameTitle.AutoSize = true;
            this.labelCustomerNameTitle.Location = new System.Drawing.Point(20, 42);
            this.labelCustomerNameTitle.Name = "labelCustomerNameTitle";
            this.labelCustomerNameTitle.Text = "客户名称：";
            // 
            // labelCustomerName
            // 
            this.labelCustomerName.AutoSize = true;
            this.labelCustomerName.Location = new System.Drawing.Point(100, 42);
            this.labelCustomerName.Name = "labelCustomerName";
            this.labelCustomerName.Text = "";
            this.Controls.Add(this.labelCustomerNameTitle);
            this.Controls.Add(this.labelCustomerName);
            // 
            // labelUserNameTitle
            // 
            this.labelUserNameTitle.AutoSize = true;
            this.labelUserNameTitle.Location = new System.Drawing.Point(20, 68);
            this.labelUserNameTitle.Name = "labelUserNameTitle";
            this.labelUserNameTitle.Text = "接收人：";
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.Location = new System.Drawing.Point(100, 68);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Text = "";
            this.Controls.Add(this.labelUserNameTitle);
            this.Controls.Add(this.labelUserName);
            // 
            // labelRecvDateTitle
            // 
            this.labelRecvDateTitle.AutoSize = true;
            this.labelRecvDateTitle.Location = new System.Drawing.Point(20, 94);
            this.labelRecvDateTitle.Name = "labelRecvDateTitle";
            this.labelRecvDateTitle.Text = "接收时间：";
            // 
            // labelRecvDate
            // 
            this.labelRecvDate.AutoSize = true;
            this.labelRecvDate.Location = new System.Drawing.Point(100, 94);
            this.labelRecvDate.Name = "labelRecvDate";
            this.labelRecvDate.Text = "";
            this.Controls.Add(this.labelRecvDateTitle);
            this.Controls.Add(this.labelRecvDate);
            // 
            // labelIsProcessTitle
            // 
            this.labelIsProcessTitle.AutoSize = true;
            this.labelIsProcessTitle.Location = new System.Drawing.Point(20, 120);
            this.labelIsProcessTitle.Name = "labelIsProcessTitle";
            this.labelIsProcessTitle.Text = "处理情况：";
            // 
            // labelIsProcess
            // 
            this.labelIsProcess.AutoSize = true;
            this.labelIsProcess.Location = new System.Drawing.Point(100, 120);
            this.labelIsProcess.Name = "labelIsProcess";
            this.labelIsProcess.Text = "";
            this.Controls.Add(this.labelIsProcessTitle);
            this.Controls.Add(this.labelIsProcess);
            // 
            // labelContent
            // 
            this.labelContent.AutoSize = true;
            this.labelContent.Location = new System.Drawing.Point(20, 146);
            this.labelContent.Name = "labelContent";
            this.labelContent.Text = "短信内容：";
            // 
            // richTextBoxContent
            // 
            this.richTextBoxContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.richTextBoxContent.Location = new System.Drawing.Point(100, 146);
            this.richTextBoxContent.Name = "richTextBoxContent";
            this.richTextBoxContent.ReadOnly = true;
            this.richTextBoxContent.Size = new System.Drawing.Size(300, 110);
            this.richTextBoxContent.TabIndex = 1;
            this.richTextBoxContent.Text = "";
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonClose.ForeColor = System.Drawing.Color.White;
            this.buttonClose.Location = new System.Drawing.Point(325, 268);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "关闭";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // MobileRecvSmsDetailForm
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(425, 306);
            this.Controls.Add(this.labelContent);
            this.Controls.Add(this.richTextBoxContent);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MobileRecvSmsDetailForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            this.Text = "收到短信详情";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelTelephoneTitle;
        private System.Windows.Forms.Label labelTelephone;
        private System.Windows.Forms.Label labelCustomerNameTitle;
        private System.Windows.Forms.Label labelCustomerName;
        private System.Windows.Forms.Label labelUserNameTitle;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.Label labelRecvDateTitle;
        private System.Windows.Forms.Label labelRecvDate;
        private System.Windows.Forms.Label labelIsProcessTitle;
        private System.Windows.Forms.Label labelIsProcess;
        private System.Windows.Forms.Label labelContent;
        private System.Windows.Forms.RichTextBox richTextBoxContent;
        private System.Windows.Forms.Button buttonClose;
    }
}
