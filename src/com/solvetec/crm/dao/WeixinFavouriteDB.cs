using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 员工收藏的微信消息weixin_favourite：content是消息的JSON，remark是收藏的分类备注
    /// </summary>
    public class WeixinFavouriteDB
    {
        private static String table_ = Tools.getConfusionTableName("weixin_favourite");

        public WeixinFavouriteDB() { }

        /// <summary>
        /// 员工用过的备注
        /// </summary>
        public void getRemarkList(int user_id, List<string> list)
        {
            WeixinDBExec.query("WeixinFavouriteDB.getRemarkList", "SELECT DISTINCT remark FROM " + table_ + " WHERE user_id=@user_id AND remark<>'' ORDER BY remark",
                delegate(MySqlDataReader r) { list.Add(r["remark"].ToString()); }, "@user_id", user_id);
        }

        /// <summary>
        /// 成功返回0
        /// </summary>
        public int add(string msg_id, string uin, int user_id, string remark, string content)
        {
            return WeixinDBExec.execute("WeixinFavouriteDB.add", "INSERT INTO " + table_ + " (msg_id,uin,user_id,remark,content,create_time) VALUES (@msg_id,@uin,@user_id,@remark,@content,NOW())",
                "@msg_id", msg_id, "@uin", uin, "@user_id", user_id, "@remark", remark, "@content", content) < 0 ? -1 : 0;
        }

        /// <summary>
        /// uin、remark、search为null时不限；search匹配消息内容或备注
        /// </summary>
        private static string where(int user_id, string uin, string remark, string search, List<object> args)
        {
            string where = " WHERE user_id=@user_id";
            args.Add("@user_id"); args.Add(user_id);
            if (uin != null)
            {
                where += " AND uin=@uin";
                args.Add("@uin"); args.Add(uin);
            }
            if (remark != null)
            {
                where += " AND remark=@remark";
                args.Add("@remark"); args.Add(remark);
            }
            if (search != null)
            {
                where += " AND (content LIKE @search OR remark LIKE @search)";
                args.Add("@search"); args.Add("%" + search + "%");
            }
            return where;
        }

        public int getCount(int user_id, string uin, string remark, string search)
        {
            List<object> args = new List<object>();
            int count = 0;
            WeixinDBExec.query("WeixinFavouriteDB.getCount", "SELECT COUNT(*) AS n FROM " + table_ + where(user_id, uin, remark, search, args),
                delegate(MySqlDataReader r) { count = Convert.ToInt32(r["n"]); }, args.ToArray());
            return count;
        }

        /// <summary>
        /// 第page页（从0开始，新的在前），每条为{备注, 消息JSON, 收藏时间}；出错返回-1
        /// </summary>
        public int getPage(List<string[]> list, int user_id, string uin, string remark, string search, int page_size, int page)
        {
            List<object> args = new List<object>();
            string sql = "SELECT remark,content,DATE_FORMAT(create_time,'%Y-%m-%d %H:%i:%s') AS create_time FROM " + table_ + where(user_id, uin, remark, search, args)
                + " ORDER BY create_time DESC, id DESC LIMIT @offset,@ps";
            args.Add("@offset"); args.Add((long)(page < 0 ? 0 : page) * page_size);
            args.Add("@ps"); args.Add(page_size);
            int n = WeixinDBExec.query("WeixinFavouriteDB.getPage", sql,
                delegate(MySqlDataReader r) { list.Add(new string[] { r["remark"].ToString(), r["content"].ToString(), r["create_time"].ToString() }); }, args.ToArray());
            return n < 0 ? -1 : 0;
        }

        public int delete(string msg_id)
        {
            return WeixinDBExec.execute("WeixinFavouriteDB.delete", "DELETE FROM " + table_ + " WHERE msg_id=@msg_id", "@msg_id", msg_id) < 0 ? -1 : 0;
        }

        public int updateRemark(string msg_id, string remark)
        {
            return WeixinDBExec.execute("WeixinFavouriteDB.updateRemark", "UPDATE " + table_ + " SET remark=@remark WHERE msg_id=@msg_id",
                "@remark", remark, "@msg_id", msg_id) < 0 ? -1 : 0;
        }
    }
}
