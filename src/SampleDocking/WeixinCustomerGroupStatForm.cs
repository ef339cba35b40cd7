/*
 * Builds a WeChat customer statistics report: filter combo boxes select a date range, department
 * (with all its sub-departments), user, WeChat account, customer stage and contact type, and
 * search() fetches grouped totals into a list shown both in the grid and as a ZedGraph bar or line
 * chart. The constructor fills a parent-to-children group map, binds the filter lists with
 * placeholder entries, then runs one search with the default filters. Changing the department
 * reloads the user list, and changing the user reloads the WeChat account list. The week, month,
 * quarter and year links only set the two date pickers; a new report needs the search button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using com.solvetec.crm.dao;
using com.solvetec.crm.bean;
using com.solvetec.crm.util;
using com.solvetec.crm.cache;

using ZedGraph;

namespace SampleDocking
{
    public partial class WeixinCustomerGroupStatForm : Form
    {
        /// <summary>
        /// Shared singleton cache supplying group, user and WeChat account lists.
        /// </summary>
        private CommonDataCache cache = CommonDataCache.getInstance();
        private UserGroupDB groupDB = new UserGroupDB();
        /// <summary>
        /// Maps a parent_id to the List&lt;UserGroupInfo&gt; of its direct child groups; filled by
        /// getGroupList and read when expanding a department into its descendants.
        /// </summary>
        public Hashtable map = new Hashtable();
        /// <summary>
        /// Receives the indented copies of groups made by add_combobox_item.
        /// </summary>
        List<UserGroupInfo> group_list = new List<UserGroupInfo>();
        /// <summary>
        /// Result rows of the last search; the same instance is cleared and refilled on each search
        /// and is bound to the grid.
        /// </summary>
        private List<CustomerGraphInfo> list;
        /// <summary>
        /// Axis and column captions looked up by position: kind_list by AnalyseCycle, data_list by
        /// StatSum.
        /// </summary>
        private List<AttributeInfo> kind_list = new List<AttributeInfo>();
        private List<AttributeInfo> data_list = new List<AttributeInfo>();
        private WeixinRcontactDB db;
        private Random rad = new Random();
        /// <summary>
        /// Fixed palette of 14 colors for getColor; indexes past the end fall back to random
        /// colors.
        /// </summary>
        private Color[] c_list = new Color[]{Color.Navy,Color.Purple,Color.LimeGreen,Color.SandyBrown,Color.Red,Color.Blue,Color.Green,Color.Yellow,Color.Orange,Color.Orchid,Color.Aqua,Color.Silver,Color.Teal,Color.Gold};

        /// <summary>
        /// Order matters: db must exist before search runs, InitializeComponent creates the
        /// controls setSearchBox binds, and getGroupList fills map before search expands the
        /// selected department.
        /// </summary>
        public WeixinCustomerGroupStatForm()
        {
            db = new WeixinRcontactDB();
            InitializeComponent();
            getGroupList();
            setSearchBox();
            search();
        }
        /// <summary>
        /// Groups every valid group under its parent_id, so a group with parent 5 ends up in the
        /// list stored at map[5]; top-level groups share whatever parent value they carry.
        /// </summary>
        public void getGroupList()
        {
            List<UserGroupInfo> rows = cache.valid_group_list;
            foreach(UserGroupInfo obj in rows)
            {
                if (map.ContainsKey(obj.parent_id))
                {
                    List<UserGroupInfo> p_list = (List<UserGroupInfo>) map[obj.parent_id];
                    p_list.Add(obj);
                    map.Remove(obj.parent_id);
                    map.Add(obj.parent_id, p_list);
                }
                else
                {
                    List<UserGroupInfo> p_list = new List<UserGroupInfo>();
                    p_list.Add(obj);
                    map.Add(obj.parent_id, p_list);
                }
            }
        }

        /// <summary>
        /// Depth-first walk that appends every descendant of group_id to list, children before
        /// grandchildren of the next sibling; a group with no entry in map adds nothing. Requires
        /// getGroupList to have run.
        /// </summary>
        public void getChildGroupList(int group_id, List<int> list)
        {
            if (!map.ContainsKey(group_id))
            {
                return;
            }
            List<UserGroupInfo> data = (List<UserGroupInfo>)map[group_id];
            foreach(UserGroupInfo obj in data)
            {
                list.Add(obj.group_id);
                getChildGroupList(obj.group_id,list);
            }
        }

        /// <summary>
        /// Appends an indented copy of info, then recurses into its children one level deeper, so
        /// the result lists groups in tree order.
        /// </summary>
        private void add_combobox_item(UserGroupInfo info, int level_id)
        {
            // Level 0 gets no prefix; level 2 gets two spaces then "∟", e.g. "  ∟Sales".
            string s = "";
            if (level_id != 0)
            {
                for (int i = 0; i < level_id; i++)
                {
                    s = s + " ";
                }
                s = s + "∟";
            }

            // A copy is stored so the prefixed name does not change the UserGroupInfo held in the
            // cache.
            UserGroupInfo obj = new UserGroupInfo();
            obj.group_id = info.group_id;
            obj.is_stat_score = info.is_stat_score;
            obj.only_first_deal = info.only_first_deal;
            obj.order_kind_id = info.order_kind_id;
            obj.order_kind_name = info.order_kind_name;
            obj.parent_id = info.parent_id;
            obj.group_name = s + info.group_name;
            group_list.Add(obj);

            if (!map.ContainsKey(info.group_id))
            {
                return;
            }

            List<UserGroupInfo> child = (List<UserGroupInfo>)map[info.group_id];
            foreach(UserGroupInfo item in child)
            {
                add_combobox_item(item, level_id + 1);
            }
        }

        /// <summary>
        /// Uses the enum's integer value as a position in kind_list (年, 月, 日, 时 at 0 to 3); any
        /// value outside the list falls back to the first entry.
        /// </summary>
        private String getKindName(AnalyseCycle field)
        {
            int i = (int)field;
            if (i < 0 || i > kind_list.Count - 1)
            {
                i = 0;
            }
            return kind_list[i].name;
        }
        /// <summary>
        /// Looks up by position in data_list, not by the stored val; out-of-range values fall back
        /// to the first entry.
        /// </summary>
        private String getDataName(StatSum field)
        {
            int i = (int)field;
            if (i < 0 || i > data_list.Count - 1)
            {
                i = 0;
            }
            return data_list[i].name;
        }
        /// <summary>
        /// Binds every filter combo box. Each list that allows "no filter" gets a placeholder first
        /// entry: user_id 0, weixin_id -1, property_id 0 and contact type -1, which search() treats
        /// as no restriction.
        /// </summary>
        private void setSearchBox()
        {
            List<UserGroupInfo> groupList = new List<UserGroupInfo>();
            groupList.AddRange(cache.my_group_list);
            // DataSource is set before ValueMember, so a SelectedIndexChanged raised here can see
            // the whole UserGroupInfo as SelectedValue; comboBoxGetSelectGroupId handles that
            // case.
            comboBoxGroup.DataSource=groupList;
            comboBoxGroup.DisplayMember = "group_name";
            comboBoxGroup.ValueMember = "group_id";
            // Preselects the current user's own group; the user list below is then built from the
            // cache for that same group.
            comboBoxGroup.SelectedValue = RunContext.getInstance().user.group_id;
            List<UserInfoInfo> uList = new List<UserInfoInfo>();
            UserInfoInfo ui = new UserInfoInfo();
            ui.user_id = 0;
            ui.real_name = "-用户-";
            uList.Add(ui);

            List<UserInfoInfo> dd_uList = cache.getUserListByGroup(RunContext.getInstance().user.group_id);
            uList.AddRange(dd_uList);
            comboBoxUserId.DataSource = uList;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";

            List<UserWeixinInfo> uwList = new List<UserWeixinInfo>();
            UserWeixinInfo uw = new UserWeixinInfo();
            uw.weixin_number = "-微信-";
            uw.weixin_id = -1;
            uwList.Add(uw);
            // Only the placeholder is bound at first; comboBoxUserId_SelectedIndexChanged loads a
            // chosen user's accounts.
            comboBoxWeixin.DataSource = uwList;
            comboBoxWeixin.DisplayMember = "weixin_number";
            comboBoxWeixin.ValueMember = "weixin_id";

            AttributeInfo o_y = new AttributeInfo();
            o_y.val = 0;
            o_y.name = "年";
            kind_list.Add(o_y);
            AttributeInfo o_m = new AttributeInfo();
            o_m.val = 1;
            o_m.name = "月";
            kind_list.Add(o_m);
            AttributeInfo o_d = new AttributeInfo();
            o_d.val = 2;
            o_d.name = "日";
            kind_list.Add(o_d);
            AttributeInfo o_h = new AttributeInfo();
            o_h.val = 3;
            o_h.name = "时";
            kind_list.Add(o_h);
            comboBoxStatKind.DataSource = kind_list;
            comboBoxStatKind.DisplayMember = "name";
            comboBoxStatKind.ValueMember = "val";
            // Selects the entry whose val is 1, named 月, so the initial report is grouped by
            // month.
            comboBoxStatKind.SelectedValue = 1;

            List<AttributeInfo> g_type = new List<AttributeInfo>();
            AttributeInfo g_zhu = new AttributeInfo();
            g_zhu.val = 0;
            g_zhu.name = "柱状";
            g_type.Add(g_zhu);
            AttributeInfo g_zhe = new AttributeInfo();
            g_zhe.val = 1;
            g_zhe.name = "折线";
            g_type.Add(g_zhe);
            comboBoxGraph.DataSource = g_type;
            comboBoxGraph.DisplayMember = "name";
            comboBoxGraph.ValueMember = "val";

            CustomerPropertyDB propertyDB = new CustomerPropertyDB();
            List<CustomerPropertyInfo> pList = new List<CustomerPropertyInfo>();
            CustomerPropertyInfo info = new CustomerPropertyInfo();
            info.property_id = 0;
            info.property_name = "-" + com.solvetec.crm.util.Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE + "-";
            pList.Add(info);
            // Database records are appended after the placeholder already in pList.
            propertyDB.getAllRecord(pList);
            comboBoxCustomerProperty.DataSource = pList;
            comboBoxCustomerProperty.DisplayMember = "property_name";
            comboBoxCustomerProperty.ValueMember = "property_id";

            // The order of these entries must follow the StatSum values, because getDataName
            // indexes this list by the enum's integer value.
            AttributeInfo c_num = new AttributeInfo();
            c_num.val = (int)StatSum.CUSTOMER_NUM;
            c_num.name = "客户数量";
            data_list.Add(c_num);
            AttributeInfo c_total_amount = new AttributeInfo();
            c_total_amount.val = (int)StatSum.TOTAL_AMOUNT;
            c_total_amount.name = "销售金额";
            data_list.Add(c_total_amount);
            AttributeInfo c_receiving_amount = new AttributeInfo();
            c_receiving_amount.val = (int)StatSum.RECEIVING_AMOUNT;
            c_receiving_amount.name = "应收金额";
            data_list.Add(c_receiving_amount);
            AttributeInfo c_q = new AttributeInfo();
            c_q.val = (int)StatSum.Q;
            c_q.name = "回款金额";
            data_list.Add(c_q);
            AttributeInfo c_cn = new AttributeInfo();
            c_cn.val = (int)StatSum.CONTACT_NUM;
            c_cn.name = "联系次数";
            data_list.Add(c_cn);
            AttributeInfo c_sn = new AttributeInfo();
            c_sn.val = (int)StatSum.SALE_NUM;
            c_sn.name = "销售次数";
            data_list.Add(c_sn);

            List<AttributeInfo> rt_list = new List<AttributeInfo>();
            AttributeInfo rt_info = new AttributeInfo();
            rt_info.val = -1;
            rt_info.name = "-类型-";
            rt_list.Add(rt_info);
            rt_info = new AttributeInfo();
            rt_info.val = 1;
            rt_info.name = "微信好友";
            rt_list.Add(rt_info);
            rt_info = new AttributeInfo();
            rt_info.val = 2;
            rt_info.name = "微信群";
            rt_list.Add(rt_info);
            rt_info = new AttributeInfo();
            rt_info.val = 3;
            rt_info.name = "公众号";
            rt_list.Add(rt_info);
            rt_info = new AttributeInfo();
            rt_info.val = 4;
            rt_info.name = "系统用户";
            rt_list.Add(rt_info);
            comboBoxRcontactType.DataSource = rt_list;
            comboBoxRcontactType.DisplayMember = "name";
            comboBoxRcontactType.ValueMember = "val";

        }

        /// <summary>
        /// Each channel is a multiple of 10 from 0 to 240, since Next(25) returns 0 to 24.
        /// </summary>
        private Color getRandColor(){
            int r = rad.Next(25)*10;
            int g = rad.Next(25)*10;
            int b = rad.Next(25)*10;
            return Color.FromArgb(r,g,b);
        }

        /// <summary>
        /// k from 0 to 13 returns a fixed palette color; negative or larger k gets a random color.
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
        /// Reads the filters, asks the database for grouped totals, relabels each row's period,
        /// binds the rows to the grid and redraws the chart; with no rows it shows the "no data"
        /// panel instead.
        /// </summary>
        public void search()
        {
            // Reusing and clearing the same list keeps the grid and DataBindingComplete working on
            // one instance.
            if (list == null)
            {
                list = new List<CustomerGraphInfo>();
            }
            else
            {
                list.Clear();
            }
            int property_id = 0;
            try
            {
                // Each filter read keeps its default if conversion throws; Convert.ToInt32 of a
                // null SelectedValue returns 0, not the default.
                property_id = Convert.ToInt32(comboBoxCustomerProperty.SelectedValue);
            }
            catch (Exception)
            { 
            }
            int parent_id = -1;
            try
            {
                parent_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
            }
            catch (Exception)
            {

            }
            int user_id = -1;
            try
            {
                user_id = Convert.ToInt32(comboBoxUserId.SelectedValue);
            }catch(Exception){
            }

            int weixin_id = -1;
            try
            {
                weixin_id = Convert.ToInt32(comboBoxWeixin.SelectedValue);
            }
            catch (Exception)
            {
            }

            String uin = "";
            // Only a real account (id above 0) is turned into a uin; the -1 placeholder leaves uin
            // empty.
            if (weixin_id > 0)
            {
                uin = cache.getUinByWeixinId(weixin_id);
            }

            String start_date = null;
            try
            {
                start_date = dateTimeBegin.Value.ToString("yyyy-MM-dd");
            }
            catch (Exception)
            {
            }

            String stop_date = null;
            try
            {
                stop_date = dateTimeEnd.Value.ToString("yyyy-MM-dd");
            }
            catch (Exception)
            {
            }

            int rt_id = -1;
            try
            {
                rt_id = Convert.ToInt32(comboBoxRcontactType.SelectedValue);
            }
            catch (Exception)
            { }

            AnalyseCycle cycle = AnalyseCycle.MONTH;
            try
            {
                cycle = (AnalyseCycle)Convert.ToInt32(comboBoxStatKind.SelectedValue);
            }
            catch (Exception)
            { }

            // The summed measure is always the customer count here; no control selects another.
            StatSum sum = StatSum.CUSTOMER_NUM;
            List<int> group_list = new List<int>();
            // A selected department widens to itself plus all descendants; with no department the
            // empty list is passed.
            if (parent_id > 0)
            {
                group_list.Add(parent_id);
                getChildGroupList(parent_id, group_list);
            }
            db.weixinSearchStat(start_date, stop_date, group_list, user_id, uin, property_id, rt_id, cycle, sum, list);
            // Unbinding before the empty check leaves the grid blank when there are no rows.
            dataGridView_Customer.DataSource = null;
            if (list.Count == 0)
            {
                panelGraph.Visible = true;
                panelGraph.Dock = DockStyle.Fill;
                zg1.Visible = false;
                return;
            }

            foreach (CustomerGraphInfo info in list)
            {
                switch (cycle)
                {
                    case AnalyseCycle.YEAR:
                        info.stat_field_name = info.stat_field_id.ToString();
                        break;
                    // Month keys carry the month plus 10 in the last two digits: 202313 gives 2023
                    // and 13 - 10 = 3, so "2023-3".
                    case AnalyseCycle.MONTH:
                        int YM_Y = info.stat_field_id/100;
                        int YM_M = info.stat_field_id%100-10;
                        info.stat_field_name = YM_Y + "-" + YM_M;
                        break;
                    // Day keys add 10 to month and day: 20231315 gives year 2023, (20231315 -
                    // 20230000) / 100 = 13 so month 3, and 15 % 100 - 10 = 5, so "2023-3-5".
                    case AnalyseCycle.DAY:
                        int YMD_Y = info.stat_field_id / 10000;
                        int YMD_M = ((info.stat_field_id - YMD_Y * 10000) / 100 - 10);
                        int YMD_D = (info.stat_field_id % 100 - 10);
                        info.stat_field_name = YMD_Y + "-" + YMD_M + "-" + YMD_D;
                        break;
                    // Hour keys add 10 to month, day and hour: 2023131518 gives 2023, 131518 /
                    // 10000 = 13 so month 3, (131518 - 130000) / 100 = 15 so day 5, and 18 - 10 =
                    // 8 hour, so "2023-3-5 8".
                    case AnalyseCycle.HOUR:
                         int YMDH_Y = info.stat_field_id / 1000000;
                        int YMDH_M = ((info.stat_field_id-YMDH_Y*1000000)) / 10000 - 10;
                        int YMDH_D = ((info.stat_field_id - YMDH_Y*1000000)-(YMDH_M+10)*10000) / 100 - 10;
                        int YMDH_H = (info.stat_field_id % 100 - 10);
                        info.stat_field_name = YMDH_Y + "-" + YMDH_M + "-" + YMDH_D + " " + YMDH_H;
                        break;
                }
            }
            // These column names are the CustomerGraphInfo property names the grid generates when
            // it binds; the ids and raw sum field are hidden and the period and total get readable
            // headers.
            dataGridView_Customer.DataSource = list;
            dataGridView_Customer.Columns["stat_field_id"].Visible = false;
            dataGridView_Customer.Columns["stat_field_name"].HeaderText = getKindName(cycle);
            dataGridView_Customer.Columns["stat_field_name"].Width = 130;
            dataGridView_Customer.Columns["sum_field"].Visible = false;
            dataGridView_Customer.Columns["sum"].HeaderText = getDataName(sum);
            dataGridView_Customer.Columns["sum"].Width = 80;

            panelGraph.Visible = false;
            zg1.Visible = true;
            zg1.Dock = DockStyle.Fill;
            GraphPane pane = zg1.GraphPane;
            pane.Title.Text = "微信进粉统计";
            pane.YAxis.Title.Text = getDataName(sum);
            pane.YAxis.Title.FontSpec.Size = 20;
            pane.XAxis.Title.Text = getKindName(cycle);
            pane.XAxis.Title.FontSpec.Size = 12;
            // Clearing curves and graph objects stops repeated searches from stacking old series
            // and old bar value labels on the chart.
            pane.CurveList.Clear();
            pane.GraphObjList.Clear();
            int g_type = 0;
            try{
                g_type = System.Convert.ToInt32(comboBoxGraph.SelectedValue);
            }catch(Exception){
            }
            pane.XAxis.MajorGrid.IsVisible = true;
            pane.YAxis.MajorGrid.IsVisible = true;
            // Points are placed at X = 0, 1, 2 … and the matching period names go into strList, so
            // a text axis shows one label per row in list order.
            PointPairList p_list = new PointPairList();
            Int32 index = 0;
            String[] strList = new string[list.Count];
            foreach (CustomerGraphInfo info in list)
            {
                PointPair pair = new PointPair();
                pair.X = index;
                strList[index] = info.stat_field_name;
                pair.Y = info.sum;
                p_list.Add(pair);
                index++;
            }
            // Selected value 0 (柱状) draws bars; any other value, including a failed read, draws a
            // line.
            if (g_type == 0)
            {
                BarItem myBar = pane.AddBar(getDataName(sum), p_list, Color.Red);
                Color[] c = {Color.Red,Color.Yellow, Color.Green, Color.Blue, Color.Purple};
                myBar.Bar.Fill = new Fill(c);
                // GradientByZ picks each bar's color from the five-color fill according to the
                // point's Z within RangeMin 0 to RangeMax 4.
                myBar.Bar.Fill.Type = FillType.GradientByZ;
                myBar.Bar.Fill.RangeMin = 0;
                myBar.Bar.Fill.RangeMax = 4;
                pane.Chart.Fill = new Fill(Color.White, Color.FromArgb(220, 220, 255), 45.0f);
                pane.Fill = new Fill(Color.White, Color.FromArgb(255, 255, 225), 45.0f);
                pane.XAxis.Scale.TextLabels = strList;
                pane.XAxis.Type = AxisType.Text;
                // Adds a value label above each bar with no decimal places ("f0").
                BarItem.CreateBarLabels(pane, false, "f0");
            }
            else
            {
                LineItem line = pane.AddCurve(getDataName(sum), p_list, Color.Red,SymbolType.Circle);
                line.Line.Width = 2.0F;
                line.Line.IsAntiAlias = true;
                line.Symbol.Fill = new Fill(Color.White);
                line.Symbol.Size = 7;
                pane.XAxis.Scale.TextLabels = strList;
                pane.XAxis.Type = AxisType.Text;
            }
            // AxisChange recomputes the axis ranges for the new data before the form repaints.
            pane.AxisChange();
            Refresh();
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            dataGridView_Customer.DataSource = null;
            search();
        }

        /// <summary>
        /// Right-clicking a data cell makes it the current cell, unless several rows are already
        /// selected, so a multi-row selection is kept. Header clicks have index -1 and are ignored.
        /// </summary>
        private void dataGridView_Customer_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                DataGridViewSelectedRowCollection drs = this.dataGridView_Customer.SelectedRows;
                if (drs.Count > 1)
                {
                    return;
                }
                dataGridView_Customer.CurrentCell = dataGridView_Customer[e.ColumnIndex, e.RowIndex];//选中单击的单元格 
            }
        }

        /// <summary>
        /// DayOfWeek as a number is 0 for Sunday, which is treated as 7 so the week runs Monday to
        /// Sunday: on a Wednesday (3) start is two days back and stop is the following Sunday.
        /// </summary>
        private void linkLabelWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DateTime dt = DateTime.Now;
            int day = Convert.ToInt32(dt.DayOfWeek.ToString("d"));
            DateTime start = DateTime.Now.AddDays(1 - (day == 0 ? 7 : day));
            DateTime stop = start.AddDays(6);
            dateTimeBegin.Value = start;
            dateTimeEnd.Value = stop;
        }

        private void linkLabelMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Last day is the first of next month minus one day, so February of a leap year ends
            // on the 29th.
            dateTimeBegin.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dateTimeEnd.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);
        }

        private void linkLabelQuarter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DateTime dt = DateTime.Now;
            // Steps back (Month - 1) % 3 months, then to day 1: on 20 May, (5 - 1) % 3 = 1 gives
            // 20 April, then 1 April; stop is 30 June.
            DateTime start = dt.AddMonths(0 - (dt.Month - 1) % 3).AddDays(1 - dt.Day);
            DateTime stop = start.AddMonths(3).AddDays(-1);
            dateTimeBegin.Value = start;
            dateTimeEnd.Value = stop;
        }

        private void linkLabelYear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            dateTimeBegin.Value = new DateTime(DateTime.Today.Year, 1, 1);
            dateTimeEnd.Value = new DateTime(DateTime.Today.Year, 1, 1).AddYears(1).AddDays(-1);

        }

        /// <summary>
        /// Returns the selected group's id, or 0 when nothing is selected or conversion fails.
        /// SelectedValue may be the whole UserGroupInfo while ValueMember is not yet set, so that
        /// case reads group_id directly.
        /// </summary>
        private int comboBoxGetSelectGroupId()
        {
            int group_id = 0;
            try
            {
                if (comboBoxGroup.SelectedValue != null)
                {
                    if (comboBoxGroup.SelectedValue is UserGroupInfo)
                    {
                        group_id = (comboBoxGroup.SelectedValue as UserGroupInfo).group_id;
                    }
                    else
                    {
                        group_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
                    }
                }
            }
            catch (Exception)
            {
            }
            return group_id;
        }

        /// <summary>
        /// Rebuilds the user list for the chosen department from the database; with no department
        /// (id 0) only the "-用户-" placeholder remains.
        /// </summary>
        private void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            int group_id = 0;
            try
            {
                group_id = comboBoxGetSelectGroupId();
            }
            catch (Exception)
            {
            }

            List<UserInfoInfo> uList = new List<UserInfoInfo>();
            UserInfoInfo ui = new UserInfoInfo();
            ui.user_id = 0;
            ui.real_name = "-用户-";
            uList.Add(ui);
            UserInfoDB personDB = new UserInfoDB();
            if (group_id > 0)
            {
                personDB.getAllRecordByGroupId(group_id, uList);
            }
            // Rebinding the user combo can in turn raise comboBoxUserId_SelectedIndexChanged,
            // which resets the WeChat account list.
            comboBoxUserId.DataSource = uList;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";
            comboBoxUserId.Refresh();
        }

        /// <summary>
        /// Colors rows alternately, even rows grey and odd rows AliceBlue, over the rows of list,
        /// the source bound in search().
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

        Hashtable rcontactHash = new Hashtable();
        /// <summary>
        /// Resets the WeChat account list to the "-微信-" placeholder plus, for a real user (id above
        /// 0), that user's accounts from the cache.
        /// </summary>
        private void comboBoxUserId_SelectedIndexChanged(object sender, EventArgs e)
        {
            rcontactHash = new Hashtable();
            int user_id = 0;
            try
            {
                user_id = Convert.ToInt32(comboBoxUserId.SelectedValue);
            }
            catch(Exception)
            {
            }
            List<UserWeixinInfo> uwList = new List<UserWeixinInfo>();
            UserWeixinInfo uw = new UserWeixinInfo();
            uw.weixin_number = "-微信-";
            uw.weixin_id = -1;
            uwList.Add(uw);
            if (user_id > 0)
            {
                cache.getUserWeixinList(user_id, uwList);
            }
            comboBoxWeixin.DataSource = uwList;
            comboBoxWeixin.DisplayMember = "weixin_number";
            comboBoxWeixin.ValueMember = "weixin_id";
        }
    }
}
