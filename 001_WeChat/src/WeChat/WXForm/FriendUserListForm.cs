using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.objs;
using SampleDocking;
using Wechat.WXForm.Controls;

namespace Wechat.WXForm
{
    /// <summary>
    /// “联系人”：当前微信号的全部好友和群，可按名称、拼音查找，点击打开聊天
    /// </summary>
    public class FriendUserListForm : UserControl
    {
        private IWXMainUI mMainUI = null;
        private TextBox textBoxSearch;
        private WChatList listFriend;

        public FriendUserListForm(IWXMainUI ui)
        {
            mMainUI = ui;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.textBoxSearch = new TextBox();
            this.listFriend = new WChatList();
            this.SuspendLayout();
            this.textBoxSearch.Dock = DockStyle.Top;
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.TextChanged += new EventHandler(this.textBoxSearch_TextChanged);
            this.listFriend.Dock = DockStyle.Fill;
            this.listFriend.Name = "listFriend";
            this.listFriend.UserChoosed += new Action<WXUser>(this.listFriend_UserChoosed);
            this.Controls.Add(this.listFriend);
            this.Controls.Add(this.textBoxSearch);
            this.Name = "FriendUserListForm";
            this.ResumeLayout(false);
        }

        private void runUI(Action a)
        {
            if (this.IsHandleCreated && this.InvokeRequired)
                this.BeginInvoke(a);
            else
                a();
        }

        private void textBoxSearch_TextChanged(object sender, EventArgs e)
        {
            List<object> l = mMainUI.search(this.textBoxSearch.Text.Trim());
            if (l != null)
                this.listFriend.reset(l);
        }

        private void listFriend_UserChoosed(WXUser u)
        {
            mMainUI.onChangeChatFriend(u, 1);
        }

        /// <summary>
        /// 当前微信号的全部联系人；null清空（微信号退出）
        /// </summary>
        public void onGetAllContact(List<object> lst)
        {
            runUI(() => this.listFriend.reset(lst));
        }

        public void onGetNewUser(WXUser u)
        {
            runUI(() =>
            {
                if (u != null && !this.listFriend.Items.Contains(u))
                    this.listFriend.Items.Add(u);
            });
        }

        public void MoveToNextFriend(int keyUp)
        {
            this.listFriend.moveSelect(keyUp);
        }

        public void exit()
        {
            runUI(() => this.listFriend.Items.Clear());
        }
    }
}
