namespace SampleDocking
{
    partial class HistoryStatusListForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoryStatusListForm));
            this.dataGridView_HistoryStatus = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip_HistoryStatus = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemAlloc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolTotalCount = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTotalPage = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolPrev = new System.Windows.Forms.ToolStripButton();
            this.toolNext = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBox_lastStatus = new System.Windows.Forms.CheckBox();
            this.comboBoxJOINVERSION = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimeBegin = new System.Windows.Forms.DateTimePicker();
            this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxPropertyId = new System.Windows.Forms.ComboBox();
            this.searchButton = new System.Windows.Forms.Button();
            this.searchBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_HistoryStatus)).BeginInit();
            this.contextMenuStrip_HistoryStatus.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_HistoryStatus
            // 
            this.dataGridView_HistoryStatus.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.dataGridView_HistoryStatus.ColumnHeadersHeight = 27;
            this.dataGridView_HistoryStatus.ContextMenuStrip = this.contextMenuStrip_HistoryStatus;
            this.dataGridView_HistoryStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_HistoryStatus.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_HistoryStatus.Name = "dataGridView_HistoryStatus";
            this.dataGridView_HistoryStatus.ReadOnly = true;
            this.dataGridView_HistoryStatus.RowHeadersWidth = 25;
            this.dataGridView_HistoryStatus.RowTemplate.Height = 23;
            this.dataGridView_HistoryStatus.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_HistoryStatus.Size = new System.Drawing.Size(996, 249);
            this.dataGridView_HistoryStatus.TabIndex = 0;
            this.dataGridView_HistoryStatus.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_HistoryStatus_DataBindingComplete);
            // 
            // contextMenuStrip_HistoryStatus
            // 
            this.contextMenuStrip_HistoryStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemAlloc});
            this.contextMenuStrip_HistoryStatus.Name = "contextMenuStrip_HistoryStatus";
            this.contextMenuStrip_HistoryStatus.Size = new System.Drawing.Size(101, 26);
            // 
            // ToolStripMenuItemAlloc
            // 
            this.ToolStripMenuItemAlloc.Name = "ToolStripMenuItemAlloc";
            this.ToolStripMenuItemAlloc.Size = new System.Drawing.Size(100, 22);
            this.ToolStripMenuItemAlloc.Text = "分配";
            this.ToolStripMenuItemAlloc.Click += new System.EventHandler(this.ToolStripMenuItemAlloc_Click);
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
            this.toolRefresh,
            this.toolStripSeparator1,
            this.toolPrev,
            this.toolNext});
            this.toolStrip1.Location = new System.Drawing.Point(0, 308);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(996, 25);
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
            this.toolPrev.Size = new System.Drawing.Size(48, 22);
            this.toolPrev.Text = "上一页";
            this.toolPrev.Click += new System.EventHandler(this.toolPrev_Click);
            // 
            // toolNext
            // 
            this.toolNext.Name = "toolNext";
            this.toolNext.Size = new System.Drawing.Size(48, 22);
            this.toolNext.Text = "下一页";
            this.toolNext.Click += new System.EventHandler(this.toolNext_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkBox_lastStatus);
            this.panel1.Controls.Add(this.comboBoxJOINVERSION);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.dateTimeBegin);
            this.panel1.Controls.Add(this.dateTimeEnd);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.comboBoxPropertyId);
            this.panel1.Controls.Add(this.searchButton);
            this.panel1.Controls.Add(this.searchBox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(996, 59);
            this.panel1.TabIndex = 3;
            // 
            // checkBox_lastStatus
            // 
            this.checkBox_lastStatus.AutoSize = true;
            this.checkBox_lastStatus.Location = new System.Drawing.Point(801, 19);
            this.checkBox_lastStatus.Name = "checkBox_lastStatus";
            this.checkBox_lastStatus.Size = new System.Drawing.Size(72, 16);
            this.checkBox_lastStatus.TabIndex = 10;
            this.checkBox_lastStatus.Text = "最后状态";
            this.checkBox_lastStatus.UseVisualStyleBackColor = true;
            // 
            // comboBoxJOINVERSION
            // 
            this.comboBoxJOINVERSION.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxJOINVERSION.FormattingEnabled = true;
            this.comboBoxJOINVERSION.Location = new System.Drawing.Point(401, 17);
            this.comboBoxJOINVERSION.Name = "comboBoxJOINVERSION";
            this.comboBoxJOINVERSION.Size = new System.Drawing.Size(98, 20);
            this.comboBoxJOINVERSION.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(511, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "操作时间：";
            // 
            // dateTimeBegin
            // 
            this.dateTimeBegin.CustomFormat = "yyyy-MM-dd";
            this.dateTimeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeBegin.Location = new System.Drawing.Point(578, 17);
            this.dateTimeBegin.Name = "dateTimeBegin";
            this.dateTimeBegin.Size = new System.Drawing.Size(90, 21);
            this.dateTimeBegin.TabIndex = 6;
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.CustomFormat = "yyyy-MM-dd";
            this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeEnd.Location = new System.Drawing.Point(698, 17);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new System.Drawing.Size(90, 21);
            this.dateTimeEnd.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(671, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "到：";
            // 
            // comboBoxPropertyId
            // 
            this.comboBoxPropertyId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPropertyId.FormattingEnabled = true;
            this.comboBoxPropertyId.Location = new System.Drawing.Point(294, 17);
            this.comboBoxPropertyId.Name = "comboBoxPropertyId";
            this.comboBoxPropertyId.Size = new System.Drawing.Size(97, 20);
            this.comboBoxPropertyId.TabIndex = 3;
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.Location = new System.Drawing.Point(880, 15);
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
            this.searchBox.Location = new System.Drawing.Point(199, 17);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(86, 21);
            this.searchBox.TabIndex = 1;
            this.searchBox.WordWrap = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(167, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "客户名称/电话/创建人/审核人";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView_HistoryStatus);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 59);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(996, 249);
            this.panel2.TabIndex = 4;
            // 
            // HistoryStatusListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(996, 333);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "HistoryStatusListForm";
            this.Text = "HistoryStatus List";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_HistoryStatus)).EndInit();
            this.contextMenuStrip_HistoryStatus.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView dataGridView_HistoryStatus;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolPrev;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.TextBox searchBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolNext;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_HistoryStatus;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolTotalCount;
        private System.Windows.Forms.ToolStripLabel toolTotalPage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemAlloc;
        private System.Windows.Forms.ComboBox comboBoxPropertyId;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimeBegin;
        private System.Windows.Forms.DateTimePicker dateTimeEnd;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxJOINVERSION;
        private System.Windows.Forms.CheckBox checkBox_lastStatus;
    }
}
