using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.objs;
using SampleDocking;

namespace Wechat.WXForm
{
    /// <summary>
    /// “最近联系人”：当前微信号最近聊天的好友，有新消息的移到最上面；可按名称查找
    /// </summary>
    public class LastFriendUserListForm : FriendListPane
    {
        //列表所属的微信号
        private WXUser mMe = null;

        public LastFriendUserListForm(IWXMainUI ui) : base(ui)
        {
        }

        protected override void onSearch(string keyword)
        {
            List<object> l = mMainUI.searchLatest(keyword);
            if (l != null)
                this.listFriend.reset(l);
        }

        protected override void onChoose(WXUser u)
        {
            mMainUI.onChangeChatFriend(u, 0);
        }

        private static WXUser meOf(WXUser u)
        {
            return u == null || u.wxService == null ? null : u.wxService.me;
        }

        /// <summary>
        /// 当前微信号的最近联系人；null清空（微信号退出）
        /// </summary>
        public void onGetAllContact(List<WXUser> latest)
        {
            runUI(() =>
            {
                if (latest == null)
                    mMe = null;
                else if (latest.Count > 0)
                    mMe = meOf(latest[0]);
                this.listFriend.reset(latest == null ? null : latest.ConvertAll<object>(u => u));
            });
        }

        public void insertMeSendTop(WXUser u)
        {
            runUI(() => this.listFriend.insertTop(u));
        }

        public void insertTop(WXUser u)
        {
            runUI(() => this.listFriend.insertTop(u));
        }

        /// <summary>
        /// 收到或发出一条消息：两个用户中不是本微信号的那个是好友；当前微信号的好友移到最上面
        /// </summary>
        public void onNewMessage(WXUser u1, WXUser u2, WXMsg msg)
        {
            WXUser friend = (u1 != null && u1 == meOf(u1)) ? u2 : u1;
            if (friend == null || friend == meOf(friend))
                return;
            runUI(() =>
            {
                if (mMe == null)
                    mMe = meOf(friend);
                if (meOf(friend) != mMe)
                    return;
                this.listFriend.insertTop(friend);
            });
        }

        public void onGetNewUser(WXUser u)
        {
            runUI(() =>
            {
                if (this.listFriend.Items.Contains(u))
                    this.listFriend.Invalidate();
            });
        }

        /// <summary>
        /// 选中好友并打开他的聊天
        /// </summary>
        public void gotoOneUser(WXUser u)
        {
            if (u == null)
                return;
            this.listFriend.insertTop(u);
            this.listFriend.SelectedItem = u;
            this.listFriend.choose();
        }
    }
}
