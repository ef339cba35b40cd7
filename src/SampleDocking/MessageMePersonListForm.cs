/*
 * Shows a paged, filterable list of chat messages in a grid and offers actions on the selected
 * message. The constructor fills the three filter combo boxes, hides actions the user lacks rights
 * for, and runs the first query. search() reads every filter control, asks WeixinMessageSolrDAO
 * for one page of results into the shared list, fills display fields through supply(), and binds
 * that list to the grid. The paging and refresh handlers change p or ps and call search() again.
 * The row handlers map the grid's current row index straight back into list, so the grid must stay
 * bound to that list in the same order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.util;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;
using com.solvetec.crm.form;

using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using System.IO;

namespace SampleDocking
{
    public partial class MessageMePersonListForm : Form
    {
        /// <summary>
        /// Page size, in rows per query. It starts at 20 and is changed only by the page-size box,
        /// which takes effect on the next search().
        /// </summary>
        int ps;
        /// <summary>
        /// Zero-based page index sent to the DAO. The toolbar shows it as p + 1.
        /// </summary>
        int p;
        /// <summary>
        /// Page count from the last search(). toolNext_Click uses it as the upper bound.
        /// </summary>
        int total_page;

        /// <summary>
        /// One list instance is reused by every search(): it is cleared and refilled, then rebound
        /// to the grid. Row handlers index it by grid row.
        /// </summary>
        List<WeixinMessageInfo> list;
        /// <summary>
        /// Target that add_combobox_item appends to. It must be assigned a list before that method
        /// runs.
        /// </summary>
        List<UserGroupInfo> group_list = null;                                                  
        UserWeixinDB wxDB;
        WeixinRcontactDB rDB;
        CustomerDB cusDB;
        CommonDataCache cache;
        /// <summary>
        /// Keyed by group_id. Each value is a List&lt;UserGroupInfo&gt; of child groups, read by
        /// add_combobox_item when it recurses.
        /// </summary>
        Hashtable map = new Hashtable();

        public MessageMePersonListForm()
        {
            // The cache must exist before check_privi and search run, because both read from it.
            cache = com.solvetec.crm.cache.CommonDataCache.getInstance();
            // Default page size, used until the page-size box holds another positive number.
            ps = 20;
            p = 0;
            total_page = 0;
            wxDB = new UserWeixinDB();
            InitializeComponent();
            // The combo boxes are filled before search(), so their SelectedValue holds a real
            // filter value instead of failing conversion.
            setSeachBox();
            // Toolbar buttons and menu items are hidden in pairs when the cache denies the
            // matching privilege code.
            check_privi();
            // Mono: the grid needs its handle before the first binding
            System.IntPtr grid_handle = this.dataGridView_Message.Handle;
            // The first query runs with empty text filters, page 0 and the default date pickers.
            search();
        }

        private void check_privi()
        {
            // Each block hides both the toolbar button and the context-menu item for one action,
            // so neither entry point stays visible.
            if (!cache.hasPrivi(2369))
            {
                DownToolStripMenuItem.Visible = false;
                toolDownload.Visible = false;
            }

            if (!cache.hasPrivi(2370))
            {
                toolDetail.Visible = false;
                DetailToolStripMenuItem.Visible = false;
            }
            if (!cache.hasPrivi(2418))
            {
                toolCustomer.Visible = false;
                ToolStripMenuItem_Customer.Visible = false;
            }
            if (!cache.hasPrivi(2419))
            {
                ToolStripMenuItemWeChat.Visible = false;
                toolWeChat.Visible = false;
            }
           
        }

        /// <summary>
        /// Runs one paged query from the current filters and rebinds the grid. Callers set p, and
        /// sometimes clear DataSource, before calling.
        /// </summary>
        public void search()
        {

            // Passed to the DAO on every call and cleared before the retry, so the second query
            // starts from an empty list.
            List<Int32> tmp = new List<int>();

            // The list is cleared in place instead of replaced. The grid and the row handlers keep
            // working against this same instance.
            if (list == null)
            {
                list = new List<WeixinMessageInfo>();
            }
            else
            {
                list.Clear();
            }

            string word = searchBox.Text;
            string uin_str = textBoxOwnerWx.Text;
            
            //需求：查询聊天内容时，输入“微信号”也可以搜索到，会匹配当前微信中的此微信好友的聊天内容
            //处理方式：先通过微信号查询uin，然后search时匹配uin
            List<string> uins = new List<string>();
            // If the staff WeChat box has text, it is first resolved to a list of uins, and the
            // query is then restricted to those uins.
            if (!uin_str.Trim().Equals(""))
            {
                cache.getUinListByStr(uin_str, uins);

                //需求：归属人微信输入了内容，但是没有匹配到任何一个微信号，则返回记录为空。
                if (uins.Count == 0)
                {
                    // Early exit when the owner text matches no uin. The grid is emptied and the
                    // labels show 0 records on page 1 of 1, without calling the DAO.
                    dataGridView_Message.DataSource = null;
                    toolTotalCount.Text = "共:" + 0 + "条";
                    toolTotalPage.Text = "第" + 1 + "页/共" + 1 + "页";
                    toolStripTextBox_page.Text = "" + 1;
                    toolStripTextBox_Number.Text = "" + ps;
                    return;
                }
            }
            
            string mphone = textBoxCustomerWx.Text;
            DateTime dtp_start = dateTimeBegin.Value;
            string str_start = dtp_start.ToString("yyyy-MM-dd HH:mm:ss");
            DateTime dtp_end = dateTimeEnd.Value;
            string str_end = dtp_end.ToString("yyyy-MM-dd HH:mm:ss");
            int user_id = RunContext.getInstance().user.user_id;
            // Each combo filter defaults to -1, which the filter lists use for their "all" entry.
            // A conversion failure leaves it at -1, so that filter is dropped.
            int status = -1;
            try
            {
                status = Convert.ToInt32(comboBoxStatus.SelectedValue);
            }
            catch (Exception)
            {
            }
            int msg_type = -1;
            try
            {
                msg_type = Convert.ToInt32(comboBoxType.SelectedValue);
            }
            catch (Exception)
            {
            }

            int directs = -1;
            try
            {
                directs = Convert.ToInt32(comboBoxDirects.SelectedValue);
            }
            catch (Exception)
            {
            }
            
            // A numeric customer entry is tried as a customer id. If it is positive and the
            // customer exists, it filters by rcontact_id and the text filter is cleared. Otherwise
            // rcontact_id goes back to -1 and the text is used as typed. Example: "1234" for an
            // existing customer gives rcontact_id 1234 and mphone "".
            int rcontact_id = -1;
            if (Tools.IsNumber(mphone))
            {
                try
                {
                    rcontact_id = Convert.ToInt32(mphone);
                }
                catch (Exception)
                {
                }

                if (rcontact_id > 0)
                {
                    CustomerDB rtmp_cusDB = new CustomerDB();
                    if (rtmp_cusDB.exist(rcontact_id))
                        mphone = "";
                    else
                        rcontact_id = -1;
                }

            }

            int count = 0;

            WeixinMessageSolrDAO dao = WeixinMessageSolrDAO.getInst();
            // Returns the total match count and appends only the rows of page p, with ps rows per
            // page, to list.
            count = dao.search_weixin(tmp, user_id, word, rcontact_id, mphone, uins, -1, dateTimeBegin.Value, dateTimeEnd.Value, list, status, msg_type, directs, ps, p);

            // Ceiling division. Example: count 45 and ps 20 give 45 / 20 = 2, and the remainder 5
            // adds one page, so total_page is 3.
            total_page = (int)count / ps;
            if (count % ps > 0)
                total_page++;

            // Clamps a page index past the end to the last page and queries again. Example: p = 5
            // with total_page 3 becomes p = 2 and reloads that page. When count is 0, p becomes -1
            // and the retry is skipped.
            if (p > total_page - 1)
            {
                p = total_page - 1;
                if (p >= 0)
                {
                    tmp.Clear();
                    list.Clear();
                    count = dao.search_weixin(tmp, user_id, word, rcontact_id, mphone, uins, -1, dateTimeBegin.Value, dateTimeEnd.Value, list, status, msg_type, directs, ps, p);
                }
            }

            // DataSource is nulled before list is bound again, so assigning the same list instance
            // rebinds and shows the new rows.
            dataGridView_Message.DataSource = null;
            toolTotalCount.Text = "共:" + count + "条";
            toolTotalPage.Text = "第" + (p + 1) + "页/共" + total_page + "页";
            toolStripTextBox_page.Text = "" + (p + 1);
            toolStripTextBox_Number.Text = "" + ps;

            if (count == 0)
                return;

            // Display-only fields such as names, type text and direction text are filled before
            // binding, so the grid and the export show them.
            foreach (WeixinMessageInfo info in list)
            {
                supply(info);
            }

            dataGridView_Message.DataSource = list;
            // Columns are generated from WeixinMessageInfo properties, so every name used here
            // must match a property name. i sets the left-to-right display order of the visible
            // columns.
            dataGridView_Message.Columns["id"].Visible = false;            
            int i = 0;

            dataGridView_Message.Columns["customer_nick_name"].HeaderText = "客户昵称";
            dataGridView_Message.Columns["customer_nick_name"].Width = 95;
            dataGridView_Message.Columns["customer_nick_name"].DisplayIndex = i++;

            dataGridView_Message.Columns["customer_remarkname"].HeaderText = "客户备注名";
            dataGridView_Message.Columns["customer_remarkname"].Width = 95;
            dataGridView_Message.Columns["customer_remarkname"].DisplayIndex = i++;

            dataGridView_Message.Columns["content"].HeaderText = "内容";
            dataGridView_Message.Columns["content"].Width = 270;
            dataGridView_Message.Columns["content"].DisplayIndex = i++;

            dataGridView_Message.Columns["msg_status_name"].HeaderText = "消息分类";
            dataGridView_Message.Columns["msg_status_name"].Width = 95;
            dataGridView_Message.Columns["msg_status_name"].DisplayIndex = i++;

            dataGridView_Message.Columns["msg_type_name"].HeaderText = "消息类型";
            dataGridView_Message.Columns["msg_type_name"].Width = 95;
            dataGridView_Message.Columns["msg_type_name"].DisplayIndex = i++;

            dataGridView_Message.Columns["directs_name"].HeaderText = "方向";
            dataGridView_Message.Columns["directs_name"].Width = 60;
            dataGridView_Message.Columns["directs_name"].DisplayIndex = i++;

            dataGridView_Message.Columns["alloc_nick_name"].HeaderText = "员工微信昵称";
            dataGridView_Message.Columns["alloc_nick_name"].Width = 100;
            dataGridView_Message.Columns["alloc_nick_name"].DisplayIndex = i++;

            dataGridView_Message.Columns["alloc_weixin_number"].HeaderText = "员工微信号";
            dataGridView_Message.Columns["alloc_weixin_number"].Width = 100;
            dataGridView_Message.Columns["alloc_weixin_number"].DisplayIndex = i++;

            dataGridView_Message.Columns["user_name"].HeaderText = "归属人";
            dataGridView_Message.Columns["user_name"].Width = 95;
            dataGridView_Message.Columns["user_name"].DisplayIndex = i++;

            dataGridView_Message.Columns["create_time"].HeaderText = "聊天时间";
            dataGridView_Message.Columns["create_time"].Width = 130;
            dataGridView_Message.Columns["create_time"].DisplayIndex = i++;            

            // Every column not given a header above is hidden, so only the ten ordered columns
            // show.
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

        /// <summary>
        /// A new search always starts again from the first page.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            dataGridView_Message.DataSource = null;
            p = 0;
            search();
        }

        /// <summary>
        /// Deletes the current row's message by id, commits, then reloads the same page. Nothing
        /// happens unless the user confirms.
        /// </summary>
        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CrmMessageBox.Show("你确认要删除所选择的记录吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            DataGridViewRow row = dataGridView_Message.CurrentRow;
            if (row == null)
                return;
            // The row index is used as the list index. This works because the grid is bound
            // directly to list in list order.
            int i = row.Index;
            WeixinMessageInfo info = this.list[i];

            WeixinMessageSolrDAO dao = WeixinMessageSolrDAO.getInst();
            dao.delete(info.id);
            dao.commit();

            dataGridView_Message.DataSource = null;
            search();
        }     
        
        /// <summary>
        /// Moves back one page only while not on the first page.
        /// </summary>
        private void toolPrev_Click(object sender, EventArgs e)
        {

            if (p > 0)
            {
                p--;
                dataGridView_Message.DataSource = null;
                search();
            }

        }

        /// <summary>
        /// Moves forward only while another page exists, based on total_page from the last search.
        /// </summary>
        private void toolNext_Click(object sender, EventArgs e)
        {
            if (p < (total_page - 1))
            {
                p++;
                dataGridView_Message.DataSource = null;
                search();
            }
        }

        /// <summary>
        /// Deletes each selected row's message, then issues a single commit and reloads the page.
        /// </summary>
        private void ToolBatDelete_Click(object sender, EventArgs e)
        {
            if (CrmMessageBox.Show("你确认要删除所选择的记录吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            DataGridViewSelectedRowCollection rows = dataGridView_Message.SelectedRows;
            if (rows == null)
                return;

            WeixinMessageSolrDAO dao = WeixinMessageSolrDAO.getInst();
            for (int j = 0; j < rows.Count; j++)
            {
                DataGridViewRow row = rows[j];
                if (row == null)
                    return;
                int i = row.Index;
                WeixinMessageInfo info = this.list[i];
                dao.delete(info.id);                                
            }
            dao.commit();

            dataGridView_Message.DataSource = null;
            search();
        }

        /// <summary>
        /// Also bound to Enter in the filter text boxes through searchBox_KeyDown. It resets to the
        /// first page.
        /// </summary>
        private void toolRefresh_Click(object sender, EventArgs e)
        {
            dataGridView_Message.DataSource = null;
            p = 0;
            search();
        }

        /// <summary>
        /// Shared by the detail button, the menu item and grid double-click. It opens the current
        /// row's message as a modal dialog.
        /// </summary>
        private void DetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Message.CurrentRow;
            if ( row == null)
                return;
            int i = row.Index;
            WeixinMessageInfo info = this.list[i];
            Form f = new MessageDetailForm(info.id);
            f.Text = "消息详情";
            f.ShowDialog();
        }

        /// <summary>
        /// Fills the three filter combos with AttributeInfo items, showing name and keeping val.
        /// The first item of each has val -1, which search() passes to the DAO as "no filter".
        /// </summary>
        private void setSeachBox()
        {
            List<AttributeInfo> itemSource = new List<AttributeInfo>();
            AttributeInfo item = new AttributeInfo();
            item.val = -1;
            item.name = "-消息分类-";
            itemSource.Add(item);

            AttributeInfo attr = new AttributeInfo();
            // Message category values: 0 for group and 1 for personal, as named by the items.
            attr.val = 0;
            attr.name = "群消息";
            itemSource.Add(attr);

            AttributeInfo attr1 = new AttributeInfo();
            attr1.val = 1;
            attr1.name = "个人消息";
            itemSource.Add(attr1);

            comboBoxStatus.DataSource = itemSource;
            comboBoxStatus.DisplayMember = "name";
            comboBoxStatus.ValueMember = "val";

            List<AttributeInfo> itemSource1 = new List<AttributeInfo>();
            AttributeInfo item1 = new AttributeInfo();
            item1.val = -1;
            item1.name = "-消息类型-";
            itemSource1.Add(item1);

            // Message type values sent to the DAO as the msg_type filter.
            AttributeInfo attr10 = new AttributeInfo();
            attr10.val = 1;            
            attr10.name = "文本消息";
            itemSource1.Add(attr10);

            AttributeInfo attr11 = new AttributeInfo();
            attr11.val = 3;
            attr11.name = "图片消息";
            itemSource1.Add(attr11);

            AttributeInfo attr12 = new AttributeInfo();
            attr12.val = 34;            
            attr12.name = "语音消息";
            itemSource1.Add(attr12);

            AttributeInfo attr13 = new AttributeInfo();
            attr13.val = 62;
            attr13.name = "视频消息";
            itemSource1.Add(attr13);

            AttributeInfo attr14 = new AttributeInfo();
            attr14.val = 10006;
            attr14.name = "文件消息";
            itemSource1.Add(attr14);

            AttributeInfo attr15 = new AttributeInfo();
            attr15.val = 12000;
            attr15.name = "转账消息";
            itemSource1.Add(attr15);

            comboBoxType.DataSource = itemSource1;
            comboBoxType.ValueMember = "val";
            comboBoxType.DisplayMember = "name";

            List<AttributeInfo> itemSource2 = new List<AttributeInfo>();
            AttributeInfo item2 = new AttributeInfo();
            item2.name = "-方向-";
            item2.val = -1;
            itemSource2.Add(item2);

            // Direction values: 0 for staff to customer and 1 for customer to staff. supply() uses
            // the same mapping for directs_name.
            item2 = new AttributeInfo();            
            item2.val = 0;
            item2.name = "员工->";
            itemSource2.Add(item2);

            item2 = new AttributeInfo();            
            item2.val = 1;
            item2.name = "客户->";
            itemSource2.Add(item2);

            comboBoxDirects.DataSource = itemSource2;
            comboBoxDirects.ValueMember = "val";
            comboBoxDirects.DisplayMember = "name";
        }


        /// <summary>
        /// Draws the 1-based row number in the row header, right-aligned, in a box 4 pixels
        /// narrower than the header. With the width of 25 set in the designer, the box is 21 pixels
        /// wide.
        /// </summary>
        private void dataGridView_Message_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle headerBounds = new Rectangle(e.RowBounds.Location.X,
                e.RowBounds.Location.Y,
                this.dataGridView_Message.RowHeadersWidth - 4,
                e.RowBounds.Height);

            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
             this.dataGridView_Message.RowHeadersDefaultCellStyle.Font,
             headerBounds, this.dataGridView_Message.RowHeadersDefaultCellStyle.ForeColor,
             TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// After each binding, alternate rows get grey and AliceBlue backgrounds. The direction
        /// cell turns red when directs is 1 (customer) and blue otherwise. The loop takes its count
        /// from list and indexes grid rows, so both must hold the same number of rows.
        /// </summary>
        private void dataGridView_Message_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < this.list.Count; i++)
            {
                if (i % 2 == 0)
                    dataGridView_Message.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
                else
                    dataGridView_Message.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;

                if (int.Parse(dataGridView_Message.Rows[i].Cells["directs"].Value.ToString()) == 1)
                {
                    //客户说了一句话
                    this.dataGridView_Message.Rows[i].Cells["directs_name"].Style.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    this.dataGridView_Message.Rows[i].Cells["directs_name"].Style.ForeColor = System.Drawing.Color.Blue;
                }
            } 
        }

        /// <summary>
        /// Fills the display-only fields of one message from the cache and other lookups. search()
        /// calls it for each row before binding, and the export reads the same fields.
        /// </summary>
        private void supply(WeixinMessageInfo info)
        {
            // Shown as "realname(groupname)" when a user or group id is set, and as "()" when
            // neither is.
            if (info.user_id > 0 || info.group_id > 0)
            {
                info.user_name = cache.getUserRealName(info.user_id) + "(" + cache.getGroupName(info.group_id) + ")";
            }
            else
            {
                info.user_name = "()";
            }            
            info.alloc_nick_name = cache.getWeixinNickName(info.uin);
            // If the cache has no nickname for this uin, the nickname is read from the database by
            // uin.
            if (info.alloc_nick_name == null || info.alloc_nick_name.Equals(""))
            {
                UserWeixinDB userwxDB = new UserWeixinDB();
                info.alloc_nick_name = userwxDB.getNickName_ByUin(info.uin);
            }            

            info.alloc_weixin_number = cache.getWeixinNumber(info.uin);
            // Maps msg_type to a label. Type 49 is split further by app_msg_type: 6 is labelled as
            // a file and 2000 as a transfer. Any other code gets an empty label.
            switch(info.msg_type)
            {
                case 1:
                    info.msg_type_name = "文本消息";
                    break;
                case 3:
                    info.msg_type_name = "图片消息";
                    break;
                case 34:
                    info.msg_type_name = "语音消息";
                    break;
                case 37:
                    info.msg_type_name = "好友请求消息";
                    break;
                case 42:
                    info.msg_type_name = "共享名片";
                    break;
                case 47:
                    info.msg_type_name = "gif动图";
                    break;
                case 48:
                    info.msg_type_name = "地址消息";
                    break;
                case 49:
                    if (info.app_msg_type == 6)
                    {
                        info.msg_type_name = "文件消息";
                    }
                    else if (info.app_msg_type == 2000)
                    {
                        info.msg_type_name = "转账消息";
                    }
                    else
                    {
                        info.msg_type_name = "";
                    }
                    break;
                case 62:
                    info.msg_type_name = "视频消息";
                    break;
                case 10000:
                    info.msg_type_name = "添加好友成功消息";
                    break;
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

            // A message is labelled a group message when either the sender or receiver name
            // contains "@@". Otherwise it is labelled personal.
            if( info.from_username.Contains("@@") || info.to_username.Contains("@@"))
                info.msg_status_name = "群消息";
            else
                info.msg_status_name = "个人消息";

            // Without the phone-view privilege, each phone number found in the content is replaced
            // by its Tools.encodeTel form. This changes the content field itself, so the grid and
            // the export both show the replaced text.
            if (Tools.hasTelephone(info.content) && !RunContext.getInstance().has_list_view_telephone_priv)
            {
                List<string> phones = Tools.foundTelephone(info.content);
                foreach (string phone in phones)
                {
                    info.content = info.content.Replace(phone, Tools.encodeTel(phone));
                }
            }
        }

        /// <summary>
        /// Adds a copy of a group to group_list, with its name indented by level_id spaces plus
        /// "∟", then recurses into its children from map one level deeper. Example: level 2 gives
        /// the name "  ∟" followed by the group name. Level 0 gets no prefix.
        /// </summary>
        private void add_combobox_item(UserGroupInfo info, int level_id)
        {
            string prefix = "";
            if (level_id != 0)
            {
                for (int i = 0; i < level_id; i++)
                    prefix += " ";
                prefix += "∟";
            }

            UserGroupInfo temp = new UserGroupInfo();
            temp.group_id = info.group_id;
            temp.is_stat_score = info.is_stat_score;
            temp.only_first_deal = info.only_first_deal;
            temp.order_kind_id = info.order_kind_id;
            temp.order_kind_name = info.order_kind_name;
            temp.parent_id = info.parent_id;
            temp.group_name = prefix + info.group_name;
            group_list.Add(temp);

            // A group with no entry in map has no children, which ends the recursion.
            if (!map.ContainsKey(info.group_id))
                return;

            List<UserGroupInfo> klist = (List<UserGroupInfo>)map[info.group_id];
            foreach (UserGroupInfo info2 in klist)
                add_combobox_item(info2, level_id + 1);

            return;
        }

        /// <summary>
        /// Opens the customer detail window without blocking, but only if the row's rcontact_id
        /// exists as a customer. Otherwise it shows a notice.
        /// </summary>
        private void ToolStripMenuItem_Customer_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Message.CurrentRow;
            if (row == null)
                return;
            int i = row.Index;
            WeixinMessageInfo info = this.list[i];
            cusDB = new CustomerDB();

            if (cusDB.exist(info.rcontact_id))
            {
                CustomerDetailForm2 form = new CustomerDetailForm2(info.rcontact_id);
                form.Show();
            }
            else
            {
                CrmMessageBox.Show("没有对应的客户资料", "提醒窗口", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// On Enter, jumps to the typed 1-based page. Text that is not a number leaves p unchanged
        /// and does not search. A page past the end is clamped by search().
        /// </summary>
        private void toolStripTextBox_page_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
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
        /// Stores a new page size without searching. It takes effect on the next search().
        /// Conversion failure or a value of 0 or less falls back to 20.
        /// </summary>
        private void toolStripTextBox_Number_TextChanged(object sender, EventArgs e)
        {
            if (!Tools.IsNumber(toolStripTextBox_Number.Text.ToString()))
                return;
            try
            {
                ps = Convert.ToInt32(toolStripTextBox_Number.Text);
            }
            catch (Exception)
            {
                ps = 20;
            }
            if (ps <= 0)
                ps = 20;
        }
        
        /// <summary>
        /// Shared by the content, customer and staff WeChat boxes. Enter in any of them reruns the
        /// search from page 1.
        /// </summary>
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                toolRefresh_Click(null, null);
            }
        }

        /// <summary>
        /// Downloading is refused only when msg_type is none of 3, 34, 62 or 49 and app_msg_type is
        /// not 6. Example: msg_type 1 with app_msg_type 0 is refused, while any msg_type 49 row
        /// passes.
        /// </summary>
        private void DownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Message.CurrentRow;
            if (row == null)
                return;
            int i = row.Index;
            WeixinMessageInfo info = this.list[i];
            if( info.msg_type != 3 && info.msg_type != 34 && info.msg_type != 62 && info.msg_type != 49 && info.app_msg_type != 6)
            {
                CrmMessageBox.Show("当前消息不允许下载","提醒窗口");
                return;
            }
            download(info);
        }

        /// <summary>
        /// Makes sure the "document" folder exists under the current directory and looks up the
        /// message's document record by uin and msg_id. If the file is not there yet, a download is
        /// started. If it is, the file is selected in Explorer.
        /// </summary>
        private void download(WeixinMessageInfo info)
        {
            if (!Directory.Exists(RunContext.getInstance().CurrentDirectory + @"\document"))
            {
                Directory.CreateDirectory(RunContext.getInstance().CurrentDirectory + @"\document");
            }
            WeixinDocumentInfo doc = new WeixinDocumentInfo();
            WeixinDocumentDB docDB = new WeixinDocumentDB();
            docDB.get(info.uin, info.msg_id, doc);

            if (doc == null)
            {
                return;
            }

            // The local path is built from the document's file_name, so it must match the name the
            // downloader saves under.
            string file_path = RunContext.getInstance().CurrentDirectory + @"\document\" + doc.file_name;
            if (!File.Exists(file_path))
            {
                RecordDownloader.weixinDocumentDownloal(doc);
            }
            else
            {
                System.Diagnostics.Process.Start(@"explorer", @"/select," + file_path);
            }
        }

        /// <summary>
        /// Rows with a negative rcontact_id are ignored. A non-null return from the navigation call
        /// is an error text and is shown to the user.
        /// </summary>
        private void toolWeChat_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Message.CurrentRow;
            if (row == null)
                return;
            int i = row.Index;
            WeixinMessageInfo info = this.list[i];
            if (info.rcontact_id < 0)
                return;
            string err_msg = RunContext.getInstance().application.gotoWechatPageByRcontactId(info.rcontact_id);
            if (err_msg != null)
            {
                CrmMessageBox.Show(err_msg, "提醒窗口");
            }
        }

        /// <summary>
        /// Passes the row's uin, customer id and message id to the main application, which shows
        /// the longer history.
        /// </summary>
        private void ToolStripMenuItem_history_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Message.CurrentRow;
            if (row == null)
                return;
            int i = row.Index;
            WeixinMessageInfo info = this.list[i];

            RunContext.getInstance().application.showMoreHistoryMessage(info.uin, info.rcontact_id, info.id);
        }

        /// <summary>
        /// Exports the messages in list as an .xls workbook. Only the rows of the current page are
        /// written, in the grid's ten visible columns. Any exception during building or writing is
        /// shown in a message box.
        /// </summary>
        private void ToolStripMenuItemOutputMsg_Click(object sender, EventArgs e)
        {
            SaveFileDialog file = new SaveFileDialog();
            file.InitialDirectory = System.Environment.CurrentDirectory;
            file.Filter = "Excel 2003(*.xls)|*.xls|所有文件(*.*)|*.*";
            file.FilterIndex = 1;
            file.RestoreDirectory = false;

            if (file.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                HSSFWorkbook workbook = new HSSFWorkbook();
                DocumentSummaryInformation dsi = PropertySetFactory.CreateDocumentSummaryInformation();
                dsi.Company = "微客服系统导出文件";
                workbook.DocumentSummaryInformation = dsi;
                SummaryInformation si = PropertySetFactory.CreateSummaryInformation();
                si.Subject = "所有订单";
                workbook.SummaryInformation = si;

                ISheet sheet = workbook.CreateSheet("微信聊天内容");
                ((HSSFSheet)workbook.GetSheetAt(0)).AlternativeFormula = false;
                ((HSSFSheet)workbook.GetSheetAt(0)).AlternativeExpression = false;

                //输出Excel的表头
                int k = 0;
                // d is the sheet row index: row 0 holds the headers and each message takes the
                // next row from 1.
                int d = 0;
                IRow row = sheet.CreateRow(d);
                row.CreateCell(k++).SetCellValue("客户昵称");
                row.CreateCell(k++).SetCellValue("客户备注名");
                row.CreateCell(k++).SetCellValue("内容");
                row.CreateCell(k++).SetCellValue("消息分类");
                row.CreateCell(k++).SetCellValue("消息类型");
                row.CreateCell(k++).SetCellValue("方向");
                row.CreateCell(k++).SetCellValue("员工微信昵称");
                row.CreateCell(k++).SetCellValue("员工微信号");
                row.CreateCell(k++).SetCellValue("归属人");
                row.CreateCell(k++).SetCellValue("聊天时间");

                //输出Excel的内容
                k = 0;
                d++;
                foreach (WeixinMessageInfo info in this.list)
                {
                    // k restarts at 0 for each row, so the cells line up with the header columns.
                    k = 0;
                    row = sheet.CreateRow(d);
                    row.CreateCell(k++).SetCellValue(info.customer_nick_name);
                    row.CreateCell(k++).SetCellValue(info.customer_remarkname);
                    row.CreateCell(k++).SetCellValue(info.content);
                    row.CreateCell(k++).SetCellValue(info.msg_status_name);
                    row.CreateCell(k++).SetCellValue(info.msg_type_name);
                    row.CreateCell(k++).SetCellValue(info.directs_name);
                    row.CreateCell(k++).SetCellValue(info.alloc_nick_name);
                    row.CreateCell(k++).SetCellValue(info.alloc_weixin_number);
                    row.CreateCell(k++).SetCellValue(info.user_name);
                    row.CreateCell(k++).SetCellValue(info.create_time);
                    d++;
                }

                // FileMode.Create overwrites an existing file with the chosen name.
                FileStream fstream = new FileStream(file.FileName, FileMode.Create);
                workbook.Write(fstream);
                fstream.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
