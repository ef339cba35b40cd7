using System;
using System.Collections.Generic;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;

namespace WeChatDB
{
    class RcontactStore : IRcontact
    {
        public int updateNickName(int id, string nick_name)
        {
            if (id <= 0)
                return -1;
            return new WeixinRcontactDB().updateNickName(id, nick_name);
        }

        public WeixinRcontactInfo getRcontactInfoByCustomerId(int customer_id)
        {
            WeixinRcontactInfo info = new WeixinRcontactInfo();
            if (customer_id <= 0 || !new WeixinRcontactDB().getByCustomerId(customer_id, info))
                return null;
            return info;
        }

        public int get(int id, WeixinRcontactInfo info)
        {
            return new WeixinRcontactDB().get(id, info) ? 0 : -1;
        }
    }

    class MsgAddStore : IMsgAdd
    {
        public int get(string msgId, string uin, WeixinMessageInfo info)
        {
            return WeixinMessageSolrDAO.getInst().getByMsgId(msgId, uin, info) ? 0 : -1;
        }
    }

    class WeixinFavouriteStore : IWeixinFavourite
    {
        private WeixinFavouriteDB db = new WeixinFavouriteDB();

        public void getRemarkList(int user_id, List<string> list)
        {
            db.getRemarkList(user_id, list);
        }

        public int addMsg(string msg_id, string uin, int user_id, string remark, string json)
        {
            return db.add(msg_id, uin, user_id, remark, json);
        }

        public int getUserFavouriteCount(int user_id, string uin, string remark, string search)
        {
            return db.getCount(user_id, uin, remark, search);
        }

        public int getFavouriteContent(List<string[]> list, int user_id, string uin, string remark, string search, int page_size, int page)
        {
            return db.getPage(list, user_id, uin, remark, search, page_size, page);
        }

        public int delFavourite(string msg_id)
        {
            return db.delete(msg_id);
        }

        public int updateRemark(string msg_id, string remark)
        {
            return db.updateRemark(msg_id, remark);
        }
    }

    class GreetStore : IGreetDB
    {
        public void getAll(List<GreetInfo> list, int user_id)
        {
            new GreetDB().getAllByUser(list, user_id);
        }

        public int getInfo(int id, GreetInfo info)
        {
            return new GreetDB().get(id, info);
        }

        public int deleteAll(int id)
        {
            return new GreetDB().deleteAll(id);
        }
    }
}
