/*
 * Shows Weixin account records in a paged grid filtered by the search panel, and lets the user
 * edit, delete, reassign, inspect or view group-send history for them. The constructor loads the
 * group tree from CommonDataCache into map, builds the filter combo boxes from it, hides actions
 * the user lacks rights for, and runs search once. search reads every filter control, asks
 * UserWeixinDB for the match count to work out total_page and clamp p, then loads one page into
 * list, binds it, fills display fields through supply and arranges the columns. Action handlers
 * map the grid row back to list by row index, so list and the bound rows must stay in step, and
 * most of them call search again after their dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using com.solvetec.crm.cache;
using com.solvetec.crm.util;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using System.Collections;
namespace SampleDocking
{
    public partial class UserWeixinListForm : Form
    {
        /// <summary>
        /// Shared lookup cache for group names, user names, status and source names, privilege
        /// checks and the group tree.
        /// </summary>
        private CommonDataCache cache;
        /// <summary>
        /// Number of rows per page; starts at 20 and changes only through the page-size box, taking
        /// effect on the next search.
        /// </summary>
        int ps = 20;
        /// <summary>
        /// Zero-based index of the page shown; search clamps it into 0..total_page-1 before
        /// loading.
        /// </summary>
        int p = 0;
        /// <summary>
        /// Page count from the last search; toolNext_Click uses it to stop at the last page.
        /// </summary>
        int total_page = 0;
        /// <summary>
        /// Items of the page on screen, bound directly as the grid's DataSource; handlers find a
        /// row's item with list[row.Index].
        /// </summary>
        List<UserWeixinInfo> list;
        UserWeixinDB db = new UserWeixinDB();
        /// <summary>
        /// The order matters: getGroupList must fill map before setSeachbox builds the group combo
        /// from it, and search runs last so every filter combo already holds its placeholder value.
        /// </summary>
        public UserWeixinListForm()
        {
            InitializeComponent();
            // Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridView_UserWeixin.Handle;
            cache = CommonDataCache.getInstance();
            getGroupList();
            setSeachbox();
            check_privi();
            search();
        }

        /// <summary>
        /// Hides both the toolbar button and the context-menu item of an action when cache.hasPrivi
        /// returns false for its code, so modify, delete and allocate each vanish from both places
        /// together.
        /// </summary>
        private void check_privi()
        {
            if (!cache.hasPrivi(2347))
            {
                this.toolModify.Visible = false;
                this.ModifyToolStripMenuItem.Visible = false;
            }
            if (!cache.hasPrivi(2348))
            {
                this.toolDeleteMore.Visible = false;
                this.ToolBatDelete.Visible = false;
            }
            if (!cache.hasPrivi(2349))
            {
                this.toolStripButtonAlloc.Visible = false;
                this.ToolStripMenuReAlloc.Visible = false;
            }
        }

        /// <summary>
        /// Reads every filter, counts matches, clamps the page, then loads and binds one page;
        /// calling it again keeps the current page p unless the result shrank.
        /// </summary>
        public void search()
        {
            if (list == null)
            {
                list = new List<UserWeixinInfo>();
            }
            else
            {
                list = new List<UserWeixinInfo>(); // a new list: Mono keeps the old row position when the same list is bound again
            }
            // Blank or whitespace-only text boxes become null, which is what is passed on for
            // filters the user left empty.
            string phoneNumber = searchBoxWeixinNumber.Text;
            if ((phoneNumber == null) || phoneNumber.Trim().Equals(""))
            {
                phoneNumber = null;
            }
            string bridgeNumber = textBoxBridgeNumber.Text;
            if ((bridgeNumber == null) || bridgeNumber.Trim().Equals(""))
            {
                bridgeNumber = null;
            }
            string ownNumber = textBoxOwnNumber.Text;
            if((ownNumber==null)||ownNumber.Trim().Equals(""))
            {
                ownNumber = null;
            }
            string feature = textBoxFeature.Text;
            if ((feature == null) || feature.Trim().Equals(""))
            {
                feature = null;
            }
            string mobileSerial = textBoxMobileSerial.Text;
            if ((mobileSerial == null) || mobileSerial.Trim().Equals(""))
            {
                mobileSerial = null;
            }
            string mobileModel = textBoxMobileModel.Text;
            if ((mobileModel == null) || mobileModel.Trim().Equals(""))
            {
                mobileModel = null;
            }

            // 状态
            int status = -1;
            // If SelectedValue cannot be converted the catch keeps -1, the same value the
            // placeholder rows of the status, source and online combos carry.
            try
            {
                status = Convert.ToInt32(comboBoxStatus.SelectedValue);
            }
            catch (Exception)
            {
            }
            // 申请渠道
            int apply_channel = -1;
            try
            {
                apply_channel = Convert.ToInt32(comboBoxSource.SelectedValue);
            }
            catch (Exception)
            {
            }
            // 录入时间
            string start_date = "";
            // Both dates are always sent as year-month-day text, so time of day from the pickers
            // never reaches the query.
            try
            {
                DateTime dt = dateTimePicker_Start.Value;
                start_date = dt.ToString("yyyy-MM-dd");
            }
            catch (Exception)
            {
            }
            string over_date = "";
            try
            {
                DateTime dt = dateTimePicker_Over.Value;
                over_date = dt.ToString("yyyy-MM-dd");
            }
            catch (Exception)
            {
            }
            int group_id = -1;
            try
            {
                group_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
            }
            catch (Exception)
            {
            }
            int user_id = -1;
            try
            {
                user_id = Convert.ToInt32(comboBoxUserId.SelectedValue);
            }
            catch (Exception)
            {
            }
            // A chosen user takes precedence: group_id_list stays empty and only user_id filters.
            // With no user (placeholder -1 or 0, both forced to 0 here) a chosen group expands
            // into itself plus all descendants, e.g. group 5 with children 7 and 8 and grandchild
            // 9 under 7 gives [5, 7, 9, 8].
            List<int> group_id_list = new List<int>();
            if (user_id <= 0)
            {
                user_id = 0;
                if (group_id > 0)
                {
                    group_id_list.Add(group_id);
                    getChildGroupList(group_id, group_id_list);
                }
            }
            if (group_id <= 0)
            {
                group_id = 0;
            }
            // -1 when the placeholder is chosen or the value cannot be read.
            int is_online = getSelectOnline();
            int count = db.searchCount(phoneNumber, bridgeNumber, ownNumber, feature, mobileSerial, mobileModel, status, apply_channel,
                group_id_list, user_id, is_online, start_date, over_date);
            // Ceiling division: 45 matches with ps 20 gives 2, the remainder 5 adds one, so 3
            // pages.
            total_page = count / ps;
            if (count % ps > 0)
            {
                total_page++;
            }
            // Clamps a page typed too high or left over from a larger result. With 0 matches
            // total_page is 0, p first drops to -1 and the next check lifts it to 0, so the label
            // reads page 1 of 0.
            if (p > total_page - 1)
            {
                p = total_page - 1;
            }
            if (p < 0)
            {
                p = 0;
            }
            // Clears the grid before the count and page labels change, so on zero matches the
            // early return leaves an empty grid.
            dataGridView_UserWeixin.DataSource = null;
            this.toolTotalCount.Text = "共:" + count + "条";
            this.toolTotalPage.Text = "第" + (p + 1) + "页/共" + (total_page) + "页";
            this.toolStripTextBox_page.Text = "" + (p + 1);
            // Writing this box raises toolStripTextBox_Number_TextChanged, which parses the same
            // value back into ps.
            this.toolStripTextBox_Number.Text = "" + ps;
            if (count == 0)
            {
                return ;
            }
            // Passes list together with ps and p so db.search can fill in the current page with
            // the same filters used for the count.
            db.search(phoneNumber, bridgeNumber, ownNumber, feature, mobileSerial, mobileModel,
                status, apply_channel, group_id_list, user_id, is_online, start_date, over_date, list, ps, p);
            dataGridView_UserWeixin.DataSource = list;
            // supply runs after binding; it sets display-only fields on the same objects, so the
            // grid shows them when it paints.
            foreach (UserWeixinInfo p in list)
            {
                supply(p);
            }
            // These lookups rely on the grid having generated one column per bound UserWeixinInfo
            // property; a column named here that is not generated would make the indexer return
            // null.
            dataGridView_UserWeixin.Columns["user_id"].Visible = false;
            dataGridView_UserWeixin.Columns["group_id"].Visible = false;
            dataGridView_UserWeixin.Columns["apply_channel"].Visible = false;
            dataGridView_UserWeixin.Columns["customer_property_id"].Visible = false;
            dataGridView_UserWeixin.Columns["customer_child_property_id"].Visible = false;
            dataGridView_UserWeixin.Columns["child_property_name"].Visible = false;
            dataGridView_UserWeixin.Columns["status"].Visible = false;
            dataGridView_UserWeixin.Columns["apply_channel_name"].Visible = false;
            dataGridView_UserWeixin.Columns["property_name"].Visible = false;
            dataGridView_UserWeixin.Columns["is_online"].Visible = false;
            this.dataGridView_UserWeixin.Columns["weixin_id"].Visible = false;
            // DisplayIndex counts up from 0, so columns appear in the order of the blocks below:
            // nick_name 0, uin 1, weixin_number 2 and so on.
            int index = 0;
            dataGridView_UserWeixin.Columns["nick_name"].HeaderText = "微信昵称";
            dataGridView_UserWeixin.Columns["nick_name"].ReadOnly = true;
            dataGridView_UserWeixin.Columns["nick_name"].Width = 100;
            dataGridView_UserWeixin.Columns["nick_name"].DisplayIndex = index++;


            dataGridView_UserWeixin.Columns["uin"].HeaderText = "微信UIN码";
            dataGridView_UserWeixin.Columns["uin"].ReadOnly = true;
            dataGridView_UserWeixin.Columns["uin"].Width = 100;
            dataGridView_UserWeixin.Columns["uin"].DisplayIndex = index++;

            dataGridView_UserWeixin.Columns["weixin_number"].HeaderText = "微信账号";
            dataGridView_UserWeixin.Columns["weixin_number"].ReadOnly = true;
            dataGridView_UserWeixin.Columns["weixin_number"].Width = 95;
            dataGridView_UserWeixin.Columns["weixin_number"].DisplayIndex = index++;

            dataGridView_UserWeixin.Columns["login_user"].HeaderText = "登陆帐号";
            dataGridView_UserWeixin.Columns["login_user"].ReadOnly = true;
            dataGridView_UserWeixin.Columns["login_user"].Width = 70;
            dataGridView_UserWeixin.Columns["login_user"].DisplayIndex = index++;

            dataGridView_UserWeixin.Columns["password"].HeaderText = "登录密码";
            dataGridView_UserWeixin.Columns["password"].ReadOnly = true;
            dataGridView_UserWeixin.Columns["password"].Width = 80;
            dataGridView_UserWeixin.Columns["password"].DisplayIndex = index++;

            dataGridView_UserWeixin.Columns["bridge_number"].HeaderText = "绑定号码";
            dataGridView_UserWeixin.Columns["bridge_number"].ReadOnly = true;
            dataGridView_UserWeixin.Columns["bridge_number"].Width = 90;
            dataGridView_UserWeixin.Columns["bridge_number"].DisplayIndex = index++;

            dataGridView_UserWeixin.Columns["bridge_number"].HeaderText = "绑定号码";
            dataGridView_UserWeixin.Columns["bridge_number"].ReadOnly = true;
            dataGridView_UserWeixin.Columns["bridge_number"].Width = 90;
            dataGridView_UserWeixin.Columns["bridge_number"].DisplayIndex = index++;

            dataGridView_UserWeixin.Columns["status_name"].HeaderText = "微信状态";
            dataGridView_UserWeixin.Columns["status_name"].ReadOnly = true;
            dataGridView_UserWeixin.Columns["status_name"].Width = 90;
            dataGridView_UserWeixin.Columns["status_name"].DisplayIndex = index++;

            dataGridView_UserWeixin.Columns["is_online_name"].HeaderText = "是否在线";
            dataGridView_UserWeixin.Columns["is_online_name"].ReadOnly = true;
            dataGridView_UserWeixin.Columns["is_online_name"].Width = 70;
            dataGridView_UserWeixin.Columns["is_online_name"].DisplayIndex = index++;

            dataGridView_UserWeixin.Columns["source_name"].HeaderText = "好友来源";
            dataGridView_UserWeixin.Columns["source_name"].ReadOnly = true;
            dataGridView_UserWeixin.Columns["source_name"].Width = 90;
            dataGridView_UserWeixin.Columns["source_name"].DisplayIndex = index++;

            dataGridView_UserWeixin.Columns["apply_user"].HeaderText = "申请人";
            dataGridView_UserWeixin.Columns["apply_user"].ReadOnly = true;
            dataGridView_UserWeixin.Columns["apply_user"].Width = 70;
            dataGridView_UserWeixin.Columns["apply_user"].DisplayIndex = index++;


            dataGridView_UserWeixin.Columns["payment_password"].HeaderText = "支付密码";
            dataGridView_UserWeixin.Columns["payment_password"].ReadOnly = true;
            dataGridView_UserWeixin.Columns["payment_password"].Width = 100;
            dataGridView_UserWeixin.Columns["payment_password"].DisplayIndex = index++;

            dataGridView_UserWeixin.Columns["own_number"].HeaderText = "本机号码";
            dataGridView_UserWeixin.Columns["own_number"].ReadOnly = true;
            dataGridView_UserWeixin.Columns["own_number"].Width = 130;
            dataGridView_UserWeixin.Columns["own_number"].DisplayIndex = index++;

            dataGridView_UserWeixin.Columns["weixin_feature"].HeaderText = "自我类型";
            dataGridView_UserWeixin.Columns["weixin_feature"].ReadOnly = true;
            dataGridView_UserWeixin.Columns["weixin_feature"].Width = 70;
            dataGridView_UserWeixin.Columns["weixin_feature"].DisplayIndex = index++;

            dataGridView_UserWeixin.Columns["mobile_serial"].HeaderText = "手机编号";
            dataGridView_UserWeixin.Columns["mobile_serial"].ReadOnly = true;
            dataGridView_UserWeixin.Columns["mobile_serial"].Width = 70;
            dataGridView_UserWeixin.Columns["mobile_serial"].DisplayIndex = index++;

            dataGridView_UserWeixin.Columns["mobile_model"].HeaderText = "手机型号";
            dataGridView_UserWeixin.Columns["mobile_model"].ReadOnly = true;
            dataGridView_UserWeixin.Columns["mobile_model"].Width = 70;
            dataGridView_UserWeixin.Columns["mobile_model"].DisplayIndex = index++;

            dataGridView_UserWeixin.Columns["user_name"].HeaderText = "归属人";
            dataGridView_UserWeixin.Columns["user_name"].ReadOnly = true;
            dataGridView_UserWeixin.Columns["user_name"].Width = 130;
            dataGridView_UserWeixin.Columns["user_name"].DisplayIndex = index++;

            dataGridView_UserWeixin.Columns["bank_card_info"].HeaderText = "绑定信息";
            dataGridView_UserWeixin.Columns["bank_card_info"].ReadOnly = true;
            dataGridView_UserWeixin.Columns["bank_card_info"].Width = 130;
            dataGridView_UserWeixin.Columns["bank_card_info"].DisplayIndex = index++;

            dataGridView_UserWeixin.Columns["notes"].HeaderText = "微信号备注";
            dataGridView_UserWeixin.Columns["notes"].ReadOnly = true;
            dataGridView_UserWeixin.Columns["notes"].Width = 140;
            dataGridView_UserWeixin.Columns["notes"].DisplayIndex = index++;

            dataGridView_UserWeixin.Columns["apply_date"].HeaderText = "申请日期";
            dataGridView_UserWeixin.Columns["apply_date"].ReadOnly = true;
            dataGridView_UserWeixin.Columns["apply_date"].Width = 78;
            dataGridView_UserWeixin.Columns["apply_date"].DisplayIndex = index++;

            dataGridView_UserWeixin.Columns["last_login_date"].HeaderText = "最后登录时间";
            dataGridView_UserWeixin.Columns["last_login_date"].ReadOnly = true;
            dataGridView_UserWeixin.Columns["last_login_date"].Width = 150;
            dataGridView_UserWeixin.Columns["last_login_date"].DisplayIndex = index++;
        }
        /// <summary>
        /// Resets to the first page because new filters may yield fewer pages.
        /// </summary>
        void searchButton_Click(object sender, EventArgs e)
        {
            dataGridView_UserWeixin.DataSource = null;
            p = 0;
            search();
        }

        /// <summary>
        /// Opens the edit form without an id, then reloads the current page.
        /// </summary>
        private void toolNew_Click(object sender, EventArgs e)
        {
            UserWeixinModifyForm showf = new UserWeixinModifyForm();
            showf.Text = "新建员工微信号";
            showf.ShowDialog();
            this.search();
        }

        /// <summary>
        /// Opens the edit dialog for the current row; ShowDialog blocks until it closes, and search
        /// then reloads the same page so changes show.
        /// </summary>
        private void ModifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow dr = dataGridView_UserWeixin.CurrentRow;
            if (dr == null)
            {
                return;
            }
            int index = dr.Index;
            // The row index equals the list index because the grid is bound straight to list.
            UserWeixinInfo info = list[index];
            UserWeixinModifyForm showf = new UserWeixinModifyForm(info.weixin_id);
            showf.Text = "修改员工微信号";
            showf.ShowDialog();
            this.search();
        }

        /// <summary>
        /// Asks for confirmation before reading the current row, then deletes one record by
        /// weixin_id and reloads.
        /// </summary>
        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CrmMessageBox.Show("你确认要删除所选择的记录吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            DataGridViewRow dr = dataGridView_UserWeixin.CurrentRow;
            if (dr == null)
            {
                return;
            }
            int index = dr.Index;
            UserWeixinInfo info = list[index];
            db.delete(info.weixin_id);
            dataGridView_UserWeixin.DataSource = null;
            search();
        }

       

        /// <summary>
        /// Does nothing on the first page; otherwise moves back one page and reloads.
        /// </summary>
        private void toolPrev_Click(object sender, EventArgs e)
        {
            if (p > 0)
            {
                p--;
                dataGridView_UserWeixin.DataSource = null;
                search();
            }
        }

        /// <summary>
        /// Stops at the last page as known from the previous search.
        /// </summary>
        private void toolNext_Click(object sender, EventArgs e)
        {
            if (p < total_page - 1)
            {
                p++;
                dataGridView_UserWeixin.DataSource = null;
                search();
            }
        }

        /// <summary>
        /// Deletes every selected row; the database deletes run one by one on the UI thread, then
        /// the related-table cleanup runs on a separate thread while search reloads the grid.
        /// </summary>
        private void ToolBatDelete_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection rows = dataGridView_UserWeixin.SelectedRows;
            if (rows == null || rows.Count == 0)
            {
                return;
            }
            if (CrmMessageBox.Show("删除微信的同时会清空属于该微信的客户和相关详细，是否确定删除？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            // Collects the uin of each deleted account for deleteWeixin.
            List<string> uinLst=new List<string>();
            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow dr = rows[i];
                // A null row ends the whole handler, so rows deleted before it stay deleted while
                // the cleanup thread and the reload are skipped.
                if (dr == null)
                {
                    return;
                }
                int index = dr.Index;
                UserWeixinInfo info = list[index];
                uinLst.Add(info.uin);
                db.delete(info.weixin_id);
            }
            // uinLst is captured by the delegate; it is not touched again on this thread after
            // Start, so the worker reads it alone.
            Thread thread = new Thread(delegate() { deleteWeixin(uinLst); });
            thread.Start();
            dataGridView_UserWeixin.DataSource = null;
            search();
        }

        /// <summary>
        /// Same as the search button: first page, current filters; Enter in a search text box and
        /// the reassign dialog both come here.
        /// </summary>
        private void toolRefresh_Click(object sender, EventArgs e)
        {
            dataGridView_UserWeixin.DataSource = null;
            p = 0;
            search();
        }

        /// <summary>
        /// Wired to the grid's DoubleClick; opens the read-only detail dialog for the current row
        /// and does not reload afterwards.
        /// </summary>
        private void DetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow dr = dataGridView_UserWeixin.CurrentRow;
            if (dr == null)
            {
                return;
            }
            int index = dr.Index;
            UserWeixinInfo info = list[index];
            UserWeixinDetailForm showf = new UserWeixinDetailForm(info.weixin_id);
            showf.Text = "员工微信号详情";
            showf.ShowDialog();
        }

        /// <summary>
        /// Fills the display-only fields of one item from the cache and from its own raw values.
        /// </summary>
        private void supply(UserWeixinInfo userweixin)
        {
            if (userweixin.weixin_id > 0)
            {
                // Produces the real name followed by the group name in parentheses, e.g. a user in
                // group Sales shows as "Name(Sales)"; items with weixin_id 0 or below get an empty
                // owner.
                userweixin.user_name = cache.getUserRealName(userweixin.user_id) + "(" + cache.getGroupName(userweixin.group_id) + ")";
            }
            else
            {
                userweixin.user_name = "";
            }
            userweixin.status_name = cache.getUserWeixinStatusName(userweixin.status);
            userweixin.source_name = cache.getCustomerSource(userweixin.apply_channel);
            // Any value other than 1, including 0 or unset, shows as offline.
            if (userweixin.is_online==1)
            {
                userweixin.is_online_name = "在线";
            }
            else
            {
                userweixin.is_online_name = "离线";
            }
            // The null test must come first because StartsWith on null would throw; values
            // starting with 1970 are shown blank.
            if (userweixin.last_login_date == null || userweixin.last_login_date.StartsWith("1970"))
            {
                userweixin.last_login_date = "";
            }
        }

        /// <summary>
        /// Returns the selected group id, or 0 when nothing is selected or the value cannot be
        /// read.
        /// </summary>
        private int comboBoxGetSelectGroupId()
        {
            int sel = 0;
            try
            {
                if (this.comboBoxGroup.SelectedValue != null)
                {
                    // SelectedValue can be a whole UserGroupInfo item before ValueMember applies,
                    // so both shapes are handled.
                    if (this.comboBoxGroup.SelectedValue is UserGroupInfo)
                    {
                        sel = (this.comboBoxGroup.SelectedValue as UserGroupInfo).group_id;
                    }
                    else
                    {
                        sel = Convert.ToInt32(this.comboBoxGroup.SelectedValue);
                    }
                }
            }
            catch (Exception)
            {
            }
            return sel;
        }

        /// <summary>
        /// Rebuilds the user combo whenever the group changes, so only users the cache lists for
        /// that group can be picked.
        /// </summary>
        private void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            int sel = 0;
            try
            {
                sel = this.comboBoxGetSelectGroupId();
            }
            catch (Exception)
            {
            }
            List<UserInfoInfo> user_list = new List<UserInfoInfo>();
            UserInfoInfo user = new UserInfoInfo();
            // This placeholder uses 0 while setSeachbox uses -1; search treats both as no user
            // filter.
            user.user_id = 0;
            user.real_name = "-用户-";
            user_list.Add(user);
            if (sel > 0)
            {
                // Group 0, the placeholder, loads no users.
                List<UserInfoInfo> ll = cache.getUserListByGroup(sel);
                user_list.AddRange(ll);
            }
            this.comboBoxUserId.DataSource = user_list;
            this.comboBoxUserId.DisplayMember = "real_name";
            this.comboBoxUserId.ValueMember = "user_id";
            this.comboBoxUserId.Refresh();
        }

        /// <summary>
        /// Builds the data sources of every filter combo, each starting with a placeholder row; it
        /// needs map already filled by getGroupList.
        /// </summary>
        private void setSeachbox()
        {
            UserGroupInfo group0 = new UserGroupInfo();
            group0.group_id = 0;
            group0.group_name = "-部门-";
            // mGroup_list is the combo's DataSource and is only appended to here and in
            // add_combobox_item, so this method is meant to run once.
            this.mGroup_list.Add(group0);
            if (this.map != null && this.map.Count > 0)
            {
                // map holds each parent's child groups keyed by parent id; key 0 holds the
                // top-level groups, which are added depth-first with their subtrees.
                List<UserGroupInfo> ls = (List<UserGroupInfo>)this.map[0];
                int level_id = 0;
                foreach (UserGroupInfo group in ls)
                {
                    this.add_combobox_item(group, level_id);
                }
            }

            this.comboBoxGroup.DataSource = this.mGroup_list;
            this.comboBoxGroup.DisplayMember = "group_name";
            this.comboBoxGroup.ValueMember = "group_id";
            List<UserInfoInfo> user_list = new List<UserInfoInfo>();
            {
                UserInfoInfo user = new UserInfoInfo();
                // The status, source and online lists below also use -1 for their placeholder,
                // matching the defaults in search.
                user.user_id = -1;
                user.real_name = "-用户-";
                user_list.Add(user);
                this.comboBoxUserId.DataSource = user_list;
                this.comboBoxUserId.DisplayMember = "real_name";
                this.comboBoxUserId.ValueMember = "user_id";
                List<AttributeInfo> status_list = new List<AttributeInfo>();
                {
                    AttributeInfo at = new AttributeInfo();
                    at.name = "-状态-";
                    at.val = -1;
                    status_list.Add(at);
                }
                {
                    AttributeInfo at = new AttributeInfo();
                    at.name = "养号";
                    at.val = 0;
                    status_list.Add(at);
                }
                {
                    AttributeInfo at = new AttributeInfo();
                    at.name = "运营";
                    at.val = 1;
                    status_list.Add(at);
                }
                comboBoxStatus.DataSource = status_list;
                comboBoxStatus.ValueMember = "val";
                comboBoxStatus.DisplayMember = "name";
                List<CustomerSourceInfo> source_list = new List<CustomerSourceInfo>();
                {
                    CustomerSourceInfo source = new CustomerSourceInfo();
                    source.source_id = -1;
                    source.source = "-来源-";
                    source_list.Add(source);
                    // The source choices are the placeholder followed by the cache's
                    // customer_source_list in its order.
                    source_list.AddRange(cache.customer_source_list);
                    this.comboBoxSource.DataSource = source_list;
                    this.comboBoxSource.ValueMember = "source_id";
                    this.comboBoxSource.DisplayMember = "source";
                    List<AttributeInfo> is_online_list = new List<AttributeInfo>();
                    {
                        AttributeInfo at = new AttributeInfo();
                        at.name = "-在线状态-";
                        at.val = -1;
                        is_online_list.Add(at);
                        at = new AttributeInfo();
                        at.name = "在线";
                        at.val = 1;
                        is_online_list.Add(at);
                        at = new AttributeInfo();
                        at.name = "离线";
                        at.val = 0;
                        is_online_list.Add(at);
                        comboBoxIsOnline.DataSource = is_online_list;
                        comboBoxIsOnline.DisplayMember = "name";
                        comboBoxIsOnline.ValueMember = "val";
                    }
                }
            }
        }

        /// <summary>
        /// On Enter, jumps to the typed 1-based page: "3" sets p to 2; "0" or a number past the end
        /// is clamped by search; text that is not a number is ignored.
        /// </summary>
        private void toolStripTextBox_page_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int v = 0;
                try
                {
                    v = Convert.ToInt32(this.toolStripTextBox_page.Text);
                }
                catch (Exception)
                {
                    return;
                }
                this.p = v - 1;
                search();
            }
        }

        /// <summary>
        /// Updates ps as the user types, without reloading; the new size applies on the next
        /// search. "50" sets 50, "0" or "-5" fall back to 20, and text that is not a number leaves
        /// ps unchanged.
        /// </summary>
        private void toolStripTextBox_Number_TextChanged(object sender, EventArgs e)
        {
            if (!this.isnumber(this.toolStripTextBox_Number.Text.ToString()))
            {
                return;
            }
            try
            {
                // isnumber already checked that this parses, so the catch is a fallback only.
                this.ps = Convert.ToInt32(this.toolStripTextBox_Number.Text);
            }
            catch (Exception)
            {
                this.ps = 20;
            }
            if (this.ps <= 0)
            {
                this.ps = 20;
            }
        }

        /// <summary>
        /// True only for text Convert.ToInt32 accepts: signs and surrounding spaces pass, while an
        /// empty string, letters or a value beyond the int range return false.
        /// </summary>
        public bool isnumber(string p)
        {
            if (p == null || p.Trim().Equals(""))
            {
                return false;
            }
            try
            {
                Convert.ToInt32(p);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Draws the 1-based row number of the page into the row header after each row paints, so
        /// numbering restarts at 1 on every page.
        /// </summary>
        private void dataGridView_UserWeixin_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle bounds;
            Rectangle headerBounds = e.RowBounds;
            Point location = headerBounds.Location;
            // The text box is the header width less 4 pixels (21 with the designer's width of 25),
            // right-aligned and vertically centred in the row.
            bounds = new Rectangle(location.X,
            e.RowBounds.Location.Y,
            this.dataGridView_UserWeixin.RowHeadersWidth - 4,
            e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics,
            (e.RowIndex + 1).ToString(),
            this.dataGridView_UserWeixin.RowHeadersDefaultCellStyle.Font,
            bounds,
            this.dataGridView_UserWeixin.RowHeadersDefaultCellStyle.ForeColor,
            TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// Sets alternating row backgrounds and colours the online column, blue for online and red
        /// otherwise, after each binding.
        /// </summary>
        private void dataGridView_UserWeixin_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Indexes grid rows by list position, so it relies on the grid holding exactly the
            // rows of list.
            for (int i = 0; i < list.Count; i++)
            {             
                if (i % 2 == 0)
                {
                    dataGridView_UserWeixin.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
                }
                else
                {
                    dataGridView_UserWeixin.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
                }
                if(list[i].is_online==1)
                {
                    dataGridView_UserWeixin.Rows[i].Cells["is_online_name"].Style.ForeColor=Color.Blue;
                }
                else
                {
                    dataGridView_UserWeixin.Rows[i].Cells["is_online_name"].Style.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Opens the reassignment dialog for the current row, then reloads from the first page.
        /// </summary>
        private void ToolStripMenuReAlloc_Click(object sender, EventArgs e)
        {

            DataGridViewRow dr = dataGridView_UserWeixin.CurrentRow;
            if (dr == null)
            {
                return;
            }
            int index = dr.Index;
            UserWeixinInfo info = list[index];
            ReAllocUserWeixinForm showf = new ReAllocUserWeixinForm(info.weixin_id);
            showf.Text = "重新分配工作微信";
            showf.ShowDialog();
            this.toolRefresh_Click(null, null);
        }


        /// <summary>
        /// Shared by all search text boxes: Enter runs the search from the first page.
        /// </summary>
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                toolRefresh_Click(null, null);
            }
        }


        /// <summary>
        /// Appends the ids of all descendants of group_id to list, depth-first, using map's
        /// parent-to-children lists; a group with no entry in map adds nothing.
        /// </summary>
        public void getChildGroupList(int group_id, List<int> list)
        {
            if (!this.map.ContainsKey(group_id))
            {
                return;
            }
            List<UserGroupInfo> ll = (List<UserGroupInfo>)this.map[group_id];
            foreach (UserGroupInfo group in ll)
            {
                list.Add(group.group_id);
                getChildGroupList(group.group_id, list);
            }
        }

        /// <summary>
        /// Adds a display copy of the group to mGroup_list with its name indented by depth, then
        /// recurses into its children so each child follows its parent.
        /// </summary>
        private void add_combobox_item(UserGroupInfo info, int level_id)
        {
            String ss = "";
            // Depth 0 adds no prefix; depth 2 gives two spaces and a corner mark before the name.
            if (level_id != 0)
            {
                for (int i = 0; i < level_id; i++)
                {
                    ss += " ";
                }
                ss += "∟";
            }
            // Copies the fields into a new item so the indented name never overwrites the group
            // object held in map.
            UserGroupInfo item = new UserGroupInfo();
            item.group_id = info.group_id;
            item.is_stat_score = info.is_stat_score;
            item.only_first_deal = info.only_first_deal;
            item.order_kind_id = info.order_kind_id;
            item.order_kind_name = info.order_kind_name;
            item.parent_id = info.parent_id;
            item.group_name = ss + info.group_name;
            this.mGroup_list.Add(item);
            if (!this.map.ContainsKey(info.group_id))
            {
                return;
            }
            List<UserGroupInfo> ll = (List<UserGroupInfo>)this.map[info.group_id];
            foreach (UserGroupInfo tmp_info in ll)
            {
                add_combobox_item(tmp_info, level_id + 1);
            }
        }


        /// <summary>
        /// Data source of the group combo, in tree order with indented names, after the
        /// placeholder.
        /// </summary>
        private List<UserGroupInfo> mGroup_list = new List<UserGroupInfo>();
        /// <summary>
        /// Parent group id mapped to the list of its child UserGroupInfo items, filled by
        /// cache.getGroupList.
        /// </summary>
        private Hashtable map = new Hashtable();
        private List<int> mCanSelectGroupIdList = new List<int>();

        /// <summary>
        /// Fills map and mCanSelectGroupIdList from the cache; must run before setSeachbox.
        /// </summary>
        public void getGroupList()
        {
            // 部门下拉列表
            cache = CommonDataCache.getInstance();
            cache.getGroupList(map, mCanSelectGroupIdList);
        }

        /// <summary>
        /// Runs on the worker thread started by ToolBatDelete_Click; for each uin it runs deletes
        /// on related tables through a new SqlTools, and touches no controls.
        /// </summary>
        private void deleteWeixin(List<string> uinLst)
        {
            foreach (var uin in uinLst)
            {
                SqlTools tools = new SqlTools();
                // A null uin becomes an empty string and each single quote is doubled before the
                // value is placed inside the quoted SQL text.
                string safeUin = (uin ?? "").Replace("'", "''");
                string sql = "delete from weixin_rcontact where OWNER_UIN ='" + safeUin + "'";
                tools.execute(sql);
                //预警信息
                sql = "delete from warn_message where uin ='" + safeUin + "'";
                tools.execute(sql);
                sql = "delete from weixin_document where uin ='" + safeUin + "'";
                tools.execute(sql);
                sql = "delete from weixin_favourite where uin ='" + safeUin + "'";
                tools.execute(sql);
                //群成员
                sql = "delete from weixin_group_members where uin ='" + safeUin + "'";
                tools.execute(sql);
                sql = "delete from weixin_message where uin ='" + safeUin + "'";
                tools.execute(sql);
                sql = "delete from weixin_money where OWNER_UIN ='" + safeUin + "'";
                tools.execute(sql);
                sql = "delete from weixin_record where uin ='" + safeUin + "'";
                tools.execute(sql);
                //朋友添加的历史留言
                sql = "delete from wx_add_quest_history where uin ='" + safeUin + "'";
                tools.execute(sql);
                //朋友删除的历史记录
                sql = "delete from wx_delete_history where OWNER_UIN ='" + safeUin + "'";
                tools.execute(sql);
            }
        }

        /// <summary>
        /// Returns the chosen online filter, -1 for the placeholder or when the value cannot be
        /// read.
        /// </summary>
        private int getSelectOnline()
        {
            int online = -1;
            try
            {
                // As with the group combo, SelectedValue may be the whole AttributeInfo item
                // instead of its val.
                if (this.comboBoxIsOnline.SelectedValue is AttributeInfo)
                {
                    online = (this.comboBoxIsOnline.SelectedValue as AttributeInfo).val;
                }
                else
                {
                    online = Convert.ToInt32(this.comboBoxIsOnline.SelectedValue);
                }
            }
            catch (Exception)
            {
            }
            return online;
        }
        

        /// <summary>
        /// Opens the group-send history for the current row.
        /// </summary>
        private void GroupSendtoolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow dr = dataGridView_UserWeixin.CurrentRow;
            if (dr == null)
            {
                return;
            }
            int index = dr.Index;
            UserWeixinInfo userWeixin = list[index];
            if (userWeixin == null)
            {
                return;
            }
            GroupSendDetailForm showf = new GroupSendDetailForm(userWeixin.weixin_id);
            showf.Text = "群发历史";
            // Show is not modal, so this form keeps working and does not reload when the history
            // window closes.
            showf.Show();
        }
    }
}
