/*
 * Shows customers that have not been allocated, in a paged read-only grid, and lets the user
 * search, page through, allocate, edit, delete and view them. search does the main work: it counts
 * matches through CustomerDB, works out the page count, loads one page into list, passes each
 * record through supply to fill names and mask phones, and then binds list and arranges the
 * columns. The fields p, ps and total_page hold the paging state. The toolbar handlers change them
 * and then call search again. Row actions find their customer by matching the grid row index to
 * list, and privileges from CommonDataCache decide which actions the user can see.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;

using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// A borderless form with no control box. The designer puts the search panel at the top, the
    /// grid in the middle and the paging toolbar at the bottom.
    /// </summary>
    public class CustomerNoAllocListForm : Form
    {
        /// <summary>
        /// Rows per page. search divides by it, so the TextChanged handler replaces zero or
        /// negative values with the configured default.
        /// </summary>
        private int ps;
        /// <summary>
        /// Zero-based index of the page shown. Handlers set it before calling search, which pulls
        /// it back when it is past the last page.
        /// </summary>
        private int p;
        /// <summary>
        /// Number of pages from the last search. toolNext and toolEnd read it to limit their moves.
        /// </summary>
        private int total_page;
        /// <summary>
        /// Supplies privileges, user names, category text, colours and status rules.
        /// </summary>
        private CommonDataCache cache = CommonDataCache.getInstance();
        /// <summary>
        /// Records on the current page. It is replaced on every search, and every row handler
        /// indexes it by grid row number.
        /// </summary>
        private List<CustomerInfo> list;
        /// <summary>
        /// Runs the count, page, single-record and delete queries for this form.
        /// </summary>
        private CustomerDB db;
        /// <summary>
        /// Starts false and is set only by check_privi. When true, supply leaves readable the phone
        /// numbers of customers registered in the last 30 days, even for users without the
        /// list-phone privilege.
        /// </summary>
        private bool has_view_neay_30_days_tele;
        /// <summary>
        /// Container that owns the context menu, so Dispose releases it together with the form.
        /// </summary>
        private IContainer components;
        private DataGridView dataGridView_Customer;
        private ToolStrip toolStrip1;
        private ToolStripButton toolPrev;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolNext;
        private Panel panel2;
        private ContextMenuStrip contextMenuStrip_Customer;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel toolTotalCount;
        private ToolStripLabel toolTotalPage;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolRefresh;
        private ToolStripMenuItem ToolStripMenuReAlloc;
        private ToolStripButton toolReAlloc;
        private Label label1;
        private TextBox searchBox;
        private Button searchButton;
        private Label label2;
        private Label label3;
        private DateTimePicker dateTimeBegin;
        private DateTimePicker dateTimeEnd;
        private Panel panel1;
        private ToolStripMenuItem ToolStripMenuItemDetail;
        private ToolStripButton toolStripButtonDetail;
        private ToolStripButton toolEnd;
        private ToolStripMenuItem ToolStripMenuItemDelete;
        private ToolStripButton toolDelete;
        private ToolStripLabel toolStripLabel2;
        /// <summary>
        /// Holds the 1-based page number that the GO label jumps to.
        /// </summary>
        private ToolStripTextBox toolStripTextBox_page;
        private ToolStripLabel toolStripLabel3;
        /// <summary>
        /// A label used as a button. Clicking it runs toolStripLabel_go_Click.
        /// </summary>
        private ToolStripLabel toolStripLabel_go;
        /// <summary>
        /// Page-size box. The designer limits it to 4 characters, and its handlers update ps and
        /// reload.
        /// </summary>
        private ToolStripTextBox toolStripTextBoxNumberPerPage;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton toolModify;
        private ToolStripMenuItem ModifyToolStripMenuItem;
        /// <summary>
        /// Loads the first page during construction, so the grid has data before the form is first
        /// shown.
        /// </summary>
        public CustomerNoAllocListForm()
        {
            // Order matters. The page size must be set before the designer controls exist. Writing
            // the page-size box then fires its TextChanged handler, which re-reads ps from the
            // same text. check_privi runs before search because it sets the begin date and the
            // phone-view flag that supply reads.
            ps = Config.CUSTOMER_NUMBER_PER_PAGE;
            // p and total_page start at zero. search works out total_page before any handler reads
            // it.
            p = 0;
            total_page = 0;
            db = new CustomerDB();
            // Creates the controls and wires the handlers. Nothing above this line may touch a
            // control.
            InitializeComponent();
            toolStripTextBoxNumberPerPage.Text = ps.ToString();
            init();
            check_privi();
            // Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridView_Customer.Handle;
            // Runs with p at 0 and the begin date from configuration, so the form opens on page 1.
            search();
        }
        private void init()
        {
        }
        /// <summary>
        /// Hides each action on both the toolbar and the context menu when its privilege is
        /// missing, so the two entry points stay in step. It also loads the default begin date and
        /// records whether recently registered customers may show their phone.
        /// </summary>
        private void check_privi()
        {
            CommonDataCache cache = CommonDataCache.getInstance();
            if (!cache.hasPrivi(103))
            {
                this.toolReAlloc.Visible = false;
                this.ToolStripMenuReAlloc.Visible = false;
            }
            if (!cache.hasPrivi(462))
            {
                this.toolStripButtonDetail.Visible = false;
                this.ToolStripMenuItemDetail.Visible = false;
            }
            if (!cache.hasPrivi(994))
            {
                this.toolDelete.Visible = false;
                this.ToolStripMenuItemDelete.Visible = false;
            }
            if (!cache.hasPrivi(1368))
            {
                this.toolModify.Visible = false;
                ModifyToolStripMenuItem.Visible = false;
            }
            // The configured date is parsed with the zh-cn culture. If parsing fails, the picker
            // keeps its designer value and the form still opens.
            try
            {
                System.Globalization.CultureInfo MyCultureInfo = System.Globalization.CultureInfo.CreateSpecificCulture("zh-cn");
                dateTimeBegin.Value = DateTime.Parse(Config.CUSTOMER_SEARCH_BEGIN_DATE, MyCultureInfo, System.Globalization.DateTimeStyles.None);
            }
            catch (Exception e)
            {

            }
            if (cache.hasPrivi(2331))
            {
                this.has_view_neay_30_days_tele = true;
            }
        }
        /// <summary>
        /// Rebuilds the current page from the database. list is a new list on each search, and the grid
        /// rows map one-to-one onto it by index. Every handler that reads list[row.Index] relies on
        /// that, so the list must not be sorted or filtered apart from the grid.
        /// </summary>
        public void search()
        {
            // Both branches make a new list. The note on the else branch gives the reason a list
            // is never reused.
            if (list == null)
            {
                list = new List<CustomerInfo>();
            }
            else
            {
                list = new List<CustomerInfo>(); // a new list: Mono keeps the old row position when the same list is bound again
            }
            // One text box supplies the customer number, the name and the phone text for the
            // query.
            String name = searchBox.Text;
            if (name == null)
            {
                name = "";
            }
            // If formatting throws, begin stays null and is passed to the query as null. end below
            // works the same way.
            String begin = null;
            try
            {
                DateTime dt = this.dateTimeBegin.Value;
                begin = dt.ToString("yyyy-MM-dd");
            }
            catch (Exception e)
            {

            }
            String end = null;
            try
            {
                DateTime dt = this.dateTimeEnd.Value;
                end = dt.ToString("yyyy-MM-dd");
            }
            catch (Exception e)
            {

            }
            // telOrName stays empty and property_id stays 0 in this method, so both reach the
            // queries unchanged and name is the only text filter.
            String telOrName = "";

            int property_id = 0;
            int customer_id = 0;
            bool has_specif_customer = false;
            int total_count = 0;
            // A numeric entry of 1 to 6 characters is first tried as a customer number. It becomes
            // a single-row result only if that customer is still unallocated. Otherwise the same
            // text falls through to the ordinary name and phone search below.
            if (name.Length > 0 && name.Length < 7 && Tools.IsNumber(name))
            {
                try
                {
                    // If conversion throws, customer_id stays 0 and the unallocated check runs for
                    // 0.
                    customer_id = Convert.ToInt32(name);
                }
                catch (Exception e)
                {
                }
                // For example, text 1234 for an unallocated customer gives total_count 1 and one
                // page. For an allocated customer it gives 0, and the name search then runs with
                // the text 1234.
                total_count = this.db.existNoAlloc(customer_id) ? 1 : 0;
                if (total_count == 1)
                {
                    has_specif_customer = true;
                }
            }
            if (!has_specif_customer)
            {
                // Counts with the same filters that searchNoAlloc uses below, so the total and the
                // page contents agree.
                total_count = this.db.searchNoAllocCount(name, begin, end, property_id, telOrName);
            }

            // Ceiling division. For example, 45 records at 20 per page gives 45 / 20 = 2, and the
            // remainder 5 adds a third page.
            total_page = total_count / ps;
            if ((total_count % ps) > 0)
            {
                total_page++;
            }
            // Pulls p back onto the last page when the result set shrank, for instance after a
            // delete on the final page. With no results total_page is 0 and p becomes -1. The
            // early return below keeps that value from reaching the query, and the label then
            // reads page 0 of 0.
            if (p > (total_page - 1))
            {
                p = total_page - 1;
            }

            // The count label shows total_count as it is. The page label adds 1 to p, so users see
            // page numbers starting from 1.
            this.toolTotalCount.Text = "共:" + total_count + "条记录";
            this.toolTotalPage.Text = "当前第" + (p + 1) + "页/共" + total_page + "页";
            // Cleared before the empty-result return so a search with no hits leaves an empty grid
            // instead of the previous page.
            this.dataGridView_Customer.DataSource = null;
            if (total_count == 0)
                return;

            // With one matching customer total_page is 1, so the clamp above has set p to 0 and no
            // page offset is needed.
            if (has_specif_customer)
            {
                CustomerInfo customer = new CustomerInfo();
                this.db.get(customer_id, customer);
                list.Add(customer);
            }
            else
            {
                // Fills list in place with page p, holding ps rows.
                this.db.searchNoAlloc(name, begin, end, property_id, telOrName, list, ps, p);
            }
            // Names, categories and phone masking are applied after loading and before binding, so
            // the grid never shows the raw values.
            foreach (CustomerInfo customer in list)
            {
                this.supply(customer);
            }
            // Column is the running display position. Only columns given a DisplayIndex below
            // appear, in the order they are listed here. Every column name must exist on
            // CustomerInfo, or the indexer returns null and the property access throws.
            int Column = 0;
            // Binding builds one column for each property of CustomerInfo and raises
            // DataBindingComplete, which colours the rows. The lines that follow hide or label
            // these columns by name.
            this.dataGridView_Customer.DataSource = list;
            // A hidden column still belongs to the grid. DataBindingComplete can therefore still
            // style status_name after it is hidden here.
            this.dataGridView_Customer.Columns["age"].Visible = false;
            this.dataGridView_Customer.Columns["stock_age"].Visible = false;
            this.dataGridView_Customer.Columns["is_loss"].Visible = false;
            this.dataGridView_Customer.Columns["status_name"].Visible = false;
            this.dataGridView_Customer.Columns["has_join_name"].Visible = false;
            this.dataGridView_Customer.Columns["join_version_name"].Visible = false;
            this.dataGridView_Customer.Columns["join_version_time"].Visible = false;
            this.dataGridView_Customer.Columns["vip_name"].Visible = false;
            this.dataGridView_Customer.Columns["vip_money"].Visible = false;
            this.dataGridView_Customer.Columns["vip_start_date"].Visible = false;
            this.dataGridView_Customer.Columns["vip_over_date"].Visible = false;
            this.dataGridView_Customer.Columns["vip_exten_date"].Visible = false;
            this.dataGridView_Customer.Columns["stock_name"].Visible = false;
            this.dataGridView_Customer.Columns["check_user_id"].Visible = false;
            this.dataGridView_Customer.Columns["check_time"].Visible = false;
            this.dataGridView_Customer.Columns["status"].Visible = false;
            this.dataGridView_Customer.Columns["alloc_date"].Visible = false;
            this.dataGridView_Customer.Columns["is_weixin"].Visible = false;
            this.dataGridView_Customer.Columns["is_weixin_s"].Visible = false;
            this.dataGridView_Customer.Columns["is_weixin_agree"].Visible = false;
            this.dataGridView_Customer.Columns["is_weixin_agree_s"].Visible = false;
            this.dataGridView_Customer.Columns["last_modify_property_date"].Visible = false;
            this.dataGridView_Customer.Columns["agree_weixin_time"].Visible = false;
            this.dataGridView_Customer.Columns["ad_tel_id"].Visible = false;
            this.dataGridView_Customer.Columns["ad_tel_name"].Visible = false;
            this.dataGridView_Customer.Columns["is_weixin"].Visible = false;
            this.dataGridView_Customer.Columns["is_group"].Visible = false;
            this.dataGridView_Customer.Columns["owner_uin"].Visible = false;
            this.dataGridView_Customer.Columns["signature"].Visible = false;
            this.dataGridView_Customer.Columns["rcontact_type"].Visible = false;
            this.dataGridView_Customer.Columns["owner_weixin_nickname"].Visible = false;
            this.dataGridView_Customer.Columns["owner_weixin_number"].Visible = false;
            this.dataGridView_Customer.Columns["nick_name"].Visible = false;
            this.dataGridView_Customer.Columns["remark_name"].Visible = false;
            this.dataGridView_Customer.Columns["rcontact_type_name"].Visible = false;
            this.dataGridView_Customer.Columns["alias"].Visible = false;
            this.dataGridView_Customer.Columns["share_to_user"].Visible = false;
            this.dataGridView_Customer.Columns["is_apply_direct_broadcast"].Visible = false;
            this.dataGridView_Customer.Columns["apply_direct_broadcast_date"].Visible = false;
            this.dataGridView_Customer.Columns["join_version_id"].Visible = false;
            this.dataGridView_Customer.Columns["has_join"].Visible = false;
            this.dataGridView_Customer.Columns["positions"].Visible = false;
            this.dataGridView_Customer.Columns["own_stock"].Visible = false;
            this.dataGridView_Customer.Columns["vip_id"].Visible = false;
            // Each shown column gets a header, a width and the next DisplayIndex, so customer_id
            // takes position 0 and customer_name takes position 1.
            this.dataGridView_Customer.Columns["customer_id"].HeaderText = "编号";
            this.dataGridView_Customer.Columns["customer_id"].ReadOnly = true;
            this.dataGridView_Customer.Columns["customer_id"].Width = 55;
            this.dataGridView_Customer.Columns["customer_id"].DisplayIndex = Column++;
            this.dataGridView_Customer.Columns["customer_name"].HeaderText = "姓名";
            this.dataGridView_Customer.Columns["customer_name"].ReadOnly = true;
            this.dataGridView_Customer.Columns["customer_name"].Width = 60;
            this.dataGridView_Customer.Columns["customer_name"].DisplayIndex = Column++;
            this.dataGridView_Customer.Columns["child_source_id"].Visible = false;
            this.dataGridView_Customer.Columns["email"].Visible = false;
            this.dataGridView_Customer.Columns["addr"].Visible = false;
            this.dataGridView_Customer.Columns["reg_date"].HeaderText = "登记时间";
            this.dataGridView_Customer.Columns["reg_date"].ReadOnly = true;
            this.dataGridView_Customer.Columns["reg_date"].Width = 110;
            this.dataGridView_Customer.Columns["reg_date"].DisplayIndex = Column++;
            this.dataGridView_Customer.Columns["fax"].Visible = false;
            this.dataGridView_Customer.Columns["qq"].Visible = false;
            this.dataGridView_Customer.Columns["weixin"].Visible = false;
            this.dataGridView_Customer.Columns["uc"].Visible = false;
            this.dataGridView_Customer.Columns["second_tele"].Visible = false;
            this.dataGridView_Customer.Columns["third_tele"].Visible = false;
            this.dataGridView_Customer.Columns["property_id"].Visible = false;
            this.dataGridView_Customer.Columns["first_user_id"].Visible = false;
            this.dataGridView_Customer.Columns["current_user_id"].Visible = false;
            this.dataGridView_Customer.Columns["sex"].Visible = false;
            this.dataGridView_Customer.Columns["province_id"].Visible = false;
            this.dataGridView_Customer.Columns["city_id"].Visible = false;
            this.dataGridView_Customer.Columns["group_id"].Visible = false;
            this.dataGridView_Customer.Columns["real_account"].HeaderText = "实户帐号";
            this.dataGridView_Customer.Columns["real_account"].ReadOnly = true;
            this.dataGridView_Customer.Columns["real_account"].Width = 80;
            this.dataGridView_Customer.Columns["real_account"].DisplayIndex = Column++;
            this.dataGridView_Customer.Columns["customer_property"].HeaderText = "客户分类";
            this.dataGridView_Customer.Columns["customer_property"].ReadOnly = true;
            this.dataGridView_Customer.Columns["customer_property"].Width = 90;
            this.dataGridView_Customer.Columns["customer_property"].DisplayIndex = Column++;
            this.dataGridView_Customer.Columns["content"].Visible = false;
            this.dataGridView_Customer.Columns["real_name"].Visible = false;
            this.dataGridView_Customer.Columns["sexs"].Visible = false;
            this.dataGridView_Customer.Columns["no_contact_days"].Visible = false;
            this.dataGridView_Customer.Columns["user_name"].Visible = false;
            this.dataGridView_Customer.Columns["first_user_name"].Width = 70;
            this.dataGridView_Customer.Columns["first_user_name"].DisplayIndex = Column++;
            // Here the header is set after the DisplayIndex. The order of these property sets has
            // no effect on the result.
            this.dataGridView_Customer.Columns["first_user_name"].HeaderText = "创建人";
            // Whether the phone column appears at all is a configuration switch. When it does
            // appear, the values are the ones already masked by supply.
            if (Config.DISPLAY_TELEPHONE_WHEN_ALL_ORDER_LIST)
            {
                this.dataGridView_Customer.Columns["telephone"].HeaderText = "联系电话";
                this.dataGridView_Customer.Columns["telephone"].Width = 90;
                this.dataGridView_Customer.Columns["telephone"].DisplayIndex = Column++;
            }
            else
            {
                this.dataGridView_Customer.Columns["telephone"].Visible = false;
            }
            this.dataGridView_Customer.Columns["source_id"].Visible = false;
            this.dataGridView_Customer.Columns["source_name"].Visible = false;
            this.dataGridView_Customer.Columns["total_deal_money"].HeaderText = "资金量";
            this.dataGridView_Customer.Columns["total_deal_money"].Width = 80;
            this.dataGridView_Customer.Columns["total_deal_money"].DisplayIndex = Column++;
            // For a numeric value N0 shows group separators and no decimals. Under an en-US
            // culture, 1234567.8 shows as 1,234,568.
            this.dataGridView_Customer.Columns["total_deal_money"].DefaultCellStyle.Format = "N0";
            this.dataGridView_Customer.Columns["total_deal_money"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.dataGridView_Customer.Columns["alloc_user"].Visible = false;
            this.dataGridView_Customer.Columns["first_deal_date"].Visible = false;
            this.dataGridView_Customer.Columns["last_deal_date"].Visible = false;
            this.dataGridView_Customer.Columns["deal_times"].Visible = false;
            this.dataGridView_Customer.Columns["first_contact_date"].Visible = false;
            this.dataGridView_Customer.Columns["last_contact_date"].Visible = false;
            this.dataGridView_Customer.Columns["contact_count"].Visible = false;
            this.dataGridView_Customer.Columns["bank_name"].Visible = false;
            this.dataGridView_Customer.Columns["bank_account"].Visible = false;
            this.dataGridView_Customer.Columns["id_card"].Visible = false;
            this.dataGridView_Customer.Columns["last_contact_text"].Visible = false;
            this.dataGridView_Customer.Columns["area_id"].Visible = false;
            this.dataGridView_Customer.Columns["next_contact_date"].Visible = false;
            this.dataGridView_Customer.Columns["finance_open_date"].Visible = false;
            this.dataGridView_Customer.Columns["finance_close_date"].Visible = false;
            this.dataGridView_Customer.Columns["simulation_account"].Visible = false;
            this.dataGridView_Customer.Columns["finance_remain_money"].Visible = false;
            this.dataGridView_Customer.Columns["platform_id"].Visible = false;
            this.dataGridView_Customer.Columns["platform_id_str"].Visible = false;
            // Repaints the form so the new labels and the rebuilt grid show at once.
            this.Refresh();
        }

        /// <summary>
        /// Runs the current text and date range starting from the first page.
        /// </summary>
        void searchButton_Click(object sender, EventArgs e)
        {
            this.dataGridView_Customer.DataSource = null;

            // A new search always starts from the first page, because the old page number may not
            // exist under the new filter.
            p = 0;
            search();
        }
        /// <summary>
        /// Does nothing on the first page, so this handler never moves p below 0.
        /// </summary>
        void toolPrev_Click(object sender, EventArgs e)
        {
            if (p > 0)
            {
                p--;
                this.dataGridView_Customer.DataSource = null;

                search();
            }
        }
        /// <summary>
        /// Moves forward only while a later page exists. With total_page 3, p stops at 2.
        /// </summary>
        void toolNext_Click(object sender, EventArgs e)
        {
            if (p < total_page - 1)
            {
                p++;
                this.dataGridView_Customer.DataSource = null;

                search();
            }
        }
        void ToolBatDelete_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selectedRows = this.dataGridView_Customer.SelectedRows;
            if (selectedRows == null)
                return;

            // Deletes row by row with no confirmation and logs each result separately.
            for (int index = 0; index < selectedRows.Count; index++)
            {
                DataGridViewRow row = selectedRows[index];
                if (row == null)
                    return;
                // The row index is the customer's position in list, because grid rows match list
                // one to one.
                int i = row.Index;

                CustomerInfo customer = list[i];
                int rlt = this.db.delete(customer.customer_id);
                LogUtils.deleteLog(rlt, "分配给我的用户", customer.customer_id);
            }

            this.dataGridView_Customer.DataSource = null;

            // Reloads the current page. If the deletes emptied the last page, search pulls p back
            // onto the new last page.
            search();
        }
        /// <summary>
        /// Reloads from page 1 with the current filters. The Enter-key handlers, reallocation and
        /// delete call it with null arguments, which it never reads.
        /// </summary>
        void toolRefresh_Click(object sender, EventArgs e)
        {
            this.dataGridView_Customer.DataSource = null;

            p = 0;
            search();
        }
        void DetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Double-clicking the grid reaches this handler without going through the menu. The
            // visibility check makes the detail privilege apply there too.
            if (!toolStripButtonDetail.Visible)
            {
                return;
            }
            DataGridViewRow row = this.dataGridView_Customer.CurrentRow;
            // With no current row, as in an empty grid, nothing opens.
            if (row == null)
                return;
            int i = row.Index;
            CustomerInfo customer = list[i];

            // The detail form takes a list of ids. Here the list holds only the current customer,
            // and the second argument is passed as 0.
            List<int> customer_ids = new List<int>();
            customer_ids.Add(customer.customer_id);
            CustomerDetailForm2 form = new CustomerDetailForm2(customer_ids, 0);
            form.Text = "客户详情";
            // Show does not block, so this list is not reloaded when the detail form closes.
            form.Show();
        }
        /// <summary>
        /// Phone masking is applied in two independent steps. Without the list-phone privilege, the
        /// number is masked unless the user holds the recent-customer right and the customer
        /// registered no more than 30 days ago. Then, when classified encryption is on, the
        /// customer's category alone can mask it again, whatever the user's privileges. Called
        /// again after an edit, so it must work on a freshly loaded record.
        /// </summary>
        public void supply(CustomerInfo customer)
        {
            // Looks up the category text by property_id for the customer_property column.
            customer.customer_property = cache.getCustomerProperty(customer.property_id);
            if (!RunContext.getInstance().has_list_view_telephone_priv)
            {
                // For example, a user with the recent right sees the number unchanged when
                // diff_now_days gives 10, and masked when it gives 31.
                if (!this.has_view_neay_30_days_tele || Tools.diff_now_days(customer.reg_date) > 30)
                {
                    customer.telephone = Tools.encodeTel(customer.telephone);
                }
            }
            // Replaces the creator id with the creator's real name from the cache, for the
            // first_user_name column.
            customer.first_user_name = cache.getUserRealName(customer.first_user_id);
            // This step comes after the privilege step, so a number already masked there can go
            // through encodeTel a second time.
            if (Config.IS_CLASSIFY_ENCRYPT)
                customer.telephone = this.cache.showTelEncrypt(customer.property_id) ? Tools.encodeTel(customer.telephone) : customer.telephone;
        }

        /// <summary>
        /// The toolbar button and the context menu item both use this handler. It collects the ids
        /// of every selected row.
        /// </summary>
        void ToolStripMenuReAlloc_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selectedRows = this.dataGridView_Customer.SelectedRows;
            if (selectedRows == null)
                return;
            // With an empty selection no dialog opens.
            if (selectedRows.Count == 0)
                return;

            List<int> customer_ids = new List<int>();
            for (int index = 0; index < selectedRows.Count; index++)
            {
                DataGridViewRow row = selectedRows[index];
                // A null row ends the whole handler, so no dialog opens and no refresh runs.
                if (row == null)
                    return;
                
                int i = row.Index;

                CustomerInfo customer = list[i];
                customer_ids.Add(customer.customer_id);
            }

            // The dialog is modal, so the refresh below runs only after it closes. Customers
            // allocated there leave this list, so the list reloads from page 1.
            ReAllocCustomerForm frm = new ReAllocCustomerForm(customer_ids);
            frm.Text = "重新分配客户";
            frm.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Enter in the search box behaves like the refresh button: it searches from page 1.
        /// </summary>
        void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.toolRefresh_Click(null, null);
            }
        }

        /// <summary>
        /// A right-click moves the current row under the pointer so the context menu acts on the
        /// clicked customer. When several rows are already selected, the selection is kept so batch
        /// allocate and delete still cover all of them.
        /// </summary>
        void dataGridView_Customer_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells report index -1, so right-clicks on row or column headers leave the
            // selection alone.
            if (e.Button == MouseButtons.Right && e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                DataGridViewSelectedRowCollection selectedRows = this.dataGridView_Customer.SelectedRows;
                if (selectedRows.Count > 1)
                {
                    return;
                }
                // Setting CurrentCell with full-row selection selects that row, so the detail and
                // modify actions, which read CurrentRow, act on the clicked customer.
                this.dataGridView_Customer.CurrentCell = this.dataGridView_Customer[e.ColumnIndex, e.RowIndex];
            }
        }

        void linkLabelWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // DayOfWeek formatted with "d" gives 0 for Sunday. Mapping it to 7 makes the week run
            // Monday to Sunday. On a Wednesday (3) the start is today minus 2 days. On a Sunday it
            // is today minus 6 days.
            int weeknow = Convert.ToInt32(DateTime.Now.DayOfWeek.ToString("d"));
            // DateTime.Now keeps the current time of day. Only the date part reaches the query,
            // because search formats both pickers as yyyy-MM-dd.
            DateTime dtFrom = DateTime.Now.AddDays(1 - (weeknow == 0 ? 7 : weeknow));
            // The end is the Sunday six days after the start Monday.
            DateTime dtTo = dtFrom.AddDays(6);

            dateTimeBegin.Value = dtFrom;
            dateTimeEnd.Value = dtTo;
        }
        void linkLabelMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The range runs from the first of the current month.
            dateTimeBegin.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // The last day of the month is the first of the next month minus one day, which
            // handles 28 to 31 day months and leap years.
            dateTimeEnd.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);
        }
        void linkLabelQuarter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DateTime dt = DateTime.Now;
            // Steps back to the first month of the quarter, then to day 1. For 17 May: (5 - 1) % 3
            // = 1 month back gives 17 April, and 1 - 17 = -16 days gives 1 April. The end is 1
            // July minus one day, 30 June.
            DateTime dtStart = dt.AddMonths(-((dt.Month - 1) % 3)).AddDays(1 - dt.Day);
            DateTime dtend = dtStart.AddMonths(3).AddDays(-1);

            dateTimeBegin.Value = dtStart;
            dateTimeEnd.Value = dtend;
        }
        /// <summary>
        /// Sets the range from 1 January to 31 December of the current year.
        /// </summary>
        void linkLabelYear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            dateTimeBegin.Value = new DateTime(DateTime.Today.Year, 1, 1);
            // 1 January of the next year minus one day gives 31 December.
            dateTimeEnd.Value = new DateTime(DateTime.Today.Year, 1, 1).AddYears(1).AddDays(-1);
        }

        void toolEnd_Click(object sender, EventArgs e)
        {
            // Only acts when there is more than one page, since with one page the last page is
            // already shown.
            if (total_page > 1)
            {
                // For example, 45 rows at 20 per page give total_page 3, so p becomes 2 and the
                // label reads page 3 of 3.
                p = total_page - 1;
                this.dataGridView_Customer.DataSource = null;

                search();
            }
        }

        /// <summary>
        /// If the user lacks the override privilege, any selected customer whose status forbids
        /// changes stops the whole batch before the confirmation prompt, so nothing is deleted. All
        /// rows are checked before any deletion runs, and the batch is deleted in one call.
        /// </summary>
        void toolDelete_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selectedRows = this.dataGridView_Customer.SelectedRows;
            if (selectedRows == null)
                return;

            // Read once before the loop. When it is granted, the status check on each customer is
            // skipped.
            bool has_delete_lock_status_priv = cache.hasPrivi(2270);
            List<int> customer_ids = new List<int>();
            for (int index = 0; index < selectedRows.Count; index++)
            {
                DataGridViewRow row = selectedRows[index];
                if (row == null)
                    return;
                int i = row.Index;

                CustomerInfo customer = list[i];
                if (!has_delete_lock_status_priv)
                {
                    CustomerStatusDefineInfo define_status = new CustomerStatusDefineInfo();
                    // Fills define_status in place from the cached rule for the customer's status.
                    cache.getCustomerStatusDefine(customer.status, define_status);
                    if (define_status.disable_modify == 1)
                    {
                        // The message names the first locked customer in selection order, and the
                        // handler stops at once.
                        CrmMessageBox.Show("客户" + customer.customer_name + "已不允许再删除", "提醒窗口");
                        return;
                    }
                }

                customer_ids.Add(customer.customer_id);
            }
            // Reached with an empty list only when nothing is selected, because every other row
            // either adds an id or returns.
            if(customer_ids.Count == 0)
                return;
            if (CrmMessageBox.Show("你确认要删除所选择的客户吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            // Deletes the whole id list in one call and passes the result to the log unchanged.
            int rlt = this.db.delete(customer_ids);
            // The batch is logged once with the count in the text and customer id 0, not once per
            // customer.
            LogUtils.deleteLog(rlt, "从" + "未分配列表中删除客户" + customer_ids.Count + "个", 0);

            // Reloads from page 1, not from the page that was shown.
            this.toolRefresh_Click(null, null);
        }

        void toolStripLabel_go_Click(object sender, EventArgs e)
        {
            try
            {
                // The typed page is 1-based. Non-numeric text leaves p unchanged and skips the
                // search. search only clamps numbers past the last page.
                int pCurrent = Convert.ToInt32(this.toolStripTextBox_page.Text);
                p = pCurrent - 1;
            }
            catch (Exception e2)
            {
                return;
            }
            // search applies the new p. A number past the last page becomes the last page.
            search();
        }

        /// <summary>
        /// Runs after every rebind and walks list by index. This relies on the grid rows matching
        /// list one-to-one. Rows are shaded alternately, and the category and status cells are
        /// coloured from the cache.
        /// </summary>
        void dataGridView_Customer_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // Text colours come from the cache, keyed by category id and status of the record
                // at the same index.
                this.dataGridView_Customer.Rows[i].Cells["customer_property"].Style.ForeColor = this.cache.getCustomerPropertysColor(list[i].property_id);
                this.dataGridView_Customer.Rows[i].Cells["status_name"].Style.ForeColor = this.cache.getCustomerStatusColor(list[i].status);
                // Index 0, shown as row 1, gets gray, and the shading alternates after that.
                if (i % 2 == 0)
                {
                    this.dataGridView_Customer.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                }
                else
                {
                    this.dataGridView_Customer.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }

        /// <summary>
        /// Enter reloads from page 1, so the new page size starts from the top of the results.
        /// </summary>
        void toolStripTextBoxNumberPerPage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.toolRefresh_Click(null, null);
            }
        }

        /// <summary>
        /// Non-numeric text leaves the previous ps in place. The box allows at most 4 characters,
        /// so ps stays between 1 and 9999. Zero and overflow fall back to the configured default.
        /// The new size only applies on the next search, for example after Enter.
        /// </summary>
        void toolStripTextBoxNumberPerPage_TextChanged(object sender, EventArgs e)
        {
            // Clearing the box or typing a letter leaves ps as it was.
            if (!Tools.IsNumber(this.toolStripTextBoxNumberPerPage.Text))
                return;
            try
            {
                ps = Convert.ToInt32(this.toolStripTextBoxNumberPerPage.Text);
            }
            catch (Exception e2)
            {
                // Used when the text passes IsNumber but Convert still throws.
                ps = Config.CUSTOMER_NUMBER_PER_PAGE;
            }
            if (ps <= 0)
            {
                ps = Config.CUSTOMER_NUMBER_PER_PAGE;
            }
        }

        void dataGridView_Customer_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Draws a 1-based row number in the row header, right-aligned and inset 4 pixels. It
            // restarts at 1 on each page.
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, this.dataGridView_Customer.RowHeadersWidth - 4, e.RowBounds.Height);
            // Uses the row-header font and colour so the numbers look like header text. e.RowIndex
            // counts from 0 on each page.
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dataGridView_Customer.RowHeadersDefaultCellStyle.Font, rectangle, dataGridView_Customer.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        /// <summary>
        /// Opens the edit dialog for the current row, unless the customer's status forbids changes
        /// and the user lacks the override privilege.
        /// </summary>
        void toolModify_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = this.dataGridView_Customer.CurrentRow;
            if (row == null)
                return;
            int i = row.Index;
            CustomerInfo customer = list[i];
            // getCustomerStatusDefine fills this object with the rule for the customer's status.
            CustomerStatusDefineInfo define_status = new CustomerStatusDefineInfo(); ;
            cache.getCustomerStatusDefine(customer.status, define_status);

            // The same privilege that allows deleting locked customers also allows editing them.
            bool has_modify_priv = cache.hasPrivi(2270);
            // Blocks the edit only when both conditions hold. A user with the privilege can edit a
            // customer with any status.
            if (!has_modify_priv && define_status.disable_modify == 1)
            {
                CrmMessageBox.Show("该状态的客户已不允许再修改", "提醒窗口");
                return;
            }

            int customerId = customer.customer_id;
            CustomerModifyForm frm = new CustomerModifyForm(customerId);
            frm.Text = "修改客户";
            // Blocks until the dialog closes. The reload below runs whether the user saved or
            // cancelled.
            frm.ShowDialog();
            // Only the edited customer is reloaded into the same list object and re-supplied, so
            // the current page and position stay put without a full search.
            CustomerDB db = new CustomerDB();
            // A local CustomerDB, separate from the field. get writes the fresh values into the
            // object already in list, so the bound row picks them up.
            db.get(customerId, customer);
            // get brings back the raw phone and the ids, so supply has to fill and mask them again
            // before the repaint.
            this.supply(customer);
            this.dataGridView_Customer.Refresh();
        }

        /// <summary>
        /// Releases the designer components, such as the context menu, and then runs the base form
        /// cleanup.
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
        /// Builds the layout and wires the handlers. The grid's double-click goes to the detail
        /// handler, and the allocate, delete, modify and detail buttons each share a handler with
        /// their context menu item.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomerNoAllocListForm));
            this.dataGridView_Customer = new DataGridView();
            this.contextMenuStrip_Customer = new ContextMenuStrip(this.components);
            this.ToolStripMenuReAlloc = new ToolStripMenuItem();
            this.ToolStripMenuItemDelete = new ToolStripMenuItem();
            this.ModifyToolStripMenuItem = new ToolStripMenuItem();
            this.ToolStripMenuItemDetail = new ToolStripMenuItem();
            this.toolStrip1 = new ToolStrip();
            this.toolTotalCount = new ToolStripLabel();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolTotalPage = new ToolStripLabel();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolReAlloc = new ToolStripButton();
            this.toolDelete = new ToolStripButton();
            this.toolModify = new ToolStripButton();
            this.toolStripButtonDetail = new ToolStripButton();
            this.toolRefresh = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolPrev = new ToolStripButton();
            this.toolNext = new ToolStripButton();
            this.toolEnd = new ToolStripButton();
            this.toolStripLabel2 = new ToolStripLabel();
            this.toolStripTextBox_page = new ToolStripTextBox();
            this.toolStripLabel3 = new ToolStripLabel();
            this.toolStripTextBoxNumberPerPage = new ToolStripTextBox();
            this.toolStripLabel1 = new ToolStripLabel();
            this.toolStripLabel_go = new ToolStripLabel();
            this.panel2 = new Panel();
            this.label1 = new Label();
            this.searchBox = new TextBox();
            this.searchButton = new Button();
            this.label2 = new Label();
            this.label3 = new Label();
            this.dateTimeBegin = new DateTimePicker();
            this.dateTimeEnd = new DateTimePicker();
            this.panel1 = new Panel();
            ((ISupportInitialize)(this.dataGridView_Customer)).BeginInit();
            this.contextMenuStrip_Customer.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_Customer
            // 
            this.dataGridView_Customer.BackgroundColor = Color.FromArgb(239, 239, 242);
            this.dataGridView_Customer.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.dataGridView_Customer.ColumnHeadersHeight = 27;
            this.dataGridView_Customer.ContextMenuStrip = this.contextMenuStrip_Customer;
            this.dataGridView_Customer.Dock = DockStyle.Fill;
            this.dataGridView_Customer.Location = new Point(0, 0);
            this.dataGridView_Customer.Name = "dataGridView_Customer";
            this.dataGridView_Customer.ReadOnly = true;
            this.dataGridView_Customer.RowHeadersWidth = 25;
            this.dataGridView_Customer.RowTemplate.Height = 23;
            this.dataGridView_Customer.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Customer.Size = new Size(778, 249);
            this.dataGridView_Customer.TabIndex = 9;
            this.dataGridView_Customer.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dataGridView_Customer_CellMouseDown);
            this.dataGridView_Customer.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dataGridView_Customer_DataBindingComplete);
            this.dataGridView_Customer.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGridView_Customer_RowPostPaint);
            this.dataGridView_Customer.DoubleClick += new EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // contextMenuStrip_Customer
            // 
            this.contextMenuStrip_Customer.Items.AddRange(new ToolStripItem[] {
                this.ToolStripMenuReAlloc,
                this.ToolStripMenuItemDelete,
                this.ModifyToolStripMenuItem,
                this.ToolStripMenuItemDetail});
            this.contextMenuStrip_Customer.Name = "contextMenuStrip_Customer";
            this.contextMenuStrip_Customer.Size = new Size(125, 92);
            // 
            // ToolStripMenuReAlloc
            // 
            this.ToolStripMenuReAlloc.Name = "ToolStripMenuReAlloc";
            this.ToolStripMenuReAlloc.Size = new Size(124, 22);
            this.ToolStripMenuReAlloc.Text = "分配客户";
            this.ToolStripMenuReAlloc.Click += new EventHandler(this.ToolStripMenuReAlloc_Click);
            // 
            // ToolStripMenuItemDelete
            // 
            this.ToolStripMenuItemDelete.Name = "ToolStripMenuItemDelete";
            this.ToolStripMenuItemDelete.Size = new Size(124, 22);
            this.ToolStripMenuItemDelete.Text = "删除";
            this.ToolStripMenuItemDelete.Click += new EventHandler(this.toolDelete_Click);
            // 
            // ModifyToolStripMenuItem
            // 
            this.ModifyToolStripMenuItem.Name = "ModifyToolStripMenuItem";
            this.ModifyToolStripMenuItem.Size = new Size(124, 22);
            this.ModifyToolStripMenuItem.Text = "修改";
            this.ModifyToolStripMenuItem.Click += new EventHandler(this.toolModify_Click);
            // 
            // ToolStripMenuItemDetail
            // 
            this.ToolStripMenuItemDetail.Name = "ToolStripMenuItemDetail";
            this.ToolStripMenuItemDetail.Size = new Size(124, 22);
            this.ToolStripMenuItemDetail.Text = "详情";
            this.ToolStripMenuItemDetail.Click += new EventHandler(this.DetailToolStripMenuItem_Click);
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
                this.toolReAlloc,
                this.toolDelete,
                this.toolModify,
                this.toolStripButtonDetail,
                this.toolRefresh,
                this.toolStripSeparator1,
                this.toolPrev,
                this.toolNext,
                this.toolEnd,
                this.toolStripLabel2,
                this.toolStripTextBox_page,
                this.toolStripLabel3,
                this.toolStripTextBoxNumberPerPage,
                this.toolStripLabel1,
                this.toolStripLabel_go});
            this.toolStrip1.Location = new Point(0, 308);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new Padding(4, 0, 1, 0);
            this.toolStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new Size(778, 25);
            this.toolStrip1.TabIndex = 10;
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
            // toolReAlloc
            // 
            this.toolReAlloc.Name = "toolReAlloc";
            this.toolReAlloc.Size = new Size(60, 22);
            this.toolReAlloc.Text = "分配客户";
            this.toolReAlloc.Click += new EventHandler(this.ToolStripMenuReAlloc_Click);
            // 
            // toolDelete
            // 
            this.toolDelete.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolDelete.Image = ((Image)(resources.GetObject("toolDelete.Image")));
            this.toolDelete.ImageTransparentColor = Color.Magenta;
            this.toolDelete.Name = "toolDelete";
            this.toolDelete.Size = new Size(36, 22);
            this.toolDelete.Text = "删除";
            this.toolDelete.Click += new EventHandler(this.toolDelete_Click);
            // 
            // toolModify
            // 
            this.toolModify.Name = "toolModify";
            this.toolModify.Size = new Size(36, 22);
            this.toolModify.Text = "修改";
            this.toolModify.Click += new EventHandler(this.toolModify_Click);
            // 
            // toolStripButtonDetail
            // 
            this.toolStripButtonDetail.Name = "toolStripButtonDetail";
            this.toolStripButtonDetail.Size = new Size(36, 22);
            this.toolStripButtonDetail.Text = "详情";
            this.toolStripButtonDetail.Click += new EventHandler(this.DetailToolStripMenuItem_Click);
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
            this.toolStripTextBoxNumberPerPage.MaxLength = 4;
            this.toolStripTextBoxNumberPerPage.Name = "toolStripTextBoxNumberPerPage";
            this.toolStripTextBoxNumberPerPage.Size = new Size(30, 25);
            this.toolStripTextBoxNumberPerPage.KeyDown += new KeyEventHandler(this.toolStripTextBoxNumberPerPage_KeyDown);
            this.toolStripTextBoxNumberPerPage.TextChanged += new EventHandler(this.toolStripTextBoxNumberPerPage_TextChanged);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(37, 22);
            this.toolStripLabel1.Text = "条/页";
            // 
            // toolStripLabel_go
            // 
            this.toolStripLabel_go.Name = "toolStripLabel_go";
            this.toolStripLabel_go.Size = new Size(27, 22);
            this.toolStripLabel_go.Text = "GO";
            this.toolStripLabel_go.Click += new EventHandler(this.toolStripLabel_go_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView_Customer);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 59);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(778, 249);
            this.panel2.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(71, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名称/电话：";
            // 
            // searchBox
            // 
            this.searchBox.BorderStyle = BorderStyle.FixedSingle;
            this.searchBox.Location = new Point(92, 20);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new Size(99, 21);
            this.searchBox.TabIndex = 1;
            this.searchBox.WordWrap = false;
            this.searchBox.KeyDown += new KeyEventHandler(this.searchBox_KeyDown);
            // 
            // searchButton
            // 
            this.searchButton.BackColor = Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = FlatStyle.Popup;
            this.searchButton.ForeColor = Color.White;
            this.searchButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.searchButton.Location = new Point(512, 19);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new Size(75, 23);
            this.searchButton.TabIndex = 4;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new EventHandler(this.searchButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(198, 24);
            this.label2.Name = "label2";
            this.label2.Size = new Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "登记时间：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(356, 24);
            this.label3.Name = "label3";
            this.label3.Size = new Size(65, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "结束时间：";
            // 
            // dateTimeBegin
            // 
            this.dateTimeBegin.CustomFormat = "yyyy-MM-dd";
            this.dateTimeBegin.Format = DateTimePickerFormat.Custom;
            this.dateTimeBegin.Location = new Point(259, 20);
            this.dateTimeBegin.Name = "dateTimeBegin";
            this.dateTimeBegin.Size = new Size(90, 21);
            this.dateTimeBegin.TabIndex = 2;
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.CustomFormat = "yyyy-MM-dd";
            this.dateTimeEnd.Format = DateTimePickerFormat.Custom;
            this.dateTimeEnd.Location = new Point(417, 20);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new Size(90, 21);
            this.dateTimeEnd.TabIndex = 3;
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
            this.panel1.Size = new Size(778, 59);
            this.panel1.TabIndex = 3;
            // 
            // CustomerNoAllocListForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.ClientSize = new Size(778, 333);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CustomerNoAllocListForm";
            this.Tag = "11";
            this.Text = "Customer List";
            ((ISupportInitialize)(this.dataGridView_Customer)).EndInit();
            this.contextMenuStrip_Customer.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
