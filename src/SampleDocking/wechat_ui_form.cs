/*
 * Declares the callbacks a main chat window exposes so other parts can report account changes,
 * chat switching, searches, message sending and relaying, verification replies and logout. It also
 * declares a parameterless UI callback type and a friend-remark change type. Only signatures are
 * given here, and no call order is fixed.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using com.solvetec.crm.objs;

namespace SampleDocking
{
	internal delegate void UICallback();

	public delegate void onFriendRemarkChanged(WXUser friend);

	public interface IWXMainUI
	{
		void onAddNewWx();

		void onChangeAccount(WXUser user);

		void onChangeChatFriend(WXUser friend, int s);

		int onSendMessageEventHandler(WXUser sender, WXUser receiver, WXMsg msg);

		/// <summary>
		/// Returns untyped objects, so callers must check each item's type, unlike searchBackFriend
		/// which returns WXUser items.
		/// </summary>
		List<object> search(string keyword);

		List<object> searchLatest(string keyword);

		void onCommonWords(string strCommWords);

		void onWXLogOut(com.solvetec.crm.WeixinApp.IWXAccountService was);

		void onResponseUserAddReq(WXMsgVerify msg, WXUser wXUser, Form newAddUserForm);

		void onJsFavouriteCallEventHandler(WXUser meUsr, JObject j);

		void onUpdateCustomer(WXUser friend);

		void onHistoryCommand(JObject jo);

		void relayText(string p);

		void relayImage(string p);

		void relayGif(string p);

		void relayShareLink(string newPath, string p);

		void relayVeido(WXMsg msg);

		void sendFavoritesMsg(WXMsg msg);

		void onCloseChat(WXUser user);

		void onModifyWeixinInfo(WXUser u);

		void onCheckStopWord(int msg_id, int is_agree, string advice_content,string uin);

		void onMoveToNextFriend(int keyUp);

		void beforeUserExit(string p);

		void relayPosition(WXMsg relayMsg);

		List<WXUser> searchBackFriend(string keyword);
	}
}
