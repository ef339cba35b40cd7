/*
 * Lists, twenty per page, the customer shares addressed to the logged-in user, filtered by
 * customer name, telephone and status, and lets the user open details, return a share, share
 * customers onward or message the sharer. search() does the work: it reads the filter controls and
 * the page index p, asks CustomerShareDB for a count and then for one page, fills in user names
 * from the cache and binds a new list to the grid. Each handler that changes the data or the page
 * calls search() again. The row handlers use the grid's row index directly as an index into list,
 * so the grid's rows and list must stay in the same order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    public partial class CustomerToMeShareListForm : Form
    {
        /// <summary>
        /// Shared cache that supplies the status definitions, privilege checks and user real names
        /// used throughout the form.
        /// </summary>
        CommonDataCache cache = CommonDataCache.getInstance();
		/// <summary>
		/// Page size passed to the database query and used to derive total_page.
		/// </summary>
		const int ps = 20;
        /// <summary>
        /// Zero-based index of the page being shown; search() clamps it to the last page.
        /// </summary>
        int p = 0;
        /// <summary>
        /// Page count from the latest search(); the Prev, Next and End handlers read it to bound p.
        /// </summary>
        int total_page = 0;
        /// <summary>
        /// Rows of the current page in grid order; each handler reads list[row.Index] to get the
        /// record behind a grid row.
        /// </summary>
        List<CustomerShareInfo> list;
        CustomerShareDB db;
        /// <summary>
        /// The order matters: init() fills the status combo before search() reads its
        /// SelectedValue, and check_privi() hides buttons before DetailToolStripMenuItem_Click
        /// tests toolDetail.Visible.
        /// </summary>
        public CustomerToMeShareListForm()
        {
            db = new CustomerShareDB();
            InitializeComponent();
            init();
            check_privi();
            // Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridView_CustomerShare.Handle;
            search();
        }
        void init()
        {
            List<CustomerStatusDefineInfo> status_list = new List<CustomerStatusDefineInfo>();
            CustomerStatusDefineInfo status_item = new CustomerStatusDefineInfo();
            // The cached statuses can include negative ids, so this local entry with id -1 is the
            // "all statuses" choice, and it comes first so that it is selected by default.
            status_item.status_id = -1;      //全部，因为有负数，所以本地生成一个状态
            status_item.status_name = "-状态-";
            status_list.Add(status_item);
            status_list.AddRange(cache.all_customer_status_list);
            comboBoxStatus.DataSource = status_list;
            comboBoxStatus.DisplayMember = "status_name";
            comboBoxStatus.ValueMember = "status_id";
        }
		//详情，删除，共享，回复【按钮控制】
        void check_privi()
        {
            // Each missing privilege hides both the toolbar button and the matching context-menu
            // item, so neither route stays open to the action.
            if (!cache.hasPrivi(516))
            {
                this.toolDetail.Visible = false;
                DetailToolStripMenuItem.Visible = false;
            }
            if (!cache.hasPrivi(1250))
            {
                this.toolDelete.Visible = false;
                DeleteToolStripMenuItem.Visible = false;
            }

            if (!cache.hasPrivi(1251))
            {
                this.toolShare.Visible = false;
                ToolStripMenuItemShare.Visible = false;
            }

            if (!cache.hasPrivi(1267))
            {
                ToolStripSendSms.Visible = false;
                toolSendSms.Visible = false;
            }
        }
        /// <summary>
        /// Rebuilds the page from the database: it validates the phone filter, counts the matches,
        /// derives and clamps the page, fetches one page and then configures the columns.
        /// </summary>
        public void search()
        {
            if (list == null)
            {
                list = new List<CustomerShareInfo>();
            }
            else
            {
                list = new List<CustomerShareInfo>(); // a new list: Mono keeps the old row position when the same list is bound again
            }
            string name = searchBox.Text;
            string telephone = textBoxTelephone.Text;
            //检测是否具有查询和list.csv中权限一样的权限
            if (Tools.IsNumber(textBoxTelephone.Text) && !cache.hasPrivi(1306) && textBoxTelephone.Text.Length < Config.TELEPHONE_SEARCH_LOWER_LEGNTH && (Tools.getTelephoneKind(textBoxTelephone.Text) == TelephoneKind.INVALID))
            {
                // Reached only when the text is numeric, the user lacks privilege 1306, it is
                // shorter than the configured lower length and its kind is invalid; the grid is
                // cleared, but the count and page labels keep their old values.
                CrmMessageBox.Show("输入的电话号码非法", "提醒窗口", MessageBoxButtons.OK);
                dataGridView_CustomerShare.DataSource = null;
                return;
            }

            // If SelectedValue can't be converted, the filter falls back to -1, the same as the
            // "all" entry.
            int status_id = -1;
            try
            {
                status_id = Convert.ToInt32(comboBoxStatus.SelectedValue);
            }
            catch (Exception)
            {
            }
            int count = db.searchCountToMeShare(RunContext.getInstance().user.user_id, name, telephone, status_id);
            // This is a ceiling division; for example, count 45 gives 45 / 20 = 2 with a remainder
            // of 5, so there are 3 pages.
            total_page = count / ps;
            if (count % ps > 0)
            {
                total_page++;
            }
            // This brings p back to the last page after deletions or an out-of-range GO. With
            // count 0, total_page is 0 and p becomes -1, so the label reads page 0 of 0.
            if(p > total_page - 1)
            {
                p = total_page - 1;
            }
            this.toolTotalCount.Text = "共:" + count + "条记录";
            this.toolTotalPage.Text = "当前第" + (p+1) + "页/共" + total_page + "页";
            dataGridView_CustomerShare.DataSource = null;
            // When there are no matches, the method returns before the column setup runs.
            if (count == 0)
            {
                return;
            }
            // Fills the new list of this search, and row
            // indexes in the grid map straight to positions in it.
            db.searchToMeShare(RunContext.getInstance().user.user_id, name, telephone, status_id, list, ps, p);
            //补充共享人姓名
            foreach (CustomerShareInfo info in list)
            {
                info.user_name = cache.getUserRealName(info.user_id);
            }
            dataGridView_CustomerShare.DataSource = list;
            int index = 0;
            // Columns are looked up by name, so each name must match a property of
            // CustomerShareInfo; a missing name returns null and the next property access throws.
            dataGridView_CustomerShare.Columns["share_id"].Visible = false;
            dataGridView_CustomerShare.Columns["to_user_name"].Visible = false;
            dataGridView_CustomerShare.Columns["to_user_id"].Visible = false;
            dataGridView_CustomerShare.Columns["user_id"].Visible = false;
            dataGridView_CustomerShare.Columns["customer_id"].Visible = false;
            dataGridView_CustomerShare.Columns["bill_sn"].Visible = false;
            dataGridView_CustomerShare.Columns["customer_name"].HeaderText = "客户名";
            dataGridView_CustomerShare.Columns["customer_name"].Width = 70;
            // index rises by one for each visible column, so the seven columns appear in this
            // order from display position 0 to 6.
            dataGridView_CustomerShare.Columns["customer_name"].DisplayIndex = index++;

            dataGridView_CustomerShare.Columns["user_name"].HeaderText = "共享人";
            dataGridView_CustomerShare.Columns["user_name"].Width = 70;
            dataGridView_CustomerShare.Columns["user_name"].DisplayIndex = index++;

            dataGridView_CustomerShare.Columns["begin_date"].HeaderText = "开始日期";
            dataGridView_CustomerShare.Columns["begin_date"].Width = 90;
            dataGridView_CustomerShare.Columns["begin_date"].DisplayIndex = index++;

            dataGridView_CustomerShare.Columns["end_date"].HeaderText = "结束日期";
            dataGridView_CustomerShare.Columns["end_date"].Width = 90;
            dataGridView_CustomerShare.Columns["end_date"].DisplayIndex = index++;

            dataGridView_CustomerShare.Columns["last_contact_date"].HeaderText = "最后跟进";
            dataGridView_CustomerShare.Columns["last_contact_date"].Width = 90;
            dataGridView_CustomerShare.Columns["last_contact_date"].DisplayIndex = index++;

            dataGridView_CustomerShare.Columns["last_contact_text"].HeaderText = "最后跟进内容";
            dataGridView_CustomerShare.Columns["last_contact_text"].Width = 120;
            dataGridView_CustomerShare.Columns["last_contact_text"].DisplayIndex = index++;

            dataGridView_CustomerShare.Columns["content"].HeaderText = "备注";
            dataGridView_CustomerShare.Columns["content"].Width = 280;
            dataGridView_CustomerShare.Columns["content"].DisplayIndex = index++;
        }
		
		//搜索
		//根据搜索框关键字去搜索【按钮触发】
        private void searchButton_Click(object sender, EventArgs e)
        {
            dataGridView_CustomerShare.DataSource = null;
            // A new search starts from the first page.
            p = 0;
            search();
        }
		
		//删除共享客户
        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView_CustomerShare.CurrentRow == null) { return; }
            if (CrmMessageBox.Show("你确认要收回该共享客户吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            // CurrentRow.Index matches a position in list because list is bound directly as the
            // DataSource.
            int row_index = dataGridView_CustomerShare.CurrentRow.Index;
            CustomerShareInfo info = list[row_index];
            db.delete(info.share_id);
            dataGridView_CustomerShare.DataSource = null;
            search();
        }
		
        private void toolPrev_Click(object sender, EventArgs e)
        {
            // This does nothing on the first page; toolNext_Click below checks the upper bound in
            // the same way against total_page.
            if (p > 0)
            {
                p--;
                dataGridView_CustomerShare.DataSource = null;
                search();
            }
        }
        private void toolNext_Click(object sender, EventArgs e)
        {
            if (p < total_page - 1)
            {
                p++;
                dataGridView_CustomerShare.DataSource = null;
                search();
            }
        }
        //刷新窗口
        private void toolRefresh_Click(object sender, EventArgs e)
        {
            // Reloads from the first page with the current filters; pressing Enter in the name box
            // goes through here as well.
            dataGridView_CustomerShare.DataSource = null;
            p = 0;
            search();
        }
        
        private void DetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Double-clicking the grid is also wired here, so this check also blocks double-click
            // for users whose detail privilege hid the button.
            if (!this.toolDetail.Visible)
            {
                return;
            }
            if (dataGridView_CustomerShare.CurrentRow == null) { return; }
            int row_index = dataGridView_CustomerShare.CurrentRow.Index;
            CustomerShareInfo info = list[row_index];

            List<int> id_list = new List<int>();
            DataGridViewSelectedRowCollection rows = dataGridView_CustomerShare.SelectedRows;
            if (rows == null)
            {
                return;
            }
            if (rows.Count == 0)
            {
                return;
            }
            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow row = rows[i];
                if (row == null)
                {
                    return;
                }
                int index = row.Index;
                CustomerShareInfo info2 = list[index];
                // Only ids greater than zero are passed on; if none of the selected rows has one,
                // no form opens.
                if (info2.customer_id > 0)
                {
                    id_list.Add(info2.customer_id);
                }
            }

            if (id_list.Count == 0)
            {
                return;
            }
            // The detail form receives every valid selected customer id, not just the current row.
            CustomerDetailForm2 customer_detail_form = new CustomerDetailForm2(id_list, 0);
            customer_detail_form.Text = "客户详情";
            customer_detail_form.Show();
        }
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                toolRefresh_Click(null, null);
            }
        }

        private void dataGridView_CustomerShare_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right-click on a data cell moves the current row to the clicked row so that
                // the context menu acts on it, but the current row is left alone when several rows
                // are selected, so that share and detail still get the whole selection.
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    DataGridViewSelectedRowCollection rowCollection = dataGridView_CustomerShare.SelectedRows;
                    if (rowCollection.Count > 1)
                    {
                        return;
                    }
                    this.dataGridView_CustomerShare.CurrentCell = this.dataGridView_CustomerShare[e.ColumnIndex, e.RowIndex];
                }
            }
        }

        private void toolEnd_Click(object sender, EventArgs e)
        {
            // With one page or none there is no other page to jump to.
            if (total_page > 1)
            {
                p = total_page - 1;
                search();
            }
        }

        private void toolStripLabel_go_Click(object sender, EventArgs e)
        {
            try
            {
                // Text that isn't numeric throws before p is assigned, so p keeps its value. A
                // value that is too large is clamped by search(); for example, entering 9 with 3
                // pages shows page 3.
                p = Convert.ToInt32(toolStripTextBox_page.Text) - 1;
            }
            catch (Exception)
            {
                return;
            }
            // Zero or negative input shows the first page.
            if (p < 0)
            {
                p = 0;
            }
            search();
        }

        private void dataGridView_CustomerShare_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Rows are striped by position: even rows are grey and odd rows AliceBlue.
            for (int i = 0; i < list.Count; i++)
            {
                if (i % 2 == 0)
                    dataGridView_CustomerShare.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                else
                    dataGridView_CustomerShare.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
            }
        }

        private void toolDelete_Click(object sender, EventArgs e)
        {
            if (dataGridView_CustomerShare.CurrentRow == null) { return; }
            if (CrmMessageBox.Show("你确认要退回该共享客户吗？", "确认窗口", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            // After the share record is deleted, search() reloads the same page. If that page
            // becomes empty (for example, removing the only row on page 3 when count falls from 41
            // to 40), p is clamped back to page 2.
            int row_index = dataGridView_CustomerShare.CurrentRow.Index;
            CustomerShareInfo info = list[row_index];
            db.delete(info.share_id);
            dataGridView_CustomerShare.DataSource = null;
            search();
        }
        //共享给其他人
        private void toolShare_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection rows = dataGridView_CustomerShare.SelectedRows;
            if (rows == null)
            {
                return;
            }
            if (rows.Count == 0)
            {
                return;
            }
            List<int> list_customer = new List<int>();

            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow row = rows[i];
                if (row == null)
                {
                    return;
                }
                int index = row.Index;
                CustomerShareInfo info = list[index];
                
                // Every selected customer id is added as it is, with no greater-than-zero filter,
                // unlike the detail handler.
                list_customer.Add(info.customer_id);
            }

            CustomerShareModifyForm form = new CustomerShareModifyForm(list_customer);
            // Only a confirmed dialog opens the list of customers this user has shared, through
            // the application's window host.
            if (form.ShowDialog() == DialogResult.OK)
            {
                CustomerMyShareListForm form1 = new CustomerMyShareListForm();
                form1.Text = "我共享的客户";
                RunContext.getInstance().application.addOtherWindow(form1.Text, form1);
            }
        }
        //发送信息给归属人,需要使用共享人和用户名。
        private void toolSendSms_Click(object sender, EventArgs e)
        {
            if (dataGridView_CustomerShare.CurrentRow == null) { return; }
            int row_index = dataGridView_CustomerShare.CurrentRow.Index;
            CustomerShareInfo info = list[row_index];
            // The message goes to user_id, the same id whose real name fills the sharer column,
            // and the text quotes the customer name and the sharer's note.
            int to_user_id = info.user_id;
            string content = "你共享给我的客户：" + info.customer_name + "，你之前给我的留言是：“" + info.content + "”，我已联系过，并写了回访记录，请查看并接着联系。";
            SmsModifyForm form = new SmsModifyForm(to_user_id, content);
            form.Text = "回复共享的客户";
            form.ShowDialog();
        }
    }
}
