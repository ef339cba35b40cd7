using System;
using System.Windows.Forms;
using com.solvetec.crm.objs;
using SampleDocking;
using Wechat.WXForm.Controls;

namespace Wechat.WXForm
{
    /// <summary>
    /// 微信窗口左边的好友列表页（最近联系人、联系人）：上面查找框，下面好友列表，点击好友打开聊天。
    /// 账号线程的通知经runUI转到窗口线程
    /// </summary>
    public abstract class FriendListPane : UserControl
    {
        protected IWXMainUI mMainUI = null;
        protected TextBox textBoxSearch;
        protected WChatList listFriend;

        protected FriendListPane(IWXMainUI ui)
        {
            mMainUI = ui;
            this.textBoxSearch = new TextBox();
            this.listFriend = new WChatList();
            this.SuspendLayout();
            this.textBoxSearch.Dock = DockStyle.Top;
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.TextChanged += delegate { onSearch(this.textBoxSearch.Text); };
            this.listFriend.Dock = DockStyle.Fill;
            this.listFriend.Name = "listFriend";
            this.listFriend.UserChoosed += new Action<WXUser>(onChoose);
            this.Controls.Add(this.listFriend);
            this.Controls.Add(this.textBoxSearch);
            this.Name = GetType().Name;
            this.ResumeLayout(false);
        }

        protected abstract void onSearch(string keyword);

        protected abstract void onChoose(WXUser u);

        protected void runUI(Action a)
        {
            if (this.IsHandleCreated && this.InvokeRequired)
                this.BeginInvoke(a);
            else
                a();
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
