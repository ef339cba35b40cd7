namespace SampleDocking
{
    partial class NewNoticeForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.ListView listViewNotice;
        private System.Windows.Forms.ColumnHeader columnHeaderTitle;
        private System.Windows.Forms.ColumnHeader columnHeaderPdate;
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
            this.listViewNotice = new System.Windows.Forms.ListView();
            this.columnHeaderTitle = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPdate = new System.Windows.Forms.ColumnHeader();
            this.labelTotalCount = new System.Windows.Forms.Label();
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
            this.labelTitle.Text = "有新的公告发布：";
            // 
            // listViewNotice
            // 
            this.listViewNotice.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderTitle,
            this.columnHeaderPdate});
            this.listViewNotice.FullRowSelect = true;
            this.listViewNotice.GridLines = true;
            this.listViewNotice.Location = new System.Drawing.Point(14, 30);
            this.listViewNotice.MultiSelect = false;
            this.listViewNotice.Name = "listViewNotice";
            this.listViewNotice.ShowItemToolTips = true;
            this.listViewNotice.Size = new System.Drawing.Size(369, 132);
            this.listViewNotice.TabIndex = 1;
            this.listViewNotice.UseCompatibleStateImageBehavior = false;
            this.listViewNotice.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderTitle
            // 
            this.columnHeaderTitle.Text = "标题";
            this.columnHeaderTitle.Width = 230;
            // 
            // columnHeaderPdate
            // 
            this.columnHeaderPdate.Text = "发布时间";
            this.columnHeaderPdate.Width = 130;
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
            // NewNoticeForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(395, 202);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelTotalCount);
            this.Controls.Add(this.listViewNotice);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "NewNoticeForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Silver;
            this.Text = "新公告";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
