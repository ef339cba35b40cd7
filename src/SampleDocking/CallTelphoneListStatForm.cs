/*
 * Builds a per-user and per-department call statistics report in a Windows Forms grid and can
 * export it to an .xls workbook. At construction the group tree is indexed by parent id, the
 * department, user and level filters are filled, and export is hidden if the privilege is missing;
 * then a first search runs. Each search reads the filters and picks users. It asks CallTelphoneDB
 * for call-in and call-out totals in the chosen date range and turns them into CallTelephoneStat
 * rows in the shared list field. That list is bound to the grid, recoloured after binding, and
 * written row by row on export.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms; 
using com.solvetec.crm.bean;
using System.IO;
using com.solvetec.crm.util;
using System.Collections.Generic;
using com.solvetec.crm.dao;
using com.solvetec.crm.cache;

namespace SampleDocking
{
    public class CallTelphoneListStatForm : Form
    {
        private List<UserInfoInfo> user_list = new List<UserInfoInfo>();
        /// <summary>
        /// Rows of the last search, in display order. search clears and refills this same instance,
        /// and the grid, the row colouring and the export all read it.
        /// </summary>
        private List<CallTelephoneStat> list;
        private UserGroupDB groupDB = new UserGroupDB();
        /// <summary>
        /// Maps a parent group id to the list of its direct child groups and is built once by
        /// getGroupList. Key 0 holds the top-level groups. getChildGroupList, add_combobox_item,
        /// init and getList all walk this map.
        /// </summary>
        public Hashtable map = new Hashtable();
        /// <summary>
        /// Flattened, indented copy of the group tree that is bound to the department combo; its
        /// first item is the id 0 placeholder.
        /// </summary>
        private List<UserGroupInfo> group_list = new List<UserGroupInfo>();
        private CallTelphoneDB db;
        private CommonDataCache cache = CommonDataCache.getInstance();

        /// <summary>
        /// Range bounds formatted as yyyy-MM-dd by search and passed to every CallTelphoneDB query
        /// of that search.
        /// </summary>
        private string begin_date;
        private string end_date;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridView_CallTelphone;
        private ToolStrip toolStrip1;
        private Panel panel1;
        private Button searchButton;
        private Panel panel2;
        private ToolStripButton toolRefresh;
        private System.Windows.Forms.DateTimePicker dateTimeEnd;
        private System.Windows.Forms.DateTimePicker dateTimeBegin;
        private Label label3;
        private Label label2;
        private Label label5;
        private ComboBox comboBoxGroup;
        private Label label6;
        private ComboBox comboBoxUserId;
        private ToolStripButton toolExport;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem ToolStripMenuItemExport;
        private CheckBox checkBoxByGroup;
        private ComboBox comboBoxLevel;
        private Label labelSeconds;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Tick counter shown in labelSeconds; search resets it to 1.
        /// </summary>
        private int time=1;

        public CallTelphoneListStatForm()
        {
            db = new CallTelphoneDB();
            cache = CommonDataCache.getInstance();
            InitializeComponent();
            // Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridView_CallTelphone.Handle;
            // getGroupList must fill map before init reads it for the department combo, and init
            // must bind the combos before search reads their selected values.
            getGroupList();
            init();
            // Runs before the first search, so the export entries are already hidden when the
            // privilege is missing.
            check_privi();
            search();
        }

        /// <summary>
        /// Groups the cached group list by parent_id. A group whose parent already has an entry is
        /// appended to that list, and the list is then stored again under the same key; otherwise a
        /// one-item list is created. Example: groups A (parent 0), B (parent 1) and C (parent 1)
        /// give {0: [A], 1: [B, C]}.
        /// </summary>
        public void getGroupList()
        {
            List<UserGroupInfo> tmpList = new List<UserGroupInfo>();
            // The loop iterates over a copy, not over the cache list itself.
            tmpList.AddRange(cache.all_group_list);
            foreach (UserGroupInfo info in tmpList)
            {    
                if (map.ContainsKey(info.parent_id))
                {
                    List<UserGroupInfo> tmp = (List<UserGroupInfo>)map[info.parent_id]; 
                    tmp.Add(info);
                    map.Remove(info.parent_id);
                    map.Add(info.parent_id, tmp);
                }
                else
                {
                    List<UserGroupInfo> tmp = new List<UserGroupInfo>();
                    tmp.Add(info);
                    map.Add(info.parent_id, tmp);
                }
            }
        }

        /// <summary>
        /// Appends the ids of every descendant of group_id to list, depth first and in stored
        /// order, but not group_id itself. Example: with {1: [2, 3], 2: [4]}, a call for 1 appends
        /// 2, 4, 3. A group with no children returns at once.
        /// </summary>
        public void getChildGroupList(int group_id,List<int> list)
        {
            if (!map.ContainsKey(group_id)) return;

            List<UserGroupInfo> tmp = (List<UserGroupInfo>)map[group_id];

            foreach (UserGroupInfo info in tmp)
            {
                list.Add(info.group_id);
                getChildGroupList(info.group_id,list);
            }
        }

        /// <summary>
        /// Adds a copy of info to group_list with its name prefixed by level_id spaces and a ∟
        /// mark, then recurses into its children one level deeper, so the combo shows the tree in
        /// depth-first order. Example: level 2 puts two spaces and ∟ before the name, while level 0
        /// leaves the name bare. Because a copy is added, the cached group objects keep their
        /// names.
        /// </summary>
        private void add_combobox_item(UserGroupInfo info, int level_id) {
            string str = "";
            if (level_id != 0)
            {
                for (int i = 0; i < level_id; i++)
                {
                    str += " ";
                }
                str += "∟";
            }
            UserGroupInfo itemAll = new UserGroupInfo();
            itemAll.group_id = info.group_id;
            itemAll.is_stat_score = info.is_stat_score;
            itemAll.only_first_deal = info.only_first_deal;
            itemAll.order_kind_id = info.order_kind_id;
            itemAll.order_kind_name = info.order_kind_name;
            itemAll.parent_id = info.parent_id;
            itemAll.group_name = str + info.group_name;
            group_list.Add(itemAll);
            // Leaf groups have no entry in map, which ends the recursion here.
            if (!map.ContainsKey(info.group_id)) return;
            List<UserGroupInfo> tmp = (List<UserGroupInfo>)map[info.group_id];
            foreach (UserGroupInfo sub_info in tmp)
            {
                add_combobox_item(sub_info, level_id + 1);
            }
        }

        // 检查权限
        private void check_privi() {
            // Privilege 1611 controls both export entry points. Without it, the context menu item
            // and the toolbar button are hidden.
            CommonDataCache cache = CommonDataCache.getInstance();
            if (!cache.hasPrivi(1611)) {
                // 导出
                ToolStripMenuItemExport.Visible = false;
                toolExport.Visible = false;
            }
        }

        // 检查某个用户是否在列表里面
        public bool is_in_list(List<UserInfoInfo> user_list, int user_id)
        {
            // Linear scan by user_id; an empty list returns false.
            foreach (UserInfoInfo user in user_list)
            {
                if (user.user_id == user_id) return true;
            }
            return false;
        }

        /// <summary>
        /// Fills the three filter combos, each led by a placeholder: group id 0, user id -1 and
        /// level id 0. search and comboBoxGroup_SelectedIndexChanged treat these values as no
        /// filter.
        /// </summary>
        private void init() {
            UserGroupInfo qbItem = new UserGroupInfo();
            qbItem.group_id = 0;
            qbItem.group_name = "-部门-";
            group_list.Add(qbItem);
            if (map != null && map.Count > 0)
            {
                // Top-level groups are stored under parent id 0. A Hashtable returns null for a
                // missing key, so this step needs a 0 entry whenever map is non-empty.
                List<UserGroupInfo> tmp = (List<UserGroupInfo>)map[0];
                int i=0;
                foreach (UserGroupInfo groupInfo in tmp)
                {
                    add_combobox_item(groupInfo, i);
                }
            }

            // ValueMember group_id makes SelectedValue the group id that search and the selection
            // handler read.
            comboBoxGroup.DataSource = group_list;
            comboBoxGroup.DisplayMember = "group_name";
            comboBoxGroup.ValueMember = "group_id";

            List<UserInfoInfo> userList = new List<UserInfoInfo>();
            UserInfoInfo info = new UserInfoInfo();
            info.user_id = -1;
            info.real_name = "-用户-";

            userList.Add(info);
            // Starts with only the -1 placeholder; comboBoxGroup_SelectedIndexChanged replaces
            // this list when a department is picked.
            comboBoxUserId.DataSource= userList;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";


            List<UserLevelInfo> level_list = new List<UserLevelInfo>();
            UserLevelDB levelDB = new UserLevelDB();
            UserLevelInfo qbLevelInfo = new UserLevelInfo();
            qbLevelInfo.level_id = 0;
            qbLevelInfo.level_name = "-员工等级-";
            level_list.Add(qbLevelInfo);
            // getAllRecord appends the stored levels after the placeholder.
            levelDB.getAllRecord(level_list);
            comboBoxLevel.DataSource = level_list;
            comboBoxLevel.DisplayMember = "level_name";
            comboBoxLevel.ValueMember = "level_id";
        }

        /// <summary>
        /// Collects the users of group_id and all its descendants. The descendant ids come from
        /// map, group_id is added last, and the cache fills user_list with those groups' users
        /// filtered by level.
        /// </summary>
        private void getUserList(int group_id,int level,List<UserInfoInfo> user_list)
        {
            List<int> list = new List<int>();
            getChildGroupList(group_id, list);
            list.Add(group_id);
            cache.getUserListByGroup(list,level,user_list);
        }

        /// <summary>
        /// Builds one CallTelephoneStat per user from five query batches. Each batch runs once for
        /// the whole user id list and returns a Hashtable keyed by user id. Users absent from a
        /// table keep the default zero for those fields, so users with no calls still get a row.
        /// </summary>
        private void getUser(List<UserInfoInfo> user_list,List<CallTelephoneStat> stat_list) { 
            List<int> user_id_list = new List<int>();
            foreach (UserInfoInfo user in user_list)
            {
                user_id_list.Add(user.user_id);
            }
            Hashtable ht1 = new Hashtable(); Hashtable ht2 = new Hashtable();
            // Kind 0 results: ht1 supplies the call-in time and ht2 the call-in count below.
            db.searchStat(user_id_list, 0, begin_date, end_date, ht1, ht2);

            Hashtable ht3 = new Hashtable(); Hashtable ht4 = new Hashtable();
            Hashtable ht5 = new Hashtable();
            // Kind 3 results: ht3 supplies the call-out time, ht4 the call-out count and ht5 the
            // value stored in wait_seconds.
            db.searchStat(user_id_list, 3, begin_date, end_date, ht3, ht4,ht5);

            Hashtable ht6 = new Hashtable(); Hashtable ht7 = new Hashtable();
            // Counts of kind 3 calls that pass the 30 second and 180 second thresholds.
            db.searchStatCount(user_id_list, 3, begin_date, end_date, 30, ht6);
            db.searchStatCount(user_id_list, 3, begin_date, end_date, 180, ht7);

            Hashtable ht8 = new Hashtable();
            // ht8 feeds over_0s_out_count, which is also the divisor for the average call length.
            db.searchCountAbove0(user_id_list, begin_date, end_date, ht8);

            CallTelephoneStat info;
            foreach (UserInfoInfo user in user_list) {
               
                info = new CallTelephoneStat();
                if (ht8.ContainsKey(user.user_id)) {
                    info.over_0s_out_count = (int) ht8[user.user_id];
                }
                if (ht6.ContainsKey(user.user_id)) info.over_30s_out_count = (int)ht6[user.user_id];
                if (ht7.ContainsKey(user.user_id)) info.over_180s_out_count = (int)ht7[user.user_id];
                // The time is read only when the count table has the user, so searchStat must fill
                // both tables for the same users. The values are unboxed as int; a boxed value of
                // another type would throw InvalidCastException.
                if (ht2.ContainsKey(user.user_id)) {
                    info.call_in_count = (int)ht2[user.user_id];
                    info.call_in_time = (long)(int)ht1[user.user_id];
                    info.call_in_time_describe = Tools.getTimeDescribe((int)info.call_in_time);
                }
                info.user_name = user.user_name + "/" + user.real_name;
                info.group_name = cache.getGroupName(user.group_id);
                if (ht4.ContainsKey(user.user_id)) {
                    info.call_out_count = (int)ht4[user.user_id];
                    info.call_out_time = (int)ht3[user.user_id];
                    info.call_out_time_describe = Tools.getTimeDescribe((int)info.call_out_time);
                }
                // The total is call-out seconds plus call-in seconds, summed as int and then
                // widened to long.
                info.total_time_long = (long) ((int)info.call_out_time+(int)info.call_in_time);
                info.total_time_describe = Tools.getTimeDescribe((int) info.total_time_long);


                if (ht5.ContainsKey(user.user_id)) {
                    info.wait_seconds = (long)(int)ht5[user.user_id];
                    info.wait_seconds_str = Tools.getTimeDescribe((int)(info.wait_seconds));
                }
                // The average is the integer division of total seconds by calls above 0 s, and it
                // keeps its default when there are none. Example: 600 s in total and 4 such calls
                // give 150.
                if (info.over_0s_out_count > 0) {
                    info.avg_call_time = info.total_time_long / info.over_0s_out_count;
                }
                stat_list.Add(info);
            }
        }

        /// <summary>
        /// Appends blocks of ranked user rows for group_id and its subtree, each block followed by
        /// a subtotal row. Child groups are handled first through recursion, so the output comes in
        /// post-order. Example: for group 1 with child 2, the list gets the users of 2, subtotal 2,
        /// the users of 1, then subtotal 1.
        /// </summary>
        private void getList(int group_id) {
            List<UserGroupInfo> groupList = new List<UserGroupInfo>();
            cache.getChildGroupList2(group_id, groupList);
            foreach (UserGroupInfo info in groupList)
            {
                getList(info.group_id);
            }

            List<UserInfoInfo> userList = cache.getUserListByGroup2(group_id);

            List<CallTelephoneStat> tmpList = new List<CallTelephoneStat>();
            getUser(userList, tmpList);
            // Users are sorted and ranked 1..n within their own group only, and the rank string
            // overwrites wait_seconds_str.
            tmpList.Sort();
            for (int i = 0; i < tmpList.Count; i++)
            {
                tmpList[i].wait_seconds_str = (i + 1) + "";
            }
            list.AddRange(tmpList);

            // The subtotal row has no user name, and its rank is set to blank below.
            CallTelephoneStat stat = new CallTelephoneStat();
            UserGroupInfo groupInfo =new UserGroupInfo();
            cache.getGroupInfo(group_id, groupInfo);
            stat.group_name = groupInfo.group_name+"[小计]";

            // Subtotals cover the whole subtree through map, so a parent's subtotal includes the
            // calls of its descendant groups.
            List<int> group_id_list = new List<int>();
            getChildGroupList(group_id, group_id_list);
            group_id_list.Add(group_id);


            Commonint total_call_in_time = new Commonint();
            Commonint total_call_in_count = new Commonint();
            db.searchStatByGroup(group_id_list, 0, begin_date, end_date, total_call_in_time, total_call_in_count);
            Commonint total_call_out_time = new Commonint();
            Commonint total_call_out_count = new Commonint();
            db.searchStatByGroup(group_id_list, 3, begin_date, end_date, total_call_out_time, total_call_out_count);
            stat.over_30s_out_count = db.searchStatCountByGroup(group_id_list, 3, begin_date, end_date, 30);
            stat.over_180s_out_count = db.searchStatCountByGroup(group_id_list, 3, begin_date, end_date, 180);
            // over_1200s_out_count is filled only on subtotal rows; getUser leaves it at zero for
            // user rows.
            stat.over_1200s_out_count = db.searchStatCountByGroup(group_id_list, 3, begin_date, end_date, 1200);
            stat.over_0s_out_count = db.searchStatCountByGroupAbove0(group_id_list, begin_date, end_date);
            stat.wait_seconds = 0; 
            stat.call_in_time_describe = Tools.getTimeDescribe(total_call_in_time.value());
            stat.call_in_count = total_call_in_count.value();
            stat.call_out_count = total_call_out_count.value();
            stat.call_out_time_describe = Tools.getTimeDescribe( total_call_out_time.value());
            stat.total_time_describe = Tools.getTimeDescribe(total_call_out_time.value() + total_call_in_time.value());
            stat.total_time_long = total_call_out_time.value() + total_call_in_time.value();
            stat.call_out_time = total_call_out_time.value();
            stat.call_in_time = total_call_in_time.value();
            // Same average rule as in getUser, applied to the subtree totals.
            if (stat.over_0s_out_count > 0) {
                stat.avg_call_time = stat.total_time_long / stat.over_0s_out_count;
            }
            stat.wait_seconds_str = "";

            list.Add(stat);
        }

        /// <summary>
        /// Rebuilds list from the filters and binds it to the grid. With checkBoxByGroup set, a
        /// chosen user gives one row; otherwise getList produces the grouped report with subtotals.
        /// Without the checkbox, users are gathered, turned into rows, then sorted and ranked
        /// across the whole list.
        /// </summary>
        public void search() {
            time = 1;
            // Starts the tick counter; the matching Stop comes at the end of the column setup.
            timer1.Start();
            if (list == null)
            {
                // The list instance is created once and then cleared on later searches, so the
                // grid and the export keep referring to one object.
                list = new List<CallTelephoneStat>();
            }
            else {
                list.Clear();
            }

            try
            {
                // Only the day part is kept for the query range.
                begin_date = dateTimeBegin.Value.ToString("yyyy-MM-dd");
            }
            catch (Exception)
            {
            }
            try
            {
                end_date = dateTimeEnd.Value.ToString("yyyy-MM-dd");
            }
            catch (Exception)
            {
            }
                

            // Each filter read falls back to its initial value only when the conversion throws.
            // Convert.ToInt32 turns a null SelectedValue into 0, which for the department means
            // all users.
            int group_id = -1;
            try
            {
                group_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
            }
            catch
            {

            }

            int user_id = -1;
            try
            {
                user_id = Convert.ToInt32(comboBoxUserId.SelectedValue);
            }
            catch { 
            }

            List<UserInfoInfo> user_list = new List<UserInfoInfo>();

            int levelId=0;
            try
            {
                levelId = Convert.ToInt32(comboBoxLevel.SelectedValue);
            }
            catch (Exception)
            { }

            if (checkBoxByGroup.Checked)
            {
                // A positive user id overrides the department and level filters.
                if (user_id > 0)
                {
                    UserInfoInfo item=new UserInfoInfo();
                    cache.getUserInfo(user_id, item);
                    user_list.Add(item);
                }
                else {
                    getUserList(group_id, levelId, user_list);
                }
                if (user_id > 0) {
                    getUser(user_list, list);
                }
                else
                {
                    getList(group_id);
                }
            }
            else
            {
                if (user_id > 0)
                {
                    UserInfoInfo userInfo = new UserInfoInfo();
                    cache.getUserInfo(user_id, userInfo);
                    user_list.Add(userInfo);
                }
                else
                {
                    if (group_id == 0)
                    {
                        // Department 0 takes all valid users. A levelId of 0 or below keeps every
                        // level; any other value keeps only users with that level. Example:
                        // levelId 2 keeps users whose level is 2.
                        foreach (UserInfoInfo info in cache.all_valid_user_list)
                        {
                            if ((levelId > 0 && info.level == levelId) || levelId <= 0) {
                                user_list.Add(info);
                            }
                        }
                    }
                    else
                    {
                        getUserList(group_id, levelId, user_list);
                    }
                }
                getUser(user_list, list);
                // List.Sort relies on CallTelephoneStat's own ordering, and the ranks follow that
                // order starting at 1.
                list.Sort();
                for (int i = 0; i < list.Count; i++)
                {
                    list[i].wait_seconds_str = (i+1) + "";
                }
            }
            // Clearing the data source first makes the grid regenerate its columns from
            // CallTelephoneStat's properties on the next bind.
            dataGridView_CallTelphone.DataSource = null;
            
            // With no rows, the grid stays empty and no column setup runs.
            if (list.Count == 0) return;
            dataGridView_CallTelphone.DataSource = list;

            int index = 0;
            // Columns are looked up by property name. The string indexer returns null for an
            // unknown name, so renaming a CallTelephoneStat property makes these lines throw
            // NullReferenceException.
            dataGridView_CallTelphone.Columns["total_time_long"].Visible = false;
            dataGridView_CallTelphone.Columns["call_in_time"].Visible = false;
            dataGridView_CallTelphone.Columns["call_out_time"].Visible = false;
            
            dataGridView_CallTelphone.Columns["group_name"].HeaderText = "部门";
            // index++ assigns display positions 0, 1, 2 and so on in the order of these
            // statements, whatever the property order is.
            dataGridView_CallTelphone.Columns["group_name"].DisplayIndex = index++;
            dataGridView_CallTelphone.Columns["group_name"].Width = 90;
            dataGridView_CallTelphone.Columns["user_name"].HeaderText = "工号/姓名";
            dataGridView_CallTelphone.Columns["user_name"].Width = 120;
            dataGridView_CallTelphone.Columns["user_name"].DisplayIndex = index++;
            dataGridView_CallTelphone.Columns["call_out_count"].HeaderText = "呼出数";
            dataGridView_CallTelphone.Columns["call_out_count"].Width = 52;
            dataGridView_CallTelphone.Columns["call_out_count"].DisplayIndex = index++;
            dataGridView_CallTelphone.Columns["over_30s_out_count"].HeaderText = "呼出数(>30s)";
            dataGridView_CallTelphone.Columns["over_30s_out_count"].Width = 90;
            dataGridView_CallTelphone.Columns["over_30s_out_count"].DisplayIndex = index++;
            dataGridView_CallTelphone.Columns["over_180s_out_count"].HeaderText = "呼出数(>180s)";
            dataGridView_CallTelphone.Columns["over_180s_out_count"].Width = 95;
            dataGridView_CallTelphone.Columns["over_180s_out_count"].DisplayIndex = index++;
            dataGridView_CallTelphone.Columns["over_1200s_out_count"].HeaderText = "呼出数(>1200s)";
            dataGridView_CallTelphone.Columns["over_1200s_out_count"].Width = 105;
            dataGridView_CallTelphone.Columns["over_1200s_out_count"].DisplayIndex = index++;
            dataGridView_CallTelphone.Columns["over_0s_out_count"].HeaderText = "呼出数(>0s)";
            dataGridView_CallTelphone.Columns["over_0s_out_count"].Width = 85;
            dataGridView_CallTelphone.Columns["over_0s_out_count"].DisplayIndex = index++;
            dataGridView_CallTelphone.Columns["call_in_count"].HeaderText = "呼入数";
            dataGridView_CallTelphone.Columns["call_in_count"].DisplayIndex = index++;
            dataGridView_CallTelphone.Columns["call_in_count"].Width = 52;
            dataGridView_CallTelphone.Columns["call_out_time_describe"].HeaderText = "呼出时长";
            dataGridView_CallTelphone.Columns["call_out_time_describe"].Width = 110;
            dataGridView_CallTelphone.Columns["call_out_time_describe"].DisplayIndex = index++;
            dataGridView_CallTelphone.Columns["call_in_time_describe"].HeaderText = "呼入时长";
            dataGridView_CallTelphone.Columns["call_in_time_describe"].Width = 110;
            dataGridView_CallTelphone.Columns["call_in_time_describe"].DisplayIndex = index++;
            dataGridView_CallTelphone.Columns["total_time_describe"].HeaderText = "总时长";
            dataGridView_CallTelphone.Columns["total_time_describe"].Width = 110;
            dataGridView_CallTelphone.Columns["total_time_describe"].DisplayIndex = index++;
            dataGridView_CallTelphone.Columns["avg_call_time"].HeaderText = "通话均长(s)";
            dataGridView_CallTelphone.Columns["avg_call_time"].Width = 78;
            dataGridView_CallTelphone.Columns["avg_call_time"].DisplayIndex = index++;
            // wait_seconds is hidden, while wait_seconds_str, which holds the rank, is shown.
            dataGridView_CallTelphone.Columns["wait_seconds"].Visible = false;
            dataGridView_CallTelphone.Columns["wait_seconds_str"].HeaderText = "总时长排名";
            dataGridView_CallTelphone.Columns["wait_seconds_str"].Width = 78;
            dataGridView_CallTelphone.Columns["wait_seconds_str"].DisplayIndex = index++;
                timer1.Stop();  
        }

        /// <summary>
        /// The search button and the refresh button both run the same search after unbinding the
        /// grid.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            dataGridView_CallTelphone.DataSource = null;
            search();
        }

        private void toolRefresh_Click(object sender, EventArgs e)
        {
            dataGridView_CallTelphone.DataSource = null;
            search();
        }

        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) {
                this.toolRefresh_Click(null, null);
            }
        }

        /// <summary>
        /// On a right-click over a cell, moves the current cell there so the context menu follows
        /// the clicked row. When more than one row is selected it returns first, so that selection
        /// is kept. Clicks on headers have index -1 and are ignored.
        /// </summary>
        private void dataGridView_CallTelphone_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            //如果点击的是鼠标右键
            if (e.Button == MouseButtons.Right)
            {
                //如果鼠标所在的行索引和列索引都存在
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    System.Windows.Forms.DataGridViewSelectedRowCollection gridRowSelected = dataGridView_CallTelphone.SelectedRows;
                    int count_idx = gridRowSelected.Count;
                    if (count_idx > 1)
                    {
                        return;
                    }
                    //把光标所在的单元格设为当前单元格。
                    dataGridView_CallTelphone.CurrentCell = dataGridView_CallTelphone[e.ColumnIndex, e.RowIndex];
                }
            }
        }

        private void linkLabelWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // DayOfWeek as a number counts Sunday as 0, and treating it as 7 makes the week run
            // Monday to Sunday. Example: on a Wednesday dow is 3 and the start is two days back;
            // on a Sunday the start is six days back.
            int dow = Convert.ToInt32(DateTime.Now.DayOfWeek.ToString("d")); 
            DateTime startDate = DateTime.Now.AddDays(1 - (dow == 0 ? 7 : dow));
            DateTime endDate = startDate.AddDays(6);
            dateTimeBegin.Value = startDate;
            dateTimeEnd.Value = endDate;
        }

        private void linkLabelMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            dateTimeBegin.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // The first of next month minus one day is the last day of this month, for example the
            // 29th in a leap-year February.
            dateTimeEnd.Value =new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);
        }

        private void linkLabelQuarter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DateTime now = DateTime.Now;
            // (Month - 1) % 3 is the offset into the quarter. Example: month 8 gives 8 - 1 = 7, so
            // the quarter runs from the first of month 7 to the end of month 9.
            DateTime startDate = new DateTime(now.Year, now.Month - (now.Month - 1) % 3, 1);
            DateTime endDate = startDate.AddMonths(3).AddDays(-1);
            dateTimeBegin.Value = startDate;
            dateTimeEnd.Value = endDate;
        }

        private void linkLabelYear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            dateTimeBegin.Value = new DateTime(DateTime.Today.Year, 1, 1);
            // The same next-period-minus-one-day rule gives the last day of the year.
            dateTimeEnd.Value = new DateTime(DateTime.Today.Year, 1, 1).AddYears(1).AddDays(-1);
        }

        /// <summary>
        /// Refills the user combo for the chosen department. Group 0 or below lists all valid users
        /// without a level filter; any other group lists its subtree filtered by the current level.
        /// The -1 placeholder stays first, so no user is preselected.
        /// </summary>
        private void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            int group_id = 0;
            try
            {
                group_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
            }
            catch (Exception)
            { }
            int levelId=0;
            try{levelId = Convert.ToInt32(comboBoxLevel.SelectedValue);}catch (Exception){}


            List<UserInfoInfo> user_list = new List<UserInfoInfo>();
            UserInfoInfo itemAll = new UserInfoInfo();
            itemAll.user_id = -1;
            itemAll.real_name = "-用户-";
            user_list.Add(itemAll);
            if (group_id <= 0)
            {
                user_list.AddRange(cache.all_valid_user_list);
            }
            else
            {
                getUserList(group_id,levelId,user_list);

            }
            comboBoxUserId.DataSource = user_list;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";
        }

        private void dataGridView_CallTelphone_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Row i of the grid is element i of list; even rows get light grey and odd rows get
            // AliceBlue.
            for (int i = 0; i < list.Count; i++)
            {
                if (i % 2 == 0)
                {
                    dataGridView_CallTelphone.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                }
                else
                {
                    dataGridView_CallTelphone.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }

        /// <summary>
        /// Writes list, as last searched, to an .xls workbook using NPOI's HSSF model. It reads no
        /// grid state, so hidden or reordered columns make no difference, and subtotal rows are
        /// included.
        /// </summary>
        private void toolExport_Click(object sender, EventArgs e)
        {


            SaveFileDialog dlgOpen = new SaveFileDialog();
            dlgOpen.InitialDirectory = Environment.CurrentDirectory;
            dlgOpen.Filter = "Excel 2003(*.xls)|*.xls|所有文件(*.*)|*.*";
            dlgOpen.FilterIndex = 1;
            dlgOpen.RestoreDirectory = false;
            // Cancelling the dialog writes no file.
            if (dlgOpen.ShowDialog() != DialogResult.OK) return;

            try
            {
                NPOI.HSSF.UserModel.HSSFWorkbook workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
                NPOI.HPSF.DocumentSummaryInformation dsi = NPOI.HPSF.PropertySetFactory.CreateDocumentSummaryInformation();
                dsi.Company = "导出文件";
                workbook.DocumentSummaryInformation = dsi;

                NPOI.HPSF.SummaryInformation si = NPOI.HPSF.PropertySetFactory.CreateSummaryInformation();
                si.Subject = "所有录音统计";
                workbook.SummaryInformation = si;

                NPOI.SS.UserModel.ISheet sheet = workbook.CreateSheet("所有录音统计");
                ((NPOI.HSSF.UserModel.HSSFSheet)workbook.GetSheetAt(0)).AlternativeFormula = false;
                ((NPOI.HSSF.UserModel.HSSFSheet)workbook.GetSheetAt(0)).AlternativeExpression = false;

                // c is the column cursor and is reset for each row; r is the row cursor, with row
                // 0 holding the headers.
                int c = 0; int r = 0;
                NPOI.SS.UserModel.IRow row1 = sheet.CreateRow(r);//添加标题
                row1.CreateCell(c++).SetCellValue("部门");
                row1.CreateCell(c++).SetCellValue("工号/姓名");
                row1.CreateCell(c++).SetCellValue("呼出数");
                row1.CreateCell(c++).SetCellValue("呼出数(>30s)");
                row1.CreateCell(c++).SetCellValue("呼出数(>180s)");
                row1.CreateCell(c++).SetCellValue("呼入数");
                row1.CreateCell(c++).SetCellValue("呼出时长(分钟)");
                row1.CreateCell(c++).SetCellValue("呼入时长(分钟)");
                row1.CreateCell(c++).SetCellValue("总时长(分钟)");
                row1.CreateCell(c++).SetCellValue("时长排名");
                r++;
                foreach (CallTelephoneStat info in list)
                {
                    c = 0;
                    NPOI.SS.UserModel.IRow row = sheet.CreateRow(r);
                    row.CreateCell(c++).SetCellValue(info.group_name);
                    row.CreateCell(c++).SetCellValue(info.user_name);
                    row.CreateCell(c++).SetCellValue(Convert.ToDouble(info.call_out_count));
                    row.CreateCell(c++).SetCellValue(Convert.ToDouble(info.over_30s_out_count));
                    row.CreateCell(c++).SetCellValue(Convert.ToDouble(info.over_180s_out_count));
                    row.CreateCell(c++).SetCellValue(Convert.ToDouble(info.call_in_count));
                    // Seconds become whole minutes by integer division before the conversion to
                    // double. Example: 125 s exports as 2.
                    row.CreateCell(c++).SetCellValue(Convert.ToDouble((int)info.call_out_time/60));
                    row.CreateCell(c++).SetCellValue(Convert.ToDouble((int)info.call_in_time / 60));
                    row.CreateCell(c++).SetCellValue(Convert.ToDouble((int)(info.total_time_long/60)));
                    row.CreateCell(c++).SetCellValue(info.wait_seconds_str);
                    r++;
                }
                // FileMode.Create overwrites an existing file.
                FileStream file = new FileStream(dlgOpen.FileName, FileMode.Create);
                workbook.Write(file);
                file.Close();
            }
            catch (Exception ex)
            {
                // Any exception while building or writing the workbook is reported in a message
                // box.
                MessageBox.Show(ex.Message);
            }
             
        }

        /// <summary>
        /// Increments time and shows it in labelSeconds, which the designer sets invisible.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            time += 1;
            labelSeconds.Text = time + "";
        }

        /// <summary>
        /// Disposes the designer container, which owns the context menu and the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The export menu item and the toolbar button share toolExport_Click. The
        /// fill panel is added first, then the top panel, then the bottom toolbar, so docking lays
        /// out the edges before panel2 fills the rest. timer1 gets no Interval here, so it uses the
        /// Timer default.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallTelphoneListStatForm));
            this.dataGridView_CallTelphone = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolExport = new System.Windows.Forms.ToolStripButton();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBoxLevel = new System.Windows.Forms.ComboBox();
            this.searchButton = new System.Windows.Forms.Button();
            this.checkBoxByGroup = new System.Windows.Forms.CheckBox();
            this.comboBoxUserId = new System.Windows.Forms.ComboBox();
            this.comboBoxGroup = new System.Windows.Forms.ComboBox();
            this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimeBegin = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelSeconds = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_CallTelphone)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_CallTelphone
            // 
            this.dataGridView_CallTelphone.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.dataGridView_CallTelphone.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dataGridView_CallTelphone.ColumnHeadersHeight = 27;
            this.dataGridView_CallTelphone.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView_CallTelphone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_CallTelphone.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_CallTelphone.Name = "dataGridView_CallTelphone";
            this.dataGridView_CallTelphone.ReadOnly = true;
            this.dataGridView_CallTelphone.RowHeadersWidth = 25;
            this.dataGridView_CallTelphone.RowTemplate.Height = 23;
            this.dataGridView_CallTelphone.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_CallTelphone.Size = new System.Drawing.Size(933, 249);
            this.dataGridView_CallTelphone.TabIndex = 0;
            this.dataGridView_CallTelphone.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CallTelphone_CellMouseDown);
            this.dataGridView_CallTelphone.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_CallTelphone_DataBindingComplete);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemExport});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(101, 26);
            // 
            // ToolStripMenuItemExport
            // 
            this.ToolStripMenuItemExport.Name = "ToolStripMenuItemExport";
            this.ToolStripMenuItemExport.Size = new System.Drawing.Size(100, 22);
            this.ToolStripMenuItemExport.Text = "导出";
            this.ToolStripMenuItemExport.Click += new System.EventHandler(this.toolExport_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.White;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolExport,
            this.toolRefresh});
            this.toolStrip1.Location = new System.Drawing.Point(0, 308);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(933, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolExport
            // 
            this.toolExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolExport.Image = ((System.Drawing.Image)(resources.GetObject("toolExport.Image")));
            this.toolExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolExport.Name = "toolExport";
            this.toolExport.Size = new System.Drawing.Size(36, 22);
            this.toolExport.Text = "导出";
            this.toolExport.Click += new System.EventHandler(this.toolExport_Click);
            // 
            // toolRefresh
            // 
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Size = new System.Drawing.Size(36, 22);
            this.toolRefresh.Text = "刷新";
            this.toolRefresh.Click += new System.EventHandler(this.toolRefresh_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.comboBoxLevel);
            this.panel1.Controls.Add(this.searchButton);
            this.panel1.Controls.Add(this.checkBoxByGroup);
            this.panel1.Controls.Add(this.comboBoxUserId);
            this.panel1.Controls.Add(this.comboBoxGroup);
            this.panel1.Controls.Add(this.dateTimeEnd);
            this.panel1.Controls.Add(this.dateTimeBegin);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.labelSeconds);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(933, 59);
            this.panel1.TabIndex = 3;
            // 
            // comboBoxLevel
            // 
            this.comboBoxLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLevel.FormattingEnabled = true;
            this.comboBoxLevel.Location = new System.Drawing.Point(327, 20);
            this.comboBoxLevel.Name = "comboBoxLevel";
            this.comboBoxLevel.Size = new System.Drawing.Size(92, 20);
            this.comboBoxLevel.TabIndex = 3;
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.searchButton.Location = new System.Drawing.Point(802, 19);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 7;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // checkBoxByGroup
            // 
            this.checkBoxByGroup.AutoSize = true;
            this.checkBoxByGroup.Location = new System.Drawing.Point(717, 22);
            this.checkBoxByGroup.Name = "checkBoxByGroup";
            this.checkBoxByGroup.Size = new System.Drawing.Size(84, 16);
            this.checkBoxByGroup.TabIndex = 6;
            this.checkBoxByGroup.Text = "按部门统计";
            this.checkBoxByGroup.UseVisualStyleBackColor = true;
            // 
            // comboBoxUserId
            // 
            this.comboBoxUserId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserId.FormattingEnabled = true;
            this.comboBoxUserId.Location = new System.Drawing.Point(227, 20);
            this.comboBoxUserId.Name = "comboBoxUserId";
            this.comboBoxUserId.Size = new System.Drawing.Size(88, 20);
            this.comboBoxUserId.TabIndex = 2;
            // 
            // comboBoxGroup
            // 
            this.comboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGroup.FormattingEnabled = true;
            this.comboBoxGroup.Location = new System.Drawing.Point(61, 20);
            this.comboBoxGroup.Name = "comboBoxGroup";
            this.comboBoxGroup.Size = new System.Drawing.Size(121, 20);
            this.comboBoxGroup.TabIndex = 1;
            this.comboBoxGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroup_SelectedIndexChanged);
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.CustomFormat = "yyyy-MM-dd";
            this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeEnd.Location = new System.Drawing.Point(618, 20);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new System.Drawing.Size(90, 21);
            this.dateTimeEnd.TabIndex = 5;
            // 
            // dateTimeBegin
            // 
            this.dateTimeBegin.CustomFormat = "yyyy-MM-dd";
            this.dateTimeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeBegin.Location = new System.Drawing.Point(491, 20);
            this.dateTimeBegin.Name = "dateTimeBegin";
            this.dateTimeBegin.Size = new System.Drawing.Size(90, 21);
            this.dateTimeBegin.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(592, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "到：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(428, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "通话时间：";
            // 
            // labelSeconds
            // 
            this.labelSeconds.AutoSize = true;
            this.labelSeconds.Location = new System.Drawing.Point(883, 24);
            this.labelSeconds.Name = "labelSeconds";
            this.labelSeconds.Size = new System.Drawing.Size(0, 12);
            this.labelSeconds.TabIndex = 0;
            this.labelSeconds.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(190, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "人员：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "部门：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView_CallTelphone);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 59);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(933, 249);
            this.panel2.TabIndex = 4;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // CallTelphoneListStatForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(933, 333);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CallTelphoneListStatForm";
            this.Tag = "54";
            this.Text = "CallTelphone List";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_CallTelphone)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
         
    }
}
