/*
 * Shows a paged, filterable list of sent mobile text messages for the current group and its child
 * groups, with actions for delete, detail, customer detail and approval. The constructor sets the
 * paging state, then check_privi hides actions and collects group ids, init fills the sender list,
 * and search runs the first query. search fetches a count and then one page into the shared list,
 * fills display fields, binds the grid and sets up its columns. Every row handler maps the grid
 * row index straight into list, so grid rows and list items must stay in the same order. Approval
 * sends each unapproved selected message over the shared server socket and updates the bound items
 * in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Web;
using System.Globalization;

using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using com.solvetec.crm.net;
using com.solvetec.crm.cache;

namespace SampleDocking
{
    public partial class MobileSendSmsGroupListForm : Form
    {
        /// <summary>
        /// Page size, zero-based current page and page count; search recomputes total_page and
        /// clamps p against it.
        /// </summary>
        private int ps;
        private int p;
        private int total_page;

        
        /// <summary>
        /// Holds the current page's items and is bound as the grid's DataSource; search clears and
        /// refills it instead of replacing it, and handlers read it by grid row index.
        /// </summary>
        private List<MobileSendSmsInfo> list = null;
        private MobileSendSmsDB db = new MobileSendSmsDB();



        /// <summary>
        /// Group ids for every query, filled once by check_privi with the user's own group first
        /// and then its children.
        /// </summary>
        List<int> child_group_list = new List<int>();

        CommonDataCache cache = CommonDataCache.getInstance();


        public MobileSendSmsGroupListForm()
        {
            // With 20 rows a page, 45 matching records give 3 pages.
            ps = 20;
            p = 0;
            total_page = 0;

            
            // The controls must exist before the handle, privilege and init steps below touch
            // them.
            InitializeComponent();
            // Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridView_MobileSendSms.Handle;
            // check_privi must run before search because it fills child_group_list, which every
            // query uses.
            check_privi();
            init();

            try{
                // The configured begin date is parsed with the zh-cn culture; if parsing fails,
                // the picker keeps the value it already has.
                CultureInfo ci = CultureInfo.CreateSpecificCulture("zh-cn");
                dateTimeBegin.Value = DateTime.Parse(Config.CUSTOMER_SEARCH_BEGIN_DATE, ci, DateTimeStyles.None);
            } catch(Exception){
            }

            // The first query runs here, so the form opens already showing page one.
            search();
        }

        /// <summary>
        /// The sender drop-down starts with a placeholder entry whose user_id is -1, followed by
        /// the users of the current group; this local list is separate from the field of the same
        /// name.
        /// </summary>
        private void init()
        {
            List<UserInfoInfo> list = new List<UserInfoInfo>();
            UserInfoInfo ui = new UserInfoInfo();
            ui.user_id = -1;
            ui.real_name = "-用户-";
            list.Add(ui);

            list.AddRange(cache.getUserListByGroup(RunContext.getInstance().group.group_id));
            comboBoxUserId.DataSource = list;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";
        }

        private void check_privi()
        {

            // Each privilege check hides both the toolbar button and its context-menu twin,
            // because the two are wired to the same handler.
            if (!cache.hasPrivi(1193))
            {
                toolDelete.Visible = false;
                DeleteToolStripMenuItem.Visible = false;
            }
            if (!cache.hasPrivi(1194))
            {
                toolDeleteMore.Visible = false;
                ToolBatDelete.Visible = false;
            }

            if (!cache.hasPrivi(1189))
            {
                toolStripButtonCustomerDetai.Visible = false;
                ToolStripMenuItemCustomerDetail.Visible = false;
            }
            if (!cache.hasPrivi(1196))
            {
                toolDetail.Visible = false;
                DetailToolStripMenuItem.Visible = false;
            }
            if (!cache.hasPrivi(1195))
            {
                toolAuth.Visible = false;
                ToolStripMenuItemAuth.Visible = false;
            }

            // The own group goes in first, then getChildGroupList appends the child groups to the
            // same list.
            child_group_list.Add(RunContext.getInstance().group.group_id);
            cache.getChildGroupList(RunContext.getInstance().group.group_id, child_group_list);
        }

        /// <summary>
        /// Runs the count query first and the page query only when the count is above zero, so an
        /// empty result leaves the grid unbound.
        /// </summary>
        public void search()
        {
            if (list == null)
            {
                list = new List<MobileSendSmsInfo>();
            }
            else
            {
                list.Clear();
            }


            string search_str = searchBox.Text;
            // Blank or whitespace-only text is passed as null instead of the raw text.
            if (search_str == null || search_str.Trim().Equals(""))
            {
                search_str = null;
            }

            string begin_date = null;
            try
            {
                begin_date = dateTimeBegin.Value.ToString("yyyy-MM-dd");
            }
            catch (Exception) { }


            string end_date = null;
            try
            {
                end_date = dateTimeEnd.Value.ToString("yyyy-MM-dd");
            }
            catch (Exception) { }

            // Stays 0 only if the conversion throws; the placeholder entry gives -1.
            int user_id = 0;
            try
            {
                user_id = Convert.ToInt32(comboBoxUserId.SelectedValue);
            }
            catch (Exception) { }
            string customer_name = textBoxCustomerName.Text;
            string telephone = textBoxTelephone.Text;
            // A number is rejected only when all four hold: it is numeric, the user lacks
            // privilege 1306, it is shorter than the configured length, and its kind is invalid.
            // Rejection returns before any query runs.
            if (Tools.IsNumber(textBoxTelephone.Text) && !cache.hasPrivi(1306)
                && textBoxTelephone.Text.Length < Config.TELEPHONE_SEARCH_LOWER_LEGNTH &&
                Tools.getTelephoneKind(textBoxTelephone.Text) == TelephoneKind.INVALID)
            {
                CrmMessageBox.Show("输入的电话号码非法", "提醒窗口", MessageBoxButtons.OK);
                return;
            }


            int total_count = db.searchCount(search_str, child_group_list, user_id, customer_name, telephone, begin_date, end_date);

            // Ceiling division: 45 records with ps 20 give 45/20 = 2, and the remainder 5 adds
            // one, so 3 pages.
            total_page = total_count / ps;
            if (total_count % ps > 0)
            {
                total_page++;
            }
            // Keeps p inside the new page range; if deletes shrink 3 pages to 2 while on page
            // index 2, p becomes 1.
            if (p > total_page - 1)
            {
                p = total_page - 1;
            }
            toolTotalCount.Text = "共:" + total_count + "条记录";
            toolTotalPage.Text = "当前第" + (p + 1) + "页/共" + total_page + "页";

            // The grid is unbound before refilling, so it never shows a list that is being
            // changed.
            dataGridView_MobileSendSms.DataSource = null;
            if (total_count == 0)
            {
                return;
            }
            db.search(search_str, child_group_list, user_id, customer_name, telephone, begin_date, end_date, list, ps, p);
            foreach (MobileSendSmsInfo info in list)
            {
                // Status text: 0 is success, 2 is not sent, and any other value is failure.
                if (info.send_status == 0)
                {
                    info.status_name = "成功";
                }
                else if(info.send_status == 2)
                {
                    info.status_name = "未发送";
                }
                else{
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
                
                // Without the view-telephone privilege, both numbers are masked in the list items
                // themselves, which is why send_sms reloads the number from the database.
                if (!RunContext.getInstance().has_view_telephone_priv)
                {
                    info.org_telephone = Tools.encodeTel(info.org_telephone);
                    info.telephone = Tools.encodeTel(info.telephone);
                }

                info.user_name = cache.getUserRealName(info.user_id);
                if (info.has_back_word == 1)
                {
                    info.has_back_describe = "含有";
                }
                else
                {
                    info.has_back_describe = "无";
                }
            }
            // Columns exist only after binding, so the column setup must follow this line; ii
            // gives visible columns consecutive display positions.
            dataGridView_MobileSendSms.DataSource = list;
            int ii = 0;

            this.dataGridView_MobileSendSms.Columns["sms_id"].Visible = false;
            this.dataGridView_MobileSendSms.Columns["user_id"].HeaderText = "user_id";
            this.dataGridView_MobileSendSms.Columns["user_id"].Visible = false;
            this.dataGridView_MobileSendSms.Columns["user_name"].HeaderText = "发送人";
            this.dataGridView_MobileSendSms.Columns["user_name"].DisplayIndex = ii++;
            this.dataGridView_MobileSendSms.Columns["user_name"].Width = 55;
            this.dataGridView_MobileSendSms.Columns["content"].HeaderText = "短信内容";
            this.dataGridView_MobileSendSms.Columns["content"].Width = 270;
            this.dataGridView_MobileSendSms.Columns["content"].DisplayIndex = ii++;
            this.dataGridView_MobileSendSms.Columns["org_telephone"].HeaderText = "电话号码";
            this.dataGridView_MobileSendSms.Columns["org_telephone"].DisplayIndex = ii++;
            this.dataGridView_MobileSendSms.Columns["org_telephone"].Width = 70;
            this.dataGridView_MobileSendSms.Columns["telephone"].HeaderText = "telephone";
            this.dataGridView_MobileSendSms.Columns["telephone"].Visible = false;
            this.dataGridView_MobileSendSms.Columns["send_status"].HeaderText = "send_status";
            this.dataGridView_MobileSendSms.Columns["send_status"].Visible = false;
            this.dataGridView_MobileSendSms.Columns["status_name"].HeaderText = "状态";
            this.dataGridView_MobileSendSms.Columns["status_name"].Width = 50;
            this.dataGridView_MobileSendSms.Columns["status_name"].DisplayIndex = ii++;
            this.dataGridView_MobileSendSms.Columns["pdate"].HeaderText = "发送时间";
            this.dataGridView_MobileSendSms.Columns["pdate"].Width = 120;
            this.dataGridView_MobileSendSms.Columns["pdate"].DisplayIndex = ii++;
            this.dataGridView_MobileSendSms.Columns["bill_sn"].HeaderText = "bill_sn";
            this.dataGridView_MobileSendSms.Columns["bill_sn"].Visible = false;
            this.dataGridView_MobileSendSms.Columns["customer_id"].HeaderText = "customer_id";
            this.dataGridView_MobileSendSms.Columns["customer_id"].Visible = false;
            this.dataGridView_MobileSendSms.Columns["customer_name"].HeaderText = "客户名";
            this.dataGridView_MobileSendSms.Columns["customer_name"].DisplayIndex = ii++;
            this.dataGridView_MobileSendSms.Columns["customer_name"].Width = 70;
            this.dataGridView_MobileSendSms.Columns["is_auth"].Visible = false;
            this.dataGridView_MobileSendSms.Columns["has_back_word"].Visible = false;
            this.dataGridView_MobileSendSms.Columns["auth_str"].HeaderText = "是否审核";
            this.dataGridView_MobileSendSms.Columns["auth_str"].Width = 65;
            this.dataGridView_MobileSendSms.Columns["auth_str"].DisplayIndex = ii++;

            // The filter-result column is shown only when the config flag turns stop-word checking
            // on.
            if (Config.IS_CHECK_MOBILE_SEND_SMS_HAS_STOP_WORD)
            {
                this.dataGridView_MobileSendSms.Columns["has_back_describe"].HeaderText = "过滤结果";
                this.dataGridView_MobileSendSms.Columns["has_back_describe"].Width = 65;
                this.dataGridView_MobileSendSms.Columns["has_back_describe"].DisplayIndex = ii++;
            }
            else
            {
                this.dataGridView_MobileSendSms.Columns["has_back_describe"].Visible = false;
            }
            this.dataGridView_MobileSendSms.Columns["group_id"].Visible = false;
            this.dataGridView_MobileSendSms.Columns["group_name"].Visible = false;
        }

        /// <summary>
        /// A new search always starts from the first page.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            dataGridView_MobileSendSms.DataSource = null;
            p = 0;
            search();
        }

        private void toolNew_Click(object sender, EventArgs e)
        {
            // Opens the send form modally, then refreshes back to the first page once it closes.
            Form f = new MobileSendSmsModifyForm();
            f.Text = "发送手机短信";
            f.ShowDialog();
            toolRefresh_Click(null, null);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Acts on the current row only; its index is used directly as an index into list.
            DataGridViewRow dvr = dataGridView_MobileSendSms.CurrentRow;
            if (dvr == null)
            {
                return;
            }
            if (CrmMessageBox.Show("你确认要删除所选择的短信吗？", "删除确认", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }
            int rowIndex = dvr.Index;
            MobileSendSmsInfo info = list[rowIndex];
            int re = db.delete(info.sms_id);
            // The delete result re is passed to the log along with the message id.
            LogUtils.deleteLog(re, "发送的短信", info.sms_id);
            dataGridView_MobileSendSms.DataSource = null;
            search();
        }
        private void toolPrev_Click(object sender, EventArgs e)
        {
            // Does nothing on the first page.
            if (p > 0)
            {
                p--;
                dataGridView_MobileSendSms.DataSource = null;
                search();
            }
        }

        private void toolNext_Click(object sender, EventArgs e)
        {
            // Does nothing on the last page; with 3 pages, p can reach 2 at most.
            if (p < total_page - 1)
            {
                p++;
                dataGridView_MobileSendSms.DataSource = null;
                search();
            }
        }
        private void ToolBatDelete_Click(object sender, EventArgs e)
        {
            // Deletes every selected row one by one and reloads only once at the end, so the row
            // indices stay valid against list during the loop.
            DataGridViewSelectedRowCollection dvdc = dataGridView_MobileSendSms.SelectedRows;
            if (dvdc == null)
            {
                return;
            }
            if (CrmMessageBox.Show("你确认要删除所选择的短信吗？", "删除确认", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            for (int i = 0; i < dvdc.Count; i++)
            {
                DataGridViewRow dvr = dvdc[i];
                if (dvr == null)
                {
                    // A null row ends the loop without the reload below.
                    return;
                }
                int rowIndex = dvr.Index;
                MobileSendSmsInfo info = list[rowIndex];
                int re = db.delete(info.sms_id);
                LogUtils.deleteLog(re, "发送的短信", info.sms_id);
            }
            dataGridView_MobileSendSms.DataSource = null;
            search();
        }
        private void toolRefresh_Click(object sender, EventArgs e)
        {
            // Refresh also resets to the first page, unlike paging.
            dataGridView_MobileSendSms.DataSource = null;
            p = 0;
            search();
        }

        private void DetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The grid's double-click is wired here as well, so hiding the detail button also
            // blocks opening details by double-click.
            if (!toolDetail.Visible)
            {
                return;
            }
            DataGridViewRow dvr = dataGridView_MobileSendSms.CurrentRow;
            if (dvr == null)
            {
                return;
            }
            int rowIndex = dvr.Index;
            MobileSendSmsInfo info = list[rowIndex];
            Form f = new MobileSendSmsDetailForm(info.sms_id);
            f.ShowDialog();
        }

        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in any of the three filter text boxes runs a fresh search from page one.
            if (e.KeyCode == Keys.Enter)
            {
                p = 0;
                toolRefresh_Click(null, null);
            }
        }

        private void toolStripLabelCustomerDetai_Click(object sender, EventArgs e)
        {
            DataGridViewRow dvr = dataGridView_MobileSendSms.CurrentRow;
            if (dvr == null)
            {
                return;
            }
            int rowIndex = dvr.Index;
            MobileSendSmsInfo info = list[rowIndex];
            // Only a positive customer_id opens the non-modal customer form; otherwise the user is
            // told there is no matching customer.
            if (info.customer_id > 0)
            {
                Form f = new CustomerDetailForm2(info.customer_id);
                f.Text = "客户详情";
                f.Show();
            }
            else
            {
                CrmMessageBox.Show("没有对应的客户！", "提醒窗口", MessageBoxButtons.OK);
            }
        }

        private void dataGridView_MobileSendSms_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right-click on a cell moves the current cell to that row, so the context menu acts
            // on the clicked row. When more than one row is selected, the selection is left alone
            // for the batch actions.
            if (e.Button == MouseButtons.Right && e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                DataGridViewSelectedRowCollection dvr = dataGridView_MobileSendSms.SelectedRows;
                if (dvr.Count > 1)
                {
                    return;
                }
                dataGridView_MobileSendSms.CurrentCell = dataGridView_MobileSendSms[e.ColumnIndex, e.RowIndex];

            }
        }

        /// <summary>
        /// Recomputes only the status and approval text for one item after approval; masking, user
        /// name and filter text are left as they are.
        /// </summary>
        private void supply(MobileSendSmsInfo info)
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
        /// Approves one message and asks the server to send it; false when the send failed. This
        /// uses its own MobileSendSmsDB instance rather than the form's field.
        /// </summary>
        private bool send_sms(MobileSendSmsInfo info)
        {
            MobileSendSmsDB db = new MobileSendSmsDB();

            // 列表中的号码可能已加密，发送数据库中的号码
            MobileSendSmsInfo org_info = new MobileSendSmsInfo();
            db.get(info.sms_id, org_info);

            EventHead eh = new EventHead();
            eh.command_id = CrmEvent.MOBILE_SMS_SEND_EVENT;
            eh.version_id = 3;
            eh.need_response = 1;
            string org_content = info.content;
            // The content is URL-encoded with code page 936 before the body is sized, and the
            // original text is restored after sending.
            info.content = HttpUtility.UrlEncode(info.content, Encoding.GetEncoding(936));
            // For example, an 11-byte number and 30 bytes of encoded content give 16 + 11 + 4 + 30
            // = 61, and the header then announces 65.
            int body_size = 16 + Encoding.UTF8.GetBytes(org_info.telephone).Length + 4 + Encoding.UTF8.GetBytes(info.content).Length;
            eh.body_size = (uint)(4 + body_size);

            MessageBlock mb = new MessageBlock(eh.body_size);
            mb.add(body_size);
            mb.add(info.sms_id);
            mb.add(info.user_id);
            mb.addUtf8(org_info.telephone);
            mb.addUtf8(info.content);
            System.Net.Sockets.Socket client = RunContext.getInstance().client;
            try
            {
                // The 20-byte header goes first, then the body with the length the header
                // announced.
                NetTools.send(client, eh.toBytes(), 20);
                NetTools.send(client, mb.toBytes(), (int)eh.body_size);
                // Only a message that went out is stored as approved, so a failed one can be
                // approved again.
                db.auth(info.sms_id);
                info.is_auth = 1;
            }
            catch (Exception)
            {
                // A send failure triggers a reconnect, and the caller tells the user.
                RunContext.getInstance().reconnect();
            }

            // Restoring the content keeps the bound grid showing the readable text; supply then
            // updates the status fields.
            info.content = org_content;
            supply(info);
            return info.is_auth == 1;
        }

        private void toolAuth_Click(object sender, EventArgs e)
        {
            // Approves each selected message that is not yet approved; any already approved are
            // skipped.
            DataGridViewSelectedRowCollection dvdc = dataGridView_MobileSendSms.SelectedRows;
            if (dvdc == null)
            {
                return;
            }
            for (int i = 0; i < dvdc.Count; i++)
            {
                DataGridViewRow dvr = dvdc[i];
                if (dvr == null)
                {
                    return;
                }
                int rowIndex = dvr.Index;
                MobileSendSmsInfo info = list[rowIndex];
                if (info.is_auth != 1)
                {
                    // Stops at the first failed send; rows approved before it stay approved.
                    if (!send_sms(info))
                    {
                        CrmMessageBox.Show("与服务器的连接已断开，短信发送失败", "错误提示", MessageBoxButtons.OK);
                        break;
                    }
                    info.is_auth = 1;
                    supply(info);
                    LogUtils.addLog(0, "手机短信审核");
                }
            }
            // The items were changed in place without rebinding, so a repaint is enough to show
            // the new approval text.
            dataGridView_MobileSendSms.Refresh();
        }

        private void toolEnd_Click(object sender, EventArgs e)
        {
            // Jumps to the last page only when there is more than one page; with 3 pages, p
            // becomes 2.
            if (total_page > 1)
            {
                p = total_page - 1;
                search();
            }
        }

        /// <summary>
        /// Runs after each bind and walks list by index, which assumes grid row i shows list[i].
        /// Rows with a back word get red text, and backgrounds alternate between gray on even rows
        /// and light blue on odd rows.
        /// </summary>
        private void dataGridView_MobileSendSms_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].has_back_word == 1)
                {
                    dataGridView_MobileSendSms.Rows[i].DefaultCellStyle.ForeColor = Color.Red;

                }
                if (i % 2 == 0)
                {
                    dataGridView_MobileSendSms.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                }
                else
                {
                    dataGridView_MobileSendSms.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }
    }
}
