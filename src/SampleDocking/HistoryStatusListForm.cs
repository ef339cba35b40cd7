/*
 * Shows a paged, filterable list of customer status-change records in a grid, with an option to
 * reassign the customers on selected rows. The constructor fixes the user scope and fills the
 * filter combo boxes, and search() then reads every filter control, gets a total count and one
 * page of records from HistoryStatusDB, fills in display names from CommonDataCache, and binds the
 * page to the grid. The paging, refresh and search handlers only change the page index p and call
 * search() again. The grid rows map one-to-one onto the field list, and the reassign menu relies
 * on that.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using com.solvetec.crm.cache;

namespace SampleDocking
{
    public partial class HistoryStatusListForm : Form
    {

        /// <summary>
        /// Init() is not called here, so both combo boxes have no data source and search() falls
        /// back to -1 for both filters.
        /// </summary>
        public HistoryStatusListForm()
        {
            InitializeComponent();
            search();

        }
        /// <summary>
        /// A showType of 2 scopes the query to the current user's group and 3 to the current user
        /// alone. Any other value leaves both mGroupId and mUserId at -1.
        /// </summary>
        public HistoryStatusListForm(int showType)
        {
            InitializeComponent();
            switch (showType)
            {
                case 2:
                    mGroupId = RunContext.getInstance().user.group_id;
                    break;
                case 3:
                    mUserId = RunContext.getInstance().user.user_id;
                    break;
                default:
                    break;
            }
            Init();
            // Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridView_HistoryStatus.Handle;
            search();
        }

        /// <summary>
        /// Each combo box gets a placeholder item with value -1 at index 0, so the default
        /// selection sends the same -1 that search() uses as its fallback.
        /// </summary>
        private void Init()
        {
            List<CustomerStatusDefineInfo> target_status_list = new List<CustomerStatusDefineInfo>();
            CustomerStatusDefineInfo target_status0 = new CustomerStatusDefineInfo();
            target_status0.status_id = -1;
            target_status0.status_name = "-目的状态-";
            target_status_list.Add(target_status0);
            target_status_list.AddRange(cache.all_customer_status_list);
            comboBoxPropertyId.DataSource = target_status_list;
            comboBoxPropertyId.DisplayMember = "status_name";
            comboBoxPropertyId.ValueMember = "status_id";

            JoinVersionInfo JOINVERSION0 = new JoinVersionInfo();
            JOINVERSION0.name = "-合作版本-";
            JOINVERSION0.id = -1;
            List<JoinVersionInfo> JOINVERSIONlist = new List<JoinVersionInfo>();
            JOINVERSIONlist.Add(JOINVERSION0);
            JOINVERSIONlist.AddRange(cache.join_version_list);
            comboBoxJOINVERSION.DataSource = JOINVERSIONlist;
            comboBoxJOINVERSION.DisplayMember = "name";
            comboBoxJOINVERSION.ValueMember = "id";
        }

        /// <summary>
        /// The page size is ps. The zero-based page index is p, and search() clamps it to
        /// total_page - 1.
        /// </summary>
        int ps = 20;
        int p = 0;
        int total_page = 0;
        private int mGroupId = -1;
        private int mUserId = -1;
        /// <summary>
        /// Holds the records behind the grid's current binding. search() replaces it with a new
        /// list on every call, and the row-colouring and reassign handlers index into it by grid
        /// row.
        /// </summary>
        List<HistoryStatusInfo> list = null;
        HistoryStatusDB db = new HistoryStatusDB();

        CommonDataCache cache = CommonDataCache.getInstance();

        /// <summary>
        /// The count query runs first. It sets total_page and clamps p, so the page query always
        /// asks for a page within range.
        /// </summary>
        public void search()
        {

            if (list == null)
            {
                list = new List<HistoryStatusInfo>();
            }
            else
            {
                list = new List<HistoryStatusInfo>(); // a new list: Mono keeps the old row position when the same list is bound again
            }

            // A blank or whitespace-only keyword is sent as null. A keyword that the cache
            // resolves to a user id is sent as that id in text form.
            string keyword = searchBox.Text;
            if (keyword == null || keyword.Trim().Equals(""))
            {
                keyword = null;
            }
            int userid = cache.getUserIdByUserName(keyword);
            if (userid != -1)
            {
                keyword = Convert.ToString(userid);
            }

            // With a group set, every user id in that group is passed on. Otherwise the list holds
            // only mUserId, which is -1 when no scope was chosen.
            List<int> lstUserId = null;
            if (mGroupId != -1)
            {
                lstUserId = cache.GetUserIdList(mGroupId);
            }
            else
            {
                lstUserId = new List<int>();
                lstUserId.Add(mUserId);
            }

            int TargetId = -1;
            // If the selected value cannot be converted to an int, the exception is swallowed and
            // the filter stays at -1.
            try
            {
                TargetId = Convert.ToInt32(comboBoxPropertyId.SelectedValue ?? -1);
            }
            catch (Exception)
            {
            }
            int JOINVERSIONid = -1;
            try
            {
                JOINVERSIONid = Convert.ToInt32(comboBoxJOINVERSION.SelectedValue ?? -1);
            }
            catch (Exception)
            {
            }

            String begintime;
            String endtime;
            // The range runs from midnight of the begin date to midnight of the day after the end
            // date, so the whole end day is covered. An end date of the 5th yields midnight of the
            // 6th.
            begintime = dateTimeBegin.Value.ToString("yyyy-MM-dd 00:00:00");
            endtime = dateTimeEnd.Value.AddDays(1).ToString("yyyy-MM-dd 00:00:00");

            int count = db.searchCount(keyword, lstUserId, TargetId, JOINVERSIONid, begintime, endtime, checkBox_lastStatus.Checked);
            // This is ceiling division. For example, 45 records at 20 per page give 45/20 = 2, and
            // the remainder 5 raises it to 3 pages. If p was 5, it is then clamped to 2.
            total_page = count / ps;
            if (count % ps > 0)
            {
                total_page++;
            }
            // When count is 0, total_page is 0 and p becomes -1. The search and refresh handlers
            // reset p to 0, and both paging buttons stay inert while p is -1.
            if (p > total_page - 1)
            {
                p = total_page - 1;
            }

            // The grid is unbound before the labels change, so a search with no results leaves it
            // empty instead of showing the previous page.
            dataGridView_HistoryStatus.DataSource = null;
            toolTotalCount.Text = "共:" + count + "条";
            toolTotalPage.Text = "第" + (p + 1) + "条/共" + total_page + "条";
            if (count == 0)
            {
                // 无数据进行中断
                return;
            }

            // This fills list in place with at most ps records for page p. supply() then adds the
            // name fields that the grid shows.
            db.search(keyword, list, lstUserId, TargetId, JOINVERSIONid, begintime, endtime, checkBox_lastStatus.Checked, ps, p);


            for (int i = 0; i < list.Count; i++)
            {
                supply(list[i]);
            }

            // Binding generates one column per HistoryStatusInfo property. The code below looks
            // columns up by those property names, so renaming a property makes Columns[...] return
            // null and throws there.
            dataGridView_HistoryStatus.DataSource = list;

            dataGridView_HistoryStatus.Columns["id"].Visible = false;
            // The visible columns get DisplayIndex values 0, 1, 2 and so on in the order written
            // below. Raw id columns are hidden and take no position, because their name columns
            // are shown instead.
            int index = 0;


            dataGridView_HistoryStatus.Columns["customer_id"].HeaderText = "客户ID";
            dataGridView_HistoryStatus.Columns["customer_id"].Width = 70;
            dataGridView_HistoryStatus.Columns["customer_id"].DisplayIndex = index++;

            dataGridView_HistoryStatus.Columns["customer_name"].HeaderText = "客户名称";
            dataGridView_HistoryStatus.Columns["customer_name"].Width = 100;
            dataGridView_HistoryStatus.Columns["customer_name"].DisplayIndex = index++;

            dataGridView_HistoryStatus.Columns["telephone"].HeaderText = "客户电话";
            dataGridView_HistoryStatus.Columns["telephone"].Width = 100;
            dataGridView_HistoryStatus.Columns["telephone"].DisplayIndex = index++;

            dataGridView_HistoryStatus.Columns["org_status_name"].HeaderText = "原始状态";
            dataGridView_HistoryStatus.Columns["org_status_name"].Width = 100;
            dataGridView_HistoryStatus.Columns["org_status_name"].DisplayIndex = index++;

            dataGridView_HistoryStatus.Columns["org_status"].Visible = false;

            dataGridView_HistoryStatus.Columns["new_status_name"].HeaderText = "目的状态";
            dataGridView_HistoryStatus.Columns["new_status_name"].Width = 100;
            dataGridView_HistoryStatus.Columns["new_status_name"].DisplayIndex = index++;

            dataGridView_HistoryStatus.Columns["new_status"].Visible = false;

            dataGridView_HistoryStatus.Columns["join_version_id_name"].HeaderText = "合作版本";
            dataGridView_HistoryStatus.Columns["join_version_id_name"].Width = 100;
            dataGridView_HistoryStatus.Columns["join_version_id_name"].DisplayIndex = index++;

            dataGridView_HistoryStatus.Columns["join_version_id"].Visible = false;

            dataGridView_HistoryStatus.Columns["user_name"].HeaderText = "归属工号";
            dataGridView_HistoryStatus.Columns["user_name"].Width = 100;
            dataGridView_HistoryStatus.Columns["user_name"].DisplayIndex = index++;

            dataGridView_HistoryStatus.Columns["user_id"].Visible = false;

            dataGridView_HistoryStatus.Columns["user_name2"].HeaderText = "归属名字";
            dataGridView_HistoryStatus.Columns["user_name2"].Width = 100;
            dataGridView_HistoryStatus.Columns["user_name2"].DisplayIndex = index++;

            dataGridView_HistoryStatus.Columns["first_user_name"].HeaderText = "创建人工号";
            dataGridView_HistoryStatus.Columns["first_user_name"].Width = 100;
            dataGridView_HistoryStatus.Columns["first_user_name"].DisplayIndex = index++;

            dataGridView_HistoryStatus.Columns["first_user_id"].Visible = false;

            dataGridView_HistoryStatus.Columns["first_user_name2"].HeaderText = "创建人名字";
            dataGridView_HistoryStatus.Columns["first_user_name2"].Width = 100;
            dataGridView_HistoryStatus.Columns["first_user_name2"].DisplayIndex = index++;

            dataGridView_HistoryStatus.Columns["check_user_name"].HeaderText = "审核人工号";
            dataGridView_HistoryStatus.Columns["check_user_name"].Width = 100;
            dataGridView_HistoryStatus.Columns["check_user_name"].DisplayIndex = index++;

            dataGridView_HistoryStatus.Columns["check_user_id"].Visible = false;

            dataGridView_HistoryStatus.Columns["check_user_name2"].HeaderText = "审核人名字";
            dataGridView_HistoryStatus.Columns["check_user_name2"].Width = 100;
            dataGridView_HistoryStatus.Columns["check_user_name2"].DisplayIndex = index++;

            dataGridView_HistoryStatus.Columns["op_time"].HeaderText = "审核时间";
            dataGridView_HistoryStatus.Columns["op_time"].Width = 150;
            dataGridView_HistoryStatus.Columns["op_time"].DisplayIndex = index++;


        }
        /// <summary>
        /// Restarts at the first page so new filters are not applied against a page index from the
        /// previous result.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            dataGridView_HistoryStatus.DataSource = null;
            p = 0;
            search();
        }

        /// <summary>
        /// This does nothing on the first page, and also when p is -1 after an empty result.
        /// </summary>
        private void toolPrev_Click(object sender, EventArgs e)
        {
            if (p > 0)
            {
                p--;
                dataGridView_HistoryStatus.DataSource = null;
                search();
            }
        }

        /// <summary>
        /// The upper bound comes from the total_page set by the last search().
        /// </summary>
        private void toolNext_Click(object sender, EventArgs e)
        {
            if (p < total_page - 1)
            {
                p++;
                dataGridView_HistoryStatus.DataSource = null;
                search();
            }
        }

        private void toolRefresh_Click(object sender, EventArgs e)
        {
            dataGridView_HistoryStatus.DataSource = null;
            p = 0;
            search();
        }

        /// <summary>
        /// Gives rows alternating colours: even rows grey, odd rows AliceBlue. The loop stops at
        /// whichever of list and the grid rows is shorter.
        /// </summary>
        private void dataGridView_HistoryStatus_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < list.Count && i < dataGridView_HistoryStatus.Rows.Count; i++)
            {
                if (i % 2 == 0)
                {
                    dataGridView_HistoryStatus.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                }
                else
                {
                    dataGridView_HistoryStatus.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }
        /// <summary>
        /// A single UserInfoInfo is refilled for the owner, the creator and the checker in turn.
        /// Each pair of name fields is copied out before the next lookup overwrites it.
        /// </summary>
        private void supply(HistoryStatusInfo hsInfo)
        {
            UserInfoInfo userInfo = new UserInfoInfo();
            cache.getUserInfo(hsInfo.user_id, userInfo);
            hsInfo.user_name = userInfo.user_name;
            hsInfo.user_name2 = userInfo.real_name;
            // Status and join-version ids are turned into names through the cache. The raw id
            // columns are hidden in search().
            hsInfo.new_status_name = cache.getCustomerStatusDefine(hsInfo.new_status);
            hsInfo.org_status_name = cache.getCustomerStatusDefine(hsInfo.org_status);
            hsInfo.join_version_id_name = cache.getJoinVersionName(hsInfo.join_version_id);
            cache.getUserInfo(hsInfo.first_user_id, userInfo);
            hsInfo.first_user_name = userInfo.user_name;
            hsInfo.first_user_name2 = userInfo.real_name;
            cache.getUserInfo(hsInfo.check_user_id, userInfo);
            hsInfo.check_user_name = userInfo.user_name;
            hsInfo.check_user_name2 = userInfo.real_name;

        }

        /// <summary>
        /// Collects the customer_id of each selected row, asks for confirmation, and opens the
        /// reassign dialog with those ids.
        /// </summary>
        private void ToolStripMenuItemAlloc_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection rows = this.dataGridView_HistoryStatus.SelectedRows;
            if (rows == null)
            {
                return;
            }
            if (rows.Count == 0)
            {
                return;
            }
            // Any answer other than Yes cancels before any ids are gathered.
            if (CrmMessageBox.Show("你确认要分配所选择的客户吗？", "删除确认", MessageBoxButtons.YesNo)
                 != DialogResult.Yes)
            {
                return;
            }
            List<int> customerDelIdList = new List<int>();
            for (int i = 0; i != rows.Count; i++)
            {
                DataGridViewRow dvr = rows[i];
                // A null row ends the handler without opening the dialog, and the ids gathered so
                // far are dropped.
                if (dvr == null)
                {
                    return;
                }
                // The grid is bound directly to list, so a row's Index is that record's position
                // in list.
                HistoryStatusInfo info = list[dvr.Index];
                customerDelIdList.Add(info.customer_id);
            }

            ReAllocCustomerForm dlg = new ReAllocCustomerForm(customerDelIdList);
            dlg.Text = "重新分配客户"; ;
            // ShowDialog blocks until the dialog closes. The list then reloads from the first page
            // so the new assignments show up.
            dlg.ShowDialog();
            toolRefresh_Click(null, null);
            dataGridView_HistoryStatus.DataSource = null;
            this.search();
        }

    }
}
