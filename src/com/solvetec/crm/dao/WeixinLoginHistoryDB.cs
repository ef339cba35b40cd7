using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 员工微信的登录、退出记录（weixin_login_history）
    /// </summary>
    public class WeixinLoginHistoryDB
    {
        private static String table_ = Tools.getConfusionTableName("weixin_login_history");

        public WeixinLoginHistoryDB() { }

        /// <summary>
        /// 成功返回0
        /// </summary>
        public int add(WeixinLoginHistoryInfo info)
        {
            int ret = WeixinDBExec.execute("WeixinLoginHistoryDB.add", "INSERT INTO " + table_
                + " (uin,nick_name,user_id,group_id,directs,way,sync_number,create_time) VALUES (@uin,@nick_name,@user_id,@group_id,@directs,@way,@sync_number,NOW())",
                "@uin", info.uin, "@nick_name", info.nick_name, "@user_id", info.user_id, "@group_id", info.group_id,
                "@directs", info.directs, "@way", info.way, "@sync_number", info.sync_number);
            return ret < 0 ? -1 : 0;
        }
    }
}
