/*
 * Lists the phones assigned to users, one page at a time, filtered by the mobile-number text in
 * the search box and scoped to the user in RunContext. The constructor sets a page size of 20 and
 * page 0, hides actions the user lacks privileges for, then calls search(). search() counts the
 * matches, derives the page count, clamps the page, loads one page into a fresh list, fills
 * alloc_user and binds the list to the grid. Every row action maps the grid's CurrentRow index
 * straight into list, so grid rows and list entries must stay in the same order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using com.solvetec.crm.dao;
using com.solvetec.crm.bean;
using System.Collections.Generic;
using com.solvetec.crm.util;
using com.solvetec.crm.cache;

namespace SampleDocking {
    public partial class UserMobilePersonListForm : Form {        
        /// <summary>
        /// Rows per page; changed only through the page-size box, and 20 again whenever that box
        /// holds zero or less.
        /// </summary>
        private int ps;
        /// <summary>
        /// Zero-based index of the page shown; the page box displays p + 1.
        /// </summary>
        private int p;
        /// <summary>
        /// Page count derived by search(); toolNext uses it as its upper bound.
        /// </summary>
        private int total_page;
        /// <summary>
        /// Rows of the current page; row.Index in the grid is used directly as an index into this
        /// list.
        /// </summary>
        List<UserMobileInfo> list;
        UserMobileDB db;
        CommonDataCache cache;
        
        public UserMobilePersonListForm() {
            ps = 20;
            p = 0;
            total_page = 0;
            db = new UserMobileDB();
            cache = CommonDataCache.getInstance();
            InitializeComponent();
            // Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridView_UserMobile.Handle;
            // Privileges are applied before the first search, so hidden buttons never appear, even
            // briefly.
            check_privi();
            search();
        }
        
        private void check_privi(){
            if(!cache.hasPrivi(2355)){
                this.toolModify.Visible = false;
                this.ModifyToolStripMenuItem.Visible = false;
            }
            if(!cache.hasPrivi(2356)){
                this.DetailToolStripMenuItem.Visible = false;
                this.toolDetail.Visible = false;
            }
            if(!cache.hasPrivi(2357)){
                this.toolConnect.Visible = false;
                this.ToolStripMenuItemConnect.Visible = false;
            }
            if(!cache.hasPrivi(2359)){
                this.toolReConnect.Visible = false;
                this.ToolStripMenuItemReconnect.Visible = false;
            }
        }
        
        /// <summary>
        /// Rebuilds the whole grid from the database for the current text, ps and p; every paging,
        /// refresh and post-edit path ends here.
        /// </summary>
        public void search() {
            if (list == null) {
                list = new List<UserMobileInfo>();
            }else{
                list = new List<UserMobileInfo>(); // a new list: Mono keeps the old row position when the same list is bound again
            }
            string qc = this.searchBox.Text;
            // Blank or whitespace-only text is sent to the count and search calls as null rather
            // than as spaces.
            if (qc == null || qc.Trim().Equals("")) {
                qc = null;
            }
            int user_id = RunContext.getInstance().user.user_id;
            int count = db.searchCount(qc,user_id);
            // Ceiling division, for example 45 rows at 20 per page gives 2 and a remainder of 5,
            // so 3 pages.
            total_page = count / ps;
            if (count % ps > 0) {
                total_page++;
            }
            // Pulls p back to the last page when the count shrank or a large page was typed, for
            // example p 5 with 3 pages becomes 2.
            if (p > (total_page-1)) {
                p = total_page - 1;
            }
            this.dataGridView_UserMobile.DataSource = null;
            this.toolTotalCount.Text = "共:" + count + "条";
            this.toolTotalPage.Text = "第" + (p + 1) + "页/共" + total_page + "页";
            this.toolStripTextBox_page.Text = (p + 1) + "";
            this.toolStripTextBox_Number.Text = ps + "";
            // With no rows the grid stays unbound and the column setup below is skipped, since it
            // looks up columns generated from a bound list.
            if (count == 0) {
                return;
            }
            // Fills list with page p of size ps for this filter and user.
            db.search(qc, user_id, list, ps, p);
            this.dataGridView_UserMobile.DataSource = list;
            // alloc_user is not loaded by the query; supply builds it for each row from the cache.
            foreach(UserMobileInfo u in list){
                this.supply(u);
            }
            
            // Columns are found by the bean's property names, so renaming a property breaks these
            // lookups. The i counter fixes the visible order, mobile at 0 through notes at 12.
            this.dataGridView_UserMobile.Columns["group_name"].Visible = false;
            this.dataGridView_UserMobile.Columns["user_id"].Visible = false;
            this.dataGridView_UserMobile.Columns["group_id"].Visible = false;
            int i = 0;

            this.dataGridView_UserMobile.Columns["mobile_id"].Visible = false;
            this.dataGridView_UserMobile.Columns["mobile"].HeaderText = "手机号码";
            this.dataGridView_UserMobile.Columns["mobile"].ReadOnly = true;
            this.dataGridView_UserMobile.Columns["mobile"].Width = 90;
            this.dataGridView_UserMobile.Columns["mobile"].DisplayIndex = i++;

            this.dataGridView_UserMobile.Columns["imie"].HeaderText = "IMIE";
            this.dataGridView_UserMobile.Columns["imie"].ReadOnly = true;
            this.dataGridView_UserMobile.Columns["imie"].Width = 70;
            this.dataGridView_UserMobile.Columns["imie"].DisplayIndex = i++;

            this.dataGridView_UserMobile.Columns["device_id"].HeaderText = "硬件编号";
            this.dataGridView_UserMobile.Columns["device_id"].ReadOnly = true;
            this.dataGridView_UserMobile.Columns["device_id"].Width = 95;
            this.dataGridView_UserMobile.Columns["device_id"].DisplayIndex = i++;

            this.dataGridView_UserMobile.Columns["local_ip_addr"].HeaderText = "设备IP";
            this.dataGridView_UserMobile.Columns["local_ip_addr"].ReadOnly = true;
            this.dataGridView_UserMobile.Columns["local_ip_addr"].Width = 90;
            this.dataGridView_UserMobile.Columns["local_ip_addr"].DisplayIndex = i++;

            this.dataGridView_UserMobile.Columns["brand"].HeaderText = "手机品牌";
            this.dataGridView_UserMobile.Columns["brand"].ReadOnly = true;
            this.dataGridView_UserMobile.Columns["brand"].Width = 65;
            this.dataGridView_UserMobile.Columns["brand"].DisplayIndex = i++;

            this.dataGridView_UserMobile.Columns["model"].HeaderText = "手机型号";
            this.dataGridView_UserMobile.Columns["model"].ReadOnly = true;
            this.dataGridView_UserMobile.Columns["model"].Width = 65;
            this.dataGridView_UserMobile.Columns["model"].DisplayIndex = i++;

            this.dataGridView_UserMobile.Columns["label"].HeaderText = "手机标签";
            this.dataGridView_UserMobile.Columns["label"].ReadOnly = true;
            this.dataGridView_UserMobile.Columns["label"].Width = 65;
            this.dataGridView_UserMobile.Columns["label"].DisplayIndex = i++;
                        
            this.dataGridView_UserMobile.Columns["android_version"].HeaderText = "安卓版本";
            this.dataGridView_UserMobile.Columns["android_version"].ReadOnly = true;
            this.dataGridView_UserMobile.Columns["android_version"].Width = 65;
            this.dataGridView_UserMobile.Columns["android_version"].DisplayIndex = i++;

            this.dataGridView_UserMobile.Columns["buy_date"].HeaderText = "购买时间";
            this.dataGridView_UserMobile.Columns["buy_date"].ReadOnly = true;
            this.dataGridView_UserMobile.Columns["buy_date"].Width = 78;
            this.dataGridView_UserMobile.Columns["buy_date"].DisplayIndex = i++;

            this.dataGridView_UserMobile.Columns["buy_cost"].HeaderText = "购买成本";
            this.dataGridView_UserMobile.Columns["buy_cost"].ReadOnly = true;
            this.dataGridView_UserMobile.Columns["buy_cost"].Width = 65;
            this.dataGridView_UserMobile.Columns["buy_cost"].DisplayIndex = i++;

            this.dataGridView_UserMobile.Columns["alloc_user"].HeaderText = "领用人";
            this.dataGridView_UserMobile.Columns["alloc_user"].ReadOnly = true;
            this.dataGridView_UserMobile.Columns["alloc_user"].Width = 130;
            this.dataGridView_UserMobile.Columns["alloc_user"].DisplayIndex = i++;

            this.dataGridView_UserMobile.Columns["receive_date"].HeaderText = "领用时间";
            this.dataGridView_UserMobile.Columns["receive_date"].ReadOnly = true;
            this.dataGridView_UserMobile.Columns["receive_date"].Width = 78;
            this.dataGridView_UserMobile.Columns["receive_date"].DisplayIndex = i++;

            this.dataGridView_UserMobile.Columns["notes"].HeaderText = "备注";
            this.dataGridView_UserMobile.Columns["notes"].ReadOnly = true;
            this.dataGridView_UserMobile.Columns["notes"].Width = 140;
            this.dataGridView_UserMobile.Columns["notes"].DisplayIndex = i++;
        }

        /// <summary>
        /// A new search always starts again at the first page.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e) {
            this.dataGridView_UserMobile.DataSource = null;
            p = 0;
            this.search();
        }

        /// <summary>
        /// Opens the edit dialog for the current row, then reloads the same page so the edits show.
        /// </summary>
        private void ModifyToolStripMenuItem_Click(object sender, EventArgs e) {
            DataGridViewRow row = this.dataGridView_UserMobile.CurrentRow;
            if (row == null) {
                return;
            }
            int index = row.Index;
            // Relies on list having the same order as the grid rows; reordering the list after
            // binding would open the wrong record.
            UserMobileInfo data = list[index];
            
            UserMobileModifyForm child = new UserMobileModifyForm(data.mobile_id);
            child.Text = "修改员工手机";
            child.ShowDialog();
            search();
        }

        /// <summary>
        /// Does nothing on the first page; otherwise steps back one page and reloads.
        /// </summary>
        private void toolPrev_Click(object sender, EventArgs e) {
            if (p > 0) {
                p--;
                this.dataGridView_UserMobile.DataSource = null;
                search();
            }
        }

        /// <summary>
        /// Does nothing on the last page, using total_page from the most recent search.
        /// </summary>
        private void toolNext_Click(object sender, EventArgs e) {
            if (p < (total_page - 1)) {
                p++;
                this.dataGridView_UserMobile.DataSource = null;
                search();
            }
        }

        /// <summary>
        /// Asks for confirmation, deletes every selected row by its mobile_id, then reloads the
        /// grid.
        /// </summary>
        private void ToolBatDelete_Click(object sender, EventArgs e) {
            DataGridViewSelectedRowCollection dc = this.dataGridView_UserMobile.SelectedRows;
            if (dc == null || dc.Count == 0) {
                return;
            }
            if (CrmMessageBox.Show("你确认要删除所选择的记录吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes) {
                return;
            }
            for (int i = 0; i < dc.Count; i++) {
                DataGridViewRow row = dc[i];
                if (row == null) {
                    return;
                }
                int index = row.Index;
                UserMobileInfo data = list[index];
                db.delete(data.mobile_id);
            }
            this.dataGridView_UserMobile.DataSource = null;
            search();
        }

        /// <summary>
        /// Goes back to the first page but keeps the search text.
        /// </summary>
        private void toolRefresh_Click(object sender, EventArgs e) {
            this.dataGridView_UserMobile.DataSource = null;
            p = 0;
            search();
        }

        private void DetailToolStripMenuItem_Click(object sender, EventArgs e) {
            DataGridViewRow row = this.dataGridView_UserMobile.CurrentRow;
            if (row == null || !cache.hasPrivi(2356)) { // the grid double-click reaches here too
                return;
            }
            int index = row.Index;
            // Unlike modify, the grid is not reloaded after the dialog closes.
            UserMobileInfo data = list[index];           
            UserMobileDetailForm child = new UserMobileDetailForm(data.mobile_id);
            child.Text = "员工手机详情";
            child.ShowDialog();            
        }

        /// <summary>
        /// Sets the owner label as the user's real name followed by the group name in parentheses,
        /// or an empty string when mobile_id is not positive.
        /// </summary>
        private void supply(UserMobileInfo usermobile) {
            if (usermobile.mobile_id > 0) {
                usermobile.alloc_user = cache.getUserRealName(usermobile.user_id) + "(" + cache.getGroupName(usermobile.group_id) + ")";
            }else{
                usermobile.alloc_user = "";
            }
        }

        /// <summary>
        /// On Enter, the typed one-based page becomes zero-based, so 3 gives p 2; text that is not
        /// a number is ignored, and search() pulls a page that is too high back to the last one.
        /// </summary>
        private void toolStripTextBox_page_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                try {
                    p = Convert.ToInt32(this.toolStripTextBox_page.Text) - 1;
                } catch (Exception) {
                    return;
                }
                search();
            }
        }

        /// <summary>
        /// Only stores the new page size; nothing reloads until the next search, and p stays the
        /// same, so that page then starts at a different row.
        /// </summary>
        private void toolStripTextBox_Number_TextChanged(object sender, EventArgs e) {
            // Text that is partly typed or not a number leaves the previous ps in place.
            if (!isnumber(this.toolStripTextBox_Number.Text.ToString()))
            {
                return;
            }
            try {
                ps = Convert.ToInt32(this.toolStripTextBox_Number.Text);
            } catch (Exception) {
                ps = 20;
            }
            if (ps <= 0) {
                ps = 20;
            }
        }

        /// <summary>
        /// True only for non-blank text that Convert.ToInt32 accepts. The parameter p hides the
        /// page field of the same name inside this method.
        /// </summary>
        public bool isnumber(string p){
            if (p == null || p.Trim().Equals("")) {
                return false;
            }
            try {
                Convert.ToInt32(p);
                return true;
            } catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Draws a one-based row number in the row header, right-aligned in the header width less 4
        /// pixels; numbering starts again at 1 on every page.
        /// </summary>
        private void dataGridView_UserMobile_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e) {
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, this.dataGridView_UserMobile.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), this.dataGridView_UserMobile.RowHeadersDefaultCellStyle.Font, rectangle, this.dataGridView_UserMobile.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        /// <summary>
        /// Shades alternate rows, with even indexes grey and odd ones AliceBlue, running over
        /// list.Count rows.
        /// </summary>
        private void dataGridView_UserMobile_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e) {
            for (int i = 0; i < list.Count; i++) {
                if (i % 2 == 0) {
                    this.dataGridView_UserMobile.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                } else {
                    this.dataGridView_UserMobile.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }

        /// <summary>
        /// Opens phone control only for a saved row with an assigned device whose stored link
        /// status is 1; the second argument is true when the user lacks privilege 2412.
        /// </summary>
        private void toolConnect_Click(object sender, EventArgs e) {
            DataGridViewRow row = this.dataGridView_UserMobile.CurrentRow;
            if (row == null) {
                return;
            }
            int index = row.Index;
            UserMobileInfo data = list[index];
            if (data.mobile_id == 0) {
                return;
            }
            if (data.device_id.Equals("")) {
                CrmMessageBox.Show("请联系管理员分配具体的手机设备","错误窗口");
                return;
            }
            // This local db shadows the form's UserMobileDB field.
            UsbDeviceDB db = new UsbDeviceDB();
            UsbDeviceInfo device = new UsbDeviceInfo();
            db.get(data.device_id,device);
            if (device.nvc_link_status != 1) {
                CrmMessageBox.Show("该手机没有连接,请重新插拨或检查手机电源", "错误窗口");
                return;
            }
            com.solvetec.crm.mobile.MBFormManager.getInstance().create(device, !cache.hasPrivi(2412));
        }

        /// <summary>
        /// Asks for a reconnect by deleting the device's record through UsbDeviceDB, then tells the
        /// user to wait.
        /// </summary>
        private void toolReConnect_Click(object sender, EventArgs e) {
            DataGridViewRow row = this.dataGridView_UserMobile.CurrentRow;
            if (row == null) {
                return;
            }
            int index = row.Index;
            UserMobileInfo data = list[index];
            if (data.mobile_id == 0) {
                return;
            }
            if (data.device_id.Equals("")) {
                CrmMessageBox.Show("请联系管理员分配具体的手机设备", "错误窗口");
                return;
            }
            UsbDeviceDB db = new UsbDeviceDB();
            db.delete(data.device_id);
            CrmMessageBox.Show("已发送了设备重连请求,稍等片刻即可控制手机", "提醒窗口");
        }

        /// <summary>
        /// A right-click on a data cell makes that row current, so the context menu acts on the
        /// clicked row; when more than one row is selected, the selection is left as it is.
        /// </summary>
        private void dataGridView_UserMobile_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {
            if (e.Button == MouseButtons.Right && e.ColumnIndex > -1 && e.RowIndex > -1) {
                DataGridViewSelectedRowCollection dc = this.dataGridView_UserMobile.SelectedRows;
                if (dc.Count > 1) {
                    return;
                }
                this.dataGridView_UserMobile.CurrentCell = this.dataGridView_UserMobile[e.ColumnIndex, e.RowIndex];
            }
         }

        /// <summary>
        /// Enter in the search box works like refresh: back to page 0, then search.
        /// </summary>
        private void searchBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                this.toolRefresh_Click(null, null);
            }
        }
     }
}
