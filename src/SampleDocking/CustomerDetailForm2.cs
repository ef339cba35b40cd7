/*
 * A detail form that opens customers by id, one at a time, and can page through a list of ids.
 * Each public constructor follows the same steps: it picks the current customer and builds the
 * browse list in id_list. It puts the CustomerDB into the shared-pool or invalid-pool mode when
 * the type asks for one, then calls read for the current customer. After that it sets up the
 * WeChat menu, runs check_privi and getGroupList, and stores the client host in ip. The pool mode
 * is set on db before read runs, and type and is_normal stay on the form so that later handlers
 * can see which pool it was opened from.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.form;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.util;


namespace SampleDocking
{
    public partial class CustomerDetailForm2 : DotNetMagicForm
    {
        /// <summary>
        /// Starts empty and is filled from ClientConfig().host only at the end of each public
        /// constructor, so it is still empty while the first read call runs.
        /// </summary>
        private String ip = "";
        /// <summary>
        /// The customer currently shown. The list constructors take the first list entry. It stays
        /// 0 when the list is empty and in the private constructor.
        /// </summary>
        private int customer_id;
        private CustomerInfo customer = new CustomerInfo();
        /// <summary>
        /// The ids the form can move through. Single-id constructors put only their one id here.
        /// List constructors copy the passed list and may append the same-page ids after it.
        /// </summary>
        private List<int> id_list = new List<int>();
        private Hashtable call_back_map = new Hashtable();
        private bool has_view_talkbalk = true;
        private bool has_view_calltelephone = true;
        private bool has_view_sms = true;
        private bool has_view_service = true;
        /// <summary>
        /// Taken from CommonDataCache.getInstance(), so every form reading through this field sees
        /// the same cache object.
        /// </summary>
        private CommonDataCache cache = CommonDataCache.getInstance();
        /// <summary>
        /// Stays 0 unless a constructor is given a type. Only 1 and 2 change db and is_normal, so
        /// any other value is handled like 0 by the constructors.
        /// </summary>
        private int type;
        /// <summary>
        /// Evaluated by the field initializer, before any constructor body runs. It records when
        /// the form was built as a zero-padded, 24-hour, 19-character string.
        /// </summary>
        private String begin_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        /// <summary>
        /// Cleared only when the type is 1 or 2, at the same point the matching pool mode is set on
        /// db.
        /// </summary>
        private bool is_normal = true;
        private int p;
        /// <summary>
        /// The length of the list passed to a list constructor, not id_list.Count. Same-page ids
        /// appended to id_list do not raise it, and the single-id constructors leave it at 0.
        /// </summary>
        private int count;
        /// <summary>
        /// Created by every public constructor before read is called. The private constructor never
        /// creates it, so it stays null there.
        /// </summary>
        private CustomerDB db;
        /// <summary>
        /// Starts empty, like call_back_map above; the constructors do not add to either table.
        /// </summary>
        private Hashtable call_telephone_map = new Hashtable();
        private List<CustomerTalkbackInfo> talk_list = new List<CustomerTalkbackInfo>();
        private List<CallTelphoneInfo> call_list = new List<CallTelphoneInfo>();
        private List<MobileSmsInfo> mobile_sms_list = new List<MobileSmsInfo>();
        private List<CustomerServiceInfo> service_list = new List<CustomerServiceInfo>();
        private List<WeixinMessageInfo> msg_list = new List<WeixinMessageInfo>();

        /// <summary>
        /// The one public table on the form, so code outside the class can reach it. It starts
        /// empty.
        /// </summary>
        public Hashtable map = new Hashtable();
        private String to_copy = "";
        private Boolean is_user_local = true;
        /// <summary>
        /// Both stock data objects are created with the form, even by the private constructor that
        /// never reads a customer.
        /// </summary>
        private CustomerOwnStockDB mStockDb = new CustomerOwnStockDB();
        private StockTradeDB mStockTradeDb = new StockTradeDB();
        /// <summary>
        /// Neither stock list has an initializer, so both are null until something assigns them.
        /// </summary>
        private List<CustomerOwnStockInfo> stockList;
        private List<StockTradeInfo> stockTradeList;
        /// <summary>
        /// These read flags have no initializer and start false.
        /// </summary>
        private Boolean is_read_calltelphone;
        private Boolean is_read_sms;
        private Boolean is_read_talkback;
        private bool is_read_service;
        private Boolean modify_status;
        private List<CustomerInfo> mCustomerTelBindList;
        private Thread th;
        private List<UserWeixinInfo> userWeixinInfoList;

        #region controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label labelSOURCE;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label labelProperty;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label labelCityName;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label labelOrderDescribe;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1314;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.LinkLabel linkLabelAddNewTele;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTalkCall;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCallBackDetail;
        private System.Windows.Forms.TabPage tabPageCallRecord;
        private System.Windows.Forms.DataGridView dataGridViewCustomerTalkback;
        private System.Windows.Forms.TabControl TabControl1;
        private System.Windows.Forms.RichTextBox labelCONTENT;
        private System.Windows.Forms.TextBox labelADDR;
        private System.Windows.Forms.TextBox labelCUSTOMER_NAME;
        private System.Windows.Forms.LinkLabel linkLabelModifyAddress;
        private System.Windows.Forms.TextBox labelCreateUser;
        private System.Windows.Forms.TabPage tabPageCallTelephone;
        private System.Windows.Forms.DataGridView dataGridView_CallTelphone;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_CallTelphone;
        private System.Windows.Forms.ToolStripMenuItem DeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDeleteWav;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuDownloadWav;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemPlayWav;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDail;
        private System.Windows.Forms.RichTextBox richTextBoxContent;
        private System.Windows.Forms.LinkLabel linkLabelModifyCustomerName;
        private System.Windows.Forms.LinkLabel linkLabelModifyCity;
        private System.Windows.Forms.LinkLabel linkLabelModifySource;
        private System.Windows.Forms.Button buttonCallBack;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RichTextBox richTextBoxCallBackContent;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.CheckBox checkBoxAutoSave;
        private System.Windows.Forms.LinkLabel linkLabelModifyProperty;
        private System.Windows.Forms.LinkLabel labelTelephone;
        private System.Windows.Forms.LinkLabel labelSecondTele;
        private System.Windows.Forms.LinkLabel labelThirdTele;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem CMcancle;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem CMcut;
        private System.Windows.Forms.ToolStripMenuItem CMcopy;
        private System.Windows.Forms.ToolStripMenuItem CMpaste;
        private System.Windows.Forms.ToolStripMenuItem CMdel;
        private System.Windows.Forms.ToolStripMenuItem CMselectall;
        private System.Windows.Forms.LinkLabel linkLabelModifyNotes;
        private System.Windows.Forms.LinkLabel linkLabelChangeState;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.TabPage tabPageMobileSms;
        private System.Windows.Forms.DataGridView dataGridView_MobileSendSms;
        private System.Windows.Forms.Button buttonToShare;
        private System.Windows.Forms.TextBox labelAllocToUser;
        private System.Windows.Forms.Label labelDirectBroadcast;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelQQ;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label labelMsn;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem CMcancle2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem CMcut2;
        private System.Windows.Forms.ToolStripMenuItem CMcopy2;
        private System.Windows.Forms.ToolStripMenuItem CMpaste2;
        private System.Windows.Forms.ToolStripMenuItem CMdel2;
        private System.Windows.Forms.ToolStripMenuItem CMselectall2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label labelFIRST_PRODUCT;
        private System.Windows.Forms.LinkLabel linkLabelModifyMSN;
        private System.Windows.Forms.LinkLabel linkLabelModifyQQ;
        private System.Windows.Forms.LinkLabel linkLabelModifyMoney;
        private System.Windows.Forms.LinkLabel linkLabelModifyProduct;
        private System.Windows.Forms.TabPage tabPageCustomerService;
        private System.Windows.Forms.DataGridView dataGridViewCustomerService;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripCustomerService;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNewService;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox textBoxPost;
        private System.Windows.Forms.LinkLabel linkLabelModifyPost;
        private System.Windows.Forms.LinkLabel linkLabelModifySex;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemRecommend;
        private System.Windows.Forms.Button buttonToNormal;
        private System.Windows.Forms.Button buttonToTrash;
        private System.Windows.Forms.PictureBox linkLabelDailNumber;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox linkLabelSetAlert;
        private System.Windows.Forms.PictureBox linkLabelSendSms;
        private System.Windows.Forms.PictureBox linkLabelSendSmsTo;
        private System.Windows.Forms.PictureBox linkLabelModifyCustomer;
        private System.Windows.Forms.PictureBox linkLabelModifyHistory;
        private System.Windows.Forms.PictureBox linkLabelCopy;
        private System.Windows.Forms.Button buttonLocalPhoneDail;
        private System.Windows.Forms.Button buttonMobileDail;
        private System.Windows.Forms.Button buttonSendSms;
        private System.Windows.Forms.Button buttonSendInvitation;
        private System.Windows.Forms.Button buttonShare;
        private System.Windows.Forms.Button buttonApplyOpen;
        private System.Windows.Forms.Button buttonSetNext;
        private ContextMenuStrip contextMenuStripTelephoneList;
        private ToolStripMenuItem toolStripMenuItemTelephoneOne;
        private ToolStripMenuItem ToolStripMenuItemTelephoneTwo;
        private ToolStripMenuItem ToolStripMenuItemTelephoneThree;
        private ContextMenuStrip contextMenuStripWeixin;
        private ToolStripMenuItem ToolStripMenuItemWxOne;
        private TabPage tabPageWxMessage;
        private DataGridView dataGridViewCustomerMessage;
        private ContextMenuStrip contextMenuStripWx;
        private ToolStripMenuItem toolStripMenuItemMoreMessage;
        private Button buttonApplyDirectBroadcast;
        private Button buttonDirectBroadcast;
        private LinkLabel linkLabelMODIFY_VIP_MONEY;
        private Label labelVIP_MONEY;
        private Label label25;
        private Label labelVIP_OVER_DATE;
        private Label labelVIP_START_DATE;
        private Label labelVIP_NAME;
        private LinkLabel linkLabelMODIFY_VIP;
        private Label label22;
        private Label label21;
        private Label label19;
        private LinkLabel linkLabelMODIFY_POSITION;
        private Label label17;
        private LinkLabel linkLabelMODIFY_HAS_JOIN;
        private Label labelHAS_JOIN;
        private Label label12;
        private Label labelPOSITION;
        private LinkLabel linkLabelMODIFY_JOINVERSION;
        private Label labelJOINVERSION;
        private Label label11;
        private TabPage tabPageStock;
        private DataGridView dataGridView_stock;
        private ContextMenuStrip contextMenuStripStock;
        private ToolStripMenuItem ModifyStockToolStripMenuItem;
        private PictureBox pictureBoxOutputWeixinMsg;
        private Label label13;
        private Label textBox_NICK_NAME;
        private Label label27;
        private Label textBox_REMARK_NAME;
        private Label label30;
        private Label label_attach_weixin;
        private TabPage tabPageStockTrade;
        private DataGridView dataGridViewStockTrade;
        private ContextMenuStrip contextMenuStrip_StockTrade;
        private ToolStripMenuItem AddToolStripMenuItem;
        private ToolStripMenuItem ModifyToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem DetailToolStripMenuItem;
        private Label label29;
        private TextBox label_signature;
        private TabPage tabPageTelBind;
        private DataGridView dataGridViewTelBind;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem ToolStripMenuItem_history;
        private ToolStripMenuItem ToolStripMenuItem_customer_detail;
        private Label label15;
        private Label label1PlatformId;
        private LinkLabel linkLabel_PlatForm;
        private Label label31;
        private Label labelAge;
        private LinkLabel linkLabelModifyAge;
        private Label label32;
        private Label labelStockAge;
        private LinkLabel linkLabelModifyStockAge;
        private Label label33;
        private Label labelIsLoss;
        private LinkLabel linkLabelModifyIsLoss;
        private ToolStripMenuItem NewToolStripMenuItem;
        private ToolStripMenuItem DetailStockToolStripMenuItem;
        private ToolStripMenuItem DeleteStocckToolStripMenuItem;
        #endregion
        /// <summary>
        /// Builds the controls, runs check_privi and the WeChat menu setup, and brings the form
        /// forward. It creates no db, reads no customer and leaves ip empty.
        /// </summary>
        private CustomerDetailForm2()
        {
            InitializeComponent();
            check_privi();
            initWeiXinMenu();
            this.BringToFront();
        }

        /// <summary>
        /// This opens one customer in the default mode (type 0). id_list holds only this customer,
        /// so Prev/Next stay inert (count is 0) while auto-save and the close checks cover it.
        /// </summary>
        public CustomerDetailForm2(int customer_id)
        {
            this.customer_id = customer_id;
            // The one customer is the browse list, so auto-save and the close checks cover it.
            id_list.Add(customer_id);
            // InitializeComponent has to run before labelOrderDescribe and the Prev/Next buttons
            // are touched, because they are created there.
            InitializeComponent();
            labelOrderDescribe.Text = "";
            // One customer: nothing to browse.
            btnPrev.Visible = false;
            btnNext.Visible = false;
            // db must exist before read is called on the line below.
            db = new CustomerDB();
            read(customer_id);
            initWeiXinMenu();
            check_privi();
            getGroupList();
            // Runs after read, so the host is not set while the first customer is loaded.
            ip = new ClientConfig().host;
            this.BringToFront();
        }

        /// <summary>
        /// Opens one customer in the given mode: 0 normal, 1 shared pool, 2 invalid pool.
        /// </summary>
        public CustomerDetailForm2(int customer_id, int type)
        {
            this.customer_id = customer_id;
            // The mode is kept, so the pool rules (no dialing from the shared pool, the pool
            // buttons, the title suffix) and the edit dialogs see it.
            this.type = type;
            id_list.Add(customer_id);
            InitializeComponent();
            labelOrderDescribe.Text = "";
            btnPrev.Visible = false;
            btnNext.Visible = false;
            db = new CustomerDB();
            // Only types 1 and 2 switch db to a pool. Any other value leaves db in its default
            // mode and is_normal true.
            if (type == 1)
            {
                db.set_is_share();
                this.is_normal = false;
            }
            else if (type == 2)
            {
                db.set_is_trash();
                this.is_normal = false;
            }

            // Reads only after the pool mode has been set on db, so the first load uses the mode
            // chosen above.
            read(customer_id);
            initWeiXinMenu();
            check_privi();
            getGroupList();
            ip = new ClientConfig().host;
            this.BringToFront();
        }

        /// <summary>
        /// Opens the first id in customer_id_list and adds the ids from the same page to the browse
        /// list. For example, a list of [5, 9] with same-page ids [3, 5, 7] ends with id_list [5,
        /// 9, 5, 3, 7], count 2 and customer 5 shown.
        /// </summary>
        public CustomerDetailForm2(List<int> customer_id_list, int type, List<int> same_page_customer_id_list)
        {
            // count follows the passed list only, so with the example above it is 2, even though
            // id_list will hold five ids.
            count = customer_id_list.Count;
            // With an empty list customer_id keeps its default of 0, and read(0) is called further
            // down.
            if (customer_id_list.Count > 0)
            {
                this.customer_id = customer_id_list[0];
            }
            // The pool mode is chosen on db here, before InitializeComponent and before read.
            db = new CustomerDB();
            if (type == 1)
            {
                db.set_is_share();
                this.is_normal = false;
            }
            else if (type == 2)
            {
                db.set_is_trash();
                this.is_normal = false;
            }
            this.type = type;
            InitializeComponent();
            id_list.AddRange(customer_id_list);
            labelOrderDescribe.Text = "";
            // Same-page ids are added only when that list holds at least two ids. A single
            // same-page id adds nothing.
            if (same_page_customer_id_list.Count > 1)
            {
                // The current id is appended again, after the full passed list, so it can appear
                // twice in id_list.
                id_list.Add(this.customer_id);
                foreach (int s in same_page_customer_id_list)
                {
                    // The constructor has no parameter named customer_id, so this compares against
                    // the field set above. Only the current id is skipped, and ids already in the
                    // passed list can be added again.
                    if (s != customer_id)
                    {
                        id_list.Add(s);
                    }
                }
            }
            // Loads the first customer before check_privi and initWeiXinMenu run, which is the
            // reverse of the single-id constructors, where initWeiXinMenu and check_privi follow
            // read in the other order.
            read(customer_id);
            check_privi();
            initWeiXinMenu();
            // Visibility depends on customer_id_list alone. With one listed id and several
            // same-page ids, id_list grows but Prev and Next stay hidden.
            if (customer_id_list.Count < 2)
            {
                btnPrev.Visible = false;
                btnNext.Visible = false;
            }
            ip = new ClientConfig().host;
            getGroupList();
            this.BringToFront();
        }

        /// <summary>
        /// Opens the first id of the list in the given mode, with id_list a copy of the list and
        /// count its length. Unlike the previous constructor, it adds no same-page ids.
        /// </summary>
        public CustomerDetailForm2(List<int> customer_id_list, int type)
        {
            // count is the number of ids passed, so the buttons check below and count always agree
            // in this constructor.
            count = customer_id_list.Count;
            // An empty list leaves customer_id at 0, and that id is what gets read.
            if (customer_id_list.Count > 0)
            {
                this.customer_id = customer_id_list[0];
            }
            // db is configured for the pool before read, as in the other list constructor.
            db = new CustomerDB();
            if (type == 1)
            {
                db.set_is_share();
                this.is_normal = false;
            }
            else if (type == 2)
            {
                db.set_is_trash();
                this.is_normal = false;
            }
            this.type = type;
            InitializeComponent();
            id_list.AddRange(customer_id_list);
            labelOrderDescribe.Text = "";
            // Reads the first listed id, or 0 when the list was empty.
            read(customer_id);
            check_privi();
            initWeiXinMenu();
            // Lists with fewer than two ids, including an empty list, hide both browse buttons.
            if (customer_id_list.Count < 2)
            {
                btnPrev.Visible = false;
                btnNext.Visible = false;
            }
            // The host is fetched after the first read and after the privilege and menu setup.
            ip = new ClientConfig().host;
            getGroupList();
            this.BringToFront();
        }
    }
}
