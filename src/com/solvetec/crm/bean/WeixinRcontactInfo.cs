using System.ComponentModel;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 微信联系人（weixin_rcontact）一行；alloc_*、customer_name、rcontact_type_name 为显示用。
    /// 联系人列表不显示的成员（微信客户端用）标为 Browsable(false)，不生成表格列
    /// </summary>
    public class WeixinRcontactInfo
    {
        public int id { get; set; }
        public string owner_uin { get; set; } = "";
        [Browsable(false)]
        public string uin { get; set; } = "";
        public string user_name { get; set; } = "";
        public string nick_name { get; set; } = "";
        //备注名
        public string content { get; set; } = "";
        public string alias { get; set; } = "";
        //1 微信好友 2 微信群 3 公众号 4 系统用户 5 其他
        public int rcontact_type { get; set; }
        public string rcontact_type_name { get; set; } = "";
        public string qq_num { get; set; } = "";
        public string province { get; set; } = "";
        public string city { get; set; } = "";
        public string signature { get; set; } = "";
        public int scene { get; set; }
        public int verify_flag { get; set; }
        public int attr_status { get; set; }
        public int sex { get; set; }
        public string ticket { get; set; } = "";
        public int opcode { get; set; }
        public int forward_flag { get; set; }
        public int status { get; set; }
        public int customer_id { get; set; }
        public int user_id { get; set; }
        public int group_id { get; set; }
        public string create_time { get; set; } = "";

        public string alloc_nick_name { get; set; } = "";
        public string alloc_weixin_number { get; set; } = "";
        public string customer_name { get; set; } = "";
        public string alloc_user_name { get; set; } = "";

        //微信客户端保存：1 在好友列表中 0 已删除或拉黑，客户的属性
        [Browsable(false)]
        public int is_effective { get; set; }
        [Browsable(false)]
        public int province_id { get; set; }
        [Browsable(false)]
        public int city_id { get; set; }
        [Browsable(false)]
        public int property_id { get; set; }
    }
}
