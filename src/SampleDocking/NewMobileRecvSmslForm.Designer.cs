namespace SampleDocking
{
    partial class NewMobileRecvSmslForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.ListView listViewSms;
        private System.Windows.Forms.ColumnHeader columnHeaderDate;
        private System.Windows.Forms.ColumnHeader columnHeaderTelephone;
        private System.Windows.Forms.ColumnHeader columnHeaderCustomer;
        private System.Windows.Forms.ColumnHeader columnHeaderContent;
        private System.Windows.Forms.RichTextBox richTextBoxContent;
        private System.Windows.Forms.Label labelTotalCount;
        private System.Windows.Forms.Button buttonOpenCustomer;
        private System.Windows.Forms.Button buttonClose;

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
            this.labelTitle = new System.Windows.Forms.Label();
            this.listViewSms = new System.Windows.Forms.ListView();
            this.columnHeaderDate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTelephone = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCustomer = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderContent = new System.Windows.Forms.ColumnHeader();
            this.richTextBoxContent = new System.Windows.Forms.RichTextBox();
            this.labelTotalCount = new System.Windows.Forms.Label();
            this.buttonOpenCustomer = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(14, 10);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(101, 12);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "收到新的手机短信：";
            // 
            // listViewSms
            // 
            this.listViewSms.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDate,
            this.columnHeaderTelephone,
            this.columnHeaderCustomer,
            this.columnHeaderContent});
            this.listViewSms.FullRowSelect = true;
            this.listViewSms.GridLines = true;
            this.listViewSms.HideSelection = false;
            this.listViewSms.Location = new System.Drawing.Point(14, 30);
            this.listViewSms.MultiSelect = false;
            this.listViewSms.Name = "listViewSms";
            this.listViewSms.Size = new System.Drawing.Size(369, 100);
            this.listViewSms.TabIndex = 1;
            this.listViewSms.UseCompatibleStateImageBehavior = false;
            this.listViewSms.View = System.Windows.Forms.View.Details;
            this.listViewSms.SelectedIndexChanged += new System.EventHandler(this.listViewSms_SelectedIndexChanged);
            // 
            // columnHeaderDate
            // 
            this.columnHeaderDate.Text = "时间";
            this.columnHeaderDate.Width = 120;
            // 
            // columnHeaderTelephone
            // 
            this.columnHeaderTelephone.Text = "号码";
            this.columnHeaderTelephone.Width = 90;
            // 
            // columnHeaderCustomer
            // 
            this.columnHeaderCustomer.Text = "客户";
            this.columnHeaderCustomer.Width = 70;
            // 
            // columnHeaderContent
            // 
            this.columnHeaderContent.Text = "内容";
            this.columnHeaderContent.Width = 200;
            // 
            // richTextBoxContent
            // 
            this.richTextBoxContent.Location = new System.Drawing.Point(14, 136);
            this.richTextBoxContent.Name = "richTextBoxContent";
            this.richTextBoxContent.ReadOnly = true;
            this.richTextBoxContent.Size = new System.Drawing.Size(369, 60);
            this.richTextBoxContent.TabIndex = 2;
            this.richTextBoxContent.Text = "";
            // 
            // labelTotalCount
            // 
            this.labelTotalCount.AutoSize = true;
            this.labelTotalCount.Location = new System.Drawing.Point(14, 211);
            this.labelTotalCount.Name = "labelTotalCount";
            this.labelTotalCount.Size = new System.Drawing.Size(41, 12);
            this.labelTotalCount.TabIndex = 3;
            this.labelTotalCount.Text = "共0条";
            // 
            // buttonOpenCustomer
            // 
            this.buttonOpenCustomer.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonOpenCustomer.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonOpenCustomer.ForeColor = System.Drawing.Color.White;
            this.buttonOpenCustomer.Location = new System.Drawing.Point(210, 206);
            this.buttonOpenCustomer.Name = "buttonOpenCustomer";
            this.buttonOpenCustomer.Size = new System.Drawing.Size(92, 23);
            this.buttonOpenCustomer.TabIndex = 4;
            this.buttonOpenCustomer.Text = "打开客户";
            this.buttonOpenCustomer.UseVisualStyleBackColor = false;
            this.buttonOpenCustomer.Click += new System.EventHandler(this.buttonOpenCustomer_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonClose.ForeColor = System.Drawing.Color.White;
            this.buttonClose.Location = new System.Drawing.Point(308, 206);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "关闭";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // NewMobileRecvSmslForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(395, 238);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonOpenCustomer);
            this.Controls.Add(this.labelTotalCount);
            this.Controls.Add(this.richTextBoxContent);
            this.Controls.Add(this.listViewSms);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "NewMobileRecvSmslForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Silver;
            this.Text = "收到手机短信";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
