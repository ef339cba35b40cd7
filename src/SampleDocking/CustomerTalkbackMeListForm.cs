/*
 * Lists the signed-in user's talkback records one page at a time, filtered by keyword and date
 * range. The paging state and the shared list feed search(), which counts the matches, works out
 * the page count and clamps the page. It then fills the list with one page, adds names to each
 * record, binds the grid and lays out its columns. The paging, refresh and search handlers change
 * the page index and call search() again. The detail and new-record handlers use the current row's
 * index as an index into the list, so grid rows and list entries must stay aligned.
 */
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.cache;

namespace SampleDocking
{
    public partial class CustomerTalkbackMeListForm : Form
    {

        /// <summary>
        /// Page size: the number of records fetched per call to searchMyTalk.
        /// </summary>
        private int ps = 80;
        /// <summary>
        /// Zero-based index of the page shown, which is passed straight to searchMyTalk.
        /// </summary>
        private int p = 0;
        /// <summary>
        /// Set by search() as the count divided by ps, rounded up; the next and end handlers
        /// compare p against it.
        /// </summary>
        private int total_page = 0;
        /// <summary>
        /// The same instance is cleared and refilled on every search and bound as the grid's
        /// DataSource, so grid row i is list[i].
        /// </summary>
        private List<CustomerTalkbackInfo> list;
        CommonDataCache cache = CommonDataCache.getInstance();
        CustomerTalkbackDB db = new CustomerTalkbackDB();
        CustomerDB customerDB = new CustomerDB();
        UserGroupDB groupDB = new UserGroupDB();
        public CustomerTalkbackMeListForm()
        {
            InitializeComponent();
            // Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridView_CustomerTalkback.Handle;
            // Privileges are applied before the first search so hidden commands are never shown.
            check_privi();
            search();
        }
        private void check_privi()
        {
            // Each missing privilege hides both the toolbar button and its context-menu
            // counterpart.
            if (!cache.hasPrivi(114))
            {
                toolStripButtonNew.Visible = false;
                ToolStripMenuItemNewTalk.Visible = false;
            }
            if (!cache.hasPrivi(115))
            {
                toolDetail.Visible = false;
                ToolStripMenuDetail.Visible = false;
            }
            if (!cache.hasPrivi(1128))
            {
                toolCustomerDetail.Visible = false;
                ToolStripMenuItemCustomerDetail.Visible = false;
            }
            // Both labels are built from the configured display word for talkback records.
            ToolStripMenuItemNewTalk.Text = "新建" + Config.TALKBACK_DISPLAY_DEFINE + "记录";
            toolStripButtonNew.Text = "新建" + Config.TALKBACK_DISPLAY_DEFINE + "记录";
        }

        ///<summary>
        ///补齐
        ///</summary>
        private void supply(CustomerTalkbackInfo info)
        {
            // Group and user names come from the cache, but the customer name costs one customerDB
            // call per record, so up to ps calls per page.
            info.group_name = cache.getGroupName(info.group_id);
            info.user_name = cache.getUserRealName((int)info.user_id);
            info.customer_name = customerDB.getCustomerName((int)info.customer_id);
        }

        public void search()
        {
            // The list is reused rather than replaced so the same object stays bound to the grid.
            if (this.list == null)
            {
                this.list = new List<CustomerTalkbackInfo>();
            }
            else
            {
                this.list.Clear();
            }
            string keyword = this.searchBox.Text;
            // A blank or whitespace-only keyword is passed on as null.
            if (keyword == null || keyword.Trim().Equals(""))
            {
                keyword = null;
            }
            string st = null;
            // If reading the picker throws, st stays null and that bound is passed as null.
            try
            {
                DateTime starttime = this.dateTimeBegin.Value;
                st = starttime.ToString("yyyy-MM-dd");
            }
            catch (System.Exception e)
            {
            }
            string et = null;
            try
            {
                DateTime endtime = this.dateTimeEnd.Value;
                et = endtime.ToString("yyyy-MM-dd");
            }
            catch (System.Exception e)
            {
            }
            // The count is queried first so the page index can be clamped before the page query.
            int total_count = db.searchMyTalkCount(RunContext.getInstance().user.user_id, keyword, st, et);
            // Ceiling division, e.g. 161 records with ps 80 gives 2 with remainder 1, so 3 pages.
            total_page = total_count / ps;
            if (total_count % ps > 0)
                total_page++;
            // Keeps p on the last page when a narrower filter shrinks the result. With 0 records
            // total_page is 0 and p becomes -1, and the return below skips the fetch.
            if (p > (total_page - 1))
                p = total_page - 1;
            toolTotalCount.Text = "共:" + total_count + "条记录";
            toolTotalPage.Text = "当前第" + (p + 1) + "页/共" + total_page + "页";
            // The old binding is dropped before the list is refilled.
            dataGridView_CustomerTalkback.DataSource = null;
            if (total_count == 0)
                return;
            // Fills list in place with page p of size ps for the same user and filters used for
            // the count.
            db.searchMyTalk(RunContext.getInstance().user.user_id, keyword, st, et, list, ps, p);
            foreach (CustomerTalkbackInfo info in this.list)
            {
                this.supply(info);
            }

            // Running display position: customer_name, talk_content and talkback_date become
            // columns 0, 1 and 2.
            int idx = 0;
            dataGridView_CustomerTalkback.DataSource = this.list;

            // The columns are generated from the property names of CustomerTalkbackInfo, so these
            // names must match that class.
            dataGridView_CustomerTalkback.Columns["talk_id"].Visible = false;
            dataGridView_CustomerTalkback.Columns["group_id"].Visible = false;
            dataGridView_CustomerTalkback.Columns["user_id"].Visible = false;

            dataGridView_CustomerTalkback.Columns["customer_id"].HeaderText = "customer_id";
            dataGridView_CustomerTalkback.Columns["customer_id"].ReadOnly = true;
            dataGridView_CustomerTalkback.Columns["customer_id"].Visible = false;

            dataGridView_CustomerTalkback.Columns["customer_name"].HeaderText = "客户名";
            dataGridView_CustomerTalkback.Columns["customer_name"].DisplayIndex = idx++;
            dataGridView_CustomerTalkback.Columns["customer_name"].Width = 90;

            dataGridView_CustomerTalkback.Columns["talk_content"].HeaderText = "回访内容简述";
            dataGridView_CustomerTalkback.Columns["talk_content"].ReadOnly = true;
            dataGridView_CustomerTalkback.Columns["talk_content"].Width = 370;
            dataGridView_CustomerTalkback.Columns["talk_content"].DisplayIndex = idx++;

            dataGridView_CustomerTalkback.Columns["talkback_date"].HeaderText = "回访时间";
            dataGridView_CustomerTalkback.Columns["talkback_date"].Width = 130;
            dataGridView_CustomerTalkback.Columns["talkback_date"].DisplayIndex = idx++;


            dataGridView_CustomerTalkback.Columns["group_name"].HeaderText = "部门";
            dataGridView_CustomerTalkback.Columns["group_name"].Visible = false;

            dataGridView_CustomerTalkback.Columns["user_name"].Visible = false;

            dataGridView_CustomerTalkback.Columns["contact_number"].HeaderText = "contact_number";
            dataGridView_CustomerTalkback.Columns["contact_number"].ReadOnly = true;
            dataGridView_CustomerTalkback.Columns["contact_number"].Visible = false;
        }

        /// <summary>
        /// A new search always starts from the first page.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            this.dataGridView_CustomerTalkback.DataSource = null;
            this.p = 0;
            this.search();
        }

        /// <summary>
        /// A new record needs a selected row because it is created for that row's customer.
        /// </summary>
        private void toolNew_Click(object sender, EventArgs e)
        {
            DataGridViewRow curr_row = dataGridView_CustomerTalkback.CurrentRow;
            if (curr_row == null)
                return;
            int index = curr_row.Index;
            CustomerTalkbackInfo info = this.list[index];
            CustomerTalkbackModifyForm customerTalkbackModifyForm = new CustomerTalkbackModifyForm((int)info.customer_id);
            customerTalkbackModifyForm.Text = "添加客户" + Config.TALKBACK_DISPLAY_DEFINE + "记录";
            customerTalkbackModifyForm.ShowDialog();
            // Refresh reloads from page one so the new record can appear.
            toolRefresh_Click(null, null);
        }

        private void toolPrev_Click(object sender, EventArgs e)
        {
            // Ignored on the first page.
            if (p > 0)
            {
                p--;
                this.dataGridView_CustomerTalkback.DataSource = null;
                this.search();
            }
        }

        private void toolNext_Click(object sender, EventArgs e)
        {
            // Ignored on the last page, and also when there are no pages.
            if (p < (total_page - 1))
            {
                p++;
                this.dataGridView_CustomerTalkback.DataSource = null;
                this.search();
            }
        }

        private void toolRefresh_Click(object sender, EventArgs e)
        {
            this.dataGridView_CustomerTalkback.DataSource = null;
            this.p = 0;
            this.search();
        }

        private void DetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Double-clicking a cell also comes here, so the visibility check keeps it consistent
            // with the button.
            if (!this.toolDetail.Visible) return;//详情按钮不可见，则不做处理，专门用于处理双击单元格的操作
            // 获取右键点击选中行
            DataGridViewRow curr_row = dataGridView_CustomerTalkback.CurrentRow;
            if (curr_row == null)
                return;
            if (!cache.hasPrivi(115))
            {
                return;
            }
            int index = curr_row.Index;
            CustomerTalkbackInfo info = this.list[index];
            try
            {
                // Clicking in the customer name column with privilege 1128 opens the customer
                // instead of the talkback. If this throws, for example with no current cell, the
                // talkback detail opens instead.
                string curr_cell_name = dataGridView_CustomerTalkback.CurrentCell.OwningColumn.DataPropertyName;
                if (curr_cell_name.Equals("customer_name") && cache.hasPrivi(1128))
                {
                    List<int> idList = new List<int>();
                    // A non-positive id is left out, so the form gets an empty list.
                    if (info.customer_id > 0)
                    {
                        idList.Add((int)info.customer_id);
                    }
                    CustomerDetailForm2 form = new CustomerDetailForm2(idList,0);
                    form.ShowDialog();
                    return;
                }
            }
            catch (Exception ex)
            {

            }
            CustomerTalkbackDetailForm detail = new CustomerTalkbackDetailForm(info.talk_id);
            DialogResult result = detail.ShowDialog();
            // The list is reloaded only on OK, and it stays on the current page p.
            if (result == DialogResult.OK)
            {
                this.search();
            }
        }

        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter acts as refresh, which resets to page one.
            if (e.KeyCode == Keys.Enter)
            {
                toolRefresh_Click(null, null);
            }
        }

        private void dataGridView_CustomerTalkback_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right-click moves the current cell to the clicked row so context-menu commands act
            // on it. This is skipped when several rows are selected, so the selection is kept.
            if (e.Button == MouseButtons.Right && e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                DataGridViewSelectedRowCollection hasSelectedRows = dataGridView_CustomerTalkback.SelectedRows;
                if (hasSelectedRows.Count > 1)
                {
                    return;
                }
                dataGridView_CustomerTalkback.CurrentCell = dataGridView_CustomerTalkback[e.ColumnIndex, e.RowIndex]; //选中单元格（行）   
            }
        }

        private void linkLabelWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //获取某周的开始日期和结束日期
            DateTime d = DateTime.Now;
            // The numeric DayOfWeek format gives 0 for Sunday through 6 for Saturday. Sunday is
            // mapped to 7 so the week runs Monday to Sunday, e.g. Wednesday 3 gives daydiff -2 and
            // Sunday 7 gives -6.
            int weeknow = Convert.ToInt32(d.DayOfWeek.ToString("d"));
            weeknow = (weeknow == 0 ? 7 : weeknow);
            int daydiff = (-1) * weeknow + 1;
            // The time of day is kept here, but search() formats only the date.
            DateTime firstday = DateTime.Now.AddDays(daydiff);
            DateTime lastday = firstday.AddDays(6);
            // The period links only set the pickers; a search still has to be run.
            this.dateTimeBegin.Value = firstday;
            this.dateTimeEnd.Value = lastday;
        }

        private void linkLabelMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.dateTimeBegin.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // The first of the next month minus one day gives the last day, e.g. 29 in a leap-year
            // February.
            DateTime last = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);
            this.dateTimeEnd.Value = last;
        }

        private void linkLabelQuarter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //获取某季度的开始日期和结束日期
            DateTime time = DateTime.Now;
            // Goes back (Month-1)%3 months to the quarter's first month, e.g. August gives
            // (8-1)%3=1, so July. AddDays then moves to day 1, and adding 3 months minus a day
            // gives 30 September.
            DateTime firstday = time.AddMonths(0 - (time.Month - 1) % 3);
            firstday = firstday.AddDays(1 - firstday.Day);//季度的第一个月
            DateTime lastday = firstday.AddMonths(3).AddDays(-1);//季度的最后一个月   
            this.dateTimeBegin.Value = firstday;
            this.dateTimeEnd.Value = lastday;
        }

        private void linkLabelYear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.dateTimeBegin.Value = new DateTime(DateTime.Today.Year, 1, 1);
            // The first of the next year minus one day is 31 December.
            DateTime last = new DateTime(DateTime.Today.Year, 1, 1).AddYears(1).AddDays(-1);
            this.dateTimeEnd.Value = last;
        }

        private void toolEnd_Click(object sender, EventArgs e)
        {
            // With one page or none, p already points at the last page.
            if (total_page > 1)
            {
                p = total_page - 1;
                this.dataGridView_CustomerTalkback.DataSource = null;
                this.search();
            }
        }

        private void toolCustomerDetail_Click(object sender, EventArgs e)
        {
            // 获取右键点击选中行
            DataGridViewRow curr_row = dataGridView_CustomerTalkback.CurrentRow;
            if (curr_row == null)
                return;
            int index = curr_row.Index;
            CustomerTalkbackInfo info = this.list[index];
            List<int> idList = new List<int>();
            // Unlike the double-click path, the id is added without a positive check, and the form
            // opens modeless.
            idList.Add(info.customer_id);
            CustomerDetailForm2 detailForm = new CustomerDetailForm2(idList, 0);
            detailForm.Text = "客户详情";
            detailForm.Show();
        }

        private void dataGridView_CustomerTalkback_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            //本色间隔显示
            for (int i = 0; i < list.Count; i++)
            {
                // Stripes by list index, which assumes the grid has exactly list.Count rows: even
                // rows grey, odd rows AliceBlue.
                if (i % 2 == 0)
                    this.dataGridView_CustomerTalkback.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
                else
                    this.dataGridView_CustomerTalkback.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
            }
        }
    }
}
