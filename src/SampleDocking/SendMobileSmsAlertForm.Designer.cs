namespace SampleDocking
{
    partial class SendMobileSmsAlertForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.ListView listViewSms;
        private System.Windows.Forms.ColumnHeader columnHeaderStatus;
        private System.Windows.Forms.ColumnHeader columnHeaderContent;
        private System.Windows.Forms.Label labelTotalCount;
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
            this.columnHeaderStatus = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderContent = new System.Windows.Forms.ColumnHeader();
            this.labelTotalCount = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(14, 10);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(125, 12);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "以下手机短信已处理：";
            // 
            // listViewSms
            // 
            this.listViewSms.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderStatus,
            this.columnHeaderContent});
            this.listViewSms.FullRowSelect = true;
            this.listViewSms.GridLines = true;
            this.listViewSms.Location = new System.Drawing.Point(14, 30);
            this.listViewSms.MultiSelect = false;
            this.listViewSms.Name = "listViewSms";
            this.listViewSms.ShowItemToolTips = true;
            this.listViewSms.Size = new System.Drawing.Size(369, 132);
            this.listViewSms.TabIndex = 1;
            this.listViewSms.UseCompatibleStateImageBehavior = false;
            this.listViewSms.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderStatus
            // 
            this.columnHeaderStatus.Text = "状态";
            this.columnHeaderStatus.Width = 70;
            // 
            // columnHeaderContent
            // 
            this.columnHeaderContent.Text = "短信";
            this.columnHeaderContent.Width = 290;
            // 
            // labelTotalCount
            // 
            this.labelTotalCount.AutoSize = true;
            this.labelTotalCount.Location = new System.Drawing.Point(14, 177);
            this.labelTotalCount.Name = "labelTotalCount";
            this.labelTotalCount.Size = new System.Drawing.Size(41, 12);
            this.labelTotalCount.TabIndex = 2;
            this.labelTotalCount.Text = "共0条";
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonClose.ForeColor = System.Drawing.Color.White;
            this.buttonClose.Location = new System.Drawing.Point(308, 172);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "关闭";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // SendMobileSmsAlertForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(395, 202);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelTotalCount);
            this.Controls.Add(this.listViewSms);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SendMobileSmsAlertForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Silver;
            this.Text = "手机短信发送提醒";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
