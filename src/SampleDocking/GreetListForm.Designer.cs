namespace SampleDocking {
	partial class GreetListForm {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GreetListForm));
			this.dataGridView_Greet = new System.Windows.Forms.DataGridView();
			this.contextMenuStrip_Greet = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.AddToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolBatDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.ModifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DetailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolTotalCount = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolTotalPage = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolNew = new System.Windows.Forms.ToolStripButton();
			this.toolModify = new System.Windows.Forms.ToolStripButton();
			this.toolDeleteMore = new System.Windows.Forms.ToolStripButton();
			this.toolDetail = new System.Windows.Forms.ToolStripButton();
			this.toolRefresh = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolPrev = new System.Windows.Forms.ToolStripButton();
			this.toolNext = new System.Windows.Forms.ToolStripButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.comboBoxType = new System.Windows.Forms.ComboBox();
			this.comboBoxParentId = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.searchButton = new System.Windows.Forms.Button();
			this.searchBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Greet)).BeginInit();
			this.contextMenuStrip_Greet.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridView_Greet
			// 
			this.dataGridView_Greet.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
			this.dataGridView_Greet.ColumnHeadersHeight = 27;
			this.dataGridView_Greet.ContextMenuStrip = this.contextMenuStrip_Greet;
			this.dataGridView_Greet.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView_Greet.Location = new System.Drawing.Point(0, 0);
			this.dataGridView_Greet.Name = "dataGridView_Greet";
			this.dataGridView_Greet.ReadOnly = true;
			this.dataGridView_Greet.RowHeadersWidth = 25;
			this.dataGridView_Greet.RowTemplate.Height = 23;
			this.dataGridView_Greet.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView_Greet.Size = new System.Drawing.Size(642, 249);
			this.dataGridView_Greet.TabIndex = 0;
			this.dataGridView_Greet.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_Greet_DataBindingComplete);
			this.dataGridView_Greet.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView_Greet_RowPostPaint);
			this.dataGridView_Greet.DoubleClick += new System.EventHandler(this.DetailToolStripMenuItem_Click);
			// 
			// contextMenuStrip_Greet
			// 
			this.contextMenuStrip_Greet.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.AddToolStripMenuItem,
				this.ToolBatDelete,
				this.ModifyToolStripMenuItem,
				this.DetailToolStripMenuItem});
			this.contextMenuStrip_Greet.Name = "contextMenuStrip_Greet";
			this.contextMenuStrip_Greet.Size = new System.Drawing.Size(101, 92);
			// 
			// AddToolStripMenuItem
			// 
			this.AddToolStripMenuItem.Name = "AddToolStripMenuItem";
			this.AddToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
			this.AddToolStripMenuItem.Text = "新建";
			this.AddToolStripMenuItem.Click += new System.EventHandler(this.toolNew_Click);
			// 
			// ToolBatDelete
			// 
			this.ToolBatDelete.Name = "ToolBatDelete";
			this.ToolBatDelete.Size = new System.Drawing.Size(100, 22);
			this.ToolBatDelete.Text = "删除";
			this.ToolBatDelete.Click += new System.EventHandler(this.ToolBatDelete_Click);
			// 
			// ModifyToolStripMenuItem
			// 
			this.ModifyToolStripMenuItem.Name = "ModifyToolStripMenuItem";
			this.ModifyToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
			this.ModifyToolStripMenuItem.Text = "修改";
			this.ModifyToolStripMenuItem.Click += new System.EventHandler(this.ModifyToolStripMenuItem_Click);
			// 
			// DetailToolStripMenuItem
			// 
			this.DetailToolStripMenuItem.Name = "DetailToolStripMenuItem";
			this.DetailToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
			this.DetailToolStripMenuItem.Text = "详情";
			this.DetailToolStripMenuItem.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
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
				this.toolModify,
				this.toolDeleteMore,
				this.toolDetail,
				this.toolRefresh,
				this.toolStripSeparator1,
				this.toolPrev,
				this.toolNext});
			this.toolStrip1.Location = new System.Drawing.Point(0, 308);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolStrip1.Size = new System.Drawing.Size(642, 25);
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
			// toolNew
			// 
			this.toolNew.Name = "toolNew";
			this.toolNew.Size = new System.Drawing.Size(36, 22);
			this.toolNew.Text = "新建";
			this.toolNew.Click += new System.EventHandler(this.toolNew_Click);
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
			// toolDetail
			// 
			this.toolDetail.Name = "toolDetail";
			this.toolDetail.Size = new System.Drawing.Size(36, 22);
			this.toolDetail.Text = "详情";
			this.toolDetail.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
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
			this.panel1.Controls.Add(this.comboBoxType);
			this.panel1.Controls.Add(this.comboBoxParentId);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.searchButton);
			this.panel1.Controls.Add(this.searchBox);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(642, 59);
			this.panel1.TabIndex = 3;
			// 
			// comboBoxType
			// 
			this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxType.FormattingEnabled = true;
			this.comboBoxType.Location = new System.Drawing.Point(185, 20);
			this.comboBoxType.Name = "comboBoxType";
			this.comboBoxType.Size = new System.Drawing.Size(95, 20);
			this.comboBoxType.TabIndex = 2;
			// 
			// comboBoxParentId
			// 
			this.comboBoxParentId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxParentId.FormattingEnabled = true;
			this.comboBoxParentId.Location = new System.Drawing.Point(349, 20);
			this.comboBoxParentId.Name = "comboBoxParentId";
			this.comboBoxParentId.Size = new System.Drawing.Size(121, 20);
			this.comboBoxParentId.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(288, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(65, 12);
			this.label3.TabIndex = 0;
			this.label3.Text = "上级目录：";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(147, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(41, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "类型：";
			// 
			// searchButton
			// 
			this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
			this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.searchButton.ForeColor = System.Drawing.Color.White;
			this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.searchButton.Location = new System.Drawing.Point(480, 19);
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
			this.searchBox.Location = new System.Drawing.Point(62, 20);
			this.searchBox.Name = "searchBox";
			this.searchBox.Size = new System.Drawing.Size(76, 21);
			this.searchBox.TabIndex = 1;
			this.searchBox.WordWrap = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(24, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "名称：";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.dataGridView_Greet);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 59);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(642, 249);
			this.panel2.TabIndex = 4;
			// 
			// GreetListForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
			this.ClientSize = new System.Drawing.Size(642, 333);
			this.ControlBox = false;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "GreetListForm";
			this.Text = "Greet List";
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Greet)).EndInit();
			this.contextMenuStrip_Greet.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.DataGridView dataGridView_Greet;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolPrev;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button searchButton;
		private System.Windows.Forms.TextBox searchBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolStripButton toolNew;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolNext;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Greet;
		private System.Windows.Forms.ToolStripMenuItem AddToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ModifyToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripLabel toolTotalCount;
		private System.Windows.Forms.ToolStripLabel toolTotalPage;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem ToolBatDelete;
		private System.Windows.Forms.ToolStripButton toolDeleteMore;
		private System.Windows.Forms.ToolStripButton toolModify;
		private System.Windows.Forms.ToolStripButton toolRefresh;
		private System.Windows.Forms.ToolStripButton toolDetail;
		private System.Windows.Forms.ToolStripMenuItem DetailToolStripMenuItem;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBoxType;
		private System.Windows.Forms.ComboBox comboBoxParentId;
		private System.Windows.Forms.Label label3;
	}
}
