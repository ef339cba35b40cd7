/*
 * Hosts the main multi-account chat window and acts as the listener that account services call
 * back into. The constructor builds the tab panels once, then starts two timers, the local
 * database and an optional check thread. Incoming callbacks are filtered against mCurrentUser, the
 * own user of the selected account, before they reach the contact, chat and history panels. Some
 * messages are routed into hooks that raise pop-ups, queue SMS alerts or spin up STA threads for
 * notification dialogs. mMgr holds every logged-in account and is read from UI handlers, timer
 * threads and background threads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;

using Wechat.WXForm;
using com.solvetec.crm.WeixinApp;
using com.solvetec.crm.objs;
using System.Collections.Generic;
using com.solvetec.crm.db;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using System.Threading;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace SampleDocking
{
    /// <summary>
    /// Besides being the top-level form, it implements the account-listener and main-UI interfaces,
    /// so account services and child panels both call into it.
    /// </summary>
    public class WeixinChatForm : System.Windows.Forms.Form, com.solvetec.crm.WeixinApp.IWXAccountListener, IWXMainUI
    {
		private System.Windows.Forms.SplitContainer splitContainer1;
		private Crownwood.DotNetMagic.Controls.TabbedGroups tabbedGroupsMyWeixin;
		private Crownwood.DotNetMagic.Controls.TabbedGroups tabbedGroupsCommonWord;
		private Crownwood.DotNetMagic.Controls.TabbedGroups tabbedGroupsChatBox;
		private Crownwood.DotNetMagic.Controls.TabbedGroups tabbedGroupsFriendList;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.SplitContainer splitContainerWhold;
		private Wechat.WXForm.Controls.WChatList WXAccountList;
		/// <summary>
		/// Panel for the recent-contacts list; many message paths move a contact to its top or
		/// forward new messages to it.
		/// </summary>
		private Wechat.WXForm.LastFriendUserListForm mLastFriendForm = null;
		private ScanWeixinForm mScanForm = null;
		private Wechat.WXForm.FriendUserListForm mFriendForm = null;
		private Wechat.WXForm.FriendAddRequestForm mFriendAddRequestForm = null;
		private WeChat.NET.WXForm.NewAddUserForm mNewAddNotifyForm = null;
        /// <summary>
        /// Created lazily by onCheckStopWord and shown modally on mStopWordThread;
        /// threadShowNewStopWord sets it back to null when the dialog closes.
        /// </summary>
        private StopWordNotifyForm mStopWordNotifyForm = null;
        private Thread mStopWordThread = null;
        private Wechat.WXForm.CustomerDetailListForm mCustomerDetailForm = null;
        private Wechat.WXForm.WXCustomerStockListForm mCustomerStockForm = null;
        private FavoritesListForm mFavoritesListForm = null;
        /// <summary>
        /// Created through a factory rather than new, and used only through its interface; the same
        /// object is also added as a Form tab page.
        /// </summary>
        private Wechat.WXForm.IWeChatHistoryListForm mChatHistory = null;
        private Wechat.WXForm.ChatUserListForm mChatForm = null;
        private Wechat.WXForm.GreetTreeListForm mGreetForm = null;
        /// <summary>
        /// Own user of the account whose contacts are on screen. Most callbacks compare it with
        /// was.me by reference, so it must be the same object the account service holds.
        /// </summary>
        private WXUser mCurrentUser = null;
        /// <summary>
        /// mHistoryPage, mCustPage and mStockPage are kept so tabbedGroupsCommonWord_PageChanged
        /// can tell which tab became active by reference.
        /// </summary>
        private Crownwood.DotNetMagic.Controls.TabPage mHistoryPage = null;
        private Crownwood.DotNetMagic.Controls.TabPage mCustPage = null;
        private Crownwood.DotNetMagic.Controls.TabPage mStockPage = null;
        private System.ComponentModel.IContainer components = null;
		public WeixinChatForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// mMgr must be assigned before setTimer and setUpdateStatusTimer, because both timer
			// callbacks read mMgr.mDicAccount on pool threads.
			mMgr = new WXAccountManager();
			init ();
			setTimer();
            setUpdateStatusTimer();
			Wechat.WXForm.Controls.UnReadFlagImage.init();
			// Registers this form as the shared main form; WeixinChatForm_FormClosing clears the
			// registration only if it still points here.
			WeChatRunContext.getInstance().main_form = this;
            System.Net.ServicePointManager.Expect100Continue = true;
            // Paired with wechatDBExit in both WeixinChatForm_FormClosing and exit.
            WeChatDB.WeChatDBApp.wechatDBStart();
		    
            startThread();

		}

        /// <summary>
        /// Thread that shows mNewAddNotifyForm modally; it ends when the dialog closes, or when
        /// stopThread aborts it.
        /// </summary>
        private System.Threading.Thread mAddUserThread = null;
        /// <summary>
        /// Builds every tab page once. The order of the Add calls fixes the tab indexes of
        /// tabbedGroupsCommonWord: customer detail 0, stock 1, common words 2, history 3,
        /// favourites 4. ActivateFavoriteForm and onChangeChatFriend rely on those numbers.
        /// </summary>
        private void init()
		{
			ScanWeixinForm f = new ScanWeixinForm(this);
            Crownwood.DotNetMagic.Controls.TabPage tabPage1 = new Crownwood.DotNetMagic.Controls.TabPage("我的微信号", f);

            tabPage1.Selected = true;
			tabbedGroupsMyWeixin.ActiveLeaf.TabPages.Add(tabPage1);
			this.mScanForm = f;
			

			mLastFriendForm = new Wechat.WXForm.LastFriendUserListForm(this);
            Crownwood.DotNetMagic.Controls.TabPage tabPage4 = new Crownwood.DotNetMagic.Controls.TabPage("最近联系人", mLastFriendForm);
			tabbedGroupsFriendList.ActiveLeaf.TabPages.Add(tabPage4);
			
			mFriendForm = new Wechat.WXForm.FriendUserListForm(this);
			Crownwood.DotNetMagic.Controls.TabPage tabPage5 = new Crownwood.DotNetMagic.Controls.TabPage("联系人", mFriendForm);
			tabbedGroupsFriendList.ActiveLeaf.TabPages.Add(tabPage5);

            mFriendAddRequestForm = new Wechat.WXForm.FriendAddRequestForm(this);
            Crownwood.DotNetMagic.Controls.TabPage tabPage6 = new Crownwood.DotNetMagic.Controls.TabPage("新朋友", mFriendAddRequestForm);
            tabbedGroupsFriendList.ActiveLeaf.TabPages.Add(tabPage6);
			
			mChatForm = new ChatUserListForm(this);
			Crownwood.DotNetMagic.Controls.TabPage tabPage7 = new Crownwood.DotNetMagic.Controls.TabPage("聊天", mChatForm);
			tabbedGroupsChatBox.ActiveLeaf.TabPages.Add(tabPage7);

            mCustomerDetailForm = new CustomerDetailListForm(this);
            Crownwood.DotNetMagic.Controls.TabPage tabPageCust = new Crownwood.DotNetMagic.Controls.TabPage("客户信息", mCustomerDetailForm);
            tabbedGroupsCommonWord.ActiveLeaf.TabPages.Add(tabPageCust);
            this.mCustPage = tabPageCust;

            mCustomerStockForm= new WXCustomerStockListForm(this);
            Crownwood.DotNetMagic.Controls.TabPage tabPageStock = new Crownwood.DotNetMagic.Controls.TabPage("持股荐股", mCustomerStockForm);
            tabbedGroupsCommonWord.ActiveLeaf.TabPages.Add(tabPageStock);
            this.mStockPage = tabPageStock;

            mGreetForm = new GreetTreeListForm(this);
			Crownwood.DotNetMagic.Controls.TabPage tabPage8 = new Crownwood.DotNetMagic.Controls.TabPage("常用语", mGreetForm);
			tabbedGroupsCommonWord.ActiveLeaf.TabPages.Add(tabPage8);

            mChatHistory = WechatHistoryMessage.WechatHistoryMessageApp.create();
            mChatHistory.setMainUI(this);
            Form cf = mChatHistory as Form;
            Crownwood.DotNetMagic.Controls.TabPage tabPage9 = new Crownwood.DotNetMagic.Controls.TabPage("历史", cf);
            tabbedGroupsCommonWord.ActiveLeaf.TabPages.Add(tabPage9);
            mHistoryPage = tabPage9;

            mFavoritesListForm = new FavoritesListForm(this);
            Crownwood.DotNetMagic.Controls.TabPage pageFavorites = new Crownwood.DotNetMagic.Controls.TabPage("收藏", mFavoritesListForm);
            tabbedGroupsCommonWord.ActiveLeaf.TabPages.Add(pageFavorites);

            // Starts the right-hand group on the customer-detail tab, index 0.
            tabbedGroupsCommonWord.ActiveLeaf.TabControl.SelectedIndex = 0;
		}


		/// <summary>
		/// Required by the listener interface; QR-code events are not acted on here.
		/// </summary>
		public void onGetQRCode(Image qrCodeImage, IWXAccountService was)
		{

		}
		public void onUserScanQRCode(Image img, IWXAccountService was)
		{
			
		}


		/// <summary>
		/// Adds the freshly identified account to mMgr before the scan panel is told, so the
		/// manager already knows it when the account list is redrawn.
		/// </summary>
		public void onGetSelfInfo(WXUser me, IWXAccountService was)
		{
			com.solvetec.crm.WeixinApp.WXAccountService wxAccount = (com.solvetec.crm.WeixinApp.WXAccountService)was;
            mMgr.add(wxAccount);
			//添加到微信列表中， 显示多账户微信列表

			this.mScanForm.onGetSelfInfo(me, was);

		}
        public void ActivateFavoriteForm()
        {
            // Index 4 is the favourites page, given the order of the Add calls in init.
            tabbedGroupsCommonWord.ActiveLeaf.TabControl.SelectedIndex = 4;
        }
		/// <summary>
		/// When no account is selected yet, the first account to report contacts becomes current.
		/// Any other account's list is dropped, so only the selected account fills the panel.
		/// </summary>
		public void onGetLatestContract(List<WXUser> latest, IWXAccountService was)
		{
			if (mCurrentUser == null)
			{
				onChangeAccount(was.me);
			}
			if (mCurrentUser != was.me){
				return;
			}
			resetLastFindList(latest);
			
		}

        /// <summary>
        /// Same adopt-or-ignore pattern as onGetLatestContract, but resetBackFriendList has an
        /// empty body, so a matching list has no visible effect.
        /// </summary>
        public void onGetBackFriendList(List<WXUser> latest, IWXAccountService was)
        {
            if (mCurrentUser == null)
            {
                onChangeAccount(was.me);
            }
            if (mCurrentUser != was.me)
            {
                return;
            }
            resetBackFriendList(latest);
        }

        private void resetBackFriendList(List<WXUser> backLst)
        {
        }

        private void resetLastFindList(List<WXUser> latest)
        {
            this.mLastFriendForm.onGetAllContact(latest);
        }

		private void resetFriendList(List<object> lst)
		{
			this.mFriendForm.onGetAllContact(lst);
		}

		
		/// <summary>
		/// Unlike the two handlers above, this one does not adopt an account when none is selected.
		/// With mCurrentUser null the reference test fails and the list is dropped.
		/// </summary>
		public void onGetAllContract( List<object> lst, IWXAccountService was)
		{
			if (mCurrentUser != was.me)
			{
				return;
			}
			resetFriendList(lst);
		}

        /// <summary>
        /// Runs the red-packet check first. It then handles only share-link messages that parse as
        /// a money transfer with transfer info. The two display names are swapped for outgoing
        /// messages, so userName always names the other party. A prompt window is raised, and
        /// optionally an SMS is queued.
        /// </summary>
        private void hookMoneyTransfer(WXMsg msg, WXUser reciver, WXUser sender)
        {
            hookPacketMsg(msg, reciver, sender);
            if (msg.Type != WXMsgDefine.WX_M_SHARE_LINK)
            {
                return;
            }
            if (msg.From == null || msg.To == null)
                return;

            WXMsgDoc doc = msg as WXMsgDoc;
            if (doc == null) return;
            if (!doc.isWXTransferMoney || doc.getTransMoneyInfo() == null)
                return;
            string userName = sender.ShowName;
            string friendName = reciver.ShowName;
            string strInfo = doc.getTransMoneyInfo().des;
            string strTimes = doc.CreateTime;
            string strTitle = doc.FileName;


            if (msg.directs == WXMsg.WX_MD_SEND)
            {
                userName = friendName;
                friendName = sender.ShowName;
            }

            // An empty or unparsable paysubtype leaves itransferType at 0. Neither branch then
            // runs, and the prompt shows the raw des text. An empty paysubtype returns before any
            // prompt.
            string paysubtype = doc.getTransMoneyInfo().paysubtype;
            if (paysubtype == null || paysubtype.Length == 0)
            {
                return;
            }
            int itransferType = 0;
            try
            {
                itransferType = int.Parse(paysubtype);
            }
            catch (Exception)
            {
            }
            // A positive value is the user id that SMS alerts are queued for; zero or less
            // disables the SMS part but not the prompt.
            int iSms = RunContext.getInstance().group.transfer_money_alter_to_user_id;
            if (itransferType == 1)
            {
                if (msg.directs == WXMsg.WX_MD_SEND) //如果是发送出去的消息
                {
                    strInfo = "我向好友" + userName + "转账" + doc.getTransMoneyInfo().feedesc + "。";
                    if (iSms > 0)
                    {
                        string content = "转出一笔" + doc.getTransMoneyInfo().feedesc + "款项  归属微信：" + CommonDataCache.getInstance().getUserRealName(doc.User_id) + CommonDataCache.getInstance().getWeixinNickName(doc.UIN) + "(" + CommonDataCache.getInstance().getWeixinNumber(doc.UIN) + ")";
                        SendSms.add(content, iSms);
                    }
                }
                else
                {
                    strInfo = userName + "向你转账" + doc.getTransMoneyInfo().feedesc + "。" + "请在手机上收款。";
                    if (iSms > 0)
                    {
                        string content = "收到一笔" + doc.getTransMoneyInfo().feedesc + "款项  归属微信：" + CommonDataCache.getInstance().getUserRealName(doc.User_id) + CommonDataCache.getInstance().getWeixinNickName(doc.UIN) + "(" + CommonDataCache.getInstance().getWeixinNumber(doc.UIN) + ")";
                        SendSms.add(content, iSms);
                    }
                }

            }
            else if (itransferType == 3)
            {
                if (msg.directs == WXMsg.WX_MD_SEND) //如果是发送出去的消息
                {
                    strInfo = "你已在手机上收款，收到好友" + userName + "转账" + doc.getTransMoneyInfo().feedesc + "。";
                    if (iSms > 0)
                    {
                        string content = "已经收款，金额：" + doc.getTransMoneyInfo().feedesc + "  归属微信：" + CommonDataCache.getInstance().getUserRealName(doc.User_id) + CommonDataCache.getInstance().getWeixinNickName(doc.UIN) + "(" + CommonDataCache.getInstance().getWeixinNumber(doc.UIN) + ")";
                        SendSms.add(content, iSms);
                    }
                }
                else
                {
                    strInfo = "好友已收到我的转账，金额" + doc.getTransMoneyInfo().feedesc + "。";
                }
            }

            // The prompt is raised for every subtype that passed the empty check, including values
            // other than 1 and 3.
            showPromptWindow(userName, friendName, strTimes, strInfo,strTitle);

        }
        /// <summary>
        /// May be called from account-service threads, so when off the UI thread it queues the work
        /// with BeginInvoke and returns at once. The queued path logs its start time and the
        /// elapsed Ticks (100-nanosecond units).
        /// </summary>
        private void showPromptWindow(
           string strFriendName,
           string strOwnerName,
           string strTimes,
           string strInfo, string strTitle)
           
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() =>
                {
                    long lngStart1 = DateTime.Now.Ticks;

                    String sTrace = string.Format("showPromptWindow=>thread-id={0},{1}->{2}", Thread.CurrentThread.ManagedThreadId,"Start",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    logutils.AppLog.log(sTrace);

                    WeChat.NET.WXForm.PromptMessageWindow f = new WeChat.NET.WXForm.PromptMessageWindow();
                    f.reset(strFriendName, strOwnerName, strTimes, strInfo,strTitle);

                    f.Show();

                    sTrace = string.Format("showPromptWindow=>thread-id={0},{1}->{2}", Thread.CurrentThread.ManagedThreadId, "ELPASED", DateTime.Now.Ticks-lngStart1);
                    logutils.AppLog.log(sTrace);
                }));
            }
            else
            {
                WeChat.NET.WXForm.PromptMessageWindow f = new WeChat.NET.WXForm.PromptMessageWindow();
                f.reset(strFriendName, strOwnerName, strTimes, strInfo,strTitle);
                f.Show();
            }
        }

        /// <summary>
        /// Matches only system messages whose text equals the fixed string exactly. It does nothing
        /// further unless an SMS recipient id is configured. The direction word is empty when
        /// directs is neither send nor receive.
        /// </summary>
        private void hookPacketMsg(WXMsg msg, WXUser reciver, WXUser sender)
        {
            if (msg.Type != WXMsgDefine.WX_M_SYS )
                return;
            if (msg.Msg == null || !msg.Msg.Equals( "收到红包，请在手机上查看"))
                return;
            int iSms = RunContext.getInstance().group.transfer_money_alter_to_user_id;
            if (iSms > 0)
            {
                string ctx = "";
                if (msg.directs == WXMsg.WX_MD_SEND) //如果是发送出去的消息
                {
                    ctx += "发出";
                }
                else if (msg.directs == WXMsg.WX_MD_RECV)
                {
                    ctx += "收到";
                }

                ctx += "一个红包  归属微信：" + CommonDataCache.getInstance().getUserRealName(msg.User_id) + "  " + CommonDataCache.getInstance().getWeixinNickName(msg.UIN) + "(" + CommonDataCache.getInstance().getWeixinNumber(msg.UIN) + ")";
                SendSms.add(ctx, iSms);
            }
        }

        /// <summary>
        /// In processNewMessage, sender here is the account's own user. Its service looks up the
        /// message's To contact, which is then moved to the top of the recent list.
        /// </summary>
        private void hookTopMessage(WXMsg msg, IWXAccountService was, WXUser reciver, WXUser sender)
        {
            if (msg == null)
                return;
            WXUser u = sender.wxService.get(msg.To);
            if (u == null)
                return;
            mLastFriendForm.insertMeSendTop(u);

        }
		/// <summary>
		/// Runs on mAddUserThread. It places the dialog at the bottom-right of the primary working
		/// area, for example 1920x1040 with a 300x200 dialog gives (1620, 840). ShowDialog blocks
		/// this thread until the dialog closes. Clearing the field afterwards makes the next verify
		/// message start a fresh dialog and thread.
		/// </summary>
		private void threadShowUserAdd()
		{
			Point ptDesign = new System.Drawing.Point(Screen.PrimaryScreen.WorkingArea.Width - mNewAddNotifyForm.Width, Screen.PrimaryScreen.WorkingArea.Height - mNewAddNotifyForm.Height);
			mNewAddNotifyForm.TopLevel = true;
			mNewAddNotifyForm.PointToScreen(ptDesign);
			mNewAddNotifyForm.Location = ptDesign;
			mNewAddNotifyForm.ShowDialog();
			mNewAddNotifyForm = null;
		}
        /// <summary>
        /// Same pattern as threadShowUserAdd, for the stop-word dialog on mStopWordThread.
        /// </summary>
        private void threadShowNewStopWord()
        {
            Point ptDesign = new System.Drawing.Point(Screen.PrimaryScreen.WorkingArea.Width - mStopWordNotifyForm.Width, Screen.PrimaryScreen.WorkingArea.Height - mStopWordNotifyForm.Height);
            mStopWordNotifyForm.TopLevel = true;
            mStopWordNotifyForm.PointToScreen(ptDesign);
            mStopWordNotifyForm.Location = ptDesign;
            mStopWordNotifyForm.ShowDialog();
            mStopWordNotifyForm = null;
        }
		/// <summary>
		/// Handles only incoming messages of the five listed types. Share links get through only as
		/// transfers with a known sender. Verify requests feed a single shared notify dialog,
		/// created with its own STA thread on first use. Cards from outgoing messages or from
		/// senders starting with @@ are ignored. System messages go to the red-packet check.
		/// </summary>
		private void hookMessage(WXMsg msg, IWXAccountService was ,WXUser reciver, WXUser sender)
		{
			if (msg == null)
				return;
            if(msg.Type == WXMsgDefine.WX_M_VERIFY ||
               msg.Type == WXMsgDefine.WX_M_SHARE_LINK ||
               msg.Type == WXMsgDefine.WX_M_SHARE_CARD ||
               msg.Type == WXMsgDefine.WX_M_INIT ||
               msg.Type == WXMsgDefine.WX_M_SYS)
            {
                ;
            }else
			{
				return;
			}
			if (msg.Type == WXMsgDefine.WX_M_SHARE_LINK)
			{
				WXMsgDoc msgDoc = msg as WXMsgDoc;
                if (msgDoc == null || !msgDoc.isWXTransferMoney || sender == null || msgDoc.getTransMoneyInfo() == null)
                {
                    return;
                }
			}
			if (msg.Type == WXMsgDefine.WX_M_VERIFY)
            {

                // While a dialog is open, later requests are added to it instead of opening
                // another; ShowDialog on a non-UI thread needs the STA apartment.
                if (mNewAddNotifyForm == null)
				{
					mNewAddNotifyForm = new WeChat.NET.WXForm.NewAddUserForm(this);
					mAddUserThread = new Thread(new ThreadStart(()=>
					{
                        mNewAddNotifyForm.onNewMessage(msg as WXMsgVerify, was);
                        threadShowUserAdd();
					}));
					mAddUserThread.SetApartmentState(System.Threading.ApartmentState.STA);
					mAddUserThread.Start();
				}
				else
				{
                    mNewAddNotifyForm.onNewMessage(msg as WXMsgVerify, was);
				}
				// The new-friends panel receives every verify request, whether or not a dialog was
				// opened.
				mFriendAddRequestForm.onNewMessage(msg, was);
			}
			else if (msg.Type == WXMsgDefine.WX_M_SHARE_LINK)
			{
				//是转账信息
				WXMsgDoc msgDoc = msg as WXMsgDoc;
                if (msgDoc.isWXTransferMoney && sender != null && msgDoc.getTransMoneyInfo() != null)
                {
                    hookMoneyTransfer(msgDoc, reciver, sender);
                }
            }else if (msg.Type == WXMsgDefine.WX_M_SHARE_CARD)
            {
                if (msg.directs == WXMsg.WX_MD_SEND)
                    return;
                if (msg.From != null && msg.From.StartsWith("@@"))
                    return;
                cardFormShow(msg, reciver, sender);
            }
            else if (msg.Type == WXMsgDefine.WX_M_SYS)
            {
                //收到的红包提醒
                hookPacketMsg(msg, reciver, sender);
            }
		}
        /// <summary>
        /// Opens a non-modal card pop-up on the UI thread, invoking itself through BeginInvoke when
        /// called from another thread; the cast assumes the message is a WXMsgCard.
        /// </summary>
        private void cardFormShow(WXMsg msg, WXUser reciver, WXUser sender)
        {
            if (!this.InvokeRequired)
            {
                WXMsgCard card = (WXMsgCard)msg;
                new WeChat.NET.WXForm.WeixinCardForm(card, reciver, sender) { Text = "共享名片提醒" }.Show();
            }
            else
                this.BeginInvoke(new Action(() =>
                {
                    long lngStart1 = DateTime.Now.Ticks;
                    String sTrace = string.Format("cardFormShow=>thread-id={0},{1}->{2}", Thread.CurrentThread.ManagedThreadId, "Start", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    logutils.AppLog.log(sTrace);

                    WXMsgCard card = (WXMsgCard)msg;
                    new WeChat.NET.WXForm.WeixinCardForm(card, reciver, sender) { Text = "共享名片提醒" }.Show();

                    sTrace = string.Format("cardFormShow=>thread-id={0},{1}->{2}", Thread.CurrentThread.ManagedThreadId, "ELPASED", DateTime.Now.Ticks - lngStart1);
                    logutils.AppLog.log(sTrace);

                }));
        }

        /// <summary>
        /// The phone-agree type updates the new-friends panel and removes the matching verify entry
        /// from the open notify dialog. For other types an unknown contact stops processing, and
        /// type 1 moves the contact to the top of the recent list.
        /// </summary>
        private void hookOwnerMsg(WXMsg msg, IWXAccountService was)
		{
			WXMsgOwn OMsg = (WXMsgOwn)msg;
			if (OMsg == null)
				return ;
            if (OMsg.type == WXMsgDefine.WX_OWN_PHONE_AGREE)
            {
                if (this.mFriendAddRequestForm != null)
                {
                    this.mFriendAddRequestForm.updatePhoneAgree(was.me, OMsg.To);
                }
                WXMsgVerify ver = was.getVerMsg(OMsg.To);
                if (ver != null && this.mNewAddNotifyForm != null)
                {
                    if (this.mNewAddNotifyForm != null)
                    {
                        this.mNewAddNotifyForm.remove(ver, was.me);
                    }
                }
            }
            else
            {
                WXUser u = was.get(OMsg.To);
                if (u == null)
                {
                    return;
                }
                if (OMsg.type == 1)
                {
                    mLastFriendForm.insertTop(u);
                }
            }
		}
		/// <summary>
		/// Direction is decided by comparing From and To with the account's own UserName. For
		/// outgoing messages reciver holds the own user and sender the contact. For incoming ones
		/// reciver holds the contact and sender the own user. The message then goes to the chat
		/// panel or is counted as unread.
		/// </summary>
		private void processNewMessage(WXMsg msg, IWXAccountService was)
		{

			//set userName
			WXUser reciver = null;
			WXUser sender = null;
			bool bSendFromPC = false;
			// Custom own-defined messages skip all direction and unread handling.
			if (msg.Type == WXMsgDefine.WX_M_OWN_DEFINE)
			{
				hookOwnerMsg(msg, was);
			}
			else
			{
				if (msg.From.Equals(was.me.UserName))
				{
					reciver = was.me;
					sender = was.get(msg.To);
					//process top click

					hookTopMessage(msg, was, sender, reciver);
					hookMoneyTransfer(msg, sender, reciver);
					if(msg.Type == WXMsgDefine.WX_M_TEXT)
					{
						// Only outgoing text messages are checked against stop words.
						StopWordSendCheck.check(msg, 1);
					}
					// A message sent to the account's own name has no contact entry, so the own
					// user stands in, and the sender == reciver test below then drops it.
					if (sender == null && was.me.UserName.Equals(msg.To))
					{
						sender = was.me;
					}
					bSendFromPC = true;
				}
				else if (msg.To.Equals(was.me.UserName))
				{
					reciver = was.get(msg.From);
					sender = was.me;
					hookMessage(msg, was, sender, reciver);
				}
				// A contact missing from the account service ends processing with a console note.
				if ( reciver == null ||   sender == null )
				{
					Console.WriteLine("onNewMessage: Error " + msg.UIN +"," + msg.Msg);
				}else
				{
					// Outgoing messages reach the chat panel only when their account is the
					// selected one.
					if (bSendFromPC)//处理系统端发送到手机上的消息
					{
						if (mCurrentUser != was.me)//当前没有选择该微信帐号
							return;
						if (sender == reciver)
							return;
						mChatForm.onReceivedMessageNotify(reciver, sender, msg, bSendFromPC);
					}
					else if (mCurrentUser != sender)
					{
						//处理当前是否有其他微信帐号处在焦点
						if ( reciver.types == 2 && reciver.Statues == 0)
						{
							was.me.unReadMsgCount = was.me.unReadMsgCount - reciver.unReadMsgCount;
							reciver.unReadMsgCount = 0;
							reciver.isReadMsg = false;
							mScanForm.unReadChanged();
						}
						else
						{
							was.me.incrUnRead();
							mScanForm.unReadChanged();
							reciver.incrUnRead();
						}

					}
					else
					{
                        // The incoming message belongs to the selected account; auto-reply is
                        // tried before deciding whether the chat panel shows it.
                        Wechat.WXForm.AutoReplyMsg.GetInstance().TrySendMsg(sender, reciver, mChatForm);

						// When the chat panel will not show the message, unread counters rise, or
						// are folded away for types 2 and Statues 0, and the contact moves to the
						// top of the recent list.
						if ( !mChatForm.canShow(reciver, sender, msg, bSendFromPC))
						{
							if (reciver == null)
								reciver = new WXUser();
							if (reciver.types == 2 && reciver.Statues == 0) 
							{
								mCurrentUser.unReadMsgCount = mCurrentUser.unReadMsgCount - reciver.unReadMsgCount;
								reciver.unReadMsgCount = 0;
								reciver.isReadMsg = false;
								mScanForm.unReadChanged();
							}
							else
							{
								sender.incrUnRead();
								mScanForm.unReadChanged();
								reciver.incrUnRead();
							}
							WXUser friend = reciver;
							if (bSendFromPC)
								return ;
							mLastFriendForm.insertMeSendTop(friend);
						}else
						{
							mChatForm.onReceivedMessageNotify(reciver, sender, msg, bSendFromPC);
							mScanForm.unReadChanged();
						}
					}
				}
			}
		}



		/// <summary>
		/// After the main routing, incoming messages play the msg.wav file under misc in the
		/// startup folder when either side has unread messages. A separator is added only if the
		/// startup path does not already end in a backslash. The recent list is updated either way.
		/// </summary>
		public void onNewMessage(WXMsg msg, IWXAccountService was)
		{
			processNewMessage(msg, was);

			if (msg.To.Equals(was.me.UserName))
			{
                WXUser reciver = null;
                WXUser sender = null;
				{
					reciver = was.get(msg.From);
					sender = was.me;
				}
				if ((reciver != null && reciver.unReadMsgCount > 0) || (sender != null && sender.unReadMsgCount > 0))
				{
					string strName = Application.StartupPath;
					if (strName[strName.Length-1] != '\\')
						strName += "\\misc\\msg.wav";
					else
						strName += "misc\\msg.wav";
					if (System.IO.File.Exists(strName))
					{
						using ( System.Media.SoundPlayer snd = new System.Media.SoundPlayer(strName))
						{
							snd.Play();
						}
					}
				}
				mLastFriendForm.onNewMessage(reciver, sender, msg);
			}

		}

		/// <summary>
		/// Clears the selection if this account was selected, saves login info, and drops the
		/// account from mMgr and its listeners. The panels are updated and the service stopped
		/// before the logout notice is shown on the UI thread. If the selection was cleared, the
		/// lists are emptied and another logged-in account from mMgr.getRandom is selected, if any
		/// is left.
		/// </summary>
		public void onWXLogOut(IWXAccountService was)
		{
			if (mCurrentUser != null && mCurrentUser.UserName.Equals(was.me.UserName))
				mCurrentUser = null;
			//update login info

            was.saveLoginInfo(was.me, 1, 1, was.getLogOutInt());
            mMgr.remove(was.me.UserName);
			was.removeListener(this);

			mScanForm.onWXLogOut(was);

            this.mChatForm.onLogOut(was.me);

			was.stop();
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new Action(() =>
				{
                    long lngStart1 = DateTime.Now.Ticks;
                    String sTrace = string.Format("onWXLogOut=>thread-id={0},{1}->{2}", Thread.CurrentThread.ManagedThreadId, "Start", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    logutils.AppLog.log(sTrace);

					Wechat.WXForm.WXForm.LogOutNotifyForm f = new Wechat.WXForm.WXForm.LogOutNotifyForm(was);
					f.Show();

                    sTrace = string.Format("onWXLogOut=>thread-id={0},{1}->{2}", Thread.CurrentThread.ManagedThreadId, "ELPASED",DateTime.Now.Ticks -lngStart1);
                    logutils.AppLog.log(sTrace);

				}));
			}else
			{
				Wechat.WXForm.WXForm.LogOutNotifyForm f = new Wechat.WXForm.WXForm.LogOutNotifyForm(was);
				f.Show();
			}
			if (mCurrentUser != null)
				return;
			mLastFriendForm.onGetAllContact(null);
			mFriendForm.onGetAllContact(null);
			WXAccountService nextUser = mMgr.getRandom();
			if (nextUser == null)
			{
				return;
			}
			onChangeAccount(nextUser.me);


		}
		/// <summary>
		/// Fills the stored account number with the alias only when none is stored yet. It looks in
		/// the cache first, then the database, and gives up if the database read returns nonzero.
		/// The work runs on a background thread.
		/// </summary>
		public void onGetSelfWeixinAlias(WXUser me)
		{
			if (me == null || me.Alias == null  || me.Alias.Length == 0)
				return ;
            Thread aliasUploadThread = new Thread(new ThreadStart(() =>
              {
                  CommonDataCache cache = CommonDataCache.getInstance();
                  UserWeixinInfo wxInfo = cache.getUserWeixin(me.Uin);
                  if (wxInfo == null)
                  {
                      wxInfo = new UserWeixinInfo();
                      UserWeixinDB db1 = new UserWeixinDB();
                      int ret = db1.get(me.Uin, wxInfo);
                      if (ret != 0)
                          return;
                  }
                  if (wxInfo.weixin_number != null && wxInfo.weixin_number.Length > 0)
                  {
                      return;
                  }
                  wxInfo.weixin_number = me.Alias;
                  UserWeixinDB db = new UserWeixinDB();
                  db.update(wxInfo.weixin_id, wxInfo);
              }));
            aliasUploadThread.IsBackground = true;
            aliasUploadThread.SetApartmentState(System.Threading.ApartmentState.STA);
            aliasUploadThread.Start();
		}
		/// <summary>
		/// Any result ends the login-in-progress state so onAddNewWx can run again; a nonzero error
		/// also detaches this form from the failed account.
		/// </summary>
		public void onLoginResult(int nError, IWXAccountService was)
		{
			this.mbNewUserLogining = false;
			if (nError == 0)
				return ;
			was.removeListener(this);
		}

		/// <summary>
		/// New contacts reach the panels only for the selected account.
		/// </summary>
		public void onGetNewUser(WXUser newUser, IWXAccountService was)
		{
			if (was.me != this.mCurrentUser)
				return ;
			mFriendForm.onGetNewUser(newUser);
			mLastFriendForm.onGetNewUser(newUser);
		}
		public void onLogMessage(string strModule, string msg)
		{
		}

		/// <summary>
		/// Holds every logged-in account keyed by string; the timers, exit and lookup methods read
		/// its mDicAccount dictionary directly.
		/// </summary>
		private com.solvetec.crm.WeixinApp.WXAccountManager mMgr = null;

		/// <summary>
		/// Set by onAddNewWx and cleared by onLoginResult, so at most one new login runs at a time.
		/// </summary>
		private bool mbNewUserLogining = false;
		/// <summary>
		/// Refuses while no user id is set or a login is still pending. Otherwise it shows the
		/// login form and creates an account service tagged with the current user and group ids.
		/// Both the login form and this form are registered as listeners before start, so early
		/// callbacks reach both.
		/// </summary>
		public void onAddNewWx()
		{
			if (WeChatRunContext.getInstance().user_id <= 0 || this.mbNewUserLogining)
			{
				CrmMessageBox.Show("上一次退出的登录会话还没有结束，请稍后再试！", "提示");
				return ;
			}
			this.mbNewUserLogining = true;
			Wechat.WXForm.frmLogin frmLogin = new Wechat.WXForm.frmLogin();
            this.onLogMessage("", "onAddNewWx() --> show loginForm");
			frmLogin.Show(this);
            this.onLogMessage("", "onAddNewWx() --> show loginForm OK");

			com.solvetec.crm.WeixinApp.WXAccountService account = new com.solvetec.crm.WeixinApp.WXAccountService();
			account.user_id = WeChatRunContext.getInstance().user_id;
			account.group_id = WeChatRunContext.getInstance().group_id;
			frmLogin.setAcctount(account);

			account.addListener(this);
			account.addListener(frmLogin);
			account.start();
			frmLogin.BringToFront();
            this.onLogMessage("", "onAddNewWx() --> to login->");
        }
		/// <summary>
		/// Switching is skipped for null or for the same UserName. The chat panel is cleared but
		/// keeps the last draft. The friend and recent lists are then reloaded from the new
		/// account's service. When the config flag is set and unread messages exist, it jumps to
		/// one unread contact.
		/// </summary>
		public  void onChangeAccount(WXUser user)
		{
			if (user == null)
				return;
			if (mCurrentUser != null && user.UserName.Equals(mCurrentUser.UserName))
				return;
			this.mChatForm.cleanButSaveLastDraft();
			//clean user list
			this.mCurrentUser = user;
            com.solvetec.crm.WeixinApp.WXAccountService was = (com.solvetec.crm.WeixinApp.WXAccountService)user.wxService;
			List<object> l1 = new List<object>();
            int nRet = was.getAll(null, l1);
			this.resetFriendList(l1);
			//update contact lastFriend
			this.resetLastFindList(was.addUnReadUser2Lastest(null));

			mFriendAddRequestForm.onChangeAccount(user);
            mFavoritesListForm.onChangeAccountNoShow(user);

            if (Config.CLICK_HEAD_JUMP_TO_ONE_USER)
            {
                if(user.unReadMsgCount > 0)
                {
                    com.solvetec.crm.objs.WXUser reciver = user.wxService.getUnreadOneUser();
                    if (reciver == null)
                        return;
                    this.mLastFriendForm.gotoOneUser(reciver);
                }
            }
		}


		/// <summary>
		/// Selects the friend's account first if none is selected. The unread count is clamped at
		/// zero, for example 3 - 5 = -2 becomes 0. The right-hand group returns to tab 0, and the
		/// chat, history, customer and stock panels are reset to the friend. A positive s also
		/// moves the friend to the top of the recent list.
		/// </summary>
		public void onChangeChatFriend(WXUser friend, int s)
		{

			if (mCurrentUser == null)
			{
				onChangeAccount(friend.wxService.me);
			}

			if (friend.unReadMsgCount > 0)
			{
				mCurrentUser.wxService.clearUnReadMessageCount(friend);

			}
			mCurrentUser.unReadMsgCount = mCurrentUser.unReadMsgCount - friend.unReadMsgCount;
			if (mCurrentUser.unReadMsgCount < 0)
			{
				mCurrentUser.unReadMsgCount = 0;
			}
			friend.isReadMsg = true;
			if (this.tabbedGroupsCommonWord.ActiveLeaf.TabControl.SelectedIndex != 0)
				this.tabbedGroupsCommonWord.ActiveLeaf.TabControl.SelectedIndex = 0;
			this.mChatForm.reset(friend, mCurrentUser);

			//update friend image
			friend.clearUnRead();

            if (mChatHistory != null)
            {
                mChatHistory.loadHistory(false);
                mChatHistory.reset(friend.id, friend.Owner_Uin);
            }

            if (this.mCustomerDetailForm != null && friend != null)
                this.mCustomerDetailForm.search(friend);

            if (this.mCustomerStockForm != null && friend != null)
                this.mCustomerStockForm.search(friend);

            if (s  > 0)
			{
				mLastFriendForm.insertMeSendTop(friend);
			}
			this.mScanForm.unReadChanged();

		}



		/// <summary>
		/// Returns -1 when the sender has no service, otherwise the service's own result. Only a 0
		/// result updates the recent list, and any exception from that update is swallowed so the
		/// send result is still returned.
		/// </summary>
		public int onSendMessageEventHandler(WXUser sender, WXUser receiver, WXMsg msg)
		{
			if (sender.wxService == null)
				return -1;
			int nRet = sender.wxService.onSendMsg(sender, receiver, msg);
			if (nRet == 0)
			{
                try
                {
                    mLastFriendForm.onNewMessage(sender, receiver, msg);
                }
                catch (Exception)
                {
                }
            }
			return nRet;
		}
		/// <summary>
		/// Returns null when no account is selected, and a possibly empty list otherwise.
		/// </summary>
		public List<object> search(string keyword)
        {
			if (mCurrentUser == null)
				return null;
			List<object> l = new List<object>();

			int nRet = mCurrentUser.wxService.getAll(keyword, l);

			return l;
		}
		public List<WXUser> searchBackFriend(string keyword)
		{
			if (mCurrentUser == null)
				return null;
			return mCurrentUser.wxService.searchBackFriend(keyword);
		}
		/// <summary>
		/// A blank keyword restores the full recent list in the panel and returns null instead of
		/// search results.
		/// </summary>
		public List<object> searchLatest(string keyword)
		{
			if (mCurrentUser == null)
				return null;
			if (keyword.Trim().Equals(""))
			{
				resetLastFindList(((com.solvetec.crm.WeixinApp.WXAccountService)mCurrentUser.wxService).addUnReadUser2Lastest(null));
				return null;
			}
			return ((com.solvetec.crm.WeixinApp.WXAccountService)mCurrentUser.wxService).searchLatest(keyword);
		}
		#region UI update
		public void onCommonWords(string strCommWords)
		{
			this.mChatForm.onCommonWords(strCommWords);
		}



		/// <summary>
		/// Matches the verify message by reference, marks it as answered with Is_Send = 1 and
		/// refreshes the new-friends panel. The request leaves the notify dialog only when that
		/// dialog is the one that answered.
		/// </summary>
		public void onResponseUserAddReq(WXMsgVerify msg, WXUser wXUser, Form f)
		{
			foreach ( WXMsgVerify i in wXUser.wxService.verifyMsgs)
			{
				if(i == msg)
				{
					i.Is_Send = 1;
					mFriendAddRequestForm.reset(wXUser, msg);
				}
			}
			if(this.mNewAddNotifyForm != null &&  f == this.mNewAddNotifyForm)
			{
				mNewAddNotifyForm.remove(msg, wXUser);
			}
		}
		#endregion

		#region UI handlers
		/// <summary>
		/// All four close handlers cancel the request, so none of the fixed tab pages can be
		/// closed.
		/// </summary>
		private void tabbedGroupsMyWeixin_PageCloseRequest(Crownwood.DotNetMagic.Controls.TabbedGroups tg, Crownwood.DotNetMagic.Controls.TGCloseRequestEventArgs e)
		{
			e.Cancel = true;
		}

		private void tabbedGroupsFriendList_PageCloseRequest(Crownwood.DotNetMagic.Controls.TabbedGroups tg, Crownwood.DotNetMagic.Controls.TGCloseRequestEventArgs e)
		{
			e.Cancel = true;
		}

		void tabbedGroupsChatBox_PageCloseRequest(Crownwood.DotNetMagic.Controls.TabbedGroups tg, Crownwood.DotNetMagic.Controls.TGCloseRequestEventArgs e)
		{
			e.Cancel = true;
		}

		void tabbedGroupsCommonWord_PageCloseRequest(Crownwood.DotNetMagic.Controls.TabbedGroups tg, Crownwood.DotNetMagic.Controls.TGCloseRequestEventArgs e)
		{
			e.Cancel = true;
		}


		/// <summary>
		/// Stops icon flashing if it is on, aborts the dialog threads, and closes the database and
		/// history. It then stops all accounts through mMgr.
		/// </summary>
		void WeixinChatForm_FormClosing(object sender, FormClosingEventArgs e)
		{
            if (WeChatRunContext.getInstance().main_form == this)
                WeChatRunContext.getInstance().main_form = null;
            if (mbStopedFlash == 0)
            {
                mbStopedFlash = 1;
                RunContext.getInstance().application.setFlash(false);
            }
            stopThread();
            WeChatDB.WeChatDBApp.wechatDBExit();

            if (mChatHistory != null)
                mChatHistory.exit();
            
            stop();
		}
        /// <summary>
        /// Unlike FormClosing, it also shuts down the panels and shared updaters and saves login
        /// info for every account still in mMgr.
        /// </summary>
        public void exit()
        {
            BaseUpdateIsOnLine.exit();
            com.solvetec.crm.AutoUpdate.exit();
            this.mFriendForm.exit();
            this.mScanForm.exit();
            this.mLastFriendForm.exit();
            this.mChatForm.exit();

            WeChatDB.WeChatDBApp.wechatDBExit();

            Dictionary<string, WXAccountService> dics = mMgr.mDicAccount;
            foreach(KeyValuePair<string,WXAccountService> kv in dics)
            {
                WXAccountService was = kv.Value;
                was.saveLoginInfo(was.me, 1, 0, was.getLogOutInt());
            }


            stopThread();

            if (mChatHistory != null)
                mChatHistory.exit();

            stop();
        }
        /// <summary>
        /// Aborts the dialog threads so their modal dialogs do not outlive the form; the fields are
        /// cleared so the abort happens once.
        /// </summary>
        private void stopThread()
        {

            if (mAddUserThread != null)
            {
                mAddUserThread.Abort();
                mAddUserThread = null;
            }
            if (this.mStopWordThread != null)
            {
                this.mStopWordThread.Abort();
                this.mStopWordThread = null;
            }
        }
		void WeixinChatForm_Load(object sender, EventArgs e)
		{
		}
		private void stop()
		{
			mMgr.stop();
		}
		#endregion



        public void setLoginUser(string username)
        {

        }

        private void moveFriend2LatestContact(WXUser u)
        {

        }



        #region UI Event

        #endregion

        private void pictureBoxBackground_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Returns null on success and a user-facing message on failure. It resolves the customer
        /// to a stored contact, the contact to a logged-in account by owner uin, and then the
        /// contact in that account, before selecting both.
        /// </summary>
        public string gotoSpecialFriendChat(int customerId)
        {
            string owerUin = "";
            int contactId = 0;
            com.solvetec.crm.bean.WeixinRcontactInfo rcontact = WeChatDB.WeChatDBApp.getRContact().getRcontactInfoByCustomerId(customerId);
            if (rcontact == null)
                return "没有找到对应的微信联系人，无法执行指定的操作！";
            owerUin = rcontact.owner_uin;
            contactId = rcontact.id;
            WXAccountService acc = mMgr.findByUin(owerUin);
            if (acc == null)
                return "微信没有登录，请先登录微信！";

            WXUser friend = acc.findFriendById(contactId);

            
            if (friend == null)
                return "没有找到对应的微信联系人，无法执行指定的操作！";


            onChangeAccount(acc.me);
            onChangeChatFriend(friend, 1);

            return null;
        }

        internal string gotoSpecialFriendChatByRcontactId(int rcontactID)
        {
            return gotoFriendChat(rcontactID);
        }
        /// <summary>
        /// Same chain as gotoSpecialFriendChat, but starts from a contact id, where a nonzero
        /// database result means not found.
        /// </summary>
        private string gotoFriendChat(int rcontactId)
        {
            com.solvetec.crm.bean.WeixinRcontactInfo rcontact = new com.solvetec.crm.bean.WeixinRcontactInfo();

            if (0 != WeChatDB.WeChatDBApp.getRContact().get(rcontactId, rcontact))
            {
                return "没有找到对应的微信联系人，无法执行指定的操作！";
            }

            string owerUin = rcontact.owner_uin;

            WXAccountService acc = mMgr.findByUin(owerUin);
            if (acc == null)
                return "微信没有登录，请先登录微信！";

            WXUser friend = acc.findFriendById(rcontactId);


            if (friend == null)
                return "没有找到对应的微信联系人，无法执行指定的操作！";

            onChangeAccount(acc.me);
            onChangeChatFriend(friend, 1);

            return null;
        }
        /// <summary>
        /// The result of onWeixinInitComplete is overwritten; the value returned is the one from
        /// showPromt.
        /// </summary>
        public int onWeixinInitComplete(IWXAccountService was)
        {
            ErrorAlertForm errorAlert = new ErrorAlertForm();
            int nRet = errorAlert.onWeixinInitComplete(was);

            nRet = errorAlert.showPromt();
            return nRet;
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these keys before child controls. F2 switches
        /// account; Up, Down, Return and F12 do nothing here.
        /// </summary>
        private void WeixinChatForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                mScanForm.changeUser();
            }
            else if (e.KeyCode == Keys.Up)
            {
                return;
            }
            else if (e.KeyCode == Keys.Down)
            {
                return;
            }else if (e.KeyCode == Keys.Return)
            {
                return;
            }else if (e.KeyCode == Keys.F12)
            {
            }
        }

		public void onJsFavouriteCallEventHandler(WXUser meUser, JObject j)
		{
			mFavoritesListForm.favouriteMessage(meUser, j);
		}

        public void onUpdateCustomer(WXUser friend)
        {
            mCustomerDetailForm.search(friend);
        }

        public void onUpdateCustomerStock(WXUser friend)
        {
            mCustomerStockForm.search(friend);
        }

        public void clean()
        {
            mChatForm.clean();
        }

        public void onHistoryCommand(JObject jo)
        {
            mChatForm.onProcessHistoryCommand(jo);
        }

        public void relayText(string p)
        {
            mChatForm.relayText(p);
        }

        public void relayVeido(WXMsg p)
        {
            mChatForm.relayVeido(p);
        }

        public void relayImage(string p)
        {
            mChatForm.relayImage(p);
        }

        public void relayGif(string p)
        {
            mChatForm.relayGif(p);
        }

        public void relayShareLink(string newPath, string p)
        {
            this.mChatForm.relayShareLink(newPath, p);
        }

        public void sendFavoritesMsg(WXMsg msg)
        {
            mChatForm.sendFavoritesMsg(msg);
        }

        /// <summary>
        /// Static, so shared by all instances: 1 means flashing is off, 0 means on. checkIcon and
        /// FormClosing flip it so setFlash is called only on a change.
        /// </summary>
        private static int mbStopedFlash = 1;
        /// <summary>
        /// A System.Timers.Timer fires every 1000 ms on a pool thread, not the UI thread; it is
        /// disposed when the form closes.
        /// </summary>
        private void setTimer()
        {
            System.Timers.Timer aTimer = new System.Timers.Timer(1000);
            // Hook up the Elapsed event for the timer. 
            aTimer.Elapsed += new System.Timers.ElapsedEventHandler(checkIcon);
            aTimer.AutoReset = true;
            aTimer.Enabled = true;
            this.FormClosed += delegate { aTimer.Dispose(); };
        }
        /// <summary>
        /// Flashing turns on when any account's own user has unread messages. It turns off when
        /// none do or no accounts exist. Each change is made once, using mbStopedFlash, and
        /// exceptions are swallowed so the timer keeps running.
        /// </summary>
        private void checkIcon(Object source, System.Timers.ElapsedEventArgs e)
        {
            int iHasNew = 0;
            try
            {
                Dictionary<string, WXAccountService> dcv = this.mMgr.mDicAccount;

                if (dcv == null ||  dcv.Count == 0)
                {
                    //终止 显示闪烁
                }
                else
                {
                    foreach(KeyValuePair<string,WXAccountService> p in dcv)
                    {
                        WXAccountService v = p.Value;

                        if (v.me.unReadMsgCount > 0)
                        {
                            iHasNew = 1;
                            break;
                        }
                    }
                    if (iHasNew > 0)
                    {
                        if (mbStopedFlash == 1)
                        {
                            RunContext.getInstance().application.setFlash(true);
                            mbStopedFlash = 0;
                        }
                    }
                }

                if (iHasNew == 0)
                {//终止 显示闪烁
                    if (mbStopedFlash == 0)
                    {
                        mbStopedFlash = 1;
                        RunContext.getInstance().application.setFlash(false);
                    }

                    return;
                }
            }catch(Exception ex)
            {
            }finally
            {
            }
        }
        /// <summary>
        /// The customer page enables only its own panel's loading. The stock page disables customer
        /// loading and enables stock. Any other page disables both and enables history loading only
        /// for the history page.
        /// </summary>
        private void tabbedGroupsCommonWord_PageChanged(TabbedGroups tg, Crownwood.DotNetMagic.Controls.TabPage tp)
        {            
            if (mCustPage != null && tp == mCustPage)
            {
                this.mCustomerDetailForm.loadHistory(true);
            }
            else
            {
                if (this.mCustomerDetailForm != null)
                    this.mCustomerDetailForm.loadHistory(false);

                if (this.mStockPage != null && tp == this.mStockPage)
                {
                    mCustomerStockForm.loadHistory(true);
                }
                else
                {
                    if (this.mCustomerStockForm != null)
                        mCustomerStockForm.loadHistory(false);

                    if (this.mHistoryPage == null)
                        return;
                    if (tp == this.mHistoryPage)
                    {
                       mChatHistory.loadHistory(true);
                    }
                    else
                        mChatHistory.loadHistory(false);
                }
            }
        }
        /// <summary>
        /// Ignores users without a service or own user; otherwise bumps the scan panel's unread
        /// display.
        /// </summary>
        public void onCloseChat(WXUser u)
        {
            if (u == null)
                return;
            if (u.wxService == null || u.wxService.me == null)
                return;
            this.mScanForm.incrUnRead();
        }

        /// <summary>
        /// Skips users without a Uin; otherwise reports the change through the shared application
        /// object.
        /// </summary>
        public void onModifyWeixinInfo(WXUser u)
        {
            //update userWXInfo
            if (u == null || u.Uin == null || u.Uin.Length == 0)
                return;
            RunContext.getInstance().application.onModifyWeixinInfo(u.User_id, u.Uin);
        }

        /// <summary>
        /// While the static mThreadIsRun flag is set, a message is shown instead of opening the
        /// form; otherwise the form opens modally.
        /// </summary>
        public void CrateSendCopyWriterForm(int id, string title, string xmlContent, int group_id, int user_id)
        {
            if (SendCopyWriterForm.mThreadIsRun)
            {
                CrmMessageBox.Show("后台现在发送信息，请稍后再试","");
            }
            else
                new SendCopyWriterForm(this, id, title, xmlContent,  group_id, user_id) { Text = "发送策划文案" }.ShowDialog();
        }

        /// <summary>
        /// Returns the manager's live dictionary, not a copy, so callers see later logins and
        /// logouts.
        /// </summary>
        public Dictionary<string, WXAccountService> GetUserList()
        {
            return mMgr.mDicAccount;
        }

        /// <summary>
        /// Resolves the account by uin, the pending stop-word message by id and its target contact;
        /// any missing link ends quietly. The message is removed from the pending list. The result
        /// is shown in one shared dialog that, like the verify notice, gets its own STA thread on
        /// first use.
        /// </summary>
        public void onCheckStopWord(int msg_id, int is_agree, string advice_content, string uin)
        {
            WXAccountService was = mMgr.findByUin(uin);
            if (was == null)
                return;
            WXMsg msg = was.me.getStopWord(msg_id);
            if (msg == null)
                return;
            WXUser u = was.get(msg.To);
            if (u == null)
                return;
            was.me.removeStopWord(msg);
            if (mStopWordNotifyForm == null)
            {
                mStopWordNotifyForm = new StopWordNotifyForm();
                mStopWordNotifyForm.add(msg, was, is_agree, advice_content);
                this.mStopWordThread = new Thread(new ThreadStart(() =>
                {
                    threadShowNewStopWord();
                }));
                this.mStopWordThread.SetApartmentState(System.Threading.ApartmentState.STA);
                this.mStopWordThread.Start();
            }
            else
            {
                mStopWordNotifyForm.add(msg, was, is_agree, advice_content);
            }
        }
        /// <summary>
        /// Runs only when SEND_STOP_WORD_LIMIT is positive; the thread is a background thread, so
        /// it does not keep the process alive.
        /// </summary>
        private void startThread()
        {
            if (Config.SEND_STOP_WORD_LIMIT > 0)
            {
                com.solvetec.crm.WeixinApp.StopWordReciverCheckThread mCheckStopThread = new com.solvetec.crm.WeixinApp.StopWordReciverCheckThread(this);
                Thread th = new Thread(new ThreadStart(() =>
                {
                    mCheckStopThread.ThreadProc();
                }));
                th.IsBackground = true;
                th.Start();
            }
        }

        /// <summary>
        /// Forwards up or down navigation to whichever list's tab is active, matched by the literal
        /// tab titles set in init; other tabs ignore it.
        /// </summary>
        public void onMoveToNextFriend(int keyUp)
        {
            if (this.mLastFriendForm == null)
                return;

            if (this.tabbedGroupsFriendList == null)
                return;
            if (this.tabbedGroupsFriendList.ActiveTabPage == null)
                return;
            if (this.tabbedGroupsFriendList.ActiveTabPage.Title == null)
                return;
            if (this.tabbedGroupsFriendList.ActiveTabPage.Title.Equals("最近联系人"))
            {

                this.mLastFriendForm.MoveToNextFriend(keyUp);
            }
            else
            {
                if (this.mFriendForm == null)
                    return;
                if (this.tabbedGroupsFriendList.ActiveTabPage.Title.Equals("联系人"))
                {
                    this.mFriendForm.MoveToNextFriend(keyUp);
                }
            }
        }



        /// <summary>
        /// Fires every 60000 ms, that is once a minute, on a pool thread, and is disposed when the
        /// form closes.
        /// </summary>
        private void setUpdateStatusTimer()
        {
            System.Timers.Timer updateStatTimer = new System.Timers.Timer(60000);
            // Hook up the Elapsed event for the timer. 
            updateStatTimer.Elapsed += new System.Timers.ElapsedEventHandler(updateStatus);
            updateStatTimer.AutoReset = true;
            updateStatTimer.Enabled = true;
            this.FormClosed += delegate { updateStatTimer.Dispose(); };
        }
        /// <summary>
        /// Collects the Uin of each account whose own Uin is not blank and hands the batch to the
        /// online-status updater. Exceptions are swallowed so the timer keeps running.
        /// </summary>
        private void updateStatus(Object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {

                Dictionary<string, WXAccountService> dcv = this.mMgr.mDicAccount;

                if (dcv == null || dcv.Count == 0)
                {
                    return;
                }
                else
                {
                    List<string> lstUser = new List<string>();
                    foreach (KeyValuePair<string, WXAccountService> p in dcv)
                    {
                        WXAccountService v = p.Value;
                        if (v == null || v.me.Uin.Trim().Equals(""))
                            continue;
                        lstUser.Add(v.me.Uin);
                    }
                    if (lstUser.Count == 0)
                        return;
                    BaseUpdateIsOnLine.add(lstUser);
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
            }
        }

        public void beforeUserExit(string p)
        {
            mLastFriendForm.exit();
        }


        public void relayPosition(WXMsg relayMsg)
        {
            mChatForm.relayPosition(relayMsg);
        }

        /// <summary>
        /// Hands the work to a named background thread so the caller returns at once; nothing
        /// happens when no account is logged in.
        /// </summary>
        public void updateCusProperty(Hashtable map, int property_id)
        {
            Dictionary<string, WXAccountService> dic = this.mMgr.mDicAccount;
            if (dic == null || dic.Count == 0)
                return;
            new Thread(new ThreadStart(() =>
            {
                updateUserProperty(dic, map, property_id);
            })) { IsBackground = true, Name = "updateWechatCustomerPropertyId"}.Start();

        }

        /// <summary>
        /// The map is keyed by account Uin and holds a List&lt;int&gt; of customer ids for that
        /// account; accounts with a blank Uin or no entry are skipped.
        /// </summary>
        private void updateUserProperty(Dictionary<string, WXAccountService> dic, Hashtable map, int property_id)
        {
            foreach (KeyValuePair<string, WXAccountService> p in dic)
            {
                WXAccountService v = p.Value;
                if (v == null || v.me.Uin.Trim().Equals(""))
                    continue;
                if (map.ContainsKey(v.me.Uin))
                {
                    List<int> lstUserCusIds = (List<int>)map[v.me.Uin];
                    v.updateCusProperty(lstUserCusIds, property_id);
                }
            }
        }

        public void onCheckQRCode(WXMsgImage msg)
        {
            CheckQRCode.add(msg);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Only designer components are disposed here; panels and accounts are shut down in
			// FormClosing and exit.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tabbedGroupsMyWeixin = new Crownwood.DotNetMagic.Controls.TabbedGroups();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabbedGroupsChatBox = new Crownwood.DotNetMagic.Controls.TabbedGroups();
            this.tabbedGroupsCommonWord = new Crownwood.DotNetMagic.Controls.TabbedGroups();
            this.tabbedGroupsFriendList = new Crownwood.DotNetMagic.Controls.TabbedGroups();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainerWhold = new System.Windows.Forms.SplitContainer();
            this.toolTip1 = new System.Windows.Forms.ToolTip();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedGroupsMyWeixin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedGroupsChatBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedGroupsCommonWord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedGroupsFriendList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerWhold)).BeginInit();
            this.splitContainerWhold.Panel1.SuspendLayout();
            this.splitContainerWhold.Panel2.SuspendLayout();
            this.splitContainerWhold.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabbedGroupsMyWeixin
            // 
            this.tabbedGroupsMyWeixin.AllowDrop = true;
            this.tabbedGroupsMyWeixin.AtLeastOneLeaf = true;
            this.tabbedGroupsMyWeixin.CloseMenuText = "关闭(&C)";
            this.tabbedGroupsMyWeixin.DisplayTabMode = Crownwood.DotNetMagic.Controls.DisplayTabModes.ActiveTabsOnly;
            this.tabbedGroupsMyWeixin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabbedGroupsMyWeixin.Location = new System.Drawing.Point(0, 0);
            this.tabbedGroupsMyWeixin.MoveNextMenuText = "";
            this.tabbedGroupsMyWeixin.MovePreviousMenuText = "";
            this.tabbedGroupsMyWeixin.Name = "tabbedGroupsMyWeixin";
            this.tabbedGroupsMyWeixin.NewHorizontalMenuText = "新建水平选项卡组(&Z)";
            this.tabbedGroupsMyWeixin.NewVerticalMenuText = "新建垂直选项卡组(&V)";
            this.tabbedGroupsMyWeixin.ProminentLeaf = null;
            this.tabbedGroupsMyWeixin.ProminentMenuText = "突出显示";
            this.tabbedGroupsMyWeixin.RebalanceMenuText = "正常显示";
            this.tabbedGroupsMyWeixin.ResizeBarColor = System.Drawing.SystemColors.Control;
            this.tabbedGroupsMyWeixin.Size = new System.Drawing.Size(137, 530);
            this.tabbedGroupsMyWeixin.TabIndex = 3;
            this.tabbedGroupsMyWeixin.PageCloseRequest += new Crownwood.DotNetMagic.Controls.TabbedGroups.PageCloseRequestHandler(this.tabbedGroupsMyWeixin_PageCloseRequest);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabbedGroupsChatBox);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabbedGroupsCommonWord);
            this.splitContainer1.Size = new System.Drawing.Size(556, 530);
            this.splitContainer1.SplitterDistance = 380;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 12;
            // 
            // tabbedGroupsChatBox
            // 
            this.tabbedGroupsChatBox.AllowDrop = true;
            this.tabbedGroupsChatBox.AtLeastOneLeaf = true;
            this.tabbedGroupsChatBox.CloseMenuText = "关闭(&C)";
            this.tabbedGroupsChatBox.DisplayTabMode = Crownwood.DotNetMagic.Controls.DisplayTabModes.ActiveTabsOnly;
            this.tabbedGroupsChatBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabbedGroupsChatBox.Location = new System.Drawing.Point(0, 0);
            this.tabbedGroupsChatBox.MoveNextMenuText = "";
            this.tabbedGroupsChatBox.MovePreviousMenuText = "";
            this.tabbedGroupsChatBox.Name = "tabbedGroupsChatBox";
            this.tabbedGroupsChatBox.NewHorizontalMenuText = "新建水平选项卡组(&Z)";
            this.tabbedGroupsChatBox.NewVerticalMenuText = "新建垂直选项卡组(&V)";
            this.tabbedGroupsChatBox.ProminentLeaf = null;
            this.tabbedGroupsChatBox.ProminentMenuText = "突出显示";
            this.tabbedGroupsChatBox.RebalanceMenuText = "正常显示";
            this.tabbedGroupsChatBox.ResizeBarColor = System.Drawing.SystemColors.Control;
            this.tabbedGroupsChatBox.Size = new System.Drawing.Size(380, 530);
            this.tabbedGroupsChatBox.TabIndex = 5;
            this.tabbedGroupsChatBox.PageCloseRequest += new Crownwood.DotNetMagic.Controls.TabbedGroups.PageCloseRequestHandler(this.tabbedGroupsChatBox_PageCloseRequest);
            // 
            // tabbedGroupsCommonWord
            // 
            this.tabbedGroupsCommonWord.AllowDrop = true;
            this.tabbedGroupsCommonWord.AtLeastOneLeaf = true;
            this.tabbedGroupsCommonWord.CloseMenuText = "关闭(&C)";
            this.tabbedGroupsCommonWord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabbedGroupsCommonWord.Location = new System.Drawing.Point(0, 0);
            this.tabbedGroupsCommonWord.MoveNextMenuText = "";
            this.tabbedGroupsCommonWord.MovePreviousMenuText = "";
            this.tabbedGroupsCommonWord.Name = "tabbedGroupsCommonWord";
            this.tabbedGroupsCommonWord.NewHorizontalMenuText = "新建水平选项卡组(&Z)";
            this.tabbedGroupsCommonWord.NewVerticalMenuText = "新建垂直选项卡组(&V)";
            this.tabbedGroupsCommonWord.ProminentLeaf = null;
            this.tabbedGroupsCommonWord.ProminentMenuText = "突出显示";
            this.tabbedGroupsCommonWord.RebalanceMenuText = "正常显示";
            this.tabbedGroupsCommonWord.ResizeBarColor = System.Drawing.SystemColors.Control;
            this.tabbedGroupsCommonWord.Size = new System.Drawing.Size(175, 530);
            this.tabbedGroupsCommonWord.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            this.tabbedGroupsCommonWord.TabIndex = 4;
            this.tabbedGroupsCommonWord.PageCloseRequest += new Crownwood.DotNetMagic.Controls.TabbedGroups.PageCloseRequestHandler(this.tabbedGroupsCommonWord_PageCloseRequest);
            this.tabbedGroupsCommonWord.PageChanged += new Crownwood.DotNetMagic.Controls.TabbedGroups.PageChangeHandler(this.tabbedGroupsCommonWord_PageChanged);
            // 
            // tabbedGroupsFriendList
            // 
            this.tabbedGroupsFriendList.AllowDrop = true;
            this.tabbedGroupsFriendList.AtLeastOneLeaf = true;
            this.tabbedGroupsFriendList.AutoCompact = false;
            this.tabbedGroupsFriendList.CloseMenuText = "关闭(&C)";
            this.tabbedGroupsFriendList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabbedGroupsFriendList.Location = new System.Drawing.Point(0, 0);
            this.tabbedGroupsFriendList.MoveNextMenuText = "";
            this.tabbedGroupsFriendList.MovePreviousMenuText = "";
            this.tabbedGroupsFriendList.Name = "tabbedGroupsFriendList";
            this.tabbedGroupsFriendList.NewHorizontalMenuText = "新建水平选项卡组(&Z)";
            this.tabbedGroupsFriendList.NewVerticalMenuText = "新建垂直选项卡组(&V)";
            this.tabbedGroupsFriendList.ProminentLeaf = null;
            this.tabbedGroupsFriendList.ProminentMenuText = "突出显示";
            this.tabbedGroupsFriendList.RebalanceMenuText = "正常显示";
            this.tabbedGroupsFriendList.ResizeBarColor = System.Drawing.SystemColors.Control;
            this.tabbedGroupsFriendList.Size = new System.Drawing.Size(164, 530);
            this.tabbedGroupsFriendList.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            this.tabbedGroupsFriendList.TabIndex = 4;
            this.tabbedGroupsFriendList.PageCloseRequest += new Crownwood.DotNetMagic.Controls.TabbedGroups.PageCloseRequestHandler(this.tabbedGroupsFriendList_PageCloseRequest);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tabbedGroupsFriendList);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainer2.Size = new System.Drawing.Size(721, 530);
            this.splitContainer2.SplitterDistance = 164;
            this.splitContainer2.SplitterWidth = 1;
            this.splitContainer2.TabIndex = 13;
            // 
            // splitContainerWhold
            // 
            this.splitContainerWhold.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerWhold.Location = new System.Drawing.Point(0, 0);
            this.splitContainerWhold.Name = "splitContainerWhold";
            // 
            // splitContainerWhold.Panel1
            // 
            this.splitContainerWhold.Panel1.Controls.Add(this.tabbedGroupsMyWeixin);
            // 
            // splitContainerWhold.Panel2
            // 
            this.splitContainerWhold.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainerWhold.Size = new System.Drawing.Size(859, 530);
            this.splitContainerWhold.SplitterDistance = 137;
            this.splitContainerWhold.SplitterWidth = 1;
            this.splitContainerWhold.TabIndex = 14;
            // 
            // WeixinChatForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(86)))), ((int)(((byte)(155)))));
            this.ClientSize = new System.Drawing.Size(859, 530);
            this.Controls.Add(this.splitContainerWhold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "WeixinChatForm";
            this.Text = "微信客服系统";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WeixinChatForm_FormClosing);
            this.Load += new System.EventHandler(this.WeixinChatForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WeixinChatForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.tabbedGroupsMyWeixin)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabbedGroupsChatBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedGroupsCommonWord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedGroupsFriendList)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainerWhold.Panel1.ResumeLayout(false);
            this.splitContainerWhold.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerWhold)).EndInit();
            this.splitContainerWhold.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
