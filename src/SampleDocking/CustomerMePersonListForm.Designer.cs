namespace SampleDocking
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using BorderStyle = System.Windows.Forms.BorderStyle;

    public partial class CustomerMePersonListForm
    {
        private void InitializeComponent()
        {
            this.components = new Container();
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
            this.searchBox = new TextBox();
            this.panel1 = new Panel();
            this.comboBoxChildSource = new ComboBox();
            this.dateTimeBegin = new DateTimePicker();
            this.comboBoxChildProperty = new ComboBox();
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
            this.ToolStripMenuItemApplyDirectBroadcast = new ToolStripMenuItem();
            this.ToolStripMenuItemDirectBroadcast = new ToolStripMenuItem();
            this.menuApplyDirectBroadcast = new ToolStripMenuItem();
            this.menuDirectBroadcast = new ToolStripMenuItem();
            this.toolStripMenuItemAddWeixin = new ToolStripMenuItem();
            this.toolStripMenuItemAllocByLevel = new ToolStripMenuItem();
            this.ToolStripMenuItem_history = new ToolStripMenuItem();
            this.ToolStripMenuItemWxOne = new ToolStripMenuItem();
            this.contextMenuStripWeixin = new ContextMenuStrip(this.components);
            this.toolAddWeixin = new ToolStripButton();
            this.comboBox_key = new ComboBox();
            this.comboBoxSearchType = new ComboBox();
            this.comboBoxCustomerTalkback = new ComboBox();
            this.comboBoxVIP = new ComboBox();
            this.comboBoxRcontactType = new ComboBox();
            this.label10 = new Label();
            this.textBoxBeginMoney = new TextBox();
            this.label11 = new Label();
            this.textBoxEndMoney = new TextBox();
            this.linkLabelMethod = new LinkLabel();
            ((ISupportInitialize)(this.dataGridView_Customer)).BeginInit();
            this.contextMenuStrip_Customer.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxPaste)).BeginInit();
            this.panel4.SuspendLayout();
            this.contextMenuStripWeixin.SuspendLayout();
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
            this.toolStripMenuItemAllocByLevel,
            this.ToolStripMenuItemPrpoertyChange,
            this.ToolStripMenuItemDailNumber,
            this.ToolStripMenuItemSendSms,
            this.ToolStripMenuItemSetAlert,
            this.ToolStripMenuItemShare,
            this.toolStripMenuItemAddPrepartList,
            this.toolStripMenuItemAddWeixin,
            this.ToolStripMenuItem_history,
            this.ToolStripMenuItemImport,
            this.ToolStripMenuItemExport});
            this.contextMenuStrip_Customer.Name = "contextMenuStrip_Customer";
            this.contextMenuStrip_Customer.Size = new Size(161, 488);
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
            this.MenuItemRestore,
            this.menuApplyDirectBroadcast,
            this.menuDirectBroadcast});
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
            this.ToolStripMenuToShare.Click += new EventHandler(this.toolStripToShare_Click);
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
            this.toolAddWeixin,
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
            this.ToolStripMenuItemRestore,
            this.ToolStripMenuItemApplyDirectBroadcast,
            this.ToolStripMenuItemDirectBroadcast});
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
            this.toolShare.Name = "toolShare";
            this.toolShare.Size = new Size(36, 22);
            this.toolShare.Text = "共享";
            this.toolShare.Click += new EventHandler(this.toolShare_Click);
            // 
            // toolImport
            // 
            this.toolImport.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolImport.Name = "toolImport";
            this.toolImport.Size = new Size(36, 22);
            this.toolImport.Text = "导入";
            this.toolImport.Click += new EventHandler(this.toolImport_Click);
            // 
            // toolExport
            // 
            this.toolExport.DisplayStyle = ToolStripItemDisplayStyle.Text;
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
            // searchBox
            // 
            this.searchBox.BorderStyle = BorderStyle.FixedSingle;
            this.searchBox.Location = new Point(84, 14);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new Size(118, 21);
            this.searchBox.TabIndex = 1;
            this.searchBox.WordWrap = false;
            this.searchBox.KeyDown += new KeyEventHandler(this.searchBox_KeyDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.comboBox_key);
            this.panel1.Controls.Add(this.comboBoxSearchType);
            this.panel1.Controls.Add(this.comboBoxCustomerTalkback);
            this.panel1.Controls.Add(this.comboBoxVIP);
            this.panel1.Controls.Add(this.comboBoxRcontactType);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.textBoxBeginMoney);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.textBoxEndMoney);
            this.panel1.Controls.Add(this.linkLabelMethod);
            this.panel1.Controls.Add(this.comboBoxChildSource);
            this.panel1.Controls.Add(this.dateTimeBegin);
            this.panel1.Controls.Add(this.comboBoxChildProperty);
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
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1036, 105);
            this.panel1.TabIndex = 3;
            // 
            // comboBoxChildSource
            // 
            this.comboBoxChildSource.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxChildSource.FormattingEnabled = true;
            this.comboBoxChildSource.Location = new Point(448, 44);
            this.comboBoxChildSource.Name = "comboBoxChildSource";
            this.comboBoxChildSource.Size = new Size(85, 20);
            this.comboBoxChildSource.TabIndex = 14;
            // 
            // dateTimeBegin
            // 
            this.dateTimeBegin.CustomFormat = "yyyy-MM-dd";
            this.dateTimeBegin.Format = DateTimePickerFormat.Custom;
            this.dateTimeBegin.Location = new Point(302, 14);
            this.dateTimeBegin.Name = "dateTimeBegin";
            this.dateTimeBegin.Size = new Size(92, 21);
            this.dateTimeBegin.TabIndex = 3;
            // 
            // comboBoxChildProperty
            // 
            this.comboBoxChildProperty.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxChildProperty.FormattingEnabled = true;
            this.comboBoxChildProperty.Location = new Point(608, 14);
            this.comboBoxChildProperty.Name = "comboBoxChildProperty";
            this.comboBoxChildProperty.Size = new Size(88, 20);
            this.comboBoxChildProperty.TabIndex = 6;
            // 
            // comboBoxPlatformId
            // 
            this.comboBoxPlatformId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxPlatformId.FormattingEnabled = true;
            this.comboBoxPlatformId.Location = new Point(538, 44);
            this.comboBoxPlatformId.Name = "comboBoxPlatformId";
            this.comboBoxPlatformId.Size = new Size(90, 20);
            this.comboBoxPlatformId.TabIndex = 15;
            // 
            // comboBoxStatus
            // 
            this.comboBoxStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxStatus.FormattingEnabled = true;
            this.comboBoxStatus.Location = new Point(268, 44);
            this.comboBoxStatus.Name = "comboBoxStatus";
            this.comboBoxStatus.Size = new Size(85, 20);
            this.comboBoxStatus.TabIndex = 11;
            // 
            // comboBoxSortRule
            // 
            this.comboBoxSortRule.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSortRule.FormattingEnabled = true;
            this.comboBoxSortRule.Location = new Point(632, 44);
            this.comboBoxSortRule.Name = "comboBoxSortRule";
            this.comboBoxSortRule.Size = new Size(110, 20);
            this.comboBoxSortRule.TabIndex = 8;
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.CustomFormat = "yyyy-MM-dd";
            this.dateTimeEnd.Format = DateTimePickerFormat.Custom;
            this.dateTimeEnd.Location = new Point(418, 14);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new Size(92, 21);
            this.dateTimeEnd.TabIndex = 4;
            // 
            // comboBoxCustomerSource
            // 
            this.comboBoxCustomerSource.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCustomerSource.FormattingEnabled = true;
            this.comboBoxCustomerSource.Location = new Point(358, 44);
            this.comboBoxCustomerSource.Name = "comboBoxCustomerSource";
            this.comboBoxCustomerSource.Size = new Size(85, 20);
            this.comboBoxCustomerSource.TabIndex = 7;
            // 
            // textBoxNoContactDays
            // 
            this.textBoxNoContactDays.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxNoContactDays.Location = new Point(220, 74);
            this.textBoxNoContactDays.MaxLength = 3;
            this.textBoxNoContactDays.Name = "textBoxNoContactDays";
            this.textBoxNoContactDays.Size = new Size(36, 21);
            this.textBoxNoContactDays.TabIndex = 13;
            this.textBoxNoContactDays.Text = "0";
            this.textBoxNoContactDays.WordWrap = false;
            this.textBoxNoContactDays.KeyDown += new KeyEventHandler(this.searchBox_KeyDown);
            // 
            // comboBoxProvince
            // 
            this.comboBoxProvince.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxProvince.FormattingEnabled = true;
            this.comboBoxProvince.Location = new Point(48, 44);
            this.comboBoxProvince.Name = "comboBoxProvince";
            this.comboBoxProvince.Size = new Size(75, 20);
            this.comboBoxProvince.TabIndex = 9;
            this.comboBoxProvince.SelectedIndexChanged += new EventHandler(this.comboBoxProvince_SelectedIndexChanged);
            // 
            // textBoxProduct
            // 
            this.textBoxProduct.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxProduct.Location = new Point(72, 74);
            this.textBoxProduct.Name = "textBoxProduct";
            this.textBoxProduct.Size = new Size(90, 21);
            this.textBoxProduct.TabIndex = 12;
            this.textBoxProduct.WordWrap = false;
            this.textBoxProduct.KeyDown += new KeyEventHandler(this.searchBox_KeyDown);
            // 
            // comboBoxCity
            // 
            this.comboBoxCity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCity.FormattingEnabled = true;
            this.comboBoxCity.Location = new Point(126, 44);
            this.comboBoxCity.Name = "comboBoxCity";
            this.comboBoxCity.Size = new Size(75, 20);
            this.comboBoxCity.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(206, 48);
            this.label6.Name = "label6";
            this.label6.Size = new Size(65, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "状态/来源：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(258, 78);
            this.label8.Name = "label8";
            this.label8.Size = new Size(17, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "天";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(168, 78);
            this.label7.Name = "label7";
            this.label7.Size = new Size(53, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "未跟进：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(10, 48);
            this.label4.Name = "label4";
            this.label4.Size = new Size(41, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "地区：";
            // 
            // pictureBoxPaste
            // 
            this.pictureBoxPaste.Cursor = Cursors.Hand;
            this.pictureBoxPaste.Image = com.solvetec.crm.Properties.Resources._16_paste;
            this.pictureBoxPaste.Location = new Point(206, 17);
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
            this.comboBoxPropertyId.Location = new Point(514, 14);
            this.comboBoxPropertyId.Name = "comboBoxPropertyId";
            this.comboBoxPropertyId.Size = new Size(90, 20);
            this.comboBoxPropertyId.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(10, 78);
            this.label5.Name = "label5";
            this.label5.Size = new Size(65, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "实户帐号：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(398, 18);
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
            this.searchButton.Location = new Point(762, 12);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new Size(75, 23);
            this.searchButton.TabIndex = 16;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new EventHandler(this.searchButton_Click);
            // 
            // menuApplyDirectBroadcast
            // 
            this.menuApplyDirectBroadcast.Name = "menuApplyDirectBroadcast";
            this.menuApplyDirectBroadcast.Size = new Size(189, 22);
            this.menuApplyDirectBroadcast.Text = "申请开通直播室";
            this.menuApplyDirectBroadcast.Click += new EventHandler(this.ToolStripMenuItemApplyDirectBroadcast_Click);
            // 
            // menuDirectBroadcast
            // 
            this.menuDirectBroadcast.Name = "menuDirectBroadcast";
            this.menuDirectBroadcast.Size = new Size(189, 22);
            this.menuDirectBroadcast.Text = "开通直播室";
            this.menuDirectBroadcast.Click += new EventHandler(this.ToolStripMenuItemDirectBroadcast_Click);
            // 
            // ToolStripMenuItemApplyDirectBroadcast
            // 
            this.ToolStripMenuItemApplyDirectBroadcast.Name = "ToolStripMenuItemApplyDirectBroadcast";
            this.ToolStripMenuItemApplyDirectBroadcast.Size = new Size(189, 22);
            this.ToolStripMenuItemApplyDirectBroadcast.Text = "申请开通直播室";
            this.ToolStripMenuItemApplyDirectBroadcast.Click += new EventHandler(this.ToolStripMenuItemApplyDirectBroadcast_Click);
            // 
            // ToolStripMenuItemDirectBroadcast
            // 
            this.ToolStripMenuItemDirectBroadcast.Name = "ToolStripMenuItemDirectBroadcast";
            this.ToolStripMenuItemDirectBroadcast.Size = new Size(189, 22);
            this.ToolStripMenuItemDirectBroadcast.Text = "开通直播室";
            this.ToolStripMenuItemDirectBroadcast.Click += new EventHandler(this.ToolStripMenuItemDirectBroadcast_Click);
            // 
            // toolStripMenuItemAllocByLevel
            // 
            this.toolStripMenuItemAllocByLevel.Name = "toolStripMenuItemAllocByLevel";
            this.toolStripMenuItemAllocByLevel.Size = new Size(160, 22);
            this.toolStripMenuItemAllocByLevel.Text = "按等级分配";
            this.toolStripMenuItemAllocByLevel.Click += new EventHandler(this.toolStripMenuItemAllocByLevel_Click);
            // 
            // toolStripMenuItemAddWeixin
            // 
            this.toolStripMenuItemAddWeixin.Name = "toolStripMenuItemAddWeixin";
            this.toolStripMenuItemAddWeixin.Size = new Size(160, 22);
            this.toolStripMenuItemAddWeixin.Text = "加微信好友";
            this.toolStripMenuItemAddWeixin.Click += new EventHandler(this.toolStripMenuItemAddWeixin_Click);
            // 
            // ToolStripMenuItem_history
            // 
            this.ToolStripMenuItem_history.Name = "ToolStripMenuItem_history";
            this.ToolStripMenuItem_history.Size = new Size(160, 22);
            this.ToolStripMenuItem_history.Text = "微信聊天记录";
            this.ToolStripMenuItem_history.Click += new EventHandler(this.ToolStripMenuItem_history_Click);
            // 
            // ToolStripMenuItemWxOne
            // 
            this.ToolStripMenuItemWxOne.Name = "ToolStripMenuItemWxOne";
            this.ToolStripMenuItemWxOne.Size = new Size(160, 22);
            this.ToolStripMenuItemWxOne.Text = "用工作手机加微信";
            this.ToolStripMenuItemWxOne.Click += new EventHandler(this.toolStripMenuItemAddWeixin_Click);
            // 
            // contextMenuStripWeixin
            // 
            this.contextMenuStripWeixin.Items.AddRange(new ToolStripItem[] {
            this.ToolStripMenuItemWxOne});
            this.contextMenuStripWeixin.Name = "contextMenuStripWeixin";
            this.contextMenuStripWeixin.Size = new Size(161, 26);
            // 
            // toolAddWeixin
            // 
            this.toolAddWeixin.Name = "toolAddWeixin";
            this.toolAddWeixin.Size = new Size(48, 22);
            this.toolAddWeixin.Text = "加微信";
            this.toolAddWeixin.Click += new EventHandler(this.toolStripMenuItemAddWeixin_Click);
            // 
            // comboBox_key
            // 
            this.comboBox_key.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_key.FormattingEnabled = true;
            this.comboBox_key.Location = new Point(10, 14);
            this.comboBox_key.Name = "comboBox_key";
            this.comboBox_key.Size = new Size(70, 20);
            // 
            // comboBoxSearchType
            // 
            this.comboBoxSearchType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSearchType.FormattingEnabled = true;
            this.comboBoxSearchType.Location = new Point(228, 14);
            this.comboBoxSearchType.Name = "comboBoxSearchType";
            this.comboBoxSearchType.Size = new Size(70, 20);
            // 
            // comboBoxCustomerTalkback
            // 
            this.comboBoxCustomerTalkback.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCustomerTalkback.FormattingEnabled = true;
            this.comboBoxCustomerTalkback.Location = new Point(286, 74);
            this.comboBoxCustomerTalkback.Name = "comboBoxCustomerTalkback";
            this.comboBoxCustomerTalkback.Size = new Size(90, 20);
            // 
            // comboBoxVIP
            // 
            this.comboBoxVIP.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxVIP.FormattingEnabled = true;
            this.comboBoxVIP.Location = new Point(380, 74);
            this.comboBoxVIP.Name = "comboBoxVIP";
            this.comboBoxVIP.Size = new Size(90, 20);
            // 
            // comboBoxRcontactType
            // 
            this.comboBoxRcontactType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxRcontactType.FormattingEnabled = true;
            this.comboBoxRcontactType.Location = new Point(474, 74);
            this.comboBoxRcontactType.Name = "comboBoxRcontactType";
            this.comboBoxRcontactType.Size = new Size(90, 20);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(570, 78);
            this.label10.Name = "label10";
            this.label10.Text = "股龄：";
            // 
            // textBoxBeginMoney
            // 
            this.textBoxBeginMoney.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxBeginMoney.Location = new Point(608, 74);
            this.textBoxBeginMoney.Name = "textBoxBeginMoney";
            this.textBoxBeginMoney.Size = new Size(40, 21);
            this.textBoxBeginMoney.KeyDown += new KeyEventHandler(this.searchBox_KeyDown);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(650, 78);
            this.label11.Name = "label11";
            this.label11.Text = "-";
            // 
            // textBoxEndMoney
            // 
            this.textBoxEndMoney.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxEndMoney.Location = new Point(662, 74);
            this.textBoxEndMoney.Name = "textBoxEndMoney";
            this.textBoxEndMoney.Size = new Size(40, 21);
            this.textBoxEndMoney.KeyDown += new KeyEventHandler(this.searchBox_KeyDown);
            // 
            // linkLabelMethod
            // 
            this.linkLabelMethod.AutoSize = true;
            this.linkLabelMethod.Cursor = Cursors.Hand;
            this.linkLabelMethod.Location = new Point(700, 17);
            this.linkLabelMethod.Name = "linkLabelMethod";
            this.linkLabelMethod.TabStop = true;
            this.linkLabelMethod.Text = "简洁模式";
            this.linkLabelMethod.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelMethod_LinkClicked);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dataGridView_Customer);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Location = new Point(0, 105);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(1036, 254);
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
            this.MaximizeBox = false;
            this.Name = "CustomerMePersonListForm";
            this.Tag = "9";
            this.Text = "我的客户";
            ((ISupportInitialize)(this.dataGridView_Customer)).EndInit();
            this.contextMenuStrip_Customer.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.pictureBoxPaste)).EndInit();
            this.panel4.ResumeLayout(false);
            this.contextMenuStripWeixin.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
