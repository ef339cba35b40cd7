namespace SampleDocking
{
    partial class UserWeixinListForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserWeixinListForm));
            this.dataGridView_UserWeixin = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip_UserWeixin = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ModifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolBatDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuReAlloc = new System.Windows.Forms.ToolStripMenuItem();
            this.GroupSendtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolTotalCount = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTotalPage = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolModify = new System.Windows.Forms.ToolStripButton();
            this.toolDeleteMore = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAlloc = new System.Windows.Forms.ToolStripButton();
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
            this.comboBoxIsOnline = new System.Windows.Forms.ComboBox();
            this.comboBoxStatus = new System.Windows.Forms.ComboBox();
            this.comboBoxSource = new System.Windows.Forms.ComboBox();
            this.textBoxMobileModel = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxMobileSerial = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxFeature = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxOwnNumber = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxBridgeNumber = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dateTimePicker_Over = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.dateTimePicker_Start = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxUserId = new System.Windows.Forms.ComboBox();
            this.comboBoxGroup = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.searchButton = new System.Windows.Forms.Button();
            this.searchBoxWeixinNumber = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_UserWeixin)).BeginInit();
            this.contextMenuStrip_UserWeixin.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_UserWeixin
            // 
            this.dataGridView_UserWeixin.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.dataGridView_UserWeixin.ColumnHeadersHeight = 27;
            this.dataGridView_UserWeixin.ContextMenuStrip = this.contextMenuStrip_UserWeixin;
            this.dataGridView_UserWeixin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_UserWeixin.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_UserWeixin.Name = "dataGridView_UserWeixin";
            this.dataGridView_UserWeixin.ReadOnly = true;
            this.dataGridView_UserWeixin.RowHeadersWidth = 25;
            this.dataGridView_UserWeixin.RowTemplate.Height = 23;
            this.dataGridView_UserWeixin.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_UserWeixin.Size = new System.Drawing.Size(1032, 226);
            this.dataGridView_UserWeixin.TabIndex = 0;
            this.dataGridView_UserWeixin.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_UserWeixin_DataBindingComplete);
            this.dataGridView_UserWeixin.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView_UserWeixin_RowPostPaint);
            this.dataGridView_UserWeixin.DoubleClick += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // contextMenuStrip_UserWeixin
            // 
            this.contextMenuStrip_UserWeixin.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ModifyToolStripMenuItem,
            this.ToolBatDelete,
            this.ToolStripMenuReAlloc,
            this.GroupSendtoolStripMenuItem});
            this.contextMenuStrip_UserWeixin.Name = "contextMenuStrip_UserWeixin";
            this.contextMenuStrip_UserWeixin.Size = new System.Drawing.Size(125, 92);
            // 
            // ModifyToolStripMenuItem
            // 
            this.ModifyToolStripMenuItem.Name = "ModifyToolStripMenuItem";
            this.ModifyToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.ModifyToolStripMenuItem.Text = "修改";
            this.ModifyToolStripMenuItem.Click += new System.EventHandler(this.ModifyToolStripMenuItem_Click);
            // 
            // ToolBatDelete
            // 
            this.ToolBatDelete.Name = "ToolBatDelete";
            this.ToolBatDelete.Size = new System.Drawing.Size(124, 22);
            this.ToolBatDelete.Text = "删除";
            this.ToolBatDelete.Click += new System.EventHandler(this.ToolBatDelete_Click);
            // 
            // ToolStripMenuReAlloc
            // 
            this.ToolStripMenuReAlloc.Name = "ToolStripMenuReAlloc";
            this.ToolStripMenuReAlloc.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuReAlloc.Text = "分配";
            this.ToolStripMenuReAlloc.Click += new System.EventHandler(this.ToolStripMenuReAlloc_Click);
            // 
            // GroupSendtoolStripMenuItem
            // 
            this.GroupSendtoolStripMenuItem.Name = "GroupSendtoolStripMenuItem";
            this.GroupSendtoolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.GroupSendtoolStripMenuItem.Text = "群发历史";
            this.GroupSendtoolStripMenuItem.Click += new System.EventHandler(this.GroupSendtoolStripMenuItem_Click);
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
            this.toolModify,
            this.toolDeleteMore,
            this.toolStripButtonAlloc,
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
            this.toolStrip1.Size = new System.Drawing.Size(1032, 25);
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
            this.toolTotalPage.Size = new System.Drawing.Size(20, 22);
            this.toolTotalPage.Text = "页";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolModify
            // 
            this.toolModify.Name = "toolModify";
            this.toolModify.Size = new System.Drawing.Size(36, 22);
            this.toolModify.Text = "修改";
            this.toolModify.Click += new System.EventHandler(this.ModifyToolStripMenuItem_Click);
            // 
            // toolDeleteMore
            // 
            this.toolDeleteMore.Name = "toolDeleteMore";
            this.toolDeleteMore.Size = new System.Drawing.Size(36, 22);
            this.toolDeleteMore.Text = "删除";
            this.toolDeleteMore.Click += new System.EventHandler(this.ToolBatDelete_Click);
            // 
            // toolStripButtonAlloc
            // 
            this.toolStripButtonAlloc.Name = "toolStripButtonAlloc";
            this.toolStripButtonAlloc.Size = new System.Drawing.Size(36, 22);
            this.toolStripButtonAlloc.Text = "分配";
            this.toolStripButtonAlloc.Click += new System.EventHandler(this.ToolStripMenuReAlloc_Click);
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
            this.panel1.Controls.Add(this.comboBoxIsOnline);
            this.panel1.Controls.Add(this.comboBoxStatus);
            this.panel1.Controls.Add(this.comboBoxSource);
            this.panel1.Controls.Add(this.textBoxMobileModel);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.textBoxMobileSerial);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.textBoxFeature);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.textBoxOwnNumber);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.textBoxBridgeNumber);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.dateTimePicker_Over);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.dateTimePicker_Start);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.comboBoxUserId);
            this.panel1.Controls.Add(this.comboBoxGroup);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.searchButton);
            this.panel1.Controls.Add(this.searchBoxWeixinNumber);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1032, 82);
            this.panel1.TabIndex = 3;
            // 
            // comboBoxIsOnline
            // 
            this.comboBoxIsOnline.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIsOnline.FormattingEnabled = true;
            this.comboBoxIsOnline.Location = new System.Drawing.Point(848, 16);
            this.comboBoxIsOnline.Name = "comboBoxIsOnline";
            this.comboBoxIsOnline.Size = new System.Drawing.Size(88, 20);
            this.comboBoxIsOnline.TabIndex = 7;
            // 
            // comboBoxStatus
            // 
            this.comboBoxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStatus.FormattingEnabled = true;
            this.comboBoxStatus.Location = new System.Drawing.Point(743, 16);
            this.comboBoxStatus.Name = "comboBoxStatus";
            this.comboBoxStatus.Size = new System.Drawing.Size(99, 20);
            this.comboBoxStatus.TabIndex = 6;
            // 
            // comboBoxSource
            // 
            this.comboBoxSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSource.FormattingEnabled = true;
            this.comboBoxSource.Location = new System.Drawing.Point(743, 46);
            this.comboBoxSource.Name = "comboBoxSource";
            this.comboBoxSource.Size = new System.Drawing.Size(99, 20);
            this.comboBoxSource.TabIndex = 13;
            // 
            // textBoxMobileModel
            // 
            this.textBoxMobileModel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxMobileModel.Location = new System.Drawing.Point(381, 46);
            this.textBoxMobileModel.Name = "textBoxMobileModel";
            this.textBoxMobileModel.Size = new System.Drawing.Size(83, 21);
            this.textBoxMobileModel.TabIndex = 10;
            this.textBoxMobileModel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(318, 50);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "手机型号：";
            // 
            // textBoxMobileSerial
            // 
            this.textBoxMobileSerial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxMobileSerial.Location = new System.Drawing.Point(232, 46);
            this.textBoxMobileSerial.Name = "textBoxMobileSerial";
            this.textBoxMobileSerial.Size = new System.Drawing.Size(83, 21);
            this.textBoxMobileSerial.TabIndex = 9;
            this.textBoxMobileSerial.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(171, 50);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "手机编号：";
            // 
            // textBoxFeature
            // 
            this.textBoxFeature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxFeature.Location = new System.Drawing.Point(85, 46);
            this.textBoxFeature.Name = "textBoxFeature";
            this.textBoxFeature.Size = new System.Drawing.Size(83, 21);
            this.textBoxFeature.TabIndex = 8;
            this.textBoxFeature.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(24, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "自我类型：";
            // 
            // textBoxOwnNumber
            // 
            this.textBoxOwnNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxOwnNumber.Location = new System.Drawing.Point(381, 16);
            this.textBoxOwnNumber.Name = "textBoxOwnNumber";
            this.textBoxOwnNumber.Size = new System.Drawing.Size(83, 21);
            this.textBoxOwnNumber.TabIndex = 3;
            this.textBoxOwnNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(318, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "本机号码：";
            // 
            // textBoxBridgeNumber
            // 
            this.textBoxBridgeNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxBridgeNumber.Location = new System.Drawing.Point(232, 16);
            this.textBoxBridgeNumber.Name = "textBoxBridgeNumber";
            this.textBoxBridgeNumber.Size = new System.Drawing.Size(83, 21);
            this.textBoxBridgeNumber.TabIndex = 2;
            this.textBoxBridgeNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(171, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "绑定号码：";
            // 
            // dateTimePicker_Over
            // 
            this.dateTimePicker_Over.CustomFormat = "yyyy-MM-dd";
            this.dateTimePicker_Over.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_Over.Location = new System.Drawing.Point(647, 16);
            this.dateTimePicker_Over.Name = "dateTimePicker_Over";
            this.dateTimePicker_Over.Size = new System.Drawing.Size(90, 21);
            this.dateTimePicker_Over.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(622, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "到：";
            // 
            // dateTimePicker_Start
            // 
            this.dateTimePicker_Start.CustomFormat = "yyyy-MM-dd";
            this.dateTimePicker_Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_Start.Location = new System.Drawing.Point(529, 16);
            this.dateTimePicker_Start.Name = "dateTimePicker_Start";
            this.dateTimePicker_Start.Size = new System.Drawing.Size(90, 21);
            this.dateTimePicker_Start.TabIndex = 4;
            this.dateTimePicker_Start.Value = new System.DateTime(2010, 12, 30, 0, 0, 0, 0);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(467, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "申请时间：";
            // 
            // comboBoxUserId
            // 
            this.comboBoxUserId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserId.FormattingEnabled = true;
            this.comboBoxUserId.Location = new System.Drawing.Point(648, 46);
            this.comboBoxUserId.Name = "comboBoxUserId";
            this.comboBoxUserId.Size = new System.Drawing.Size(88, 20);
            this.comboBoxUserId.TabIndex = 12;
            // 
            // comboBoxGroup
            // 
            this.comboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGroup.FormattingEnabled = true;
            this.comboBoxGroup.Location = new System.Drawing.Point(529, 46);
            this.comboBoxGroup.Name = "comboBoxGroup";
            this.comboBoxGroup.Size = new System.Drawing.Size(107, 20);
            this.comboBoxGroup.TabIndex = 11;
            this.comboBoxGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroup_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(467, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "归 属 人：";
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.searchButton.Location = new System.Drawing.Point(848, 45);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 14;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // searchBoxWeixinNumber
            // 
            this.searchBoxWeixinNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchBoxWeixinNumber.Location = new System.Drawing.Point(85, 16);
            this.searchBoxWeixinNumber.Name = "searchBoxWeixinNumber";
            this.searchBoxWeixinNumber.Size = new System.Drawing.Size(83, 21);
            this.searchBoxWeixinNumber.TabIndex = 1;
            this.searchBoxWeixinNumber.WordWrap = false;
            this.searchBoxWeixinNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "微 信 号：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView_UserWeixin);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 82);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1032, 226);
            this.panel2.TabIndex = 4;
            // 
            // UserWeixinListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(1032, 333);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "UserWeixinListForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "UserWeixin List";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_UserWeixin)).EndInit();
            this.contextMenuStrip_UserWeixin.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dataGridView_UserWeixin;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolPrev;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolNext;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_UserWeixin;
        private System.Windows.Forms.ToolStripMenuItem ModifyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolTotalCount;
        private System.Windows.Forms.ToolStripLabel toolTotalPage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem ToolBatDelete;
        private System.Windows.Forms.ToolStripButton toolDeleteMore;
        private System.Windows.Forms.ToolStripButton toolModify;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox_page;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox_Number;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuReAlloc;
        private System.Windows.Forms.ToolStripButton toolStripButtonAlloc;
        private System.Windows.Forms.ComboBox comboBoxStatus;
        private System.Windows.Forms.ComboBox comboBoxSource;
        private System.Windows.Forms.TextBox textBoxMobileModel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxMobileSerial;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxFeature;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxOwnNumber;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxBridgeNumber;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dateTimePicker_Over;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dateTimePicker_Start;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxUserId;
        private System.Windows.Forms.ComboBox comboBoxGroup;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.TextBox searchBoxWeixinNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxIsOnline;
        private System.Windows.Forms.ToolStripMenuItem GroupSendtoolStripMenuItem;
    }
}
