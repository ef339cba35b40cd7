using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.objs;
using SampleDocking;

namespace Wechat.WXForm
{
    /// <summary>
    /// “联系人”：当前微信号的全部好友和群，可按名称、拼音查找，点击打开聊天
    /// </summary>
    public class FriendUserListForm : FriendListPane
    {
        public FriendUserListForm(IWXMainUI ui) : base(ui)
        {
        }

        protected override void onSearch(string keyword)
        {
            List<object> l = mMainUI.search(keyword.Trim());
            if (l != null)
                this.listFriend.reset(l);
        }

        protected override void onChoose(WXUser u)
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
    }
}
