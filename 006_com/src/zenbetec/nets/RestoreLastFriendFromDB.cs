using System;
using System.Collections.Generic;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.objs;

namespace zenbetec.nets
{
    /// <summary>
    /// Writes the order of an account's latest contacts back to the database.
    /// </summary>
    public class RestoreLastFriendFromDB
    {
        public void updateLastFriend(List<WXUser> lst)
        {
            if (lst == null || lst.Count == 0)
            {
                return;
            }
            string uin = null;
            List<WeixinLastContactInfo> list = new List<WeixinLastContactInfo>();
            foreach (WXUser u in lst)
            {
                if (u == null || u.id <= 0)
                {
                    continue;
                }
                uin = u.Owner_Uin;
                WeixinLastContactInfo info = new WeixinLastContactInfo();
                info.rcontact_id = u.id;
                info.sort_index = list.Count;
                info.unread_count = u.unReadMsgCount < 0 ? 0 : u.unReadMsgCount;
                info.last_draft = u.LastDraft == null ? "" : u.LastDraft.ToString();
                list.Add(info);
            }
            if (uin == null || uin.Length == 0)
            {
                return;
            }
            new WeixinLastContactDB().save(uin, list);
        }
    }
}
