/*
 * Builds a per-day report of customer counts split by customer property, shown both in a grid and
 * as a ZedGraph bar or line chart. At construction, group records are indexed by parent id into
 * map, which feeds the indented department drop-down and later expands a chosen department into
 * itself plus all of its descendants. The search button calls search(), which reads the filter
 * combos, runs one statistics query per day, turns each day's property-to-count table into a row
 * through setValue, binds the rows, relabels the columns from the cached property list and redraws
 * the chart. Up to ten properties plus an unclassified bucket are shown, each matched to its slot
 * by position in cache.customer_property_list. The shared list field is also read when grid
 * binding completes, to stripe the rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.cache;
using com.solvetec.crm.bean;
using com.solvetec.crm.util;
using com.solvetec.crm.dao;
using System.Collections;
using ZedGraph;

namespace SampleDocking
{
    /// <summary>
    /// 统计图属性变化
    /// </summary>
    public partial class CustomerPropertyChangeAnalyseForm : Form
    {
        /// <summary>
        /// Group data access, used to load every group once at startup and to fetch the selected
        /// group in search.
        /// </summary>
        UserGroupDB groupDB = new UserGroupDB();
        /// <summary>
        /// Index from a parent group id to a List&lt;UserGroupInfo&gt; of its direct children,
        /// filled by getGroupList. Key 0 holds the top-level groups, which setSearchBox relies on,
        /// and a key is present only for groups that have at least one child.
        /// </summary>
        Hashtable map = new Hashtable();
        // 部门列表
        List<UserGroupInfo> group_list = new List<UserGroupInfo>();

        /// <summary>
        /// Rows of the current report, one per day. The field stays null until the first search and
        /// is then reused: it is cleared and refilled by each search, bound to the grid, and read
        /// by the DataBindingComplete handler to stripe rows.
        /// </summary>
        List<CustomerPropertyAmountStat> list;

        /// <summary>
        /// Groups every group record under its parent id in map. The map is never cleared here, so
        /// a second call would add each child to its parent's list again; the constructor calls it
        /// once, before setSearchBox reads map.
        /// </summary>
        public void getGroupList()
        {
            // A local list that shadows the list field of report rows; it only receives the raw
            // group records.
            List<UserGroupInfo> list = new List<UserGroupInfo>();
            groupDB.getAllRecord(list);
            foreach (UserGroupInfo info in list)
            {
                // Parent already seen: append to its existing child list. The Remove and Add that
                // follow put the same list object back under the same key, so the lookup result is
                // unchanged.
                if (map.ContainsKey(info.parent_id))
                {
                    List<UserGroupInfo> l = (List<UserGroupInfo>)map[info.parent_id];
                    l.Add(info);
                    map.Remove(info.parent_id);
                    map.Add(info.parent_id, l);
                }
                else
                {
                    // First child seen for this parent, so a new one-element list is stored under
                    // the parent id.
                    List<UserGroupInfo> l = new List<UserGroupInfo>();
                    l.Add(info);
                    map.Add(info.parent_id, l);
                }
            }
        }

        /// <summary>
        /// Shared cache that supplies the customer property list (which fixes the order of the
        /// amount_1 to amount_10 slots) and the customer status definitions.
        /// </summary>
        CommonDataCache cache = CommonDataCache.getInstance();

        /// <summary>
        /// Appends every descendant id of group_id to list in depth-first order, each child
        /// followed at once by its own subtree. For example, with map {1:[3,4], 3:[7]}, calling it
        /// for 1 appends 3, 7, 4. The id passed in is not added here; search adds it itself. The
        /// parent links must form a tree, because a group reachable from itself would make the
        /// recursion go on without end.
        /// </summary>
        public void getChildGroupList(int group_id, List<int> list)
        {
            // Leaf groups have no entry in map, which ends the recursion.
            if (!map.ContainsKey(group_id))
            {
                return;
            }
            List<UserGroupInfo> l = (List<UserGroupInfo>)map[group_id];
            // Add the child before descending, so the ids come out in pre-order.
            foreach(UserGroupInfo info in l)
            {
                list.Add(info.group_id);
                getChildGroupList(info.group_id, list);
            }
        }

        /// <summary>
        /// Customer data access that runs the per-day statistics query in search.
        /// </summary>
        CustomerDB db;

        /// <summary>
        /// The order of steps matters: InitializeComponent must create the combos before
        /// setSearchBox binds them, and getGroupList must fill map before setSearchBox reads
        /// map[0].
        /// </summary>
        public CustomerPropertyChangeAnalyseForm()
        {
            db = new CustomerDB();
            InitializeComponent();
            getGroupList();
            // 初始化查询下拉框
            setSearchBox();
            // Start with an empty grid; nothing is queried until the button is pressed.
            dataGridView_Customer.DataSource = null;
        }

        /// <summary>
        /// 查询框的下拉内容进行初始化
        /// </summary>
        private void setSearchBox()
        {
            // Placeholder entry with id 0. Because search filters only when group_id is above 0,
            // choosing it applies no department filter.
            UserGroupInfo info = new UserGroupInfo();
            info.group_id = 0;
            info.group_name = "-部门-";
            group_list.Add(info);

            // map[0] holds the top-level groups. Each of them, and recursively its children, is
            // appended to group_list in tree order with indentation set by depth.
            if (map != null && map.Count > 0)
            {
                // The cast assumes at least one group has parent id 0 whenever map is not empty.
                List<UserGroupInfo> l = (List<UserGroupInfo>)map[0];
                int level_id = 0;
                foreach (UserGroupInfo item in l)
                {
                    add_combobox_item(item, level_id);
                }
            }

            // Binding after group_list is fully built means the combo shows the whole tree, with
            // the placeholder first and selected by default.
            comboBoxGroup.DataSource = group_list;
            comboBoxGroup.DisplayMember = "group_name";
            comboBoxGroup.ValueMember = "group_id";

            // 客户属性
            List<CustomerPropertyInfo> list = new List<CustomerPropertyInfo>();
            // Placeholder with id -1, which search passes on as the property filter when no
            // specific property is chosen.
            CustomerPropertyInfo info2 = new CustomerPropertyInfo();
            info2.property_id = -1;
            info2.property_name = "-" + Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE + "-";
            list.Add(info2);
            // The remaining entries follow the cache order, the same order that setValue and the
            // grid columns use to fill amount_1 to amount_10.
            list.AddRange(cache.customer_property_list);

            // SelectedValue yields property_id, which search converts to int.
            comboBoxPropertyId.DataSource = list;
            comboBoxPropertyId.DisplayMember = "property_name";
            comboBoxPropertyId.ValueMember = "property_id";

            // The status choices depend on the logged-in user. With no limit set there is a -1
            // placeholder plus every status; with a limit, only the listed statuses appear and
            // there is no placeholder, so the first allowed status is the default filter.
            List<CustomerStatusDefineInfo> status_list = new List<CustomerStatusDefineInfo>();

            // Taken when Tools.isNull is true for the user's status limit, which then places no
            // restriction on the offered statuses.
            if (Tools.isNull(RunContext.getInstance().user.customer_status_limit))
            {
                CustomerStatusDefineInfo info3 = new CustomerStatusDefineInfo();
                info3.status_id = -1;
                info3.status_name = "-状态-";
                status_list.Add(info3);
                status_list.AddRange(cache.all_customer_status_list);
            } else {
                // The limit is read as a comma-separated list of status ids, e.g. "2,5" offers
                // exactly statuses 2 and 5 in that order.
                string[] stuatus_str = RunContext.getInstance().user.customer_status_limit.Split(',');
                if( stuatus_str != null) {
                    for( int i =0; i < stuatus_str.Length; i++)
                    {
                        try
                        {
                            CustomerStatusDefineInfo info4 = new CustomerStatusDefineInfo();
                            // An entry that is not a number throws here and the empty catch skips
                            // it, so the rest of the list is still used.
                            info4.status_id = Convert.ToInt32(stuatus_str[i]);
                            // Negative ids are dropped, so a limit can never bring back the -1
                            // placeholder.
                            if (info4.status_id < 0) continue;
                            // The display name is looked up from the cache by id.
                            info4.status_name = cache.getCustomerStatusDefine(info4.status_id);
                            status_list.Add(info4);
                        }
                        catch (Exception) { }
                    }
                }
            }

            // SelectedValue yields status_id, which search converts to int.
            comboBoxStatus.DataSource = status_list;
            comboBoxStatus.DisplayMember = "status_name";
            comboBoxStatus.ValueMember = "status_id";

            // Chart type choices: value 0 draws bars and value 1 draws lines; search treats any
            // value other than 0 as lines.
            List<AttributeInfo> list_graph = new List<AttributeInfo>();
            AttributeInfo z = new AttributeInfo();
            z.val = 0;
            z.name = "柱状";
            list_graph.Add(z); // 0
            AttributeInfo z2 = new AttributeInfo();
            z2.val = 1;
            z2.name = "折线";
            list_graph.Add(z2); // 1
            comboBoxGraph.DataSource = list_graph;
            comboBoxGraph.DisplayMember = "name";
            comboBoxGraph.ValueMember = "val";
        }

        /// <summary>
        /// Appends a display copy of a group to group_list with a depth prefix, then recurses into
        /// its children one level deeper. Depth 0 gets no prefix; depth 2 gets two spaces and the
        /// corner mark, so a grandchild appears as "  ∟name".
        /// </summary>
        private void add_combobox_item(UserGroupInfo info, int level_id)
        {
            // Prefix made of one space per level followed by the corner mark; it stays empty for
            // top-level groups.
            string level = "";
            if (level_id != 0)
            {
                for (int i = 0; i < level_id; i++)
                {
                    level += " ";
                }
                level += "∟";
            }

            // A copy is made so that the prefixed name does not change the record held in map,
            // which getChildGroupList still uses.
            UserGroupInfo i2 = new UserGroupInfo();
            i2.group_id = info.group_id;
            i2.is_stat_score = info.is_stat_score;
            i2.only_first_deal = info.only_first_deal;
            i2.order_kind_id = info.order_kind_id;
            i2.order_kind_name = info.order_kind_name;
            i2.parent_id = info.parent_id;
            i2.group_name = level + info.group_name;

            // The parent is added before its children, keeping each subtree directly under its
            // parent in the drop-down.
            group_list.Add(i2);

            // A group with no children has no key in map, which ends the recursion.
            if (!map.ContainsKey(info.group_id))
            {
                return;
            }

            // Children keep the order in which getGroupList found them.
            List<UserGroupInfo> l = (List<UserGroupInfo>)map[info.group_id];
            foreach (UserGroupInfo ii in l)
            {
                add_combobox_item(ii, level_id + 1);
            }
        }

        /// <summary>
        /// One shared generator for every fallback color, so successive calls continue a single
        /// random sequence.
        /// </summary>
        Random rad = new Random();

        // 返回随机颜色值
        private Color getRandColor()
        {
            // rad.Next(25) gives 0 to 24, so each channel is a multiple of 10 from 0 to 240,
            // always within the 0 to 255 range that Color.FromArgb accepts.
            int R = rad.Next(25) * 10;
            int G = rad.Next(25) * 10;
            int B = rad.Next(25) * 10;

            // Alpha is left at its default of fully opaque.
            return Color.FromArgb(R, G, B);
        }

        /// <summary>
        /// Fixed palette of 38 colors indexed by getColor. Its first twelve entries, Red through
        /// BlueViolet, are the same colors the bar chart uses for the total, the ten property slots
        /// and the unclassified series, so both chart types color each series alike.
        /// </summary>
        Color[] c_list = new Color[]{
                                Color.Red,
                                Color.Blue,
                                Color.Yellow,
                                Color.Orange,
                                Color.Orchid,
                                Color.Aqua,
                                Color.Silver,
                                Color.Teal,
                                Color.Beige,
                                Color.Bisque,
                                Color.BlanchedAlmond,
                                Color.BlueViolet,
                                Color.Brown,
                                Color.BurlyWood,
                                Color.CadetBlue,
                                Color.Chartreuse,
                                Color.Chocolate,
                                Color.Coral,
                                Color.CornflowerBlue,
                                Color.Cornsilk,
                                Color.Crimson,
                                Color.Cyan,
                                Color.DarkBlue,
                                Color.DarkCyan,
                                Color.DarkGoldenrod,
                                Color.DarkGray,
                                Color.DarkGreen,
                                Color.DarkOrange,
                                Color.DeepPink,
                                Color.DeepSkyBlue,
                                Color.DodgerBlue,
                                Color.Firebrick,
                                Color.ForestGreen,
                                Color.Fuchsia,
                                Color.Gainsboro,
                                Color.GhostWhite,
                                Color.Gold,
                                Color.Goldenrod
                            };

        /// <summary>
        /// Returns the palette entry for index k. An index outside 0 to 37 falls back to a random
        /// color, so it never throws; search only asks for 0 to 11.
        /// </summary>
        public Color getColor(int k)
        {
            // Covers negative indexes as well as those past the palette end.
            if (k < 0 || k >= c_list.Length)
            {
                return getRandColor();
            }
            // An index within range always gives the same color, so series colors stay stable from
            // one search to the next.
            return c_list[k];
        }

        /// <summary>
        /// 获得客户属性对应的返回值, 并计算总数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="user_map"></param>
        private void setValue(CustomerPropertyAmountStat info, Hashtable user_map)
        {
            // Fills one day's row from user_map, whose keys are property ids and whose values are
            // boxed int counts. Slot n takes the count of the nth property in the cache list, or 0
            // when that id is missing, and every slot that is filled is added to total_amount. For
            // example, with property ids [5, 8] and user_map {5:3, 0:2}, amount_1 = 3, amount_2 =
            // 0, amount_no = 2 and total_amount rises by 5.
            List<CustomerPropertyInfo> l = cache.customer_property_list;

            // Each block runs only when the cache has that many properties; slots past the list
            // length keep the values the new row already had. Properties after the tenth have no
            // slot and are not counted.
            if (l.Count > 0)
            {
                info.amount_1 = 0;
                // A missing key means no customers had this property that day, which is why the
                // slot is reset to 0 first.
                if (user_map.ContainsKey(l[0].property_id))
                {
                    // The unboxing cast needs the stored value to be a boxed int; any other
                    // numeric type throws InvalidCastException.
                    info.amount_1 = (int)user_map[l[0].property_id];
                }
                // total_amount accumulates onto whatever the row already holds; search passes a
                // freshly created row for each day.
                info.total_amount += info.amount_1;
            }

            if (l.Count > 1)
            {
                info.amount_2 = 0;
                if (user_map.ContainsKey(l[1].property_id))
                {
                    info.amount_2 = (int)user_map[l[1].property_id];
                }
                info.total_amount += info.amount_2;
            }

            if (l.Count > 2)
            {
                info.amount_3 = 0;
                if (user_map.ContainsKey(l[2].property_id))
                {
                    info.amount_3 = (int)user_map[l[2].property_id];
                }
                info.total_amount += info.amount_3;
            }

            if (l.Count > 3)
            {
                info.amount_4 = 0;
                if (user_map.ContainsKey(l[3].property_id))
                {
                    info.amount_4 = (int)user_map[l[3].property_id];
                }
                info.total_amount += info.amount_4;
            }

            if (l.Count > 4)
            {
                info.amount_5 = 0;
                if (user_map.ContainsKey(l[4].property_id))
                {
                    info.amount_5 = (int)user_map[l[4].property_id];
                }
                info.total_amount += info.amount_5;
            }

            if (l.Count > 5)
            {
                info.amount_6 = 0;
                if (user_map.ContainsKey(l[5].property_id))
                {
                    info.amount_6 = (int)user_map[l[5].property_id];
                }
                info.total_amount += info.amount_6;
            }

            if (l.Count > 6)
            {
                info.amount_7 = 0;
                if (user_map.ContainsKey(l[6].property_id))
                {
                    info.amount_7 = (int)user_map[l[6].property_id];
                }
                info.total_amount += info.amount_7;
            }

            if (l.Count > 7)
            {
                info.amount_8 = 0;
                if (user_map.ContainsKey(l[7].property_id))
                {
                    info.amount_8 = (int)user_map[l[7].property_id];
                }
                info.total_amount += info.amount_8;
            }

            if (l.Count > 8)
            {
                info.amount_9 = 0;
                if (user_map.ContainsKey(l[8].property_id))
                {
                    info.amount_9 = (int)user_map[l[8].property_id];
                }
                info.total_amount += info.amount_9;
            }

            // The tenth and last property slot, matching the ten amount columns the grid can show.
            if (l.Count > 9)
            {
                info.amount_10 = 0;
                if (user_map.ContainsKey(l[9].property_id))
                {
                    info.amount_10 = (int)user_map[l[9].property_id];
                }
                info.total_amount += info.amount_10;
            }

            // 未分类
            if (user_map.ContainsKey(0))
            {
                // Key 0 holds customers with no property.
                info.amount_no = (int)user_map[0];
            }
            // amount_no is added whether or not key 0 was present; when it is absent, the row's
            // existing value is added.
            info.total_amount += info.amount_no;
        }

        /// <summary>
        /// 搜索
        /// </summary>
        public void search()
        {
            // The same list instance is kept and cleared, so the grid and the DataBindingComplete
            // handler keep referring to the current rows.
            if (list == null)
            {
                list = new List<CustomerPropertyAmountStat>();
            }
            else
            {
                list.Clear();
            }

            // Each date picker value includes its time of day, but only the calendar date of each
            // step reaches the query, through the formatted string below.
            DateTime dt_min = dateTimeBegin.Value;
            DateTime dt_max = dateTimeEnd.Value;

            // Defaults that remain if a conversion throws: -1 applies no department filter. The
            // empty catch blocks mean a missing or unexpected SelectedValue never stops the
            // search.
            int group_id=-1;
            try
            {
                group_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
            }
            catch { }

            // Property filter: -1 when the placeholder is selected, otherwise a property id.
            int property_id = 0;
            try
            {
                property_id = Convert.ToInt32(comboBoxPropertyId.SelectedValue);
            }
            catch (Exception) { }

            // Status filter: -1 from the placeholder when the user has no status limit, otherwise
            // a status id.
            int status = 0;
            try
            {
                status = Convert.ToInt32(comboBoxStatus.SelectedValue);
            }
            catch (Exception) { }

            // Ids of the selected department and all its descendants. It stays empty when the
            // placeholder (id 0) is chosen.
            List<int> l = new List<int>();

            // Only positive ids filter, so the placeholder's 0 and the -1 default both mean every
            // department.
            if (group_id > 0)
            {
                UserGroupInfo info = new UserGroupInfo();
                groupDB.get(group_id, info);

                // The chosen group comes first, then its subtree from getChildGroupList; e.g.
                // choosing 1 with children 3 and 4 gives [1, 3, 4].
                l.Add(group_id);
                getChildGroupList(group_id, l);
            }

            // One row and one query per day, both ends included; a three-day range gives three
            // rows. When the begin date is after the end date the loop never runs and the list
            // stays empty.
            for (DateTime dt = dt_min; dt <= dt_max; dt = dt.AddDays(1))
            {
                CustomerPropertyAmountStat data = new CustomerPropertyAmountStat();

                // group_name is reused to carry the day as text; the grid later titles this column
                // as the date.
                data.group_name = dt.ToString("yyyy-MM-dd");

                Hashtable user_map = new Hashtable();
                // The same formatted day is passed as both the lower and the upper bound, so each
                // query covers that single day, and the counts arrive in user_map keyed by
                // property id.
                db.searchStat(data.group_name, data.group_name, l, property_id, status, user_map);

                // Counts are moved into the row's fixed slots by position in the property cache,
                // and the total is summed.
                setValue(data, user_map);
                data.dt = dt;
                list.Add(data);
            }

            // The grid is unbound before being rebound, so that it rebuilds its columns from the
            // newly filled list.
            dataGridView_Customer.DataSource = null;

            // 重新构建数据
            if (list.Count == 0)
            {
                // With no rows, the hint panel replaces the chart and the method returns before
                // any column or chart setup, which all assume the grid has columns.
                panelGraph.Visible = true;
                panelGraph.Dock = DockStyle.Fill;
                this.zg1.Visible = false;
                return;
            }

            // Running counter for column display order: the date first, then the total, then one
            // column per property in cache order, then unclassified last.
            int disp_index = 0;

            // The grid generates one column per property of CustomerPropertyAmountStat; the lines
            // below look those columns up by property name.
            dataGridView_Customer.DataSource = list;

            // 隐藏不需要显示的列
            dataGridView_Customer.Columns["user_id"].Visible = false;
            // Columns that hold no data for this report are hidden.
            dataGridView_Customer.Columns["group_id"].Visible = false;
            dataGridView_Customer.Columns["user_name"].Visible = false;
            dataGridView_Customer.Columns["dt"].Visible = false;

            // The date column shows the day string stored in group_name.
            dataGridView_Customer.Columns["group_name"].HeaderText = "日期";
            dataGridView_Customer.Columns["group_name"].Width = 78;
            dataGridView_Customer.Columns["group_name"].DisplayIndex = disp_index++;

            dataGridView_Customer.Columns["total_amount"].HeaderText = "客户总数";
            dataGridView_Customer.Columns["total_amount"].Width = 70;
            dataGridView_Customer.Columns["total_amount"].DisplayIndex = disp_index++;

            // The same cached list that setValue used, so column n's header names the property
            // whose count it shows.
            List<CustomerPropertyInfo> l2 = cache.customer_property_list;

            // Each amount column that maps to a property gets that property's name, a fixed width
            // and the next display slot; unused slots are hidden. With two properties: date 0,
            // total 1, amount_1 2, amount_2 3, amount_no 4, and amount_3 to amount_10 hidden.
            if (l2.Count > 0)
            {
                dataGridView_Customer.Columns["amount_1"].HeaderText = l2[0].property_name;
                dataGridView_Customer.Columns["amount_1"].Width = 70;
                dataGridView_Customer.Columns["amount_1"].DisplayIndex = disp_index++;
            }
            else
            {
                // A hidden column takes no display index, so the visible columns stay numbered
                // without gaps.
                dataGridView_Customer.Columns["amount_1"].Visible = false;
            }
            if (l2.Count > 1)
            {
                dataGridView_Customer.Columns["amount_2"].HeaderText = l2[1].property_name;
                dataGridView_Customer.Columns["amount_2"].Width = 70;
                dataGridView_Customer.Columns["amount_2"].DisplayIndex = disp_index++;
            }
            else
            {
                dataGridView_Customer.Columns["amount_2"].Visible = false;
            }

            if (l2.Count > 2)
            {
                dataGridView_Customer.Columns["amount_3"].HeaderText = l2[2].property_name;
                dataGridView_Customer.Columns["amount_3"].Width = 70;
                dataGridView_Customer.Columns["amount_3"].DisplayIndex = disp_index++;
            }
            else
            {
                dataGridView_Customer.Columns["amount_3"].Visible = false;
            }

            if (l2.Count > 3)
            {
                dataGridView_Customer.Columns["amount_4"].HeaderText = l2[3].property_name;
                dataGridView_Customer.Columns["amount_4"].Width = 70;
                dataGridView_Customer.Columns["amount_4"].DisplayIndex = disp_index++;
            }
            else
            {
                dataGridView_Customer.Columns["amount_4"].Visible = false;
            }

            if (l2.Count > 4)
            {
                dataGridView_Customer.Columns["amount_5"].HeaderText = l2[4].property_name;
                dataGridView_Customer.Columns["amount_5"].Width = 70;
                dataGridView_Customer.Columns["amount_5"].DisplayIndex = disp_index++;
            }
            else
            {
                dataGridView_Customer.Columns["amount_5"].Visible = false;
            }

            if (l2.Count > 5)
            {
                dataGridView_Customer.Columns["amount_6"].HeaderText = l2[5].property_name;
                dataGridView_Customer.Columns["amount_6"].Width = 70;
                dataGridView_Customer.Columns["amount_6"].DisplayIndex = disp_index++;
            }
            else
            {
                dataGridView_Customer.Columns["amount_6"].Visible = false;
            }

            if (l2.Count > 6)
            {
                dataGridView_Customer.Columns["amount_7"].HeaderText = l2[6].property_name;
                dataGridView_Customer.Columns["amount_7"].Width = 70;
                dataGridView_Customer.Columns["amount_7"].DisplayIndex = disp_index++;
            }
            else
            {
                dataGridView_Customer.Columns["amount_7"].Visible = false;
            }

            if (l2.Count > 7)
            {
                dataGridView_Customer.Columns["amount_8"].HeaderText = l2[7].property_name;
                dataGridView_Customer.Columns["amount_8"].Width = 70;
                dataGridView_Customer.Columns["amount_8"].DisplayIndex = disp_index++;
            }
            else
            {
                dataGridView_Customer.Columns["amount_8"].Visible = false;
            }

            if (l2.Count > 8)
            {
                dataGridView_Customer.Columns["amount_9"].HeaderText = l2[8].property_name;
                dataGridView_Customer.Columns["amount_9"].Width = 70;
                dataGridView_Customer.Columns["amount_9"].DisplayIndex = disp_index++;
            }
            else
            {
                dataGridView_Customer.Columns["amount_9"].Visible = false;
            }

            if (l2.Count > 9)
            {
                dataGridView_Customer.Columns["amount_10"].HeaderText = l2[9].property_name;
                dataGridView_Customer.Columns["amount_10"].Width = 70;
                dataGridView_Customer.Columns["amount_10"].DisplayIndex = disp_index++;
            }
            else
            {
                dataGridView_Customer.Columns["amount_10"].Visible = false;
            }

            // Unclassified is always shown, and always last, even when every count is 0.
            dataGridView_Customer.Columns["amount_no"].HeaderText = "未分类";
            dataGridView_Customer.Columns["amount_no"].Width = 70;
            dataGridView_Customer.Columns["amount_no"].DisplayIndex = disp_index++;

            // 绘制统计图
            panelGraph.Visible = false;
            // The chart replaces the hint panel and fills the right-hand pane.
            this.zg1.Visible = true;
            this.zg1.Dock = DockStyle.Fill;
            // Point values shown on hover use a full day format, replacing the month-only format
            // set at design time.
            this.zg1.PointDateFormat = "yyyy-MM-dd";
            this.zg1.IsShowPointValues = true;
            this.zg1.IsEnableHPan = true;
            this.zg1.IsEnableHZoom = true;
            this.zg1.IsEnableVPan = true;
            this.zg1.IsEnableVZoom = true;
            this.zg1.IsEnableWheelZoom = true;

            // A single GraphPane is reused for each search, so earlier curves and objects must be
            // removed before new ones are added.
            GraphPane pane = zg1.GraphPane;

            pane.Title.Text = "客户分类变化趋势";
            pane.YAxis.Title.Text = "客户数量";
            pane.YAxis.Title.FontSpec.Size = 20;
            pane.XAxis.Title.Text = "日期";
            pane.XAxis.Title.FontSpec.Size = 12;

            // 清空现有数据
            pane.CurveList.Clear();
            // Removes the value labels that CreateBarLabels added on an earlier bar search.
            pane.GraphObjList.Clear();

            // Defaults to bars if the chart combo's value cannot be converted.
            int graph_type = 0;
            try
            {
                graph_type = Convert.ToInt32(comboBoxGraph.SelectedValue);
            }
            catch (Exception) { }

            // 设定默认设置值
            pane.XAxis.MajorGrid.IsVisible = true;
            pane.YAxis.MajorGrid.IsVisible = true;
            pane.CurveList.Clear();

            // Bar mode: one bar series each for the total, for each property present (up to ten)
            // and for unclassified, all sharing the same date X values.
            if (graph_type == 0)
            {
                PointPairList p;
                PointPair pp;

                // 总数
                p = new PointPairList();
                // Every series has one point per row, in date order.
                foreach (CustomerPropertyAmountStat info in list)
                {
                    pp = new PointPair();
                    // XDate turns the calendar day into ZedGraph's numeric date, which the
                    // date-typed X axis set at the end expects.
                    pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                    pp.Y = info.total_amount;
                    p.Add(pp);
                }

                // The total series goes in first, so it is the first bar in each day's group and
                // the first legend entry.
                BarItem bar = pane.AddBar("总数", p, Color.Red);
                Color[] color_list = new Color[] { 
                                                Color.Red,
                                                Color.Red,
                                                Color.Red,
                                                Color.Red,
                                                Color.Red
                                            };
                // Every color in the fill array is the same, and FillType.Solid is set, so the bar
                // is one flat color.
                bar.Bar.Fill = new Fill(color_list);
                bar.Bar.Fill.Type = FillType.Solid;
                // RangeMin and RangeMax are the same on every bar series.
                bar.Bar.Fill.RangeMin = 0;
                bar.Bar.Fill.RangeMax = 4.0;

                // 客户属性1
                if (l2.Count > 0)
                {
                    // Each property series is added only when the cache has that property, in the
                    // same order and with the same guard as the grid columns.
                    p = new PointPairList();
                    foreach (CustomerPropertyAmountStat info in list)
                    {
                        pp = new PointPair();
                        pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                        pp.Y = info.amount_1;
                        p.Add(pp);
                    }

                    BarItem bar1 = pane.AddBar(l2[0].property_name, p, Color.Blue);
                    color_list = new Color[] { 
                                                Color.Blue,
                                                Color.Blue,
                                                Color.Blue,
                                                Color.Blue,
                                                Color.Blue
                                            };
                    bar1.Bar.Fill = new Fill(color_list);
                    bar1.Bar.Fill.Type = FillType.Solid;
                    bar1.Bar.Fill.RangeMin = 0;
                    bar1.Bar.Fill.RangeMax = 4.0;
                }

                // 客户属性2
                if (l2.Count > 1)
                {
                    p = new PointPairList();
                    foreach (CustomerPropertyAmountStat info in list)
                    {
                        pp = new PointPair();
                        pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                        pp.Y = info.amount_2;
                        p.Add(pp);
                    }

                    BarItem bar2 = pane.AddBar(l2[1].property_name, p, Color.Yellow);
                    color_list = new Color[] { 
                                                Color.Yellow,
                                                Color.Yellow,
                                                Color.Yellow,
                                                Color.Yellow,
                                                Color.Yellow
                                            };
                    bar2.Bar.Fill = new Fill(color_list);
                    bar2.Bar.Fill.Type = FillType.Solid;
                    bar2.Bar.Fill.RangeMin = 0;
                    bar2.Bar.Fill.RangeMax = 4.0;
                }

                // 客户属性3
                if (l2.Count > 2)
                {
                    p = new PointPairList();
                    foreach (CustomerPropertyAmountStat info in list)
                    {
                        pp = new PointPair();
                        pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                        pp.Y = info.amount_3;
                        p.Add(pp);
                    }

                    BarItem bar3 = pane.AddBar(l2[2].property_name, p, Color.Orange);
                    color_list = new Color[] { 
                                                Color.Orange,
                                                Color.Orange,
                                                Color.Orange,
                                                Color.Orange,
                                                Color.Orange
                                            };
                    bar3.Bar.Fill = new Fill(color_list);
                    bar3.Bar.Fill.Type = FillType.Solid;
                    bar3.Bar.Fill.RangeMin = 0;
                    bar3.Bar.Fill.RangeMax = 4.0;
                }

                // 客户属性4
                if (l2.Count > 3)
                {
                    p = new PointPairList();
                    foreach (CustomerPropertyAmountStat info in list)
                    {
                        pp = new PointPair();
                        pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                        pp.Y = info.amount_4;
                        p.Add(pp);
                    }

                    BarItem bar4 = pane.AddBar(l2[3].property_name, p, Color.Orchid);
                    color_list = new Color[] { 
                                                Color.Orchid,
                                                Color.Orchid,
                                                Color.Orchid,
                                                Color.Orchid,
                                                Color.Orchid
                                            };
                    bar4.Bar.Fill = new Fill(color_list);
                    bar4.Bar.Fill.Type = FillType.Solid;
                    bar4.Bar.Fill.RangeMin = 0;
                    bar4.Bar.Fill.RangeMax = 4.0;
                }

                // 客户属性5
                if (l2.Count > 4)
                {
                    p = new PointPairList();
                    foreach (CustomerPropertyAmountStat info in list)
                    {
                        pp = new PointPair();
                        pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                        pp.Y = info.amount_5;
                        p.Add(pp);
                    }

                    BarItem bar5 = pane.AddBar(l2[4].property_name, p, Color.Aqua);
                    color_list = new Color[] { 
                                                Color.Aqua,
                                                Color.Aqua,
                                                Color.Aqua,
                                                Color.Aqua,
                                                Color.Aqua
                                            };
                    bar5.Bar.Fill = new Fill(color_list);
                    bar5.Bar.Fill.Type = FillType.Solid;
                    bar5.Bar.Fill.RangeMin = 0;
                    bar5.Bar.Fill.RangeMax = 4.0;
                }

                // 客户属性6
                if (l2.Count > 5)
                {
                    p = new PointPairList();
                    foreach (CustomerPropertyAmountStat info in list)
                    {
                        pp = new PointPair();
                        pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                        pp.Y = info.amount_6;
                        p.Add(pp);
                    }

                    BarItem bar6 = pane.AddBar(l2[5].property_name, p, Color.Silver);
                    color_list = new Color[] { 
                                                Color.Silver,
                                                Color.Silver,
                                                Color.Silver,
                                                Color.Silver,
                                                Color.Silver
                                            };
                    bar6.Bar.Fill = new Fill(color_list);
                    bar6.Bar.Fill.Type = FillType.Solid;
                    bar6.Bar.Fill.RangeMin = 0;
                    bar6.Bar.Fill.RangeMax = 4.0;
                }

                // 客户属性7
                if (l2.Count > 6)
                {
                    p = new PointPairList();
                    foreach (CustomerPropertyAmountStat info in list)
                    {
                        pp = new PointPair();
                        pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                        pp.Y = info.amount_7;
                        p.Add(pp);
                    }

                    BarItem bar7 = pane.AddBar(l2[6].property_name, p, Color.Teal);
                    color_list = new Color[] { 
                                                Color.Teal,
                                                Color.Teal,
                                                Color.Teal,
                                                Color.Teal,
                                                Color.Teal
                                            };
                    bar7.Bar.Fill = new Fill(color_list);
                    bar7.Bar.Fill.Type = FillType.Solid;
                    bar7.Bar.Fill.RangeMin = 0;
                    bar7.Bar.Fill.RangeMax = 4.0;
                }

                // 客户属性8
                if (l2.Count > 7)
                {
                    p = new PointPairList();
                    foreach (CustomerPropertyAmountStat info in list)
                    {
                        pp = new PointPair();
                        pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                        pp.Y = info.amount_8;
                        p.Add(pp);
                    }

                    BarItem bar8 = pane.AddBar(l2[7].property_name, p, Color.Beige);
                    color_list = new Color[] { 
                                                Color.Beige,
                                                Color.Beige,
                                                Color.Beige,
                                                Color.Beige,
                                                Color.Beige
                                            };
                    bar8.Bar.Fill = new Fill(color_list);
                    bar8.Bar.Fill.Type = FillType.Solid;
                    bar8.Bar.Fill.RangeMin = 0;
                    bar8.Bar.Fill.RangeMax = 4.0;
                }

                // 客户属性9
                if (l2.Count > 8)
                {
                    p = new PointPairList();
                    foreach (CustomerPropertyAmountStat info in list)
                    {
                        pp = new PointPair();
                        pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                        pp.Y = info.amount_9;
                        p.Add(pp);
                    }

                    BarItem bar9 = pane.AddBar(l2[8].property_name, p, Color.Bisque);
                    color_list = new Color[] { 
                                                Color.Bisque,
                                                Color.Bisque,
                                                Color.Bisque,
                                                Color.Bisque,
                                                Color.Bisque
                                            };
                    bar9.Bar.Fill = new Fill(color_list);
                    bar9.Bar.Fill.Type = FillType.Solid;
                    bar9.Bar.Fill.RangeMin = 0;
                    bar9.Bar.Fill.RangeMax = 4.0;
                }

                // 客户属性10
                if (l2.Count > 9)
                {
                    p = new PointPairList();
                    foreach (CustomerPropertyAmountStat info in list)
                    {
                        pp = new PointPair();
                        pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                        pp.Y = info.amount_10;
                        p.Add(pp);
                    }

                    BarItem bar10 = pane.AddBar(l2[9].property_name, p, Color.BlanchedAlmond);
                    color_list = new Color[] { 
                                                Color.BlanchedAlmond,
                                                Color.BlanchedAlmond,
                                                Color.BlanchedAlmond,
                                                Color.BlanchedAlmond,
                                                Color.BlanchedAlmond
                                            };
                    bar10.Bar.Fill = new Fill(color_list);
                    bar10.Bar.Fill.Type = FillType.Solid;
                    bar10.Bar.Fill.RangeMin = 0;
                    bar10.Bar.Fill.RangeMax = 4.0;
                }

                // 未分類
                p = new PointPairList();
                // The unclassified series is added in every case, after the property series.
                foreach (CustomerPropertyAmountStat info in list)
                {
                    pp = new PointPair();
                    pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                    pp.Y = info.amount_no;
                    p.Add(pp);
                }

                // BlueViolet is palette entry 11, the color line mode uses for unclassified
                // through getColor(11).
                BarItem bar11 = pane.AddBar("未分类", p, Color.BlueViolet);
                color_list = new Color[] { 
                                                Color.BlueViolet,
                                                Color.BlueViolet,
                                                Color.BlueViolet,
                                                Color.BlueViolet,
                                                Color.BlueViolet
                                            };
                bar11.Bar.Fill = new Fill(color_list);
                bar11.Bar.Fill.Type = FillType.Solid;
                bar11.Bar.Fill.RangeMin = 0;
                bar11.Bar.Fill.RangeMax = 4.0;

                // Gradient backgrounds are set only in bar mode; line mode does not reset them, so
                // after a bar search they stay on the reused pane.
                pane.Chart.Fill = new Fill(Color.White, Color.FromArgb(220, 220, 255), 45.0f);
                pane.Fill = new Fill(Color.White, Color.FromArgb(255, 255, 225), 45.0f);

                // Show the bar value
                BarItem.CreateBarLabels(pane, false, "f0");
            }
            else
            {
                // Line mode: the same series in the same order as bar mode, drawn as curves whose
                // colors come from getColor(0) to getColor(11).
                PointPairList p;
                PointPair pp;

                // 总数
                p = new PointPairList();
                // Total curve points: one per day, taken from total_amount.
                foreach (CustomerPropertyAmountStat info in list)
                {
                    pp = new PointPair();
                    pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                    pp.Y = info.total_amount;
                    p.Add(pp);
                }

                // Each curve is 2 pixels wide and antialiased, with white-filled markers of size
                // 7, so single days remain visible.
                LineItem line1 = pane.AddCurve("总数", p, this.getColor(0), SymbolType.Default);
                line1.Line.Width = 2f;
                line1.Line.IsAntiAlias = true;
                line1.Symbol.Fill = new Fill(Color.White);
                line1.Symbol.Size = 7f;

                // 客户属性1
                if (l2.Count > 0)
                {
                    p = new PointPairList();
                    foreach (CustomerPropertyAmountStat info in list)
                    {
                        pp = new PointPair();
                        pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                        pp.Y = info.amount_1;
                        p.Add(pp);
                    }

                    // Property n uses getColor(n), which lines up with the bar colors for the same
                    // slot.
                    LineItem line2 = pane.AddCurve(l2[0].property_name, p, this.getColor(1), SymbolType.Default);
                    line2.Line.Width = 2f;
                    line2.Line.IsAntiAlias = true;
                    line2.Symbol.Fill = new Fill(Color.White);
                    line2.Symbol.Size = 7f;
                }

                // 客户属性2
                if (l2.Count > 1)
                {
                    p = new PointPairList();
                    foreach (CustomerPropertyAmountStat info in list)
                    {
                        pp = new PointPair();
                        pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                        pp.Y = info.amount_2;
                        p.Add(pp);
                    }

                    LineItem line3 = pane.AddCurve(l2[1].property_name, p, this.getColor(2), SymbolType.Default);
                    line3.Line.Width = 2f;
                    line3.Line.IsAntiAlias = true;
                    line3.Symbol.Fill = new Fill(Color.White);
                    line3.Symbol.Size = 7f;
                }

                // 客户属性3
                if (l2.Count > 2)
                {
                    p = new PointPairList();
                    foreach (CustomerPropertyAmountStat info in list)
                    {
                        pp = new PointPair();
                        pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                        pp.Y = info.amount_3;
                        p.Add(pp);
                    }

                    LineItem line4 = pane.AddCurve(l2[2].property_name, p, this.getColor(3), SymbolType.Default);
                    line4.Line.Width = 2f;
                    line4.Line.IsAntiAlias = true;
                    line4.Symbol.Fill = new Fill(Color.White);
                    line4.Symbol.Size = 7f;
                }

                // 客户属性4
                if (l2.Count > 3)
                {
                    p = new PointPairList();
                    foreach (CustomerPropertyAmountStat info in list)
                    {
                        pp = new PointPair();
                        pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                        pp.Y = info.amount_4;
                        p.Add(pp);
                    }

                    LineItem line5 = pane.AddCurve(l2[3].property_name, p, this.getColor(4), SymbolType.Default);
                    line5.Line.Width = 2f;
                    line5.Line.IsAntiAlias = true;
                    line5.Symbol.Fill = new Fill(Color.White);
                    line5.Symbol.Size = 7f;
                }

                // 客户属性5
                if (l2.Count > 4)
                {
                    p = new PointPairList();
                    foreach (CustomerPropertyAmountStat info in list)
                    {
                        pp = new PointPair();
                        pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                        pp.Y = info.amount_5;
                        p.Add(pp);
                    }

                    LineItem line6 = pane.AddCurve(l2[4].property_name, p, this.getColor(5), SymbolType.Default);
                    line6.Line.Width = 2f;
                    line6.Line.IsAntiAlias = true;
                    line6.Symbol.Fill = new Fill(Color.White);
                    line6.Symbol.Size = 7f;
                }

                // 客户属性6
                if (l2.Count > 5)
                {
                    p = new PointPairList();
                    foreach (CustomerPropertyAmountStat info in list)
                    {
                        pp = new PointPair();
                        pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                        pp.Y = info.amount_6;
                        p.Add(pp);
                    }

                    LineItem line8 = pane.AddCurve(l2[5].property_name, p, this.getColor(6), SymbolType.Default);
                    line8.Line.Width = 2f;
                    line8.Line.IsAntiAlias = true;
                    line8.Symbol.Fill = new Fill(Color.White);
                    line8.Symbol.Size = 7f;
                }

                // 客户属性7
                if (l2.Count > 6)
                {
                    p = new PointPairList();
                    foreach (CustomerPropertyAmountStat info in list)
                    {
                        pp = new PointPair();
                        pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                        pp.Y = info.amount_7;
                        p.Add(pp);
                    }

                    LineItem line9 = pane.AddCurve(l2[6].property_name, p, this.getColor(7), SymbolType.Default);
                    line9.Line.Width = 2f;
                    line9.Line.IsAntiAlias = true;
                    line9.Symbol.Fill = new Fill(Color.White);
                    line9.Symbol.Size = 7f;
                }

                // 客户属性8
                if (l2.Count > 7)
                {
                    p = new PointPairList();
                    foreach (CustomerPropertyAmountStat info in list)
                    {
                        pp = new PointPair();
                        pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                        pp.Y = info.amount_8;
                        p.Add(pp);
                    }

                    LineItem line10 = pane.AddCurve(l2[7].property_name, p, this.getColor(8), SymbolType.Default);
                    line10.Line.Width = 2f;
                    line10.Line.IsAntiAlias = true;
                    line10.Symbol.Fill = new Fill(Color.White);
                    line10.Symbol.Size = 7f;
                }

                // 客户属性9
                if (l2.Count > 8)
                {
                    p = new PointPairList();
                    foreach (CustomerPropertyAmountStat info in list)
                    {
                        pp = new PointPair();
                        pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                        pp.Y = info.amount_9;
                        p.Add(pp);
                    }

                    LineItem line11 = pane.AddCurve(l2[8].property_name, p, this.getColor(9), SymbolType.Default);
                    line11.Line.Width = 2f;
                    line11.Line.IsAntiAlias = true;
                    line11.Symbol.Fill = new Fill(Color.White);
                    line11.Symbol.Size = 7f;
                }

                // 客户属性10
                if (l2.Count > 9)
                {
                    p = new PointPairList();
                    foreach (CustomerPropertyAmountStat info in list)
                    {
                        pp = new PointPair();
                        pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                        pp.Y = info.amount_10;
                        p.Add(pp);
                    }

                    // The tenth property takes getColor(10), BlanchedAlmond, just as in bar mode.
                    LineItem line12 = pane.AddCurve(l2[9].property_name, p, this.getColor(10), SymbolType.Default);
                    line12.Line.Width = 2f;
                    line12.Line.IsAntiAlias = true;
                    line12.Symbol.Fill = new Fill(Color.White);
                    line12.Symbol.Size = 7f;
                }

                // 未分類
                p = new PointPairList();
                foreach (CustomerPropertyAmountStat info in list)
                {
                    pp = new PointPair();
                    pp.X = new XDate(info.dt.Year, info.dt.Month, info.dt.Day);
                    pp.Y = info.amount_no;
                    p.Add(pp);
                }

                // Index 11 is BlueViolet, the same color as the unclassified bars.
                LineItem line13 = pane.AddCurve("未分类", p, this.getColor(11), SymbolType.Default);
                line13.Line.Width = 2f;
                line13.Line.IsAntiAlias = true;
                line13.Symbol.Fill = new Fill(Color.White);
                line13.Symbol.Size = 7f;
            }

            // The date axis makes the XDate values display as dates, labelled month-day.
            pane.XAxis.Type = AxisType.Date;
            pane.XAxis.Scale.Format = "MM-dd";

            // Tell ZedGraph to calculate the axis ranges
            pane.AxisChange();

            // Make sure the Graph gets redrawn
            zg1.Refresh();

            // AxisChange rescales the axes to the new curves, and the refreshes then repaint the
            // chart and the form with the result.
            this.Refresh();
        }

        /// <summary>
        /// The grid is unbound before search runs, so the old rows disappear even if the new query
        /// takes a while.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            // search unbinds the grid again itself, so this step only clears the display sooner.
            dataGridView_Customer.DataSource = null;
            search();
        }

        /// <summary>
        /// A right-click on a data cell moves the current cell there, which also selects that row
        /// since the grid selects full rows.
        /// </summary>
        private void dataGridView_Customer_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Left and other buttons are left to the grid's default handling.
            if (e.Button == MouseButtons.Right)
            {
                // Header cells report index -1 and are ignored.
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    DataGridViewSelectedRowCollection rows = this.dataGridView_Customer.SelectedRows;
                    // With several rows selected, the selection is kept as it is rather than
                    // reduced to the clicked row.
                    if (rows.Count > 1)
                    {
                        return;
                    }

                    // Assigning CurrentCell is what moves the selection to the row under the
                    // pointer.
                    dataGridView_Customer.CurrentCell = dataGridView_Customer[e.ColumnIndex, e.RowIndex];
                }
            }
        }

        /// <summary>
        /// Sets the range to the current Monday through Sunday.
        /// </summary>
        private void linkLabelWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // 获取本周开始日期：
            int d = Convert.ToInt32(DateTime.Now.DayOfWeek.ToString("d"));

            // DayOfWeek's numeric value is 0 for Sunday through 6 for Saturday, and Sunday is
            // treated as day 7. On a Wednesday d = 3 and the start is two days back; on a Sunday
            // the start is six days back, the preceding Monday.
            DateTime dt1 = DateTime.Now.AddDays(1 - (d == 0 ? 7 : d));
            // The end is six days after the start, the Sunday of the same week. Both values keep
            // the current time of day.
            DateTime dt2 = dt1.AddDays(6); ;

            dateTimeBegin.Value = dt1;
            dateTimeEnd.Value = dt2;
        }

        /// <summary>
        /// Sets the range to the first through the last day of the current month.
        /// </summary>
        private void linkLabelMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Today is used, so the time part is midnight.
            dateTimeBegin.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // The last day is found by going to the first of the next month and stepping back one
            // day, which handles months of 28 to 31 days.
            dateTimeEnd.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);
        }

        /// <summary>
        /// Sets the range to the current calendar quarter.
        /// </summary>
        private void linkLabelQuarter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DateTime dt = DateTime.Now;
            // Steps back to the quarter's first month: in month 5, (5 - 1) % 3 = 1, so one month
            // back to month 4; in months 1, 4, 7 and 10 it stays put.
            DateTime dt1 = dt.AddMonths(-((dt.Month - 1) % 3));
            // Moves to day 1 of that month.
            DateTime dt2 = dt1.AddDays(1 - dt1.Day);
            // Three months later minus one day gives the quarter's last day; from the first of
            // month 4 that is the last day of month 6. The time of day comes from DateTime.Now.
            DateTime dt3 = dt2.AddMonths(3).AddDays(-1);

            dateTimeBegin.Value = dt2;

            dateTimeEnd.Value = dt3;
        }

        /// <summary>
        /// Sets the range to the whole current year.
        /// </summary>
        private void linkLabelYear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            dateTimeBegin.Value = new DateTime(DateTime.Today.Year, 1, 1);

            // The first of next January minus one day is the last day of this year.
            dateTimeEnd.Value = new DateTime(DateTime.Today.Year, 1, 1).AddYears(1).AddDays(-1);
        }

        /// <summary>
        /// Stripes the rows after each bind: rows with even index get gray, those with odd index
        /// get AliceBlue.
        /// </summary>
        private void dataGridView_Customer_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // The loop counts from the shared list rather than the grid, so it relies on the grid
            // being bound to that list.
            for (int i = 0; i < list.Count; i++)
            {
                // Row 0 is gray, row 1 AliceBlue, and so on alternately.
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
}
