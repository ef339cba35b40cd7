/*
 * Shows sent mobile text messages in a paged grid, with delete, batch delete, message detail,
 * customer detail and approval actions on the selected rows. search does the central work: it
 * counts matches for the keyword and the date range, clamps the page index p, fills list with one
 * page, sets each row's display strings and masks phone numbers, then binds list and arranges the
 * columns. Most handlers that change data or the page first set or move p and then call search
 * again. Every row action maps a grid row index straight into list. Approval sends each message to
 * the server over the shared socket from RunContext, and a row is marked approved only after its
 * send succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SampleDocking;
using com.solvetec.crm.bean;
using com.solvetec.crm.net;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using com.solvetec.crm.cache;
using System.Net.Sockets;
using System.Web;
using System.Text;
using System.Globalization;

namespace SampleDocking
{
	public class MobileSendSmsListForm : Form
	{
        /// <summary>
        /// The shared cache answers the privilege checks in check_privi and supplies the sender
        /// names that search shows.
        /// </summary>
        CommonDataCache cache = CommonDataCache.getInstance();
        
        /// <summary>
        /// This is the number of rows per page. The page count in search and the page passed to
        /// db.search both depend on it.
        /// </summary>
        int ps = 20;
        /// <summary>
        /// This is the zero-based index of the page on screen. search clamps it after each count,
        /// so it is -1 whenever the result is empty.
        /// </summary>
        int p = 0;
        /// <summary>
        /// search recomputes this on every call. The previous, next and last page handlers use it
        /// as their upper bound.
        /// </summary>
        int total_page = 0;
        /// <summary>
        /// This holds the rows of the current page in grid order. search reuses the same object,
        /// and every row handler indexes it with a grid row index.
        /// </summary>
        List<MobileSendSmsInfo> list;
        /// <summary>
        /// search and the delete handlers share this instance. send_sms creates its own.
        /// </summary>
        MobileSendSmsDB db = new MobileSendSmsDB();

        private IContainer components;
        private DataGridView dataGridView_MobileSendSms;
        private ToolStrip toolStrip1;
        private ToolStripButton toolPrev;
        private Panel panel1;
        private Button searchButton;
        private TextBox searchBox;
        private Label label1;
        private ToolStripButton toolDelete;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolNext;
        private Panel panel2;
        private ContextMenuStrip contextMenuStrip_MobileSendSms;
        private ToolStripMenuItem DeleteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel toolTotalCount;
        private ToolStripLabel toolTotalPage;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem ToolBatDelete;
        private ToolStripButton toolDeleteMore;
        private ToolStripButton toolRefresh;
        private ToolStripButton toolDetail;
        private ToolStripMenuItem DetailToolStripMenuItem;
        private ToolStripMenuItem ToolStripMenuItemCustomerDetail;
        private ToolStripButton toolStripButtonCustomerDetai;
        private ToolStripMenuItem ToolStripMenuItemAuth;
        private ToolStripButton toolAuth;
        private ToolStripButton toolEnd;
        private DateTimePicker dateTimeEnd;
        private DateTimePicker dateTimeBegin;
        private Label label3;
        private Label label2;
		
        public MobileSendSmsListForm()
		{
			InitializeComponent();
			// Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
			System.IntPtr handle = this.dataGridView_MobileSendSms.Handle;
            
            // This must run after InitializeComponent, because it sets Visible on the toolbar
            // buttons and menu items created there.
            check_privi();

            try
            {
                // The configured begin date is parsed with the zh-cn culture. If parsing fails,
                // the picker keeps its default value.
                CultureInfo cultrue = CultureInfo.CreateSpecificCulture("zh-cn");
                // dateTimeEnd is not set here, so it keeps the picker's default, the current date
                // and time.
                dateTimeBegin.Value = DateTime.Parse(Config.CUSTOMER_SEARCH_BEGIN_DATE, cultrue, DateTimeStyles.None);
            }
            catch (Exception)
            {

            }
            
            // The first page is loaded when the form is built, after the privilege checks have
            // hidden any actions the user may not use.
            search();
		}

        /// <summary>
        /// Each action is shown both as a toolbar button and as a context-menu item. Both are
        /// hidden when the user lacks the matching privilege.
        /// </summary>
        void check_privi()
        {
            if (!cache.hasPrivi(303))
            {
                this.toolDelete.Visible = false;
                this.DeleteToolStripMenuItem.Visible = false;
            }

            if (!cache.hasPrivi(304))
            {
                this.toolDeleteMore.Visible = false;
                this.ToolBatDelete.Visible = false;
            }

            if (!cache.hasPrivi(305))
            {
                this.toolStripButtonCustomerDetai.Visible = false;
                this.ToolStripMenuItemCustomerDetail.Visible = false;
            }

            // DetailToolStripMenuItem_Click reads toolDetail.Visible as its privilege gate. That
            // makes this branch the only place in the form that blocks the detail view, including
            // the grid double-click.
            if (!cache.hasPrivi(306))
            {
                this.toolDetail.Visible = false;
                this.DetailToolStripMenuItem.Visible = false;
            }

            if (!cache.hasPrivi(510))
            {
                this.toolAuth.Visible = false;
                this.ToolStripMenuItemAuth.Visible = false;
            }
        }

        /// <summary>
        /// This reloads page p from the database using the keyword box and both date pickers.
        /// Callers set p beforehand and reset it to 0 for a new query.
        /// </summary>
        public void search()
        {
            // list is cleared rather than replaced, so it stays the same object that handlers
            // index and that is bound again below.
            if(list == null)
            {
                list = new List<MobileSendSmsInfo>();
            }
            else
            {
                list.Clear();
            }

            string keyword = searchBox.Text;
            // A blank or whitespace-only keyword is passed as null, so no keyword filter is
            // applied.
            if (keyword == null || keyword.Trim().Equals(""))
            {
                keyword = null;
            }

            // Both bounds are passed as yyyy-MM-dd text. The time of day in the pickers never
            // reaches the query.
            String begin_date = null;

            // If a picker cannot be read, its bound stays null and is passed as null to
            // searchCount and search.
            try
            {
                DateTime date = dateTimeBegin.Value;
                begin_date = date.ToString("yyyy-MM-dd");
            }
            catch (Exception)
            {

            };

            String end_date = null;

            try
            {
                DateTime date = dateTimeEnd.Value;
                end_date = date.ToString("yyyy-MM-dd");
            }
            catch (Exception)
            {

            };
            
            // The count uses the same three filters as the row query, so total_page matches the
            // pages db.search can return.
            int count = db.searchCount(keyword, begin_date,end_date);

            // Integer division plus one page for any remainder.
            total_page = count / ps;
            if (count % ps > 0)
            {
                // For example, 40 records give a remainder of 0, so total_page stays 2. 41 records
                // give 3.
                total_page ++ ;
            }

            // This keeps the page index inside the new page count after a search shrinks the
            // result. For example, 45 records at 20 per page give 3 pages, so p is at most 2. With
            // 0 records p becomes -1, and the method returns before querying rows.
            if (p > total_page - 1)
            {
                p = total_page - 1;
            }

            this.toolTotalCount.Text = "共:" + count + "条记录";
            // The label shows p + 1, so an empty result reads page 0 of 0.
            this.toolTotalPage.Text = "当前第" + (p + 1) + "页/共" + total_page + "页";

            // Unbinding first lets the grid rebuild its rows and columns from the refreshed list
            // below.
            dataGridView_MobileSendSms.DataSource = null;

            // On an empty result the grid stays unbound and list stays empty. The row handlers
            // then find no CurrentRow and return early.
            if (count == 0)
            {
                return;
            }

            // list, ps and p are passed so that db.search can fill list with the rows of the
            // current page. The loop below then works on those rows.
            db.search(keyword, begin_date, end_date, list, ps, p);

            // One CustomerDB instance is created per search and reused for every row.
            CustomerDB customerDB = new CustomerDB();

            foreach (MobileSendSmsInfo info in list)
            {
                // Status 0 is success and 2 is not yet sent. Any other value is shown as failed.
                // The same mapping is used in supply.
                if (info.send_status == 0)
                {
                    info.status_name = "成功";
                }
                else if (info.send_status == 2)
                {
                    info.status_name = "未发送";
                }
                else
                {
                    info.status_name = "失败";
                }

                if (info.is_auth == 1)
                {
                    info.auth_str = "是";
                }
                else
                {
                    info.auth_str = "否";
                }     
             
                if (info.customer_id > 0)
                {
                    // Customer names are looked up one row at a time, and only for rows linked to
                    // a customer.
                    info.customer_name = customerDB.getCustomerName(info.customer_id);
                }

                // Masking overwrites the phone fields on the list objects themselves, so every
                // later read of this row sees the masked value.
                if (!RunContext.getInstance().has_list_view_telephone_priv)
                {
                    info.org_telephone = Tools.encodeTel(info.org_telephone);
                    info.telephone = Tools.encodeTel(info.telephone);
                }

                // The sender's name comes from the shared cache by user_id rather than from the
                // database query.
                info.user_name = cache.getUserRealName(info.user_id);

                // has_back_word also drives the red text in DataBindingComplete. This string is
                // only its readable form for the filter result column.
                if (info.has_back_word == 1)
                {
                    info.has_back_describe = "含有";
                }
                else
                {
                    info.has_back_describe = "无";
                }
            }

            // Binding generates a column for each public property of MobileSendSmsInfo. The
            // lookups below find those columns by property name, so renaming a property breaks the
            // matching lookup.
            dataGridView_MobileSendSms.DataSource = list;
            // displayIndex counts the visible columns in order: user_name 0, content 1,
            // org_telephone 2, status_name 3, pdate 4, customer_name 5, auth_str 6, and
            // has_back_describe 7 when it is shown.
            int displayIndex = 0;

            // Hidden columns only change the view. Their values stay on the list objects that the
            // handlers read.
            dataGridView_MobileSendSms.Columns["sms_id"].Visible = false;

            dataGridView_MobileSendSms.Columns["user_id"].HeaderText = "user_id";
            dataGridView_MobileSendSms.Columns["user_id"].Visible = false;

            dataGridView_MobileSendSms.Columns["user_name"].HeaderText = "发送人";
            dataGridView_MobileSendSms.Columns["user_name"].DisplayIndex = displayIndex++;
            dataGridView_MobileSendSms.Columns["user_name"].Width = 55;

            dataGridView_MobileSendSms.Columns["content"].HeaderText = "短信内容";
            dataGridView_MobileSendSms.Columns["content"].Width = 270;
            dataGridView_MobileSendSms.Columns["content"].DisplayIndex = displayIndex++;
            
            // Only org_telephone is shown, but both phone fields were masked above when the user
            // lacks the telephone view privilege.
            dataGridView_MobileSendSms.Columns["org_telephone"].HeaderText = "电话号码";
            dataGridView_MobileSendSms.Columns["org_telephone"].DisplayIndex = displayIndex++;
            dataGridView_MobileSendSms.Columns["org_telephone"].Width = 70;

            dataGridView_MobileSendSms.Columns["telephone"].HeaderText = "telephone";
            dataGridView_MobileSendSms.Columns["telephone"].Visible = false;

            dataGridView_MobileSendSms.Columns["send_status"].HeaderText = "send_status";
            dataGridView_MobileSendSms.Columns["send_status"].Visible = false;

            dataGridView_MobileSendSms.Columns["status_name"].HeaderText = "状态";
            dataGridView_MobileSendSms.Columns["status_name"].Width = 50;
            dataGridView_MobileSendSms.Columns["status_name"].DisplayIndex = displayIndex++;

            dataGridView_MobileSendSms.Columns["pdate"].HeaderText = "发送时间";
            dataGridView_MobileSendSms.Columns["pdate"].Width = 120;
            dataGridView_MobileSendSms.Columns["pdate"].DisplayIndex = displayIndex++;

            dataGridView_MobileSendSms.Columns["bill_sn"].HeaderText = "bill_sn";
            dataGridView_MobileSendSms.Columns["bill_sn"].Visible = false;
            
            dataGridView_MobileSendSms.Columns["customer_id"].HeaderText = "customer_id";
            dataGridView_MobileSendSms.Columns["customer_id"].Visible = false;

            dataGridView_MobileSendSms.Columns["customer_name"].HeaderText = "客户名";
            dataGridView_MobileSendSms.Columns["customer_name"].DisplayIndex = displayIndex++;
            dataGridView_MobileSendSms.Columns["customer_name"].Width = 70;

            dataGridView_MobileSendSms.Columns["is_auth"].Visible = false;
            dataGridView_MobileSendSms.Columns["has_back_word"].Visible = false;

            dataGridView_MobileSendSms.Columns["auth_str"].HeaderText = "是否审核";
            dataGridView_MobileSendSms.Columns["auth_str"].Width = 65;
            dataGridView_MobileSendSms.Columns["auth_str"].DisplayIndex = displayIndex++;

            dataGridView_MobileSendSms.Columns["group_id"].Visible = false;
            dataGridView_MobileSendSms.Columns["group_name"].Visible = false;

            // The filter result column is shown only when stop-word checking is turned on in
            // Config. Otherwise it stays hidden.
            if (Config.IS_CHECK_MOBILE_SEND_SMS_HAS_STOP_WORD)
            {
                dataGridView_MobileSendSms.Columns["has_back_describe"].HeaderText = "过滤结果";
                dataGridView_MobileSendSms.Columns["has_back_describe"].Width = 65;
                dataGridView_MobileSendSms.Columns["has_back_describe"].DisplayIndex = displayIndex++;
            }
            else
            {
                dataGridView_MobileSendSms.Columns["has_back_describe"].Visible = false;
            }
        }

        void searchButton_Click(object sender, EventArgs e)
        {
            dataGridView_MobileSendSms.DataSource = null;
            // A new search always starts again from the first page.
            p = 0;
            search();
        }
        void toolNew_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the send form closes, so the refresh below runs only after
            // that.
            Form frmMobileSmsModify = new MobileSendSmsModifyForm();
            frmMobileSmsModify.Text = "发送手机短信";
            frmMobileSmsModify.ShowDialog();           

            // After the send dialog closes, the list is reloaded from the first page so a new
            // message appears.
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// This deletes the current row's message after a Yes answer, logs the outcome and reloads
        /// the same page. If the page is now past the end, search clamps p. For example, deleting
        /// the one row on page 3 of 41 records leaves 40 records and 2 pages, so p moves from 2 to
        /// 1.
        /// </summary>
        void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_MobileSendSms.CurrentRow;
            // There is no current row when the grid is unbound or empty.
            if (row == null)
            {
                return;
            }

            if (CrmMessageBox.Show("你确认要删除所选择的短信吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            int index = row.Index;
            // Grid rows are bound to list in order, so a row index is also an index into list for
            // the current page.
            MobileSendSmsInfo info = list[index];

            // The value returned by db.delete is passed to the log unchanged as the success flag.
            int success = db.delete(info.sms_id);

            LogUtils.deleteLog(success, "发送的短信", info.sms_id);
            dataGridView_MobileSendSms.DataSource = null;
            this.search();
        }

        void toolPrev_Click(object sender, EventArgs e)
        {
            // p stays in the range 0 to total_page - 1. With no records p is -1 and total_page is
            // 0, so neither the previous nor the next handler moves it.
            if (p > 0)
            {
                p--;
                dataGridView_MobileSendSms.DataSource = null;
                search();
            }
        }

        void toolNext_Click(object sender, EventArgs e)
        {
            if (p < total_page - 1)
            {
                p++;
                dataGridView_MobileSendSms.DataSource = null;
                search();
            }
        }

        /// <summary>
        /// This deletes every selected row of the current page after one confirmation. Each
        /// deletion is logged separately, and the page is reloaded once at the end.
        /// </summary>
        void ToolBatDelete_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selectRows = dataGridView_MobileSendSms.SelectedRows;

            if (selectRows == null)
            {
                return;
            }

            if (CrmMessageBox.Show("你确认要删除所选择的短信吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // Each row index is read from list before search rebinds the grid, so every index
            // still refers to the page that was on screen.
            for (int i = 0; i < selectRows.Count; i++)
            {
                DataGridViewRow row = selectRows[i];
                if (row == null)
                {
                    // A null row stops the loop. Rows already deleted stay deleted, and the grid
                    // is not reloaded.
                    return;
                }

                int index = row.Index;
                MobileSendSmsInfo info = list[index];

                int success = db.delete(info.sms_id);

                LogUtils.deleteLog(success, "发送的短信", info.sms_id);
            }

            dataGridView_MobileSendSms.DataSource = null;
            this.search();
        }

        /// <summary>
        /// Refreshing keeps the keyword and the dates but returns to the first page.
        /// </summary>
        void toolRefresh_Click(object sender, EventArgs e)
        {
            dataGridView_MobileSendSms.DataSource = null;
            p = 0;
            this.search();
        }

        void DetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Double-clicking the grid is also routed here. Checking the toolbar button's
            // visibility applies the detail privilege to that path too.
            if (!this.toolDetail.Visible)
            {
                return;
            }

            DataGridViewRow row = dataGridView_MobileSendSms.CurrentRow;
            if (row == null)
            {
                return;
            }

            int index = row.Index;
            MobileSendSmsInfo info = list[index];

            MobileSendSmsDetailForm detailForm = new MobileSendSmsDetailForm(info.sms_id);
            detailForm.ShowDialog();
        }

        /// <summary>
        /// Pressing Enter in the keyword box searches from the first page with the current filters,
        /// in the same way as the refresh button.
        /// </summary>
        void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                p = 0;
                this.toolRefresh_Click(null, null);
            }
        }
        /// <summary>
        /// Unlike the message detail, which uses ShowDialog, the customer detail form opens with
        /// Show and so does not block this form.
        /// </summary>
        void toolStripLabelCustomerDetai_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_MobileSendSms.CurrentRow;
            if (row == null)
            {
                return;
            }

            int index = row.Index;
            MobileSendSmsInfo info = list[index];

            if (info.customer_id > 0)
            {
                // The customer detail form takes a list of customer ids. Here it gets just this
                // one.
                List<int> listCustomers = new List<int>{info.customer_id};
                CustomerDetailForm2 detailForm = new CustomerDetailForm2(listCustomers, 0);

                detailForm.Text = "客户详情";
                detailForm.Show();
            }
            else
            {
                CrmMessageBox.Show("没有对应的客户？", "提醒窗口", MessageBoxButtons.OK);
            }
        }

        void dataGridView_MobileSendSms_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right-click on a cell moves the current row to that cell, so context-menu actions
            // work on the clicked row. A multi-row selection is left as it is, so a batch action
            // can use it.
            if (e.Button == MouseButtons.Right && e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                DataGridViewSelectedRowCollection selectRows = dataGridView_MobileSendSms.SelectedRows;
                // SelectedRows has more than one row only with a multi-row selection. Moving the
                // current cell would then replace that selection.
                if (selectRows.Count > 1)
                {
                    return;
                }

                dataGridView_MobileSendSms.CurrentCell = dataGridView_MobileSendSms[e.ColumnIndex, e.RowIndex];
            }
        }

        /// <summary>
        /// This rebuilds the status and approval display strings for one row after its fields
        /// change, using the same mapping as search.
        /// </summary>
        void supply(MobileSendSmsInfo info)
        {
            if (info.send_status == 0)
            {
                info.status_name = "成功";
            }
            else if (info.send_status == 2)
            {
                info.status_name = "未发送";
            }
            else
            {
                info.status_name = "失败";
            }

            if (info.is_auth == 1)
            {
                info.auth_str = "是";
            }
            else
            {
                info.auth_str = "否";
            }     
        }

        /// <summary>
        /// This approves one message and asks the server to send it over the shared client socket,
        /// then refreshes the row's display strings. It returns false when the send failed.
        /// </summary>
        bool send_sms(MobileSendSmsInfo info)
        {
            // send_sms uses its own database instance both to read the stored message and to
            // record the approval.
            MobileSendSmsDB sms_db = new MobileSendSmsDB();

            // 列表中的号码可能已加密，发送数据库中的号码
            MobileSendSmsInfo org_info = new MobileSendSmsInfo();
            sms_db.get(info.sms_id, org_info);

            EventHead eh = new EventHead();

            eh.command_id = CrmEvent.MOBILE_SMS_SEND_EVENT;
            eh.version_id = 3;
            eh.need_response = 1;
            string org_content = info.content;
            // The content is URL-encoded from code page 936 before the size is computed, so the
            // byte count matches what is written. The original text is kept in org_content and put
            // back after sending.
            info.content = HttpUtility.UrlEncode(info.content, Encoding.GetEncoding(936));

            // Size of the body after its length prefix: four 4-byte ints (sms_id, user_id and the
            // two string length fields), plus the UTF-8 bytes of the phone number and of the
            // already encoded content. For example, an 11-digit number and 30 bytes of encoded
            // content give 16 + 11 + 4 + 30 = 61.
            int content_size = 4 * 4 + Encoding.UTF8.GetBytes(org_info.telephone).Length + 4 + Encoding.UTF8.GetBytes(info.content).Length;
            // The extra 4 bytes are for the content_size int added first to the block, so
            // body_size is 65 in the example above.
            eh.body_size = (uint)(4 + content_size);
            MessageBlock block = new MessageBlock(eh.body_size);
            // The fields are written in the same order and with the same sizes that were summed
            // above, so the block is filled exactly to body_size.
            block.add(content_size);
            
            block.add(info.sms_id);
            block.add(info.user_id);
            block.addUtf8(org_info.telephone);
            block.addUtf8(info.content);

            // The socket comes from RunContext and is shared with the rest of the program. This
            // method neither opens nor closes it.
            Socket client = RunContext.getInstance().client;

            try
            {
                // The header is always sent as 20 bytes, followed by exactly body_size bytes of
                // body.
                NetTools.send(client, eh.toBytes(), 20);
                NetTools.send(client, block.toBytes(), (int)eh.body_size);
                // The approval is stored only once the message went out, so a failed one can be
                // approved again.
                sms_db.auth(info.sms_id);
                info.is_auth = 1;
            }
            catch (Exception)
            {
                // After a failed send the shared socket is reconnected and is_auth is left
                // unchanged. toolAuth_Click passes only rows whose is_auth is not 1, so false is
                // returned in that case.
                RunContext.getInstance().reconnect();
            }

            // Restoring the unencoded text keeps the grid showing readable content for this row.
            info.content = org_content;
            this.supply(info);
            return info.is_auth == 1;
        }

        /// <summary>
        /// This sends and approves each selected row that is not yet approved. The loop stops at
        /// the first failed send, and rows approved earlier in the loop stay approved.
        /// </summary>
        void toolAuth_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selectRows = dataGridView_MobileSendSms.SelectedRows;

            if (selectRows == null)
            {
                return;
            }

            for (int i = 0; i < selectRows.Count; i++)
            {
                DataGridViewRow row = selectRows[i];
                if (row == null)
                {
                    return;
                }

                int index = row.Index;
                MobileSendSmsInfo info = list[index];

                // Messages that are already approved are skipped, so they are not sent a second
                // time.
                if (info.is_auth == 1)
                {
                    continue;
                }

                if (!send_sms(info))
                {
                    CrmMessageBox.Show("与服务器的连接已断开，短信发送失败", "错误提示", MessageBoxButtons.OK);
                    break;
                }

                info.is_auth = 1;
                this.supply(info);

                // One log entry is written for each message that is actually sent. Skipped and
                // failed rows write none.
                LogUtils.addLog(0, "手机短信审核");
            }

            // The list objects were changed in place, so repainting is enough to show the new
            // status without querying again.
            dataGridView_MobileSendSms.Refresh();
        }
        
        void toolEnd_Click(object sender, EventArgs e)
        {
            // Nothing happens on a single page or an empty result.
            if (total_page > 1)
            {
                // For example, 45 records give 3 pages, so p becomes 2. search runs with that page
                // unchanged, because it is already inside the range.
                p = total_page - 1;
                this.search();
            }
        }   

        void dataGridView_MobileSendSms_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Row styles are applied by index, which relies on the grid rows matching the order of
            // list. Messages with stop words are shown in red, and rows alternate background
            // colours.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].has_back_word == 1)
                {
                    this.dataGridView_MobileSendSms.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                }

                if (i % 2 == 0)
                {
                    // Counting starts at 0, so the first, third and later odd-numbered rows are
                    // grey, and the rows between them are AliceBlue.
                    this.dataGridView_MobileSendSms.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                }
                else
                {
                    this.dataGridView_MobileSendSms.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }

        /// <summary>
        /// components owns the context menu created with it, so disposing it releases that menu
        /// together with the form.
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
        /// Each context-menu item shares its Click handler with a toolbar button, and the grid's
        /// double-click shares the detail handler. The grid is read-only with full-row selection,
        /// so SelectedRows and CurrentRow always refer to whole rows that map to entries in list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle rowsCellStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MobileSendSmsListForm));
            this.dataGridView_MobileSendSms = new DataGridView();
            this.contextMenuStrip_MobileSendSms = new ContextMenuStrip(this.components);
            this.DeleteToolStripMenuItem = new ToolStripMenuItem();
            this.ToolBatDelete = new ToolStripMenuItem();
            this.DetailToolStripMenuItem = new ToolStripMenuItem();
            this.ToolStripMenuItemCustomerDetail = new ToolStripMenuItem();
            this.ToolStripMenuItemAuth = new ToolStripMenuItem();
            this.toolStrip1 = new ToolStrip();
            this.toolTotalCount = new ToolStripLabel();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolTotalPage = new ToolStripLabel();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolDelete = new ToolStripButton();
            this.toolDeleteMore = new ToolStripButton();
            this.toolStripButtonCustomerDetai = new ToolStripButton();
            this.toolAuth = new ToolStripButton();
            this.toolDetail = new ToolStripButton();
            this.toolRefresh = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolPrev = new ToolStripButton();
            this.toolNext = new ToolStripButton();
            this.toolEnd = new ToolStripButton();
            this.panel1 = new Panel();
            this.dateTimeEnd = new DateTimePicker();
            this.dateTimeBegin = new DateTimePicker();
            this.label3 = new Label();
            this.label2 = new Label();
            this.searchButton = new Button();
            this.searchBox = new TextBox();
            this.label1 = new Label();
            this.panel2 = new Panel();
            ((ISupportInitialize)(this.dataGridView_MobileSendSms)).BeginInit();
            this.contextMenuStrip_MobileSendSms.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_MobileSendSms
            // 
            this.dataGridView_MobileSendSms.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dataGridView_MobileSendSms.BackgroundColor = Color.FromArgb(239, 239, 242);
            this.dataGridView_MobileSendSms.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.dataGridView_MobileSendSms.ColumnHeadersHeight = 27;
            this.dataGridView_MobileSendSms.ContextMenuStrip = this.contextMenuStrip_MobileSendSms;
            this.dataGridView_MobileSendSms.Dock = DockStyle.Fill;
            this.dataGridView_MobileSendSms.Location = new Point(0, 0);
            this.dataGridView_MobileSendSms.Name = "dataGridView_MobileSendSms";
            this.dataGridView_MobileSendSms.ReadOnly = true;
            this.dataGridView_MobileSendSms.RowHeadersWidth = 25;
            rowsCellStyle.Padding = new Padding(0, 2, 0, 2);
            rowsCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView_MobileSendSms.RowsDefaultCellStyle = rowsCellStyle;
            this.dataGridView_MobileSendSms.RowTemplate.Height = 23;
            this.dataGridView_MobileSendSms.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_MobileSendSms.Size = new Size(700, 249);
            this.dataGridView_MobileSendSms.TabIndex = 0;
            this.dataGridView_MobileSendSms.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dataGridView_MobileSendSms_CellMouseDown);
            this.dataGridView_MobileSendSms.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dataGridView_MobileSendSms_DataBindingComplete);
            this.dataGridView_MobileSendSms.DoubleClick += new EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // contextMenuStrip_MobileSendSms
            // 
            this.contextMenuStrip_MobileSendSms.Items.AddRange(new ToolStripItem[] {
                this.DeleteToolStripMenuItem,
                this.ToolBatDelete,
                this.DetailToolStripMenuItem,
                this.ToolStripMenuItemCustomerDetail,
                this.ToolStripMenuItemAuth});
            this.contextMenuStrip_MobileSendSms.Name = "contextMenuStrip_MobileSendSms";
            this.contextMenuStrip_MobileSendSms.Size = new Size(125, 114);
            // 
            // DeleteToolStripMenuItem
            // 
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.Size = new Size(124, 22);
            this.DeleteToolStripMenuItem.Text = "删除";
            this.DeleteToolStripMenuItem.Click += new EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // ToolBatDelete
            // 
            this.ToolBatDelete.Name = "ToolBatDelete";
            this.ToolBatDelete.Size = new Size(124, 22);
            this.ToolBatDelete.Text = "批量删除";
            this.ToolBatDelete.Click += new EventHandler(this.ToolBatDelete_Click);
            // 
            // DetailToolStripMenuItem
            // 
            this.DetailToolStripMenuItem.Name = "DetailToolStripMenuItem";
            this.DetailToolStripMenuItem.Size = new Size(124, 22);
            this.DetailToolStripMenuItem.Text = "短信详情";
            this.DetailToolStripMenuItem.Click += new EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // ToolStripMenuItemCustomerDetail
            // 
            this.ToolStripMenuItemCustomerDetail.Name = "ToolStripMenuItemCustomerDetail";
            this.ToolStripMenuItemCustomerDetail.Size = new Size(124, 22);
            this.ToolStripMenuItemCustomerDetail.Text = "客户详情";
            this.ToolStripMenuItemCustomerDetail.Click += new EventHandler(this.toolStripLabelCustomerDetai_Click);
            // 
            // ToolStripMenuItemAuth
            // 
            this.ToolStripMenuItemAuth.Name = "ToolStripMenuItemAuth";
            this.ToolStripMenuItemAuth.Size = new Size(124, 22);
            this.ToolStripMenuItemAuth.Text = "审核";
            this.ToolStripMenuItemAuth.Click += new EventHandler(this.toolAuth_Click);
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
                this.toolDelete,
                this.toolDeleteMore,
                this.toolStripButtonCustomerDetai,
                this.toolAuth,
                this.toolDetail,
                this.toolRefresh,
                this.toolStripSeparator1,
                this.toolPrev,
                this.toolNext,
                this.toolEnd});
            this.toolStrip1.Location = new Point(0, 308);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new Padding(4, 0, 1, 0);
            this.toolStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new Size(700, 25);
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
            // toolDelete
            // 
            this.toolDelete.Name = "toolDelete";
            this.toolDelete.Size = new Size(36, 22);
            this.toolDelete.Text = "删除";
            this.toolDelete.Click += new EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // toolDeleteMore
            // 
            this.toolDeleteMore.Name = "toolDeleteMore";
            this.toolDeleteMore.Size = new Size(60, 22);
            this.toolDeleteMore.Text = "批量删除";
            this.toolDeleteMore.Click += new EventHandler(this.ToolBatDelete_Click);
            // 
            // toolStripButtonCustomerDetai
            // 
            this.toolStripButtonCustomerDetai.Name = "toolStripButtonCustomerDetai";
            this.toolStripButtonCustomerDetai.Size = new Size(60, 22);
            this.toolStripButtonCustomerDetai.Text = "客户详情";
            this.toolStripButtonCustomerDetai.Click += new EventHandler(this.toolStripLabelCustomerDetai_Click);
            // 
            // toolAuth
            // 
            this.toolAuth.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolAuth.Image = ((Image)(resources.GetObject("toolAuth.Image")));
            this.toolAuth.ImageTransparentColor = Color.Magenta;
            this.toolAuth.Name = "toolAuth";
            this.toolAuth.Size = new Size(36, 22);
            this.toolAuth.Text = "审核";
            this.toolAuth.Click += new EventHandler(this.toolAuth_Click);
            // 
            // toolDetail
            // 
            this.toolDetail.Name = "toolDetail";
            this.toolDetail.Size = new Size(60, 22);
            this.toolDetail.Text = "短信详情";
            this.toolDetail.Click += new EventHandler(this.DetailToolStripMenuItem_Click);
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
            this.panel1.Controls.Add(this.dateTimeEnd);
            this.panel1.Controls.Add(this.dateTimeBegin);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.searchButton);
            this.panel1.Controls.Add(this.searchBox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(700, 59);
            this.panel1.TabIndex = 3;
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.Format = DateTimePickerFormat.Short;
            this.dateTimeEnd.Location = new Point(443, 20);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new Size(90, 21);
            this.dateTimeEnd.TabIndex = 3;
            // 
            // dateTimeBegin
            // 
            this.dateTimeBegin.CustomFormat = "yyyy-MM-dd";
            this.dateTimeBegin.Format = DateTimePickerFormat.Custom;
            this.dateTimeBegin.Location = new Point(314, 20);
            this.dateTimeBegin.Name = "dateTimeBegin";
            this.dateTimeBegin.Size = new Size(90, 21);
            this.dateTimeBegin.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(418, 24);
            this.label3.Name = "label3";
            this.label3.Size = new Size(29, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "到：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(252, 24);
            this.label2.Name = "label2";
            this.label2.Size = new Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "发送时间：";
            // 
            // searchButton
            // 
            this.searchButton.BackColor = Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = FlatStyle.Popup;
            this.searchButton.ForeColor = Color.White;
            this.searchButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.searchButton.Location = new Point(544, 19);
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
            this.searchBox.Location = new Point(102, 20);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new Size(140, 21);
            this.searchBox.TabIndex = 1;
            this.searchBox.WordWrap = false;
            this.searchBox.KeyDown += new KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "短信关键词：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView_MobileSendSms);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 59);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(700, 249);
            this.panel2.TabIndex = 4;
            // 
            // MobileSendSmsListForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.ClientSize = new Size(700, 333);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MobileSendSmsListForm";
            this.Text = "MobileSendSms List";
            ((ISupportInitialize)(this.dataGridView_MobileSendSms)).EndInit();
            this.contextMenuStrip_MobileSendSms.ResumeLayout(false);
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
