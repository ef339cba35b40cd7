/*
 * Builds and shows per-user call statistics for a department subtree and a date range, adds a
 * subtotal row for each department, and can export the grid to an .xls workbook. The constructor
 * first fills the group map from the cache, starting at the current user's group. It then fills
 * the department and user combo boxes from that map, hides export when the privilege check fails,
 * and runs a search. search reads the pickers and combo boxes and either builds one user's row
 * through getUser or walks the tree through getList, appending rows to the shared list that the
 * grid is bound to. getList and getUser read the date strings that search sets just before, and
 * export writes whatever the last search left in list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using System.IO;
using NPOI.SS.UserModel;

namespace SampleDocking
{
    public class CallTelphoneGroupListStatForm : Form
    {
        /// <summary>
        /// Rows bound to the grid and written by export. search clears and refills the same
        /// instance; in group mode each group's sorted user rows are followed by its subtotal row.
        /// </summary>
        private List<CallTelephoneStat> list;
        CallTelphoneDB db;
        /// <summary>
        /// Maps a boxed int group id to a List&lt;UserGroupInfo&gt; of that group's direct
        /// children. The root key is always present, even with an empty list; deeper groups get a
        /// key only when they have children, and keys are added down to three levels below the
        /// root.
        /// </summary>
        public Hashtable map = new Hashtable();
        /// <summary>
        /// Dates as "yyyy-MM-dd" strings set by search and passed to every statistics query in
        /// getUser and getList.
        /// </summary>
        private string begin_date;
        private string end_date;

        /// <summary>
        /// Holds only the single chosen user when search runs in one-user mode.
        /// </summary>
        private List<UserInfoInfo> user_list = new List<UserInfoInfo>();
        private UserGroupDB groupDB = new UserGroupDB();

        private List<int> child_group_list = new List<int>();

        CommonDataCache cache = CommonDataCache.getInstance();
        /// <summary>
        /// Department combo items: indented copies built by add_combobox_item, with the current
        /// RunContext group inserted at index 0.
        /// </summary>
        private List<UserGroupInfo> group_list = new List<UserGroupInfo>();
        /// <summary>
        /// Root of the department tree: the current RunContext group id, or -1 when that id is 0.
        /// </summary>
        int big_group_id = 0;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridView_CallTelphone;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.DateTimePicker dateTimeEnd;
        private System.Windows.Forms.DateTimePicker dateTimeBegin;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel linkLabelYear;
        private System.Windows.Forms.LinkLabel linkLabelQuarter;
        private System.Windows.Forms.LinkLabel linkLabelMonth;
        private System.Windows.Forms.LinkLabel linkLabelWeek;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxUserId;
        private System.Windows.Forms.ComboBox comboBoxGroupList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripButton toolExport;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemExport;

        /// <summary>
        /// The order of calls matters: init reads map, so getGroupList runs first, and search reads
        /// the selections that init binds, so it runs last.
        /// </summary>
        public CallTelphoneGroupListStatForm()
        {
            db = new CallTelphoneDB();
            cache = CommonDataCache.getInstance();
            InitializeComponent();
            // Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridView_CallTelphone.Handle;
            getGroupList();
            init();
            check_privi();
            search();
        }

        /// <summary>
        /// Rebuilds map by asking the cache for the children of the root and of up to three further
        /// levels of descendants. Groups whose parent sits deeper than that never become keys, so
        /// getChildGroupList and add_combobox_item treat those parents as leaves.
        /// </summary>
        public void getGroupList()
        {
            big_group_id = RunContext.getInstance().group.group_id;
            // Every later lookup keyed on big_group_id therefore uses -1 in this case; search and
            // the group combo handler also fall back to big_group_id when their selected value is
            // 0 or less.
            if (big_group_id == 0)
            {
                big_group_id = -1;
            }

            // Clearing lets this method run again, since Hashtable.Add throws when a key is
            // already present.
            map.Clear();

            List<UserGroupInfo> child_list = new List<UserGroupInfo>();
            cache.getChildGroupList2(big_group_id, child_list);
            // The root is added even when it has no children, so init's ContainsKey(big_group_id)
            // check succeeds.
            map.Add(big_group_id, child_list);
            for (int i = 0, c = child_list.Count; i < c; i++)
            {
                UserGroupInfo info = child_list[i];

                List<UserGroupInfo> child_list2 = new List<UserGroupInfo>();
                cache.getChildGroupList2(info.group_id, child_list2);

                // Leaving childless groups out of the map is what marks them as leaves for the
                // recursive readers below.
                if (child_list2.Count > 0)
                {
                    map.Add(info.group_id, child_list2);

                    for (int j = 0, c2 = child_list2.Count; j < c2; j++)
                    {
                        UserGroupInfo info2 = child_list2[j];

                        List<UserGroupInfo> child_list3 = new List<UserGroupInfo>();
                        cache.getChildGroupList2(info2.group_id, child_list3);

                        if (child_list3.Count > 0)
                        {
                            map.Add(info2.group_id, child_list3);
                        }

                        // An empty child_list3 simply gives zero passes.
                        for (int k = 0; k < child_list3.Count; k++)
                        {
                            UserGroupInfo info3 = child_list3[k];

                            List<UserGroupInfo> child_list4 = new List<UserGroupInfo>();
                            cache.getChildGroupList2(info3.group_id, child_list4);

                            if (child_list4.Count > 0)
                            {
                                map.Add(info3.group_id, child_list4);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends a display copy of info to group_list and then recurses into its children from
        /// map, so the list comes out in pre-order with each level indented one more space. For
        /// example, level_id 2 turns "Sales" into two spaces, then "∟", then "Sales"; level 0 would
        /// get no prefix, and init starts at 1.
        /// </summary>
        private void add_combobox_item(UserGroupInfo info, int level_id)
        {
            string s = "";
            if (level_id != 0)
            {
                for (int j = 0; j < level_id; j++)
                {
                    s += " ";
                }
                s += "∟";
            }

            // A new object carries the prefixed name, so the objects held in map keep their plain
            // names for later lookups.
            UserGroupInfo ug = new UserGroupInfo();
            ug.group_id = info.group_id;
            ug.is_stat_score = info.is_stat_score;
            ug.only_first_deal = info.only_first_deal;
            ug.order_kind_id = info.order_kind_id;
            ug.order_kind_name = info.order_kind_name;
            ug.parent_id = info.parent_id;
            ug.group_name = s + info.group_name;

            group_list.Add(ug);

            // Groups without a map entry are leaves and end the recursion here.
            if (!map.ContainsKey(info.group_id))
            {
                return;
            }
         
            List<UserGroupInfo> list = (List<UserGroupInfo>)map[info.group_id];
            foreach (UserGroupInfo g in list)
            {
                add_combobox_item(g, level_id + 1);
            }
        }

        /// <summary>
        /// Appends the ids of all descendants of group_id known to map, depth first, but not
        /// group_id itself. With map {1:[2,3], 2:[4]}, a call for 1 appends 2, 4, 3; a group with
        /// no key leaves the list unchanged.
        /// </summary>
        public void getChildGroupList(int group_id, List<int> list)
        {          
            if (!map.ContainsKey(group_id))
            {
                return;
            }

            List<UserGroupInfo> child_list = (List<UserGroupInfo>)map[group_id];
            foreach (UserGroupInfo g in child_list)
            {
                list.Add(g.group_id);
                getChildGroupList(g.group_id, list);
            }
        }

        /// <summary>
        /// Collects the group plus all of its mapped descendants and asks the cache for their
        /// users; an id of 0 stands for the root.
        /// </summary>
        private void getUserList(int group_id, List<UserInfoInfo> user_list)
        {
            if (group_id == 0)
            {
                group_id = big_group_id;
            }
            List<int> list = new List<int>();
            getChildGroupList(group_id, list);
            list.Add(group_id);
            cache.getUserListByGroup(list, user_list);
        }

        /// <summary>
        /// The toolbar button and the context-menu item both run toolExport_Click, so both are
        /// hidden together.
        /// </summary>
        private void check_privi()
        {
            CommonDataCache cache = CommonDataCache.getInstance();
            if (!cache.hasPrivi(2107))
            {
                this.ToolStripMenuItemExport.Visible = false;
                this.toolExport.Visible = false;
            }
        }

        /// <summary>
        /// Binds the user combo to a placeholder with id -1, followed by the root subtree's users;
        /// search treats any id of 0 or less as "no single user". It then binds the department
        /// combo to the current group followed by its indented subtree.
        /// </summary>
        private void init()
        {
            List<UserInfoInfo> list = new List<UserInfoInfo>();

            UserInfoInfo info = new UserInfoInfo();
            info.user_id = -1;
            info.real_name = "-用户-";

            list.Add(info);

            getUserList(this.big_group_id, list);

            this.comboBoxUserId.DataSource = list;
            this.comboBoxUserId.DisplayMember = "real_name";
            this.comboBoxUserId.ValueMember = "user_id";

            //部门树
            if (map != null && map.Count > 0 && map.ContainsKey(big_group_id))
            {
                List<UserGroupInfo> list2 = (List<UserGroupInfo>)map[big_group_id];
                // Starting at level 1 gives every child of the root at least one space and the "∟"
                // marker, which sets them apart from the unprefixed current group at index 0.
                int level_id = 1;
                foreach (UserGroupInfo item in list2)
                {
                    add_combobox_item(item, level_id);
                }
            }

            // Inserting after the tree is built makes the current group the first item, so it is
            // the selection that the constructor's search sees.
            group_list.Insert(0, RunContext.getInstance().group);
            this.comboBoxGroupList.DataSource = group_list;
            this.comboBoxGroupList.DisplayMember = "group_name";
            this.comboBoxGroupList.ValueMember = "group_id";
        }

        /// <summary>
        /// Runs each query once for all users and collects the results in hashtables keyed by user
        /// id, then builds one stat row per user in user_list order. Kind 0 fills the call-in
        /// tables, and kind 3 fills the call-out tables, the wait seconds and the counts above 30,
        /// 180 and 1200 seconds. A user missing from a table keeps that row's default values.
        /// </summary>
        private void getUser(List<UserInfoInfo> user_list, List<CallTelephoneStat> stat_list)
        {
            List<int> ulist = new List<int>();
            foreach (UserInfoInfo info in user_list)
            {
                ulist.Add(info.user_id);
            }

            Hashtable call_in_time = new Hashtable();
            Hashtable call_in_count = new Hashtable();
            db.searchStat(ulist, 0, begin_date, end_date, call_in_time, call_in_count);

            Hashtable call_out_time = new Hashtable();
            Hashtable call_out_count = new Hashtable();
            Hashtable wait_seconds = new Hashtable();
            db.searchStat(ulist, 3, begin_date, end_date, call_out_time, call_out_count, wait_seconds);

            Hashtable over_30s_out_count = new Hashtable();
            Hashtable over_180s_out_count = new Hashtable();
            Hashtable over_1200s_out_count = new Hashtable();

            db.searchStatCount(ulist, 3, begin_date, end_date, 30, over_30s_out_count);
            db.searchStatCount(ulist, 3, begin_date, end_date, 180, over_180s_out_count);
            db.searchStatCount(ulist, 3, begin_date, end_date, 1200, over_1200s_out_count);

            CallTelephoneStat stat;
            foreach (UserInfoInfo info in user_list)
            {
                stat = new CallTelephoneStat();
                if (call_in_count.ContainsKey(info.user_id))
                {
                    stat.call_in_count = (int)call_in_count[info.user_id];
                    // The hashtable holds boxed ints; unboxing must name the exact boxed type, so
                    // the value is unboxed as int and then widened.
                    stat.call_in_time = (long)(int)call_in_time[info.user_id];
                    stat.call_in_time_describe = Tools.getTimeDescribe((int)stat.call_in_time);
                }

                stat.user_name = info.user_name + "/" + info.real_name;
                stat.group_name = cache.getGroupName(info.group_id);

                if (call_out_count.ContainsKey(info.user_id))
                {
                    stat.call_out_count = (int)call_out_count[info.user_id];
                    stat.call_out_time = (double)(int)call_out_time[info.user_id];
                    stat.call_out_time_describe = Tools.getTimeDescribe((int)stat.call_out_time);
                }

                // The sum is in seconds; for example 90 s out plus 30 s in stores 120 and passes
                // 120 to getTimeDescribe.
                stat.total_time_long = (long)((int)stat.call_out_time + (int)stat.call_in_time);
                stat.total_time_describe = Tools.getTimeDescribe((int)stat.total_time_long);

                // In group mode getList later overwrites this string with the rank; in single-user
                // mode it stays and appears under the rank header.
                if (wait_seconds.ContainsKey(info.user_id))
                {
                    stat.wait_seconds = (int)wait_seconds[info.user_id];
                    stat.wait_seconds_str = Tools.getTimeDescribe((int)stat.wait_seconds);
                }

                if (over_30s_out_count.ContainsKey(info.user_id))
                {
                    stat.over_30s_out_count = (int)over_30s_out_count[info.user_id];
                }

                if (over_180s_out_count.ContainsKey(info.user_id))
                {
                    stat.over_180s_out_count = (int)over_180s_out_count[info.user_id];
                }

                if (over_1200s_out_count.ContainsKey(info.user_id))
                {
                    stat.over_1200s_out_count = (int)over_1200s_out_count[info.user_id];
                }

                stat_list.Add(stat);
            }
        }

        /// <summary>
        /// Recurses into the cache's child groups first, so descendants' rows come before the
        /// group's own rows. For a root R with one child A, the order is A's users, A's subtotal,
        /// R's users, R's subtotal. The subtotal queries cover the group plus its descendants found
        /// in map.
        /// </summary>
        private void getList(int group_id)
        {
            // This local list shadows the field of the same name, so the department combo's items
            // are not touched.
            List<UserGroupInfo> group_list = new List<UserGroupInfo>();
            cache.getChildGroupList2(group_id, group_list);
            foreach (UserGroupInfo item in group_list)
            {
                getList(item.group_id);
            }

            List<UserInfoInfo> user_list = cache.getUserListByGroup2(group_id);

            List<CallTelephoneStat> stat_list = new List<CallTelephoneStat>();
            getUser(user_list, stat_list);

            // Sort uses the default comparer of CallTelephoneStat, and the loop below numbers rows
            // by their position after the sort.
            stat_list.Sort();   //排序

            for (int i = 0; i < stat_list.Count; i++)
            {
                // Ranks are 1-based per group: three users get "1", "2" and "3".
                stat_list[i].wait_seconds_str = (i + 1).ToString();
            }

            list.AddRange(stat_list);
            CallTelephoneStat stat_total = new CallTelephoneStat();
            UserGroupInfo info = new UserGroupInfo();

            cache.getGroupInfo(group_id, info);

            stat_total.group_name = info.group_name + "[小计]";

            List<int> ulist = new List<int>();
            getChildGroupList(group_id, ulist);
            ulist.Add(group_id);

            // These holders receive the summed seconds and counts from searchStatByGroup and are
            // read back through value().
            Commonint call_in_count = new Commonint();
            Commonint call_in_time = new Commonint();

            Commonint call_out_count = new Commonint();
            Commonint call_out_time = new Commonint();

            db.searchStatByGroup(ulist, 0, begin_date, end_date, call_in_time, call_in_count);
            db.searchStatByGroup(ulist, 3, begin_date, end_date, call_out_time, call_out_count);

            stat_total.over_30s_out_count = db.searchStatCountByGroup(ulist, 3, begin_date, end_date, 30);
            stat_total.over_180s_out_count = db.searchStatCountByGroup(ulist, 3, begin_date, end_date, 180);
            stat_total.over_1200s_out_count = db.searchStatCountByGroup(ulist, 3, begin_date, end_date, 1200);
            // A zero wait time and the empty string below leave the subtotal row without a rank.
            stat_total.wait_seconds = 0;

            stat_total.call_in_time_describe = Tools.getTimeDescribe(call_in_time.value());
            stat_total.call_in_count = call_in_count.value();

            stat_total.call_out_count = call_out_count.value();
            stat_total.call_out_time_describe = Tools.getTimeDescribe(call_out_time.value());

            // For example, 600 s out and 300 s in gives a total of 900 s, which is stored raw and
            // as text.
            stat_total.total_time_describe = Tools.getTimeDescribe(call_out_time.value() + call_in_time.value());
            stat_total.total_time_long = call_out_time.value() + call_in_time.value();

            stat_total.call_out_time = call_out_time.value();
            stat_total.call_in_time = (long)call_in_time.value();

            stat_total.wait_seconds_str = "";

            list.Add(stat_total);
        }

        //搜索话务统计
        public void search()
        {
            // The list instance is reused, so the grid is unbound (DataSource = null) before the
            // list is cleared and refilled.
            if (list == null)
            {
                list = new List<CallTelephoneStat>();
            }
            else
            {
                list.Clear();
            }
            try
            {
                // A failure leaves the previous date string in place; the format matches the
                // pickers' CustomFormat.
                begin_date = dateTimeBegin.Value.ToString("yyyy-MM-dd");
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

            try
            {
                end_date = dateTimeEnd.Value.ToString("yyyy-MM-dd");
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

            int user_id = -1;
            try
            {
                // Convert.ToInt32 returns 0 for a null SelectedValue, so no selection counts as no
                // user.
                user_id = Convert.ToInt32(this.comboBoxUserId.SelectedValue);
            }
            catch 
            {}
                        
            //所有下属组
            List<int> all_sub_group_list = new List<int>();

            int group_id = 0;
            try
            {
                group_id = Convert.ToInt32(this.comboBoxGroupList.SelectedValue);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

            if (group_id <= 0)
            {
                group_id = this.big_group_id;
            }

            if (user_id > 0)
            {
                UserInfoInfo uinfo = new UserInfoInfo();
                cache.getUserInfo(user_id, uinfo);
                all_sub_group_list.Add(uinfo.group_id);
            }
            else
            {
                all_sub_group_list.Add(group_id);

                getChildGroupList(group_id, all_sub_group_list);
            }

            //组下面的所有人
            List<UserInfoInfo> user_list = new List<UserInfoInfo>();
            // With a user chosen, only that user is counted; otherwise every user of the group
            // subtree is counted.
            if (user_id > 0)
            {
                UserInfoInfo uinfo = new UserInfoInfo();
                cache.getUserInfo(user_id, uinfo);
                user_list.Add(uinfo);
            }
            else
            {
                getUserList(group_id, user_list);
            }

            this.dataGridView_CallTelphone.DataSource = null;

            // Returning here leaves the grid unbound and skips the column setup below, which looks
            // up columns that only exist after binding.
            if (user_list.Count == 0)
            {
                return;
            }
            // Single-user mode yields one row with no subtotal and no ranking.
            if (user_id > 0)
            {
                UserInfoInfo uinfo = new UserInfoInfo();
                cache.getUserInfo(user_id, uinfo);
                this.user_list.Clear();
                this.user_list.Add(uinfo);

                getUser(this.user_list, list);
            }
            else
            {
                getList(group_id);
            }

            // Binding generates one column per CallTelephoneStat property, and the name lookups
            // below depend on those property names.
            this.dataGridView_CallTelphone.DataSource = list;

            // Each visible column takes the next display index, giving the order department, user,
            // call counts, durations, rank.
            int col_display_index = 0;

            // Raw second values are hidden because their text forms are shown instead.
            this.dataGridView_CallTelphone.Columns["total_time_long"].Visible = false;
            this.dataGridView_CallTelphone.Columns["call_in_time"].Visible = false;
            this.dataGridView_CallTelphone.Columns["call_out_time"].Visible = false;
            this.dataGridView_CallTelphone.Columns["over_0s_out_count"].Visible = false;

            this.dataGridView_CallTelphone.Columns["avg_call_time"].Visible = false;

            this.dataGridView_CallTelphone.Columns["group_name"].HeaderText = "部门";
            this.dataGridView_CallTelphone.Columns["group_name"].DisplayIndex = col_display_index++;
            this.dataGridView_CallTelphone.Columns["group_name"].Width = 120;


            this.dataGridView_CallTelphone.Columns["user_name"].HeaderText = "工号/姓名";
            this.dataGridView_CallTelphone.Columns["user_name"].Width = 120;
            this.dataGridView_CallTelphone.Columns["user_name"].DisplayIndex = col_display_index++;


            this.dataGridView_CallTelphone.Columns["call_out_count"].HeaderText = "呼出数";
            this.dataGridView_CallTelphone.Columns["call_out_count"].Width = 60;
            this.dataGridView_CallTelphone.Columns["call_out_count"].DisplayIndex = col_display_index++;

            this.dataGridView_CallTelphone.Columns["over_30s_out_count"].HeaderText = "呼出数(>30s)";
            this.dataGridView_CallTelphone.Columns["over_30s_out_count"].Width = 95;
            this.dataGridView_CallTelphone.Columns["over_30s_out_count"].DisplayIndex = col_display_index++;

            this.dataGridView_CallTelphone.Columns["over_180s_out_count"].HeaderText = "呼出数(>180s)";
            this.dataGridView_CallTelphone.Columns["over_180s_out_count"].Width = 95;
            this.dataGridView_CallTelphone.Columns["over_180s_out_count"].DisplayIndex = col_display_index++;

            this.dataGridView_CallTelphone.Columns["over_1200s_out_count"].HeaderText = "呼出数(>1200s)";
            this.dataGridView_CallTelphone.Columns["over_1200s_out_count"].Width = 110;
            this.dataGridView_CallTelphone.Columns["over_1200s_out_count"].DisplayIndex = col_display_index++;

            this.dataGridView_CallTelphone.Columns["call_in_count"].HeaderText = "呼入数";
            this.dataGridView_CallTelphone.Columns["call_in_count"].DisplayIndex = col_display_index++;
            this.dataGridView_CallTelphone.Columns["call_in_count"].Width = 60;


            this.dataGridView_CallTelphone.Columns["call_out_time_describe"].HeaderText = "呼出时长";
            this.dataGridView_CallTelphone.Columns["call_out_time_describe"].Width = 110;
            this.dataGridView_CallTelphone.Columns["call_out_time_describe"].DisplayIndex = col_display_index++;


            this.dataGridView_CallTelphone.Columns["call_in_time_describe"].HeaderText = "呼入时长";
            this.dataGridView_CallTelphone.Columns["call_in_time_describe"].Width = 110;
            this.dataGridView_CallTelphone.Columns["call_in_time_describe"].DisplayIndex = col_display_index++;

            this.dataGridView_CallTelphone.Columns["total_time_describe"].HeaderText = "总时长";
            this.dataGridView_CallTelphone.Columns["total_time_describe"].Width = 110;
            this.dataGridView_CallTelphone.Columns["total_time_describe"].DisplayIndex = col_display_index++;

            this.dataGridView_CallTelphone.Columns["wait_seconds"].Visible = false;

            this.dataGridView_CallTelphone.Columns["wait_seconds_str"].HeaderText = "组内时长排名";
            this.dataGridView_CallTelphone.Columns["wait_seconds_str"].Width = 105;
            this.dataGridView_CallTelphone.Columns["wait_seconds_str"].DisplayIndex = col_display_index++;
        }

        /// <summary>
        /// search also clears the binding; this handler and toolRefresh_Click take the same path.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            this.dataGridView_CallTelphone.DataSource = null;
            this.search();
        }

        private void toolRefresh_Click(object sender, EventArgs e)
        {
            this.dataGridView_CallTelphone.DataSource = null;
            this.search();
        }

        /// <summary>
        /// Enter runs the same path as the refresh button.
        /// </summary>
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                toolRefresh_Click(null, null);
            }
        }

        /// <summary>
        /// A right-click moves the current cell to the clicked row, so the context menu acts on it;
        /// a multi-row selection is left alone.
        /// </summary>
        private void dataGridView_CallTelphone_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                DataGridViewSelectedRowCollection rows = this.dataGridView_CallTelphone.SelectedRows;
                if (rows.Count > 1)
                {
                    return;
                }

                this.dataGridView_CallTelphone.CurrentCell = this.dataGridView_CallTelphone[e.ColumnIndex, e.RowIndex];
            }
        }

        /// <summary>
        /// Sets the pickers to the Monday-to-Sunday week that holds today.
        /// </summary>
        private void linkLabelWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //获取本周第一天和最后一天
            int i;
            DateTime dt;
            DateTime firstday;
            DateTime lastday;
            // Formatting the enum with "d" gives its number, 0 for Sunday through 6 for Saturday.
            // Sunday is taken as 7, so on a Wednesday (3) the start moves back 2 days to Monday,
            // and on a Sunday it moves back 6.
            i = Convert.ToInt32(DateTime.Now.DayOfWeek.ToString("d"));
            dt = DateTime.Now.AddDays(1 - (i == 0 ? 7 : i));
            firstday = dt;//第一天
            lastday = dt.AddDays(6);//最后一天

            this.dateTimeBegin.Value = firstday;
            this.dateTimeEnd.Value = lastday;
        }

        private void linkLabelMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Day 1 of the next month minus one day gives this month's last day, whether the month
            // has 28, 29, 30 or 31 days.
            this.dateTimeBegin.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            this.dateTimeEnd.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);
        }

        private void linkLabelQuarter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DateTime now = DateTime.Now;
            // (Month - 1) % 3 is how many months to step back to the start of the quarter. On day
            // 10 of month 8 it is 7 % 3 = 1, giving month 7, and AddDays(1 - 10) moves to day 1.
            // The end is three months later minus one day, the last day of month 9.
            DateTime firsday = now.AddMonths(-((now.Month - 1) % 3)).AddDays(1 - now.Day);
            DateTime lastday = firsday.AddMonths(3).AddDays(-1);

            this.dateTimeBegin.Value = firsday;
            this.dateTimeEnd.Value = lastday;
        }

        private void linkLabelYear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.dateTimeBegin.Value = new DateTime(DateTime.Today.Year, 1, 1);
            // The first day of the next year minus one day is the last day of this year.
            this.dateTimeEnd.Value = new DateTime(DateTime.Today.Year, 1, 1).AddYears(1).AddDays(-1);
        }

        /// <summary>
        /// Paints rows in alternating grey and light blue by index after every bind, covering one
        /// grid row per list entry.
        /// </summary>
        private void dataGridView_CallTelphone_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (i % 2 == 0)
                {
                    this.dataGridView_CallTelphone.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                }
                else
                {
                    this.dataGridView_CallTelphone.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }

        /// <summary>
        /// Rebuilds the user combo for the selected department subtree, again headed by the -1
        /// placeholder, so the user choices follow the department. An unreadable or non-positive
        /// value means the root.
        /// </summary>
        private void comboBoxGroupList_SelectedIndexChanged(object sender, EventArgs e)
        {
            int group_id = 0;
            try
            {
                group_id = Convert.ToInt32(this.comboBoxGroupList.SelectedValue);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

            List<UserInfoInfo> list = new List<UserInfoInfo>();

            UserInfoInfo info = new UserInfoInfo();
            info.user_id = -1;
            info.real_name = "-用户-";

            list.Add(info);

            if (group_id <= 0)
            {
                group_id = this.big_group_id;
            }

            getUserList(group_id, list);

            this.comboBoxUserId.DataSource = list;
            this.comboBoxUserId.DisplayMember = "real_name";
            this.comboBoxUserId.ValueMember = "user_id";
        }

        //导出
        private void toolExport_Click(object sender, EventArgs e)
        {
            // Writes list to a new HSSF (.xls) workbook: a header row that mirrors the grid's
            // visible columns, then one row per entry, subtotals included. Durations are written
            // as whole minutes, and any failure is reported in a message box.
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.InitialDirectory = System.Environment.CurrentDirectory;
            saveDialog.Filter = "Excel 2003(*.xls)|*.xls|所有文件(*.*)|*.*";
            saveDialog.FilterIndex = 1;
            saveDialog.RestoreDirectory = false;

            if (saveDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                HSSFWorkbook hssfworkbook = new HSSFWorkbook();
                ///create a entry of DocumentSummaryInformation
                DocumentSummaryInformation dsi = PropertySetFactory.CreateDocumentSummaryInformation();
                dsi.Company = "导出文件";
                hssfworkbook.DocumentSummaryInformation = dsi;

                ///create a entry of SummaryInformation
                SummaryInformation si = PropertySetFactory.CreateSummaryInformation();
                si.Subject = "所有录音统计";
                hssfworkbook.SummaryInformation = si;
                ///create a entry of sheet
                ISheet sheet1 = hssfworkbook.CreateSheet("所有录音统计");
                ((HSSFSheet)hssfworkbook.GetSheetAt(0)).AlternativeFormula = false;
                ((HSSFSheet)hssfworkbook.GetSheetAt(0)).AlternativeExpression = false;


                int cell_index = 0;
                int row_index = 0;
                //Create the header
                IRow rowheader = sheet1.CreateRow(row_index);

                rowheader.CreateCell(cell_index++).SetCellValue("部门");
                rowheader.CreateCell(cell_index++).SetCellValue("工号/姓名");
                rowheader.CreateCell(cell_index++).SetCellValue("呼出数");
                rowheader.CreateCell(cell_index++).SetCellValue("呼出数(>30s)");
                rowheader.CreateCell(cell_index++).SetCellValue("呼出数(>180s)");
                rowheader.CreateCell(cell_index++).SetCellValue("呼出数(>1200s)");
                rowheader.CreateCell(cell_index++).SetCellValue("呼入数");
                rowheader.CreateCell(cell_index++).SetCellValue("呼出时长(分钟)");
                rowheader.CreateCell(cell_index++).SetCellValue("呼入时长(分钟)");
                rowheader.CreateCell(cell_index++).SetCellValue("总时长(分钟)");
                rowheader.CreateCell(cell_index++).SetCellValue("组内时长排名");
                row_index++;

                IRow dataRow;
                foreach (CallTelephoneStat info in list)
                {
                    cell_index = 0;
                    dataRow = sheet1.CreateRow(row_index);
                    dataRow.CreateCell(cell_index++).SetCellValue(info.group_name);
                    dataRow.CreateCell(cell_index++).SetCellValue(info.user_name);

                    dataRow.CreateCell(cell_index++).SetCellValue(info.call_out_count);
                    dataRow.CreateCell(cell_index++).SetCellValue(info.over_30s_out_count);
                    dataRow.CreateCell(cell_index++).SetCellValue(info.over_180s_out_count);
                    dataRow.CreateCell(cell_index++).SetCellValue(info.over_1200s_out_count);

                    dataRow.CreateCell(cell_index++).SetCellValue(info.call_in_count);

                    // The cast applies before the division, so this is integer division: 150 s
                    // becomes 2 minutes and 59 s becomes 0.
                    dataRow.CreateCell(cell_index++).SetCellValue((int)info.call_out_time / 60);
                    dataRow.CreateCell(cell_index++).SetCellValue((int)info.call_in_time / 60);
                    // The long is divided first and then narrowed to int.
                    dataRow.CreateCell(cell_index++).SetCellValue((int)(info.total_time_long / 60));

                    // Holds the rank text, or an empty cell for subtotal rows.
                    dataRow.CreateCell(cell_index++).SetCellValue(info.wait_seconds_str);
                    
                    row_index++;
                }


                // FileMode.Create overwrites an existing file of the same name.
                FileStream file = new FileStream(saveDialog.FileName, FileMode.Create);
                hssfworkbook.Write(file);
                file.Close();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the borderless form: a filter panel at the top, a read-only full-row grid that
        /// fills the space, and a toolbar at the bottom. It wires the grid's mouse and binding
        /// events, export from both the menu and the toolbar, refresh, search, the four date
        /// shortcuts and the department change. The user combo has no handler, so a new user choice
        /// only takes effect on the next search.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallTelphoneGroupListStatForm));
            this.dataGridView_CallTelphone = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolExport = new System.Windows.Forms.ToolStripButton();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBoxGroupList = new System.Windows.Forms.ComboBox();
            this.comboBoxUserId = new System.Windows.Forms.ComboBox();
            this.linkLabelYear = new System.Windows.Forms.LinkLabel();
            this.linkLabelQuarter = new System.Windows.Forms.LinkLabel();
            this.linkLabelMonth = new System.Windows.Forms.LinkLabel();
            this.linkLabelWeek = new System.Windows.Forms.LinkLabel();
            this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimeBegin = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.searchButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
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
            this.panel1.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.panel1.Controls.Add(this.comboBoxGroupList);
            this.panel1.Controls.Add(this.comboBoxUserId);
            this.panel1.Controls.Add(this.linkLabelYear);
            this.panel1.Controls.Add(this.linkLabelQuarter);
            this.panel1.Controls.Add(this.linkLabelMonth);
            this.panel1.Controls.Add(this.linkLabelWeek);
            this.panel1.Controls.Add(this.dateTimeEnd);
            this.panel1.Controls.Add(this.dateTimeBegin);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.searchButton);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(933, 59);
            this.panel1.TabIndex = 3;
            // 
            // comboBoxGroupList
            // 
            this.comboBoxGroupList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGroupList.FormattingEnabled = true;
            this.comboBoxGroupList.Location = new System.Drawing.Point(62, 20);
            this.comboBoxGroupList.Name = "comboBoxGroupList";
            this.comboBoxGroupList.Size = new System.Drawing.Size(121, 20);
            this.comboBoxGroupList.TabIndex = 1;
            this.comboBoxGroupList.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroupList_SelectedIndexChanged);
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
            // linkLabelYear
            // 
            this.linkLabelYear.AutoSize = true;
            this.linkLabelYear.Location = new System.Drawing.Point(812, 24);
            this.linkLabelYear.Name = "linkLabelYear";
            this.linkLabelYear.Size = new System.Drawing.Size(41, 12);
            this.linkLabelYear.TabIndex = 8;
            this.linkLabelYear.TabStop = true;
            this.linkLabelYear.Text = "本年度";
            this.linkLabelYear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelYear_LinkClicked);
            // 
            // linkLabelQuarter
            // 
            this.linkLabelQuarter.AutoSize = true;
            this.linkLabelQuarter.Location = new System.Drawing.Point(766, 24);
            this.linkLabelQuarter.Name = "linkLabelQuarter";
            this.linkLabelQuarter.Size = new System.Drawing.Size(41, 12);
            this.linkLabelQuarter.TabIndex = 7;
            this.linkLabelQuarter.TabStop = true;
            this.linkLabelQuarter.Text = "本季度";
            this.linkLabelQuarter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelQuarter_LinkClicked);
            // 
            // linkLabelMonth
            // 
            this.linkLabelMonth.AutoSize = true;
            this.linkLabelMonth.Location = new System.Drawing.Point(733, 24);
            this.linkLabelMonth.Name = "linkLabelMonth";
            this.linkLabelMonth.Size = new System.Drawing.Size(29, 12);
            this.linkLabelMonth.TabIndex = 6;
            this.linkLabelMonth.TabStop = true;
            this.linkLabelMonth.Text = "本月";
            this.linkLabelMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMonth_LinkClicked);
            // 
            // linkLabelWeek
            // 
            this.linkLabelWeek.AutoSize = true;
            this.linkLabelWeek.Location = new System.Drawing.Point(698, 24);
            this.linkLabelWeek.Name = "linkLabelWeek";
            this.linkLabelWeek.Size = new System.Drawing.Size(29, 12);
            this.linkLabelWeek.TabIndex = 5;
            this.linkLabelWeek.TabStop = true;
            this.linkLabelWeek.Text = "本周";
            this.linkLabelWeek.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWeek_LinkClicked);
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.CustomFormat = "yyyy-MM-dd";
            this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeEnd.Location = new System.Drawing.Point(511, 20);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new System.Drawing.Size(90, 21);
            this.dateTimeEnd.TabIndex = 4;
            // 
            // dateTimeBegin
            // 
            this.dateTimeBegin.CustomFormat = "yyyy-MM-dd";
            this.dateTimeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeBegin.Location = new System.Drawing.Point(388, 20);
            this.dateTimeBegin.Name = "dateTimeBegin";
            this.dateTimeBegin.Size = new System.Drawing.Size(90, 21);
            this.dateTimeBegin.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(486, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "到：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(325, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "通话时间：";
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.searchButton.Location = new System.Drawing.Point(612, 19);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 9;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "部门：";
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
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView_CallTelphone);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 59);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(933, 249);
            this.panel2.TabIndex = 4;
            // 
            // CallTelphoneGroupListStatForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
            this.ClientSize = new System.Drawing.Size(933, 333);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CallTelphoneGroupListStatForm";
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
