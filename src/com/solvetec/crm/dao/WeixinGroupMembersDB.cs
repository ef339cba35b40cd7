using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 微信群成员表weixin_group_members
    /// </summary>
    public class WeixinGroupMembersDB
    {
        private static String table_ = Tools.getConfusionTableName("weixin_group_members");
        private static String rcontact_table_ = Tools.getConfusionTableName("weixin_rcontact");

        public WeixinGroupMembersDB() { }

        /// <summary>
        /// 保存群(owner_rcontact_id)的一个成员：已有(同一群同一user_name)时更新，否则新增；员工微信取群的owner_uin。
        /// 返回成员编号，出错返回-1
        /// </summary>
        public int save(WeixinGroupMemberInfo info)
        {
            int id = 0;
            if (WeixinDBExec.query("WeixinGroupMembersDB.save", "SELECT id FROM " + table_ + " WHERE owner_rcontact_id=@owner_rcontact_id AND user_name=@user_name",
                delegate(MySqlDataReader r) { id = Convert.ToInt32(r["id"]); }, "@owner_rcontact_id", info.owner_rcontact_id, "@user_name", info.user_name) < 0)
                return -1;
            object[] args = new object[] { "@owner_rcontact_id", info.owner_rcontact_id, "@user_name", info.user_name, "@member_uin", info.member_uin,
                "@nick_name", info.nick_name, "@display_name", info.display_name, "@remark_name", info.remark_name, "@alias", info.alias,
                "@attr_status", info.attr_status, "@sex", info.sex, "@province", info.province, "@city", info.city, "@signature", info.signature, "@id", id };
            if (id > 0)
            {
                if (WeixinDBExec.execute("WeixinGroupMembersDB.save", "UPDATE " + table_ + " SET member_uin=@member_uin,nick_name=@nick_name,display_name=@display_name,"
                    + "remark_name=@remark_name,alias=@alias,attr_status=@attr_status,sex=@sex,province=@province,city=@city,signature=@signature WHERE id=@id", args) < 0)
                    return -1;
                return id;
            }
            return WeixinDBExec.insert("WeixinGroupMembersDB.save", "INSERT INTO " + table_
                + " (uin,owner_rcontact_id,user_name,member_uin,nick_name,display_name,remark_name,alias,attr_status,sex,province,city,signature,create_time)"
                + " SELECT IFNULL((SELECT owner_uin FROM " + rcontact_table_ + " WHERE id=@owner_rcontact_id),''),@owner_rcontact_id,@user_name,@member_uin,@nick_name,@display_name,"
                + "@remark_name,@alias,@attr_status,@sex,@province,@city,@signature,NOW()", args);
        }
    }
}
