/*
 * Keeps two process-wide in-memory contact caches, each keyed by owner uin and then by alias.
 * mOwnerDic is filled by add or loaded lazily from the database through getFriends, and find and
 * getOwnerFriends read it. mOwnerDicRaw is fed by every add and every database load, but keeps
 * only contacts whose UserName starts with exactly one '@'; the findRaw lookups and countRawFriend
 * read it. updateChangedUser moves a contact to its new alias in both caches, copies the new
 * profile fields onto the cached object and writes the change to the database.
 */
using System;
using System.Web;
using System.Collections.Generic;
using Newtonsoft.Json;
using com.solvetec.crm.utils;
using logutils;
using com.solvetec.crm.bean;
using com.solvetec.crm.objs;

namespace ChatCore.db
{   
    class BaseOwnerFriends
    { 
        /// <summary>
        /// When an owner has no entry here, getFriends goes to the database, while getOwnerFriends
        /// and find just return null.
        /// </summary>
        private static Dictionary<String, Dictionary<String, WXUser>> mOwnerDic = new Dictionary<string, Dictionary<string, WXUser>>();

        /* include all users:private,group,public,subscription */
        private static Dictionary<String, Dictionary<String, WXUser>> mOwnerDicRaw = new Dictionary<string, Dictionary<string, WXUser>>();

        public static Dictionary<String, WXUser> getOwnerFriends(String strOwnerUin)
        {
            if (false == mOwnerDic.ContainsKey(strOwnerUin) )
            {
                return null;
            }
            return mOwnerDic[strOwnerUin];
        }        
        /// <summary>
        /// An owner uin that is null or shorter than three characters, or a contact without an
        /// alias, is ignored, so the contact reaches neither cache.
        /// </summary>
        public static void add(WXUser u)
        {
            if (null == u)
            {
                return;
            }
            String UserId = u.Owner_Uin;
            if (null == UserId || UserId.Length < 3)
            {
                return;
            }
            if (null == u.Alias || 0 == u.Alias.Length)
            {
                return;
            }
            // The raw cache keeps its first entry per alias, so a repeated add leaves the older
            // object there while mOwnerDic below takes the new one.
            addRawFriend(UserId, u);
            if ( false == mOwnerDic.ContainsKey(UserId))
            {
                Dictionary<String, WXUser> dic = new Dictionary<string, WXUser>();
                dic[u.Alias] = u;
                mOwnerDic[UserId] = dic;
            }
            else
            {
                // A contact whose alias is already cached for the owner replaces the cached entry.
                mOwnerDic[UserId][u.Alias] = u;
            }
        }
        public static WXUser find(String strAlias  ,String strOwnerUin)
        {
            if ( !mOwnerDic.ContainsKey(strOwnerUin) )
            {
                return null;
            }
            if ( !mOwnerDic[strOwnerUin].ContainsKey(strAlias) )
            {
                return null;
            }
            return mOwnerDic[strOwnerUin][strAlias];
        }
        /// <summary>
        /// A cache hit returns the live dictionary, so a caller that changes it changes the cache.
        /// </summary>
        public static Dictionary<String, WXUser> getFriends(String strUin)
        {
            if ( mOwnerDic.ContainsKey(strUin) )
            {
                return mOwnerDic[strUin];
            }
            return getFriendsFromeDB(strUin);
        }
        /// <summary>
        /// Always rebuilds the owner's entry from the database: the old dictionary is dropped
        /// first, so if the query fails the method returns null, the owner stays uncached, and the
        /// next getFriends tries the database again.
        /// </summary>
        public static Dictionary<String, WXUser> getFriendsFromeDB(String strUin)
        {
            if ( mOwnerDic.ContainsKey(strUin) )
            {
                // Clearing before removing also empties any reference to this dictionary that a
                // caller got earlier from getFriends.
                mOwnerDic[strUin].Clear();
                mOwnerDic.Remove(strUin);

            }
            Dictionary<String, WXUser> dic = new Dictionary<string, WXUser>();
            int ret = queryFromDB(strUin, dic);
            if (ret != 0)
            {
                return null;
            }
            mOwnerDic.Add(strUin, dic);
            return mOwnerDic[strUin];
        }
        /// <summary>
        /// On failure returns DBObjTransfer's nonzero code unchanged and leaves dic untouched; on
        /// success returns 0.
        /// </summary>
        static private int queryFromDB(String strUin, Dictionary<String, WXUser> dic)
        {
            List<WXUser> ulist = new List<WXUser>();
            int ret = DBObjTransfer.getAllContactByOwnerUin(strUin, ulist);
            if (ret != 0)
            {
                return ret;
            }
            foreach (WXUser u in ulist)
            {
                addRawFriend(strUin, u);
                // If the database yields two contacts with the same alias, the first one wins
                // here, unlike add, which overwrites.
                if (!dic.ContainsKey(u.Alias))
                {
                    dic[u.Alias] = u;
                }
            }
            return 0;
        }

        public static void addRawFriend(String strUin, WXUser u)
        {
            if (null == u.UserName || u.UserName.Length == 0)
            {
                return;
            }
            if ( '@' != u.UserName[0] )
            {
                return;
            }
            if (1 < u.UserName.Length && '@' == u.UserName[1])
            {
                return;
            }
            if ( false == mOwnerDicRaw.ContainsKey(strUin))
            {
                Dictionary<String, WXUser> dic = new Dictionary<string, WXUser>();
                dic[u.Alias] = u;
                mOwnerDicRaw[strUin] = dic;
            }
            else
            {
                if ( mOwnerDicRaw[strUin].ContainsKey(u.Alias))
                {
                    return;
                }
                mOwnerDicRaw[strUin].Add(u.Alias, u);
            }
        }
        public static Boolean exitsRawFriend(WXUser u)
        {
            if ( false == mOwnerDicRaw.ContainsKey(u.Owner_Uin))
            {
                return false;
            }
            if (false == mOwnerDicRaw[u.Owner_Uin].ContainsKey(u.Alias))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// A linear scan that returns the first contact whose NickName matches exactly; with
        /// duplicate nicknames the result depends on dictionary enumeration order, and a null
        /// strNickName never matches.
        /// </summary>
        public static WXUser findRawFriendByNickName(String strUin, String strNickName)
        {
            if ( !mOwnerDicRaw.ContainsKey(strUin) )
            {
                return null;
            }
            Dictionary<String, WXUser>dic = mOwnerDicRaw[strUin];
            foreach (KeyValuePair<String, WXUser> kvp in dic)
            {
                if (null == kvp.Value)
                {
                    continue;
                }
                if (null == kvp.Value.NickName)
                {
                    continue;
                }
                if (kvp.Value.NickName.Equals(strNickName))
                {
                    return kvp.Value;
                }
            }
            return null;
        }
        public static WXUser findRawFriendByAttrStatus(String strUin, String attr_status)
        {
            if (!mOwnerDicRaw.ContainsKey(strUin))
            {
                return null;
            }
            // A null filter becomes an empty string, so it matches contacts whose attr_status is
            // "" but never those whose attr_status is null.
            if (null == attr_status) { attr_status = ""; }
            Dictionary<String, WXUser> dic = mOwnerDicRaw[strUin];
            foreach (KeyValuePair<String, WXUser> kvp in dic)
            {
                if (null == kvp.Value)
                {
                    continue;
                }
                if (null == kvp.Value.attr_status)
                {
                    continue;
                }
                // Comparing lengths first rejects cheaply before the full Equals.
                if (attr_status.Length != kvp.Value.attr_status.Length)
                {
                    continue;
                }
                if (kvp.Value.attr_status.Equals(attr_status))
                {
                    return kvp.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// strKey is looked up as an alias, the raw cache's key.
        /// </summary>
        public static WXUser findRawFriendByKey(String strUin, String strKey)
        {
            if (!mOwnerDicRaw.ContainsKey(strUin))
            {
                return null;
            }
            if (false == mOwnerDicRaw[strUin].ContainsKey(strKey))
            {
                return null;
            }
            return mOwnerDicRaw[strUin][strKey];
        }
        /// <summary>
        /// Both filters must match exactly, and null arguments count as empty strings; for example
        /// ("Ann", null) finds a contact with NickName "Ann" and attr_status "", but not one whose
        /// attr_status is null.
        /// </summary>
        public static WXUser findRawFriendByNickName_AttrStatus(String strUin, String strNickName,String attr_status)
        {
            if (!mOwnerDicRaw.ContainsKey(strUin))
            {
                return null;
            }
            if (null == attr_status) { attr_status = ""; }
            if (null == strNickName) { strNickName = ""; }
            Dictionary<String, WXUser> dic = mOwnerDicRaw[strUin];
            foreach (KeyValuePair<String, WXUser> kvp in dic)
            {
                if (null == kvp.Value || null == kvp.Value.NickName)
                {
                    continue;
                }
                if (null == kvp.Value.attr_status)
                {
                    continue;
                }
                if (attr_status.Length != kvp.Value.attr_status.Length)
                {
                    continue;
                }
                if (strNickName.Length != kvp.Value.NickName.Length)
                {
                    continue;
                }
                if (kvp.Value.attr_status.Equals(attr_status) && kvp.Value.NickName.Equals(strNickName))
                {
                    return kvp.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Counts only contacts that passed addRawFriend's '@' filter.
        /// </summary>
        public static int countRawFriend(String strUin)
        {
            if (!mOwnerDicRaw.ContainsKey(strUin))
            {
                return 0;
            }
            return mOwnerDicRaw[strUin].Count;
        }

        /// <summary>
        /// Moves the cached entry from the old alias to the new one but keeps uOrgInDB as the
        /// value, then copies the changed fields onto it, so every holder of that cached object
        /// sees the update; the database write uses uChanged and the method returns its code.
        /// </summary>
        public static int updateChangedUser(WXUser uChanged, WXUser uOrgInDB)
        {

            if (mOwnerDicRaw.ContainsKey(uOrgInDB.Owner_Uin))
            {
                // Both owner uins are assumed equal. mOwnerDic is updated only if the owner is
                // cached there.
                if (mOwnerDicRaw[uChanged.Owner_Uin].ContainsKey(uOrgInDB.Alias))
                {
                    mOwnerDicRaw[uChanged.Owner_Uin].Remove(uOrgInDB.Alias);
                    // With an unchanged alias, this remove-then-add puts the same key back; the
                    // raw entry is moved only if the old alias was present.
                    mOwnerDicRaw[uChanged.Owner_Uin].Add(uChanged.Alias, uOrgInDB);
                }
                if (mOwnerDic.ContainsKey(uChanged.Owner_Uin))
                {
                    mOwnerDic[uChanged.Owner_Uin].Remove(uOrgInDB.Alias);
                    // Remove does nothing when the old alias is missing, so the contact is still
                    // added under the new alias.
                    mOwnerDic[uChanged.Owner_Uin].Add(uChanged.Alias, uOrgInDB);
                }
            }
            uOrgInDB.Alias = uChanged.Alias;
            uOrgInDB.NickName = uChanged.NickName;
            uOrgInDB.RemarkName = uChanged.RemarkName;
            uOrgInDB.Signature = uChanged.Signature;
            uOrgInDB.attr_status = uChanged.attr_status;
            uOrgInDB.City = uChanged.City;
            uOrgInDB.Province = uChanged.Province;
            // A differing property_id or Customer_id is only logged; the field copy above has
            // already happened and the database update still runs.
            if (uChanged.property_id != uOrgInDB.property_id || uChanged.Customer_id != uOrgInDB.Customer_id)
            {
                AppLog.loge("MAY BE ERROR: MATCH AND UPDATE USER: uChangedId=" + uChanged.id + ",orgInDBId=" + uOrgInDB.id + ",orAlias=" + uOrgInDB.Alias + ",orgName=" + uOrgInDB.NickName + ",orgRemark=" + uOrgInDB.RemarkName);
            }
            return DBObjTransfer.updateUser(uChanged);
        }
    }
}
