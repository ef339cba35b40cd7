/*
 * Declares the delegate types that friend info, chat and verification controls raise for events
 * such as starting a chat, agreeing to a request, revoking or sending a message and showing group
 * members.
 */
using System;
using com.solvetec.crm.objs;

namespace Wechat.WXForm.Controls
{
    public delegate void FriendInfoViewEventHandler(WXUser user);
    public delegate void onFavoriteBtnEventHandler();
    public delegate void onAddTelEventHandler(WXUser me,String tel);
    public delegate void onJsFavouriteCallEventHandler(WXUser me, Newtonsoft.Json.Linq.JObject j);
    public delegate void onShowFriendInfoViewEventHandler(WXUser friend, WXUser me);
    public delegate void StartChatEventHandler(WXUser user);
    public delegate int onClickAgreeButton(WXMsgVerify msg, WXUser me, WXUser sender);
    public delegate void onModifyGroupNickNameEventHandler(WXUser group, WXUser me);
    public delegate void onMoveToNextFriend(int keyUp);
    public delegate int onRevokeMsgEventHandler(WXUser me, WXUser friend, String msg_id);
    /// <summary>
    /// Matches the signature of IWXMainUI.onSendMessageEventHandler, so that method can be bound to
    /// it directly.
    /// </summary>
    public delegate int onSendMessageEventHandler(WXUser sender, WXUser receiver, WXMsg msg);
    public delegate void onShowGroupMemberInfoEventHandler(WXUser user, WeixinGroupMembersInfo info);
}
