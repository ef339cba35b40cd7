namespace SampleDocking
{
    partial class PrivilegeResourceListForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrivilegeResourceListForm));
            this.dataGridView_PrivilegeResource = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip_PrivilegeResource = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AddToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolBatDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.ModifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolGroupPriv = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolRolePriv = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolUserPriv = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolTotalCount = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTotalPage = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolNew = new System.Windows.Forms.ToolStripButton();
            this.toolDelete = new System.Windows.Forms.ToolStripButton();
            this.toolModify = new System.Windows.Forms.ToolStripButton();
            this.toolDeleteMore = new System.Windows.Forms.ToolStripButton();
            this.toolSetParent = new System.Windows.Forms.ToolStripButton();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolGroupPriv = new System.Windows.Forms.ToolStripButton();
            this.toolRolePriv = new System.Windows.Forms.ToolStripButton();
            this.toolUserPriv = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolPrev = new System.Windows.Forms.ToolStripButton();
            this.toolNext = new System.Windows.Forms.ToolStripButton();
            this.toolEnd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBox_page = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBoxNumberPerPage = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.linkLabelWazid = new System.Windows.Forms.LinkLabel();
            this.linkLabelClear = new System.Windows.Forms.LinkLabel();
            this.searchButton = new System.Windows.Forms.Button();
            this.searchBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_PrivilegeResource)).BeginInit();
            this.contextMenuStrip_PrivilegeResource.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_PrivilegeResource
            // 
            this.dataGridView_PrivilegeResource.ColumnHeadersHeight = 27;
            this.dataGridView_PrivilegeResource.ContextMenuStrip = this.contextMenuStrip_PrivilegeResource;
            this.dataGridView_PrivilegeResource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_PrivilegeResource.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_PrivilegeResource.Name = "dataGridView_PrivilegeResource";
            this.dataGridView_PrivilegeResource.ReadOnly = true;
            this.dataGridView_PrivilegeResource.RowHeadersWidth = 25;
            this.dataGridView_PrivilegeResource.RowTemplate.Height = 23;
            this.dataGridView_PrivilegeResource.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_PrivilegeResource.Size = new System.Drawing.Size(922, 249);
            this.dataGridView_PrivilegeResource.TabIndex = 0;
            this.dataGridView_PrivilegeResource.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_PrivilegeResource_CellMouseDown);
            this.dataGridView_PrivilegeResource.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_PrivilegeResource_DataBindingComplete);
            // 
            // contextMenuStrip_PrivilegeResource
            // 
            this.contextMenuStrip_PrivilegeResource.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddToolStripMenuItem,
            this.DeleteToolStripMenuItem,
            this.ToolBatDelete,
            this.ModifyToolStripMenuItem,
            this.menuToolGroupPriv,
            this.menuToolRolePriv,
            this.menuToolUserPriv});
            this.contextMenuStrip_PrivilegeResource.Name = "contextMenuStrip_PrivilegeResource";
            this.contextMenuStrip_PrivilegeResource.Size = new System.Drawing.Size(149, 158);
            // 
            // AddToolStripMenuItem
            // 
            this.AddToolStripMenuItem.Name = "AddToolStripMenuItem";
            this.AddToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.AddToolStripMenuItem.Text = "添加";
            this.AddToolStripMenuItem.Visible = false;
            this.AddToolStripMenuItem.Click += new System.EventHandler(this.toolNew_Click);
            // 
            // DeleteToolStripMenuItem
            // 
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.DeleteToolStripMenuItem.Text = "删除";
            this.DeleteToolStripMenuItem.Visible = false;
            this.DeleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // ToolBatDelete
            // 
            this.ToolBatDelete.Name = "ToolBatDelete";
            this.ToolBatDelete.Size = new System.Drawing.Size(148, 22);
            this.ToolBatDelete.Text = "批量删除";
            this.ToolBatDelete.Visible = false;
            this.ToolBatDelete.Click += new System.EventHandler(this.ToolBatDelete_Click);
            // 
            // ModifyToolStripMenuItem
            // 
            this.ModifyToolStripMenuItem.Name = "ModifyToolStripMenuItem";
            this.ModifyToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.ModifyToolStripMenuItem.Text = "修改";
            this.ModifyToolStripMenuItem.Visible = false;
            this.ModifyToolStripMenuItem.Click += new System.EventHandler(this.ModifyToolStripMenuItem_Click);
            // 
            // menuToolGroupPriv
            // 
            this.menuToolGroupPriv.Name = "menuToolGroupPriv";
            this.menuToolGroupPriv.Size = new System.Drawing.Size(148, 22);
            this.menuToolGroupPriv.Text = "设置部门权限";
            this.menuToolGroupPriv.Click += new System.EventHandler(this.menuToolGroupPriv_Click);
            // 
            // menuToolRolePriv
            // 
            this.menuToolRolePriv.Name = "menuToolRolePriv";
            this.menuToolRolePriv.Size = new System.Drawing.Size(148, 22);
            this.menuToolRolePriv.Text = "设置角色权限";
            this.menuToolRolePriv.Click += new System.EventHandler(this.menuToolRolePriv_Click);
            // 
            // menuToolUserPriv
            // 
            this.menuToolUserPriv.Name = "menuToolUserPriv";
            this.menuToolUserPriv.Size = new System.Drawing.Size(148, 22);
            this.menuToolUserPriv.Text = "设置个人权限";
            this.menuToolUserPriv.Click += new System.EventHandler(this.menuToolUserPriv_Click);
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
            this.toolModify,
            this.toolDeleteMore,
            this.toolSetParent,
            this.toolRefresh,
            this.toolStripSeparator1,
            this.toolGroupPriv,
            this.toolRolePriv,
            this.toolUserPriv,
            this.toolStripSeparator4,
            this.toolPrev,
            this.toolNext,
            this.toolEnd,
            this.toolStripSeparator5,
            this.toolStripLabel2,
            this.toolStripTextBox_page,
            this.toolStripLabel3,
            this.toolStripTextBoxNumberPerPage,
            this.toolStripLabel1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 308);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(922, 25);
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
            this.toolNew.Text = "添加";
            this.toolNew.Click += new System.EventHandler(this.toolNew_Click);
            // 
            // toolDelete
            // 
            this.toolDelete.Name = "toolDelete";
            this.toolDelete.Size = new System.Drawing.Size(36, 22);
            this.toolDelete.Text = "删除";
            this.toolDelete.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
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
            this.toolDeleteMore.Size = new System.Drawing.Size(60, 22);
            this.toolDeleteMore.Text = "批量删除";
            this.toolDeleteMore.Click += new System.EventHandler(this.ToolBatDelete_Click);
            // 
            // toolSetParent
            // 
            this.toolSetParent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolSetParent.Image = ((System.Drawing.Image)(resources.GetObject("toolSetParent.Image")));
            this.toolSetParent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSetParent.Name = "toolSetParent";
            this.toolSetParent.Size = new System.Drawing.Size(84, 22);
            this.toolSetParent.Text = "批量设置父类";
            this.toolSetParent.Click += new System.EventHandler(this.toolSetParent_Click);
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
            // toolGroupPriv
            // 
            this.toolGroupPriv.Name = "toolGroupPriv";
            this.toolGroupPriv.Size = new System.Drawing.Size(60, 22);
            this.toolGroupPriv.Text = "部门权限";
            this.toolGroupPriv.Click += new System.EventHandler(this.menuToolGroupPriv_Click);
            // 
            // toolRolePriv
            // 
            this.toolRolePriv.Name = "toolRolePriv";
            this.toolRolePriv.Size = new System.Drawing.Size(60, 22);
            this.toolRolePriv.Text = "角色权限";
            this.toolRolePriv.Click += new System.EventHandler(this.menuToolRolePriv_Click);
            // 
            // toolUserPriv
            // 
            this.toolUserPriv.Name = "toolUserPriv";
            this.toolUserPriv.Size = new System.Drawing.Size(60, 22);
            this.toolUserPriv.Text = "用户权限";
            this.toolUserPriv.Click += new System.EventHandler(this.menuToolUserPriv_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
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
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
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
            this.toolStripTextBox_page.Size = new System.Drawing.Size(30, 25);
            this.toolStripTextBox_page.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBox_page_KeyDown);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(20, 22);
            this.toolStripLabel3.Text = "页";
            // 
            // toolStripTextBoxNumberPerPage
            // 
            this.toolStripTextBoxNumberPerPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripTextBoxNumberPerPage.MaxLength = 4;
            this.toolStripTextBoxNumberPerPage.Name = "toolStripTextBoxNumberPerPage";
            this.toolStripTextBoxNumberPerPage.Size = new System.Drawing.Size(30, 25);
            this.toolStripTextBoxNumberPerPage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            this.toolStripTextBoxNumberPerPage.TextChanged += new System.EventHandler(this.toolStripTextBoxNumberPerPage_TextChanged);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(37, 22);
            this.toolStripLabel1.Text = "条/页";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.linkLabelWazid);
            this.panel1.Controls.Add(this.linkLabelClear);
            this.panel1.Controls.Add(this.searchButton);
            this.panel1.Controls.Add(this.searchBox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(922, 59);
            this.panel1.TabIndex = 3;
            // 
            // linkLabelWazid
            // 
            this.linkLabelWazid.AutoSize = true;
            this.linkLabelWazid.Location = new System.Drawing.Point(468, 23);
            this.linkLabelWazid.Name = "linkLabelWazid";
            this.linkLabelWazid.Size = new System.Drawing.Size(77, 12);
            this.linkLabelWazid.TabIndex = 3;
            this.linkLabelWazid.TabStop = true;
            this.linkLabelWazid.Text = "权限设置向导";
            this.linkLabelWazid.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWazid_LinkClicked);
            // 
            // linkLabelClear
            // 
            this.linkLabelClear.AutoSize = true;
            this.linkLabelClear.Location = new System.Drawing.Point(382, 23);
            this.linkLabelClear.Name = "linkLabelClear";
            this.linkLabelClear.Size = new System.Drawing.Size(77, 12);
            this.linkLabelClear.TabIndex = 3;
            this.linkLabelClear.TabStop = true;
            this.linkLabelClear.Text = "清除所有权限";
            this.linkLabelClear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelClear_LinkClicked);
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.searchButton.Location = new System.Drawing.Point(291, 18);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 5;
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
            this.label1.Text = "按功能搜索：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView_PrivilegeResource);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 59);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(922, 249);
            this.panel2.TabIndex = 4;
            // 
            // PrivilegeResourceListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(922, 333);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "PrivilegeResourceListForm";
            this.Tag = "40";
            this.Text = "PrivilegeResource List";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_PrivilegeResource)).EndInit();
            this.contextMenuStrip_PrivilegeResource.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dataGridView_PrivilegeResource;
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
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_PrivilegeResource;
        private System.Windows.Forms.ToolStripMenuItem AddToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ModifyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolTotalCount;
        private System.Windows.Forms.ToolStripLabel toolTotalPage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem ToolBatDelete;
        private System.Windows.Forms.ToolStripButton toolDeleteMore;
        private System.Windows.Forms.ToolStripButton toolModify;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.ToolStripMenuItem menuToolGroupPriv;
        private System.Windows.Forms.ToolStripMenuItem menuToolRolePriv;
        private System.Windows.Forms.ToolStripMenuItem menuToolUserPriv;
        private System.Windows.Forms.ToolStripButton toolGroupPriv;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolRolePriv;
        private System.Windows.Forms.ToolStripButton toolUserPriv;
        private System.Windows.Forms.ToolStripButton toolEnd;
        private System.Windows.Forms.LinkLabel linkLabelWazid;
        private System.Windows.Forms.LinkLabel linkLabelClear;
        private System.Windows.Forms.ToolStripButton toolSetParent;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox_page;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxNumberPerPage;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    }
}
