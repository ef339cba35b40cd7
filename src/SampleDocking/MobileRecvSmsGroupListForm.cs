/*
 * Lists received text messages for the current user's group and all of its descendant groups, one
 * page at a time, with filters, delete, detail, reply, customer-detail and mark-processed actions.
 * The constructor fills the user filter, hides actions the user lacks privileges for, and collects
 * the group ids before the first search. search counts matches, clamps the page index, fills the
 * shared list with one page, enriches each item through supply, binds it to the grid and sets up
 * the columns. Row actions use the grid row index to pick an item from that list, so the grid must
 * stay bound to it in the same order; most actions end by clearing the grid and calling search
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using com.solvetec.crm.util;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;

namespace SampleDocking
{
    public partial class MobileRecvSmsGroupListForm : Form
    {
        /// <summary>
        /// Holds the current group's id followed by the ids of all its descendants; filled once in
        /// check_privi and passed to both database queries as the group filter.
        /// </summary>
        private List<int> child_group_list = new List<int>();
		/// <summary>
		/// ps is the page size; p is the zero-based page index; total_page is recomputed by every
		/// search.
		/// </summary>
		private int ps = 20;
		private int p = 0;
		private int total_page = 0;
		/// <summary>
		/// Rows of the page on display; search reuses and clears it, and row handlers read it by
		/// grid row index.
		/// </summary>
		private List<MobileRecvSmsInfo> list;
        private CommonDataCache cache = CommonDataCache.getInstance();
        private MobileRecvSmsDB db;
        private CustomerDB custDB = new CustomerDB();
        /// <summary>
        /// Maps a parent group id to the list of its child groups; built by getGroupList and read
        /// by getChildGroupList.
        /// </summary>
        private System.Collections.Hashtable map = new System.Collections.Hashtable();
        public MobileRecvSmsGroupListForm()
        {
            db = new MobileRecvSmsDB();
            InitializeComponent();
            // Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridView_MobileRecvSms.Handle;
            // Order matters: init must fill the user combo and check_privi must build
            // child_group_list before search reads both.
            init();
            check_privi();
            search();
        }

        private void init()
        {
            List<UserInfoInfo> list = new List<UserInfoInfo>();
            // A first entry with user_id -1, which is what search passes as user_id while it stays
            // selected.
            UserInfoInfo emp_All = new UserInfoInfo();
            emp_All.user_id = -1;
            emp_All.real_name = "-用户-";
            list.Add(emp_All);
            List<UserInfoInfo> empList = cache.getUserListByGroup(RunContext.getInstance().group.group_id);
            list.AddRange(empList);
            comboBoxUserId.DataSource = list;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";
        }

        private void check_privi()
        {
            // Each privilege check hides both the toolbar button and its matching context menu
            // item, so the two stay consistent.
            if (!cache.hasPrivi(1190))
            {
                toolDelete.Visible = false;
                DeleteToolStripMenuItem.Visible = false;
            }
            if (!cache.hasPrivi(1191))
            {
                toolDeleteMore.Visible = false;
                ToolBatDelete.Visible = false;
            }
            if (!cache.hasPrivi(1189))
            {
                toolStripButtonCustomerDetail.Visible = false;
                ToolStripMenuItemCustomerDetail.Visible = false;
            }
            if (!cache.hasPrivi(1192))
            {
                toolDetail.Visible = false;
                DetailToolStripMenuItem.Visible = false;
            }
            // Two privilege codes govern the same detail pair; lacking either one hides it.
            if (!cache.hasPrivi(1187))
            {
                toolDetail.Visible = false;
                DetailToolStripMenuItem.Visible = false;
            }
            // getGroupList must run first because getChildGroupList reads map; the own group id
            // goes in before its descendants.
            getGroupList();
            child_group_list.Add(RunContext.getInstance().group.group_id);
            getChildGroupList(RunContext.getInstance().group.group_id, child_group_list);
        }

        public void getGroupList()
        {
            List<UserGroupInfo> group_list = cache.valid_group_list;
            // Groups are bucketed by parent_id, e.g. A (parent 0), B and C (parent A) give {0:
            // [A], A: [B, C]}. Calling this twice would add every group to its bucket again.
            foreach (UserGroupInfo group in group_list)
            {
                if (map.ContainsKey(group.parent_id))
                {
                    List<UserGroupInfo> l = (List<UserGroupInfo>)map[group.parent_id];
                    l.Add(group);
                    map.Remove(group.parent_id);
                    map.Add(group.parent_id, l);
                }
                else
                {
                    List<UserGroupInfo> l = new List<UserGroupInfo>();
                    l.Add(group);
                    map.Add(group.parent_id, l);
                }
            }
        }

        /// <summary>
        /// Depth-first walk that appends each child and then that child's descendants; with the map
        /// above, starting from A with [A] gives [A, B, C]. A group with no entry in map ends the
        /// recursion.
        /// </summary>
        public void getChildGroupList(int group_id, List<int> list)
        {
            if (!map.ContainsKey(group_id)) return;
            List<UserGroupInfo> group_list = (List<UserGroupInfo>)map[group_id];
            foreach (UserGroupInfo group in group_list)
            {
                list.Add(group.group_id);
                getChildGroupList(group.group_id, list);
            }
        }

        private void supply(MobileRecvSmsInfo info)
        {
            // The customer name is looked up only for a linked customer; otherwise it keeps
            // whatever the database gave.
            if (info.customer_id > 0)
            {
                info.customer_name = custDB.getCustomerName(info.customer_id);
            }
            // Without the view-telephone privilege, both numbers are masked, and the content is
            // replaced only if at least one number was found in it; the reply handler rereads the
            // record for this reason.
            if (!RunContext.getInstance().has_view_telephone_priv)
            {
                info.org_telephone = Tools.encodeTel(info.org_telephone);
                info.telephone = Tools.encodeTel(info.telephone);
                StringBuilder replaceContent = new StringBuilder();
                List<string> listTels = Tools.foundTelephoneAndTele(info.content, replaceContent);
                if (listTels.Count >= 1)
                {
                    info.content = replaceContent.ToString();
                }
            }
            info.user_name = cache.getUserRealName(info.user_id);
            // Zero means unprocessed; any other value shows as processed.
            if (info.is_process == 0)
            {
                info.is_process_str = "未处理";
            }
            else
            {
                info.is_process_str = "已处理";
            }
        }

		public void search()
		{
			// The same list object is reused, so after this line the old grid binding refers to an
			// empty list until it is reset.
			if (list == null)
			{
				list = new List<MobileRecvSmsInfo>();
			}
			else
			{
				list.Clear();
			}
			String kw = searchBox.Text;
			// A blank or whitespace-only keyword becomes null.
			if (kw == null || kw.Trim().Equals(""))
			{
				kw = null;
			}
            String beginDate = null;
            try
            {
                beginDate = dateTimeBegin.Value.ToString("yyyy-MM-dd");
            }
            catch (Exception)
            {
            }
			String endDate = null;
            try
            {
                endDate = dateTimeEnd.Value.ToString("yyyy-MM-dd");
            }
            catch (Exception)
            {
            }

            // user_id stays 0 if the selected value can't be converted.
            int user_id = 0;
            try
            {
                user_id = Convert.ToInt32(comboBoxUserId.SelectedValue);
            }
            catch (Exception)
            {
            }
            String customer_name = textBoxCustomerName.Text;
            String telephone = textBoxTelephone.Text;
            // Without privilege 1306, a numeric keyword shorter than the configured minimum that
            // classifies as a local number is rejected before any query runs.
            if (Tools.IsNumber(searchBox.Text))
            {
                if (!cache.hasPrivi(1306))
                {
                    if (searchBox.Text.Length < Config.TELEPHONE_SEARCH_LOWER_LEGNTH)
                    {
                        if (Tools.getTelephoneKind(searchBox.Text) == TelephoneKind.LOCAL_TELEPHONE)
                        {
                            CrmMessageBox.Show("输入的电话号码非法", "提醒窗口", MessageBoxButtons.OK);
                            // list is already cleared, so the grid must not stay bound to it
                            dataGridView_MobileRecvSms.DataSource = null;
                            return;
                        }
                    }
                }
            }
			// Page count rounds up: 45 matches with ps 20 give 45 / 20 = 2, remainder 5, so
			// total_page 3; a p of 5 is then clamped to 2. With 0 matches total_page is 0 and p
			// becomes -1.
			int totalCount = db.searchCount(kw, child_group_list, user_id, customer_name, telephone, beginDate, endDate);
			total_page = totalCount / ps;
			if ((totalCount % ps) > 0)
			{
				total_page++;
			}
			if (p > total_page - 1)
			{
				p = total_page - 1;
			}
			toolTotalCount.Text = "共:" + totalCount + "条记录";
			toolTotalPage.Text = "当前第"+(p+1)+"页/共" + total_page + "页";
			// Unbinding before the early return leaves the grid empty when nothing matches.
			dataGridView_MobileRecvSms.DataSource = null;
			if (totalCount == 0) return;
			// Fills list with page p of size ps, using the same filters as the count.
			db.search(kw, child_group_list, user_id, customer_name, telephone, beginDate, endDate, list, ps, p);
            foreach (MobileRecvSmsInfo item in list)
            {
                supply(item);
            }

			// Bound after supply so the grid shows names, masked numbers and status text.
			dataGridView_MobileRecvSms.DataSource = list;

			// Columns are looked up by property name; a name not on the bound type makes the
			// indexer return null and the next access throw. Visible columns get display positions
			// 0 to 5 in the order set here.
			int display_index = 0;
			dataGridView_MobileRecvSms.Columns["sms_id"].Visible = false;
			dataGridView_MobileRecvSms.Columns["telephone"].HeaderText = "电话号码";
			dataGridView_MobileRecvSms.Columns["telephone"].Width = 90;
			dataGridView_MobileRecvSms.Columns["telephone"].ReadOnly = true;
			dataGridView_MobileRecvSms.Columns["telephone"].DisplayIndex = display_index++;
			dataGridView_MobileRecvSms.Columns["content"].HeaderText = "短信内容";
			dataGridView_MobileRecvSms.Columns["content"].Width = 280;
			dataGridView_MobileRecvSms.Columns["content"].ReadOnly = true;
            dataGridView_MobileRecvSms.Columns["content"].DisplayIndex = display_index++;
            dataGridView_MobileRecvSms.Columns["recv_date"].HeaderText = "接收时间";
            dataGridView_MobileRecvSms.Columns["recv_date"].Width = 120;
            dataGridView_MobileRecvSms.Columns["recv_date"].ReadOnly = true;
            dataGridView_MobileRecvSms.Columns["recv_date"].DisplayIndex = display_index++;   
			dataGridView_MobileRecvSms.Columns["org_telephone"].HeaderText = "org_telephone";
			dataGridView_MobileRecvSms.Columns["org_telephone"].Visible = false;
			dataGridView_MobileRecvSms.Columns["customer_name"].HeaderText = "客户名称";
			dataGridView_MobileRecvSms.Columns["customer_name"].Width = 120;
			dataGridView_MobileRecvSms.Columns["customer_name"].DisplayIndex = display_index++;
			dataGridView_MobileRecvSms.Columns["customer_id"].Visible = false;
			dataGridView_MobileRecvSms.Columns["user_id"].HeaderText = "user_id";
			dataGridView_MobileRecvSms.Columns["user_id"].Visible = false;
			dataGridView_MobileRecvSms.Columns["group_id"].Visible = false;
			dataGridView_MobileRecvSms.Columns["is_process"].Visible = false;
			dataGridView_MobileRecvSms.Columns["group_name"].Visible = false;
			dataGridView_MobileRecvSms.Columns["user_name"].HeaderText = "接收人";
			dataGridView_MobileRecvSms.Columns["user_name"].DisplayIndex = display_index++;
			dataGridView_MobileRecvSms.Columns["user_name"].Width = 60;
            dataGridView_MobileRecvSms.Columns["is_process_str"].HeaderText = "处理情况";
            dataGridView_MobileRecvSms.Columns["is_process_str"].Width = 90;
            dataGridView_MobileRecvSms.Columns["is_process_str"].DisplayIndex = display_index++;   
		}

        private void searchButton_Click(object sender, EventArgs e)
        {
            // A new search always starts at the first page.
            dataGridView_MobileRecvSms.DataSource = null;
            p = 0;
            search();
        }

        private void toolNew_Click(object sender, EventArgs e)
        {
            MobileSendSmsModifyForm form = new MobileSendSmsModifyForm();
            form.Text = "发送手机短信";
            form.ShowDialog();
        }

        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The row index picks the item from list, which works only while the grid is bound to
            // that list in order.
            DataGridViewRow row = dataGridView_MobileRecvSms.CurrentRow;
            if (row == null) return;
            DialogResult dr = CrmMessageBox.Show("你确认要删除所选择的短信吗？", "删除确认", MessageBoxButtons.YesNo);
            if (dr == DialogResult.No) return;
            int index = row.Index;
            MobileRecvSmsInfo info = list[index];
            db.delete(info.sms_id);
            dataGridView_MobileRecvSms.DataSource = null;
            // Stays on the same page; if it becomes empty past the end, search clamps p back, e.g.
            // 21 rows on page 2 become 20 and p drops to 0.
            search();
        }

        private void toolPrev_Click(object sender, EventArgs e)
        {
            // Does nothing on the first page.
            if (p > 0)
            {
                p--;
                dataGridView_MobileRecvSms.DataSource = null;
                search();
            }
        }

        private void toolNext_Click(object sender, EventArgs e)
        {
            // Does nothing on the last page or when there are no results.
            if (p < total_page - 1)
            {
                p++;
                dataGridView_MobileRecvSms.DataSource = null;
                search();
            }
        }

        private void ToolBatDelete_Click(object sender, EventArgs e)
        {
            // Asks once for the whole selection, deletes each selected row's message by its index
            // into list, then reloads once.
            DataGridViewSelectedRowCollection rows = dataGridView_MobileRecvSms.SelectedRows;
            if (rows == null) return;
            DialogResult dr = CrmMessageBox.Show("你确认要删除所选择的短信吗？", "删除确认", MessageBoxButtons.YesNo);
            if (dr == DialogResult.No) return;
            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow row = rows[i];
                if (row == null) return;
                int index = row.Index;
                MobileRecvSmsInfo info = (MobileRecvSmsInfo)list[index];
                db.delete(info.sms_id);
            }
            dataGridView_MobileRecvSms.DataSource = null;
            search();
        }

        private void toolRefresh_Click(object sender, EventArgs e)
        {
            // Reloads the first page with the current filter values.
            dataGridView_MobileRecvSms.DataSource = null;
            p = 0;
            search();            
        }

        private void DetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Double-clicking the grid calls this handler too, so the visibility check keeps the
            // detail privilege in force there as well.
            if (!this.toolDetail.Visible) return;
            DataGridViewRow row = dataGridView_MobileRecvSms.CurrentRow;
            if (row == null) return;
            int index = row.Index;
            MobileRecvSmsInfo info = (MobileRecvSmsInfo)list[index];
            MobileRecvSmsDetailForm form = new MobileRecvSmsDetailForm(info.sms_id);
            form.Text = "手机短信详情";
            form.ShowDialog();
        }

        private void toolStripLabelReturn_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_MobileRecvSms.CurrentRow;
            if (row == null) return;
            int index = row.Index;
            MobileRecvSmsInfo info = (MobileRecvSmsInfo)list[index];
            if (info.customer_id > 0)
            {
                MobileSendSmsModifyForm form = new MobileSendSmsModifyForm(info.customer_id);
                form.ShowDialog();
            }
            else
            {
                MobileSendSmsModifyForm form = new MobileSendSmsModifyForm(info.telephone);
                form.ShowDialog();
            }
        }

        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the keyword, telephone or customer-name box runs a refresh, which starts
            // again from the first page.
            if (e.KeyCode == Keys.Return)
            {
                p = 0;
                toolRefresh_Click(null, null);
            }
        }
        private void toolStripLabelCustomerDetail_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_MobileRecvSms.CurrentRow;
            if (row == null) return;
            int index = row.Index;
            MobileRecvSmsInfo info = (MobileRecvSmsInfo)list[index];
            // Only messages linked to a customer open the detail form, which is shown without
            // blocking this list.
            if (info.customer_id > 0)
            {
                CustomerDetailForm2 form = new CustomerDetailForm2(info.customer_id);
                form.Text = "客户详情";
                form.Show();
            }
            else
            {
                CrmMessageBox.Show("没有对应的客户!", "提醒窗口", MessageBoxButtons.OK);
            }
            
        }

        private void dataGridView_MobileRecvSms_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Header clicks are ignored. Moving the current cell makes context menu actions,
                // which read CurrentRow, act on the clicked row; with several rows selected it is
                // left alone so batch delete keeps the selection.
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    DataGridViewSelectedRowCollection rows = dataGridView_MobileRecvSms.SelectedRows;
                    if (rows.Count > 1) return;
                    dataGridView_MobileRecvSms.CurrentCell = dataGridView_MobileRecvSms[e.ColumnIndex, e.RowIndex];
                }
            }
        }

        private void toolEnd_Click(object sender, EventArgs e)
        {
            // Jumps to the last page only when there is more than one page.
            if (total_page > 1)
            {
                p = total_page - 1;
                search();
            }
        }

        private void dataGridView_MobileRecvSms_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Alternates row colours; assumes the grid has exactly as many rows as list.
            for (int i = 0; i < list.Count; i++)
            {
                if (i % 2 == 0)
                {
                    dataGridView_MobileRecvSms.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                }
                else
                {
                    dataGridView_MobileRecvSms.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }

        private void ToolStripMenuItemReturn_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_MobileRecvSms.CurrentRow;
            if (row == null) return;
            int index = row.Index;
            MobileRecvSmsInfo info = (MobileRecvSmsInfo)list[index];
            // A linked customer is replied to by id; otherwise the number is taken from a freshly
            // loaded copy.
            if (info.customer_id > 0)
            {
                MobileSendSmsModifyForm form = new MobileSendSmsModifyForm(info.customer_id);
                form.ShowDialog();
            }
            else
            {
                // 列表中的号码可能已加密，回复数据库中的号码
                db.get(info.sms_id, info = new MobileRecvSmsInfo());
                MobileSendSmsModifyForm form = new MobileSendSmsModifyForm(info.telephone);
                form.ShowDialog();
            }
        }

        private void toolStripButtonIsProcess_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_MobileRecvSms.CurrentRow;
            if (row == null) return;
            DialogResult dr = CrmMessageBox.Show("你确认这条短信所需处理的工作已完成了吗？", "确认窗口", MessageBoxButtons.YesNo);
            if (dr == DialogResult.No) return;
            int index = row.Index;
            MobileRecvSmsInfo info = (MobileRecvSmsInfo)list[index];
            // Already processed messages are left unchanged after the confirmation.
            if (info.is_process == 1) return;
            db.confirmIsProcess(info.sms_id);
            // Reloads the database state into the same object held in list, and supply then
            // reapplies names, masking and status text without a new search.
            db.get(info.sms_id, info);
            supply(info);            
        }
    }
}
