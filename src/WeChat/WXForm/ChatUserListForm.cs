/*
 * Hosts a single WChatBox docked to fill the window and passes calls between it and the main UI
 * given to the constructor. Calls from the main UI, such as resets, incoming messages, relays and
 * logout, are forwarded to the chat box. Events raised by the chat box are handled here: some go
 * straight on to the main UI, and others open popup forms for contact or group details, group
 * nickname editing and adding a phone number. Adding a number may check the customer database and
 * the current role to choose between merging, linking or only warning before the number is stored.
 * InitializeComponent must run before the constructor subscribes to the chat box events, because
 * it creates the control.
 */
using System;
using Microsoft.Win32;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using SampleDocking;
using Newtonsoft.Json.Linq;
using Wechat;
using Crownwood.DotNetMagic.Controls;
using WeChat.NET.WXForm;
using Wechat.WXForm.Controls;
using Wechat.WXForm.Controls;

using com.solvetec.crm.objs;
using com.solvetec.crm.util;
using System.Drawing.Imaging;
using System.Security.Permissions;
using System.Linq.Expressions;
using System.Net.Http;
using com.solvetec.crm.dao;
using WeChatDB;


using WeChat.NET;

namespace Wechat.WXForm
{
    class ChatUserListForm : Form
    {
        /// <summary>
        /// Created in InitializeComponent and docked to fill the form; most public methods delegate
        /// to it.
        /// </summary>
        private Wechat.WXForm.Controls.WChatBox WXChatControl;
        /// <summary>
        /// Receives the forwarded chat box events; some handlers check it for null and some call it
        /// directly.
        /// </summary>
        SampleDocking.IWXMainUI mMainUI = null;
        private System.ComponentModel.IContainer components = null;

        public ChatUserListForm(SampleDocking.IWXMainUI ui)
        {
            InitializeComponent();
            mMainUI = ui;

            
            // Each subscription routes one chat box event to a handler below, so WXChatControl
            // must already exist here.
            this.WXChatControl.mSendMessageEventHandler += this.onSendMessageEventHandler;
            this.WXChatControl.mShowFriendInfoViewEventHandler += this.onShowFriendInfoEventHandler;
            this.WXChatControl.mModifyGroupNickNameEventHandler += this.onModifyGroupNickNameEventHandler;
            this.WXChatControl.mJsFavouriteCallEventHandler += onJsFavouriteCallEventHandler;
            this.WXChatControl.mFavoriteBtnEventHandler += onFavoriteBtn;
            this.WXChatControl.mAddTelEventHandler += this.onAddTelEventHandler;
            this.WXChatControl.mMoveToNextFriend += this.onMoveToNextFriend;
            this.WXChatControl.mRevokeMsgEventHandler += this.onRevokeMsgEventHandler;
            this.WXChatControl.mShowGroupMemberInfoEventHandler += this.onShowGroupMemberInfoEventHandler;
           
        }

        private void onMoveToNextFriend(int keyUp)
        {
            if (mMainUI == null) return;
            mMainUI.onMoveToNextFriend(keyUp);
        }

        private void onShowFriendInfoEventHandler(WXUser friend, WXUser me)
        {
            if (friend == null) return;
            Point point = new Point();
            // A user name starting with "@@" marks a group, which opens the member list; anything
            // else opens the single-user info form.
            if (friend.UserName != null && friend.UserName.Length > 2 && friend.UserName.StartsWith("@@"))
            {
                GroupMembersForm mGroupUserInfo = new GroupMembersForm(friend, me, this.mMainUI);

                point.X = point.Y = 0;
                point = PointToScreen(point);
                point.X = point.X;
                // The frame height (Height minus client height) plus 36 places the popup just
                // below this window's title bar.
                point.Y = point.Y + (this.Height - this.ClientRectangle.Height) + 36;
                mGroupUserInfo.Width = this.Width;
                // The integer math divides before multiplying: with Height 600 and a screen Y of
                // 300, (600 - 300) / 3 * 2 gives 200; any result under 64 is raised to 64.
                mGroupUserInfo.Height = (this.Height - point.Y) / 3 * 2;
                if (mGroupUserInfo.Height < 64) mGroupUserInfo.Height = 64;
                mGroupUserInfo.Location = point;
                mGroupUserInfo.Show();
            }
            else
            {
                ShowUserInfo mUserInfo = new ShowUserInfo(friend);
                // A remark edited in the info form is passed back to the chat box so its display
                // follows the new name.
                mUserInfo.mFriendRemarkChanged += this.onChangedFriendRemarkName;

                point.X = point.Y = 0;
                point = PointToScreen(point);
                // Centres the popup horizontally over this window, 32 pixels below the top of the
                // client area.
                point.X = point.X + (this.Width - mUserInfo.Width) / 2;
                point.Y = point.Y + (this.Height - this.ClientRectangle.Height) + 32;
                mUserInfo.Location = point;

                mUserInfo.Show();
            }
        }

        void onChangedFriendRemarkName(WXUser friend)
        {
            WXChatControl.onChangedFriendRemarkName(friend);
        }

        public void initFriendChat(WXUser friend, WXUser me)
        {
            WXChatControl.reset(friend, me);
        }

        public void reset(WXUser friend, WXUser me)
        {
            // BeginInvoke queues the reset on the chat box's UI thread, so this can be called from
            // other threads, and it returns before the reset has run.
            this.WXChatControl.BeginInvoke(new Action(delegate {
                this.WXChatControl.reset(friend, me);
            }));
        }

        public void onReceivedMessageNotify(WXUser sender, WXUser receiver, WXMsg msg, bool bSync)
        {
            // Only messages in which the chat box's current MeUser is sender or receiver are
            // handled, and the users are compared by reference.
            if (WXChatControl.MeUser != receiver && sender != WXChatControl.MeUser) return;

            WXChatControl.onReceivedMessageNotify(sender, receiver, msg, bSync);
            // Synced messages only update the conversation; live ones also go through
            // newIncomingMessage.
            if (!bSync)
            {
                WXChatControl.newIncomingMessage(msg);
            }
        }

        public bool canShow(WXUser sender, WXUser receiver, WXMsg msg, bool bSync)
        {
            return WXChatControl.canShow(sender, receiver, msg, bSync);
        }

        private int onSendMessageEventHandler(WXUser sender, WXUser receiver, WXMsg msg)
        {
            return mMainUI.onSendMessageEventHandler(sender, receiver, msg);
        }

        internal void onCommonWords(string strCommWords)
        {
            WXChatControl.onCommonWords(strCommWords);
        }


        public void onLogOut(WXUser me)
        {
            // A hidden window ignores logout.
            if (!Visible) return;

            WXChatControl.onLogOut(me);
        }

        public void clean()
        {
            WXChatControl.clean();
        }

        public void onLogMessage(string msg)
        {
            WXChatControl.onLogMessage(msg);
        }

        private void onModifyGroupNickNameEventHandler(WXUser friend, WXUser me)
        {
            if (friend == null) return;
            Point point = new Point();
            // This check mirrors the group test in onShowFriendInfoEventHandler, and non-group
            // contacts get no popup.
            if (friend.UserName == null || friend.UserName.Length < 2 || !friend.UserName.StartsWith("@@")) 
            {
                //not group, no modify Title! 
            } else
            {
                ModifyGroupNickNameForm mUserInfo = new ModifyGroupNickNameForm(friend, me);
                mUserInfo.Text = "修改群昵称";
                mUserInfo.mFriendRemarkChanged += this.onChangedFriendRemarkName;
                point.X = point.Y = 0;
                point = PointToScreen(point);
                point.X = point.X + (this.Width - mUserInfo.Width) / 2;
                point.Y = point.Y + (this.Height - this.ClientRectangle.Height) + 32;
                mUserInfo.Location = point;
                mUserInfo.Show();
            }
        }

        public  void exit()
        {
           WXChatControl.exit();
        }


        private void onJsFavouriteCallEventHandler(WXUser me, JObject j)
        {
            if (mMainUI == null) return;
            mMainUI.onJsFavouriteCallEventHandler(me, j);
        }

        /// <summary>
        /// Casts the main UI to WeixinChatForm, so it only works when that is the concrete type
        /// passed in.
        /// </summary>
        public void onFavoriteBtn()
        {
            ((WeixinChatForm)mMainUI).ActivateFavoriteForm();
        }

        private void onAddTelEventHandler(WXUser friend, string msg)
        {
            // Needs a saved customer (id above 0) and a message to prefill the dialog with.
            if (msg == null || friend == null || friend.id <= 0) return;

            //Define the Form object.
            AddTelForm form = new AddTelForm(msg);
            form.Text = "添加号码";
            form.ShowDialog();

            string tel = form.tel;
            // A blank number entered in the modal dialog ends the method with nothing stored.
            if (tel.Trim().Equals("")) return;

            // Stays 0 unless a duplicate customer is found. Every duplicate branch sets it to 1,
            // which skips updateTel below.
            int isMerge = 0;
            if (Config.TELPHONE_MUST_UNIQUE)
            {
                CustomerDB cdb = new CustomerDB();
                int customerId = cdb.getRepeatCustomerId(tel, friend.id);
                if (customerId > 0)
                {
                    // The role setting picks the handling: 1 opens the selection form in merge
                    // mode, 2 in link mode (false flag), and any other value only warns that the
                    // number exists.
                    switch (RunContext.getInstance().role.is_merge_when_customer_repeat)
                    
                    {
                        case 1:
                             CustomerRepeatSelectMethodForm f = new CustomerRepeatSelectMethodForm(customerId, friend.id, true, tel);
                             f.Text = "合并客户";

                             if (f.ShowDialog() != DialogResult.OK)
                             {
                                 // A cancelled dialog ends the method without storing the
                                 // duplicate number.
                                 return;
                             }
                             isMerge = 1; break;
                        case 2:
                             CustomerRepeatSelectMethodForm fo = new CustomerRepeatSelectMethodForm(customerId, friend.id, false, tel);
                             fo.Text = "关联客户";

                             // As in case 1, a cancelled dialog returns without updating the
                             // customer.
                             if (fo.ShowDialog() != DialogResult.OK)
                             {
                                 return;
                             }
                             isMerge = 1; break;
                        default:
                                isMerge = 1;
                                CrmMessageBox.Show("电话号码已存在!", "提醒窗口", MessageBoxButtons.OK);
                             break;
                    }
                    
                }
            }

            if (isMerge == 0)
            {
                WXUser me = friend.wxService.me;
                // A nonzero result from updateTel counts as failure and skips the customer
                // refresh.
                if (me.wxService.updateTel(friend.id, tel) != 0)
                {
                    return;
                }
            }

            // Reached after a stored number or a handled duplicate, so the main UI reloads the
            // customer either way.
            this.mMainUI.onUpdateCustomer(friend);
        }

        public void onProcessHistoryCommand(JObject j)
        {
             WXChatControl.onProcessHistoryCommand(j);
        }

        public void relayShareLink(String fileOfFullPath, String orgFileName)
        {
            WXChatControl.relayShareLink(fileOfFullPath, orgFileName);
        }

        public void relayGif(String strGifFileName)
        {
            WXChatControl.relayGif(strGifFileName);
        }

        public void relayImage(String strFile)
        {
            WXChatControl.relayImage(strFile);
        }

        public void relayVeido(WXMsg msg)
        {
            WXChatControl.relayVeido(msg);
        }

        public void relayText(string text)
        {
            WXChatControl.relayText(text);
        }

        public void relayVideo(WXMsg msg)
        {
            WXChatControl.relayVideo(msg);
        }

        public void sendFavoritesMsg(WXMsg msg)
        {
            WXChatControl.sendMsg(msg);
        }

        public void cleanButSaveLastDraft()
        {
            WXChatControl.cleanButSaveLastDraft();
        }

        /// <summary>
        /// Returns 0 on success and -1 on missing arguments or when the service's revoke result is
        /// not 0.
        /// </summary>
        public int onRevokeMsgEventHandler(WXUser me, WXUser friend, string msg_id)
        {
            if (me == null || friend == null || msg_id == null || msg_id.Length == 0)
                return -1;
            if (me.wxService.revokeMsg(msg_id, friend.UserName)== 0)
            {
                // The local copy of the message is deleted only after the service reports success.
                friend.deleteOneMsg(msg_id);
                return 0;
            }
               
            return -1;
        }

        internal void relayPosition(WXMsg relayMsg)
        {
            WXChatControl.relayPosition(relayMsg);
        }

        private void onShowGroupMemberInfoEventHandler(WXUser user, WeixinGroupMembersInfo info)
        {
            // Opened modally and centred on screen, unlike the modeless popups placed relative to
            // this window.
            ShowGroupMemberInfo mShowGroupInfo = new ShowGroupMemberInfo(user, info, this.mMainUI, null);
            mShowGroupInfo.StartPosition = FormStartPosition.CenterScreen;
            mShowGroupInfo.ShowDialog();
        }

        private void ChatUserListForm_ImeModeChanged(object sender, EventArgs e)
        {
            if (this.Handle != IntPtr.Zero) 
                InputIMEUtils.changeIme(this.Handle);
        }

        private void WXChatControl_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.WXChatControl = new Wechat.WXForm.Controls.WChatBox();
            this.SuspendLayout();
            // 
            // WXChatControl
            // 
            this.WXChatControl.BackColor = System.Drawing.SystemColors.Control;
            this.WXChatControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WXChatControl.FriendUser = null;
            this.WXChatControl.Location = new System.Drawing.Point(0, 0);
            this.WXChatControl.Margin = new System.Windows.Forms.Padding(0);
            this.WXChatControl.MeUser = null;
            this.WXChatControl.Name = "WXChatControl";
            this.WXChatControl.Size = new System.Drawing.Size(150, 150);
            this.WXChatControl.TabIndex = 0;
            // 
            // ChatUserListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
            this.Controls.Add(this.WXChatControl);
            this.Name = "ChatUserListForm";
            this.Tag = "6";
            this.ResumeLayout(false);
        }
    }
}
