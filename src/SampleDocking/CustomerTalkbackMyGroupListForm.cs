/*
 * Shows customer talkback records for the current user's group and the groups below it, one page
 * of ps rows at a time. The constructor builds the group tree in map and finds the root with
 * getGroupList, fills the user and group combo boxes from it in init, hides actions the user lacks
 * privileges for, then runs the first search. search reads every filter control, expands the
 * chosen group into itself plus all its descendants through map, counts matches, clamps the page
 * index, loads one page into list and fills in the display names. The paging, refresh and search
 * handlers change p and call search again. The row actions index list by the grid's current row,
 * so list must stay the object bound to the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    public partial class CustomerTalkbackMyGroupListForm : Form
    {
        /// <summary>
        /// Page size, set to 20 in the constructor. p is the zero-based page index, and total_page
        /// is recomputed by every search.
        /// </summary>
        private int ps;
        private int p;
        private int total_page;

        /// <summary>
        /// Holds the current page and is bound directly as the grid's DataSource, so row index i in
        /// the grid is list[i]. search clears and refills this same instance rather than replacing
        /// it.
        /// </summary>
        private List<CustomerTalkbackInfo> list;
        private CustomerTalkbackDB db;
        /// <summary>
        /// The root group for every lookup. It is the RunContext group's id, or -1 when that id is
        /// 0.
        /// </summary>
        private int big_group_id;

        /// <summary>
        /// Flattened group tree with indented names, used as the group combo's DataSource.
        /// add_combobox_item appends to it and init puts the user's own group at the front.
        /// </summary>
        private List<UserGroupInfo> group_list = new List<UserGroupInfo>();
        /// <summary>
        /// Maps a parent group id to the list of its direct children. Keys exist for the root and
        /// for any group up to three levels below it that has children, so the values reach four
        /// levels deep.
        /// </summary>
        public Hashtable map = new Hashtable();

        CommonDataCache cache = CommonDataCache.getInstance();
        CustomerDB customerDB = new CustomerDB();
        UserGroupDB groupDB = new UserGroupDB();
        public CustomerTalkbackMyGroupListForm()
        {
            ps = 20;
            p = 0;
            total_page = 0;
            db = new CustomerTalkbackDB();

            InitializeComponent();
            // Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridView_CustomerTalkback.Handle;

            // getGroupList must run before init, because init reads map and big_group_id. init
            // must run before search, because search reads the combo selections that init fills.
            getGroupList();
            this.init();

            this.check_privi();
            this.search();

        }
       
        public void getGroupList()
        {
            big_group_id = RunContext.getInstance().group.group_id;
            if (big_group_id == 0)
            {
                big_group_id = -1;
            }
            // map.Clear comes first because Hashtable.Add throws on a key that already exists, so
            // a second call would fail on keys left from the first.
            map.Clear();
            List<UserGroupInfo> cur_list = new List<UserGroupInfo>();
            cache.getChildGroupList2(big_group_id, cur_list);
            // The root's entry is added even when its child list is empty. Deeper groups are added
            // only when they have children.
            map.Add(big_group_id, cur_list);
            int cur_size = cur_list.Count;
            for (int i = 0; i < cur_size; i++)
            {
                UserGroupInfo info = cur_list[i];
                List<UserGroupInfo> sub = new List<UserGroupInfo>();
                cache.getChildGroupList2(info.group_id, sub);
                if (sub.Count > 0)
                {
                    map.Add(info.group_id, sub);
                    int size = sub.Count;
                    for (int j = 0; j < size; j++)
                    {
                        UserGroupInfo tmp_info = sub[j];
                        List<UserGroupInfo> tmp = new List<UserGroupInfo>();
                        cache.getChildGroupList2(tmp_info.group_id, tmp);
                        if (tmp.Count > 0)
                        {
                            map.Add(tmp_info.group_id, tmp);
                        }
                        for (int k = 0; k < tmp.Count; k++)
                        {
                            UserGroupInfo tmp2_info = tmp[k];
                            List<UserGroupInfo> tmp2 = new List<UserGroupInfo>();
                            cache.getChildGroupList2(tmp2_info.group_id, tmp2);
                            if (tmp2.Count > 0)
                            {
                                map.Add(tmp2_info.group_id, tmp2);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Appends info and then, depth first, every descendant found in map to group_list, each
        /// with its name indented by its depth.
        /// </summary>
        private void add_combobox_item(UserGroupInfo info, int level_id)
        {
            // A level_id of 2 gives the prefix "  ∟", so the name "Sales" becomes "  ∟Sales".
            // Level 0 adds no prefix.
            String prefix = "";
            if (level_id != 0)
            {
                for (int i = 0; i < level_id; i++)
                {
                    prefix = prefix + " ";
                }
                prefix = prefix + "∟";
            }

            // The indented name goes on a copy, which leaves info.group_name unchanged for other
            // users of that object.
            UserGroupInfo tmp_info = new UserGroupInfo();
            tmp_info.group_id = info.group_id;
            tmp_info.is_stat_score = info.is_stat_score;
            tmp_info.only_first_deal = info.only_first_deal;
            tmp_info.order_kind_id = info.order_kind_id;
            tmp_info.order_kind_name = info.order_kind_name;
            tmp_info.parent_id = info.parent_id;
            tmp_info.group_name = prefix + info.group_name;

            group_list.Add(tmp_info);
            if (!map.ContainsKey(info.group_id))
                return;
            List<UserGroupInfo> list = (List<UserGroupInfo>)map[info.group_id];

            foreach (UserGroupInfo o in list)
            {
                add_combobox_item(o, level_id + 1);
            }
        }
        /// <summary>
        /// Appends every descendant of group_id, but not group_id itself, in depth-first order. A
        /// group with no map entry ends that branch. For example, with map {1:[2,3], 2:[4]}, group
        /// 1 yields 2, 4, 3.
        /// </summary>
        public void getChildGroupList(int group_id, List<int> list)
        {
            if (!map.ContainsKey(group_id))
            {
                return;
            }
            List<UserGroupInfo> cur_list = (List<UserGroupInfo>)map[group_id];
            foreach (UserGroupInfo info in cur_list)
            {
                list.Add(info.group_id);
                getChildGroupList(info.group_id, list);
            }
        }
        /// <summary>
        /// Collects users of group_id and all its descendants into user_list, treating 0 as the
        /// root group.
        /// </summary>
        private void getUserList(int group_id, List<UserInfoInfo> user_list)
        {
            if (group_id == 0)
            {
                group_id = big_group_id;
            }
            List<int> groupIdList = new List<int>();
            this.getChildGroupList(group_id, groupIdList);
            groupIdList.Add(group_id);
            cache.getUserListByGroup(groupIdList, user_list);
        }
        private void init()
        {
            // The placeholder entry with user_id -1 comes first. -1 is also the value search falls
            // back to when it cannot convert the user selection.
            List<UserInfoInfo> userList = new List<UserInfoInfo>();
            UserInfoInfo tmpUser = new UserInfoInfo();
            tmpUser.user_id = -1;
            tmpUser.real_name = "-用户-";
            userList.Add(tmpUser);
            this.getUserList(big_group_id, userList);
            comboBoxUserId.DataSource = userList;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";

            if (map != null && map.Count > 0 && map.ContainsKey(big_group_id))
            {
                List<UserGroupInfo> cur_list = (List<UserGroupInfo>)map[big_group_id];
                // Top-level groups start at level 1, so even they get one space and the "∟" mark.
                int level_id = 1;
                foreach (UserGroupInfo info in cur_list)
                {
                    this.add_combobox_item(info, level_id);
                }
            }
            // The user's own group object goes first, without a prefix. If its id is 0, search and
            // the combo handler treat the value as "no group" and use big_group_id.
            this.group_list.Insert(0, RunContext.getInstance().group);
            this.comboBoxGroupList.DataSource = this.group_list;
            this.comboBoxGroupList.DisplayMember = "group_name";
            this.comboBoxGroupList.ValueMember = "group_id";
        }
        /// <summary>
        /// Hides the new, talkback-detail and customer-detail actions in both the toolbar and the
        /// context menu when the matching privilege is missing. Then it relabels the two "new"
        /// items using Config.TALKBACK_DISPLAY_DEFINE.
        /// </summary>
        private void check_privi()
        {

            if (!cache.hasPrivi(111))
            {
                toolStripButtonNew.Visible = false;
                ToolStripMenuItemNewTalk.Visible = false;
            }

            if (!cache.hasPrivi(112))
            {
                toolDetail.Visible = false;
                ToolStripMenuDetail.Visible = false;
            }

            if (!cache.hasPrivi(1129))
            {
                toolCustomerDetail.Visible = false;
                ToolStripMenuItemCustomerDetail.Visible = false;
            }
            ToolStripMenuItemNewTalk.Text = "新建" + Config.TALKBACK_DISPLAY_DEFINE + "记录";
            toolStripButtonNew.Text = "新建" + Config.TALKBACK_DISPLAY_DEFINE + "记录";
        }
        public void search()
        {
            if (list == null)
            {
                list = new List<CustomerTalkbackInfo>();
            }
            else
            {
                list.Clear();
            }
            string searchStr = searchBox.Text;
            // Text that is blank or only whitespace is sent as null.
            if (searchStr == null || searchStr.Trim().Equals(""))
            {
                searchStr = null;
            }

            // Each date is sent as yyyy-MM-dd text. If formatting throws, the date stays null.
            string beginddate = null;
            try
            {
                beginddate = dateTimeBegin.Value.ToString("yyyy-MM-dd");
            }
            catch (Exception)
            {
            }

            string enddate = null;
            try
            {
                enddate = dateTimeEnd.Value.ToString("yyyy-MM-dd");
            }
            catch (Exception)
            {
            }

            // Convert.ToInt32 turns a null SelectedValue into 0. The -1 default survives only when
            // the conversion throws.
            int user_id = -1;
            try
            {
                user_id = Convert.ToInt32(this.comboBoxUserId.SelectedValue);
            }
            catch
            {
            }
            List<int> groupIdList = new List<int>();
            int cur_group_id = 0;
            try
            {
                cur_group_id = Convert.ToInt32(this.comboBoxGroupList.SelectedValue);
            }
            catch (Exception)
            {
            }
            // A missing, zero or negative selection falls back to the root. The chosen group goes
            // first in groupIdList, followed by all its descendants.
            if (cur_group_id <= 0)
            {
                cur_group_id = big_group_id;
            }
            groupIdList.Add(cur_group_id);
            this.getChildGroupList(cur_group_id, groupIdList);

            int count = db.searchCount(searchStr, beginddate, enddate, groupIdList, user_id);
            // This is a ceiling division. For example, 45 records at 20 per page give 45/20 = 2
            // with remainder 5, so there are 3 pages.
            total_page = count / ps;
            if (count % ps > 0)
            {
                total_page++;
            }
            // The clamp keeps p on the last page after the result set shrinks. With 0 records,
            // total_page is 0 and p becomes -1, so the label reads page 0 of 0 until a search or
            // refresh sets p back to 0.
            if (p > total_page - 1)
            {
                p = total_page - 1;
            }

            toolTotalCount.Text = "共:" + count + "条记录";
            toolTotalPage.Text = "当前第" + (p + 1) + "页/共" + total_page + "页";
            // The grid is unbound before the early return, so an empty result leaves it empty
            // instead of showing the previous page.
            dataGridView_CustomerTalkback.DataSource = null;
            if (count == 0) return;

            db.search(searchStr, beginddate, enddate, groupIdList, user_id, list, ps, p);

            // The names are resolved once per row after loading. group_name and user_name come
            // from the cache, and customer_name comes from one customerDB call per row.
            foreach (CustomerTalkbackInfo info in list)
            {
                info.group_name = cache.getGroupName(info.group_id);
                info.user_name = cache.getUserRealName(info.user_id);
                info.customer_name = customerDB.getCustomerName(info.customer_id);
            }
            int display_index = 0;

            // Columns are generated from the bound list's properties, so the header, visibility
            // and order settings below must come after this assignment. The visible order is
            // customer_name, talk_content, talkback_date and user_name, at display indexes 0 to 3.
            dataGridView_CustomerTalkback.DataSource = list;
            dataGridView_CustomerTalkback.Columns["talk_id"].Visible = false;
            dataGridView_CustomerTalkback.Columns["group_id"].Visible = false;
            dataGridView_CustomerTalkback.Columns["user_id"].Visible = false;

            dataGridView_CustomerTalkback.Columns["customer_id"].HeaderText = "customer_id";
            dataGridView_CustomerTalkback.Columns["customer_id"].ReadOnly = true;
            dataGridView_CustomerTalkback.Columns["customer_id"].Visible = false;

            dataGridView_CustomerTalkback.Columns["customer_name"].HeaderText = "客户名";
            dataGridView_CustomerTalkback.Columns["customer_name"].DisplayIndex = display_index++;
            dataGridView_CustomerTalkback.Columns["customer_name"].Width = 90;

            dataGridView_CustomerTalkback.Columns["talk_content"].HeaderText = "通话内容简述";
            dataGridView_CustomerTalkback.Columns["talk_content"].ReadOnly = true;
            dataGridView_CustomerTalkback.Columns["talk_content"].Width = 370;
            dataGridView_CustomerTalkback.Columns["talk_content"].DisplayIndex = display_index++;

            dataGridView_CustomerTalkback.Columns["talkback_date"].HeaderText = "开始时间";
            dataGridView_CustomerTalkback.Columns["talkback_date"].ReadOnly = true;
            dataGridView_CustomerTalkback.Columns["talkback_date"].Width = 130;
            dataGridView_CustomerTalkback.Columns["talkback_date"].DisplayIndex = display_index++;

            dataGridView_CustomerTalkback.Columns["group_name"].HeaderText = "部门";
            dataGridView_CustomerTalkback.Columns["group_name"].Visible = false;

            dataGridView_CustomerTalkback.Columns["user_name"].HeaderText = "用户";
            dataGridView_CustomerTalkback.Columns["user_name"].DisplayIndex = display_index++;
            dataGridView_CustomerTalkback.Columns["user_name"].Width = 90;

            dataGridView_CustomerTalkback.Columns["contact_number"].HeaderText = "contact_number";
            dataGridView_CustomerTalkback.Columns["contact_number"].ReadOnly = true;
            dataGridView_CustomerTalkback.Columns["contact_number"].Visible = false;
        }
        /// <summary>
        /// A new search always starts again at the first page.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            dataGridView_CustomerTalkback.DataSource = null;
            p = 0;
            this.search();
        }
        /// <summary>
        /// Opens the modal add form for the customer on the selected row, then returns to page 0
        /// with a fresh search. Nothing happens when no row is current.
        /// </summary>
        private void toolNew_Click(object sender, EventArgs e)
        {
            DataGridViewRow dd = dataGridView_CustomerTalkback.CurrentRow;
            if (dd == null) return;
            int row_index = dd.Index;
            CustomerTalkbackInfo info = list[row_index];

            CustomerTalkbackModifyForm modifyForm = new CustomerTalkbackModifyForm(info.customer_id);
            modifyForm.Text = "添加客户" + Config.TALKBACK_DISPLAY_DEFINE + "记录";
            modifyForm.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Moves back one page only when the current page is not the first.
        /// </summary>
        private void toolPrev_Click(object sender, EventArgs e)
        {
            if (p > 0)
            {
                p = p - 1;
                dataGridView_CustomerTalkback.DataSource = null;
                search();
            }
        }

        /// <summary>
        /// Moves forward one page only while another page exists. With 3 pages, p stops at 2.
        /// </summary>
        private void toolNext_Click(object sender, EventArgs e)
        {
            if (p < total_page - 1)
            {
                p = p + 1;
                dataGridView_CustomerTalkback.DataSource = null;
                search();
            }
        }

        /// <summary>
        /// This is also the Enter-key path from the search box. It reloads from the first page
        /// using the current filters.
        /// </summary>
        private void toolRefresh_Click(object sender, EventArgs e)
        {
            dataGridView_CustomerTalkback.DataSource = null;
            this.p = 0;
            this.search();
        }

        /// <summary>
        /// Shared by the detail button, its menu item and a double-click on the grid. When the
        /// detail button is hidden for lack of privilege, all three do nothing.
        /// </summary>
        private void DetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!toolDetail.Visible) return;
            DataGridViewRow dd = dataGridView_CustomerTalkback.CurrentRow;
            if (dd == null) return;
            int row_index = dd.Index;
            CustomerTalkbackInfo info = list[row_index];
            try
            {
                // With the customer-detail privilege, a current cell in the customer-name column
                // opens customer detail and returns. A customer_id of 0 or less gives an empty id
                // list.
                if (cache.hasPrivi(1129))
                {
                    //如果选中的是客户名，弹出客户详情
                    String dataPropertyName = dataGridView_CustomerTalkback.CurrentCell.OwningColumn.DataPropertyName;
                    if (dataPropertyName.Equals("customer_name"))
                    {
                        List<int> customerIds = new List<int>();
                        if (info.customer_id > 0)
                            customerIds.Add(info.customer_id);

                        CustomerDetailForm2 CustomerDetailForm2 = new CustomerDetailForm2(customerIds, 0);
                        CustomerDetailForm2.ShowDialog();
                        return;
                    }
                }
            }
            catch (Exception)
            {
            }
            // Any other cell, or any exception in the customer branch, opens talkback detail
            // instead. An OK result re-runs search on the same page.
            CustomerTalkbackDetailForm detailForm = new CustomerTalkbackDetailForm(info.talk_id);
            DialogResult result = detailForm.ShowDialog();
            if (result == DialogResult.OK)
            {
                search();
            }
        }

        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.toolRefresh_Click(null, null);
            }
        }

        /// <summary>
        /// On a right-click over a data cell, the clicked cell becomes current so the context menu
        /// acts on that row. Header clicks have index -1 and are ignored. When several rows are
        /// selected, the selection is left as it is.
        /// </summary>
        private void dataGridView_CustomerTalkback_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    DataGridViewSelectedRowCollection items = dataGridView_CustomerTalkback.SelectedRows;
                    if (items.Count > 1) return;
                    dataGridView_CustomerTalkback.CurrentCell = dataGridView_CustomerTalkback[e.ColumnIndex, e.RowIndex];
                }
            }
        }
        /// <summary>
        /// Sets the range to the week from Monday to Sunday that contains today. The "d" format
        /// gives 0 to 6 with Sunday as 0, and Sunday is mapped to 7. On a Wednesday, i is 3 and the
        /// range starts 2 days back. On a Sunday, it starts 6 days back. The time of day is kept
        /// from Now.
        /// </summary>
        private void linkLabelWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DateTime now = DateTime.Now;
            int i = Convert.ToInt32(now.DayOfWeek.ToString("d"));

            DateTime weekBeginDay = DateTime.Now.AddDays(1 - (i == 0 ? 7 : i));
            DateTime weekEndDay = weekBeginDay.AddDays(6);

            dateTimeBegin.Value = weekBeginDay;
            dateTimeEnd.Value = weekEndDay;
        }

        /// <summary>
        /// Sets the range from the first of this month to the day before the first of next month,
        /// so a 30-day month ends on day 30.
        /// </summary>
        private void linkLabelMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            dateTimeBegin.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dateTimeEnd.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);
        }

        /// <summary>
        /// Sets the range to the calendar quarter that contains today. In month 5, (5-1)%3 is 1, so
        /// the start moves back one month to month 4, day 1. The end is 3 months later minus a day,
        /// which is the last day of month 6.
        /// </summary>
        private void linkLabelQuarter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DateTime dtNow = DateTime.Now;
            DateTime dtStart = dtNow.AddMonths(-((dtNow.Month - 1) % 3)).AddDays(1 - dtNow.Day);
            DateTime dtEnd = dtStart.AddMonths(3).AddDays(-1);
            dateTimeBegin.Value = dtStart;
            dateTimeEnd.Value = dtEnd;
        }

        /// <summary>
        /// Sets the range from January 1 to December 31 of the current year.
        /// </summary>
        private void linkLabelYear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            dateTimeBegin.Value = new DateTime(DateTime.Today.Year, 1, 1);
            dateTimeEnd.Value = new DateTime(DateTime.Today.Year, 1, 1).AddYears(1).AddDays(-1);
        }

        /// <summary>
        /// Jumps to the last page, but only when there is more than one page.
        /// </summary>
        private void toolEnd_Click(object sender, EventArgs e)
        {
            if (total_page > 1)
            {
                p = total_page - 1;
                dataGridView_CustomerTalkback.DataSource = null;
                search();
            }
        }

        /// <summary>
        /// Opens customer detail as a modeless window for the current row. The privilege is checked
        /// again here, since this handler is reached from both the button and the menu item.
        /// </summary>
        private void toolCustomerDetail_Click(object sender, EventArgs e)
        {
            DataGridViewRow dd = dataGridView_CustomerTalkback.CurrentRow;
            if (dd == null) return;

            if (!cache.hasPrivi(1129)) return;

            int row_index = dd.Index;
            CustomerTalkbackInfo info = list[row_index];
            CustomerDetailForm2 info2 = new CustomerDetailForm2(new List<int>() { info.customer_id }, 0) { Text = "客户详情" };
            info2.Show();
        }

        /// <summary>
        /// Colours rows alternately, even rows grey and odd rows AliceBlue. The loop stops at the
        /// shorter of list and the grid's rows, so a binding to null or a short list never indexes
        /// past either.
        /// </summary>
        private void dataGridView_CustomerTalkback_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < list.Count && i < dataGridView_CustomerTalkback.Rows.Count; i++)
            {
                if (i % 2 == 0)
                {
                    dataGridView_CustomerTalkback.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                }
                else
                {
                    dataGridView_CustomerTalkback.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }

        /// <summary>
        /// Rebuilds the user choices for the selected group and its descendants, with the -1
        /// placeholder first. Any id of 0 or less is treated as the root group.
        /// </summary>
        private void comboBoxGroupList_SelectedIndexChanged(object sender, EventArgs e)
        {
            int cd_group_id = 0;
            try
            {
                cd_group_id = Convert.ToInt32(this.comboBoxGroupList.SelectedValue);
            }
            catch (Exception)
            {
            }
            List<UserInfoInfo> userList = new List<UserInfoInfo>();
            UserInfoInfo tmpUser = new UserInfoInfo();
            tmpUser.user_id = -1;
            tmpUser.real_name = "-用户-";
            userList.Add(tmpUser);
            if (cd_group_id <= 0)
            {
                cd_group_id = big_group_id;
            }
            this.getUserList(cd_group_id, userList);
            comboBoxUserId.DataSource = userList;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";
        }
    }
}
