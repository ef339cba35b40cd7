/*
 * Builds a personal customer list window: a grid with paging and search controls, plus a toolbar
 * whose buttons mostly mirror items of the right-click menus. Each constructor sets paging
 * defaults from Config and creates a CustomerDB. It then builds the controls with
 * InitializeComponent, primes the search box, hides controls through check_privi, applies the
 * search method and runs a first search. check_privi reads privilege ids from the shared
 * CommonDataCache singleton and Config module flags. It mostly hides controls, but also sets the
 * flag for viewing 30-day call counts, while the constructors set the address-view flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.cache;
using com.solvetec.crm.util;

namespace SampleDocking
{
    public partial class CustomerMePersonListForm : Form
    {
        /// <summary>
        /// Shared singleton from getInstance; the constructors read privilege 780 from this field,
        /// while check_privi fetches its own local reference the same way.
        /// </summary>
        com.solvetec.crm.cache.CommonDataCache cache = com.solvetec.crm.cache.CommonDataCache.getInstance();
        private int current_kind_id = com.solvetec.crm.util.Config.MY_CUSTOMER_DEFAULT_PROPERTY_ID;  //默认为正常客户，所以我的客户列表默认显示的都是正常客户
        /// <summary>
        /// Both constructors set this from Config.CUSTOMER_NUMBER_PER_PAGE before the controls
        /// exist, then copy it into toolStripTextBoxNumberPerPage, so the box and the field start
        /// out equal.
        /// </summary>
        private int ps;             /// 每页显示的条数
        /// <summary>
        /// Reset to 0 together with total_page by each constructor before the first search runs.
        /// </summary>
        private int p;              /// 当前页
        private int total_page;     /// 总页数
        private List<CustomerInfo> list;    /// 客户信息
        /// <summary>
        /// Created in each constructor before InitializeComponent, so every form holds its own
        /// instance.
        /// </summary>
        private CustomerDB db;
        /// <summary>
        /// Taken from Config.MY_CUSTOMER_SEARCH_SIMPLE_METHOD after InitializeComponent and before
        /// turn_method is called.
        /// </summary>
        private Boolean simple_method; /// 是否简单查询方式
        /// <summary>
        /// Starts false and only the constructors turn it on, when privilege 780 is held; nothing
        /// shown here turns it back off.
        /// </summary>
        private Boolean has_priv_view_addr = false; /// 是否有查看地址权限
        /// <summary>
        /// Unlike most checks in check_privi, which hide controls, privilege 2331 sets this to
        /// true; without it the field keeps its false default.
        /// </summary>
        private Boolean has_view_neay_30_days_tele = false;   /// 是否可以查看30天；次数
        private DailForm dailForm;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The controls declared from here on are null until InitializeComponent runs, which is why
        /// each constructor calls it before touching toolStripTextBoxNumberPerPage or calling
        /// check_privi.
        /// </summary>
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
        /// <summary>
        /// Toolbar buttons and context-menu items that share an action are hidden together by
        /// check_privi, for example toolNew with ToolStripMenuItemAddNew when privilege 356 is
        /// missing.
        /// </summary>
        private ToolStripButton toolNew;
        private ToolStripMenuItem ToolStripMenuReAlloc;
        private ToolStripButton toolReAlloc;
        private TextBox searchBox;
        private Button searchButton;
        private Panel panel1;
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
        private LinkLabel linkLabelMethod;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripLabel toolStripLabel1;
        /// <summary>
        /// Shows the page size; each constructor writes ps into it as text right after the controls
        /// are built.
        /// </summary>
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
        private ComboBox comboBoxCustomerTalkback;
        private ComboBox comboBoxSortRule;
        private ComboBox comboBoxStatus;
        /// <summary>
        /// Drop-down for the account actions; a missing privilege 1792 hides it together with
        /// toolStripMenuItemAccount, independently of the per-item checks for 1793 to 1801.
        /// </summary>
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
        private ToolStripMenuItem toolStripMenuItemAddPrepartList;
        private ComboBox comboBoxChildProperty;
        private ComboBox comboBoxChildSource;
        private ToolStripMenuItem toolStripMenuItemToTrash;
        private ToolStripMenuItem toolStripMenuItemAddWeixin;
        private ToolStripButton toolAddWeixin;
        private ContextMenuStrip contextMenuStripWeixin;
        private ToolStripMenuItem ToolStripMenuItemWxOne;
        private ToolStripMenuItem toolStripMenuItemAllocByLevel;
        private ToolStripMenuItem ToolStripMenuItemApplyDirectBroadcast;
        private ToolStripMenuItem ToolStripMenuItemDirectBroadcast;
        private ToolStripMenuItem menuApplyDirectBroadcast;
        private ToolStripMenuItem menuDirectBroadcast;
        private ComboBox comboBoxVIP;
        private ComboBox comboBoxRcontactType;
        private ToolStripMenuItem ToolStripMenuItem_history;
        private ComboBox comboBoxSearchType;
        private TextBox textBoxEndMoney;
        private Label label11;
        private TextBox textBoxBeginMoney;
        private Label label10;
        private ComboBox comboBox_key;

        /// <summary>
        /// Default entry point: it passes 0 to setSearchBox, whereas the other constructor forwards
        /// the caller's property id; every other step is the same and runs in the same order.
        /// </summary>
        public CustomerMePersonListForm()
        {
            ps = Config.CUSTOMER_NUMBER_PER_PAGE;
            p = 0;
            total_page = 0;
            db = new CustomerDB();
            // Must precede the text assignment below and every later step, because they all read
            // or change controls that this call creates.
            InitializeComponent();
            simple_method = Config.MY_CUSTOMER_SEARCH_SIMPLE_METHOD;
            this.toolStripTextBoxNumberPerPage.Text = ps.ToString();
            //根据配置来设置搜索框提示
            this.setSearchBox(0);

            // Runs before search, so hidden actions and has_view_neay_30_days_tele are settled by
            // the time the first results are loaded.
            check_privi();

            //设置首选搜索方式
            turn_method();

            // Uses the field cache; since the flag defaults to false, a user without privilege 780
            // keeps it off.
            if (cache.hasPrivi(780))//查看地址员有权限查看所有地址的权限
            {
                has_priv_view_addr = true;
            }

            //简单方式下,默认搜索，方便查询流入公海的客户
            search();
        }

        /// <summary>
        /// Same sequence as the parameterless constructor except that property_id goes to
        /// setSearchBox; current_kind_id is not touched here and keeps its Config default.
        /// </summary>
        public CustomerMePersonListForm(int property_id)
        {
            ps = Config.CUSTOMER_NUMBER_PER_PAGE;
            p = 0;
            total_page = 0;
            db = new CustomerDB();
            InitializeComponent();
            simple_method = Config.MY_CUSTOMER_SEARCH_SIMPLE_METHOD;
            this.toolStripTextBoxNumberPerPage.Text = ps.ToString();

            //根据配置来设置搜索框提示
            this.setSearchBox(property_id);

            check_privi();

            //设置首选搜索方式
            turn_method();

            if (cache.hasPrivi(780))//查看地址员有权限查看所有地址的权限
            {
                has_priv_view_addr = true;
            }

            //简单方式下,默认搜索，方便查询流入公海的客户
            search();
            
        }

        /// <summary>
        /// Hides toolbar buttons and context-menu items for privilege ids the user lacks and for
        /// modules switched off in Config. It only ever sets Visible to false. When several checks
        /// touch the same control, the control stays visible only if all of them pass, and calling
        /// it again cannot reveal anything. It also sets the display texts of the talkback and
        /// property-change items and turns on has_view_neay_30_days_tele.
        /// </summary>
        private void check_privi()
        {
            // Local reference that shadows the field of the same name; both come from getInstance,
            // so the checks below and the constructors read the same cache.
            com.solvetec.crm.cache.CommonDataCache cache = com.solvetec.crm.cache.CommonDataCache.getInstance();
            if (!cache.hasPrivi(356))
            {
                this.toolNew.Visible = false;
                this.ToolStripMenuItemAddNew.Visible = false;

            }

            if (!cache.hasPrivi(1020))
            {
                this.toolDelete.Visible = false;
                this.DeleteToolStripMenuItem.Visible = false;

            }

            if (!cache.hasPrivi(1021))
            {
                this.toolDeleteMore.Visible = false;
                this.ToolBatDelete.Visible = false;

            }

            if (!cache.hasPrivi(93))
            {
                this.toolTalkBack.Visible = false;
                this.ToolStripMenuTalkBack.Visible = false;

            }

            if (!cache.hasPrivi(95))
            {
                this.toolReAlloc.Visible = false;
                this.ToolStripMenuReAlloc.Visible = false;

            }

            if (!cache.hasPrivi(96))
            {
                this.toolStripButtonChangeProperty.Visible = false;
                this.ToolStripMenuItemPrpoertyChange.Visible = false;

            }

            // Privilege 97 hides only the context-menu item ToolStripMenuToShare; the separate
            // toolShare button and ToolStripMenuItemShare are governed by privilege 511 further
            // down.
            if (!cache.hasPrivi(97))
            {
                this.ToolStripMenuToShare.Visible = false;

            }

            if (!cache.hasPrivi(98))
            {
                this.toolStripButtonDailNumber.Visible = false;
                this.ToolStripMenuItemDailNumber.Visible = false;

            }

            if (!cache.hasPrivi(99))
            {
                this.toolStripDetail.Visible = false;
                this.ToolStripDetailMenuItem.Visible = false;

            }

            if (!cache.hasPrivi(101))
            {
                this.toolStripButtonAlert.Visible = false;
                this.ToolStripMenuItemSetAlert.Visible = false;

            }

            if (!cache.hasPrivi(268))
            {
                this.toolStripButtonSendSms.Visible = false;
                this.ToolStripMenuItemSendSms.Visible = false;

            }

            if (!cache.hasPrivi(294))
            {
                this.toolModify.Visible = false;
                this.ToolStripMenuItemModify.Visible = false;

            }

            if (!cache.hasPrivi(511))
            {
                this.toolShare.Visible = false;
                this.ToolStripMenuItemShare.Visible = false;

            }

            if (!cache.hasPrivi(742))
            {
                this.ToolStripMenuItemImport.Visible = false;
                this.toolImport.Visible = false;
            }

            // Export needs both privilege 975 and Config.HAS_EXPORT_FUNCTION; lacking either one
            // hides both the button and the menu item.
            if (!cache.hasPrivi(975) || !com.solvetec.crm.util.Config.HAS_EXPORT_FUNCTION)
            {
                this.toolExport.Visible = false;
                this.ToolStripMenuItemExport.Visible = false;
            }

            //如果当前地区没有开电话模块，那么拨号功能失效
            if (!com.solvetec.crm.util.Config.HAS_MODEL_TELEPHONE)
            {
                // Applied on top of the privilege 98 check: the dial button and menu item stay
                // visible only when the user has 98 and the telephone module is on.
                this.toolStripButtonDailNumber.Visible = false;
                this.ToolStripMenuItemDailNumber.Visible = false;

            }
            // Same pattern for SMS: the pair stays visible only with privilege 268 and
            // Config.HAS_MODEL_SMS both in place.
            if (!com.solvetec.crm.util.Config.HAS_MODEL_SMS)
            {
                this.toolStripButtonSendSms.Visible = false;
                this.ToolStripMenuItemSendSms.Visible = false;

            }

            ///回访的显示名称可以有各个地区自行指定
            ToolStripMenuTalkBack.Text = com.solvetec.crm.util.Config.TALKBACK_DISPLAY_DEFINE;
            // Both the toolbar button and the menu item receive the configured text, replacing any
            // text set on them earlier.
            toolTalkBack.Text = com.solvetec.crm.util.Config.TALKBACK_DISPLAY_DEFINE;

            //客户状态的显示名称
            ToolStripMenuItemPrpoertyChange.Text = com.solvetec.crm.util.Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE + "修改";

            //四种账号
            if (!cache.hasPrivi(1792))
            {
                this.toolStripMenuItemAccount.Visible = false;
                this.toolStripDropDownButtonAccount.Visible = false;
            }

            // Privileges 1793 to 1801 each hide one pair of menu items; they are checked even when
            // a missing 1792 has already hidden the account drop-down.
            if (!cache.hasPrivi(1793))
            {
                this.ToolStripMenuItemApplySimAccount.Visible = false;
                this.MenuItemApplySimAccount.Visible = false;
            }

            if (!cache.hasPrivi(1794))
            {
                this.ToolStripMenuItemSimAccount.Visible = false;
                this.MenuItemSimAccount.Visible = false;

            }
            
            if (!cache.hasPrivi(1795))
            {
                this.ToolStripMenuItemApplyRealAccount.Visible = false;
                this.MenuItemApplyRealAccount.Visible = false;
            }
            
            if (!cache.hasPrivi(1796))
            {
                this.ToolStripMenuItemRealAccount.Visible = false;
                this.MenuItemRealAccount.Visible = false;
            }

            //放款
            if (!cache.hasPrivi(1797))
            {
                this.ToolStripMenuItemCollectionMoney.Visible = false;
                this.MenuItemCollectionMoney.Visible = false;
            }

            //成交
            if (!cache.hasPrivi(1798))
            {
                this.ToolStripMenuItem1Deal.Visible = false;
                this.MenuItemDeal.Visible = false;

            }

            //vip
            if (!cache.hasPrivi(1799))
            {
                this.ToolStripMenuItemToVip.Visible = false;
                this.MenuItemToVip.Visible = false;

            }

            //作废
            if (!cache.hasPrivi(1800))
            {
                this.ToolStripMenuItemCancel.Visible = false;
                this.MenuItemCancel.Visible = false;

            }

            //进入正常
            if (!cache.hasPrivi(1801))
            {
                this.ToolStripMenuItemRestore.Visible = false;
                this.MenuItemRestore.Visible = false;

            }


            ///签订ems权限
            if (!cache.hasPrivi(1822))
            {
                // Each contract item comes as a pair, and the two privileges 1822 and 1834 are
                // checked separately, so a user may see one action without the other.
                this.MenuItemContractEms.Visible = false;
                this.ToolStripMenuItemContractEms.Visible = false;

            }

            if (!cache.hasPrivi(1834))
            {
                this.MenuItemAlreadyContractEms.Visible = false;
                this.ToolStripMenuItemAlreadyContractEms.Visible = false;

            }

            if (!cache.hasPrivi(2386))
            {
                this.menuApplyDirectBroadcast.Visible = false;
                this.ToolStripMenuItemApplyDirectBroadcast.Visible = false;

            }

            if (!cache.hasPrivi(2387))
            {
                this.menuDirectBroadcast.Visible = false;
                this.ToolStripMenuItemDirectBroadcast.Visible = false;

            }
            // Privileges 2039, 2316 and 2382 each hide only a single menu item, with no toolbar
            // button tied to them here.
            if (!cache.hasPrivi(2039))
            {
                this.toolStripMenuItemAddPrepartList.Visible = false;

            }
            if (!cache.hasPrivi(2316))
            {
                this.toolStripMenuItemToTrash.Visible = false;
            }

            // The check is positive here: holding 2331 enables a flag instead of hiding a control,
            // and that flag is set before the constructor's first search.
            if (cache.hasPrivi(2331))
            {
                has_view_neay_30_days_tele = true;
            }

            if (!cache.hasPrivi(2377)) 
            {
                // The menu item and the toolAddWeixin button are hidden together when privilege
                // 2377 is missing.
                toolStripMenuItemAddWeixin.Visible = false;
                toolAddWeixin.Visible = false;
            };

            if (!cache.hasPrivi(2382))
            {
                toolStripMenuItemAllocByLevel.Visible = false;
            }
        }
    }
}
