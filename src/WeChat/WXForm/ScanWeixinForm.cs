using System;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.objs;
using com.solvetec.crm.WeixinApp;
using SampleDocking;
using Wechat.WXForm.Controls;

namespace Wechat.WXForm
{
    /// <summary>
    /// “我的微信号”：已登录的微信号列表（头像、昵称、未读数），添加微信号扫码登录，点击切换当前微信号
    /// </summary>
    public class ScanWeixinForm : UserControl
    {
        private IWXMainUI mMainUI = null;
        private Button buttonAddWeixin;
        private WChatList listAccount;

        public ScanWeixinForm(IWXMainUI ui)
        {
            mMainUI = ui;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.buttonAddWeixin = new Button();
            this.listAccount = new WChatList();
            this.SuspendLayout();
            this.buttonAddWeixin.Dock = DockStyle.Top;
            this.buttonAddWeixin.Height = 32;
            this.buttonAddWeixin.Name = "buttonAddWeixin";
            this.buttonAddWeixin.Text = "添加微信号";
            this.buttonAddWeixin.Click += new EventHandler(this.buttonAddWeixin_Click);
            this.listAccount.Dock = DockStyle.Fill;
            this.listAccount.Name = "listAccount";
            this.listAccount.UserChoosed += new Action<WXUser>(this.listAccount_UserChoosed);
            this.Controls.Add(this.listAccount);
            this.Controls.Add(this.buttonAddWeixin);
            this.Name = "ScanWeixinForm";
            this.ResumeLayout(false);
        }

        private void runUI(Action a)
        {
            if (this.IsHandleCreated && this.InvokeRequired)
                this.BeginInvoke(a);
            else
                a();
        }

        private void buttonAddWeixin_Click(object sender, EventArgs e)
        {
            mMainUI.onAddNewWx();
        }

        private void listAccount_UserChoosed(WXUser u)
        {
            mMainUI.onChangeAccount(u);
        }

        public void onGetSelfInfo(WXUser me, IWXAccountService was)
        {
            runUI(() =>
            {
                if (me == null || this.listAccount.Items.Contains(me))
                    return;
                this.listAccount.Items.Add(me);
                if (this.listAccount.SelectedIndex < 0)
                    this.listAccount.SelectedIndex = 0;
            });
        }

        public void onWXLogOut(IWXAccountService was)
        {
            WXUser me = was.me;
            runUI(() =>
            {
                this.listAccount.Items.Remove(me);
            });
        }

        /// <summary>
        /// 未读数变了，重画列表
        /// </summary>
        public void unReadChanged()
        {
            runUI(() => this.listAccount.Invalidate());
        }

        public void incrUnRead()
        {
            unReadChanged();
        }

        /// <summary>
        /// F2：切换到下一个微信号，最后一个之后回到第一个
        /// </summary>
        public void changeUser()
        {
            int n = this.listAccount.Items.Count;
            if (n == 0)
                return;
            this.listAccount.SelectedIndex = (this.listAccount.SelectedIndex + 1) % n;
            this.listAccount.choose();
        }

        public void exit()
        {
            runUI(() => this.listAccount.Items.Clear());
        }
    }
}
