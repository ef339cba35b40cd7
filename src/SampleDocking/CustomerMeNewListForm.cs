/*
 * Shows the current user's customers as a filterable, paged grid with toolbar and context-menu
 * actions. The constructors fill the filter combos, hide actions the user lacks privileges for,
 * and then call search(). search() counts the matches, loads one page into list, runs supply() on
 * each row to add display names and mask contact fields, appends a totals row and binds the grid.
 * Handlers find their customer as list[row.Index], open a dialog or call CustomerDB, and usually
 * refresh through search(). Exports write Excel through NPOI or plain text, and the import and
 * pre-call actions send framed messages over local named pipes.
 */
namespace SampleDocking
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Text;
    using NPOI.HPSF;
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;
    using System.Net.Sockets;
    using com.solvetec.crm.util;
    using com.solvetec.crm.net;
    using com.solvetec.crm.dao;
    using com.solvetec.crm.bean;
    using com.solvetec.crm.cache;
    using BorderStyle = System.Windows.Forms.BorderStyle;

    public class CustomerMeNewListForm : Form
    {
        /// <summary>
        /// Page size in rows. It starts from the configured default and changes through the
        /// per-page text box. The whole-result exports also use it as the chunk size when they page
        /// through the database.
        /// </summary>
        private int ps;
        /// <summary>
        /// Zero-based index of the page shown. Handlers change it freely, and search() clamps it to
        /// 0..total_page-1 before querying, so it can be out of range between a handler and the
        /// next search.
        /// </summary>
        private int p;
        /// <summary>
        /// Page count derived in search() from the match count and ps. The export paths that page
        /// through a whole result overwrite it with the page count of their own query.
        /// </summary>
        private int total_page;
        /// <summary>
        /// Process-wide singleton used for id-to-name lookups, row colours and privilege checks.
        /// check_privi, supply and the column layout in search() all read it.
        /// </summary>
        private CommonDataCache cache = CommonDataCache.getInstance();
        /// <summary>
        /// Rows bound to the grid, in grid order. It is null until the first search(), which every
        /// constructor calls, and each search then builds a new list. After a search with matches,
        /// its last entry is the synthetic totals row.
        /// </summary>
        private List<CustomerInfo> list;
        /// <summary>
        /// Shared data-access object for counts, page queries, single-record reads, deletes and
        /// pool moves. Some handlers create their own CustomerDB locally instead.
        /// </summary>
        private CustomerDB db;
        /// <summary>
        /// Category id that search() uses only when simple_method is true, in which case the
        /// category combo is ignored. linkLabelKindA_LinkClicked sets it from the clicked label's
        /// Tag.
        /// </summary>
        private int current_kind_id = Config.MY_CUSTOMER_DEFAULT_PROPERTY_ID;
        private IContainer components;
        private DataGridView dataGridView_Customer;
        private ToolStrip toolStrip1;
        private ToolStripButton toolPrev;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolNext;
        private ContextMenuStrip contextMenuStrip_Customer;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel toolTotalCount;
        private ToolStripLabel toolTotalPage;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolNew;
        private ToolStripMenuItem ToolStripMenuReAlloc;
        private ToolStripButton toolReAlloc;
        private Label label1;
        private TextBox searchBox;
        private Button searchButton;
        private Panel panel1;
        /// <summary>
        /// Copied from configuration in the constructors. When true, search() skips the date range,
        /// category combo, child category, source, province, city and product filters.
        /// </summary>
        private bool simple_method;
        private ToolStripMenuItem ToolStripMenuTalkBack;
        private ToolStripButton toolTalkBack;
        private ToolStripMenuItem ToolStripMenuToShare;
        private ToolStripButton toolStripDetail;
        private ToolStripMenuItem ToolStripDetailMenuItem;
        private ToolStripButton toolStripButtonChangeProperty;
        private ToolStripMenuItem ToolStripMenuItemPrpoertyChange;
        private ToolStripMenuItem ToolStripMenuItemDailNumber;
        private ToolStripButton toolStripButtonDailNumber;
        private ToolStripButton toolStripButtonAlert;
        private ToolStripMenuItem ToolStripMenuItemSetAlert;
        private ToolStripButton toolStripButtonSendSms;
        private ToolStripMenuItem ToolStripMenuItemSendSms;
        private ToolStripButton toolModify;
        private ToolStripMenuItem ToolStripMenuItemModify;
        private ToolStripMenuItem ToolStripMenuItemAddNew;
        private Panel panel4;
        private ToolStripButton toolShare;
        private ToolStripMenuItem ToolStripMenuItemShare;
        /// <summary>
        /// Set in the constructors before the first search(). supply() and the column layout both
        /// read it, so the addr column's content and its header agree: either a province name under
        /// 省份 or the full address under 地址.
        /// </summary>
        private bool has_priv_view_addr;
        private PictureBox pictureBoxPaste;
        private ToolTip toolTip1;
        private ToolStripMenuItem ToolStripMenuItemImport;
        private ToolStripButton toolImport;
        private ToolStripButton toolExport;
        private ToolStripMenuItem ToolStripMenuItemExport;
        private ToolStripLabel toolStripLabel2;
        private ToolStripTextBox toolStripTextBox_page;
        private ToolStripLabel toolStripLabel3;
        private ToolStripButton toolDelete;
        private ToolStripButton toolDeleteMore;
        private ToolStripMenuItem DeleteToolStripMenuItem;
        private ToolStripMenuItem ToolBatDelete;
        private ToolStripButton toolRefresh;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripLabel toolStripLabel1;
        private ToolStripTextBox toolStripTextBoxNumberPerPage;
        private ComboBox comboBoxCustomerSource;
        private TextBox textBoxNoContactDays;
        private ComboBox comboBoxProvince;
        private TextBox textBoxProduct;
        private ComboBox comboBoxCity;
        private Label label6;
        private Label label8;
        private Label label7;
        private Label label4;
        private ComboBox comboBoxPropertyId;
        private DateTimePicker dateTimeEnd;
        private DateTimePicker dateTimeBegin;
        private Label label5;
        private Label label3;
        private ComboBox comboBoxSortRule;
        private ComboBox comboBoxStatus;
        private ToolStripDropDownButton toolStripDropDownButtonAccount;
        private ToolStripMenuItem toolStripMenuItemAccount;
        private ToolStripMenuItem MenuItemApplySimAccount;
        private ToolStripMenuItem MenuItemSimAccount;
        private ToolStripMenuItem MenuItemApplyRealAccount;
        private ToolStripMenuItem MenuItemRealAccount;
        private ToolStripMenuItem MenuItemCollectionMoney;
        private ToolStripMenuItem MenuItemDeal;
        private ToolStripMenuItem MenuItemToVip;
        private ToolStripMenuItem MenuItemCancel;
        private ToolStripMenuItem ToolStripMenuItemApplySimAccount;
        private ToolStripMenuItem ToolStripMenuItemSimAccount;
        private ToolStripMenuItem ToolStripMenuItemApplyRealAccount;
        private ToolStripMenuItem ToolStripMenuItemRealAccount;
        private ToolStripMenuItem ToolStripMenuItemCollectionMoney;
        private ToolStripMenuItem ToolStripMenuItem1Deal;
        private ToolStripMenuItem ToolStripMenuItemToVip;
        private ToolStripMenuItem ToolStripMenuItemCancel;
        private ToolStripMenuItem MenuItemRestore;
        private ToolStripMenuItem ToolStripMenuItemRestore;
        private ToolStripMenuItem ToolStripMenuItemContractEms;
        private ToolStripMenuItem MenuItemContractEms;
        private ToolStripMenuItem MenuItemAlreadyContractEms;
        private ToolStripMenuItem ToolStripMenuItemAlreadyContractEms;
        private ComboBox comboBoxPlatformId;
        /// <summary>
        /// The last dial window opened. The next dial request closes it before opening a new one.
        /// </summary>
        private DailForm dailForm;
        private ToolStripMenuItem toolStripMenuItemAddPrepartList;
        /// <summary>
        /// Passed to both search queries as the date-kind switch. It starts at 1, and
        /// linkLabelDate_LinkClicked toggles it between 1 and 2.
        /// </summary>
        private int is_alloc_date = 1;
        private LinkLabel linkLabelDate;
        private ComboBox comboBoxChildProperty;
        private ComboBox comboBoxChildSource;
        private ToolStripMenuItem toolStripMenuItemToTrash;

        /// <summary>
        /// Order matters here. The combos must be bound before search() reads their SelectedValue,
        /// and has_priv_view_addr must be set before search() because supply() and the column
        /// layout read it.
        /// </summary>
        public CustomerMeNewListForm()
        {
            ps = Config.CUSTOMER_NUMBER_PER_PAGE;
            p = 0;
            total_page = 0;
            db = new CustomerDB();

            InitializeComponent();
            simple_method = Config.MY_CUSTOMER_SEARCH_SIMPLE_METHOD;
            // Setting Text raises TextChanged, whose handler parses the text back into ps, so ps
            // keeps the same value.
            toolStripTextBoxNumberPerPage.Text = ps.ToString();
            // Category 0 selects the 不限类别 placeholder, so the first search applies no category
            // filter.
            this.setSearchBox(0);
            // Privileges are applied after the combo boxes are filled and before the first search,
            // so the first page is already masked.
            this.check_privi();

            // Privilege 780 lets the full address be shown. Without it, supply() replaces the
            // address with the province.
            if (cache.hasPrivi(780))
            {
                has_priv_view_addr = true;
            }

            // Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridView_Customer.Handle;
            search();
        }

        /// <summary>
        /// Same sequence as the default constructor, except that the category combo starts on
        /// property_id. The first search is therefore already filtered by that category unless
        /// simple_method is on.
        /// </summary>
        public CustomerMeNewListForm(int property_id)
        {
            ps = Config.CUSTOMER_NUMBER_PER_PAGE;
            p = 0;
            total_page = 0;
            db = new CustomerDB();

            InitializeComponent();
            simple_method = Config.MY_CUSTOMER_SEARCH_SIMPLE_METHOD;
            toolStripTextBoxNumberPerPage.Text = ps.ToString();
            // setSearchBox binds the category combo first and only then assigns property_id as its
            // SelectedValue.
            this.setSearchBox(property_id);
            this.check_privi();

            if (cache.hasPrivi(780))
            {
                has_priv_view_addr = true;
            }

            // Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridView_Customer.Handle;
            search();
        }

        /// <summary>
        /// Hides each toolbar button together with its menu twin when the privilege is missing. The
        /// phone and SMS modules can also hide items the privileges allowed.
        /// </summary>
        private void check_privi()
        {
            // This local variable shadows the field but refers to the same singleton.
            CommonDataCache cache = CommonDataCache.getInstance();
            if (!cache.hasPrivi(356))
            {
                toolNew.Visible = false;
                ToolStripMenuItemAddNew.Visible = false;
            }
            if (!cache.hasPrivi(1020))
            {
                toolDelete.Visible = false;
                DeleteToolStripMenuItem.Visible = false;
            }
            if (!cache.hasPrivi(1021))
            {
                toolDeleteMore.Visible = false;
                ToolBatDelete.Visible = false;
            }
            if (!cache.hasPrivi(93))
            {
                toolTalkBack.Visible = false;
                ToolStripMenuTalkBack.Visible = false;
            }
            if (!cache.hasPrivi(95))
            {
                toolReAlloc.Visible = false;
                ToolStripMenuReAlloc.Visible = false;
            }
            if (!cache.hasPrivi(96))
            {
                toolStripButtonChangeProperty.Visible = false;
                ToolStripMenuItemPrpoertyChange.Visible = false;
            }
            // The share-pool action exists only as a context-menu entry, so this check hides a
            // single item.
            if (!cache.hasPrivi(97))
            {
                ToolStripMenuToShare.Visible = false;
            }
            if (!cache.hasPrivi(98))
            {
                toolStripButtonDailNumber.Visible = false;
                ToolStripMenuItemDailNumber.Visible = false;
            }
            if (!cache.hasPrivi(99))
            {
                toolStripDetail.Visible = false;
                ToolStripDetailMenuItem.Visible = false;
            }
            if (!cache.hasPrivi(101))
            {
                toolStripButtonAlert.Visible = false;
                ToolStripMenuItemSetAlert.Visible = false;
            }
            if (!cache.hasPrivi(268))
            {
                toolStripButtonSendSms.Visible = false;
                ToolStripMenuItemSendSms.Visible = false;
            }
            if (!cache.hasPrivi(294))
            {
                toolModify.Visible = false;
                ToolStripMenuItemModify.Visible = false;
            }
            if (!cache.hasPrivi(511))
            {
                toolShare.Visible = false;
                ToolStripMenuItemShare.Visible = false;
            }
            if (!cache.hasPrivi(742))
            {
                ToolStripMenuItemImport.Visible = false;
                toolImport.Visible = false;
            }
            // Export needs both the privilege and the configured export feature. Missing either
            // one hides the toolbar button and the menu entry.
            if (!cache.hasPrivi(975) || !Config.HAS_EXPORT_FUNCTION)
            {
                toolExport.Visible = false;
                ToolStripMenuItemExport.Visible = false;
            }
            // The module switches run after the privilege checks and can only hide items. A
            // disabled module therefore wins over a granted privilege.
            if (!Config.HAS_MODEL_TELEPHONE)
            {
                toolStripButtonDailNumber.Visible = false;
                ToolStripMenuItemDailNumber.Visible = false;
            }
            if (!Config.HAS_MODEL_SMS)
            {
                toolStripButtonSendSms.Visible = false;
                ToolStripMenuItemSendSms.Visible = false;
            }
            // These labels come from configuration and override the designer text of the talk-back
            // items and the category-change menu entry.
            this.ToolStripMenuTalkBack.Text = Config.TALKBACK_DISPLAY_DEFINE;
            this.toolTalkBack.Text = Config.TALKBACK_DISPLAY_DEFINE;
            this.ToolStripMenuItemPrpoertyChange.Text = Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE + "修改";

            //开户模块权限控制
            if (!cache.hasPrivi(1792))
            {
                // Hiding the parent menu entry and the drop-down button hides all eleven account
                // steps at once, whatever the checks below decide for each step.
                toolStripMenuItemAccount.Visible = false;
                toolStripDropDownButtonAccount.Visible = false;
            }

            // Each account step has a drop-down twin on the toolbar and a twin in the context
            // menu. The twins are hidden together and call the same Click handler.
            if (!cache.hasPrivi(1793))
            {
                ToolStripMenuItemApplySimAccount.Visible = false;
                MenuItemApplySimAccount.Visible = false;
            }

            if (!cache.hasPrivi(1794))
            {
                ToolStripMenuItemSimAccount.Visible = false;
                MenuItemSimAccount.Visible = false;
            }

            if (!cache.hasPrivi(1795))
            {
                ToolStripMenuItemApplyRealAccount.Visible = false;
                MenuItemApplyRealAccount.Visible = false;
            }

            if (!cache.hasPrivi(1796))
            {
                ToolStripMenuItemRealAccount.Visible = false;
                MenuItemRealAccount.Visible = false;
            }

            if (!cache.hasPrivi(1797))
            {
                ToolStripMenuItemCollectionMoney.Visible = false;
                MenuItemCollectionMoney.Visible = false;
            }

            if (!cache.hasPrivi(1798))
            {
                ToolStripMenuItem1Deal.Visible = false;
                MenuItemDeal.Visible = false;
            }

            if (!cache.hasPrivi(1799))
            {
                ToolStripMenuItemToVip.Visible = false;
                MenuItemToVip.Visible = false;
            }

            if (!cache.hasPrivi(1800))
            {
                ToolStripMenuItemCancel.Visible = false;
                MenuItemCancel.Visible = false;
            }

            if (!cache.hasPrivi(1801))
            {
                ToolStripMenuItemRestore.Visible = false;
                MenuItemRestore.Visible = false;
            }

            if (!cache.hasPrivi(1822))
            {
                MenuItemContractEms.Visible = false;
                ToolStripMenuItemContractEms.Visible = false;
            }

            if (!cache.hasPrivi(1834))
            {
                MenuItemAlreadyContractEms.Visible = false;
                ToolStripMenuItemAlreadyContractEms.Visible = false;
            }           

            if (!cache.hasPrivi(2039))
            {
                // The pre-call list item has no toolbar twin, so only the menu entry is hidden.
                toolStripMenuItemAddPrepartList.Visible = false;
            }

            if (!cache.hasPrivi(2316))
            {
                // The trash-pool action likewise exists only in the context menu.
                this.toolStripMenuItemToTrash.Visible = false;
            }

            // This check grants rather than hides. It turns on the 30-day phone exception that
            // supply() applies.
            if (cache.hasPrivi(2331))
            {
                has_view_neay_30_days_tele = true;
            }
        }

        /// <summary>
        /// Binds the filter combos, most of them to a list whose first entry is a placeholder. An
        /// untouched filter then sends that placeholder's value, 0 or -1 for status, to the query.
        /// It also sets the begin date and the default sort, and selects property_id in the
        /// category combo.
        /// </summary>
        private void setSearchBox(int property_id)
        {
            List<FinancePlatformInfo> platform_list = new List<FinancePlatformInfo>();
            FinancePlatformInfo platform_info = new FinancePlatformInfo();
            platform_info.platform_name = "-平台-";
            platform_info.platform_id = 0;
            platform_list.Add(platform_info);
            FinancePlatformDB fpdb = new FinancePlatformDB();
            // The placeholder is added before the database rows are loaded into the same list.
            fpdb.getAllRecord(platform_list);
            // search() reads SelectedValue from this combo, which yields platform_id because
            // ValueMember is set to it.
            this.comboBoxPlatformId.DataSource = platform_list;
            this.comboBoxPlatformId.DisplayMember = "platform_name";
            this.comboBoxPlatformId.ValueMember = "platform_id";

            List<CustomerPropertyInfo> cp_list = new List<CustomerPropertyInfo>();
            CustomerPropertyInfo cpi = new CustomerPropertyInfo();
            cpi.property_id = 0;
            cpi.property_name = "不限类别";
            cp_list.Add(cpi);
            // Categories come from the cache, not from a database query.
            cp_list.AddRange(cache.customer_property_list);
            this.comboBoxPropertyId.DataSource = cp_list;
            this.comboBoxPropertyId.DisplayMember = "property_name";
            this.comboBoxPropertyId.ValueMember = "property_id";
            comboBoxPropertyId.SelectedValue = property_id;

            List<CustomerSourceInfo> cs_list = new List<CustomerSourceInfo>();
            CustomerSourceInfo csi = new CustomerSourceInfo();
            csi.source = "-来源-";
            csi.source_id = 0;
            cs_list.Add(csi);
            cs_list.AddRange(cache.customer_source_list);
            comboBoxCustomerSource.DataSource = cs_list;
            comboBoxCustomerSource.DisplayMember = "source";
            comboBoxCustomerSource.ValueMember = "source_id";

            List<ProvinceInfoInfo> pi_list = new List<ProvinceInfoInfo>();
            ProvinceInfoDB pi_db = new ProvinceInfoDB();
            pi_db.getAllRecord(pi_list);
            ProvinceInfoInfo pp = new ProvinceInfoInfo();
            pp.province_id = 0;
            pp.province_name = "-省份-";
            // The province placeholder is inserted at index 0 after loading, so it is the first
            // entry and the initial selection.
            pi_list.Insert(0, pp);
            comboBoxProvince.DataSource = pi_list;
            comboBoxProvince.DisplayMember = "province_name";
            comboBoxProvince.ValueMember = "province_id";

            List<CityInfoInfo> city_list = new List<CityInfoInfo>();
            CityInfoInfo cp = new CityInfoInfo();
            cp.city_id = 0;
            cp.city_name = "-城市-";
            city_list.Add(cp);
            // The city list starts with only its placeholder.
            // comboBoxProvince_SelectedIndexChanged replaces it when a province is chosen.
            comboBoxCity.DataSource = city_list;
            comboBoxCity.DisplayMember = "city_name";
            comboBoxCity.ValueMember = "city_id";

            try
            {
                // The configured begin date is parsed as zh-cn. If parsing fails, the picker keeps
                // its default value.
                CultureInfo cl = CultureInfo.CreateSpecificCulture("zh-cn");
                this.dateTimeBegin.Value = DateTime.Parse(Config.CUSTOMER_SEARCH_BEGIN_DATE, cl, DateTimeStyles.None);
                this.dateTimeBegin.Refresh();
            }
            catch (Exception ee)
            { }

            List<CustomerStatusDefineInfo> cpp_list = new List<CustomerStatusDefineInfo>();
            // With no status limit, every status is offered behind a "-状态-" entry with id -1. With
            // a limit, only the listed ids appear and there is no "all" entry, so the first
            // allowed status is preselected.
            if (Tools.isNull(RunContext.getInstance().user.customer_status_limit))
            {
                CustomerStatusDefineInfo cpp = new CustomerStatusDefineInfo();
                cpp.status_id = -1;
                cpp.status_name = "-状态-";
                cpp_list.Add(cpp);
                // The all-status entry uses -1, unlike the 0 placeholders of the other combos.
                // search() also defaults status_id to -1.
                cpp_list.AddRange(cache.all_customer_status_list);
            }
            else
            {
                // The limit is a comma-separated list of status ids. For example, "2,5,x,-1"
                // yields entries for 2 and 5 only: x fails to convert and -1 is dropped.
                string[] allows = RunContext.getInstance().user.customer_status_limit.Split(',');
                if (allows != null)
                {
                    for (int i = 0; i < allows.Length; i++)
                    {
                        try
                        {
                            CustomerStatusDefineInfo tmp = new CustomerStatusDefineInfo();
                            // Entries that are not numbers throw and are skipped, and negative ids
                            // are dropped.
                            tmp.status_id = Convert.ToInt32(allows[i]);
                            if (tmp.status_id < 0)
                            {
                                continue;
                            }
                            // The display name comes from the cached status definitions.
                            tmp.status_name = cache.getCustomerStatusDefine(tmp.status_id);
                            cpp_list.Add(tmp);
                        }
                        catch (Exception ee) { }
                    }
                }
            }
            comboBoxStatus.DataSource = cpp_list;
            comboBoxStatus.DisplayMember = "status_name";
            comboBoxStatus.ValueMember = "status_id";

            // The sort options carry the values 0, 1 and 2. search() passes the selected value
            // unchanged to searchMyCustomer as sortRule.
            List<AttributeInfo> sortRule = new List<AttributeInfo>();
            AttributeInfo ai = new AttributeInfo();
            ai.val = 0;
            ai.name = "创建时间排序";
            sortRule.Add(ai);
            AttributeInfo ai1 = new AttributeInfo();
            ai1.val = 1;
            ai1.name = "分配时间排序";
            sortRule.Add(ai1);
            AttributeInfo ai2 = new AttributeInfo();
            ai2.val = 2;
            ai2.name = "跟进时间排序";
            sortRule.Add(ai2);
            comboBoxSortRule.DataSource = sortRule;
            comboBoxSortRule.DisplayMember = "name";
            comboBoxSortRule.ValueMember = "val";
            // Sorting by allocation time (1) is the default.
            comboBoxSortRule.SelectedValue = 1;

            // Child categories follow the same pattern with placeholder 0. search() reads this
            // combo only when simple_method is off.
            List<CustomerChildPropertyInfo> cp_child_list = new List<CustomerChildPropertyInfo>();
            CustomerChildPropertyInfo child_prop = new CustomerChildPropertyInfo();
            child_prop.name = "-子分类-";
            child_prop.child_id = 0;
            cp_child_list.Add(child_prop);
            cp_child_list.AddRange(cache.all_child_property_list);
            this.comboBoxChildProperty.DataSource = cp_child_list;
            this.comboBoxChildProperty.DisplayMember = "name";
            this.comboBoxChildProperty.ValueMember = "child_id";

            // Child sources also use placeholder 0. search() reads this combo in both modes.
            List<CustomerChildSourceInfo> cs_child_list = new List<CustomerChildSourceInfo>();
            CustomerChildSourceInfo child_source = new CustomerChildSourceInfo();
            child_source.source_name = "-子来源-";
            child_source.child_id = 0;
            cs_child_list.Add(child_source);
            cs_child_list.AddRange(cache.child_source_list);
            this.comboBoxChildSource.DataSource = cs_child_list;
            this.comboBoxChildSource.DisplayMember = "source_name";
            this.comboBoxChildSource.ValueMember = "child_id";

            // Repaints the filter panel and the form once all bindings are in place.
            this.panel1.Refresh();
            this.Refresh();
        }

        /// <summary>
        /// Fills the display-only fields of one customer and masks contact fields by privilege. It
        /// changes the object in place, so calling it twice on the same object re-encodes
        /// already-masked values.
        /// </summary>
        private void supply(CustomerInfo customer)
        {
            customer.vip_name = cache.getVipName(customer.vip_id);
            // If own_stock is null, Split throws, the catch leaves stocks null and stock_name
            // becomes empty. Otherwise all the comma-separated codes are resolved together by the
            // cache.
            string[] stocks = null;
            try
            {
                stocks = customer.own_stock.Split(',');
            }
            catch (Exception ex)
            { }
            if (stocks == null)
            {
                customer.stock_name = "";
            }
            else
            {
                customer.stock_name = cache.getStockName(stocks);
            }
            // Only has_join 1 counts as yes. A value of 0, or any other value, shows 没.
            if (customer.has_join == 1)
            {
                customer.has_join_name = "有";
            }
            else
            {
                customer.has_join_name = "没";
            }
            customer.join_version_name = cache.getJoinVersionName(customer.join_version_id);

            // Dates starting with "1970" are the epoch default for unset values and are shown
            // blank.
            if (customer.join_version_time.StartsWith("1970"))
            {
                customer.join_version_time = "";
            }

            if (customer.vip_exten_date.StartsWith("1970"))
            {
                customer.vip_exten_date = "";
            }

            if (customer.vip_over_date.StartsWith("1970"))
            {
                customer.vip_over_date = "";
            }

            if (customer.vip_start_date.StartsWith("1970"))
            {
                customer.vip_start_date = "";
            }

            // Status -1 skips the lookup and leaves status_name unchanged.
            if (customer.status != -1)
            {
                customer.status_name = cache.getCustomerStatusDefine(customer.status);
            }

            // customer_property becomes display text here. property_id keeps the id that the row
            // colouring and the pool checks use.
            customer.customer_property = cache.getCustomerProperty(customer.property_id);
            // Phone masking: without the list-view phone privilege the number is encoded.
            // Privilege 2331 exempts only customers registered 30 days ago or less. For example,
            // reg_date 31 days back is masked.
            if (!RunContext.getInstance().has_list_view_telephone_priv)
            {
                //只有加密期内的客户才是显示实际电话
                if (!has_view_neay_30_days_tele || Tools.diff_now_days(customer.reg_date) > 30)
                {
                    customer.telephone = Tools.encodeTel(customer.telephone);
                }
            }
            // Without the address privilege, the address text is replaced by the province name, so
            // the grid column then holds only a province.
            if (!this.has_priv_view_addr)
            {
                customer.addr = CityCache.getInstance().getProvinceName(customer.province_id);
            }
            // The child-source name is appended below in brackets. For example, source A with
            // child source B shows as A(B).
            customer.source_name = cache.getCustomerSource(customer.source_id);
            // ad_tel_id is used as a child-property id here, and its name is appended to the
            // category text shown in the grid.
            if (customer.ad_tel_id > 0)
            {
                customer.ad_tel_name = cache.getChildPropertyName(customer.ad_tel_id);
                customer.customer_property = customer.customer_property + "(" + customer.ad_tel_name + ")";
            }

            // The platform name goes into platform_id_str, which is the column the grid shows. The
            // platform_id column is hidden.
            customer.platform_id_str = cache.getPlatFormName(customer.platform_id);
            // Email, QQ and WeChat each have their own masking privilege and use the same encoder
            // as phones. Whether their columns appear at all depends on separate privileges
            // checked in search(), so a visible column can hold masked values.
            if (!cache.hasPrivi(2019))
            {
                customer.email = Tools.encodeTel(customer.email);
            }
            if (!cache.hasPrivi(2020))
            {
                customer.qq = Tools.encodeTel(customer.qq);
            }
            if (!cache.hasPrivi(2021))
            {
                customer.weixin = Tools.encodeTel(customer.weixin);
            }
            if (customer.child_source_id > 0)
            {
                customer.source_name = customer.source_name + "(" + cache.getChildSourceName(customer.child_source_id) + ")";
            }
            // The creator's real name fills the 创建人 column.
            customer.first_user_name = cache.getUserRealName(customer.first_user_id);

            // This runs after the rule above, so category-based encryption can mask a number the
            // earlier rule left visible.
            if (Config.IS_CLASSIFY_ENCRYPT)
            {
                customer.telephone = (cache.showTelEncrypt(customer.property_id))?Tools.encodeTel(customer.telephone):customer.telephone;
            }
        }

        private bool has_view_neay_30_days_tele = false;

        /// <summary>
        /// Rebuilds the current page from the filter controls. In simple mode only the text,
        /// status, no-contact days, platform and child source apply, and category comes from
        /// current_kind_id.
        /// </summary>
        public void search()
        {
            // Both branches produce a new list, so the previous page's rows are dropped here,
            // before any query runs.
            if (list == null)
            {
                list = new List<CustomerInfo>();
            }
            else
            {
                list = new List<CustomerInfo>(); // a new list: Mono keeps the old row position when the same list is bound again
            }

            string search = "";

            // A pasted masked phone number is decrypted first, so a value copied from the grid can
            // be searched again.
            if (Tools.isEncryptTelephone(searchBox.Text))
            {
                search = Tools.decryptTelephone(searchBox.Text);
            }
            else
            {
                search = searchBox.Text;
            }

            // In simple mode, begin_date and end_date stay null and are passed to the query as
            // they are.
            string begin_date = null;

            if (!simple_method)
            {
                try
                {
                    begin_date = this.dateTimeBegin.Value.ToString("yyyy-MM-dd");
                }
                catch (Exception ee) { }
            }

            string end_date = null;
            if (!simple_method)
            {
                try
                {
                    end_date = this.dateTimeEnd.Value.ToString("yyyy-MM-dd");
                }
                catch (Exception ee)
                { }
            }
            // Convert.ToInt32 returns 0 for a null SelectedValue instead of throwing, so an empty
            // combo yields 0. The catch covers values that cannot be converted.
            int property_id = 0;
            if (!simple_method)
            {
                try
                {
                    property_id = System.Convert.ToInt32(this.comboBoxPropertyId.SelectedValue);
                }
                catch (Exception ee) { }
            }
            else
            {
                property_id = current_kind_id;
            }
            int child_property_id = 0;
            if (!simple_method)
            {
                try
                {
                    child_property_id = System.Convert.ToInt32(this.comboBoxChildProperty.SelectedValue);
                }
                catch (Exception ee) { }
            }
            // Source, province and city default to -1, but their placeholders carry 0. A normal
            // search therefore sends 0 for them, and -1 arrives only in simple mode.
            int source_id = -1;
            if (!simple_method)
            {
                try
                {
                    source_id = System.Convert.ToInt32(this.comboBoxCustomerSource.SelectedValue);
                }
                catch
                { }
            }
            int province_id = -1;
            if (!simple_method)
            {
                try
                {
                    province_id = System.Convert.ToInt32(this.comboBoxProvince.SelectedValue);
                }
                catch
                { }
            }
            int city_id = -1;
            if (!simple_method)
            {
                try
                {
                    city_id = System.Convert.ToInt32(this.comboBoxCity.SelectedValue);
                }
                catch
                { }
            }
            string name = "";
            if (!simple_method)
            {
                name = this.textBoxProduct.Text;
            }
            // Status is read in both modes. By default it sends the -1 placeholder, or the first
            // allowed status when a status limit applies.
            int status_id = -1;
            try
            {
                status_id = Convert.ToInt32(comboBoxStatus.SelectedValue);
            }
            catch (Exception ee) { }

            // The no-contact box starts at "0" and holds at most 3 characters. Empty or
            // non-numeric text throws, and the count stays 0.
            int noContact = 0;
            try
            {
                noContact = Convert.ToInt32(this.textBoxNoContactDays.Text);
            }
            catch (Exception ee) { }

            long totle = 0;
            // Platform and child source are read in both modes, and each sends placeholder 0 when
            // untouched.
            int platform_id = 0;
            try
            {
                platform_id = Convert.ToInt32(comboBoxPlatformId.SelectedValue);
            }
            catch (Exception ee) { }
            int child_source_id = 0;
            try
            {
                child_source_id = Convert.ToInt32(this.comboBoxChildSource.SelectedValue);
            }
            catch (Exception ee) { }
            totle = 0;
            bool simple_search = false;
            int id = 0;
            // A purely numeric search is first tried as a customer id owned by this user. A single
            // hit skips the full filtered query and loads that one record.
            if (search.Length > 0 && Tools.IsNumber(search))
            {
                try
                {
                    // Digit strings too large for an int overflow, as any 11-digit number does,
                    // since the maximum is 2,147,483,647. The catch leaves id at 0, and the count
                    // below is then taken for id 0.
                    id = Convert.ToInt32(search);
                }
                catch (Exception ex)
                { }
                // Exactly one match switches to the single-record path. Zero or several matches
                // fall through to the full query with the same text.
                totle = db.searchMyGroupCountById(null, RunContext.getInstance().user.user_id, id);
                if (totle == 1)
                {
                    simple_search = true;
                }
                else
                {
                    // If the number is not a unique id, it is treated as a phone number. Without
                    // privilege 1306, a number shorter than the configured minimum that is not a
                    // recognised phone kind is rejected.
                    if (!cache.hasPrivi(1306) && search.Length < Config.TELEPHONE_SEARCH_LOWER_LEGNTH && Tools.getTelephoneKind(this.searchBox.Text) == TelephoneKind.INVALID)
                    {
                        CrmMessageBox.Show("输入的电话号码非法", "提醒窗口", MessageBoxButtons.OK);
                        return;
                    }
                }
            }
            if (!simple_search)
            {
                // The full count uses every filter read above. Its argument list mirrors the
                // searchMyCustomer call below apart from the sort arguments, and the two must stay
                // in step for the page count to fit the page query.
                totle = db.searchMyCucsomterCount(RunContext.getInstance().user.user_id, province_id, city_id, -1, search, property_id, begin_date, end_date, source_id, name, platform_id, status_id, noContact, -1, this.is_alloc_date, child_property_id,child_source_id,-1,-1,-1,-1);
            }
            // Page count is rounded up. For example, 45 customers at 20 per page gives 2 full
            // pages plus one partial page, so 3 pages.
            total_page = (int)(totle / ps);
            if ((totle % ps) > 0)
            {
                total_page++;
            }
            // The page index is clamped into range after the count changes. With 0 results
            // total_page is 0, so p first becomes -1 and the next check resets it to 0.
            if (p > (total_page - 1))
            {
                p = total_page - 1;
            }
            if (p < 0)
            {
                p = 0;
            }
            // The labels are written before the empty-result return. A search with no match
            // therefore still shows 共:0个客户 and 1/0页.
            this.toolTotalCount.Text = "共:" + totle + "个客户";
            this.toolTotalPage.Text = (p + 1) + "/" + total_page + "页";
            this.toolStripTextBox_page.Text = "" + (p + 1);
            // Unbinding clears the old rows both for the empty return and before the rebind below.
            dataGridView_Customer.DataSource = null;

            // On an empty result the grid stays unbound, but the count and page labels above have
            // already been updated.
            if (totle == 0)
            {
                return;
            }

            // Sort falls back to 1 if the combo value cannot be read, which matches the combo's
            // initial selection.
            int sortRule = 1;
            try
            {
                sortRule = Convert.ToInt32(this.comboBoxSortRule.SelectedValue);
            }
            catch (Exception ee) { }
            // The single-record path ignores p, ps and the sort order. db.get fills one record,
            // and the page shows only that record.
            if (simple_search)
            {
                CustomerInfo si = new CustomerInfo();
                db.get(id, si);
                list.Add(si);
            }
            else
            {
                db.searchMyCustomer(RunContext.getInstance().user.user_id, province_id, city_id, -1, search, property_id, begin_date, end_date, source_id, name, platform_id, status_id, noContact, -1, sortRule, false, this.is_alloc_date, child_property_id, child_source_id,-1,-1,-1,-1, list, ps, p);
            }
            // The totals row sums total_deal_money over the current page only, not over the whole
            // result. For example, rows holding 100, 250 and 0 give 350. supply() is not run on
            // it.
            CustomerInfo all_money = new CustomerInfo();
            foreach (CustomerInfo ci in list)
            {
                this.supply(ci);
                all_money.total_deal_money += ci.total_deal_money;
            }

            // The date strings are blanked so that those cells show empty in the totals row.
            all_money.customer_name = "合计";
            all_money.alloc_date = "";
            all_money.reg_date = "";
            all_money.agree_weixin_time = "";
            all_money.vip_exten_date = "";
            all_money.vip_start_date = "";
            all_money.vip_over_date = "";
            all_money.join_version_time = "";

            // The totals row is appended after the real customers, so grid row index i always maps
            // to list[i]. The totals row has customer_id 0, and handlers that keep only ids above
            // 0 skip it.
            list.Add(all_money);

            // Each column shown takes the next display position and hidden columns take none, so
            // the order of the blocks below is the on-screen order. For example, with reg_date
            // hidden, alloc_date moves one slot to the left.
            int display_index = 0;
            // Binding generates a column per CustomerInfo property and raises DataBindingComplete,
            // which colours the rows. Every name used with Columns must match a property: an
            // unknown name returns null, and the property access that follows throws.
            dataGridView_Customer.DataSource = list;
            dataGridView_Customer.Columns["age"].Visible = false;
            dataGridView_Customer.Columns["stock_age"].Visible = false;
            dataGridView_Customer.Columns["is_loss"].Visible = false;
            dataGridView_Customer.Columns["bank_account"].Visible = false;
            dataGridView_Customer.Columns["id_card"].Visible = false;
            dataGridView_Customer.Columns["area_id"].Visible = false;
            dataGridView_Customer.Columns["next_contact_date"].Visible = false;
            dataGridView_Customer.Columns["finance_open_date"].Visible = false;
            dataGridView_Customer.Columns["finance_close_date"].Visible = false;
            dataGridView_Customer.Columns["simulation_account"].Visible = false;
            dataGridView_Customer.Columns["finance_remain_money"].Visible = false;
            dataGridView_Customer.Columns["status"].Visible = false;
            dataGridView_Customer.Columns["fax"].Visible = false;
            dataGridView_Customer.Columns["uc"].Visible = false;
            dataGridView_Customer.Columns["second_tele"].Visible = false;
            dataGridView_Customer.Columns["third_tele"].Visible = false;
            dataGridView_Customer.Columns["property_id"].Visible = false;
            dataGridView_Customer.Columns["first_user_id"].Visible = false;
            dataGridView_Customer.Columns["current_user_id"].Visible = false;
            dataGridView_Customer.Columns["sex"].Visible = false;
            dataGridView_Customer.Columns["province_id"].Visible = false;
            dataGridView_Customer.Columns["city_id"].Visible = false;
            dataGridView_Customer.Columns["group_id"].Visible = false;
            dataGridView_Customer.Columns["alloc_user"].Visible = false;
            dataGridView_Customer.Columns["source_id"].Visible = false;
            dataGridView_Customer.Columns["user_name"].Visible = false;
            dataGridView_Customer.Columns["real_name"].Visible = false;
            dataGridView_Customer.Columns["child_source_id"].Visible = false;
            dataGridView_Customer.Columns["sexs"].Visible = false;
            dataGridView_Customer.Columns["platform_id"].Visible = false;
            dataGridView_Customer.Columns["child_source_id"].Visible = false;
            dataGridView_Customer.Columns["is_group"].Visible = false;
            dataGridView_Customer.Columns["owner_uin"].Visible = false;
            dataGridView_Customer.Columns["signature"].Visible = false;
            dataGridView_Customer.Columns["rcontact_type"].Visible = false;
            dataGridView_Customer.Columns["owner_weixin_nickname"].Visible = false;
            dataGridView_Customer.Columns["owner_weixin_number"].Visible = false;
            dataGridView_Customer.Columns["nick_name"].Visible = false;
            dataGridView_Customer.Columns["remark_name"].Visible = false;
            dataGridView_Customer.Columns["alias"].Visible = false;
            dataGridView_Customer.Columns["rcontact_type_name"].Visible = false;
            dataGridView_Customer.Columns["is_weixin_agree"].Visible = false;
            dataGridView_Customer.Columns["agree_weixin_time"].Visible = false;
            dataGridView_Customer.Columns["is_weixin_s"].Visible = false;
            dataGridView_Customer.Columns["is_weixin_agree_s"].Visible = false;
            dataGridView_Customer.Columns["last_modify_property_date"].Visible = false;
            dataGridView_Customer.Columns["is_apply_direct_broadcast"].Visible = false;
            dataGridView_Customer.Columns["apply_direct_broadcast_date"].Visible = false;
            dataGridView_Customer.Columns["share_to_user"].Visible = false;
            dataGridView_Customer.Columns["check_user_id"].Visible = false;
            dataGridView_Customer.Columns["check_time"].Visible = false;
            dataGridView_Customer.Columns["is_weixin"].Visible = false;
            // From here on, visible columns are configured in display order.
            dataGridView_Customer.Columns["customer_id"].HeaderText = "编号";
            dataGridView_Customer.Columns["customer_id"].Width = 60;
            dataGridView_Customer.Columns["customer_id"].DisplayIndex = display_index++;
            dataGridView_Customer.Columns["customer_name"].Width = 90;
            dataGridView_Customer.Columns["customer_name"].DisplayIndex = display_index++;
            dataGridView_Customer.Columns["customer_name"].HeaderText = "姓名";
            dataGridView_Customer.Columns["customer_name"].DisplayIndex = display_index++;
            dataGridView_Customer.Columns["customer_name"].Width = 60;
            // The simple-list option hides four columns: creation date, platform, deal money and
            // first contact.
            if (!Config.MY_CUSTOMER_LIST_SIMPLE)
            {
                dataGridView_Customer.Columns["reg_date"].HeaderText = "创建时间";
                dataGridView_Customer.Columns["reg_date"].Width = 85;
                dataGridView_Customer.Columns["reg_date"].DisplayIndex = display_index++;
            }
            else
            {
                dataGridView_Customer.Columns["reg_date"].Visible = false;
            }
            dataGridView_Customer.Columns["alloc_date"].HeaderText = "分配时间";
            dataGridView_Customer.Columns["alloc_date"].Width = 115;
            dataGridView_Customer.Columns["alloc_date"].DisplayIndex = display_index++;
            // Header and width follow has_priv_view_addr, because supply() has already replaced
            // the address with a province name when it is false.
            if (!has_priv_view_addr)
            {
                dataGridView_Customer.Columns["addr"].HeaderText = "省份";
                dataGridView_Customer.Columns["addr"].DisplayIndex = display_index++;
                dataGridView_Customer.Columns["addr"].Width = 40;
            }
            else
            {
                dataGridView_Customer.Columns["addr"].HeaderText = "地址";
                dataGridView_Customer.Columns["addr"].DisplayIndex = display_index++;
                dataGridView_Customer.Columns["addr"].Width = 105;
            }
            // The QQ and WeChat columns depend on privileges separate from the masking checks in
            // supply().
            if (cache.hasPrivi(2144))
            {
                dataGridView_Customer.Columns["qq"].HeaderText = "QQ号";
                dataGridView_Customer.Columns["qq"].DisplayIndex = display_index++;
                dataGridView_Customer.Columns["qq"].Width = 75;
            }
            else
            {
                dataGridView_Customer.Columns["qq"].Visible = false;
            }
            // Email is always hidden in the grid, although supply() still masks it.
            dataGridView_Customer.Columns["email"].Visible = false;
            if (cache.hasPrivi(2143))
            {
                dataGridView_Customer.Columns["weixin"].HeaderText = "微信号";
                dataGridView_Customer.Columns["weixin"].DisplayIndex = display_index++;
                dataGridView_Customer.Columns["weixin"].Width = 75;
            }
            else
            {
                dataGridView_Customer.Columns["weixin"].Visible = false;
            }

            int hidden_count = 0;
            if (!cache.hasPrivi(1378))
            {
                dataGridView_Customer.Columns["real_account"].Visible = false;
                hidden_count++;
            }
            else
            {
                dataGridView_Customer.Columns["real_account"].HeaderText = "实户帐号";
                dataGridView_Customer.Columns["real_account"].ReadOnly = true;
                dataGridView_Customer.Columns["real_account"].Width = 90;
                dataGridView_Customer.Columns["real_account"].DisplayIndex = display_index++;
            }
            if (!Config.MY_CUSTOMER_LIST_SIMPLE)
            {
                dataGridView_Customer.Columns["platform_id_str"].HeaderText = "平台";
                dataGridView_Customer.Columns["platform_id_str"].DisplayIndex = display_index++;
                dataGridView_Customer.Columns["platform_id_str"].Width = 68;
            }
            else
            {
                dataGridView_Customer.Columns["platform_id_str"].Visible = false;
                hidden_count++;
            }
            if (!cache.hasPrivi(1371))
            {
                dataGridView_Customer.Columns["source_name"].Visible = false;
                hidden_count++;
            }
            else
            {
                dataGridView_Customer.Columns["source_name"].HeaderText = "客户来源";
                dataGridView_Customer.Columns["source_name"].Width = 105;
                dataGridView_Customer.Columns["source_name"].DisplayIndex = display_index++;
            }
            // The phone column is shown or hidden by configuration only. Its values have already
            // been masked, or not, by supply().
            if (Config.DISPLAY_TELEPHONE_WHEN_ALL_ORDER_LIST)
            {
                dataGridView_Customer.Columns["telephone"].HeaderText = "联系电话";
                dataGridView_Customer.Columns["telephone"].Width = 85;
                dataGridView_Customer.Columns["telephone"].DisplayIndex = display_index++;
            }
            else
            {
                dataGridView_Customer.Columns["telephone"].Visible = false;
                hidden_count++;
            }
            // The category header uses the configured display word, as the menu label set in
            // check_privi does.
            dataGridView_Customer.Columns["customer_property"].HeaderText = Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE;
            dataGridView_Customer.Columns["customer_property"].Width = 90;
            dataGridView_Customer.Columns["customer_property"].DisplayIndex = display_index++;
            dataGridView_Customer.Columns["status_name"].HeaderText = "状态";
            dataGridView_Customer.Columns["status_name"].Width = 95;
            dataGridView_Customer.Columns["status_name"].DisplayIndex = display_index++;
            if (!Config.MY_CUSTOMER_LIST_SIMPLE)
            {
                dataGridView_Customer.Columns["total_deal_money"].HeaderText = "资金量";
                dataGridView_Customer.Columns["total_deal_money"].Width = 80;
                dataGridView_Customer.Columns["total_deal_money"].DisplayIndex = display_index++;
                // N0 shows whole numbers with group separators. For example, 1234567.8 displays as
                // 1,234,568 under a culture that groups with commas.
                dataGridView_Customer.Columns["total_deal_money"].DefaultCellStyle.Format = "N0";
                dataGridView_Customer.Columns["total_deal_money"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            else
            {
                dataGridView_Customer.Columns["total_deal_money"].Visible = false;
                hidden_count++;
            }

            dataGridView_Customer.Columns["first_user_name"].Width = 70;
            dataGridView_Customer.Columns["first_user_name"].DisplayIndex = display_index++;
            dataGridView_Customer.Columns["first_user_name"].HeaderText = "创建人";

            dataGridView_Customer.Columns["positions"].HeaderText = "仓位情况";
            dataGridView_Customer.Columns["positions"].Width = 80;
            dataGridView_Customer.Columns["positions"].DisplayIndex = display_index++;

            dataGridView_Customer.Columns["has_join_name"].HeaderText = "历史合作";
            dataGridView_Customer.Columns["has_join_name"].Width = 80;
            dataGridView_Customer.Columns["has_join_name"].DisplayIndex = display_index++;

            dataGridView_Customer.Columns["join_version_name"].HeaderText = "合作版本";
            dataGridView_Customer.Columns["join_version_name"].Width = 80;
            dataGridView_Customer.Columns["join_version_name"].DisplayIndex = display_index++;

            dataGridView_Customer.Columns["join_version_time"].HeaderText = "合作时间";
            dataGridView_Customer.Columns["join_version_time"].Width = 120;
            dataGridView_Customer.Columns["join_version_time"].DisplayIndex = display_index++;

            dataGridView_Customer.Columns["vip_name"].HeaderText = "合作用户";
            dataGridView_Customer.Columns["vip_name"].Width = 80;
            dataGridView_Customer.Columns["vip_name"].DisplayIndex = display_index++;

            dataGridView_Customer.Columns["vip_money"].HeaderText = "服务费";
            dataGridView_Customer.Columns["vip_money"].Width = 80;
            dataGridView_Customer.Columns["vip_money"].DisplayIndex = display_index++;

            dataGridView_Customer.Columns["vip_start_date"].HeaderText = "合作用户开始时间";
            dataGridView_Customer.Columns["vip_start_date"].Width = 150;
            dataGridView_Customer.Columns["vip_start_date"].DisplayIndex = display_index++;

            dataGridView_Customer.Columns["vip_over_date"].HeaderText = "合作用户结束时间";
            dataGridView_Customer.Columns["vip_over_date"].Width = 150;
            dataGridView_Customer.Columns["vip_over_date"].DisplayIndex = display_index++;

            dataGridView_Customer.Columns["vip_exten_date"].HeaderText = "合作用户延长时间";
            dataGridView_Customer.Columns["vip_exten_date"].Width = 150;
            dataGridView_Customer.Columns["vip_exten_date"].DisplayIndex = display_index++;

            dataGridView_Customer.Columns["stock_name"].HeaderText = "推荐股票";
            dataGridView_Customer.Columns["stock_name"].Width = 100;
            dataGridView_Customer.Columns["stock_name"].DisplayIndex = display_index++;

            // Notes appear only when configured. No width is set, so the column keeps its
            // generated width.
            if (Config.CUSTOMER_LIST_IS_DISPLAY_NOTES)
            {
                dataGridView_Customer.Columns["content"].HeaderText = "备注";
                dataGridView_Customer.Columns["content"].DisplayIndex = display_index++;
            }
            else
            {
                dataGridView_Customer.Columns["content"].Visible = false;
            }

            // Each contact column follows its own privilege, and a hidden one takes no display
            // slot.
            if (!cache.hasPrivi(1376))
            {
                dataGridView_Customer.Columns["no_contact_days"].Visible = false;
                hidden_count++;
            }
            else
            {
                dataGridView_Customer.Columns["no_contact_days"].HeaderText = "未跟进天数";
                dataGridView_Customer.Columns["no_contact_days"].DisplayIndex = display_index++;
                dataGridView_Customer.Columns["no_contact_days"].Width = 78;
            }
            if (!cache.hasPrivi(1375))
            {
                dataGridView_Customer.Columns["contact_count"].Visible = false;
                hidden_count++;
            }
            else
            {
                dataGridView_Customer.Columns["contact_count"].HeaderText = "跟进次数";
                dataGridView_Customer.Columns["contact_count"].DisplayIndex = display_index++;
                dataGridView_Customer.Columns["contact_count"].Width = 68;
            }
            if (!Config.MY_CUSTOMER_LIST_SIMPLE)
            {
                dataGridView_Customer.Columns["first_contact_date"].HeaderText = "首次跟进";
                dataGridView_Customer.Columns["first_contact_date"].Width = 80;
                dataGridView_Customer.Columns["first_contact_date"].DisplayIndex = display_index++;
            }
            else
            {
                hidden_count++;
                dataGridView_Customer.Columns["first_contact_date"].Visible = false;
            }

            if (!cache.hasPrivi(1372))
            {
                hidden_count++;
                dataGridView_Customer.Columns["last_contact_date"].Visible = false;
            }
            else
            {
                dataGridView_Customer.Columns["last_contact_date"].HeaderText = "最后跟进";
                dataGridView_Customer.Columns["last_contact_date"].DisplayIndex = display_index++;
                dataGridView_Customer.Columns["last_contact_date"].Width = 80;
            }
            if (!cache.hasPrivi(1377))
            {
                hidden_count++;
                dataGridView_Customer.Columns["last_contact_text"].Visible = false;
            }
            else
            {
                dataGridView_Customer.Columns["last_contact_text"].HeaderText = "最后跟进内容";
                dataGridView_Customer.Columns["last_contact_text"].Width = 110;
                dataGridView_Customer.Columns["last_contact_text"].DisplayIndex = display_index++;
            }
            // The raw values behind has_join_name, join_version_name, stock_name and vip_name stay
            // hidden, as do the deal dates and count. ad_tel_name is already folded into the
            // category text by supply().
            dataGridView_Customer.Columns["first_deal_date"].Visible = false;
            dataGridView_Customer.Columns["last_deal_date"].Visible = false;
            dataGridView_Customer.Columns["deal_times"].Visible = false;
            dataGridView_Customer.Columns["ad_tel_id"].Visible = false;
            dataGridView_Customer.Columns["ad_tel_name"].Visible = false;
            dataGridView_Customer.Columns["bank_name"].Visible = false;
            dataGridView_Customer.Columns["has_join"].Visible = false;
            dataGridView_Customer.Columns["join_version_id"].Visible = false;
            dataGridView_Customer.Columns["own_stock"].Visible = false;
            dataGridView_Customer.Columns["vip_id"].Visible = false;

            // With the option enabled, search text is cleared only when results fit on one page.
            if (total_page == 1)
            {
                if (Config.AFTER_CUSTOMER_SEARCH_CLEAR_CONDITION)
                {
                    searchBox.Text = "";
                }
            }
        }

        /// <summary>
        /// The search button starts from the first page, so new filters never land on a page past
        /// the end of the new result.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            dataGridView_Customer.DataSource = null;
            this.p = 0;
            this.search();
        }

        private void toolNew_Click(object sender, EventArgs e)
        {
            Form modify = new CustomerModifyForm();
            modify.Text = "增加新客户";
            modify.ShowDialog();
            // Refreshing keeps the current page, while the search button and the Refresh toolbar
            // button reset to the first page.
            toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Edits the current row's customer after the same status gate as toolModify_Click. It then
        /// reads the record back into the list entry that the grid row is bound to.
        /// </summary>
        private void ModifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            int i = row.Index;
            CustomerInfo customer = list[i];

            CustomerStatusDefineInfo csd = new CustomerStatusDefineInfo();
            this.cache.getCustomerStatusDefine(customer.status, csd);
            // Statuses marked disable_modify block editing unless the user holds privilege 2270.
            if (!cache.hasPrivi(2270) && csd.disable_modify == 1)
            {
                CrmMessageBox.Show("该状态的客户已不允许再修改", "提醒窗口");
                return;
            }
            Form modify = new CustomerModifyForm(customer.customer_id);
            modify.Text = "修改客户资料";
            modify.ShowDialog();
            // This local CustomerDB shadows the field.
            CustomerDB db = new CustomerDB();
            db.get(customer.customer_id, customer);

        }

        /// <summary>
        /// On the first page nothing happens. Otherwise the grid is unbound and the previous page
        /// is queried.
        /// </summary>
        private void toolPrev_Click(object sender, EventArgs e)
        {
            if (p > 0)
            {
                p--;
                dataGridView_Customer.DataSource = null;
                this.search();
            }
        }

        /// <summary>
        /// With no results, total_page is 0 and p &lt; -1 fails, so nothing happens. The same holds
        /// on the last page.
        /// </summary>
        private void toolNext_Click(object sender, EventArgs e)
        {
            if (p < (total_page - 1))
            {
                p++;
                dataGridView_Customer.DataSource = null;
                this.search();
            }
        }

        /// <summary>
        /// Re-runs the query on the current page. search() pulls p back if the page count shrank;
        /// for example, deleting the only row on page 3 of 3 leaves 2 pages and p moves from 2 to
        /// 1.
        /// </summary>
        private void toolRefresh_Click(object sender, EventArgs e)
        {
            dataGridView_Customer.DataSource = null;
            this.search();
        }

        /// <summary>
        /// Opens one detail window for every selected customer whose id is above 0, so the totals
        /// row is never included. The current row only has to exist.
        /// </summary>
        private void DetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Double-click on the grid is routed here too, so this visibility check lets the
            // detail privilege also block double-click.
            if (!toolStripDetail.Visible)
            {
                return;
            }
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            int i = row.Index;
            CustomerInfo customer = list[i];

            List<int> alist = new List<int>();
            DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
            if (rows == null)
            {
                return;
            }
            if (rows.Count == 0)
            {
                return;
            }
            for (int j = 0; j < rows.Count; j++)
            {
                DataGridViewRow tmp = rows[j];
                if (tmp == null)
                {
                    return;
                }
                int tmp_row_index = tmp.Index;
                CustomerInfo tmp_customer = list[tmp_row_index];
                if (tmp_customer.customer_id > 0)
                {
                    alist.Add(tmp_customer.customer_id);
                }
            }
            if (alist.Count == 0)
            {
                return;
            }
            // The detail window is shown modeless, so the list stays usable while details are
            // open.
            CustomerDetailForm2 detailForm = new CustomerDetailForm2(alist, 0);
            detailForm.Show();
        }

        /// <summary>
        /// Collects the ids of all selected rows in SelectedRows order and hands them to the
        /// reallocation dialog. The page is refreshed afterwards, whatever the dialog's result.
        /// </summary>
        private void ToolStripMenuReAlloc_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
            if (rows == null)
            {
                return;
            }
            if (rows.Count == 0)
            {
                return;
            }
            List<int> alist = new List<int>();
            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow row = rows[i];
                if (row == null)
                {
                    return;
                }
                int r = row.Index;
                CustomerInfo customer = list[r];
                alist.Add(customer.customer_id);
            }
            Form reAllOc = new ReAllocCustomerForm(alist);
            reAllOc.Text = "重新分配客户";
            reAllOc.ShowDialog();
            toolRefresh_Click(null, null);
        }

        /// <summary>
        /// After the talk-back dialog, the record is re-read and re-supplied in place. The row
        /// updates without re-querying, so the page and selection stay where they were.
        /// </summary>
        private void toolTalkBack_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            int i = row.Index;
            CustomerInfo customer = list[i];
            Form talkBack = new CustomerTalkbackModifyForm(customer.customer_id);
            talkBack.Text = "客户" + Config.TALKBACK_DISPLAY_DEFINE + "记录";
            talkBack.ShowDialog();
            CustomerDB customerDb = new CustomerDB();
            // db.get refills the object the grid row is bound to with database values. supply()
            // therefore masks them once rather than twice.
            customerDb.get(customer.customer_id, customer);
            this.supply(customer);
            dataGridView_Customer.Refresh();
        }

        /// <summary>
        /// Linear membership test over the id list.
        /// </summary>
        private bool exist(List<int> list, int par_id)
        {
            foreach (int par_p in list)
            {
                if (par_p == par_id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Moves the selected customers to the share pool after a category check on each customer
        /// and one confirmation.
        /// </summary>
        private void toolStripReturn_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
            if (rows == null)
            {
                return;
            }
            if (rows.Count == 0)
            {
                return;
            }
            // The first entry of SelectedRows supplies the name used in the prompt and the log.
            DataGridViewRow row = rows[0];
            CustomerInfo customer = list[row.Index];
            string name = "";
            name = customer.customer_name;
            List<int> alist = new List<int>();
            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow tmp = rows[i];
                if (tmp == null)
                {
                    return;
                }
                int rown = tmp.Index;
                CustomerInfo info = list[rown];
                // Rows with id 0, such as the totals row, are skipped. A customer without a
                // category, or in a category that forbids sharing, aborts the whole action.
                if (info.customer_id != 0)
                {
                    //查看该属性
                    if (info.property_id <= 0)
                    {
                        CrmMessageBox.Show("'" + info.customer_name + "'没有设置分类，不能扔入共享池", "提醒窗口");
                        return;
                    }
                    if (info.property_id > 0)
                    {
                        CustomerPropertyInfo cpi=new CustomerPropertyInfo();
                        this.cache.getCustomerProperty(info.property_id, cpi);
                        if (cpi.allow_throw_to_share != 1)
                        {
                            CrmMessageBox.Show("'" + info.customer_name + "'所属的分类不允许扔入共享池", "提醒窗口");
                            return;
                        }
                    }
                    alist.Add(info.customer_id);
                }
            }
            // When exactly one real customer is selected, the prompt names that customer.
            // Otherwise the count form is used.
            if (alist.Count == 1)
            {
                if (CrmMessageBox.Show("你确认把'" + name + "'这个客户扔入共享池吗？", "确认窗口", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
            }
            else
            {
                // The prompt count uses the selected rows, which can include the totals row, while
                // the log uses alist.Count.
                if (CrmMessageBox.Show("你确认把'" + name + "'等"+rows.Count+"个客户扔入共享池吗？", "确认窗口", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
            }
            // All checks run before the pool move, so a rejected customer leaves every selected
            // customer unchanged.
            this.db.toShare(alist);
            LogUtils.updateLog(0, "客户:" + name + "'等"+alist.Count+"个客户扔入共享池", 0);
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Enter re-runs the search on the current page. The same handler is attached to the
        /// per-page box, the no-contact box and the product box, so Enter in the per-page box
        /// applies a new page size.
        /// </summary>
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                toolRefresh_Click(null, null);
            }
        }

        /// <summary>
        /// Only ids above 0 are passed, so a selection holding only the totals row opens nothing.
        /// </summary>
        private void toolStripLabelChangeProperty_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
            if (rows == null || rows.Count == 0)
            {
                return;
            }
            List<int> alist = new List<int>();
            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow row = rows[i];
                if (row == null)
                {
                    return;
                }
                int rown = row.Index;
                CustomerInfo info = list[rown];
                if (info.customer_id > 0)
                {
                    alist.Add(info.customer_id);
                }
            }
            if (alist.Count == 0)
            {
                return;
            }
            CustomerPropertyChangeForm apply = new CustomerPropertyChangeForm(alist, 0);
            apply.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Opens the add-phone dialog for the current row. The list is not refreshed afterwards.
        /// </summary>
        private void toolStripLabelAddTele_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            int i = row.Index;
            CustomerInfo customer = list[i];
            CustomerTeleAddForm form = new CustomerTeleAddForm(customer.customer_id);
            form.ShowDialog();
        }

        private void toolStripLabelDailNumber_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            int i = row.Index;
            CustomerInfo customer = list[i];
            // Only one dial window is kept; opening another closes the previous one.
            if (this.dailForm != null)
            {
                this.dailForm.Close();
            }
            this.dailForm = new DailForm(customer.customer_id);
            // The window is shown modeless, and the field keeps it reachable so the next call can
            // close it.
            this.dailForm.Show();
        }

        /// <summary>
        /// Sets one alert for all selected customers, with ids taken as found. An empty selection
        /// stops at the count check.
        /// </summary>
        private void toolStripLabelAlert_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
            if (rows == null)
            {
                return;
            }
            List<int> alist = new List<int>();
            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow row = rows[i];
                if (row == null)
                {
                    return;
                }
                int r = row.Index;
                CustomerInfo customer = list[r];
                alist.Add(customer.customer_id);
            }
            if (alist.Count == 0)
            {
                return;
            }
            Form add = new AlertModifyForm(alist, 2, "");
            add.Text = "设置客户的提醒";
            add.ShowDialog();
        }

        /// <summary>
        /// Opens the SMS dialog for the current row only; any wider selection is ignored.
        /// </summary>
        private void toolStripLabelSendSms_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            int i = row.Index;
            CustomerInfo customer = list[i];
            MobileSendSmsModifyForm form = new MobileSendSmsModifyForm(customer.customer_id);
            form.ShowDialog();
        }

        private void dataGridView_Customer_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Header cells report index -1 and are ignored.
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
                    // When several rows are selected, right-click keeps that selection so a batch
                    // action applies to all of them. With one row selected, the clicked cell
                    // becomes current.
                    if (rows.Count > 1)//批量操作，可能不是选中当前项目
                    {
                        return;
                    }
                    dataGridView_Customer.CurrentCell = dataGridView_Customer[e.ColumnIndex, e.RowIndex];
                }
            }
        }

        /// <summary>
        /// A status whose definition has disable_modify set blocks this edit unless privilege 2270
        /// is held. The status comes from the list entry loaded by the last search.
        /// </summary>
        private void toolModify_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            int i = row.Index;
            CustomerInfo customer = list[i];
            CustomerStatusDefineInfo csd = new CustomerStatusDefineInfo();
            this.cache.getCustomerStatusDefine(customer.status, csd);
            if (!cache.hasPrivi(2270) && csd.disable_modify == 1)
            {
                CrmMessageBox.Show("该状态的客户已不允许再修改", "提醒窗口");
                return;
            }
            Form modify = new CustomerModifyForm(customer.customer_id);
            modify.Text = "修改客户";
            modify.ShowDialog();
            CustomerDB customerDb = new CustomerDB();
            // Reloading, re-supplying and repainting keep the edited row up to date without moving
            // the page.
            customerDb.get(customer.customer_id, customer);
            this.supply(customer);
            dataGridView_Customer.Refresh();
        }

        private void linkLabelWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Sunday is DayOfWeek 0 and is treated as 7, so weeks start on Monday. For example, on
            // Wednesday (3) Monday is 2 days back.
            int dayOfWeek = Convert.ToInt32(DateTime.Now.DayOfWeek.ToString("d"));
            DateTime monday = DateTime.Now.AddDays(1 - (dayOfWeek == 0 ? 7 : dayOfWeek));
            // Sunday falls six days after Monday. Both values keep the current time of day, but
            // search() formats only yyyy-MM-dd.
            DateTime sunday = monday.AddDays(6);
            this.dateTimeBegin.Value = monday;
            this.dateTimeEnd.Value = sunday;
        }

        private void linkLabelMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The begin date is built from Today, so its time is midnight.
            this.dateTimeBegin.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // The last day of the month is the 1st of the next month minus one day, which handles
            // 28 to 31 day months.
            this.dateTimeEnd.Value = new System.DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);
        }

        private void linkLabelQuarter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Now includes the time of day, and firstTime and lastTime keep it. Only the date part
            // reaches the query.
            DateTime time = DateTime.Now;
            // Moves back to the first month of the quarter and to day 1. For example, 15 August
            // gives (8-1)%3 = 1 month back, so 1 July. The end is 3 months later minus a day, so
            // 30 September.
            DateTime firstTime = time.AddMonths(-((time.Month - 1) % 3)).AddDays(1 - time.Day);
            DateTime lastTime = firstTime.AddMonths(3).AddDays(-1);
            this.dateTimeBegin.Value = firstTime;
            this.dateTimeEnd.Value = lastTime;
        }

        /// <summary>
        /// Sets 1 January to 31 December of the current year. The end is computed as the next 1
        /// January minus one day.
        /// </summary>
        private void linkLabelYear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.dateTimeBegin.Value = new DateTime(DateTime.Today.Year, 1, 1);
            this.dateTimeEnd.Value = new System.DateTime(DateTime.Today.Year, 1, 1).AddYears(1).AddDays(-1);
        }

        private void toolStripLabelAddContact_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Passes the ids of all selected rows to the share dialog.
        /// </summary>
        private void toolShare_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
            if (rows == null)
            {
                return;
            }
            if (rows.Count == 0)
            {
                return;
            }
            List<int> alist = new List<int>();
            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow row = rows[i];
                if (row == null)
                {
                    return;
                }
                int rown = row.Index;
                CustomerInfo info = list[rown];
                alist.Add(info.customer_id);
            }
            CustomerShareModifyForm apply = new CustomerShareModifyForm(alist);
            // The list of shared customers opens only after the share dialog returns OK.
            if (apply.ShowDialog() == DialogResult.OK)
            {
                CustomerMyShareListForm form = new CustomerMyShareListForm();
                form.Text = "我共享的客户";
                // The shared-customers list is registered with the application's window host under
                // its title instead of being shown directly.
                RunContext.getInstance().application.addOtherWindow(form.Text, form);
            }
        }

        /// <summary>
        /// Pasting only fills the box. The search runs on Enter or on the search button, where a
        /// pasted masked number is decrypted.
        /// </summary>
        private void pictureBoxPaste_Click(object sender, EventArgs e)
        {
            searchBox.Text = Clipboard.GetText();
        }

        /// <summary>
        /// Jumps to the last page when there is more than one. search() recomputes the count and
        /// clamps p if it has changed.
        /// </summary>
        private void toolEnd_Click(object sender, EventArgs e)
        {
            if (total_page > 1)
            {
                p = total_page - 1;
                search();
            }
        }

        private void toolImport_Click(object sender, EventArgs e)
        {
            foreach (Form form in System.Windows.Forms.Application.OpenForms)
            {
                // Only one window tagged "import" may be open. The -1 wait blocks until the import
                // pipe accepts a connection.
                if (form.Tag != null && form.Tag.Equals("import"))
                {
                    CrmMessageBox.Show("已经有一个导入窗口在运行了，请稍后再执行导入","提醒窗口");
                    return;
                }
            }
            // The \\.\pipe\ prefix names a local named pipe on this machine.
            string par_name = "\\\\.\\pipe\\import_pipe";
            if (!NamePipe.WaitNamedPipe(par_name, -1))
            {
                return;
            }
            IntPtr hPipe = NamePipe.CreateFile(par_name, NamePipe.GENERIC_WRITE, 0, null, NamePipe.OPEN_EXISTING, NamePipe.FILE_ATTRIBUTE_NORMAL, IntPtr.Zero);
            if (hPipe != (IntPtr)NamePipe.INVALID_HANDLE_VALUE)
            {
                string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // Pipe framing: a 4-byte length is written on its own, then the body. The
                // timestamp "yyyy-MM-dd HH:mm:ss" is 19 ASCII bytes, so body_len is 4 + 19 = 23.
                int body_len = 4 + Encoding.UTF8.GetBytes(time).Length;
                // BitConverter writes the length in the machine's byte order, which is
                // little-endian on x86.
                byte[] param1 = BitConverter.GetBytes(body_len);
                int g;
                NamePipe.WriteFile(hPipe, param1, 4, out g, null);

                MessageBlock s = new MessageBlock(body_len);
                // addUtf8 writes a 4-byte length followed by the bytes, which is why body_len adds
                // 4 to the byte count.
                s.addUtf8(time);

                byte[] ss = s.toBytes();
                NamePipe.WriteFile(hPipe, ss, ss.Length, out g, null);
            }
        }

        /// <summary>
        /// The export dialog returns field, format and range. For format 1 the .txt path is asked
        /// for here, while export_excel asks for its own path.
        /// </summary>
        private void toolExport_Click(object sender, EventArgs e)
        {
            CustomerExportForm form = new CustomerExportForm(false);

            form.ShowDialog();
            // A field value of -1 means the dialog was cancelled. Format 1 is text, and any other
            // value produces Excel.
            if (form.field != -1)
            {
                int field = form.field;
                int format = form.format;
                int range = form.range;
                if (format == 1)
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.InitialDirectory = Environment.CurrentDirectory;
                    saveFileDialog.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
                    saveFileDialog.FilterIndex = 1;
                    saveFileDialog.RestoreDirectory = false;
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        this.export_txt(range, field, saveFileDialog.FileName);
                    }
                }
                else
                {
                    this.export_excel(range, field);
                }
            }
        }

        /// <summary>
        /// Column order here must match write_excel_row for the same field value, because cells are
        /// placed by a running index.
        /// </summary>
        private void write_excel_title(IRow irow, int field)
        {
            int col_i = 0;

            switch (field)
            {
                // Field 0 writes 5 columns, field 1 writes nine and field 2 writes thirty. Any
                // other field value leaves the header row empty.
                case 0:
                    irow.CreateCell(col_i++).SetCellValue("城市");
                    irow.CreateCell(col_i++).SetCellValue("客户名");
                    irow.CreateCell(col_i++).SetCellValue("电话一");
                    irow.CreateCell(col_i++).SetCellValue("电话二");
                    irow.CreateCell(col_i++).SetCellValue("电话三");
                    break;
                case 1:
                    irow.CreateCell(col_i++).SetCellValue("城市");
                    irow.CreateCell(col_i++).SetCellValue("客户名");
                    irow.CreateCell(col_i++).SetCellValue("电话一");
                    irow.CreateCell(col_i++).SetCellValue("电话二");
                    irow.CreateCell(col_i++).SetCellValue("电话三");
                    irow.CreateCell(col_i++).SetCellValue("地址");
                    irow.CreateCell(col_i++).SetCellValue("Email");
                    irow.CreateCell(col_i++).SetCellValue("QQ");
                    irow.CreateCell(col_i++).SetCellValue("微信号");
                    break;
                case 2:
                    irow.CreateCell(col_i++).SetCellValue("城市");
                    irow.CreateCell(col_i++).SetCellValue("姓名");
                    irow.CreateCell(col_i++).SetCellValue("电话一");
                    irow.CreateCell(col_i++).SetCellValue("电话二");
                    irow.CreateCell(col_i++).SetCellValue("电话三");
                    irow.CreateCell(col_i++).SetCellValue("地址");
                    irow.CreateCell(col_i++).SetCellValue("Email");
                    irow.CreateCell(col_i++).SetCellValue("QQ");
                    irow.CreateCell(col_i++).SetCellValue("微信");
                    irow.CreateCell(col_i++).SetCellValue("分类");
                    irow.CreateCell(col_i++).SetCellValue("状态");
                    irow.CreateCell(col_i++).SetCellValue("平台");
                    irow.CreateCell(col_i++).SetCellValue("登记时间");
                    irow.CreateCell(col_i++).SetCellValue("分配时间");
                    irow.CreateCell(col_i++).SetCellValue("归属人");
                    irow.CreateCell(col_i++).SetCellValue("归属部门");
                    irow.CreateCell(col_i++).SetCellValue("首次联系时间");
                    irow.CreateCell(col_i++).SetCellValue("最后联系时间");
                    irow.CreateCell(col_i++).SetCellValue("联系次数");
                    irow.CreateCell(col_i++).SetCellValue("首次交易时间");
                    irow.CreateCell(col_i++).SetCellValue("最后交易时间");
                    irow.CreateCell(col_i++).SetCellValue("交易次数");
                    irow.CreateCell(col_i++).SetCellValue("交易金额");
                    irow.CreateCell(col_i++).SetCellValue("客户来源");
                    irow.CreateCell(col_i++).SetCellValue("子来源");
                    irow.CreateCell(col_i++).SetCellValue("实户帐号");
                    irow.CreateCell(col_i++).SetCellValue("开户行");
                    irow.CreateCell(col_i++).SetCellValue("银行帐号");
                    irow.CreateCell(col_i++).SetCellValue("身份证号");
                    irow.CreateCell(col_i++).SetCellValue("备注");
                    break;
            }
        }

        /// <summary>
        /// Keep this order aligned with write_excel_title. Field 2 uses the ad_tel_id
        /// child-property name for the "子来源" column.
        /// </summary>
        private void write_excel_row(IRow irow, int field, CustomerInfo customer)
        {
            int col_i = 0;
            switch (field)
            {
                case 0:
                    // The province and city names are joined with no separator into the first
                    // column.
                    irow.CreateCell(col_i++).SetCellValue(CityCache.getInstance().getProvinceName(customer.province_id) + CityCache.getInstance().getCityName(customer.city_id));
                    irow.CreateCell(col_i++).SetCellValue(customer.customer_name);
                    irow.CreateCell(col_i++).SetCellValue(customer.telephone);
                    irow.CreateCell(col_i++).SetCellValue(customer.second_tele);
                    irow.CreateCell(col_i++).SetCellValue(customer.third_tele);
                    break;
                case 1:
                    irow.CreateCell(col_i++).SetCellValue(CityCache.getInstance().getProvinceName(customer.province_id) + CityCache.getInstance().getCityName(customer.city_id));
                    irow.CreateCell(col_i++).SetCellValue(customer.customer_name);
                    irow.CreateCell(col_i++).SetCellValue(customer.telephone);
                    irow.CreateCell(col_i++).SetCellValue(customer.second_tele);
                    irow.CreateCell(col_i++).SetCellValue(customer.third_tele);
                    irow.CreateCell(col_i++).SetCellValue(customer.addr);
                    irow.CreateCell(col_i++).SetCellValue(customer.email);
                    irow.CreateCell(col_i++).SetCellValue(customer.qq);
                    irow.CreateCell(col_i++).SetCellValue(customer.weixin);
                    break;
                case 2:
                    irow.CreateCell(col_i++).SetCellValue(CityCache.getInstance().getProvinceName(customer.province_id) + CityCache.getInstance().getCityName(customer.city_id));
                    irow.CreateCell(col_i++).SetCellValue(customer.customer_name);
                    irow.CreateCell(col_i++).SetCellValue(customer.telephone);
                    irow.CreateCell(col_i++).SetCellValue(customer.second_tele);
                    irow.CreateCell(col_i++).SetCellValue(customer.third_tele);
                    irow.CreateCell(col_i++).SetCellValue(customer.addr);
                    irow.CreateCell(col_i++).SetCellValue(customer.email);
                    irow.CreateCell(col_i++).SetCellValue(customer.qq);
                    irow.CreateCell(col_i++).SetCellValue(customer.weixin);
                    // Field 2 resolves names through the cache because export rows come straight
                    // from the database, not through supply().
                    irow.CreateCell(col_i++).SetCellValue(cache.getCustomerProperty(customer.property_id));
                    irow.CreateCell(col_i++).SetCellValue(cache.getCustomerStatusDefine(customer.status));
                    irow.CreateCell(col_i++).SetCellValue(cache.getPlatFormName(customer.platform_id));
                    irow.CreateCell(col_i++).SetCellValue(customer.reg_date);
                    irow.CreateCell(col_i++).SetCellValue(customer.alloc_date);
                    irow.CreateCell(col_i++).SetCellValue(cache.getUserRealName(customer.current_user_id));
                    irow.CreateCell(col_i++).SetCellValue(cache.getGroupName(customer.group_id));
                    irow.CreateCell(col_i++).SetCellValue(customer.first_contact_date);
                    irow.CreateCell(col_i++).SetCellValue(customer.last_contact_date);
                    irow.CreateCell(col_i++).SetCellValue(customer.contact_count);
                    irow.CreateCell(col_i++).SetCellValue(customer.first_deal_date);
                    irow.CreateCell(col_i++).SetCellValue(customer.last_deal_date);
                    irow.CreateCell(col_i++).SetCellValue(customer.deal_times);
                    irow.CreateCell(col_i++).SetCellValue(customer.total_deal_money);
                    irow.CreateCell(col_i++).SetCellValue(cache.getCustomerSource(customer.source_id));
                    irow.CreateCell(col_i++).SetCellValue(cache.getChildPropertyName(customer.ad_tel_id));
                    irow.CreateCell(col_i++).SetCellValue(customer.real_account);
                    irow.CreateCell(col_i++).SetCellValue(customer.bank_name);
                    irow.CreateCell(col_i++).SetCellValue(customer.bank_account);
                    irow.CreateCell(col_i++).SetCellValue(customer.id_card);
                    irow.CreateCell(col_i++).SetCellValue(customer.content);
                    break;
            }

        }

        /// <summary>
        /// Builds a one-sheet .xls workbook for the chosen range, logs the export and writes the
        /// file. Cancelling the save dialog returns before anything is built.
        /// </summary>
        private void export_excel(int range, int field)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = Environment.CurrentDirectory;
            saveFileDialog.Filter = "Excel 2003(*.xls)|*.xls|所有文件(*.*)|*.*";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = false;
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                // HSSF writes the binary .xls format, which holds at most 65,536 rows per sheet,
                // header included.
                NPOI.HSSF.UserModel.HSSFWorkbook workbook = new HSSFWorkbook();

                NPOI.HPSF.DocumentSummaryInformation dsia = NPOI.HPSF.PropertySetFactory.CreateDocumentSummaryInformation();
                dsia.Company = "客户资料导出";
                workbook.DocumentSummaryInformation = dsia;

                NPOI.HPSF.SummaryInformation sia = NPOI.HPSF.PropertySetFactory.CreateSummaryInformation();
                sia.Subject = "客户资料";
                workbook.SummaryInformation = sia;

                // GetSheetAt(0) below refers to this same sheet, the only one in the workbook.
                NPOI.SS.UserModel.ISheet isheet = workbook.CreateSheet("客户资料");

                ((HSSFSheet)workbook.GetSheetAt(0)).AlternativeFormula = false;
                ((HSSFSheet)workbook.GetSheetAt(0)).AlternativeExpression = false;

                UserLogDB udb = new UserLogDB();
                UserLogInfo log = new UserLogInfo();
                log.describe = "导出客户资料";
                log.operators = "导出";
                log.username = RunContext.getInstance().user.real_name;
               
                // index counts rows. Row 0 is the header, so customers start at row 1.
                int index = 0;
                IRow irow = isheet.CreateRow(index++);
                write_excel_title(irow, field);

                switch (range)
                {
                    // Range codes come from the export dialog: 0 is the selection, 1 is the
                    // current page, 2 is all results of the query, and 3 is every customer.
                    case 0://选择范围
                        DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
                        if (rows != null && rows.Count != 0)
                        {
                            try
                            {
                                for (int i = 0; i < rows.Count; i++)
                                {
                                    DataGridViewRow row = rows[i];
                                    if (row == null)
                                    {
                                        // A null row returns from the whole method, so nothing is
                                        // logged or written.
                                        return;
                                    }
                                    int r = row.Index;
                                    CustomerInfo customer = list[r];
                                    //为了使用最新数据，所以重新再搜索detail
                                    CustomerInfo new_customer = new CustomerInfo();
                                    // Excel export re-reads each customer from the database rather
                                    // than using the grid copies, which supply() has masked and
                                    // annotated.
                                    db.get(customer.customer_id, new_customer);
                                    irow = isheet.CreateRow(index++);
                                    write_excel_row(irow, field, new_customer);
                                }
                                // The log records the number of selected rows.
                                log.describe += rows.Count + "个客户";
                            }
                            catch (Exception ee)
                            { }
                        }
                        break;
                    case 1://当前搜索页
                        if (list.Count == 0)
                        {
                            CrmMessageBox.Show("当前搜索页没有一个客户", "提醒窗口", System.Windows.Forms.MessageBoxButtons.OK);
                            // An empty page returns before the log and the file, so no file is
                            // created.
                            return;
                        }
                        try
                        {
                            foreach (CustomerInfo info in list)
                            {
                                CustomerInfo new_customer = new CustomerInfo();
                                db.get(info.customer_id, new_customer);
                                irow = isheet.CreateRow(index++);
                                write_excel_row(irow, field, new_customer);
                            }
                            log.describe += list.Count + "个客户";
                        }
                        catch (Exception ee)
                        { }
                        break;
                    case 2://当前条件结果集
                        try
                        {
                            string des = searchBox.Text;
                            // Blank search text is sent as null here, not as an empty string.
                            if (des == null || des.Trim().Equals(""))
                            {
                                des = null;
                            }
                            string begin_date = null;
                            try
                            {
                                begin_date = this.dateTimeBegin.Value.ToString("yyyy-MM-dd");
                            }
                            catch (Exception ee)
                            { }
                            string end_date = null;
                            try
                            {
                                end_date = this.dateTimeEnd.Value.ToString("yyyy-MM-dd");
                            }
                            catch (Exception ee) { }
                            int property_id = 0;
                            try
                            {
                                property_id = System.Convert.ToInt32(this.comboBoxPropertyId.SelectedValue);
                            }
                            catch (Exception ee) { }
                            // The whole-result export counts and pages using only the search text,
                            // category and date range, not the other on-screen filters.
                            int totle = db.searchMyCucsomterCount(RunContext.getInstance().user.user_id, des, property_id, begin_date, end_date);
                            if (totle == 0)
                            {
                                CrmMessageBox.Show("全部搜索页没有一个客户", "提醒窗口", System.Windows.Forms.MessageBoxButtons.OK);
                                return;
                            }
                            total_page = (int)(totle / ps);
                            if ((totle % ps) > 0)
                            {
                                total_page++;
                            }

                            // Pages are read in order from 0 at size ps. For example, 45 matches
                            // at 20 per page are read as 20, 20 and 5 rows.
                            for (int tp = 0; tp < total_page; tp++)
                            {
                                List<CustomerInfo> clist = new List<CustomerInfo>();
                                db.searchMyCustomer(RunContext.getInstance().user.user_id, des, property_id, begin_date, end_date, clist, ps, tp);
                                foreach (CustomerInfo r in clist)
                                {
                                    irow = isheet.CreateRow(index++);
                                    write_excel_row(irow, field, r);
                                }
                            }
                            log.describe += totle + "个客户";
                        }
                        catch (Exception ee)
                        { }
                        break;
                    case 3://全部客户
                        // Range 3 counts with getCount and reads through getListAll in ps-sized
                        // pages, without any of the search filters.
                        int totle1 = db.getCount();
                        if (totle1 == 0)
                        {
                            CrmMessageBox.Show("系统没有一个客户", "提醒窗口", System.Windows.Forms.MessageBoxButtons.OK);
                            return;
                        }
                        try
                        {
                            int total_page1 = (int)(totle1 / ps);
                            if ((totle1 % ps) > 0)
                            {
                                total_page1++;
                            }

                            for (int tp = 0; tp < total_page1; tp++)
                            {
                                List<CustomerInfo> clist = new List<CustomerInfo>();
                                db.getListAll(clist, ps, tp);
                                foreach (CustomerInfo r in clist)
                                {
                                    irow = isheet.CreateRow(index++);
                                    write_excel_row(irow, field, r);
                                }
                            }
                            log.describe += totle1 + "个客户";
                        }
                        catch (Exception ee)
                        { }
                        break;
                }

                //记入日志
                udb.add(log);

                // The file is written only after all rows are built and the log is stored. Errors
                // inside a range case are swallowed, so a partial sheet can still be saved.
                FileStream file = new FileStream(saveFileDialog.FileName, FileMode.Create);
                // The stream was opened with FileMode.Create, so an existing file with that name
                // was truncated. Close flushes the workbook bytes.
                workbook.Write(file);
                file.Close();
            }
            catch (Exception ee)
            {
                // Errors outside the range cases, such as a file that cannot be opened, are shown
                // in a plain message box.
                MessageBox.Show(ee.Message);
            }
        }

        /// <summary>
        /// A separator line closes every record. City is written only when city_id is above 0.
        /// </summary>
        private void write_txt_customer(StreamWriter sw, int field, CustomerInfo customer)
        {
            // In field 2 the group and source names come from these database helpers, not from the
            // cache.
            UserGroupDB ugdb = new UserGroupDB();
            CustomerSourceDB csdb = new CustomerSourceDB();

            switch (field)
            {
                case 0:
                    if (customer.city_id > 0)
                    {
                        sw.WriteLine("城市：" + CityCache.getInstance().getProvinceName(customer.province_id) + CityCache.getInstance().getCityName(customer.city_id));
                    }
                    string sex = "";
                    // Sex 0 and 1 each add a suffix after the name. Any other value adds none.
                    if (customer.sex == 0)
                    {
                        sex = "(先生)";
                    }
                    else if (customer.sex == 1)
                    {
                        sex = "(小姐)";
                    }
                    sw.WriteLine("联系人：" + customer.customer_name + sex);
                    sw.WriteLine("联系电话：" + customer.telephone);
                    sw.WriteLine("传真：" + customer.second_tele);
                    sw.WriteLine("手机：" + customer.third_tele);
                    sw.WriteLine("----------------------------------------");
                    break;
                case 1:
                    string sex1 = "";
                    if (customer.sex == 0)
                    {
                        sex1 = "(先生)";
                    }
                    else if (customer.sex == 1)
                    {
                        sex1 = "(小姐)";
                    }
                    sw.WriteLine("联系人：" + customer.customer_name + sex1);
                    sw.WriteLine("联系电话：" + customer.telephone);
                    sw.WriteLine("传真：" + customer.second_tele);
                    sw.WriteLine("手机：" + customer.third_tele);
                    if (customer.city_id > 0)
                    {
                        sw.WriteLine("城市：" + CityCache.getInstance().getProvinceName(customer.province_id) + CityCache.getInstance().getCityName(customer.city_id));
                    }
                    sw.WriteLine("地址：" + customer.addr);
                    sw.WriteLine("Email：" + customer.email);
                    sw.WriteLine("QQ：" + customer.qq);
                    sw.WriteLine("MSN：" + customer.weixin);
                    sw.WriteLine("----------------------------------------");
                    break;
                case 2:
                    string sex2 = "";
                    if (customer.sex == 0)
                    {
                        sex2 = "(先生)";
                    }
                    else if (customer.sex == 1)
                    {
                        sex2 = "(小姐)";
                    }
                    sw.WriteLine("联系人：" + customer.customer_name + sex2);
                    sw.WriteLine("联系电话：" + customer.telephone);
                    sw.WriteLine("传真：" + customer.second_tele);
                    sw.WriteLine("手机：" + customer.third_tele);
                    if (customer.city_id > 0)
                    {
                        sw.WriteLine("城市：" + CityCache.getInstance().getProvinceName(customer.province_id) + CityCache.getInstance().getCityName(customer.city_id));
                    }
                    sw.WriteLine("地址：" + customer.addr);
                    sw.WriteLine("Email：" + customer.email);
                    sw.WriteLine("QQ：" + customer.qq);
                    sw.WriteLine("MSN：" + customer.weixin);
                    sw.WriteLine("登记时间：" + customer.reg_date);
                    sw.WriteLine("分配时间：" + customer.alloc_date);
                    sw.WriteLine("归属人：" + cache.getUserRealName(customer.current_user_id));
                    sw.WriteLine("归属部门：" + ugdb.getGroupName(customer.group_id));
                    sw.WriteLine("首次联系时间：" + customer.first_contact_date);
                    sw.WriteLine("最后联系时间：" + customer.last_contact_date);
                    sw.WriteLine("联系次数：" + customer.contact_count);
                    sw.WriteLine("首次交易时间：" + customer.first_deal_date);
                    sw.WriteLine("最后交易时间：" + customer.last_deal_date);
                    sw.WriteLine("交易次数：" + customer.deal_times);
                    sw.WriteLine("交易金额：" + customer.total_deal_money);
                    sw.WriteLine("客户来源：" + csdb.getName(customer.source_id));
                    sw.WriteLine("实户帐号：" + customer.real_account);
                    sw.WriteLine("开户行：" + customer.bank_name);
                    sw.WriteLine("银行帐号：" + customer.bank_account);
                    sw.WriteLine("身份证号：" + customer.id_card);
                    sw.WriteLine("备注：" + customer.content);
                    sw.WriteLine("----------------------------------------");
                    break;
            }

        }

        /// <summary>
        /// Writes the chosen range to file_name as text records. Each range opens its own writer,
        /// and a failure shows a message with the error text.
        /// </summary>
        private void export_txt(int range, int field, string file_name)
        {
            switch (range)
            {
                case 0://选择范围
                    DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
                    if (rows == null || rows.Count == 0)
                    {
                        CrmMessageBox.Show("当前没有选择一个客户", "提醒窗口", System.Windows.Forms.MessageBoxButtons.OK);
                        return;
                    }
                    try
                    {
                        // StreamWriter(path) creates or overwrites the file and writes UTF-8
                        // without a byte order mark.
                        StreamWriter sw = new StreamWriter(file_name);
                        for (int i = 0; i < rows.Count; i++)
                        {
                            DataGridViewRow row = rows[i];
                            if (row == null)
                            {
                                return;
                            }
                            int r = row.Index;
                            // Text export writes the list entries directly, so values appear as
                            // supply() left them in the grid.
                            CustomerInfo customer = list[r];
                            this.write_txt_customer(sw, field, customer);
                        }
                        sw.Close();
                    }
                    catch (Exception ee)
                    {
                        CrmMessageBox.Show("导出失败：" + ee.Message, "提醒窗口", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    break;
                case 1://当前搜索页
                    if (list.Count == 0)
                    {
                        CrmMessageBox.Show("当前搜索页没有一个客户", "提醒窗口", System.Windows.Forms.MessageBoxButtons.OK);
                        return;
                    }
                    try
                    {
                        StreamWriter sw = new StreamWriter(file_name);
                        // Every entry of the current page is written, the appended totals row
                        // included, in the form supply() left it.
                        foreach (CustomerInfo info in list)
                        {
                            this.write_txt_customer(sw, field, info);
                        }
                        sw.Close();
                    }
                    catch (Exception ee)
                    {
                        CrmMessageBox.Show("导出失败：" + ee.Message, "提醒窗口", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    break;
                case 2://当前条件结果集
                    try
                    {
                        string des = searchBox.Text;
                        if (des == null || des.Trim().Equals(""))
                        {
                            des = null;
                        }
                        string begin_date = null;
                        try
                        {
                            begin_date = this.dateTimeBegin.Value.ToString("yyyy-MM-dd");
                        }
                        catch (Exception ee)
                        { }
                        string end_date = null;
                        try
                        {
                            end_date = this.dateTimeEnd.Value.ToString("yyyy-MM-dd");
                        }
                        catch (Exception ee) { }
                        int property_id = 0;
                        try
                        {
                            property_id = System.Convert.ToInt32(this.comboBoxPropertyId.SelectedValue);
                        }
                        catch (Exception ee) { }
                        // This is the same reduced count as in the Excel export: only the text,
                        // category and dates apply.
                        int totle = db.searchMyCucsomterCount(RunContext.getInstance().user.user_id, des, property_id, begin_date, end_date);
                        if (totle == 0)
                        {
                            CrmMessageBox.Show("全部搜索页没有一个客户", "提醒窗口", System.Windows.Forms.MessageBoxButtons.OK);
                            return;
                        }
                        // This overwrites the form's total_page with the export's page count.
                        total_page = (int)(totle / ps);
                        if ((totle % ps) > 0)
                        {
                            total_page++;
                        }
                        StreamWriter sw = new StreamWriter(file_name);
                        for (int tp = 0; tp < total_page; tp++)
                        {
                            List<CustomerInfo> clist = new List<CustomerInfo>();
                            db.searchMyCustomer(RunContext.getInstance().user.user_id, des, property_id, begin_date, end_date, clist, ps, tp);
                            foreach (CustomerInfo r in clist)
                            {
                                this.write_txt_customer(sw, field, r);
                            }
                        }
                        sw.Close();
                    }
                    catch (Exception ee)
                    {
                        CrmMessageBox.Show("导出失败：" + ee.Message, "提醒窗口", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    break;
                case 3://全部客户
                    break;
            }
        }

        /// <summary>
        /// Unparsable text returns before search(), leaving the page and the grid as they were.
        /// </summary>
        private void toolStripLabel_go_Click(object sender, EventArgs e)
        {
            try
            {
                // Typed page numbers are 1-based. Out-of-range values are clamped inside search().
                this.p = Convert.ToInt32(this.toolStripTextBox_page.Text) - 1;
            }
            catch (Exception ee)
            {
                return;
            }
            this.search();
        }

        /// <summary>
        /// Deletes only the current row's customer, after the status gate and a confirmation. The
        /// count returned by delete is passed to the delete log.
        /// </summary>
        private void toolDelete_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = this.dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            int row_index = row.Index;
            CustomerInfo customer = this.list[row_index];


            //查看客户是否可以删除 
            CustomerStatusDefineInfo csd = new CustomerStatusDefineInfo();
            this.cache.getCustomerStatusDefine(customer.status, csd);
            // The same disable_modify status flag that blocks editing also blocks deleting.
            if (!cache.hasPrivi(2270) && csd.disable_modify == 1)
            {
                CrmMessageBox.Show("该状态的客户已不允许再删除", "提醒窗口");
                return;
            }
            if (CrmMessageBox.Show("你确认要删除所选择的客户吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            int r = this.db.delete(customer.customer_id);
            LogUtils.deleteLog(r, "客户:" + customer.customer_name, customer.customer_id);
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// With no rows selected, the loop adds nothing and the count check returns.
        /// </summary>
        private void toolDeleteMore_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
            if (rows == null)
            {
                return;
            }
            // Privilege 2270 is read once for the whole batch, not once per row.
            bool has_privi = cache.hasPrivi(2270);
            List<int> alist = new List<int>();
            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow row = rows[i];
                if (row == null)
                {
                    return;
                }
                int rown = row.Index;
                CustomerInfo info = list[rown];
                // One blocked customer aborts the whole batch before anything is deleted.
                if (!has_privi)
                {
                    CustomerStatusDefineInfo csd = new CustomerStatusDefineInfo();
                    this.cache.getCustomerStatusDefine(info.status, csd);
                    if (csd.disable_modify == 1)
                    {
                        CrmMessageBox.Show("客户" + info.customer_name + "已不允许再删除", "提醒窗口");
                        return;
                    }
                }
                alist.Add(info.customer_id);
            }
            if (alist.Count == 0)
            {
                return;
            }
            if (CrmMessageBox.Show("你确认要删除所选择的客户吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            // The returned count r is passed to the log, so the log reflects rows actually
            // deleted.
            int r = this.db.delete(alist);
            LogUtils.deleteLog(r, "从我的客户列表中删除客户" + alist.Count + "个", 0);
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// The Refresh toolbar button goes back to page 0, unlike toolRefresh_Click.
        /// </summary>
        private void toolRefresh_Click_1(object sender, EventArgs e)
        {
            dataGridView_Customer.DataSource = null;
            this.p = 0;
            this.search();
        }

        /// <summary>
        /// Rebuilds the city list for the chosen province. Clearing DataSource first drops the
        /// previous province's cities.
        /// </summary>
        private void comboBoxProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxCity.DataSource = null;
            int province_id = 0;
            try
            {
                province_id = System.Convert.ToInt32(this.comboBoxProvince.SelectedValue);
            }
            catch (Exception ee) { }
            // Province 0 means no province, so the city list is reset to the placeholder only.
            if (province_id == 0)
            {
                List<CityInfoInfo> citylist = new List<CityInfoInfo>();
                CityInfoInfo pp = new CityInfoInfo();
                pp.city_id = 0;
                pp.city_name = "-城市-";
                citylist.Add(pp);
                comboBoxCity.DataSource = citylist;
                comboBoxCity.DisplayMember = "city_name";
                comboBoxCity.ValueMember = "city_id";
                comboBoxCity.Refresh();
                return;
            }
            else
            {
                CityCache cache = CityCache.getInstance();
                // Cities come from CityCache. A null list leaves the combo unbound and empty.
                List<CityInfoInfo> citylist = cache.getCityListByProvince(province_id);
                if (citylist != null)
                {
                    if (citylist.Count > 0)
                    {
                        CityInfoInfo first = citylist[0];
                        // The placeholder is inserted only when the first city has an id above 0,
                        // so a list that already starts with an id-0 entry gets no second
                        // placeholder.
                        if (first.city_id > 0)
                        {
                            CityInfoInfo pp = new CityInfoInfo();
                            pp.city_id = 0;
                            pp.city_name = "-城市-";
                            citylist.Insert(0, pp);
                        }
                    }
                    comboBoxCity.DataSource = citylist;
                    comboBoxCity.DisplayMember = "city_name";
                    comboBoxCity.ValueMember = "city_id";
                    comboBoxCity.Refresh();
                }
            }
        }

        private void dataGridView_Customer_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // This loop runs over list.Count, which includes the totals row, so that row is
            // colored too. The totals row has property_id and status at their defaults.
            for (int i = 0; i < list.Count; i++)
            {
                this.dataGridView_Customer.Rows[i].Cells["customer_property"].Style.ForeColor = this.cache.getCustomerPropertysColor(list[i].property_id);
                this.dataGridView_Customer.Rows[i].Cells["status_name"].Style.ForeColor = this.cache.getCustomerStatusColor(list[i].status);
                // Rows are shaded in alternating colors by index.
                if ((i % 2) == 0)
                {
                    this.dataGridView_Customer.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(0xdd, 0xdd, 0xdd);
                }
                else
                {
                    this.dataGridView_Customer.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }

        /// <summary>
        /// Enter in the page box works like the go button: the 1-based number becomes p and
        /// search() clamps it. For example, 99 with 3 pages shows page 3.
        /// </summary>
        private void toolStripTextBox_page_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                try {
                    this.p = Convert.ToInt32(this.toolStripTextBox_page.Text) - 1;
                }
                catch (Exception ee) {
                    return;
                }
                this.search();
            }
        }

        /// <summary>
        /// The new page size takes effect on the next search. Non-numeric text is ignored, and 0 or
        /// unparsable values fall back to the configured default.
        /// </summary>
        private void toolStripTextBoxNumberPerPage_TextChanged(object sender, EventArgs ev) {
            // The box holds at most 4 characters, so ps is at most 9999. While typing, every
            // change that parses updates ps.
            if (!Tools.IsNumber(this.toolStripTextBoxNumberPerPage.Text)) {
                return;
            }
            try {
                this.ps = Convert.ToInt32(this.toolStripTextBoxNumberPerPage.Text);
            }
            catch (Exception ee) {
                this.ps = Config.CUSTOMER_NUMBER_PER_PAGE;
            }
            if (this.ps <= 0) {
                this.ps = Config.CUSTOMER_NUMBER_PER_PAGE;
            }
        }

        /// <summary>
        /// Draws right-aligned in the row header, in a box 4 pixels narrower than RowHeadersWidth.
        /// With the designer width of 25, that box is 21 pixels wide.
        /// </summary>
        private void dataGridView_Customer_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle rectangle;
            // The row header shows a 1-based row number, which restarts on every page.
            rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, this.dataGridView_Customer.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), this.dataGridView_Customer.RowHeadersDefaultCellStyle.Font, rectangle, this.dataGridView_Customer.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        /// <summary>
        /// The clicked label's Tag holds a category id, which is used when the simple search method
        /// is on.
        /// </summary>
        private void linkLabelKindA_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel label = (LinkLabel)sender;
            // The Tag must hold a boxed int; the unboxing cast throws for any other type.
            this.current_kind_id = (int)label.Tag;
            dataGridView_Customer.DataSource = null;
            this.p = 0;
            this.search();
        }

        private void ToolStripMenuItemApplySimAccount_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            int r = row.Index;
            int customer_id = list[r].customer_id;
            // The simulated-account steps re-read the customer from the database before checking
            // completeness, as the real-account steps below do.
            CustomerInfo info = new CustomerInfo();
            this.db.get(customer_id, info);

            CustomerStatusDefineDB csdefineDB = new CustomerStatusDefineDB();
            // Each status step is allowed only when the status definitions permit moving from the
            // current status to the configured target.
            if (!csdefineDB.canChangeStatus(info.status, Config.CUSTOMER_STATUS_BY_APPLY_SIMULATION))
            {
                CrmMessageBox.Show("当前状态不能申请模拟开户", "提醒窗口");
                return;
            }

            // Name, address and an 18-digit id card are required before a simulated account is
            // opened.
            if (!this.db.customer_is_noraml(info))
            {
                CrmMessageBox.Show("必须完善姓名、地址、身份证号(18位)才能开模拟户", "提醒窗口");
                return;
            }

            // The dialog carries out the change. The list is refreshed afterwards, whatever the
            // dialog's result.
            CompanyStatusApplySimAccountForm form = new CompanyStatusApplySimAccountForm(info.customer_id);
            form.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Same steps as applying for a simulated account, but checked against the target status
        /// for opening one.
        /// </summary>
        private void ToolStripMenuItemSimAccount_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            int r = row.Index;
            int customer_id = list[r].customer_id;
            CustomerInfo info = new CustomerInfo();
            this.db.get(customer_id, info);

            CustomerStatusDefineDB csdefineDB = new CustomerStatusDefineDB();
            if (!csdefineDB.canChangeStatus(info.status, Config.CUSTOMER_STATUS_BY_SIMULATION))
            {
                CrmMessageBox.Show("当前状态不能开模拟户", "提醒窗口");
                return;
            }

            if (!this.db.customer_is_noraml(info))
            {
                CrmMessageBox.Show("必须完善姓名、地址、身份证号(18位)才能开模拟户", "提醒窗口");
                return;
            }

            CompanyStatusSimAccountForm form = new CompanyStatusSimAccountForm(info.customer_id);
            form.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// The real-account steps use customer_is_adv_noraml, whose message also requires the bank
        /// and account number.
        /// </summary>
        private void ToolStripMenuItemApplyRealAccount_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            int r = row.Index;
            CustomerInfo info = new CustomerInfo();
            this.db.get(list[r].customer_id, info);

            CustomerStatusDefineDB csdefineDB = new CustomerStatusDefineDB();
            if (!csdefineDB.canChangeStatus(info.status, Config.CUSTOMER_STATUS_BY_APPLY_REAL))
            {
                CrmMessageBox.Show("当前状态不能申请开实户/预约开户", "提醒窗口");
                return;
            }

            if (!this.db.customer_is_adv_noraml(info))
            {
                CrmMessageBox.Show("必须完善姓名、地址、身份证号(18位)、开户行、开户帐号才能开实户", "提醒窗口");
                return;
            }

            CompanyStatusApplyRealAccountForm form = new CompanyStatusApplyRealAccountForm(info.customer_id);
            form.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Opens a real account after the status-transition check and the extended completeness
        /// check on a fresh read.
        /// </summary>
        private void ToolStripMenuItemRealAccount_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            int r = row.Index;
            CustomerInfo info = new CustomerInfo();
            this.db.get(list[r].customer_id, info);
            CustomerStatusDefineDB csdefineDB = new CustomerStatusDefineDB();
            if (!csdefineDB.canChangeStatus(info.status, Config.CUSTOMER_STATUS_BY_REAL))
            {
                CrmMessageBox.Show("当前状态不能开实户", "提醒窗口");
                return;
            }
            if (!this.db.customer_is_adv_noraml(info))
            {
                CrmMessageBox.Show("必须完善姓名、地址、身份证号、开户行、开户帐号才能开实户", "提醒窗口");
                return;
            }
            CompanyStatusRealAccountForm form = new CompanyStatusRealAccountForm(info.customer_id);
            form.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// This and the following status steps check the status held in the list entry from the
        /// last search, without re-reading the customer.
        /// </summary>
        private void MenuItemCollectionMoney_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            int r = row.Index;
            CustomerInfo info = list[r];

            CustomerStatusDefineDB csdefineDB = new CustomerStatusDefineDB();
            if (!csdefineDB.canChangeStatus(info.status, Config.CUSTOMER_STATUS_BY_CONTRACT))
            {
                CrmMessageBox.Show("当前状态不能首次入金/已入金", "提醒窗口");
                return;
            }

            CompanyStatusCollectionMoneyForm form = new CompanyStatusCollectionMoneyForm(info.customer_id);
            form.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Opens the deal dialog when the status definitions allow moving to the configured deal
        /// status.
        /// </summary>
        private void ToolStripMenuItem1Deal_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            int r = row.Index;
            CustomerInfo info = list[r];

            CustomerStatusDefineDB csdefineDB = new CustomerStatusDefineDB();
            if (!csdefineDB.canChangeStatus(info.status, Config.CUSTOMER_STATUS_BY_DEAL))
            {
                CrmMessageBox.Show("当前状态不能转成交", "提醒窗口");
                return;
            }

            CompanyStatusToDealForm form = new CompanyStatusToDealForm(info.customer_id);
            form.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Opens the VIP dialog when the status definitions allow moving to the configured VIP
        /// status.
        /// </summary>
        private void ToolStripMenuItemToVip_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            int r = row.Index;
            CustomerInfo info = list[r];

            CustomerStatusDefineDB csdefineDB = new CustomerStatusDefineDB();
            if (!csdefineDB.canChangeStatus(info.status, Config.CUSTOMER_STATUS_BY_VIP))
            {
                CrmMessageBox.Show("当前状态不能转VIP", "提醒窗口");
                return;
            }
            CompanyStatusToVipForm form = new CompanyStatusToVipForm(info.customer_id);
            form.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Opens the cancellation dialog when the status definitions allow moving to the configured
        /// cancel status.
        /// </summary>
        private void ToolStripMenuItemCancel_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            int r = row.Index;
            CustomerInfo info = list[r];

            CustomerStatusDefineDB csdefineDB = new CustomerStatusDefineDB();
            if (!csdefineDB.canChangeStatus(info.status, Config.CUSTOMER_STATUS_BY_CANCEL))
            {
                CrmMessageBox.Show("当前状态不能销户", "提醒窗口");
                return;
            }

            CompanyStatusCancelForm form = new CompanyStatusCancelForm(info.customer_id);
            form.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Asks for confirmation before anything changes. After that, reset, history, log, refresh
        /// and notices run in sequence.
        /// </summary>
        private void ToolStripMenuItemRestore_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            if (CrmMessageBox.Show("你确认要恢复客户至初始状态吗？", "确认窗口", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            int r = row.Index;
            CustomerInfo info = list[r];
            // The status reset happens before the history row, the log entry and the list refresh,
            // so the notices below still use the info object read before the refresh.
            int count = this.db.restoreStatus(info.customer_id);
            CustomerModifyHistoryDB cmhDB = new CustomerModifyHistoryDB();
            CustomerModifyHistoryInfo cmh = new CustomerModifyHistoryInfo();
            cmh.customer_id = info.customer_id;
            cmh.user_id = RunContext.getInstance().user.user_id;
            cmh.notes = "客户恢复为初始状态";
            // A history note is added so that the reset shows up in the customer's modification
            // history.
            cmhDB.add(cmh);
            LogUtils.updateLog(count, "客户:" + info.customer_name + "恢复", info.customer_id);
            this.toolRefresh_Click(null, null);



            SmsDB smsDB = new SmsDB();
            SmsInfo smsInfo = new SmsInfo();
            smsInfo.from_user_id = RunContext.getInstance().user.user_id;
            smsInfo.content = RunContext.getInstance().user.real_name + "将客户" + info.customer_name + "(ID:" + info.customer_id + ")的状态恢复为初始状态";
            // The notice goes to the current owner, or to the creator when there is no current
            // owner (current_user_id 0).
            if (Config.CUSTOMER_STATUS_CHANGE_TO_CURRENT_USER_ID)
            {
                if (info.current_user_id == 0)
                {
                    smsInfo.to_user_id = info.first_user_id;
                }
                else
                {
                    smsInfo.to_user_id = info.current_user_id;
                }
                smsInfo.bill_sn = smsDB.getBillSN();
                smsDB.add(smsInfo);
                this.send_sms(smsInfo);
            }
            // The same SmsInfo object is reused for the second recipient, and a fresh bill_sn is
            // fetched so the two stored records do not share one.
            if (RunContext.getInstance().group.customer_status_change_to_user_id > 0)
            {
                smsInfo.to_user_id = RunContext.getInstance().group.customer_status_change_to_user_id;
                smsInfo.bill_sn = smsDB.getBillSN();
                smsDB.add(smsInfo);
                this.send_sms(smsInfo);
            }
        }

        /// <summary>
        /// Sends an SMS event on the shared client socket: a 20-byte header from EventHead, then a
        /// body of body_size bytes built in MessageBlock. The body carries the two user ids and the
        /// strings org_file_name, attach and bill_sn.
        /// </summary>
        private void send_sms(SmsInfo info)
        {
            EventHead head = new EventHead();
            head.command_id = CrmEvent.SMS_EVENT;
            // Version 3 and need_response 0 are fixed for this event, and no reply is read here.
            head.version_id = 3;
            head.need_response = 0;
            // The 12 covers the three ints body_len, from_user_id and to_user_id. Each string adds
            // a 4-byte length prefix plus its UTF-8 bytes. body_size adds 4 more on top of
            // body_len.
            int body_len = 12 + Encoding.UTF8.GetBytes(info.org_file_name).Length + 4 + Encoding.UTF8.GetBytes(info.attach).Length + 4 + Encoding.UTF8.GetBytes(info.bill_sn).Length;
            head.body_size = (uint)(4 + body_len);

            MessageBlock mb = new MessageBlock(head.body_size);

            mb.add(body_len);
            mb.add(info.from_user_id);
            mb.add(info.to_user_id);
            mb.addUtf8(info.org_file_name);
            mb.addUtf8(info.attach);
            mb.addUtf8(info.bill_sn);
            Socket socket = RunContext.getInstance().client;
            try
            {
                // The header is sent as 20 bytes and the body as body_size bytes. Any send failure
                // triggers a reconnect instead of an error dialog.
                NetTools.send(socket, head.toBytes(), 20);
                NetTools.send(socket, mb.toBytes(), (int)head.body_size);
            }
            catch (Exception ee)
            {
                RunContext.getInstance().reconnect();
            }
        }

        /// <summary>
        /// Opens the contract-mailing request dialog when the status definitions allow it.
        /// </summary>
        private void ToolStripMenuItemContractEms_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            int r = row.Index;
            CustomerInfo info = list[r];
            CustomerStatusDefineDB csdefineDB = new CustomerStatusDefineDB();
            if (!csdefineDB.canChangeStatus(info.status, Config.CUSTOMER_STATUS_BY_APPLY_EMS))
            {
                CrmMessageBox.Show("当前状态不能申请邮寄合同", "提醒窗口");
                return;
            }
            CompanyStatusApplyEmsForm form = new CompanyStatusApplyEmsForm(info.customer_id);
            form.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Opens the dialog that confirms the contract was mailed when the status definitions allow
        /// it.
        /// </summary>
        private void ToolStripMenuItemAlreadyContractEms_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_Customer.CurrentRow;
            if (row == null)
            {
                return;
            }
            int r = row.Index;
            CustomerInfo info = list[r];
            CustomerStatusDefineDB csdefineDB = new CustomerStatusDefineDB();
            if (!csdefineDB.canChangeStatus(info.status, Config.CUSTOMER_STATUS_BY_ALREADY_EMS))
            {
                CrmMessageBox.Show("当前状态不能确认已邮寄合同", "提醒窗口");
                return;
            }
            CompanyStatusAlreadyEmsForm form = new CompanyStatusAlreadyEmsForm(info.customer_id);
            form.ShowDialog();
            this.toolRefresh_Click(null, null);
        }

        private void toolAddPrepareList_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
            if (rows == null)
            {
                return;
            }

            // Asks once for the whole selection before any pipe messages are sent.
            if (CrmMessageBox.Show("你确认要将所选择的客户加入预呼列表吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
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
                int r = row.Index;
                CustomerInfo customer = list[r];
                CustomerInfo info = new CustomerInfo();
                // The record is re-read so the pipe receives the stored phone number, not the
                // value supply() may have encoded in the grid.
                this.db.get(customer.customer_id, info);
                // A separate pipe connection is opened and framed for each selected customer, so
                // the receiver gets one message per customer.
                string par_name = "\\\\.\\pipe\\prepare_pipe";
                // A false result ends the loop, and the remaining selected customers are not sent.
                if (!NamePipe.WaitNamedPipe(par_name, -1))
                {
                    return;
                }
                IntPtr hPipe = NamePipe.CreateFile(par_name, NamePipe.GENERIC_WRITE, 0, null, NamePipe.OPEN_EXISTING, NamePipe.FILE_ATTRIBUTE_NORMAL, IntPtr.Zero);
                if (hPipe != (IntPtr)NamePipe.INVALID_HANDLE_VALUE)
                {
                    // Body is the id (4), then a length-prefixed phone and a length-prefixed name.
                    // For example, an 11-digit phone and a two-character Chinese name (6 UTF-8
                    // bytes) give 4+4+11+4+6 = 29.
                    int body_len = 4 + 4 + Encoding.UTF8.GetBytes(info.telephone).Length + 4 + Encoding.UTF8.GetBytes(info.customer_name).Length;
                    byte[] param1 = BitConverter.GetBytes(body_len);
                    int f;
                    NamePipe.WriteFile(hPipe, param1, 4, out f, null);

                    MessageBlock s = new MessageBlock(body_len);
                    s.add(info.customer_id);
                    s.addUtf8(info.telephone);
                    s.addUtf8(info.customer_name);

                    byte[] ss = s.toBytes();
                    NamePipe.WriteFile(hPipe, ss, ss.Length, out f, null);
                }
                // The handle is closed after each customer.
                NamePipe.CloseHandle(hPipe);
            }
        }

        private void linkLabelDate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // is_alloc_date toggles between 1 and 2. It is passed to the search to choose which
            // date the range filters, and the label shows the current choice.
            if (this.is_alloc_date == 1)
            {
                this.is_alloc_date = 2;
            }
            else
            {
                this.is_alloc_date = 1;
            }

            if (this.is_alloc_date == 1)
            {
                this.linkLabelDate.Text = "分配时间：";
            }
            else
            {
                this.linkLabelDate.Text = "创建时间：";
            }
        }

        /// <summary>
        /// Moves the selected customers to the trash pool. The first selected row names the prompt
        /// and the log, and nothing moves until every selected customer passes its category check.
        /// </summary>
        private void toolStripMenuItemToTrash_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection rows = dataGridView_Customer.SelectedRows;
            if (rows == null)
            {
                return;
            }
            if (rows.Count == 0)
            {
                return;
            }
            DataGridViewRow row = rows[0];
            CustomerInfo customer = list[row.Index];
            string name = "";
            name = customer.customer_name;
            List<int> alist = new List<int>();
            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow tmp = rows[i];
                if (tmp == null)
                {
                    return;
                }
                int rown = tmp.Index;
                CustomerInfo info = list[rown];
                // Same rules as throwing into the share pool, but checked against
                // allow_throw_to_trash.
                if (info.customer_id != 0)
                {
                    //查看该属性
                    if (info.property_id <= 0)
                    {
                        CrmMessageBox.Show("'" + info.customer_name + "'没有设置分类，不能扔入无效资源池", "提醒窗口");
                        return;
                    }
                    if (info.property_id > 0)
                    {
                        CustomerPropertyInfo cpi = new CustomerPropertyInfo();
                        this.cache.getCustomerProperty(info.property_id, cpi);
                        if (cpi.allow_throw_to_trash != 1)
                        {
                            CrmMessageBox.Show("'" + info.customer_name + "'所属的分类不允许扔入无效资源池", "提醒窗口");
                            return;
                        }
                    }
                    alist.Add(info.customer_id);
                }
            }
            if (alist.Count == 1)
            {
                if (CrmMessageBox.Show("你确认把'" + name + "'这个客户扔入无效资源池吗？", "确认窗口", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
            }
            else
            {
                if (CrmMessageBox.Show("你确认把'" + name + "'等" + rows.Count + "个客户扔入无效资源池吗？", "确认窗口", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
            }
            // toTrash receives only the ids that passed, and the log uses their count.
            this.db.toTrash(alist);
            LogUtils.updateLog(0, "客户:" + name + "'等" + alist.Count + "个客户扔入无效资源池", 0);
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Disposes the designer components container, which holds the context menu and the
        /// tooltip, then the base form.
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
        /// Designer layout: the filter panel is docked at the top, the grid fills the middle and
        /// the toolbar is docked at the bottom. Each toolbar button and its context-menu twin share
        /// one Click handler, and grid double-click goes to the detail handler. The grid is
        /// read-only, with full-row selection and clipboard copy disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomerMeNewListForm));
            this.dataGridView_Customer = new DataGridView();
            this.contextMenuStrip_Customer = new ContextMenuStrip(this.components);
            this.ToolStripMenuItemAddNew = new ToolStripMenuItem();
            this.DeleteToolStripMenuItem = new ToolStripMenuItem();
            this.ToolBatDelete = new ToolStripMenuItem();
            this.toolStripMenuItemAccount = new ToolStripMenuItem();
            this.MenuItemApplySimAccount = new ToolStripMenuItem();
            this.MenuItemSimAccount = new ToolStripMenuItem();
            this.MenuItemApplyRealAccount = new ToolStripMenuItem();
            this.MenuItemRealAccount = new ToolStripMenuItem();
            this.MenuItemCollectionMoney = new ToolStripMenuItem();
            this.MenuItemContractEms = new ToolStripMenuItem();
            this.MenuItemAlreadyContractEms = new ToolStripMenuItem();
            this.MenuItemDeal = new ToolStripMenuItem();
            this.MenuItemToVip = new ToolStripMenuItem();
            this.MenuItemCancel = new ToolStripMenuItem();
            this.MenuItemRestore = new ToolStripMenuItem();
            this.ToolStripMenuReAlloc = new ToolStripMenuItem();
            this.ToolStripDetailMenuItem = new ToolStripMenuItem();
            this.ToolStripMenuTalkBack = new ToolStripMenuItem();
            this.ToolStripMenuItemModify = new ToolStripMenuItem();
            this.ToolStripMenuToShare = new ToolStripMenuItem();
            this.toolStripMenuItemToTrash = new ToolStripMenuItem();
            this.ToolStripMenuItemPrpoertyChange = new ToolStripMenuItem();
            this.ToolStripMenuItemDailNumber = new ToolStripMenuItem();
            this.ToolStripMenuItemSendSms = new ToolStripMenuItem();
            this.ToolStripMenuItemSetAlert = new ToolStripMenuItem();
            this.ToolStripMenuItemShare = new ToolStripMenuItem();
            this.toolStripMenuItemAddPrepartList = new ToolStripMenuItem();
            this.ToolStripMenuItemImport = new ToolStripMenuItem();
            this.ToolStripMenuItemExport = new ToolStripMenuItem();
            this.toolStrip1 = new ToolStrip();
            this.toolTotalCount = new ToolStripLabel();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolTotalPage = new ToolStripLabel();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolNew = new ToolStripButton();
            this.toolDelete = new ToolStripButton();
            this.toolDeleteMore = new ToolStripButton();
            this.toolStripDropDownButtonAccount = new ToolStripDropDownButton();
            this.ToolStripMenuItemApplySimAccount = new ToolStripMenuItem();
            this.ToolStripMenuItemSimAccount = new ToolStripMenuItem();
            this.ToolStripMenuItemApplyRealAccount = new ToolStripMenuItem();
            this.ToolStripMenuItemRealAccount = new ToolStripMenuItem();
            this.ToolStripMenuItemCollectionMoney = new ToolStripMenuItem();
            this.ToolStripMenuItemContractEms = new ToolStripMenuItem();
            this.ToolStripMenuItemAlreadyContractEms = new ToolStripMenuItem();
            this.ToolStripMenuItem1Deal = new ToolStripMenuItem();
            this.ToolStripMenuItemToVip = new ToolStripMenuItem();
            this.ToolStripMenuItemCancel = new ToolStripMenuItem();
            this.ToolStripMenuItemRestore = new ToolStripMenuItem();
            this.toolTalkBack = new ToolStripButton();
            this.toolModify = new ToolStripButton();
            this.toolReAlloc = new ToolStripButton();
            this.toolStripButtonChangeProperty = new ToolStripButton();
            this.toolStripButtonDailNumber = new ToolStripButton();
            this.toolRefresh = new ToolStripButton();
            this.toolStripDetail = new ToolStripButton();
            this.toolStripButtonSendSms = new ToolStripButton();
            this.toolStripButtonAlert = new ToolStripButton();
            this.toolShare = new ToolStripButton();
            this.toolImport = new ToolStripButton();
            this.toolExport = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolPrev = new ToolStripButton();
            this.toolNext = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolStripLabel2 = new ToolStripLabel();
            this.toolStripTextBox_page = new ToolStripTextBox();
            this.toolStripLabel3 = new ToolStripLabel();
            this.toolStripTextBoxNumberPerPage = new ToolStripTextBox();
            this.toolStripLabel1 = new ToolStripLabel();
            this.label1 = new Label();
            this.searchBox = new TextBox();
            this.panel1 = new Panel();
            this.comboBoxChildSource = new ComboBox();
            this.dateTimeBegin = new DateTimePicker();
            this.comboBoxChildProperty = new ComboBox();
            this.linkLabelDate = new LinkLabel();
            this.comboBoxPlatformId = new ComboBox();
            this.comboBoxStatus = new ComboBox();
            this.comboBoxSortRule = new ComboBox();
            this.dateTimeEnd = new DateTimePicker();
            this.comboBoxCustomerSource = new ComboBox();
            this.textBoxNoContactDays = new TextBox();
            this.comboBoxProvince = new ComboBox();
            this.textBoxProduct = new TextBox();
            this.comboBoxCity = new ComboBox();
            this.label6 = new Label();
            this.label8 = new Label();
            this.label7 = new Label();
            this.label4 = new Label();
            this.pictureBoxPaste = new PictureBox();
            this.comboBoxPropertyId = new ComboBox();
            this.label5 = new Label();
            this.label3 = new Label();
            this.searchButton = new Button();
            this.panel4 = new Panel();
            this.toolTip1 = new ToolTip(this.components);
            ((ISupportInitialize)(this.dataGridView_Customer)).BeginInit();
            this.contextMenuStrip_Customer.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxPaste)).BeginInit();
            this.panel4.SuspendLayout();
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
            this.dataGridView_Customer.Size = new Size(1036, 277);
            this.dataGridView_Customer.TabIndex = 10;
            this.dataGridView_Customer.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dataGridView_Customer_CellMouseDown);
            this.dataGridView_Customer.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dataGridView_Customer_DataBindingComplete);
            this.dataGridView_Customer.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGridView_Customer_RowPostPaint);
            this.dataGridView_Customer.DoubleClick += new EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // contextMenuStrip_Customer
            // 
            this.contextMenuStrip_Customer.Items.AddRange(new ToolStripItem[] {
            this.ToolStripMenuItemAddNew,
            this.DeleteToolStripMenuItem,
            this.ToolBatDelete,
            this.toolStripMenuItemAccount,
            this.ToolStripMenuReAlloc,
            this.ToolStripDetailMenuItem,
            this.ToolStripMenuTalkBack,
            this.ToolStripMenuItemModify,
            this.ToolStripMenuToShare,
            this.toolStripMenuItemToTrash,
            this.ToolStripMenuItemPrpoertyChange,
            this.ToolStripMenuItemDailNumber,
            this.ToolStripMenuItemSendSms,
            this.ToolStripMenuItemSetAlert,
            this.ToolStripMenuItemShare,
            this.toolStripMenuItemAddPrepartList,
            this.ToolStripMenuItemImport,
            this.ToolStripMenuItemExport});
            this.contextMenuStrip_Customer.Name = "contextMenuStrip_Customer";
            this.contextMenuStrip_Customer.Size = new Size(161, 400);
            // 
            // ToolStripMenuItemAddNew
            // 
            this.ToolStripMenuItemAddNew.Name = "ToolStripMenuItemAddNew";
            this.ToolStripMenuItemAddNew.Size = new Size(160, 22);
            this.ToolStripMenuItemAddNew.Text = "新建客户";
            this.ToolStripMenuItemAddNew.Click += new EventHandler(this.toolNew_Click);
            // 
            // DeleteToolStripMenuItem
            // 
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.Size = new Size(160, 22);
            this.DeleteToolStripMenuItem.Text = "删除";
            this.DeleteToolStripMenuItem.Click += new EventHandler(this.toolDelete_Click);
            // 
            // ToolBatDelete
            // 
            this.ToolBatDelete.Name = "ToolBatDelete";
            this.ToolBatDelete.Size = new Size(160, 22);
            this.ToolBatDelete.Text = "批量删除";
            this.ToolBatDelete.Click += new EventHandler(this.toolDeleteMore_Click);
            // 
            // toolStripMenuItemAccount
            // 
            this.toolStripMenuItemAccount.DropDownItems.AddRange(new ToolStripItem[] {
            this.MenuItemApplySimAccount,
            this.MenuItemSimAccount,
            this.MenuItemApplyRealAccount,
            this.MenuItemRealAccount,
            this.MenuItemCollectionMoney,
            this.MenuItemContractEms,
            this.MenuItemAlreadyContractEms,
            this.MenuItemDeal,
            this.MenuItemToVip,
            this.MenuItemCancel,
            this.MenuItemRestore});
            this.toolStripMenuItemAccount.Name = "toolStripMenuItemAccount";
            this.toolStripMenuItemAccount.Size = new Size(160, 22);
            this.toolStripMenuItemAccount.Text = "开户操作";
            // 
            // MenuItemApplySimAccount
            // 
            this.MenuItemApplySimAccount.Name = "MenuItemApplySimAccount";
            this.MenuItemApplySimAccount.Size = new Size(189, 22);
            this.MenuItemApplySimAccount.Text = "申请开模拟户";
            this.MenuItemApplySimAccount.Click += new EventHandler(this.ToolStripMenuItemApplySimAccount_Click);
            // 
            // MenuItemSimAccount
            // 
            this.MenuItemSimAccount.Name = "MenuItemSimAccount";
            this.MenuItemSimAccount.Size = new Size(189, 22);
            this.MenuItemSimAccount.Text = "开模拟户";
            this.MenuItemSimAccount.Click += new EventHandler(this.ToolStripMenuItemSimAccount_Click);
            // 
            // MenuItemApplyRealAccount
            // 
            this.MenuItemApplyRealAccount.Name = "MenuItemApplyRealAccount";
            this.MenuItemApplyRealAccount.Size = new Size(189, 22);
            this.MenuItemApplyRealAccount.Text = "申请开实户/预约开户";
            this.MenuItemApplyRealAccount.Click += new EventHandler(this.ToolStripMenuItemApplyRealAccount_Click);
            // 
            // MenuItemRealAccount
            // 
            this.MenuItemRealAccount.Name = "MenuItemRealAccount";
            this.MenuItemRealAccount.Size = new Size(189, 22);
            this.MenuItemRealAccount.Text = "开实户";
            this.MenuItemRealAccount.Click += new EventHandler(this.ToolStripMenuItemRealAccount_Click);
            // 
            // MenuItemCollectionMoney
            // 
            this.MenuItemCollectionMoney.Name = "MenuItemCollectionMoney";
            this.MenuItemCollectionMoney.Size = new Size(189, 22);
            this.MenuItemCollectionMoney.Text = "首次入金/已入金";
            this.MenuItemCollectionMoney.Click += new EventHandler(this.MenuItemCollectionMoney_Click);
            // 
            // MenuItemContractEms
            // 
            this.MenuItemContractEms.Name = "MenuItemContractEms";
            this.MenuItemContractEms.Size = new Size(189, 22);
            this.MenuItemContractEms.Text = "申请邮寄合同";
            this.MenuItemContractEms.Click += new EventHandler(this.ToolStripMenuItemContractEms_Click);
            // 
            // MenuItemAlreadyContractEms
            // 
            this.MenuItemAlreadyContractEms.Name = "MenuItemAlreadyContractEms";
            this.MenuItemAlreadyContractEms.Size = new Size(189, 22);
            this.MenuItemAlreadyContractEms.Text = "已邮寄合同";
            this.MenuItemAlreadyContractEms.Click += new EventHandler(this.ToolStripMenuItemAlreadyContractEms_Click);
            // 
            // MenuItemDeal
            // 
            this.MenuItemDeal.Name = "MenuItemDeal";
            this.MenuItemDeal.Size = new Size(189, 22);
            this.MenuItemDeal.Text = "成交/激活/已签约";
            this.MenuItemDeal.Click += new EventHandler(this.ToolStripMenuItem1Deal_Click);
            // 
            // MenuItemToVip
            // 
            this.MenuItemToVip.Name = "MenuItemToVip";
            this.MenuItemToVip.Size = new Size(189, 22);
            this.MenuItemToVip.Text = "转VIP";
            this.MenuItemToVip.Click += new EventHandler(this.ToolStripMenuItemToVip_Click);
            // 
            // MenuItemCancel
            // 
            this.MenuItemCancel.Name = "MenuItemCancel";
            this.MenuItemCancel.Size = new Size(189, 22);
            this.MenuItemCancel.Text = "销户";
            this.MenuItemCancel.Click += new EventHandler(this.ToolStripMenuItemCancel_Click);
            // 
            // MenuItemRestore
            // 
            this.MenuItemRestore.Name = "MenuItemRestore";
            this.MenuItemRestore.Size = new Size(189, 22);
            this.MenuItemRestore.Text = "恢复";
            this.MenuItemRestore.Click += new EventHandler(this.ToolStripMenuItemRestore_Click);
            // 
            // ToolStripMenuReAlloc
            // 
            this.ToolStripMenuReAlloc.Name = "ToolStripMenuReAlloc";
            this.ToolStripMenuReAlloc.Size = new Size(160, 22);
            this.ToolStripMenuReAlloc.Text = "重新分配";
            this.ToolStripMenuReAlloc.Click += new EventHandler(this.ToolStripMenuReAlloc_Click);
            // 
            // ToolStripDetailMenuItem
            // 
            this.ToolStripDetailMenuItem.Name = "ToolStripDetailMenuItem";
            this.ToolStripDetailMenuItem.Size = new Size(160, 22);
            this.ToolStripDetailMenuItem.Text = "客户详情";
            this.ToolStripDetailMenuItem.Click += new EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // ToolStripMenuTalkBack
            // 
            this.ToolStripMenuTalkBack.Name = "ToolStripMenuTalkBack";
            this.ToolStripMenuTalkBack.Size = new Size(160, 22);
            this.ToolStripMenuTalkBack.Text = "回访";
            this.ToolStripMenuTalkBack.Click += new EventHandler(this.toolTalkBack_Click);
            // 
            // ToolStripMenuItemModify
            // 
            this.ToolStripMenuItemModify.Name = "ToolStripMenuItemModify";
            this.ToolStripMenuItemModify.Size = new Size(160, 22);
            this.ToolStripMenuItemModify.Text = "修改";
            this.ToolStripMenuItemModify.Click += new EventHandler(this.toolModify_Click);
            // 
            // ToolStripMenuToShare
            // 
            this.ToolStripMenuToShare.Name = "ToolStripMenuToShare";
            this.ToolStripMenuToShare.Size = new Size(160, 22);
            this.ToolStripMenuToShare.Text = "扔入共享池";
            this.ToolStripMenuToShare.Click += new EventHandler(this.toolStripReturn_Click);
            // 
            // toolStripMenuItemToTrash
            // 
            this.toolStripMenuItemToTrash.Name = "toolStripMenuItemToTrash";
            this.toolStripMenuItemToTrash.Size = new Size(160, 22);
            this.toolStripMenuItemToTrash.Text = "扔入无效资源池";
            this.toolStripMenuItemToTrash.Click += new EventHandler(this.toolStripMenuItemToTrash_Click);
            // 
            // ToolStripMenuItemPrpoertyChange
            // 
            this.ToolStripMenuItemPrpoertyChange.Name = "ToolStripMenuItemPrpoertyChange";
            this.ToolStripMenuItemPrpoertyChange.Size = new Size(160, 22);
            this.ToolStripMenuItemPrpoertyChange.Text = "归类/分类";
            this.ToolStripMenuItemPrpoertyChange.Click += new EventHandler(this.toolStripLabelChangeProperty_Click);
            // 
            // ToolStripMenuItemDailNumber
            // 
            this.ToolStripMenuItemDailNumber.Name = "ToolStripMenuItemDailNumber";
            this.ToolStripMenuItemDailNumber.Size = new Size(160, 22);
            this.ToolStripMenuItemDailNumber.Text = "拨打电话";
            this.ToolStripMenuItemDailNumber.Click += new EventHandler(this.toolStripLabelDailNumber_Click);
            // 
            // ToolStripMenuItemSendSms
            // 
            this.ToolStripMenuItemSendSms.Name = "ToolStripMenuItemSendSms";
            this.ToolStripMenuItemSendSms.Size = new Size(160, 22);
            this.ToolStripMenuItemSendSms.Text = "发短信";
            this.ToolStripMenuItemSendSms.Click += new EventHandler(this.toolStripLabelSendSms_Click);
            // 
            // ToolStripMenuItemSetAlert
            // 
            this.ToolStripMenuItemSetAlert.Name = "ToolStripMenuItemSetAlert";
            this.ToolStripMenuItemSetAlert.Size = new Size(160, 22);
            this.ToolStripMenuItemSetAlert.Text = "设置提醒";
            this.ToolStripMenuItemSetAlert.Click += new EventHandler(this.toolStripLabelAlert_Click);
            // 
            // ToolStripMenuItemShare
            // 
            this.ToolStripMenuItemShare.Name = "ToolStripMenuItemShare";
            this.ToolStripMenuItemShare.Size = new Size(160, 22);
            this.ToolStripMenuItemShare.Text = "客户共享";
            this.ToolStripMenuItemShare.Click += new EventHandler(this.toolShare_Click);
            // 
            // toolStripMenuItemAddPrepartList
            // 
            this.toolStripMenuItemAddPrepartList.Name = "toolStripMenuItemAddPrepartList";
            this.toolStripMenuItemAddPrepartList.Size = new Size(160, 22);
            this.toolStripMenuItemAddPrepartList.Text = "加入预呼列表";
            this.toolStripMenuItemAddPrepartList.Click += new EventHandler(this.toolAddPrepareList_Click);
            // 
            // ToolStripMenuItemImport
            // 
            this.ToolStripMenuItemImport.Name = "ToolStripMenuItemImport";
            this.ToolStripMenuItemImport.Size = new Size(160, 22);
            this.ToolStripMenuItemImport.Text = "导入";
            this.ToolStripMenuItemImport.Click += new EventHandler(this.toolImport_Click);
            // 
            // ToolStripMenuItemExport
            // 
            this.ToolStripMenuItemExport.Name = "ToolStripMenuItemExport";
            this.ToolStripMenuItemExport.Size = new Size(160, 22);
            this.ToolStripMenuItemExport.Text = "导出";
            this.ToolStripMenuItemExport.Click += new EventHandler(this.toolExport_Click);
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
            this.toolDelete,
            this.toolDeleteMore,
            this.toolStripDropDownButtonAccount,
            this.toolTalkBack,
            this.toolModify,
            this.toolReAlloc,
            this.toolStripButtonChangeProperty,
            this.toolStripButtonDailNumber,
            this.toolRefresh,
            this.toolStripDetail,
            this.toolStripButtonSendSms,
            this.toolStripButtonAlert,
            this.toolShare,
            this.toolImport,
            this.toolExport,
            this.toolStripSeparator1,
            this.toolPrev,
            this.toolNext,
            this.toolStripSeparator4,
            this.toolStripLabel2,
            this.toolStripTextBox_page,
            this.toolStripLabel3,
            this.toolStripTextBoxNumberPerPage,
            this.toolStripLabel1});
            this.toolStrip1.Location = new Point(0, 359);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new Padding(4, 0, 1, 0);
            this.toolStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new Size(1036, 25);
            this.toolStrip1.TabIndex = 12;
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
            this.toolNew.Size = new Size(36, 22);
            this.toolNew.Text = "新建";
            this.toolNew.Click += new EventHandler(this.toolNew_Click);
            // 
            // toolDelete
            // 
            this.toolDelete.Name = "toolDelete";
            this.toolDelete.Size = new Size(36, 22);
            this.toolDelete.Text = "删除";
            this.toolDelete.Click += new EventHandler(this.toolDelete_Click);
            // 
            // toolDeleteMore
            // 
            this.toolDeleteMore.Name = "toolDeleteMore";
            this.toolDeleteMore.Size = new Size(60, 22);
            this.toolDeleteMore.Text = "批量删除";
            this.toolDeleteMore.Click += new EventHandler(this.toolDeleteMore_Click);
            // 
            // toolStripDropDownButtonAccount
            // 
            this.toolStripDropDownButtonAccount.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonAccount.DropDownItems.AddRange(new ToolStripItem[] {
            this.ToolStripMenuItemApplySimAccount,
            this.ToolStripMenuItemSimAccount,
            this.ToolStripMenuItemApplyRealAccount,
            this.ToolStripMenuItemRealAccount,
            this.ToolStripMenuItemCollectionMoney,
            this.ToolStripMenuItemContractEms,
            this.ToolStripMenuItemAlreadyContractEms,
            this.ToolStripMenuItem1Deal,
            this.ToolStripMenuItemToVip,
            this.ToolStripMenuItemCancel,
            this.ToolStripMenuItemRestore});
            this.toolStripDropDownButtonAccount.Image = ((Image)(resources.GetObject("toolStripDropDownButtonAccount.Image")));
            this.toolStripDropDownButtonAccount.ImageTransparentColor = Color.Magenta;
            this.toolStripDropDownButtonAccount.Name = "toolStripDropDownButtonAccount";
            this.toolStripDropDownButtonAccount.Size = new Size(69, 22);
            this.toolStripDropDownButtonAccount.Text = "开户操作";
            // 
            // ToolStripMenuItemApplySimAccount
            // 
            this.ToolStripMenuItemApplySimAccount.Name = "ToolStripMenuItemApplySimAccount";
            this.ToolStripMenuItemApplySimAccount.Size = new Size(189, 22);
            this.ToolStripMenuItemApplySimAccount.Text = "申请开模拟户";
            this.ToolStripMenuItemApplySimAccount.Click += new EventHandler(this.ToolStripMenuItemApplySimAccount_Click);
            // 
            // ToolStripMenuItemSimAccount
            // 
            this.ToolStripMenuItemSimAccount.Name = "ToolStripMenuItemSimAccount";
            this.ToolStripMenuItemSimAccount.Size = new Size(189, 22);
            this.ToolStripMenuItemSimAccount.Text = "开模拟户";
            this.ToolStripMenuItemSimAccount.Click += new EventHandler(this.ToolStripMenuItemSimAccount_Click);
            // 
            // ToolStripMenuItemApplyRealAccount
            // 
            this.ToolStripMenuItemApplyRealAccount.Name = "ToolStripMenuItemApplyRealAccount";
            this.ToolStripMenuItemApplyRealAccount.Size = new Size(189, 22);
            this.ToolStripMenuItemApplyRealAccount.Text = "申请开实户/预约开户";
            this.ToolStripMenuItemApplyRealAccount.Click += new EventHandler(this.ToolStripMenuItemApplyRealAccount_Click);
            // 
            // ToolStripMenuItemRealAccount
            // 
            this.ToolStripMenuItemRealAccount.Name = "ToolStripMenuItemRealAccount";
            this.ToolStripMenuItemRealAccount.Size = new Size(189, 22);
            this.ToolStripMenuItemRealAccount.Text = "开实户";
            this.ToolStripMenuItemRealAccount.Click += new EventHandler(this.ToolStripMenuItemRealAccount_Click);
            // 
            // ToolStripMenuItemCollectionMoney
            // 
            this.ToolStripMenuItemCollectionMoney.Name = "ToolStripMenuItemCollectionMoney";
            this.ToolStripMenuItemCollectionMoney.Size = new Size(189, 22);
            this.ToolStripMenuItemCollectionMoney.Text = "首次入金/已入金";
            this.ToolStripMenuItemCollectionMoney.Click += new EventHandler(this.MenuItemCollectionMoney_Click);
            // 
            // ToolStripMenuItemContractEms
            // 
            this.ToolStripMenuItemContractEms.Name = "ToolStripMenuItemContractEms";
            this.ToolStripMenuItemContractEms.Size = new Size(189, 22);
            this.ToolStripMenuItemContractEms.Text = "申请邮寄合同";
            this.ToolStripMenuItemContractEms.Click += new EventHandler(this.ToolStripMenuItemContractEms_Click);
            // 
            // ToolStripMenuItemAlreadyContractEms
            // 
            this.ToolStripMenuItemAlreadyContractEms.Name = "ToolStripMenuItemAlreadyContractEms";
            this.ToolStripMenuItemAlreadyContractEms.Size = new Size(189, 22);
            this.ToolStripMenuItemAlreadyContractEms.Text = "已邮寄合同";
            this.ToolStripMenuItemAlreadyContractEms.Click += new EventHandler(this.ToolStripMenuItemAlreadyContractEms_Click);
            // 
            // ToolStripMenuItem1Deal
            // 
            this.ToolStripMenuItem1Deal.Name = "ToolStripMenuItem1Deal";
            this.ToolStripMenuItem1Deal.Size = new Size(189, 22);
            this.ToolStripMenuItem1Deal.Text = "成交/激活/已签约";
            this.ToolStripMenuItem1Deal.Click += new EventHandler(this.ToolStripMenuItem1Deal_Click);
            // 
            // ToolStripMenuItemToVip
            // 
            this.ToolStripMenuItemToVip.Name = "ToolStripMenuItemToVip";
            this.ToolStripMenuItemToVip.Size = new Size(189, 22);
            this.ToolStripMenuItemToVip.Text = "转VIP";
            this.ToolStripMenuItemToVip.Click += new EventHandler(this.ToolStripMenuItemToVip_Click);
            // 
            // ToolStripMenuItemCancel
            // 
            this.ToolStripMenuItemCancel.Name = "ToolStripMenuItemCancel";
            this.ToolStripMenuItemCancel.Size = new Size(189, 22);
            this.ToolStripMenuItemCancel.Text = "销户";
            this.ToolStripMenuItemCancel.Click += new EventHandler(this.ToolStripMenuItemCancel_Click);
            // 
            // ToolStripMenuItemRestore
            // 
            this.ToolStripMenuItemRestore.Name = "ToolStripMenuItemRestore";
            this.ToolStripMenuItemRestore.Size = new Size(189, 22);
            this.ToolStripMenuItemRestore.Text = "恢复";
            this.ToolStripMenuItemRestore.Click += new EventHandler(this.ToolStripMenuItemRestore_Click);
            // 
            // toolTalkBack
            // 
            this.toolTalkBack.Name = "toolTalkBack";
            this.toolTalkBack.Size = new Size(36, 22);
            this.toolTalkBack.Text = "回访";
            this.toolTalkBack.Click += new EventHandler(this.toolTalkBack_Click);
            // 
            // toolModify
            // 
            this.toolModify.Name = "toolModify";
            this.toolModify.Size = new Size(36, 22);
            this.toolModify.Text = "修改";
            this.toolModify.Click += new EventHandler(this.toolModify_Click);
            // 
            // toolReAlloc
            // 
            this.toolReAlloc.Name = "toolReAlloc";
            this.toolReAlloc.Size = new Size(36, 22);
            this.toolReAlloc.Text = "分配";
            this.toolReAlloc.Click += new EventHandler(this.ToolStripMenuReAlloc_Click);
            // 
            // toolStripButtonChangeProperty
            // 
            this.toolStripButtonChangeProperty.Name = "toolStripButtonChangeProperty";
            this.toolStripButtonChangeProperty.Size = new Size(36, 22);
            this.toolStripButtonChangeProperty.Text = "归类";
            this.toolStripButtonChangeProperty.Click += new EventHandler(this.toolStripLabelChangeProperty_Click);
            // 
            // toolStripButtonDailNumber
            // 
            this.toolStripButtonDailNumber.Name = "toolStripButtonDailNumber";
            this.toolStripButtonDailNumber.Size = new Size(36, 22);
            this.toolStripButtonDailNumber.Text = "拨号";
            this.toolStripButtonDailNumber.Click += new EventHandler(this.toolStripLabelDailNumber_Click);
            // 
            // toolRefresh
            // 
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Size = new Size(36, 22);
            this.toolRefresh.Text = "刷新";
            this.toolRefresh.Click += new EventHandler(this.toolRefresh_Click_1);
            // 
            // toolStripDetail
            // 
            this.toolStripDetail.Name = "toolStripDetail";
            this.toolStripDetail.Size = new Size(36, 22);
            this.toolStripDetail.Text = "详情";
            this.toolStripDetail.ToolTipText = "客户详情";
            this.toolStripDetail.Click += new EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // toolStripButtonSendSms
            // 
            this.toolStripButtonSendSms.Name = "toolStripButtonSendSms";
            this.toolStripButtonSendSms.Size = new Size(48, 22);
            this.toolStripButtonSendSms.Text = "发短信";
            this.toolStripButtonSendSms.Click += new EventHandler(this.toolStripLabelSendSms_Click);
            // 
            // toolStripButtonAlert
            // 
            this.toolStripButtonAlert.Name = "toolStripButtonAlert";
            this.toolStripButtonAlert.Size = new Size(36, 22);
            this.toolStripButtonAlert.Text = "提醒";
            this.toolStripButtonAlert.Click += new EventHandler(this.toolStripLabelAlert_Click);
            // 
            // toolShare
            // 
            this.toolShare.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolShare.Image = ((Image)(resources.GetObject("toolShare.Image")));
            this.toolShare.ImageTransparentColor = Color.Magenta;
            this.toolShare.Name = "toolShare";
            this.toolShare.Size = new Size(36, 22);
            this.toolShare.Text = "共享";
            this.toolShare.Click += new EventHandler(this.toolShare_Click);
            // 
            // toolImport
            // 
            this.toolImport.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolImport.Image = ((Image)(resources.GetObject("toolImport.Image")));
            this.toolImport.ImageTransparentColor = Color.Magenta;
            this.toolImport.Name = "toolImport";
            this.toolImport.Size = new Size(36, 22);
            this.toolImport.Text = "导入";
            this.toolImport.Click += new EventHandler(this.toolImport_Click);
            // 
            // toolExport
            // 
            this.toolExport.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolExport.Image = ((Image)(resources.GetObject("toolExport.Image")));
            this.toolExport.ImageTransparentColor = Color.Magenta;
            this.toolExport.Name = "toolExport";
            this.toolExport.Size = new Size(36, 22);
            this.toolExport.Text = "导出";
            this.toolExport.Click += new EventHandler(this.toolExport_Click);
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
            this.toolStripTextBoxNumberPerPage.MaxLength = 4;
            this.toolStripTextBoxNumberPerPage.Name = "toolStripTextBoxNumberPerPage";
            this.toolStripTextBoxNumberPerPage.Size = new Size(42, 25);
            this.toolStripTextBoxNumberPerPage.KeyDown += new KeyEventHandler(this.searchBox_KeyDown);
            this.toolStripTextBoxNumberPerPage.TextChanged += new EventHandler(this.toolStripTextBoxNumberPerPage_TextChanged);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(37, 22);
            this.toolStripLabel1.Text = "条/页";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(24, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(101, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名称/电话/编号：";
            // 
            // searchBox
            // 
            this.searchBox.BorderStyle = BorderStyle.FixedSingle;
            this.searchBox.Location = new Point(118, 16);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new Size(72, 21);
            this.searchBox.TabIndex = 1;
            this.searchBox.WordWrap = false;
            this.searchBox.KeyDown += new KeyEventHandler(this.searchBox_KeyDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.comboBoxChildSource);
            this.panel1.Controls.Add(this.dateTimeBegin);
            this.panel1.Controls.Add(this.comboBoxChildProperty);
            this.panel1.Controls.Add(this.linkLabelDate);
            this.panel1.Controls.Add(this.comboBoxPlatformId);
            this.panel1.Controls.Add(this.comboBoxStatus);
            this.panel1.Controls.Add(this.comboBoxSortRule);
            this.panel1.Controls.Add(this.dateTimeEnd);
            this.panel1.Controls.Add(this.comboBoxCustomerSource);
            this.panel1.Controls.Add(this.textBoxNoContactDays);
            this.panel1.Controls.Add(this.comboBoxProvince);
            this.panel1.Controls.Add(this.textBoxProduct);
            this.panel1.Controls.Add(this.comboBoxCity);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.pictureBoxPaste);
            this.panel1.Controls.Add(this.comboBoxPropertyId);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.searchButton);
            this.panel1.Controls.Add(this.searchBox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1036, 82);
            this.panel1.TabIndex = 3;
            // 
            // comboBoxChildSource
            // 
            this.comboBoxChildSource.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxChildSource.FormattingEnabled = true;
            this.comboBoxChildSource.Location = new Point(632, 46);
            this.comboBoxChildSource.Name = "comboBoxChildSource";
            this.comboBoxChildSource.Size = new Size(75, 20);
            this.comboBoxChildSource.TabIndex = 14;
            // 
            // dateTimeBegin
            // 
            this.dateTimeBegin.CustomFormat = "yyyy-MM-dd";
            this.dateTimeBegin.Format = DateTimePickerFormat.Custom;
            this.dateTimeBegin.Location = new Point(275, 16);
            this.dateTimeBegin.Name = "dateTimeBegin";
            this.dateTimeBegin.Size = new Size(90, 21);
            this.dateTimeBegin.TabIndex = 3;
            // 
            // comboBoxChildProperty
            // 
            this.comboBoxChildProperty.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxChildProperty.FormattingEnabled = true;
            this.comboBoxChildProperty.Location = new Point(595, 16);
            this.comboBoxChildProperty.Name = "comboBoxChildProperty";
            this.comboBoxChildProperty.Size = new Size(89, 20);
            this.comboBoxChildProperty.TabIndex = 6;
            // 
            // linkLabelDate
            // 
            this.linkLabelDate.AutoSize = true;
            this.linkLabelDate.Cursor = Cursors.Hand;
            this.linkLabelDate.Location = new Point(215, 20);
            this.linkLabelDate.Name = "linkLabelDate";
            this.linkLabelDate.Size = new Size(65, 12);
            this.linkLabelDate.TabIndex = 2;
            this.linkLabelDate.TabStop = true;
            this.linkLabelDate.Text = "分配时间：";
            this.linkLabelDate.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelDate_LinkClicked);
            // 
            // comboBoxPlatformId
            // 
            this.comboBoxPlatformId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxPlatformId.FormattingEnabled = true;
            this.comboBoxPlatformId.Location = new Point(713, 46);
            this.comboBoxPlatformId.Name = "comboBoxPlatformId";
            this.comboBoxPlatformId.Size = new Size(66, 20);
            this.comboBoxPlatformId.TabIndex = 15;
            // 
            // comboBoxStatus
            // 
            this.comboBoxStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxStatus.FormattingEnabled = true;
            this.comboBoxStatus.Location = new Point(275, 46);
            this.comboBoxStatus.Name = "comboBoxStatus";
            this.comboBoxStatus.Size = new Size(90, 20);
            this.comboBoxStatus.TabIndex = 11;
            // 
            // comboBoxSortRule
            // 
            this.comboBoxSortRule.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSortRule.FormattingEnabled = true;
            this.comboBoxSortRule.Location = new Point(784, 16);
            this.comboBoxSortRule.Name = "comboBoxSortRule";
            this.comboBoxSortRule.Size = new Size(87, 20);
            this.comboBoxSortRule.TabIndex = 8;
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.CustomFormat = "yyyy-MM-dd";
            this.dateTimeEnd.Format = DateTimePickerFormat.Custom;
            this.dateTimeEnd.Location = new Point(397, 16);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new Size(90, 21);
            this.dateTimeEnd.TabIndex = 4;
            // 
            // comboBoxCustomerSource
            // 
            this.comboBoxCustomerSource.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCustomerSource.FormattingEnabled = true;
            this.comboBoxCustomerSource.Location = new Point(692, 16);
            this.comboBoxCustomerSource.Name = "comboBoxCustomerSource";
            this.comboBoxCustomerSource.Size = new Size(87, 20);
            this.comboBoxCustomerSource.TabIndex = 7;
            // 
            // textBoxNoContactDays
            // 
            this.textBoxNoContactDays.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxNoContactDays.Location = new Point(572, 46);
            this.textBoxNoContactDays.MaxLength = 3;
            this.textBoxNoContactDays.Name = "textBoxNoContactDays";
            this.textBoxNoContactDays.Size = new Size(40, 21);
            this.textBoxNoContactDays.TabIndex = 13;
            this.textBoxNoContactDays.Text = "0";
            this.textBoxNoContactDays.WordWrap = false;
            this.textBoxNoContactDays.KeyDown += new KeyEventHandler(this.searchBox_KeyDown);
            // 
            // comboBoxProvince
            // 
            this.comboBoxProvince.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxProvince.FormattingEnabled = true;
            this.comboBoxProvince.Location = new Point(58, 46);
            this.comboBoxProvince.Name = "comboBoxProvince";
            this.comboBoxProvince.Size = new Size(75, 20);
            this.comboBoxProvince.TabIndex = 9;
            this.comboBoxProvince.SelectedIndexChanged += new EventHandler(this.comboBoxProvince_SelectedIndexChanged);
            // 
            // textBoxProduct
            // 
            this.textBoxProduct.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxProduct.Location = new Point(430, 46);
            this.textBoxProduct.Name = "textBoxProduct";
            this.textBoxProduct.Size = new Size(87, 21);
            this.textBoxProduct.TabIndex = 12;
            this.textBoxProduct.WordWrap = false;
            this.textBoxProduct.KeyDown += new KeyEventHandler(this.searchBox_KeyDown);
            // 
            // comboBoxCity
            // 
            this.comboBoxCity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCity.FormattingEnabled = true;
            this.comboBoxCity.Location = new Point(136, 46);
            this.comboBoxCity.Name = "comboBoxCity";
            this.comboBoxCity.Size = new Size(75, 20);
            this.comboBoxCity.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(215, 50);
            this.label6.Name = "label6";
            this.label6.Size = new Size(65, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "客户状态：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(613, 50);
            this.label8.Name = "label8";
            this.label8.Size = new Size(17, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "天";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(523, 50);
            this.label7.Name = "label7";
            this.label7.Size = new Size(53, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "未跟进：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(24, 50);
            this.label4.Name = "label4";
            this.label4.Size = new Size(41, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "地区：";
            // 
            // pictureBoxPaste
            // 
            this.pictureBoxPaste.Cursor = Cursors.Hand;
            this.pictureBoxPaste.Image = com.solvetec.crm.Properties.Resources._16_paste;
            this.pictureBoxPaste.Location = new Point(192, 18);
            this.pictureBoxPaste.Name = "pictureBoxPaste";
            this.pictureBoxPaste.Size = new Size(16, 16);
            this.pictureBoxPaste.TabIndex = 10;
            this.pictureBoxPaste.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxPaste, "粘贴电话号码");
            this.pictureBoxPaste.Click += new EventHandler(this.pictureBoxPaste_Click);
            // 
            // comboBoxPropertyId
            // 
            this.comboBoxPropertyId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxPropertyId.FormattingEnabled = true;
            this.comboBoxPropertyId.Location = new Point(492, 16);
            this.comboBoxPropertyId.Name = "comboBoxPropertyId";
            this.comboBoxPropertyId.Size = new Size(96, 20);
            this.comboBoxPropertyId.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(370, 50);
            this.label5.Name = "label5";
            this.label5.Size = new Size(65, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "实户帐号：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(370, 20);
            this.label3.Name = "label3";
            this.label3.Size = new Size(29, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "到：";
            // 
            // searchButton
            // 
            this.searchButton.BackColor = Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = FlatStyle.Popup;
            this.searchButton.ForeColor = Color.White;
            this.searchButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.searchButton.Location = new Point(784, 45);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new Size(75, 23);
            this.searchButton.TabIndex = 16;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new EventHandler(this.searchButton_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dataGridView_Customer);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Location = new Point(0, 82);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(1036, 277);
            this.panel4.TabIndex = 13;
            // 
            // CustomerMeNewListForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.ClientSize = new Size(1036, 384);
            this.ControlBox = false;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CustomerMeNewListForm";
            this.Tag = "9";
            this.Text = "Customer List";
            ((ISupportInitialize)(this.dataGridView_Customer)).EndInit();
            this.contextMenuStrip_Customer.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.pictureBoxPaste)).EndInit();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
