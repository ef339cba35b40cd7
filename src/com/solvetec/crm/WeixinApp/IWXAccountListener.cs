/*
 * Declares the callbacks an account service raises toward its observers: QR-code login steps,
 * login result, own profile, contact lists, new messages, logout and log text. Most callbacks pass
 * the raising IWXAccountService as the last argument, so one listener registered on several
 * accounts can still tell them apart. onWeixinInitComplete is the only callback that returns a
 * value, an int handed back to the service that called it.
 */
using System;
using System.Collections.Generic;
using com.solvetec.crm.objs;
using System.Drawing;

namespace com.solvetec.crm.WeixinApp
{
    /// <summary>
    /// listen on the IWXAccountServices
    /// </summary>
    public interface IWXAccountListener
    {
        void onGetQRCode(Image qrCodeImage, IWXAccountService was);
        void onUserScanQRCode(Image img, IWXAccountService was);
        void onGetSelfInfo(WXUser me, IWXAccountService was);
        void onLoginResult(int nError, IWXAccountService was);
        void onGetLatestContract(List<WXUser> latest, IWXAccountService was);
        void onGetAllContract(List<object> lst, IWXAccountService was);
        void onNewMessage(WXMsg msg, IWXAccountService was); 
        void onWXLogOut(IWXAccountService was);
        void onGetNewUser(WXUser newUser, IWXAccountService was);
        void onLogMessage(String strModule, String msg);
        int onWeixinInitComplete(IWXAccountService was);
        void onGetSelfWeixinAlias(WXUser me);
        void onGetBackFriendList(List<WXUser> latest, IWXAccountService was);
        void onCheckQRCode(WXMsgImage msg);
    }
}
