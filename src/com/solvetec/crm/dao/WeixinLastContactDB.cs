using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 员工微信的最近联系人列表（weixin_last_contact），下次登录时恢复
    /// </summary>
    public class WeixinLastContactDB
    {
        private static String table_ = Tools.getConfusionTableName("weixin_last_contact");

        public WeixinLastContactDB() { }

        /// <summary>
        /// 用list替换uin的列表，成功返回0
        /// </summary>
        public int save(string uin, List<WeixinLastContactInfo> list)
        {
            if (WeixinDBExec.execute("WeixinLastContactDB.save", "DELETE FROM " + table_ + " WHERE uin=@uin", "@uin", uin) < 0)
                return -1;
            foreach (WeixinLastContactInfo info in list)
            {
                if (WeixinDBExec.execute("WeixinLastContactDB.save", "INSERT INTO " + table_ + " (uin,rcontact_id,sort_index,unread_count,last_draft) VALUES (@uin,@rcontact_id,@sort_index,@unread_count,@last_draft)",
                    "@uin", uin, "@rcontact_id", info.rcontact_id, "@sort_index", info.sort_index, "@unread_count", info.unread_count, "@last_draft", info.last_draft) < 0)
                    return -1;
            }
            return 0;
        }

        /// <summary>
        /// uin的列表，按原来的顺序
        /// </summary>
        public void getAll(string uin, List<WeixinLastContactInfo> list)
        {
            WeixinDBExec.query("WeixinLastContactDB.getAll", "SELECT * FROM " + table_ + " WHERE uin=@uin ORDER BY sort_index",
                delegate(MySqlDataReader reader)
                {
                    WeixinLastContactInfo info = new WeixinLastContactInfo();
                    WeixinDataFill.fill(reader, info);
                    list.Add(info);
                }, "@uin", uin);
        }
    }
}
