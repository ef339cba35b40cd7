// Designer code of the customer card. InitializeComponent was missing from the first commit: it creates
// exactly the controls declared in CustomerDetailForm2.cs and wires the handlers that exist in the parts.
namespace SampleDocking
{
    partial class CustomerDetailForm2
    {
        //CustomerDetailForm2.cs没有声明的链接：修改邮箱、开户日期和服务人员的窗口从这里打开
        private System.Windows.Forms.LinkLabel linkLabelModifyEmail;
        private System.Windows.Forms.LinkLabel linkLabelModifyOpenDate;
        private System.Windows.Forms.LinkLabel linkLabelModifyProductKind;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.labelSOURCE = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.labelProperty = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.labelCityName = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.labelOrderDescribe = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1314 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.linkLabelAddNewTele = new System.Windows.Forms.LinkLabel();
            this.contextMenuStripTalkCall = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemCallBackDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageCallRecord = new System.Windows.Forms.TabPage();
            this.dataGridViewCustomerTalkback = new System.Windows.Forms.DataGridView();
            this.TabControl1 = new System.Windows.Forms.TabControl();
            this.labelCONTENT = new System.Windows.Forms.RichTextBox();
            this.labelADDR = new System.Windows.Forms.TextBox();
            this.labelCUSTOMER_NAME = new System.Windows.Forms.TextBox();
            this.linkLabelModifyAddress = new System.Windows.Forms.LinkLabel();
            this.labelCreateUser = new System.Windows.Forms.TextBox();
            this.tabPageCallTelephone = new System.Windows.Forms.TabPage();
            this.dataGridView_CallTelphone = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip_CallTelphone = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDeleteWav = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuDownloadWav = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemPlayWav = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDail = new System.Windows.Forms.ToolStripMenuItem();
            this.richTextBoxContent = new System.Windows.Forms.RichTextBox();
            this.linkLabelModifyCustomerName = new System.Windows.Forms.LinkLabel();
            this.linkLabelModifyCity = new System.Windows.Forms.LinkLabel();
            this.linkLabelModifySource = new System.Windows.Forms.LinkLabel();
            this.buttonCallBack = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.richTextBoxCallBackContent = new System.Windows.Forms.RichTextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.btnPrev = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.checkBoxAutoSave = new System.Windows.Forms.CheckBox();
            this.linkLabelModifyProperty = new System.Windows.Forms.LinkLabel();
            this.labelTelephone = new System.Windows.Forms.LinkLabel();
            this.labelSecondTele = new System.Windows.Forms.LinkLabel();
            this.labelThirdTele = new System.Windows.Forms.LinkLabel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CMcancle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.CMcut = new System.Windows.Forms.ToolStripMenuItem();
            this.CMcopy = new System.Windows.Forms.ToolStripMenuItem();
            this.CMpaste = new System.Windows.Forms.ToolStripMenuItem();
            this.CMdel = new System.Windows.Forms.ToolStripMenuItem();
            this.CMselectall = new System.Windows.Forms.ToolStripMenuItem();
            this.linkLabelModifyNotes = new System.Windows.Forms.LinkLabel();
            this.linkLabelChangeState = new System.Windows.Forms.LinkLabel();
            this.label6 = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.tabPageMobileSms = new System.Windows.Forms.TabPage();
            this.dataGridView_MobileSendSms = new System.Windows.Forms.DataGridView();
            this.buttonToShare = new System.Windows.Forms.Button();
            this.labelAllocToUser = new System.Windows.Forms.TextBox();
            this.labelDirectBroadcast = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelQQ = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.labelMsn = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CMcancle2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.CMcut2 = new System.Windows.Forms.ToolStripMenuItem();
            this.CMcopy2 = new System.Windows.Forms.ToolStripMenuItem();
            this.CMpaste2 = new System.Windows.Forms.ToolStripMenuItem();
            this.CMdel2 = new System.Windows.Forms.ToolStripMenuItem();
            this.CMselectall2 = new System.Windows.Forms.ToolStripMenuItem();
            this.label9 = new System.Windows.Forms.Label();
            this.labelFIRST_PRODUCT = new System.Windows.Forms.Label();
            this.linkLabelModifyMSN = new System.Windows.Forms.LinkLabel();
            this.linkLabelModifyQQ = new System.Windows.Forms.LinkLabel();
            this.linkLabelModifyEmail = new System.Windows.Forms.LinkLabel();
            this.linkLabelModifyOpenDate = new System.Windows.Forms.LinkLabel();
            this.linkLabelModifyProductKind = new System.Windows.Forms.LinkLabel();
            this.linkLabelModifyMoney = new System.Windows.Forms.LinkLabel();
            this.linkLabelModifyProduct = new System.Windows.Forms.LinkLabel();
            this.tabPageCustomerService = new System.Windows.Forms.TabPage();
            this.dataGridViewCustomerService = new System.Windows.Forms.DataGridView();
            this.contextMenuStripCustomerService = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemNewService = new System.Windows.Forms.ToolStripMenuItem();
            this.label41 = new System.Windows.Forms.Label();
            this.textBoxPost = new System.Windows.Forms.TextBox();
            this.linkLabelModifyPost = new System.Windows.Forms.LinkLabel();
            this.linkLabelModifySex = new System.Windows.Forms.LinkLabel();
            this.ToolStripMenuItemRecommend = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonToNormal = new System.Windows.Forms.Button();
            this.buttonToTrash = new System.Windows.Forms.Button();
            this.linkLabelDailNumber = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.linkLabelSetAlert = new System.Windows.Forms.PictureBox();
            this.linkLabelSendSms = new System.Windows.Forms.PictureBox();
            this.linkLabelSendSmsTo = new System.Windows.Forms.PictureBox();
            this.linkLabelModifyCustomer = new System.Windows.Forms.PictureBox();
            this.linkLabelModifyHistory = new System.Windows.Forms.PictureBox();
            this.linkLabelCopy = new System.Windows.Forms.PictureBox();
            this.buttonLocalPhoneDail = new System.Windows.Forms.Button();
            this.buttonMobileDail = new System.Windows.Forms.Button();
            this.buttonSendSms = new System.Windows.Forms.Button();
            this.buttonSendInvitation = new System.Windows.Forms.Button();
            this.buttonShare = new System.Windows.Forms.Button();
            this.buttonApplyOpen = new System.Windows.Forms.Button();
            this.buttonSetNext = new System.Windows.Forms.Button();
            this.contextMenuStripTelephoneList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemTelephoneOne = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemTelephoneTwo = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemTelephoneThree = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripWeixin = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemWxOne = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageWxMessage = new System.Windows.Forms.TabPage();
            this.dataGridViewCustomerMessage = new System.Windows.Forms.DataGridView();
            this.contextMenuStripWx = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemMoreMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonApplyDirectBroadcast = new System.Windows.Forms.Button();
            this.buttonDirectBroadcast = new System.Windows.Forms.Button();
            this.linkLabelMODIFY_VIP_MONEY = new System.Windows.Forms.LinkLabel();
            this.labelVIP_MONEY = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.labelVIP_OVER_DATE = new System.Windows.Forms.Label();
            this.labelVIP_START_DATE = new System.Windows.Forms.Label();
            this.labelVIP_NAME = new System.Windows.Forms.Label();
            this.linkLabelMODIFY_VIP = new System.Windows.Forms.LinkLabel();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.linkLabelMODIFY_POSITION = new System.Windows.Forms.LinkLabel();
            this.label17 = new System.Windows.Forms.Label();
            this.linkLabelMODIFY_HAS_JOIN = new System.Windows.Forms.LinkLabel();
            this.labelHAS_JOIN = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.labelPOSITION = new System.Windows.Forms.Label();
            this.linkLabelMODIFY_JOINVERSION = new System.Windows.Forms.LinkLabel();
            this.labelJOINVERSION = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tabPageStock = new System.Windows.Forms.TabPage();
            this.dataGridView_stock = new System.Windows.Forms.DataGridView();
            this.contextMenuStripStock = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ModifyStockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBoxOutputWeixinMsg = new System.Windows.Forms.PictureBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBox_NICK_NAME = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.textBox_REMARK_NAME = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label_attach_weixin = new System.Windows.Forms.Label();
            this.tabPageStockTrade = new System.Windows.Forms.TabPage();
            this.dataGridViewStockTrade = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip_StockTrade = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AddToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ModifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.DetailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label29 = new System.Windows.Forms.Label();
            this.label_signature = new System.Windows.Forms.TextBox();
            this.tabPageTelBind = new System.Windows.Forms.TabPage();
            this.dataGridViewTelBind = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem_history = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_customer_detail = new System.Windows.Forms.ToolStripMenuItem();
            this.label15 = new System.Windows.Forms.Label();
            this.label1PlatformId = new System.Windows.Forms.Label();
            this.linkLabel_PlatForm = new System.Windows.Forms.LinkLabel();
            this.label31 = new System.Windows.Forms.Label();
            this.labelAge = new System.Windows.Forms.Label();
            this.linkLabelModifyAge = new System.Windows.Forms.LinkLabel();
            this.label32 = new System.Windows.Forms.Label();
            this.labelStockAge = new System.Windows.Forms.Label();
            this.linkLabelModifyStockAge = new System.Windows.Forms.LinkLabel();
            this.label33 = new System.Windows.Forms.Label();
            this.labelIsLoss = new System.Windows.Forms.Label();
            this.linkLabelModifyIsLoss = new System.Windows.Forms.LinkLabel();
            this.NewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DetailStockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteStocckToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripTalkCall.SuspendLayout();
            this.tabPageCallRecord.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCustomerTalkback)).BeginInit();
            this.TabControl1.SuspendLayout();
            this.tabPageCallTelephone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_CallTelphone)).BeginInit();
            this.contextMenuStrip_CallTelphone.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.tabPageMobileSms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_MobileSendSms)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.tabPageCustomerService.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCustomerService)).BeginInit();
            this.contextMenuStripCustomerService.SuspendLayout();
            this.contextMenuStripTelephoneList.SuspendLayout();
            this.contextMenuStripWeixin.SuspendLayout();
            this.tabPageWxMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCustomerMessage)).BeginInit();
            this.contextMenuStripWx.SuspendLayout();
            this.tabPageStock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_stock)).BeginInit();
            this.contextMenuStripStock.SuspendLayout();
            this.tabPageStockTrade.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStockTrade)).BeginInit();
            this.contextMenuStrip_StockTrade.SuspendLayout();
            this.tabPageTelBind.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTelBind)).BeginInit();
            this.contextMenuStrip3.SuspendLayout();
            this.SuspendLayout();
            // contextMenuStrip1
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.CMcancle, this.toolStripMenuItem1, this.CMcut, this.CMcopy, this.CMpaste, this.CMdel, this.CMselectall });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.CMcancle.Name = "CMcancle";
            this.CMcancle.Text = "撤销";
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.CMcut.Name = "CMcut";
            this.CMcut.Text = "剪切";
            this.CMcopy.Name = "CMcopy";
            this.CMcopy.Text = "复制";
            this.CMpaste.Name = "CMpaste";
            this.CMpaste.Text = "粘贴";
            this.CMdel.Name = "CMdel";
            this.CMdel.Text = "删除";
            this.CMselectall.Name = "CMselectall";
            this.CMselectall.Text = "全选";
            // contextMenuStrip2
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.CMcancle2, this.toolStripSeparator1, this.CMcut2, this.CMcopy2, this.CMpaste2, this.CMdel2, this.CMselectall2 });
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.CMcancle2.Name = "CMcancle2";
            this.CMcancle2.Text = "撤销";
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.CMcut2.Name = "CMcut2";
            this.CMcut2.Text = "剪切";
            this.CMcopy2.Name = "CMcopy2";
            this.CMcopy2.Text = "复制";
            this.CMpaste2.Name = "CMpaste2";
            this.CMpaste2.Text = "粘贴";
            this.CMdel2.Name = "CMdel2";
            this.CMdel2.Text = "删除";
            this.CMselectall2.Name = "CMselectall2";
            this.CMselectall2.Text = "全选";
            // contextMenuStripTalkCall
            this.contextMenuStripTalkCall.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ToolStripMenuItemCallBackDetail });
            this.contextMenuStripTalkCall.Name = "contextMenuStripTalkCall";
            this.ToolStripMenuItemCallBackDetail.Name = "ToolStripMenuItemCallBackDetail";
            this.ToolStripMenuItemCallBackDetail.Text = "回访详情";
            // contextMenuStrip_CallTelphone
            this.contextMenuStrip_CallTelphone.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ToolStripMenuItemPlayWav, this.ToolStripMenuDownloadWav, this.ToolStripMenuItemDail, this.ToolStripMenuItemRecommend, this.ToolStripMenuItemDeleteWav, this.DeleteToolStripMenuItem });
            this.contextMenuStrip_CallTelphone.Name = "contextMenuStrip_CallTelphone";
            this.ToolStripMenuItemPlayWav.Name = "ToolStripMenuItemPlayWav";
            this.ToolStripMenuItemPlayWav.Text = "播放录音";
            this.ToolStripMenuDownloadWav.Name = "ToolStripMenuDownloadWav";
            this.ToolStripMenuDownloadWav.Text = "下载录音";
            this.ToolStripMenuItemDail.Name = "ToolStripMenuItemDail";
            this.ToolStripMenuItemDail.Text = "回拨";
            this.ToolStripMenuItemRecommend.Name = "ToolStripMenuItemRecommend";
            this.ToolStripMenuItemRecommend.Text = "推荐录音";
            this.ToolStripMenuItemDeleteWav.Name = "ToolStripMenuItemDeleteWav";
            this.ToolStripMenuItemDeleteWav.Text = "删除录音文件";
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.Text = "删除通话记录";
            // contextMenuStripCustomerService
            this.contextMenuStripCustomerService.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItemNewService });
            this.contextMenuStripCustomerService.Name = "contextMenuStripCustomerService";
            this.toolStripMenuItemNewService.Name = "toolStripMenuItemNewService";
            this.toolStripMenuItemNewService.Text = "新建服务记录";
            // contextMenuStripTelephoneList
            this.contextMenuStripTelephoneList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItemTelephoneOne, this.ToolStripMenuItemTelephoneTwo, this.ToolStripMenuItemTelephoneThree });
            this.contextMenuStripTelephoneList.Name = "contextMenuStripTelephoneList";
            this.toolStripMenuItemTelephoneOne.Name = "toolStripMenuItemTelephoneOne";
            this.toolStripMenuItemTelephoneOne.Text = "拨打电话一";
            this.ToolStripMenuItemTelephoneTwo.Name = "ToolStripMenuItemTelephoneTwo";
            this.ToolStripMenuItemTelephoneTwo.Text = "拨打电话二";
            this.ToolStripMenuItemTelephoneThree.Name = "ToolStripMenuItemTelephoneThree";
            this.ToolStripMenuItemTelephoneThree.Text = "拨打电话三";
            // contextMenuStripWeixin
            this.contextMenuStripWeixin.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ToolStripMenuItemWxOne });
            this.contextMenuStripWeixin.Name = "contextMenuStripWeixin";
            this.ToolStripMenuItemWxOne.Name = "ToolStripMenuItemWxOne";
            this.ToolStripMenuItemWxOne.Text = "工作微信";
            // contextMenuStripWx
            this.contextMenuStripWx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItemMoreMessage });
            this.contextMenuStripWx.Name = "contextMenuStripWx";
            this.toolStripMenuItemMoreMessage.Name = "toolStripMenuItemMoreMessage";
            this.toolStripMenuItemMoreMessage.Text = "更多聊天记录";
            // contextMenuStripStock
            this.contextMenuStripStock.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.NewToolStripMenuItem, this.ModifyStockToolStripMenuItem, this.DetailStockToolStripMenuItem, this.DeleteStocckToolStripMenuItem });
            this.contextMenuStripStock.Name = "contextMenuStripStock";
            this.NewToolStripMenuItem.Name = "NewToolStripMenuItem";
            this.NewToolStripMenuItem.Text = "新建";
            this.ModifyStockToolStripMenuItem.Name = "ModifyStockToolStripMenuItem";
            this.ModifyStockToolStripMenuItem.Text = "修改";
            this.DetailStockToolStripMenuItem.Name = "DetailStockToolStripMenuItem";
            this.DetailStockToolStripMenuItem.Text = "详情";
            this.DeleteStocckToolStripMenuItem.Name = "DeleteStocckToolStripMenuItem";
            this.DeleteStocckToolStripMenuItem.Text = "删除";
            // contextMenuStrip_StockTrade
            this.contextMenuStrip_StockTrade.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.AddToolStripMenuItem, this.ModifyToolStripMenuItem, this.DetailToolStripMenuItem, this.toolStripMenuItem2 });
            this.contextMenuStrip_StockTrade.Name = "contextMenuStrip_StockTrade";
            this.AddToolStripMenuItem.Name = "AddToolStripMenuItem";
            this.AddToolStripMenuItem.Text = "购买产品";
            this.ModifyToolStripMenuItem.Name = "ModifyToolStripMenuItem";
            this.ModifyToolStripMenuItem.Text = "修改";
            this.DetailToolStripMenuItem.Name = "DetailToolStripMenuItem";
            this.DetailToolStripMenuItem.Text = "详情";
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "删除";
            // contextMenuStrip3
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ToolStripMenuItem_history, this.ToolStripMenuItem_customer_detail });
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.ToolStripMenuItem_history.Name = "ToolStripMenuItem_history";
            this.ToolStripMenuItem_history.Text = "聊天记录";
            this.ToolStripMenuItem_customer_detail.Name = "ToolStripMenuItem_customer_detail";
            this.ToolStripMenuItem_customer_detail.Text = "客户详情";
            // TabControl1
            this.TabControl1.Controls.AddRange(new System.Windows.Forms.Control[] { this.tabPageCallRecord, this.tabPageCallTelephone, this.tabPageMobileSms, this.tabPageWxMessage, this.tabPageCustomerService, this.tabPageStock, this.tabPageStockTrade, this.tabPageTelBind });
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.SelectedIndex = 0;
            // tabPageCallRecord
            this.tabPageCallRecord.Controls.AddRange(new System.Windows.Forms.Control[] { this.dataGridViewCustomerTalkback, this.richTextBoxContent });
            this.tabPageCallRecord.Name = "tabPageCallRecord";
            this.tabPageCallRecord.Text = "回访记录";
            this.tabPageCallRecord.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCallRecord.UseVisualStyleBackColor = true;
            this.dataGridViewCustomerTalkback.Name = "dataGridViewCustomerTalkback";
            this.dataGridViewCustomerTalkback.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewCustomerTalkback.AllowUserToAddRows = false;
            this.dataGridViewCustomerTalkback.AllowUserToDeleteRows = false;
            this.dataGridViewCustomerTalkback.ReadOnly = true;
            this.dataGridViewCustomerTalkback.RowHeadersVisible = false;
            this.dataGridViewCustomerTalkback.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewCustomerTalkback.MultiSelect = false;
            this.dataGridViewCustomerTalkback.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewCustomerTalkback.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewCustomerTalkback.ContextMenuStrip = this.contextMenuStripTalkCall;
            this.richTextBoxContent.Name = "richTextBoxContent";
            this.richTextBoxContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxContent.ReadOnly = true;
            this.richTextBoxContent.Visible = false;
            this.richTextBoxContent.ContextMenuStrip = this.contextMenuStripTalkCall;
            // tabPageCallTelephone
            this.tabPageCallTelephone.Controls.AddRange(new System.Windows.Forms.Control[] { this.dataGridView_CallTelphone });
            this.tabPageCallTelephone.Name = "tabPageCallTelephone";
            this.tabPageCallTelephone.Text = "通话记录";
            this.tabPageCallTelephone.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCallTelephone.UseVisualStyleBackColor = true;
            this.dataGridView_CallTelphone.Name = "dataGridView_CallTelphone";
            this.dataGridView_CallTelphone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_CallTelphone.AllowUserToAddRows = false;
            this.dataGridView_CallTelphone.AllowUserToDeleteRows = false;
            this.dataGridView_CallTelphone.ReadOnly = true;
            this.dataGridView_CallTelphone.RowHeadersVisible = false;
            this.dataGridView_CallTelphone.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_CallTelphone.MultiSelect = false;
            this.dataGridView_CallTelphone.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_CallTelphone.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_CallTelphone.ContextMenuStrip = this.contextMenuStrip_CallTelphone;
            // tabPageMobileSms
            this.tabPageMobileSms.Controls.AddRange(new System.Windows.Forms.Control[] { this.dataGridView_MobileSendSms });
            this.tabPageMobileSms.Name = "tabPageMobileSms";
            this.tabPageMobileSms.Text = "手机短信";
            this.tabPageMobileSms.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMobileSms.UseVisualStyleBackColor = true;
            this.dataGridView_MobileSendSms.Name = "dataGridView_MobileSendSms";
            this.dataGridView_MobileSendSms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_MobileSendSms.AllowUserToAddRows = false;
            this.dataGridView_MobileSendSms.AllowUserToDeleteRows = false;
            this.dataGridView_MobileSendSms.ReadOnly = true;
            this.dataGridView_MobileSendSms.RowHeadersVisible = false;
            this.dataGridView_MobileSendSms.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_MobileSendSms.MultiSelect = false;
            this.dataGridView_MobileSendSms.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_MobileSendSms.BackgroundColor = System.Drawing.Color.White;
            // tabPageWxMessage
            this.tabPageWxMessage.Controls.AddRange(new System.Windows.Forms.Control[] { this.dataGridViewCustomerMessage });
            this.tabPageWxMessage.Name = "tabPageWxMessage";
            this.tabPageWxMessage.Text = "微信消息";
            this.tabPageWxMessage.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageWxMessage.UseVisualStyleBackColor = true;
            this.dataGridViewCustomerMessage.Name = "dataGridViewCustomerMessage";
            this.dataGridViewCustomerMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewCustomerMessage.AllowUserToAddRows = false;
            this.dataGridViewCustomerMessage.AllowUserToDeleteRows = false;
            this.dataGridViewCustomerMessage.ReadOnly = true;
            this.dataGridViewCustomerMessage.RowHeadersVisible = false;
            this.dataGridViewCustomerMessage.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewCustomerMessage.MultiSelect = false;
            this.dataGridViewCustomerMessage.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewCustomerMessage.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewCustomerMessage.ContextMenuStrip = this.contextMenuStripWx;
            // tabPageCustomerService
            this.tabPageCustomerService.Controls.AddRange(new System.Windows.Forms.Control[] { this.dataGridViewCustomerService });
            this.tabPageCustomerService.Name = "tabPageCustomerService";
            this.tabPageCustomerService.Text = "客户服务";
            this.tabPageCustomerService.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCustomerService.UseVisualStyleBackColor = true;
            this.dataGridViewCustomerService.Name = "dataGridViewCustomerService";
            this.dataGridViewCustomerService.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewCustomerService.AllowUserToAddRows = false;
            this.dataGridViewCustomerService.AllowUserToDeleteRows = false;
            this.dataGridViewCustomerService.ReadOnly = true;
            this.dataGridViewCustomerService.RowHeadersVisible = false;
            this.dataGridViewCustomerService.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewCustomerService.MultiSelect = false;
            this.dataGridViewCustomerService.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewCustomerService.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewCustomerService.ContextMenuStrip = this.contextMenuStripCustomerService;
            // tabPageStock
            this.tabPageStock.Controls.AddRange(new System.Windows.Forms.Control[] { this.dataGridView_stock });
            this.tabPageStock.Name = "tabPageStock";
            this.tabPageStock.Text = "荐股";
            this.tabPageStock.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStock.UseVisualStyleBackColor = true;
            this.dataGridView_stock.Name = "dataGridView_stock";
            this.dataGridView_stock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_stock.AllowUserToAddRows = false;
            this.dataGridView_stock.AllowUserToDeleteRows = false;
            this.dataGridView_stock.ReadOnly = true;
            this.dataGridView_stock.RowHeadersVisible = false;
            this.dataGridView_stock.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_stock.MultiSelect = false;
            this.dataGridView_stock.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_stock.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_stock.ContextMenuStrip = this.contextMenuStripStock;
            // tabPageStockTrade
            this.tabPageStockTrade.Controls.AddRange(new System.Windows.Forms.Control[] { this.dataGridViewStockTrade });
            this.tabPageStockTrade.Name = "tabPageStockTrade";
            this.tabPageStockTrade.Text = "购买产品";
            this.tabPageStockTrade.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStockTrade.UseVisualStyleBackColor = true;
            this.dataGridViewStockTrade.Name = "dataGridViewStockTrade";
            this.dataGridViewStockTrade.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewStockTrade.AllowUserToAddRows = false;
            this.dataGridViewStockTrade.AllowUserToDeleteRows = false;
            this.dataGridViewStockTrade.ReadOnly = true;
            this.dataGridViewStockTrade.RowHeadersVisible = false;
            this.dataGridViewStockTrade.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewStockTrade.MultiSelect = false;
            this.dataGridViewStockTrade.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewStockTrade.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewStockTrade.ContextMenuStrip = this.contextMenuStrip_StockTrade;
            // tabPageTelBind
            this.tabPageTelBind.Controls.AddRange(new System.Windows.Forms.Control[] { this.dataGridViewTelBind });
            this.tabPageTelBind.Name = "tabPageTelBind";
            this.tabPageTelBind.Text = "号码绑定";
            this.tabPageTelBind.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTelBind.UseVisualStyleBackColor = true;
            this.dataGridViewTelBind.Name = "dataGridViewTelBind";
            this.dataGridViewTelBind.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewTelBind.AllowUserToAddRows = false;
            this.dataGridViewTelBind.AllowUserToDeleteRows = false;
            this.dataGridViewTelBind.ReadOnly = true;
            this.dataGridViewTelBind.RowHeadersVisible = false;
            this.dataGridViewTelBind.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewTelBind.MultiSelect = false;
            this.dataGridViewTelBind.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewTelBind.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewTelBind.ContextMenuStrip = this.contextMenuStrip3;
            // label1
            this.label1.Name = "label1";
            this.label1.Text = "客户名称：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.Location = new System.Drawing.Point(8, 10);
            this.label1.Size = new System.Drawing.Size(72, 18);
            // label3
            this.label3.Name = "label3";
            this.label3.Text = "电话：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Location = new System.Drawing.Point(8, 36);
            this.label3.Size = new System.Drawing.Size(72, 18);
            // label23
            this.label23.Name = "label23";
            this.label23.Text = "电话二：";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label23.Location = new System.Drawing.Point(8, 62);
            this.label23.Size = new System.Drawing.Size(72, 18);
            // label26
            this.label26.Name = "label26";
            this.label26.Text = "城市：";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label26.Location = new System.Drawing.Point(8, 88);
            this.label26.Size = new System.Drawing.Size(72, 18);
            // labelSOURCE
            this.labelSOURCE.Name = "labelSOURCE";
            this.labelSOURCE.Location = new System.Drawing.Point(84, 138);
            this.labelSOURCE.Size = new System.Drawing.Size(160, 21);
            this.labelSOURCE.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSOURCE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelSOURCE.AutoEllipsis = true;
            // label28
            this.label28.Name = "label28";
            this.label28.Text = "地址：";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label28.Location = new System.Drawing.Point(8, 114);
            this.label28.Size = new System.Drawing.Size(72, 18);
            // buttonClose
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Location = new System.Drawing.Point(908, 754);
            this.buttonClose.Size = new System.Drawing.Size(80, 25);
            this.buttonClose.Text = "关闭";
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // label14
            this.label14.Name = "label14";
            this.label14.Text = "来源：";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label14.Location = new System.Drawing.Point(8, 140);
            this.label14.Size = new System.Drawing.Size(72, 18);
            // label16
            this.label16.Name = "label16";
            this.label16.Text = "客户分类：";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label16.Location = new System.Drawing.Point(8, 166);
            this.label16.Size = new System.Drawing.Size(72, 18);
            // labelProperty
            this.labelProperty.Name = "labelProperty";
            this.labelProperty.Location = new System.Drawing.Point(84, 164);
            this.labelProperty.Size = new System.Drawing.Size(160, 21);
            this.labelProperty.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelProperty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelProperty.AutoEllipsis = true;
            // label18
            this.label18.Name = "label18";
            this.label18.Text = "状态：";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label18.Location = new System.Drawing.Point(8, 192);
            this.label18.Size = new System.Drawing.Size(72, 18);
            // labelCityName
            this.labelCityName.Name = "labelCityName";
            this.labelCityName.Location = new System.Drawing.Point(84, 86);
            this.labelCityName.Size = new System.Drawing.Size(160, 21);
            this.labelCityName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelCityName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelCityName.AutoEllipsis = true;
            // label20
            this.label20.Name = "label20";
            this.label20.Text = "归属人：";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label20.Location = new System.Drawing.Point(8, 218);
            this.label20.Size = new System.Drawing.Size(72, 18);
            // labelOrderDescribe
            this.labelOrderDescribe.Name = "labelOrderDescribe";
            this.labelOrderDescribe.Location = new System.Drawing.Point(416, 8);
            this.labelOrderDescribe.Size = new System.Drawing.Size(150, 21);
            this.labelOrderDescribe.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelOrderDescribe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelOrderDescribe.AutoEllipsis = true;
            // label2
            this.label2.Name = "label2";
            this.label2.Text = "创建人：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Location = new System.Drawing.Point(8, 244);
            this.label2.Size = new System.Drawing.Size(72, 18);
            // label1314
            this.label1314.Name = "label1314";
            this.label1314.Text = "身份证：";
            this.label1314.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1314.Location = new System.Drawing.Point(8, 270);
            this.label1314.Size = new System.Drawing.Size(72, 18);
            // label5
            this.label5.Name = "label5";
            this.label5.Text = "成交金额：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label5.Location = new System.Drawing.Point(340, 10);
            this.label5.Size = new System.Drawing.Size(72, 18);
            // linkLabelAddNewTele
            this.linkLabelAddNewTele.Name = "linkLabelAddNewTele";
            this.linkLabelAddNewTele.Location = new System.Drawing.Point(272, 37);
            this.linkLabelAddNewTele.Size = new System.Drawing.Size(44, 18);
            this.linkLabelAddNewTele.Text = "加号码";
            // TabControl1
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.Location = new System.Drawing.Point(8, 448);
            this.TabControl1.Size = new System.Drawing.Size(984, 300);
            this.TabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // labelCONTENT
            this.labelCONTENT.Name = "labelCONTENT";
            this.labelCONTENT.Location = new System.Drawing.Point(84, 298);
            this.labelCONTENT.Size = new System.Drawing.Size(590, 46);
            this.labelCONTENT.ReadOnly = true;
            this.labelCONTENT.BackColor = System.Drawing.Color.Gainsboro;
            this.labelCONTENT.ContextMenuStrip = this.contextMenuStrip2;
            this.labelCONTENT.Text = "";
            // labelADDR
            this.labelADDR.Name = "labelADDR";
            this.labelADDR.Location = new System.Drawing.Point(84, 112);
            this.labelADDR.Size = new System.Drawing.Size(160, 21);
            this.labelADDR.ReadOnly = true;
            this.labelADDR.BackColor = System.Drawing.Color.Gainsboro;
            // labelCUSTOMER_NAME
            this.labelCUSTOMER_NAME.Name = "labelCUSTOMER_NAME";
            this.labelCUSTOMER_NAME.Location = new System.Drawing.Point(84, 8);
            this.labelCUSTOMER_NAME.Size = new System.Drawing.Size(160, 21);
            this.labelCUSTOMER_NAME.ReadOnly = true;
            this.labelCUSTOMER_NAME.BackColor = System.Drawing.Color.Gainsboro;
            // linkLabelModifyAddress
            this.linkLabelModifyAddress.Name = "linkLabelModifyAddress";
            this.linkLabelModifyAddress.Location = new System.Drawing.Point(248, 115);
            this.linkLabelModifyAddress.Size = new System.Drawing.Size(30, 18);
            this.linkLabelModifyAddress.Text = "修改";
            // labelCreateUser
            this.labelCreateUser.Name = "labelCreateUser";
            this.labelCreateUser.Location = new System.Drawing.Point(84, 242);
            this.labelCreateUser.Size = new System.Drawing.Size(220, 21);
            this.labelCreateUser.ReadOnly = true;
            this.labelCreateUser.BackColor = System.Drawing.Color.Gainsboro;
            // linkLabelModifyCustomerName
            this.linkLabelModifyCustomerName.Name = "linkLabelModifyCustomerName";
            this.linkLabelModifyCustomerName.Location = new System.Drawing.Point(248, 11);
            this.linkLabelModifyCustomerName.Size = new System.Drawing.Size(30, 18);
            this.linkLabelModifyCustomerName.Text = "修改";
            // linkLabelModifyCity
            this.linkLabelModifyCity.Name = "linkLabelModifyCity";
            this.linkLabelModifyCity.Location = new System.Drawing.Point(248, 89);
            this.linkLabelModifyCity.Size = new System.Drawing.Size(30, 18);
            this.linkLabelModifyCity.Text = "修改";
            // linkLabelModifySource
            this.linkLabelModifySource.Name = "linkLabelModifySource";
            this.linkLabelModifySource.Location = new System.Drawing.Point(248, 141);
            this.linkLabelModifySource.Size = new System.Drawing.Size(30, 18);
            this.linkLabelModifySource.Text = "修改";
            // buttonCallBack
            this.buttonCallBack.Name = "buttonCallBack";
            this.buttonCallBack.Location = new System.Drawing.Point(680, 382);
            this.buttonCallBack.Size = new System.Drawing.Size(75, 24);
            this.buttonCallBack.Text = "回访";
            // label4
            this.label4.Name = "label4";
            this.label4.Text = "实盘账号：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label4.Location = new System.Drawing.Point(340, 36);
            this.label4.Size = new System.Drawing.Size(72, 18);
            // richTextBoxCallBackContent
            this.richTextBoxCallBackContent.Name = "richTextBoxCallBackContent";
            this.richTextBoxCallBackContent.Location = new System.Drawing.Point(84, 352);
            this.richTextBoxCallBackContent.Size = new System.Drawing.Size(590, 56);
            this.richTextBoxCallBackContent.ContextMenuStrip = this.contextMenuStrip1;
            this.richTextBoxCallBackContent.Text = "";
            // buttonSave
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Location = new System.Drawing.Point(680, 352);
            this.buttonSave.Size = new System.Drawing.Size(75, 24);
            this.buttonSave.Text = "保存";
            // btnPrev
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Location = new System.Drawing.Point(740, 754);
            this.btnPrev.Size = new System.Drawing.Size(80, 25);
            this.btnPrev.Text = "上一个";
            this.btnPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // btnNext
            this.btnNext.Name = "btnNext";
            this.btnNext.Location = new System.Drawing.Point(824, 754);
            this.btnNext.Size = new System.Drawing.Size(80, 25);
            this.btnNext.Text = "下一个";
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // checkBoxAutoSave
            this.checkBoxAutoSave.Name = "checkBoxAutoSave";
            this.checkBoxAutoSave.Location = new System.Drawing.Point(760, 355);
            this.checkBoxAutoSave.Size = new System.Drawing.Size(110, 20);
            this.checkBoxAutoSave.Text = "关闭时自动保存";
            this.checkBoxAutoSave.Checked = true;
            // linkLabelModifyProperty
            this.linkLabelModifyProperty.Name = "linkLabelModifyProperty";
            this.linkLabelModifyProperty.Location = new System.Drawing.Point(248, 167);
            this.linkLabelModifyProperty.Size = new System.Drawing.Size(30, 18);
            this.linkLabelModifyProperty.Text = "修改";
            // labelTelephone
            this.labelTelephone.Name = "labelTelephone";
            this.labelTelephone.Location = new System.Drawing.Point(84, 34);
            this.labelTelephone.Size = new System.Drawing.Size(140, 21);
            // labelSecondTele
            this.labelSecondTele.Name = "labelSecondTele";
            this.labelSecondTele.Location = new System.Drawing.Point(84, 60);
            this.labelSecondTele.Size = new System.Drawing.Size(140, 21);
            // labelThirdTele
            this.labelThirdTele.Name = "labelThirdTele";
            this.labelThirdTele.Location = new System.Drawing.Point(748, 242);
            this.labelThirdTele.Size = new System.Drawing.Size(140, 21);
            // linkLabelModifyNotes
            this.linkLabelModifyNotes.Name = "linkLabelModifyNotes";
            this.linkLabelModifyNotes.Location = new System.Drawing.Point(680, 300);
            this.linkLabelModifyNotes.Size = new System.Drawing.Size(60, 18);
            this.linkLabelModifyNotes.Text = "修改备注";
            // linkLabelChangeState
            this.linkLabelChangeState.Name = "linkLabelChangeState";
            this.linkLabelChangeState.Location = new System.Drawing.Point(248, 193);
            this.linkLabelChangeState.Size = new System.Drawing.Size(30, 18);
            this.linkLabelChangeState.Text = "修改";
            // label6
            this.label6.Name = "label6";
            this.label6.Text = "交易平台：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label6.Location = new System.Drawing.Point(340, 62);
            this.label6.Size = new System.Drawing.Size(72, 18);
            // labelStatus
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Location = new System.Drawing.Point(84, 190);
            this.labelStatus.Size = new System.Drawing.Size(160, 21);
            this.labelStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelStatus.AutoEllipsis = true;
            // buttonToShare
            this.buttonToShare.Name = "buttonToShare";
            this.buttonToShare.Location = new System.Drawing.Point(608, 416);
            this.buttonToShare.Size = new System.Drawing.Size(84, 25);
            this.buttonToShare.Text = "扔入共享池";
            // labelAllocToUser
            this.labelAllocToUser.Name = "labelAllocToUser";
            this.labelAllocToUser.Location = new System.Drawing.Point(84, 216);
            this.labelAllocToUser.Size = new System.Drawing.Size(160, 21);
            this.labelAllocToUser.ReadOnly = true;
            this.labelAllocToUser.BackColor = System.Drawing.Color.Gainsboro;
            // labelDirectBroadcast
            this.labelDirectBroadcast.Name = "labelDirectBroadcast";
            this.labelDirectBroadcast.Location = new System.Drawing.Point(416, 138);
            this.labelDirectBroadcast.Size = new System.Drawing.Size(180, 21);
            this.labelDirectBroadcast.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelDirectBroadcast.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelDirectBroadcast.AutoEllipsis = true;
            // label7
            this.label7.Name = "label7";
            this.label7.Text = "QQ：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label7.Location = new System.Drawing.Point(340, 88);
            this.label7.Size = new System.Drawing.Size(72, 18);
            // labelQQ
            this.labelQQ.Name = "labelQQ";
            this.labelQQ.Location = new System.Drawing.Point(416, 86);
            this.labelQQ.Size = new System.Drawing.Size(150, 21);
            this.labelQQ.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelQQ.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelQQ.AutoEllipsis = true;
            // label8
            this.label8.Name = "label8";
            this.label8.Text = "微信号：";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label8.Location = new System.Drawing.Point(340, 114);
            this.label8.Size = new System.Drawing.Size(72, 18);
            // labelMsn
            this.labelMsn.Name = "labelMsn";
            this.labelMsn.Location = new System.Drawing.Point(416, 112);
            this.labelMsn.Size = new System.Drawing.Size(150, 21);
            this.labelMsn.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelMsn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelMsn.AutoEllipsis = true;
            // label10
            this.label10.Name = "label10";
            this.label10.Text = "直播室：";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label10.Location = new System.Drawing.Point(340, 140);
            this.label10.Size = new System.Drawing.Size(72, 18);
            // label9
            this.label9.Name = "label9";
            this.label9.Text = "合作版本：";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label9.Location = new System.Drawing.Point(340, 166);
            this.label9.Size = new System.Drawing.Size(72, 18);
            // labelFIRST_PRODUCT
            this.labelFIRST_PRODUCT.Name = "labelFIRST_PRODUCT";
            this.labelFIRST_PRODUCT.Location = new System.Drawing.Point(416, 34);
            this.labelFIRST_PRODUCT.Size = new System.Drawing.Size(150, 21);
            this.labelFIRST_PRODUCT.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelFIRST_PRODUCT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelFIRST_PRODUCT.AutoEllipsis = true;
            // linkLabelModifyMSN
            this.linkLabelModifyMSN.Name = "linkLabelModifyMSN";
            this.linkLabelModifyMSN.Location = new System.Drawing.Point(570, 115);
            this.linkLabelModifyMSN.Size = new System.Drawing.Size(30, 18);
            this.linkLabelModifyMSN.Text = "修改";
            // linkLabelModifyQQ
            this.linkLabelModifyQQ.Name = "linkLabelModifyQQ";
            this.linkLabelModifyQQ.Location = new System.Drawing.Point(570, 89);
            this.linkLabelModifyQQ.Size = new System.Drawing.Size(30, 18);
            this.linkLabelModifyQQ.Text = "修改";
            // linkLabelModifyEmail
            this.linkLabelModifyEmail.Name = "linkLabelModifyEmail";
            this.linkLabelModifyEmail.Location = new System.Drawing.Point(600, 89);
            this.linkLabelModifyEmail.Size = new System.Drawing.Size(40, 18);
            this.linkLabelModifyEmail.Text = "邮箱";
            // linkLabelModifyOpenDate
            this.linkLabelModifyOpenDate.Name = "linkLabelModifyOpenDate";
            this.linkLabelModifyOpenDate.Location = new System.Drawing.Point(600, 63);
            this.linkLabelModifyOpenDate.Size = new System.Drawing.Size(52, 18);
            this.linkLabelModifyOpenDate.Text = "开户日期";
            // linkLabelModifyProductKind
            this.linkLabelModifyProductKind.Name = "linkLabelModifyProductKind";
            this.linkLabelModifyProductKind.Location = new System.Drawing.Point(600, 37);
            this.linkLabelModifyProductKind.Size = new System.Drawing.Size(52, 18);
            this.linkLabelModifyProductKind.Text = "服务人员";
            // linkLabelModifyMoney
            this.linkLabelModifyMoney.Name = "linkLabelModifyMoney";
            this.linkLabelModifyMoney.Location = new System.Drawing.Point(570, 11);
            this.linkLabelModifyMoney.Size = new System.Drawing.Size(30, 18);
            this.linkLabelModifyMoney.Text = "修改";
            // linkLabelModifyProduct
            this.linkLabelModifyProduct.Name = "linkLabelModifyProduct";
            this.linkLabelModifyProduct.Location = new System.Drawing.Point(570, 37);
            this.linkLabelModifyProduct.Size = new System.Drawing.Size(30, 18);
            this.linkLabelModifyProduct.Text = "修改";
            // label41
            this.label41.Name = "label41";
            this.label41.Text = "合作过：";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label41.Location = new System.Drawing.Point(340, 192);
            this.label41.Size = new System.Drawing.Size(72, 18);
            // textBoxPost
            this.textBoxPost.Name = "textBoxPost";
            this.textBoxPost.Location = new System.Drawing.Point(84, 268);
            this.textBoxPost.Size = new System.Drawing.Size(160, 21);
            this.textBoxPost.ReadOnly = true;
            this.textBoxPost.BackColor = System.Drawing.Color.Gainsboro;
            // linkLabelModifyPost
            this.linkLabelModifyPost.Name = "linkLabelModifyPost";
            this.linkLabelModifyPost.Location = new System.Drawing.Point(248, 271);
            this.linkLabelModifyPost.Size = new System.Drawing.Size(30, 18);
            this.linkLabelModifyPost.Text = "修改";
            // linkLabelModifySex
            this.linkLabelModifySex.Name = "linkLabelModifySex";
            this.linkLabelModifySex.Location = new System.Drawing.Point(280, 11);
            this.linkLabelModifySex.Size = new System.Drawing.Size(30, 18);
            this.linkLabelModifySex.Text = "性别";
            // buttonToNormal
            this.buttonToNormal.Name = "buttonToNormal";
            this.buttonToNormal.Location = new System.Drawing.Point(784, 416);
            this.buttonToNormal.Size = new System.Drawing.Size(72, 25);
            this.buttonToNormal.Text = "淘回客户";
            // buttonToTrash
            this.buttonToTrash.Name = "buttonToTrash";
            this.buttonToTrash.Location = new System.Drawing.Point(696, 416);
            this.buttonToTrash.Size = new System.Drawing.Size(84, 25);
            this.buttonToTrash.Text = "扔入无效池";
            // linkLabelDailNumber
            this.linkLabelDailNumber.Name = "linkLabelDailNumber";
            this.linkLabelDailNumber.Location = new System.Drawing.Point(228, 37);
            this.linkLabelDailNumber.Size = new System.Drawing.Size(20, 18);
            this.linkLabelDailNumber.Image = textIcon("拨");
            this.linkLabelDailNumber.Cursor = System.Windows.Forms.Cursors.Hand;
            this.toolTip1.SetToolTip(this.linkLabelDailNumber, "输入号码拨号");
            // linkLabelSetAlert
            this.linkLabelSetAlert.Name = "linkLabelSetAlert";
            this.linkLabelSetAlert.Location = new System.Drawing.Point(748, 298);
            this.linkLabelSetAlert.Size = new System.Drawing.Size(22, 22);
            this.linkLabelSetAlert.Image = textIcon("醒");
            this.linkLabelSetAlert.Cursor = System.Windows.Forms.Cursors.Hand;
            this.toolTip1.SetToolTip(this.linkLabelSetAlert, "设置提醒");
            // linkLabelSendSms
            this.linkLabelSendSms.Name = "linkLabelSendSms";
            this.linkLabelSendSms.Location = new System.Drawing.Point(774, 298);
            this.linkLabelSendSms.Size = new System.Drawing.Size(22, 22);
            this.linkLabelSendSms.Image = textIcon("信");
            this.linkLabelSendSms.Cursor = System.Windows.Forms.Cursors.Hand;
            this.toolTip1.SetToolTip(this.linkLabelSendSms, "发手机短信");
            // linkLabelSendSmsTo
            this.linkLabelSendSmsTo.Name = "linkLabelSendSmsTo";
            this.linkLabelSendSmsTo.Location = new System.Drawing.Point(800, 298);
            this.linkLabelSendSmsTo.Size = new System.Drawing.Size(22, 22);
            this.linkLabelSendSmsTo.Image = textIcon("内");
            this.linkLabelSendSmsTo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.toolTip1.SetToolTip(this.linkLabelSendSmsTo, "给归属人发站内短信");
            // linkLabelModifyCustomer
            this.linkLabelModifyCustomer.Name = "linkLabelModifyCustomer";
            this.linkLabelModifyCustomer.Location = new System.Drawing.Point(826, 298);
            this.linkLabelModifyCustomer.Size = new System.Drawing.Size(22, 22);
            this.linkLabelModifyCustomer.Image = textIcon("改");
            this.linkLabelModifyCustomer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.toolTip1.SetToolTip(this.linkLabelModifyCustomer, "修改客户资料");
            // linkLabelModifyHistory
            this.linkLabelModifyHistory.Name = "linkLabelModifyHistory";
            this.linkLabelModifyHistory.Location = new System.Drawing.Point(852, 298);
            this.linkLabelModifyHistory.Size = new System.Drawing.Size(22, 22);
            this.linkLabelModifyHistory.Image = textIcon("史");
            this.linkLabelModifyHistory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.toolTip1.SetToolTip(this.linkLabelModifyHistory, "资料修改历史");
            // linkLabelCopy
            this.linkLabelCopy.Name = "linkLabelCopy";
            this.linkLabelCopy.Location = new System.Drawing.Point(250, 37);
            this.linkLabelCopy.Size = new System.Drawing.Size(20, 18);
            this.linkLabelCopy.Image = textIcon("复");
            this.linkLabelCopy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.toolTip1.SetToolTip(this.linkLabelCopy, "复制电话号码");
            // buttonLocalPhoneDail
            this.buttonLocalPhoneDail.Name = "buttonLocalPhoneDail";
            this.buttonLocalPhoneDail.Location = new System.Drawing.Point(8, 416);
            this.buttonLocalPhoneDail.Size = new System.Drawing.Size(72, 25);
            this.buttonLocalPhoneDail.Text = "本机拨号";
            // buttonMobileDail
            this.buttonMobileDail.Name = "buttonMobileDail";
            this.buttonMobileDail.Location = new System.Drawing.Point(84, 416);
            this.buttonMobileDail.Size = new System.Drawing.Size(72, 25);
            this.buttonMobileDail.Text = "手机拨号";
            // buttonSendSms
            this.buttonSendSms.Name = "buttonSendSms";
            this.buttonSendSms.Location = new System.Drawing.Point(160, 416);
            this.buttonSendSms.Size = new System.Drawing.Size(64, 25);
            this.buttonSendSms.Text = "发短信";
            // buttonSendInvitation
            this.buttonSendInvitation.Name = "buttonSendInvitation";
            this.buttonSendInvitation.Location = new System.Drawing.Point(228, 416);
            this.buttonSendInvitation.Size = new System.Drawing.Size(64, 25);
            this.buttonSendInvitation.Text = "加微信";
            // buttonShare
            this.buttonShare.Name = "buttonShare";
            this.buttonShare.Location = new System.Drawing.Point(296, 416);
            this.buttonShare.Size = new System.Drawing.Size(56, 25);
            this.buttonShare.Text = "共享";
            // buttonApplyOpen
            this.buttonApplyOpen.Name = "buttonApplyOpen";
            this.buttonApplyOpen.Location = new System.Drawing.Point(356, 416);
            this.buttonApplyOpen.Size = new System.Drawing.Size(72, 25);
            this.buttonApplyOpen.Text = "申请开户";
            // buttonSetNext
            this.buttonSetNext.Name = "buttonSetNext";
            this.buttonSetNext.Location = new System.Drawing.Point(760, 382);
            this.buttonSetNext.Size = new System.Drawing.Size(110, 24);
            this.buttonSetNext.Text = "下次联系时间";
            // buttonApplyDirectBroadcast
            this.buttonApplyDirectBroadcast.Name = "buttonApplyDirectBroadcast";
            this.buttonApplyDirectBroadcast.Location = new System.Drawing.Point(432, 416);
            this.buttonApplyDirectBroadcast.Size = new System.Drawing.Size(84, 25);
            this.buttonApplyDirectBroadcast.Text = "申请直播室";
            // buttonDirectBroadcast
            this.buttonDirectBroadcast.Name = "buttonDirectBroadcast";
            this.buttonDirectBroadcast.Location = new System.Drawing.Point(520, 416);
            this.buttonDirectBroadcast.Size = new System.Drawing.Size(84, 25);
            this.buttonDirectBroadcast.Text = "开通直播室";
            // linkLabelMODIFY_VIP_MONEY
            this.linkLabelMODIFY_VIP_MONEY.Name = "linkLabelMODIFY_VIP_MONEY";
            this.linkLabelMODIFY_VIP_MONEY.Location = new System.Drawing.Point(902, 89);
            this.linkLabelMODIFY_VIP_MONEY.Size = new System.Drawing.Size(30, 18);
            this.linkLabelMODIFY_VIP_MONEY.Text = "修改";
            // labelVIP_MONEY
            this.labelVIP_MONEY.Name = "labelVIP_MONEY";
            this.labelVIP_MONEY.Location = new System.Drawing.Point(748, 86);
            this.labelVIP_MONEY.Size = new System.Drawing.Size(150, 21);
            this.labelVIP_MONEY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelVIP_MONEY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelVIP_MONEY.AutoEllipsis = true;
            // label25
            this.label25.Name = "label25";
            this.label25.Text = "仓位：";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label25.Location = new System.Drawing.Point(340, 218);
            this.label25.Size = new System.Drawing.Size(72, 18);
            // labelVIP_OVER_DATE
            this.labelVIP_OVER_DATE.Name = "labelVIP_OVER_DATE";
            this.labelVIP_OVER_DATE.Location = new System.Drawing.Point(748, 60);
            this.labelVIP_OVER_DATE.Size = new System.Drawing.Size(150, 21);
            this.labelVIP_OVER_DATE.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelVIP_OVER_DATE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelVIP_OVER_DATE.AutoEllipsis = true;
            // labelVIP_START_DATE
            this.labelVIP_START_DATE.Name = "labelVIP_START_DATE";
            this.labelVIP_START_DATE.Location = new System.Drawing.Point(748, 34);
            this.labelVIP_START_DATE.Size = new System.Drawing.Size(150, 21);
            this.labelVIP_START_DATE.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelVIP_START_DATE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelVIP_START_DATE.AutoEllipsis = true;
            // labelVIP_NAME
            this.labelVIP_NAME.Name = "labelVIP_NAME";
            this.labelVIP_NAME.Location = new System.Drawing.Point(748, 8);
            this.labelVIP_NAME.Size = new System.Drawing.Size(150, 21);
            this.labelVIP_NAME.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelVIP_NAME.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelVIP_NAME.AutoEllipsis = true;
            // linkLabelMODIFY_VIP
            this.linkLabelMODIFY_VIP.Name = "linkLabelMODIFY_VIP";
            this.linkLabelMODIFY_VIP.Location = new System.Drawing.Point(902, 11);
            this.linkLabelMODIFY_VIP.Size = new System.Drawing.Size(30, 18);
            this.linkLabelMODIFY_VIP.Text = "修改";
            // label22
            this.label22.Name = "label22";
            this.label22.Text = "年龄：";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label22.Location = new System.Drawing.Point(340, 244);
            this.label22.Size = new System.Drawing.Size(72, 18);
            // label21
            this.label21.Name = "label21";
            this.label21.Text = "股龄：";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label21.Location = new System.Drawing.Point(340, 270);
            this.label21.Size = new System.Drawing.Size(72, 18);
            // label19
            this.label19.Name = "label19";
            this.label19.Text = "合作用户：";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label19.Location = new System.Drawing.Point(672, 10);
            this.label19.Size = new System.Drawing.Size(72, 18);
            // linkLabelMODIFY_POSITION
            this.linkLabelMODIFY_POSITION.Name = "linkLabelMODIFY_POSITION";
            this.linkLabelMODIFY_POSITION.Location = new System.Drawing.Point(570, 219);
            this.linkLabelMODIFY_POSITION.Size = new System.Drawing.Size(30, 18);
            this.linkLabelMODIFY_POSITION.Text = "修改";
            // label17
            this.label17.Name = "label17";
            this.label17.Text = "VIP开始：";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label17.Location = new System.Drawing.Point(672, 36);
            this.label17.Size = new System.Drawing.Size(72, 18);
            // linkLabelMODIFY_HAS_JOIN
            this.linkLabelMODIFY_HAS_JOIN.Name = "linkLabelMODIFY_HAS_JOIN";
            this.linkLabelMODIFY_HAS_JOIN.Location = new System.Drawing.Point(570, 193);
            this.linkLabelMODIFY_HAS_JOIN.Size = new System.Drawing.Size(30, 18);
            this.linkLabelMODIFY_HAS_JOIN.Text = "修改";
            // labelHAS_JOIN
            this.labelHAS_JOIN.Name = "labelHAS_JOIN";
            this.labelHAS_JOIN.Location = new System.Drawing.Point(416, 190);
            this.labelHAS_JOIN.Size = new System.Drawing.Size(150, 21);
            this.labelHAS_JOIN.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelHAS_JOIN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelHAS_JOIN.AutoEllipsis = true;
            // label12
            this.label12.Name = "label12";
            this.label12.Text = "VIP到期：";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label12.Location = new System.Drawing.Point(672, 62);
            this.label12.Size = new System.Drawing.Size(72, 18);
            // labelPOSITION
            this.labelPOSITION.Name = "labelPOSITION";
            this.labelPOSITION.Location = new System.Drawing.Point(416, 216);
            this.labelPOSITION.Size = new System.Drawing.Size(150, 21);
            this.labelPOSITION.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelPOSITION.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelPOSITION.AutoEllipsis = true;
            // linkLabelMODIFY_JOINVERSION
            this.linkLabelMODIFY_JOINVERSION.Name = "linkLabelMODIFY_JOINVERSION";
            this.linkLabelMODIFY_JOINVERSION.Location = new System.Drawing.Point(570, 167);
            this.linkLabelMODIFY_JOINVERSION.Size = new System.Drawing.Size(30, 18);
            this.linkLabelMODIFY_JOINVERSION.Text = "修改";
            // labelJOINVERSION
            this.labelJOINVERSION.Name = "labelJOINVERSION";
            this.labelJOINVERSION.Location = new System.Drawing.Point(416, 164);
            this.labelJOINVERSION.Size = new System.Drawing.Size(150, 21);
            this.labelJOINVERSION.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelJOINVERSION.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelJOINVERSION.AutoEllipsis = true;
            // label11
            this.label11.Name = "label11";
            this.label11.Text = "服务费：";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label11.Location = new System.Drawing.Point(672, 88);
            this.label11.Size = new System.Drawing.Size(72, 18);
            // pictureBoxOutputWeixinMsg
            this.pictureBoxOutputWeixinMsg.Name = "pictureBoxOutputWeixinMsg";
            this.pictureBoxOutputWeixinMsg.Location = new System.Drawing.Point(878, 298);
            this.pictureBoxOutputWeixinMsg.Size = new System.Drawing.Size(22, 22);
            this.pictureBoxOutputWeixinMsg.Image = textIcon("出");
            this.pictureBoxOutputWeixinMsg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.toolTip1.SetToolTip(this.pictureBoxOutputWeixinMsg, "导出微信聊天记录");
            // label13
            this.label13.Name = "label13";
            this.label13.Text = "盈亏：";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label13.Location = new System.Drawing.Point(672, 114);
            this.label13.Size = new System.Drawing.Size(72, 18);
            // textBox_NICK_NAME
            this.textBox_NICK_NAME.Name = "textBox_NICK_NAME";
            this.textBox_NICK_NAME.Location = new System.Drawing.Point(748, 138);
            this.textBox_NICK_NAME.Size = new System.Drawing.Size(150, 21);
            this.textBox_NICK_NAME.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBox_NICK_NAME.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.textBox_NICK_NAME.AutoEllipsis = true;
            // label27
            this.label27.Name = "label27";
            this.label27.Text = "微信昵称：";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label27.Location = new System.Drawing.Point(672, 140);
            this.label27.Size = new System.Drawing.Size(72, 18);
            // textBox_REMARK_NAME
            this.textBox_REMARK_NAME.Name = "textBox_REMARK_NAME";
            this.textBox_REMARK_NAME.Location = new System.Drawing.Point(748, 164);
            this.textBox_REMARK_NAME.Size = new System.Drawing.Size(150, 21);
            this.textBox_REMARK_NAME.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBox_REMARK_NAME.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.textBox_REMARK_NAME.AutoEllipsis = true;
            // label30
            this.label30.Name = "label30";
            this.label30.Text = "备注名：";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label30.Location = new System.Drawing.Point(672, 166);
            this.label30.Size = new System.Drawing.Size(72, 18);
            // label_attach_weixin
            this.label_attach_weixin.Name = "label_attach_weixin";
            this.label_attach_weixin.Location = new System.Drawing.Point(748, 190);
            this.label_attach_weixin.Size = new System.Drawing.Size(220, 21);
            this.label_attach_weixin.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_attach_weixin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_attach_weixin.AutoEllipsis = true;
            // label29
            this.label29.Name = "label29";
            this.label29.Text = "归属微信：";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label29.Location = new System.Drawing.Point(672, 192);
            this.label29.Size = new System.Drawing.Size(72, 18);
            // label_signature
            this.label_signature.Name = "label_signature";
            this.label_signature.Location = new System.Drawing.Point(748, 216);
            this.label_signature.Size = new System.Drawing.Size(220, 21);
            this.label_signature.ReadOnly = true;
            this.label_signature.BackColor = System.Drawing.Color.Gainsboro;
            // label15
            this.label15.Name = "label15";
            this.label15.Text = "个性签名：";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label15.Location = new System.Drawing.Point(672, 218);
            this.label15.Size = new System.Drawing.Size(72, 18);
            // label1PlatformId
            this.label1PlatformId.Name = "label1PlatformId";
            this.label1PlatformId.Location = new System.Drawing.Point(416, 60);
            this.label1PlatformId.Size = new System.Drawing.Size(150, 21);
            this.label1PlatformId.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1PlatformId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1PlatformId.AutoEllipsis = true;
            // linkLabel_PlatForm
            this.linkLabel_PlatForm.Name = "linkLabel_PlatForm";
            this.linkLabel_PlatForm.Location = new System.Drawing.Point(570, 63);
            this.linkLabel_PlatForm.Size = new System.Drawing.Size(30, 18);
            this.linkLabel_PlatForm.Text = "修改";
            // label31
            this.label31.Name = "label31";
            this.label31.Text = "电话三：";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label31.Location = new System.Drawing.Point(672, 244);
            this.label31.Size = new System.Drawing.Size(72, 18);
            // labelAge
            this.labelAge.Name = "labelAge";
            this.labelAge.Location = new System.Drawing.Point(416, 242);
            this.labelAge.Size = new System.Drawing.Size(150, 21);
            this.labelAge.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelAge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelAge.AutoEllipsis = true;
            // linkLabelModifyAge
            this.linkLabelModifyAge.Name = "linkLabelModifyAge";
            this.linkLabelModifyAge.Location = new System.Drawing.Point(570, 245);
            this.linkLabelModifyAge.Size = new System.Drawing.Size(30, 18);
            this.linkLabelModifyAge.Text = "修改";
            // label32
            this.label32.Name = "label32";
            this.label32.Text = "备注：";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label32.Location = new System.Drawing.Point(8, 10);
            this.label32.Size = new System.Drawing.Size(72, 18);
            this.label32.Location = new System.Drawing.Point(8, 300);
            // labelStockAge
            this.labelStockAge.Name = "labelStockAge";
            this.labelStockAge.Location = new System.Drawing.Point(416, 268);
            this.labelStockAge.Size = new System.Drawing.Size(150, 21);
            this.labelStockAge.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelStockAge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelStockAge.AutoEllipsis = true;
            // linkLabelModifyStockAge
            this.linkLabelModifyStockAge.Name = "linkLabelModifyStockAge";
            this.linkLabelModifyStockAge.Location = new System.Drawing.Point(570, 271);
            this.linkLabelModifyStockAge.Size = new System.Drawing.Size(30, 18);
            this.linkLabelModifyStockAge.Text = "修改";
            // label33
            this.label33.Name = "label33";
            this.label33.Text = "沟通记录：";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label33.Location = new System.Drawing.Point(8, 10);
            this.label33.Size = new System.Drawing.Size(72, 18);
            this.label33.Location = new System.Drawing.Point(8, 354);
            // labelIsLoss
            this.labelIsLoss.Name = "labelIsLoss";
            this.labelIsLoss.Location = new System.Drawing.Point(748, 112);
            this.labelIsLoss.Size = new System.Drawing.Size(150, 21);
            this.labelIsLoss.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelIsLoss.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelIsLoss.AutoEllipsis = true;
            // linkLabelModifyIsLoss
            this.linkLabelModifyIsLoss.Name = "linkLabelModifyIsLoss";
            this.linkLabelModifyIsLoss.Location = new System.Drawing.Point(902, 115);
            this.linkLabelModifyIsLoss.Size = new System.Drawing.Size(30, 18);
            this.linkLabelModifyIsLoss.Text = "修改";
            // CustomerDetailForm2
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1000, 788);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.label3, this.label23, this.label26, this.labelSOURCE, this.label28, this.buttonClose, this.label14, this.label16, this.labelProperty, this.label18, this.labelCityName, this.label20, this.labelOrderDescribe, this.label2, this.label1314, this.label5, this.linkLabelAddNewTele, this.TabControl1, this.labelCONTENT, this.labelADDR, this.labelCUSTOMER_NAME, this.linkLabelModifyAddress, this.labelCreateUser, this.linkLabelModifyCustomerName, this.linkLabelModifyCity, this.linkLabelModifySource, this.buttonCallBack, this.label4, this.richTextBoxCallBackContent, this.buttonSave, this.btnPrev, this.btnNext, this.checkBoxAutoSave, this.linkLabelModifyProperty, this.labelTelephone, this.labelSecondTele, this.labelThirdTele, this.linkLabelModifyNotes, this.linkLabelChangeState, this.label6, this.labelStatus, this.buttonToShare, this.labelAllocToUser, this.labelDirectBroadcast, this.label7, this.labelQQ, this.label8, this.labelMsn, this.label10, this.label9, this.labelFIRST_PRODUCT, this.linkLabelModifyMSN, this.linkLabelModifyQQ, this.linkLabelModifyEmail, this.linkLabelModifyOpenDate, this.linkLabelModifyProductKind, this.linkLabelModifyMoney, this.linkLabelModifyProduct, this.label41, this.textBoxPost, this.linkLabelModifyPost, this.linkLabelModifySex, this.buttonToNormal, this.buttonToTrash, this.linkLabelDailNumber, this.linkLabelSetAlert, this.linkLabelSendSms, this.linkLabelSendSmsTo, this.linkLabelModifyCustomer, this.linkLabelModifyHistory, this.linkLabelCopy, this.buttonLocalPhoneDail, this.buttonMobileDail, this.buttonSendSms, this.buttonSendInvitation, this.buttonShare, this.buttonApplyOpen, this.buttonSetNext, this.buttonApplyDirectBroadcast, this.buttonDirectBroadcast, this.linkLabelMODIFY_VIP_MONEY, this.labelVIP_MONEY, this.label25, this.labelVIP_OVER_DATE, this.labelVIP_START_DATE, this.labelVIP_NAME, this.linkLabelMODIFY_VIP, this.label22, this.label21, this.label19, this.linkLabelMODIFY_POSITION, this.label17, this.linkLabelMODIFY_HAS_JOIN, this.labelHAS_JOIN, this.label12, this.labelPOSITION, this.linkLabelMODIFY_JOINVERSION, this.labelJOINVERSION, this.label11, this.pictureBoxOutputWeixinMsg, this.label13, this.textBox_NICK_NAME, this.label27, this.textBox_REMARK_NAME, this.label30, this.label_attach_weixin, this.label29, this.label_signature, this.label15, this.label1PlatformId, this.linkLabel_PlatForm, this.label31, this.labelAge, this.linkLabelModifyAge, this.label32, this.labelStockAge, this.linkLabelModifyStockAge, this.label33, this.labelIsLoss, this.linkLabelModifyIsLoss });
            this.Name = "CustomerDetailForm2";
            this.Text = "客户详情";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2003;
            // events
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonCallBack.Click += new System.EventHandler(this.buttonCallBack_Click);
            this.linkLabelAddNewTele.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAddNewTele_LinkClicked);
            this.ToolStripMenuItemCallBackDetail.Click += new System.EventHandler(this.ToolStripMenuItemCallBackDetail_Click);
            this.linkLabelModifyAddress.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelModifyAddress_LinkClicked);
            this.ToolStripMenuItemDail.Click += new System.EventHandler(this.ToolStripMenuItemDail_Click);
            this.DeleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            this.ToolStripMenuItemDeleteWav.Click += new System.EventHandler(this.ToolStripMenuItemDeleteWav_Click);
            this.ToolStripMenuDownloadWav.Click += new System.EventHandler(this.ToolStripMenuPlayWav_Click);
            this.ToolStripMenuItemPlayWav.Click += new System.EventHandler(this.ToolStripMenuItemPlayWav_Click);
            this.linkLabelModifyCustomerName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelModifyCustomerName_LinkClicked);
            this.linkLabelModifyCity.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelModifyCity_LinkClicked);
            this.linkLabelModifySex.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelModifySex_LinkClicked);
            this.linkLabelModifySource.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelModifySource_LinkClicked);
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomerDetailForm2_FormClosing);
            this.linkLabelModifyProperty.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelModifyProperty_LinkClicked);
            this.dataGridView_CallTelphone.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_CallTelphone_DataBindingComplete);
            this.dataGridViewCustomerMessage.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewCustomerMessage_DataBindingComplete);
            this.labelTelephone.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelTelephone_LinkClicked);
            this.labelSecondTele.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelSecondTele_LinkClicked);
            this.labelThirdTele.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelThirdTele_LinkClicked);
            this.contextMenuStrip1.Opened += new System.EventHandler(this.contextMenuStrip1_Opened);
            this.CMcancle.Click += new System.EventHandler(this.CMcancle_Click);
            this.CMcut.Click += new System.EventHandler(this.CMcut_Click);
            this.CMcopy.Click += new System.EventHandler(this.CMcopy_Click);
            this.CMpaste.Click += new System.EventHandler(this.CMpaste_Click);
            this.CMdel.Click += new System.EventHandler(this.CMdel_Click);
            this.CMselectall.Click += new System.EventHandler(this.CMselectall_Click);
            this.linkLabelModifyNotes.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelModifyNotes_LinkClicked);
            this.linkLabelChangeState.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelChangeState_LinkClicked);
            this.buttonToShare.Click += new System.EventHandler(this.buttonToShare_Click);
            this.TabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.contextMenuStrip2.Opened += new System.EventHandler(this.contextMenuStrip2_Opened);
            this.CMcancle2.Click += new System.EventHandler(this.CMcancle2_Click);
            this.CMcut2.Click += new System.EventHandler(this.CMcut2_Click);
            this.CMcopy2.Click += new System.EventHandler(this.CMcopy2_Click);
            this.CMpaste2.Click += new System.EventHandler(this.CMpaste2_Click);
            this.CMdel2.Click += new System.EventHandler(this.CMdel2_Click);
            this.CMselectall2.Click += new System.EventHandler(this.CMselectall2_Click);
            this.linkLabelModifyProduct.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelModifyProduct_LinkClicked);
            this.linkLabelModifyMoney.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelModifyMoney_LinkClicked);
            this.linkLabelModifyQQ.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelModifyQQ_LinkClicked);
            this.linkLabelModifyEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelModifyEmail_LinkClicked);
            this.linkLabelModifyOpenDate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelModifyOpenDate_LinkClicked);
            this.linkLabelModifyProductKind.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelModifyProductKind_LinkClicked);
            this.linkLabelModifyMSN.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelModifyMSN_LinkClicked);
            this.toolStripMenuItemNewService.Click += new System.EventHandler(this.toolStripMenuItemNewService_Click);
            this.linkLabelModifyPost.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelModifyPost_LinkClicked);
            this.ToolStripMenuItemRecommend.Click += new System.EventHandler(this.ToolStripMenuItemRecommend_Click);
            this.buttonToNormal.Click += new System.EventHandler(this.buttonToNormal_Click);
            this.buttonToTrash.Click += new System.EventHandler(this.buttonToTrash_Click);
            this.linkLabelModifyCustomer.Click += new System.EventHandler(this.linkLabelModifyCustomer_Click);
            this.linkLabelSetAlert.Click += new System.EventHandler(this.linkLabelSetAlert_Click);
            this.linkLabelDailNumber.Click += new System.EventHandler(this.linkLabelDailNumber_Click);
            this.linkLabelSendSms.Click += new System.EventHandler(this.linkLabelSendSms_Click);
            this.linkLabelSendSmsTo.Click += new System.EventHandler(this.linkLabelSendSmsTo_Click);
            this.linkLabelModifyHistory.Click += new System.EventHandler(this.linkLabelModifyHistory_Click);
            this.linkLabelCopy.Click += new System.EventHandler(this.linkLabelCopy_Click);
            this.buttonSetNext.Click += new System.EventHandler(this.buttonSetNext_Click);
            this.buttonShare.Click += new System.EventHandler(this.buttonShare_Click);
            this.buttonSendSms.Click += new System.EventHandler(this.buttonSendSms_Click);
            this.buttonSendInvitation.Click += new System.EventHandler(this.buttonSendInvitation_Click);
            this.buttonLocalPhoneDail.Click += new System.EventHandler(this.buttonLocalPhoneDail_Click);
            this.buttonMobileDail.Click += new System.EventHandler(this.buttonMobileDail_Click);
            this.toolStripMenuItemTelephoneOne.Click += new System.EventHandler(this.toolStripMenuItemTelephoneOne_Click);
            this.ToolStripMenuItemTelephoneTwo.Click += new System.EventHandler(this.ToolStripMenuItemTelephoneTwo_Click);
            this.ToolStripMenuItemTelephoneThree.Click += new System.EventHandler(this.ToolStripMenuItemTelephoneThree_Click);
            this.ToolStripMenuItemWxOne.Click += new System.EventHandler(this.ToolStripMenuItemWxOne_Click);
            this.toolStripMenuItemMoreMessage.Click += new System.EventHandler(this.toolStripMenuItemMoreMessage_Click);
            this.buttonApplyOpen.Click += new System.EventHandler(this.buttonApplyOpen_Click);
            this.buttonDirectBroadcast.Click += new System.EventHandler(this.buttonDirectBroadcast_Click);
            this.buttonApplyDirectBroadcast.Click += new System.EventHandler(this.buttonApplyDirectBroadcast_Click);
            this.linkLabelMODIFY_HAS_JOIN.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMODIFY_HAS_JOIN_LinkClicked);
            this.linkLabelMODIFY_POSITION.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMODIFY_POSITION_LinkClicked);
            this.linkLabelMODIFY_JOINVERSION.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMODIFY_JOINVERSION_LinkClicked);
            this.linkLabelMODIFY_VIP.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMODIFY_VIP_LinkClicked);
            this.linkLabelMODIFY_VIP_MONEY.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMODIFY_VIP_MONEY_LinkClicked);
            this.ModifyStockToolStripMenuItem.Click += new System.EventHandler(this.ModifyStockToolStripMenuItem_Click);
            this.pictureBoxOutputWeixinMsg.Click += new System.EventHandler(this.pictureBoxOutputWeixinMsg_Click);
            this.AddToolStripMenuItem.Click += new System.EventHandler(this.AddToolStripMenuItem_Click);
            this.ModifyToolStripMenuItem.Click += new System.EventHandler(this.ModifyToolStripMenuItem_Click);
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            this.DetailToolStripMenuItem.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            this.dataGridViewStockTrade.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewStockTrade_DataBindingComplete);
            this.dataGridViewStockTrade.DoubleClick += new System.EventHandler(this.dataGridViewStockTrade_DoubleClick);
            this.ToolStripMenuItem_history.Click += new System.EventHandler(this.ToolStripMenuItem_history_Click);
            this.ToolStripMenuItem_customer_detail.Click += new System.EventHandler(this.ToolStripMenuItem_customer_detail_Click);
            this.linkLabel_PlatForm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_PlatForm_LinkClicked);
            this.linkLabelModifyAge.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelModifyAge_LinkClicked);
            this.linkLabelModifyStockAge.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelModifyStockAge_LinkClicked);
            this.linkLabelModifyIsLoss.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelModifyIsLoss_LinkClicked);
            this.NewToolStripMenuItem.Click += new System.EventHandler(this.NewToolStripMenuItem_Click);
            this.DetailStockToolStripMenuItem.Click += new System.EventHandler(this.DetailStockToolStripMenuItem_Click);
            this.DeleteStocckToolStripMenuItem.Click += new System.EventHandler(this.DeleteStocckToolStripMenuItem_Click);
            this.dataGridView_stock.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_stock_DataBindingComplete);
            // every grid fills its width by the columns' FillWeight once it is bound
            this.dataGridViewCustomerTalkback.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.fillGridColumns);
            this.dataGridView_CallTelphone.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.fillGridColumns);
            this.dataGridView_MobileSendSms.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.fillGridColumns);
            this.dataGridViewCustomerService.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.fillGridColumns);
            this.dataGridViewCustomerMessage.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.fillGridColumns);
            this.dataGridView_stock.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.fillGridColumns);
            this.dataGridViewStockTrade.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.fillGridColumns);
            this.dataGridViewTelBind.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.fillGridColumns);
            this.contextMenuStripTalkCall.ResumeLayout(false);
            this.tabPageCallRecord.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCustomerTalkback)).EndInit();
            this.TabControl1.ResumeLayout(false);
            this.tabPageCallTelephone.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_CallTelphone)).EndInit();
            this.contextMenuStrip_CallTelphone.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabPageMobileSms.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_MobileSendSms)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.tabPageCustomerService.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCustomerService)).EndInit();
            this.contextMenuStripCustomerService.ResumeLayout(false);
            this.contextMenuStripTelephoneList.ResumeLayout(false);
            this.contextMenuStripWeixin.ResumeLayout(false);
            this.tabPageWxMessage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCustomerMessage)).EndInit();
            this.contextMenuStripWx.ResumeLayout(false);
            this.tabPageStock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_stock)).EndInit();
            this.contextMenuStripStock.ResumeLayout(false);
            this.tabPageStockTrade.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStockTrade)).EndInit();
            this.contextMenuStrip_StockTrade.ResumeLayout(false);
            this.tabPageTelBind.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTelBind)).EndInit();
            this.contextMenuStrip3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Sets every column of a bound grid to fill by its FillWeight, then lays the grid out again once the
        /// binding code has set the weights (Mono recomputes the fill only when the grid is laid out).
        /// </summary>
        private void fillGridColumns(object sender, System.Windows.Forms.DataGridViewBindingCompleteEventArgs e)
        {
            System.Windows.Forms.DataGridView grid = sender as System.Windows.Forms.DataGridView;
            if (grid == null)
                return;
            foreach (System.Windows.Forms.DataGridViewColumn column in grid.Columns)
                column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            if (!grid.IsHandleCreated)
                return;
            grid.BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate
            {
                if (grid.IsDisposed)
                    return;
                grid.Width = grid.Width - 1;
                grid.PerformLayout();
                if (grid.Parent != null)
                    grid.Parent.PerformLayout();
            }));
        }

        /// <summary>
        /// The card's small picture buttons have no art: each shows one character on a light square.
        /// </summary>
        private static System.Drawing.Image textIcon(string text)
        {
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(20, 20);
            try
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
                using (System.Drawing.Font font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9f))
                {
                    g.Clear(System.Drawing.Color.LightSteelBlue);
                    g.DrawRectangle(System.Drawing.Pens.SteelBlue, 0, 0, 19, 19);
                    System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
                    sf.Alignment = System.Drawing.StringAlignment.Center;
                    sf.LineAlignment = System.Drawing.StringAlignment.Center;
                    g.DrawString(text, font, System.Drawing.Brushes.Navy, new System.Drawing.RectangleF(0, 0, 20, 20), sf);
                }
            }
            catch (System.Exception)
            {
            }
            return bmp;
        }
    }
}
