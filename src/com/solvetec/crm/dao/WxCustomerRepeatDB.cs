using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 加好友的人已是别的客户的记录（wx_customer_repeat）
    /// </summary>
    public class WxCustomerRepeatDB
    {
        private static String table_ = Tools.getConfusionTableName("wx_customer_repeat");

        public WxCustomerRepeatDB() { }

        /// <summary>
        /// 成功返回0
        /// </summary>
        public int add(WxCustomerRepeatInfo info)
        {
            int ret = WeixinDBExec.execute("WxCustomerRepeatDB.add", "INSERT INTO " + table_
                + " (uin,user_name,nick_name,alias,exits_customer_id,exits_uin,new_customer_id,user_id,group_id,create_time)"
                + " VALUES (@uin,@user_name,@nick_name,@alias,@exits_customer_id,@exits_uin,0,@user_id,@group_id,NOW())",
                "@uin", info.uin, "@user_name", info.user_name, "@nick_name", info.nick_name, "@alias", info.alias,
                "@exits_customer_id", info.exits_customer_id, "@exits_uin", info.exits_uin, "@user_id", info.user_id, "@group_id", info.group_id);
            return ret < 0 ? -1 : 0;
        }

        /// <summary>
        /// 请求人加为好友后，记下他在员工微信uin上的客户编号
        /// </summary>
        public int updateNew(string user_name, string uin, int new_customer_id)
        {
            int ret = WeixinDBExec.execute("WxCustomerRepeatDB.updateNew", "UPDATE " + table_ + " SET new_customer_id=@new_customer_id WHERE uin=@uin AND user_name=@user_name",
                "@new_customer_id", new_customer_id, "@uin", uin, "@user_name", user_name);
            return ret < 0 ? -1 : 0;
        }
    }
}
