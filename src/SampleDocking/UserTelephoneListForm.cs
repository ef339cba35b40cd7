/*
 * Shows a paged, filterable list of users, with department, role and phone columns, in a read-only
 * grid. The constructor builds a parent-to-children map of groups from the shared cache, fills the
 * department and online filter boxes from it, then runs search. search counts the matches, works
 * out the page count, clamps the current page, loads one page into a fresh list, fills in group
 * path, role name and a shortened registration date, then binds the list and sets up the columns.
 * Toolbar and menu handlers change the page index p and call search again. Row handlers look up
 * the user in list by grid row index, so list must stay in the same order as the bound rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.cache;
using com.solvetec.crm.util;

namespace SampleDocking
{
    public class UserTelephoneListForm : Form
    {
        /// <summary>
        /// ps is both the page size passed to db.search and the divisor used to work out
        /// total_page.
        /// </summary>
        private int ps = 20;  //每页记录数
        /// <summary>
        /// p is zero-based; search clamps it to total_page - 1, so with no matches it becomes -1
        /// and the label reads page 0 of 0.
        /// </summary>
        private int p = 0;    //当前页
        private int total_page = 0; //总页数
        /// <summary>
        /// Holds only the rows of the page on screen; search replaces it each time, and row
        /// handlers index into it with the grid row index.
        /// </summary>
        List<UserInfoInfo> list = null;
        UserInfoDB db = new UserInfoDB();

        private IContainer components;
        private DataGridView dataGridView_UserInfo;
        private ToolStrip toolStrip1;
        private ToolStripButton toolPrev;
        private Panel panel1;
        private Button searchButton;
        private TextBox searchBox;
        private Label label1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolNext;
        private Panel panel2;
        private ContextMenuStrip contextMenuStrip_UserInfo;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel toolTotalCount;
        private ToolStripLabel toolTotalPage;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolRefresh;
        private ComboBox comboBoxGroupList;
        private ToolStripMenuItem ToolStripMenuItemRefresh;
        private ToolStripButton toolEnd;
        private ComboBox comboBoxOnline;

        /// <summary>
        /// Flattened department tree for the combo box: the placeholder first, then every group in
        /// depth-first order with indented names; init appends to it.
        /// </summary>
        List<UserGroupInfo> group_list = new List<UserGroupInfo>();
        /// <summary>
        /// Maps a parent_id to the List&lt;UserGroupInfo&gt; of its direct children; init treats
        /// the groups under key 0 as the top level.
        /// </summary>
        public Hashtable map = new Hashtable();
        /// <summary>
        /// Shared cache that supplies the valid groups, group details by id and role names by id.
        /// </summary>
        CommonDataCache cache = CommonDataCache.getInstance();
        public UserTelephoneListForm()
        {
            InitializeComponent();
            // Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridView_UserInfo.Handle;
            // getGroupList must run before init, because init reads map; init must run before
            // search, because search reads the combo boxes' selected values.
            getGroupList();
            init();
            search();
        }

        public void getGroupList()
        {
            // Clearing first lets a repeated call rebuild the map instead of adding groups twice.
            map.Clear();
            List<UserGroupInfo> temp_list = new List<UserGroupInfo>();
            // Children are listed under each parent in the same order as in
            // cache.valid_group_list.
            temp_list.AddRange(cache.valid_group_list);
            foreach (UserGroupInfo finfo in temp_list)
            {
                if (map.ContainsKey(finfo.parent_id))
                {
                    List<UserGroupInfo> source_group_list = (List<UserGroupInfo>)map[finfo.parent_id];
                    source_group_list.Add(finfo);
                    // The list was already changed in place by Add, so removing and re-adding the
                    // key stores the same list reference again.
                    map.Remove(finfo.parent_id);
                    map.Add(finfo.parent_id, source_group_list);
                }
                else
                {
                    List<UserGroupInfo> source_group_list = new List<UserGroupInfo>();
                    source_group_list.Add(finfo);
                    map.Add(finfo.parent_id, source_group_list);
                }
            }
        }

        /// <summary>
        /// Appends info and then, recursively, all its descendants to group_list in pre-order,
        /// prefixing each name with level_id spaces and "∟". For example, at level 2 a name becomes
        /// two spaces, "∟" and the name, and at level 0 it is unchanged. The prefix goes on a copy,
        /// so the object held in map keeps its plain name.
        /// </summary>
        private void add_combobox_item(UserGroupInfo info, int level_id)
        {
            //生成组加显示层次
            string val = "";
            if (level_id != 0)
            {
                for (int j = 0; j < level_id; j++)
                {
                    val += " ";
                }
                val += "∟";
            }
            //组成combobox所需要的列表
            UserGroupInfo tinfo = new UserGroupInfo();
            tinfo.group_id = info.group_id;
            tinfo.is_stat_score = info.is_stat_score;
            tinfo.only_first_deal = info.only_first_deal;
            tinfo.order_kind_id = info.order_kind_id;
            tinfo.order_kind_name = info.order_kind_name;
            tinfo.parent_id = info.parent_id;
            tinfo.group_name = val + info.group_name;

            group_list.Add(tinfo);
            // A group with no entry in map has no children, which ends the recursion.
            if (!map.ContainsKey(info.group_id))
            {
                return;
            }
            List<UserGroupInfo> child_group_list = (List<UserGroupInfo>)map[info.group_id];
            foreach (UserGroupInfo child in child_group_list)
            {
                add_combobox_item(child, level_id + 1);
            }
        }

        /// <summary>
        /// Appends the ids of every descendant of group_id to list, depth-first, through map. It
        /// does not add group_id itself, so search adds that id first.
        /// </summary>
        public void getChildGroupList(int group_id, List<int> list)
        {
            if (!map.ContainsKey(group_id))
            {
                return;
            }
            List<UserGroupInfo> group_list = (List<UserGroupInfo>)map[group_id];
            foreach (UserGroupInfo finfo in group_list)
            {
                list.Add(finfo.group_id);
                getChildGroupList(finfo.group_id, list);
            }
        }

        private void init()
        {
            //0.1,组
            List<UserGroupInfo> tmp_list = new List<UserGroupInfo>();

            // Id 0 is the "no department" choice; search filters by department only when the
            // selected id is above 0.
            UserGroupInfo info = new UserGroupInfo();
            info.group_id = 0;
            info.group_name = "-选择部门-";
            group_list.Add(info);
            if (map != null && map.Count > 0)
            {
                // Top-level groups are the ones stored under parent id 0.
                List<UserGroupInfo> fgroup_list = (List<UserGroupInfo>)map[0];
                int level_id = 0;
                foreach (UserGroupInfo finfo in fgroup_list)
                {
                    add_combobox_item(finfo, level_id);
                }
            }
            // The combo box shows the indented group_name and gives group_id as SelectedValue,
            // which search reads.
            comboBoxGroupList.DataSource = group_list;
            comboBoxGroupList.DisplayMember = "group_name";
            comboBoxGroupList.ValueMember = "group_id";
            //--------------------------------------

            List<AttributeInfo> online_list = new List<AttributeInfo>();
            AttributeInfo onlineInfo = new AttributeInfo();
            // -1 is the "either" choice and is passed to the count and search queries as it
            // stands; 0 and 1 are the values that DataBindingComplete checks against online.
            onlineInfo.val = -1;
            onlineInfo.name = "-在线与否-";
            online_list.Add(onlineInfo);

            AttributeInfo onlineInfo0 = new AttributeInfo();
            onlineInfo0.val = 0;
            onlineInfo0.name = "离线";
            online_list.Add(onlineInfo0);

            AttributeInfo onlineInfo1 = new AttributeInfo();
            onlineInfo1.val = 1;
            onlineInfo1.name = "在线";
            online_list.Add(onlineInfo1);

            comboBoxOnline.DataSource = online_list;
            comboBoxOnline.DisplayMember = "name";
            comboBoxOnline.ValueMember = "val";
        }

        /// <summary>
        /// Loads and shows page p under the current filters. On each call it counts the matches,
        /// recomputes total_page and clamps p, then fetches the page, fills in the display fields,
        /// binds, and sets column headers, order and visibility.
        /// </summary>
        public void search()
        {
            if (list == null)
            {
                list = new List<UserInfoInfo>();
            }
            else
            {
                list = new List<UserInfoInfo>(); // a new list: Mono keeps the old row position when the same list is bound again
            }

            string condition = searchBox.Text;
            // Empty or whitespace-only text becomes null, which means no text filter; other text
            // is passed on untrimmed.
            if (condition == null || condition.Trim().Equals(""))
            {
                condition = null;
            }

            //部门
            int group_id = 0;
            try
            {
                // A null SelectedValue gives 0, and a value that can't be converted is caught and
                // leaves 0, so both mean no department filter.
                group_id = Convert.ToInt32(comboBoxGroupList.SelectedValue);
            }
            catch (Exception)
            {
            }

            List<int> id_list = new List<int>();
            // With a department chosen, the filter covers that group and every group below it;
            // otherwise id_list stays empty.
            if (group_id > 0)
            {
                id_list.Add(group_id);
                getChildGroupList(group_id, id_list);
            }

            //用户状态
            int status = 1;


            int online = -1;
            try
            {
                online = Convert.ToInt32(comboBoxOnline.SelectedValue);
            }
            catch (Exception)
            {
            }

            //客户来源类型
            int source_kind_id = 0;

            int total_count = db.searchCount(id_list, condition, status, source_kind_id, online);

            // Rounds up: 45 matches with ps 20 gives 45 / 20 = 2, and the remainder of 5 adds one,
            // so there are 3 pages.
            total_page = total_count / ps;
            if (total_count % ps > 0)
            {
                total_page++;
            }

            // Keeps p in range after the matches shrink, for example after a delete emptied the
            // last page. If p was 3 and total_page is now 3, p becomes 2.
            if (p > total_page - 1)
            {
                p = total_page - 1;
            }

            toolTotalCount.Text = "共:" + total_count + "条通讯录";
            toolTotalPage.Text = "当前第" + (p + 1) + "页/共" + total_page + "页";

            // The grid is unbound before anything else, so with zero matches it stays empty and
            // the method returns before querying rows.
            dataGridView_UserInfo.DataSource = null;
            if (total_count == 0)
            {
                return;
            }
            // db.search fills list with up to ps rows for page p under the same filters used for
            // the count.
            db.search(id_list, condition, status, source_kind_id, online, list, ps, p);
        
           
            foreach (UserInfoInfo uinfo in list)
            {
                UserGroupInfo ginfo = new UserGroupInfo();
                // A group with a parent is shown as "parent/child"; only one level of parent is
                // added.
                cache.getGroupInfo(uinfo.group_id,ginfo);
                uinfo.group_name = ginfo.group_name;
                if (ginfo.parent_id != 0)
                {
                    UserGroupInfo pinfo = new UserGroupInfo();
                    cache.getGroupInfo(ginfo.parent_id,pinfo);
                    uinfo.group_name = pinfo.group_name+"/"+ginfo.group_name;
                }
                
                uinfo.role_name = cache.getRoleName(uinfo.role_id);
                // Keeps only the text before the first space of reg_date, for example the date
                // part of a date-and-time string; a value with no space is left as it is.
                int pos = uinfo.reg_date.IndexOf(" ");
                if (pos != -1)
                {
                    uinfo.reg_date = uinfo.reg_date.Substring(0,pos);
                }
            }

            // Binding happens after the loop above, so the generated columns show the filled-in
            // group and role names. Each column name below must be a property of UserInfoInfo,
            // because the name indexer gives null for an unknown column.
            dataGridView_UserInfo.DataSource = list;

            // i sets the order of the visible columns: user_name 0, real_name 1, qq 2, telephone
            // 3, group_name 4, role_name 5.
            int i = 0;
            dataGridView_UserInfo.Columns["alter_user_id"].Visible = false;
            dataGridView_UserInfo.Columns["customer_child_source_limit"].Visible = false;
            dataGridView_UserInfo.Columns["order_status_limit"].Visible = false;
            dataGridView_UserInfo.Columns["relation_user_id"].Visible = false;
            dataGridView_UserInfo.Columns["user_id"].Visible = false;
            dataGridView_UserInfo.Columns["customer_status_limit"].Visible = false;
            dataGridView_UserInfo.Columns["public_weixin_password"].Visible = false;
            dataGridView_UserInfo.Columns["last_login_date"].Visible = false;
            dataGridView_UserInfo.Columns["last_login_ip"].Visible = false;
            dataGridView_UserInfo.Columns["use_private_weixin"].Visible = false;
            dataGridView_UserInfo.Columns["user_name"].HeaderText = "工号";
            dataGridView_UserInfo.Columns["user_name"].DisplayIndex = i++;
            dataGridView_UserInfo.Columns["real_name"].HeaderText = "姓名";
            dataGridView_UserInfo.Columns["real_name"].DisplayIndex = i++;
            dataGridView_UserInfo.Columns["password"].Visible=false;
            dataGridView_UserInfo.Columns["password"].ReadOnly = true;

            dataGridView_UserInfo.Columns["question"].HeaderText = "question";
            dataGridView_UserInfo.Columns["question"].ReadOnly = true;
            dataGridView_UserInfo.Columns["question"].Visible = false;

            dataGridView_UserInfo.Columns["answer"].Visible = false;

            dataGridView_UserInfo.Columns["email"].Visible = false;

            dataGridView_UserInfo.Columns["customer_source_limit"].Visible = false;
            dataGridView_UserInfo.Columns["qq"].HeaderText = "QQ/座机号";
            dataGridView_UserInfo.Columns["qq"].DisplayIndex = i++;
            dataGridView_UserInfo.Columns["telephone"].HeaderText = "电话";
            dataGridView_UserInfo.Columns["telephone"].DisplayIndex = i++;

            dataGridView_UserInfo.Columns["role_id"].HeaderText = "role_id";
            dataGridView_UserInfo.Columns["role_id"].ReadOnly = true;
            dataGridView_UserInfo.Columns["role_id"].Visible = false;

            dataGridView_UserInfo.Columns["group_id"].HeaderText = "group_id";
            dataGridView_UserInfo.Columns["group_id"].ReadOnly = true;
            dataGridView_UserInfo.Columns["group_id"].Visible = false;

            dataGridView_UserInfo.Columns["ip"].HeaderText = "ip";
            dataGridView_UserInfo.Columns["ip"].ReadOnly = true;
            dataGridView_UserInfo.Columns["ip"].Visible = false;

            dataGridView_UserInfo.Columns["group_name"].HeaderText = "部门";
            dataGridView_UserInfo.Columns["group_name"].Width = 130;
            dataGridView_UserInfo.Columns["group_name"].DisplayIndex = i++;

            dataGridView_UserInfo.Columns["role_name"].HeaderText = "角色";
            dataGridView_UserInfo.Columns["role_name"].ReadOnly = true;
            dataGridView_UserInfo.Columns["role_name"].DisplayIndex = i++;

            dataGridView_UserInfo.Columns["level"].HeaderText = "level";
            dataGridView_UserInfo.Columns["level"].ReadOnly = true;
            dataGridView_UserInfo.Columns["level"].Visible = false;

            dataGridView_UserInfo.Columns["status_name"].Visible = false;

            dataGridView_UserInfo.Columns["status"].Visible = false;

            dataGridView_UserInfo.Columns["type_id"].HeaderText = "type_id";
            dataGridView_UserInfo.Columns["type_id"].ReadOnly = true;
            dataGridView_UserInfo.Columns["type_id"].Visible = false;

            dataGridView_UserInfo.Columns["online"].Visible = false;

            dataGridView_UserInfo.Columns["reg_date"].HeaderText = "入职时间";
            dataGridView_UserInfo.Columns["reg_date"].Visible = false;

            dataGridView_UserInfo.Columns["last_login_server_id"].Visible = false;
            dataGridView_UserInfo.Columns["group_public_customer_kind"].Visible = false;
            dataGridView_UserInfo.Columns["group_id_limit"].Visible = false;
            dataGridView_UserInfo.Columns["public_weixin_user"].Visible = false;
            dataGridView_UserInfo.Refresh();
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            dataGridView_UserInfo.DataSource = null;
            // A new search starts again from the first page.
            p = 0;
            search();
        }

        private void toolNew_Click(object sender, EventArgs e)
        {
            UserInfoModifyForm form = new UserInfoModifyForm();
            form.Text = "添加用户";
            form.ShowDialog();
            // After the dialog closes, the list reloads from the first page so the new user can
            // show up.
            toolRefresh_Click(null, null);
        }

        private void ModifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_UserInfo.CurrentRow;
            if (row == null)
            {
                return;
            }
            // Uses the grid row index as the position in list, which holds while list is the bound
            // data source.
            int i = row.Index;
            UserInfoInfo info = list[i];
            UserInfoModifyForm form = new UserInfoModifyForm(info.user_id);
            form.Text = "修改用户";
            form.ShowDialog();
            toolRefresh_Click(null, null);
        }

        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_UserInfo.CurrentRow;
            if (row == null)
            {
                return;
            }

            DialogResult result = CrmMessageBox.Show("你确认要删除所选择的用户吗？", "删除确认", MessageBoxButtons.YesNo);
            if (result != DialogResult.Yes)
            {
                return;
            }

            int i = row.Index;
            UserInfoInfo info = list[i];
            // The delete result is passed to the log together with the user id; search then
            // reloads the same page, clamped if it is now past the end.
            int op_result = db.delete(info.user_id);
            LogUtils.deleteLog(op_result,"用户",info.user_id);
            search();
        }

        private void toolPrev_Click(object sender, EventArgs e)
        {
            // Does nothing on the first page; p is 0 there, or -1 when there are no matches.
            if (p > 0)
            {
                p--;
                search();
            }
        }

        private void toolNext_Click(object sender, EventArgs e)
        {
            // Does nothing on the last page, or when there are no pages at all.
            if (p < total_page - 1)
            {
                p++;
                search();
            }
        }

        private void ToolBatDelete_Click(object sender, EventArgs e)
        {
            // Deletes the users of all selected rows one by one after a single confirmation. list
            // is not replaced until search runs at the end, so each row index still points to its
            // own user.
            DataGridViewSelectedRowCollection rows = dataGridView_UserInfo.SelectedRows;
            if (rows == null)
            {
                return;
            }

            if (rows.Count == 0)
            {
                return;
            }

            DialogResult result = CrmMessageBox.Show("你确认要删除所选择的用户吗？", "删除确认", MessageBoxButtons.YesNo);
            if (result != DialogResult.Yes)
            {
                return;
            }

            for (int j = 0; j < rows.Count; j++)
            {
                DataGridViewRow row = rows[j];
                if (row == null)
                {
                    return;
                }

                int i = row.Index;
                UserInfoInfo info = list[i];
                int op_result = db.delete(info.user_id);
                LogUtils.deleteLog(op_result, "用户", info.user_id);
            }
            dataGridView_UserInfo.DataSource = null;
            search();
        }

        private void toolRefresh_Click(object sender, EventArgs e)
        {
            dataGridView_UserInfo.DataSource = null;
            p = 0;
            search();
        }

        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the search box does the same as refresh: it searches again from the first
            // page.
            if (e.KeyCode == Keys.Return)
            {
                toolRefresh_Click(null, null);
            }
        }

        private void toolStripLabelPrivileges_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_UserInfo.CurrentRow;
            if (row == null)
            {
                return;
            }
            int i = row.Index;
            UserInfoInfo info = list[i];
            UserPrivilegeDetailForm form = new UserPrivilegeDetailForm(info.user_id);
            form.ShowDialog();
        }

        /// <summary>
        /// A right-click on a cell makes that row current, so context-menu actions apply to the
        /// clicked row. When more than one row is selected the click leaves the selection alone, so
        /// a multi-row selection is kept.
        /// </summary>
        private void dataGridView_UserInfo_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                DataGridViewSelectedRowCollection rows = dataGridView_UserInfo.SelectedRows;
                if (rows.Count > 1)
                {
                    return;
                }

                dataGridView_UserInfo.CurrentCell = dataGridView_UserInfo[e.ColumnIndex, e.RowIndex];
            }
        }

        private void toolEnd_Click(object sender, EventArgs e)
        {
            // With only one page, or none, there is nothing further to go to.
            if (total_page > 1)
            {
                p = total_page - 1;
                search();
            }
        }


        /// <summary>
        /// After binding, shows online users' user_name and real_name in blue and gives rows
        /// alternating backgrounds: even rows gray (221, 221, 221), odd rows AliceBlue. It walks
        /// list by index, so list must match the grid rows one for one.
        /// </summary>
        private void dataGridView_UserInfo_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < this.list.Count; i++)
            {
                if (this.list[i].online == 1)
                {
                    this.dataGridView_UserInfo.Rows[i].Cells["user_name"].Style.ForeColor = Color.Blue;
                    this.dataGridView_UserInfo.Rows[i].Cells["real_name"].Style.ForeColor = Color.Blue;
                }

                if (i % 2 == 0)
                {
                    this.dataGridView_UserInfo.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                }
                else
                {
                    this.dataGridView_UserInfo.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }             
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the context menu, so disposing it frees that menu along with the
            // form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the filter panel is docked at the top, the pager toolbar at the
        /// bottom, and the grid fills the space between them. It also wires the click, key and grid
        /// events to the handlers above; the context menu's only item, "刷新", uses the same handler
        /// as the toolbar refresh button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UserTelephoneListForm));
            this.dataGridView_UserInfo = new DataGridView();
            this.contextMenuStrip_UserInfo = new ContextMenuStrip(this.components);
            this.ToolStripMenuItemRefresh = new ToolStripMenuItem();
            this.toolStrip1 = new ToolStrip();
            this.toolTotalCount = new ToolStripLabel();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolTotalPage = new ToolStripLabel();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolRefresh = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolPrev = new ToolStripButton();
            this.toolNext = new ToolStripButton();
            this.toolEnd = new ToolStripButton();
            this.panel1 = new Panel();
            this.comboBoxOnline = new ComboBox();
            this.comboBoxGroupList = new ComboBox();
            this.searchButton = new Button();
            this.searchBox = new TextBox();
            this.label1 = new Label();
            this.panel2 = new Panel();
            ((ISupportInitialize)(this.dataGridView_UserInfo)).BeginInit();
            this.contextMenuStrip_UserInfo.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_UserInfo
            // 
            this.dataGridView_UserInfo.BackgroundColor = Color.FromArgb(239, 239, 242);
            this.dataGridView_UserInfo.ColumnHeadersHeight = 27;
            this.dataGridView_UserInfo.ContextMenuStrip = this.contextMenuStrip_UserInfo;
            this.dataGridView_UserInfo.Dock = DockStyle.Fill;
            this.dataGridView_UserInfo.Location = new Point(0, 0);
            this.dataGridView_UserInfo.Name = "dataGridView_UserInfo";
            this.dataGridView_UserInfo.ReadOnly = true;
            this.dataGridView_UserInfo.RowHeadersWidth = 25;
            this.dataGridView_UserInfo.RowTemplate.Height = 23;
            this.dataGridView_UserInfo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_UserInfo.Size = new Size(567, 249);
            this.dataGridView_UserInfo.TabIndex = 0;
            this.dataGridView_UserInfo.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dataGridView_UserInfo_CellMouseDown);
            this.dataGridView_UserInfo.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dataGridView_UserInfo_DataBindingComplete);
            // 
            // contextMenuStrip_UserInfo
            // 
            this.contextMenuStrip_UserInfo.Items.AddRange(new ToolStripItem[] {
            this.ToolStripMenuItemRefresh});
            this.contextMenuStrip_UserInfo.Name = "contextMenuStrip_UserInfo";
            this.contextMenuStrip_UserInfo.Size = new Size(101, 26);
            // 
            // ToolStripMenuItemRefresh
            // 
            this.ToolStripMenuItemRefresh.Name = "ToolStripMenuItemRefresh";
            this.ToolStripMenuItemRefresh.Size = new Size(100, 22);
            this.ToolStripMenuItemRefresh.Text = "刷新";
            this.ToolStripMenuItemRefresh.Click += new EventHandler(this.toolRefresh_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = Color.White;
            this.toolStrip1.Dock = DockStyle.Bottom;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolTotalCount,
            this.toolStripSeparator3,
            this.toolTotalPage,
            this.toolStripSeparator2,
            this.toolRefresh,
            this.toolStripSeparator1,
            this.toolPrev,
            this.toolNext,
            this.toolEnd});
            this.toolStrip1.Location = new Point(0, 308);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new Padding(4, 0, 1, 0);
            this.toolStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new Size(567, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolTotalCount
            // 
            this.toolTotalCount.Name = "toolTotalCount";
            this.toolTotalCount.Size = new Size(83, 22);
            this.toolTotalCount.Text = "record count";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 25);
            // 
            // toolTotalPage
            // 
            this.toolTotalPage.Name = "toolTotalPage";
            this.toolTotalPage.Size = new Size(38, 22);
            this.toolTotalPage.Text = "page";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // toolRefresh
            // 
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Size = new Size(36, 22);
            this.toolRefresh.Text = "刷新";
            this.toolRefresh.Click += new EventHandler(this.toolRefresh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // toolPrev
            // 
            this.toolPrev.Name = "toolPrev";
            this.toolPrev.Size = new Size(36, 22);
            this.toolPrev.Text = "上页";
            this.toolPrev.Click += new EventHandler(this.toolPrev_Click);
            // 
            // toolNext
            // 
            this.toolNext.Name = "toolNext";
            this.toolNext.Size = new Size(36, 22);
            this.toolNext.Text = "下页";
            this.toolNext.Click += new EventHandler(this.toolNext_Click);
            // 
            // toolEnd
            // 
            this.toolEnd.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolEnd.Image = ((Image)(resources.GetObject("toolEnd.Image")));
            this.toolEnd.ImageTransparentColor = Color.Magenta;
            this.toolEnd.Name = "toolEnd";
            this.toolEnd.Size = new Size(36, 22);
            this.toolEnd.Text = "末页";
            this.toolEnd.Click += new EventHandler(this.toolEnd_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.comboBoxOnline);
            this.panel1.Controls.Add(this.comboBoxGroupList);
            this.panel1.Controls.Add(this.searchButton);
            this.panel1.Controls.Add(this.searchBox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(567, 59);
            this.panel1.TabIndex = 3;
            // 
            // comboBoxOnline
            // 
            this.comboBoxOnline.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxOnline.FormattingEnabled = true;
            this.comboBoxOnline.Location = new Point(370, 20);
            this.comboBoxOnline.Name = "comboBoxOnline";
            this.comboBoxOnline.Size = new Size(78, 20);
            this.comboBoxOnline.TabIndex = 3;
            // 
            // comboBoxGroupList
            // 
            this.comboBoxGroupList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxGroupList.FormattingEnabled = true;
            this.comboBoxGroupList.Location = new Point(212, 20);
            this.comboBoxGroupList.Name = "comboBoxGroupList";
            this.comboBoxGroupList.Size = new Size(146, 20);
            this.comboBoxGroupList.TabIndex = 2;
            // 
            // searchButton
            // 
            this.searchButton.BackColor = Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = FlatStyle.Popup;
            this.searchButton.ForeColor = Color.White;
            this.searchButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.searchButton.Location = new Point(457, 19);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new Size(75, 23);
            this.searchButton.TabIndex = 4;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new EventHandler(this.searchButton_Click);
            // 
            // searchBox
            // 
            this.searchBox.BorderStyle = BorderStyle.FixedSingle;
            this.searchBox.Location = new Point(87, 20);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new Size(114, 21);
            this.searchBox.TabIndex = 1;
            this.searchBox.WordWrap = false;
            this.searchBox.KeyDown += new KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "搜索用户：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView_UserInfo);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 59);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(567, 249);
            this.panel2.TabIndex = 4;
            // 
            // UserTelephoneListForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.ClientSize = new Size(567, 333);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "UserTelephoneListForm";
            this.Tag = "61";
            this.Text = "UserInfo List";
            ((ISupportInitialize)(this.dataGridView_UserInfo)).EndInit();
            this.contextMenuStrip_UserInfo.ResumeLayout(false);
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
