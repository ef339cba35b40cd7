/*
 * Shows a paged, filterable list of customer contact statistics with links to customer details.
 * The constructor groups every department by parent id into map, fills each filter combo box with
 * a placeholder first entry, hides the detail actions without privilege 424 and runs a first
 * search. search reads every filter control, falling back to a default when a conversion throws,
 * and expands a chosen department to all of its descendants. It then asks CustomerDB for the
 * matching count and for one page of rows, and binds them. The paging, refresh and search handlers
 * change the page index p and call search again; the province and department combos refill the
 * city and user combos.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.SS.Util;
using com.solvetec.crm.cache;

namespace SampleDocking
{
    public partial class CustomerContactStatForm : Form 
    {
        /// <summary>
        /// Used twice: to load every department once when the form is built, and in search to look
        /// up the chosen department.
        /// </summary>
        private UserGroupDB groupDB = new UserGroupDB();

        /// <summary>
        /// Records per page; search uses it both to work out total_page and as the page size passed
        /// to db.search.
        /// </summary>
        private int ps = 20; //page size
        /// <summary>
        /// Zero-based page index. search clamps it to the last page, so with zero matching records
        /// it becomes -1 and the label reads page 0 of 0 until a handler resets it.
        /// </summary>
        private int p = 0;  //current page
        /// <summary>
        /// Set by each search; toolNext_Click reads it to decide whether a later page exists.
        /// </summary>
        private int total_page = 0;
        public Hashtable map = new Hashtable();                             //部门列表
        /// <summary>
        /// Flattened department tree in display order, with names indented by depth; bound to
        /// comboBoxGroup.
        /// </summary>
        private List<UserGroupInfo> group_list = new List<UserGroupInfo>(); //解析后顺序的部门列表
        /// <summary>
        /// Reused by every search and bound to the grid, so the detail handler and the row
        /// colouring can index it by grid row number.
        /// </summary>
        private List<CustomerFollowInfo> list;
        private CustomerDB db;

        /// <summary>
        /// The order matters: the controls must exist before they are filled, setSearchBox reads
        /// map so getGroupList must run first, and the first search needs the combos to hold
        /// values.
        /// </summary>
        public CustomerContactStatForm()
        {
            db = new CustomerDB();
            InitializeComponent();
            getGroupList();
            setSearchBox();
            check_privi();
            this.search();
        }


        /// <summary>
        /// Builds map from parent id to that parent's child list. For example, departments 1
        /// (parent 0), 2 (parent 1) and 3 (parent 1) give {0: [1], 1: [2, 3]}. map is never cleared
        /// here, so a second call would add every department again.
        /// </summary>
        public void getGroupList()
        {
            List<UserGroupInfo> full_list = new List<UserGroupInfo>();  //全部部门
            groupDB.getAllRecord(full_list);
            //format
            foreach (UserGroupInfo info in full_list)
            {
                if (map.ContainsKey(info.parent_id))
                {
                    List<UserGroupInfo> child_list = (List<UserGroupInfo>)map[info.parent_id];
                    child_list.Add(info);
                    // The Remove and Add store the same list object back under the same key, so
                    // the net effect is only the Add above.
                    map.Remove(info.parent_id);
                    map.Add(info.parent_id, child_list);
                }
                else
                {
                    List<UserGroupInfo> child_list = new List<UserGroupInfo>();
                    child_list.Add(info);
                    map.Add(info.parent_id, child_list);
                }
            }
        }
        /// <summary>
        /// Depth-first, appends the ids of every descendant of group_id, but not group_id itself.
        /// With the map from getGroupList, getChildGroupList(1, list) adds 2, then the children of
        /// 2 (none), then 3.
        /// </summary>
        public void getChildGroupList(int group_id, List<int> list)
        {
            if (!map.ContainsKey(group_id))
            {
                return;
            }

            List<UserGroupInfo> child_list = (List<UserGroupInfo>)map[group_id];
            foreach (UserGroupInfo info in child_list)
            {
                list.Add(info.group_id);
                getChildGroupList(info.group_id, list);
            }
        }
        /// <summary>
        /// Adds info and then its whole subtree to group_list in pre-order, so each department is
        /// followed by its children in the combo. The prefix is level_id spaces plus "∟"; for
        /// example level 2 gives "  ∟" before the name, and level 0 gets no prefix.
        /// </summary>
        private void add_combobox_item(UserGroupInfo info, int level_id)
        {
            string pre_str = "";
            if (level_id != 0)
            {
                for (int i = 0; i < level_id; i++)
                {
                    pre_str += " ";
                }
                pre_str += "∟";
            }

            // Copies the record so that the indented name does not change the object still held in
            // map.
            UserGroupInfo new_info = new UserGroupInfo();
            new_info.group_id = info.group_id;
            new_info.is_stat_score = info.is_stat_score;
            new_info.only_first_deal = info.only_first_deal;
            new_info.order_kind_id = info.order_kind_id;
            new_info.order_kind_name = info.order_kind_name;
            new_info.parent_id = info.parent_id;
            new_info.group_name = pre_str + info.group_name;
            group_list.Add(new_info);
            // Departments with no map entry have no children, so the recursion stops here.
            if (!map.ContainsKey(info.group_id))
            {
                return;
            }

            List<UserGroupInfo> child_list = (List<UserGroupInfo>)map[info.group_id];
            foreach (UserGroupInfo child_info in child_list)
            {
                add_combobox_item(child_info, level_id + 1);
            }
        }
        #region 判断权限
        /// <summary>
        /// Hides both detail entries when privilege 424 is missing; the detail handler checks
        /// again, because a double click on the grid reaches it as well.
        /// </summary>
        private void check_privi()
        {
            CommonDataCache common_data_cache = CommonDataCache.getInstance();
            if (!common_data_cache.hasPrivi(424))
            {
                toolStripButtonDetail.Visible = false;
                ToolStripMenuDetail.Visible = false;
            }
        }
        #endregion

        #region 设置搜索框
        /// <summary>
        /// Each filter list gets a placeholder first entry whose value search treats as no filter:
        /// -1 for status, user and contact, and 0 for department, property, province and city. The
        /// sort list has no placeholder, so its first entry is the default.
        /// </summary>
        private void setSearchBox()
        {
            //客户状态
            List<CustomerStatusDefineInfo> status_list = new List<CustomerStatusDefineInfo>();
            CustomerStatusDefineInfo all = new CustomerStatusDefineInfo();
            all.status_id = -1;
            all.status_name = "-状态-";
            status_list.Add(all);
            CustomerStatusDefineInfo level0 = new CustomerStatusDefineInfo();
            level0.status_id = 0;
            level0.status_name = "未签收";
            status_list.Add(level0);
            CustomerStatusDefineInfo level1 = new CustomerStatusDefineInfo();
            level1.status_id = 1;
            level1.status_name = "已签收";
            status_list.Add(level1);
            comboBoxStatus.DataSource = status_list;
            comboBoxStatus.DisplayMember = "status_name";
            comboBoxStatus.ValueMember = "status_id";

            //部门列表
            UserGroupInfo group_info = new UserGroupInfo();
            group_info.group_id = 0;
            group_info.group_name = "-部门-";
            group_list.Add(group_info);
            if (map != null && map.Count > 0)
            {
                // Top-level departments are those stored under parent id 0 by getGroupList.
                List<UserGroupInfo> first_level = (List<UserGroupInfo>)map[0];
                int level_id = 0;
                foreach (UserGroupInfo info in first_level)
                {
                    add_combobox_item(info, level_id);
                }
            }
            comboBoxGroup.DataSource = group_list;
            comboBoxGroup.DisplayMember = "group_name";
            comboBoxGroup.ValueMember = "group_id";

            // 所属人员
            List<UserInfoInfo> user_list = new List<UserInfoInfo>();
            // The placeholder user is -1 here, but once comboBoxGroup_SelectedIndexChanged
            // rebuilds the list it uses 0.
            UserInfoInfo user_info = new UserInfoInfo();
            user_info.user_id = -1;
            user_info.real_name = "-用户-";
            user_list.Add(user_info);
            comboBoxUserId.DataSource = user_list;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";

            // 联系情况
            List<AttributeInfo> contact_list = new List<AttributeInfo>();
            AttributeInfo contact_all = new AttributeInfo();
            contact_all.val = -1;
            contact_all.name = "-不限-";
            contact_list.Add(contact_all);
            AttributeInfo contact_info = new AttributeInfo();
            contact_info.val = 0;
            contact_info.name = "未联系";
            contact_list.Add(contact_info);
            AttributeInfo contact_info1 = new AttributeInfo();
            contact_info1.val = 1;
            contact_info1.name = "已联系";
            contact_list.Add(contact_info1);
            comboBoxContactCondition.DataSource = contact_list;
            comboBoxContactCondition.DisplayMember = "name";
            comboBoxContactCondition.ValueMember = "val";

            List<CustomerPropertyInfo> view_list = new List<CustomerPropertyInfo>();
            CustomerPropertyInfo info2 = new CustomerPropertyInfo();
            info2.property_id = 0;
            info2.property_name = "-" + Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE + "-";
            view_list.Add(info2);
            // AddRange copies the cached entries into this new list, so the placeholder is not
            // added to the cache's own list.
            view_list.AddRange(CommonDataCache.getInstance().customer_property_list);
            comboBoxCustomerProperty.DataSource = view_list;
            comboBoxCustomerProperty.DisplayMember = "property_name";
            comboBoxCustomerProperty.ValueMember = "property_id";

            List<ProvinceInfoInfo> province_list = new List<ProvinceInfoInfo>();
            ProvinceInfoDB province_db = new ProvinceInfoDB();
            province_db.getAllRecord(province_list);
            ProvinceInfoInfo info7 = new ProvinceInfoInfo();
            info7.province_id = 0;
            info7.province_name = "-省份-";
            // Inserted after loading so that the placeholder is the first province shown.
            province_list.Insert(0,info7);
            comboBoxProvince.DataSource = province_list;
            comboBoxProvince.DisplayMember = "province_name";
            comboBoxProvince.ValueMember = "province_id";

            // Holds only the placeholder until comboBoxProvince_SelectedIndexChanged loads cities
            // for a chosen province.
            List<CityInfoInfo> city_list = new List<CityInfoInfo>();
            CityInfoInfo info8 = new CityInfoInfo();
            info8.city_id = 0;
            info8.city_name = "-城市-";
            city_list.Add(info8);
            comboBoxCity.DataSource = city_list;
            comboBoxCity.DisplayMember = "city_name";
            comboBoxCity.ValueMember = "city_id";

            //排序方式
            List<AttributeInfo> sort_list = new List<AttributeInfo>();

            // Each entry's value is a CustomerFollowSort member, which search casts back from
            // SelectedValue.
            AttributeInfo info1 = new AttributeInfo();
            info1.val = (int)CustomerFollowSort.FOLLOW_REG_DATE;
            info1.name = "登记时间";
            sort_list.Add(info1);
            
            AttributeInfo info_count = new AttributeInfo();
            info_count.val = (int)CustomerFollowSort.FOLLOW_CONTACT_COUNT;
            info_count.name = "联系次数";
            sort_list.Add(info_count);

            AttributeInfo info3 = new AttributeInfo();
            info3.val = (int)CustomerFollowSort.FOLLOW_FIRST_CONTACT_DATE;
            info3.name = "首次联系时间";
            sort_list.Add(info3);

            AttributeInfo info4 = new AttributeInfo();
            info4.val = (int)CustomerFollowSort.FOLLOW_LAST_CONTACT_DATE;
            info4.name = "最后联系时间";
            sort_list.Add(info4);

            AttributeInfo info5 = new AttributeInfo();
            info5.val = (int)CustomerFollowSort.FOLLOW_NO_CONTACT_DAYS;
            info5.name = "连续未联系天数";
            sort_list.Add(info5);

            comboBoxSortField.DataSource = sort_list;
            comboBoxSortField.DisplayMember = "name";
            comboBoxSortField.ValueMember = "val";

        }
        #endregion

        #region 查询方法-根据查询框生成查询条件

        /// <summary>
        /// Reads every filter, gets the total count, recomputes the page count and clamps p, then
        /// loads and binds only page p. The list field is cleared and refilled rather than
        /// replaced, so the grid and the detail handler keep working on the same object.
        /// </summary>
        public void search()
        {
            if (list == null)
            {
                list = new List<CustomerFollowInfo>();
            }
            else
            {
                list.Clear();
            }

            int money = 0;
            // An empty or non-numeric amount makes Convert.ToInt32 throw, and money stays 0.
            try { money = Convert.ToInt32(textBoxMoney.Text); }
            catch { }

            //所在省份
            int province_id = -1;
            // The -1 defaults apply only when a conversion throws; a null SelectedValue converts
            // to 0 without throwing.
            try { province_id = Convert.ToInt32(comboBoxProvince.SelectedValue); }
            catch { }
            //所在城市
            int city_id = -1;
            try { city_id = Convert.ToInt32(comboBoxCity.SelectedValue); }
            catch { }
            // 客户阶段、类别
            int property_id = 0;
            try { property_id = Convert.ToInt32(comboBoxCustomerProperty.SelectedValue); }
            catch { }
            //所属部门
            int group_id = -1;
            try { group_id = Convert.ToInt32(comboBoxGroup.SelectedValue); }
            catch { }
            // 所属人员
            int user_id = -1;
            try { user_id = Convert.ToInt32(comboBoxUserId.SelectedValue); }
            catch { }
            // 客户状态
            int status = -1;
            try { status = Convert.ToInt32(comboBoxStatus.SelectedValue); }
            catch { }


            //日期控件
            string begin = null;
            try
            {
                // Only the date part is kept, as yyyy-MM-dd, so any time of day set by the date
                // links is dropped.
                DateTime dt = (DateTime)dateTimeBegin.Value;
                begin = dt.ToString("yyyy-MM-dd");
            }
            catch (Exception e)
            {
            }
            string end = null;
            try
            {
                DateTime dt = (DateTime)dateTimeEnd.Value;
                end = dt.ToString("yyyy-MM-dd");
            }
            catch (Exception e)
            {
            }

            //联系情况
            int contact_condition = -1;
            try { contact_condition = Convert.ToInt32(comboBoxContactCondition.SelectedValue); }
            catch { }

            // 部门列表
            List<int> group_list = new List<int>();
            if (group_id > 0)
            {
                UserGroupInfo group_info = new UserGroupInfo();
                groupDB.get(group_id, group_info);
                group_list.Add(group_id);
                getChildGroupList(group_id, group_list);
            }

            //total_count
            int total_count = db.searchCount(begin, end, group_list, user_id, province_id, city_id, status, property_id, money, contact_condition);
            // Rounds the page count up: 45 records with ps 20 gives 2 full pages, and the
            // remainder 5 makes it 3.
            total_page = total_count / ps;
            if (total_count % ps > 0)
            {
                total_page++;
            }
            // Keeps p on an existing page after filters shrink the result; with 45 records and p
            // at 5, p becomes 2.
            if (p > total_page - 1)
            {
                p = total_page - 1;
            }

            toolTotalCount.Text = "共:" + total_count.ToString() + "条记录";
            toolTotalPage.Text = "当前第" + (p + 1) + "页/共" + total_page + "页";

            // The grid is emptied before the early return, so a search with no matches shows an
            // empty grid with updated labels.
            dataGridView_Customer.DataSource = null;
            if (total_count == 0)
            {
                return;
            }

            // If the sort value cannot be converted, rows are ordered by registration date.
            CustomerFollowSort sort = CustomerFollowSort.FOLLOW_REG_DATE;
            try
            {
                sort = (CustomerFollowSort)Convert.ToInt32(comboBoxSortField.SelectedValue);
            }
            catch (Exception e)
            {
            }
            // Fills list with at most ps rows for page p.
            db.search(begin, end, group_list, user_id, province_id, city_id, status, property_id, money, contact_condition, sort, list, ps, p);
            foreach (CustomerFollowInfo info in list)
            {
                // Recomputes no_contact_days from the last contact date up to now through
                // Tools.dayDiff. A date or number that fails to parse leaves the value db.search
                // put there.
                if (info.last_contact_date != null && !info.last_contact_date.Equals(""))
                {
                    try
                    {
                        DateTime last_contact_date = DateTime.Parse(info.last_contact_date);
                        DateTime today = DateTime.Now;
                        string days_str = Tools.dayDiff(last_contact_date, today);
                        info.no_contact_days = Convert.ToInt32(days_str);
                    }
                    catch (Exception e)
                    {
                    }
                }
            }
            dataGridView_Customer.DataSource = list;
            // Columns are looked up by CustomerFollowInfo property name; if a property is renamed,
            // the lookup returns null and the line throws.
            dataGridView_Customer.Columns["customer_id"].Visible = false;
            dataGridView_Customer.Columns["company_name"].Visible = false;
            dataGridView_Customer.Columns["customer_name"].HeaderText = "姓名";
            dataGridView_Customer.Columns["customer_name"].DisplayIndex = 0;
            dataGridView_Customer.Columns["customer_name"].Width = 70;
            dataGridView_Customer.Columns["reg_date"].HeaderText = "创建时间";
            dataGridView_Customer.Columns["reg_date"].Width = 85;
            dataGridView_Customer.Columns["total_deal_money"].HeaderText = "消费金额";
            dataGridView_Customer.Columns["total_deal_money"].Width = 70;
            dataGridView_Customer.Columns["first_contact_date"].HeaderText = "首次联系时间";
            dataGridView_Customer.Columns["first_contact_date"].Width = 130;
            dataGridView_Customer.Columns["last_contact_date"].HeaderText = "最后联系时间";
            dataGridView_Customer.Columns["last_contact_date"].Width = 130;
            dataGridView_Customer.Columns["contact_count"].HeaderText = "联系次数";
            dataGridView_Customer.Columns["contact_count"].Width = 65;
            dataGridView_Customer.Columns["no_contact_days"].HeaderText = "连续未联系天数";
            dataGridView_Customer.Columns["no_contact_days"].Width = 115;
            this.Refresh();
        }
        #endregion

        #region 查询按钮方法
        /// <summary>
        /// Starts again from the first page, because new filters can give fewer pages.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            dataGridView_Customer.DataSource = null;
            p = 0;
            search();
        }
        #endregion

        #region 查询前一页按钮事件处理
        private void toolPrev_Click(object sender, EventArgs e)
        {
            // Runs only when an earlier page exists; p is zero-based.
            if (p > 0)
            {
                p--;
                dataGridView_Customer.DataSource = null;
                search();
            }
        }
        #endregion

        #region 查询后一页按钮事件处理
        private void toolNext_Click(object sender, EventArgs e)
        {
            // Runs only while a later page exists, judged by total_page from the last search.
            if (p < total_page - 1)
            {
                p++;
                dataGridView_Customer.DataSource = null;
                search();
            }
        }
        #endregion

        #region 刷新按钮事件处理
        /// <summary>
        /// Same as the search button: it re-reads the filters and goes back to the first page.
        /// </summary>
        private void toolRefresh_Click(object sender, EventArgs e)
        {
            dataGridView_Customer.DataSource = null;
            p = 0;
            search();
        }
        #endregion

        #region 客户详情--详细菜单点击事件
        private void DetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checked here as well as in check_privi, because the grid's double click also calls
            // this handler and is not hidden.
            if (!CommonDataCache.getInstance().hasPrivi(424))
            {
                return;
            }
            DataGridViewRow dr = dataGridView_Customer.CurrentRow;

            if (dr == null)
            {
                return;
            }

            int cur_index = dr.Index;
            // Relies on grid row order matching list order; the grid is bound directly to list.
            CustomerFollowInfo customer = list[cur_index];
            List<int> customer_id_list = new List<int>();
            customer_id_list.Add(customer.customer_id);
            // Opens a separate, non-modal window for just the one selected customer.
            CustomerDetailForm2 new_customer_form = new CustomerDetailForm2(customer_id_list, 0);
            new_customer_form.Text = "客户详情";
            new_customer_form.Show();
        }
        #endregion

        #region 输入框回车事件
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                toolRefresh_Click(null, null);
            }
        }
        #endregion

        #region 输入框回车事件
        private void textBoxTelephone_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                toolRefresh_Click(null, null);
            }
        }
        #endregion

        #region 输入框回车事件
        /// <summary>
        /// Enter in the amount box runs a refresh, which searches again from the first page.
        /// </summary>
        private void textBoxMoney_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                toolRefresh_Click(null, null);
            }
        }
        #endregion

        #region 鼠标点击右键后选中当前行
        /// <summary>
        /// A right click moves the current row to the clicked cell, so the context menu's detail
        /// entry opens that row. Header clicks (index -1) are ignored, and a multi-row selection is
        /// left untouched.
        /// </summary>
        private void dataGridView_Customer_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
                if (rows.Count > 1)
                {
                    return;
                }
                dataGridView_Customer.CurrentCell = dataGridView_Customer[e.ColumnIndex, e.RowIndex];
            }
        }
        #endregion

        #region 日期控制
        /// <summary>
        /// Sets a Monday-to-Sunday week. The "d" format gives the day's number, with Sunday as 0,
        /// so Sunday is counted as 7. On a Wednesday (3) the begin date moves back 2 days; on a
        /// Sunday it moves back 6 days.
        /// </summary>
        private void linkLabelWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //计算周日期
            int int_day = Convert.ToInt32(DateTime.Now.DayOfWeek.ToString("d"));
            DateTime monday = DateTime.Now.AddDays(1 - (int_day == 0 ? 7 : int_day));
            DateTime sunday = monday.AddDays(6);
            dateTimeBegin.Value = monday;
            dateTimeEnd.Value = sunday;
        }

        /// <summary>
        /// The last day is the first of next month minus one day, so February ends on the 28th or
        /// the 29th as the year requires.
        /// </summary>
        private void linkLabelMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            dateTimeBegin.Value = new DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, 1);
            dateTimeEnd.Value = new DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);
        }

        private void linkLabelQuarter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DateTime dttoday = DateTime.Now;
            // (Month - 1) % 3 is the number of months since the quarter began; in month 5 it is 1,
            // so the date moves back to month 4.
            DateTime BeginTime = dttoday.AddMonths(-((dttoday.Month - 1) % 3)).AddDays(1 - dttoday.Day);
            // The end date is three months after the begin date, minus one day.
            DateTime EndTime = BeginTime.AddMonths(3).AddDays(-1);
            dateTimeBegin.Value = BeginTime;
            dateTimeEnd.Value = EndTime;
        }

        private void linkLabelYear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Sets January 1 through December 31 of the current year.
            dateTimeBegin.Value = new DateTime(System.DateTime.Today.Year, 1, 1);
            dateTimeEnd.Value = new DateTime(System.DateTime.Today.Year, 1, 1).AddYears(1).AddDays(-1);
        }

        #endregion

        #region 部门切换联动人员变化
        /// <summary>
        /// Rebuilds the user combo for the chosen department. Only that department's own id is
        /// passed, not its descendants, and the placeholder alone is shown when no department is
        /// chosen.
        /// </summary>
        private void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            int group_id = 0;
            try
            {
                group_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
            }
            catch (Exception ex)
            {
            }

            //部门名称
            List<UserInfoInfo> user_list = new List<UserInfoInfo>();
            UserInfoInfo all = new UserInfoInfo();
            all.user_id = 0;
            all.real_name = "-用户-";
            user_list.Add(all);

            UserInfoDB userDB = new UserInfoDB();
            if (group_id > 0)
            {
                userDB.getAllRecordByGroupId(group_id, user_list);
            }
            comboBoxUserId.DataSource = user_list;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";
            comboBoxUserId.Refresh();
        }
        #endregion

        #region 省份切换联动城市变化
        private void comboBoxProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first so that the city combo is left empty when the cache returns no list
            // for the province.
            comboBoxCity.DataSource = null;
            int pro_id = 0;
            try
            {
                pro_id = Convert.ToInt32(comboBoxProvince.SelectedValue);
            }
            catch (Exception ex)
            {
            }
            // Province placeholder 0 brings back the city combo's own placeholder-only list.
            if (pro_id == 0)
            {
                List<CityInfoInfo> city_list = new List<CityInfoInfo>();
                CityInfoInfo city_info = new CityInfoInfo();
                city_info.city_id = 0;
                city_info.city_name = "-城市-";
                city_list.Add(city_info);
                comboBoxCity.DataSource = city_list;
                comboBoxCity.DisplayMember = "city_name";
                comboBoxCity.ValueMember = "city_id";
                comboBoxCity.Refresh();

                return;
            }

            CityCache cc = CityCache.getInstance();
            List<CityInfoInfo> list = cc.getCityListByProvince(pro_id);
            //复制一份再加“-城市-”，不改动缓存里的城市列表
            if (list != null) list = new List<CityInfoInfo>(list);

            if (list != null)
            {
                if (list.Count > 0)
                {
                    CityInfoInfo city_info1 = list[0];
                    // The placeholder is added only when the first city has a positive id, so a
                    // list that already starts with a 0 entry does not get a second one.
                    if (city_info1.city_id > 0)
                    {
                        CityInfoInfo city_info2 = new CityInfoInfo();
                        city_info2.city_id = 0;
                        city_info2.city_name = "-城市-";
                        list.Insert(0, city_info2);
                    }
                }
                comboBoxCity.DataSource = list;
                comboBoxCity.DisplayMember = "city_name";
                comboBoxCity.ValueMember = "city_id";
                comboBoxCity.Refresh();
            }
        }
        #endregion

        #region 设置背景色
        /// <summary>
        /// Colours rows by position: even rows (0, 2, 4) gray and odd rows light blue. The loop
        /// bound is list.Count, so it relies on the grid holding exactly one row per list entry.
        /// </summary>
        private void dataGridView_Customer_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (i % 2 == 0)
                {
                    dataGridView_Customer.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                }
                else
                {
                    dataGridView_Customer.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }
        #endregion


    }
}
