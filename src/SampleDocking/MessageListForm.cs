/*
 * Lists chat messages page by page, filtered by the criteria in the top panel, and lets the user
 * open, download, delete, export or trace the selected message. The constructor fills the group
 * tree from the shared cache, builds the filter combo boxes, hides actions the current user lacks
 * privileges for, and runs the first search. search reads every filter control, has the message
 * search DAO fill list with one page and return the total count, fills display fields through
 * supply, and binds list to the grid. search and the paging handlers share the paging state in p,
 * ps and total_page. Each row action finds its message as list[row.Index], because the grid is
 * bound straight to list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using com.solvetec.crm.util;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;

namespace SampleDocking
{
    public partial class MessageListForm : Form
    {

        /// <summary>
        /// Page size in rows per page. It is 20 until the page-size box holds a positive number.
        /// </summary>
        int ps;
        /// <summary>
        /// Zero-based index of the page shown. The page box shows p + 1.
        /// </summary>
        int p;
        /// <summary>
        /// Page count from the last search. It is 0 when that search matched nothing.
        /// </summary>
        int total_page;

       /// <summary>
       /// Group ids the cache returned as selectable. search uses the whole list when no group is
       /// chosen in the combo box.
       /// </summary>
       List<int> mCanSelectGroupIdList = new List<int>();

       /// <summary>
       /// Messages of the current page. search clears and refills this list and then binds it to
       /// the grid, so grid row i is list[i]. The row handlers and the export read it.
       /// </summary>
       List<WeixinMessageInfo> list;

       /// <summary>
       /// Items of the group combo box, built by setSeachBox and add_combobox_item. search has a
       /// local list of group ids with the same name.
       /// </summary>
       List<UserGroupInfo> group_list;
       UserWeixinDB wxDB;
       CustomerDB cusDB;
       /// <summary>
       /// Shared cache that answers privilege checks, group and user lookups, and the display names
       /// used by supply.
       /// </summary>
       CommonDataCache cache;

        /// <summary>
        /// Group tree as the code reads it: a parent group id maps to a List&lt;UserGroupInfo&gt;
        /// of its children, and key 0 holds the top level. getGroupList fills it once.
        /// </summary>
        Hashtable map = new Hashtable();

        /// <summary>
        /// Setup order matters. getGroupList must fill map before setSeachBox builds the group
        /// combo from it, and the combo boxes need data sources before search reads their values.
        /// </summary>
        public MessageListForm()
        {
            cache = CommonDataCache.getInstance();
            ps = 20;
            p = 0;
            total_page = 0;

            wxDB = new UserWeixinDB();
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            // The default range is the whole current day, 00:00:00 to 23:59:59. It is built by
            // formatting the current time and parsing the text back.
            dateTimeBegin.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd 00:00:00"));
            dateTimeEnd.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd 23:59:59"));

            getGroupList();
            setSeachBox();
            check_privi();
            //显示数据
            // Mono: the grid needs its handle before the first binding
            System.IntPtr grid_handle = this.dataGridView_Message.Handle;
            search();
        }

        /*
         * 权限控制
         */
        private void check_privi()
        {
            // Each privilege id controls one action. When the privilege is missing, both entries
            // for that action, the context-menu item and the toolbar button, are hidden together.
            if (!cache.hasPrivi(2365))
            {
                toolDeleteMore.Visible = false;
                ToolBatDelete.Visible = false;
            }
            if (!cache.hasPrivi(2366))
            {
                DetailToolStripMenuItem.Visible = false;
                toolDetail.Visible = false;
            }
            if (!cache.hasPrivi(2416))
            {
                DownToolStripMenuItem.Visible = false;
                toolStripDownload.Visible = false;
            }
            if (!cache.hasPrivi(2417))
            {
                ToolStripMenuItem_Customer.Visible = false;
                toolStripCustomer.Visible = false;
            }
        }


        /**
         * 搜索
         */
        public void search()
        {
            // Ids of the groups to search: the chosen group plus all its descendants, or every
            // selectable group.
            List<int> group_list = new List<int>();
            // The same list object is kept across searches and cleared, not replaced, so the grid
            // and row handlers always refer to one list.
            if (list == null)
            {
                list = new List<WeixinMessageInfo>();
            }
            else
            {
                list.Clear();
            }
            string search_text = this.searchBox.Text;
            string owner_wx = this.textBoxOwnerWx.Text;
            List<string> owner_uin_list = new List<string>();

            // An employee account filter is first turned into uin values through the cache. If
            // nothing matches, no message can match either, so the grid is emptied and the pager
            // reset to page 1 of 1 without a query.
            if (!owner_wx.Trim().Equals(""))
            {
                cache.getUinListByStr(owner_wx, owner_uin_list);
                if (owner_uin_list.Count == 0)
                {
                    dataGridView_Message.DataSource = null;
                    toolTotalCount.Text = "共:" + 0 + "条";
                    toolTotalPage.Text = "第" + 1 + "页/共" + 1 + "页";
                    toolStripTextBox_page.Text = "" + 1;
                    toolStripTextBox_Number.Text = "" + ps;
                    return;
                }
            }

            string customer_wx = this.textBoxCustomerWx.Text;
            int group_id;
            int user_id;
            int msg_status;
            int msg_type;
            int directs;
            DateTime begin = this.dateTimeBegin.Value;
            string from_time = begin.ToString("yyyy-MM-dd HH:mm:ss");
            DateTime end = this.dateTimeEnd.Value;
            string to_time = end.ToString("yyyy-MM-dd HH:mm:ss");


            // Each filter keeps its default only when conversion throws. Convert.ToInt32 turns a
            // null SelectedValue into 0 instead of throwing.
            group_id = 0;
            try
            {
                group_id = comboBoxGetSelectGroupId();
            }
            catch (Exception)
            {

            }
            user_id = 0;
            try
            {
                user_id = Convert.ToInt32(comboBoxUserId.SelectedValue);
            }
            catch (Exception)
            {

            }
            msg_status = -1;
            try
            {
                msg_status = Convert.ToInt32(comboBoxStatus.SelectedValue);
            }
            catch (Exception)
            {

            }
            msg_type = -1;
            try
            {
                msg_type = Convert.ToInt32(comboBoxType.SelectedValue);
            }
            catch (Exception)
            {

            }
            directs = -1;
            try
            {
                directs = Convert.ToInt32(comboBoxDirects.SelectedValue);
            }
            catch (Exception)
            {

            }
            // A positive group id selects that group's subtree. For example, group 5 with children
            // 7 and 9 gives [5, 7, 9] plus any deeper descendants. A value of 0 means no group was
            // chosen.
            if (group_id > 0)
            {
                group_list.Add(group_id);
                getChildGroupList(group_id, group_list);
            }
            else
            {
                group_list.AddRange(mCanSelectGroupIdList);
            }


            //只有存在该ID情况下，并且为客户信息才搜索rcontact_id
            int rcontact_id = -1;
            // Numeric customer text that names an existing customer is searched as rcontact_id,
            // and the text is cleared so it is not also matched as text. For "123" with customer
            // 123 present, the query gets 123 and ""; otherwise it gets -1 and "123".
            if (Tools.IsNumber(customer_wx))
            {
                try
                {
                    rcontact_id = Convert.ToInt32(customer_wx);
                }
                catch (Exception)
                {
                }
                if (rcontact_id > 0)
                {
                    CustomerDB tmp_cusDB = new CustomerDB();
                    if (!tmp_cusDB.exist(rcontact_id))
                    {
                        rcontact_id = -1;
                    }
                    else
                    {
                        customer_wx = "";
                    }
                }
            }

            int total = 0;

            WeixinMessageSolrDAO messageSolrDao = WeixinMessageSolrDAO.getInst();
            int get_rcontact_id = rcontact_id;
            // get_owner_wx carries the customer text, not the owner box. The owner filter travels
            // as owner_uin_list.
            string get_owner_wx = customer_wx;
            if (p < 0)
            {
                p = 0;
            }
            int cur_page = p;
            int count = ps;
            // A negative p is raised to 0 before the query. A p past the end is only clamped after
            // the count comes back, and the search then runs again on the clamped page.
            total = messageSolrDao.search_weixin(group_list, user_id, search_text, get_rcontact_id, get_owner_wx, 
                                                owner_uin_list, -1, dateTimeBegin.Value, dateTimeEnd.Value, list, msg_status, msg_type, directs,
                                                count, cur_page);

            // Ceiling division. A total of 41 with ps 20 gives 41 / 20 = 2 with remainder 1, so
            // total_page becomes 3.
            total_page = total / ps;
            if (total % ps > 0)
            {
                total_page++;
            }
            // Pulls the page index back when the result set shrank below the current page, for
            // example after a delete or a new filter. When total is 0, total_page is 0 and p
            // stays at 0.
            if (p > (total_page - 1))
            {
                // Example: with p 5, total 41 and ps 20, p becomes 2 and search runs once more for
                // that page. The recursion ends because p is then in range.
                p = total_page - 1;
                if (p >= 0)
                {
                    search();
                    return;
                }
            }
            if (p < 0)
            {
                p = 0;
            }
            // The grid is unbound here whatever the result, so an empty result leaves it blank.
            dataGridView_Message.DataSource = null;
            toolTotalCount.Text = "共:" + total + "条";
            // The labels show one-based numbers. With p 2 and 3 pages, they read page 3 of 3.
            toolTotalPage.Text = "第" + (p + 1) + "页/共" + total_page + "页";
            toolStripTextBox_page.Text = "" + (p + 1);
            toolStripTextBox_Number.Text = "" + ps;

            // With no matches the labels are already set, reading 0 rows and page 1 of 0, and the
            // grid stays unbound.
            if (total == 0)
            {
                return;
            }
            if (list == null || list.Count == 0)
            {
                return;
            }

            // supply fills the name, direction, type and category fields and masks phone numbers
            // before binding, because the grid shows these fields.
            foreach (var info in list)
            {
                supply(info);
            }

            // Binding creates one column per public property of WeixinMessageInfo. The block below
            // names, sizes and orders the shown columns by DisplayIndex and hides the rest by
            // name.
            dataGridView_Message.DataSource = list;
            dataGridView_Message.Columns["id"].Visible = false;

            {
                // index counts up from 0, so the listed columns appear left to right in the order
                // written here. The export writes its columns in the same order.
                int index = 0;
                dataGridView_Message.Columns["customer_nick_name"].HeaderText = "客户昵称";
                dataGridView_Message.Columns["customer_nick_name"].Width = 95;
                dataGridView_Message.Columns["customer_nick_name"].DisplayIndex = index++;

                dataGridView_Message.Columns["customer_remarkname"].HeaderText = "客户备注名";
                dataGridView_Message.Columns["customer_remarkname"].Width = 95;
                dataGridView_Message.Columns["customer_remarkname"].DisplayIndex = index++;

                dataGridView_Message.Columns["content"].HeaderText = "内容";
                dataGridView_Message.Columns["content"].Width = 270;
                dataGridView_Message.Columns["content"].DisplayIndex = index++;

                dataGridView_Message.Columns["msg_status_name"].HeaderText = "消息分类";
                dataGridView_Message.Columns["msg_status_name"].Width = 95;
                dataGridView_Message.Columns["msg_status_name"].DisplayIndex = index++;

                dataGridView_Message.Columns["msg_type_name"].HeaderText = "消息类型";
                dataGridView_Message.Columns["msg_type_name"].Width = 95;
                dataGridView_Message.Columns["msg_type_name"].DisplayIndex = index++;

                dataGridView_Message.Columns["directs_name"].HeaderText = "方向";
                dataGridView_Message.Columns["directs_name"].Width = 60;
                dataGridView_Message.Columns["directs_name"].DisplayIndex = index++;

                dataGridView_Message.Columns["alloc_nick_name"].HeaderText = "员工微信昵称";
                dataGridView_Message.Columns["alloc_nick_name"].Width = 100;
                dataGridView_Message.Columns["alloc_nick_name"].DisplayIndex = index++;

                dataGridView_Message.Columns["alloc_weixin_number"].HeaderText = "员工微信号";
                dataGridView_Message.Columns["alloc_weixin_number"].Width = 100;
                dataGridView_Message.Columns["alloc_weixin_number"].DisplayIndex = index++;

                dataGridView_Message.Columns["user_name"].HeaderText = "归属人";
                dataGridView_Message.Columns["user_name"].Width = 95;
                dataGridView_Message.Columns["user_name"].DisplayIndex = index++;

                dataGridView_Message.Columns["create_time"].HeaderText = "聊天时间";
                dataGridView_Message.Columns["create_time"].Width = 130;
                dataGridView_Message.Columns["create_time"].DisplayIndex = index++;
 
                // Hidden columns stay in the grid, so DataBindingComplete can still read directs
                // from them.
                dataGridView_Message.Columns["is_undo"].Visible = false;
                dataGridView_Message.Columns["create_time_stamp"].Visible = false;
                dataGridView_Message.Columns["msg_id"].Visible = false;
                dataGridView_Message.Columns["from_username"].Visible = false;
                dataGridView_Message.Columns["to_username"].Visible = false;
                dataGridView_Message.Columns["msg_type"].Visible = false;
                dataGridView_Message.Columns["status"].Visible = false;
                dataGridView_Message.Columns["img_status"].Visible = false;
                dataGridView_Message.Columns["voice_length"].Visible = false;
                dataGridView_Message.Columns["play_length"].Visible = false;
                dataGridView_Message.Columns["file_name"].Visible = false;
                dataGridView_Message.Columns["file_size"].Visible = false;
                dataGridView_Message.Columns["media_id"].Visible = false;
                dataGridView_Message.Columns["url"].Visible = false;
                dataGridView_Message.Columns["app_msg_type"].Visible = false;
                dataGridView_Message.Columns["status_notify_code"].Visible = false;
                dataGridView_Message.Columns["status_notify_username"].Visible = false;
                dataGridView_Message.Columns["user_id"].Visible = false;
                dataGridView_Message.Columns["group_id"].Visible = false;
                dataGridView_Message.Columns["uin"].Visible = false;
                dataGridView_Message.Columns["rcontact_id"].Visible = false;
                dataGridView_Message.Columns["directs"].Visible = false;
                dataGridView_Message.Columns["from_group_member_show_name"].Visible = false;
                dataGridView_Message.Columns["from_group_member_uin"].Visible = false;
                dataGridView_Message.Columns["img_width"].Visible = false;
                dataGridView_Message.Columns["img_height"].Visible = false;
                dataGridView_Message.Columns["is_undo"].Visible = false;
                dataGridView_Message.Columns["create_time_stamp"].Visible = false;
            }
        }
        private void searchButton_Click(object sender, EventArgs e)
        {
            // A new search always starts from the first page.
            dataGridView_Message.DataSource = null;
            p = 0;
            search();
        }


        /**
         * 删除操作
         */
        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The user confirms before anything is looked up. Only the current row is deleted.
            if (CrmMessageBox.Show("你确认要删除所选择的记录吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            DataGridViewRow row = dataGridView_Message.CurrentRow;
            if (row == null)
            {
                return;
            }
            int index = row.Index;
            WeixinMessageInfo info = (WeixinMessageInfo)list[index];

            WeixinMessageSolrDAO messageSolr = WeixinMessageSolrDAO.getInst();
            messageSolr.delete(info.id);
            // The commit makes the delete visible to the search that follows.
            messageSolr.commit();
            dataGridView_Message.DataSource = null;
            // search reloads the page and pulls p back if the delete emptied the last page.
            search();
        }

        /**
         * 前一页
         */
        private void toolPrev_Click(object sender, EventArgs e)
        {
            // Does nothing when already on the first page.
            if (p > 0)
            {
                p--;
                dataGridView_Message.DataSource = null;
                search();


                //获取改呢页的数据，并在控件中展示
            }
        }

        private void toolNext_Click(object sender, EventArgs e)
        {
            // With total_page 3, only p 0 and 1 can move forward. With no results, total_page - 1
            // is -1 and nothing happens.
            if (p < total_page - 1)
            {
                p++;
                dataGridView_Message.DataSource = null;
                search();
            }
        }

        /**
         * 批量删除
         */
        private void ToolBatDelete_Click(object sender, EventArgs e)
        {
            // Deletes every selected row. Nothing happens when no row is selected, and the user is
            // asked once for the whole selection.
            DataGridViewSelectedRowCollection rows = dataGridView_Message.SelectedRows;
            if (rows == null || rows.Count == 0)
            {
                return;
            }
            if (CrmMessageBox.Show("你确认要删除所选择的记录吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            WeixinMessageSolrDAO messageSolr = WeixinMessageSolrDAO.getInst();
            // Each delete is sent separately and committed once after the loop, so the grid
            // reloads a single time.
            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow row = rows[i];
                if (row == null)
                {
                    return;
                }
                // row.Index equals the message's position in list, because the grid is bound
                // directly to list.
                int index = row.Index;
                WeixinMessageInfo info = (WeixinMessageInfo)list[index];
                messageSolr.delete(info.id);
            }
            messageSolr.commit();
            dataGridView_Message.DataSource = null;
            search();
        }

        /// <summary>
        /// Refresh also returns to the first page.
        /// </summary>
        private void toolRefresh_Click(object sender, EventArgs e)
        {
            dataGridView_Message.DataSource = null;
            p = 0;
            search();
        }

        /**
        * 消息详情
        */
        private void DetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shared by the context menu, the toolbar button and a double-click on the grid. Opens
            // a detail window for the current row's message.
            DataGridViewRow row = dataGridView_Message.CurrentRow;
            if (row == null)
            {
                return;
            }
            int index = row.Index;
            WeixinMessageInfo info = (WeixinMessageInfo)list[index];
            // The detail form receives only the message id.
            MessageDetailForm show = new MessageDetailForm(info.id);
            show.Text = "消息详情";
            // TopLevel and TopMost keep this separate, non-modal window above other windows.
            show.TopLevel = true;
            show.TopMost = true;
            show.Show();
        }

        private void setSeachBox()
        {

            // A placeholder item heads every list. Its value is what search sends when the user
            // picks none: group 0, user -1, and -1 for category, type and direction.
            group_list = new List<UserGroupInfo>();
            UserGroupInfo a = new UserGroupInfo();
            a.group_id = 0;
            a.group_name = "-部门-";
            group_list.Add(a);

            if (map != null && map.Count > 0)
            {
                // map[0] holds the top-level groups. add_combobox_item walks each one depth first,
                // so children follow their parent in the list.
                List<UserGroupInfo> first_level_list = (List<UserGroupInfo>)map[0];
                int level_id = 0;
                foreach (var info in first_level_list)
                {
                    add_combobox_item(info, level_id);
                }
            }
            // DataSource is set before ValueMember, so change events raised during binding can see
            // a whole UserGroupInfo as SelectedValue. comboBoxGetSelectGroupId handles that case.
            comboBoxGroup.DataSource = group_list;
            comboBoxGroup.DisplayMember = "group_name";
            comboBoxGroup.ValueMember = "group_id";

            List<UserInfoInfo> user_list = new List<UserInfoInfo>();

            UserInfoInfo user = new UserInfoInfo();
            user.user_id = -1;
            user.real_name = "-用户-";
            user_list.Add(user);

            comboBoxUserId.DataSource = user_list;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";

            List<AttributeInfo> status_list = new List<AttributeInfo>();

            AttributeInfo d = new AttributeInfo();
            d.val = -1;
            d.name = "-消息分类-";
            status_list.Add(d);

            // Category values 0 and 1 are sent as msg_status. supply names each row's category
            // from its usernames, not from this value.
            d = new AttributeInfo();
            d.val = 0;
            d.name = "群消息";
            status_list.Add(d);
            d = new AttributeInfo();
            d.val = 1;
            d.name = "个人消息";
            status_list.Add(d);

            comboBoxStatus.DataSource = status_list;
            comboBoxStatus.DisplayMember = "name";
            comboBoxStatus.ValueMember = "val";

            // Type values are the msg_type codes passed to the query. The label for each is the
            // string beside it.
            List<AttributeInfo> type_list = new List<AttributeInfo>();
            d = new AttributeInfo();
            d.val = -1;
            d.name = "-消息类型-";
            type_list.Add(d);
            d = new AttributeInfo();
            d.val = 1;
            d.name = "文本消息";
            type_list.Add(d);

            d = new AttributeInfo();
            d.val = 3;
            d.name = "图片消息";
            type_list.Add(d);

            d = new AttributeInfo();
            d.val = 34;
            d.name = "语音消息";
            type_list.Add(d);

            d = new AttributeInfo();
            d.val = 62;
            d.name = "视频消息";
            type_list.Add(d);

            d = new AttributeInfo();
            d.val = 10006;
            d.name = "文件消息";
            type_list.Add(d);

            d = new AttributeInfo();
            d.val = 12000;
            d.name = "转账消息";
            type_list.Add(d);

            comboBoxType.DataSource = type_list;
            comboBoxType.ValueMember = "val";
            comboBoxType.DisplayMember = "name";

            // Direction values 0 and 1 match the values supply turns into directs_name.
            List<AttributeInfo> directs_list = new List<AttributeInfo>();
            d = new AttributeInfo();
            d.name = "-方向-";
            d.val = -1;
            directs_list.Add(d);
            d = new AttributeInfo();
            d.val = 0;
            d.name = "员工->";
            directs_list.Add(d);
            d = new AttributeInfo();
            d.val = 1;
            d.name = "客户->";
            directs_list.Add(d);

            comboBoxDirects.DataSource = directs_list;
            comboBoxDirects.ValueMember = "val";
            comboBoxDirects.DisplayMember = "name";
        }

        /// <summary>
        /// Returns 0 for no selection or a value that cannot be read. While ValueMember is unset,
        /// SelectedValue is the bound UserGroupInfo itself, so its group_id is read directly.
        /// Otherwise SelectedValue is the id.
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
            { }

            return group_id;
        }

        /// <summary>
        /// Rebuilds the user list for the chosen group, headed by a placeholder with user_id 0.
        /// Group 0 leaves only the placeholder. The new user choice takes effect on the next
        /// search.
        /// </summary>
        private void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            int group_id = 0;
            try
            {
                group_id = comboBoxGetSelectGroupId();
            }
            catch (Exception)
            { }
            // This local list only feeds the user combo and does not touch the message list field.
            List<UserInfoInfo> list = new List<UserInfoInfo>();
            UserInfoInfo user = new UserInfoInfo();
            user.user_id = 0;
            user.real_name = "-用户-";
            list.Add(user);
            if (group_id > 0)
            {
                List<UserInfoInfo> user_list = cache.getUserListByGroup(group_id);
                list.AddRange(user_list);
            }
            //查询group_id下的user_id
            comboBoxUserId.DataSource = list;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";
            comboBoxUserId.Refresh();
        }

        /// <summary>
        /// Draws the one-based row number in the row header, right-aligned and vertically centred,
        /// within the header width less 4 pixels. Numbers restart at 1 on every page, because
        /// e.RowIndex counts the rows of the current page only.
        /// </summary>
        private void dataGridView_Message_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dataGridView_Message.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dataGridView_Message.RowHeadersDefaultCellStyle.Font, rectangle, dataGridView_Message.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        /// <summary>
        /// Runs after each binding change. Rows alternate grey and light blue by even and odd
        /// index. The direction text is red for direction 1 and blue otherwise. The loop walks
        /// list.Count rows, which equals the row count while list is bound.
        /// </summary>
        private void dataGridView_Message_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (i % 2 == 0)
                {
                    dataGridView_Message.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                }
                else
                {
                    dataGridView_Message.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }

                // Reads directs from its hidden column.
                if (int.Parse(dataGridView_Message.Rows[i].Cells["directs"].Value.ToString()) == 1)
                {
                    dataGridView_Message.Rows[i].Cells["directs_name"].Style.ForeColor = Color.Red;
                }
                else
                {
                    dataGridView_Message.Rows[i].Cells["directs_name"].Style.ForeColor = Color.Blue;
                }
            }
        }


        /// <summary>
        /// Fills the display fields of one message in place, trying the cache first. search calls
        /// it for every message of the page before binding.
        /// </summary>
        private void supply(WeixinMessageInfo info)
        {
            if (info.user_id > 0 || info.group_id > 0)
            {
                // The owner reads as the real name followed by the group name in parentheses. When
                // neither id is set, it is just "()".
                info.user_name = cache.getUserRealName(info.user_id) + "(" + cache.getGroupName(info.group_id) + ")";
            }
            else
            {
                info.user_name = "()";
            }

            {
                // Falls back to a database lookup by uin when the cache returns null or an empty
                // nickname.
                info.alloc_nick_name = cache.getWeixinNickName(info.uin);
                if (info.alloc_nick_name == null || info.alloc_nick_name.Equals(""))
                {
                    UserWeixinDB db = new UserWeixinDB();
                    info.alloc_nick_name = db.getNickName_ByUin(info.uin);
                }
            }

            {
                info.alloc_weixin_number = cache.getWeixinNumber(info.uin);
            }

            // Each listed code gets the name in the string beside it. Any unlisted code gets an
            // empty name.
            switch (info.msg_type)
            {
                case 1:
                    {//文本消息
                        info.msg_type_name = "文本消息";
                        break;
                    }
                case 3:
                    {//图片消息
                        info.msg_type_name = "图片消息";
                        break;
                    }
                case 34:
                    {//语音消息
                        info.msg_type_name = "语音消息";
                        break;
                    }
                case 62:
                    {//视频消息
                        info.msg_type_name = "视频消息";
                        break;
                    }
                case 42:
                    {//共享名片
                        info.msg_type_name = "共享名片";
                        break;
                    }
                case 47:
                    {//gif动图
                        info.msg_type_name = "gif动图";
                        break;
                    }
                case 48:
                    {//地理位置
                        info.msg_type_name = "地址消息";
                        break;
                    }
                case 10000:
                    {//系统消息
                        info.msg_type_name = "添加好友成功消息";
                        break;
                    }
                // Code 49 is split by app_msg_type. Values 6 and 2000 get names; any other value
                // gets an empty name.
                case 49:
                    {
                        if(info.app_msg_type == 6)
                        {
                            info.msg_type_name = "文件消息";
                        }
                        else if(info.app_msg_type == 2000)
                        {
                            info.msg_type_name = "转账消息";
                        }
                        else
                        {
                            info.msg_type_name = "";
                        }
                        break;
                    }
                case 37:
                    {//好友请求消息
                        info.msg_type_name = "好友请求消息";
                        break;
                    }
                default:
                    info.msg_type_name = "";
                    break;
            }


            switch (info.directs)
            {
                case 0:
                    info.directs_name = "员工=>";
                    break;
                case 1:
                    info.directs_name = "客户=>";
                    break;
                default:
                    info.directs_name = "";
                    break;
            }

            // A message counts as a group message when either username contains "@@". All other
            // messages count as personal.
            if (info.from_username.Contains("@@") || info.to_username.Contains("@@"))
            {
                info.msg_status_name = "群消息";
            }
            else
            {
                info.msg_status_name = "个人消息";
            }

            // Without the phone-viewing privilege, each number found in the content is replaced
            // with what Tools.encodeTel returns for it. Only this in-memory copy changes, and both
            // the grid and the export show it.
            if (Tools.hasTelephone(info.content) && !RunContext.getInstance().has_list_view_telephone_priv)
            {
                //找到所有的手机号码
                List<string> tel_list = Tools.foundTelephone(info.content);
                foreach (string str in tel_list)
                {
                    info.content = info.content.Replace(str, Tools.encodeTel(str));
                }
            }
        }

        /// <summary>
        /// Adds one group and, recursively, all its descendants to group_list, indenting names by
        /// depth. Level 0 gets no prefix, and level 2 gets two spaces and "∟" before the name.
        /// Recursion stops at groups that have no entry in map.
        /// </summary>
        private void add_combobox_item(UserGroupInfo info, int level_id)
        {
            string name = "";
            if (level_id != 0)
            {
                for (int i = 0; i < level_id; i++)
                {
                    name += " ";
                }
                name += "∟";
            }
            // Adds a copy, so the indented name does not change the UserGroupInfo held in map.
            UserGroupInfo a = new UserGroupInfo();
            a.group_id = info.group_id;
            a.is_stat_score = info.is_stat_score;
            a.only_first_deal = info.only_first_deal;
            a.order_kind_id = info.order_kind_id;
            a.order_kind_name = info.order_kind_name;
            a.parent_id = info.parent_id;
            a.group_name = name + info.group_name;
            group_list.Add(a);

            if (!map.ContainsKey(info.group_id))
            {
                return;
            }

            List<UserGroupInfo> second_level_list = (List<UserGroupInfo>)map[info.group_id];
            foreach (var t_ in second_level_list)
            {
                add_combobox_item(t_, level_id + 1);
            }
        }

        /// <summary>
        /// Fills map and mCanSelectGroupIdList from the cache. This must run before setSeachBox and
        /// search.
        /// </summary>
        public void getGroupList()
        {
            cache.getGroupList(map, mCanSelectGroupIdList);
        }

        /// <summary>
        /// Appends every descendant of group_id to list, depth first, without the group itself. A
        /// group with no entry in map adds nothing. The walk relies on the tree having no cycles.
        /// </summary>
        public void getChildGroupList(int group_id, List<int> list)
        {
            if (!map.ContainsKey(group_id))
            {
                return;
            }
            List<UserGroupInfo> t_list = (List<UserGroupInfo>)map[group_id];
            foreach (var info in t_list)
            {
                list.Add(info.group_id);
                getChildGroupList(info.group_id, list);
            }
        }


        /**
     * 客户详情
     */
        private void ToolStripMenuItem_Customer_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Message.CurrentRow;
            if (row == null)
            {
                return;
            }
            int index = row.Index;
            WeixinMessageInfo info = (WeixinMessageInfo)list[index];

            // Opens the customer window only when rcontact_id names an existing customer.
            // Otherwise it shows a notice.
            cusDB = new CustomerDB();
            if (cusDB.exist(info.rcontact_id))
            {
                CustomerDetailForm2 cusDetail = new CustomerDetailForm2(info.rcontact_id);
                cusDetail.Show();
            }
            else
            {
                CrmMessageBox.Show("没有对应的客户资料", "提醒窗口", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Enter jumps to the typed page. Text that cannot be converted leaves p unchanged. Typing
        /// "0" sets p to -1, which search raises to 0.
        /// </summary>
        private void toolStripTextBox_page_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    // The typed page is one-based and p is zero-based. Out-of-range values are
                    // corrected by the clamps inside search.
                    p = Convert.ToInt32(toolStripTextBox_page.Text) - 1;
                }
                catch (Exception)
                {
                    return;
                }
                search();
            }
        }

        /// <summary>
        /// Changes only ps, and the next search uses the new value. Non-numeric text is ignored.
        /// Zero, or a number too large for int, falls back to 20. search writes ps back into this
        /// box, which raises this handler again with the same value.
        /// </summary>
        private void toolStripTextBox_Number_TextChanged(object sender, EventArgs e)
        {
            if (!Tools.IsNumber(toolStripTextBox_Number.Text.ToString()))
            {
                return;
            }
            try
            {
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

        /// <summary>
        /// Enter in any of the three search boxes runs a search from the first page.
        /// </summary>
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                toolRefresh_Click(null, null);
            }
        }

        /// <summary>
        /// Acts on the current row. Messages the type check excludes get a notice instead of a
        /// download.
        /// </summary>
        private void DownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Message.CurrentRow;
            if (row == null)
            {
                return;
            }
            int index = row.Index;
            WeixinMessageInfo info = (WeixinMessageInfo)list[index];
            if (info.msg_type != 3 && info.msg_type != 34 && info.msg_type != 62 && info.msg_type != 49 && info.app_msg_type != 6)
            {
                CrmMessageBox.Show("当前消息不允许下载", "提醒窗口");
                return;
            }
            download(info);
        }

        /// <summary>
        /// Files are kept in a document folder under the current directory, created on first use.
        /// The record is looked up by uin and msg_id. A missing file starts a download and returns,
        /// so the user must click again to see it. An existing file is shown selected in Explorer.
        /// </summary>
        private void download(WeixinMessageInfo info)
        {
            if (!Directory.Exists(RunContext.getInstance().CurrentDirectory + @"\document"))
            {
                Directory.CreateDirectory(RunContext.getInstance().CurrentDirectory + @"\document");
            }
            WeixinDocumentInfo document = new WeixinDocumentInfo();
            WeixinDocumentDB wDoc = new WeixinDocumentDB();
            wDoc.get(info.uin, info.msg_id, document);
            if (document == null)
            {
                return;
            }
            string file_name = RunContext.getInstance().CurrentDirectory + @"\document\" + document.file_name;
            if (!File.Exists(file_name))
            {
                RecordDownloader.weixinDocumentDownloal(document);
                return;
            }
            else
            {
                if (File.Exists(file_name))
                {
                    // Quotes are stripped from the path so it can be wrapped in one pair of quotes
                    // for the /select argument.
                    System.Diagnostics.Process.Start("explorer", "/select,\"" + file_name.Replace("\"", "") + "\"");
                }
            }
        }

        /// <summary>
        /// Passes the current row's uin, rcontact_id and message id to the application's history
        /// view.
        /// </summary>
        private void ToolStripMenuItem_history_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Message.CurrentRow;
            if (row == null)
            {
                return;
            }
            int index = row.Index;
            WeixinMessageInfo info = (WeixinMessageInfo)list[index];
            RunContext.getInstance().application.showMoreHistoryMessage(info.uin, info.rcontact_id, info.id);
        }


        /// <summary>
        /// Exports the messages of the current page, the contents of list, to an .xls workbook
        /// through NPOI. Cancelling the dialog does nothing.
        /// </summary>
        private void ToolStripMenuItemOutputMsg_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.InitialDirectory = System.Environment.CurrentDirectory;
            saveFileDialog1.Filter = "Excel 2003(*.xls)|*.xls|所有文件(*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = false;
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                NPOI.HSSF.UserModel.HSSFWorkbook workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();

                NPOI.HPSF.DocumentSummaryInformation dsi = NPOI.HPSF.PropertySetFactory.CreateDocumentSummaryInformation();
                dsi.Company = "微客服系统导出文件";
                workbook.DocumentSummaryInformation = dsi;
                //创建摘要
                NPOI.HPSF.SummaryInformation si = NPOI.HPSF.PropertySetFactory.CreateSummaryInformation();
                si.Subject = "所有订单";
                workbook.SummaryInformation = si;

                // Uses one sheet. Row 0 holds the headers and each message follows on its own row,
                // with the columns in the grid's display order.
                NPOI.SS.UserModel.ISheet sheet1 = workbook.CreateSheet("微信聊天内容");

                ((NPOI.HSSF.UserModel.HSSFSheet)workbook.GetSheetAt(0)).AlternativeFormula = false;
                ((NPOI.HSSF.UserModel.HSSFSheet)workbook.GetSheetAt(0)).AlternativeExpression = false;

                int cell_index = 0;
                int row_index = 0;
                NPOI.SS.UserModel.IRow rowTitle = sheet1.CreateRow(row_index);
                rowTitle.CreateCell(cell_index++).SetCellValue("客户昵称");
                rowTitle.CreateCell(cell_index++).SetCellValue("客户备注名");
                rowTitle.CreateCell(cell_index++).SetCellValue("内容");
                rowTitle.CreateCell(cell_index++).SetCellValue("消息分类");
                rowTitle.CreateCell(cell_index++).SetCellValue("消息类型");
                rowTitle.CreateCell(cell_index++).SetCellValue("方向");

                rowTitle.CreateCell(cell_index++).SetCellValue("员工微信昵称");
                rowTitle.CreateCell(cell_index++).SetCellValue("员工微信号");
                rowTitle.CreateCell(cell_index++).SetCellValue("归属人");
                rowTitle.CreateCell(cell_index++).SetCellValue("聊天时间");


                cell_index = 0;
                row_index++;

                // The values are the display fields supply filled, so masked phone numbers stay
                // masked in the file.
                foreach (var info in list)
                {
                    cell_index = 0;
                    NPOI.SS.UserModel.IRow rowValue = sheet1.CreateRow(row_index);
                    rowValue.CreateCell(cell_index++).SetCellValue(info.customer_nick_name);
                    rowValue.CreateCell(cell_index++).SetCellValue(info.customer_remarkname);
                    rowValue.CreateCell(cell_index++).SetCellValue(info.content);
                    rowValue.CreateCell(cell_index++).SetCellValue(info.msg_status_name);
                    rowValue.CreateCell(cell_index++).SetCellValue(info.msg_type_name);
                    rowValue.CreateCell(cell_index++).SetCellValue(info.directs_name);

                    rowValue.CreateCell(cell_index++).SetCellValue(info.alloc_nick_name);
                    rowValue.CreateCell(cell_index++).SetCellValue(info.alloc_weixin_number);
                    rowValue.CreateCell(cell_index++).SetCellValue(info.user_name);
                    rowValue.CreateCell(cell_index++).SetCellValue(info.create_time);
                    row_index++;
                }


                // FileMode.Create replaces any existing file with that name. Any error while
                // building or writing the workbook is shown in a message box.
                using (FileStream fs = new FileStream(saveFileDialog1.FileName, FileMode.Create))
                {
                    workbook.Write(fs);
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
    }
}
