namespace SampleDocking
{
    partial class MobileSendSmsDetailForm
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
            this.labelUserNameTitle = new System.Windows.Forms.Label();
            this.labelUserName = new System.Windows.Forms.Label();
            this.labelTelephoneTitle = new System.Windows.Forms.Label();
            this.labelTelephone = new System.Windows.Forms.Label();
            this.labelCustomerNameTitle = new System.Windows.Forms.Label();
            this.labelCustomerName = new System.Windows.Forms.Label();
            this.labelPdateTitle = new System.Windows.Forms.Label();
            this.labelPdate = new System.Windows.Forms.Label();
            this.labelStatusTitle = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.labelAuthTitle = new System.Windows.Forms.Label();
            this.labelAuth = new System.Windows.Forms.Label();
            this.labelContent = new System.Windows.Forms.Label();
            this.richTextBoxContent = new System.Windows.Forms.RichTextBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelUserNameTitle
            // 
            this.labelUserNameTitle.AutoSize = true;
            this.labelUserNameTitle.Location = new System.Drawing.Point(20, 16);
            this.labelUserNameTitle.Name = "labelUserNameTitle";
            this.labelUserNameTitle.Text = "发送人：";
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.Location = new System.Drawing.Point(100, 16);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Text = "";
            this.Controls.Add(this.labelUserNameTitle);
            this.Controls.Add(this.labelUserName);
            // 
            // labelTelephoneTitle
            // 
            this.labelTelephoneTitle.AutoSize = true;
            this.labelTelephoneTitle.Location = new System.Drawing.Point(20, 42);
            this.labelTelephoneTitle.Name = "labelTelephoneTitle";
            this.labelTelephoneTitle.Text = "电话号码：";
            // 
            // labelTelephone
            // 
            this.labelTelephone.AutoSize = true;
            this.labelTelephone.Location = new System.Drawing.Point(100, 42);
            this.labelTelephone.Name = "labelTelephone";
            this.labelTelephone.Text = "";
            this.Controls.Add(this.labelTelephoneTitle);
            this.Controls.Add(this.labelTelephone);
            // 
            // labelCustomerNameTitle
            // 
            this.labelCustomerNameTitle.AutoSize = true;
            this.labelCustomerNameTitle.Location = new System.Drawing.Point(20, 68);
            this.labelCustomerNameTitle.Name = "labelCustomerNameTitle";
            this.labelCustomerNameTitle.Text = "客户名：";
            // 
            // labelCustomerName
            // 
            this.labelCustomerName.AutoSize = true;
            this.labelCustomerName.Location = new System.Drawing.Point(100, 68);
            this.labelCustomerName.Name = "labelCustomerName";
            this.labelCustomerName.Text = "";
            this.Controls.Add(this.labelCustomerNameTitle);
            this.Controls.Add(this.labelCustomerName);
            // 
            // labelPdateTitle
            // 
            this.labelPdateTitle.AutoSize = true;
            this.labelPdateTitle.Location = new System.Drawing.Point(20, 94);
            this.labelPdateTitle.Name = "labelPdateTitle";
            this.labelPdateTitle.Text = "发送时间：";
            // 
            // labelPdate
            // 
            this.labelPdate.AutoSize = true;
            this.labelPdate.Location = new System.Drawing.Point(100, 94);
            this.labelPdate.Name = "labelPdate";
            this.labelPdate.Text = "";
            this.Controls.Add(this.labelPdateTitle);
            this.Controls.Add(this.labelPdate);
            // 
            // labelStatusTitle
            // 
            this.labelStatusTitle.AutoSize = true;
            this.labelStatusTitle.Location = new System.Drawing.Point(20, 120);
            this.labelStatusTitle.Name = "labelStatusTitle";
            this.labelStatusTitle.Text = "状态：";
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(100, 120);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Text = "";
            this.Controls.Add(this.labelStatusTitle);
            this.Controls.Add(this.labelStatus);
            // 
            // labelAuthTitle
            // 
            this.labelAuthTitle.AutoSize = true;
            this.labelAuthTitle.Location = new System.Drawing.Point(20, 146);
            this.labelAuthTitle.Name = "labelAuthTitle";
            this.labelAuthTitle.Text = "是否审核：";
            // 
            // labelAuth
            // 
            this.labelAuth.AutoSize = true;
            this.labelAuth.Location = new System.Drawing.Point(100, 146);
            this.labelAuth.Name = "labelAuth";
            this.labelAuth.Text = "";
            this.Controls.Add(this.labelAuthTitle);
            this.Controls.Add(this.labelAuth);
            // 
            // labelContent
            // 
            this.labelContent.AutoSize = true;
            this.labelContent.Location = new System.Drawing.Point(20, 172);
            this.labelContent.Name = "labelContent";
            this.labelContent.Text = "短信内容：";
            // 
            // richTextBoxContent
            // 
            this.richTextBoxContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.richTextBoxContent.Location = new System.Drawing.Point(100, 172);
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
            this.buttonClose.Location = new System.Drawing.Point(325, 294);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "关闭";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // MobileSendSmsDetailForm
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(425, 332);
            this.Controls.Add(this.labelContent);
            this.Controls.Add(this.richTextBoxContent);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MobileSendSmsDetailForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            this.Text = "手机短信详情";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelUserNameTitle;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.Label labelTelephoneTitle;
        private System.Windows.Forms.Label labelTelephone;
        private System.Windows.Forms.Label labelCustomerNameTitle;
        private System.Windows.Forms.Label labelCustomerName;
        private System.Windows.Forms.Label labelPdateTitle;
        private System.Windows.Forms.Label labelPdate;
        private System.Windows.Forms.Label labelStatusTitle;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Label labelAuthTitle;
        private System.Windows.Forms.Label labelAuth;
        private System.Windows.Forms.Label labelContent;
        private System.Windows.Forms.RichTextBox richTextBoxContent;
        private System.Windows.Forms.Button buttonClose;
    }
}
