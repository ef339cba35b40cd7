using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 员工微信同步出错的记录（weixin_sync_error）
    /// </summary>
    public class WeixinSyncErrorDB
    {
        private static String table_ = Tools.getConfusionTableName("weixin_sync_error");

        public WeixinSyncErrorDB() { }

        /// <summary>
        /// 成功返回0
        /// </summary>
        public int add(string uin, string content)
        {
            int ret = WeixinDBExec.execute("WeixinSyncErrorDB.add", "INSERT INTO " + table_ + " (uin,content,create_time) VALUES (@uin,@content,NOW())",
                "@uin", uin, "@content", content);
            return ret < 0 ? -1 : 0;
        }
    }
}
