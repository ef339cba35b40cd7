/*
 * A thread message that saves a group chat's member list. run first tries to give a group whose
 * types is 2 a header image. If the group has no database id yet, it saves the contacts inline and
 * checks the id again before writing each member linked to that id. clean drops both references.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.IO;
using Newtonsoft.Json;
using logutils;
using com.solvetec.crm.objs;
using com.solvetec.crm.bean;
using com.solvetec.crm.utils;
using ChatCore.db;
using com.solvetec.crm.threads;

namespace ChatCore.db
{
    public class BaseSaveGroupMemberMessage : IThreadMessage
    {
        private WXUser mGroupChat;
        private Dictionary<String, WXUser> mDic;

        public BaseSaveGroupMemberMessage(WXUser u, Dictionary<String, WXUser> dic)
        {
            mGroupChat = u;
            mDic = dic;
        }
        public void run()
        {

            // This runs before the null and group checks because it checks for null itself.
            refineGroupsData();

            if (null == mGroupChat )
            {
                return ;
            }
            if (mGroupChat.Group_id <= 0)
            {
                //not group
                return ;
            }
            // The contact save runs inline rather than queued, so the id can be checked again
            // right below; if it is still not positive, no member is saved.
            if (mGroupChat.id <= 0)
            {
                BaseSaveWXContactMessage m = new BaseSaveWXContactMessage(mDic,mGroupChat.wxService.me,0);
                m.run();
            }
            if (mGroupChat.id <= 0)
            {
                AppLog.log("canot save groupmember,save groupchat failed");
                return ;
            }
            GroupChatMembers gc = mGroupChat.groupMembers();
            
            Dictionary<String, WeixinGroupMembersInfo> members = gc.members();
            if ( null == members || 0 == members.Count)
            {
                return ;
            }
            foreach ( KeyValuePair<String,WeixinGroupMembersInfo> kvp in members)
            {
                // Links each member to the group's database id before saving it.
                kvp.Value.owner_rcontact_id = mGroupChat.id;
                DBObjTransfer.saveMembers(kvp.Value);
            }
        }

        /// <summary>
        /// Returns early when an Icon is already set or the header file exists. Otherwise it tries
        /// the media cache, and only when that yields no existing file does it refresh the group
        /// and download the head image by UserName into headerImageFileName. A null download leaves
        /// Icon null.
        /// </summary>
        private void refineGroupsData()
        {
            if (null == mGroupChat || 2 != mGroupChat.types)
            {
                return ;
            }
            if (null != mGroupChat.Icon)
            {
                return;
            }
            if ( null != mGroupChat.headerImageFileName && File.Exists(mGroupChat.headerImageFileName))
            {
                return ;
            }
            mGroupChat.headerImageFileName = WXMediaUtil.loadHeaderImage(mGroupChat, mGroupChat.wxService.me);
            if( null != mGroupChat.headerImageFileName && mGroupChat.headerImageFileName.Length > 0 &&
                File.Exists(mGroupChat.headerImageFileName))
            {
                return ;
            }
            if ( null == mGroupChat.headerImageFileName || 0 == mGroupChat.headerImageFileName.Length )
            {
                // Builds a new name under the owner's image directory from the current ticks, for
                // example header\638000000000000000.jpg.
                mGroupChat.headerImageFileName = WXMediaUtil.getImageDir(mGroupChat.wxService.me) + "header\\" +
                                                DateTime.Now.Ticks + ".jpg";
            }
            List<WXUser> groups = new List<WXUser>();
            groups.Add(mGroupChat);
            mGroupChat.wxService.wxbatchGetGroups(groups, null);
            Byte[] content = null;
            content = mGroupChat.wxService.GetHeadImg(mGroupChat.UserName);
            if (content != null)
            {
                mGroupChat.Icon = WXMediaUtil.fromBytes(content, mGroupChat.headerImageFileName);
            }
            content = null;
        }

        public void clean()
        {
            mDic = null;
            mGroupChat = null;
        }
    }
}
