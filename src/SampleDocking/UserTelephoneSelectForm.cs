/*
 * Shows a paged grid of on-duty users whose name or phone matches the search text, and returns the
 * name and phone of the rows picked on the current page. The constructor sets 20 rows per page and
 * page 0, builds the controls and runs search(). search() counts the matches and computes
 * total_page, clamps p into range, fetches one page and converts it into TelephoneInfo rows. These
 * rows go into tele_list, which is bound to the grid. The previous and next buttons move p and
 * search again. OK copies the selected rows out of tele_list into number_list and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using com.solvetec.crm.util;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;

namespace SampleDocking
{
    /// <summary>
    /// Pages through on-duty users and returns the phone numbers of the rows picked on the current
    /// page.
    /// </summary>
    public class UserTelephoneSelectForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        /// <summary>
        /// The result, filled only by the OK handler. After a cancel it stays empty.
        /// </summary>
        public List<TelephoneInfo> number_list
        {
            get { return _number_list; }
        }

        /// <summary>
        /// The grid's data source. It is rebuilt by each search, and its order matches the grid's
        /// row indexes.
        /// </summary>
        private List<TelephoneInfo> tele_list=new List<TelephoneInfo>();
        private List<TelephoneInfo> _number_list = new List<TelephoneInfo>();

        /// <summary>
        /// Raw user records for the current page. The list is created once and reused on each
        /// search.
        /// </summary>
        private List<UserInfoInfo> list;
        /// <summary>
        /// ps is rows per page. p is the zero-based page passed to db.search.
        /// </summary>
        private int ps;
        private int p;
        /// <summary>
        /// Set by search() and read by toolNext_Click to stop at the last page.
        /// </summary>
        private int total_page ;

        /// <summary>
        /// The same DAO instance serves both the count and the page fetch.
        /// </summary>
        private UserInfoDB db;

        public UserTelephoneSelectForm()
        {
            ps = 20;
            p = 0;//偏移量，默认为0
            total_page = 0;
            db = new UserInfoDB();
            // Controls must exist before search() reads searchBox and binds the grid.
            InitializeComponent();
            // Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridView_UserInfo.Handle;
            search();
        }

        public void search()
        {
            if (list == null)
            {
                list = new List<UserInfoInfo>();
            }
            else
            {
                list.Clear();
            }
            string name = searchBox.Text;
            if (name == null || name.Trim().Equals(""))
            {
                name = null;
            }
            int state = 1;//用户在职
            // Takes the same name and state as db.search below, so the page count matches the rows
            // that can be fetched.
            int count = db.searchCount(0,name, state);

            //总页数
            total_page = count / ps;
            // Rounds up. For example, 45 records at 20 per page give 2 pages plus 1, so 3 pages.
            if (count % ps > 0)
            {
                total_page++;
            }

            // Upper bound first, so with 0 pages p becomes -1 and then 0. The label then reads
            // page 1 of 0.
            if (p > total_page - 1) { p = total_page - 1; }
            if (p < 0) { p = 0; }

            // The grid is unbound before tele_list is cleared and refilled below.
            dataGridView_UserInfo.DataSource = null;
            // Written before the early return, so a search with no matches still shows its count
            // and page labels.
            toolTotalCount.Text = "共:" + count + "条通讯录";
            toolTotalPage.Text = "当前第" + (p + 1) + "页/共" + total_page + "页";
            // With no matches the grid stays empty and db.search is not called.
            if (count == 0) { return; }

            // Fills list with at most ps records for page p.
            db.search(0,name, state, list, ps, p);
            tele_list.Clear();
            foreach (UserInfoInfo info in list)
            {
                TelephoneInfo tinfo = new TelephoneInfo();
                tinfo.telephone = info.telephone;
                tinfo.company = info.real_name;
                tele_list.Add(tinfo);
            }
            toolTotalCount.Text = "共:" + count + "条记录";
            toolTotalPage.Text = "当前第" + (p + 1) + "页/共" + total_page + "页";

            //绑定数据刷新界面            
            dataGridView_UserInfo.DataSource = tele_list;
            {
                int i = 0;
                // Columns are found by TelephoneInfo property names. "company" holds the real
                // name.
                dataGridView_UserInfo.Columns["company"].HeaderText = "姓名";
                dataGridView_UserInfo.Columns["company"].DisplayIndex = i++;
                dataGridView_UserInfo.Columns["company"].Width = 140;
                dataGridView_UserInfo.Columns["telephone"].HeaderText = "手机号码";
                dataGridView_UserInfo.Columns["telephone"].DisplayIndex = i++;
                dataGridView_UserInfo.Columns["telephone"].Width = 90;                
                this.Refresh();
            }
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            // Exact empty text only. Whitespace still searches.
            if (searchBox.Text.Equals(""))
                return;
            dataGridView_UserInfo.DataSource = null;
            // A new search starts from the first page. Enter in searchBox keeps the current page.
            p = 0;
            search();
        }

        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Keeps p, which search() clamps if the new match count has fewer pages.
                search();
            }
        }

        private void ContactButton_Enter_Click(object sender, EventArgs e)
        {
            // With FullRowSelect in the grid, any selected cell selects its whole row, so every
            // pick appears here.
            DataGridViewSelectedRowCollection collection = dataGridView_UserInfo.SelectedRows;
            if (collection == null || collection.Count == 0)
            {
                CrmMessageBox.Show("没有选择任何人！","提醒窗口", MessageBoxButtons.OK);
                return;
            }
            for (int i = 0; i < collection.Count; i++)
            {
                DataGridViewRow row = collection[i];
                // A null row ends the loop without closing the form.
                if (row == null) { return; }

                int index = row.Index;
                // row.Index lines up with tele_list because the grid is bound to it directly, so
                // picks come from the current page only.
                TelephoneInfo info = tele_list[index];
                number_list.Add(info);
            }

            // DialogResult is left unset here. The caller reads number_list instead.
            Close();
        }

        private void ContactButton_Cancel_Click(object sender, EventArgs e)
        {
            // The Cancel button's DialogResult is Cancel, and number_list stays as it was.
            Close();
        }

        private void toolPrev_Click(object sender, EventArgs e)
        {
            if (p > 0)
            {
                p--;
                // Unbinds before search() clears tele_list, so the grid does not hold rows that
                // are being replaced.
                dataGridView_UserInfo.DataSource = null;
                search();
            }
        }

        private void toolNext_Click(object sender, EventArgs e)
        {
            // Bounds match the clamping in search(), so p stays between 0 and total_page - 1.
            if (p < total_page - 1)
            {
                p++;
                dataGridView_UserInfo.DataSource = null;
                search();
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls. The grid is read-only, uses full-row selection and fills the
        /// panel. The toolbar at the bottom of the panel holds the count label, the page label and
        /// the previous and next buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserTelephoneSelectForm));
            this.label1 = new System.Windows.Forms.Label();
            this.searchBox = new System.Windows.Forms.TextBox();
            this.searchButton = new System.Windows.Forms.Button();
            this.ContactButton_Cancel = new System.Windows.Forms.Button();
            this.ContactButton_Enter = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataGridView_UserInfo = new System.Windows.Forms.DataGridView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolTotalCount = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTotalPage = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolPrev = new System.Windows.Forms.ToolStripButton();
            this.toolNext = new System.Windows.Forms.ToolStripButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_UserInfo)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名称/电话：";
            // 
            // searchBox
            // 
            this.searchBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchBox.Location = new System.Drawing.Point(103, 21);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(163, 21);
            this.searchBox.TabIndex = 1;
            this.searchBox.WordWrap = false;
            this.searchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.Location = new System.Drawing.Point(285, 20);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 2;
            this.searchButton.Text = "搜 索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // ContactButton_Cancel
            // 
            this.ContactButton_Cancel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.ContactButton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ContactButton_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ContactButton_Cancel.ForeColor = System.Drawing.Color.White;
            this.ContactButton_Cancel.Location = new System.Drawing.Point(137, 290);
            this.ContactButton_Cancel.Name = "ContactButton_Cancel";
            this.ContactButton_Cancel.Size = new System.Drawing.Size(75, 23);
            this.ContactButton_Cancel.TabIndex = 5;
            this.ContactButton_Cancel.Text = "取消";
            this.ContactButton_Cancel.UseVisualStyleBackColor = false;
            this.ContactButton_Cancel.Click += new System.EventHandler(this.ContactButton_Cancel_Click);
            // 
            // ContactButton_Enter
            // 
            this.ContactButton_Enter.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.ContactButton_Enter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ContactButton_Enter.ForeColor = System.Drawing.Color.White;
            this.ContactButton_Enter.Location = new System.Drawing.Point(30, 289);
            this.ContactButton_Enter.Name = "ContactButton_Enter";
            this.ContactButton_Enter.Size = new System.Drawing.Size(75, 23);
            this.ContactButton_Enter.TabIndex = 4;
            this.ContactButton_Enter.Text = "确定";
            this.ContactButton_Enter.UseVisualStyleBackColor = false;
            this.ContactButton_Enter.Click += new System.EventHandler(this.ContactButton_Enter_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(31, 266);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(437, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "注：可以多选或单选，一次只能选择一批，要选择更多客户可以多次打开此窗口。";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dataGridView_UserInfo);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Location = new System.Drawing.Point(33, 59);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(452, 193);
            this.panel1.TabIndex = 10;
            // 
            // dataGridView_UserInfo
            // 
            this.dataGridView_UserInfo.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.dataGridView_UserInfo.ColumnHeadersHeight = 27;
            this.dataGridView_UserInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_UserInfo.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_UserInfo.Name = "dataGridView_UserInfo";
            this.dataGridView_UserInfo.ReadOnly = true;
            this.dataGridView_UserInfo.RowHeadersWidth = 25;
            this.dataGridView_UserInfo.RowTemplate.Height = 23;
            this.dataGridView_UserInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_UserInfo.Size = new System.Drawing.Size(452, 168);
            this.dataGridView_UserInfo.TabIndex = 10;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolTotalCount,
            this.toolStripSeparator3,
            this.toolTotalPage,
            this.toolStripSeparator2,
            this.toolPrev,
            this.toolNext});
            this.toolStrip1.Location = new System.Drawing.Point(0, 168);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(452, 25);
            this.toolStrip1.TabIndex = 9;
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
            // UserTelephoneSelectForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(518, 325);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ContactButton_Cancel);
            this.Controls.Add(this.ContactButton_Enter);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.searchBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserTelephoneSelectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = (Crownwood.DotNetMagic.Common.VisualStyle)4;
            this.Tag = "9";
            this.Text = "内部通讯录选择";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_UserInfo)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Controls created in InitializeComponent and used by search() and the button handlers.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox searchBox;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.Button ContactButton_Cancel;
        private System.Windows.Forms.Button ContactButton_Enter;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolTotalCount;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripLabel toolTotalPage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolPrev;
        private System.Windows.Forms.ToolStripButton toolNext;
        private System.Windows.Forms.DataGridView dataGridView_UserInfo;
    }
}
