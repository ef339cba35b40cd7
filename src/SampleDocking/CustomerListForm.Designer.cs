using System;
using System.Collections;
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
    /// 全部客户：字段、构造和界面
    /// </summary>
    public partial class CustomerListForm : Form
    {
        private List<CustomerInfo> list;                /// 当前页的客户（最后一行为合计）
        private CustomerDB db;
        private CommonDataCache cache;
        private Hashtable map = new Hashtable();        /// 部门树：上级部门编号 -> 下级部门列表
        private List<UserGroupInfo> group_list = new List<UserGroupInfo>();
        private int p;                                  /// 当前页，从0开始
        private int ps;                                 /// 每页条数
        private int total_page;                         /// 总页数
        private List<int> mCanSelectGroupIdList = new List<int>();   /// 有部门限制时可以查看的部门
        private bool has_view_neay_30_days_tele = false;  /// 可以查看30天内登记客户的电话
        private bool has_priv_view_addr = false;        /// 可以查看地址

        private IContainer components = null;
        private Panel panel1;
        private Panel panel4;
        private DataGridView dataGridView_Customer;
        private ContextMenuStrip contextMenuStrip_Customer;
        private ToolStrip toolStrip1;
        private ToolStrip toolStrip2;
        private ToolTip toolTip1;

        private ComboBox comboBox_key;
        private TextBox searchBox;
        private TextBox textBoxTelephone;
        private TextBox textBoxBeginMoney;
        private TextBox textBoxEndMoney;
        private ComboBox comboBoxSearchType;
        private DateTimePicker dateTimeBegin;
        private DateTimePicker dateTimeEnd;
        private LinkLabel linkLabelWeek;
        private LinkLabel linkLabelMonth;
        private LinkLabel linkLabelQuarter;
        private LinkLabel linkLabelYear;
        private ComboBox comboBoxGroup;
        private ComboBox comboBoxUserId;
        private ComboBox comboBoxWeixin;
        private ComboBox comboBoxUserLevel;
        private ComboBox comboBoxPropertyId;
        private ComboBox comboBoxChildProperty;
        private ComboBox comboBoxStatus;
        private ComboBox comboBoxCustomerSource;
        private ComboBox comboBoxChildSource;
        private ComboBox comboBoxPlatformId;
        private ComboBox comboBoxVIP;
        private ComboBox comboBoxJoinVersion;
        private ComboBox comboBoxCustomerTalkback;
        private ComboBox comboBoxRcontactType;
        private ComboBox comboBoxProvince;
        private ComboBox comboBoxCity;
        private TextBox textBox_stock;
        private TextBox textBoxProduct;
        private TextBox textBoxNoContactDays;
        private ComboBox comboBoxSortRule;
        private CheckBox checkBoxStat;
        private Button searchButton;

        private ToolStripLabel toolTotalCount;
        private ToolStripLabel toolTotalPage;
        private ToolStripButton toolPrev;
        private ToolStripButton toolNext;
        private ToolStripButton toolEnd;
        private ToolStripTextBox toolStripTextBox_page;
        private ToolStripButton toolStripLabel_go;
        private ToolStripTextBox toolStripTextBoxNumberPerPage;

        private ToolStripButton toolNew;
        private ToolStripButton toolStripButtonDetail;
        private ToolStripButton toolRefresh;
        private ToolStripButton toolStripDail;
        private ToolStripButton toolStripLabelSendSms;
        private ToolStripButton toolAlert;
        private ToolStripButton toolShare;
        private ToolStripButton toolStripButtonBatCustomerTalkback;
        private ToolStripButton toolThrowToTrash;
        private ToolStripDropDownButton toolStripDropDownButtonAccount;
        private ToolStripMenuItem ToolStripMenuItemApplySimAccount;
        private ToolStripMenuItem ToolStripMenuItemSimAccount;
        private ToolStripMenuItem ToolStripMenuItemApplyRealAccount;
        private ToolStripMenuItem ToolStripMenuItemRealAccount;
        private ToolStripMenuItem ToolStripMenuItemCollectionMoney;
        private ToolStripMenuItem ToolStripMenuItemContractEms;
        private ToolStripMenuItem ToolStripMenuItemAlreadyContractEms;
        private ToolStripMenuItem ToolStripMenuItem1Deal;
        private ToolStripMenuItem ToolStripMenuItemToVip;
        private ToolStripMenuItem ToolStripMenuItemCancel;
        private ToolStripMenuItem ToolStripMenuItemRestore;
        private ToolStripDropDownButton toolStripDropDownButtonClear;
        private ToolStripMenuItem toolDeleteCustomerTalk;
        private ToolStripMenuItem toolStripDeleteCallTelphone;
        private ToolStripMenuItem toolStripDeleteNotes;
        private ToolStripDropDownButton toolStripDropDownButtonImport;
        private ToolStripMenuItem toolImport;
        private ToolStripMenuItem toolStripMenuItemImportFast;
        private ToolStripMenuItem toolEncImport;
        private ToolStripDropDownButton toolStripDropDownButtonExport;
        private ToolStripMenuItem toolExport;
        private ToolStripMenuItem toolEncExport;
        private ToolStripMenuItem toolStripMenuItemEncryptOut;

        private ToolStripMenuItem DetailToolStripMenuItem;
        private ToolStripMenuItem ModifyToolStripMenuItem;
        private ToolStripMenuItem DeleteToolStripMenuItem;
        private ToolStripMenuItem ToolBatDelete;
        private ToolStripMenuItem ToolStripMenuReAlloc;
        private ToolStripMenuItem ToolStripMenuItemPrpoertyChange;
        private ToolStripMenuItem toolStripMenuItemModifyResource;
        private ToolStripMenuItem ToolStripMenuItemThrowToShare;
        private ToolStripMenuItem toolStripMenuItemToTrash;
        private ToolStripMenuItem ToolStripMenuItem_history;
        private ToolStripMenuItem ToolStripMenuItemApplyDirectBroadcast;
        private ToolStripMenuItem ToolStripMenuItemDirectBroadcast;

        public CustomerListForm()
        {
            ps = Config.CUSTOMER_NUMBER_PER_PAGE;
            p = 0;
            total_page = 0;
            db = new CustomerDB();
            cache = CommonDataCache.getInstance();
            InitializeComponent();
            this.toolStripTextBoxNumberPerPage.Text = ps.ToString();

            //部门树和有部门限制时可以选择的部门
            cache.getGroupList(map, mCanSelectGroupIdList);
            setSearchBox();

            if (cache.hasPrivi(2331))//可以查看30天内登记客户的电话
            {
                has_view_neay_30_days_tele = true;
            }
            if (cache.hasPrivi(780))//查看地址员有权限查看所有地址的权限
            {
                has_priv_view_addr = true;
            }
            search();
        }

        /// <summary>
        /// 部门下拉框：按层级缩进加入部门及其下级部门
        /// </summary>
        private void add_combobox_item(UserGroupInfo info, int level_id)
        {
            UserGroupInfo item = new UserGroupInfo();
            item.group_id = info.group_id;
            item.parent_id = info.parent_id;
            item.group_name = (level_id > 0 ? new string(' ', level_id) + "∟" : "") + info.group_name;
            group_list.Add(item);
            if (map.ContainsKey(info.group_id))
            {
                foreach (UserGroupInfo sub in (List<UserGroupInfo>)map[info.group_id])
                {
                    add_combobox_item(sub, level_id + 1);
                }
            }
        }

        /// <summary>
        /// 全部下级部门
        /// </summary>
        private void getChildGroupList(int group_id, List<int> group_id_list)
        {
            cache.getAllChildGroupList(group_id, group_id_list);
        }

        private ComboBox newCombo(string name, int x, int y, int width)
        {
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.FormattingEnabled = true;
            combo.Location = new Point(x, y);
            combo.Name = name;
            combo.Size = new Size(width, 20);
            panel1.Controls.Add(combo);
            return combo;
        }

        private TextBox newText(string name, int x, int y, int width)
        {
            TextBox text = new TextBox();
            text.BorderStyle = BorderStyle.FixedSingle;
            text.Location = new Point(x, y);
            text.Name = name;
            text.Size = new Size(width, 21);
            text.WordWrap = false;
            panel1.Controls.Add(text);
            return text;
        }

        private void newLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(x, y + 4);
            label.Text = text;
            panel1.Controls.Add(label);
        }

        private LinkLabel newLink(string name, string text, int x, int y, LinkLabelLinkClickedEventHandler handler)
        {
            LinkLabel link = new LinkLabel();
            link.AutoSize = true;
            link.Location = new Point(x, y + 4);
            link.Name = name;
            link.Text = text;
            link.LinkClicked += handler;
            panel1.Controls.Add(link);
            return link;
        }

        private DateTimePicker newDate(string name, int x, int y)
        {
            DateTimePicker date = new DateTimePicker();
            date.CustomFormat = "yyyy-MM-dd";
            date.Format = DateTimePickerFormat.Custom;
            date.Location = new Point(x, y);
            date.Name = name;
            date.Size = new Size(95, 21);
            panel1.Controls.Add(date);
            return date;
        }

        private ToolStripButton newButton(string name, string text, EventHandler handler)
        {
            ToolStripButton button = new ToolStripButton();
            button.DisplayStyle = ToolStripItemDisplayStyle.Text;
            button.Name = name;
            button.Text = text;
            if (handler != null)
                button.Click += handler;
            return button;
        }

        private ToolStripMenuItem newItem(string name, string text, EventHandler handler)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Name = name;
            item.Text = text;
            item.Click += handler;
            return item;
        }

        private ToolStripDropDownButton newDropDown(string name, string text, params ToolStripItem[] items)
        {
            ToolStripDropDownButton button = new ToolStripDropDownButton();
            button.DisplayStyle = ToolStripItemDisplayStyle.Text;
            button.Name = name;
            button.Text = text;
            button.DropDownItems.AddRange(items);
            return button;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel1 = new Panel();
            this.panel4 = new Panel();
            this.dataGridView_Customer = new DataGridView();
            this.contextMenuStrip_Customer = new ContextMenuStrip(this.components);
            this.toolStrip1 = new ToolStrip();
            this.toolStrip2 = new ToolStrip();
            this.toolTip1 = new ToolTip(this.components);
            ((ISupportInitialize)(this.dataGridView_Customer)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.contextMenuStrip_Customer.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1：搜索条件
            // 
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1240, 96);
            this.panel1.TabIndex = 1;
            // 第一行：关键字、电话、资金量、日期
            this.comboBox_key = newCombo("comboBox_key", 8, 6, 80);
            this.searchBox = newText("searchBox", 92, 6, 110);
            this.searchBox.KeyDown += new KeyEventHandler(this.searchBox_KeyDown);
            this.toolTip1.SetToolTip(this.searchBox, "姓名/电话/编号");
            newLabel("电话：", 208, 6);
            this.textBoxTelephone = newText("textBoxTelephone", 248, 6, 100);
            this.textBoxTelephone.KeyDown += new KeyEventHandler(this.textBoxTelephone_KeyDown);
            newLabel("资金量：", 354, 6);
            this.textBoxBeginMoney = newText("textBoxBeginMoney", 406, 6, 60);
            this.textBoxBeginMoney.KeyDown += new KeyEventHandler(this.textBoxMoney_KeyDown);
            newLabel("-", 468, 6);
            this.textBoxEndMoney = newText("textBoxEndMoney", 480, 6, 60);
            this.textBoxEndMoney.KeyDown += new KeyEventHandler(this.textBoxMoney_KeyDown);
            this.comboBoxSearchType = newCombo("comboBoxSearchType", 548, 6, 80);
            newLabel("时间：", 632, 6);
            this.dateTimeBegin = newDate("dateTimeBegin", 672, 6);
            newLabel("到", 770, 6);
            this.dateTimeEnd = newDate("dateTimeEnd", 790, 6);
            this.linkLabelWeek = newLink("linkLabelWeek", "本周", 892, 6, new LinkLabelLinkClickedEventHandler(this.linkLabelWeek_LinkClicked));
            this.linkLabelMonth = newLink("linkLabelMonth", "本月", 928, 6, new LinkLabelLinkClickedEventHandler(this.linkLabelMonth_LinkClicked));
            this.linkLabelQuarter = newLink("linkLabelQuarter", "本季", 964, 6, new LinkLabelLinkClickedEventHandler(this.linkLabelQuarter_LinkClicked));
            this.linkLabelYear = newLink("linkLabelYear", "本年", 1000, 6, new LinkLabelLinkClickedEventHandler(this.linkLabelYear_LinkClicked));
            // 第二行：部门、归属人、分类、状态、来源、平台
            this.comboBoxGroup = newCombo("comboBoxGroup", 8, 36, 110);
            this.comboBoxGroup.SelectedIndexChanged += new EventHandler(this.comboBoxGroup_SelectedIndexChanged);
            this.comboBoxUserId = newCombo("comboBoxUserId", 122, 36, 90);
            this.comboBoxUserId.SelectedIndexChanged += new EventHandler(this.comboBoxUserId_SelectedIndexChanged);
            this.comboBoxWeixin = newCombo("comboBoxWeixin", 216, 36, 90);
            this.comboBoxUserLevel = newCombo("comboBoxUserLevel", 310, 36, 80);
            this.comboBoxPropertyId = newCombo("comboBoxPropertyId", 394, 36, 100);
            this.comboBoxChildProperty = newCombo("comboBoxChildProperty", 498, 36, 90);
            this.comboBoxStatus = newCombo("comboBoxStatus", 592, 36, 90);
            this.comboBoxCustomerSource = newCombo("comboBoxCustomerSource", 686, 36, 90);
            this.comboBoxChildSource = newCombo("comboBoxChildSource", 780, 36, 90);
            this.comboBoxPlatformId = newCombo("comboBoxPlatformId", 874, 36, 80);
            this.comboBoxVIP = newCombo("comboBoxVIP", 958, 36, 90);
            this.comboBoxJoinVersion = newCombo("comboBoxJoinVersion", 1052, 36, 90);
            // 第三行：特殊条件、客户类型、地区、股票、实户帐号、未跟进天数、排序
            this.comboBoxCustomerTalkback = newCombo("comboBoxCustomerTalkback", 8, 66, 90);
            this.comboBoxRcontactType = newCombo("comboBoxRcontactType", 102, 66, 90);
            this.comboBoxProvince = newCombo("comboBoxProvince", 196, 66, 80);
            this.comboBoxProvince.SelectedIndexChanged += new EventHandler(this.comboBoxProvince_SelectedIndexChanged);
            this.comboBoxCity = newCombo("comboBoxCity", 280, 66, 80);
            newLabel("股票：", 366, 66);
            this.textBox_stock = newText("textBox_stock", 406, 66, 70);
            newLabel("实户帐号：", 482, 66);
            this.textBoxProduct = newText("textBoxProduct", 546, 66, 80);
            newLabel("未跟进：", 632, 66);
            this.textBoxNoContactDays = newText("textBoxNoContactDays", 684, 66, 40);
            this.textBoxNoContactDays.MaxLength = 3;
            this.textBoxNoContactDays.Text = "0";
            newLabel("天", 726, 66);
            this.comboBoxSortRule = newCombo("comboBoxSortRule", 748, 66, 110);
            this.checkBoxStat = new CheckBox();
            this.checkBoxStat.AutoSize = true;
            this.checkBoxStat.Checked = true;
            this.checkBoxStat.Location = new Point(866, 69);
            this.checkBoxStat.Name = "checkBoxStat";
            this.checkBoxStat.Text = "统计总数";
            this.panel1.Controls.Add(this.checkBoxStat);
            this.searchButton = new Button();
            this.searchButton.BackColor = Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = FlatStyle.Popup;
            this.searchButton.ForeColor = Color.White;
            this.searchButton.Location = new Point(952, 65);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new Size(75, 23);
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new EventHandler(this.searchButton_Click);
            this.panel1.Controls.Add(this.searchButton);
            // 
            // contextMenuStrip_Customer
            // 
            this.DetailToolStripMenuItem = newItem("DetailToolStripMenuItem", "客户详情", new EventHandler(this.DetailToolStripMenuItem_Click));
            this.ModifyToolStripMenuItem = newItem("ModifyToolStripMenuItem", "修改", new EventHandler(this.ModifyToolStripMenuItem_Click));
            this.DeleteToolStripMenuItem = newItem("DeleteToolStripMenuItem", "删除", new EventHandler(this.DeleteToolStripMenuItem_Click));
            this.ToolBatDelete = newItem("ToolBatDelete", "批量删除", new EventHandler(this.ToolBatDelete_Click));
            this.ToolStripMenuReAlloc = newItem("ToolStripMenuReAlloc", "重新分配", new EventHandler(this.ToolStripMenuReAlloc_Click));
            this.ToolStripMenuItemPrpoertyChange = newItem("ToolStripMenuItemPrpoertyChange", Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE + "修改", new EventHandler(this.ToolStripMenuItemPrpoertyChange_Click));
            this.toolStripMenuItemModifyResource = newItem("toolStripMenuItemModifyResource", "客户来源修改", new EventHandler(this.toolStripMenuItemModifyResource_Click));
            this.ToolStripMenuItemThrowToShare = newItem("ToolStripMenuItemThrowToShare", "扔入共享池", new EventHandler(this.ToolStripMenuItemThrowToShare_Click));
            this.toolStripMenuItemToTrash = newItem("toolStripMenuItemToTrash", "扔入无效资源池", new EventHandler(this.toolStripMenuItemToTrash_Click));
            this.ToolStripMenuItem_history = newItem("ToolStripMenuItem_history", "微信聊天记录", new EventHandler(this.ToolStripMenuItem_history_Click));
            this.ToolStripMenuItemApplyDirectBroadcast = newItem("ToolStripMenuItemApplyDirectBroadcast", "申请开通直播室", new EventHandler(this.ToolStripMenuItemApplyDirectBroadcast_Click));
            this.ToolStripMenuItemDirectBroadcast = newItem("ToolStripMenuItemDirectBroadcast", "开通直播室", new EventHandler(this.ToolStripMenuItemDirectBroadcast_Click));
            this.contextMenuStrip_Customer.Items.AddRange(new ToolStripItem[] {
            this.DetailToolStripMenuItem,
            this.ModifyToolStripMenuItem,
            this.DeleteToolStripMenuItem,
            this.ToolBatDelete,
            this.ToolStripMenuReAlloc,
            this.ToolStripMenuItemPrpoertyChange,
            this.toolStripMenuItemModifyResource,
            this.ToolStripMenuItemThrowToShare,
            this.toolStripMenuItemToTrash,
            this.ToolStripMenuItem_history,
            this.ToolStripMenuItemApplyDirectBroadcast,
            this.ToolStripMenuItemDirectBroadcast});
            this.contextMenuStrip_Customer.Name = "contextMenuStrip_Customer";
            // 
            // toolStrip2：操作
            // 
            this.toolNew = newButton("toolNew", "新建", new EventHandler(this.toolNew_Click));
            this.toolStripButtonDetail = newButton("toolStripButtonDetail", "详情", new EventHandler(this.DetailToolStripMenuItem_Click));
            this.toolRefresh = newButton("toolRefresh", "刷新", new EventHandler(this.toolRefresh_Click));
            this.toolStripDail = newButton("toolStripDail", "拨号", new EventHandler(this.toolStripDail_Click));
            this.toolStripLabelSendSms = newButton("toolStripLabelSendSms", "发短信", new EventHandler(this.toolStripLabelSendSms_Click));
            this.toolAlert = newButton("toolAlert", "提醒", new EventHandler(this.toolAlert_Click));
            this.toolShare = newButton("toolShare", "共享", new EventHandler(this.toolShare_Click));
            this.toolStripButtonBatCustomerTalkback = newButton("toolStripButtonBatCustomerTalkback", "批量" + Config.TALKBACK_DISPLAY_DEFINE, new EventHandler(this.toolStripButtonBatCustomerTalkback_Click));
            this.toolThrowToTrash = newButton("toolThrowToTrash", "扔入无效池", new EventHandler(this.toolThrowToTrash_Click));
            this.ToolStripMenuItemApplySimAccount = newItem("ToolStripMenuItemApplySimAccount", "申请开模拟户", new EventHandler(this.ToolStripMenuItemApplySimAccount_Click));
            this.ToolStripMenuItemSimAccount = newItem("ToolStripMenuItemSimAccount", "开模拟户", new EventHandler(this.ToolStripMenuItemSimAccount_Click));
            this.ToolStripMenuItemApplyRealAccount = newItem("ToolStripMenuItemApplyRealAccount", "申请开实户/预约开户", new EventHandler(this.ToolStripMenuItemApplyRealAccount_Click));
            this.ToolStripMenuItemRealAccount = newItem("ToolStripMenuItemRealAccount", "开实户", new EventHandler(this.ToolStripMenuItemRealAccount_Click));
            this.ToolStripMenuItemCollectionMoney = newItem("ToolStripMenuItemCollectionMoney", "首次入金/已入金", new EventHandler(this.MenuItemCollectionMoney_Click));
            this.ToolStripMenuItemContractEms = newItem("ToolStripMenuItemContractEms", "申请邮寄合同", new EventHandler(this.ToolStripMenuItemContractEms_Click));
            this.ToolStripMenuItemAlreadyContractEms = newItem("ToolStripMenuItemAlreadyContractEms", "已邮寄合同", new EventHandler(this.ToolStripMenuItemAlreadyContractEms_Click));
            this.ToolStripMenuItem1Deal = newItem("ToolStripMenuItem1Deal", "成交/激活/已签约", new EventHandler(this.ToolStripMenuItem1Deal_Click));
            this.ToolStripMenuItemToVip = newItem("ToolStripMenuItemToVip", "转VIP", new EventHandler(this.ToolStripMenuItemToVip_Click));
            this.ToolStripMenuItemCancel = newItem("ToolStripMenuItemCancel", "销户", new EventHandler(this.ToolStripMenuItemCancel_Click));
            this.ToolStripMenuItemRestore = newItem("ToolStripMenuItemRestore", "恢复", new EventHandler(this.ToolStripMenuItemRestore_Click));
            this.toolStripDropDownButtonAccount = newDropDown("toolStripDropDownButtonAccount", "开户操作",
                this.ToolStripMenuItemApplySimAccount, this.ToolStripMenuItemSimAccount, this.ToolStripMenuItemApplyRealAccount,
                this.ToolStripMenuItemRealAccount, this.ToolStripMenuItemCollectionMoney, this.ToolStripMenuItemContractEms,
                this.ToolStripMenuItemAlreadyContractEms, this.ToolStripMenuItem1Deal, this.ToolStripMenuItemToVip,
                this.ToolStripMenuItemCancel, this.ToolStripMenuItemRestore);
            this.toolDeleteCustomerTalk = newItem("toolDeleteCustomerTalk", "删除" + Config.TALKBACK_DISPLAY_DEFINE + "记录", new EventHandler(this.toolDeleteCustomerTalk_Click));
            this.toolStripDeleteCallTelphone = newItem("toolStripDeleteCallTelphone", "删除录音记录", new EventHandler(this.toolStripDeleteCallTelphone_Click));
            this.toolStripDeleteNotes = newItem("toolStripDeleteNotes", "清空备注", new EventHandler(this.toolStripDeleteNotes_Click));
            this.toolStripDropDownButtonClear = newDropDown("toolStripDropDownButtonClear", "清除",
                this.toolDeleteCustomerTalk, this.toolStripDeleteCallTelphone, this.toolStripDeleteNotes);
            this.toolImport = newItem("toolImport", "导入", new EventHandler(this.toolImport_Click));
            this.toolStripMenuItemImportFast = newItem("toolStripMenuItemImportFast", "快速导入", new EventHandler(this.toolStripMenuItemImportFast_Click));
            this.toolEncImport = newItem("toolEncImport", "导入加密文件", new EventHandler(this.toolEncImport_Click));
            this.toolStripDropDownButtonImport = newDropDown("toolStripDropDownButtonImport", "导入",
                this.toolImport, this.toolStripMenuItemImportFast, this.toolEncImport);
            this.toolExport = newItem("toolExport", "导出", new EventHandler(this.toolExport_Click));
            this.toolEncExport = newItem("toolEncExport", "导出加密文件", new EventHandler(this.toolEncExport_Click));
            this.toolStripMenuItemEncryptOut = newItem("toolStripMenuItemEncryptOut", "同步资料加密", new EventHandler(this.toolStripMenuItemEncryptOut_Click));
            this.toolStripDropDownButtonExport = newDropDown("toolStripDropDownButtonExport", "导出",
                this.toolExport, this.toolEncExport, this.toolStripMenuItemEncryptOut);
            this.toolStrip2.BackColor = Color.White;
            this.toolStrip2.Dock = DockStyle.Top;
            this.toolStrip2.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new ToolStripItem[] {
            this.toolNew,
            this.toolStripButtonDetail,
            this.toolRefresh,
            new ToolStripSeparator(),
            this.toolStripDail,
            this.toolStripLabelSendSms,
            this.toolAlert,
            this.toolShare,
            this.toolStripButtonBatCustomerTalkback,
            this.toolThrowToTrash,
            this.toolStripDropDownButtonAccount,
            this.toolStripDropDownButtonClear,
            new ToolStripSeparator(),
            this.toolStripDropDownButtonImport,
            this.toolStripDropDownButtonExport});
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RenderMode = ToolStripRenderMode.Professional;
            this.toolStrip2.TabIndex = 0;
            // 
            // toolStrip1：合计与翻页
            // 
            this.toolTotalCount = new ToolStripLabel();
            this.toolTotalCount.Name = "toolTotalCount";
            this.toolTotalPage = new ToolStripLabel();
            this.toolTotalPage.Name = "toolTotalPage";
            this.toolPrev = newButton("toolPrev", "上页", new EventHandler(this.toolPrev_Click));
            this.toolNext = newButton("toolNext", "下页", new EventHandler(this.toolNext_Click));
            this.toolEnd = newButton("toolEnd", "末页", new EventHandler(this.toolEnd_Click));
            this.toolStripTextBox_page = new ToolStripTextBox();
            this.toolStripTextBox_page.BorderStyle = BorderStyle.FixedSingle;
            this.toolStripTextBox_page.Name = "toolStripTextBox_page";
            this.toolStripTextBox_page.Size = new Size(30, 25);
            this.toolStripTextBox_page.KeyDown += new KeyEventHandler(this.toolStripTextBox_page_KeyDown);
            this.toolStripLabel_go = newButton("toolStripLabel_go", "GO", new EventHandler(this.toolStripLabel_go_Click));
            this.toolStripTextBoxNumberPerPage = new ToolStripTextBox();
            this.toolStripTextBoxNumberPerPage.BorderStyle = BorderStyle.FixedSingle;
            this.toolStripTextBoxNumberPerPage.MaxLength = 4;
            this.toolStripTextBoxNumberPerPage.Name = "toolStripTextBoxNumberPerPage";
            this.toolStripTextBoxNumberPerPage.Size = new Size(42, 25);
            this.toolStripTextBoxNumberPerPage.TextChanged += new EventHandler(this.toolStripTextBoxNumberPerPage_TextChanged);
            this.toolStrip1.BackColor = Color.White;
            this.toolStrip1.Dock = DockStyle.Bottom;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolTotalCount,
            new ToolStripSeparator(),
            this.toolTotalPage,
            new ToolStripSeparator(),
            this.toolPrev,
            this.toolNext,
            this.toolEnd,
            new ToolStripSeparator(),
            new ToolStripLabel("第"),
            this.toolStripTextBox_page,
            new ToolStripLabel("页"),
            this.toolStripLabel_go,
            new ToolStripSeparator(),
            this.toolStripTextBoxNumberPerPage,
            new ToolStripLabel("条/页")});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.toolStrip1.TabIndex = 3;
            // 
            // dataGridView_Customer
            // 
            this.dataGridView_Customer.AllowUserToAddRows = false;
            this.dataGridView_Customer.BackgroundColor = Color.FromArgb(239, 239, 242);
            this.dataGridView_Customer.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.dataGridView_Customer.ColumnHeadersHeight = 27;
            this.dataGridView_Customer.ContextMenuStrip = this.contextMenuStrip_Customer;
            this.dataGridView_Customer.Dock = DockStyle.Fill;
            this.dataGridView_Customer.Name = "dataGridView_Customer";
            this.dataGridView_Customer.ReadOnly = true;
            this.dataGridView_Customer.RowHeadersWidth = 36;
            this.dataGridView_Customer.RowTemplate.Height = 23;
            this.dataGridView_Customer.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Customer.TabIndex = 2;
            this.dataGridView_Customer.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView_Customer_CellContentClick);
            this.dataGridView_Customer.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dataGridView_Customer_CellMouseDown);
            this.dataGridView_Customer.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dataGridView_Customer_DataBindingComplete);
            this.dataGridView_Customer.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGridView_Customer_RowPostPaint);
            this.dataGridView_Customer.DoubleClick += new EventHandler(this.DetailToolStripMenuItem_Click);
            this.panel4.Controls.Add(this.dataGridView_Customer);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Name = "panel4";
            this.panel4.TabIndex = 2;
            // 
            // CustomerListForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.ClientSize = new Size(1240, 560);
            this.ControlBox = false;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "CustomerListForm";
            this.Text = "全部客户";
            ((ISupportInitialize)(this.dataGridView_Customer)).EndInit();
            this.contextMenuStrip_Customer.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
