using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 策划文案发送记录表copy_write_send
    /// </summary>
    public class CopyWriteSendDB
    {
        private static String table_ = Tools.getConfusionTableName("copy_write_send");

        public CopyWriteSendDB() { }

        /// <summary>
        /// 员工微信uin已经发过文案copy_writer_id的好友（weixin_rcontact的id）
        /// </summary>
        public void GetSendCopyWriterOfWeixin(string uin, int copy_writer_id, List<int> list)
        {
            WeixinDBExec.query("CopyWriteSendDB.GetSendCopyWriterOfWeixin", "SELECT DISTINCT read_weixin_id FROM " + table_
                + " WHERE send_weixin_uin=@uin AND copy_writer_id=@copy_writer_id",
                delegate(MySqlDataReader r) { list.Add(Convert.ToInt32(r["read_weixin_id"])); },
                "@uin", uin, "@copy_writer_id", copy_writer_id);
        }

        /// <summary>
        /// 记录一次发送，成功返回0
        /// </summary>
        public int add(CopyWriteSendInfo info)
        {
            DateTime t;
            if (!DateTime.TryParse(info.send_time, out t))
                t = DateTime.Now;
            int id = WeixinDBExec.insert("CopyWriteSendDB.add", "INSERT INTO " + table_
                + " (copy_writer_id,copy_writer_title,group_id,user_id,read_weixin_id,read_weixin_name,read_weixin_type,send_weixin_uin,send_weixin_name,send_time)"
                + " VALUES (@copy_writer_id,@copy_writer_title,@group_id,@user_id,@read_weixin_id,@read_weixin_name,@read_weixin_type,@send_weixin_uin,@send_weixin_name,@send_time)",
                "@copy_writer_id", info.copy_writer_id, "@copy_writer_title", info.copy_writer_title, "@group_id", info.group_id,
                "@user_id", info.user_id, "@read_weixin_id", info.read_weixin_id, "@read_weixin_name", info.read_weixin_name,
                "@read_weixin_type", info.read_weixin_type, "@send_weixin_uin", info.send_weixin_uin,
                "@send_weixin_name", info.send_weixin_name, "@send_time", t);
            if (id < 0)
                return DBError.DB_SQL_EXEC_ERROR;
            info.id = id;
            return 0;
        }
    }
}
