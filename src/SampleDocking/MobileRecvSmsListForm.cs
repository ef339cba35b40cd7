/*
 * Shows received SMS messages in a paged, keyword-searchable grid with delete, batch delete,
 * message detail and customer detail actions. search() is the single load path: it counts matches,
 * works out the page count, clamps the current page, fills the shared list with one page, looks up
 * names, masks numbers when the user lacks the telephone privilege, binds list to the grid and
 * sets up the columns. Handlers that page or change data first adjust p, then call search() again.
 * Row actions map the grid's row index back into list. Privileges are applied once in the
 * constructor by hiding controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using com.solvetec.crm.util;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;

namespace SampleDocking
{
    /// <summary>
    /// Paged list of received SMS. The grid is bound straight to list, so a grid row index is also
    /// an index into list. Every row action below relies on that.
    /// </summary>
    public class MobileRecvSmsListForm : Form
    {
        /// <summary>
        /// Page size (rows per page). The constructor sets it to 20.
        /// </summary>
        private int ps;
        /// <summary>
        /// Zero-based index of the current page.
        /// </summary>
        private int p;
        /// <summary>
        /// Page count from the last search(), rounded up. The paging handlers compare p against it;
        /// it is 0 when nothing matches.
        /// </summary>
        private int total_page;
        /// <summary>
        /// Records of the current page only, in display order. It is created on the first search()
        /// and reused after that, so DataBindingComplete and the row handlers always read the same
        /// instance.
        /// </summary>
        private List<MobileRecvSmsInfo> list;
        /// <summary>
        /// Data access for received SMS, used here for counting, paged loading and deleting by
        /// sms_id.
        /// </summary>
        private MobileRecvSmsDB db;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridView_MobileRecvSms;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolPrev;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.TextBox searchBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripButton toolDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolNext;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_MobileRecvSms;
        private System.Windows.Forms.ToolStripMenuItem DeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolTotalCount;
        private System.Windows.Forms.ToolStripLabel toolTotalPage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem ToolBatDelete;
        private System.Windows.Forms.ToolStripButton toolDeleteMore;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.ToolStripButton toolDetail;
        private System.Windows.Forms.ToolStripMenuItem DetailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCustomerDetail;
        private System.Windows.Forms.ToolStripButton toolStripButtonCustomerDetail;
        private System.Windows.Forms.ToolStripButton toolEnd;

        /// <summary>
        /// Shared cache, used for the privilege checks and for looking up user real names.
        /// </summary>
        CommonDataCache cache = CommonDataCache.getInstance();

        /// <summary>
        /// The fields are set before search() runs because it divides by ps and calls db.
        /// InitializeComponent must run before search(), which reads searchBox and formats grid
        /// columns.
        /// </summary>
        public MobileRecvSmsListForm()
        {
            ps = 20;
            p = 0;
            total_page = 0;
            db = new MobileRecvSmsDB();

            InitializeComponent();
            // Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridView_MobileRecvSms.Handle;
            // Privileges are checked only here, so controls hidden now stay hidden for the life of
            // the form.
            check_privi();
            search();
        }

        /// <summary>
        /// Hides actions the user has no right to. The toolbar button and the context-menu item for
        /// each action share one handler, so both must be hidden together.
        /// </summary>
        private void check_privi()
        {
            if (!cache.hasPrivi(309))
            {
                this.toolDelete.Visible = false;
                this.DeleteToolStripMenuItem.Visible = false;
            }
            if (!cache.hasPrivi(275))
            {
                this.toolDeleteMore.Visible = false;
                this.ToolBatDelete.Visible = false;
            }

            if (!cache.hasPrivi(311))
            {
                this.toolStripButtonCustomerDetail.Visible = false;
                this.ToolStripMenuItemCustomerDetail.Visible = false;
            }
            if (!cache.hasPrivi(312))
            {
                this.toolDetail.Visible = false;
                this.DetailToolStripMenuItem.Visible = false;
            }
        }

        /// <summary>
        /// Reloads page p from the database. The keyword is read from searchBox on every call, so
        /// paging, refresh and delete use whatever the box holds now, not the text of the last
        /// search click. Callers set p before calling; out-of-range values are pulled back below.
        /// </summary>
        public void search()
        {
            // list is reused rather than replaced. It is cleared before DataSource is set to null,
            // so DataBindingComplete never counts rows that are no longer there.
            if (list == null)
            {
                list = new List<MobileRecvSmsInfo>();
            }
            else
            {
                list.Clear();
            }
            String keyword = this.searchBox.Text;
            // A blank or whitespace-only keyword is passed as null, which searchCount and search
            // receive as no keyword.
            if (keyword == null || keyword.Trim().Equals(""))
            {
                keyword = null;
            }
            // The same normalised keyword is used for the count and the page load, so the page
            // count matches the rows search can return.
            int count = db.searchCount(keyword);


            // Round up to whole pages. For example, 45 records at 20 per page give 45 / 20 = 2
            // full pages, plus 1 for the remainder of 5, so 3 pages.
            this.total_page = count / this.ps;
            if (count % ps > 0)
            {
                total_page++;
            }

            // Clamps p after deletes or a narrower search have shrunk the page count. When count
            // is 0, total_page is 0 and p becomes -1, so the label reads page 0 of 0. The return
            // below keeps that -1 away from db.search.
            if (p > total_page - 1)
            {
                p = total_page - 1;
            }

            // The page label is 1-based. For example, p = 2 of 3 pages shows page 3 of 3.
            this.toolTotalCount.Text = "共:" + count + "条记录";
            this.toolTotalPage.Text = "当前第" + (p + 1) + "页/共" + total_page + "页";
            // Unbinds before the early return, so an empty result leaves an empty grid and not the
            // previous page.
            this.dataGridView_MobileRecvSms.DataSource = null;

            if (count == 0)
            {
                return;
            }
            // Fills list in place with at most ps rows of page p.
            db.search(keyword, list, ps, p);
            // One customer-name lookup is made per linked row, so a full page of 20 linked
            // messages makes 20 calls.
            CustomerDB customerDb = new CustomerDB();
            foreach (MobileRecvSmsInfo info in list)
            {
                // A customer_id of 0 or less means no linked customer, and customer_name is left
                // as loaded.
                if (info.customer_id > 0)
                {
                    info.customer_name = customerDb.getCustomerName(info.customer_id);
                }

                // Numbers are masked in the loaded objects themselves, so the grid and every later
                // action on list see only the masked values.
                if (!RunContext.getInstance().has_list_view_telephone_priv)
                {
                    info.org_telephone = Tools.encodeTel(info.org_telephone);
                    info.telephone = Tools.encodeTel(info.telephone);
                    // 通过短信内容解析电话号码，是为了防止添加客户时把电话粘贴到短信内容里出现泄漏
                    StringBuilder sb = new StringBuilder();
                    // sb receives the content as rewritten by foundTelephoneAndTele. The content
                    // is replaced only when at least one number was found, and is otherwise kept
                    // as is.
                    List<String> telList = Tools.foundTelephoneAndTele(info.content, sb);
                    if (telList.Count >= 1)
                    {
                        info.content = sb.ToString();
                    }
                }
                // User names are filled for every row, whatever the telephone privilege.
                info.user_name = cache.getUserRealName(info.user_id);
            }

            // Binding raises DataBindingComplete, which colours the rows. The column lookups below
            // only work after this point, because the columns are generated by the binding.
            this.dataGridView_MobileRecvSms.DataSource = list;

            // The columns are generated from the properties of MobileRecvSmsInfo. Renaming a
            // property breaks these lookups by name.
            this.dataGridView_MobileRecvSms.Columns["sms_id"].Visible = false;
            
            
            this.dataGridView_MobileRecvSms.Columns["telephone"].HeaderText = "电话号码";
            this.dataGridView_MobileRecvSms.Columns["telephone"].Width = 90;
            this.dataGridView_MobileRecvSms.Columns["telephone"].ReadOnly = true;
            // DisplayIndex is assigned in increasing order, which fixes the visible column order:
            // telephone, content, recv_date, customer_name, user_name.
            int index = 0;
            this.dataGridView_MobileRecvSms.Columns["telephone"].DisplayIndex = index++;

            this.dataGridView_MobileRecvSms.Columns["content"].HeaderText = "短信内容";
            this.dataGridView_MobileRecvSms.Columns["content"].Width = 280;
            this.dataGridView_MobileRecvSms.Columns["content"].ReadOnly = true;
            this.dataGridView_MobileRecvSms.Columns["content"].DisplayIndex = index++;

            this.dataGridView_MobileRecvSms.Columns["recv_date"].HeaderText = "接收时间";
            this.dataGridView_MobileRecvSms.Columns["recv_date"].Width = 120;
            this.dataGridView_MobileRecvSms.Columns["recv_date"].ReadOnly = true;
            this.dataGridView_MobileRecvSms.Columns["recv_date"].DisplayIndex = index++;

            // org_telephone stays in the data but is hidden. It is masked together with telephone
            // when the privilege is missing.
            this.dataGridView_MobileRecvSms.Columns["org_telephone"].HeaderText = "org_telephone";
            this.dataGridView_MobileRecvSms.Columns["org_telephone"].Visible = false;

            this.dataGridView_MobileRecvSms.Columns["customer_name"].HeaderText = "客户名称";
            this.dataGridView_MobileRecvSms.Columns["customer_name"].Width = 120;
            this.dataGridView_MobileRecvSms.Columns["customer_name"].DisplayIndex = index++;

            this.dataGridView_MobileRecvSms.Columns["customer_id"].Visible = false;

            this.dataGridView_MobileRecvSms.Columns["user_id"].HeaderText = "user_id";
            this.dataGridView_MobileRecvSms.Columns["user_id"].Visible = false;

            this.dataGridView_MobileRecvSms.Columns["group_id"].Visible = false;
            this.dataGridView_MobileRecvSms.Columns["is_process"].Visible = false;
            this.dataGridView_MobileRecvSms.Columns["is_process_str"].Visible = false;
            this.dataGridView_MobileRecvSms.Columns["group_name"].Visible = false;

            this.dataGridView_MobileRecvSms.Columns["user_name"].HeaderText = "接收人";
            this.dataGridView_MobileRecvSms.Columns["user_name"].DisplayIndex = index++;
            this.dataGridView_MobileRecvSms.Columns["user_name"].Width = 60;
        }

        /// <summary>
        /// Any new search starts again from the first page.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {

            // search() nulls DataSource itself as well. Setting p to 0 sends every new keyword
            // back to the first page.
            this.dataGridView_MobileRecvSms.DataSource = null;
            this.p = 0;
            search();
        }

        /// <summary>
        /// Opens the send form as a modal dialog with no preset recipient. The list is not reloaded
        /// after the dialog closes.
        /// </summary>
        private void toolNew_Click(object sender, EventArgs e)
        {
            MobileSendSmsModifyForm form = new MobileSendSmsModifyForm();
            form.Text = "发送手机短信";
            form.ShowDialog();
        }

        /// <summary>
        /// Shared by the toolbar button and the context menu. Deletes the record behind the current
        /// row and then reloads the page.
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

            // CurrentRow is the row moved to by a left click or by the right-click handler below.
            int index = row.Index;
            // Valid only while the grid is bound to list in the same order.
            MobileRecvSmsInfo selectedInfo = list[index];

            // Deletes by sms_id and then reloads the same page p. If that page is now past the
            // end, for example after removing the only row on the last page, search() moves p back
            // to the new last page.
            db.delete(selectedInfo.sms_id);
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
                p--;
                this.dataGridView_MobileRecvSms.DataSource = null;
                search();
            }
        }

        /// <summary>
        /// Does nothing on the last page. With no results total_page is 0, so p &lt; -1 fails and
        /// nothing happens.
        /// </summary>
        private void toolNext_Click(object sender, EventArgs e)
        {
            if (p < total_page - 1)
            {
                p++;
                this.dataGridView_MobileRecvSms.DataSource = null;
                search();
            }
        }

        /// <summary>
        /// Deletes every selected row and then refreshes once. Because nothing is rebound during
        /// the loop, each row.Index still points at the same entry in list.
        /// </summary>
        private void ToolBatDelete_Click(object sender, EventArgs e)
        {
            // In FullRowSelect mode this holds every highlighted row, and row.Index points into
            // list.
            DataGridViewSelectedRowCollection rows = this.dataGridView_MobileRecvSms.SelectedRows;
            if (rows == null)
            {
                return;
            }

            if (CrmMessageBox.Show("你确认要删除所选择的短信吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // Each selected record is deleted with its own db.delete call, in selection order.
            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow row = rows[i];
                if (row == null)
                {
                    return;
                }

                int index = row.Index;
                MobileRecvSmsInfo selectedInfo = list[index];

                db.delete(selectedInfo.sms_id);


            }

            // The grid is reloaded once after all deletes, and p is kept as it was. search()
            // clamps p if the page count has shrunk.
            this.dataGridView_MobileRecvSms.DataSource = null;
            search();
        }

        /// <summary>
        /// Resets to the first page and reruns the current keyword from the box.
        /// </summary>
        private void toolRefresh_Click(object sender, EventArgs e)
        {
            this.dataGridView_MobileRecvSms.DataSource = null;
            this.p = 0;
            search();
        }

        private void DetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The grid's DoubleClick is wired to this handler too. Checking the button's
            // visibility applies the detail privilege, which hides that button, to double-clicks
            // as well.
            if (!toolDetail.Visible)
            {
                return;
            }

            DataGridViewRow row = this.dataGridView_MobileRecvSms.CurrentRow;
            if (row == null)
            {
                return;
            }

            int index = row.Index;
            MobileRecvSmsInfo selectedInfo = list[index];

            // Only the id is passed on, and the detail form opens as a modal dialog.
            MobileRecvSmsDetailForm form = new MobileRecvSmsDetailForm(selectedInfo.sms_id);
            form.Text = "手机短信详情";
            form.ShowDialog();
        }

        /// <summary>
        /// Opens the send form for the customer when the message is linked to one, otherwise for
        /// the (possibly masked) sender telephone.
        /// </summary>
        private void toolStripLabelReturn_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = this.dataGridView_MobileRecvSms.CurrentRow;
            if (row == null)
            {
                return;
            }

            int index = row.Index;
            MobileRecvSmsInfo selectedInfo = list[index];
            if (selectedInfo.customer_id > 0)
            {
                MobileSendSmsModifyForm form = new MobileSendSmsModifyForm(selectedInfo.customer_id);
                form.ShowDialog();
            }
            else
            {
                MobileSendSmsModifyForm form = new MobileSendSmsModifyForm(selectedInfo.telephone);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Enter in the search box behaves like refresh and returns to the first page.
        /// </summary>
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Setting p here is repeated by toolRefresh_Click, which also sets it to 0 before
            // calling search().
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                this.p = 0;
                this.toolRefresh_Click(null, null);
            }
        }

        private void toolStripLabelCustomerDetail_Click(object sender, EventArgs e)
        {

            // The action needs a current row; with no rows nothing happens.
            DataGridViewRow row = this.dataGridView_MobileRecvSms.CurrentRow;
            if (row == null)
            {
                return;
            }

            int index = row.Index;
            MobileRecvSmsInfo selectedInfo = list[index];
            if (selectedInfo.customer_id > 0)
            {
                // Opens a non-modal customer detail form for a one-element id list.
                CustomerDetailForm2 detail = new CustomerDetailForm2(new List<int>() { selectedInfo.customer_id }, 0);
                detail.Text = "客户详情";
                detail.Show();
            }
            else
            {
                // Shown for any message whose customer_id is 0 or less.
                CrmMessageBox.Show("没有对应的客户!", "提醒窗口", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Moves the current row to the right-clicked cell so that context-menu actions apply to
        /// it. With several rows selected, the selection is left alone so that batch delete still
        /// sees all of them.
        /// </summary>
        private void dataGridView_MobileRecvSms_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The index checks exclude header cells, which report -1.
            if (e.Button == MouseButtons.Right && e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                // With more than one row selected the click changes nothing, so a batch delete
                // from the menu still covers every selected row.
                DataGridViewSelectedRowCollection rows = this.dataGridView_MobileRecvSms.SelectedRows;
                if (rows.Count > 1)
                {
                    return;
                }
                // In FullRowSelect mode, setting CurrentCell also selects the clicked row, so
                // single-row actions act on the row under the mouse.
                this.dataGridView_MobileRecvSms.CurrentCell = this.dataGridView_MobileRecvSms[e.ColumnIndex, e.RowIndex];
            }
        }

        /// <summary>
        /// Jumps to the last page. With a single page there is nothing to move to.
        /// </summary>
        private void toolEnd_Click(object sender, EventArgs e)
        {
            // For example, with 5 pages p becomes 4 and that page is loaded. Unlike the other
            // handlers it does not null DataSource first, but search() does that itself.
            if (total_page > 1)
            {
                p = total_page - 1;
                search();
            }
        }

        /// <summary>
        /// Alternates row colours by index over the rows bound from list.
        /// </summary>
        private void dataGridView_MobileRecvSms_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // The loop stops at the smaller of list.Count and the grid row count, so neither index
            // runs past its collection. Even rows (0, 2, …) get grey 221,221,221 and odd rows get
            // AliceBlue.
            for (int i = 0; i < list.Count && i < this.dataGridView_MobileRecvSms.Rows.Count; i++)
            {
                if (i % 2 == 0)
                {
                    this.dataGridView_MobileRecvSms.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
                }
                else
                {
                    this.dataGridView_MobileRecvSms.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
                }
            }
        }

        /// <summary>
        /// components owns the context menu strip, so disposing it here also releases the menu.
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
        /// Builds the layout: a search panel at the top, the grid filling the middle and the paging
        /// toolbar docked at the bottom. Each toolbar button and its context-menu item are wired to
        /// the same handler, and a grid double-click also goes to the detail handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle rowsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MobileRecvSmsListForm));
            this.dataGridView_MobileRecvSms = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip_MobileRecvSms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolBatDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.DetailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCustomerDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolTotalCount = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTotalPage = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolDelete = new System.Windows.Forms.ToolStripButton();
            this.toolDeleteMore = new System.Windows.Forms.ToolStripButton();
            this.toolDetail = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCustomerDetail = new System.Windows.Forms.ToolStripButton();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolPrev = new System.Windows.Forms.ToolStripButton();
            this.toolNext = new System.Windows.Forms.ToolStripButton();
            this.toolEnd = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.searchButton = new System.Windows.Forms.Button();
            this.searchBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_MobileRecvSms)).BeginInit();
            this.contextMenuStrip_MobileRecvSms.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_MobileRecvSms
            // 
            this.dataGridView_MobileRecvSms.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dataGridView_MobileRecvSms.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.dataGridView_MobileRecvSms.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dataGridView_MobileRecvSms.ColumnHeadersHeight = 27;
            this.dataGridView_MobileRecvSms.ContextMenuStrip = this.contextMenuStrip_MobileRecvSms;
            this.dataGridView_MobileRecvSms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_MobileRecvSms.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_MobileRecvSms.Name = "dataGridView_MobileRecvSms";
            this.dataGridView_MobileRecvSms.RowHeadersWidth = 25;
            rowsCellStyle.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            rowsCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_MobileRecvSms.RowsDefaultCellStyle = rowsCellStyle;
            this.dataGridView_MobileRecvSms.RowTemplate.Height = 23;
            this.dataGridView_MobileRecvSms.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_MobileRecvSms.Size = new System.Drawing.Size(525, 249);
            this.dataGridView_MobileRecvSms.TabIndex = 0;
            this.dataGridView_MobileRecvSms.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_MobileRecvSms_CellMouseDown);
            this.dataGridView_MobileRecvSms.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_MobileRecvSms_DataBindingComplete);
            this.dataGridView_MobileRecvSms.DoubleClick += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // contextMenuStrip_MobileRecvSms
            // 
            this.contextMenuStrip_MobileRecvSms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DeleteToolStripMenuItem,
            this.ToolBatDelete,
            this.DetailToolStripMenuItem,
            this.ToolStripMenuItemCustomerDetail});
            this.contextMenuStrip_MobileRecvSms.Name = "contextMenuStrip_MobileRecvSms";
            this.contextMenuStrip_MobileRecvSms.Size = new System.Drawing.Size(125, 92);
            // 
            // DeleteToolStripMenuItem
            // 
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.DeleteToolStripMenuItem.Text = "删除";
            this.DeleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // ToolBatDelete
            // 
            this.ToolBatDelete.Name = "ToolBatDelete";
            this.ToolBatDelete.Size = new System.Drawing.Size(124, 22);
            this.ToolBatDelete.Text = "批量删除";
            this.ToolBatDelete.Click += new System.EventHandler(this.ToolBatDelete_Click);
            // 
            // DetailToolStripMenuItem
            // 
            this.DetailToolStripMenuItem.Name = "DetailToolStripMenuItem";
            this.DetailToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.DetailToolStripMenuItem.Text = "短信详情";
            this.DetailToolStripMenuItem.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // ToolStripMenuItemCustomerDetail
            // 
            this.ToolStripMenuItemCustomerDetail.Name = "ToolStripMenuItemCustomerDetail";
            this.ToolStripMenuItemCustomerDetail.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuItemCustomerDetail.Text = "客户详情";
            this.ToolStripMenuItemCustomerDetail.Click += new System.EventHandler(this.toolStripLabelCustomerDetail_Click);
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
            this.toolDelete,
            this.toolDeleteMore,
            this.toolDetail,
            this.toolStripButtonCustomerDetail,
            this.toolRefresh,
            this.toolStripSeparator1,
            this.toolPrev,
            this.toolNext,
            this.toolEnd});
            this.toolStrip1.Location = new System.Drawing.Point(0, 308);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(525, 25);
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
            // toolDelete
            // 
            this.toolDelete.Name = "toolDelete";
            this.toolDelete.Size = new System.Drawing.Size(36, 22);
            this.toolDelete.Text = "删除";
            this.toolDelete.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // toolDeleteMore
            // 
            this.toolDeleteMore.Name = "toolDeleteMore";
            this.toolDeleteMore.Size = new System.Drawing.Size(60, 22);
            this.toolDeleteMore.Text = "批量删除";
            this.toolDeleteMore.Click += new System.EventHandler(this.ToolBatDelete_Click);
            // 
            // toolDetail
            // 
            this.toolDetail.Name = "toolDetail";
            this.toolDetail.Size = new System.Drawing.Size(60, 22);
            this.toolDetail.Text = "短信详情";
            this.toolDetail.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // toolStripButtonCustomerDetail
            // 
            this.toolStripButtonCustomerDetail.Name = "toolStripButtonCustomerDetail";
            this.toolStripButtonCustomerDetail.Size = new System.Drawing.Size(60, 22);
            this.toolStripButtonCustomerDetail.Text = "客户详情";
            this.toolStripButtonCustomerDetail.Click += new System.EventHandler(this.toolStripLabelCustomerDetail_Click);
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
            // toolEnd
            // 
            this.toolEnd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolEnd.Image = ((System.Drawing.Image)(resources.GetObject("toolEnd.Image")));
            this.toolEnd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolEnd.Name = "toolEnd";
            this.toolEnd.Size = new System.Drawing.Size(36, 22);
            this.toolEnd.Text = "末页";
            this.toolEnd.Click += new System.EventHandler(this.toolEnd_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.searchButton);
            this.panel1.Controls.Add(this.searchBox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(525, 59);
            this.panel1.TabIndex = 3;
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.searchButton.Location = new System.Drawing.Point(291, 19);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 2;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // searchBox
            // 
            this.searchBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchBox.Location = new System.Drawing.Point(103, 20);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(175, 21);
            this.searchBox.TabIndex = 1;
            this.searchBox.WordWrap = false;
            this.searchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "短信关键词：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView_MobileRecvSms);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 59);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(525, 249);
            this.panel2.TabIndex = 4;
            // 
            // MobileRecvSmsListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(525, 333);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MobileRecvSmsListForm";
            this.Text = "MobileRecvSms List";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_MobileRecvSms)).EndInit();
            this.contextMenuStrip_MobileRecvSms.ResumeLayout(false);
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
