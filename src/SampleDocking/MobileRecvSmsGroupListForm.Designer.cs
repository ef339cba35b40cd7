namespace SampleDocking
{
    partial class MobileRecvSmsGroupListForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MobileRecvSmsGroupListForm));
            this.dataGridView_MobileRecvSms = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip_MobileRecvSms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolBatDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.DetailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCustomerDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemReturn = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemIsProcess = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolTotalCount = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTotalPage = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolDelete = new System.Windows.Forms.ToolStripButton();
            this.toolDeleteMore = new System.Windows.Forms.ToolStripButton();
            this.toolDetail = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCustomerDetail = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonReturn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonIsProcess = new System.Windows.Forms.ToolStripButton();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolPrev = new System.Windows.Forms.ToolStripButton();
            this.toolNext = new System.Windows.Forms.ToolStripButton();
            this.toolEnd = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxTelephone = new System.Windows.Forms.TextBox();
            this.textBoxCustomerName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxUserId = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimeBegin = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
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
            this.dataGridView_MobileRecvSms.ReadOnly = true;
            this.dataGridView_MobileRecvSms.RowHeadersWidth = 25;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_MobileRecvSms.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_MobileRecvSms.RowTemplate.Height = 23;
            this.dataGridView_MobileRecvSms.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_MobileRecvSms.Size = new System.Drawing.Size(699, 226);
            this.dataGridView_MobileRecvSms.TabIndex = 0;
            this.dataGridView_MobileRecvSms.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_MobileRecvSms_CellMouseDown);
            this.dataGridView_MobileRecvSms.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_MobileRecvSms_DataBindingComplete);
            this.dataGridView_MobileRecvSms.DoubleClick += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // contextMenuStrip_MobileRecvSms
            // 
            this.contextMenuStrip_MobileRecvSms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DeleteToolStripMenuItem,
            this.ToolBatDelete,
            this.DetailToolStripMenuItem,
            this.ToolStripMenuItemCustomerDetail,
            this.ToolStripMenuItemReturn,
            this.ToolStripMenuItemIsProcess});
            this.contextMenuStrip_MobileRecvSms.Name = "contextMenuStrip_MobileRecvSms";
            this.contextMenuStrip_MobileRecvSms.Size = new System.Drawing.Size(137, 136);
            // 
            // DeleteToolStripMenuItem
            // 
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.DeleteToolStripMenuItem.Text = "删除";
            this.DeleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // ToolBatDelete
            // 
            this.ToolBatDelete.Name = "ToolBatDelete";
            this.ToolBatDelete.Size = new System.Drawing.Size(136, 22);
            this.ToolBatDelete.Text = "批量删除";
            this.ToolBatDelete.Click += new System.EventHandler(this.ToolBatDelete_Click);
            // 
            // DetailToolStripMenuItem
            // 
            this.DetailToolStripMenuItem.Name = "DetailToolStripMenuItem";
            this.DetailToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.DetailToolStripMenuItem.Text = "短信详情";
            this.DetailToolStripMenuItem.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // ToolStripMenuItemCustomerDetail
            // 
            this.ToolStripMenuItemCustomerDetail.Name = "ToolStripMenuItemCustomerDetail";
            this.ToolStripMenuItemCustomerDetail.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItemCustomerDetail.Text = "客户详情";
            this.ToolStripMenuItemCustomerDetail.Click += new System.EventHandler(this.toolStripLabelCustomerDetail_Click);
            // 
            // ToolStripMenuItemReturn
            // 
            this.ToolStripMenuItemReturn.Name = "ToolStripMenuItemReturn";
            this.ToolStripMenuItemReturn.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItemReturn.Text = "回复";
            this.ToolStripMenuItemReturn.Click += new System.EventHandler(this.ToolStripMenuItemReturn_Click);
            // 
            // ToolStripMenuItemIsProcess
            // 
            this.ToolStripMenuItemIsProcess.Name = "ToolStripMenuItemIsProcess";
            this.ToolStripMenuItemIsProcess.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItemIsProcess.Text = "设为已处理";
            this.ToolStripMenuItemIsProcess.Click += new System.EventHandler(this.toolStripButtonIsProcess_Click);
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
            this.toolDelete,
            this.toolDeleteMore,
            this.toolDetail,
            this.toolStripButtonCustomerDetail,
            this.toolStripButtonReturn,
            this.toolStripButtonIsProcess,
            this.toolRefresh,
            this.toolStripSeparator1,
            this.toolPrev,
            this.toolNext,
            this.toolEnd});
            this.toolStrip1.Location = new System.Drawing.Point(0, 308);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(699, 25);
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
            // toolStripButtonReturn
            // 
            this.toolStripButtonReturn.Name = "toolStripButtonReturn";
            this.toolStripButtonReturn.Size = new System.Drawing.Size(36, 22);
            this.toolStripButtonReturn.Text = "回复";
            this.toolStripButtonReturn.Click += new System.EventHandler(this.ToolStripMenuItemReturn_Click);
            // 
            // toolStripButtonIsProcess
            // 
            this.toolStripButtonIsProcess.Name = "toolStripButtonIsProcess";
            this.toolStripButtonIsProcess.Size = new System.Drawing.Size(72, 22);
            this.toolStripButtonIsProcess.Text = "设为已处理";
            this.toolStripButtonIsProcess.Click += new System.EventHandler(this.toolStripButtonIsProcess_Click);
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
            this.panel1.Controls.Add(this.textBoxTelephone);
            this.panel1.Controls.Add(this.textBoxCustomerName);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.comboBoxUserId);
            this.panel1.Controls.Add(this.label6);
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
            this.panel1.Size = new System.Drawing.Size(699, 82);
            this.panel1.TabIndex = 0;
            // 
            // textBoxTelephone
            // 
            this.textBoxTelephone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxTelephone.Location = new System.Drawing.Point(262, 46);
            this.textBoxTelephone.Name = "textBoxTelephone";
            this.textBoxTelephone.Size = new System.Drawing.Size(90, 21);
            this.textBoxTelephone.TabIndex = 5;
            this.textBoxTelephone.WordWrap = false;
            this.textBoxTelephone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // textBoxCustomerName
            // 
            this.textBoxCustomerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxCustomerName.Location = new System.Drawing.Point(429, 46);
            this.textBoxCustomerName.Name = "textBoxCustomerName";
            this.textBoxCustomerName.Size = new System.Drawing.Size(90, 21);
            this.textBoxCustomerName.TabIndex = 6;
            this.textBoxCustomerName.WordWrap = false;
            this.textBoxCustomerName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(197, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "电话号码：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(364, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "客户名：";
            // 
            // comboBoxUserId
            // 
            this.comboBoxUserId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserId.FormattingEnabled = true;
            this.comboBoxUserId.Location = new System.Drawing.Point(89, 46);
            this.comboBoxUserId.Name = "comboBoxUserId";
            this.comboBoxUserId.Size = new System.Drawing.Size(88, 20);
            this.comboBoxUserId.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(24, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "接收人：";
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.CustomFormat = "yyyy-MM-dd";
            this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeEnd.Location = new System.Drawing.Point(429, 16);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new System.Drawing.Size(90, 21);
            this.dateTimeEnd.TabIndex = 3;
            // 
            // dateTimeBegin
            // 
            this.dateTimeBegin.CustomFormat = "yyyy-MM-dd";
            this.dateTimeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeBegin.Location = new System.Drawing.Point(262, 16);
            this.dateTimeBegin.Name = "dateTimeBegin";
            this.dateTimeBegin.Size = new System.Drawing.Size(90, 21);
            this.dateTimeBegin.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(364, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "结束时间：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(197, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "接收时间：";
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.searchButton.Location = new System.Drawing.Point(536, 45);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 7;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // searchBox
            // 
            this.searchBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchBox.Location = new System.Drawing.Point(89, 16);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(89, 21);
            this.searchBox.TabIndex = 1;
            this.searchBox.WordWrap = false;
            this.searchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "短信内容：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView_MobileRecvSms);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 82);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(699, 226);
            this.panel2.TabIndex = 4;
            // 
            // MobileRecvSmsGroupListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(699, 333);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MobileRecvSmsGroupListForm";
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
        private System.Windows.Forms.ToolStripButton toolDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolNext;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_MobileRecvSms;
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
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCustomerDetail;
        private System.Windows.Forms.ToolStripButton toolStripButtonCustomerDetail;
        private System.Windows.Forms.ToolStripButton toolEnd;
        private System.Windows.Forms.DateTimePicker dateTimeEnd;
        private System.Windows.Forms.DateTimePicker dateTimeBegin;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemReturn;
        private System.Windows.Forms.ToolStripButton toolStripButtonReturn;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemIsProcess;
        private System.Windows.Forms.ToolStripButton toolStripButtonIsProcess;
        private System.Windows.Forms.ComboBox comboBoxUserId;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxTelephone;
        private System.Windows.Forms.TextBox textBoxCustomerName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
    }
}
