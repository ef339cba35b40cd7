namespace SampleDocking
{
    partial class MobileMyRecvSmsListForm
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle rowsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MobileMyRecvSmsListForm));
            this.dataGridView_MobileRecvSms = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip_MobileRecvSms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AddToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolBatDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.DetailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemReturn = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCustomerDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDial = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolTotalCount = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTotalPage = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolNew = new System.Windows.Forms.ToolStripButton();
            this.toolDelete = new System.Windows.Forms.ToolStripButton();
            this.toolDeleteMore = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonReturn = new System.Windows.Forms.ToolStripButton();
            this.toolDetail = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCustomerDetail = new System.Windows.Forms.ToolStripButton();
            this.toolDial = new System.Windows.Forms.ToolStripButton();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolPrev = new System.Windows.Forms.ToolStripButton();
            this.toolNext = new System.Windows.Forms.ToolStripButton();
            this.toolEnd = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.searchButton = new System.Windows.Forms.Button();
            this.searchBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_MobileRecvSms)).BeginInit();
            this.contextMenuStrip_MobileRecvSms.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_MobileRecvSms
            // 
            this.dataGridView_MobileRecvSms.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dataGridView_MobileRecvSms.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.dataGridView_MobileRecvSms.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dataGridView_MobileRecvSms.ColumnHeadersHeight = 27;
            this.dataGridView_MobileRecvSms.ContextMenuStrip = this.contextMenuStrip_MobileRecvSms;
            this.dataGridView_MobileRecvSms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_MobileRecvSms.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_MobileRecvSms.Name = "dataGridView_MobileRecvSms";
            this.dataGridView_MobileRecvSms.RowHeadersWidth = 25;
            rowsCellStyle.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            rowsCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_MobileRecvSms.RowsDefaultCellStyle = rowsCellStyle;
            this.dataGridView_MobileRecvSms.RowTemplate.Height = 23;
            this.dataGridView_MobileRecvSms.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_MobileRecvSms.Size = new System.Drawing.Size(643, 249);
            this.dataGridView_MobileRecvSms.TabIndex = 0;
            this.dataGridView_MobileRecvSms.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_MobileRecvSms_CellMouseDown);
            this.dataGridView_MobileRecvSms.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_MobileRecvSms_DataBindingComplete);
            this.dataGridView_MobileRecvSms.DoubleClick += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // contextMenuStrip_MobileRecvSms
            // 
            this.contextMenuStrip_MobileRecvSms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddToolStripMenuItem,
            this.DeleteToolStripMenuItem,
            this.ToolBatDelete,
            this.DetailToolStripMenuItem,
            this.ToolStripMenuItemReturn,
            this.ToolStripMenuItemCustomerDetail,
            this.ToolStripMenuItemDial});
            this.contextMenuStrip_MobileRecvSms.Name = "contextMenuStrip_MobileRecvSms";
            this.contextMenuStrip_MobileRecvSms.Size = new System.Drawing.Size(125, 158);
            // 
            // AddToolStripMenuItem
            // 
            this.AddToolStripMenuItem.Name = "AddToolStripMenuItem";
            this.AddToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.AddToolStripMenuItem.Text = "新建";
            this.AddToolStripMenuItem.Click += new System.EventHandler(this.toolNew_Click);
            // 
            // DeleteToolStripMenuItem
            // 
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.DeleteToolStripMenuItem.Text = "删除";
            this.DeleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // ToolBatDelete
            // 
            this.ToolBatDelete.Name = "ToolBatDelete";
            this.ToolBatDelete.Size = new System.Drawing.Size(124, 22);
            this.ToolBatDelete.Text = "批量删除";
            this.ToolBatDelete.Click += new System.EventHandler(this.ToolBatDelete_Click);
            // 
            // DetailToolStripMenuItem
            // 
            this.DetailToolStripMenuItem.Name = "DetailToolStripMenuItem";
            this.DetailToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.DetailToolStripMenuItem.Text = "短信详情";
            this.DetailToolStripMenuItem.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // ToolStripMenuItemReturn
            // 
            this.ToolStripMenuItemReturn.Name = "ToolStripMenuItemReturn";
            this.ToolStripMenuItemReturn.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuItemReturn.Text = "回复";
            this.ToolStripMenuItemReturn.Click += new System.EventHandler(this.toolStripLabelReturn_Click);
            // 
            // ToolStripMenuItemCustomerDetail
            // 
            this.ToolStripMenuItemCustomerDetail.Name = "ToolStripMenuItemCustomerDetail";
            this.ToolStripMenuItemCustomerDetail.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuItemCustomerDetail.Text = "客户详情";
            this.ToolStripMenuItemCustomerDetail.Click += new System.EventHandler(this.toolStripLabelCustomerDetail_Click);
            // 
            // ToolStripMenuItemDial
            // 
            this.ToolStripMenuItemDial.Name = "ToolStripMenuItemDial";
            this.ToolStripMenuItemDial.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuItemDial.Text = "回拨";
            this.ToolStripMenuItemDial.Click += new System.EventHandler(this.toolDial_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.White;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolTotalCount,
            this.toolStripSeparator3,
            this.toolTotalPage,
            this.toolStripSeparator2,
            this.toolNew,
            this.toolDelete,
            this.toolDeleteMore,
            this.toolStripButtonReturn,
            this.toolDetail,
            this.toolStripButtonCustomerDetail,
            this.toolDial,
            this.toolRefresh,
            this.toolStripSeparator1,
            this.toolPrev,
            this.toolNext,
            this.toolEnd});
            this.toolStrip1.Location = new System.Drawing.Point(0, 308);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(643, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolTotalCount
            // 
            this.toolTotalCount.Name = "toolTotalCount";
            this.toolTotalCount.Size = new System.Drawing.Size(83, 22);
            this.toolTotalCount.Text = "record count";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolTotalPage
            // 
            this.toolTotalPage.Name = "toolTotalPage";
            this.toolTotalPage.Size = new System.Drawing.Size(38, 22);
            this.toolTotalPage.Text = "page";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolNew
            // 
            this.toolNew.Name = "toolNew";
            this.toolNew.Size = new System.Drawing.Size(36, 22);
            this.toolNew.Text = "新建";
            this.toolNew.Click += new System.EventHandler(this.toolNew_Click);
            // 
            // toolDelete
            // 
            this.toolDelete.Name = "toolDelete";
            this.toolDelete.Size = new System.Drawing.Size(36, 22);
            this.toolDelete.Text = "删除";
            this.toolDelete.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // toolDeleteMore
            // 
            this.toolDeleteMore.Name = "toolDeleteMore";
            this.toolDeleteMore.Size = new System.Drawing.Size(60, 22);
            this.toolDeleteMore.Text = "批量删除";
            this.toolDeleteMore.Click += new System.EventHandler(this.ToolBatDelete_Click);
            // 
            // toolStripButtonReturn
            // 
            this.toolStripButtonReturn.Name = "toolStripButtonReturn";
            this.toolStripButtonReturn.Size = new System.Drawing.Size(36, 22);
            this.toolStripButtonReturn.Text = "回复";
            this.toolStripButtonReturn.Click += new System.EventHandler(this.toolStripLabelReturn_Click);
            // 
            // toolDetail
            // 
            this.toolDetail.Name = "toolDetail";
            this.toolDetail.Size = new System.Drawing.Size(60, 22);
            this.toolDetail.Text = "短信详情";
            this.toolDetail.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // toolStripButtonCustomerDetail
            // 
            this.toolStripButtonCustomerDetail.Name = "toolStripButtonCustomerDetail";
            this.toolStripButtonCustomerDetail.Size = new System.Drawing.Size(60, 22);
            this.toolStripButtonCustomerDetail.Text = "客户详情";
            this.toolStripButtonCustomerDetail.Click += new System.EventHandler(this.toolStripLabelCustomerDetail_Click);
            // 
            // toolDial
            // 
            this.toolDial.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolDial.Image = ((System.Drawing.Image)(resources.GetObject("toolDial.Image")));
            this.toolDial.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDial.Name = "toolDial";
            this.toolDial.Size = new System.Drawing.Size(36, 22);
            this.toolDial.Text = "回拨";
            this.toolDial.Click += new System.EventHandler(this.toolDial_Click);
            // 
            // toolRefresh
            // 
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Size = new System.Drawing.Size(36, 22);
            this.toolRefresh.Text = "刷新";
            this.toolRefresh.Click += new System.EventHandler(this.toolRefresh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolPrev
            // 
            this.toolPrev.Name = "toolPrev";
            this.toolPrev.Size = new System.Drawing.Size(36, 22);
            this.toolPrev.Text = "上页";
            this.toolPrev.Click += new System.EventHandler(this.toolPrev_Click);
            // 
            // toolNext
            // 
            this.toolNext.Name = "toolNext";
            this.toolNext.Size = new System.Drawing.Size(36, 22);
            this.toolNext.Text = "下页";
            this.toolNext.Click += new System.EventHandler(this.toolNext_Click);
            // 
            // toolEnd
            // 
            this.toolEnd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolEnd.Image = ((System.Drawing.Image)(resources.GetObject("toolEnd.Image")));
            this.toolEnd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolEnd.Name = "toolEnd";
            this.toolEnd.Size = new System.Drawing.Size(36, 22);
            this.toolEnd.Text = "末页";
            this.toolEnd.Click += new System.EventHandler(this.toolEnd_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.searchButton);
            this.panel1.Controls.Add(this.searchBox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(643, 59);
            this.panel1.TabIndex = 3;
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.searchButton.Location = new System.Drawing.Point(291, 19);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 2;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // searchBox
            // 
            this.searchBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchBox.Location = new System.Drawing.Point(103, 20);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(175, 21);
            this.searchBox.TabIndex = 1;
            this.searchBox.WordWrap = false;
            this.searchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "短信关键词：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView_MobileRecvSms);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 59);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(643, 249);
            this.panel2.TabIndex = 4;
            // 
            // MobileMyRecvSmsListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(643, 333);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MobileMyRecvSmsListForm";
            this.Text = "MobileRecvSms List";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_MobileRecvSms)).EndInit();
            this.contextMenuStrip_MobileRecvSms.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dataGridView_MobileRecvSms;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolPrev;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.TextBox searchBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripButton toolNew;
        private System.Windows.Forms.ToolStripButton toolDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolNext;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_MobileRecvSms;
        private System.Windows.Forms.ToolStripMenuItem AddToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolTotalCount;
        private System.Windows.Forms.ToolStripLabel toolTotalPage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem ToolBatDelete;
        private System.Windows.Forms.ToolStripButton toolDeleteMore;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.ToolStripButton toolDetail;
        private System.Windows.Forms.ToolStripMenuItem DetailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemReturn;
        private System.Windows.Forms.ToolStripButton toolStripButtonReturn;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCustomerDetail;
        private System.Windows.Forms.ToolStripButton toolStripButtonCustomerDetail;
        private System.Windows.Forms.ToolStripButton toolEnd;
        private System.Windows.Forms.ToolStripButton toolDial;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDial;
    }
}
