/*
 * Exposes static pass-throughs that convert a WeixinMessageInfo into a WXMsg, refine a history
 * message for the logged-in user, create that user's media directory, and send text to AppLog.
 */
using System;
using logutils;
using com.solvetec.crm.objs;
using com.solvetec.crm.bean;
using com.solvetec.crm.utils;
using ChatCore.utils;

namespace ChatCore
{
    public class ChatCoreApp
    {
        public static WXMsg inf2Msg(WeixinMessageInfo info)
        {
            return WXMsgTransferUtils.inf2Msg(info);
        }

        public static void refineHistoryMsg(WXMsg msg, WXUser me)
        {
            WXMsgTransferUtils.refineHistoryMessage(msg, me);
        }

	    public static void initOwnerUinDir(WXUser me)
	    {
            WXMediaUtil.genUserMediaDir(me);
	    }

	    public static void onLogMessage(String str)
	    {
                AppLog.log(str);
	    }
    }
}
