namespace SampleDocking
{
    partial class CustomerTalkbackMyGroupListForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerTalkbackMyGroupListForm));
            this.dataGridView_CustomerTalkback = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip_CustomerTalkback = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemNewTalk = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCustomerDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolTotalCount = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTotalPage = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolDetail = new System.Windows.Forms.ToolStripButton();
            this.toolCustomerDetail = new System.Windows.Forms.ToolStripButton();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolPrev = new System.Windows.Forms.ToolStripButton();
            this.toolNext = new System.Windows.Forms.ToolStripButton();
            this.toolEnd = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBoxGroupList = new System.Windows.Forms.ComboBox();
            this.comboBoxUserId = new System.Windows.Forms.ComboBox();
            this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimeBegin = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.searchButton = new System.Windows.Forms.Button();
            this.searchBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_CustomerTalkback)).BeginInit();
            this.contextMenuStrip_CustomerTalkback.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_CustomerTalkback
            // 
            this.dataGridView_CustomerTalkback.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dataGridView_CustomerTalkback.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.dataGridView_CustomerTalkback.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dataGridView_CustomerTalkback.ColumnHeadersHeight = 27;
            this.dataGridView_CustomerTalkback.ContextMenuStrip = this.contextMenuStrip_CustomerTalkback;
            this.dataGridView_CustomerTalkback.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_CustomerTalkback.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_CustomerTalkback.Name = "dataGridView_CustomerTalkback";
            this.dataGridView_CustomerTalkback.ReadOnly = true;
            this.dataGridView_CustomerTalkback.RowHeadersWidth = 25;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_CustomerTalkback.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_CustomerTalkback.RowTemplate.Height = 23;
            this.dataGridView_CustomerTalkback.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_CustomerTalkback.Size = new System.Drawing.Size(825, 249);
            this.dataGridView_CustomerTalkback.TabIndex = 9;
            this.dataGridView_CustomerTalkback.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CustomerTalkback_CellMouseDown);
            this.dataGridView_CustomerTalkback.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_CustomerTalkback_DataBindingComplete);
            this.dataGridView_CustomerTalkback.DoubleClick += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // contextMenuStrip_CustomerTalkback
            // 
            this.contextMenuStrip_CustomerTalkback.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuDetail,
            this.ToolStripMenuItemNewTalk,
            this.ToolStripMenuItemCustomerDetail});
            this.contextMenuStrip_CustomerTalkback.Name = "contextMenuStrip_CustomerTalkback";
            this.contextMenuStrip_CustomerTalkback.Size = new System.Drawing.Size(125, 70);
            // 
            // ToolStripMenuDetail
            // 
            this.ToolStripMenuDetail.Name = "ToolStripMenuDetail";
            this.ToolStripMenuDetail.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuDetail.Text = "回访详情";
            this.ToolStripMenuDetail.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // ToolStripMenuItemNewTalk
            // 
            this.ToolStripMenuItemNewTalk.Name = "ToolStripMenuItemNewTalk";
            this.ToolStripMenuItemNewTalk.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuItemNewTalk.Text = "新建回访";
            this.ToolStripMenuItemNewTalk.Click += new System.EventHandler(this.toolNew_Click);
            // 
            // ToolStripMenuItemCustomerDetail
            // 
            this.ToolStripMenuItemCustomerDetail.Name = "ToolStripMenuItemCustomerDetail";
            this.ToolStripMenuItemCustomerDetail.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuItemCustomerDetail.Text = "客户详情";
            this.ToolStripMenuItemCustomerDetail.Click += new System.EventHandler(this.toolCustomerDetail_Click);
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
            this.toolStripButtonNew,
            this.toolDetail,
            this.toolCustomerDetail,
            this.toolRefresh,
            this.toolStripSeparator1,
            this.toolPrev,
            this.toolNext,
            this.toolEnd});
            this.toolStrip1.Location = new System.Drawing.Point(0, 308);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(825, 25);
            this.toolStrip1.TabIndex = 10;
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
            // toolStripButtonNew
            // 
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.Size = new System.Drawing.Size(60, 22);
            this.toolStripButtonNew.Text = "新建回访";
            this.toolStripButtonNew.Click += new System.EventHandler(this.toolNew_Click);
            // 
            // toolDetail
            // 
            this.toolDetail.Name = "toolDetail";
            this.toolDetail.Size = new System.Drawing.Size(60, 22);
            this.toolDetail.Text = "回访详情";
            this.toolDetail.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // toolCustomerDetail
            // 
            this.toolCustomerDetail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolCustomerDetail.Image = ((System.Drawing.Image)(resources.GetObject("toolCustomerDetail.Image")));
            this.toolCustomerDetail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolCustomerDetail.Name = "toolCustomerDetail";
            this.toolCustomerDetail.Size = new System.Drawing.Size(60, 22);
            this.toolCustomerDetail.Text = "客户详情";
            this.toolCustomerDetail.Click += new System.EventHandler(this.toolCustomerDetail_Click);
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
            this.panel1.Controls.Add(this.comboBoxGroupList);
            this.panel1.Controls.Add(this.comboBoxUserId);
            this.panel1.Controls.Add(this.dateTimeEnd);
            this.panel1.Controls.Add(this.dateTimeBegin);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.searchButton);
            this.panel1.Controls.Add(this.searchBox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(825, 59);
            this.panel1.TabIndex = 3;
            // 
            // comboBoxGroupList
            // 
            this.comboBoxGroupList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGroupList.FormattingEnabled = true;
            this.comboBoxGroupList.Location = new System.Drawing.Point(479, 20);
            this.comboBoxGroupList.Name = "comboBoxGroupList";
            this.comboBoxGroupList.Size = new System.Drawing.Size(108, 20);
            this.comboBoxGroupList.TabIndex = 4;
            this.comboBoxGroupList.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroupList_SelectedIndexChanged);
            // 
            // comboBoxUserId
            // 
            this.comboBoxUserId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserId.FormattingEnabled = true;
            this.comboBoxUserId.Location = new System.Drawing.Point(600, 20);
            this.comboBoxUserId.Name = "comboBoxUserId";
            this.comboBoxUserId.Size = new System.Drawing.Size(88, 20);
            this.comboBoxUserId.TabIndex = 5;
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.CustomFormat = "yyyy-MM-dd";
            this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeEnd.Location = new System.Drawing.Point(375, 20);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new System.Drawing.Size(90, 21);
            this.dateTimeEnd.TabIndex = 3;
            // 
            // dateTimeBegin
            // 
            this.dateTimeBegin.CustomFormat = "yyyy-MM-dd";
            this.dateTimeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeBegin.Location = new System.Drawing.Point(247, 20);
            this.dateTimeBegin.Name = "dateTimeBegin";
            this.dateTimeBegin.Size = new System.Drawing.Size(90, 21);
            this.dateTimeBegin.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(348, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "到：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(181, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "开始时间：";
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.searchButton.Location = new System.Drawing.Point(698, 19);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 6;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // searchBox
            // 
            this.searchBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchBox.Location = new System.Drawing.Point(95, 20);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(79, 21);
            this.searchBox.TabIndex = 1;
            this.searchBox.WordWrap = false;
            this.searchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "客户/内容：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView_CustomerTalkback);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 59);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(825, 249);
            this.panel2.TabIndex = 4;
            // 
            // CustomerTalkbackMyGroupListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(825, 333);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CustomerTalkbackMyGroupListForm";
            this.Tag = "64";
            this.Text = "CustomerTalkback List";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_CustomerTalkback)).EndInit();
            this.contextMenuStrip_CustomerTalkback.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dataGridView_CustomerTalkback;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolPrev;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.TextBox searchBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolNext;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_CustomerTalkback;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolTotalCount;
        private System.Windows.Forms.ToolStripLabel toolTotalPage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.ToolStripButton toolDetail;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuDetail;
        private System.Windows.Forms.DateTimePicker dateTimeEnd;
        private System.Windows.Forms.DateTimePicker dateTimeBegin;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemNewTalk;
        private System.Windows.Forms.ToolStripButton toolStripButtonNew;
        private System.Windows.Forms.ToolStripButton toolEnd;
        private System.Windows.Forms.ComboBox comboBoxUserId;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCustomerDetail;
        private System.Windows.Forms.ToolStripButton toolCustomerDetail;
        private System.Windows.Forms.ComboBox comboBoxGroupList;
    }
}
