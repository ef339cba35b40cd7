/*
 * Produces a per-day call report. For each date in the chosen range it asks CallTelphoneDB for
 * three figures (all calls, over 30s, over 180s), lists them in the grid and draws them in the
 * ZedGraph control as bars or lines. The constructor calls getGroupList to load every group into
 * map, keyed by parent id. setSearchBox then walks that map depth-first to fill the department
 * combo with indented names, and fills the user, chart-type and measure combos. Picking a
 * department reloads the user combo. search reads all combos, expands the department into its
 * whole subtree through getChildGroupList and rebuilds both the grid and the chart.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

using System.Drawing;
using System.Drawing.Imaging;

using com.solvetec.crm.util;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;


using ZedGraph;

namespace SampleDocking
{
    public partial class CallTelphoneStatForm : Form
    {
        /// <summary>
        /// Used twice: to load every group when the form starts, and to look up the selected group
        /// in search.
        /// </summary>
        private UserGroupDB groupDB = new UserGroupDB();

        /// <summary>
        /// Maps a parent_id to a List&lt;UserGroupInfo&gt; of its direct children. The constructor
        /// fills it once; getChildGroupList, add_combobox_item and setSearchBox only read it.
        /// </summary>
        public Hashtable map = new Hashtable();
        /// <summary>
        /// Data source of the department combo. Entry 0 is the "all departments" placeholder with
        /// group_id 0; after it come indented copies of the groups in tree order.
        /// </summary>
        private List<UserGroupInfo> group_list = new List<UserGroupInfo>();
        /// <summary>
        /// One row per day, refilled by each search and bound to the grid. DataBindingComplete
        /// counts its rows to colour them.
        /// </summary>
        private List<CallTelephoneAnalyse> list;
        
        private CallTelphoneDB db;

        //加载部门列表
        public void getGroupList()
        {
            // Loads every group in one flat list. The loop below then groups them under their
            // parent_id.
            List<UserGroupInfo> ll = new List<UserGroupInfo>();
            groupDB.getAllRecord(ll);

            foreach (UserGroupInfo info in ll)
            {
                // The stored value is a reference to a list, so children.Add already changes the
                // list kept in map. The Remove and Add that follow put the same list back.
                // Example: A(parent 0), B(parent 0) and C(parent 5) give {0:[A,B], 5:[C]}.
                if (map.ContainsKey(info.parent_id))
                {
                    //取出该节点的子节点
                    List<UserGroupInfo> children = (List<UserGroupInfo>)map[info.parent_id];
                    //加到子节点里
                    children.Add(info);
                    //去掉原来的对象
                    map.Remove(info.parent_id);
                    //把更新后的对象再加进去
                    map.Add(info.parent_id, children);
                }
                else
                {
                    // First child seen for this parent, so a new list is started.
                    List<UserGroupInfo> children = new List<UserGroupInfo>();
                    //加到子节点里
                    children.Add(info);
                    //把更新后的对象再加进去
                    map.Add(info.parent_id, children);
                }
            }
        }
        /// <summary>
        /// Appends the ids of every descendant of group_id to list, depth-first, but not group_id
        /// itself. It assumes the parent links form a tree; a cycle would recurse without end.
        /// Example: 5→[7,9] and 7→[11] give [7,11,9].
        /// </summary>
        public void getChildGroupList(int group_id, List<int> list)
        {
            //map里不存在，返回
            if (!map.ContainsKey(group_id)) 
            {
                // No entry in map means the group has no children, which ends the recursion.
                return;
            }
            List<UserGroupInfo> children = (List<UserGroupInfo>)map[group_id];
            foreach (UserGroupInfo info in children)
            {
                list.Add(info.group_id);
                // Recursing right after adding a child keeps each subtree next to its root.
                getChildGroupList(info.group_id, list);
            }
        }
        

        /// <summary>
        /// Adds a display copy of info to group_list, then recurses into its children at
        /// level_id+1. Each group therefore appears right under its parent, indented one step
        /// deeper.
        /// </summary>
        private void add_combobox_item(UserGroupInfo info, int level_id)
        {
            // Level 0 gets no prefix. Level n gets n spaces and then "∟"; level 2, for example,
            // shows as "  ∟" followed by the name.
            string prefix = "";
            if (level_id != 0)
            {
                for (int k = 0; k < level_id; k++)
                {
                    prefix += " ";
                }
                prefix += "∟";
            }

            // A copy is made so that the objects in map keep their plain names. Only the combo
            // entries carry the prefix.
            UserGroupInfo info_new = new UserGroupInfo();
            info_new.group_id = info.group_id;
            info_new.is_stat_score = info.is_stat_score;
            info_new.only_first_deal = info.only_first_deal;
            info_new.order_kind_id = info.order_kind_id;
            info_new.order_kind_name = info.order_kind_name;
            info_new.parent_id = info.parent_id;
            info_new.group_name = prefix + info.group_name;
            
            group_list.Add(info_new);

            //map里不存在，返回
            if (!map.ContainsKey(info.group_id))
            {
                return;
            }
            List<UserGroupInfo> children = (List<UserGroupInfo>)map[info.group_id];
            foreach (UserGroupInfo new_info in children)
            {
                add_combobox_item(new_info, level_id+1);
            }
        }

        /// <summary>
        /// The order matters. InitializeComponent must create the controls before anything touches
        /// them, and getGroupList must fill map before setSearchBox reads it.
        /// </summary>
        public CallTelphoneStatForm()
        {
            db = new CallTelphoneDB();

            InitializeComponent();
            // Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridView_Customer.Handle;

            getGroupList();

            setSearchBox();

            // The grid stays empty until the first search.
            dataGridView_Customer.DataSource = null;
        }
        private List<AttributeInfo> kind_list = new List<AttributeInfo>();
        private List<AttributeInfo> data_list = new List<AttributeInfo>();
        /// <summary>
        /// Uses the enum's integer value as an index into kind_list. Any value outside 0..Count-1
        /// falls back to index 0. getDataName does the same with data_list.
        /// </summary>
        private string getKindName(AnalyseCycle field)
        {
            int id = (int)field;
            if (id < 0 || id > kind_list.Count - 1)
            {
                id = 0;
            }
            return kind_list[id].name;
        }
        private string getDataName(StatSum field)
        {
            int id = (int)field;
            if (id < 0 || id > data_list.Count - 1)
            {
                id = 0;
            }
            return data_list[id].name;
        }
        /// <summary>
        /// Fills the four search combos. Top-level groups are taken from map[0], so this relies on
        /// them having parent_id 0. A Hashtable returns null for a missing key.
        /// </summary>
        private void setSearchBox()
        {
            UserGroupInfo all_group = new UserGroupInfo();
            all_group.group_id = 0;
            all_group.group_name = "-部门-";
            group_list.Add(all_group);
            if (map != null && map.Count > 0)
            {
                // These are the groups with parent_id 0. Each is added at level 0 and pulls its
                // own subtree in after it.
                List<UserGroupInfo> children = (List<UserGroupInfo>)map[0];

                int level_id = 0;
                foreach (UserGroupInfo info in children)
                {
                    add_combobox_item(info, level_id);
                }
            }
            // search and comboBoxGroup_SelectedIndexChanged read group_id through SelectedValue.
            // Value 0 means no department filter.
            comboBoxGroup.DataSource = group_list;
            comboBoxGroup.DisplayMember = "group_name";
            comboBoxGroup.ValueMember = "group_id";

            // The first user list holds only the placeholder, with user_id -1.
            // comboBoxGroup_SelectedIndexChanged replaces it with a list whose placeholder uses 0.
            List<UserInfoInfo> userlist = new List<UserInfoInfo>();
            UserInfoInfo userinfo = new UserInfoInfo();
            userinfo.user_id = -1;
            userinfo.real_name = "-用户-";

            userlist.Add(userinfo);

            comboBoxUserId.DataSource = userlist;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";

            // Chart type: val 0 draws bars. search treats any other value, including 1, as lines.
            List<AttributeInfo> graph_list = new List<AttributeInfo>();
            AttributeInfo graphInfo = new AttributeInfo();
            graphInfo.val = (int)0;
            graphInfo.name = "柱状";
            graph_list.Add(graphInfo);
            graphInfo = new AttributeInfo();
            graphInfo.val = (int)1;
            graphInfo.name = "折线";
            graph_list.Add(graphInfo);
            this.comboBoxGraph.DataSource = graph_list;
            this.comboBoxGraph.DisplayMember = "name";
            this.comboBoxGraph.ValueMember = "val";

            // Measure: val 1 makes search ask for call duration. Every other value, 0 included,
            // asks for call counts.
            List<AttributeInfo> level_list = new List<AttributeInfo>();
            AttributeInfo levelInfo = new AttributeInfo();
            levelInfo.name = "呼出数";
            levelInfo.val = (int)0;
            level_list.Add(levelInfo);
            levelInfo = new AttributeInfo();
            levelInfo.name = "呼出时长";
            levelInfo.val = (int)1;
            level_list.Add(levelInfo);
            
            this.comboBoxLevel.DataSource = level_list;
            this.comboBoxLevel.DisplayMember = "name";
            this.comboBoxLevel.ValueMember = "val";
        }
        private Random rad = new Random();
        /// <summary>
        /// Each channel is a multiple of 10 from 0 to 240, because Next(25) returns 0..24.
        /// </summary>
        private Color getRandColor()
        {
            int R = rad.Next(25) * 10;
            int G = rad.Next(25) * 10;
            int B = rad.Next(25) * 10;
            return Color.FromArgb(R, G, B);
        }
        /// <summary>
        /// Fixed palette used by getColor. search only uses indices 0–2, which are Red, Blue and
        /// Yellow.
        /// </summary>
        Color[] c_list = {
            Color.Red,
            Color.Blue,
            Color.Yellow,
            Color.Orange,
            Color.Orchid,
            Color.Aqua, 
            Color.Silver, 
            Color.Teal,
            Color.Beige, Color.Bisque, Color.BlanchedAlmond, Color.BlueViolet, Color.Brown, Color.BurlyWood, Color.CadetBlue, Color.Chartreuse,
            Color.Chocolate, Color.Coral, Color.CornflowerBlue, Color.Cornsilk, Color.Crimson, Color.Cyan, Color.DarkBlue, Color.DarkCyan,
            Color.DarkGoldenrod, Color.DarkGray, Color.DarkGreen, Color.DarkOrange, Color.DeepPink, Color.DeepSkyBlue, Color.DodgerBlue, 
            Color.Firebrick, Color.ForestGreen, Color.Fuchsia, Color.Gainsboro, Color.GhostWhite, Color.Gold, Color.Goldenrod
        };
        /// <summary>
        /// Returns c_list[k] when k is inside the array. Any other k, negative ones included, gets
        /// a random colour.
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
        /// Rebuilds the report. It reads the filters, runs three database queries for each day from
        /// the begin date to the end date inclusive, binds the rows to the grid and redraws the
        /// chart. Example: a three-day range gives 3 rows and 9 calls to searchStatTimeLong.
        /// </summary>
        public void search()
        {
            // The same list instance is reused and cleared, so the grid and the row colouring
            // always read this field.
            if (list == null)
            {
                list = new List<CallTelephoneAnalyse>();
            }
            else
            {
                list.Clear();
            }
            //开始日期
            DateTime beginTime = dateTimeBegin.Value.Date;
            //结束日期
            DateTime endTime = dateTimeEnd.Value.Date;
            //组别
            int group_id = -1;
            // If conversion throws, group_id stays -1, which means no department filter below.
            // Convert.ToInt32 on a null SelectedValue returns 0, which also means no filter.
            try
            {
                group_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
            }
            catch
            {
            }
            //用户ID
            int userId = -1;
            try
            {
                // Passed straight to the query. It is -1 or 0 for the placeholder, depending on
                // which code filled the user combo.
                userId = Convert.ToInt32(comboBoxUserId.SelectedValue);
            }
            catch
            {
            }
            //统计工作量类型
            int level = -1;
            try 
            {
                level = Convert.ToInt32(comboBoxLevel.SelectedValue);
            }
            catch(Exception e)
            {
            }

            // Stays empty when no department is chosen. Otherwise it holds the chosen id and then
            // all its descendants. Example: choosing 5 with 5→[7,9] and 7→[11] gives [5,7,11,9].
            List<int> group_ids = new List<int>();
            if (group_id > 0)
            {
                UserGroupInfo parentInfo = new UserGroupInfo();
                groupDB.get(group_id, parentInfo);

                group_ids.Add(group_id);
                getChildGroupList(group_id, group_ids);
            }
            // Stays true, meaning counts, unless the measure combo holds val 1. It also picks the
            // Y-axis title further down.
            bool is_call_out_count = true;
            try
            {
                int data_info_id = Convert.ToInt32(comboBoxLevel.SelectedValue);
                if (data_info_id == 1)
                {
                    is_call_out_count = false;
                }
            }
            catch (Exception e)
            {
            }
            
            //按天搜索
            for (DateTime dt = beginTime; dt <= endTime; dt = dt.AddDays(1))
            {
                // The same date is passed as start and end, so each query covers one day. The
                // thresholds 0, 30 and 180 give the three columns.
                CallTelephoneAnalyse stat = new CallTelephoneAnalyse();
                stat.call_date = dt.ToString("yyyy-MM-dd");
                stat.call_out_count = db.searchStatTimeLong(group_ids, userId, stat.call_date, stat.call_date, 0, is_call_out_count);
                stat.over_30s_out_count = db.searchStatTimeLong(group_ids, userId, stat.call_date, stat.call_date, 30, is_call_out_count);
                stat.over_180s_out_count = db.searchStatTimeLong(group_ids, userId, stat.call_date, stat.call_date, 180, is_call_out_count);
               
                // The DateTime is kept for the chart's X values. Its grid column is hidden below.
                stat.dt = dt;
                this.list.Add(stat);
            }

            // The list is the same object as last time. Unbinding first makes the grid rebind to
            // the refilled list and not treat the assignment as unchanged.
            dataGridView_Customer.DataSource = null;
            //无记录
            if (list.Count == 0) 
            {
                // Reached only when the begin date is after the end date. The hint panel is shown
                // in place of the chart.
                panelGraph.Visible = true;
                panelGraph.Dock = DockStyle.Fill;
                zg1.Visible = false;
                return;
            }

            int column_index = 0;
            //显示列表
            dataGridView_Customer.DataSource = list;
            // These column names are the property names of CallTelephoneAnalyse, because the grid
            // generates its columns from the bound list.
            dataGridView_Customer.Columns["dt"].Visible = false;

            // column_index sets the display order: date, >30s, >180s, total.
            dataGridView_Customer.Columns["call_date"].HeaderText = "日期";
            dataGridView_Customer.Columns["call_date"].Width = 80;
            dataGridView_Customer.Columns["call_date"].DisplayIndex = column_index++;

            dataGridView_Customer.Columns["over_30s_out_count"].HeaderText = ">30s";
            dataGridView_Customer.Columns["over_30s_out_count"].Width = 60;
            dataGridView_Customer.Columns["over_30s_out_count"].DisplayIndex = column_index++;

            dataGridView_Customer.Columns["over_180s_out_count"].HeaderText = ">180s";
            dataGridView_Customer.Columns["over_180s_out_count"].Width = 60;
            dataGridView_Customer.Columns["over_180s_out_count"].DisplayIndex = column_index++;

            dataGridView_Customer.Columns["call_out_count"].HeaderText = "总呼出";
            dataGridView_Customer.Columns["call_out_count"].Width = 70;
            dataGridView_Customer.Columns["call_out_count"].DisplayIndex = column_index++;

            //显示统计图
            panelGraph.Visible = false;
            // Swaps the hint panel for the chart; both fill the same split panel.
            zg1.Visible = true;
            zg1.Dock = DockStyle.Fill;

            zg1.PointDateFormat = "yyyy-MM-dd";
            zg1.IsShowPointValues = true;

            // Zooming and panning are turned on only once there is data. The designer leaves them
            // off.
            zg1.IsEnableHPan = true;
            zg1.IsEnableHZoom = true;
            zg1.IsEnableVPan = true;
            zg1.IsEnableVZoom = true;
            zg1.IsEnableWheelZoom = true;
            
            GraphPane myPane = zg1.GraphPane;

            myPane.Title.Text = "话务量分析";
            if (is_call_out_count)
            {
                myPane.YAxis.Title.Text = "呼出数量";
            }
            else
            {
                myPane.YAxis.Title.Text = "通话时长(s)";
            }
            myPane.YAxis.Title.FontSpec.Size = 20;

            myPane.XAxis.Title.Text = "日期";
            myPane.XAxis.Title.FontSpec.Size = 12;

            // Clears the curves and the graph objects, including the bar value labels from an
            // earlier run. Without this, each search would add to the previous chart.
            myPane.CurveList.Clear();
            myPane.GraphObjList.Clear();
            
            int graph_id = 0;
            try
            {
                // If conversion fails, graph_id stays 0 and bars are drawn.
                graph_id = Convert.ToInt32(comboBoxGraph.SelectedValue);
            }
            catch (Exception e)
            {
            }

            myPane.XAxis.MajorGrid.IsVisible = true;
            myPane.YAxis.MajorGrid.IsVisible = true;

            myPane.CurveList.Clear();
            // Bar mode: three bar series share the same dates on the X axis, so ZedGraph groups
            // them side by side for each day.
            if (graph_id == 0)
            {
                PointPairList list1 = new PointPairList();
                foreach (CallTelephoneAnalyse stat in list)
                {
                    PointPair one = new PointPair();
                    one.X = new XDate(stat.dt.Year, stat.dt.Month, stat.dt.Day);
                    one.Y = stat.call_out_count;
                    list1.Add(one);
                }
                BarItem myBar = myPane.AddBar("总呼出", list1, Color.DarkBlue);
                // Every entry in the array is the same colour, so the bar stays one colour
                // whatever value the fill picks.
                Color[] my_colors = { Color.DarkBlue, Color.DarkBlue, Color.DarkBlue, Color.DarkBlue, Color.DarkBlue };
                myBar.Bar.Fill = new Fill(my_colors);
                myBar.Bar.Fill.Type = FillType.Solid;
                myBar.Bar.Fill.RangeMin = 0;
                myBar.Bar.Fill.RangeMax = 4;

                PointPairList list2 = new PointPairList();
                foreach (CallTelephoneAnalyse stat in list)
                {
                    PointPair one = new PointPair();
                    one.X = new XDate(stat.dt.Year, stat.dt.Month, stat.dt.Day);
                    one.Y = stat.over_30s_out_count;
                    list2.Add(one);
                }
                BarItem myBar2 = myPane.AddBar(">30s", list2, Color.Red);
                Color[] my_colors2 = { Color.Red, Color.Red, Color.Red, Color.Red, Color.Red };
                myBar2.Bar.Fill = new Fill(my_colors2);
                myBar2.Bar.Fill.Type = FillType.Solid;
                myBar2.Bar.Fill.RangeMin = 0;
                myBar2.Bar.Fill.RangeMax = 4;

                

                PointPairList list3 = new PointPairList();
                foreach (CallTelephoneAnalyse stat in list)
                {
                    PointPair one = new PointPair();
                    one.X = new XDate(stat.dt.Year, stat.dt.Month, stat.dt.Day);
                    one.Y = stat.over_180s_out_count;
                    list3.Add(one);
                }
                BarItem myBar3 = myPane.AddBar(">180s", list3, Color.Orange);
                Color[] my_colors3 = { Color.Orange, Color.Orange, Color.Orange, Color.Orange, Color.Orange };
                myBar3.Bar.Fill = new Fill(my_colors3);
                myBar3.Bar.Fill.Type = FillType.Solid;
                myBar3.Bar.Fill.RangeMin = 0;
                myBar3.Bar.Fill.RangeMax = 4;

                // Gradient backgrounds at 45 degrees, one for the plot area and one for the whole
                // pane.
                myPane.Chart.Fill = new Fill(Color.White, Color.FromArgb(220, 220, 255), 45.0f);
                myPane.Fill = new Fill(Color.White, Color.FromArgb(255, 255, 225), 45.0f);

                // Writes each bar's value as a whole number ("f0"). Passing false places the
                // labels at the bar ends rather than centred inside the bars.
                BarItem.CreateBarLabels(myPane, false, "f0");
            }
            else
            {
                // Line mode: the same three series as the bars, coloured by getColor(0..2) and
                // drawn with white-filled markers.
                PointPairList list_1 = new PointPairList();
                foreach (CallTelephoneAnalyse stat in list)
                {
                    PointPair one = new PointPair();
                    one.X = new XDate(stat.dt.Year, stat.dt.Month, stat.dt.Day);
                    one.Y = stat.call_out_count;
                    list_1.Add(one);
                }
                LineItem myCurve1 = myPane.AddCurve("总呼出", list_1, getColor(0), SymbolType.Default);
                myCurve1.Line.Width = 2.0F;
                myCurve1.Line.IsAntiAlias = true;

                myCurve1.Symbol.Fill = new Fill(Color.White);
                myCurve1.Symbol.Size = 7;

                PointPairList list_2 = new PointPairList();
                foreach (CallTelephoneAnalyse stat in list)
                {

                    PointPair one = new PointPair();
                    one.X = new XDate(stat.dt.Year, stat.dt.Month, stat.dt.Day);
                    one.Y =  stat.over_30s_out_count;
                    list_2.Add(one);

                }
                LineItem myCurve2 = myPane.AddCurve(">30s", list_2, getColor(1), SymbolType.Default);
                myCurve2.Line.Width = 2.0F;
                myCurve2.Line.IsAntiAlias = true;

                myCurve2.Symbol.Fill = new Fill(Color.White);
                myCurve2.Symbol.Size = 7;


                PointPairList list_3 = new PointPairList();
                foreach (CallTelephoneAnalyse stat in list)
                {
                    PointPair one = new PointPair();
                    one.X = new XDate(stat.dt.Year, stat.dt.Month, stat.dt.Day);
                    one.Y = stat.over_180s_out_count;
                    list_3.Add(one);
                }
                LineItem myCurve3 = myPane.AddCurve(">180s", list_3, getColor(2), SymbolType.Default);
                myCurve3.Line.Width = 2.0F;
                myCurve3.Line.IsAntiAlias = true;

                myCurve3.Symbol.Fill = new Fill(Color.White);
                myCurve3.Symbol.Size = 7;
            }
            //// Set the XAxis to a date type
            myPane.XAxis.Type = AxisType.Date;

            myPane.XAxis.Scale.Format = "MM-dd";

            // Recomputes the axis ranges from the new points. The chart must have this before
            // Refresh, or it keeps the old scale.
            myPane.AxisChange();

            zg1.Refresh();
            this.Refresh();
        }

        #region 数据绑定
        /// <summary>
        /// Clears the grid and runs a full search.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            dataGridView_Customer.DataSource = null;
            search();
        }
        #endregion

        /// <summary>
        /// A right-click on a cell makes it the current cell, which selects its row. If several
        /// rows are already selected, they are left alone.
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
        private void linkLabelWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int k;
            DateTime monday, sunday;
            // DayOfWeek gives Sunday as 0, so it is mapped to 7 to make Monday the first day of
            // the week. Example: on a Wednesday k is 3, so monday is today minus 2 days.
            k = Convert.ToInt32((DateTime.Now.DayOfWeek).ToString("d"));

            monday = DateTime.Now.AddDays(1 - (k == 0 ? 7 : k));

            sunday = monday.AddDays(6);
            dateTimeBegin.Value = monday;
            dateTimeEnd.Value = sunday;
        }

        private void linkLabelMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ////本月
            dateTimeBegin.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // First day of next month minus one day, which covers months of any length. In
            // February of a leap year it gives the 29th.
            DateTime month_last_day = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);
            dateTimeEnd.Value = month_last_day;
        }

        private void linkLabelQuarter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Moves back to the 1st of this month, then back (Month-1)%3 months. Example: month 8
            // gives 7%3=1, so the quarter starts in month 7 and ends on the last day of month 9.
            DateTime now = DateTime.Now;
            ////本季度
            DateTime firstDayOfQuarte = now.AddDays(1 - (now.Day)).AddMonths(0 - ((now.Month - 1) % 3));   //本季度的第一月
            DateTime beginTime = firstDayOfQuarte;
            DateTime endTime = beginTime.AddMonths(3).AddDays(-1);
            dateTimeBegin.Value = beginTime;
            dateTimeEnd.Value = endTime;
        }

        private void linkLabelYear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //本年
            dateTimeBegin.Value = new DateTime(DateTime.Today.Year, 1, 1);
            // The 1st of January of next year minus one day is the last day of this year.
            DateTime year_last_day = new DateTime(DateTime.Today.Year, 1, 1).AddYears(1).AddDays(-1);
            dateTimeEnd.Value = year_last_day;
        }

        /// <summary>
        /// Rebuilds the user combo for the chosen department. It always puts a placeholder with
        /// user_id 0 first. Users are loaded only when a real group (id &gt; 0) is selected.
        /// </summary>
        private void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            int parent_id = 0;
            try
            {
                parent_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
            }
            catch (Exception ex)
            {
            }
            List<UserInfoInfo> userlist = new List<UserInfoInfo>();
            UserInfoInfo userinfo = new UserInfoInfo();
            userinfo.user_id = 0;
            userinfo.real_name = "-用户-";

            userlist.Add(userinfo);

            // This local db is a UserInfoDB and hides the form's CallTelphoneDB field inside this
            // handler.
            UserInfoDB db = new UserInfoDB();
            if (parent_id > 0)
            {
                db.getAllRecordByGroupId(parent_id, userlist);
            }

            // A new list is assigned each time, so no users from the previous department remain.
            comboBoxUserId.DataSource = userlist;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";
            comboBoxUserId.Refresh();
        }

        /// <summary>
        /// Gives alternating rows a grey or AliceBlue background. It counts rows from list, which
        /// is the bound source, so both have the same number of rows.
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
    }
}
