/*
 * Shows the logged-in user's received text messages in a paged grid with a keyword search, and
 * lets the user send, delete, view, reply, open or create a customer, and call the sender back.
 * search() does most of the work: it counts the matches, clamps the page index p, reloads one page
 * into the shared list, fills in customer names, masks telephones for users without the view
 * privilege, binds the list and sets up the columns. Every handler that changes data or paging
 * adjusts p and calls search() again. Row handlers use the grid row index directly as an index
 * into list, so list must stay in the same order as the bound rows. The dial handler builds a dial
 * command and writes it to the shared client socket.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using com.solvetec.crm.util;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.cache;
using com.solvetec.crm.net;
using System.Collections.Generic;

namespace SampleDocking
{
	public partial class MobileMyRecvSmsListForm: Form
	{
        private int ps = 20;                //每页显示的记录数
        /// <summary>
        /// Zero-based; the page label shows p + 1.
        /// </summary>
        private int p = 0;                  //当前所在页码数
        private int total_page = 0;         //总页数
        /// <summary>
        /// Filled by db.search and bound as the grid's DataSource; a row's Index is also its
        /// position in this list.
        /// </summary>
        private List<MobileRecvSmsInfo> list;
        private MobileRecvSmsDB db = new MobileRecvSmsDB();

        //公用数据模块
        private CommonDataCache cache = CommonDataCache.getInstance();

		/// <summary>
		/// Privileges are applied before the first search, so hidden actions are already gone when
		/// the grid first shows data.
		/// </summary>
		public MobileMyRecvSmsListForm()
		{
            InitializeComponent();
            // Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridView_MobileRecvSms.Handle;

            //判断权限
            check_privi();

            search();
		}

        /// <summary>
        /// Each privilege code hides a toolbar button together with its matching context-menu item,
        /// so both ways into an action stay in step. Hiding toolDetail also blocks double-click,
        /// because DetailToolStripMenuItem_Click returns early when that button is invisible.
        /// </summary>
        private void check_privi()
        {
            if (!cache.hasPrivi(278))
            {
                this.toolNew.Visible = false;
                this.AddToolStripMenuItem.Visible = false;
            }
            if (!cache.hasPrivi(279))
            {
                this.toolDelete.Visible = false;
                this.DeleteToolStripMenuItem.Visible = false;
            }

            if (!cache.hasPrivi(280))
            {
                this.toolDeleteMore.Visible = false;
                this.ToolBatDelete.Visible = false;
            }

            if (!cache.hasPrivi(281))
            {
                toolStripButtonReturn.Visible = false;
                ToolStripMenuItemReturn.Visible = false;                
            }

            if (!cache.hasPrivi(282))
            {
                toolStripButtonCustomerDetail.Visible = false;
                ToolStripMenuItemCustomerDetail.Visible = false;                
            }

            if (!cache.hasPrivi(283))
            {
                this.toolDetail.Visible = false;
                this.DetailToolStripMenuItem.Visible = false;
            }

            if (!cache.hasPrivi(1423))
            {
                toolDial.Visible = false;
                ToolStripMenuItemDial.Visible = false;                
            }
        }

        public void search()
        {
            // The same list object is reused across searches and emptied before each reload.
            if (list == null)
            {
                list = new List<MobileRecvSmsInfo>();
            }
            else
            {
                list.Clear();
            }

            // A blank or whitespace-only entry is passed on as null rather than as an empty
            // keyword.
            string keywords = this.searchBox.Text;
            if (keywords == null || keywords.Trim().Equals(""))
            {
                keywords = null;
            }

            // A digits-only entry is refused for users without privilege 1306 when it is shorter
            // than Config.TELEPHONE_SEARCH_LOWER_LEGNTH and getTelephoneKind classifies it as
            // LOCAL_TELEPHONE. These checks read the raw text, not the trimmed keyword.
            if (Tools.IsNumber(this.searchBox.Text))
            {
                if (!this.cache.hasPrivi(1306))
                {
                    if (this.searchBox.Text.Length < Config.TELEPHONE_SEARCH_LOWER_LEGNTH)
                    {
                        if (Tools.getTelephoneKind(this.searchBox.Text) == TelephoneKind.LOCAL_TELEPHONE)
                        {
                            CrmMessageBox.Show("输入的电话号码非法", "提醒窗口", MessageBoxButtons.OK);
                            // list is already cleared, so the grid must not stay bound to it
                            this.dataGridView_MobileRecvSms.DataSource = null;
                            return;
                        }
                    }
                }
            }

            // Ceiling division gives the page count: 45 matches with ps = 20 gives 45 / 20 = 2
            // plus 1 for the remainder of 5, so 3 pages, while exactly 40 gives 2 pages.
            int count = db.searchCount(RunContext.getInstance().user.user_id, keywords);
            total_page = count / ps;
            if (count % ps > 0)
            {
                total_page++;
            }
            // Pulls p back when the page no longer exists, for example after the only row on the
            // last page was deleted. With 0 matches total_page is 0, so p becomes -1 and the label
            // reads page 0 of 0.
            if (p > total_page - 1)
            {
                p = total_page - 1;
            }

            toolTotalCount.Text = "共:" + count + "条记录";
            toolTotalPage.Text = "当前第" + (p + 1) + "页/共" + total_page + "页";

            // The grid is unbound before the list is refilled. When there are no matches it stays
            // unbound and therefore empty.
            this.dataGridView_MobileRecvSms.DataSource = null;

            if (count == 0)
            {
                return;
            }

            // Loads page p of size ps for the current user into list.
            db.search(RunContext.getInstance().user.user_id, keywords, list, ps, p);

            CustomerDB customerDB = new CustomerDB();               

                StringBuilder content = null;
                List<string> alSplit = null;
                // Customer lookup runs before masking, because masking rewrites telephone and the
                // lookup by telephone needs the stored number. A zero customer_id is resolved by
                // telephone, and only a positive id gets a name.
                foreach (MobileRecvSmsInfo item in list)
                {
                    if (item.customer_id == 0)
                    {
                        item.customer_id = customerDB.getCustomerIDByTelephone(item.telephone);
                    }

                    if (item.customer_id > 0)
                    {
                        item.customer_name = customerDB.getCustomerName(item.customer_id);
                    }

                if (!RunContext.getInstance().has_list_view_telephone_priv)
                {
                    item.org_telephone = Tools.encodeTel(item.org_telephone);
                    item.telephone = Tools.encodeTel(item.telephone);
                }

                    //对短信内容进行加密
                    if (RunContext.getInstance().has_list_view_telephone_priv == false)
                    {
                        item.org_telephone = Tools.encodeTel(item.org_telephone);
                        item.telephone = Tools.encodeTel(item.telephone);
                        content = new StringBuilder();
                        alSplit = Tools.foundTelephoneAndTele(item.content, content);
                        // Content is replaced only when foundTelephoneAndTele reports at least one
                        // match; otherwise the original text is kept.
                        if (alSplit.Count >= 1)
                        {
                            item.content = content.ToString();
                        }
                    }
                }

                // Binding auto-generates one column per MobileRecvSmsInfo property and raises
                // DataBindingComplete, which stripes the rows. The column names used below must
                // match those properties, because a missing name makes Columns[...] return null.
                this.dataGridView_MobileRecvSms.DataSource = list;
                   
            // Gives telephone, content and recv_date display positions 0, 1 and 2, so they lead
            // whatever the property order is.
            int index = 0;
            dataGridView_MobileRecvSms.Columns["sms_id"].Visible = false;
            this.dataGridView_MobileRecvSms.Columns["telephone"].HeaderText = "电话号码";
            this.dataGridView_MobileRecvSms.Columns["telephone"].Width = 120;
            this.dataGridView_MobileRecvSms.Columns["telephone"].ReadOnly = true;            
            this.dataGridView_MobileRecvSms.Columns["telephone"].DisplayIndex = index++;

            this.dataGridView_MobileRecvSms.Columns["content"].HeaderText = "短信内容";
            this.dataGridView_MobileRecvSms.Columns["content"].Width = 280;
            this.dataGridView_MobileRecvSms.Columns["content"].ReadOnly = true;
            this.dataGridView_MobileRecvSms.Columns["content"].DisplayIndex = index++;

            this.dataGridView_MobileRecvSms.Columns["recv_date"].HeaderText = "接收时间";
            this.dataGridView_MobileRecvSms.Columns["recv_date"].Width = 120;
            this.dataGridView_MobileRecvSms.Columns["recv_date"].ReadOnly = true;
            this.dataGridView_MobileRecvSms.Columns["recv_date"].DisplayIndex = index++;

            // These ids and raw fields stay in the bound objects for the row handlers but are
            // hidden from view.
            this.dataGridView_MobileRecvSms.Columns["org_telephone"].HeaderText = "org_telephone";
            this.dataGridView_MobileRecvSms.Columns["org_telephone"].Visible = false;

            this.dataGridView_MobileRecvSms.Columns["customer_name"].HeaderText = "客户名称";
            this.dataGridView_MobileRecvSms.Columns["customer_name"].Width = 120;

            dataGridView_MobileRecvSms.Columns["customer_id"].Visible = false;

            dataGridView_MobileRecvSms.Columns["user_id"].HeaderText = "user_id";
            dataGridView_MobileRecvSms.Columns["user_id"].Visible = false;

            dataGridView_MobileRecvSms.Columns["group_id"].Visible = false;

            dataGridView_MobileRecvSms.Columns["is_process"].Visible = false;
            dataGridView_MobileRecvSms.Columns["is_process_str"].Visible = false;

            dataGridView_MobileRecvSms.Columns["group_name"].Visible = false;

            dataGridView_MobileRecvSms.Columns["user_name"].HeaderText = "user_name";
            dataGridView_MobileRecvSms.Columns["user_name"].Visible = false;
        }

        /// <summary>
        /// A new search always starts again from the first page.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {            
            this.dataGridView_MobileRecvSms.DataSource = null;
            p = 0;
            search();
        }

        /// <summary>
        /// After the modal send dialog closes, the list reloads from page 0, whatever the dialog's
        /// result was.
        /// </summary>
        private void toolNew_Click(object sender, EventArgs e)
        {
            MobileSendSmsModifyForm form = new MobileSendSmsModifyForm();
            form.Text = "发送手机短信";

            form.ShowDialog();

            this.dataGridView_MobileRecvSms.DataSource = null;
            p = 0;
            search();
        }

        /// <summary>
        /// The current page p is kept after a delete; search() clamps it if the page has emptied.
        /// </summary>
        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = this.dataGridView_MobileRecvSms.CurrentRow;
            if (row == null)
            {
                return;
            }

            if (CrmMessageBox.Show("你确认要删除所选择的短信吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            int index = row.Index;

            MobileRecvSmsInfo item = (MobileRecvSmsInfo)list[index];
            db.delete(item.sms_id);

            this.dataGridView_MobileRecvSms.DataSource = null;
            search();
        }

        /// <summary>
        /// Does nothing on the first page.
        /// </summary>
        private void toolPrev_Click(object sender, EventArgs e)
        {
            if (p > 0)
            {
                this.dataGridView_MobileRecvSms.DataSource = null;
                p--;
                search();
            }
        }

        /// <summary>
        /// Does nothing on the last page or when there are no pages.
        /// </summary>
        private void toolNext_Click(object sender, EventArgs e)
        {
            if (p < total_page - 1)
            {
                this.dataGridView_MobileRecvSms.DataSource = null;
                p++;
                search();
            }
        }

        /// <summary>
        /// Each selected row is mapped to list by its Index and deleted one by one. The grid
        /// reloads once at the end, so the indexes stay valid during the loop.
        /// </summary>
        private void ToolBatDelete_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection rows = dataGridView_MobileRecvSms.SelectedRows;
            if (rows == null)
            {
                return;
            }

            if (CrmMessageBox.Show("你确认要删除所选择的短信吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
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

                int index = row.Index;

                MobileRecvSmsInfo item = (MobileRecvSmsInfo)list[index];
                db.delete(item.sms_id);
            }            
            this.dataGridView_MobileRecvSms.DataSource = null;
            search();
        }

        private void toolRefresh_Click(object sender, EventArgs e)
        {
            this.dataGridView_MobileRecvSms.DataSource = null;
            p = 0;
            search();
        }

        /// <summary>
        /// Also the grid's DoubleClick handler, so double-clicking obeys the same privilege through
        /// toolDetail.Visible. The detail form receives only the sms_id.
        /// </summary>
        private void DetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!toolDetail.Visible)
            {
                return;
            }

            DataGridViewRow row = dataGridView_MobileRecvSms.CurrentRow;
            if (row == null)
            {
                return;
            }

            int index = row.Index;

            MobileRecvSmsInfo item = (MobileRecvSmsInfo)list[index];

            MobileRecvSmsDetailForm form = new MobileRecvSmsDetailForm(item.sms_id);
            form.Text = "手机短信详情";

            form.ShowDialog();
        }

        /// <summary>
        /// Opens the send form modally and does not reload the grid afterwards.
        /// </summary>
        private void toolStripLabelReturn_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_MobileRecvSms.CurrentRow;
            if (row == null)
            {
                return;
            }

            int index = row.Index;
            MobileRecvSmsInfo mobileRecvSmsInfo = (MobileRecvSmsInfo)list[index];

            // Replies go to the customer when one is linked, otherwise to the message's telephone
            // (reloaded, because the list row may hold the masked form).
            if (mobileRecvSmsInfo.customer_id > 0)
            {
                MobileSendSmsModifyForm form = new MobileSendSmsModifyForm(mobileRecvSmsInfo.customer_id);
                form.ShowDialog();
            }
            else
            {
                // The assignment replaces the local reference with a fresh object that db.get
                // fills from storage.
                db.get(mobileRecvSmsInfo.sms_id, mobileRecvSmsInfo = new MobileRecvSmsInfo());
                MobileSendSmsModifyForm form = new MobileSendSmsModifyForm(mobileRecvSmsInfo.telephone);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Enter in the search box runs the same path as Refresh: page 0 with the current text.
        /// </summary>
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                p = 0;
                toolRefresh_Click(null, null);
            }
        }

        /// <summary>
        /// A linked customer opens non-modally in CustomerDetailForm2. An unlinked sender needs
        /// privilege 255 to open a modal new-customer form, prefilled with the telephone reloaded
        /// from storage rather than the possibly masked grid value.
        /// </summary>
        private void toolStripLabelCustomerDetail_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_MobileRecvSms.CurrentRow;
            if (row == null)
            {
                return;
            }

            int index = row.Index;

            MobileRecvSmsInfo mobileRecvSmsInfo = (MobileRecvSmsInfo)list[index];
            if (mobileRecvSmsInfo.customer_id > 0)
            {
                CustomerDetailForm2 detailForm = new CustomerDetailForm2(new List<int>() { mobileRecvSmsInfo.customer_id }, 0);
                detailForm.Text = "客户详情";
                detailForm.Show();
            }
            else
            {
                CommonDataCache cache = CommonDataCache.getInstance();
                if (!cache.hasPrivi(255))
                {
                    CrmMessageBox.Show("你没有增加新客户的权限,请向管理员申请编号为255的权限", "提醒窗口", MessageBoxButtons.OK);
                    this.Visible = true;
                    return;
                }
                
                MobileRecvSmsInfo item = new MobileRecvSmsInfo();
                db.get(mobileRecvSmsInfo.sms_id, item);
                CustomerModifyForm form = new CustomerModifyForm(item.telephone);
                form.Text = "新建客户资料";
                form.ShowDialog();
            }
        }

        /// <summary>
        /// A right-click on a cell makes that row current, so the context menu acts on the row
        /// under the pointer. When several rows are selected the selection is left alone so batch
        /// delete still sees it. Header clicks, with index -1, are ignored.
        /// </summary>
        private void dataGridView_MobileRecvSms_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                DataGridViewSelectedRowCollection rows = dataGridView_MobileRecvSms.SelectedRows;
                if (rows.Count > 1)
                {
                    return;
                }
                dataGridView_MobileRecvSms.CurrentCell = dataGridView_MobileRecvSms[e.ColumnIndex, e.RowIndex];
            }
        }

        /// <summary>
        /// Jumps only when there is more than one page; search() clears the binding itself.
        /// </summary>
        private void toolEnd_Click(object sender, EventArgs e)
        {
            if (total_page > 1)
            {
                p = this.total_page - 1;
                search();
            }
        }

        /// <summary>
        /// list.Count equals the bound row count here. Even rows (0, 2, …) are grey and odd rows
        /// are AliceBlue.
        /// </summary>
        private void dataGridView_MobileRecvSms_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (i % 2 == 0)
                {
                    dataGridView_MobileRecvSms.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                }
                else
                {
                    dataGridView_MobileRecvSms.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }

        /// <summary>
        /// Returns -1 after showing a message, and 0 when dialling may go ahead. It fails when both
        /// channel ids are negative or, if Config.IS_CHECK_TELEPHE_STATUS_WHEN_DAIL is set, when
        /// neither line has status 1.
        /// </summary>
        private int check()
        {
            if (RunContext.getInstance().user_cannel_id_one < 0 && RunContext.getInstance().user_cannel_id_two < 0)
            {
                CrmMessageBox.Show("您的登陆IP没有相应的电话绑定，您暂时不能拨打电话，请联系管理员", "提醒窗口", MessageBoxButtons.OK);
                return -1;
            }

            if (Config.IS_CHECK_TELEPHE_STATUS_WHEN_DAIL)
            {
                if (RunContext.getInstance().telephone_one_status != 1 && RunContext.getInstance().telephone_two_status != 1)
                {
                    CrmMessageBox.Show("只有在电话摘机状态下才可以拨打电话", "错误提示", MessageBoxButtons.OK);
                    return -1;
                }
            }

            return 0;
        }

        private void toolDial_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DataGridViewRow row = dataGridView_MobileRecvSms.CurrentRow;
            if (row == null)
            {
                return;
            }

            int index = row.Index;

            MobileRecvSmsInfo item = (MobileRecvSmsInfo)list[index];

            if (this.check() == -1)
            {
                return;
            }

            // 列表中的号码可能已加密，拨打数据库中的号码
            MobileRecvSmsInfo org_item = new MobileRecvSmsInfo();
            db.get(item.sms_id, org_item);
            string telephone = org_item.telephone;

            string destTele = "";

            // The configured dial prefix comes first, when it is non-empty.
            if (!Config.DIAL_PREFIX_NUMBER.Equals(""))
            {
                destTele = destTele + Config.DIAL_PREFIX_NUMBER;
            }

            TelephoneKind kind = Tools.getTelephoneKind(telephone);

            MobileAreaDB mobileAreaDB;
            MobileAreaInfo mobileAreaInfo;

            MobileAreaDB mobileAreaDB2;
            MobileAreaInfo mobileAreaInfo2;

            // LOCAL_TELEPHONE, TELE_800 and unknown kinds are dialled as they are. Mobiles get an
            // extra "0" only when Config.OUTSIDE_MOBILE_ADD_ZERO is set and the area lookup's
            // city_id differs from Config.CURRENT_CITY_ID; with a prefix "9" such a number becomes
            // "9" + "0" + number.
            switch (kind)
            {
                case TelephoneKind.LOCAL_TELEPHONE:
                    destTele += telephone;
                    break;
                case TelephoneKind.TELE_800:
                    destTele += telephone;
                    break;
                case TelephoneKind.LOCAL_MOBILE:
                    if (!Config.OUTSIDE_MOBILE_ADD_ZERO)
                    {
                        destTele += telephone;
                    }
                    else
                    {
                        mobileAreaDB = new MobileAreaDB();
                        mobileAreaInfo = new MobileAreaInfo();
                        mobileAreaDB.get(telephone, mobileAreaInfo);
                        if (mobileAreaInfo.city_id == Config.CURRENT_CITY_ID)
                        {
                            destTele += telephone;
                        }
                        else
                        {
                            destTele = destTele + "0" + telephone;
                        }
                    }
                    break;
                case TelephoneKind.OUTSIDE_MOBILE:

                    // The first character is removed before the area lookup and before dialling.
                    telephone = telephone.Substring(1);
                    if (!Config.OUTSIDE_MOBILE_ADD_ZERO)
                    {
                        destTele += telephone;
                    }
                    else
                    {
                        mobileAreaDB2 = new MobileAreaDB();
                        mobileAreaInfo2 = new MobileAreaInfo();
                        mobileAreaDB2.get(telephone, mobileAreaInfo2);
                        if (mobileAreaInfo2.city_id == Config.CURRENT_CITY_ID)
                        {
                            destTele += telephone;
                        }
                        else
                        {
                            destTele = destTele + "0" + telephone;
                        }
                    }
                    break;
                default:
                    destTele += telephone;
                    break;
            }

            EventHead wheadEvent = new EventHead();
            wheadEvent.command_id = CrmEvent.DAIL_EVENT;
            wheadEvent.version_id = 1;
            wheadEvent.need_response = 1;
            // Counts 4 bytes, then the ASCII bytes of destTele, then four more 4-byte fields. An
            // 11-character destTele gives 4 + 11 + 16 = 31, and body_size = 4 + 31 = 35. The
            // header itself is sent as 20 bytes.
            int dail_body_size = 4 + Encoding.ASCII.GetBytes(destTele).Length + 4 + 4 + 4 + 4;
            wheadEvent.body_size = (uint)4 + (uint)dail_body_size;

            MessageBlock blockBody = new MessageBlock(wheadEvent.body_size);
            blockBody.add(dail_body_size);
            blockBody.add(destTele);
            blockBody.add(RunContext.getInstance().user.user_id);
            blockBody.add(item.customer_id);
            // The call uses line one if its status is 1, otherwise line two. If neither line is at
            // status 1, nothing is sent and the call-out count is not updated.
            if (RunContext.getInstance().telephone_one_status == 1)
            {
                blockBody.add(RunContext.getInstance().user_cannel_id_one);
            }
            else if (RunContext.getInstance().telephone_two_status == 1)
            {
                blockBody.add(RunContext.getInstance().user_cannel_id_two);
            }
            else 
            {
                return;
            }
            blockBody.add(RunContext.getInstance().group.group_id);

            System.Net.Sockets.Socket clientSocket =  RunContext.getInstance().client;

            // A send failure only triggers a reconnect; the dial is not retried, and the count
            // below is still incremented.
            try
            {
                NetTools.send(clientSocket, wheadEvent.toBytes(), 20);
                NetTools.send(clientSocket, blockBody.toBytes(), (int)wheadEvent.body_size);
            }
            catch (Exception)
            {
                RunContext.getInstance().reconnect();
            }

            // Only calls to a linked customer are counted.
            if (item.customer_id > 0)
            {
                CustomerDB customerDB = new CustomerDB();
                customerDB.addCallOutTimes(item.customer_id);
            }
        }
	}
}
