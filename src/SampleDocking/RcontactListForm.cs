/*
 * Lists chat contacts one page at a time in a grid, filtered by creation time, customer text,
 * staff account nickname, department with its sub-departments, employee and contact type. The
 * constructor builds a parent-to-children department map from the cache and fills the filter
 * combos from it. It then checks the detail privilege, sets today's time range and runs the first
 * search. search reads every filter, counts matches, clamps the page index p, and refills the
 * shared list. It then fills display fields through supply, binds the grid and sets its columns.
 * Paging, refresh, delete and detail handlers change p or map the grid's current row index back
 * into list, then call search again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using System.Collections;
using com.solvetec.crm.util;
using com.solvetec.crm.cache;

namespace SampleDocking
{
	/// <summary>
	/// Lists chat contacts page by page under the filters in the top panel. The grid is bound
	/// straight to the field list, so a grid row index is also the index into list.
	/// </summary>
	public class RcontactListForm : Form
	{
        // 页面大小
        private int ps = 20;

        // 页码
        private int p = 0;
        /// <summary>
        /// Pages counted by the last search: 0 when nothing matched, otherwise the count divided by
        /// ps, rounded up. toolNext reads it to decide whether a next page exists.
        /// </summary>
        private int total_page = 0;

        /// <summary>
        /// Null until the first search. After that it holds only the rows of the current page, in
        /// grid order, and the detail and delete handlers index into it by row index.
        /// </summary>
        private List<WeixinRcontactInfo> list;
        /// <summary>
        /// Data source of the department combo: the placeholder, then indented copies of every
        /// reachable department in depth-first order, as appended by add_combobox_item.
        /// </summary>
        private List<UserGroupInfo> group_list;
        /// <summary>
        /// Keys are parent_id values and each value is a List&lt;UserGroupInfo&gt; of direct
        /// children. getGroupList fills it once in the constructor, and search, setSeachBox and
        /// add_combobox_item only read it.
        /// </summary>
        private Hashtable map = new Hashtable();

        private WeixinRcontactDB db;
        private UserWeixinDB wxDB;
        /// <summary>
        /// Shared singleton cache, used for privilege checks, the department list, employee lists,
        /// names and account nicknames.
        /// </summary>
        private CommonDataCache cache;
        /// <summary>
        /// Used by supply to look up customer names and by the detail handler to check that a
        /// customer exists.
        /// </summary>
        private CustomerDB cusDB;

		#region constructor
		/// <summary>
		/// The order matters. getGroupList fills map, which setSeachBox reads to build the
		/// department tree. The pickers get their default range before the first search.
		/// </summary>
		public RcontactListForm()
		{
			// supply replaces this instance on every call, so during a search the reference
			// changes once per row.
			db = new WeixinRcontactDB();
            wxDB = new UserWeixinDB();
            cache= CommonDataCache.getInstance();
            cusDB = new CustomerDB();

			// Must run before setSeachBox, check_privi and the picker assignments below, because
			// all of them touch controls created here.
			InitializeComponent();
            this.getGroupList();
            this.setSeachBox();

            // Runs after InitializeComponent because it hides the toolbar button and menu item it
            // creates.
            this.check_privi();

            dateTimeBegin.Value     = DateTime.Today;
            // The default range is today 00:00 to 23:59. Times are sent at minute precision, so
            // this covers the whole day.
            dateTimeEnd.Value       = DateTime.Today.AddHours(23).AddMinutes(59);

            // Mono: the grid needs its handle before the first binding
            System.IntPtr grid_handle = this.dataGridView_Rcontact.Handle;
            // p is still 0 here, so the form opens on the first page of today's contacts.
            this.search();
		}
        #endregion

        #region 权限检验
        /// <summary>
        /// Without the privilege, both detail entry points are hidden. The double-click handler is
        /// wired separately and stays attached.
        /// </summary>
        private void check_privi() 
        { 
            // 客户详情
            if( !cache.hasPrivi(2372) ) {
                // Only the visible entry points are hidden. The detail handler repeats the same
                // privilege check at its start, so the double-click does nothing either.
                this.toolDetail.Visible = false;
                this.DetailToolStripMenuItem.Visible = false;
            }
        }
        #endregion

        #region search
        /// <summary>
        /// Rebuilds the count, page labels and grid from the current filter controls and page index
        /// p. Every caller clears or changes p as needed before calling.
        /// </summary>
        public void search()
        {
            // Stays empty when the department placeholder is selected. Otherwise it holds the
            // chosen department id followed by its descendants.
            List<int> group_id_list = new List<int>();

            // The same list instance is kept and refilled. This is why callers set DataSource to
            // null before a search: assigning the same reference again would not make the grid
            // rebind.
            if (list == null)
            {
                list = new List<WeixinRcontactInfo>();
            }
            else
            {
                list.Clear();
            }

            int group_id = 0;
            // If SelectedValue is missing or not numeric, the exception is swallowed and the
            // default (0, or -1 for type) stands.
            try { 
                group_id = Convert.ToInt32(comboBoxGroup.SelectedValue); 
            } catch (Exception) { }
            // Department 0 is the "-部门-" placeholder, so no ids are collected. Otherwise the
            // selected department and all of its descendants are passed.
            if( group_id > 0 )
            {
                group_id_list.Add(group_id);
                this.getChildGroupList(group_id, group_id_list);
            }

            int user_id = 0;
            try { 
                user_id = Convert.ToInt32(comboBoxUserId.SelectedValue); 
            } catch (Exception) { }

            // -1 matches the "-客户类型-" placeholder value set in setSeachBox. The real type codes
            // start at 1.
            int customer_type = -1;
            try { 
                customer_type = Convert.ToInt32(comboBoxCUSTOMER_TYPE.SelectedValue); 
            } catch (Exception) { }

            // Free text from the customer box, passed to both the count and the page query
            // unchanged.
            string condition = this.searchBox.Text;
            string wx_num = this.textBox_WX_Number.Text;
            // The text box takes a nickname. It is swapped for the matching account uin from the
            // cache before the query.
            if (wx_num != null && wx_num.Length > 0)
            {
                wx_num = this.cache.getUserWeixinUinByWeixinNickName(wx_num);
            }
            string ftime, ttime;
            // Uses the same pattern as the pickers' CustomFormat, so seconds are dropped. A begin
            // time of 08:30:45 is sent as 08:30.
            ftime = this.dateTimeBegin.Value.ToString("yyyy-MM-dd HH:mm");
            ttime = this.dateTimeEnd.Value.ToString("yyyy-MM-dd HH:mm");

            total_page = 0;
            // The count and the page query below take the same filter arguments, so the page math
            // matches the rows that can be fetched.
            int count = this.db.searchCount(condition, wx_num, customer_type, ftime, ttime, group_id_list, user_id);
            // Ceiling division. For example, count 45 with ps 20 gives 2 full pages plus 5 rows,
            // so total_page is 3.
            total_page = count / ps;
            if (count % ps > 0)
            {
                total_page++;
            }
            // Pulls p back to the last page when a typed page, a larger page size or deletions
            // leave it past the end. When count is 0, total_page is 0 and p is left at -1 until a
            // later search resets it.
            if (p > total_page - 1)
            {
                // For example, with count 45 and ps 20, total_page is 3. A typed page 6 gives p =
                // 5, which is pulled back to 2, the third page.
                p = total_page - 1;
            }

            // search clears the binding itself as well, so the grid shows nothing while the labels
            // change and if the method returns early.
            this.dataGridView_Rcontact.DataSource = null;
            toolTotalCount.Text = "共:" + count + "条";
            // The page labels are built from p + 1. After an empty result p is -1, so they read
            // page 0 of 0.
            toolTotalPage.Text = "第" + (p + 1) + "页/共" + total_page + "页";
            toolStripTextBox_page.Text = "" + (p + 1);
            toolStripTextBox_Number.Text = "" + ps;
            // No rows: the labels are updated and the grid stays unbound, so no column setup runs.
            if (count == 0)
                return;

            // Receives the shared list and fills it with page p of size ps under the same filters
            // used for the count.
            db.search(condition, wx_num, customer_type, ftime, ttime, group_id_list, user_id, list, ps, p);
            foreach (WeixinRcontactInfo info in list)
            {
                // Fills display-only fields (owner nickname, customer name, type name) before
                // binding so the grid shows them.
                this.supply(info);
            }
            // Binding raises DataBindingComplete, which colours the rows, so list must already
            // hold every row of this page.
            this.dataGridView_Rcontact.DataSource = list;

            // 显示用
            {
                // Columns exist only after binding, so headers are set here. The names must match
                // the property names of WeixinRcontactInfo. DisplayIndex follows the order of the
                // blocks below.
                int index = 0;

                // The index counter gives the visible columns display positions 0 to 8 in the
                // order set here.
                this.dataGridView_Rcontact.Columns["id"].HeaderText = "编号";
                this.dataGridView_Rcontact.Columns["id"].Width = 60;
                this.dataGridView_Rcontact.Columns["id"].DisplayIndex = index++;

                this.dataGridView_Rcontact.Columns["nick_name"].HeaderText = "昵称";
                this.dataGridView_Rcontact.Columns["nick_name"].Width = 150;
                this.dataGridView_Rcontact.Columns["nick_name"].DisplayIndex = index++;

                this.dataGridView_Rcontact.Columns["content"].HeaderText = "备注名";
                this.dataGridView_Rcontact.Columns["content"].Width = 150;
                this.dataGridView_Rcontact.Columns["content"].DisplayIndex = index++;

                this.dataGridView_Rcontact.Columns["rcontact_type_name"].HeaderText = "类型";
                this.dataGridView_Rcontact.Columns["rcontact_type_name"].Width = 70;
                this.dataGridView_Rcontact.Columns["rcontact_type_name"].DisplayIndex = index++;

                this.dataGridView_Rcontact.Columns["alloc_nick_name"].HeaderText = "归属微信昵称";
                this.dataGridView_Rcontact.Columns["alloc_nick_name"].Width = 100;
                this.dataGridView_Rcontact.Columns["alloc_nick_name"].DisplayIndex = index++;

                this.dataGridView_Rcontact.Columns["alloc_weixin_number"].HeaderText = "归属微信号";
                this.dataGridView_Rcontact.Columns["alloc_weixin_number"].Width = 100;
                this.dataGridView_Rcontact.Columns["alloc_weixin_number"].DisplayIndex = index++;

                this.dataGridView_Rcontact.Columns["customer_name"].HeaderText = "客户名";
                this.dataGridView_Rcontact.Columns["customer_name"].Width = 70;
                this.dataGridView_Rcontact.Columns["customer_name"].DisplayIndex = index++;

                this.dataGridView_Rcontact.Columns["alloc_user_name"].HeaderText = "归属人";
                this.dataGridView_Rcontact.Columns["alloc_user_name"].Width = 100;
                this.dataGridView_Rcontact.Columns["alloc_user_name"].DisplayIndex = index++;

                this.dataGridView_Rcontact.Columns["create_time"].HeaderText = "创建时间";
                this.dataGridView_Rcontact.Columns["create_time"].Width = 110;
                this.dataGridView_Rcontact.Columns["create_time"].DisplayIndex = index++;

                // Raw id and flag fields stay bound but hidden.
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
                // Every name here must also be a property of WeixinRcontactInfo. A missing column
                // makes the indexer return null, and the property access then throws.
                this.dataGridView_Rcontact.Columns["rcontact_type"].Visible = false;
            }
        }
        #endregion

        #region search click
        /// <summary>
        /// Search button handler. Unlike paging, it discards the current page position.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            this.dataGridView_Rcontact.DataSource = null;
            // A new search starts at the first page.
            p = 0;
            this.search();
        }
        #endregion

        #region delete click
        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A "No" answer returns before any row is read.
            if (CrmMessageBox.Show("你确认要删除所选择的记录吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // CurrentRow is the focused row, which can differ from the highlighted selection. The
            // confirmation is asked before a row is checked.
            DataGridViewRow row = dataGridView_Rcontact.CurrentRow;
            if (row == null)
            {
                return;
            }
            int index = row.Index;
            // This relies on grid rows being in the same order as list.
            WeixinRcontactInfo info = list[index];
            // The record is removed by its id, so the row's place on the page does not matter for
            // the delete itself.
            db.delete(info.id);
            this.dataGridView_Rcontact.DataSource = null;
            // Reloads the page. If it was the last row on the last page, search steps p back one
            // page.
            this.search();
        }
        #endregion

        #region toolPrev ClickHandler
        private void toolPrev_Click(object sender, EventArgs e)
        {
            // On the first page the click does nothing, and p never drops below 0 through this
            // button.
            if (p > 0)
            {
                p--;
                this.dataGridView_Rcontact.DataSource = null;
                this.search();
            }
        }
        #endregion

        #region toolNext ClickHandler
        private void toolNext_Click(object sender, EventArgs e)
        {
            // total_page is 0 after an empty search, so this never advances.
            if (p < total_page - 1)
            {
                // After the reload, p is at most total_page - 1, so repeated clicks stop on the
                // last page.
                p++;
                this.dataGridView_Rcontact.DataSource = null;
                this.search();
            }
        }
        #endregion

        #region toolBatDeleteItem Click
        private void ToolBatDelete_Click(object sender, EventArgs e)
        {
            // The same confirmation is used as for a single delete, whatever the number of
            // selected rows.
            if (CrmMessageBox.Show("你确认要删除所选择的记录吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // Every selected row is deleted before the single reload. Indices stay valid because
            // list is not touched until search runs.
            DataGridViewSelectedRowCollection rowCol = dataGridView_Rcontact.SelectedRows;
            if (rowCol == null)
            {
                return;
            }
            // SelectedRows can list rows in a different order from the grid. Each row is deleted
            // by its own id, so the order has no effect.
            for (int i = 0; i < rowCol.Count; i++)
            {
                DataGridViewRow row = rowCol[i];
                if (row == null)
                {
                    // A null entry ends the handler at once, before the reload below.
                    return;
                }
                int index = row.Index;
                WeixinRcontactInfo info = list[index];
                db.delete(info.id);
            }

            this.dataGridView_Rcontact.DataSource = null;
            this.search();
        }
        #endregion

        #region refresh ClickHandler
        /// <summary>
        /// Also runs when Enter is pressed in the filter text boxes or the page-size box, so all of
        /// them start again from page 1.
        /// </summary>
        private void toolRefresh_Click(object sender, EventArgs e)
        {
            this.dataGridView_Rcontact.DataSource = null;
            p = 0;
            this.search();
        }
        #endregion

        #region 详情ClickHandler
        /// <summary>
        /// Wired to the toolbar button, the context menu and the grid double-click, so sender and e
        /// are not used.
        /// </summary>
        private void DetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checked again here because the grid double-click reaches this handler even when
            // check_privi has hidden the button and menu item.
            if (!cache.hasPrivi(2372))
            {
                return;
            }
            // 模式窗口打开
            DataGridViewRow row = dataGridView_Rcontact.CurrentRow;
            if (row == null)
            {
                return;
            }

            int index = row.Index;
            // The row index is used directly as the list index. This holds because the grid is
            // bound to list with no sorting applied in this code.
            WeixinRcontactInfo info = list[index];

            // customer_id can be 0 for contacts with no linked customer. exist then decides
            // whether a detail form is shown.
            int id = info.customer_id;//获取客户id
            if(this.cusDB.exist(id) )
            {
                // The detail form opens modally. The list is not reloaded after it closes.
                CustomerDetailForm2 detailform2 = new CustomerDetailForm2(id);
                detailform2.ShowDialog();
            }
            else
            {
                CrmMessageBox.Show("没有对应的客户资料", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
        }
        #endregion

        #region 设定搜索框
        /// <summary>
        /// Fills the department, employee and contact-type filter combos. Each combo starts with a
        /// placeholder entry.
        /// </summary>
        private void setSeachBox()
        {
            // A fresh list is built on each call, so running it again would not stack duplicate
            // entries.
            group_list = new List<UserGroupInfo>();
            {
                UserGroupInfo info = new UserGroupInfo();
                info.group_id = 0;
                info.group_name = "-部门-";
                this.group_list.Add(info);

                if (map != null && map.Count > 0)
                {
                    // map[0] holds the top-level departments, whose parent_id is 0. i is passed as
                    // 0, so they get no indent prefix.
                    List<UserGroupInfo> infolist = (List<UserGroupInfo>)map[0];
                    // i is never incremented, so every top-level department gets level 0, and its
                    // children start at level 1.
                    int i = 0;
                    foreach (UserGroupInfo info1 in infolist)
                    {
                        this.add_combobox_item(info1, i);
                    }
                }
            }
            // Assigning DataSource raises comboBoxGroup_SelectedIndexChanged. That handler fills
            // the employee combo, which the block below then replaces with a -1 placeholder list.
            this.comboBoxGroup.DataSource = group_list;
            this.comboBoxGroup.DisplayMember = "group_name";
            this.comboBoxGroup.ValueMember = "group_id";

            List<UserInfoInfo> user_info_list = new List<UserInfoInfo>();
            {
                UserInfoInfo info = new UserInfoInfo();
                // The placeholder here uses -1, while comboBoxGroup_SelectedIndexChanged uses 0.
                // Either one is passed to search as user_id.
                info.user_id = -1;
                info.real_name = "-用户-";
                user_info_list.Add(info);

                comboBoxUserId.DataSource = user_info_list;
                comboBoxUserId.DisplayMember = "real_name";
                comboBoxUserId.ValueMember = "user_id";
            }

            List<AttributeInfo> customer_type_list = new List<AttributeInfo>();
            {
                AttributeInfo info = new AttributeInfo();
                // -1 stands for any type. search's own default for this filter is the same value.
                info.val = -1;
                info.name = "-客户类型-";
                customer_type_list.Add(info);

                // The values must match the rcontact_type codes decoded in supply. Code 5 is named
                // there but cannot be picked here.
                info = new AttributeInfo(); info.val = 1; info.name = "微信好友"; customer_type_list.Add(info);
                info = new AttributeInfo(); info.val = 2; info.name = "微信群"; customer_type_list.Add(info);
                info = new AttributeInfo(); info.val = 3; info.name = "公众号"; customer_type_list.Add(info);
                info = new AttributeInfo(); info.val = 4; info.name = "系统用户"; customer_type_list.Add(info);

                this.comboBoxCUSTOMER_TYPE.DataSource = customer_type_list;
                this.comboBoxCUSTOMER_TYPE.DisplayMember = "name";
                this.comboBoxCUSTOMER_TYPE.ValueMember = "val";
            }
        }
        #endregion

        #region ComboBoxGroup IndexChanged
        /// <summary>
        /// Fires when the department combo is first bound too. The employee list is rebuilt with
        /// only the chosen department's direct members from the cache; members of child departments
        /// are not added.
        /// </summary>
        private void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On the first bind, SelectedValue can still be unset. The conversion then throws or
            // yields 0, and the employee list keeps only the placeholder.
            int group_id = 0;
            try { 
                group_id = Convert.ToInt32(comboBoxGroup.SelectedValue); 
            } catch (Exception) { }

            // This local list shadows the field list, so the grid's rows are not affected by this
            // handler.
            List<UserInfoInfo> list = new List<UserInfoInfo>();

            UserInfoInfo info = new UserInfoInfo();
            info.user_id = 0;
            info.real_name = "-用户-";
            list.Add(info);

            // Placeholder department 0 leaves just the placeholder employee, which means no
            // employee filter.
            if (group_id > 0)
            {
                List<UserInfoInfo> user_list = this.cache.getUserListByGroup(group_id);
                list.AddRange(user_list);
            }

            // A new list object is assigned, so the combo rebinds and the selection moves to its
            // first entry, the placeholder.
            comboBoxUserId.DataSource = list;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";
            comboBoxUserId.Refresh();
        }
        #endregion

        #region Supply 信息填补
        /// <summary>
        /// Derives the display fields of one row from the cache and the database.
        /// </summary>
        private void supply(WeixinRcontactInfo info)
        {
            // Creates a new data-access object, replacing the field used by search and the delete
            // handlers.
            this.db = new WeixinRcontactDB();

            // owner_uin names the staff account that holds the contact. Its nickname is shown in
            // the alloc_nick_name column.
            info.alloc_nick_name = this.cache.getWeixinNickName(info.owner_uin);
            // When the cache has no nickname for the uin, it falls back to a database lookup.
            if (info.alloc_nick_name == null || info.alloc_nick_name.Equals(""))
            {
                // This local shadows the field of the same name, and a new instance is built for
                // each row that misses the cache.
                UserWeixinDB wxDB = new UserWeixinDB();
                info.alloc_nick_name = wxDB.getNickName_ByUin(info.owner_uin);
            }
            // The account number comes only from the cache. Unlike the nickname, it has no
            // database fallback.
            info.alloc_weixin_number = this.cache.getWeixinNumber(info.owner_uin);
            if (info.customer_id > 0)
            {
                // One customer-name query runs per linked row, so a page of ps rows can make up to
                // ps extra queries.
                info.customer_name = this.cusDB.getCustomerName(info.customer_id);
            }
            else
            {
                // Contacts with customer_id 0 or below show "未知" instead of running a lookup.
                info.customer_name = "未知";
            }
            if (info.user_id > 0 || info.group_id > 0)
            {
                // Produces "real name(department name)". Both lookups run even when only one of
                // the two ids is set.
                info.alloc_user_name = cache.getUserRealName(info.user_id) + "(" + cache.getGroupName(info.group_id) + ")";
            }
            else
            {
                // Shows empty parentheses, keeping the same shape as "name(department)" when
                // neither id is set.
                info.alloc_user_name = "()";
            }

            // Codes 1 to 4 match the filter combo entries. Code 5 gets a name, and any other code
            // leaves the column blank.
            switch( info.rcontact_type )
            {
                case 1: info.rcontact_type_name = "微信好友"; break;
                case 2: info.rcontact_type_name = "微信群"; break;
                case 3: info.rcontact_type_name = "公众号"; break;
                case 4: info.rcontact_type_name = "系统用户"; break;
                case 5: info.rcontact_type_name = "其他"; break;
                default: info.rcontact_type_name = ""; break;
            }
        }
        #endregion

        #region DataGridView PostPait
        /// <summary>
        /// Draws a row number in the row header, right-aligned. It starts at 1 on every page and
        /// does not count from the overall row offset.
        /// </summary>
        private void dataGridView_Rcontact_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Width is RowHeadersWidth minus 4. With the header width of 25, right-aligned numbers
            // end 4 pixels before the header's right edge.
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y,
                dataGridView_Rcontact.RowHeadersWidth - 4, e.RowBounds.Height);
            // Runs for every painted row, so the numbers always follow the current grid order,
            // from 1 to the number of rows on the page.
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dataGridView_Rcontact.RowHeadersDefaultCellStyle.Font, rectangle, dataGridView_Rcontact.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }
        #endregion

        #region DataBindingComplete
        /// <summary>
        /// Alternate rows get grey and AliceBlue backgrounds. The loop uses list.Count, which
        /// equals the row count because AllowUserToAddRows is false.
        /// </summary>
        private void dataGridView_Rcontact_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // list must be non-null here. Binding only happens in search after list is created,
            // and the unbinding assignments in search run after list is created too.
            for (int c = 0; c < this.list.Count; c++)
            {
                // Index 0, 2, 4 and so on, shown as rows 1, 3, 5, get the grey background. The
                // other rows get AliceBlue.
                if (c % 2 == 0)
                {
                    this.dataGridView_Rcontact.Rows[c].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                    continue;
                }
                else
                {
                    this.dataGridView_Rcontact.Rows[c].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }
        #endregion

        #region add_combobox_item
        /// <summary>
        /// Adds the department and, recursively, all of its children to group_list in depth-first
        /// order. Each level is indented with level_id spaces and "∟"; for example, level 2 gives "
        /// ∟name".
        /// </summary>
        private void add_combobox_item(UserGroupInfo info, int level_id)
        {
            // Level 0, the top-level departments, gets no prefix at all, not even the "∟".
            string blank = "";
            if (level_id != 0)
            {
                for (int j = 0; j < level_id; j++)
                {
                    blank += " ";
                }
                blank += "∟";
            }

            // A copy is added so the indented name does not overwrite group_name on the cached
            // entry.
            UserGroupInfo info1 = new UserGroupInfo();
            info1.group_id = info.group_id;
            info1.is_stat_score = info.is_stat_score;
            info1.only_first_deal = info.only_first_deal;
            info1.order_kind_id = info.order_kind_id;
            info1.order_kind_name = info.order_kind_name;
            info1.parent_id = info.parent_id;
            // A child of a top-level department (level 1) is shown as " ∟name". Its ValueMember
            // group_id stays the plain id.
            info1.group_name = blank + info.group_name;
            this.group_list.Add(info1);

            // Departments with no children have no key in map, which ends the recursion.
            if (!this.map.ContainsKey(info.group_id))
            {
                return;
            }
            List<UserGroupInfo> infolist = (List<UserGroupInfo>)this.map[info.group_id];
            foreach (UserGroupInfo i in infolist)
            {
                // Each child is handled before the next sibling, so the combo lists a department
                // directly above all of its descendants.
                this.add_combobox_item(i, level_id + 1);
            }
        }
        #endregion

        #region getGroupList
        /// <summary>
        /// Builds map from parent_id to the list of child departments from cache.valid_group_list.
        /// Departments whose parent is not in that list are never reached from map[0].
        /// </summary>
        public void getGroupList()
        {
            // valid_group_list is read once. Departments added to the cache later do not appear
            // until the form is created again.
            List<UserGroupInfo> tmplist = cache.valid_group_list;
            foreach (UserGroupInfo info in tmplist)
            {
                // Departments keep the order they have in valid_group_list within each parent's
                // child list.
                if (map.ContainsKey(info.parent_id))
                {
                    List<UserGroupInfo> info1 = (List<UserGroupInfo>)this.map[info.parent_id];
                    info1.Add(info);
                    // The remove and re-add stores the same list instance that was just changed in
                    // place.
                    map.Remove(info.parent_id);
                    map.Add(info.parent_id, info1);
                }
                else
                {
                    // The first child seen for a parent creates that parent's entry.
                    List<UserGroupInfo> info1 = new List<UserGroupInfo>();
                    info1.Add(info);
                    map.Add(info.parent_id, info1);
                }
            }
        }
        #endregion

        #region getChildGroupList
        /// <summary>
        /// Appends every descendant id of group_id, depth first. The tree must have no cycles, or
        /// the recursion would not end.
        /// </summary>
        public void getChildGroupList(int group_id, List<int> list)
        {
            // Also guards the recursion: a leaf department adds nothing.
            if (!map.ContainsKey(group_id))
            {
                return;
            }
            List<UserGroupInfo> tmplist = (List<UserGroupInfo>)this.map[group_id];
            foreach (UserGroupInfo info in tmplist)
            {
                // For example, with department 3 having children 7 and 9, and 7 having child 12,
                // choosing 3 gives the ids 3, 7, 12, 9.
                list.Add(info.group_id);
                getChildGroupList(info.group_id, list);
            }
        }
        #endregion

        #region toolStripTextBox KeyDown
        /// <summary>
        /// Only Enter triggers a jump. Typing alone changes nothing.
        /// </summary>
        private void toolStripTextBox_page_KeyDown(object sender, KeyEventArgs e)
        {
            //处理toolStripTextBox的回车事件
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // The box shows pages starting at 1, so entering 5 gives p = 4. A non-numeric
                    // entry leaves p unchanged, and a value past the end is clamped by search.
                    p = Convert.ToInt32(this.toolStripTextBox_page.Text) - 1;
                }
                catch (Exception)
                {
                    return;
                }
                // Entering 0 or a negative number shows the first page.
                if (p < 0)
                {
                    p = 0;
                }
                // The binding is not cleared here, because search clears it itself before it
                // rebinds.
                this.search();
            }
        }
        #endregion

        #region toolStripTextBox_page_Number TextChanged
        /// <summary>
        /// Only updates ps. The new size is applied when Enter is pressed in the box, which also
        /// resets to the first page. Non-numeric text keeps the previous size, and zero or negative
        /// becomes 20.
        /// </summary>
        private void toolStripTextBox_Number_TextChanged(object sender, EventArgs e)
        {
            // Text that Tools.IsNumber rejects, including an empty box, leaves ps unchanged.
            // search then writes the old size back into the box.
            if (!Tools.IsNumber(this.toolStripTextBox_Number.Text.ToString()))
            {
                return;
            }
            try
            {
                // If the conversion throws, for example on a value too large for int, ps falls
                // back to 20.
                ps = Convert.ToInt32(toolStripTextBox_Number.Text);
            }
            catch (Exception)
            {
                ps = 20;
            }
            if (ps <= 0)
            {
                ps = 20;
            }
        }
        #endregion

        #region toolStripTextBox_page_Number KeyDown
        /// <summary>
        /// Changes to ps only take effect through this handler or another search. Typing alone does
        /// not reload.
        /// </summary>
        private void toolStripTextBox_Number_KeyDown(object sender, KeyEventArgs e)
        {
            //处理toolStripTextBox的回车事件
            if (e.KeyCode == Keys.Return)
            {
                // Refresh rather than a plain search, so a changed page size restarts at page 1.
                this.toolRefresh_Click(null, null);
            }
        }

        /// <summary>
        /// Shared by both filter text boxes. Enter runs the search from page 1.
        /// </summary>
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            //处理toolStripTextBox的回车事件
            if (e.KeyCode == Keys.Return)
            {
                // The customer text box and the staff nickname box both use this handler.
                this.toolRefresh_Click(null, null);
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Container that owns the context menu created in InitializeComponent and is disposed with
        /// the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires the handlers. Double-click, the context menu item and the
        /// toolbar detail button all go to DetailToolStripMenuItem_Click, and Enter in both filter
        /// boxes goes to searchBox_KeyDown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RcontactListForm));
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
            this.comboBoxCUSTOMER_TYPE.TabIndex = 8;
            // 
            // dateTimeBegin
            // 
            this.dateTimeBegin.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeBegin.Location = new System.Drawing.Point(211, 16);
            this.dateTimeBegin.Name = "dateTimeBegin";
            this.dateTimeBegin.Size = new System.Drawing.Size(128, 21);
            this.dateTimeBegin.TabIndex = 2;
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeEnd.Location = new System.Drawing.Point(367, 16);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new System.Drawing.Size(128, 21);
            this.dateTimeEnd.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(343, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "到：";
            // 
            // searchBox
            // 
            this.searchBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchBox.Location = new System.Drawing.Point(86, 16);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(59, 21);
            this.searchBox.TabIndex = 1;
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
            this.comboBoxGroup.TabIndex = 6;
            this.comboBoxGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroup_SelectedIndexChanged);
            // 
            // comboBoxUserId
            // 
            this.comboBoxUserId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserId.FormattingEnabled = true;
            this.comboBoxUserId.Location = new System.Drawing.Point(360, 47);
            this.comboBoxUserId.Name = "comboBoxUserId";
            this.comboBoxUserId.Size = new System.Drawing.Size(75, 20);
            this.comboBoxUserId.TabIndex = 7;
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
            this.searchButton.TabIndex = 9;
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
            this.textBox_WX_Number.TabIndex = 5;
            this.textBox_WX_Number.WordWrap = false;
            this.textBox_WX_Number.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "员工微信：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(149, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "归属员工：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(149, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "创建时间：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "客户微信：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(440, 51);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 0;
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
            // RcontactListForm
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
            this.Name = "RcontactListForm";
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

        /// <summary>
        /// Read-only, with full-row selection and no user-added rows. The row-count assumption in
        /// DataBindingComplete depends on that last setting.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView_Rcontact;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolPrev;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.TextBox searchBox;
        private System.Windows.Forms.Label label1;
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
        /// <summary>
        /// Bound in setSeachBox to group_list. Its SelectedIndexChanged handler rebuilds the
        /// employee combo.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxGroup;
        private System.Windows.Forms.ComboBox comboBoxUserId;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_WX_Number;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        /// <summary>
        /// Shows the 1-based page number written by search. Enter jumps to the typed page.
        /// </summary>
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox_page;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        /// <summary>
        /// Shows ps after each search. TextChanged updates ps, and Enter reloads from page 1.
        /// </summary>
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox_Number;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dateTimeBegin;
        private System.Windows.Forms.DateTimePicker dateTimeEnd;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxCUSTOMER_TYPE;
        private System.Windows.Forms.Label label7;
        #endregion
    }
}
