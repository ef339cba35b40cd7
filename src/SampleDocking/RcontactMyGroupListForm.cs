/*
 * Shows a paged, filterable grid of contact records, with filters for contact nick name, staff
 * account, creation time range, group, owning user and contact type. The constructor builds a
 * parent-to-children group map, fills the filter lists and runs a first search. Each navigation,
 * refresh, delete and filter action then resets or moves the zero-based page index and calls
 * search again. search gets a count, derives the page count, fetches one page into the shared
 * list, fills display fields on each row through supply and binds the list to the grid. Row
 * actions read grid row indexes back into that same list.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.dao;
using com.solvetec.crm.cache;
using com.solvetec.crm.bean;
using com.solvetec.crm.util;
using System.Drawing;


namespace SampleDocking
{
    public class RcontactMyGroupListForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rows per page. The page-size box replaces it when its text parses to a positive number,
        /// and it falls back to 20 otherwise.
        /// </summary>
        int ps = 20;
        /// <summary>
        /// Zero-based index of the page on screen; the page box and the page label show it plus
        /// one.
        /// </summary>
        int p = 0;  /*page*/
        /// <summary>
        /// Page count from the last search, used as the next-page bound and for clamping p.
        /// </summary>
        int total_page = 0;  //总页数

        /// <summary>
        /// Rows of the current page, cleared and refilled by each search and bound directly to the
        /// grid, so a grid row index is also an index into this list.
        /// </summary>
        List<WeixinRcontactInfo> list = null;
        /// <summary>
        /// Source for the group filter list, filled from the cache by setSeachBox; search uses its
        /// own local list of ids with the same name.
        /// </summary>
        List<UserGroupInfo> group_list = null;
        WeixinRcontactDB db = null;
        UserWeixinDB wxDB = null;
        CommonDataCache cache = null;
        CustomerDB cusDB = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridView_Rcontact;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolPrev;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolNext;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Rcontact;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolTotalCount;
        private System.Windows.Forms.ToolStripLabel toolTotalPage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.ToolStripButton toolDetail;
        private System.Windows.Forms.ToolStripMenuItem DetailToolStripMenuItem;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox_page;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox_Number;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ComboBox comboBoxCUSTOMER_TYPE;
        private System.Windows.Forms.DateTimePicker dateTimeBegin;
        private System.Windows.Forms.DateTimePicker dateTimeEnd;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox searchBox;
        private System.Windows.Forms.ComboBox comboBoxGroup;
        private System.Windows.Forms.ComboBox comboBoxUserId;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.TextBox textBox_WX_Number;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;

        /// <summary>
        /// Maps a parent group id to the list of its direct child groups. getGroupList builds it
        /// once from the cache, and the tree walks in getChildGroupList and add_combobox_item read
        /// only this map.
        /// </summary>
        Hashtable map = new Hashtable();

        /// <summary>
        /// The order matters: controls must exist before the filter lists are bound, and the group
        /// map must be built before search expands the selected group into its children. The date
        /// range defaults to today from 00:00 to 23:59, and the first page loads at the end.
        /// </summary>
        public RcontactMyGroupListForm()
        {
            db = new WeixinRcontactDB();
            wxDB = new UserWeixinDB();
            cache = CommonDataCache.getInstance();
            cusDB = new CustomerDB();
            InitializeComponent();
            getGroupList();
            setSeachBox();
            check_privi();

            dateTimeBegin.Value = System.DateTime.Today;
            dateTimeEnd.Value = System.DateTime.Today.AddHours(23).AddMinutes(59);
            // Mono: the grid needs its handle before the first binding
            System.IntPtr grid_handle = this.dataGridView_Rcontact.Handle;
            search();
        }

        /// <summary>
        /// Hides the detail toolbar button and the detail context-menu item when the cached
        /// privilege check for this code fails.
        /// </summary>
        private void check_privi()
        {
            if (!cache.hasPrivi(2372))
            {
                toolDetail.Visible = false;
                DetailToolStripMenuItem.Visible = false;
            }
        }

        /// <summary>
        /// Rebuilds the current page from the filter controls. It gathers the filters, gets the
        /// total count, derives the page count, clamps p and updates the toolbar labels, then
        /// loads, fills in and binds one page of rows. A zero count stops before the page query,
        /// leaving the grid unbound and the labels showing zero.
        /// </summary>
        public void search()
        {
            List<int> group_list = new List<int>();

            // The same list object is reused across searches; clearing it first keeps rows from
            // the previous page out of the new result.
            if (list == null)
            {
                list = new List<WeixinRcontactInfo>();
            }
            else
            {
                list.Clear();
            }

            int group_id = 0;
            try
            {
                // Convert.ToInt32 turns a null selection into 0. A value that cannot be converted
                // keeps the default through the empty catch.
                group_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
            }
            catch (Exception) { }

            // A positive group selects that group plus every descendant found in the map;
            // otherwise the id list stays empty.
            if (group_id > 0)
            {
                group_list.Add(group_id);
                getChildGroupList(group_id, group_list);
            }

            int user_id = 0;
            try
            {
                user_id = Convert.ToInt32(comboBoxUserId.SelectedValue);
            }
            catch (Exception) { }

            // -1 is the value of the all-types entry in the type list.
            int customer_type = -1;
            try
            {
                customer_type = Convert.ToInt32(comboBoxCUSTOMER_TYPE.SelectedValue);
            }
            catch (Exception) { }

            string nick_name = searchBox.Text;
            string weixin_no = textBox_WX_Number.Text;
            // A non-empty staff account entry is looked up in the cache by nick name, and the
            // returned identifier, not the typed text, is what filters the query.
            if (weixin_no != null && weixin_no.Length > 0)
            {
                weixin_no = cache.getUserWeixinUinByWeixinNickName(weixin_no);
            }

            int count, x;
            string startTime, endTime;
            // Both bounds are sent at minute precision, matching the pickers' display format.
            startTime = dateTimeBegin.Value.ToString("yyyy-MM-dd HH:mm");
            endTime = dateTimeEnd.Value.ToString("yyyy-MM-dd HH:mm");
            count = db.searchCount(nick_name, weixin_no, customer_type, startTime, endTime, group_list, user_id);  //获得总数

            // Ceiling division. With count 45 and ps 20, 45 / 20 gives 2 and the remainder 5 adds
            // one, so total_page is 3.
            total_page = count / ps; //求总页数，先算整数部分

            if (count % ps > 0) //如果有余数，总页数加1
                total_page++;

            // Pulls p back when the filters now yield fewer pages; for example, p 4 with
            // total_page 3 becomes 2.
            if (p > total_page - 1)
                p = total_page - 1;

            // Unbinding happens before the labels are updated and before the early return, so a
            // zero-count search still clears the old rows from view.
            this.dataGridView_Rcontact.DataSource = null;

            this.toolTotalCount.Text = "共:" + count + "条";
            this.toolTotalPage.Text = "第" + (p + 1) + "页/共" + total_page + "页";
            this.toolStripTextBox_page.Text = "" + (p + 1);
            // Writing ps back into the size box fires its TextChanged handler, which parses the
            // same value again.
            this.toolStripTextBox_Number.Text = "" + ps;   //设置一页显式行数

            if (count == 0)
            {
                return;
            }

            // The data layer fills list in place with page p of size ps, using the same filters as
            // the count.
            db.search(nick_name, weixin_no, customer_type, startTime, endTime, group_list, user_id, list, ps, p);

            // supply must run before binding so the name and type fields the grid shows already
            // have values.
            foreach (WeixinRcontactInfo info in list)
            {
                supply(info);
            }

            this.dataGridView_Rcontact.DataSource = list;
            {
                x = 0;
                this.dataGridView_Rcontact.Columns["id"].HeaderText = "编号";
                this.dataGridView_Rcontact.Columns["id"].Width = 60;
                this.dataGridView_Rcontact.Columns["id"].DisplayIndex = x++;

                this.dataGridView_Rcontact.Columns["nick_name"].HeaderText = "昵称";
                this.dataGridView_Rcontact.Columns["nick_name"].Width = 150;
                this.dataGridView_Rcontact.Columns["nick_name"].DisplayIndex = x++;

                this.dataGridView_Rcontact.Columns["content"].HeaderText = "备注名";
                this.dataGridView_Rcontact.Columns["content"].Width = 150;
                this.dataGridView_Rcontact.Columns["content"].DisplayIndex = x++;

                this.dataGridView_Rcontact.Columns["rcontact_type_name"].HeaderText = "类型";
                this.dataGridView_Rcontact.Columns["rcontact_type_name"].Width = 70;
                this.dataGridView_Rcontact.Columns["rcontact_type_name"].DisplayIndex = x++;

                this.dataGridView_Rcontact.Columns["alloc_nick_name"].HeaderText = "归属微信昵称";
                this.dataGridView_Rcontact.Columns["alloc_nick_name"].Width = 100;
                this.dataGridView_Rcontact.Columns["alloc_nick_name"].DisplayIndex = x++;

                this.dataGridView_Rcontact.Columns["alloc_weixin_number"].HeaderText = "归属微信号";
                this.dataGridView_Rcontact.Columns["alloc_weixin_number"].Width = 100;
                this.dataGridView_Rcontact.Columns["alloc_weixin_number"].DisplayIndex = x++;

                this.dataGridView_Rcontact.Columns["customer_name"].HeaderText = "客户名";
                this.dataGridView_Rcontact.Columns["customer_name"].Width = 70;
                this.dataGridView_Rcontact.Columns["customer_name"].DisplayIndex = x++;

                this.dataGridView_Rcontact.Columns["alloc_user_name"].HeaderText = "归属人";
                this.dataGridView_Rcontact.Columns["alloc_user_name"].Width = 100;
                this.dataGridView_Rcontact.Columns["alloc_user_name"].DisplayIndex = x++;

                this.dataGridView_Rcontact.Columns["create_time"].HeaderText = "创建时间";
                this.dataGridView_Rcontact.Columns["create_time"].Width = 110;
                this.dataGridView_Rcontact.Columns["create_time"].DisplayIndex = x++;

                // Raw codes and ids stay bound but hidden, and the row actions can still read them
                // from list.
                this.dataGridView_Rcontact.Columns["user_name"].Visible = false;
                this.dataGridView_Rcontact.Columns["qq_num"].Visible = false;
                this.dataGridView_Rcontact.Columns["province"].Visible = false;
                this.dataGridView_Rcontact.Columns["city"].Visible = false;
                this.dataGridView_Rcontact.Columns["signature"].Visible = false;
                this.dataGridView_Rcontact.Columns["alias"].Visible = false;
                this.dataGridView_Rcontact.Columns["scene"].Visible = false;
                this.dataGridView_Rcontact.Columns["verify_flag"].Visible = false;
                this.dataGridView_Rcontact.Columns["attr_status"].Visible = false;
                this.dataGridView_Rcontact.Columns["sex"].Visible = false;
                this.dataGridView_Rcontact.Columns["ticket"].Visible = false;
                this.dataGridView_Rcontact.Columns["opcode"].Visible = false;
                this.dataGridView_Rcontact.Columns["forward_flag"].Visible = false;
                this.dataGridView_Rcontact.Columns["status"].Visible = false;
                this.dataGridView_Rcontact.Columns["user_id"].Visible = false;
                this.dataGridView_Rcontact.Columns["group_id"].Visible = false;
                this.dataGridView_Rcontact.Columns["customer_id"].Visible = false;
                this.dataGridView_Rcontact.Columns["owner_uin"].Visible = false;
                this.dataGridView_Rcontact.Columns["rcontact_type"].Visible = false;
            }
        }

        /// <summary>
        /// Starts a new search from the first page.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            dataGridView_Rcontact.DataSource = null;
            p = 0;
            search();
        }

        /// <summary>
        /// Asks for confirmation, deletes the record behind the current row and then reloads.
        /// row.Index is used directly as an index into list.
        /// </summary>
        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CrmMessageBox.Show("你确认要删除所选择的记录吗？", "删除确认", System.Windows.Forms.MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }


            DataGridViewRow row = this.dataGridView_Rcontact.CurrentRow;
            if (row == null)
            {
                return;
            }

            int dr = row.Index;
            WeixinRcontactInfo info = (WeixinRcontactInfo)list[dr];
            db.delete(info.id);

            this.dataGridView_Rcontact.DataSource = null;
            search();
        }

        /// <summary>
        /// Moves back one page only when not already on the first.
        /// </summary>
        private void toolPrev_Click(object sender, System.EventArgs e)
        {

            if (p > 0)
            {
                p--;
                this.dataGridView_Rcontact.DataSource = null;
                search();
            }
        }

        /// <summary>
        /// Moves forward only while p is below the last page index from the previous search.
        /// </summary>
        private void toolNext_Click(object sender, System.EventArgs e)
        {
            if (p < total_page - 1)
            {
                p++;
                this.dataGridView_Rcontact.DataSource = null;
                search();
            }

        }

        /// <summary>
        /// Deletes every selected row after one confirmation. list does not change until the final
        /// search, so each row.Index still points at its own record throughout the loop. A null row
        /// ends the method early and skips the reload.
        /// </summary>
        private void ToolBatDelete_Click(object sender, System.EventArgs e)
        {
            if (CrmMessageBox.Show("你确认要删除所选择的记录吗？", "删除确认", System.Windows.Forms.MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }


            DataGridViewSelectedRowCollection rows = this.dataGridView_Rcontact.SelectedRows;
            if (rows == null)
            {
                return;
            }

            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow row = rows[i];
                if (row == null)
                {
                    return;
                }

                int dr = row.Index;
                WeixinRcontactInfo info = (WeixinRcontactInfo)list[dr];
                db.delete(info.id);

            }
            this.dataGridView_Rcontact.DataSource = null;
            search();
        }

        /// <summary>
        /// Reloads from the first page with the current filters. Enter in the search, staff account
        /// and page-size boxes also goes through here.
        /// </summary>
        private void toolRefresh_Click(object sender, System.EventArgs e)
        {

            this.dataGridView_Rcontact.DataSource = null;
            p = 0;
            search();
        }

        /// <summary>
        /// Shared by the detail menu item, the detail toolbar button and a double-click on the
        /// grid. Opens the customer detail dialog modally when the row's customer id exists, and
        /// shows a notice otherwise.
        /// </summary>
        private void DetailToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DataGridViewRow row = this.dataGridView_Rcontact.CurrentRow;
            if (row == null)
            {
                return;
            }

            int dr = row.Index;
            WeixinRcontactInfo info = (WeixinRcontactInfo)list[dr];

            int customer_id = info.customer_id;
            if (cusDB.exist(customer_id))
            {
                CustomerDetailForm2 form = new CustomerDetailForm2(customer_id);
                form.ShowDialog();
            }
            else
            {
                CrmMessageBox.Show("没有对应的客户资料", "提醒窗口", MessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// Binds the group filter to a copy of the cached group list and preselects the current
        /// user's group, ignoring a failed selection. The user filter is then bound to a list that
        /// starts with a placeholder of id -1, followed by the users under the current group.
        /// </summary>
        private void setSeachBox()
        {
            group_list = new List<UserGroupInfo>();

            group_list.AddRange(cache.my_group_list);
            comboBoxGroup.DataSource = group_list;
            comboBoxGroup.DisplayMember = "group_name";
            comboBoxGroup.ValueMember = "group_id";

            try
            {
                comboBoxGroup.SelectedValue = RunContext.getInstance().user.group_id;
            }
            catch (Exception) { }

            //==
            List<UserInfoInfo> ulist = new List<UserInfoInfo>();
            UserInfoInfo info = new UserInfoInfo();
            info.user_id = -1;
            info.real_name = "-用户-";
            ulist.Add(info);
            cache.getAllUserList(RunContext.getInstance().group.group_id, ulist);
            comboBoxUserId.DataSource = ulist;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";

        }

        /// <summary>
        /// Rebuilds the user filter for the chosen group with a leading placeholder of id 0. The
        /// customer-type list is filled only here, with -1 for all types and 1 to 4 matching the
        /// codes supply turns into names.
        /// </summary>
        private void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            int group_id = 0;
            try
            {
                group_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
            }
            catch (Exception) { }

            List<UserInfoInfo> list = new List<UserInfoInfo>();
            UserInfoInfo info = new UserInfoInfo();
            info.user_id = 0;
            info.real_name = "-用户-";
            list.Add(info);

            if (group_id > 0)
            {
                List<UserInfoInfo> ulist = cache.getUserListByGroup(group_id);
                list.AddRange(ulist);
            }

            comboBoxUserId.DataSource = list;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";
            comboBoxUserId.Refresh();


            /**==========客户类型=============*/
            List<AttributeInfo> rlist = new List<AttributeInfo>();
            AttributeInfo att = new AttributeInfo();
            att.val = -1;
            att.name = "-客户类型-";
            rlist.Add(att);

            att = new AttributeInfo();
            att.val = 1;
            att.name = "微信好友";
            rlist.Add(att);

            att = new AttributeInfo();
            att.val = 2;
            att.name = "微信群";
            rlist.Add(att);

            att = new AttributeInfo();
            att.val = 3;
            att.name = "公众号";
            rlist.Add(att);

            att = new AttributeInfo();
            att.val = 4;
            att.name = "系统用户";
            rlist.Add(att);

            comboBoxCUSTOMER_TYPE.DataSource = rlist;
            comboBoxCUSTOMER_TYPE.DisplayMember = "name";
            comboBoxCUSTOMER_TYPE.ValueMember = "val";

        }



        /// <summary>
        /// Fills display fields on a fetched row from cache and data lookups: the owning account's
        /// nick name and number, the customer name, the owner text and the type name.
        /// </summary>
        private void supply(WeixinRcontactInfo info)
        {
            db = new WeixinRcontactDB();

            // The cache is tried first; only a null or empty nick name leads to a data-layer
            // lookup.
            info.alloc_nick_name = cache.getWeixinNickName(info.owner_uin);
            if ( info.alloc_nick_name==null || info.alloc_nick_name.Equals(""))
            {
                UserWeixinDB userDB = new UserWeixinDB();
                info.alloc_nick_name = userDB.getNickName_ByUin(info.owner_uin);
            }

            info.alloc_weixin_number = cache.getWeixinNumber(info.owner_uin);

            // A customer id of 0 or below means no linked customer, shown as 未知.
            if (info.customer_id > 0)
            {
                info.customer_name = cusDB.getCustomerName(info.customer_id);
            }
            else
            {
                info.customer_name = "未知";
            }


            // Produces user(group) when either id is positive. If only one is positive, the other
            // part still comes from a cache lookup of the non-positive id.
            if (info.user_id > 0 || info.group_id > 0)
            {
                info.alloc_user_name = cache.getUserRealName(info.user_id) + "(" + cache.getGroupName(info.group_id) + ")";
            }
            else
            {
                info.alloc_user_name = "()";
            }

            
            // Codes 1 to 5 get a label and any other code gets an empty string; the type filter
            // offers only 1 to 4.
            switch (info.rcontact_type)
            {
                case 1:
                     info.rcontact_type_name = "微信好友";
                    break;
                case 2:
                    info.rcontact_type_name = "微信群"; 
                    break;
                case 3:
                    info.rcontact_type_name = "公众号"; 
                    break;
                case 4:
                    info.rcontact_type_name = "系统用户"; 
                    break;
                case 5:
                   info.rcontact_type_name = "其他"; 
                    break;
                default:
                    info.rcontact_type_name = "";
                    break;
            }

        }

        /// <summary>
        /// Draws the 1-based position of each row in the row header, right-aligned and kept 4
        /// pixels clear of the header edge. Numbering restarts at 1 on every page.
        /// </summary>
        private void dataGridView_Rcontact_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dataGridView_Rcontact.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dataGridView_Rcontact.RowHeadersDefaultCellStyle.Font, rectangle, dataGridView_Rcontact.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// Colors rows alternately grey and light blue. The loop bound is list.Count, which matches
        /// the grid rows because adding rows is turned off. When search unbinds the grid, the list
        /// has already been cleared, so nothing is colored.
        /// </summary>
        private void dataGridView_Rcontact_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < list.Count; i++)
            {

                if (i % 2 == 0)
                {
                    dataGridView_Rcontact.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                }
                else
                {
                    dataGridView_Rcontact.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }

            }
        }
        #region


        /// <summary>
        /// Appends a copy of a group to the combo source, with its name prefixed by one space per
        /// level and a ∟ mark below the root level. It then does the same depth-first for its
        /// children from the map, so at level 2 a group named A becomes two spaces, ∟ and A.
        /// </summary>
        private void add_combobox_item(UserGroupInfo info, int level_id)
        {
            string space_str = "";

            if (level_id != 0)
            {
                for (int i = 0; i < level_id; i++)
                {
                    space_str = space_str + " ";
                }
                space_str = space_str + "∟";
            }

            UserGroupInfo ginfo = new UserGroupInfo();
            ginfo.group_id = info.group_id;
            ginfo.is_stat_score = info.is_stat_score;
            ginfo.only_first_deal = info.only_first_deal;
            ginfo.order_kind_id = info.order_kind_id;
            ginfo.order_kind_name = info.order_kind_name;
            ginfo.parent_id = info.parent_id;
            ginfo.group_name = space_str + info.group_name;

            group_list.Add(ginfo);

            if (!(map.ContainsKey(info.group_id)))
            {
                return;
            }

            List<UserGroupInfo> listinfo = (List<UserGroupInfo>)map[info.group_id];
            foreach (UserGroupInfo lyinfo in listinfo)
            {
                add_combobox_item(lyinfo, level_id + 1);

            }

        }


        #region 数据结构的变形,转换成多叉树的结构

        /// <summary>
        /// Groups the cached valid groups by parent id. For an existing key, the remove and add
        /// store back the same list object that was just extended.
        /// </summary>
        public void getGroupList()
        {
            List<UserGroupInfo> lst = cache.valid_group_list;
            foreach (UserGroupInfo info in lst)
            {
                if (map.ContainsKey(info.parent_id))
                {//若表格中已存在，则修改

                    List<UserGroupInfo> list = (List<UserGroupInfo>)map[info.parent_id];
                    list.Add(info);

                    map.Remove(info.parent_id);
                    map.Add(info.parent_id, list);
                }
                else
                {//若表格中不存在，则添加

                    List<UserGroupInfo> newlist = new List<UserGroupInfo>();
                    newlist.Add(info);
                    map.Add(info.parent_id, newlist);
                }

            }


        }

        /*=======================遍历所有子分组===========*/
        public void getChildGroupList( int group_id, List<int> list)
         {
            // Appends the ids of all descendants of group_id depth-first, each child before its
            // own children. A group with no entry in the map is a leaf and adds nothing.
            if (!(map.ContainsKey(group_id)))
            {
                return;
            }
            
            List<UserGroupInfo> tmplist = (List<UserGroupInfo>)map[group_id];
            foreach (UserGroupInfo localinfo in tmplist)
            {
                list.Add(localinfo.group_id);
                getChildGroupList(localinfo.group_id, list);
            }
        }
        #endregion

      

        #endregion

        /// <summary>
        /// Enter jumps to the typed page. The 1-based entry becomes a zero-based p, a non-number
        /// leaves p unchanged and skips the search, a value below 1 becomes the first page, and
        /// search clamps values past the last page.
        /// </summary>
        private void toolStripTextBox_page_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    p = Convert.ToInt32(toolStripTextBox_page.Text) - 1; //设置当前要显示的数据
                }
                catch (Exception)
                {
                    return;
                }
                if (p < 0)
                    p = 0;
                search();
            }
        }

        /// <summary>
        /// Updates ps as the size box changes but does not reload. Text failing Tools.IsNumber is
        /// ignored, and a failed conversion or a value of 0 or less becomes 20. The new size takes
        /// effect on the next search, such as Enter in this box.
        /// </summary>
        private void toolStripTextBox_Number_TextChanged(object sender, EventArgs e)
        {
            if (!Tools.IsNumber(this.toolStripTextBox_Number.Text.ToString()))
            {
                return;
            }

            try
            {
                ps = Convert.ToInt32(this.toolStripTextBox_Number.Text);
            }
            catch (Exception)
            {
                ps = 20;
            }
            if (ps <= 0)
                ps = 20;
        }

        /// <summary>
        /// Enter applies the new page size by reloading from the first page, since page positions
        /// change with the size.
        /// </summary>
        private void toolStripTextBox_Number_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                toolRefresh_Click(null, null);
            }
        }

        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                toolRefresh_Click(null, null);
            }
        }

        /// <summary>
        /// Disposes the designer component container, which holds the context menu, before the base
        /// form cleanup.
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
        /// Builds the controls: the filter panel docked at the top, the toolbar docked at the
        /// bottom and the grid panel filling the rest. The grid is read-only, selects whole rows
        /// and does not let the user add rows, which keeps grid rows and list entries one to one.
        /// Its double-click, the detail menu item and the detail button all share one handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RcontactMyGroupListForm));
            this.dataGridView_Rcontact = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip_Rcontact = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DetailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolTotalCount = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTotalPage = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolDetail = new System.Windows.Forms.ToolStripButton();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolPrev = new System.Windows.Forms.ToolStripButton();
            this.toolNext = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBox_page = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBox_Number = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBoxCUSTOMER_TYPE = new System.Windows.Forms.ComboBox();
            this.dateTimeBegin = new System.Windows.Forms.DateTimePicker();
            this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.searchBox = new System.Windows.Forms.TextBox();
            this.comboBoxGroup = new System.Windows.Forms.ComboBox();
            this.comboBoxUserId = new System.Windows.Forms.ComboBox();
            this.searchButton = new System.Windows.Forms.Button();
            this.textBox_WX_Number = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Rcontact)).BeginInit();
            this.contextMenuStrip_Rcontact.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_Rcontact
            // 
            this.dataGridView_Rcontact.AllowUserToAddRows = false;
            this.dataGridView_Rcontact.AllowUserToDeleteRows = false;
            this.dataGridView_Rcontact.AllowUserToOrderColumns = true;
            this.dataGridView_Rcontact.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.dataGridView_Rcontact.ColumnHeadersHeight = 27;
            this.dataGridView_Rcontact.ContextMenuStrip = this.contextMenuStrip_Rcontact;
            this.dataGridView_Rcontact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_Rcontact.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_Rcontact.Name = "dataGridView_Rcontact";
            this.dataGridView_Rcontact.ReadOnly = true;
            this.dataGridView_Rcontact.RowHeadersWidth = 25;
            this.dataGridView_Rcontact.RowTemplate.Height = 23;
            this.dataGridView_Rcontact.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Rcontact.Size = new System.Drawing.Size(893, 226);
            this.dataGridView_Rcontact.TabIndex = 0;
            this.dataGridView_Rcontact.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_Rcontact_DataBindingComplete);
            this.dataGridView_Rcontact.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView_Rcontact_RowPostPaint);
            this.dataGridView_Rcontact.DoubleClick += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // contextMenuStrip_Rcontact
            // 
            this.contextMenuStrip_Rcontact.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DetailToolStripMenuItem});
            this.contextMenuStrip_Rcontact.Name = "contextMenuStrip_Rcontact";
            this.contextMenuStrip_Rcontact.Size = new System.Drawing.Size(125, 26);
            // 
            // DetailToolStripMenuItem
            // 
            this.DetailToolStripMenuItem.Name = "DetailToolStripMenuItem";
            this.DetailToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.DetailToolStripMenuItem.Text = "客户详情";
            this.DetailToolStripMenuItem.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.White;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolTotalCount,
            this.toolStripSeparator3,
            this.toolTotalPage,
            this.toolStripSeparator2,
            this.toolDetail,
            this.toolRefresh,
            this.toolStripSeparator1,
            this.toolPrev,
            this.toolNext,
            this.toolStripLabel1,
            this.toolStripTextBox_page,
            this.toolStripLabel2,
            this.toolStripTextBox_Number,
            this.toolStripLabel3});
            this.toolStrip1.Location = new System.Drawing.Point(0, 308);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(893, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolTotalCount
            // 
            this.toolTotalCount.Name = "toolTotalCount";
            this.toolTotalCount.Size = new System.Drawing.Size(83, 22);
            this.toolTotalCount.Text = "record count";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolTotalPage
            // 
            this.toolTotalPage.Name = "toolTotalPage";
            this.toolTotalPage.Size = new System.Drawing.Size(38, 22);
            this.toolTotalPage.Text = "page";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolDetail
            // 
            this.toolDetail.Name = "toolDetail";
            this.toolDetail.Size = new System.Drawing.Size(36, 22);
            this.toolDetail.Text = "详情";
            this.toolDetail.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // toolRefresh
            // 
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Size = new System.Drawing.Size(36, 22);
            this.toolRefresh.Text = "刷新";
            this.toolRefresh.Click += new System.EventHandler(this.toolRefresh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolPrev
            // 
            this.toolPrev.Name = "toolPrev";
            this.toolPrev.Size = new System.Drawing.Size(36, 22);
            this.toolPrev.Text = "上页";
            this.toolPrev.Click += new System.EventHandler(this.toolPrev_Click);
            // 
            // toolNext
            // 
            this.toolNext.Name = "toolNext";
            this.toolNext.Size = new System.Drawing.Size(36, 22);
            this.toolNext.Text = "下页";
            this.toolNext.Click += new System.EventHandler(this.toolNext_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(20, 22);
            this.toolStripLabel1.Text = "第";
            // 
            // toolStripTextBox_page
            // 
            this.toolStripTextBox_page.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripTextBox_page.Name = "toolStripTextBox_page";
            this.toolStripTextBox_page.Size = new System.Drawing.Size(25, 25);
            this.toolStripTextBox_page.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBox_page_KeyDown);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(20, 22);
            this.toolStripLabel2.Text = "页";
            // 
            // toolStripTextBox_Number
            // 
            this.toolStripTextBox_Number.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripTextBox_Number.Name = "toolStripTextBox_Number";
            this.toolStripTextBox_Number.Size = new System.Drawing.Size(35, 25);
            this.toolStripTextBox_Number.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBox_Number_KeyDown);
            this.toolStripTextBox_Number.TextChanged += new System.EventHandler(this.toolStripTextBox_Number_TextChanged);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(37, 22);
            this.toolStripLabel3.Text = "条/页";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.panel1.Controls.Add(this.comboBoxCUSTOMER_TYPE);
            this.panel1.Controls.Add(this.dateTimeBegin);
            this.panel1.Controls.Add(this.dateTimeEnd);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.searchBox);
            this.panel1.Controls.Add(this.comboBoxGroup);
            this.panel1.Controls.Add(this.comboBoxUserId);
            this.panel1.Controls.Add(this.searchButton);
            this.panel1.Controls.Add(this.textBox_WX_Number);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(893, 82);
            this.panel1.TabIndex = 3;
            // 
            // comboBoxCUSTOMER_TYPE
            // 
            this.comboBoxCUSTOMER_TYPE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCUSTOMER_TYPE.FormattingEnabled = true;
            this.comboBoxCUSTOMER_TYPE.Location = new System.Drawing.Point(502, 47);
            this.comboBoxCUSTOMER_TYPE.Name = "comboBoxCUSTOMER_TYPE";
            this.comboBoxCUSTOMER_TYPE.Size = new System.Drawing.Size(75, 20);
            this.comboBoxCUSTOMER_TYPE.TabIndex = 22;
            // 
            // dateTimeBegin
            // 
            this.dateTimeBegin.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeBegin.Location = new System.Drawing.Point(211, 16);
            this.dateTimeBegin.Name = "dateTimeBegin";
            this.dateTimeBegin.Size = new System.Drawing.Size(128, 21);
            this.dateTimeBegin.TabIndex = 17;
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeEnd.Location = new System.Drawing.Point(367, 16);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new System.Drawing.Size(128, 21);
            this.dateTimeEnd.TabIndex = 18;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(343, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "到：";
            // 
            // searchBox
            // 
            this.searchBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchBox.Location = new System.Drawing.Point(86, 16);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(59, 21);
            this.searchBox.TabIndex = 16;
            this.searchBox.WordWrap = false;
            this.searchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // comboBoxGroup
            // 
            this.comboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGroup.FormattingEnabled = true;
            this.comboBoxGroup.Location = new System.Drawing.Point(211, 47);
            this.comboBoxGroup.Name = "comboBoxGroup";
            this.comboBoxGroup.Size = new System.Drawing.Size(142, 20);
            this.comboBoxGroup.TabIndex = 20;
            this.comboBoxGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroup_SelectedIndexChanged);
            // 
            // comboBoxUserId
            // 
            this.comboBoxUserId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserId.FormattingEnabled = true;
            this.comboBoxUserId.Location = new System.Drawing.Point(360, 47);
            this.comboBoxUserId.Name = "comboBoxUserId";
            this.comboBoxUserId.Size = new System.Drawing.Size(75, 20);
            this.comboBoxUserId.TabIndex = 21;
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.searchButton.Location = new System.Drawing.Point(501, 16);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 23;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // textBox_WX_Number
            // 
            this.textBox_WX_Number.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_WX_Number.Location = new System.Drawing.Point(86, 47);
            this.textBox_WX_Number.Name = "textBox_WX_Number";
            this.textBox_WX_Number.Size = new System.Drawing.Size(59, 21);
            this.textBox_WX_Number.TabIndex = 19;
            this.textBox_WX_Number.WordWrap = false;
            this.textBox_WX_Number.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 11;
            this.label3.Text = "员工微信：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(149, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 12;
            this.label2.Text = "归属员工：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(149, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 13;
            this.label4.Text = "创建时间：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 14;
            this.label1.Text = "客户微信：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(440, 51);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 15;
            this.label7.Text = "客户类型：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView_Rcontact);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 82);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(893, 226);
            this.panel2.TabIndex = 4;
            // 
            // RcontactMyGroupListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(893, 333);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "RcontactMyGroupListForm";
            this.Text = "Rcontact List";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Rcontact)).EndInit();
            this.contextMenuStrip_Rcontact.ResumeLayout(false);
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
