/*
 * Reconciles an in-memory contact list, keyed by user name, with the contacts already stored for
 * the logged-in account; it runs as a queued thread message whose run() does the work. run() first
 * re-keys the list by a unique Alias, generating keys for contacts that lack one or clash. It then
 * prepares header images and, depending on mMany, loads the stored contacts, bulk-saves them on a
 * first login and calls saveAll2. saveAll2 matches each unsaved contact against storage by alias,
 * pairs leftovers with stored contacts that vanished from the list using a field score, then
 * updates or inserts and refreshes the effective flags through BaseUpdateEffective. The fields
 * dSaveUser and dAliasDirFromOrgUserName carry state between these steps, so saveAll2 relies on
 * run() having filled both first.
 */
using System;
using System.Collections.Generic;
using com.solvetec.crm.threads;
using logutils;
using com.solvetec.crm.utils;
using com.solvetec.crm.objs;
using zenbetec.db;

namespace ChatCore.db
{
    /// <summary>
    /// One instance handles one batch: run() reads the fields set by the constructor, and clean()
    /// nulls them afterwards.
    /// </summary>
    public class BaseSaveWXContactMessage : IThreadMessage
    {
        /// <summary>
        /// Incoming contacts; run() passes them to constructUniqAlias and, on a first login, to the
        /// bulk save.
        /// </summary>
        private Dictionary<String, WXUser> mDic;
        private WXUser mMe;
        /// <summary>
        /// Mode checked in run() and updateEffective: 1 or 4 only builds the alias map and header
        /// images; 2 or 5 loads, handles a first login, matches and restores the blacklist; any
        /// other value loads and matches only.
        /// </summary>
        private int mMany;
        public BaseSaveWXContactMessage(Dictionary<String, WXUser> dic, WXUser me, int s)
        {
            mDic = dic;
            mMe = me;
            mMany = s;
        }

        private void saveSelf()
        {
        }

        /// <summary>
        /// Stored contacts for mMe.Uin, loaded by run() or reloaded after a first-login bulk save;
        /// a null load makes run() re-post the message.
        /// </summary>
        private Dictionary<String, WXUser> dSaveUser = null;
        /// <summary>
        /// Incoming contacts re-keyed by unique Alias, built by constructUniqAlias; it starts
        /// empty, so clean() can call Clear on it even when run() returned before building it.
        /// </summary>
        private Dictionary<String, WXUser> dAliasDirFromOrgUserName = new Dictionary<string, WXUser>();

        /*
         * 这个函数返加负数时，就说明 填加联系人在数据库存储出现问题，不能建立映射关心
         */
        private int saveNew(WXUser friend, String strAlias)
        {
            // Returns 0 at once when the contact already has an id. Otherwise it saves the contact
            // and, on a positive new id, records that id; if wxService reports the contact as a
            // repeat user, it also updates the repeat-customer and add-request records. A save
            // that yields no positive id returns -1. The two branches differ only in that a
            // contact without an Alias first takes strAlias and has its header image prepared,
            // which needs an Alias before a download can be queued.
            if (friend.id > 0)
            { //已经存储过了
                return 0;
            }
            // This update runs before any save and is not undone if the save fails.
            if (friend.types == 1)
            {  //于被好友验证消息有关
                DBObjTransfer.updateOnlyVerAgree(friend.Alias, friend.UserName, friend.NickName, mMe);
            }

            int ret = -1;
            if (friend.Alias != null && friend.Alias.Length > 0)
            {
                ret = DBObjTransfer.save(friend);
                if (ret > 0)
                {
                    friend.onMatchedInDB(ret);
                    if (mMe.wxService.isRepeatUser(friend))
                    {
                        mMe.wxService.updateCustomerRepeatNew(friend.UserName, friend.id);
                        mMe.wxService.updateAddQuestRepeat(friend.UserName, mMe.Uin);
                    }
                    return 0;
                }
                return -1;
            }
            else
            {
                friend.Alias = strAlias;
                initDownUserHeaderImage(friend);
                ret = DBObjTransfer.save(friend);
                if (ret > 0)
                {
                    friend.onMatchedInDB(ret);
                    if (mMe.wxService.isRepeatUser(friend))
                    {
                        mMe.wxService.updateCustomerRepeatNew(friend.UserName, friend.id);
                        mMe.wxService.updateAddQuestRepeat(friend.UserName, mMe.Uin);
                    }
                    return 0;
                }
                return -1;
            }
        }

        /// <summary>
        /// An already-stored contact (id &gt; 0) returns 0. Otherwise a stored row found by
        /// findAlreadSavedUser is adopted by copying its id and property_id. saveNew is called only
        /// when no row is found, and its -1 is logged and returned. saveAll2 passes u.Alias as
        /// strKey.
        /// </summary>
        public int saveOneUser(Dictionary<String, WXUser> dSaveUser, WXUser user, String strKey)
        {
            if (user.id > 0)
            {
                return 0;
            }
            WXUser u = null;
            u = findAlreadSavedUser(user);
            if (u != null)
            {
                user.onMatchedInDB(u.id);
                user.property_id = u.property_id;                
                return 0;
            }
            int ret = 0;
            ret = saveNew(user, strKey);
            if (ret != 0)
            {
                AppLog.loge("数据库没有，但保存联系人失败:" + user.ShowName + ",userName:" + user.UserName);
            }
            return ret;
        }

        /*
         * 把好友列表与数据库里的好友进行匹配
         **/
        private void matchWxUser(
            Dictionary<String, WXUser> dicDB,
             Dictionary<String, WXUser> dicFromOrgUserName,
            List<WXUser> lstNew, List<WXUser> lstDel)
        {
            // First pass: an unsaved contact (id <= 0) that is found in storage adopts the stored
            // id, property, province and city ids, and one that is not found goes to lstNew.
            // Contacts that already have an id are left untouched.
            WXUser user;
            foreach (KeyValuePair<String, WXUser> pair in dicFromOrgUserName)
            {
                user = pair.Value;
                if (user.id <= 0)
                {
                    WXUser u = null;
                    u = findAlreadSavedUser(user);
                    if (u != null)
                    {
                        user.onMatchedInDB(u.id);
                        user.property_id = u.property_id;
                        user.province_id = u.province_id;
                        user.city_id = u.city_id;

                        // 修改属性一联系人的属性
                        if (u.attr_status != "0" && u.attr_status != user.attr_status)
                        {
                            // The stored row is updated only when its attr_status is set (not "0")
                            // and differs from the incoming one.
                            user.id = u.id;
                            BaseOwnerFriends.updateChangedUser(user, u);
                        }
                        // This runs even after the attr_status update above, so one row can
                        // receive two updates in the same pass.
                        checkIfRemarkOrNickNameChanged(user, u);
                    }
                    else
                    {
                        lstNew.Add(user);
                    }
                }
            }

            // Second pass: a stored contact whose Alias is not a key of the incoming alias map
            // goes to lstDel; for example, stored Alias "abc" with only "abc2" incoming puts it
            // there.
            foreach (KeyValuePair<String, WXUser> pair in dicDB)
            {
                WXUser u_del = pair.Value;
                if (!dicFromOrgUserName.ContainsKey(u_del.Alias))
                {
                    lstDel.Add(u_del);
                }
            }
        }

        /// <summary>
        /// A change is flagged when the incoming RemarkName differs from the stored one. Only when
        /// the remark is null or unchanged is NickName compared instead. An incoming Alias that
        /// differs also counts. Null incoming fields never count as changes, and all differences go
        /// to a single updateChangedUser call.
        /// </summary>
        private void checkIfRemarkOrNickNameChanged(WXUser user, WXUser u)
        {
            bool match = false;
            if (user.RemarkName != null || user.NickName != null)
            {
                if (user.RemarkName != null && (u.RemarkName == null || (!u.RemarkName.Equals(user.RemarkName))))
                {
                    match = true;
                }
                else if (user.NickName != null)
                {
                    if (u.NickName == null || (!u.NickName.Equals(user.NickName)))
                    {
                        match = true;
                    }
                }
            }

            if (user.Alias != null)
            {
                if (u.Alias == null || (!user.Alias.Equals(u.Alias)))
                {
                    match = true;
                }
            }

            if (match)
            {
                BaseOwnerFriends.updateChangedUser(user, u);
            }
        }

        /// <summary>
        /// An existing non-empty headerImageFileName is kept. Otherwise WXMediaUtil is asked for an
        /// existing file, and that name is kept if it is non-empty. Only when neither exists, Icon
        /// is null and an Alias is present is a DownloadUserAvartarMessage posted to the contact's
        /// own wxService image queue.
        /// </summary>
        private void initDownUserHeaderImage(WXUser us)
        {
            if (us == null)
            {
                return;
            }
            if (us.headerImageFileName != null && us.headerImageFileName.Length > 0)
            {
                return;
            }
            us.headerImageFileName = WXMediaUtil.getExistHeaderImageFileName(us, mMe);
            if (us.headerImageFileName != null && us.headerImageFileName.Length > 0)
            {
                return;
            }
            if (us == null || us.Icon != null)
            {
                return;
            }
            if (us.Alias == null || us.Alias.Length == 0)
            {
                Console.WriteLine("initDownUserHeaderImage:=>ERROR no alias");
                return;
            }
            IThreadMessage m = new com.solvetec.crm.ImgMsg.DownloadUserAvartarMessage(us);
            us.wxService.postImageMessage(m);
        }

        /**
         * 微信的账号可能没有Alias
         * 此时用NickName + RemarkName + Signature作为 Alias的近似值（可能会存在重复）
         * 如果重复就变成 xx2.
         */
        private String genUniqueKey(Dictionary<String, WXUser> dic, WXUser u)
        {
            // The base key is NickName + RemarkName + Signature, with null parts joined as empty
            // text. If the key is taken, a counter starting at dic.Count is appended and raised
            // until the key is free; for example, "Tom" taken with 5 entries tries "Tom5", then
            // "Tom6". The chosen key is also written to u.Alias.
            String strKey = "";
            strKey = u.NickName + u.RemarkName + u.Signature;
            if (!dic.ContainsKey(strKey))
            {
                u.Alias = strKey;
                return strKey;
            }

            // Only a taken empty base is replaced: with 5 entries the base becomes "5_", and the
            // first try is "5_5".
            if (strKey == null || strKey.Length == 0)
            {
                strKey = dic.Count + "_";
            }
            String tmp_key = strKey;
            int i = dic.Count;
            while (dic.ContainsKey(tmp_key))
            {
                tmp_key = strKey + "" + i;
                i++;
            }
            u.Alias = tmp_key;
            return tmp_key;
        }

        /// <summary>
        /// changeRemark is tried up to six times in all, stopping at the first 0; the method
        /// returns 0 whether or not any attempt succeeded.
        /// </summary>
        private int tryChangeRemark(WXUser friend, String strAlias)
        {
            int iRet = friend.wxService.changeRemark(friend, strAlias);
            if (iRet == 0)
            {
                return 0;
            }
            for (int i = 0; i < 5; i++)
            {
                iRet = friend.wxService.changeRemark(friend, strAlias);
                if (iRet == 0)
                {
                    return 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// genHasDefaultAliasKey seeds the map first, so default-alias contacts and contacts whose
        /// names don't start with "@" claim their keys before the rest. In the loop, a stored
        /// contact (id &gt; 0) is put under its Alias, replacing any holder. An empty Alias gets a
        /// generated key, and so does an Alias already held by a different UserName. An Alias held
        /// by the same UserName is skipped, since that contact is already in the map.
        /// </summary>
        private Dictionary<String, WXUser> constructUniqAlias(Dictionary<String, WXUser> dic)
        {
            Dictionary<String, WXUser> rDirVcard = new Dictionary<String, WXUser>();
            genHasDefaultAliasKey(rDirVcard, dic);

            foreach (KeyValuePair<String, WXUser> p in dic)
            {
                if (p.Value.id > 0)
                {  //已
                    rDirVcard[p.Value.Alias] = p.Value;
                    continue;
                }

                String strkey = p.Value.Alias;
                WXUser toCompareUser = null;
                if (strkey == null || strkey.Length == 0)
                {   //没有
                    strkey = genUniqueKey(rDirVcard, p.Value);
                }
                else if (rDirVcard.ContainsKey(strkey))
                {
                    toCompareUser = rDirVcard[strkey];
                    if (toCompareUser.UserName != null && toCompareUser.UserName.Equals(p.Value.UserName))
                    {
                        continue; //same user
                    }
                    strkey = genUniqueKey(rDirVcard, p.Value);
                }
                rDirVcard[strkey] = p.Value;
                p.Value.Alias = strkey; //重新生成个alias
            }
            return rDirVcard;
        }

        /// <summary>
        /// Without mMe or a positive Group_id nothing is done; otherwise one of three paths is
        /// taken by mMany.
        /// </summary>
        public void run()
        {
            if (mMe == null)
            {
                return;
            }
            if (mMe.Group_id <= 0)
            {
                return;
            }
            saveSelf();
            if (mMany == 1 || mMany == 4)
            {  //只保存一个
                dAliasDirFromOrgUserName = constructUniqAlias(mDic); //重新整理一个联系人的列表，带有唯一MAP
                onInitWXHeaderImage(dAliasDirFromOrgUserName); //为联系人初始化图片信息
                return; //直接返回		
            }

            if (mMany == 2 || mMany == 5)
            { //登录保存所有
                dAliasDirFromOrgUserName = constructUniqAlias(mDic); //重新整理一个联系人的列表，带有唯一MAP
                onInitWXHeaderImage(dAliasDirFromOrgUserName); //为联系人初始化图片信息
                // These stored contacts are reloaded each run, so the match below always compares
                // against current rows.
                dSaveUser = BaseOwnerFriends.getFriends(mMe.Uin); //获取已保存的联系人[
                // A null load re-posts this message onto the image queue and sleeps two seconds
                // before returning, so the whole run repeats later with the same input.
                if (dSaveUser == null)
                {
                    mMe.wxService.postImageMessage(this);
                    delay(2000);
                    return;
                }
                // An empty stored list is treated as a first login: the bulk save reloads
                // dSaveUser before saveAll2 matches against it, and a failed bulk save is only
                // logged before saveAll2 still runs.
                if (dSaveUser == null || dSaveUser.Count == 0)
                {
                    int ret = onAccountFirstLoginSave(mDic);
                    if (ret != 0)
                    {
                        AppLog.loge("保存联系人失败，系统不能正确操作!");
                    }
                }
                // After matching, the last-friend message is refreshed and blacklisted contacts
                // are restored from dSaveUser; syncBlackFriend does this only once per service.
                saveAll2(); //联系人与数据库保存进行匹配
                mMe.wxService.updateLastFriendMessage();
                syncBlackFriend(dSaveUser);
                mMe.wxService.setLastFriendChangedFlag();
                return;
            }

            // In the remaining modes, storage is loaded before the alias map is built, so a failed
            // load returns before anything is rebuilt.
            dSaveUser = BaseOwnerFriends.getFriends(mMe.Uin); //获取已保存的联系人
            if (dSaveUser == null)
            {
                mMe.wxService.postImageMessage(this);
                delay(2000);
                return;
            }
            dAliasDirFromOrgUserName = constructUniqAlias(mDic); //重新整理一个联系人的列表，带有唯一MAP
            onInitWXHeaderImage(dAliasDirFromOrgUserName); //为联系人初始化图片信息
            saveAll2(); //联系人与数据库保存进行匹配
            mMe.wxService.setLastFriendChangedFlag();
        }

        /// <summary>
        /// Stored contacts missing from the incoming alias map are logged as deleted: names
        /// starting with "@@" get a group-delete log and other "@" names a contact-delete record.
        /// Stored names not starting with "@" are never logged. The method acts only after a
        /// successful contact sync, with both maps present and at least one stored contact.
        /// </summary>
        private void saveDeleteRcontact()
        {
            if (mMe == null)
            {
                return;
            }
            if (!mMe.wxService.bSyncContactOK)
            {  //只有同步联系人成功时才要做删除操作。
                return;
            }
            if (dAliasDirFromOrgUserName == null || dSaveUser == null || dSaveUser.Count == 0)
            {
                return;
            }

            // Counts incoming single-"@" names; when the count equals countRawFriend for the
            // account, the method returns without logging anything.
            int zeroUserNameCount = 0;
            foreach (KeyValuePair<String, WXUser> wxpair in dAliasDirFromOrgUserName)
            {
                WXUser u = wxpair.Value;
                if (u.UserName == null || u.UserName.Length == 0)
                {
                    continue;
                }
                if (u.UserName[0] == '@' && u.UserName.Length >= 2 && u.UserName[1] != '@')
                {
                    zeroUserNameCount++;
                }
            }
            if (zeroUserNameCount == BaseOwnerFriends.countRawFriend(mMe.Uin))
            {       //是否有个真正的联系人
                return;
            }

            // Membership here is tested by the stored map's key, while matchWxUser tests by Alias.
            foreach (KeyValuePair<String, WXUser> wxpair in dSaveUser)
            {
                if (dAliasDirFromOrgUserName.ContainsKey(wxpair.Key))
                {
                    continue;
                }
                WXUser u = wxpair.Value;
                if (u.UserName == null || u.UserName.Length < 2 || u.UserName[0] != '@')
                {
                    continue;
                }
                if (u.UserName.StartsWith("@@"))
                {
                    DBObjTransfer.saveDeleteGroupLog(wxpair.Value);
                }
                else
                {
                    DBObjTransfer.saveDeleInfo(mMe, wxpair.Value);
                }
            }
        }

        /// <summary>
        /// A null or empty UserName returns null without any lookup. Names that don't start with
        /// "@", or that start with "@@", are looked up by Alias through BaseOwnerFriends.find.
        /// Single-"@" names go through findRawFriendByKey by Alias, whether or not hasDefaultAlias
        /// is set.
        /// </summary>
        private WXUser findAlreadSavedUser(WXUser u)
        {
            WXUser xu = null;
            //群的UserName
            if (u.UserName == null || (u.UserName.Length < 1))
            {
                return null;
            }

            if (u.UserName[0] != '@' || ((u.UserName.Length > 1) && (u.UserName[1] == '@')))
            {
                xu = BaseOwnerFriends.find(u.Alias, mMe.Uin);
                return xu;
            }

            if (u.hasDefaultAlias)
            {
                xu = BaseOwnerFriends.findRawFriendByKey(mMe.Uin, u.Alias);
                return xu;
            }

            xu = BaseOwnerFriends.findRawFriendByKey(mMe.Uin, u.Alias);
            if (xu != null)
            {
                return xu;
            }

            return xu;
        }

        /*
         * 第一次登录保证所有的contact都保存到数据库
         */
        private int onAccountFirstLoginSave(Dictionary<String, WXUser> dAll)
        {
            // The bulk-save routine is chosen by wxService.version (0, 1 or 2), and a failed save
            // returns -1; any other version ends the process with exit code -1. On success
            // dSaveUser is reloaded from the database, so saveAll2 sees the new rows, and a null
            // reload returns -1.
            if (mMe == null)
            {
                return -1;
            }
            if (mMe.wxService.version == 0)
            {
                if (DBObjTransfer.onAccountFirstLoginSave(dAll) != 0)
                {
                    return -1;
                }
            }
            else if (mMe.wxService.version == 1)
            {
                if (DBObjTransfer.onAccountFirstLoginSaveCustomer(dAll) != 0)
                {
                    return -1;
                }
            }
            else if (mMe.wxService.version == 2)
            {
                if (DBObjTransfer.onAccountFirstLoginSaveCustomerStock(dAll) != 0)
                {
                    return -1;
                }
            }
            else
            { //拿到的是错误包
                Environment.Exit(-1);
            }
            dSaveUser = BaseOwnerFriends.getFriendsFromeDB(mMe.Uin);
            if (dSaveUser == null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Prepares header images for every contact in the map; a null or empty map does nothing.
        /// </summary>
        private void onInitWXHeaderImage(Dictionary<String, WXUser> dAll)
        {
            if (dAll == null || dAll.Count == 0)
            {
                return;
            }
            foreach (KeyValuePair<String, WXUser> pair in dAll)
            {
                WXUser p = pair.Value;
                initDownUserHeaderImage(p);
            }
        }

        /**
        * 生成哪些会有默认别名的keys
        */
        private void genHasDefaultAliasKey(Dictionary<String, WXUser> dalias, Dictionary<String, WXUser> dUserNameDic)
        {
            // A hasDefaultAlias contact is placed under its Alias, replacing any earlier holder.
            // Any other contact whose UserName doesn't start with "@" is placed under its Alias,
            // or under its UserName, which then becomes its Alias, unless that key is already
            // taken. Contacts with an empty UserName and other "@" names are left for the main
            // pass.
            if (dUserNameDic == null || dUserNameDic.Count == 0)
            {
                return;
            }
            WXUser u;
            foreach (KeyValuePair<String, WXUser> pair in dUserNameDic)
            {
                u = pair.Value;
                if (u.UserName == null || u.UserName.Length == 0)
                {
                    continue;
                }
                if (u.hasDefaultAlias)
                {
                    dalias[u.Alias] = u;
                    continue;
                }
                if (u.UserName[0] == '@') continue;

                if (dalias.ContainsKey(String.IsNullOrEmpty(u.Alias) ? u.UserName : u.Alias))
                {
                    Console.WriteLine("genHasDefaultAliasKey =>same FATE");
                    continue;
                }
                if (u.Alias == null || u.Alias.Length == 0)
                {
                    u.Alias = u.UserName;
                }
                if (u.Alias == null || u.Alias.Length == 0)
                {
                    continue;
                }
                dalias[u.Alias] = u;
            }
        }

        /// <summary>
        /// Drops references once the message is done; a later run() returns at once because mMe is
        /// null.
        /// </summary>
        public void clean()
        {
            mMe = null;
            mDic = null;
            dAliasDirFromOrgUserName.Clear();
            dAliasDirFromOrgUserName = null;
            dSaveUser = null;
        }

        /// <summary>
        /// New contacts are first paired with deleted ones by matchFriendsInList. A pair reuses the
        /// deleted contact's id and property_id, updates that stored row, and removes it from
        /// lstDel so it can't pair again. Only unpaired new contacts are inserted, and
        /// updateEffective runs on every path.
        /// </summary>
        private void saveAll2()
        {
            List<WXUser> lstDel = new List<WXUser>();
            List<WXUser> lstNew = new List<WXUser>();

            matchWxUser(dSaveUser, dAliasDirFromOrgUserName, lstNew, lstDel);
            if (lstNew.Count == 0 && lstDel.Count == 0)
            {
                updateEffective(dAliasDirFromOrgUserName, lstDel);
                return;
            }

            if (lstNew.Count > 0)
            {
                foreach (WXUser u in lstNew)
                {
                    WXUser u_del = matchFriendsInList(u, lstDel);
                    if (u_del != null)
                    {
                        u.id = u_del.id;
                        u.property_id = u_del.property_id;

                        BaseOwnerFriends.updateChangedUser(u, u_del);
                        lstDel.Remove(u_del);  //在删除的列表里面找到了，就直接更新
                    }
                    else
                    {
                        saveOneUser(dSaveUser, u, u.Alias);
                    }
                }
            }

            updateEffective(dAliasDirFromOrgUserName, lstDel);
        }

        /// <summary>
        /// Among contacts with an equal NickName, returns the first whose attr_status or Signature
        /// also matches, otherwise the last NickName match. With no NickName match it falls back to
        /// matchByRemarkName. Empty strings count as missing.
        /// </summary>
        private WXUser matchInList(WXUser u, List<WXUser> lst)
        {
            if (lst.Count == 0)
            {
                return null;
            }

            WXUser su = null;
            String nick = u.NickName;
            String seme = u.RemarkName;
            String sign = u.Signature;
            if (nick == null || nick.Length == 0)
            {
                nick = null;
            }
            if (seme == null || seme.Length == 0)
            {
                seme = null;
            }
            if (sign == null || sign.Length == 0)
            {
                sign = null;
            }
            foreach (WXUser x in lst)
            {
                if (nick != null && x.NickName != null && nick.Equals(x.NickName))
                {
                    su = x;
                    if (u.attr_status != null && x.attr_status != null && u.attr_status.Equals(x.attr_status))
                    {
                        return x;
                    }
                    if (sign != null && x.Signature != null && sign.Equals(x.Signature))
                    {
                        return x;
                    }
                }
            }

            if (su != null)
            {
                return su;
            }

            WXUser u1 = matchByRemarkName(u, lst);
            return u1;
        }

        /// <summary>
        /// Scores each candidate: 3 for an equal attr_status that is set and not "0", 2 for an
        /// equal non-empty NickName, 2 for an equal non-empty Signature and 1 for an equal
        /// non-empty RemarkName. The first candidate scoring 4 or more is returned. For example,
        /// NickName plus Signature gives 4 and matches, while NickName plus RemarkName gives 3 and
        /// doesn't. Null entries are skipped.
        /// </summary>
        public static WXUser matchFriendsInList(WXUser findUser, List<WXUser> lst)
        {
            for (int i = 0; i < lst.Count; i++)
            {
                if (lst[i] == null) continue;

                int iScore = 0;

                if (!String.IsNullOrEmpty(lst[i].attr_status) && lst[i].attr_status != "0" && lst[i].attr_status == findUser.attr_status)
                {
                    iScore += 3;
                }
                if (lst[i].NickName != null && lst[i].NickName.Length > 0 && lst[i].NickName == findUser.NickName)
                {
                    iScore += 2;
                }
                if (lst[i].Signature != null && lst[i].Signature.Length > 0 && lst[i].Signature == findUser.Signature)
                {
                    iScore += 2;
                }
                if (lst[i].RemarkName != null && lst[i].RemarkName.Length > 0 && lst[i].RemarkName == findUser.RemarkName)
                {
                    iScore += 1;
                }
                if (iScore >= 4)
                {
                    return lst[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Same pattern as matchInList but keyed on RemarkName: the first remark match that also
        /// agrees on attr_status or Signature wins; otherwise the last remark match is returned, or
        /// null if there is none.
        /// </summary>
        private WXUser matchByRemarkName(WXUser u, List<WXUser> lst)
        {
            WXUser su = null;
            String nick = u.NickName;
            String seme = u.RemarkName;
            String sign = u.Signature;
            if (nick == null || nick.Length == 0)
            {
                nick = null;
            }
            if (seme == null || seme.Length == 0)
            {
                seme = null;
            }
            if (sign == null || sign.Length == 0)
            {
                sign = null;
            }
            foreach (WXUser x in lst)
            {
                if (seme != null && x.RemarkName != null && seme.Equals(x.RemarkName))
                {
                    su = x;
                    if (u.attr_status != null &&
                            x.attr_status != null &&
                            u.attr_status.Equals(x.attr_status))
                    {
                        return x;
                    }
                    if (sign != null &&
                            x.Signature != null &&
                            sign.Equals(x.Signature))
                    {
                        return x;
                    }
                }
            }
            return su;
        }

        /// <summary>
        /// Sleeps x milliseconds, using 100 for negative values; any exception from Sleep is
        /// swallowed.
        /// </summary>
        private void delay(int x)
        {
            if (x < 0)
            {
                x = 100;
            }
            try
            {
                System.Threading.Thread.Sleep(x);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Skipped in modes 1 and 4. Otherwise BaseUpdateEffective compares the alias map with
        /// every stored contact of the account, and a nonzero result from update or printEffective
        /// is only logged.
        /// </summary>
        private void updateEffective(Dictionary<String, WXUser> dic, List<WXUser> del_list)
        {
            if (mMany == 1 || mMany == 4)
            {
                return;
            }
            BaseUpdateEffective ef = new BaseUpdateEffective();
            int iRet = ef.update(mMe.Uin, dic);
            if (iRet != 0 || ef.printEffective(mMe.Uin, dic) != 0)
            {
                AppLog.log("updateEffective: FAILED=>" + mMe.Uin);
            }
        }

        /// <summary>
        /// Stored contacts whose id is in the database blacklist are marked isBackFromDB = 1, bound
        /// to this account's wxService and handed to onAddBackFriend in one list.
        /// </summary>
        private void syncBlackFriend(Dictionary<String, WXUser> dic)
        {
            if (mMe == null)
            {
                return;
            }
            if (mMe.wxService == null)
            {
                return;
            }
            if (mMe.wxService.bRestoreBlackFriend)
            {
                return;
            }
            // The flag is set before the database read, so later calls return at once even when
            // this one finds nothing to restore.
            mMe.wxService.bRestoreBlackFriend = true;

            List<int> lstDel = new List<int>();
            DBObjTransfer.getBlackListFromDB(lstDel, mMe.Uin);
            if (lstDel == null || lstDel.Count == 0)
            {
                return;
            }

            List<WXUser> lstAd = new List<WXUser>();
            foreach (KeyValuePair<String, WXUser> pair in dic)
            {
                WXUser x = pair.Value;
                if (lstDel.Contains(x.id))
                {
                    x.isBackFromDB = 1;
                    x.wxService = mMe.wxService;
                    lstAd.Add(x);
                }
            }
            if (lstAd.Count == 0)
            {
                return;
            }
            mMe.wxService.onAddBackFriend(lstAd);
        }
    }
}
