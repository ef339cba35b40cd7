/*
 * Data holder for one group chat member: identity fields, names, profile details and an optional
 * icon. The constructor sets the ids to 0 and the strings to empty strings. The Alias, City,
 * Province and Signature setters turn null into an empty string and Sex turns null into "0", so
 * those properties never return null. Other setters store whatever they are given, null included.
 * transToWxUser copies the identity and names onto a WXUser.
 */
using System;
using System.Drawing;

namespace com.solvetec.crm.objs
{
    public class WeixinGroupMembersInfo
    {
        /// <summary>
        /// Defaults that the constructor assigns to the id and string fields.
        /// </summary>
        private static string STRING_DEFAULT = "";
        private static int LONG_DEFAULT = 0;
        private static float FLOAT_DEFAULT = 0.0f;

        public WeixinGroupMembersInfo()
        {
            id = LONG_DEFAULT;
            owner_rcontact_id = LONG_DEFAULT;
            uin = STRING_DEFAULT;
            user_name = STRING_DEFAULT;
            nick_name = STRING_DEFAULT;
            attr_status = STRING_DEFAULT;
            display_name = STRING_DEFAULT;
            headImgUrl = STRING_DEFAULT;
            // Backing fields are assigned directly, so right after construction Sex is an empty
            // string; "0" appears only when null is assigned later.
            _remark_name = STRING_DEFAULT;
            _sex = STRING_DEFAULT;
            _city = STRING_DEFAULT;
            _alias = STRING_DEFAULT;
            _province = STRING_DEFAULT;
        }

        private int _id;
        public int id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        private int _owner_rcontact_id;
        public int owner_rcontact_id
        {
            get
            {
                return _owner_rcontact_id;
            }
            set
            {
                _owner_rcontact_id = value;
            }
        }

        private string _uin;
        /// <summary>
        /// This is the value GroupChatMembers.findByUin compares against.
        /// </summary>
        public string uin
        {
            get { return _uin; }
            set { _uin = value; }
        }

        private string _user_name;
        /// <summary>
        /// Key under which GroupChatMembers.add stores the member; changing it after adding leaves
        /// the dictionary key unchanged.
        /// </summary>
        public string user_name
        {
            get { return _user_name; }
            set { _user_name = value; }
        }

        private string _nick_name;
        /// <summary>
        /// genDefaultGroupNickName uses this in preference to display_name when it is non-empty.
        /// </summary>
        public string nick_name
        {
            get { return _nick_name; }
            set { _nick_name = value; }
        }


        private string _attr_status;
        public string attr_status
        {
            get { return _attr_status; }
            set { _attr_status = value; }
        }


        private string _display_name;
        public string display_name
        {
            get { return _display_name; }
            set { _display_name = value; }
        }

        private string _remark_name;
        public string remark_name
        {
            get { return _remark_name; }
            set { _remark_name = value; }
        }

        /// <summary>
        /// Not set by the constructor, so it stays null until assigned; transToWxUser copies it to
        /// WXUser.Icon.
        /// </summary>
        public Image icon
        {
            get;
            set;
        }

        /// <summary>
        /// Not set by the constructor, so null until assigned.
        /// </summary>
        public byte[] iconData
        {
            get;
            set;
        }

        private string _headImgUrl;
        public string headImgUrl
        {
            get {
                return _headImgUrl;
            }
            set
            {
                _headImgUrl = value;
            }
        }



        private string _alias;
        public string Alias
        {
            get
            {
                return _alias;
            }
            set
            {
                _alias = value;
                if (_alias == null)
                    _alias = "";
            }
        }

        private string _sex;
        public string Sex
        {
            get
            {
                return _sex;
            }
            set
            {
                _sex = value;
                // Null becomes "0", while the other text setters here turn null into an empty
                // string.
                if (_sex == null)
                    _sex = "0";
            }
        }

        private string _city;
        public string City
        {
            get
            {
                return _city;
            }
            set
            {
                _city = value;
                if (_city == null)
                    _city = "";
            }
        }

        private string _province;
        public string Province
        {
            get
            {
                return _province;
            }
            set
            {
                _province = value;
                if (_province == null)
                    _province = "";
            }
        }


        /// <summary>
        /// Initialised at declaration, so it is an empty string even though the constructor does
        /// not touch it.
        /// </summary>
        private string _signature = "";
        public string Signature
        {
            get
            {
                return _signature;
            }
            set
            {
                _signature = value;
                if (_signature == null)
                    _signature = "";
            }
        }

        /// <summary>
        /// Returns 0 after copying user name, nick name, remark name and icon into the given user,
        /// or -1 if any assignment throws, e.g. when user is null. Fields assigned before the
        /// exception stay set, and display_name is never copied.
        /// </summary>
        public int transToWxUser(WXUser user)
        {
            int ret = -1;
            try
            {
                user.UserName = this._user_name;
                user.NickName = this._nick_name;
                user.RemarkName = this._remark_name;
                user.Icon = this.icon;
                ret = 0;
            }
            catch (Exception)
            {
            }
            return ret;
        }

        /// <summary>
        /// Not set by the constructor, so null until assigned.
        /// </summary>
        public string headerImageFileName { get; set; }
    }
}
