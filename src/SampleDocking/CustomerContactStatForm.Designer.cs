namespace SampleDocking
{
    partial class CustomerContactStatForm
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerContactStatForm));
            this.dataGridView_Customer = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip_Customer = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolTotalCount = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTotalPage = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonDetail = new System.Windows.Forms.ToolStripButton();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolPrev = new System.Windows.Forms.ToolStripButton();
            this.toolNext = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxCity = new System.Windows.Forms.ComboBox();
            this.comboBoxProvince = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxCustomerProperty = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.comboBoxGroup = new System.Windows.Forms.ComboBox();
            this.comboBoxUserId = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.linkLabelYear = new System.Windows.Forms.LinkLabel();
            this.linkLabelQuarter = new System.Windows.Forms.LinkLabel();
            this.linkLabelMonth = new System.Windows.Forms.LinkLabel();
            this.linkLabelWeek = new System.Windows.Forms.LinkLabel();
            this.comboBoxContactCondition = new System.Windows.Forms.ComboBox();
            this.comboBoxSortField = new System.Windows.Forms.ComboBox();
            this.comboBoxStatus = new System.Windows.Forms.ComboBox();
            this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimeBegin = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.searchButton = new System.Windows.Forms.Button();
            this.textBoxMoney = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Customer)).BeginInit();
            this.contextMenuStrip_Customer.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_Customer
            // 
            this.dataGridView_Customer.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.dataGridView_Customer.ColumnHeadersHeight = 27;
            this.dataGridView_Customer.ContextMenuStrip = this.contextMenuStrip_Customer;
            this.dataGridView_Customer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_Customer.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_Customer.Name = "dataGridView_Customer";
            this.dataGridView_Customer.ReadOnly = true;
            this.dataGridView_Customer.RowHeadersWidth = 25;
            this.dataGridView_Customer.RowTemplate.Height = 23;
            this.dataGridView_Customer.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Customer.Size = new System.Drawing.Size(805, 203);
            this.dataGridView_Customer.TabIndex = 17;
            this.dataGridView_Customer.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_Customer_CellMouseDown);
            this.dataGridView_Customer.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_Customer_DataBindingComplete);
            this.dataGridView_Customer.DoubleClick += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // contextMenuStrip_Customer
            // 
            this.contextMenuStrip_Customer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuDetail});
            this.contextMenuStrip_Customer.Name = "contextMenuStrip_Customer";
            this.contextMenuStrip_Customer.Size = new System.Drawing.Size(125, 26);
            // 
            // ToolStripMenuDetail
            // 
            this.ToolStripMenuDetail.Name = "ToolStripMenuDetail";
            this.ToolStripMenuDetail.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuDetail.Text = "客户详情";
            this.ToolStripMenuDetail.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolTotalCount,
            this.toolStripSeparator3,
            this.toolTotalPage,
            this.toolStripSeparator2,
            this.toolStripButtonDetail,
            this.toolRefresh,
            this.toolStripSeparator1,
            this.toolPrev,
            this.toolNext});
            this.toolStrip1.Location = new System.Drawing.Point(0, 308);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(805, 25);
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
            // toolStripButtonDetail
            // 
            this.toolStripButtonDetail.Name = "toolStripButtonDetail";
            this.toolStripButtonDetail.Size = new System.Drawing.Size(60, 22);
            this.toolStripButtonDetail.Text = "客户详情";
            this.toolStripButtonDetail.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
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
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.comboBoxCity);
            this.panel1.Controls.Add(this.comboBoxProvince);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.comboBoxCustomerProperty);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.comboBoxGroup);
            this.panel1.Controls.Add(this.comboBoxUserId);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.linkLabelYear);
            this.panel1.Controls.Add(this.linkLabelQuarter);
            this.panel1.Controls.Add(this.linkLabelMonth);
            this.panel1.Controls.Add(this.linkLabelWeek);
            this.panel1.Controls.Add(this.comboBoxContactCondition);
            this.panel1.Controls.Add(this.comboBoxSortField);
            this.panel1.Controls.Add(this.comboBoxStatus);
            this.panel1.Controls.Add(this.dateTimeEnd);
            this.panel1.Controls.Add(this.dateTimeBegin);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.searchButton);
            this.panel1.Controls.Add(this.textBoxMoney);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(805, 105);
            this.panel1.TabIndex = 3;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(386, 77);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 12);
            this.label12.TabIndex = 0;
            this.label12.Text = "排序：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(386, 47);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "状态：";
            // 
            // comboBoxCity
            // 
            this.comboBoxCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCity.FormattingEnabled = true;
            this.comboBoxCity.Location = new System.Drawing.Point(259, 43);
            this.comboBoxCity.Name = "comboBoxCity";
            this.comboBoxCity.Size = new System.Drawing.Size(90, 20);
            this.comboBoxCity.TabIndex = 6;
            // 
            // comboBoxProvince
            // 
            this.comboBoxProvince.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProvince.FormattingEnabled = true;
            this.comboBoxProvince.Location = new System.Drawing.Point(90, 43);
            this.comboBoxProvince.Name = "comboBoxProvince";
            this.comboBoxProvince.Size = new System.Drawing.Size(90, 20);
            this.comboBoxProvince.TabIndex = 5;
            this.comboBoxProvince.SelectedIndexChanged += new System.EventHandler(this.comboBoxProvince_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(193, 77);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "联系情况：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(193, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "所在城市：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(24, 47);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "所在省份：";
            // 
            // comboBoxCustomerProperty
            // 
            this.comboBoxCustomerProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCustomerProperty.FormattingEnabled = true;
            this.comboBoxCustomerProperty.Location = new System.Drawing.Point(599, 43);
            this.comboBoxCustomerProperty.Name = "comboBoxCustomerProperty";
            this.comboBoxCustomerProperty.Size = new System.Drawing.Size(88, 20);
            this.comboBoxCustomerProperty.TabIndex = 8;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(525, 47);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(71, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "阶段/类别：";
            // 
            // comboBoxGroup
            // 
            this.comboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGroup.FormattingEnabled = true;
            this.comboBoxGroup.Location = new System.Drawing.Point(429, 13);
            this.comboBoxGroup.Name = "comboBoxGroup";
            this.comboBoxGroup.Size = new System.Drawing.Size(88, 20);
            this.comboBoxGroup.TabIndex = 3;
            this.comboBoxGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroup_SelectedIndexChanged);
            // 
            // comboBoxUserId
            // 
            this.comboBoxUserId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserId.FormattingEnabled = true;
            this.comboBoxUserId.Location = new System.Drawing.Point(599, 13);
            this.comboBoxUserId.Name = "comboBoxUserId";
            this.comboBoxUserId.Size = new System.Drawing.Size(88, 20);
            this.comboBoxUserId.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(531, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "所属人员：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(362, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "所属部门：";
            // 
            // linkLabelYear
            // 
            this.linkLabelYear.AutoSize = true;
            this.linkLabelYear.Location = new System.Drawing.Point(746, 48);
            this.linkLabelYear.Name = "linkLabelYear";
            this.linkLabelYear.Size = new System.Drawing.Size(41, 12);
            this.linkLabelYear.TabIndex = 15;
            this.linkLabelYear.TabStop = true;
            this.linkLabelYear.Text = "本年度";
            this.linkLabelYear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelYear_LinkClicked);
            // 
            // linkLabelQuarter
            // 
            this.linkLabelQuarter.AutoSize = true;
            this.linkLabelQuarter.Location = new System.Drawing.Point(701, 47);
            this.linkLabelQuarter.Name = "linkLabelQuarter";
            this.linkLabelQuarter.Size = new System.Drawing.Size(41, 12);
            this.linkLabelQuarter.TabIndex = 14;
            this.linkLabelQuarter.TabStop = true;
            this.linkLabelQuarter.Text = "本季度";
            this.linkLabelQuarter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelQuarter_LinkClicked);
            // 
            // linkLabelMonth
            // 
            this.linkLabelMonth.AutoSize = true;
            this.linkLabelMonth.Location = new System.Drawing.Point(746, 17);
            this.linkLabelMonth.Name = "linkLabelMonth";
            this.linkLabelMonth.Size = new System.Drawing.Size(29, 12);
            this.linkLabelMonth.TabIndex = 13;
            this.linkLabelMonth.TabStop = true;
            this.linkLabelMonth.Text = "本月";
            this.linkLabelMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMonth_LinkClicked);
            // 
            // linkLabelWeek
            // 
            this.linkLabelWeek.AutoSize = true;
            this.linkLabelWeek.Location = new System.Drawing.Point(701, 17);
            this.linkLabelWeek.Name = "linkLabelWeek";
            this.linkLabelWeek.Size = new System.Drawing.Size(29, 12);
            this.linkLabelWeek.TabIndex = 12;
            this.linkLabelWeek.TabStop = true;
            this.linkLabelWeek.Text = "本周";
            this.linkLabelWeek.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWeek_LinkClicked);
            // 
            // comboBoxContactCondition
            // 
            this.comboBoxContactCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxContactCondition.FormattingEnabled = true;
            this.comboBoxContactCondition.ItemHeight = 12;
            this.comboBoxContactCondition.Location = new System.Drawing.Point(259, 73);
            this.comboBoxContactCondition.Name = "comboBoxContactCondition";
            this.comboBoxContactCondition.Size = new System.Drawing.Size(90, 20);
            this.comboBoxContactCondition.TabIndex = 14;
            // 
            // comboBoxSortField
            // 
            this.comboBoxSortField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSortField.FormattingEnabled = true;
            this.comboBoxSortField.ItemHeight = 12;
            this.comboBoxSortField.Location = new System.Drawing.Point(429, 73);
            this.comboBoxSortField.Name = "comboBoxSortField";
            this.comboBoxSortField.Size = new System.Drawing.Size(88, 20);
            this.comboBoxSortField.TabIndex = 15;
            // 
            // comboBoxStatus
            // 
            this.comboBoxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStatus.FormattingEnabled = true;
            this.comboBoxStatus.Location = new System.Drawing.Point(429, 43);
            this.comboBoxStatus.Name = "comboBoxStatus";
            this.comboBoxStatus.Size = new System.Drawing.Size(88, 20);
            this.comboBoxStatus.TabIndex = 7;
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.CustomFormat = "yyyy-MM-dd";
            this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeEnd.Location = new System.Drawing.Point(259, 13);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new System.Drawing.Size(90, 21);
            this.dateTimeEnd.TabIndex = 2;
            // 
            // dateTimeBegin
            // 
            this.dateTimeBegin.CustomFormat = "yyyy-MM-dd";
            this.dateTimeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeBegin.Location = new System.Drawing.Point(90, 13);
            this.dateTimeBegin.Name = "dateTimeBegin";
            this.dateTimeBegin.Size = new System.Drawing.Size(90, 21);
            this.dateTimeBegin.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(193, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "结束时间：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(149, 77);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 3;
            this.label6.Text = "以上";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 77);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "消费金额：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "登记时间：";
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.Location = new System.Drawing.Point(610, 72);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 16;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // textBoxMoney
            // 
            this.textBoxMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxMoney.Location = new System.Drawing.Point(90, 73);
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.Size = new System.Drawing.Size(56, 21);
            this.textBoxMoney.TabIndex = 9;
            this.textBoxMoney.WordWrap = false;
            this.textBoxMoney.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoney_KeyDown);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView_Customer);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 105);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(805, 203);
            this.panel2.TabIndex = 4;
            // 
            // CustomerContactStatForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(805, 333);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CustomerContactStatForm";
            this.Tag = "7";
            this.Text = "Customer List";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Customer)).EndInit();
            this.contextMenuStrip_Customer.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView_Customer;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolPrev;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolNext;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Customer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolTotalCount;
        private System.Windows.Forms.ToolStripLabel toolTotalPage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.DateTimePicker dateTimeEnd;
        private System.Windows.Forms.DateTimePicker dateTimeBegin;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxMoney;
        private System.Windows.Forms.ComboBox comboBoxStatus;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuDetail;
        private System.Windows.Forms.ToolStripButton toolStripButtonDetail;
        private System.Windows.Forms.LinkLabel linkLabelQuarter;
        private System.Windows.Forms.LinkLabel linkLabelMonth;
        private System.Windows.Forms.LinkLabel linkLabelWeek;
        private System.Windows.Forms.LinkLabel linkLabelYear;
        private System.Windows.Forms.ComboBox comboBoxGroup;
        private System.Windows.Forms.ComboBox comboBoxUserId;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxCustomerProperty;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox comboBoxCity;
        private System.Windows.Forms.ComboBox comboBoxProvince;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBoxContactCondition;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox comboBoxSortField;
    }
}
