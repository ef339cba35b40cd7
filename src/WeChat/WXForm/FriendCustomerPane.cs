using System;
using System.Windows.Forms;
using com.solvetec.crm.objs;
using SampleDocking;

namespace Wechat.WXForm
{
    /// <summary>
    /// 微信窗口右边关于当前聊天好友的客户的页（客户信息、持股荐股）：换好友时记下好友，
    /// 只在这一页显示时才读库
    /// </summary>
    public abstract class FriendCustomerPane : UserControl
    {
        protected IWXMainUI mMainUI = null;
        protected Label labelTip;
        protected WXUser mFriend = null;
        private bool mbCurrentPageIsMe = false;
        private bool mbLoaded = false;

        protected FriendCustomerPane(IWXMainUI ui)
        {
            mMainUI = ui;
            this.labelTip = new Label();
            this.labelTip.Dock = DockStyle.Top;
            this.labelTip.Height = 22;
            this.labelTip.Name = "labelTip";
            this.labelTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Name = GetType().Name;
        }

        /// <summary>
        /// 换了聊天好友
        /// </summary>
        public void search(WXUser friend)
        {
            mFriend = friend;
            mbLoaded = false;
            if (mbCurrentPageIsMe)
                reload();
        }

        /// <summary>
        /// bCurrentPageIsMe：这一页是不是正在显示
        /// </summary>
        public void loadHistory(bool bCurrentPageIsMe)
        {
            mbCurrentPageIsMe = bCurrentPageIsMe;
            if (mbCurrentPageIsMe && !mbLoaded)
                reload();
        }

        private void reload()
        {
            mbLoaded = true;
            if (mFriend != null && mFriend.Customer_id > 0)
            {
                load(mFriend.Customer_id);
                return;
            }
            load(0);
            this.labelTip.Text = mFriend == null ? "" : mFriend.ShowName + "还不是客户";
        }

        /// <summary>
        /// 显示客户customer_id的内容；0清空
        /// </summary>
        protected abstract void load(int customer_id);
    }
}
