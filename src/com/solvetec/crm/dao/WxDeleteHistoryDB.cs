using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 员工微信删除的好友、退出的群（wx_delete_history）
    /// </summary>
    public class WxDeleteHistoryDB
    {
        private static String table_ = Tools.getConfusionTableName("wx_delete_history");

        public WxDeleteHistoryDB() { }

        /// <summary>
        /// 成功返回0
        /// </summary>
        public int add(WxDeleteHistoryInfo info)
        {
            int ret = WeixinDBExec.execute("WxDeleteHistoryDB.add", "INSERT INTO " + table_
                + " (owner_uin,rcontact_id,user_name,nick_name,remark_name,alias,rcontact_type,user_id,group_id,create_time)"
                + " VALUES (@owner_uin,@rcontact_id,@user_name,@nick_name,@remark_name,@alias,@rcontact_type,@user_id,@group_id,NOW())",
                "@owner_uin", info.owner_uin, "@rcontact_id", info.rcontact_id, "@user_name", info.user_name, "@nick_name", info.nick_name,
                "@remark_name", info.remark_name, "@alias", info.alias, "@rcontact_type", info.rcontact_type, "@user_id", info.user_id, "@group_id", info.group_id);
            return ret < 0 ? -1 : 0;
        }
    }
}
