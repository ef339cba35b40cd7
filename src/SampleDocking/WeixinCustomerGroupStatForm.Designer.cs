namespace SampleDocking
{
    partial class WeixinCustomerGroupStatForm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeixinCustomerGroupStatForm));
            this.dataGridView_Customer = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBoxRcontactType = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.searchButton = new System.Windows.Forms.Button();
            this.comboBoxWeixin = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxGraph = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.linkLabelYear = new System.Windows.Forms.LinkLabel();
            this.linkLabelQuarter = new System.Windows.Forms.LinkLabel();
            this.linkLabelMonth = new System.Windows.Forms.LinkLabel();
            this.linkLabelWeek = new System.Windows.Forms.LinkLabel();
            this.comboBoxCustomerProperty = new System.Windows.Forms.ComboBox();
            this.comboBoxStatKind = new System.Windows.Forms.ComboBox();
            this.comboBoxGroup = new System.Windows.Forms.ComboBox();
            this.comboBoxUserId = new System.Windows.Forms.ComboBox();
            this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimeBegin = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelGraph = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.zg1 = new ZedGraph.ZedGraphControl();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Customer)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelGraph.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_Customer
            // 
            this.dataGridView_Customer.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.dataGridView_Customer.ColumnHeadersHeight = 27;
            this.dataGridView_Customer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_Customer.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_Customer.Name = "dataGridView_Customer";
            this.dataGridView_Customer.ReadOnly = true;
            this.dataGridView_Customer.RowHeadersWidth = 25;
            this.dataGridView_Customer.RowTemplate.Height = 23;
            this.dataGridView_Customer.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Customer.Size = new System.Drawing.Size(261, 251);
            this.dataGridView_Customer.TabIndex = 0;
            this.dataGridView_Customer.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_Customer_CellMouseDown);
            this.dataGridView_Customer.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_Customer_DataBindingComplete);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.comboBoxRcontactType);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.searchButton);
            this.panel1.Controls.Add(this.comboBoxWeixin);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.comboBoxGraph);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.linkLabelYear);
            this.panel1.Controls.Add(this.linkLabelQuarter);
            this.panel1.Controls.Add(this.linkLabelMonth);
            this.panel1.Controls.Add(this.linkLabelWeek);
            this.panel1.Controls.Add(this.comboBoxCustomerProperty);
            this.panel1.Controls.Add(this.comboBoxStatKind);
            this.panel1.Controls.Add(this.comboBoxGroup);
            this.panel1.Controls.Add(this.comboBoxUserId);
            this.panel1.Controls.Add(this.dateTimeEnd);
            this.panel1.Controls.Add(this.dateTimeBegin);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(957, 82);
            this.panel1.TabIndex = 3;
            // 
            // comboBoxRcontactType
            // 
            this.comboBoxRcontactType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRcontactType.FormattingEnabled = true;
            this.comboBoxRcontactType.Location = new System.Drawing.Point(731, 16);
            this.comboBoxRcontactType.Name = "comboBoxRcontactType";
            this.comboBoxRcontactType.Size = new System.Drawing.Size(90, 20);
            this.comboBoxRcontactType.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(668, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "客户类型：";
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.Location = new System.Drawing.Point(746, 45);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 14;
            this.searchButton.Text = "生成报表";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // comboBoxWeixin
            // 
            this.comboBoxWeixin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWeixin.FormattingEnabled = true;
            this.comboBoxWeixin.Location = new System.Drawing.Point(411, 46);
            this.comboBoxWeixin.Name = "comboBoxWeixin";
            this.comboBoxWeixin.Size = new System.Drawing.Size(90, 20);
            this.comboBoxWeixin.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(348, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "所属微信：";
            // 
            // comboBoxGraph
            // 
            this.comboBoxGraph.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGraph.FormattingEnabled = true;
            this.comboBoxGraph.Location = new System.Drawing.Point(572, 16);
            this.comboBoxGraph.Name = "comboBoxGraph";
            this.comboBoxGraph.Size = new System.Drawing.Size(90, 20);
            this.comboBoxGraph.TabIndex = 4;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(507, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "统计样式：";
            // 
            // linkLabelYear
            // 
            this.linkLabelYear.AutoSize = true;
            this.linkLabelYear.Location = new System.Drawing.Point(877, 49);
            this.linkLabelYear.Name = "linkLabelYear";
            this.linkLabelYear.Size = new System.Drawing.Size(41, 12);
            this.linkLabelYear.TabIndex = 13;
            this.linkLabelYear.TabStop = true;
            this.linkLabelYear.Text = "本年度";
            this.linkLabelYear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelYear_LinkClicked);
            // 
            // linkLabelQuarter
            // 
            this.linkLabelQuarter.AutoSize = true;
            this.linkLabelQuarter.Location = new System.Drawing.Point(835, 50);
            this.linkLabelQuarter.Name = "linkLabelQuarter";
            this.linkLabelQuarter.Size = new System.Drawing.Size(41, 12);
            this.linkLabelQuarter.TabIndex = 12;
            this.linkLabelQuarter.TabStop = true;
            this.linkLabelQuarter.Text = "本季度";
            this.linkLabelQuarter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelQuarter_LinkClicked);
            // 
            // linkLabelMonth
            // 
            this.linkLabelMonth.AutoSize = true;
            this.linkLabelMonth.Location = new System.Drawing.Point(878, 20);
            this.linkLabelMonth.Name = "linkLabelMonth";
            this.linkLabelMonth.Size = new System.Drawing.Size(29, 12);
            this.linkLabelMonth.TabIndex = 11;
            this.linkLabelMonth.TabStop = true;
            this.linkLabelMonth.Text = "本月";
            this.linkLabelMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMonth_LinkClicked);
            // 
            // linkLabelWeek
            // 
            this.linkLabelWeek.AutoSize = true;
            this.linkLabelWeek.Location = new System.Drawing.Point(835, 20);
            this.linkLabelWeek.Name = "linkLabelWeek";
            this.linkLabelWeek.Size = new System.Drawing.Size(29, 12);
            this.linkLabelWeek.TabIndex = 10;
            this.linkLabelWeek.TabStop = true;
            this.linkLabelWeek.Text = "本周";
            this.linkLabelWeek.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWeek_LinkClicked);
            // 
            // comboBoxCustomerProperty
            // 
            this.comboBoxCustomerProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCustomerProperty.FormattingEnabled = true;
            this.comboBoxCustomerProperty.Location = new System.Drawing.Point(572, 46);
            this.comboBoxCustomerProperty.Name = "comboBoxCustomerProperty";
            this.comboBoxCustomerProperty.Size = new System.Drawing.Size(90, 20);
            this.comboBoxCustomerProperty.TabIndex = 9;
            // 
            // comboBoxStatKind
            // 
            this.comboBoxStatKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStatKind.FormattingEnabled = true;
            this.comboBoxStatKind.Location = new System.Drawing.Point(411, 16);
            this.comboBoxStatKind.Name = "comboBoxStatKind";
            this.comboBoxStatKind.Size = new System.Drawing.Size(90, 20);
            this.comboBoxStatKind.TabIndex = 3;
            // 
            // comboBoxGroup
            // 
            this.comboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGroup.FormattingEnabled = true;
            this.comboBoxGroup.Location = new System.Drawing.Point(87, 46);
            this.comboBoxGroup.Name = "comboBoxGroup";
            this.comboBoxGroup.Size = new System.Drawing.Size(104, 20);
            this.comboBoxGroup.TabIndex = 6;
            this.comboBoxGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroup_SelectedIndexChanged);
            // 
            // comboBoxUserId
            // 
            this.comboBoxUserId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserId.FormattingEnabled = true;
            this.comboBoxUserId.Location = new System.Drawing.Point(256, 46);
            this.comboBoxUserId.Name = "comboBoxUserId";
            this.comboBoxUserId.Size = new System.Drawing.Size(88, 20);
            this.comboBoxUserId.TabIndex = 7;
            this.comboBoxUserId.SelectedIndexChanged += new System.EventHandler(this.comboBoxUserId_SelectedIndexChanged);
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.CustomFormat = "yyyy-MM-dd";
            this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeEnd.Location = new System.Drawing.Point(250, 16);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new System.Drawing.Size(94, 21);
            this.dateTimeEnd.TabIndex = 2;
            // 
            // dateTimeBegin
            // 
            this.dateTimeBegin.CustomFormat = "yyyy-MM-dd";
            this.dateTimeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeBegin.Location = new System.Drawing.Point(87, 16);
            this.dateTimeBegin.Name = "dateTimeBegin";
            this.dateTimeBegin.Size = new System.Drawing.Size(94, 21);
            this.dateTimeBegin.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(348, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "分析周期：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(507, 50);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "客户阶段：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(194, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "所属人员：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(24, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "所属部门：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(185, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "结束时间：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "登记时间：";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 82);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView_Customer);
            this.splitContainer1.Panel2.Controls.Add(this.panelGraph);
            this.splitContainer1.Panel2.Controls.Add(this.zg1);
            this.splitContainer1.Size = new System.Drawing.Size(957, 251);
            this.splitContainer1.SplitterDistance = 261;
            this.splitContainer1.TabIndex = 5;
            // 
            // panelGraph
            // 
            this.panelGraph.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.panelGraph.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGraph.Controls.Add(this.label12);
            this.panelGraph.Location = new System.Drawing.Point(145, 26);
            this.panelGraph.Name = "panelGraph";
            this.panelGraph.Size = new System.Drawing.Size(302, 177);
            this.panelGraph.TabIndex = 3;
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(257, 134);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 0;
            this.label12.Text = "无数据显示";
            // 
            // zg1
            // 
            this.zg1.EditButtons = System.Windows.Forms.MouseButtons.Left;
            this.zg1.EditModifierKeys = System.Windows.Forms.Keys.None;
            this.zg1.IsEnableHPan = false;
            this.zg1.IsEnableHZoom = false;
            this.zg1.IsEnableVPan = false;
            this.zg1.IsEnableVZoom = false;
            this.zg1.IsEnableWheelZoom = false;
            this.zg1.IsShowContextMenu = false;
            this.zg1.IsShowPointValues = true;
            this.zg1.Location = new System.Drawing.Point(0, 0);
            this.zg1.Name = "zg1";
            this.zg1.PanModifierKeys = System.Windows.Forms.Keys.Shift;
            this.zg1.PointDateFormat = "yyyy-MM";
            this.zg1.ScrollGrace = 0D;
            this.zg1.ScrollMaxX = 0D;
            this.zg1.ScrollMaxY = 0D;
            this.zg1.ScrollMaxY2 = 0D;
            this.zg1.ScrollMinX = 0D;
            this.zg1.ScrollMinY = 0D;
            this.zg1.ScrollMinY2 = 0D;
            this.zg1.Size = new System.Drawing.Size(231, 139);
            this.zg1.TabIndex = 2;
            // 
            // WeixinCustomerGroupStatForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(957, 333);
            this.ControlBox = false;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "WeixinCustomerGroupStatForm";
            this.Tag = "7";
            this.Text = "Customer List";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Customer)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelGraph.ResumeLayout(false);
            this.panelGraph.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dataGridView_Customer;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.DateTimePicker dateTimeEnd;
        private System.Windows.Forms.DateTimePicker dateTimeBegin;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxUserId;
        private System.Windows.Forms.LinkLabel linkLabelQuarter;
        private System.Windows.Forms.LinkLabel linkLabelMonth;
        private System.Windows.Forms.LinkLabel linkLabelWeek;
        private System.Windows.Forms.LinkLabel linkLabelYear;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBoxGraph;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private ZedGraph.ZedGraphControl zg1;
        private System.Windows.Forms.ComboBox comboBoxGroup;
        private System.Windows.Forms.ComboBox comboBoxCustomerProperty;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox comboBoxStatKind;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panelGraph;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox comboBoxWeixin;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxRcontactType;
        private System.Windows.Forms.Label label6;
    }
}
