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
            if (lst == null || lst.Count == 0 || lst[0].Owner_Uin == null || lst[0].Owner_Uin.Length == 0)
            {
                return;
            }
            LastStateSaver.save(lst[0].Owner_Uin, lst);
        }
    }
}
