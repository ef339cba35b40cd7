/*
 * Friend-verification message. On top of the image fields it copies the RecommendInfo object from
 * the JSON into Ver_ properties, records whether an alias is present, and scans Content for the
 * big and small head-image URLs. getUser builds a WXUser from the Ver_ values. The lowercase
 * properties are plain storage for callers; the JSON constructor fills only bigheadimgurl and
 * smallheadimgurl, through set. clean is overridden with an empty body, so Dispose clears no
 * fields at all, inherited ones included.
 */
using Newtonsoft.Json.Linq;
using System;

using com.solvetec.crm.utils;

namespace com.solvetec.crm.objs
{
    /// <summary>
    /// 加人验证通过之后
    /// </summary>
    public class WXMsgVerify : WXMsgImage
    {

        /**
         * 验证的信息
         */
        private int _Is_Repeat;
        /// <summary>
        /// 1 when Ver_Alias has non-blank text after trimming, otherwise 0; set by the JSON
        /// constructor.
        /// </summary>
        private int _Ver_Is_Default_Alis;


        /**
         * 
         Ver_UserName
    Ver_NickName
    Ver_Province
    Ver_City
    Ver_Content
    Ver_Signature
    Ver_Alias
    Ver_Scene
    Ver_VerifyFlag
    Ver_Attrstatus
    Ver_Sex
    Ver_Ticket
    Ver_OpCode

    Is_Send
    Is_Repeat
    Ver_Is_Default_Alis
         * */

        public WXMsgVerify() : base()
        {
            this.mType = WXMsgDefine.WX_M_VERIFY;
        }

        //状态、图片状态、文件大小、语音长度、播放长度 是否为整数
        public WXMsgVerify(JObject rawJson) : base(rawJson)
        {
            // String fields are read with the indexer and ToString, while numeric ones go through
            // the get extension on the same RecommendInfo object.
            JObject jo = rawJson.get<JObject>("RecommendInfo");
            this.Ver_UserName = rawJson["RecommendInfo"]["UserName"].ToString();
            this.Ver_NickName = rawJson["RecommendInfo"]["NickName"].ToString();
            this.Ver_Province = rawJson["RecommendInfo"]["Province"].ToString();
            this.Ver_City = rawJson["RecommendInfo"]["City"].ToString();
            this.Ver_Content = rawJson["RecommendInfo"]["Content"].ToString();
            this.Ver_Signature = rawJson["RecommendInfo"]["Signature"].ToString();
            this.Ver_Alias = rawJson["RecommendInfo"]["Alias"].ToString();
            this.Ver_Scene = jo.get<int>("Scene");
            this.Ver_VerifyFlag = jo.get<int>("VerifyFlag");
            this.Ver_Attrstatus = jo.get<int>("AttrStatus");
            this.Ver_Sex = jo.get<int>("Sex");
            this.Ver_Ticket = rawJson["RecommendInfo"]["Ticket"].ToString();
            this.Ver_OpCode = jo.get<int>("OpCode");
            // An alias made only of spaces counts as no alias and gives 0.
            if (this.Ver_Alias == null || this.Ver_Alias.Trim().Equals(""))
            {
                _Ver_Is_Default_Alis = 0;
            }
            else
            {
                _Ver_Is_Default_Alis = 1;
            }
            // Replaces the image type set by the base constructor.
            mType = WXMsgDefine.WX_M_VERIFY;
            set();
        }

        /// <summary>
        /// Declared again here, so through a WXMsgVerify reference these are separate from the
        /// Status and NewMsgId that WXMsgImage's constructor fills.
        /// </summary>
        public int Status { get; set; }
        public string NewMsgId { get; set; }  //消息id


        public string fromusername { get; set; }
        public string encryptusername { get; set; }
        public string fromnickname { get; set; }
        public string content { get; set; }
        public string shortpy { get; set; }
        public string imagestatus { get; set; }
        public string scene { get; set; }
        public string country { get; set; }
        public string province { get; set; }
        public string city { get; set; }
        public string sign { get; set; }
        public string percard { get; set; }
        public string sex { get; set; }
        public string alias { get; set; }
        public string weibo { get; set; }
        public string weibonickname { get; set; }
        public string albumflag { get; set; }
        public string albumstyle { get; set; }
        public string albumbgimgid { get; set; }
        public string snsflag { get; set; }
        public string snsbgimgid { get; set; }
        public string snsbgobjectid { get; set; }
        public string mhash { get; set; }
        public string mfullhash { get; set; }
        public string bigheadimgurl { get; set; }
        public string smallheadimgurl { get; set; }

        public string ticket { get; set; }
        public string opcode { get; set; }

        public byte[] icon_data { get; set; } //头像数据

        public string Ver_UserName { get; set; }
        public string Ver_NickName { get; set; }
        public string Ver_Province { get; set; }
        public string Ver_City { get; set; }
        public string Ver_Content { get; set; }
        public string Ver_Signature { get; set; }
        public string Ver_Alias { get; set; }
        public int Ver_Scene { get; set; }

        public int Ver_VerifyFlag { get; set; }
        public int Ver_Attrstatus { get; set; }
        public int Ver_Sex { get; set; }
        public string Ver_Ticket { get; set; }
        public int Ver_OpCode { get; set; }

        public int Is_Send { get; set; }
        public int Is_Repeat
        {
            get
            {
                return _Is_Repeat;
            }
            set
            {
                _Is_Repeat = value;
            }
        }

        public int Ver_Is_Default_Alis
        {
            get
            {
                return _Ver_Is_Default_Alis;
            }
            set
            {
                _Ver_Is_Default_Alis = value;
            }
        }

        /// <summary>
        /// 产生每个字段的数据 ，从 content
        /// </summary>
        public void set()
        {
            // Finds bigheadimgurl=" in Content and takes the text up to the next double quote; a
            // match at index 0 is ignored because fIdx must be above 0. Example: for Content '
            // bigheadimgurl="ab"' the prefix sits at 1, the value starts at 16, the closing quote
            // is found at 18, and Substring(16, 2) gives ab.
            string oneMsg = Content;
            string bigheadimgurlPrefix = "bigheadimgurl=\"";
            int fIdx = oneMsg.IndexOf(bigheadimgurlPrefix);
            if (fIdx > 0)
            {
                int eIdx = oneMsg.IndexOf('"', fIdx + bigheadimgurlPrefix.Length + 1);
                if (eIdx > 0)
                {
                    bigheadimgurl = oneMsg.Substring(fIdx + bigheadimgurlPrefix.Length, eIdx - fIdx - bigheadimgurlPrefix.Length);
                }
            }
            // Repeats the scan for smallheadimgurl, reusing the same variable; when nothing is
            // found, the property keeps its previous value.
            bigheadimgurlPrefix = "smallheadimgurl=\"";
            fIdx = oneMsg.IndexOf(bigheadimgurlPrefix);
            if (fIdx > 0)
            {
                int eIdx = oneMsg.IndexOf('"', fIdx + bigheadimgurlPrefix.Length + 1);
                if (eIdx > 0)
                {
                    smallheadimgurl = oneMsg.Substring(fIdx + bigheadimgurlPrefix.Length, eIdx - fIdx - bigheadimgurlPrefix.Length);
                }
            }
        }

        /// <summary>
        /// Copies the Ver_ fields into a new WXUser with an empty remark name. hasDefaultAlias is
        /// true for any non-empty alias, even one of spaces, whereas Ver_Is_Default_Alis trims
        /// first. Sex becomes text, e.g. Ver_Sex 1 gives "1".
        /// </summary>
        public WXUser getUser()
        {
            WXUser user = new WXUser();
            user.UserName = Ver_UserName;
            user.NickName = Ver_NickName;
            user.Province = Ver_Province;
            user.City = Ver_City;
            user.RemarkName = "";
            user.Signature = Ver_Signature;
            user.Alias = Ver_Alias;

            if (user.Alias != null && user.Alias.Length > 0)
            {
                user.hasDefaultAlias = true;
            }
            else
            {
                user.hasDefaultAlias = false;
            }
            //设置性别
            user.Sex = "" + Ver_Sex;

            return user;
        }

        /// <summary>
        /// Because base.clean is not called, disposing a verification or card message leaves the
        /// WXMsg and WXMsgImage fields as well as its own.
        /// </summary>
        protected override void clean()
        {
        }


    }
}
