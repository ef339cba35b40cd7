/*
 * Builds a report screen that counts records per time slot and shows them as a table and a line
 * chart. The constructor builds a parent-to-children tree of the groups the user may see, fills
 * the filter boxes from it and runs a first search. search reads every box and picks one of three
 * groupings: by department, staff member or account. It asks one of two query objects to fill a
 * shared list of per-slot rows, then merges rows with the same key and slot into the matching
 * dictionary. One chart series and one grid row are drawn per key from that dictionary. The
 * department, staff and account boxes cascade through their change handlers, each rebuilding the
 * next box's list. The grouping flags set by search are read again by the row-striping handler.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// Report screen that counts records per time slot and shows one table row and one chart series
    /// per department, staff member or account, depending on the chosen filters.
    /// </summary>
    public class WeixinCustomerAddStatForm : DotNetMagicForm
    {
        /// <summary>
        /// Shared cache that resolves group names, staff names, account numbers, nicknames and uins
        /// for the filter boxes, chart series labels and grid name column.
        /// </summary>
        private CommonDataCache cache = CommonDataCache.getInstance();
        /// <summary>
        /// Rows returned by the last query. search allocates the list on the first run and clears
        /// and refills it after that, and the merge steps store these same row objects in the
        /// dictionaries.
        /// </summary>
        private List<WeixinGraphInfo> list;
        private UserGroupDB groupDB = new UserGroupDB();
        /// <summary>
        /// Maps a parent group id to its child groups; key 0 holds the top level.
        /// </summary>
        public Hashtable map = new Hashtable();
        /// <summary>
        /// Flattened, indented copy of the group tree that is bound to the department box.
        /// setSearchBox fills it once, starting with a placeholder whose id is 0.
        /// </summary>
        List<UserGroupInfo> group_list = new List<UserGroupInfo>();
        /// <summary>
        /// Query object for contact requests. search uses it only when the source box holds 0, and
        /// it is the only query that takes the approval filter.
        /// </summary>
        private WxAddQuestHistoryDB db;
        /// <summary>
        /// Query object for customer totals, used by search for any source value other than 0.
        /// </summary>
        private CustomerDB cusDB = new CustomerDB();
        /// <summary>
        /// Groups the user may see when group_id_limit is set; used as the query scope when no
        /// department is chosen.
        /// </summary>
        List<int> all_call_select_group_id_list = new List<int>();

        /// <summary>
        /// Cycle entries for year, month, day and hour, with values 0 to 3, bound to the cycle box.
        /// search casts the selected val directly to AnalyseCycle, and getKindName indexes this
        /// list by the enum's number.
        /// </summary>
        List<AttributeInfo> kind_list = new List<AttributeInfo>();
        List<AttributeInfo> data_list = new List<AttributeInfo>();
        /// <summary>
        /// Cycle of the last search. The grid builders read this field, while the chart builders
        /// and setChatAreas receive it as a parameter.
        /// </summary>
        AnalyseCycle stat_kind;
        /// <summary>
        /// One Random kept for the form's life, shared by getRandColor for colours beyond the fixed
        /// palette.
        /// </summary>
        private Random rad = new Random();
        /// <summary>
        /// Fixed palette of 14 colours. getColor maps index 0 to 13 onto these in order.
        /// </summary>
        Color[] c_list = {
                    Color.Navy, Color.Purple, Color.LimeGreen, Color.SandyBrown,Color.Red, Color.Blue,Color.Green,Color.Yellow,
                    Color.Orange,Color.Orchid ,Color.Aqua,Color.Silver,Color.Teal,Color.Gold
                };
        /// <summary>
        /// Replaced with a new empty table each time the staff box changes.
        /// </summary>
        Hashtable rcontactHash = new Hashtable();
        /// <summary>
        /// Merged results per department id, per staff id and per account uin; only the one
        /// matching the active grouping is filled by a search.
        /// </summary>
        Dictionary<int, List<WeixinGraphInfo>> mGroupChatLst = new Dictionary<int, List<WeixinGraphInfo>>();
        /// <summary>
        /// Staff buckets, filled by addUserChartInfo when a department is chosen and neither a
        /// staff member nor an account is.
        /// </summary>
        Dictionary<int, List<WeixinGraphInfo>> mUserChatLst  = new Dictionary<int, List<WeixinGraphInfo>>();
        /// <summary>
        /// Account buckets keyed by uin, filled by addUinChartInfo when an account or staff member
        /// is chosen or the account checkbox is ticked.
        /// </summary>
        Dictionary<string, List<WeixinGraphInfo>> mUinChatLst  = new Dictionary<string, List<WeixinGraphInfo>>();
        /// <summary>
        /// search sets exactly one of these flags before its date check, so even a search rejected
        /// for its dates changes them. The striping handler then reads them.
        /// </summary>
        bool mGroupByGroup = false;
        bool mGroupByUser = false;
        bool mGroupByUin = false;

        /// <summary>
        /// InitializeComponent never assigns this, so Dispose passes straight through to the base
        /// class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The grid's columns and rows are rebuilt by hand on every search; it is never bound to a
        /// data source here.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView_Customer;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.DateTimePicker dateTimeEnd;
        private System.Windows.Forms.DateTimePicker dateTimeBegin;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Staff box. comboBoxGroup_SelectedIndexChanged rebuilds its list, and its own change
        /// handler rebuilds comboBoxWeixin.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxUserId;
        private System.Windows.Forms.LinkLabel linkLabelQuarter;
        private System.Windows.Forms.LinkLabel linkLabelMonth;
        private System.Windows.Forms.LinkLabel linkLabelWeek;
        private System.Windows.Forms.LinkLabel linkLabelYear;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Department box bound to group_list. The placeholder's value 0 counts as no department
        /// because search tests for a value above 0.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxGroup;
        private System.Windows.Forms.ComboBox comboBoxStatKind;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Account box. Its values are account ids, which search turns into a uin through the cache
        /// before filtering.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxWeixin;
        /// <summary>
        /// Chart with a single area named ChartArea1; setChatAreas looks that area up by name to
        /// set the X bounds.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        /// <summary>
        /// Approval filter with values -1, 0 and 1. It is read only for the request source, and
        /// comboBoxSource_SelectedIndexChanged disables it otherwise.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxIsAgree;
        private System.Windows.Forms.ComboBox comboBoxSource;
        /// <summary>
        /// When ticked, search groups rows by account even if no account or staff member is chosen.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxLimitWeixin;

        /// <summary>
        /// Order matters: the group tree must exist before the search box fills the department
        /// list, and both before the first search reads the boxes.
        /// </summary>
        public WeixinCustomerAddStatForm()
        {
            this.db = new WxAddQuestHistoryDB();
            InitializeComponent();
            //展示查询区域
            this.getGroupList();
            this.setSearchBox();
            // The first search runs with the defaults: month cycle, request source, no department,
            // staff member or account, and whatever dates the pickers start with.
            this.search();
        }


        /// <summary>
        /// 得到可以看到的所有组
        /// </summary>
        public void getGroupList()
        {
            //有效的组
            List<UserGroupInfo> valid_list = this.cache.valid_group_list;
            // With no group_id_limit every valid group enters the tree, but
            // all_call_select_group_id_list stays empty, so a search with no department picked
            // passes an empty group list to the query.
            if (Tools.isNull(RunContext.getInstance().user.group_id_limit))
            {
                foreach (UserGroupInfo info in valid_list)
                {
                    // Builds map from parent_id to the list of its child groups; the roots sit
                    // under key 0, which setSearchBox reads. The list is changed in place, so the
                    // remove and re-add keep the same list object under the same key.
                    if (this.map.ContainsKey(info.parent_id))
                    {
                        List<UserGroupInfo> list = (List<UserGroupInfo>)this.map[info.parent_id];
                        list.Add(info);
                        this.map.Remove(info.parent_id);
                        this.map.Add(info.parent_id, list);
                    }
                    else
                    {
                        List<UserGroupInfo> list = new List<UserGroupInfo>();
                        list.Add(info);
                        this.map.Add(info.parent_id, list);
                    }

                }
            }
            else
            {
                // Ids parsed from group_id_limit. They are used only to test each valid group for
                // membership below.
                List<int> group_id_list = new List<int>();
                // group_id_limit is a comma list of ids; parts that fail to convert or are not
                // positive are dropped silently. Example: "3,x,0,7" keeps 3 and 7.
                String[] groupids = RunContext.getInstance().user.group_id_limit.Split(',');
                if (groupids != null)
                {
                    for (int i = 0; i < groupids.Length; i++)
                    {
                        try
                        {
                            int groupid = Convert.ToInt32(groupids[i]);
                            if (groupid > 0)
                            {
                                group_id_list.Add(groupid);
                            }
                        }
                        catch (Exception e)
                        {

                        }
                    }
                }

                // Only permitted groups enter the tree and the list used when no department is
                // chosen. A permitted group whose parent is not permitted is filed under that
                // parent's id and is reached from the department box only through that parent.
                foreach (UserGroupInfo info in valid_list)
                {
                    if (this.cache.g_exist(group_id_list, info.group_id))
                    {

                        this.all_call_select_group_id_list.Add(info.group_id);
                        if (this.map.ContainsKey(info.parent_id))
                        {
                            List<UserGroupInfo> list = (List<UserGroupInfo>)this.map[info.parent_id];
                            list.Add(info);
                            this.map.Remove(info.parent_id);
                            this.map.Add(info.parent_id, list);
                        }
                        else
                        {
                            List<UserGroupInfo> list = new List<UserGroupInfo>();
                            list.Add(info);
                            this.map.Add(info.parent_id, list);
                        }
                    }

                }

            }


        }


        /// <summary>
        /// 获取子组
        /// </summary>
        /// <param name="group_id"></param>
        /// <returns></returns>
        public void getChildGroupList(int group_id, List<int> list)
        {
            // Depth-first walk that appends every descendant id of group_id to list; group_id
            // itself is not added. A group with no children returns at once. A cycle in parent ids
            // would recurse without end.
            if (!this.map.ContainsKey(group_id))
            {
                return;
            }
            List<UserGroupInfo> list_temp = (List<UserGroupInfo>)this.map[group_id];
            for (int i = 0; i < list_temp.Count; i++)
            {
                UserGroupInfo info = (UserGroupInfo)list_temp[i];
                // A parent id is added before those of its children, so the result comes out in
                // pre-order.
                list.Add(info.group_id);
                this.getChildGroupList(info.group_id, list);
            }
        }


        /// <summary>
        /// Adds a copy of the group, with its name indented by one space per level and a "∟" mark,
        /// so the box shows the tree without renaming the cached group. Children follow their
        /// parent directly, giving depth-first order.
        /// </summary>
        void add_combobox_item(UserGroupInfo info, int level_id)
        {
            // The indent grows by one space per level, and the mark is added only below the top
            // level. Example: level 2 gives two spaces, then the mark, then the group name.
            string space = "";
            if (level_id!= 0)
            {
                for (int i = 0; i < level_id; i++)
                {
                    space += " ";
                }
                space += "∟";

            }
            // The listed fields are copied into a new object so the cached group keeps its own
            // name. Any field not copied here stays at its default on the copy.
            UserGroupInfo temp_info = new UserGroupInfo();
            temp_info.group_id = info.group_id;
            temp_info.is_stat_score = info.is_stat_score;
            temp_info.only_first_deal = info.only_first_deal;
            temp_info.order_kind_id = info.order_kind_id;
            temp_info.order_kind_name = info.order_kind_name;
            temp_info.parent_id = info.parent_id;
            temp_info.group_name = space + info.group_name;
            this.group_list.Add(temp_info);
            // A group with no entry in map is a leaf, so the recursion stops here.
            if (!this.map.ContainsKey(info.group_id))
            {
                return;
            }
            List<UserGroupInfo> list_temp = (List<UserGroupInfo>)this.map[info.group_id];
            foreach(UserGroupInfo temp in list_temp)
            {
               
               add_combobox_item(temp, level_id + 1);
            }
           
        }


        /// <summary>
        /// 得到类型的名字
        /// </summary>
        private string getKindName(AnalyseCycle field)
        {
            // Maps the enum value to an index in kind_list; values outside the list fall back to
            // the first entry instead of throwing.
            int index = (int)field;
            if (index < 0 || index > this.kind_list.Count - 1)
            {
                index = 0;
            }
            return (string)this.kind_list[index].name;
        }

        /// <summary>
        /// 根据数据类型获取类型名字
        /// </summary>
        private string getDataName(StatSum field)
        {
            // Same fallback as getKindName, using data_list.
            int index = (int)field;
            if (index < 0 || index > this.data_list.Count - 1)
            {
                index = 0;
            }
            return (string)this.data_list[index].name;
        }

        /// <summary>
        /// 设置搜索的输入框下拉菜单
        /// </summary>
        private void setSearchBox()
        {
            //设置用户下拉框
            UserGroupInfo info = new UserGroupInfo();
            // Id 0 is what both search and comboBoxGroup_SelectedIndexChanged treat as no
            // department, since both test for a value above 0.
            info.group_id = 0;
            info.group_name = "-部门-";
            this.group_list.Add(info);
            // Reads the root list under key 0. If no group has parent 0, only the placeholder row
            // is shown.
            if (map != null && map.ContainsKey(0))
            {
                List<UserGroupInfo> list = (List<UserGroupInfo>)this.map[0];
                // i is never increased, so every root is added at level 0 and the indent comes
                // from recursion only.
                int i = 0;
                foreach(UserGroupInfo temp in list)
                {
                    this.add_combobox_item(temp, i);
                 
                }
 
            }
            // The box is bound only after group_list holds every row, so it shows the indented
            // copies in tree order.
            this.comboBoxGroup.DataSource = group_list;
            this.comboBoxGroup.DisplayMember = "group_name";
            this.comboBoxGroup.ValueMember = "group_id";

            List<UserInfoInfo> list_user = new List<UserInfoInfo>();
            UserInfoInfo user = new UserInfoInfo();
            // The initial staff placeholder uses -1, while comboBoxGroup_SelectedIndexChanged
            // later uses 0. search treats both as no staff member because it tests user_id > 0.
            user.user_id = -1;
            user.real_name = "-用户-";
            list_user.Add(user);
            this.comboBoxUserId.DataSource = list_user;
            this.comboBoxUserId.DisplayMember = "real_name";
            this.comboBoxUserId.ValueMember = "user_id";

            List<UserWeixinInfo> list_weixin = new List<UserWeixinInfo>();
            UserWeixinInfo weixin = new UserWeixinInfo();
            weixin.weixin_number = "-微信-";
            // Id -1 keeps uin empty in search, so no account filter is applied.
            weixin.weixin_id = -1;
            list_weixin.Add(weixin);
            this.comboBoxWeixin.DataSource = list_weixin;
            this.comboBoxWeixin.DisplayMember = "weixin_number";
            this.comboBoxWeixin.ValueMember = "weixin_id";

            //"年" 
            kind_list.Add(new AttributeInfo { val = 0, name = "年" });
            //"月" 
            kind_list.Add(new AttributeInfo { val = 1, name = "月" });
            //"日" 
            kind_list.Add(new AttributeInfo { val = 2, name = "日" });
            //"时" 
            kind_list.Add(new AttributeInfo { val = 3, name = "时" });

            // search casts the selected val straight to AnalyseCycle, so these values are read as
            // enum values by the chart, axis and grid builders.
            this.comboBoxStatKind.DataSource = kind_list;
            this.comboBoxStatKind.DisplayMember = "name";
            this.comboBoxStatKind.ValueMember = "val";
            // Month is the default cycle; search also falls back to month if the selected value
            // cannot be converted.
            this.comboBoxStatKind.SelectedValue = 1;

            List<AttributeInfo> list_agree = new List<AttributeInfo>();
            // -1 is passed to the request query unchanged when no approval state is chosen.
            list_agree.Add(new AttributeInfo { val = -1, name = "-是否同意-" });
            list_agree.Add(new AttributeInfo { val = 0, name = "未同意" });
            list_agree.Add(new AttributeInfo { val = 1, name = "已同意" });
            comboBoxIsAgree.DataSource = list_agree;
            comboBoxIsAgree.DisplayMember = "name";
            comboBoxIsAgree.ValueMember = "val";

            List<AttributeInfo> list_source = new List<AttributeInfo>();
            // Value 0 makes search call the request query and enables the approval box; value 1
            // makes it call the customer-total query.
            list_source.Add(new AttributeInfo { name = "进粉请求", val = 0 });
            list_source.Add(new AttributeInfo { name = "客户总数", val = 1 });
            this.comboBoxSource.DataSource = list_source;
            this.comboBoxSource.DisplayMember = "name";
            this.comboBoxSource.ValueMember = "val";
            // Selecting the request-count source makes the approval filter usable, matching
            // comboBoxSource_SelectedIndexChanged.
            try
            {
                comboBoxSource.SelectedValue = 0;
                comboBoxIsAgree.Enabled = true;
            }
            catch (Exception e) { }
        }

        private Color getRandColor()
        {
            // Each channel is a multiple of 10 from 0 to 240, so it stays inside the 0 to 255
            // range FromArgb accepts.
            int r = this.rad.Next(25) * 10;
            int g = this.rad.Next(25) * 10;
            int b = this.rad.Next(25) * 10;
            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Indexes inside c_list give a fixed colour; any other index, negative included, gets a
        /// random one.
        /// </summary>
        public Color getColor(int k)
        {
            if (k < 0 || k >= c_list.Length)
            {
                return getRandColor();
            }
            return c_list[k];
        }

        /// <summary>
        /// Runs one full report cycle: reset the output, read the filters, choose a grouping,
        /// query, merge, then draw. A filter that cannot be read falls back to a default instead of
        /// stopping the search. Only an inverted date range stops it, with a message.
        /// </summary>
        public void search()
        {
            // The three dictionaries are rebuilt on every search so groups from a previous search
            // never carry over.
            mGroupChatLst = new Dictionary<int, List<WeixinGraphInfo>>();
            mUserChatLst = new Dictionary<int, List<WeixinGraphInfo>>();
            mUinChatLst = new Dictionary<string, List<WeixinGraphInfo>>();

            // The chart and grid are emptied before the date check, so a search rejected for its
            // dates leaves both blank.
            this.chart1.Series.Clear();
            this.dataGridView_Customer.Rows.Clear();
            this.dataGridView_Customer.Columns.Clear();
            // The same list instance is kept and cleared; the query methods fill the list passed
            // in.
            if (this.list == null)
            {
                this.list = new List<WeixinGraphInfo>();
            }
            else
            {
                this.list.Clear();
            }

            //所属部门
            int group_id = -1;
            // A selection that cannot be converted keeps -1, which counts as no department below.
            try
            {
                group_id = Convert.ToInt32(this.comboBoxGroup.SelectedValue);
            }
            catch
            {
            }

            //查询成员
            int user_id = -1;
            try
            {
                // A staff selection that cannot be converted keeps -1, which the grouping test and
                // the query receive as no staff member.
                user_id = Convert.ToInt32(this.comboBoxUserId.SelectedValue);
            }
            catch
            {
            }

            int weixin_id = -1;
            try
            {
                // An account selection that cannot be converted keeps -1, so no uin is looked up.
                weixin_id = Convert.ToInt32(this.comboBoxWeixin.SelectedValue);
            }
            catch (Exception ex) { }
            int weixin_agree = -1;
            try
            {
                // An approval selection that cannot be converted keeps -1, the same value as the
                // placeholder.
                weixin_agree = Convert.ToInt32(this.comboBoxIsAgree.SelectedValue);
            }
            catch (Exception ex) { }

            //微信
            string uin = "";
            // The account filter works by uin; an id of 0 or less leaves uin empty, meaning no
            // account filter.
            if (weixin_id > 0)
            {
                // The uin returned here feeds both the query filter and the grouping test below.
                uin = cache.getUinByWeixinId(weixin_id);
            }

            // Grouping precedence is fixed: any chosen account, any chosen staff member or the
            // account checkbox groups rows by account; otherwise a chosen department groups by
            // staff member; otherwise rows group by department. Exactly one of the three flags is
            // left true.
            if (!uin.Trim().Equals("") || user_id > 0 || checkBoxLimitWeixin.Checked)
            {
                // Choosing a staff member groups by account rather than by staff, so that member's
                // results are split per account.
                mGroupByUin = true;
                mGroupByUser = false;
                mGroupByGroup = false;
            }
            else if (group_id > 0)
            {
                // A department with no staff member or account chosen splits by staff member. The
                // query covers the department and its child groups.
                mGroupByUser = true;
                mGroupByUin = false;
                mGroupByGroup = false;
            }
            else
            {
                // With no department, staff member, account or checkbox chosen, rows are split by
                // department.
                mGroupByGroup = true;
                mGroupByUser = false;
                mGroupByUin = false;
            }

            //录入日期
            if (dateTimeBegin.Value.Date.CompareTo(dateTimeEnd.Value.Date) > 0)
            {
                // Dates are compared by day only, so equal days pass whatever the time of day. On
                // failure nothing is queried, but the flags set above stay changed.
                CrmMessageBox.Show("请选择正确的日期区间", "提醒窗口");
                return;
            }
            String dateBegin = null;
            try
            {
                // Dates go to the query as yyyy-MM-dd strings, so the time of day held by the
                // pickers is dropped.
                dateBegin = dateTimeBegin.Value.ToString("yyyy-MM-dd");
            }
            catch (Exception ee)
            {
            }
            String dateEnd = null;
            try
            {
                dateEnd = dateTimeEnd.Value.ToString("yyyy-MM-dd");
            }
            catch (Exception ee)
            {
            }

            //分析周期
            stat_kind = AnalyseCycle.MONTH_STAT_KIND;
            try
            {
                // Casting an int to an enum does not throw, so any number is accepted here. A
                // value that matches no case leaves the grid without columns and the chart axes
                // unchanged.
                stat_kind = (AnalyseCycle)Convert.ToInt32(comboBoxStatKind.SelectedValue);
            }
            catch (Exception e)
            {
            }

            //所有组的组Id


            List<int> list_group = new List<int>();
            // A chosen department widens to itself plus all descendants from map; otherwise the
            // permitted group list is used.
            if (group_id > 0)
            {
                // Example: group 5 has children 8 and 9, and 12 sits under 8. The list becomes 5,
                // 8, 12, 9.
                list_group.Add(group_id);
                this.getChildGroupList(group_id, list_group);
            }
            else
            {
                list_group.AddRange(this.all_call_select_group_id_list);
            }

            int source = 0;
            try
            {
                source = Convert.ToInt32(comboBoxSource.SelectedValue);
            }
            catch (Exception ex) { }
            // Source 0 queries contact requests and is the only path using the approval filter;
            // any other value queries customer totals.
            if (source == 0)
            {
                // Both queries take the same date, group, staff and uin filters, and both fill
                // list. Only the request query takes the approval value.
                db.weixinSearchStat(dateBegin, dateEnd, list_group, user_id, uin, weixin_agree, this.stat_kind, list);

            }
            else
            {
                this.cusDB.weixinSearchStat(dateBegin, dateEnd, list_group, user_id, uin, this.stat_kind, list);
            }
            // Clearing DataSource first leaves the grid unbound so rows can be added by hand
            // below.
            this.dataGridView_Customer.DataSource = null;
            // An empty result leaves the grid with no columns and the chart with no series.
            if (list.Count == 0)
            {
                this.chart1.Series.Clear();
                return;
            }

            // Axis bounds are set only when rows came back; on an empty result the chart keeps
            // whatever bounds the previous search left.
            setChatAreas(stat_kind);

            // Each query row is merged into the dictionary for the active grouping first, so the
            // chart and the table below are built from the same merged buckets.
            if (mGroupByUin)
            {
                foreach (WeixinGraphInfo info in list)
                {
                    addUinChartInfo(info);
                }
            }
            else if (mGroupByUser)
            {
                foreach (WeixinGraphInfo info in list)
                {
                    addUserChartInfo(info);
                }
            }
            else
            {
                foreach (WeixinGraphInfo info in list)
                {
                    addGroupChartInfo(info);
                }
            }

            // Chart and table use the same grouping branch as the merge above; pairing a chart
            // builder with a different dictionary would show an empty chart or table.
            if (mGroupByUin)
            {
                setUinChat(stat_kind);
                setUinDataGridView();
            }
            else if (mGroupByUser)
            {
                setUserChat(stat_kind);
                setUserDataGridView();
            }
            else
            {
                setGroupChart(stat_kind);
                setGroupDataGridView();
            }
        }//end search

        /// <summary>
        /// The grid is unbound before search so the manual row adds inside it are allowed.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            this.dataGridView_Customer.DataSource = null;

            this.search();
        }

        private void dataGridView_Customer_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Header clicks have index -1 and are ignored. A right click on a single selection
                // moves the current cell, so the row under the mouse becomes the one acted on; a
                // multi-row selection is kept.
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    DataGridViewSelectedRowCollection srows = this.dataGridView_Customer.SelectedRows;
                    if (srows.Count > 1)
                    {
                        return;
                    }

                    this.dataGridView_Customer.CurrentCell = this.dataGridView_Customer[e.ColumnIndex, e.RowIndex];
                }
            }
        }

        private void linkLabelWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            // DayOfWeek counts Sunday as 0; treating it as 7 makes the week run Monday to Sunday.
            // Example: on a Sunday, AddDays(1 - 7) goes back 6 days to Monday.
            int weeknow = Convert.ToInt32(((int)DateTime.Now.DayOfWeek).ToString("d"));
            DateTime monday = DateTime.Now.AddDays(1 - (weeknow == 0 ? 7 : weeknow));
            DateTime sunday = monday.AddDays(6);

            this.dateTimeBegin.Value = monday;
            this.dateTimeEnd.Value = sunday;
        }

        private void linkLabelMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.dateTimeBegin.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // First of next month minus one day gives the last day of this month, handling 28 to
            // 31 day months.
            this.dateTimeEnd.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);
        }

        private void linkLabelQuarter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DateTime dtStart = DateTime.Now;
            // Moves back to the first month of the quarter: (Month - 1) % 3 is 0, 1 or 2. Example:
            // May gives 1, so April.
            DateTime dt1 = dtStart.AddMonths(-((dtStart.Month - 1) % 3));
            // Uses the starting day of month; AddMonths may clamp the day, but subtracting Day - 1
            // from a day no greater than it still lands on or after day 1 of that month.
            DateTime dtBegin = dt1.AddDays(1 - dtStart.Day);
            // Quarter end is the quarter start plus three months less one day, e.g. April 1 to
            // June 30.
            DateTime dtEnd = dtBegin.AddMonths(3).AddDays(-1);

            this.dateTimeBegin.Value = dtBegin;
            this.dateTimeEnd.Value = dtEnd;
        }

        private void linkLabelYear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.dateTimeBegin.Value = new DateTime(DateTime.Today.Year, 1, 1);
            // Runs January 1 to December 31 of the current year.
            this.dateTimeEnd.Value = new DateTime(DateTime.Today.Year, 1, 1).AddYears(1).AddDays(-1);
        }


        private void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The user list is rebuilt whenever the department changes; with no department chosen
            // only the placeholder row with id 0 remains.
            int group_Id = 0;
            try
            {
                group_Id = Convert.ToInt32(this.comboBoxGroup.SelectedValue);
            }
            catch (Exception ee) { }

            List<UserInfoInfo> all_user_list = new List<UserInfoInfo>();
            UserInfoInfo user = new UserInfoInfo();
            user.user_id = 0;
            user.real_name = "-用户-";
            all_user_list.Add(user);
            UserInfoDB db = new UserInfoDB();
            if (group_Id > 0)
            {
                db.getAllRecordByGroupId(group_Id, all_user_list);
            }
            this.comboBoxUserId.DataSource = all_user_list;
            this.comboBoxUserId.DisplayMember = "real_name";
            this.comboBoxUserId.ValueMember = "user_id";
            this.comboBoxUserId.Refresh();

        }

        private void dataGridView_Customer_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (mGroupByUin)
            {

                // Row striping walks one index per group; it relies on the grid having at least as
                // many rows as the active dictionary has keys.
                for (int i = 0; i < mUinChatLst.Count; i++)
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
            else if (mGroupByUser)
            {
                for (int i = 0; i < mUserChatLst.Count; i++)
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
            else if (mGroupByGroup)
            {
                for (int i = 0; i < mGroupChatLst.Count; i++)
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
        }

        private void comboBoxUserId_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a staff member reloads that member's accounts; id 0 or less leaves only the
            // placeholder with id -1, which search treats as no account.
            this.rcontactHash = new Hashtable();
            int user_id = 0;
            try
            {
                user_id = Convert.ToInt32(this.comboBoxUserId.SelectedValue);
            }
            catch (Exception ee) { }

            List<UserWeixinInfo> all_weixin_list = new List<UserWeixinInfo>();
            UserWeixinInfo weixin = new UserWeixinInfo();
            weixin.weixin_number = "-微信-";
            weixin.weixin_id = -1;
            all_weixin_list.Add(weixin);
            if (user_id > 0)
            {
                cache.getUserWeixinList(user_id, all_weixin_list);
            }
            this.comboBoxWeixin.DataSource = all_weixin_list;
            this.comboBoxWeixin.DisplayMember = "weixin_number";
            this.comboBoxWeixin.ValueMember = "weixin_id";
        }

        private void addGroupChartInfo(WeixinGraphInfo info)
        {
            // Rows that share a department and a time slot are merged into one entry by adding
            // their sums. The first row seen for a slot is kept and its sum is increased in place,
            // so the objects in the query list change too. Example: rows (group 5, slot 3, sum 2)
            // and (group 5, slot 3, sum 4) leave one entry with sum 6.
            if (mGroupChatLst.ContainsKey(info.group_id))
            {
                int flag = -1;
                foreach (WeixinGraphInfo temp in mGroupChatLst[info.group_id])
                {
                    if (temp.time_slot.Equals(info.time_slot))
                    {
                        flag = 1;
                        temp.sum += info.sum;
                    }
                }
                if (flag == -1)
                {
                    // A new slot appends the row object itself, not a copy, so later rows with the
                    // same slot add into it.
                    mGroupChatLst[info.group_id].Add(info);
                }
            }
            else
            {
                // The first row for a key starts that key's list. The chart and grid then produce
                // one series and one row per key by iterating the dictionary.
                List<WeixinGraphInfo> tmpLst = new List<WeixinGraphInfo>();
                tmpLst.Add(info);
                mGroupChatLst.Add(info.group_id, tmpLst);
            }
        }

        private void addUserChartInfo(WeixinGraphInfo info)
        {
            // Same merge as for departments, keyed by staff id; a staff member's list keeps the
            // department of the first row seen, which the chart label reads later.
            if (mUserChatLst.ContainsKey(info.user_id))
            {
                int flag = -1;
                foreach (WeixinGraphInfo temp in mUserChatLst[info.user_id])
                {
                    if (temp.time_slot.Equals(info.time_slot))
                    {
                        flag = 1;
                        temp.sum += info.sum;
                    }
                }
                if (flag == -1)
                {
                    mUserChatLst[info.user_id].Add(info);
                }
            }
            else
            {
                List<WeixinGraphInfo> tmpLst = new List<WeixinGraphInfo>();
                tmpLst.Add(info);
                mUserChatLst.Add(info.user_id, tmpLst);
            }
        }

        private void addUinChartInfo(WeixinGraphInfo info)
        {
            // Same merge keyed by account uin, a string, so key matching follows string equality.
            if (mUinChatLst.ContainsKey(info.uin))
            {
                int flag = -1;
                foreach (WeixinGraphInfo temp in mUinChatLst[info.uin])
                {
                    if (temp.time_slot.Equals(info.time_slot))
                    {
                        flag = 1;
                        temp.sum += info.sum;
                    }
                }
                if (flag == -1)
                {
                    mUinChatLst[info.uin].Add(info);
                }
            }
            else
            {
                List<WeixinGraphInfo> tmpLst = new List<WeixinGraphInfo>();
                tmpLst.Add(info);
                mUinChatLst.Add(info.uin, tmpLst);
            }
        }

        /// <summary>
        /// Builds one spline series per department bucket. Each bucket's slots and sums are copied
        /// into a two-column table, and the series is bound to that table.
        /// </summary>
        private void setGroupChart(AnalyseCycle stat_kind)
        {

            System.Data.DataTable dt;
            System.Data.DataRow dr;
            System.Windows.Forms.DataVisualization.Charting.Series series;
            foreach (KeyValuePair<int, List<WeixinGraphInfo>> entry in mGroupChatLst)
            {
                // A fresh table per bucket keeps each series bound to its own points only.
                dt = new System.Data.DataTable();
                dt.Columns.Add("时间", typeof(int));
                dt.Columns.Add("客户数量", typeof(int));
                foreach (WeixinGraphInfo info2 in entry.Value)
                {
                    dr = dt.NewRow();
                    dr[0] = info2.time_slot;
                    dr[1] = info2.sum;
                    dt.Rows.Add(dr);
                }
                // The series name is reassigned to the department name plus id, so each legend
                // entry is unique by id even when names repeat.
                series = new System.Windows.Forms.DataVisualization.Charting.Series(entry.Key.ToString());
                series.Name = cache.getGroupName(entry.Key) + "(" + entry.Key + ")";
                series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
                // The series colour is read before the chart assigns palette colours, so markers
                // take whatever Color holds at this point.
                series.MarkerColor = series.Color;
                series.MarkerSize = 5;
                series.EmptyPointStyle.IsVisibleInLegend = true;
                series.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
                // Int32 value types match the int columns of the temporary table.
                series.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
                series.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
                // X is the time slot and Y the merged count, both bound from the temporary table's
                // columns by name.
                series.Points.DataBind(dt.AsEnumerable(), "时间", "客户数量", "");
                chart1.Series.Add(series);
            }
        }

        /// <summary>
        /// Same construction as setGroupChart for staff buckets. entry.Value[0] exists because a
        /// bucket is only created together with its first row.
        /// </summary>
        private void setUserChat(AnalyseCycle stat_kind)
        {

            System.Data.DataTable dt;
            System.Data.DataRow dr;
            System.Windows.Forms.DataVisualization.Charting.Series series;
            foreach (KeyValuePair<int, List<WeixinGraphInfo>> entry in mUserChatLst)
            {
                dt = new System.Data.DataTable();
                dt.Columns.Add("时间", typeof(int));
                dt.Columns.Add("客户数量", typeof(int));
                foreach (WeixinGraphInfo info2 in entry.Value)
                {
                    dr = dt.NewRow();
                    dr[0] = info2.time_slot;
                    dr[1] = info2.sum;
                    dt.Rows.Add(dr);
                }
                series = new System.Windows.Forms.DataVisualization.Charting.Series(entry.Key.ToString());
                // Label adds the department of the first merged row for that staff member.
                series.Name = cache.getUserRealName(entry.Key) + "(" + entry.Key + ")/" + cache.getGroupName(entry.Value[0].group_id);
                series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
                series.MarkerColor = series.Color;
                series.MarkerSize = 5;
                series.EmptyPointStyle.IsVisibleInLegend = true;
                series.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
                series.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
                series.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
                series.Points.DataBind(dt.AsEnumerable(), "时间", "客户数量", "");
                chart1.Series.Add(series);
            }
        }

        private void setUinChat(AnalyseCycle stat_kind)
        {
            System.Data.DataTable dt;
            System.Data.DataRow dr;
            System.Windows.Forms.DataVisualization.Charting.Series series;
            foreach (KeyValuePair<string, List<WeixinGraphInfo>> entry in mUinChatLst)
            {

                dt = new System.Data.DataTable();
                dt.Columns.Add("时间", typeof(int));
                dt.Columns.Add("客户数量", typeof(int));
                foreach (WeixinGraphInfo info2 in entry.Value)
                {
                    dr = dt.NewRow();
                    dr[0] = info2.time_slot;
                    dr[1] = info2.sum;
                    dt.Rows.Add(dr);
                }
                // The series starts named by the uin, then is renamed below to a readable label.
                series = new System.Windows.Forms.DataVisualization.Charting.Series(entry.Key.ToString());
                // Example: an account with uin U and no number, but a nickname N, ends up labelled
                // N(U).
                series.Name = cache.getWeixinNumber(entry.Key);
                // Accounts with no number fall back to the nickname, and the uin is appended so
                // each label stays distinct.
                if (series.Name.Equals(""))
                {
                    series.Name = cache.getWeixinNickName(entry.Key);
                }
                series.Name = series.Name + "(" + entry.Key + ")";
                series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
                series.MarkerColor = series.Color;
                series.MarkerSize = 5;
                series.EmptyPointStyle.IsVisibleInLegend = true;
                series.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
                series.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
                series.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
                series.Points.DataBind(dt.AsEnumerable(), "时间", "客户数量", "");
                chart1.Series.Add(series);
            }
        }

        /// <summary>
        /// X shows the slot number as stored, for example 3 for March under the month cycle, not a
        /// formatted date.
        /// </summary>
        private void chart_GetToolTipText(object sender, System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs e)
        {
            // Only data points get a tooltip, showing the raw slot value and count.
            if (e.HitTestResult.ChartElementType == System.Windows.Forms.DataVisualization.Charting.ChartElementType.DataPoint)
            {
                // PointIndex indexes the points of the series that was hit, so the lookup stays
                // within that series.
                int i = e.HitTestResult.PointIndex;
                System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint = e.HitTestResult.Series.Points[i];
                e.Text = string.Format("时间：{0} 客户数量：{1}", dataPoint.XValue, dataPoint.YValues[0]);
            }

        }

        /// <summary>
        /// The handler is removed before it is added. Calling this on every search therefore leaves
        /// a single subscription instead of one per search.
        /// </summary>
        void setChatAreas(AnalyseCycle stat_kind)
        {
            chart1.GetToolTipText -= new EventHandler<System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs>(chart_GetToolTipText);
            chart1.GetToolTipText += new EventHandler<System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs>(chart_GetToolTipText);
            // X bounds follow the slot ranges: months 1 to 12, days 1 to 31, hours 0 to 23, and
            // years from the start year.
            switch (stat_kind)
            {
                case AnalyseCycle.YEAR_STAT_KIND:
                    // The year axis runs from the begin picker's year to the current calendar
                    // year; the end picker's year is not used for the axis.
                    this.chart1.ChartAreas["ChartArea1"].AxisX.Maximum = (double)DateTime.Now.Year;
                    this.chart1.ChartAreas["ChartArea1"].AxisX.Minimum = this.dateTimeBegin.Value.Year;
                    break;
                case AnalyseCycle.MONTH_STAT_KIND:
                    this.chart1.ChartAreas["ChartArea1"].AxisX.Maximum = 12;
                    this.chart1.ChartAreas["ChartArea1"].AxisX.Minimum = 1;
                    break;
                case AnalyseCycle.DAY_STAT_KIND:
                    this.chart1.ChartAreas["ChartArea1"].AxisX.Maximum = 31;
                    this.chart1.ChartAreas["ChartArea1"].AxisX.Minimum = 1;
                    break;
                case AnalyseCycle.HOUR_STAT_KIND:
                    this.chart1.ChartAreas["ChartArea1"].AxisX.Maximum = 23;
                    this.chart1.ChartAreas["ChartArea1"].AxisX.Minimum = 0;
                    break;
            }

        }

        /// <summary>
        /// Reads the stat_kind field set by search. Builds the columns for that cycle, then one row
        /// per department bucket with a cell per slot and a final total.
        /// </summary>
        void setGroupDataGridView()
        {
            switch (stat_kind)
            {
                case AnalyseCycle.YEAR_STAT_KIND:
                    // search has already rejected a begin date after the end date, so diff_year is
                    // 0 or more when this runs.
                    int small_year = this.dateTimeBegin.Value.Year;
                    int big_year = this.dateTimeEnd.Value.Year;
                    int diff_year = big_year - small_year;
                    // Columns are one name column, one per year inclusive, and one total. Example:
                    // 2021 to 2023 gives diff_year 2 and 5 columns, the total at index 4.
                    this.dataGridView_Customer.ColumnCount = diff_year + 3;
                    this.dataGridView_Customer.Columns[0].Name = "部门";
                    this.dataGridView_Customer.Columns[0].Width = 70;
                    for (int i = 0; i < diff_year + 1; i++)
                    {
                        this.dataGridView_Customer.Columns[i + 1].Name = (small_year + i) + "年";
                        this.dataGridView_Customer.Columns[i + 1].Width = 50;
                    }
                    this.dataGridView_Customer.Columns[diff_year + 2].Name = "总数";
                    this.dataGridView_Customer.Columns[diff_year + 2].Width = 50;

                    // Each year column is filled by matching time_slot to the calendar year; slots
                    // outside begin year to end year are never shown and are not counted in the
                    // total. Missing years show "0" rather than an empty cell.
                    foreach (KeyValuePair<int, List<WeixinGraphInfo>> entry in mGroupChatLst)
                    {
                        String[] arr = new String[diff_year + 3];
                        arr[0] = cache.getGroupName(entry.Key);
                        // A department the cache has no name for shows as "()" instead of a blank
                        // cell.
                        if (arr[0].Equals(""))
                        {
                            arr[0] = "()";
                        }
                        int sum = 0;
                        for (int i = small_year; i <= big_year; i++)
                        {
                            // After merging, a bucket holds at most one row per slot, so each cell
                            // receives a single value.
                            foreach (WeixinGraphInfo info2 in entry.Value)
                            {
                                if (info2.time_slot == i)
                                {
                                    arr[i - small_year + 1] = info2.sum + "";
                                    sum += info2.sum;
                                }
                            }
                            if (arr[i - small_year + 1] == null)
                            {
                                arr[i - small_year + 1] = "0";
                            }
                        }
                        arr[diff_year + 2] = sum + "";
                        // The cast to object[] passes the array as the list of cell values rather
                        // than as a single cell.
                        this.dataGridView_Customer.Rows.Add((object[])arr);

                    }
                    break;
                case AnalyseCycle.MONTH_STAT_KIND:

                    // Month layout is always 14 columns, name, months 1 to 12 and total, whatever
                    // the date range; slots are read as month numbers 1 to 12.
                    this.dataGridView_Customer.ColumnCount = 14;
                    this.dataGridView_Customer.Columns[0].Name = "部门";
                    this.dataGridView_Customer.Columns[0].Width = 70;
                    for (int i = 1; i <= 12; i++)
                    {
                        this.dataGridView_Customer.Columns[i].Name = i + "月";
                        this.dataGridView_Customer.Columns[i].Width = 50;
                    }
                    this.dataGridView_Customer.Columns[13].Name = "总数";
                    this.dataGridView_Customer.Columns[13].Width = 50;

                    foreach (KeyValuePair<int, List<WeixinGraphInfo>> entry in mGroupChatLst)
                    {
                        // 12 + 2 cells: the name, twelve months and the total.
                        String[] arr = new String[12 + 2];
                        arr[0] = cache.getGroupName(entry.Key);
                        if (arr[0].Equals(""))
                        {
                            arr[0] = "()";
                        }
                        int sum = 0;
                        for (int i = 1; i <= 12; i++)
                        {
                            foreach (WeixinGraphInfo info2 in entry.Value)
                            {
                                if (info2.time_slot == i)
                                {
                                    arr[i] = info2.sum + "";
                                    sum += info2.sum;
                                }
                            }
                            if (arr[i] == null)
                            {
                                arr[i] = "0";
                            }
                        }
                        arr[13] = sum + "";
                        this.dataGridView_Customer.Rows.Add((object[])arr);
                    }
                    break;

                case AnalyseCycle.DAY_STAT_KIND:
                    // Day layout is always 33 columns, name, days 1 to 31 and total; slot values
                    // are read as day of month, so a range across several months folds onto the
                    // same 31 columns.
                    this.dataGridView_Customer.ColumnCount = 31 + 2;
                    this.dataGridView_Customer.Columns[0].Name = "部门";
                    this.dataGridView_Customer.Columns[0].Width = 70;
                    for (int i = 1; i <= 31; i++)
                    {
                        this.dataGridView_Customer.Columns[i].Name = i + "日";
                        this.dataGridView_Customer.Columns[i].Width = 50;
                    }
                    this.dataGridView_Customer.Columns[32].Name = "总数";
                    this.dataGridView_Customer.Columns[32].Width = 50;

                    foreach (KeyValuePair<int, List<WeixinGraphInfo>> entry in mGroupChatLst)
                    {
                        // 31 + 2 cells: the name, days 1 to 31 at the same indexes, and the total
                        // at 32.
                        String[] arr = new String[31 + 2];
                        arr[0] = cache.getGroupName(entry.Key);
                        if (arr[0].Equals(""))
                        {
                            arr[0] = "()";
                        }
                        int sum = 0;
                        for (int i = 1; i <= 31; i++)
                        {
                            foreach (WeixinGraphInfo info2 in entry.Value)
                            {
                                if (info2.time_slot == i)
                                {
                                    arr[i] = info2.sum + "";
                                    sum += info2.sum;
                                }
                            }
                            if (arr[i] == null)
                            {
                                arr[i] = "0";
                            }
                        }
                        arr[32] = sum + "";
                        this.dataGridView_Customer.Rows.Add((object[])arr);
                    }
                    break;
                case AnalyseCycle.HOUR_STAT_KIND:

                    // Hour layout is 26 columns: name, hours 0 to 23 at indexes 1 to 24, and the
                    // total at index 25. The hour value i sits at column i + 1.
                    this.dataGridView_Customer.ColumnCount = 23 + 3;
                    this.dataGridView_Customer.Columns[0].Name = "部门";
                    this.dataGridView_Customer.Columns[0].Width = 70;
                    for (int i = 0; i <= 23; i++)
                    {
                        this.dataGridView_Customer.Columns[i + 1].Name = i + "时";
                        this.dataGridView_Customer.Columns[i + 1].Width = 50;
                    }
                    this.dataGridView_Customer.Columns[25].Name = "总数";
                    this.dataGridView_Customer.Columns[25].Width = 50;

                    foreach (KeyValuePair<int, List<WeixinGraphInfo>> entry in mGroupChatLst)
                    {
                        // 23 + 3 cells: the name, 24 hour cells at indexes 1 to 24, and the total
                        // at 25.
                        String[] arr = new String[23 + 3];
                        arr[0] = cache.getGroupName(entry.Key);
                        if (arr[0].Equals(""))
                        {
                            arr[0] = "()";
                        }
                        int sum = 0;
                        // Hour slots start at 0, unlike month and day slots, which is why the
                        // index is shifted by one here.
                        for (int i = 0; i <= 23; i++)
                        {
                            foreach (WeixinGraphInfo info2 in entry.Value)
                            {
                                if (info2.time_slot == i)
                                {
                                    arr[i + 1] = info2.sum + "";
                                    sum += info2.sum;
                                }
                            }
                            if (arr[i + 1] == null)
                            {
                                arr[i + 1] = "0";
                            }
                        }
                        arr[25] = sum + "";
                        this.dataGridView_Customer.Rows.Add((object[])arr);

                    }
                    break;
            }
        }

        /// <summary>
        /// Same layout as setGroupDataGridView, with staff names in the first column.
        /// </summary>
        void setUserDataGridView()
        {
            switch (stat_kind)
            {
                case AnalyseCycle.YEAR_STAT_KIND:
                    int small_year = this.dateTimeBegin.Value.Year;
                    int big_year = this.dateTimeEnd.Value.Year;
                    int diff_year = big_year - small_year;
                    this.dataGridView_Customer.ColumnCount = diff_year + 3;
                    this.dataGridView_Customer.Columns[0].Name = "用户";
                    this.dataGridView_Customer.Columns[0].Width = 70;
                    for (int i = 0; i < diff_year + 1; i++)
                    {
                        this.dataGridView_Customer.Columns[i + 1].Name = (small_year + i) + "年";
                        this.dataGridView_Customer.Columns[i + 1].Width = 50;
                    }
                    this.dataGridView_Customer.Columns[diff_year + 2].Name = "总数";
                    this.dataGridView_Customer.Columns[diff_year + 2].Width = 50;

                    foreach (KeyValuePair<int, List<WeixinGraphInfo>> entry in mUserChatLst)
                    {
                        String[] arr = new String[diff_year + 3];
                        // Unlike the department table, there is no fallback text here, so an
                        // unknown staff id shows whatever the cache returns.
                        arr[0] = cache.getUserRealName(entry.Key);
                        int sum = 0;
                        // Example: begin 2022 and end 2023 give diff_year 1. Slot 2023 goes to
                        // arr[2] and the total to arr[3].
                        for (int i = small_year; i <= big_year; i++)
                        {
                            foreach (WeixinGraphInfo info2 in entry.Value)
                            {
                                if (info2.time_slot == i)
                                {
                                    arr[i - small_year + 1] = info2.sum + "";
                                    sum += info2.sum;
                                }
                            }
                            if (arr[i - small_year + 1] == null)
                            {
                                arr[i - small_year + 1] = "0";
                            }
                        }
                        arr[diff_year + 2] = sum + "";
                        this.dataGridView_Customer.Rows.Add((object[])arr);

                    }
                    break;
                case AnalyseCycle.MONTH_STAT_KIND:

                    this.dataGridView_Customer.ColumnCount = 14;
                    this.dataGridView_Customer.Columns[0].Name = "用户";
                    this.dataGridView_Customer.Columns[0].Width = 70;
                    for (int i = 1; i <= 12; i++)
                    {
                        this.dataGridView_Customer.Columns[i].Name = i + "月";
                        this.dataGridView_Customer.Columns[i].Width = 50;
                    }
                    this.dataGridView_Customer.Columns[13].Name = "总数";
                    this.dataGridView_Customer.Columns[13].Width = 50;

                    foreach (KeyValuePair<int, List<WeixinGraphInfo>> entry in mUserChatLst)
                    {
                        String[] arr = new String[12 + 2];
                        arr[0] = cache.getUserRealName(entry.Key);
                        int sum = 0;
                        for (int i = 1; i <= 12; i++)
                        {
                            foreach (WeixinGraphInfo info2 in entry.Value)
                            {
                                if (info2.time_slot == i)
                                {
                                    arr[i] = info2.sum + "";
                                    sum += info2.sum;
                                }
                            }
                            if (arr[i] == null)
                            {
                                arr[i] = "0";
                            }
                        }
                        arr[13] = sum + "";
                        this.dataGridView_Customer.Rows.Add((object[])arr);
                    }
                    break;

                case AnalyseCycle.DAY_STAT_KIND:
                    this.dataGridView_Customer.ColumnCount = 31 + 2;
                    this.dataGridView_Customer.Columns[0].Name = "用户";
                    this.dataGridView_Customer.Columns[0].Width = 70;
                    for (int i = 1; i <= 31; i++)
                    {
                        this.dataGridView_Customer.Columns[i].Name = i + "日";
                        this.dataGridView_Customer.Columns[i].Width = 50;
                    }
                    this.dataGridView_Customer.Columns[32].Name = "总数";
                    this.dataGridView_Customer.Columns[32].Width = 50;

                    foreach (KeyValuePair<int, List<WeixinGraphInfo>> entry in mUserChatLst)
                    {
                        String[] arr = new String[31 + 2];
                        arr[0] = cache.getUserRealName(entry.Key);
                        int sum = 0;
                        for (int i = 1; i <= 31; i++)
                        {
                            foreach (WeixinGraphInfo info2 in entry.Value)
                            {
                                if (info2.time_slot == i)
                                {
                                    arr[i] = info2.sum + "";
                                    sum += info2.sum;
                                }
                            }
                            if (arr[i] == null)
                            {
                                arr[i] = "0";
                            }
                        }
                        arr[32] = sum + "";
                        this.dataGridView_Customer.Rows.Add((object[])arr);
                    }
                    break;
                case AnalyseCycle.HOUR_STAT_KIND:

                    this.dataGridView_Customer.ColumnCount = 23 + 3;
                    this.dataGridView_Customer.Columns[0].Name = "用户";
                    this.dataGridView_Customer.Columns[0].Width = 70;
                    for (int i = 0; i <= 23; i++)
                    {
                        this.dataGridView_Customer.Columns[i + 1].Name = i + "时";
                        this.dataGridView_Customer.Columns[i + 1].Width = 50;
                    }
                    this.dataGridView_Customer.Columns[25].Name = "总数";
                    this.dataGridView_Customer.Columns[25].Width = 50;

                    foreach (KeyValuePair<int, List<WeixinGraphInfo>> entry in mUserChatLst)
                    {
                        String[] arr = new String[23 + 3];
                        arr[0] = cache.getUserRealName(entry.Key);
                        int sum = 0;
                        // Hour 0 lands in arr[1] and hour 23 in arr[24], leaving arr[25] for the
                        // total.
                        for (int i = 0; i <= 23; i++)
                        {
                            foreach (WeixinGraphInfo info2 in entry.Value)
                            {
                                if (info2.time_slot == i)
                                {
                                    arr[i + 1] = info2.sum + "";
                                    sum += info2.sum;
                                }
                            }
                            if (arr[i + 1] == null)
                            {
                                arr[i + 1] = "0";
                            }
                        }
                        arr[25] = sum + "";
                        this.dataGridView_Customer.Rows.Add((object[])arr);
                    }
                    break;
            }
        }

        /// <summary>
        /// Same layout again, keyed by account; the name column falls back to the nickname when the
        /// account number is empty.
        /// </summary>
        void setUinDataGridView()
        {
            switch (stat_kind)
            {
                case AnalyseCycle.YEAR_STAT_KIND:
                    int small_year = this.dateTimeBegin.Value.Year;
                    int big_year = this.dateTimeEnd.Value.Year;
                    int diff_year = big_year - small_year;
                    this.dataGridView_Customer.ColumnCount = diff_year + 3;
                    this.dataGridView_Customer.Columns[0].Name = "微信";
                    this.dataGridView_Customer.Columns[0].Width = 70;
                    for (int i = 0; i < diff_year + 1; i++)
                    {
                        this.dataGridView_Customer.Columns[i + 1].Name = (small_year + i) + "年";
                        this.dataGridView_Customer.Columns[i + 1].Width = 50;
                    }
                    this.dataGridView_Customer.Columns[diff_year + 2].Name = "总数";
                    this.dataGridView_Customer.Columns[diff_year + 2].Width = 50;

                    foreach (KeyValuePair<string, List<WeixinGraphInfo>> entry in mUinChatLst)
                    {
                        String[] arr = new String[diff_year + 3];
                        // Unlike the chart label, the uin is not appended here, so two accounts
                        // with the same number or nickname show the same text in the table.
                        arr[0] = cache.getWeixinNumber(entry.Key);
                        if (arr[0].Equals(""))
                        {
                            arr[0] = cache.getWeixinNickName(entry.Key);
                        }
                        int sum = 0;
                        // Only slots from the begin year to the end year are written and totalled;
                        // any other slot in the bucket is skipped.
                        for (int i = small_year; i <= big_year; i++)
                        {
                            foreach (WeixinGraphInfo info2 in entry.Value)
                            {
                                if (info2.time_slot == i)
                                {
                                    sum += info2.sum;
                                    arr[i - small_year + 1] = info2.sum + "";
                                }
                            }
                            if (arr[i - small_year + 1] == null)
                            {
                                arr[i - small_year + 1] = "0";
                            }
                        }
                        arr[diff_year + 2] = sum + "";
                        this.dataGridView_Customer.Rows.Add((object[])arr);
                    }
                    break;
                case AnalyseCycle.MONTH_STAT_KIND:

                    // Same fixed 14-column month layout as the other two tables.
                    this.dataGridView_Customer.ColumnCount = 14;
                    this.dataGridView_Customer.Columns[0].Name = "微信";
                    this.dataGridView_Customer.Columns[0].Width = 70;
                    for (int i = 1; i <= 12; i++)
                    {
                        this.dataGridView_Customer.Columns[i].Name = i + "月";
                        this.dataGridView_Customer.Columns[i].Width = 50;
                    }
                    this.dataGridView_Customer.Columns[13].Name = "总数";
                    this.dataGridView_Customer.Columns[13].Width = 50;

                    foreach (KeyValuePair<string, List<WeixinGraphInfo>> entry in mUinChatLst)
                    {
                        String[] arr = new String[12 + 2];
                        arr[0] = cache.getWeixinNumber(entry.Key);
                        if (arr[0].Equals(""))
                        {
                            arr[0] = cache.getWeixinNickName(entry.Key);
                        }
                        int sum = 0;
                        for (int i = 1; i <= 12; i++)
                        {
                            foreach (WeixinGraphInfo info2 in entry.Value)
                            {
                                if (info2.time_slot == i)
                                {
                                    arr[i] = info2.sum + "";
                                    sum += info2.sum;
                                }
                            }
                            if (arr[i] == null)
                            {
                                arr[i] = "0";
                            }
                        }
                        arr[13] = sum + "";
                        this.dataGridView_Customer.Rows.Add((object[])arr);
                    }
                    break;
                case AnalyseCycle.DAY_STAT_KIND:
                    this.dataGridView_Customer.ColumnCount = 31 + 2;
                    this.dataGridView_Customer.Columns[0].Name = "微信";
                    this.dataGridView_Customer.Columns[0].Width = 70;
                    for (int i = 1; i <= 31; i++)
                    {
                        this.dataGridView_Customer.Columns[i].Name = i + "日";
                        this.dataGridView_Customer.Columns[i].Width = 50;
                    }
                    this.dataGridView_Customer.Columns[32].Name = "总数";
                    this.dataGridView_Customer.Columns[32].Width = 50;

                    foreach (KeyValuePair<string, List<WeixinGraphInfo>> entry in mUinChatLst)
                    {
                        String[] arr = new String[31 + 2];
                        arr[0] = cache.getWeixinNumber(entry.Key);
                        if (arr[0].Equals(""))
                        {
                            arr[0] = cache.getWeixinNickName(entry.Key);
                        }
                        int sum = 0;
                        for (int i = 1; i <= 31; i++)
                        {
                            foreach (WeixinGraphInfo info2 in entry.Value)
                            {
                                if (info2.time_slot == i)
                                {
                                    arr[i] = info2.sum + "";
                                    sum += info2.sum;
                                }
                            }
                            if (arr[i] == null)
                            {
                                arr[i] = "0";
                            }
                        }
                        arr[32] = sum + "";
                        this.dataGridView_Customer.Rows.Add((object[])arr);
                    }
                    break;
                case AnalyseCycle.HOUR_STAT_KIND:

                    this.dataGridView_Customer.ColumnCount = 23 + 3;
                    this.dataGridView_Customer.Columns[0].Name = "微信";
                    this.dataGridView_Customer.Columns[0].Width = 70;
                    for (int i = 0; i <= 23; i++)
                    {
                        this.dataGridView_Customer.Columns[i + 1].Name = i + "时";
                        this.dataGridView_Customer.Columns[i + 1].Width = 50;
                    }
                    this.dataGridView_Customer.Columns[25].Name = "总数";
                    this.dataGridView_Customer.Columns[25].Width = 50;

                    foreach (KeyValuePair<string, List<WeixinGraphInfo>> entry in mUinChatLst)
                    {
                        String[] arr = new String[23 + 3];
                        arr[0] = cache.getWeixinNumber(entry.Key);
                        if (arr[0].Equals(""))
                        {
                            arr[0] = cache.getWeixinNickName(entry.Key);
                        }
                        int sum = 0;
                        for (int i = 0; i <= 23; i++)
                        {
                            foreach (WeixinGraphInfo info2 in entry.Value)
                            {
                                if (info2.time_slot == i)
                                {
                                    arr[i + 1] = info2.sum + "";
                                    sum += info2.sum;
                                }
                            }
                            if (arr[i + 1] == null)
                            {
                                arr[i + 1] = "0";
                            }
                        }
                        arr[25] = sum + "";
                        this.dataGridView_Customer.Rows.Add((object[])arr);
                    }
                    break;
            }
        }

        /// <summary>
        /// The approval filter only applies to request counts, so it is disabled for any other
        /// source.
        /// </summary>
        private void comboBoxSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Default -1 means a value that cannot be converted disables the approval box.
            int source = -1;
            try
            {
                source = Convert.ToInt32(comboBoxSource.SelectedValue);
            }
            catch (Exception ee) { }
            if (source == 0)
            {
                comboBoxIsAgree.Enabled = true;
            }
            else { comboBoxIsAgree.Enabled = false; }
        }

        /// <summary>
        /// Releases the designer container when disposing explicitly, then always hands on to the
        /// base class.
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
        /// Lays out a top filter panel above a horizontal split, with the grid in the upper half
        /// and the chart in the lower. It wires the cascading box handlers, the search button, the
        /// four date shortcuts and the grid's mouse and binding events. The tooltip handler is
        /// wired later by setChatAreas. The line series named "name" added here is removed when the
        /// constructor's first search clears chart1.Series.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.dataGridView_Customer = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBoxLimitWeixin = new System.Windows.Forms.CheckBox();
            this.comboBoxSource = new System.Windows.Forms.ComboBox();
            this.comboBoxIsAgree = new System.Windows.Forms.ComboBox();
            this.comboBoxWeixin = new System.Windows.Forms.ComboBox();
            this.linkLabelYear = new System.Windows.Forms.LinkLabel();
            this.linkLabelQuarter = new System.Windows.Forms.LinkLabel();
            this.linkLabelMonth = new System.Windows.Forms.LinkLabel();
            this.linkLabelWeek = new System.Windows.Forms.LinkLabel();
            this.comboBoxStatKind = new System.Windows.Forms.ComboBox();
            this.comboBoxGroup = new System.Windows.Forms.ComboBox();
            this.comboBoxUserId = new System.Windows.Forms.ComboBox();
            this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimeBegin = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.searchButton = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Customer)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView_Customer
            // 
            this.dataGridView_Customer.AllowUserToAddRows = false;
            this.dataGridView_Customer.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.dataGridView_Customer.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dataGridView_Customer.ColumnHeadersHeight = 27;
            this.dataGridView_Customer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_Customer.EnableHeadersVisualStyles = false;
            this.dataGridView_Customer.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_Customer.Name = "dataGridView_Customer";
            this.dataGridView_Customer.ReadOnly = true;
            this.dataGridView_Customer.RowHeadersWidth = 25;
            this.dataGridView_Customer.RowTemplate.Height = 23;
            this.dataGridView_Customer.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Customer.Size = new System.Drawing.Size(1015, 127);
            this.dataGridView_Customer.TabIndex = 0;
            this.dataGridView_Customer.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_Customer_CellMouseDown);
            this.dataGridView_Customer.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_Customer_DataBindingComplete);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.checkBoxLimitWeixin);
            this.panel1.Controls.Add(this.comboBoxSource);
            this.panel1.Controls.Add(this.comboBoxIsAgree);
            this.panel1.Controls.Add(this.comboBoxWeixin);
            this.panel1.Controls.Add(this.linkLabelYear);
            this.panel1.Controls.Add(this.linkLabelQuarter);
            this.panel1.Controls.Add(this.linkLabelMonth);
            this.panel1.Controls.Add(this.linkLabelWeek);
            this.panel1.Controls.Add(this.comboBoxStatKind);
            this.panel1.Controls.Add(this.comboBoxGroup);
            this.panel1.Controls.Add(this.comboBoxUserId);
            this.panel1.Controls.Add(this.dateTimeEnd);
            this.panel1.Controls.Add(this.dateTimeBegin);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.searchButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1015, 82);
            this.panel1.TabIndex = 3;
            // 
            // checkBoxLimitWeixin
            // 
            this.checkBoxLimitWeixin.AutoSize = true;
            this.checkBoxLimitWeixin.Location = new System.Drawing.Point(508, 48);
            this.checkBoxLimitWeixin.Name = "checkBoxLimitWeixin";
            this.checkBoxLimitWeixin.Size = new System.Drawing.Size(96, 16);
            this.checkBoxLimitWeixin.TabIndex = 9;
            this.checkBoxLimitWeixin.Text = "根据微信统计";
            this.checkBoxLimitWeixin.UseVisualStyleBackColor = true;
            // 
            // comboBoxSource
            // 
            this.comboBoxSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSource.FormattingEnabled = true;
            this.comboBoxSource.Location = new System.Drawing.Point(508, 16);
            this.comboBoxSource.Name = "comboBoxSource";
            this.comboBoxSource.Size = new System.Drawing.Size(90, 20);
            this.comboBoxSource.TabIndex = 4;
            this.comboBoxSource.SelectedIndexChanged += new System.EventHandler(this.comboBoxSource_SelectedIndexChanged);
            // 
            // comboBoxIsAgree
            // 
            this.comboBoxIsAgree.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIsAgree.FormattingEnabled = true;
            this.comboBoxIsAgree.Location = new System.Drawing.Point(411, 46);
            this.comboBoxIsAgree.Name = "comboBoxIsAgree";
            this.comboBoxIsAgree.Size = new System.Drawing.Size(90, 20);
            this.comboBoxIsAgree.TabIndex = 7;
            // 
            // comboBoxWeixin
            // 
            this.comboBoxWeixin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWeixin.FormattingEnabled = true;
            this.comboBoxWeixin.Location = new System.Drawing.Point(315, 46);
            this.comboBoxWeixin.Name = "comboBoxWeixin";
            this.comboBoxWeixin.Size = new System.Drawing.Size(90, 20);
            this.comboBoxWeixin.TabIndex = 6;
            // 
            // linkLabelYear
            // 
            this.linkLabelYear.AutoSize = true;
            this.linkLabelYear.Location = new System.Drawing.Point(717, 49);
            this.linkLabelYear.Name = "linkLabelYear";
            this.linkLabelYear.Size = new System.Drawing.Size(41, 12);
            this.linkLabelYear.TabIndex = 11;
            this.linkLabelYear.TabStop = true;
            this.linkLabelYear.Text = "本年度";
            this.linkLabelYear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelYear_LinkClicked);
            // 
            // linkLabelQuarter
            // 
            this.linkLabelQuarter.AutoSize = true;
            this.linkLabelQuarter.Location = new System.Drawing.Point(672, 49);
            this.linkLabelQuarter.Name = "linkLabelQuarter";
            this.linkLabelQuarter.Size = new System.Drawing.Size(41, 12);
            this.linkLabelQuarter.TabIndex = 10;
            this.linkLabelQuarter.TabStop = true;
            this.linkLabelQuarter.Text = "本季度";
            this.linkLabelQuarter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelQuarter_LinkClicked);
            // 
            // linkLabelMonth
            // 
            this.linkLabelMonth.AutoSize = true;
            this.linkLabelMonth.Location = new System.Drawing.Point(639, 49);
            this.linkLabelMonth.Name = "linkLabelMonth";
            this.linkLabelMonth.Size = new System.Drawing.Size(29, 12);
            this.linkLabelMonth.TabIndex = 9;
            this.linkLabelMonth.TabStop = true;
            this.linkLabelMonth.Text = "本月";
            this.linkLabelMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMonth_LinkClicked);
            // 
            // linkLabelWeek
            // 
            this.linkLabelWeek.AutoSize = true;
            this.linkLabelWeek.Location = new System.Drawing.Point(606, 49);
            this.linkLabelWeek.Name = "linkLabelWeek";
            this.linkLabelWeek.Size = new System.Drawing.Size(29, 12);
            this.linkLabelWeek.TabIndex = 8;
            this.linkLabelWeek.TabStop = true;
            this.linkLabelWeek.Text = "本周";
            this.linkLabelWeek.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWeek_LinkClicked);
            // 
            // comboBoxStatKind
            // 
            this.comboBoxStatKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStatKind.FormattingEnabled = true;
            this.comboBoxStatKind.Location = new System.Drawing.Point(411, 16);
            this.comboBoxStatKind.Name = "comboBoxStatKind";
            this.comboBoxStatKind.Size = new System.Drawing.Size(90, 20);
            this.comboBoxStatKind.TabIndex = 3;
            // 
            // comboBoxGroup
            // 
            this.comboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGroup.FormattingEnabled = true;
            this.comboBoxGroup.Location = new System.Drawing.Point(87, 46);
            this.comboBoxGroup.Name = "comboBoxGroup";
            this.comboBoxGroup.Size = new System.Drawing.Size(128, 20);
            this.comboBoxGroup.TabIndex = 4;
            this.comboBoxGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroup_SelectedIndexChanged);
            // 
            // comboBoxUserId
            // 
            this.comboBoxUserId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserId.FormattingEnabled = true;
            this.comboBoxUserId.Location = new System.Drawing.Point(221, 46);
            this.comboBoxUserId.Name = "comboBoxUserId";
            this.comboBoxUserId.Size = new System.Drawing.Size(88, 20);
            this.comboBoxUserId.TabIndex = 5;
            this.comboBoxUserId.SelectedIndexChanged += new System.EventHandler(this.comboBoxUserId_SelectedIndexChanged);
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.CustomFormat = "yyyy-MM-dd";
            this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeEnd.Location = new System.Drawing.Point(250, 16);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new System.Drawing.Size(90, 21);
            this.dateTimeEnd.TabIndex = 2;
            // 
            // dateTimeBegin
            // 
            this.dateTimeBegin.CustomFormat = "yyyy-MM-dd";
            this.dateTimeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeBegin.Location = new System.Drawing.Point(87, 16);
            this.dateTimeBegin.Name = "dateTimeBegin";
            this.dateTimeBegin.Size = new System.Drawing.Size(90, 21);
            this.dateTimeBegin.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(348, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "分析周期：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(24, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "所属部门：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(185, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "结束时间：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "登记时间：";
            // 
            // searchButton
            // 
            this.searchButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.Location = new System.Drawing.Point(608, 16);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 12;
            this.searchButton.Text = "生成报表";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 82);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView_Customer);
            this.splitContainer1.Panel2.Controls.Add(this.chart1);
            this.splitContainer1.Size = new System.Drawing.Size(1015, 402);
            this.splitContainer1.SplitterDistance = 127;
            this.splitContainer1.TabIndex = 5;
            // 
            // chart1
            // 
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Transparent;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Transparent;
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(0, 0);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Legend = "Legend1";
            series1.MarkerBorderColor = System.Drawing.Color.Black;
            series1.MarkerColor = System.Drawing.Color.Red;
            series1.MarkerSize = 3;
            series1.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series1.Name = "name";
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            series1.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(1015, 271);
            this.chart1.TabIndex = 4;
            this.chart1.Text = "chart1";
            // 
            // WeixinCustomerAddStatForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(1015, 484);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "WeixinCustomerAddStatForm";
            this.Style = (Crownwood.DotNetMagic.Common.VisualStyle)4;
            this.Tag = "7";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Customer)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
