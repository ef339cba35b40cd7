using System;
using System.Collections.Generic;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.objs;
using com.solvetec.crm.WeixinApp;
using zenbetec.db;

namespace zenbetec.nets
{
    /// <summary>
    /// Keeps an account's latest-contact list (order, unread counts, drafts) across sessions. Only
    /// contacts stored in the database (id &gt; 0) are kept; load gives them back with their last
    /// messages, and WXAccountService.onMatchedInDB moves them onto the live contacts.
    /// </summary>
    public static class LastStateSaver
    {
        private const int LAST_MESSAGE_COUNT = 10;

        public static void save(WXAccountService was)
        {
            if (was == null || was.me == null || was.me.Uin == null || was.me.Uin.Length == 0)
            {
                return;
            }
            lock (was.lastFriend)
            {
                save(was.me.Uin, was.lastFriend);
            }
        }

        /// <summary>
        /// Stores the list, in its order, as the account's latest contacts.
        /// </summary>
        internal static void save(string uin, List<WXUser> lst)
        {
            List<WeixinLastContactInfo> list = new List<WeixinLastContactInfo>();
            foreach (WXUser u in lst)
            {
                if (u == null || u.id <= 0)
                {
                    continue;
                }
                WeixinLastContactInfo info = new WeixinLastContactInfo();
                info.rcontact_id = u.id;
                info.sort_index = list.Count;
                info.unread_count = u.unReadMsgCount < 0 ? 0 : u.unReadMsgCount;
                info.last_draft = u.LastDraft == null ? "" : u.LastDraft.ToString();
                list.Add(info);
            }
            new WeixinLastContactDB().save(uin, list);
        }

        public static List<WXUser> load(WXAccountService was)
        {
            List<WXUser> users = new List<WXUser>();
            if (was == null || was.me == null)
            {
                return users;
            }
            List<WeixinLastContactInfo> list = new List<WeixinLastContactInfo>();
            new WeixinLastContactDB().getAll(was.me.Uin, list);
            foreach (WeixinLastContactInfo info in list)
            {
                WXUser u = new WXUser();
                u.id = info.rcontact_id;
                u.Owner_Uin = was.me.Uin;
                u.unReadMsgCount = info.unread_count;
                if (info.last_draft.Length > 0)
                {
                    u.LastDraft = info.last_draft;
                }
                List<WeixinMessageInfo> msgs = new List<WeixinMessageInfo>();
                WeixinMessageSolrDAO.getInst().getLastByRcontact(info.rcontact_id, was.me.Uin, LAST_MESSAGE_COUNT, msgs);
                foreach (WeixinMessageInfo m in msgs)
                {
                    WXMsg msg = DBMessageTransUtil.tranferMsgInfo2Msg(m);
                    if (msg != null)
                    {
                        msg.sendingState = 0;
                        u.msg.Add(msg);
                    }
                }
                users.Add(u);
            }
            return users;
        }
    }
}
