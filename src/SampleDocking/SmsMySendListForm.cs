/*
 * Shows the current user's sent in-site messages as a paged, searchable grid, with actions to
 * send, view, forward, delete and bulk delete. search() is the centre of the form. It turns the
 * keyword and the two date pickers into a filter, asks SmsDB for a row count, and derives
 * total_page from it. It then clamps the page index p, fills the shared list with page p of size
 * ps and binds that list to the grid. Paging buttons, the page box, the per-page box and refresh
 * each set p or ps and call search() again. Action handlers read the grid's current row index
 * straight into list, so list must stay the grid's data source between searches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.cache;
using com.solvetec.crm.util;


namespace SampleDocking
{
    public class SmsMySendListForm : Form
    {
        /// <summary>
        /// Shared singleton that search() uses to turn the sender and receiver ids into display
        /// names.
        /// </summary>
        private CommonDataCache cache = CommonDataCache.getInstance();
        /// <summary>
        /// Rows per page, passed to both the page count and the page fetch; the per-page handler
        /// keeps it above zero.
        /// </summary>
        private int ps;
        /// <summary>
        /// Zero-based index of the shown page, sent to searchMySend; search() may leave it at -1,
        /// but only when the count is zero.
        /// </summary>
        private int p;
        /// <summary>
        /// Page count from the last search; it bounds the Next button, the End button and the clamp
        /// in search().
        /// </summary>
        private int total_page;
        /// <summary>
        /// One list instance is reused by every search, cleared and refilled in place, so the
        /// object bound to the grid keeps the same identity.
        /// </summary>
        private List<SmsInfo> list;
        /// <summary>
        /// Data access for the count, the page fetch and single deletes.
        /// </summary>
        private SmsDB db;
        private UserInfoDB userDB = new UserInfoDB();
        private IContainer components;
        private DataGridView dataGridView_Sms;
        private ToolStrip toolStrip1;
        private ToolStripButton toolPrev;
        private Panel panel1;
        private Button searchButton;
        private TextBox searchBox;
        private Label label1;
        private ToolStripButton toolNew;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolNext;
        private Panel panel2;
        private ContextMenuStrip contextMenuStrip_Sms;
        private ToolStripMenuItem AddToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel toolTotalCount;
        private ToolStripLabel toolTotalPage;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolRefresh;
        private ToolStripButton toolDetail;
        private ToolStripMenuItem DetailToolStripMenuItem;
        private ToolStripButton toolDel;
        private ToolStripButton toolDelBat;
        private ToolStripMenuItem ToolStripMenuItemDel;
        private ToolStripMenuItem ToolStripMenuItemBatDel;
        private ToolStripButton toolEnd;
        private ToolStripButton toolStripButton_forward;
        private ToolStripMenuItem toolStripMenuItem_forward;
        private DateTimePicker dateTimeEnd;
        private DateTimePicker dateTimeBegin;
        private Label label3;
        private Label label2;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripLabel toolStripLabel2;
        private ToolStripTextBox toolStripTextBox_page;
        private ToolStripLabel toolStripLabel3;
        private ToolStripTextBox toolStripTextBoxNumberPerPage;
        private ToolStripLabel toolStripLabel1;

        /// <summary>
        /// check_privi runs after InitializeComponent because it changes controls created there;
        /// search() runs last, once the page size box is filled.
        /// </summary>
        public SmsMySendListForm()
        {
            ps = 20;
            p = 0;
            total_page = 0;
            db = new SmsDB();
            InitializeComponent();
            check_privi();
            // Setting the text fires the TextChanged handler, which parses it back into ps, so the
            // box and ps agree before the first search.
            toolStripTextBoxNumberPerPage.Text = ps.ToString();
            search();
        }

        /// <summary>
        /// Each permission hides both the toolbar button and the matching context menu item, so the
        /// two always appear or disappear together.
        /// </summary>
        private void check_privi()
        {
            // Local copy of the same singleton held by the field.
            CommonDataCache cache = CommonDataCache.getInstance();
            if (!cache.hasPrivi(121))
            {
                this.toolNew.Visible = false;
                this.AddToolStripMenuItem.Visible = false;
            }

            if (!cache.hasPrivi(122))
            {
                this.toolDetail.Visible = false;
                this.DetailToolStripMenuItem.Visible = false;
            }

            if (!cache.hasPrivi(466))
            {
                this.toolDel.Visible = false;
                this.ToolStripMenuItemDel.Visible = false;
            }

            if (!cache.hasPrivi(467))
            {
                this.toolDelBat.Visible = false;
                this.ToolStripMenuItemBatDel.Visible = false;
            }

            if (!cache.hasPrivi(973))
            {
                this.toolStripButton_forward.Visible = false;
                this.toolStripMenuItem_forward.Visible = false;
            }
        }

        /// <summary>
        /// Callers set p first and usually unbind the grid. The steps are clear, count, recompute
        /// pages, update labels, fetch page p, rewrite HTML content, bind, then set up the columns.
        /// </summary>
        public void search()
        {
            // Created on the first search only; later searches empty the same instance.
            if (list == null)
            {
                list = new List<SmsInfo>();
            }
            else
            {
                list.Clear();
            }

            String searchKey = searchBox.Text;
            // A text made only of spaces is sent as an empty key.
            if (searchKey == null || searchKey.Trim().Equals(""))
            {
                searchKey = "";
            }

            // Both dates are always sent as yyyy-MM-dd strings; null is passed only if reading the
            // picker throws.
            String beginStr = null;
            try
            {
                DateTime d = dateTimeBegin.Value;
                beginStr = d.ToString("yyyy-MM-dd");
            }
            catch (Exception)
            {
            }

            String endStr = null;
            try
            {
                DateTime d = dateTimeEnd.Value;
                endStr = d.ToString("yyyy-MM-dd");
            }
            catch (Exception)
            {
            }

            // Counted first so total_page exists before p is clamped and the page is fetched.
            int iCount = db.searchMySendCount(RunContext.getInstance().user.user_id, searchKey, beginStr, endStr);

            // Ceiling division: 41 rows at 20 per page gives 41/20 = 2 plus 1 for the remainder,
            // so 3 pages.
            total_page = iCount / ps;
            if (iCount % ps > 0)
            {
                total_page++;
            }
            // Clamps the page after the count changes, e.g. after a delete empties the last page.
            // With iCount 0, total_page is 0 and p becomes -1, so the label shows page 0 of 0; the
            // early return below keeps that -1 from reaching searchMySend.
            if (p > total_page - 1) p = total_page - 1;

            // Unbinds before the count labels change so the grid never shows rows from the
            // previous query while the new page loads.
            dataGridView_Sms.DataSource = null;

            // Labels show a one-based page: with p = 2 and 3 pages, the label reads page 3 of 3
            // and the page box holds 3.
            toolTotalCount.Text = "共:" + iCount + "条记录";
            toolTotalPage.Text = "当前第" + (p + 1) + "页/共" + total_page + "页";
            toolStripTextBox_page.Text = "" + (p + 1);
            // Nothing to fetch; the grid stays unbound and the column setup below is skipped,
            // since those columns only exist after binding.
            if (iCount == 0) 
                return;

            // The cleared list is handed over to be filled, with ps and p selecting which page of
            // the filtered rows comes back.
            db.searchMySend(RunContext.getInstance().user.user_id, searchKey, beginStr, endStr, list, ps, p);

            foreach (SmsInfo s in list)
            {
                // Names are looked up by id before binding, so the visible receiver column shows a
                // name rather than an id.
                s.send_user = cache.getUserRealName(s.from_user_id);
                s.recv_user = cache.getUserRealName(s.to_user_id);
                // A match anywhere counts, including at position 0 for content that starts with
                // the tag. Matching content is replaced in the shared
                // list, so the grid shows the notice instead of the markup.
                if (s.content.IndexOf("<HTML>") >= 0 || s.content.IndexOf("<!DOCTYPE PUBLIC") >= 0)
                    s.content = "此内容是HTML格式，请双击打开";
            }
            // Binding generates one column per SmsInfo property and raises DataBindingComplete,
            // which shades the rows. The column names used below must match those property names,
            // or the indexer returns null and the next access throws.
            dataGridView_Sms.DataSource = list;

            {
                // DisplayIndex values count up in the order the columns are set, so reordering
                // these blocks reorders the visible columns.
                int i = 0;
                //隐藏的列
                dataGridView_Sms.Columns["sms_id"].Visible = false;
                dataGridView_Sms.Columns["send_user"].Visible = false;
                dataGridView_Sms.Columns["to_user_id"].Visible = false;
                dataGridView_Sms.Columns["from_user_id"].Visible = false;
                dataGridView_Sms.Columns["attach"].Visible = false;
                dataGridView_Sms.Columns["bill_sn"].Visible = false;
                dataGridView_Sms.Columns["is_read"].Visible = false;
                dataGridView_Sms.Columns["is_read_str"].Visible = false;

                // recv_user gets DisplayIndex 0, so it is the leftmost visible column.
                dataGridView_Sms.Columns["recv_user"].HeaderText = "接收者";
                dataGridView_Sms.Columns["recv_user"].Width = 95;
                dataGridView_Sms.Columns["recv_user"].DisplayIndex = i++;

                dataGridView_Sms.Columns["pdate"].HeaderText = "发送时间";
                dataGridView_Sms.Columns["pdate"].ReadOnly = true;
                dataGridView_Sms.Columns["pdate"].Width = 130;
                dataGridView_Sms.Columns["pdate"].DisplayIndex = i++;

                dataGridView_Sms.Columns["content"].HeaderText = "内容概述";
                dataGridView_Sms.Columns["content"].ReadOnly = true;
                dataGridView_Sms.Columns["content"].Width = 430;
                dataGridView_Sms.Columns["content"].DisplayIndex = i++;

                dataGridView_Sms.Columns["org_file_name"].HeaderText = "附件";
                dataGridView_Sms.Columns["org_file_name"].ReadOnly = true;
                dataGridView_Sms.Columns["org_file_name"].Width = 200;
                dataGridView_Sms.Columns["org_file_name"].DisplayIndex = i++;

                dataGridView_Sms.Columns["order_id"].HeaderText = "关联订单";
                dataGridView_Sms.Columns["order_id"].Visible = true;
                dataGridView_Sms.Columns["order_id"].DisplayIndex = i++;
                dataGridView_Sms.Columns["order_id"].Width = 70;
            }
        }

        /// <summary>
        /// A new search starts from the first page, because the changed filter may have fewer pages
        /// than the current index.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            dataGridView_Sms.DataSource = null;
            p = 0;
            search();
        }

        /// <summary>
        /// Wired to both the toolbar button and the context menu item; the send dialog is modal, so
        /// the refresh runs only after it closes.
        /// </summary>
        private void toolNew_Click(object sender, EventArgs e)
        {
            SmsModifyForm f = new SmsModifyForm();
            f.Text = "发送站内短信";
            f.ShowDialog();
            // The refresh returns to the first page so a newly sent message shows in the list.
            toolRefresh_Click(null, null);
        }

        private void ModifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Sms.CurrentRow;
            if (row == null)
                return;

            int i = row.Index;
            // Grid row index maps straight to the list position because the grid is bound to this
            // list with no sorting or filtering applied here.
            SmsInfo info = list[i] as SmsInfo;
            SmsModifyForm f = new SmsModifyForm(info.sms_id);
            f.Text = "修改站内短信";
            f.ShowDialog();
            toolRefresh_Click(null, null);
        }



        /// <summary>
        /// Shared by the toolbar delete button and the context menu delete item. It acts on the
        /// current row only, after a Yes confirmation.
        /// </summary>
        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Sms.CurrentRow;
            if (row == null)
                return;

            if (CrmMessageBox.Show("你确认要删除所选择的站内短信吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            int i = row.Index;
            SmsInfo info = list[i] as SmsInfo;
            // The message is deleted first and its attachments afterwards, and the log records
            // iRet from the message delete only.
            int iRet = db.delete(info.sms_id);

            //删除关联的附件
            SmsAttachDB delAttachDB = new SmsAttachDB();
            // Attachments are removed by message id after the message row itself is deleted.
            delAttachDB.deleteBySmsID(info.sms_id);

            LogUtils.deleteLog(iRet, "发送的站内短信", info.sms_id);

            // p is kept, so the same page reloads; search() pulls p back if that page no longer
            // exists.
            dataGridView_Sms.DataSource = null;
            search();
        }

        /// <summary>
        /// On the first page the click does nothing; otherwise it moves back one page and reloads.
        /// </summary>
        private void toolPrev_Click(object sender, EventArgs e)
        {
            if (p > 0)
            {
                p--;
                dataGridView_Sms.DataSource = null;

                search();
            }
        }

        /// <summary>
        /// Stops at the last page: with 3 pages, p can rise to 2 at most.
        /// </summary>
        private void toolNext_Click(object sender, EventArgs e)
        {
            if (p < total_page - 1)
            {
                p++;
                dataGridView_Sms.DataSource = null;

                search();
            }
        }

        /// <summary>
        /// Shared by the toolbar bulk delete button and the context menu item. One confirmation
        /// covers every selected row, and each message is then deleted with its attachments and a
        /// log entry.
        /// </summary>
        private void ToolBatDelete_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection rows = dataGridView_Sms.SelectedRows;
            // SelectedRows is never null in practice; with no selection Count is 0, the loop does
            // nothing, and only the confirmation dialog and refresh happen.
            if (rows == null)
                return;

            if (CrmMessageBox.Show("你确认要删除所选择的站内短信吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            //删除关联的附件
            SmsAttachDB delAttachDB = new SmsAttachDB();

            // Every selected row is indexed into list before search() runs, so list still matches
            // the grid for the whole loop. Each message's attachments and log entry are handled
            // right after its own delete.
            for (int j = 0; j < rows.Count; j++)
            {
                // Rows come from SelectedRows in selection order; each row's Index still points
                // into the list as loaded before the loop.
                DataGridViewRow row = rows[j];
                if (row == null)
                    return;

                int i = row.Index;
                SmsInfo info = list[i] as SmsInfo;
                int iRet = db.delete(info.sms_id);
                delAttachDB.deleteBySmsID(info.sms_id);
                LogUtils.deleteLog(iRet, "发送的站内短信", info.sms_id);
            }

            dataGridView_Sms.DataSource = null;
            search();
        }

        /// <summary>
        /// Used as the common reload by the new, forward and Enter-key paths, and always returns to
        /// page 1.
        /// </summary>
        private void toolRefresh_Click(object sender, EventArgs e)
        {
            dataGridView_Sms.DataSource = null;
            p = 0;
            search();
        }


        /// <summary>
        /// Wired to the toolbar button, the context menu item and grid double-click. It opens a
        /// modal detail view of the current row's message and does not reload the list afterwards.
        /// </summary>
        private void DetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Double-click on the grid also lands here, so this check applies the detail
            // permission to double-click as well.
            if (this.toolDetail.Visible == false)
                return;

            DataGridViewRow row = dataGridView_Sms.CurrentRow;
            if (row == null)
                return;

            int i = row.Index;
            SmsInfo info = list[i] as SmsInfo;
            // The detail form gets the message id, not the list entry, so it shows the stored
            // message rather than the notice written over HTML content.
            SmsDetailForm f = new SmsDetailForm(info.sms_id);
            f.Text = "站内短信详情";
            f.ShowDialog();
        }

        /// <summary>
        /// Handles Enter in both the keyword box and the per-page box, so Enter in either reruns
        /// the search from page 1 with the current ps.
        /// </summary>
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter starts a new search from the first page, the same as the refresh button.
                this.toolRefresh_Click(null, null);
            }
        }

        /// <summary>
        /// Runs before the context menu opens, so the menu's actions see the row chosen here.
        /// </summary>
        private void dataGridView_Sms_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                DataGridViewSelectedRowCollection rows = dataGridView_Sms.SelectedRows;
                if (rows.Count > 1)
                {
                    // With several rows already selected, a right click leaves the selection as it
                    // is so the context menu's bulk delete acts on all of them.
                    return;
                }
                // Makes the right-clicked row current so the context menu acts on the row under
                // the mouse, not on the one selected before.
                dataGridView_Sms.CurrentCell = dataGridView_Sms[e.ColumnIndex, e.RowIndex];
            }
        }

        /// <summary>
        /// Jumps to the last page: with 3 pages, p becomes 2.
        /// </summary>
        private void toolEnd_Click(object sender, EventArgs e)
        {
            // With a single page p is already 0, so there is nothing to do.
            if (total_page > 1)
            {
                p = total_page - 1;
                search();
            }
        }

        /// <summary>
        /// Shared by the toolbar forward button and the context menu item. It opens the modal edit
        /// form with the message id and an extra 0 argument, titled as a forward, then reloads from
        /// page 1.
        /// </summary>
        private void toolStripButton_forward_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Sms.CurrentRow;
            if (row == null)
                return;

            int i = row.Index;
            SmsInfo info = list[i] as SmsInfo;
            SmsModifyForm f = new SmsModifyForm(info.sms_id, 0);
            f.Text = "转送站内短信";
            f.ShowDialog();
            toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Runs after every bind and restyles each row, because rows are recreated each time the
        /// grid is bound again.
        /// </summary>
        private void dataGridView_Sms_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Loops over list.Count, which equals the grid row count because the grid is bound to
            // list with adding rows switched off by ReadOnly.
            for (int i = 0; i < list.Count; i++)
            {
                if (i % 2 == 0)
                {
                    // Even rows (0, 2, 4, and so on) get grey and odd rows get AliceBlue, giving
                    // alternate shading.
                    dataGridView_Sms.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                }
                else
                {
                    dataGridView_Sms.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }

        /// <summary>
        /// Only stores the new page size; it applies on the next search, e.g. Enter in this box,
        /// which is wired to the refresh handler.
        /// </summary>
        private void toolStripTextBoxNumberPerPage_TextChanged(object sender, System.EventArgs e)
        {
            // Text that Tools.IsNumber rejects leaves ps at its previous value, so partial typing
            // does not change the page size.
            if (false == Tools.IsNumber(toolStripTextBoxNumberPerPage.Text))
                return;
            try
            {
                ps = Convert.ToInt32(toolStripTextBoxNumberPerPage.Text);
            }
            catch (Exception)
            {
                // If the conversion throws, the configured default page size is used instead.
                ps = Config.CUSTOMER_NUMBER_PER_PAGE;
            }
            // Zero or negative would make the division in search() fail or page wrongly, so it
            // falls back to the configured default.
            if (ps <= 0)
                ps = Config.CUSTOMER_NUMBER_PER_PAGE;
        }

        /// <summary>
        /// Enter in the page box jumps straight to the typed page; any other key is ignored.
        /// </summary>
        private void toolStripTextBox_page_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // A page number beyond the range is clamped by search() against total_page;
                    // the value entered here is one-based.
                    p = Convert.ToInt32(toolStripTextBox_page.Text) - 1;
                    // An entry of 0 or below becomes -1 or less after the subtraction and is
                    // raised to the first page, for example "0" gives p = 0.
                    if (p < 0) p = 0;
                }
                catch (Exception)
                {
                    // Non-numeric text leaves p unchanged and skips the reload.
                    return;
                }
                search();
            }
        }

        /// <summary>
        /// Disposes the container that owns the context menu, then the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires every control. Grid double-click goes to the detail handler, and Enter
        /// in the keyword box and in the per-page box both go to the refresh path. The grid is
        /// read-only with full-row selection and is the context menu's owner. The grid's panel is
        /// added first so that, with the top panel and the bottom toolbar docked before it, the
        /// grid fills only the space left between them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SmsMySendListForm));
            this.dataGridView_Sms = new DataGridView();
            this.contextMenuStrip_Sms = new ContextMenuStrip(this.components);
            this.AddToolStripMenuItem = new ToolStripMenuItem();
            this.DetailToolStripMenuItem = new ToolStripMenuItem();
            this.ToolStripMenuItemDel = new ToolStripMenuItem();
            this.ToolStripMenuItemBatDel = new ToolStripMenuItem();
            this.toolStripMenuItem_forward = new ToolStripMenuItem();
            this.toolStrip1 = new ToolStrip();
            this.toolTotalCount = new ToolStripLabel();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolTotalPage = new ToolStripLabel();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolNew = new ToolStripButton();
            this.toolDel = new ToolStripButton();
            this.toolDelBat = new ToolStripButton();
            this.toolDetail = new ToolStripButton();
            this.toolStripButton_forward = new ToolStripButton();
            this.toolRefresh = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolPrev = new ToolStripButton();
            this.toolNext = new ToolStripButton();
            this.toolEnd = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolStripLabel2 = new ToolStripLabel();
            this.toolStripTextBox_page = new ToolStripTextBox();
            this.toolStripLabel3 = new ToolStripLabel();
            this.toolStripTextBoxNumberPerPage = new ToolStripTextBox();
            this.toolStripLabel1 = new ToolStripLabel();
            this.panel1 = new Panel();
            this.dateTimeEnd = new DateTimePicker();
            this.dateTimeBegin = new DateTimePicker();
            this.label3 = new Label();
            this.label2 = new Label();
            this.searchButton = new Button();
            this.searchBox = new TextBox();
            this.label1 = new Label();
            this.panel2 = new Panel();
            ((ISupportInitialize)(this.dataGridView_Sms)).BeginInit();
            this.contextMenuStrip_Sms.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_Sms
            // 
            this.dataGridView_Sms.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dataGridView_Sms.BackgroundColor = Color.FromArgb(239, 239, 242);
            this.dataGridView_Sms.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.dataGridView_Sms.ColumnHeadersHeight = 27;
            this.dataGridView_Sms.ContextMenuStrip = this.contextMenuStrip_Sms;
            this.dataGridView_Sms.Dock = DockStyle.Fill;
            this.dataGridView_Sms.Location = new Point(0, 0);
            this.dataGridView_Sms.Name = "dataGridView_Sms";
            this.dataGridView_Sms.ReadOnly = true;
            this.dataGridView_Sms.RowHeadersWidth = 25;
            dataGridViewCellStyle1.Padding = new Padding(0, 2, 0, 2);
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView_Sms.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_Sms.RowTemplate.Height = 23;
            this.dataGridView_Sms.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Sms.Size = new Size(932, 249);
            this.dataGridView_Sms.TabIndex = 0;
            this.dataGridView_Sms.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dataGridView_Sms_CellMouseDown);
            this.dataGridView_Sms.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dataGridView_Sms_DataBindingComplete);
            this.dataGridView_Sms.DoubleClick += new EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // contextMenuStrip_Sms
            // 
            this.contextMenuStrip_Sms.Items.AddRange(new ToolStripItem[] {
                this.AddToolStripMenuItem,
                this.DetailToolStripMenuItem,
                this.ToolStripMenuItemDel,
                this.ToolStripMenuItemBatDel,
                this.toolStripMenuItem_forward});
            this.contextMenuStrip_Sms.Name = "contextMenuStrip_Sms";
            this.contextMenuStrip_Sms.Size = new Size(125, 114);
            // 
            // AddToolStripMenuItem
            // 
            this.AddToolStripMenuItem.Name = "AddToolStripMenuItem";
            this.AddToolStripMenuItem.Size = new Size(124, 22);
            this.AddToolStripMenuItem.Text = "发新短信";
            this.AddToolStripMenuItem.Click += new EventHandler(this.toolNew_Click);
            // 
            // DetailToolStripMenuItem
            // 
            this.DetailToolStripMenuItem.Name = "DetailToolStripMenuItem";
            this.DetailToolStripMenuItem.Size = new Size(124, 22);
            this.DetailToolStripMenuItem.Text = "详情";
            this.DetailToolStripMenuItem.Click += new EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // ToolStripMenuItemDel
            // 
            this.ToolStripMenuItemDel.Name = "ToolStripMenuItemDel";
            this.ToolStripMenuItemDel.Size = new Size(124, 22);
            this.ToolStripMenuItemDel.Text = "删除";
            this.ToolStripMenuItemDel.Click += new EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // ToolStripMenuItemBatDel
            // 
            this.ToolStripMenuItemBatDel.Name = "ToolStripMenuItemBatDel";
            this.ToolStripMenuItemBatDel.Size = new Size(124, 22);
            this.ToolStripMenuItemBatDel.Text = "批量删除";
            this.ToolStripMenuItemBatDel.Click += new EventHandler(this.ToolBatDelete_Click);
            // 
            // toolStripMenuItem_forward
            // 
            this.toolStripMenuItem_forward.Name = "toolStripMenuItem_forward";
            this.toolStripMenuItem_forward.Size = new Size(124, 22);
            this.toolStripMenuItem_forward.Text = "转发";
            this.toolStripMenuItem_forward.Click += new EventHandler(this.toolStripButton_forward_Click);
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
                this.toolNew,
                this.toolDel,
                this.toolDelBat,
                this.toolDetail,
                this.toolStripButton_forward,
                this.toolRefresh,
                this.toolStripSeparator1,
                this.toolPrev,
                this.toolNext,
                this.toolEnd,
                this.toolStripSeparator4,
                this.toolStripLabel2,
                this.toolStripTextBox_page,
                this.toolStripLabel3,
                this.toolStripTextBoxNumberPerPage,
                this.toolStripLabel1});
            this.toolStrip1.Location = new Point(0, 308);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new Padding(4, 0, 1, 0);
            this.toolStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new Size(932, 25);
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
            // toolNew
            // 
            this.toolNew.Name = "toolNew";
            this.toolNew.Size = new Size(60, 22);
            this.toolNew.Text = "发新短信";
            this.toolNew.Click += new EventHandler(this.toolNew_Click);
            // 
            // toolDel
            // 
            this.toolDel.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolDel.Image = ((Image)(resources.GetObject("toolDel.Image")));
            this.toolDel.ImageTransparentColor = Color.Magenta;
            this.toolDel.Name = "toolDel";
            this.toolDel.Size = new Size(36, 22);
            this.toolDel.Text = "删除";
            this.toolDel.Click += new EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // toolDelBat
            // 
            this.toolDelBat.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolDelBat.Image = ((Image)(resources.GetObject("toolDelBat.Image")));
            this.toolDelBat.ImageTransparentColor = Color.Magenta;
            this.toolDelBat.Name = "toolDelBat";
            this.toolDelBat.Size = new Size(60, 22);
            this.toolDelBat.Text = "批量删除";
            this.toolDelBat.Click += new EventHandler(this.ToolBatDelete_Click);
            // 
            // toolDetail
            // 
            this.toolDetail.Name = "toolDetail";
            this.toolDetail.Size = new Size(36, 22);
            this.toolDetail.Text = "详情";
            this.toolDetail.Click += new EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // toolStripButton_forward
            // 
            this.toolStripButton_forward.Name = "toolStripButton_forward";
            this.toolStripButton_forward.Size = new Size(36, 22);
            this.toolStripButton_forward.Text = "转发";
            this.toolStripButton_forward.Click += new EventHandler(this.toolStripButton_forward_Click);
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
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 25);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(20, 22);
            this.toolStripLabel2.Text = "第";
            // 
            // toolStripTextBox_page
            // 
            this.toolStripTextBox_page.BorderStyle = BorderStyle.FixedSingle;
            this.toolStripTextBox_page.Name = "toolStripTextBox_page";
            this.toolStripTextBox_page.Size = new Size(30, 25);
            this.toolStripTextBox_page.KeyDown += new KeyEventHandler(this.toolStripTextBox_page_KeyDown);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new Size(20, 22);
            this.toolStripLabel3.Text = "页";
            // 
            // toolStripTextBoxNumberPerPage
            // 
            this.toolStripTextBoxNumberPerPage.BorderStyle = BorderStyle.FixedSingle;
            this.toolStripTextBoxNumberPerPage.MaxLength = 6;
            this.toolStripTextBoxNumberPerPage.Name = "toolStripTextBoxNumberPerPage";
            this.toolStripTextBoxNumberPerPage.Size = new Size(32, 25);
            this.toolStripTextBoxNumberPerPage.KeyDown += new KeyEventHandler(this.searchBox_KeyDown);
            this.toolStripTextBoxNumberPerPage.TextChanged += new EventHandler(this.toolStripTextBoxNumberPerPage_TextChanged);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(37, 22);
            this.toolStripLabel1.Text = "条/页";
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
            this.panel1.Size = new Size(932, 59);
            this.panel1.TabIndex = 3;
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.CustomFormat = "yyyy-MM-dd";
            this.dateTimeEnd.Format = DateTimePickerFormat.Custom;
            this.dateTimeEnd.Location = new Point(478, 20);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new Size(90, 21);
            this.dateTimeEnd.TabIndex = 3;
            // 
            // dateTimeBegin
            // 
            this.dateTimeBegin.Checked = false;
            this.dateTimeBegin.CustomFormat = "yyyy-MM-dd";
            this.dateTimeBegin.Format = DateTimePickerFormat.Custom;
            this.dateTimeBegin.Location = new Point(310, 20);
            this.dateTimeBegin.Name = "dateTimeBegin";
            this.dateTimeBegin.Size = new Size(90, 21);
            this.dateTimeBegin.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(411, 24);
            this.label3.Name = "label3";
            this.label3.Size = new Size(65, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "结束时间：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(244, 24);
            this.label2.Name = "label2";
            this.label2.Size = new Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "起始时间：";
            // 
            // searchButton
            // 
            this.searchButton.BackColor = Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = FlatStyle.Popup;
            this.searchButton.ForeColor = Color.White;
            this.searchButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.searchButton.Location = new Point(581, 19);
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
            this.searchBox.Location = new Point(115, 20);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new Size(116, 21);
            this.searchBox.TabIndex = 1;
            this.searchBox.WordWrap = false;
            this.searchBox.KeyDown += new KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(89, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "搜索短信内容：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView_Sms);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 59);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(932, 249);
            this.panel2.TabIndex = 4;
            // 
            // SmsMySendListForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.ClientSize = new Size(932, 333);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "SmsMySendListForm";
            this.Tag = "59";
            this.Text = "Sms List";
            ((ISupportInitialize)(this.dataGridView_Sms)).EndInit();
            this.contextMenuStrip_Sms.ResumeLayout(false);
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
