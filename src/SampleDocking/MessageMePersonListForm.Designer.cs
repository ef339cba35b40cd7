namespace SampleDocking
{
    partial class MessageMePersonListForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageMePersonListForm));
            this.dataGridView_Message = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip_Message = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DetailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Customer = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemWeChat = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_history = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemOutputMsg = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolTotalCount = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTotalPage = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolDetail = new System.Windows.Forms.ToolStripButton();
            this.toolDownload = new System.Windows.Forms.ToolStripButton();
            this.toolCustomer = new System.Windows.Forms.ToolStripButton();
            this.toolWeChat = new System.Windows.Forms.ToolStripButton();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolPrev = new System.Windows.Forms.ToolStripButton();
            this.toolNext = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBox_page = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBox_Number = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBoxDirects = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxStatus = new System.Windows.Forms.ComboBox();
            this.dateTimeBegin = new System.Windows.Forms.DateTimePicker();
            this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.searchButton = new System.Windows.Forms.Button();
            this.textBoxOwnerWx = new System.Windows.Forms.TextBox();
            this.textBoxCustomerWx = new System.Windows.Forms.TextBox();
            this.searchBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Message)).BeginInit();
            this.contextMenuStrip_Message.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_Message
            // 
            this.dataGridView_Message.AllowUserToAddRows = false;
            this.dataGridView_Message.AllowUserToDeleteRows = false;
            this.dataGridView_Message.AllowUserToOrderColumns = true;
            this.dataGridView_Message.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.dataGridView_Message.ColumnHeadersHeight = 27;
            this.dataGridView_Message.ContextMenuStrip = this.contextMenuStrip_Message;
            this.dataGridView_Message.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_Message.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_Message.Name = "dataGridView_Message";
            this.dataGridView_Message.ReadOnly = true;
            this.dataGridView_Message.RowHeadersWidth = 25;
            this.dataGridView_Message.RowTemplate.Height = 23;
            this.dataGridView_Message.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Message.Size = new System.Drawing.Size(896, 226);
            this.dataGridView_Message.TabIndex = 0;
            this.dataGridView_Message.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_Message_DataBindingComplete);
            this.dataGridView_Message.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView_Message_RowPostPaint);
            this.dataGridView_Message.DoubleClick += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // contextMenuStrip_Message
            // 
            this.contextMenuStrip_Message.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DetailToolStripMenuItem,
            this.DownToolStripMenuItem,
            this.ToolStripMenuItem_Customer,
            this.ToolStripMenuItemWeChat,
            this.ToolStripMenuItem_history,
            this.ToolStripMenuItemOutputMsg});
            this.contextMenuStrip_Message.Name = "contextMenuStrip_Message";
            this.contextMenuStrip_Message.Size = new System.Drawing.Size(149, 136);
            // 
            // DetailToolStripMenuItem
            // 
            this.DetailToolStripMenuItem.Name = "DetailToolStripMenuItem";
            this.DetailToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.DetailToolStripMenuItem.Text = "详情";
            this.DetailToolStripMenuItem.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // DownToolStripMenuItem
            // 
            this.DownToolStripMenuItem.Name = "DownToolStripMenuItem";
            this.DownToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.DownToolStripMenuItem.Text = "下载";
            this.DownToolStripMenuItem.Click += new System.EventHandler(this.DownToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem_Customer
            // 
            this.ToolStripMenuItem_Customer.Name = "ToolStripMenuItem_Customer";
            this.ToolStripMenuItem_Customer.Size = new System.Drawing.Size(148, 22);
            this.ToolStripMenuItem_Customer.Text = "客户详情";
            this.ToolStripMenuItem_Customer.Click += new System.EventHandler(this.ToolStripMenuItem_Customer_Click);
            // 
            // ToolStripMenuItemWeChat
            // 
            this.ToolStripMenuItemWeChat.Name = "ToolStripMenuItemWeChat";
            this.ToolStripMenuItemWeChat.Size = new System.Drawing.Size(148, 22);
            this.ToolStripMenuItemWeChat.Text = "发微信";
            this.ToolStripMenuItemWeChat.Click += new System.EventHandler(this.toolWeChat_Click);
            // 
            // ToolStripMenuItem_history
            // 
            this.ToolStripMenuItem_history.Name = "ToolStripMenuItem_history";
            this.ToolStripMenuItem_history.Size = new System.Drawing.Size(148, 22);
            this.ToolStripMenuItem_history.Text = "更多历史记录";
            this.ToolStripMenuItem_history.Click += new System.EventHandler(this.ToolStripMenuItem_history_Click);
            // 
            // ToolStripMenuItemOutputMsg
            // 
            this.ToolStripMenuItemOutputMsg.Name = "ToolStripMenuItemOutputMsg";
            this.ToolStripMenuItemOutputMsg.Size = new System.Drawing.Size(148, 22);
            this.ToolStripMenuItemOutputMsg.Text = "导出聊天内容";
            this.ToolStripMenuItemOutputMsg.Click += new System.EventHandler(this.ToolStripMenuItemOutputMsg_Click);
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
            this.toolDownload,
            this.toolCustomer,
            this.toolWeChat,
            this.toolRefresh,
            this.toolStripSeparator1,
            this.toolPrev,
            this.toolNext,
            this.toolStripLabel1,
            this.toolStripTextBox_page,
            this.toolStripLabel2,
            this.toolStripTextBox_Number,
            this.toolStripLabel3});
            this.toolStrip1.Location = new System.Drawing.Point(0, 308);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(896, 25);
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
            this.toolDetail.Size = new System.Drawing.Size(36, 22);
            this.toolDetail.Text = "详情";
            this.toolDetail.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // toolDownload
            // 
            this.toolDownload.Name = "toolDownload";
            this.toolDownload.Size = new System.Drawing.Size(36, 22);
            this.toolDownload.Text = "下载";
            this.toolDownload.Click += new System.EventHandler(this.DownToolStripMenuItem_Click);
            // 
            // toolCustomer
            // 
            this.toolCustomer.Name = "toolCustomer";
            this.toolCustomer.Size = new System.Drawing.Size(60, 22);
            this.toolCustomer.Text = "客户信息";
            this.toolCustomer.Click += new System.EventHandler(this.ToolStripMenuItem_Customer_Click);
            // 
            // toolWeChat
            // 
            this.toolWeChat.Name = "toolWeChat";
            this.toolWeChat.Size = new System.Drawing.Size(48, 22);
            this.toolWeChat.Text = "发微信";
            this.toolWeChat.Click += new System.EventHandler(this.toolWeChat_Click);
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
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(20, 22);
            this.toolStripLabel1.Text = "第";
            // 
            // toolStripTextBox_page
            // 
            this.toolStripTextBox_page.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripTextBox_page.Name = "toolStripTextBox_page";
            this.toolStripTextBox_page.Size = new System.Drawing.Size(25, 25);
            this.toolStripTextBox_page.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBox_page_KeyDown);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(20, 22);
            this.toolStripLabel2.Text = "页";
            // 
            // toolStripTextBox_Number
            // 
            this.toolStripTextBox_Number.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripTextBox_Number.Name = "toolStripTextBox_Number";
            this.toolStripTextBox_Number.Size = new System.Drawing.Size(30, 25);
            this.toolStripTextBox_Number.TextChanged += new System.EventHandler(this.toolStripTextBox_Number_TextChanged);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(37, 22);
            this.toolStripLabel3.Text = "条/页";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.panel1.Controls.Add(this.comboBoxDirects);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.comboBoxType);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.comboBoxStatus);
            this.panel1.Controls.Add(this.dateTimeBegin);
            this.panel1.Controls.Add(this.dateTimeEnd);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.searchButton);
            this.panel1.Controls.Add(this.textBoxOwnerWx);
            this.panel1.Controls.Add(this.textBoxCustomerWx);
            this.panel1.Controls.Add(this.searchBox);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(896, 82);
            this.panel1.TabIndex = 3;
            // 
            // comboBoxDirects
            // 
            this.comboBoxDirects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDirects.FormattingEnabled = true;
            this.comboBoxDirects.Location = new System.Drawing.Point(581, 46);
            this.comboBoxDirects.Name = "comboBoxDirects";
            this.comboBoxDirects.Size = new System.Drawing.Size(93, 20);
            this.comboBoxDirects.TabIndex = 8;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(518, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "消息方向：";
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Location = new System.Drawing.Point(581, 16);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(93, 20);
            this.comboBoxType.TabIndex = 4;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(518, 20);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "消息状态：";
            // 
            // comboBoxStatus
            // 
            this.comboBoxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStatus.FormattingEnabled = true;
            this.comboBoxStatus.Location = new System.Drawing.Point(241, 46);
            this.comboBoxStatus.Name = "comboBoxStatus";
            this.comboBoxStatus.Size = new System.Drawing.Size(93, 20);
            this.comboBoxStatus.TabIndex = 6;
            // 
            // dateTimeBegin
            // 
            this.dateTimeBegin.Checked = false;
            this.dateTimeBegin.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeBegin.Location = new System.Drawing.Point(375, 16);
            this.dateTimeBegin.Name = "dateTimeBegin";
            this.dateTimeBegin.Size = new System.Drawing.Size(141, 21);
            this.dateTimeBegin.TabIndex = 3;
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeEnd.Location = new System.Drawing.Point(375, 46);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new System.Drawing.Size(141, 21);
            this.dateTimeEnd.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(339, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "时间：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(352, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "到：";
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.searchButton.Location = new System.Drawing.Point(692, 15);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 9;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // textBoxOwnerWx
            // 
            this.textBoxOwnerWx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxOwnerWx.Location = new System.Drawing.Point(84, 46);
            this.textBoxOwnerWx.Name = "textBoxOwnerWx";
            this.textBoxOwnerWx.Size = new System.Drawing.Size(91, 21);
            this.textBoxOwnerWx.TabIndex = 5;
            this.textBoxOwnerWx.WordWrap = false;
            this.textBoxOwnerWx.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // textBoxCustomerWx
            // 
            this.textBoxCustomerWx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxCustomerWx.Location = new System.Drawing.Point(256, 16);
            this.textBoxCustomerWx.Name = "textBoxCustomerWx";
            this.textBoxCustomerWx.Size = new System.Drawing.Size(77, 21);
            this.textBoxCustomerWx.TabIndex = 2;
            this.textBoxCustomerWx.WordWrap = false;
            this.textBoxCustomerWx.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // searchBox
            // 
            this.searchBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchBox.Location = new System.Drawing.Point(84, 16);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(91, 21);
            this.searchBox.TabIndex = 1;
            this.searchBox.WordWrap = false;
            this.searchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "员工微信：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(178, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "客户ID/微信：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "聊天内容：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(178, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "消息分类：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView_Message);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 82);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(896, 226);
            this.panel2.TabIndex = 4;
            // 
            // MessageMePersonListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(896, 333);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MessageMePersonListForm";
            this.Text = "Message List";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Message)).EndInit();
            this.contextMenuStrip_Message.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dataGridView_Message;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolPrev;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.TextBox searchBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolNext;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Message;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolTotalCount;
        private System.Windows.Forms.ToolStripLabel toolTotalPage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.ToolStripButton toolDetail;
        private System.Windows.Forms.ToolStripMenuItem DetailToolStripMenuItem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxCustomerWx;
        private System.Windows.Forms.DateTimePicker dateTimeBegin;
        private System.Windows.Forms.DateTimePicker dateTimeEnd;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxOwnerWx;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Customer;
        private System.Windows.Forms.ComboBox comboBoxStatus;
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox_page;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox_Number;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripMenuItem DownToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemWeChat;
        private System.Windows.Forms.ToolStripButton toolDownload;
        private System.Windows.Forms.ToolStripButton toolCustomer;
        private System.Windows.Forms.ToolStripButton toolWeChat;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxDirects;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_history;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemOutputMsg;
    }
}
