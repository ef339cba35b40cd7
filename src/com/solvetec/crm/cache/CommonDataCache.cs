/*
 * Keeps an in-memory copy of the CRM's reference data and answers id-to-name, name-to-id and
 * filtered-list lookups against it. getInstance builds the single instance on first use. Its
 * constructor loads each list through the DB classes, fills the RunContext user, reads that user's
 * privileges and only then filters users and groups with hasPrivi, so the privilege state exists
 * before those loops run. Most lookups are linear scans that fall back to "", 0, -1, null or black
 * when nothing matches, and the copy-style getters fill a caller's object in place. initGroupList
 * separately builds a group tree under the RunContext group (group_map and tmp_group_list), which
 * my_group_list, getAllChildGroupList and getAllUserList read afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using System.Text.RegularExpressions;
using System.Drawing;

namespace com.solvetec.crm.cache
{
    /// <summary>
    /// The lists are filled once, when getInstance first runs the private constructor; afterwards
    /// only the setters of three list properties replace a list, and is_manager changes only later
    /// hasPrivi answers.
    /// </summary>
    public class CommonDataCache
    {
        /// <summary>
        /// The one shared instance, created lazily by getInstance and kept for the life of the
        /// process.
        /// </summary>
        private static CommonDataCache inst;

        // Id To Name Map list
        private Hashtable _user_map = new Hashtable();
        /// <summary>
        /// Keyed by group_id; each value is a List&lt;UserInfoInfo&gt; holding the valid users of
        /// that group, built in the same constructor pass that fills _all_valid_user_list.
        /// </summary>
        private Hashtable _group_user_map = new Hashtable();
        // Validate Object List
        private List<UserInfoInfo> _all_valid_user_list = new List<UserInfoInfo>();

        // All Common Data list
        private List<UserInfoInfo> _all_user_list = new List<UserInfoInfo>();
        /// <summary>
        /// Customer properties; the constructor parses each one's background_color into R, G and B
        /// right after loading, and getCustomerPropertysColor relies on those fields.
        /// </summary>
        private List<CustomerPropertyInfo> _pro_list = new List<CustomerPropertyInfo>();
        private List<UserRoleInfo> _role_list = new List<UserRoleInfo>();
        private List<UserGroupInfo> _all_group_list = new List<UserGroupInfo>();
        /// <summary>
        /// Groups kept by the constructor: those with is_stop 0, or every group when hasPrivi(2321)
        /// held at load time. The child-group helpers search only this list.
        /// </summary>
        private List<UserGroupInfo> _valid_group_list = new List<UserGroupInfo>();
        /// <summary>
        /// Groups whose is_function is 0, taken from all groups whether stopped or not.
        /// </summary>
        private List<UserGroupInfo> _business_group_list = new List<UserGroupInfo>();
        private List<OrderKindInfo> _order_kind_list = new List<OrderKindInfo>();
        private List<RecordTypeInfo> _record_type_list = new List<RecordTypeInfo>();
        private List<OrderTransportInfo> _order_trans_list = new List<OrderTransportInfo>();
        private List<IndustryInfo> _industry_list = new List<IndustryInfo>();
        private List<CustomerSourceInfo> _customer_source_list = new List<CustomerSourceInfo>();
        /// <summary>
        /// Customer status definitions; like properties, their R, G and B are parsed from
        /// background_color at load time for getCustomerStatusColor.
        /// </summary>
        private List<CustomerStatusDefineInfo> _customer_status_list = new List<CustomerStatusDefineInfo>();
        /// <summary>
        /// Maps a privilege id to an image resource name; filled once by addAllPrivilegeImageSource
        /// and read by getResourceName.
        /// </summary>
        Hashtable privilege_image_source_contain = new Hashtable();
        /// <summary>
        /// Words scanned by has_filter_word; the first one found in a text ends the scan.
        /// </summary>
        List<SmsFilterWordInfo> _filter_word_list = new List<SmsFilterWordInfo>();
        private List<CustomerChildPropertyInfo> _child_property_list = new List<CustomerChildPropertyInfo>();
        private List<CustomerChildSourceInfo> _child_source_list = new List<CustomerChildSourceInfo>();
        private List<FinancePlatformInfo> _platform_list = new List<FinancePlatformInfo>();
        /// <summary>
        /// Holds only the current RunContext user's mobiles, since the constructor loads them by
        /// that user's id.
        /// </summary>
        private List<UserMobileInfo> _my_android_mobile_list = new List<UserMobileInfo>();
        /// <summary>
        /// The subset of _user_weixin_list whose user_id is the current RunContext user, copied by
        /// reference at construction.
        /// </summary>
        private List<UserWeixinInfo> _my_weixin_list = new List<UserWeixinInfo>();
        private List<UserLevelInfo> _user_level_list = new List<UserLevelInfo>();

        /// <summary>
        /// Every WeChat account entry; all uin, weixin_id and nick-name lookups scan this list.
        /// </summary>
        private List<UserWeixinInfo> _user_weixin_list = new List<UserWeixinInfo>();


        /// <summary>
        /// Built by initGroupList: parent_id mapped to the List&lt;UserGroupInfo&gt; of its direct
        /// children under the RunContext group. Empty until initGroupList runs.
        /// </summary>
        Hashtable group_map = new Hashtable();
        /// <summary>
        /// The indented display list made by initGroupList, with the RunContext group first;
        /// exposed as my_group_list.
        /// </summary>
        List<UserGroupInfo> tmp_group_list = new List<UserGroupInfo>();

        /// <summary>
        /// Mirrors RunContext.is_manager at construction; when true, hasPrivi grants everything.
        /// </summary>
        private bool is_manager_;
        /// <summary>
        /// Stays null until the constructor assigns it, which happens before any hasPrivi call in
        /// the constructor.
        /// </summary>
        private List<int> privilege_list;

        /// <summary>
        /// Filled by JoinVersionDB.searchEffective rather than getAllRecord.
        /// </summary>
        private List<JoinVersionInfo> _join_version_list = new List<JoinVersionInfo>();
        private List<StockInfo> _stock_list = new List<StockInfo>();
        private List<CustomerVipInfo> _customer_vip_list = new List<CustomerVipInfo>();
        private List<UserWeixinStatusInfo> _user_weixin_status_list = new List<UserWeixinStatusInfo>();
        private List<StopWordInfo> _stop_word_list = new List<StopWordInfo>();

        /// <summary>
        /// Setting this changes only later hasPrivi results; the user and group lists already
        /// filtered in the constructor keep their load-time contents, and RunContext is not written
        /// back.
        /// </summary>
        public bool is_manager
        {
            set
            {
                this.is_manager_ = value;
            }
            get
            {
                return this.is_manager_;
            }
        }

        /// <summary>
        /// Precondition: RunContext.getInstance().user must already hold the logged-in user's id,
        /// because the first call runs the constructor, which reads it.
        /// </summary>
        public static CommonDataCache getInstance()
        {
            if (inst == null)
            {
                inst = new CommonDataCache();
            }
            return inst;
        }

        /// <summary>
        /// Order matters here: users and roles load first, the RunContext user and privileges are
        /// set next, and only then do the filtering loops call hasPrivi.
        /// </summary>
        private CommonDataCache()
        {
            UserInfoDB user_db = new UserInfoDB();
            // Loaded first because getUserInfo below searches this list to fill the RunContext
            // user.
            user_db.getAllRecord(this._all_user_list);

            UserRoleDB role_db = new UserRoleDB();
            role_db.getAllRecord(this._role_list);

            PrivilegeManager pm = new PrivilegeManager();
            // Copies the stored record over RunContext's user object in place; if its user_id is
            // not in the list, the object is left as it was.
            getUserInfo(RunContext.getInstance().user.user_id, RunContext.getInstance().user);
            // Reads privileges for the user just filled, so it must follow getUserInfo.
            privilege_list = pm.getMyPriviList(RunContext.getInstance().user);
            // A user whose type_id is 100 is flagged as manager in RunContext; otherwise
            // RunContext's existing flag stands.
            if (RunContext.getInstance().user.type_id == 100)
            {
                RunContext.getInstance().is_manager = true;
            }
            // Copied before the loops below so that hasPrivi sees the manager flag while
            // filtering.
            this.is_manager_ = RunContext.getInstance().is_manager;

            foreach (UserInfoInfo info in this._all_user_list)
            {
                // Hashtable.Add throws on a repeated key, so two users sharing a user_id would
                // stop construction here.
                this._user_map.Add(info.user_id, info.real_name);
                // A user counts as valid when its status is 1; holders of privilege 2321 or
                // managers get every user, stopped ones included.
                if (info.status == 1 || hasPrivi(2321))
                {
                    this._all_valid_user_list.Add(info);

                    // Groups valid users by group_id, creating the per-group list on the first
                    // user seen for each group.
                    if (this._group_user_map.ContainsKey(info.group_id) == true)
                    {
                        List<UserInfoInfo> tmp_lst = (List<UserInfoInfo>)this._group_user_map[info.group_id];
                        tmp_lst.Add(info);
                    }
                    else
                    {
                        List<UserInfoInfo> tmp_lst = new List<UserInfoInfo>();
                        tmp_lst.Add(info);
                        this._group_user_map.Add(info.group_id, tmp_lst);
                    }
                }
            }

            CustomerPropertyDB pro_db = new CustomerPropertyDB();
            pro_db.getAllRecord(this._pro_list);
            // Sets R, G and B on each cached property so color lookups later need no parsing.
            foreach (CustomerPropertyInfo pro_info in this._pro_list)
            {
                this.getCustomerPropertyRGBColor(pro_info);
            }

            UserGroupDB group_db = new UserGroupDB();
            group_db.getAllRecord(this._all_group_list);
            foreach (UserGroupInfo info in this._all_group_list)
            {
                // Same rule as for users: non-stopped groups, or all of them when privilege 2321
                // or manager status holds.
                if (info.is_stop == 0 || hasPrivi(2321))
                {
                    this._valid_group_list.Add(info);
                }
                // is_function is tested independently of is_stop, so a stopped group can still be
                // a business group.
                if (info.is_function == 0)
                {
                    this._business_group_list.Add(info);
                }
            }

            RecordTypeDB rec_db = new RecordTypeDB();
            rec_db.getAllRecord(this._record_type_list);

            OrderTransportDB trans_db = new OrderTransportDB();
            trans_db.getAllRecord(this._order_trans_list);

            CustomerSourceDB cs_db = new CustomerSourceDB();
            cs_db.getAllRecord(this._customer_source_list);

            CustomerStatusDefineDB csd_db = new CustomerStatusDefineDB();
            csd_db.getAllRecord(this._customer_status_list);
            // Parses each status color once at load, like the property colors above.
            foreach (CustomerStatusDefineInfo info in this._customer_status_list)
                this.getCustomerStatusRGBColor(info);

            // Called exactly once here; a second call would throw, because each id is added with
            // Hashtable.Add.
            this.addAllPrivilegeImageSource();

            CustomerChildPropertyDB cp_db = new CustomerChildPropertyDB();
            cp_db.getAllRecord(this._child_property_list);

            CustomerChildSourceDB cscs_db = new CustomerChildSourceDB();
            cscs_db.getAllRecord(this._child_source_list);

            SmsFilterWordDB filter_word_db = new SmsFilterWordDB();
            filter_word_db.getAllRecord(this._filter_word_list);

            FinancePlatformDB platform_db = new FinancePlatformDB();
            platform_db.getAllRecord(this._platform_list);

            UserMobileDB umdb = new UserMobileDB();
            // Only the current user's mobiles are loaded, not the whole table.
            umdb.getAllRecord(RunContext.getInstance().user.user_id, this._my_android_mobile_list);

            UserWeixinDB uwdb = new UserWeixinDB();
            // The full WeChat list must be loaded before getUserWeixinList filters it for the
            // current user on the next line.
            uwdb.getAllRecord(this._user_weixin_list);
            this.getUserWeixinList(RunContext.getInstance().user.user_id, this._my_weixin_list);

            UserLevelDB ul_db = new UserLevelDB();
            ul_db.getAllRecord(this._user_level_list);
            JoinVersionDB jvdb = new JoinVersionDB();
            jvdb.searchEffective(this._join_version_list);

            StockDB st_db = new StockDB();
            st_db.getAllRecord(this._stock_list);
            CustomerVipDB cm_db = new CustomerVipDB();
            cm_db.getALL(this._customer_vip_list);

            UserWeixinStatusDB uws_db = new UserWeixinStatusDB();
            uws_db.getAll(this._user_weixin_status_list);

            StopWordDB sw_db = new StopWordDB();
            sw_db.getAll(this._stop_word_list);
        }

        /// <summary>
        /// Collects the valid users in group_id and in every group below it, each user once.
        /// </summary>
        public List<int> GetUserIdList(int group_id)
        {
            // getChildGroupList2 returns only descendants, from _valid_group_list, so the group
            // itself is matched by the separate group_id test. Example: groups 2 and 3 under 1 and
            // group 4 under 3; GetUserIdList(1) accepts users in groups 1, 2, 3 and 4.
            List<UserGroupInfo> all_list = new List<UserGroupInfo>();
            this.getChildGroupList2(group_id, all_list);
            List<int> ulist = new List<int>();
            foreach (UserInfoInfo info in this._all_valid_user_list)
            {
                // Each valid user is tested once, so an id is added at most once however many
                // groups are collected.
                if (group_id == info.group_id || all_list.Exists(g => g.group_id == info.group_id))
                {
                    ulist.Add(info.user_id);
                }
            }
            return ulist;
        }

        /// <summary>
        /// Returns only valid users whose group_id equals group_id exactly; no child group is
        /// included.
        /// </summary>
        public List<UserInfoInfo> getUserListByGroup2(int group_id)
        {
            List<UserInfoInfo> user_list = new List<UserInfoInfo>();

            foreach (UserInfoInfo user in this._all_valid_user_list)
            {
                UserGroupInfo group_info = new UserGroupInfo();
                this.getGroupInfo(user.group_id, group_info);
                if (user.group_id == group_id)
                {
                    user_list.Add(user);
                }
            }

            return user_list;
        }

        /// <summary>
        /// A user matches when its group is group_id or that group's parent_id is group_id. This
        /// reaches only one level down, and the parent is read from all groups, stopped ones too.
        /// Example: with 2 under 1 and 3 under 2, asking for 1 returns users of groups 1 and 2 but
        /// not 3.
        /// </summary>
        public List<UserInfoInfo> getUserListByGroup(int group_id)
        {
            List<UserInfoInfo> user_list = new List<UserInfoInfo>();
            foreach (UserInfoInfo user in this._all_valid_user_list)
            {
                UserGroupInfo group_info = new UserGroupInfo();
                this.getGroupInfo(user.group_id, group_info);
                if (user.group_id == group_id
                    || group_info.parent_id == group_id)
                {
                    user_list.Add(user);
                }
            }

            return user_list;
        }

        /// <summary>
        /// Same one-level rule as the overload above, but it appends to the caller's list without
        /// clearing it, so repeated calls can add a user twice.
        /// </summary>
        public void getUserListByGroup(int group_id, List<UserInfoInfo> user_list)
        {
            foreach (UserInfoInfo user in this._all_valid_user_list)
            {
                UserGroupInfo group_info = new UserGroupInfo();
                this.getGroupInfo(user.group_id, group_info);
                if (user.group_id == group_id
                    || group_info.parent_id == group_id)
                {
                    user_list.Add(user);
                }
            }
        }

        /// <summary>
        /// Appends, without clearing user_list, each valid user whose group_id Tools.exist reports
        /// in group_list; getAllUserList passes the ids it gathered from group_map.
        /// </summary>
        public void getUserListByGroup(List<int> group_list, List<UserInfoInfo> user_list)
        {
            foreach (UserInfoInfo user in this._all_valid_user_list)
            {
                if (Tools.exist(group_list, user.group_id))
                {
                    user_list.Add(user);
                }
            }
        }

        /// <summary>
        /// 获取最近level_id级别的用户列表
        /// </summary>
        public void getUserListByGroup(List<int> group_list, int level, List<UserInfoInfo> user_list)
        {
            foreach (UserInfoInfo user in this._all_valid_user_list)
            {
                if (Tools.exist(group_list, user.group_id))
                {
                    // && binds tighter than ||, so this reads (level > 0 && user.level == level)
                    // || level <= 0. A level of 2 keeps only users at level 2, while 0 or a
                    // negative level keeps every user in the listed groups.
                    if (level > 0 && user.level == level ||
                        level <= 0)
                    {
                        user_list.Add(user);
                    }
                }
            }
        }

        /// <summary>
        /// Searches all users, valid or not, for an exact, case-sensitive public_weixin_user match
        /// and copies a subset of fields into user. Unlike getUserInfo, it copies
        /// public_weixin_user but not the last-login, use_private_weixin or alter_user_id fields.
        /// Returns the found user_id, or 0 with user untouched.
        /// </summary>
        public int getUserInfoByPublicWxName(string wx_name, UserInfoInfo user)
        {
            foreach (UserInfoInfo info in this._all_user_list)
            {
                if (info.public_weixin_user.Equals(wx_name))
                {
                    user.answer = info.answer;
                    user.email = info.email;
                    user.group_id = info.group_id;
                    user.ip = info.ip;
                    user.qq = info.qq;
                    user.real_name = info.real_name;
                    user.role_id = info.role_id;
                    user.telephone = info.telephone;
                    user.type_id = info.type_id;
                    user.user_id = info.user_id;
                    user.user_name = info.user_name;
                    user.group_public_customer_kind = info.group_public_customer_kind;
                    user.customer_source_limit = info.customer_source_limit;
                    user.customer_status_limit = info.customer_status_limit;
                    user.group_id_limit = info.group_id_limit;
                    user.public_weixin_user = info.public_weixin_user;
                    return info.user_id;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the live cached list, not a copy; adding to or removing from it changes what
        /// every later lookup sees.
        /// </summary>
        public List<UserInfoInfo> all_valid_user_list
        {
            get
            {
                return this._all_valid_user_list;
            }
        }

        /// <summary>
        /// Managers always pass. Otherwise, when Config.CLIENT_VERSION_SLOW is set, only ids 118,
        /// 233 and 124 can pass at all, and then only if they are in privilege_list. In every other
        /// case the answer is a linear search of privilege_list.
        /// </summary>
        public bool hasPrivi(int resource_id)
        {
            if (this.is_manager_)
            {
                return true;
            }
            if (Config.CLIENT_VERSION_SLOW &&
                resource_id != 118 &&
                resource_id != 233 &&
                resource_id != 124)
            {
                return false;
            }
            foreach (int id in this.privilege_list)
            {
                if (id == resource_id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads _user_map, which covers every loaded user, valid or not; an unknown id gives "".
        /// </summary>
        public string getUserRealName(int user_id)
        {
            if (this._user_map.ContainsKey(user_id))
            {
                return (string)this._user_map[user_id];
            }
            return "";
        }

        /// <summary>
        /// Despite the parameter name, this compares against the real names held in _user_map,
        /// exactly and case-sensitively. Hashtable key order is unspecified, so when two users
        /// share a real name either id may be returned; -1 means no match.
        /// </summary>
        public int getUserIdByUserName(string userName)
        {
            foreach (int id in this._user_map.Keys)
            {
                if (userName == this._user_map[id].ToString())
                {
                    return id;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the login name (user_name) of any loaded user, or "" for an unknown id.
        /// </summary>
        public string getUserLoginName(int user_id)
        {
            foreach (UserInfoInfo user_info in this._all_user_list)
            {
                if (user_info.user_id == user_id)
                    return user_info.user_name;
            }
            return "";
        }

        /// <summary>
        /// Copies the stored fields of the matching user into the caller's object and returns its
        /// user_id; 0 means no match, with user left untouched. The constructor uses this to fill
        /// RunContext's user in place.
        /// </summary>
        public int getUserInfo(int user_id, UserInfoInfo user)
        {
            foreach (UserInfoInfo info in this._all_user_list)
            {
                if (info.user_id == user_id)
                {
                    user.answer = info.answer;
                    user.email = info.email;
                    user.group_id = info.group_id;
                    user.ip = info.ip;
                    user.qq = info.qq;
                    user.real_name = info.real_name;
                    user.role_id = info.role_id;
                    user.telephone = info.telephone;
                    user.type_id = info.type_id;
                    user.user_id = info.user_id;
                    user.user_name = info.user_name;
                    user.group_public_customer_kind = info.group_public_customer_kind;
                    user.customer_source_limit = info.customer_source_limit;
                    user.customer_status_limit = info.customer_status_limit;
                    user.group_id_limit = info.group_id_limit;
                    user.last_login_date = info.last_login_date;
                    user.last_login_ip = info.last_login_ip;

                    user.use_private_weixin = info.use_private_weixin;
                    user.alter_user_id = info.alter_user_id;

                    return info.user_id;
                }
            }
            return 0;
        }

        /// <summary>
        /// A case-insensitive match against either the login name or the real name, over all users;
        /// the first hit in list order wins, and 0 means none. Example: "Alice" matches a user
        /// whose user_name is "alice".
        /// </summary>
        public int getIdByUserName(string user_name)
        {
            user_name = user_name.ToLower();
            foreach (UserInfoInfo info in this._all_user_list)
            {
                String userName = info.user_name;
                String realName = info.real_name;
                // A null name is compared as "", so an empty argument matches the first user with
                // no login name or no real name.
                if (realName == null)
                {
                    realName = "";
                }
                if (userName == null)
                {
                    userName = "";
                }
                userName = userName.ToLower();
                realName = realName.ToLower();
                if (userName.Equals(user_name) || realName.Equals(user_name))
                {
                    return info.user_id;
                }
            }
            return 0;
        }

        #region MyRegion

        /// <summary>
        /// Live reference to the cached property list; entries already carry parsed R, G and B.
        /// </summary>
        public List<CustomerPropertyInfo> customer_property_list
        {
            get
            {
                return this._pro_list;
            }
        }

        /// <summary>
        /// Name of the property with this id, or "" when none matches.
        /// </summary>
        public string getCustomerProperty(int property_id)
        {
            foreach (CustomerPropertyInfo info in this._pro_list)
            {
                if (info.property_id == property_id)
                {
                    return info.property_name;
                }
            }
            return "";
        }

        /// <summary>
        /// This loop has no break, so if ids repeat, the last matching entry's values end up in
        /// property. When nothing matches, property is left as the caller passed it.
        /// </summary>
        public void getCustomerProperty(int property_id, CustomerPropertyInfo property)
        {
            foreach (CustomerPropertyInfo info in this._pro_list)
            {
                if (info.property_id == property_id)
                {
                    property.property_id = info.property_id;
                    property.customer_limit = info.customer_limit;
                    property.property_name = info.property_name;
                    property.up_property_id = info.up_property_id;
                    property.over_days_to_trash = info.over_days_to_trash;
                    property.allow_throw_to_trash = info.allow_throw_to_trash;
                    property.allow_throw_to_share = info.allow_throw_to_share;
                    property.need_can_modify_customer = info.need_can_modify_customer;
                }
            }
        }


        /// <summary>
        /// Live reference to the cached role list.
        /// </summary>
        public List<UserRoleInfo> role_list
        {
            get
            {
                return this._role_list;
            }
        }

        /// <summary>
        /// Role name for role_id, or "" when no role matches.
        /// </summary>
        public string getRoleName(int role_id)
        {
            foreach (UserRoleInfo info in this._role_list)
            {
                if (info.role_id == role_id)
                {
                    return info.role_name;
                }
            }
            return "";
        }

        /// <summary>
        /// Copies the first role with this id into role and stops; when none matches, role is
        /// untouched.
        /// </summary>
        public void getRoleInfo(int role_id, UserRoleInfo role)
        {
            foreach (UserRoleInfo info in this._role_list)
            {
                if (info.role_id == role_id)
                {
                    role.role_id = info.role_id;
                    role.rule_name = info.rule_name;
                    role.commission_calc_rule = info.commission_calc_rule;
                    role.sort_index = info.sort_index;
                    role.is_to_no_alloc_when_create = info.is_to_no_alloc_when_create;
                    role.is_to_no_alloc_describe = info.is_to_no_alloc_describe;
                    role.role_name = info.role_name;
                    role.customer_simple_method = info.customer_simple_method;
                    role.property_customer_limit = info.property_customer_limit;
                    role.is_manager = info.is_manager;
                    role.total_customer_limit = info.total_customer_limit;
                    role.get_customer_from_share_limit = info.get_customer_from_share_limit;
                    role.must_write_talkback_when_close_customer = info.must_write_talkback_when_close_customer;
                    role.is_check_only = info.is_check_only;
                    role.is_merge_when_customer_repeat = info.is_merge_when_customer_repeat;

                    break;
                }
            }
        }

        #endregion

        #region group

        /// <summary>
        /// Every loaded group, including stopped and function groups.
        /// </summary>
        public List<UserGroupInfo> all_group_list
        {
            get
            {
                return this._all_group_list;
            }
        }
        public List<UserGroupInfo> valid_group_list
        {
            get
            {
                return this._valid_group_list;
            }
        }
        public List<UserGroupInfo> business_group_list
        {
            get
            {
                return this._business_group_list;
            }
        }

        /// <summary>
        /// Searches all groups, stopped ones included, and returns "" for an unknown id.
        /// </summary>
        public string getGroupName(int group_id)
        {
            foreach (UserGroupInfo info in this._all_group_list)
            {
                if (info.group_id == group_id)
                {
                    return info.group_name;
                }
            }
            return "";
        }

        /// <summary>
        /// Copies the first matching group into group. When nothing matches, group keeps whatever
        /// the caller constructed it with, so callers that read parent_id from a fresh
        /// UserGroupInfo get that default.
        /// </summary>
        public void getGroupInfo(int group_id, UserGroupInfo group)
        {
            foreach (UserGroupInfo info in this._all_group_list)
            {
                if (info.group_id == group_id)
                {
                    group.parent_id = info.parent_id;
                    group.group_id = info.group_id;
                    group.group_name = info.group_name;
                    group.only_first_deal = info.only_first_deal;
                    group.new_order_alter_to_user_id = info.new_order_alter_to_user_id;
                    group.order_apply_alter_to_user_id = info.order_apply_alter_to_user_id;
                    group.order_receive_alter_to_user_id = info.order_receive_alter_to_user_id;
                    group.transfer_money_alter_to_user_id = info.transfer_money_alter_to_user_id;
                    group.order_kind_id = info.order_kind_id;
                    group.order_kind_name = info.order_kind_name;
                    group.record_type_id = info.record_type_id;
                    group.parent_id = info.parent_id;
                    group.return_to_user_id = info.return_to_user_id;
                    group.auto_alloc_to_user_id = info.auto_alloc_to_user_id;
                    group.default_product_kind = info.default_product_kind;
                    group.document_kind_id_limit = info.document_kind_id_limit;
                    group.public_user_id = info.public_user_id;
                    group.customer_status_change_to_user_id = info.customer_status_change_to_user_id;
                    group.is_stop = info.is_stop;
                    group.is_function = info.is_function;
                    break;
                }
            }
        }

        #endregion

        #region propery

        /// <summary>
        /// Exact, case-sensitive name match. Unlike the other reverse lookups, a miss returns
        /// Config.NEW_ALLOC_CUSTOMER_PROPERTY_ID rather than 0.
        /// </summary>
        public int getCustomerPropertyId(string property_name)
        {
            foreach (CustomerPropertyInfo info in this._pro_list)
            {
                if (info.property_name.Equals(property_name))
                {
                    return info.property_id;
                }
            }
            return Config.NEW_ALLOC_CUSTOMER_PROPERTY_ID;
        }

        /// <summary>
        /// Appends the group itself, when it is in the valid list, plus its direct valid children.
        /// Grandchildren are not reached.
        /// </summary>
        public void getChildGroupList(int group_id, List<int> group_id_list)
        {
            foreach (UserGroupInfo group in this._valid_group_list)
            {
                if (group.group_id == group_id || group.parent_id == group_id)
                {
                    group_id_list.Add(group.group_id);
                }
            }
        }
        /// <summary>
        /// Appends direct valid children only, leaving out the group itself and children with
        /// is_function 1.
        /// </summary>
        public void getFirstChildGroupList(int group_id, List<int> group_id_list)
        {
            foreach (UserGroupInfo group in this._valid_group_list)
            {
                if (group.parent_id == group_id && group.is_function != 1)
                {
                    group_id_list.Add(group.group_id);
                }
            }
        }

        /// <summary>
        /// Same one-level selection as the id overload, but it appends the group objects
        /// themselves.
        /// </summary>
        public void getChildGroupList(int group_id, List<UserGroupInfo> group_list)
        {
            foreach (UserGroupInfo group in this._valid_group_list)
            {
                if (group.group_id == group_id || group.parent_id == group_id)
                {
                    group_list.Add(group);
                }
            }
        }

        /// <summary>
        /// Walks depth-first through valid groups, appending each child before its own descendants;
        /// the starting group is not appended. Example: with 2 and 4 under 1 and 3 under 2, in that
        /// list order, a call with 1 yields 2, 3, 4.
        /// </summary>
        public void getChildGroupList2(int group_id, List<UserGroupInfo> group_list)
        {
            foreach (UserGroupInfo group in this._valid_group_list)
            {
                if (group.parent_id == group_id)
                {
                    group_list.Add(group);
                    getChildGroupList2(group.group_id,group_list);
                }
            }
        }

        /// <summary>
        /// Returns the live list.
        /// </summary>
        public List<OrderKindInfo> order_kind_list
        {
            get
            {
                return this._order_kind_list;
            }
        }

        /// <summary>
        /// Kind name for kind_id, or "" when no entry matches.
        /// </summary>
        public string getOrderKind(int kind_id)
        {
            foreach (OrderKindInfo info in this._order_kind_list)
            {
                if (info.kind_id == kind_id)
                {
                    return info.kind_name;
                }
            }
            return "";
        }

        // 记录类型
        public List<RecordTypeInfo> record_type_list
        {
            get
            {
                return this._record_type_list;
            }
        }

        /// <summary>
        /// Type name for type_id, or "" when nothing matches.
        /// </summary>
        public string getRecordType(int type_id)
        {
            foreach (RecordTypeInfo info in this._record_type_list)
            {
                if (info.type_id == type_id)
                {
                    return info.type_name;
                }
            }
            return "";
        }

        // 控制发货方式
        public List<OrderTransportInfo> order_trans_list
        {
            get
            {
                return this._order_trans_list;
            }
        }

        /// <summary>
        /// Returns the notes field of the matching transport entry, or "" when none matches.
        /// </summary>
        public string getOrderTransport(int trans_id)
        {
            foreach (OrderTransportInfo info in this._order_trans_list)
            {
                if (info.trans_id == trans_id)
                {
                    return info.notes;
                }
            }
            return "";
        }

        /// <summary>
        /// Returns the live list.
        /// </summary>
        public List<IndustryInfo> industry_list
        {
            get
            {
                return this._industry_list;
            }
        }

        /// <summary>
        /// Industry name for industry_id, or "" when none matches.
        /// </summary>
        public string getIndustryName(int industry_id)
        {
            foreach (IndustryInfo info in this._industry_list)
            {
                if (info.industry_id == industry_id)
                {
                    return info.industry_name;
                }
            }
            return "";
        }

        public List<CustomerSourceInfo> customer_source_list
        {
            get
            {
                return this._customer_source_list;
            }
        }

        /// <summary>
        /// Returns the source text for source_id, or "" for an unknown id.
        /// </summary>
        public string getCustomerSource(int source_id)
        {
            foreach (CustomerSourceInfo info in this._customer_source_list)
            {
                if (info.source_id == source_id)
                {
                    return info.source;
                }
            }
            return "";
        }

        public List<CustomerStatusDefineInfo> all_customer_status_list
        {
            get
            {
                return this._customer_status_list;
            }
        }

        /// <summary>
        /// Status name for status_id, or "" when no definition matches.
        /// </summary>
        public string getCustomerStatusDefine(int status_id)
        {
            foreach (CustomerStatusDefineInfo info in this._customer_status_list)
            {
                if (info.status_id == status_id)
                {
                    return info.status_name;
                }
            }
            return "";
        }

        /// <summary>
        /// Copies the first matching definition, including its parsed R, G and B, into status; when
        /// none matches, status is untouched.
        /// </summary>
        public void getCustomerStatusDefine(int status_id, CustomerStatusDefineInfo status)
        {
            foreach (CustomerStatusDefineInfo info in this._customer_status_list)
            {
                if (info.status_id == status_id)
                {
                    status.status_id = info.status_id;

                    status.sms_template = info.sms_template;
                    status.sms_to_user_id = info.sms_to_user_id;
                    status.status_name = info.status_name;
                    status.background_color = info.background_color;
                    status.R = info.R;
                    status.G = info.G;
                    status.B = info.B;
                    status.disable_modify = info.disable_modify;
                    break;
                }
            }
        }

        // 根据状态名称获取状态Id
        public int getCustomerStatusId(string status_name)
        {          
            // Exact, case-sensitive name match; 0 when no status has this name.
            foreach (CustomerStatusDefineInfo info in this._customer_status_list)
            {
                if (info.status_name.Equals(status_name))
                {
                    return info.status_id;
                }
            }
            return 0;
        }


        #region Privilege Image Source
        // Get privilege Image Source
        public string getResourceName(int privilege_id)
        {
            // Returns the image resource name registered for privilege_id, or "" when the id has
            // no image.
            if (this.privilege_image_source_contain.ContainsKey(privilege_id))
            {
                string group_name = (string)this.privilege_image_source_contain[privilege_id];
                return group_name;
            }
            return "";
        }

        /// <summary>
        /// Several ids share one image name, which is allowed because only the keys must be unique.
        /// </summary>
        private void addAllPrivilegeImageSource()
        {
            privilege_image_source_contain.Add(366, "48_customer_kind");
            privilege_image_source_contain.Add(367, "48_new_customer");
            privilege_image_source_contain.Add(368, "48_customer_classification");
            privilege_image_source_contain.Add(369, "48_sale_chart");
            privilege_image_source_contain.Add(370, "48_statistics");
            privilege_image_source_contain.Add(371, "48_product_sale_2");
            privilege_image_source_contain.Add(372, "48_product_chart");
            privilege_image_source_contain.Add(373, "48_detail");

            privilege_image_source_contain.Add(132, "48_auth_chart");

            privilege_image_source_contain.Add(60, "48_history");

            privilege_image_source_contain.Add(302, "48_sms_recv");

            privilege_image_source_contain.Add(56, "48_message");
            privilege_image_source_contain.Add(301, "48_sms_send");
            privilege_image_source_contain.Add(53, "48_journal");

            privilege_image_source_contain.Add(1146, "effect_48");
            privilege_image_source_contain.Add(77, "48_customer");
            privilege_image_source_contain.Add(89, "48_customer2");
            privilege_image_source_contain.Add(92, "48_customer3");

            privilege_image_source_contain.Add(102, "48_preferences");

            privilege_image_source_contain.Add(104, "48_customer_statistics");
            privilege_image_source_contain.Add(105, "48_calllist");
            privilege_image_source_contain.Add(110, "48_service");


            privilege_image_source_contain.Add(113, "48_services");
            privilege_image_source_contain.Add(255, "48_user_add");

            privilege_image_source_contain.Add(512, "48_share_out");
            privilege_image_source_contain.Add(513, "48_share_in");

            privilege_image_source_contain.Add(781, "48_customer_help");
            privilege_image_source_contain.Add(782, "48_customer_help2");


            privilege_image_source_contain.Add(1122, "search_48");

            privilege_image_source_contain.Add(362, "48_collection_01");
            privilege_image_source_contain.Add(363, "48_payment_01");
            privilege_image_source_contain.Add(364, "48_payment3");
            privilege_image_source_contain.Add(365, "48_payment04");

            privilege_image_source_contain.Add(175, "48_shopping");
            privilege_image_source_contain.Add(174, "48_supplier");
            privilege_image_source_contain.Add(176, "48_contact");
            privilege_image_source_contain.Add(359, "48_document");
            privilege_image_source_contain.Add(360, "48_speech");

            privilege_image_source_contain.Add(1133, "telephone_48");
            privilege_image_source_contain.Add(155, "48_documents");
            privilege_image_source_contain.Add(157, "48_report3");
            privilege_image_source_contain.Add(156, "48_order2");

            privilege_image_source_contain.Add(144, "48_product");
            privilege_image_source_contain.Add(256, "48_configuration");
            privilege_image_source_contain.Add(142, "48_folder2");
            privilege_image_source_contain.Add(133, "48_report");
            privilege_image_source_contain.Add(134, "48_report2");
            privilege_image_source_contain.Add(796, "48_card2");
            privilege_image_source_contain.Add(797, "48_card3");

            privilege_image_source_contain.Add(177, "48_storage2");
            privilege_image_source_contain.Add(178, "48_warehouse");
            privilege_image_source_contain.Add(179, "48_stock_out");
            privilege_image_source_contain.Add(180, "48_check");
            privilege_image_source_contain.Add(181, "48_move");
            privilege_image_source_contain.Add(182, "48_product_storage");

            privilege_image_source_contain.Add(184, "48_return");
            privilege_image_source_contain.Add(185, "48_trash");

            privilege_image_source_contain.Add(8, "48_title");
            privilege_image_source_contain.Add(13, "48_users");
            privilege_image_source_contain.Add(18, "48_ip");
            privilege_image_source_contain.Add(23, "48_order");
            privilege_image_source_contain.Add(28, "48_status");
            privilege_image_source_contain.Add(33, "48_set");

            privilege_image_source_contain.Add(38, "48_privilege");
            privilege_image_source_contain.Add(48, "48_mode_transport");
            privilege_image_source_contain.Add(993, "48_record");

            privilege_image_source_contain.Add(517, "48_folder_status");

            privilege_image_source_contain.Add(64, "48_province");
            privilege_image_source_contain.Add(69, "48_city2");

            privilege_image_source_contain.Add(74, "48_database");

            privilege_image_source_contain.Add(289, "48_mode_payment");

            privilege_image_source_contain.Add(375, "48_industry");
            privilege_image_source_contain.Add(376, "48_supplier");
            privilege_image_source_contain.Add(377, "48_customer_source");


            privilege_image_source_contain.Add(583, "48_telephone3");

            privilege_image_source_contain.Add(691, "48_network");

            privilege_image_source_contain.Add(766, "48_mode_transport");

            privilege_image_source_contain.Add(1136, "blacklist_48");

            privilege_image_source_contain.Add(1151, "status_48");

            privilege_image_source_contain.Add(795, "48_card1");

            privilege_image_source_contain.Add(976, "48_money2");
            privilege_image_source_contain.Add(977, "48_money1");
            privilege_image_source_contain.Add(979, "48_calculator");
            privilege_image_source_contain.Add(981, "48_safe3");
            privilege_image_source_contain.Add(119, "48_message");
            privilege_image_source_contain.Add(118, "48_notice");
            privilege_image_source_contain.Add(272, "48_sms_send");
            privilege_image_source_contain.Add(271, "48_sms_recv");

            privilege_image_source_contain.Add(126, "48_news2");
            privilege_image_source_contain.Add(234, "48_reset_password");
            privilege_image_source_contain.Add(634, "48_profile2");
            privilege_image_source_contain.Add(345, "48_hangup");
            privilege_image_source_contain.Add(501, "48_call02");
            privilege_image_source_contain.Add(237, "48_calllist");
            privilege_image_source_contain.Add(353, "48_contacts");
            privilege_image_source_contain.Add(239, "48_notepad");
            privilege_image_source_contain.Add(240, "48_clock");
            privilege_image_source_contain.Add(236, "48_log");
            #endregion
        }

        #endregion

        #region 状态的颜色值

        //获取RGB颜色资料
        private void getOrderStatusRGBColor(OrderStatusInfo info)
        {
            // R, G and B are zeroed first, so any early return below leaves black.
            info.R = 0;
            info.G = 0;
            info.B = 0;
            if (Tools.isNull(info.background_color)) return;
            // Expects exactly three comma-separated parts; a null, empty or differently split
            // value leaves black.
            string[] strTemp = info.background_color.Split(new char[] { ',' });
            if (strTemp == null || strTemp.Length != 3) return;
            try
            {
                info.R = Convert.ToInt32(strTemp[0]);
            }
            catch (Exception)
            { }
            // Each channel that fails to parse keeps its 0, and one outside 0 to 255 is reset to
            // 0, independently of the other two.
            if (info.R < 0 || info.R > 255) info.R = 0;
            try
            {
                info.G = Convert.ToInt32(strTemp[1]);
            }
            catch (Exception)
            { }
            if (info.G < 0 || info.G > 255) info.G = 0;
            try
            {
                info.B = Convert.ToInt32(strTemp[2]);
            }
            catch (Exception)
            { }
            if (info.B < 0 || info.B > 255) info.B = 0;
        }

        /// <summary>
        /// Stops at the first cached filter word found in content, appends only that word to sb (sb
        /// is not cleared) and returns true. String.IndexOf(string) compares culture-sensitively,
        /// and an empty filter word matches any content.
        /// </summary>
        public bool has_filter_word(string content, StringBuilder sb)
        {
            bool is_filter = false;

            foreach (SmsFilterWordInfo info in this._filter_word_list)
            {
                if (content.IndexOf(info.word) != -1)
                {
                    sb.Append(info.word);
                    is_filter = true;
                    break;
                }
            }

            return is_filter;
        }

        /// <summary>
        /// 获取RGB颜色资料
        /// </summary>
        /// <param name="info"></param>
        private void getCustomerPropertyRGBColor(CustomerPropertyInfo info)
        {
            // Zeroed first; the returns and failed conversions below all fall back to these zeros,
            // which getCustomerPropertysColor then draws as black.
            info.R = 0;
            info.G = 0;
            info.B = 0;
            if (Tools.isNull(info.background_color)) return;

            // Example: "255, 128, 0" gives 255, 128, 0, because Convert.ToInt32 accepts
            // surrounding spaces. "255,128" has two parts and stays black.
            string[] strTemp = info.background_color.Split(new char[] { ',' });
            if (strTemp == null || strTemp.Length != 3) return;

            try
            {
                // A failed conversion is swallowed, so the channel keeps the 0 set above; the
                // range check then clamps any other bad value. Example: "300,40,abc" ends as R 0,
                // G 40, B 0.
                info.R = Convert.ToInt32(strTemp[0]);
            }
            catch (Exception)
            { }
            if (info.R < 0 || info.R > 255) info.R = 0;

            try
            {
                info.G = Convert.ToInt32(strTemp[1]);
            }
            catch (Exception)
            { }
            if (info.G < 0 || info.G > 255) info.G = 0;
            try
            {
                info.B = Convert.ToInt32(strTemp[2]);
            }
            catch (Exception)
            { }
            if (info.B < 0 || info.B > 255) info.B = 0;
        }

        /// <summary>
        /// A property that is missing, or whose color failed to parse, gives black. Color.FromArgb
        /// throws outside 0 to 255, but the constructor has already clamped every cached property's
        /// channels.
        /// </summary>
        public System.Drawing.Color getCustomerPropertysColor(int property_id)
        {
            foreach (CustomerPropertyInfo info in this._pro_list)
            {
                if (info.property_id == property_id)
                {
                    return System.Drawing.Color.FromArgb(info.R, info.G, info.B);
                }
            }
            return System.Drawing.Color.FromArgb(0, 0, 0);
        }

        /// <summary>
        /// True only when the matching property has show_tel_encrypt equal to 1; an unknown
        /// property gives false.
        /// </summary>
        public bool showTelEncrypt(int property_id)
        {
            foreach (CustomerPropertyInfo info in this._pro_list)
            {
                if (info.property_id == property_id)
                {
                    return info.show_tel_encrypt == 1 ? true : false;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取RGB颜色资料
        /// </summary>
        /// <param name="info"></param>
        private void getOrderTransRGBColor(OrderTransStatusInfo info)
        {
            // Same parsing as for properties, but it reads the color field rather than
            // background_color.
            info.R = 0;
            info.G = 0;
            info.B = 0;
            if (Tools.isNull(info.color)) return;

            // Needs exactly three comma-separated parts; anything else leaves R, G and B at 0.
            string[] strTemp = info.color.Split(new char[] { ',' });
            if (strTemp == null || strTemp.Length != 3) return;

            try
            {
                info.R = Convert.ToInt32(strTemp[0]);
            }
            catch (Exception)
            { }
            if (info.R < 0 || info.R > 255) info.R = 0;

            try
            {
                info.G = Convert.ToInt32(strTemp[1]);
            }
            catch (Exception)
            { }
            if (info.G < 0 || info.G > 255) info.G = 0;
            try
            {
                info.B = Convert.ToInt32(strTemp[2]);
            }
            catch (Exception)
            { }
            if (info.B < 0 || info.B > 255) info.B = 0;
        }

        /// <summary>
        /// 获取RGB颜色资料
        /// </summary>
        /// <param name="info"></param>
        private void getCustomerStatusRGBColor(CustomerStatusDefineInfo info)
        {
            // Called for each status in the constructor, so getCustomerStatusColor can build a
            // Color without parsing.
            info.R = 0;
            info.G = 0;
            info.B = 0;
            if (Tools.isNull(info.background_color)) return;

            string[] strTemp = info.background_color.Split(new char[] { ',' });
            // As with properties, exactly three parts are required and each channel falls back to
            // 0 on its own.
            if (strTemp == null || strTemp.Length != 3) return;

            try
            {
                info.R = Convert.ToInt32(strTemp[0]);
            }
            catch (Exception)
            { }
            if (info.R < 0 || info.R > 255) info.R = 0;

            try
            {
                info.G = Convert.ToInt32(strTemp[1]);
            }
            catch (Exception)
            { }
            if (info.G < 0 || info.G > 255) info.G = 0;
            try
            {
                info.B = Convert.ToInt32(strTemp[2]);
            }
            catch (Exception)
            { }
            if (info.B < 0 || info.B > 255) info.B = 0;
        }


        /// <summary>
        /// An unknown status_id, or a status whose color did not parse, gives black.
        /// </summary>
        public System.Drawing.Color getCustomerStatusColor(int status_id)
        {
            foreach (CustomerStatusDefineInfo info in this._customer_status_list)
            {
                if (info.status_id == status_id)
                {
                    return System.Drawing.Color.FromArgb(info.R, info.G, info.B);
                }
            }
            return System.Drawing.Color.FromArgb(0, 0, 0);
        }

        #endregion

        #region 电话类型

        //电话类型
        public List<CustomerChildPropertyInfo> all_child_property_list
        {
            get
            {
                return this._child_property_list;
            }
        }

        /// <summary>
        /// Looks up by child_id, despite the parameter name; returns "" when none matches.
        /// </summary>
        public string getChildPropertyName(int tel_id)
        {
            foreach (CustomerChildPropertyInfo info in this._child_property_list)
            {
                if (info.child_id == tel_id)
                {
                    return info.name;
                }
            }
            return "";
        }

        /// <summary>
        /// Exact, case-sensitive name match; 0 when no child property has this name.
        /// </summary>
        public int getChildPropertyId(string property_name)
        {
            foreach (CustomerChildPropertyInfo info in this._child_property_list)
            {
                if (info.name.Equals(property_name))
                {
                    return info.child_id;
                }
            }
            return 0;
        }

        /// <summary>
        /// Appends, without clearing list, each child property whose main_property_id matches.
        /// </summary>
        public void getChildPropertyList(int main_property_id, List<CustomerChildPropertyInfo> list)
        {
            foreach (CustomerChildPropertyInfo info in this._child_property_list)
            {
                if (info.main_property_id == main_property_id)
                {
                    list.Add(info);
                }
            }
        }

        /// <summary>
        /// Copies the first child property with this id into info; when none matches, info is
        /// untouched.
        /// </summary>
        private void getChildPropertyInfo(int child_id, CustomerChildPropertyInfo info)
        {
            foreach (CustomerChildPropertyInfo info_tmp in this._child_property_list)
            {
                if (info_tmp.child_id == child_id)
                {
                    info.child_id = info_tmp.child_id;
                    info.main_property = info_tmp.main_property;
                    info.main_property_id = info_tmp.main_property_id;
                    info.name = info_tmp.name;
                    break;
                }
            }
        }

        public List<CustomerChildSourceInfo> child_source_list
        {
            get
            {
                return this._child_source_list;
            }
        }

        /// <summary>
        /// Source name of the child source with this child_id, or "" when none matches.
        /// </summary>
        public string getChildSourceName(int child_source_id)
        {
            foreach (CustomerChildSourceInfo info in this._child_source_list)
            {
                if (info.child_id == child_source_id)
                {
                    return info.source_name;
                }
            }
            return "";
        }

        /// <summary>
        /// Exact, case-sensitive name match; 0 when none matches.
        /// </summary>
        public int getChildSourceId(string child_source_name)
        {
            foreach (CustomerChildSourceInfo info in this._child_source_list)
            {
                if (info.source_name.Equals(child_source_name))
                {
                    return info.child_id;
                }
            }
            return 0;
        }

        /// <summary>
        /// Appends, without clearing list, each child source whose source_id equals main_source_id.
        /// </summary>
        public void getChildSourceList(int main_source_id, List<CustomerChildSourceInfo> list)
        {
            foreach (CustomerChildSourceInfo info in this._child_source_list)
            {
                if (info.source_id == main_source_id)
                {
                    list.Add(info);
                }
            }
        }

        /// <summary>
        /// Copies the first child source with this child_id into info; when none matches, info is
        /// untouched.
        /// </summary>
        private void getChildSourceInfo(int child_id, CustomerChildSourceInfo info)
        {
            foreach (CustomerChildSourceInfo info_tmp in this._child_source_list)
            {
                if (info_tmp.child_id == child_id)
                {
                    info.child_id = info_tmp.child_id;
                    info.source_id = info_tmp.source_id;
                    info.ad_code = info_tmp.ad_code;
                    info.ad_money = info_tmp.ad_money;
                    info.customer_source = info_tmp.customer_source;
                    info.notes = info_tmp.notes;
                    info.source_name = info_tmp.source_name;
                    break;
                }
            }
        }



        #endregion

        #region 第三方支付平台

        public List<FinancePlatformInfo> platform_list
        {
            get
            {
                return this._platform_list;
            }
        }

        /// <summary>
        /// Platform name for platform_id, or "" when none matches.
        /// </summary>
        public string getPlatFormName(int platform_id)
        {
            foreach (FinancePlatformInfo info in this._platform_list)
            {
                if (info.platform_id == platform_id)
                {
                    return info.platform_name;
                }
            }
            return "";
        }

        /// <summary>
        /// Exact, case-sensitive name match; 0 when no platform has this name.
        /// </summary>
        public int getPlatFormId(string platform_name)
        {
            foreach (FinancePlatformInfo info in this._platform_list)
            {
                if (info.platform_name.Equals(platform_name))
                {
                    return info.platform_id;
                }
            }
            return 0;
        }

        #endregion

        #region 员工上班后开启的手机
        /// <summary>
        /// Mobiles of the user who was current when the cache was built; a later change of
        /// RunContext user does not refresh it.
        /// </summary>
        public List<UserMobileInfo> my_android_mobile_list
        {
            get
            {
                return this._my_android_mobile_list;
            }
        }
        #endregion

        #region 员工自己的微信列表
        /// <summary>
        /// Filled at construction from _user_weixin_list for the user current at that time.
        /// </summary>
        public List<UserWeixinInfo> my_weixin_list
        {
            get
            {
                return this._my_weixin_list;
            }
        }


        #endregion

        #region 客户级别
        public List<UserLevelInfo> user_level_list
        {
            get
            {
                return this._user_level_list;
            }
        }

        /// <summary>
        /// Copies the first level with this id into level; when none matches, level is untouched.
        /// </summary>
        public void getUserLevelInfo(int level_id, UserLevelInfo level)
        {
            foreach (UserLevelInfo info in this._user_level_list)
            {
                if (info.level_id == level_id)
                {
                    level.level_id = info.level_id;
                    level.level_name = info.level_name;
                    level.alloc_scale = info.alloc_scale;
                    level.disable_alloc_customer = info.disable_alloc_customer;
                    level.how_many_days_promote = info.how_many_days_promote;
                    level.promote_to_level = info.promote_to_level;
                    break;
                }
            }
        }

        /// <summary>
        /// Level name for level_id, or "" when none matches.
        /// </summary>
        public string getLevelName(int level_id)
        {
            foreach (UserLevelInfo info in this._user_level_list)
            {
                if (info.level_id == level_id)
                {
                    return info.level_name;
                }
            }

            return "";
        }
        #endregion

        #region 微信
        /// <summary>
        /// Exact, case-sensitive uin match; "" when no account has this uin.
        /// </summary>
        public string getWeixinNickName(string uin)
        {
            foreach (UserWeixinInfo info in this._user_weixin_list)
            {
                if (info.uin.Equals(uin))
                {
                    return info.nick_name;
                }
            }
            return "";
        }

        /// <summary>
        /// Returns the weixin_number of the account with this uin, or "".
        /// </summary>
        public string getWeixinNumber(string uin)
        {
            foreach (UserWeixinInfo info in this._user_weixin_list)
            {
                if (info.uin.Equals(uin))
                {
                    return info.weixin_number;
                }
            }
            return "";
        }

        /// <summary>
        /// Copies the first account with this uin into weixin and returns; when none matches,
        /// weixin is untouched.
        /// </summary>
        public void getUserWeixin(string uin, UserWeixinInfo weixin)
        {
            foreach (UserWeixinInfo info in this._user_weixin_list)
            {
                if (info.uin.Equals(uin))
                {
                    weixin.weixin_id = info.weixin_id;
                    weixin.nick_name = info.nick_name;
                    weixin.group_id = info.group_id;
                    weixin.user_id = info.user_id;
                    weixin.user_name = info.user_name;
                    weixin.nick_name = info.nick_name;
                    weixin.weixin_number = info.weixin_number;
                    weixin.uin = info.uin;
                    weixin.login_user = info.login_user;

                    return;
                }
            }
        }

        /// <summary>
        /// Returns the cached object itself, not a copy, so changes made by the caller show up in
        /// every later lookup; null when no uin matches.
        /// </summary>
        public UserWeixinInfo getUserWeixin(string uin)
        {
            foreach (UserWeixinInfo info in this._user_weixin_list)
            {
                if (info.uin.Equals(uin))
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// Appends, without clearing lst, every account whose user_id matches; the constructor uses
        /// this to build my_weixin_list.
        /// </summary>
        public void getUserWeixinList(int user_id, List<UserWeixinInfo> lst)
        {
            foreach (UserWeixinInfo info in this._user_weixin_list)
            {
                if (info.user_id == user_id)
                {
                    lst.Add(info);
                }
            }
        }

        /// <summary>
        /// Case-insensitive nick-name match that skips accounts with an empty or null nick name; a
        /// null or empty argument returns "" at once.
        /// </summary>
        public string getUserWeixinUinByWeixinNickName(string strNickName)
        {
            if (strNickName == null || strNickName.Length == 0) return "";
            strNickName = strNickName.ToLower();
            foreach (UserWeixinInfo info in this._user_weixin_list)
            {
                if (info.nick_name != null && info.nick_name.Length != 0 && info.nick_name.ToLower().Equals(strNickName))
                {
                    return info.uin;
                }
            }
            return "";
        }
        #endregion

        /// <summary>
        /// Empty until initGroupList has run. Afterwards it holds the RunContext group first,
        /// followed by indented copies of its descendants.
        /// </summary>
        public List<UserGroupInfo> my_group_list
        {
            get
            {
                return tmp_group_list;
            }
        }

        /// <summary>
        /// Builds group_map and tmp_group_list from the current RunContext group. It clears both
        /// first, so it can be called again after that group changes, but it always draws on
        /// _valid_group_list as loaded.
        /// </summary>
        public void initGroupList()
        {
            int root_group = RunContext.getInstance().group.group_id;
            // A context group id of 0 is searched as parent_id -1, so the top-level entries are
            // then the valid groups whose parent_id is -1.
            if (root_group == 0)
            {
                root_group = -1;
            }

            this.group_map.Clear();
            this.tmp_group_list.Clear();

            List<UserGroupInfo> first_list = new List<UserGroupInfo>();
            // first_list holds every descendant, because getChildGroupList2 recurses. Each one is
            // filed under its parent, so add_combobox_item indents each level and
            // getAllChildGroupList reaches the subgroups of any of them.
            this.getChildGroupList2(root_group, first_list);
            foreach (UserGroupInfo info in first_list)
            {
                if (!this.group_map.ContainsKey(info.parent_id))
                {
                    this.group_map.Add(info.parent_id, new List<UserGroupInfo>());
                }
                ((List<UserGroupInfo>)this.group_map[info.parent_id]).Add(info);
            }

            // Top-level children start at level 1, so they already get one space and the ∟ mark.
            int i = 1;
            // When the root has no valid children, tmp_group_list ends up holding only the context
            // group.
            if (this.group_map != null &&
                this.group_map.Count > 0 &&
                this.group_map.ContainsKey(root_group))
            {
                List<UserGroupInfo> tmp_list = (List<UserGroupInfo>)this.group_map[root_group];
                foreach (UserGroupInfo info in tmp_list)
                {
                    add_combobox_item(info, i);
                }
            }
            // Inserted last at index 0, so the context group heads the list; this is RunContext's
            // own object, not a copy, and it has no indent prefix.
            tmp_group_list.Insert(0, RunContext.getInstance().group);
        }

        /// <summary>
        /// Adds one display copy of info to tmp_group_list, then recurses into its children from
        /// group_map at level_id + 1, which yields depth-first order.
        /// </summary>
        private void add_combobox_item(UserGroupInfo info, int level_id)
        {
            string s = "";
            int i;
            // Example: level 1 gives " ∟Sales" and level 2 gives "  ∟East"; level 0 would get no
            // prefix, but initGroupList never passes 0.
            if (level_id != 0)
            {
                for (i = 0; i < level_id; i++)
                {
                    s += " ";
                }
                s += "∟";
            }

            // The display copy carries only the fields set here; other fields, such as is_stop,
            // keep the defaults of a new UserGroupInfo.
            UserGroupInfo group_info = new UserGroupInfo();
            group_info.group_id = info.group_id;
            group_info.is_stat_score = info.is_stat_score;
            group_info.only_first_deal = info.only_first_deal;
            group_info.order_kind_id = info.order_kind_id;
            group_info.order_kind_name = info.order_kind_name;
            group_info.parent_id = info.parent_id;

            group_info.group_name = s + info.group_name;
            this.tmp_group_list.Add(group_info);

            // A group with no entry in group_map has no children and ends this branch.
            if (!this.group_map.ContainsKey(info.group_id))
            {
                return;
            }

            List<UserGroupInfo> tmp_list = (List<UserGroupInfo>)this.group_map[info.group_id];
            foreach (UserGroupInfo info_t in tmp_list)
            {
                add_combobox_item(info_t, level_id + 1);
            }
        }

        /// <summary>
        /// Appends, depth-first, every descendant id recorded in group_map. It therefore sees only
        /// groups under the last initGroupList root, and it returns nothing before initGroupList
        /// runs.
        /// </summary>
        public void getAllChildGroupList(int group_id, List<int> list)
        {
            if (!this.group_map.ContainsKey(group_id))
            {
                return;
            }
            List<UserGroupInfo> tmp_list = (List<UserGroupInfo>)this.group_map[group_id];
            foreach (UserGroupInfo info in tmp_list)
            {
                list.Add(info.group_id);
                getAllChildGroupList(info.group_id, list);
            }
        }

        /// <summary>
        /// Collects the group and all descendants known to group_map, then appends the valid users
        /// of those groups. group_id 0 means the RunContext group.
        /// </summary>
        public void getAllUserList(int group_id, List<UserInfoInfo> user_list)
        {
            if (group_id == 0)
            {
                group_id = RunContext.getInstance().group.group_id;
            }

            List<int> tmp_list = new List<int>();
            getAllChildGroupList(group_id, tmp_list);
            // The group itself is added after its descendants, because getAllChildGroupList
            // returns children only.
            tmp_list.Add(group_id);

            getUserListByGroup(tmp_list, user_list);
        }


        #region  角色 组别 客户级别
        /// <summary>
        /// Searches all users; -1 when the id is unknown.
        /// </summary>
        public int getRoleIdByUserId(int user_id)
        {
            int role_id = -1;
            foreach (UserInfoInfo info in this._all_user_list)
            {
                if (info.user_id == user_id)
                {
                    return info.role_id;
                }
            }
            return role_id;
        }


        /// <summary>
        /// Fills the caller's map, without clearing it, with parent_id mapped to the list of child
        /// groups, taken from all groups including stopped ones. The current user's group_id_limit
        /// decides whether every group is included or only the permitted subtree.
        /// </summary>
        public void getGroupList(Hashtable map, List<int> all_call_select_group_id_list)
        {
            List<UserGroupInfo> all_tmp_list = this._all_group_list;
            if (Tools.isNull(RunContext.getInstance().user.group_id_limit))
            {
                foreach (UserGroupInfo info in all_tmp_list)
                {
                    if (map.ContainsKey(info.parent_id))
                    {
                        List<UserGroupInfo> tmp_lst = (List<UserGroupInfo>)map[info.parent_id];
                        tmp_lst.Add(info);
                        map.Remove(info.parent_id);
                        map.Add(info.parent_id, tmp_lst);
                    }
                    else
                    {
                        List<UserGroupInfo> tmp_lst = new List<UserGroupInfo>();
                        tmp_lst.Add(info);
                        map.Add(info.parent_id, tmp_lst);
                    }
                }
            }
            else
            {
                // group_id_limit is a comma-separated id list. Parts that fail to parse, or parse
                // to zero or less, are dropped, so "5,x,-2" gives [5].
                List<int> my_group_ids = new List<int>();
                string[] sz_ids = RunContext.getInstance().user.group_id_limit.Split(',');
                if (sz_ids != null)
                {
                    for (int i = 0; i < sz_ids.Length; i++)
                    {
                        try
                        {
                            int gid = Convert.ToInt32(sz_ids[i]);
                            if (gid <= 0)
                            {
                                continue;
                            }
                            my_group_ids.Add(gid);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                foreach (UserGroupInfo info in all_tmp_list)
                {
                    // Example with limit [5]: group 7 under 5 passes g_exist through its parent
                    // and is kept under key 5. Group 5 is listed, so it is kept. Its parent 1
                    // (parent_id 0) is neither listed nor below a listed group, so it is left out.
                    if (g_exist(my_group_ids, info.group_id))
                    {
                        // A subgroup of a listed group is kept too, under its parent.
                        if (info.parent_id <= 0 ||
                            my_group_ids.Contains(info.group_id) ||
                            g_exist(my_group_ids, info.parent_id))
                        {
                            // Only this limited branch fills all_call_select_group_id_list; with
                            // no limit it stays as the caller passed it.
                            all_call_select_group_id_list.Add(info.group_id);
                            if (map.ContainsKey(info.parent_id))
                            {
                                List<UserGroupInfo> tmp_lst = (List<UserGroupInfo>)map[info.parent_id];
                                tmp_lst.Add(info);
                                map.Remove(info.parent_id);
                                map.Add(info.parent_id, tmp_lst);
                            }
                            else
                            {
                                List<UserGroupInfo> tmp_lst = new List<UserGroupInfo>();
                                tmp_lst.Add(info);
                                map.Add(info.parent_id, tmp_lst);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// True when gid itself, or one of its first three ancestors found through getGroupInfo, is
        /// in g_list. Example: with g_list [1] and each group's parent being the next lower number,
        /// g_exist(4) reaches 1 and is true, while g_exist(5) checks only 4, 3 and 2 and is false.
        /// </summary>
        public bool g_exist(List<int> g_list, int gid)
        {
            // Group id 0 never matches, even if 0 is in g_list.
            if (gid == 0)
            {
                return false;
            }
            if (Tools.exist(g_list, gid))
            {
                return true;
            }
            UserGroupInfo g = new UserGroupInfo();
            this.getGroupInfo(gid, g);
            // A parent_id of zero or less ends the climb with false. A group missing from
            // all_group_list leaves g as constructed, so its parent_id is whatever a new
            // UserGroupInfo holds.
            if (g.parent_id > 0)
            {
                if (Tools.exist(g_list, g.parent_id))
                {
                    return true;
                }
                UserGroupInfo g2 = new UserGroupInfo();
                this.getGroupInfo(g.parent_id, g2);
                if (g2.parent_id > 0)
                {
                    if (Tools.exist(g_list, g2.parent_id))
                    {
                        return true;
                    }
                    UserGroupInfo g3 = new UserGroupInfo();
                    this.getGroupInfo(g2.parent_id, g3);
                    if (g3.parent_id > 0)
                    {
                        if (Tools.exist(g_list, g3.parent_id))
                        {
                            return true;
                        }
                        return false;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 加盟版本


        /// <summary>
        /// Holds only what JoinVersionDB.searchEffective returned at load time.
        /// </summary>
        public List<JoinVersionInfo> join_version_list
        {
            get { return _join_version_list; }
        }

        /// <summary>
        /// Ids of zero or less return "" without scanning.
        /// </summary>
        public string getJoinVersionName(int id)
        {
            if (id <= 0)
            {
                return "";
            }
            foreach (JoinVersionInfo info in this._join_version_list)
            {
                if (info.id == id)
                {
                    return info.name;
                }
            }
            return "";
        }

        /// <summary>
        /// A null or empty name, or no match, gives -1; names compare exactly and case-sensitively.
        /// </summary>
        public int getJoinVersionId(string name)
        {
            if (name == null || name == "")
            {
                return -1;
            }
            foreach (JoinVersionInfo info in this._join_version_list)
            {
                if (info.name.Equals(name))
                {
                    return info.id;
                }
            }
            return -1;
        }
        #endregion

        #region 仓库

        public List<StockInfo> stock_list
        {
            get { return _stock_list; }
        }

        /// <summary>
        /// Returns the cached StockInfo itself, not a copy, or null when no id matches.
        /// </summary>
        public StockInfo getStockById(int id)
        {
            for (int i = 0; i < stock_list.Count; i++)
            {
                if (_stock_list[i].id == id)
                {
                    return _stock_list[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Matches stock_id with ordinal string equality; a null argument matches only a stock
        /// whose stock_id is null.
        /// </summary>
        public StockInfo getStockBystockId(string stockId)
        {
            for (int i = 0; i < stock_list.Count; i++)
            {
                if (_stock_list[i].stock_id == stockId)
                {
                    return _stock_list[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Exact, case-sensitive stock_name match; returns the cached object or null.
        /// </summary>
        public StockInfo getStockByName(string name)
        {
            for (int i = 0; i < stock_list.Count; i++)
            {
                if (_stock_list[i].stock_name == name)
                {
                    return _stock_list[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Stock name for id, or "" when none matches.
        /// </summary>
        public string getStockNameById(int id)
        {
            string name = "";
            foreach (StockInfo info in _stock_list)
            {
                if (info.id == id)
                {
                    name = info.stock_name;
                    break;
                }
            }
            return name;
        }

        /// <summary>
        /// Copies the first stock with this id into info; when none matches, info is untouched.
        /// </summary>
        private void getStockInfo(int id, StockInfo info)
        {
            foreach (StockInfo info_tmp in _stock_list)
            {
                if (info_tmp.id == id)
                {
                    info.id = info_tmp.id;
                    info.create_time = info_tmp.create_time;
                    info.enabled = info_tmp.enabled;
                    info.enabled_name = info_tmp.enabled_name;
                    info.note = info_tmp.note;
                    info.stock_id = info_tmp.stock_id;
                    info.stock_name = info_tmp.stock_name;
                    break;
                }
            }
        }

        /// <summary>
        /// The setter replaces the whole cached list; getVipName reads whatever list was set last.
        /// </summary>
        public List<CustomerVipInfo> customer_vip_list
        {
            get { return _customer_vip_list; }
            set { _customer_vip_list = value; }
        }

        /// <summary>
        /// VIP name for vipId, or "" when none matches.
        /// </summary>
        public string getVipName(int vipId)
        {
            string name = "";
            foreach (CustomerVipInfo info in _customer_vip_list)
            {
                if (info.id == vipId)
                {
                    name = info.vip_name;
                    break;
                }
            }
            return name;
        }

        /// <summary>
        /// Names come out in _stock_list order, not id_list order, and each stock appears once
        /// however often its id repeats. Example: ids [3, 1, 3] over stocks 1 "A" and 3 "C" give
        /// "A,C"; no match gives "".
        /// </summary>
        public string getStockName(List<int> id_list)
        {
            string name = "";
            foreach (StockInfo info in _stock_list)
            {
                if (id_list.Contains(info.id))
                {
                    if (name.Equals(""))
                    {
                        name += info.stock_name;
                    }
                    else
                    {
                        name = name + "," + info.stock_name;
                    }
                }
            }
            return name;
        }

        /// <summary>
        /// Parses each non-blank entry as a stock id and skips entries that fail, so ["2", " ",
        /// "x", "5"] becomes ids [2, 5]. A null or empty array, or no parseable id, gives "".
        /// </summary>
        public string getStockName(string[] strLst)
        {
            if (strLst == null || strLst.Length == 0) return "";
            List<int> stock_id_lst = new List<int>();
            for (int i = 0; i < strLst.Length; i++)
            {
                if (!strLst[i].Trim().Equals(""))
                {
                    try
                    {
                        int stockId = Convert.ToInt32(strLst[i]);
                        stock_id_lst.Add(stockId);
                    }
                    catch (Exception)
                    {

                    }
                }
            }

            if (stock_id_lst == null || stock_id_lst.Count == 0) return "";

            return getStockName(stock_id_lst);
        }
        #endregion

        #region 微信
        /// <summary>
        /// Clears the caller's list and then adds the uin of each account whose nick_name or
        /// weixin_number contains str, as a case-sensitive substring. A null or blank str leaves
        /// the list empty.
        /// </summary>
        public void getUinListByStr(string str, List<string> uin_list)
        {
            if (uin_list == null)
            {
                uin_list = new List<string>();
            }
            else
            {
                uin_list.Clear();
            }
            if (str == null || str.Trim().Equals(""))
            {
                return;
            }
            foreach (UserWeixinInfo info in this._user_weixin_list)
            {
                if (info.nick_name.Contains(str) || info.weixin_number.Contains(str))
                {
                    uin_list.Add(info.uin);
                }
            }
        }

        /// <summary>
        /// Appends, without clearing, the id of each stock whose stock_id or stock_name contains
        /// str as a case-sensitive substring; an empty str matches every stock.
        /// </summary>
        public void getStockLst(string str, List<int> stock_id_list)
        {
            if (stock_id_list == null)
            {
                stock_id_list = new List<int>();
            }
            foreach (StockInfo info in _stock_list)
            {
                if (info.stock_id.Contains(str) || info.stock_name.Contains(str))
                {
                    stock_id_list.Add(info.id);
                }
            }
        }

        /// <summary>
        /// 微信状态
        /// </summary>
        public List<UserWeixinStatusInfo> user_weixin_status_list
        {
            get { return _user_weixin_status_list; }
            set { _user_weixin_status_list = value; }
        }

        /// <summary>
        /// Status name for id, or "" when none matches.
        /// </summary>
        public string getUserWeixinStatusName(int id)
        {
            foreach (UserWeixinStatusInfo info in _user_weixin_status_list)
            {
                if (info.id == id)
                {
                    return info.name;
                }
            }
            return "";
        }

        /// <summary>
        /// Same copy as the uin overload, but keyed by weixin_id; weixin is untouched when nothing
        /// matches.
        /// </summary>
        public void getUserWeixin(int weixin_id, UserWeixinInfo weixin)
        {
            foreach (UserWeixinInfo info in this._user_weixin_list)
            {
                if (info.weixin_id == weixin_id)
                {
                    weixin.weixin_id = info.weixin_id;
                    weixin.nick_name = info.nick_name;
                    weixin.group_id = info.group_id;
                    weixin.user_id = info.user_id;
                    weixin.user_name = info.user_name;
                    weixin.nick_name = info.nick_name;
                    weixin.weixin_number = info.weixin_number;
                    weixin.uin = info.uin;
                    weixin.login_user = info.login_user;
                    return;
                }
            }
        }


        /// <summary>
        /// Nick name for weixin_id, or "" when none matches.
        /// </summary>
        public string getWeixinNickName(int weixin_id)
        {
            foreach (UserWeixinInfo info in this._user_weixin_list)
            {
                if (info.weixin_id == weixin_id)
                {
                    return info.nick_name;
                }
            }
            return "";
        }

        /// <summary>
        /// uin for weixin_id, or "" when none matches.
        /// </summary>
        public string getUinByWeixinId(int weixin_id)
        {
            string uin = "";
            foreach (UserWeixinInfo info in this._user_weixin_list)
            {
                if (info.weixin_id == weixin_id)
                {
                    return info.uin;
                }
            }
            return uin;
        }
        #endregion

        #region 加盟商过滤词

        /// <summary>
        /// The setter replaces the whole list that getStopList filters.
        /// </summary>
        public List<StopWordInfo> stop_word_list
        {
            get { return _stop_word_list; }
            set { _stop_word_list = value; }
        }

        /// <summary>
        /// Appends, without clearing list, the entries whose split_group equals group; the result
        /// is the kind of list hasStopWord expects.
        /// </summary>
        public void getStopList(int group, List<StopWordInfo> list)
        {
            foreach (StopWordInfo info in _stop_word_list)
            {
                if (info.split_group == group)
                {
                    list.Add(info);
                }
            }
        }

        /// <summary>
        /// Each back_word is compiled as a regular expression. An invalid pattern throws
        /// ArgumentException. The first entry whose pattern matches, and that its whitelist does
        /// not clear, is copied into back and ends the scan.
        /// </summary>
        public bool hasStopWord(string keyword, List<StopWordInfo> stop_list, StopWordInfo back)
        {
            // is_back_word is false at the start of each entry, because any entry that leaves it
            // true breaks the loop. An empty stop_list returns false and leaves back untouched.
            bool is_back_word = false;

            foreach (StopWordInfo info in stop_list)
            {
                // A new Regex is built for each entry on every call, with default options, so
                // matching is case-sensitive.
                Regex r = new Regex(info.back_word);
                MatchCollection match = r.Matches(keyword);
                // Without a whitelist, any match is a hit: back is filled from this entry and the
                // scan stops.
                if (match.Count > 0)
                {
                    is_back_word = true;
                }
                if (is_back_word)
                {
                    // A hit is cleared only when every match equals a comma-separated whitelist
                    // word exactly. For example, pattern "ab." on "abc abd" with whitelist "abc"
                    // clears at the first match and is a hit again at the second.
                    if (!Tools.isNull(info.white_word_list))
                    {
                        string[] sarWhite = info.white_word_list.Split(',');
                        for (int i = 0; i < match.Count; i++)
                        {
                            string strTemp = match[i].Value;
                            is_back_word = true;
                            if (sarWhite != null)
                            {
                                for (int j = 0; j < sarWhite.Length; j++)
                                {
                                    if (strTemp.Equals(sarWhite[j]))
                                    {
                                        is_back_word = false;
                                        break;
                                    }
                                }
                            }
                            if (is_back_word)
                            {
                                break;
                            }
                        }
                    }

                    // back gets the matched entry even when the whitelist then clears the result; the
                    // scan then goes on to the later entries.
                    info.clone(back);

                    if (is_back_word)
                    {
                        break;
                    }
                }
            }

            return is_back_word;
        }

        #endregion
    }
}
