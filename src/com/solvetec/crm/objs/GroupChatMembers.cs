/*
 * Keeps a group chat's members in a dictionary keyed by user name and offers lookups by user name
 * or uin, removal, and a generated display name for the group. members() returns the live
 * dictionary, so callers that change it change this object too.
 */
using System;
using System.Collections.Generic;

namespace com.solvetec.crm.objs
{
    public class GroupChatMembers
    {
        
        public void add(WeixinGroupMembersInfo info)
        {
            // A member whose user_name is already present replaces the old entry instead of
            // throwing.
            mMembers[info.user_name] = info;
        }
        

        public WeixinGroupMembersInfo findByUserName(string userName)
        {
            if (userName == null || userName.Length == 0)
                return null;
            if (!mMembers.ContainsKey(userName))
            {
                return null;
            }
            return mMembers[userName];
        }

        public WeixinGroupMembersInfo findByUin(string strUin)
        {
            if (strUin == null || strUin.Length == 0)
                return null;

            // Linear scan; the first member in dictionary order whose uin equals the argument is
            // returned.
            foreach(var kv in mMembers )
            {
                if(kv.Value.uin.Equals(strUin))
                {
                    return kv.Value;
                }
            }
            return null;
        }

        public Dictionary<string, WeixinGroupMembersInfo> members()
        {
            return mMembers ;
        }


        ///
        ///生成默认的群聊昵称
        public string genDefaultGroupNickName()
        {
            // Joins the names of up to five members in dictionary order and appends the total
            // count; e.g. members A, B, C give A,B,C,等3人, while seven members give A,B,C,D,E等7人. A
            // member with neither name adds nothing but still counts.
            int added = 0;
            string m_default_nickname = "";
            foreach (KeyValuePair<string, WeixinGroupMembersInfo> kv in mMembers)
            {
                if (kv.Value.nick_name != null && kv.Value.nick_name.Length > 0)
                {
                    m_default_nickname = m_default_nickname + kv.Value.nick_name;
                }
                else if (kv.Value.display_name != null && kv.Value.display_name.Length > 0)
                {
                    m_default_nickname = m_default_nickname + kv.Value.display_name;
                }
                added++;
                if (added < 5)
                    m_default_nickname = m_default_nickname + ",";

                if (added >= 5)
                    break;
            }
            m_default_nickname =
                m_default_nickname + "等" + mMembers.Count + "人";
            return m_default_nickname;
        }

        
        public void deleteOne(string user_name)
        {
            // Removing an absent user name does nothing.
            if (mMembers.ContainsKey(user_name))
            {
                mMembers.Remove(user_name);
            }
        }
        
        private Dictionary<string, WeixinGroupMembersInfo> mMembers = new Dictionary<string, WeixinGroupMembersInfo>();
    }
}
