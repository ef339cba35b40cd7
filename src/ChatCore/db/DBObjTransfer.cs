using System;
using System.Collections.Generic;
using System.Globalization;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.objs;
using com.solvetec.crm.util;
using logutils;
using zenbetec.db;

namespace ChatCore.db
{
    /// <summary>
    /// Stores what the WeChat accounts see in the CRM database: contacts in weixin_rcontact (so they
    /// show in 微信联系人), messages in weixin_message (微信聊天记录), friend requests, group members,
    /// deletions, logins and the rest, through the CRM DAOs. Methods returning int give 0 (or a new
    /// id where noted) on success and a negative value on failure.
    /// </summary>
    public static class DBObjTransfer
    {
        private static WeixinRcontactInfo toInfo(WXUser u)
        {
            WeixinRcontactInfo info = new WeixinRcontactInfo();
            info.id = u.id;
            info.owner_uin = u.Owner_Uin;
            info.uin = u.Uin;
            info.user_name = u.UserName;
            info.nick_name = u.NickName;
            info.content = u.RemarkName;
            info.alias = u.Alias;
            info.customer_id = u.Customer_id;
            info.user_id = u.User_id;
            info.group_id = u.Group_id;
            info.rcontact_type = u.UserName == null ? 4 : u.types;
            info.province = u.Province;
            info.city = u.City;
            info.signature = u.Signature;
            int n = 0;
            int.TryParse(u.Sex, out n);
            info.sex = n;
            n = 0;
            int.TryParse(u.attr_status, out n);
            info.attr_status = n;
            info.verify_flag = u.VerifyFlag;
            info.is_effective = u.is_effective;
            return info;
        }

        private static WXUser fromInfo(WeixinRcontactInfo info)
        {
            WXUser u = new WXUser();
            u.id = info.id;
            u.Owner_Uin = info.owner_uin;
            u.Uin = info.uin;
            u.UserName = info.user_name;
            u.NickName = info.nick_name;
            u.RemarkName = info.content;
            u.Alias = info.alias;
            u.Customer_id = info.customer_id;
            u.User_id = info.user_id;
            u.Group_id = info.group_id;
            u.Province = info.province;
            u.City = info.city;
            u.Signature = info.signature;
            u.Sex = info.sex.ToString();
            u.attr_status = info.attr_status.ToString();
            u.VerifyFlag = info.verify_flag;
            // A public account keeps its type when its flags were not stored.
            if (info.rcontact_type == 3)
            {
                u.VerifyFlag |= 8;
            }
            u.is_effective = info.is_effective;
            u.property_id = info.property_id;
            u.province_id = info.province_id;
            u.city_id = info.city_id;
            return u;
        }

        #region contacts

        /// <summary>
        /// Saves a new contact; returns its id (&gt; 0), or -1.
        /// </summary>
        public static int save(WXUser u)
        {
            WeixinRcontactInfo info = toInfo(u);
            info.is_effective = 1;
            return new WeixinRcontactDB().add(info);
        }

        /// <summary>
        /// First login of an account: every contact not stored yet is saved.
        /// </summary>
        public static int onAccountFirstLoginSave(Dictionary<string, WXUser> dAll)
        {
            return saveAll(dAll, false);
        }

        /// <summary>
        /// As onAccountFirstLoginSave; each friend also becomes a customer of the account's user.
        /// </summary>
        public static int onAccountFirstLoginSaveCustomer(Dictionary<string, WXUser> dAll)
        {
            return saveAll(dAll, true);
        }

        private static int saveAll(Dictionary<string, WXUser> dAll, bool asCustomers)
        {
            int ret = 0;
            foreach (KeyValuePair<string, WXUser> p in dAll)
            {
                WXUser u = p.Value;
                if (u.id > 0 || u.UserName == null || u.UserName.Length == 0)
                {
                    continue;
                }
                if (asCustomers && u.types == 1 && u.Customer_id <= 0)
                {
                    u.Customer_id = addCustomer(u, "");
                }
                if (save(u) <= 0)
                {
                    ret = -1;
                }
            }
            return ret;
        }

        /// <summary>
        /// The stock edition keeps its customers as the customer edition does.
        /// </summary>
        public static int onAccountFirstLoginSaveCustomerStock(Dictionary<string, WXUser> dAll)
        {
            return onAccountFirstLoginSaveCustomer(dAll);
        }

        /// <summary>
        /// A customer for the WeChat friend, owned by the friend's account user; returns its id or 0.
        /// </summary>
        private static int addCustomer(WXUser u, string telephone)
        {
            CustomerInfo c = new CustomerInfo();
            c.customer_name = u.ShowName;
            c.telephone = telephone;
            c.nick_name = u.NickName;
            c.remark_name = u.RemarkName;
            c.signature = u.Signature;
            c.owner_uin = u.Owner_Uin;
            c.weixin = u.Alias;
            c.is_weixin = 1;
            c.rcontact_type = 1;
            c.current_user_id = u.User_id;
            c.first_user_id = u.User_id;
            c.group_id = u.Group_id;
            CustomerDB db = new CustomerDB();
            if (db.add(c) != 0)
            {
                return 0;
            }
            return db.getCustomerIDByWeixin(u.Owner_Uin, u.Alias);
        }

        /// <summary>
        /// All stored contacts of the account.
        /// </summary>
        public static int getAllContactByOwnerUin(string uin, List<WXUser> list)
        {
            List<WeixinRcontactInfo> infos = new List<WeixinRcontactInfo>();
            if (new WeixinRcontactDB().getAllByOwnerUin(uin, infos) != 0)
            {
                return -1;
            }
            foreach (WeixinRcontactInfo info in infos)
            {
                list.Add(fromInfo(info));
            }
            return 0;
        }

        public static int updateUser(WXUser u)
        {
            if (u.id <= 0)
            {
                return -1;
            }
            return new WeixinRcontactDB().update(toInfo(u));
        }

        public static int updateRemark(WXUser u, string remark)
        {
            if (u == null || u.id <= 0)
            {
                return -1;
            }
            return new WeixinRcontactDB().updateContent(u.id, remark);
        }

        public static int updateEffective(List<int> ids, int is_effective)
        {
            return new WeixinRcontactDB().updateEffective(ids, is_effective);
        }

        public static int updateRcontactType(List<int> ids, int type)
        {
            return new WeixinRcontactDB().updateRcontactType(ids, type);
        }

        /// <summary>
        /// Stores the CRM province and city the contact's WeChat province and city names stand for.
        /// </summary>
        public static void updateProvinceAndCity(List<WXUser> list)
        {
            WeixinRcontactDB db = new WeixinRcontactDB();
            foreach (WXUser u in list)
            {
                CityInfoInfo city = new CityInfoInfo();
                CityCache.getInstance().discernCity(u.Province + u.City, city);
                if (city.province_id > 0 || city.city_id > 0)
                {
                    db.updateProvinceCity(u.id, city.province_id, city.city_id);
                }
            }
        }

        public static void saveBlackFriendInfo(WXUser me, WXUser u)
        {
            if (u == null || u.id <= 0)
            {
                return;
            }
            new WeixinRcontactDB().updateBlack(u.id, 1);
        }

        public static void getBlackListFromDB(List<int> ids, string uin)
        {
            new WeixinRcontactDB().getBlackIds(uin, ids);
        }

        public static void saveDeleInfo(WXUser me, WXUser del)
        {
            saveDelete(me.Uin, del, me.User_id, me.Group_id);
        }

        public static void saveDeleteGroupLog(WXUser group)
        {
            saveDelete(group.Owner_Uin, group, group.User_id, group.Group_id);
        }

        private static void saveDelete(string owner_uin, WXUser u, int user_id, int group_id)
        {
            WxDeleteHistoryInfo info = new WxDeleteHistoryInfo();
            info.owner_uin = owner_uin;
            info.rcontact_id = u.id;
            info.user_name = u.UserName;
            info.nick_name = u.NickName;
            info.remark_name = u.RemarkName;
            info.alias = u.Alias;
            info.rcontact_type = u.UserName == null ? 4 : u.types;
            info.user_id = user_id;
            info.group_id = group_id;
            new WxDeleteHistoryDB().add(info);
        }

        public static void saveMembers(WeixinGroupMembersInfo m)
        {
            WeixinGroupMemberInfo info = new WeixinGroupMemberInfo();
            info.owner_rcontact_id = m.owner_rcontact_id;
            info.user_name = m.user_name;
            info.member_uin = m.uin;
            info.nick_name = m.nick_name;
            info.display_name = m.display_name;
            info.remark_name = m.remark_name;
            info.alias = m.Alias;
            info.attr_status = m.attr_status;
            info.sex = m.Sex;
            info.province = m.Province;
            info.city = m.City;
            info.signature = m.Signature;
            int id = new WeixinGroupMembersDB().save(info);
            if (id > 0)
            {
                m.id = id;
            }
        }

        #endregion

        #region customers

        /// <summary>
        /// The telephone found in a chat goes to the contact's customer; a contact that is no customer
        /// yet becomes one with this telephone.
        /// </summary>
        public static int updateTel(int id, string tel)
        {
            WeixinRcontactDB rdb = new WeixinRcontactDB();
            WeixinRcontactInfo info = new WeixinRcontactInfo();
            if (!rdb.get(id, info))
            {
                return -1;
            }
            CustomerDB cdb = new CustomerDB();
            if (info.customer_id > 0)
            {
                return cdb.updateTelephone(info.customer_id, tel);
            }
            int customer_id = addCustomer(fromInfo(info), tel);
            if (customer_id <= 0)
            {
                return -1;
            }
            return rdb.updateCustomerId(id, customer_id);
        }

        public static int getCustomerIdByTelephone(string tel)
        {
            return new CustomerDB().getCustomerIDByTelephone(tel);
        }

        public static int updatePacketMoney(double money, int customerId, string msgId, string uin)
        {
            return new WeixinMoneyDB().updatePacketMoney(money, customerId, msgId, uin);
        }

        #endregion

        #region friend requests

        private static WxAddQuestHistoryInfo questInfo(WXMsgVerify v, WXUser me)
        {
            WxAddQuestHistoryInfo info = new WxAddQuestHistoryInfo();
            info.uin = me.Uin;
            info.user_name = v.Ver_UserName;
            info.nick_name = v.Ver_NickName;
            info.alias = v.Ver_Alias;
            info.sex = v.Ver_Sex;
            info.content = v.Ver_Content;
            info.province = v.Ver_Province;
            info.city = v.Ver_City;
            info.signature = v.Ver_Signature;
            info.user_id = me.User_id;
            info.group_id = me.Group_id;
            return info;
        }

        public static void saveWxAddQuestMsg(WXMsg msg, WXUser me)
        {
            WXMsgVerify v = msg as WXMsgVerify;
            if (v == null || me == null)
            {
                return;
            }
            new WxAddQuestHistoryDB().add(questInfo(v, me));
        }

        public static int updateVerAgree(WXMsg msg, WXUser me)
        {
            WXMsgVerify v = msg as WXMsgVerify;
            if (v == null || me == null)
            {
                return -1;
            }
            return new WxAddQuestHistoryDB().agree(questInfo(v, me));
        }

        public static void updateOnlyVerAgree(string alias, string userName, string nickName, WXUser me)
        {
            new WxAddQuestHistoryDB().agreeOnly(me.Uin, userName, nickName);
        }

        public static int updateAddQuestRepeat(string user_name, string uin)
        {
            return new WxAddQuestHistoryDB().updateRepeat(user_name, uin);
        }

        public static int addCustomerRepeat(WXMsg msg, int exits_customer_id, string exits_uin)
        {
            WXMsgVerify v = msg as WXMsgVerify;
            if (v == null)
            {
                return -1;
            }
            WxCustomerRepeatInfo info = new WxCustomerRepeatInfo();
            info.uin = msg.UIN;
            info.user_name = v.Ver_UserName;
            info.nick_name = v.Ver_NickName;
            info.alias = v.Ver_Alias;
            info.exits_customer_id = exits_customer_id;
            info.exits_uin = exits_uin;
            info.user_id = msg.User_id;
            info.group_id = msg.Group_id;
            return new WxCustomerRepeatDB().add(info);
        }

        public static int updateCustomerRepeatNew(string userName, string uin, int customer_id)
        {
            return new WxCustomerRepeatDB().updateNew(userName, uin, customer_id);
        }

        #endregion

        #region messages

        /// <summary>
        /// Saves the message once (a message already stored under its WeChat id is not saved
        /// again); msg.db_id becomes its row id.
        /// </summary>
        public static int saveMsg(WXMsg msg)
        {
            WeixinMessageInfo info = DBMessageTransUtil.transfer2MsgInfo(msg);
            WeixinMessageSolrDAO dao = WeixinMessageSolrDAO.getInst();
            if (info.msg_id != null && info.msg_id.Length > 0)
            {
                WeixinMessageInfo old = new WeixinMessageInfo();
                if (dao.getByMsgId(info.msg_id, info.uin, old))
                {
                    msg.db_id = old.id;
                    return 0;
                }
            }
            int id = dao.add(info);
            if (id <= 0)
            {
                return -1;
            }
            msg.db_id = id;
            saveTransferMoney(msg as WXMsgDoc);
            return 0;
        }

        /// <summary>
        /// A transfer message is kept in weixin_money too (微信转账): paysubtype 1 is a transfer made
        /// (directs 0 by the account, 1 by the friend), paysubtype 3 marks the transfer of the same
        /// transferid collected at the message's time.
        /// </summary>
        private static void saveTransferMoney(WXMsgDoc doc)
        {
            WXTransferMoneyInfo t = doc == null ? null : doc.getTransMoneyInfo();
            if (t == null)
            {
                return;
            }
            string time = doc.Time.ToString("yyyy-MM-dd HH:mm:ss");
            if (t.paysubtype == "3")
            {
                new WeixinMoneyDB().updateSign(t.transferid, doc.UIN, time);
                return;
            }
            if (t.paysubtype != "1")
            {
                return;
            }
            WeixinMoneyInfo info = new WeixinMoneyInfo();
            info.msgid = doc.MsgId;
            info.owner_uin = doc.UIN;
            info.rcontact_id = doc.Rcontact_id;
            info.directs = doc.directs;
            decimal fee = 0;
            decimal.TryParse((t.feedesc ?? "").TrimStart('￥'), NumberStyles.Number, CultureInfo.InvariantCulture, out fee);
            info.feedesc = fee;
            info.paysubtype = t.paysubtype;
            info.transactionid = t.transcationid;
            info.transferid = t.transferid;
            info.pay_memo = t.pay_memo;
            info.invalidtime = t.invalidtime;
            info.begintransfertime = t.begintransfertime;
            info.url = t.url;
            info.action = t.action;
            info.trans_date = time;
            info.user_id = doc.User_id;
            info.group_id = doc.Group_id;
            new WeixinMoneyDB().addTransfer(info);
        }

        public static WXMsg getMsgByUinMsgId(string msgId, string uin)
        {
            return DBMessageTransUtil.getMsgByUinMsgId(msgId, uin);
        }

        public static void addGroupSendHistory(WXMsg msg, List<int> send_id_list, List<int> failedIDList)
        {
            GroupSendHistoryInfo info = new GroupSendHistoryInfo();
            info.uin = msg.UIN;
            info.msg_type = msg.Type;
            info.content = msg.Msg;
            info.send_ids = send_id_list == null ? "" : string.Join(",", send_id_list);
            info.failed_ids = failedIDList == null ? "" : string.Join(",", failedIDList);
            info.send_count = send_id_list == null ? 0 : send_id_list.Count;
            info.failed_count = failedIDList == null ? 0 : failedIDList.Count;
            new GroupSendHistoryDB().add(info);
        }

        #endregion

        #region account

        /// <summary>
        /// Records a login (directs 0) or logout (directs 1) of the account and marks it on or off
        /// line.
        /// </summary>
        public static void saveLoginInfo(WXUser me, int directs, int way, int sync_number)
        {
            WeixinLoginHistoryInfo info = new WeixinLoginHistoryInfo();
            info.uin = me.Uin;
            info.nick_name = me.NickName;
            info.user_id = me.User_id;
            info.group_id = me.Group_id;
            info.directs = directs;
            info.way = way;
            info.sync_number = sync_number;
            new WeixinLoginHistoryDB().add(info);
            new UserWeixinDB().updateOnline(me.Uin, directs == 0 ? 1 : 0);
        }

        public static void updateLastLogin(List<string> uins)
        {
            new UserWeixinDB().updateLastLogin(uins);
        }

        public static int addSyncError(string content, WXUser me)
        {
            return new WeixinSyncErrorDB().add(me == null ? "" : me.Uin, content);
        }

        #endregion
    }
}
