namespace SampleDocking
{
    partial class CustomerToMeShareListForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerToMeShareListForm));
            this.dataGridView_CustomerShare = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip_CustomerShare = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DetailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemShare = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSendSms = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolTotalCount = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTotalPage = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolDetail = new System.Windows.Forms.ToolStripButton();
            this.toolDelete = new System.Windows.Forms.ToolStripButton();
            this.toolShare = new System.Windows.Forms.ToolStripButton();
            this.toolSendSms = new System.Windows.Forms.ToolStripButton();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolPrev = new System.Windows.Forms.ToolStripButton();
            this.toolNext = new System.Windows.Forms.ToolStripButton();
            this.toolEnd = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBox_page = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel_go = new System.Windows.Forms.ToolStripLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxTelephone = new System.Windows.Forms.TextBox();
            this.comboBoxStatus = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.searchButton = new System.Windows.Forms.Button();
            this.searchBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_CustomerShare)).BeginInit();
            this.contextMenuStrip_CustomerShare.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_CustomerShare
            // 
            this.dataGridView_CustomerShare.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.dataGridView_CustomerShare.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dataGridView_CustomerShare.ColumnHeadersHeight = 27;
            this.dataGridView_CustomerShare.ContextMenuStrip = this.contextMenuStrip_CustomerShare;
            this.dataGridView_CustomerShare.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_CustomerShare.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_CustomerShare.Name = "dataGridView_CustomerShare";
            this.dataGridView_CustomerShare.ReadOnly = true;
            this.dataGridView_CustomerShare.RowHeadersWidth = 25;
            rowsCellStyle.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            rowsCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_CustomerShare.RowsDefaultCellStyle = rowsCellStyle;
            this.dataGridView_CustomerShare.RowTemplate.Height = 23;
            this.dataGridView_CustomerShare.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_CustomerShare.Size = new System.Drawing.Size(656, 249);
            this.dataGridView_CustomerShare.TabIndex = 0;
            this.dataGridView_CustomerShare.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CustomerShare_CellMouseDown);
            this.dataGridView_CustomerShare.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_CustomerShare_DataBindingComplete);
            this.dataGridView_CustomerShare.DoubleClick += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // contextMenuStrip_CustomerShare
            // 
            this.contextMenuStrip_CustomerShare.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DetailToolStripMenuItem,
            this.DeleteToolStripMenuItem,
            this.ToolStripMenuItemShare,
            this.ToolStripSendSms});
            this.contextMenuStrip_CustomerShare.Name = "contextMenuStrip_CustomerShare";
            this.contextMenuStrip_CustomerShare.Size = new System.Drawing.Size(161, 92);
            // 
            // DetailToolStripMenuItem
            // 
            this.DetailToolStripMenuItem.Name = "DetailToolStripMenuItem";
            this.DetailToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.DetailToolStripMenuItem.Text = "客户详情";
            this.DetailToolStripMenuItem.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // DeleteToolStripMenuItem
            // 
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.DeleteToolStripMenuItem.Text = "退回共享";
            this.DeleteToolStripMenuItem.Click += new System.EventHandler(this.toolDelete_Click);
            // 
            // ToolStripMenuItemShare
            // 
            this.ToolStripMenuItemShare.Name = "ToolStripMenuItemShare";
            this.ToolStripMenuItemShare.Size = new System.Drawing.Size(160, 22);
            this.ToolStripMenuItemShare.Text = "再次共享";
            this.ToolStripMenuItemShare.Click += new System.EventHandler(this.toolShare_Click);
            // 
            // ToolStripSendSms
            // 
            this.ToolStripSendSms.Name = "ToolStripSendSms";
            this.ToolStripSendSms.Size = new System.Drawing.Size(160, 22);
            this.ToolStripSendSms.Text = "发信息给归属人";
            this.ToolStripSendSms.Click += new System.EventHandler(this.toolSendSms_Click);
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
            this.toolDetail,
            this.toolDelete,
            this.toolShare,
            this.toolSendSms,
            this.toolRefresh,
            this.toolStripSeparator1,
            this.toolPrev,
            this.toolNext,
            this.toolEnd,
            this.toolStripLabel2,
            this.toolStripTextBox_page,
            this.toolStripLabel3,
            this.toolStripLabel_go});
            this.toolStrip1.Location = new System.Drawing.Point(0, 308);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(656, 25);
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
            // toolDetail
            // 
            this.toolDetail.Name = "toolDetail";
            this.toolDetail.Size = new System.Drawing.Size(60, 22);
            this.toolDetail.Text = "客户详情";
            this.toolDetail.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // toolDelete
            // 
            this.toolDelete.Name = "toolDelete";
            this.toolDelete.Size = new System.Drawing.Size(60, 22);
            this.toolDelete.Text = "退回共享";
            this.toolDelete.Click += new System.EventHandler(this.toolDelete_Click);
            // 
            // toolShare
            // 
            this.toolShare.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolShare.Image = ((System.Drawing.Image)(resources.GetObject("toolShare.Image")));
            this.toolShare.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolShare.Name = "toolShare";
            this.toolShare.Size = new System.Drawing.Size(60, 22);
            this.toolShare.Text = "再次共享";
            this.toolShare.Click += new System.EventHandler(this.toolShare_Click);
            // 
            // toolSendSms
            // 
            this.toolSendSms.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolSendSms.Image = ((System.Drawing.Image)(resources.GetObject("toolSendSms.Image")));
            this.toolSendSms.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSendSms.Name = "toolSendSms";
            this.toolSendSms.Size = new System.Drawing.Size(96, 22);
            this.toolSendSms.Text = "发信息给归属人";
            this.toolSendSms.Click += new System.EventHandler(this.toolSendSms_Click);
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
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(20, 22);
            this.toolStripLabel2.Text = "第";
            // 
            // toolStripTextBox_page
            // 
            this.toolStripTextBox_page.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripTextBox_page.Name = "toolStripTextBox_page";
            this.toolStripTextBox_page.Size = new System.Drawing.Size(20, 25);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(20, 22);
            this.toolStripLabel3.Text = "页";
            // 
            // toolStripLabel_go
            // 
            this.toolStripLabel_go.Name = "toolStripLabel_go";
            this.toolStripLabel_go.Size = new System.Drawing.Size(27, 22);
            this.toolStripLabel_go.Text = "GO";
            this.toolStripLabel_go.Click += new System.EventHandler(this.toolStripLabel_go_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.panel1.Controls.Add(this.textBoxTelephone);
            this.panel1.Controls.Add(this.comboBoxStatus);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.searchButton);
            this.panel1.Controls.Add(this.searchBox);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(656, 59);
            this.panel1.TabIndex = 3;
            // 
            // textBoxTelephone
            // 
            this.textBoxTelephone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxTelephone.Location = new System.Drawing.Point(202, 20);
            this.textBoxTelephone.Name = "textBoxTelephone";
            this.textBoxTelephone.Size = new System.Drawing.Size(84, 21);
            this.textBoxTelephone.TabIndex = 2;
            this.textBoxTelephone.WordWrap = false;
            // 
            // comboBoxStatus
            // 
            this.comboBoxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStatus.FormattingEnabled = true;
            this.comboBoxStatus.Location = new System.Drawing.Point(329, 20);
            this.comboBoxStatus.Name = "comboBoxStatus";
            this.comboBoxStatus.Size = new System.Drawing.Size(94, 20);
            this.comboBoxStatus.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(292, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "状态：";
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.searchButton.Location = new System.Drawing.Point(431, 19);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 4;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // searchBox
            // 
            this.searchBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchBox.Location = new System.Drawing.Point(73, 20);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(84, 21);
            this.searchBox.TabIndex = 1;
            this.searchBox.WordWrap = false;
            this.searchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(164, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "电话：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "客户名：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView_CustomerShare);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 59);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(656, 249);
            this.panel2.TabIndex = 4;
            // 
            // CustomerToMeShareListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(656, 333);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CustomerToMeShareListForm";
            this.Text = "CustomerShare List";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_CustomerShare)).EndInit();
            this.contextMenuStrip_CustomerShare.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dataGridView_CustomerShare;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolPrev;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.TextBox searchBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_CustomerShare;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolTotalCount;
        private System.Windows.Forms.ToolStripLabel toolTotalPage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.ToolStripButton toolDetail;
        private System.Windows.Forms.ToolStripMenuItem DetailToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolNext;
        private System.Windows.Forms.ToolStripButton toolEnd;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox_page;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel_go;
        private System.Windows.Forms.ToolStripButton toolDelete;
        private System.Windows.Forms.ToolStripMenuItem DeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolShare;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemShare;
        private System.Windows.Forms.ToolStripMenuItem ToolStripSendSms;
        private System.Windows.Forms.ToolStripButton toolSendSms;
        private System.Windows.Forms.ComboBox comboBoxStatus;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxTelephone;
    }
}
