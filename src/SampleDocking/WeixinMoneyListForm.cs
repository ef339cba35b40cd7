/*
 * Shows a paged, filtered list of money transfer records in a read-only grid, with a page-sum row
 * at the bottom and a toolbar for paging, deleting and viewing details. The constructor first
 * builds a department tree from the shared cache (getGroupList), then fills the filter controls
 * from that tree (setSearchBox), and then loads the first page. search is the only method that
 * binds the grid. It reads every filter control, counts the matches, keeps the page index in range
 * and fills the shared list through the data layer. It then fills in display names with supply,
 * appends the page-sum row and configures the columns. The paging, refresh and delete handlers
 * change the page index p where needed and then call search, while the delete and detail handlers
 * find their record by using the grid row index as an index into the same list.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;

namespace SampleDocking
{
    /// <summary>
    /// A docked, borderless form with no control box. Its filter state lives in the controls, and
    /// its paging state lives in ps, p and total_page, which only search and the toolbar handlers
    /// change.
    /// </summary>
    public class WeixinMoneyListForm : Form
    {
        /// <summary>
        /// Rows per page. It starts at 20 and is changed only through the page-size box, which
        /// turns zero, negative or unparsable input back into 20.
        /// </summary>
        private int ps;
        /// <summary>
        /// Zero-based index of the current page. The toolbar shows it plus one.
        /// </summary>
        private int p;
        /// <summary>
        /// Number of pages for the last count. It is set only by search and is 0 when nothing
        /// matches.
        /// </summary>
        private int total_page;
        /// <summary>
        /// Rows bound to the grid, which are the current page's records followed by one summary
        /// row. Grid row i is list[i].
        /// </summary>
        private List<WeixinMoneyInfo> list;
        private WeixinMoneyDB db;
        private CommonDataCache cache;
        private WeixinRcontactDB mRDB;
        private CustomerDB mCusDB;
        private WeixinRcontactInfo mCustomerRcontact;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Items for the department drop-down: the placeholder first, then every group in tree
        /// order with indented names.
        /// </summary>
        private List<UserGroupInfo> mGroup_list = new List<UserGroupInfo>();
        /// <summary>
        /// Maps a parent_id to the list of its direct child groups. Keys are boxed ints, and
        /// lookups with an int key find them by value equality.
        /// </summary>
        Hashtable map = new Hashtable();

        /// <summary>
        /// The order matters: the grid and combo boxes must exist before they are filled, and map
        /// must be built before setSearchBox reads it. The first search runs with the defaults that
        /// setSearchBox sets, which is today's transfers, any status, and no department or user
        /// filter.
        /// </summary>
        public WeixinMoneyListForm()
        {
            p = 0;
            total_page = 0;
            ps = 20;
            db = new WeixinMoneyDB();
            InitializeComponent();
            getGroupList();
            setSearchBox();
            // Mono: the grid needs its handle before the first binding
            System.IntPtr grid_handle = this.dataGridView_WeixinMoney.Handle;
            search();
        }
        /// <summary>
        /// Reloads page p under the current filters. Callers set p first: the buttons reset it to 0
        /// or step it by one, and the page box sets it from typed text.
        /// </summary>
        public void search()
        {

            // The same list instance is reused across searches; delete and detail index into it,
            // so it must always match what the grid shows.
            if (list == null)
            {
                list = new List<WeixinMoneyInfo>();
            }
            else
            {
                list.Clear();
            }

            // Blank or whitespace text becomes null, which the search and count calls receive in
            // place of an empty filter string.
            String me = textBoxMe.Text;
            if ((me == null) || me.Trim().Equals(""))
            {
                me = null;
            }

            String rcontact = searchBoxRcontact.Text;
            if ((rcontact == null) || rcontact.Trim().Equals(""))
            {
                rcontact = null;
            }
            // Both transfer bounds are always sent at minute precision, so any seconds held by the
            // pickers are dropped.
            String begin_time = dateTimePicker_Start.Value.ToString("yyyy-MM-dd HH:mm");
            String end_time = dateTimePicker_Over.Value.ToString("yyyy-MM-dd HH:mm");

            // Empty strings, not null, stand for no receipt-date limit when the checkbox is off.
            String rcvbegin_time = "";
            String rcvend_time = "";
            if (checkBoxLimitRecvDate.Checked)
            {
                rcvbegin_time = dateTimePickerChargeBegin.Value.ToString("yyyy-MM-dd HH:mm");
                rcvend_time = dateTimePickerChargeEnd.Value.ToString("yyyy-MM-dd HH:mm");
            }

            // -1 is the placeholder row of comboBoxSign, meaning any paid status; a failed
            // conversion keeps that value.
            int is_sign = -1;
            try
            {
                is_sign = Convert.ToInt32(comboBoxSign.SelectedValue);
            }
            catch (System.Exception)
            { }


            // Department ids passed to the query. An empty list means no department filter.
            List<int> mList = new List<int>();

            // 0 is the placeholder department; only a positive id adds a group filter.
            int _group_id = 0;
            try
            {
                _group_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
            }
            catch (System.Exception)
            { }

            // Selecting a department also matches every descendant department, collected
            // recursively from map.
            if (_group_id > 0)
            {
                mList.Add(_group_id);
                getChildGroupList(_group_id, mList);
            }

            // The user filter defaults to -1; the placeholder row rebuilt on department change
            // uses 0, so either value can reach the query.
            int user_id = -1;
            try
            {
                user_id = Convert.ToInt32(comboBoxUserId.SelectedValue);
            }
            catch { }

            // The count runs with the same filters as the page query so the page math and the
            // displayed rows agree.
            int count = db.searchCount(me, rcontact, begin_time, end_time, rcvbegin_time, rcvend_time, mList, user_id, is_sign);

            // Ceiling division: 45 rows at 20 per page give 2 full pages plus a remainder, so
            // total_page is 3; 40 rows give exactly 2.
            total_page = count / ps;
            if ((count % ps) > 0)
            {
                total_page++;
            }

            // Keeps p inside the last page after deletions or a narrowed filter shrink the result.
            // With no rows total_page is 0 and p becomes -1, and the count check below returns
            // before p reaches db.search.
            if (p > total_page - 1)
            {
                p = total_page - 1;
            }

            // The grid is unbound before the list it displays is cleared and refilled, and rebound
            // only after the summary row is added.
            dataGridView_WeixinMoney.DataSource = null;
            // With no matches p is -1 here, so the label reads page 0 of 0.
            toolTotalCount.Text = "共:" + count + "条";
            toolTotalPage.Text = "第：" + (p + 1) + "页/共" + (total_page) + "页";
            toolStripTextBox_page.Text = "" + (p + 1);
            // Writing this box raises its TextChanged handler, which parses the same number back
            // into ps.
            toolStripTextBox_Number.Text = "" + ps;

            // The grid was already unbound above, so an empty result leaves it blank while the
            // toolbar still shows the zero count.
            if (count == 0) return;

            // The data layer adds page p's rows (ps rows at most) into the list it is given, using
            // the same filters as the count.
            db.search(list, me, rcontact, begin_time, end_time, rcvbegin_time, rcvend_time, mList, user_id, is_sign, ps, p);
            // A synthetic row holding only the page sum. It is appended after every real row, so
            // for real rows a grid row index equals the list index used by delete and detail.
            WeixinMoneyInfo total_feedesc = new WeixinMoneyInfo();

            // supply runs only for real rows. The summary row is created empty and added after
            // this loop.
            foreach (WeixinMoneyInfo m in list)
            {
                supply(m);
                // Sums only the rows of the current page, not the whole filtered result;
                // toolTotalCount labels it as the total amount.
                total_feedesc.feedesc += m.feedesc;
            }

            total_feedesc.rcontact_name = "本页合计";


            // Blanks the date fields so the summary row shows empty cells instead of whatever a
            // fresh WeixinMoneyInfo carries by default.
            total_feedesc.sign_date = "";
            total_feedesc.trans_date = "";
            total_feedesc.transfer_time = "";
            total_feedesc.invalidtime = "";
            total_feedesc.begintransfertime = "";
            total_feedesc.create_time = "";

            toolTotalCount.Text += " 总金额:" + total_feedesc.feedesc;
            list.Add(total_feedesc);


            // Binding builds one column per public property, so the column setup below must run
            // after this line and every name must match a WeixinMoneyInfo property.
            dataGridView_WeixinMoney.DataSource = list;

            // The record id stays on each item so delete and detail can read it, but the grid does
            // not show it.
            dataGridView_WeixinMoney.Columns["id"].Visible = false;
            // n numbers the visible columns in the order they are configured, so moving a block
            // changes the on-screen column order.
            int n = 0;

            dataGridView_WeixinMoney.Columns["rcontact_name"].HeaderText = "客户微信昵称";
            dataGridView_WeixinMoney.Columns["rcontact_name"].Width = 100;
            dataGridView_WeixinMoney.Columns["rcontact_name"].DisplayIndex = n++;

            dataGridView_WeixinMoney.Columns["wexin_remark"].HeaderText = "客户微信备注";
            dataGridView_WeixinMoney.Columns["wexin_remark"].Width = 100;
            dataGridView_WeixinMoney.Columns["wexin_remark"].DisplayIndex = n++;

            dataGridView_WeixinMoney.Columns["feedesc"].HeaderText = "转账金额";
            dataGridView_WeixinMoney.Columns["feedesc"].Width = 65;
            dataGridView_WeixinMoney.Columns["feedesc"].DisplayIndex = n++;

            dataGridView_WeixinMoney.Columns["customer_name"].HeaderText = "客户姓名";
            dataGridView_WeixinMoney.Columns["customer_name"].Width = 100;
            dataGridView_WeixinMoney.Columns["customer_name"].DisplayIndex = n++;

            dataGridView_WeixinMoney.Columns["me_name"].HeaderText = "员工微信";
            dataGridView_WeixinMoney.Columns["me_name"].Width = 100;
            dataGridView_WeixinMoney.Columns["me_name"].DisplayIndex = n++;

            dataGridView_WeixinMoney.Columns["alloc_name"].HeaderText = "归属人";
            dataGridView_WeixinMoney.Columns["alloc_name"].Width = 100;
            dataGridView_WeixinMoney.Columns["alloc_name"].DisplayIndex = n++;

            dataGridView_WeixinMoney.Columns["direct_name"].HeaderText = "方向";
            dataGridView_WeixinMoney.Columns["direct_name"].Width = 60;
            dataGridView_WeixinMoney.Columns["direct_name"].DisplayIndex = n++;

            dataGridView_WeixinMoney.Columns["is_sign_name"].HeaderText = "是否已收款";
            dataGridView_WeixinMoney.Columns["is_sign_name"].Width = 80;
            dataGridView_WeixinMoney.Columns["is_sign_name"].DisplayIndex = n++;

            dataGridView_WeixinMoney.Columns["trans_date"].HeaderText = "转账时间";
            dataGridView_WeixinMoney.Columns["trans_date"].Width = 140;
            dataGridView_WeixinMoney.Columns["trans_date"].DisplayIndex = n++;

            dataGridView_WeixinMoney.Columns["sign_date"].HeaderText = "收取时间";
            dataGridView_WeixinMoney.Columns["sign_date"].Width = 140;
            dataGridView_WeixinMoney.Columns["sign_date"].DisplayIndex = n++;

            // These raw fields stay on every item but are hidden. If a name here does not match a
            // property, Columns[name] returns null and the Visible assignment throws.
            dataGridView_WeixinMoney.Columns["rcontact_id"].Visible = false;

            dataGridView_WeixinMoney.Columns["owner_uin"].Visible = false;

            dataGridView_WeixinMoney.Columns["msgid"].Visible = false;

            dataGridView_WeixinMoney.Columns["paysubtype"].Visible = false;

            dataGridView_WeixinMoney.Columns["directs"].Visible = false;

            dataGridView_WeixinMoney.Columns["transfer_time"].Visible = false;

            dataGridView_WeixinMoney.Columns["pay_memo"].Visible = false;

            dataGridView_WeixinMoney.Columns["transactionid"].Visible = false;

            dataGridView_WeixinMoney.Columns["transferid"].Visible = false;

            dataGridView_WeixinMoney.Columns["invalidtime"].Visible = false;

            dataGridView_WeixinMoney.Columns["begintransfertime"].Visible = false;

            dataGridView_WeixinMoney.Columns["action"].Visible = false;

            dataGridView_WeixinMoney.Columns["url"].Visible = false;

            dataGridView_WeixinMoney.Columns["group_id"].Visible = false;

            dataGridView_WeixinMoney.Columns["user_id"].Visible = false;

            dataGridView_WeixinMoney.Columns["create_time"].Visible = false;

            dataGridView_WeixinMoney.Columns["is_sign"].Visible = false;
        }

        /// <summary>
        /// A new search always restarts at the first page, since the old page number may not exist
        /// under new filters.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            // Clearing the binding here means the grid holds no reference to list while search
            // clears and refills it.
            dataGridView_WeixinMoney.DataSource = null;
            p = 0;
            search();
        }

        /// <summary>
        /// Deletes the record under the current row without asking, then reloads the same page;
        /// search pulls p back if that page no longer exists.
        /// </summary>
        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CurrentRow can still point to the summary row at the end, which is a row like any
            // other for this lookup.
            DataGridViewRow dgr = dataGridView_WeixinMoney.CurrentRow;
            if (dgr == null) return;

            int r = dgr.Index;
            WeixinMoneyInfo info = (WeixinMoneyInfo)list[r];
            db.delete(info.id);

            dataGridView_WeixinMoney.DataSource = null;
            search();
        }

        private void toolPrev_Click(object sender, EventArgs e)
        {
            // On the first page (p is 0) the click does nothing, so p never goes below 0 through
            // this button.
            if (p > 0)
            {
                p--;
                dataGridView_WeixinMoney.DataSource = null;
                search();
            }
        }

        private void toolNext_Click(object sender, EventArgs e)
        {
            // With total_page 3 the highest reachable p is 2. With total_page 0 the check fails
            // and nothing reloads.
            if (p < (total_page - 1))
            {
                p++;
                dataGridView_WeixinMoney.DataSource = null;
                search();
            }
        }

        /// <summary>
        /// Removes every selected row after one confirmation. Row indexes are read from list before
        /// any reload, because search rebuilds list only after the loop.
        /// </summary>
        private void ToolBatDelete_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection dgr = dataGridView_WeixinMoney.SelectedRows;

            if (dgr == null || dgr.Count == 0)
                return;


            if (CrmMessageBox.Show("你确认要删除所选择的转帐记录吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // Each selected row is deleted with its own call. list is not changed inside the loop,
            // so the indexes of later rows still line up.
            for (int i = 0; i < dgr.Count; i++)
            {
                DataGridViewRow dgrow = dgr[i];
                // A null entry stops the loop; records already deleted stay deleted and the grid
                // is not reloaded in that case.
                if (dgrow == null) return;

                int r = dgrow.Index;
                WeixinMoneyInfo info = (WeixinMoneyInfo)list[r];
                db.delete(info.id);
            }

            dataGridView_WeixinMoney.DataSource = null;
            search();
        }

        /// <summary>
        /// Keeps all filters and returns to the first page. The Enter key in either search text box
        /// reaches this too.
        /// </summary>
        private void toolRefresh_Click(object sender, EventArgs e)
        {
            dataGridView_WeixinMoney.DataSource = null;
            p = 0;
            search();
        }

        private void DetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow dgr = dataGridView_WeixinMoney.CurrentRow;
            if (dgr == null) return;

            int r = dgr.Index;
            WeixinMoneyInfo info = (WeixinMoneyInfo)list[r];
            // The detail form receives only the id and runs modally. This list is not reloaded
            // when the dialog closes.
            WeixinMoneyDetailForm mdf = new WeixinMoneyDetailForm(info.id);
            mdf.Text = "微信转账详情";
            mdf.ShowDialog();
        }

        /// <summary>
        /// Fills the three drop-downs and the date pickers. It must run after getGroupList, because
        /// the department tree is read from map.
        /// </summary>
        private void setSearchBox()
        {
            // Group id 0 is the "no department" choice, which search reads as no group filter.
            UserGroupInfo group = new UserGroupInfo();
            group.group_id = 0;
            group.group_name = "-部门-";
            mGroup_list.Add(group);


            // Key 0 holds the top-level departments, those whose parent_id is 0; each is added
            // with its subtree beneath it.
            if ((map != null) && (map.Count > 0))
            {
                // These are the top-level groups in the order they came from the cache. Each is
                // added at depth 0, so it gets no prefix.
                List<UserGroupInfo> sub_list = (List<UserGroupInfo>)map[0];

                int level_id = 0;
                foreach (UserGroupInfo m in sub_list)
                {
                    add_combobox_item(m, level_id);
                }
            }

            comboBoxGroup.DataSource = mGroup_list;
            comboBoxGroup.DisplayMember = "group_name";
            comboBoxGroup.ValueMember = "group_id";

            // This user placeholder uses -1. After a department change the rebuilt placeholder
            // uses 0.
            List<UserInfoInfo> user_list = new List<UserInfoInfo>();
            UserInfoInfo user = new UserInfoInfo();
            user.user_id = -1;
            user.real_name = "-用户-";
            user_list.Add(user);

            comboBoxUserId.DataSource = user_list;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";

            // Status choices as id/text pairs. The ids 0 and 1 are the same values supply maps to
            // labels, and -1 is the "any status" choice.
            DataTable cost_state = new DataTable();
            cost_state.Columns.Add("id", Type.GetType("System.Int32"));
            cost_state.Columns.Add("value", Type.GetType("System.String"));
            DataRow dataRow;

            dataRow = cost_state.NewRow();
            dataRow[0] = -1;
            dataRow[1] = "-是否已收款-";
            cost_state.Rows.Add(dataRow);

            dataRow = cost_state.NewRow();
            dataRow[0] = 0;
            dataRow[1] = "未收款";
            cost_state.Rows.Add(dataRow);

            dataRow = cost_state.NewRow();
            dataRow[0] = 1;
            dataRow[1] = "已收款";
            cost_state.Rows.Add(dataRow);

            this.comboBoxSign.DataSource = cost_state;
            this.comboBoxSign.DisplayMember = "value";
            this.comboBoxSign.ValueMember = "id";

            // Both date ranges default to today, from midnight to 23:59, matching the minute-level
            // format used in the query strings.
            dateTimePicker_Start.Value = DateTime.Now.Date;
            dateTimePickerChargeBegin.Value = DateTime.Now.Date;

            // From midnight plus 23 hours and 59 minutes, the default range covers today up to
            // 23:59.
            dateTimePicker_Over.Value = DateTime.Now.Date.AddHours(23).AddMinutes(59);
            dateTimePickerChargeEnd.Value = DateTime.Now.Date.AddHours(23).AddMinutes(59);
        }

        /// <summary>
        /// Rebuilds the user list for the chosen department. Only users directly in that group come
        /// from the cache, not those of child departments.
        /// </summary>
        private void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs whenever the department selection changes, including when the user picks the
            // placeholder. In that case the user list falls back to the placeholder alone.
            cache = CommonDataCache.getInstance();

            int _group_id = 0;
            try
            {
                _group_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
            }
            catch (System.Exception)
            { }

            List<UserInfoInfo> user_list = new List<UserInfoInfo>();
            UserInfoInfo user = new UserInfoInfo();
            // -0 is simply 0, so this placeholder's value differs from the -1 one set in
            // setSearchBox.
            user.user_id = -0;
            user.real_name = "-用户-";
            user_list.Add(user);

            if (_group_id > 0)
            {
                // The placeholder stays first, and the cached users of the selected group follow
                // in cache order.
                List<UserInfoInfo> cache_userlist = cache.getUserListByGroup(_group_id);
                user_list.AddRange(cache_userlist);
            }
            comboBoxUserId.DataSource = user_list;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";
            comboBoxUserId.Refresh();

        }

        /// <summary>
        /// Adds a copy of the group with an indented, marked name for the drop-down, then recurses
        /// into its children. The copy keeps the cached group's name unchanged. Depth 2 gives two
        /// spaces followed by ∟.
        /// </summary>
        private void add_combobox_item(UserGroupInfo info, int level_id)
        {
            // Depth 0 gets no prefix and depth 1 gets one space then ∟. Each deeper level adds one
            // more leading space.
            String prefix = "";
            if (level_id != 0)
            {
                for (int i = 0; i < level_id; i++)
                {
                    prefix = prefix + " ";
                }
                prefix = prefix + "∟";
            }

            // The drop-down binds to the copy. Only the display name differs, so group_id is still
            // the value search reads.
            UserGroupInfo _info = new UserGroupInfo();
            _info.group_id = info.group_id;
            _info.is_stat_score = info.is_stat_score;
            _info.only_first_deal = info.only_first_deal;
            _info.order_kind_id = info.order_kind_id;
            _info.order_kind_name = info.order_kind_name;
            _info.parent_id = info.parent_id;
            _info.group_name = prefix + info.group_name;

            mGroup_list.Add(_info);

            // Leaf groups have no entry in map.
            if (map.ContainsKey(info.group_id) == false)
            {
                return;
            }

            List<UserGroupInfo> sub_list = (List<UserGroupInfo>)map[info.group_id];
            foreach (UserGroupInfo m in sub_list)
            {
                // Children are added right after their parent, which keeps each subtree together
                // under its parent in the list.
                add_combobox_item(m, level_id + 1);
            }
        }

        /// <summary>
        /// Draws the 1-based row number right-aligned in the row header, leaving 4 pixels of
        /// margin.
        /// </summary>
        private void dataGridView_WeixinMoney_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            //获得用来绘制文本的矩形边界
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X,
                e.RowBounds.Location.Y,
                dataGridView_WeixinMoney.RowHeadersWidth - 4,
                e.RowBounds.Height);

            //将行值绘制在rectangle矩形边框里
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                dataGridView_WeixinMoney.RowHeadersDefaultCellStyle.Font,
                rectangle, dataGridView_WeixinMoney.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// Stripes rows by position; the summary row is included because it is part of list.
        /// </summary>
        private void dataGridView_WeixinMoney_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Rows with an even index, starting with the first, get the light grey fill, and rows
            // with an odd index get AliceBlue. The loop runs over list.Count, so it expects the
            // grid row count to match the bound list.
            for (int i = 0; i < list.Count; i++)
            {
                if ((i % 2) == 0)
                {
                    dataGridView_WeixinMoney.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
                }
                else
                {
                    dataGridView_WeixinMoney.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
                }
            }
        }

        /// <summary>
        /// The receipt-date pickers are only read when this box is checked, so they are disabled
        /// otherwise to match.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The controls share the checkbox's state. The designer starts them disabled, which
            // matches the checkbox starting unchecked.
            this.label5.Enabled = this.checkBoxLimitRecvDate.Checked;
            this.label8.Enabled = this.checkBoxLimitRecvDate.Checked;
            this.dateTimePickerChargeBegin.Enabled = this.checkBoxLimitRecvDate.Checked;
            this.dateTimePickerChargeEnd.Enabled = this.checkBoxLimitRecvDate.Checked;
        }

        /// <summary>
        /// Fills the display-only fields of one record. Each call creates new data-access objects
        /// and performs several lookups, so this runs once per row on every page load.
        /// </summary>
        private void supply(WeixinMoneyInfo info)
        {
            // The contact record is loaded first. Its nickname, remark and customer link feed the
            // fields set below.
            cache = CommonDataCache.getInstance();
            mRDB = new WeixinRcontactDB();
            mCusDB = new CustomerDB();
            mCustomerRcontact = new WeixinRcontactInfo();
            // mRDB.get fills the contact object created just before, so each row starts from a
            // fresh contact and nothing carries over from the previous row.
            mRDB.get(info.rcontact_id, mCustomerRcontact);

            // The cached nickname is tried first; the database is queried only when the cache
            // returns null or empty.
            info.me_name = cache.getWeixinNickName(info.owner_uin);
            if ((info.me_name == null) || (info.me_name.Equals("")))
            {
                UserWeixinDB udb = new UserWeixinDB();
                info.me_name = udb.getNickName_ByUin(info.owner_uin);
            }



            // These two names come from the contact record even when it has no linked customer.
            info.rcontact_name = mCustomerRcontact.nick_name;
            info.wexin_remark = mCustomerRcontact.content;
            // Records whose contact has no customer link keep whatever customer_name they had.
            if (mCustomerRcontact.customer_id > 0)
            {
                info.customer_name = mCusDB.getCustomerName(mCustomerRcontact.customer_id);
            }


            // Status values other than 0 and 1 show as an empty cell rather than failing.
            switch (info.is_sign)
            {
                case 0:
                    info.is_sign_name = "未收款";
                    break;
                case 1:
                    info.is_sign_name = "已收款";
                    break;
                default:
                    info.is_sign_name = "";
                    break;
            }

            // directs 0 and 1 get arrow labels naming which side sent the money. Any other value
            // shows as an empty cell.
            switch (info.directs)
            {
                case 0:
                    info.direct_name = "员工=>";
                    break;
                case 1:
                    info.direct_name = "客户=>";
                    break;
                default:
                    info.direct_name = "";
                    break;
            }

            // The owner label needs both a user and a group; otherwise it is cleared so nothing
            // stale shows.
            if ((info.user_id > 0) && (info.group_id > 0))
            {
                // For a user and group that both have ids, the label is the user's real name
                // followed by the group name in parentheses, both read from the cache.
                info.alloc_name = cache.getUserRealName(info.user_id) + "(" + cache.getGroupName(info.group_id) + ")";
            }
            else
            {
                info.alloc_name = "";
            }
        }

        /// <summary>
        /// Appends every descendant id depth-first; the caller adds group_id itself.
        /// </summary>
        public void getChildGroupList(int group_id, List<int> list)
        {
            // A group with no entry in map adds nothing, which ends the recursion at leaf groups.
            if (map.ContainsKey(group_id) == false) return;

            // For example, if group 2 has children 5 and 6 and group 5 has child 9, a call for 2
            // appends 5, 9, 6 after the caller's own 2.
            List<UserGroupInfo> g_list = (List<UserGroupInfo>)map[group_id];
            foreach (UserGroupInfo info in g_list)
            {
                list.Add(info.group_id);
                getChildGroupList(info.group_id, list);
            }
        }

        /// <summary>
        /// Builds map from parent_id to its direct children in the order of valid_group_list; the
        /// top level sits under key 0.
        /// </summary>
        public void getGroupList()
        {
            // Only groups in valid_group_list are placed in the tree, grouped by parent_id, with
            // siblings kept in list order.
            cache = CommonDataCache.getInstance();
            List<UserGroupInfo> list = cache.valid_group_list;
            foreach (UserGroupInfo info in list)
            {
                if (map.ContainsKey(info.parent_id))
                {
                    List<UserGroupInfo> sub_list = (List<UserGroupInfo>)map[info.parent_id];
                    sub_list.Add(info);
                    // The list is changed in place already; removing and re-adding the same
                    // reference leaves map as it was.
                    map.Remove(info.parent_id);
                    map.Add(info.parent_id, sub_list);
                }
                else
                {
                    List<UserGroupInfo> sub_list = new List<UserGroupInfo>();
                    sub_list.Add(info);
                    map.Add(info.parent_id, sub_list);
                }
            }
        }

        /// <summary>
        /// Changes only the page size; nothing reloads until the next search, page move or refresh.
        /// Zero or negative input falls back to 20.
        /// </summary>
        private void toolStripTextBox_Number_TextChanged(object sender, EventArgs e)
        {
            // Text that is not an integer, such as blank, letters or a value past the int range,
            // leaves ps unchanged.
            if (!isnumber(toolStripTextBox_Number.Text.ToString()))
            {
                return;
            }
            try
            {
                // The parse is repeated here after isnumber has already checked the text. The
                // catch sets ps back to 20 if it fails.
                ps = Convert.ToInt32(toolStripTextBox_Number.Text);
            }
            catch (System.Exception)
            {
                ps = 20;
            }
            if (ps <= 0)
            {
                ps = 20;
            }
        }

        /// <summary>
        /// True only for text that Convert.ToInt32 accepts, so values past the int range count as
        /// not a number.
        /// </summary>
        public bool isnumber(String p)
        {
            // A null, empty or whitespace-only string is rejected before parsing is tried.
            if (p == null || p.Trim().Equals(""))
            {
                return false;
            }
            try
            {
                // Convert.ToInt32 on a string allows a sign and surrounding white space, so " 12 "
                // and "-3" both count as numbers here.
                int a = Convert.ToInt32(p);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Converts the 1-based page typed by the user to 0-based p. Values above the last page are
        /// pulled back by search; non-numeric text leaves p unchanged.
        /// </summary>
        private void toolStripTextBox_page_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Enter key acts. Other keys just edit the text.
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // Typing 3 sets p to 2. Text that cannot be parsed returns before search, so
                    // the grid is not reloaded.
                    p = Convert.ToInt32(toolStripTextBox_page.Text) - 1;
                }
                catch (System.Exception)
                {
                    return;
                }
                search();
            }
        }

        /// <summary>
        /// Shared by both text boxes, so Enter in either one restarts the search at the first page.
        /// </summary>
        private void searchBoxRcontact_KeyDown(object sender, KeyEventArgs e)
        {
            // The sender and event arguments are ignored, so the refresh handler is called with
            // nulls.
            if (e.KeyCode == Keys.Return)
            {
                toolRefresh_Click(null, null);
            }
        }

        /// <summary>
        /// components holds the context menu created with the container in InitializeComponent. The
        /// base class disposes the child controls.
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
        /// Builds and lays out the controls and wires their events. Both delete entries (menu and
        /// toolbar) go to the batch-delete handler, and both detail entries go to the detail
        /// handler. The grid is read-only with full-row selection, so SelectedRows and CurrentRow
        /// always refer to whole rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeixinMoneyListForm));
            this.dataGridView_WeixinMoney = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip_WeixinMoney = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolBatDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.DetailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolTotalCount = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTotalPage = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolDeleteMore = new System.Windows.Forms.ToolStripButton();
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
            this.dateTimePickerChargeEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_Over = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_Start = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerChargeBegin = new System.Windows.Forms.DateTimePicker();
            this.textBoxMe = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxSign = new System.Windows.Forms.ComboBox();
            this.checkBoxLimitRecvDate = new System.Windows.Forms.CheckBox();
            this.comboBoxUserId = new System.Windows.Forms.ComboBox();
            this.comboBoxGroup = new System.Windows.Forms.ComboBox();
            this.searchButton = new System.Windows.Forms.Button();
            this.searchBoxRcontact = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_WeixinMoney)).BeginInit();
            this.contextMenuStrip_WeixinMoney.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_WeixinMoney
            // 
            this.dataGridView_WeixinMoney.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.dataGridView_WeixinMoney.ColumnHeadersHeight = 27;
            this.dataGridView_WeixinMoney.ContextMenuStrip = this.contextMenuStrip_WeixinMoney;
            this.dataGridView_WeixinMoney.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_WeixinMoney.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_WeixinMoney.Name = "dataGridView_WeixinMoney";
            this.dataGridView_WeixinMoney.ReadOnly = true;
            this.dataGridView_WeixinMoney.RowHeadersWidth = 25;
            this.dataGridView_WeixinMoney.RowTemplate.Height = 23;
            this.dataGridView_WeixinMoney.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_WeixinMoney.Size = new System.Drawing.Size(940, 262);
            this.dataGridView_WeixinMoney.TabIndex = 0;
            this.dataGridView_WeixinMoney.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_WeixinMoney_DataBindingComplete);
            this.dataGridView_WeixinMoney.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView_WeixinMoney_RowPostPaint);
            // 
            // contextMenuStrip_WeixinMoney
            // 
            this.contextMenuStrip_WeixinMoney.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolBatDelete,
            this.DetailToolStripMenuItem});
            this.contextMenuStrip_WeixinMoney.Name = "contextMenuStrip_WeixinMoney";
            this.contextMenuStrip_WeixinMoney.Size = new System.Drawing.Size(101, 48);
            // 
            // ToolBatDelete
            // 
            this.ToolBatDelete.Name = "ToolBatDelete";
            this.ToolBatDelete.Size = new System.Drawing.Size(100, 22);
            this.ToolBatDelete.Text = "删除";
            this.ToolBatDelete.Click += new System.EventHandler(this.ToolBatDelete_Click);
            // 
            // DetailToolStripMenuItem
            // 
            this.DetailToolStripMenuItem.Name = "DetailToolStripMenuItem";
            this.DetailToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.DetailToolStripMenuItem.Text = "详情";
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
            this.toolDeleteMore,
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
            this.toolStrip1.Location = new System.Drawing.Point(0, 344);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(940, 25);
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
            this.toolTotalPage.Size = new System.Drawing.Size(20, 22);
            this.toolTotalPage.Text = "页";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolDeleteMore
            // 
            this.toolDeleteMore.Name = "toolDeleteMore";
            this.toolDeleteMore.Size = new System.Drawing.Size(36, 22);
            this.toolDeleteMore.Text = "删除";
            this.toolDeleteMore.Click += new System.EventHandler(this.ToolBatDelete_Click);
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
            this.toolPrev.Size = new System.Drawing.Size(48, 22);
            this.toolPrev.Text = "上一页";
            this.toolPrev.Click += new System.EventHandler(this.toolPrev_Click);
            // 
            // toolNext
            // 
            this.toolNext.Name = "toolNext";
            this.toolNext.Size = new System.Drawing.Size(48, 22);
            this.toolNext.Text = "下一页";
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
            this.toolStripTextBox_Number.Size = new System.Drawing.Size(30, 25);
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
            this.panel1.Controls.Add(this.dateTimePickerChargeEnd);
            this.panel1.Controls.Add(this.dateTimePicker_Over);
            this.panel1.Controls.Add(this.dateTimePicker_Start);
            this.panel1.Controls.Add(this.dateTimePickerChargeBegin);
            this.panel1.Controls.Add(this.textBoxMe);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.comboBoxSign);
            this.panel1.Controls.Add(this.checkBoxLimitRecvDate);
            this.panel1.Controls.Add(this.comboBoxUserId);
            this.panel1.Controls.Add(this.comboBoxGroup);
            this.panel1.Controls.Add(this.searchButton);
            this.panel1.Controls.Add(this.searchBoxRcontact);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(940, 82);
            this.panel1.TabIndex = 0;
            // 
            // dateTimePickerChargeEnd
            // 
            this.dateTimePickerChargeEnd.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePickerChargeEnd.Enabled = false;
            this.dateTimePickerChargeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerChargeEnd.Location = new System.Drawing.Point(534, 46);
            this.dateTimePickerChargeEnd.Name = "dateTimePickerChargeEnd";
            this.dateTimePickerChargeEnd.Size = new System.Drawing.Size(128, 21);
            this.dateTimePickerChargeEnd.TabIndex = 10;
            // 
            // dateTimePicker_Over
            // 
            this.dateTimePicker_Over.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePicker_Over.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_Over.Location = new System.Drawing.Point(534, 16);
            this.dateTimePicker_Over.Name = "dateTimePicker_Over";
            this.dateTimePicker_Over.Size = new System.Drawing.Size(128, 21);
            this.dateTimePicker_Over.TabIndex = 4;
            // 
            // dateTimePicker_Start
            // 
            this.dateTimePicker_Start.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePicker_Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_Start.Location = new System.Drawing.Point(374, 16);
            this.dateTimePicker_Start.Name = "dateTimePicker_Start";
            this.dateTimePicker_Start.Size = new System.Drawing.Size(128, 21);
            this.dateTimePicker_Start.TabIndex = 3;
            // 
            // dateTimePickerChargeBegin
            // 
            this.dateTimePickerChargeBegin.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePickerChargeBegin.Enabled = false;
            this.dateTimePickerChargeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerChargeBegin.Location = new System.Drawing.Point(374, 46);
            this.dateTimePickerChargeBegin.Name = "dateTimePickerChargeBegin";
            this.dateTimePickerChargeBegin.Size = new System.Drawing.Size(128, 21);
            this.dateTimePickerChargeBegin.TabIndex = 9;
            // 
            // textBoxMe
            // 
            this.textBoxMe.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxMe.Location = new System.Drawing.Point(210, 16);
            this.textBoxMe.Name = "textBoxMe";
            this.textBoxMe.Size = new System.Drawing.Size(99, 21);
            this.textBoxMe.TabIndex = 2;
            this.textBoxMe.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBoxRcontact_KeyDown);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Enabled = false;
            this.label8.Location = new System.Drawing.Point(508, 50);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "到：";
            // 
            // comboBoxSign
            // 
            this.comboBoxSign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSign.FormattingEnabled = true;
            this.comboBoxSign.Location = new System.Drawing.Point(673, 16);
            this.comboBoxSign.Name = "comboBoxSign";
            this.comboBoxSign.Size = new System.Drawing.Size(94, 20);
            this.comboBoxSign.TabIndex = 5;
            // 
            // checkBoxLimitRecvDate
            // 
            this.checkBoxLimitRecvDate.AutoSize = true;
            this.checkBoxLimitRecvDate.Location = new System.Drawing.Point(776, 18);
            this.checkBoxLimitRecvDate.Name = "checkBoxLimitRecvDate";
            this.checkBoxLimitRecvDate.Size = new System.Drawing.Size(96, 16);
            this.checkBoxLimitRecvDate.TabIndex = 6;
            this.checkBoxLimitRecvDate.Text = "限制收取时间";
            this.checkBoxLimitRecvDate.UseVisualStyleBackColor = true;
            this.checkBoxLimitRecvDate.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // comboBoxUserId
            // 
            this.comboBoxUserId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserId.FormattingEnabled = true;
            this.comboBoxUserId.Location = new System.Drawing.Point(210, 46);
            this.comboBoxUserId.Name = "comboBoxUserId";
            this.comboBoxUserId.Size = new System.Drawing.Size(99, 20);
            this.comboBoxUserId.TabIndex = 8;
            // 
            // comboBoxGroup
            // 
            this.comboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGroup.FormattingEnabled = true;
            this.comboBoxGroup.Location = new System.Drawing.Point(85, 46);
            this.comboBoxGroup.Name = "comboBoxGroup";
            this.comboBoxGroup.Size = new System.Drawing.Size(120, 20);
            this.comboBoxGroup.TabIndex = 7;
            this.comboBoxGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroup_SelectedIndexChanged);
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.searchButton.Location = new System.Drawing.Point(692, 45);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 11;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // searchBoxRcontact
            // 
            this.searchBoxRcontact.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchBoxRcontact.Location = new System.Drawing.Point(85, 16);
            this.searchBoxRcontact.Name = "searchBoxRcontact";
            this.searchBoxRcontact.Size = new System.Drawing.Size(60, 21);
            this.searchBoxRcontact.TabIndex = 1;
            this.searchBoxRcontact.WordWrap = false;
            this.searchBoxRcontact.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBoxRcontact_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(313, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "转账时间：";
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
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(151, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "归属微信：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(508, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "到：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(24, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 22;
            this.label7.Text = "归属部门：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Enabled = false;
            this.label5.Location = new System.Drawing.Point(313, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "收款时间：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView_WeixinMoney);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 82);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(940, 262);
            this.panel2.TabIndex = 4;
            // 
            // WeixinMoneyListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(940, 369);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "WeixinMoneyListForm";
            this.Text = "WeixinMoney List";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_WeixinMoney)).EndInit();
            this.contextMenuStrip_WeixinMoney.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Controls created and laid out by InitializeComponent. search reads the filter controls
        /// by these names and writes to the toolbar labels and boxes.
        /// </summary>
        private DataGridView dataGridView_WeixinMoney;
        private ToolStrip toolStrip1;
        private ToolStripButton toolPrev;
        private Panel panel1;
        private Button searchButton;
        private TextBox searchBoxRcontact;
        private Label label1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolNext;
        private Panel panel2;
        private ContextMenuStrip contextMenuStrip_WeixinMoney;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel toolTotalCount;
        private ToolStripLabel toolTotalPage;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem ToolBatDelete;
        private ToolStripButton toolDeleteMore;
        private ToolStripButton toolRefresh;
        private ToolStripButton toolDetail;
        private ToolStripMenuItem DetailToolStripMenuItem;
        private Label label3;
        private Label label2;
        private DateTimePicker dateTimePicker_Over;
        private DateTimePicker dateTimePicker_Start;
        private TextBox textBoxMe;
        private Label label4;
        private DateTimePicker dateTimePickerChargeEnd;
        private DateTimePicker dateTimePickerChargeBegin;
        private Label label5;
        private ComboBox comboBoxGroup;
        private Label label7;
        private ComboBox comboBoxUserId;
        private CheckBox checkBoxLimitRecvDate;
        private ComboBox comboBoxSign;
        private ToolStripLabel toolStripLabel1;
        private ToolStripTextBox toolStripTextBox_page;
        private ToolStripLabel toolStripLabel2;
        private ToolStripTextBox toolStripTextBox_Number;
        private ToolStripLabel toolStripLabel3;
        private Label label8;
    }
}
