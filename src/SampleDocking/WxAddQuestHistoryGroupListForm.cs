/*
 * Builds a paged, filterable grid of friend-request history records for the current user's group
 * and its subgroups. The constructor builds a parent-to-children group map from the cache, fills
 * the filter controls from that map, and then runs a first search. search() reads every filter
 * control and asks WxAddQuestHistoryDB for a total count first. It then fetches only page p of
 * size ps, fills in display fields through supply(), and binds the result to the grid. The paging
 * buttons, the page box and the Enter key all change p and call search() again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using com.solvetec.crm.cache;

namespace SampleDocking
{
    public partial class WxAddQuestHistoryGroupListForm : Form
    {

        /// <summary>
        /// Flattened, indented group tree used as the data source of the group combo box; filled by
        /// setSearchBox and add_combobox_item.
        /// </summary>
        private List<UserGroupInfo> group_list = new List<UserGroupInfo>();
        /// <summary>
        /// Rows per page; set from the page-size box and kept above zero by falling back to 20.
        /// </summary>
        private int ps;
        /// <summary>
        /// Zero-based index of the current page; the toolbar shows p + 1.
        /// </summary>
        private int p;
        /// <summary>
        /// Page count from the last search; the next-page button checks against it.
        /// </summary>
        private int total_page;
        /// <summary>
        /// Reused across searches: it is cleared and refilled, and the same instance is bound to
        /// the grid.
        /// </summary>
        private List<WxAddQuestHistoryInfo> list;
        private WxAddQuestHistoryDB db;
        /// <summary>
        /// Shared cache that supplies groups, users and WeChat names for lookups.
        /// </summary>
        private CommonDataCache cache = CommonDataCache.getInstance();
        /// <summary>
        /// Maps a parent group id to the list of its direct child groups; built once by
        /// getGroupList.
        /// </summary>
        public System.Collections.Hashtable map = new System.Collections.Hashtable();

        public WxAddQuestHistoryGroupListForm()
        {
            ps = 20;
            p = 0;
            total_page = 0;
            db = new WxAddQuestHistoryDB();
            InitializeComponent();
            // Must run before setSearchBox, which reads map to build the group tree.
            getGroupList();
            setSearchBox();
            // Mono: the grid needs its handle before the first binding
            System.IntPtr grid_handle = this.dataGridView_WxAddQuestHistory.Handle;
            search();
        }

        /// <summary>
        /// Clears the grid and list, collects all filter values, counts matches, fixes the page
        /// index, then loads and shows one page.
        /// </summary>
        public void search()
        {
            if (list == null)
            {
                list = new List<WxAddQuestHistoryInfo>();
            }
            else
            {
                // Unbinding before Clear keeps the grid from showing a list that is changing under
                // it.
                this.dataGridView_WxAddQuestHistory.DataSource = null;
                list.Clear();
            }

            String key = this.searchBox.Text;
            // A blank or whitespace-only customer key becomes null.
            if (key == null || key.Trim().Equals(""))
            {
                key = null;
            }

            //分组
            int group_id = -1 ;
            // An unconvertible selection leaves -1. A null SelectedValue converts to 0, so with no
            // group selected group_ids stays empty.
            try
                {
                    group_id = System.Convert.ToInt32(comboBoxGroup.SelectedValue);
                }
                catch (System.Exception )
                {
                    
                }

            int user_id = -1;
            try
                {
                    user_id = System.Convert.ToInt32(comboBoxUserId.SelectedValue);
                }
                catch (System.Exception )
                {

                }

            List<int> group_ids = new List<int>();

            // The chosen group plus all of its descendants. Example: group 5 with children 7 and
            // 9, where 7 has child 12, gives [5, 7, 12, 9].
            if (group_id >0)
            {
                group_ids.Add(group_id);
                getChildGroupList(group_id, group_ids);
            }

            List<String> uins = new List<string>();

            // Employee WeChat text is turned into uin values through the cache. If none match, the
            // search stops after a message, and the grid stays empty because it was already
            // cleared above.
            if (!textBox_WX_Number.Text.Trim().Equals(""))
            {
                this.cache.getUinListByStr(textBox_WX_Number.Text, uins);
                if (uins.Count == 0)
                {
                    CrmMessageBox.Show("未找到员工微信", "提醒窗口");
                    return;
                }
            }

            /** 创建时间开始 */
            string time_begin = "";
            try
            {
                // Creation bounds are sent with seconds, while the agree-time bounds below use
                // minutes only.
                time_begin = dateTimeBegin.Value.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch (Exception)    
            {
                
            }

            /** 创建时间结束 */
            string time_end = "";
            try
            {
                time_end = dateTimeEnd.Value.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch (Exception)
            {

            }

            /** 同意时间 */
            string time_agree_begin = "";
            string time_agree_end = "";

            // Agree-time bounds are only sent when the checkbox is ticked; otherwise they stay
            // empty strings.
            if (this.checkBoxAgree.Checked)
            {
                try
                {
                    time_agree_begin = dateTimeAgreeBegin.Value.ToString("yyyy-MM-dd HH:mm");
                    time_agree_end = dateTimeAgreeEnd.Value.ToString("yyyy-MM-dd HH:mm");
                }
                catch (Exception)
                {

                }
            }

            /** 是否同意 -1是所有 */
            int is_agree = -1 ;
            try
            {
                // Values come from the list built in setSearchBox: -1 for any, 0 for not agreed, 1
                // for agreed.
                is_agree = System.Convert.ToInt32(comboBoxIsAgree.SelectedValue);
            }
            catch (System.Exception)
            {

            }


            // The count uses the same filters as the page query, so the page total matches the
            // rows that can be fetched.
            int count = db.searchCount(key, group_ids, user_id, uins, is_agree,time_begin, time_end, time_agree_begin, time_agree_end);
            
            // Rounds up: with 45 rows and ps 20, 45 / 20 = 2 with remainder 5, so total_page is 3.
            total_page = count / ps;
            if (count % ps > 0)
            {
                total_page++;
            }

            // Pulls an index past the end back to the last page. For example, p = 5 with 3 pages
            // becomes 2.
            if (p > total_page - 1)
            {
                p = total_page - 1;
            }

            this.dataGridView_WxAddQuestHistory.DataSource = null;
            
            this.toolTotalCount.Text = "共:" + count + "条";
            this.toolTotalPage.Text = "第" + (p + 1) + "页/共" + total_page + "页";
            this.toolStripTextBox_page.Text = (p + 1) + "";
            // Writing ps back raises the page-size TextChanged handler, which parses the same
            // value again.
            this.toolStripTextBox_Number.Text = ps + "";

            if(count==0)
                return;

            // Passes list to be filled, along with ps and the current index p.
            db.search(key, group_ids, user_id, uins, is_agree, time_begin, time_end, time_agree_begin, time_agree_end,list, ps, p);

            // Fills the derived display fields before binding so that they appear in the grid.
            foreach(WxAddQuestHistoryInfo info in list)
            {
                supply(info);
            }

            this.dataGridView_WxAddQuestHistory.DataSource = list;
            // Columns are looked up by WxAddQuestHistoryInfo property names; renaming a property
            // makes the indexer return null and this access throw.
            this.dataGridView_WxAddQuestHistory.Columns["id"].Visible = false;
            this.dataGridView_WxAddQuestHistory.Columns["sex"].Visible = false;
            this.dataGridView_WxAddQuestHistory.Columns["group_id"].Visible = false;
            this.dataGridView_WxAddQuestHistory.Columns["user_id"].Visible = false;
            this.dataGridView_WxAddQuestHistory.Columns["uin"].Visible = false;
            this.dataGridView_WxAddQuestHistory.Columns["is_agree"].Visible = false;
            this.dataGridView_WxAddQuestHistory.Columns["user_name"].Visible = false;
            

            // Each column below takes the next display position, 0 through 12, so the order of
            // these blocks is the order on screen.
            int columnIndex = 0;
            this.dataGridView_WxAddQuestHistory.Columns["nick_name"].HeaderText = "客户微信名";
            this.dataGridView_WxAddQuestHistory.Columns["nick_name"].Width = 100;
            this.dataGridView_WxAddQuestHistory.Columns["nick_name"].DisplayIndex = columnIndex++;

            this.dataGridView_WxAddQuestHistory.Columns["alias"].HeaderText = "客户微信号";
            this.dataGridView_WxAddQuestHistory.Columns["alias"].Width = 100;
            this.dataGridView_WxAddQuestHistory.Columns["alias"].DisplayIndex = columnIndex++;

            this.dataGridView_WxAddQuestHistory.Columns["sex_name"].HeaderText = "性别";
            this.dataGridView_WxAddQuestHistory.Columns["sex_name"].Width = 70;
            this.dataGridView_WxAddQuestHistory.Columns["sex_name"].DisplayIndex = columnIndex++;

            this.dataGridView_WxAddQuestHistory.Columns["content"].HeaderText = "验证消息";
            this.dataGridView_WxAddQuestHistory.Columns["content"].Width = 70;
            this.dataGridView_WxAddQuestHistory.Columns["content"].DisplayIndex = columnIndex++;

            this.dataGridView_WxAddQuestHistory.Columns["province"].HeaderText = "省份";
            this.dataGridView_WxAddQuestHistory.Columns["province"].Width = 70;
            this.dataGridView_WxAddQuestHistory.Columns["province"].DisplayIndex = columnIndex++;

            this.dataGridView_WxAddQuestHistory.Columns["city"].HeaderText = "城市";
            this.dataGridView_WxAddQuestHistory.Columns["city"].Width = 70;
            this.dataGridView_WxAddQuestHistory.Columns["city"].DisplayIndex = columnIndex++;

            this.dataGridView_WxAddQuestHistory.Columns["signature"].HeaderText = "个性签名";
            this.dataGridView_WxAddQuestHistory.Columns["signature"].Width = 120;
            this.dataGridView_WxAddQuestHistory.Columns["signature"].DisplayIndex = columnIndex++;

            this.dataGridView_WxAddQuestHistory.Columns["user_weixin_name"].HeaderText = "员工微信昵称";
            this.dataGridView_WxAddQuestHistory.Columns["user_weixin_name"].Width = 100;
            this.dataGridView_WxAddQuestHistory.Columns["user_weixin_name"].DisplayIndex = columnIndex++;

            this.dataGridView_WxAddQuestHistory.Columns["user_weixin_number"].HeaderText = "员工微信号";
            this.dataGridView_WxAddQuestHistory.Columns["user_weixin_number"].Width = 100;
            this.dataGridView_WxAddQuestHistory.Columns["user_weixin_number"].DisplayIndex = columnIndex++;

            this.dataGridView_WxAddQuestHistory.Columns["user_real_name"].HeaderText = "归属人";
            this.dataGridView_WxAddQuestHistory.Columns["user_real_name"].Width = 100;
            this.dataGridView_WxAddQuestHistory.Columns["user_real_name"].DisplayIndex = columnIndex++;

            this.dataGridView_WxAddQuestHistory.Columns["create_time"].HeaderText = "创建时间";
            this.dataGridView_WxAddQuestHistory.Columns["create_time"].Width = 120;
            this.dataGridView_WxAddQuestHistory.Columns["create_time"].DisplayIndex = columnIndex++;

            this.dataGridView_WxAddQuestHistory.Columns["is_agree_name"].HeaderText = "是否同意";
            this.dataGridView_WxAddQuestHistory.Columns["is_agree_name"].Width = 80;
            this.dataGridView_WxAddQuestHistory.Columns["is_agree_name"].DisplayIndex = columnIndex++;

            this.dataGridView_WxAddQuestHistory.Columns["agree_time"].HeaderText = "同意时间";
            this.dataGridView_WxAddQuestHistory.Columns["agree_time"].Width = 120;
            this.dataGridView_WxAddQuestHistory.Columns["agree_time"].DisplayIndex = columnIndex++;

            this.Refresh();

        }

        /// <summary>
        /// A new search always starts from the first page.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            dataGridView_WxAddQuestHistory.DataSource = null;
            p = 0;
            search();
        }

        private void toolPrev_Click(object sender, EventArgs e)
        {
            // Does nothing on the first page.
            if (p > 0)
            {
                p--;
                dataGridView_WxAddQuestHistory.DataSource = null;
                search();
            }
        }

        private void toolNext_Click(object sender, EventArgs e)
        {

            // Does nothing on the last page, or when the last search found no pages.
            if (p < total_page - 1)
            {
                p++;
                dataGridView_WxAddQuestHistory.DataSource = null;
                search();
            }
        }

        private void toolRefresh_Click(object sender, EventArgs e)
        {
            dataGridView_WxAddQuestHistory.DataSource = null;
            p = 0;
            search();
        }

        /// <summary>
        /// Groups every valid group under its parent_id. Each group appears once, in the child list
        /// of its parent.
        /// </summary>
        private void getGroupList()
        {
            List<UserGroupInfo> list = this.cache.valid_group_list; ;

            foreach (UserGroupInfo info in list)
            {
                if (map.ContainsKey(info.parent_id))
                {
                    List<UserGroupInfo> child_list = (List<UserGroupInfo>)map[info.parent_id];
                    child_list.Add(info);
                    // Removing and re-adding puts back the same list object that was just appended
                    // to, so the entry stays current.
                    map.Remove(info.parent_id);
                    map.Add(info.parent_id, child_list);
                }
                else
                {
                    List<UserGroupInfo> child_list = new List<UserGroupInfo>();
                    child_list.Add(info);
                    map.Add(info.parent_id, child_list);
                }
            }
        }

        /// <summary>
        /// Depth-first: appends each child id and then that child's own descendants. Recursion ends
        /// at groups with no entry in map.
        /// </summary>
        private void getChildGroupList(int group_id, List<int> list)
        {
            if (!map.ContainsKey(group_id))
            {
                return;
            }
            List<UserGroupInfo> child_list = (List<UserGroupInfo>)map[group_id];
            foreach (UserGroupInfo info in child_list)
            {
                list.Add(info.group_id);
                getChildGroupList(info.group_id, list);
            }
        }

        /// <summary>
        /// Adds a copy of the group to group_list with a name prefix showing its depth, then adds
        /// its children one level deeper. Children therefore appear directly under their parent.
        /// </summary>
        private void add_combobox_item(UserGroupInfo info, int level_id)
        {
            String group_name = "";

            // Level 2 gives two spaces followed by "∟"; level 0 gets no prefix.
            if (level_id != 0)
            {
                for (int i = 0; i < level_id; i++)
                {
                    group_name += " ";
                }
                group_name += "∟";
            }

            // A new object is built so the prefixed name does not change the group object held in
            // the cache.
            UserGroupInfo group = new UserGroupInfo();
            group.group_id = info.group_id;
            group.is_stat_score = info.is_stat_score;
            group.only_first_deal = info.only_first_deal;
            group.order_kind_id = info.order_kind_id;
            group.order_kind_name = info.order_kind_name;
            group.parent_id = info.parent_id;
            group.group_name = group_name + info.group_name;
            group_list.Add(group);

            if (!map.ContainsKey(info.group_id))
            {
                return;
            }

            List<UserGroupInfo> child_list = (List<UserGroupInfo>)map[info.group_id];

            foreach (UserGroupInfo ginfo in child_list)
            {
                add_combobox_item(ginfo, level_id + 1);
            }
        }

        /// <summary>
        /// Rebuilds the user combo for the chosen group. A placeholder comes first, and users are
        /// loaded only for a positive group id.
        /// </summary>
        private void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {

            int group_id = 0;

            try
            {
                group_id = System.Convert.ToInt32(comboBoxGroup.SelectedValue);
            }
            catch (System.Exception )
            {

            }

            List<UserInfoInfo> list = new List<UserInfoInfo>();

            UserInfoInfo user = new UserInfoInfo();
            // This placeholder uses 0, while setSearchBox uses -1. The user id sent to the search
            // therefore differs depending on whether the group selection has changed since the
            // form opened.
            user.user_id = 0;
            user.real_name = "-用户-";

            list.Add(user);

            UserInfoDB db = new UserInfoDB();

            if (group_id > 0)
            {
                db.getAllRecordByGroupId(group_id, list);
            }

            comboBoxUserId.DataSource = list;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";
            comboBoxUserId.Refresh();
        }

        /// <summary>
        /// Sets the initial values of every filter control. It needs InitializeComponent and
        /// getGroupList to have run first.
        /// </summary>
        private void setSearchBox()
        {

            // The user's own group is the unindented root entry; its descendants follow at level 1
            // and deeper.
            group_list.Add(RunContext.getInstance().group);

            int group_id = RunContext.getInstance().group.group_id;
            if (map != null)
            {
                if (map.Count > 0)
                {
                    // Hashtable returns null for a missing key, which the check below handles when
                    // the root group has no children.
                    List<UserGroupInfo> list = (List<UserGroupInfo>)map[group_id];

                    if (list != null)
                    {
                        int level_id = 1;

                        foreach (UserGroupInfo group_info in list)
                        {
                            add_combobox_item(group_info, level_id);
                        }
                    }
                }
            }

            comboBoxGroup.DataSource = group_list;
            comboBoxGroup.DisplayMember = "group_name";
            comboBoxGroup.ValueMember = "group_id";



            List<UserInfoInfo> user_list = new List<UserInfoInfo>(); ;

            UserInfoInfo user = new UserInfoInfo();
            user.user_id = -1;
            user.real_name = "-用户-";

            user_list.Add(user);

            // Loads users for the user's own group after the -1 placeholder.
            this.cache.getAllUserList(RunContext.getInstance().group.group_id, user_list);

            comboBoxUserId.DataSource = user_list;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";

            this.dateTimeAgreeBegin.Enabled = false;
            this.dateTimeAgreeEnd.Enabled = false;

            List<AttributeInfo> is_agree_list = new List<AttributeInfo>();

            AttributeInfo info = new AttributeInfo();
            info.val = -1;
            info.name = "-是否同意-";
            is_agree_list.Add(info);
            info = new AttributeInfo();
            info.val = 0;
            info.name = "未同意";
            is_agree_list.Add(info);
            info = new AttributeInfo();
            info.val = 1;
            info.name = "已同意";
            is_agree_list.Add(info);
            this.comboBoxIsAgree.DataSource = is_agree_list;
            this.comboBoxIsAgree.DisplayMember = "name";
            this.comboBoxIsAgree.ValueMember = "val";

            // Both ranges default to today, from 00:00 to 23:59.
            this.dateTimeAgreeBegin.Value = System.DateTime.Now.Date;
            this.dateTimeBegin.Value = System.DateTime.Now.Date;
            this.dateTimeAgreeEnd.Value = System.DateTime.Now.Date.AddHours(23).AddMinutes(59);
            this.dateTimeEnd.Value = System.DateTime.Now.Date.AddHours(23).AddMinutes(59);
        }

        /// <summary>
        /// Only changes which controls are enabled; search() reads checkBoxAgree.Checked itself to
        /// decide whether to send agree times.
        /// </summary>
        private void checkBoxAgree_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxAgree.Checked)
            {
                this.labelAgreeTime.Enabled = true;
                this.labelTo.Enabled = true;
                this.dateTimeAgreeBegin.Enabled = true;
                this.dateTimeAgreeEnd.Enabled = true;
            }
            else
            {
                this.labelAgreeTime.Enabled = false;
                this.labelTo.Enabled = false;
                this.dateTimeAgreeBegin.Enabled = false;
                this.dateTimeAgreeEnd.Enabled = false;
            }

        }

        /**
         * 补充数据
         */
        private void supply(WxAddQuestHistoryInfo info) 
        {
            // 1 shows as male and 2 as female; any other value shows as unknown.
            int sex = info.sex;
            switch (sex)
            {
                 case 1 :   info.sex_name = "男";
                     break;
                case 2 :    info.sex_name = "女";
                    break;
                default : info.sex_name = "未知";
                    break;
            }

            int is_agree = info.is_agree;
            // Only 1 counts as agreed; every other value shows as not agreed.
            if (is_agree == 1)
            {
                info.is_agree_name = "已同意";
            }
            else
            {
                info.is_agree_name = "未同意";
            }

            // Shown as the user's real name followed by the group name in parentheses, both from
            // the cache.
            info.user_real_name = cache.getUserRealName(info.user_id) + "(" + this.cache.getGroupName(info.group_id) + ")";

            info.user_weixin_name = this.cache.getWeixinNickName(info.uin);
            info.user_weixin_number = this.cache.getWeixinNumber(info.uin);
            // A missing agree time, or one beginning with 1970, is shown as empty.
            if (info.agree_time == null || info.agree_time.StartsWith("1970"))
            {
                info.agree_time = "";
            }
        }

        /// <summary>
        /// Shared by both text boxes in the filter panel: Enter reruns the search from the first
        /// page.
        /// </summary>
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                p = 0;
                toolRefresh_Click(null, null);
            }
        }

        /// <summary>
        /// Enter jumps to a page typed as a 1-based number. Non-numeric text is ignored.
        /// </summary>
        private void toolStripTextBox_page_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int pp = 0;

                try
                {
                    pp = System.Convert.ToInt32(this.toolStripTextBox_page.Text) - 1;
                }
                catch (System.Exception)
                {
                    
                    return;
                }

                // Numbers below 1 go to the first page; search() pulls numbers above the page
                // count down. For example, 7 with 3 pages gives p = 6 and then 2.
                if (pp < 0)
                {
                    pp = 0;
                }

                this.p = pp;
                this.search();
            }
        }

        /// <summary>
        /// Updates the page size without searching; the new size takes effect on the next search.
        /// </summary>
        private void toolStripTextBox1_TextChanged(object sender, EventArgs e)
        {
            
            // Text that Tools.IsNumber rejects leaves ps unchanged.
            if (!Tools.IsNumber(this.toolStripTextBox_Number.Text.ToString()))
                return;
            try
            {
                ps = System.Convert.ToInt32(this.toolStripTextBox_Number.Text);
            }
            catch (System.Exception)
            {
                ps = 20;
            }

            // Zero or negative sizes fall back to 20.
            if (ps <= 0)
            {
                ps = 20;
            }

        }

        /// <summary>
        /// Draws a 1-based row number, right-aligned in the row header and inset 4 pixels from its
        /// edge. RowIndex counts within the bound page, so numbering starts again at 1 on every
        /// page.
        /// </summary>
        private void dataGridView_WxAddQuestHistory_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dataGridView_WxAddQuestHistory.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dataGridView_WxAddQuestHistory.RowHeadersDefaultCellStyle.Font, rectangle, dataGridView_WxAddQuestHistory.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        /// <summary>
        /// Colors rows by index: even rows gray, odd rows AliceBlue. It walks list.Count rows, the
        /// same list that is bound to the grid.
        /// </summary>
        private void dataGridView_WxAddQuestHistory_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (i % 2 == 0)
                {
                    dataGridView_WxAddQuestHistory.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                }
                else
                {
                    dataGridView_WxAddQuestHistory.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }

    }
}
