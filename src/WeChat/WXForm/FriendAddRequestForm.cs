using System;
using System.Windows.Forms;
using com.solvetec.crm.objs;
using com.solvetec.crm.WeixinApp;
using SampleDocking;
using Wechat.WXForm.Controls;

namespace Wechat.WXForm
{
    /// <summary>
    /// “新朋友”：当前微信号收到的加好友请求，每行一个接受按钮
    /// </summary>
    public class FriendAddRequestForm : UserControl
    {
        private IWXMainUI mMainUI = null;
        private FriendListBoxWithButton listRequest;

        public FriendAddRequestForm(IWXMainUI ui)
        {
            mMainUI = ui;
            this.listRequest = new FriendListBoxWithButton();
            this.listRequest.Dock = DockStyle.Fill;
            this.listRequest.Name = "listRequest";
            this.Controls.Add(this.listRequest);
            this.Name = "FriendAddRequestForm";
        }

        private void runUI(Action a)
        {
            if (this.IsHandleCreated && this.InvokeRequired)
                this.BeginInvoke(a);
            else
                a();
        }

        public void onNewMessage(WXMsg msg, IWXAccountService was)
        {
            runUI(() => this.listRequest.onNewMessage(msg as WXMsgVerify, was));
        }

        public void onChangeAccount(WXUser user)
        {
            runUI(() => this.listRequest.onChangeAccount(user));
        }

        /// <summary>
        /// 请求已处理（接受）后更新它那一行的按钮
        /// </summary>
        public void reset(WXUser me, WXMsgVerify msg)
        {
            runUI(() => this.listRequest.reset(me, msg));
        }

        /// <summary>
        /// 好友请求已在手机上通过：标记为已接受
        /// </summary>
        public void updatePhoneAgree(WXUser me, string userName)
        {
            if (me == null || me.wxService == null)
                return;
            WXMsgVerify ver = me.wxService.getVerMsg(userName);
            if (ver == null)
                return;
            ver.Is_Send = 1;
            reset(me, ver);
        }
    }
}
