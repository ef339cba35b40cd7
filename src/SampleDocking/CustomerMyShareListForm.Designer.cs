namespace SampleDocking
{
    partial class CustomerMyShareListForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridView_CustomerShare;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_CustomerShare;
        private System.Windows.Forms.ToolStripMenuItem DetailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolTotalCount;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolTotalPage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolDetail;
        private System.Windows.Forms.ToolStripButton toolDelete;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolPrev;
        private System.Windows.Forms.ToolStripButton toolNext;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox searchBox;
        private System.Windows.Forms.Button searchButton;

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
            this.components = new System.ComponentModel.Container();
            this.dataGridView_CustomerShare = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip_CustomerShare = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DetailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolTotalCount = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTotalPage = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolDetail = new System.Windows.Forms.ToolStripButton();
            this.toolDelete = new System.Windows.Forms.ToolStripButton();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolPrev = new System.Windows.Forms.ToolStripButton();
            this.toolNext = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.searchBox = new System.Windows.Forms.TextBox();
            this.searchButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_CustomerShare)).BeginInit();
            this.contextMenuStrip_CustomerShare.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_CustomerShare
            // 
            this.dataGridView_CustomerShare.AllowUserToAddRows = false;
            this.dataGridView_CustomerShare.AllowUserToDeleteRows = false;
            this.dataGridView_CustomerShare.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.dataGridView_CustomerShare.ColumnHeadersHeight = 27;
            this.dataGridView_CustomerShare.ContextMenuStrip = this.contextMenuStrip_CustomerShare;
            this.dataGridView_CustomerShare.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_CustomerShare.Name = "dataGridView_CustomerShare";
            this.dataGridView_CustomerShare.ReadOnly = true;
            this.dataGridView_CustomerShare.RowHeadersWidth = 25;
            this.dataGridView_CustomerShare.RowTemplate.Height = 23;
            this.dataGridView_CustomerShare.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_CustomerShare.TabIndex = 2;
            this.dataGridView_CustomerShare.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_CustomerShare_DataBindingComplete);
            this.dataGridView_CustomerShare.DoubleClick += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // contextMenuStrip_CustomerShare
            // 
            this.contextMenuStrip_CustomerShare.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DetailToolStripMenuItem,
            this.DeleteToolStripMenuItem});
            this.contextMenuStrip_CustomerShare.Name = "contextMenuStrip_CustomerShare";
            // 
            // DetailToolStripMenuItem
            // 
            this.DetailToolStripMenuItem.Name = "DetailToolStripMenuItem";
            this.DetailToolStripMenuItem.Text = "客户详情";
            this.DetailToolStripMenuItem.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // DeleteToolStripMenuItem
            // 
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.Text = "收回共享";
            this.DeleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolTotalCount,
            this.toolStripSeparator1,
            this.toolTotalPage,
            this.toolStripSeparator2,
            this.toolDetail,
            this.toolDelete,
            this.toolRefresh,
            this.toolStripSeparator3,
            this.toolPrev,
            this.toolNext});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.TabIndex = 0;
            // 
            // toolTotalCount
            // 
            this.toolTotalCount.Name = "toolTotalCount";
            this.toolTotalCount.Text = "共:0条记录";
            // 
            // toolTotalPage
            // 
            this.toolTotalPage.Name = "toolTotalPage";
            this.toolTotalPage.Text = "当前第0页/共0页";
            // 
            // toolDetail
            // 
            this.toolDetail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolDetail.Name = "toolDetail";
            this.toolDetail.Text = "客户详情";
            this.toolDetail.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // toolDelete
            // 
            this.toolDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolDelete.Name = "toolDelete";
            this.toolDelete.Text = "收回共享";
            this.toolDelete.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // toolRefresh
            // 
            this.toolRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Text = "刷新";
            this.toolRefresh.Click += new System.EventHandler(this.toolRefresh_Click);
            // 
            // toolPrev
            // 
            this.toolPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolPrev.Name = "toolPrev";
            this.toolPrev.Text = "上一页";
            this.toolPrev.Click += new System.EventHandler(this.toolPrev_Click);
            // 
            // toolNext
            // 
            this.toolNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolNext.Name = "toolNext";
            this.toolNext.Text = "下一页";
            this.toolNext.Click += new System.EventHandler(this.toolNext_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.searchBox);
            this.panel1.Controls.Add(this.searchButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 40);
            this.panel1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Text = "客户名：";
            // 
            // searchBox
            // 
            this.searchBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchBox.Location = new System.Drawing.Point(70, 10);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(140, 21);
            this.searchBox.TabIndex = 0;
            this.searchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.Location = new System.Drawing.Point(220, 9);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 1;
            this.searchButton.Text = "搜 索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // CustomerMyShareListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.dataGridView_CustomerShare);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CustomerMyShareListForm";
            this.ShowIcon = false;
            this.Text = "我共享的客户";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_CustomerShare)).EndInit();
            this.contextMenuStrip_CustomerShare.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
