using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using Crownwood.DotNetMagic.Forms;

namespace SampleDocking
{
    /// <summary>
    /// 主窗口：菜单打开各功能窗口，窗口以标签页停靠在主区域
    /// </summary>
    public partial class MainForm : DotNetMagicForm
    {
        public MainForm()
        {
            InitializeComponent();
            initMenu();
            toolStripStatusUser.Text = "当前用户：" + RunContext.getInstance().user.real_name;
            setTelephoneStatus();
        }

        /// <summary>
        /// 菜单：每一项打开一个功能窗口，没有权限的项不显示
        /// </summary>
        private void initMenu()
        {
            ToolStripMenuItem customer = addMenu("客户");
            addMenuItem(customer, "全部客户", 77, () => new CustomerListForm());
            addMenuItem(customer, "我的客户", 92, () => new CustomerMeNewListForm());
            addMenuItem(customer, "我的个人客户", 92, () => new CustomerMePersonListForm());
            addMenuItem(customer, "未分配客户", 102, () => new CustomerNoAllocListForm());
            addMenuItem(customer, "共享给我的客户", 513, () => new CustomerToMeShareListForm());
            addMenuItem(customer, "共享池", 185, () => new CustomerTrashListForm());
            addMenuItem(customer, "部门状态变更记录", 1151, () => new HistoryStatusListForm(2));
            addMenuItem(customer, "我的状态变更记录", 1151, () => new HistoryStatusListForm(3));
            addDialogItem(customer, "共享池平均分配", 103, () =>
            {
                List<int> ids = new List<int>();
                CustomerDB db = new CustomerDB();
                db.set_is_share();
                db.getAllCustomerId(ids);
                return new AvgAllocShareCustomerForm(ids);
            });
            addDialogItem(customer, "超期未联系转共享池", 185, () => new OverDaysNoContactToTrashCustomerForm());
            addDialogItem(customer, "选择客户", 77, () => new CustomerSelectForm());

            ToolStripMenuItem talkback = addMenu("回访");
            addMenuItem(talkback, "我的回访记录", 113, () => new CustomerTalkbackMeListForm());
            addMenuItem(talkback, "部门回访记录", 110, () => new CustomerTalkbackMyGroupListForm());
            addDialogItem(talkback, "导入回访记录", 113, () => new CustomerTalkbackImportForm());

            ToolStripMenuItem telephone = addMenu("电话");
            addMenuItem(telephone, "部门通话记录", 105, () => new CallTelphoneMyGroupListForm());
            addMenuItem(telephone, "推荐录音", 993, () => new CallTelephoneRecommendListForm());
            addDialogItem(telephone, "新建话术", 360, () => new TelephoneKnowledgeModifyForm());
            addMenuItem(telephone, "内部电话簿", 353, () => new UserTelephoneListForm());
            addDialogItem(telephone, "选择员工电话", 353, () => new UserTelephoneSelectForm());

            ToolStripMenuItem sms = addMenu("短信");
            addMenuItem(sms, "我发送的站内短信", 119, () => new SmsMySendListForm());
            addMenuItem(sms, "全部发送短信", 301, () => new MobileSendSmsListForm());
            addMenuItem(sms, "部门发送短信", 1188, () => new MobileSendSmsGroupListForm());
            addMenuItem(sms, "全部接收短信", 302, () => new MobileRecvSmsListForm());
            addMenuItem(sms, "我收到的短信", 271, () => new MobileMyRecvSmsListForm());
            addMenuItem(sms, "部门接收短信", 1187, () => new MobileRecvSmsGroupListForm());
            addDialogItem(sms, "短信卡", 301, () => new MobileCardSelectForm());
            addMenuItem(sms, "我的工作手机", 2354, () => new UserMobilePersonListForm());

            ToolStripMenuItem stat = addMenu("统计");
            addMenuItem(stat, "员工客户数量统计", 104, () => new CustomerAmountStatForm());
            addMenuItem(stat, "客户联系统计", 370, () => new CustomerContactStatForm());
            addMenuItem(stat, "客户分类变化趋势", 368, () => new CustomerPropertyChangeAnalyseForm());
            addMenuItem(stat, "新客户发展趋势", 367, () => new NewCustomerStatForm());
            addMenuItem(stat, "部门话务统计", 583, () => new CallTelphoneGroupListStatForm());
            addMenuItem(stat, "公司话务统计", 1133, () => new CallTelphoneListStatForm());
            addMenuItem(stat, "话务量分析", 370, () => new CallTelphoneStatForm());
            addMenuItem(stat, "微信进粉请求统计", 370, () => new WeixinCustomerAddStatForm());
            addMenuItem(stat, "微信进粉统计", 370, () => new WeixinCustomerGroupStatForm());
            addMenuItem(stat, "微信号客户统计", 370, () => new WeixinRcontactGroupStatListForm());

            ToolStripMenuItem weixin = addMenu("微信");
            addMenuItem(weixin, WEIXIN_CHAT_TITLE, 233, createWeixinChatForm);
            addMenuItem(weixin, "员工微信号", 2346, () => new UserWeixinListForm());
            addMenuItem(weixin, "微信联系人", 2371, () => new RcontactListForm());
            addMenuItem(weixin, "本部门微信联系人", 2371, () => new RcontactMyGroupListForm());
            addMenuItem(weixin, "微信聊天记录", 2364, () => new MessageListForm());
            addMenuItem(weixin, "我的微信聊天记录", 2368, () => new MessageMePersonListForm());
            addMenuItem(weixin, "微信聊天客户", 2364, () => new MessageCustomerListForm());
            addMenuItem(weixin, "本部门微信聊天客户", 2364, () => new MessageGroupCustomerListForm());
            addMenuItem(weixin, "微信转账", 977, () => new WeixinMoneyListForm());
            addMenuItem(weixin, "加好友请求记录", 255, () => new WxAddQuestHistoryGroupListForm());
            addMenuItem(weixin, "过滤词设置", 1136, () => new StopWordListForm());
            addMenuItem(weixin, "常用语", 2396, () => new GreetListForm());
            addDialogItem(weixin, "新建策划文案", 239, () => new CopyWriteModifyForm());
            addDialogItem(weixin, "新建朋友圈素材", 634, () => new FriendMaterialModifyForm());

            ToolStripMenuItem admin = addMenu("系统管理");
            addMenuItem(admin, "员工管理", 13, () => new UserInfoListForm());
            addMenuItem(admin, "员工等级", 2378, () => new UserLevelListForm());
            addMenuItem(admin, "权限资源管理", 38, () => new PrivilegeResourceListForm());
            addDialogItem(admin, "权限复制", 38, () => new PrivilegeCopyForm());
            addDialogItem(admin, "新建短信过滤词", 256, () => new SmsFilterWordModifyForm());
            addDialogItem(admin, "文档分类设置", 359, () => new DocumentKindModifyForm());
            addDialogItem(admin, "新建文档", 359, () => new DocumentModifyForm());
            addDialogItem(admin, "新建股票", 256, () => new StockModifyForm());
            addDialogItem(admin, "新建交易平台", 256, () => new FinancePlatformModifyForm());
            addDialogItem(admin, "新建合作版本", 256, () => new JoinVersionModifyForm());
            addDialogItem(admin, "录音通话呼出时长转分钟数", 256, () => new TurnCallTelphoneSecondsToMinutesForm());

            ToolStripMenuItem system = addMenu("系统");
            system.DropDownItems.Add("退出", null, delegate { Close(); });
            foreach (ToolStripMenuItem menu in menuStripMain.Items)
                menu.Visible = menu.DropDownItems.Count > 0;
        }

        private ToolStripMenuItem addMenu(string title)
        {
            ToolStripMenuItem menu = new ToolStripMenuItem(title);
            menuStripMain.Items.Add(menu);
            return menu;
        }

        private void addMenuItem(ToolStripMenuItem menu, string title, int privilege_id, Func<Form> create)
        {
            if (!CommonDataCache.getInstance().hasPrivi(privilege_id))
                return;
            menu.DropDownItems.Add(title, null, delegate
            {
                Form form = create();
                addOtherWindow(title, form);
            });
        }

        /// <summary>
        /// 没有入口的对话框：从菜单以新建方式打开
        /// </summary>
        private void addDialogItem(ToolStripMenuItem menu, string title, int privilege_id, Func<Form> create)
        {
            if (!CommonDataCache.getInstance().hasPrivi(privilege_id))
                return;
            menu.DropDownItems.Add(title, null, delegate
            {
                create().ShowDialog(this);
            });
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            //整个系统没有客户时提醒修复数据库
            if (new CustomerDB().getCount() == 0)
                new NoCustomerAlertForm().ShowDialog(this);
        }

        /// <summary>
        /// 把窗口作为一个标签页加入主区域，已经打开的同名窗口直接选中
        /// </summary>
        public void addOtherWindow(string title, Form form)
        {
            foreach (TabPage page in tabControlMain.TabPages)
            {
                if (page.Text == title && page.Tag is Form && ((Form)page.Tag).GetType() == form.GetType())
                {
                    tabControlMain.SelectedTab = page;
                    return;
                }
            }
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            TabPage tab = new TabPage(title);
            tab.Tag = form;
            tab.Controls.Add(form);
            form.FormClosed += delegate { tabControlMain.TabPages.Remove(tab); };
            tabControlMain.TabPages.Add(tab);
            tabControlMain.SelectedTab = tab;
            List<Action> restore = new List<Action>();
            keepGridColumns(form, restore);
            form.Show();
            foreach (Action a in restore)
                a();
        }

        /// <summary>
        /// Mono 在表格句柄创建时按数据源重新生成自动生成的列：窗口在构造时绑定的表格，
        /// 停靠显示时丢掉了构造时设置的列标题、隐藏列、宽度、顺序和格式，显示后按列名恢复
        /// </summary>
        private static void keepGridColumns(Control parent, List<Action> restore)
        {
            foreach (Control control in parent.Controls)
            {
                DataGridView grid = control as DataGridView;
                if (grid != null && grid.DataSource != null && !grid.IsHandleCreated)
                {
                    List<object[]> saved = new List<object[]>();
                    foreach (DataGridViewColumn column in grid.Columns)
                        saved.Add(new object[] { column.Name, column.HeaderText, column.Visible, column.Width, column.DisplayIndex, column.DefaultCellStyle.Clone() });
                    saved.Sort((x, y) => ((int)x[4]).CompareTo((int)y[4]));
                    DataGridViewColumn first = grid.Columns.Count > 0 ? grid.Columns[0] : null;
                    restore.Add(delegate
                    {
                        if (first == null || grid.Columns.Contains(first))
                            return;
                        // Mono 的列顺序按DisplayIndex重排，把列按原来的顺序逐个移到最后，即得原来的顺序
                        int end = grid.Columns.Count;
                        foreach (object[] c in saved)
                        {
                            DataGridViewColumn column = grid.Columns[(string)c[0]];
                            if (column == null)
                                continue;
                            column.HeaderText = (string)c[1];
                            column.Visible = (bool)c[2];
                            column.Width = (int)c[3];
                            column.DefaultCellStyle = (DataGridViewCellStyle)c[5];
                            column.DisplayIndex = end++;
                        }
                    });
                }
                keepGridColumns(control, restore);
            }
        }

        /// <summary>
        /// 打开客户资料；还不是客户的号码打开新建客户窗口
        /// </summary>
        public void OpenCustomerWindow(CustomerInfo customer)
        {
            if (customer.customer_id > 0)
                new CustomerDetailForm2(customer.customer_id).Show();
            else
                new CustomerModifyForm(customer.telephone).Show();
        }

        /// <summary>
        /// 占线来电：打开来电客户的资料
        /// </summary>
        public void OpenUserBusyWindow(CustomerInfo customer)
        {
            OpenCustomerWindow(customer);
        }

        #region 微信
        private const string WEIXIN_CHAT_TITLE = "微信客服";

        /// <summary>
        /// 微信客服窗口只有一个：已经打开时用它，否则以当前员工新建
        /// </summary>
        private Form createWeixinChatForm()
        {
            WeChatRunContext context = WeChatRunContext.getInstance();
            if (context.main_form != null && !context.main_form.IsDisposed)
                return context.main_form;
            context.user_id = RunContext.getInstance().user.user_id;
            context.group_id = RunContext.getInstance().user.group_id;
            return new WeixinChatForm();
        }

        /// <summary>
        /// 客户对应的微信联系人id，没有时为0
        /// </summary>
        private static int getRcontactId(int customer_id)
        {
            WeixinRcontactInfo rcontact = WeChatDB.WeChatDBApp.getRContact().getRcontactInfoByCustomerId(customer_id);
            return rcontact == null ? 0 : rcontact.id;
        }

        /// <summary>
        /// 客户的微信聊天记录窗口，由调用者放进自己的界面
        /// </summary>
        public Form getMsgHistoryForm(int customerId, string uin)
        {
            Wechat.WXForm.WeChatHistoryListForm form = new Wechat.WXForm.WeChatHistoryListForm(getRcontactId(customerId), uin);
            form.setMainUI(WeChatRunContext.getInstance().main_form);
            form.loadHistory(true);
            form.showMoveMessage();
            return form;
        }

        public void resetHistoryMsgForm(int customerId, string uin, Form form)
        {
            Wechat.WXForm.WeChatHistoryListForm history = form as Wechat.WXForm.WeChatHistoryListForm;
            if (history == null)
                return;
            history.reset(getRcontactId(customerId), uin);
            history.loadHistory(true);
            history.showMoveMessage();
        }

        /// <summary>
        /// 打开客户的微信聊天，成功返回null，否则返回提示
        /// </summary>
        public string gotoWechatPage(int customer_id)
        {
            string err = WeChatRunContext.getInstance().gotoSpecialFriendChat(customer_id);
            if (err == null)
                addOtherWindow(WEIXIN_CHAT_TITLE, WeChatRunContext.getInstance().main_form);
            return err;
        }

        public string gotoWechatPageByRcontactId(int rcontact_id)
        {
            string err = WeChatRunContext.getInstance().gotoSpecialFriendChatByRcontactId(rcontact_id);
            if (err == null)
                addOtherWindow(WEIXIN_CHAT_TITLE, WeChatRunContext.getInstance().main_form);
            return err;
        }

        /// <summary>
        /// 微信号的资料改了：缓存中的员工微信号从数据库重读
        /// </summary>
        public void onModifyWeixinInfo(int user_id, string uin)
        {
            UserWeixinInfo cached = CommonDataCache.getInstance().getUserWeixin(uin);
            if (cached != null)
                new UserWeixinDB().get(uin, cached);
        }

        /// <summary>
        /// 微信聊天记录窗口。从聊天记录打开时msgId是消息id，id是微信联系人id；
        /// 从客户打开时msgId为0或-1，id是客户id
        /// </summary>
        public void showMoreHistoryMessage(string uin, int id, int msgId)
        {
            int rcontact_id = msgId > 0 ? id : getRcontactId(id);
            if (rcontact_id <= 0)
            {
                CrmMessageBox.Show("该客户没有微信聊天记录", "提醒窗口");
                return;
            }
            Wechat.WXForm.WeChatHistoryListForm form = new Wechat.WXForm.WeChatHistoryListForm(rcontact_id, uin);
            form.Text = "微信聊天记录";
            form.setMainUI(WeChatRunContext.getInstance().main_form);
            form.Show();
            form.loadHistory(true);
            form.showMoveMessage();
        }

        private Timer flashTimer = null;
        private string flashTitle = null;

        /// <summary>
        /// 有未读微信消息时标题闪烁提醒，flash为false时停止
        /// </summary>
        public void setFlash(bool flash)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool>(setFlash), flash);
                return;
            }
            if (flashTitle == null)
                flashTitle = Text;
            if (flashTimer == null)
            {
                flashTimer = new Timer();
                flashTimer.Interval = 500;
                flashTimer.Tick += delegate { Text = Text == flashTitle ? "【新微信消息】" + flashTitle : flashTitle; };
            }
            flashTimer.Enabled = flash;
            if (!flash)
                Text = flashTitle;
        }
        #endregion

        /// <summary>
        /// 显示两条电话线路的状态
        /// </summary>
        public void setTelephoneStatus()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(setTelephoneStatus));
                return;
            }
            RunContext context = RunContext.getInstance();
            toolStripStatusTelephone.Text = "线路一：" + (context.telephone_one_status == 1 ? "摘机" : "挂机")
                + "  线路二：" + (context.telephone_two_status == 1 ? "摘机" : "挂机");
        }
    }
}
