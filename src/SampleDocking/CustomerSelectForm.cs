using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Docking;
using System.Collections.Generic;
using com.solvetec.crm.util;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;
using Crownwood.DotNetMagic.Forms;
using System.Web;

namespace SampleDocking
{
    /// <summary>
    /// 客户选择窗口，按权限搜索客户，确定后返回所选客户的编号
    /// </summary>
    public class CustomerSelectForm : DotNetMagicForm
    {
        private DataGridView dataGridView_Customer;
        private Label label1;
        private TextBox searchBox;
        private Button searchButton;
        private Button ContactButton_Cancel;
        private Button ContactButton_Enter;
        /// <summary>
        /// Shared cache instance that search() uses to expand a group into its child groups; the
        /// constructor reads privileges through a local of the same name.
        /// </summary>
        private CommonDataCache cache = CommonDataCache.getInstance();

        /// <summary>
        /// Page size: each fetch asks the data layer for at most this many rows.
        /// </summary>
        private int ps = 20; //每页数量
        /// <summary>
        /// Zero-based page index, clamped by search() into 0..total_page-1.
        /// </summary>
        private int p = 0; //当前页码
        private int total_page = 0;  //总页码数

        /// <summary>
        /// Rows bound to the grid; confirm uses the grid row index as an index into this list.
        /// </summary>
        private List<CustomerInfo> list;

        private CustomerDB db = new CustomerDB();

        /// <summary>
        /// Only one of these flags can be true: privilege 77 is checked first, and the group flag
        /// is set only without it.
        /// </summary>
        private bool has_select_all_customer = false;
        private bool has_select_group_customer = false; 
        public CustomerSelectForm()
        {
            InitializeComponent();

            CommonDataCache cache = CommonDataCache.getInstance();
            // With neither privilege, both flags stay false and search() falls back to the user's
            // own customers.
            if (cache.hasPrivi(77)) {
                has_select_all_customer = true;
            }else if (cache.hasPrivi(89))
            {
                has_select_group_customer = true;
            }
            // Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridView_Customer.Handle;
            // Runs the first search here so the grid is already filled when the dialog is shown.
            search(); 
        }

        /// <summary>
        /// Stays 0 until a row is confirmed, so a caller reading it after Cancel gets 0 on a fresh
        /// form.
        /// </summary>
        private int _select_customer_id;

        /// <summary>
        /// Read-only result for the caller once the dialog has closed.
        /// </summary>
        public int select_customer_id
        {
            get { return _select_customer_id; }
        }

        #region 搜索
        public void search()
        {
            // Both branches end with an empty list, so rows from an earlier search never mix with
            // the new page.
            if (list == null)
            {
                list = new List<CustomerInfo>();
            }
            else {
                list = new List<CustomerInfo>(); // a new list: Mono keeps the old row position when the same list is bound again
            }

            // The raw box text goes unchanged to both the count query and the page query.
            string search_text = this.searchBox.Text;

            int count = 0;
            // The count uses the same scope as the page fetch below; the group count gets just the
            // user's group id, while the fetch expands it into the child group list.
            if (has_select_all_customer)
            {
                count = db.searchCount(search_text);
            }
            else if (has_select_group_customer){
                count = db.searchMyGroupCount(RunContext.getInstance().group.group_id, 0, 0, search_text, null, null);
            }
            else
            {
                count = db.searchMyCucsomterCount(RunContext.getInstance().user.user_id, search_text, 0, null, null);
            }
            // Ceiling division, e.g. 45 matches with ps 20: 45/20 = 2, remainder 5 adds one, so 3
            // pages; a stale p of 5 is clamped to 2. With 0 matches total_page is 0, p drops to -1
            // and is then raised to 0.
            total_page = count / ps;
            if (count % ps > 0) total_page++;
            if (p > total_page - 1) p = total_page - 1;
            if (p < 0) p = 0;

            // Unbinding before rebinding makes the grid rebuild its rows and columns for the
            // new list assigned below.
            dataGridView_Customer.DataSource = null;
            // With no matches the grid stays unbound and the column setup is skipped, since no
            // columns are generated from an empty binding.
            if (count == 0)
            {
                return;
            }

            if (has_select_all_customer)
            {
                db.search(search_text, list, ps, p);
            }
            else if (has_select_group_customer)
            {
                // Filled by the cache with the group ids for the user's group and its children,
                // then passed as the scope for the page query.
                List<int> psList = new List<int>();
                cache.getChildGroupList(RunContext.getInstance().group.group_id, psList); 

                db.searchMyGroup(psList, 0, 0, search_text, null, null, list, ps, p);
            }
            else
            {
                db.searchMyCustomer(RunContext.getInstance().user.user_id, search_text, 0, null, null, list, ps, p);
            }

            // Masking edits the CustomerInfo objects in place before binding, so the grid shows
            // only the encoded numbers when the user lacks the telephone view privilege.
            foreach (CustomerInfo cs in list)
            {
                if (!RunContext.getInstance().has_view_telephone_priv)
                {
                    cs.telephone = Tools.encodeTel(cs.telephone);
                }
            }
            // Binding generates one column per CustomerInfo property; every name lookup below
            // assumes that property exists, otherwise the indexer yields no column and setting a
            // property on it throws.
            dataGridView_Customer.DataSource = list;


            // Only name, telephone and last contact text stay visible; their fill weights 25, 40
            // and 35 share the width out of 100.
            dataGridView_Customer.Columns["customer_name"].HeaderText = "客户名";
            dataGridView_Customer.Columns["customer_name"].FillWeight = 25;
            dataGridView_Customer.Columns["telephone"].HeaderText = "电话";
            dataGridView_Customer.Columns["telephone"].FillWeight = 40;

            dataGridView_Customer.Columns["last_contact_text"].HeaderText = "最后跟进内容";
            dataGridView_Customer.Columns["last_contact_text"].FillWeight = 35;

            // Every other generated column is hidden by name.
            dataGridView_Customer.Columns["last_contact_date"].Visible = false;			
            dataGridView_Customer.Columns["addr"].Visible = false;
            dataGridView_Customer.Columns["status_name"].Visible = false;
            dataGridView_Customer.Columns["status"].Visible = false;
            dataGridView_Customer.Columns["is_weixin"].Visible = false;
            dataGridView_Customer.Columns["alloc_date"].Visible = false;
            dataGridView_Customer.Columns["customer_id"].Visible = false;
            dataGridView_Customer.Columns["email"].Visible = false;
            dataGridView_Customer.Columns["child_source_id"].Visible = false;
            dataGridView_Customer.Columns["fax"].Visible = false;
            dataGridView_Customer.Columns["qq"].Visible = false;
            dataGridView_Customer.Columns["uc"].Visible = false;
            dataGridView_Customer.Columns["weixin"].Visible = false;
            dataGridView_Customer.Columns["second_tele"].Visible = false;
            dataGridView_Customer.Columns["third_tele"].Visible = false;
            dataGridView_Customer.Columns["property_id"].Visible = false;
			dataGridView_Customer.Columns["first_user_id"].Visible = false;
			dataGridView_Customer.Columns["current_user_id"].Visible = false;
			dataGridView_Customer.Columns["sex"].Visible = false;
            dataGridView_Customer.Columns["province_id"].Visible = false;
			dataGridView_Customer.Columns["city_id"].Visible = false;
			dataGridView_Customer.Columns["group_id"].Visible = false;
            dataGridView_Customer.Columns["alloc_user"].Visible = false;

            dataGridView_Customer.Columns["content"].Visible = false;
            dataGridView_Customer.Columns["source_id"].Visible = false;
            dataGridView_Customer.Columns["source_name"].Visible = false;
            dataGridView_Customer.Columns["reg_date"].Visible = false;
            dataGridView_Customer.Columns["real_account"].Visible = false;
            dataGridView_Customer.Columns["customer_property"].Visible = false;
            dataGridView_Customer.Columns["total_deal_money"].Visible = false;
            dataGridView_Customer.Columns["first_deal_date"].Visible = false;
            dataGridView_Customer.Columns["last_deal_date"].Visible = false;
            dataGridView_Customer.Columns["deal_times"].Visible = false;
            dataGridView_Customer.Columns["first_contact_date"].Visible = false;
            dataGridView_Customer.Columns["last_contact_date"].Visible = false;
            dataGridView_Customer.Columns["contact_count"].Visible = false;
            dataGridView_Customer.Columns["bank_name"].Visible = false;
            dataGridView_Customer.Columns["bank_account"].Visible = false;

            dataGridView_Customer.Columns["id_card"].Visible = false;
            dataGridView_Customer.Columns["sexs"].Visible = false;
            dataGridView_Customer.Columns["no_contact_days"].Visible = false;
            dataGridView_Customer.Columns["user_name"].Visible = false;
            dataGridView_Customer.Columns["real_name"].Visible = false;
            dataGridView_Customer.Columns["area_id"].Visible = false;
            dataGridView_Customer.Columns["next_contact_date"].Visible = false;

            dataGridView_Customer.Columns["ad_tel_id"].Visible = false;
            dataGridView_Customer.Columns["ad_tel_name"].Visible = false;

            dataGridView_Customer.Columns["platform_id"].Visible = false;
            dataGridView_Customer.Columns["platform_id_str"].Visible = false;
            dataGridView_Customer.Columns["finance_open_date"].Visible = false;
            dataGridView_Customer.Columns["finance_close_date"].Visible = false;
            dataGridView_Customer.Columns["simulation_account"].Visible = false;
            dataGridView_Customer.Columns["finance_remain_money"].Visible = false;

            dataGridView_Customer.Columns["is_weixin_agree"].Visible = false;
            dataGridView_Customer.Columns["agree_weixin_time"].Visible = false;
            dataGridView_Customer.Columns["is_weixin_s"].Visible = false;
            dataGridView_Customer.Columns["is_weixin_agree_s"].Visible = false;


            dataGridView_Customer.Columns["last_modify_property_date"].Visible = false;
            dataGridView_Customer.Columns["is_apply_direct_broadcast"].Visible = false;
            dataGridView_Customer.Columns["apply_direct_broadcast_date"].Visible = false;
            dataGridView_Customer.Columns["age"].Visible = false;
            dataGridView_Customer.Columns["stock_age"].Visible = false;
            
            dataGridView_Customer.Columns["is_loss"].Visible = false;

            Refresh(); // 更新界面

        }
        #endregion

        #region 页面事件处理——搜索按钮点击
        /// <summary>
        /// Resets to the first page so a new search term never starts on a page left over from the
        /// previous results.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            this.dataGridView_Customer.DataSource = null;
            p = 0;
            search();
        }
        #endregion

        #region 页面事件处理——搜索框KeyDown
        /// <summary>
        /// Enter runs the search without resetting p; search() still clamps p into the new page
        /// range.
        /// </summary>
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) search();
        }
		#endregion

        #region 页面事件处理——确定选择客户
        /// <summary>
        /// Also wired to the grid's DoubleClick. With nothing selected, for example after an empty
        /// search, it returns and the dialog stays open.
        /// </summary>
        private void ContactButton_Enter_Click(object sender, EventArgs e)
        {
            DataGridViewRow currentrow = dataGridView_Customer.CurrentRow;
            if (currentrow == null)
            {
                return;
            }
            int row = currentrow.Index;
            // Works because the grid is bound directly to list, so row index i is list[i].
            CustomerInfo customer = list[row];

            this._select_customer_id = customer.customer_id;

            base.Close();
            
        }
        #endregion

        #region 页面事件处理——关闭本窗口
        /// <summary>
        /// Closes without touching the selected id; the button also carries DialogResult.Cancel for
        /// modal use.
        /// </summary>
        private void ContactButton_Cancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }
        #endregion


        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit dispose, then lets the base form
            // release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer container; this form's designer code never assigns it, so it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerSelectForm));
            this.dataGridView_Customer = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.searchBox = new System.Windows.Forms.TextBox();
            this.searchButton = new System.Windows.Forms.Button();
            this.ContactButton_Cancel = new System.Windows.Forms.Button();
            this.ContactButton_Enter = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Customer)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView_Customer
            // 
            this.dataGridView_Customer.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.dataGridView_Customer.ColumnHeadersHeight = 27;
            this.dataGridView_Customer.Location = new System.Drawing.Point(14, 47);
            this.dataGridView_Customer.Name = "dataGridView_Customer";
            this.dataGridView_Customer.ReadOnly = true;
            this.dataGridView_Customer.RowHeadersWidth = 25;
            this.dataGridView_Customer.RowTemplate.Height = 23;
            this.dataGridView_Customer.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Customer.Size = new System.Drawing.Size(407, 207);
            this.dataGridView_Customer.TabIndex = 3;
            this.dataGridView_Customer.DoubleClick += new System.EventHandler(this.ContactButton_Enter_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名称/电话：";
            // 
            // searchBox
            // 
            this.searchBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchBox.Location = new System.Drawing.Point(81, 17);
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
            this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.searchButton.Location = new System.Drawing.Point(249, 16);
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
            this.ContactButton_Cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ContactButton_Cancel.Location = new System.Drawing.Point(346, 262);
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
            this.ContactButton_Enter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ContactButton_Enter.Location = new System.Drawing.Point(263, 262);
            this.ContactButton_Enter.Name = "ContactButton_Enter";
            this.ContactButton_Enter.Size = new System.Drawing.Size(75, 23);
            this.ContactButton_Enter.TabIndex = 4;
            this.ContactButton_Enter.Text = "确定";
            this.ContactButton_Enter.UseVisualStyleBackColor = false;
            this.ContactButton_Enter.Click += new System.EventHandler(this.ContactButton_Enter_Click);
            // 
            // CustomerSelectForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(435, 288);
            this.Controls.Add(this.ContactButton_Cancel);
            this.Controls.Add(this.ContactButton_Enter);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.dataGridView_Customer);
            this.Controls.Add(this.searchBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerSelectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            this.Tag = "9";
            this.Text = "客户选择";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Customer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

}
