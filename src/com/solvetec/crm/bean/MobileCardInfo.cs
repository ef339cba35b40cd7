using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 手机卡mobile_card：weixin_id大于0表示已经绑定微信
    /// </summary>
    public class MobileCardInfo
    {
        public int card_id { get; set; }
        public string mobile { get; set; } = "";
        public int weixin_id { get; set; }
        //列表显示用：1 已绑定，0 未绑定
        public int is_bind_weixin { get; set; }
        public string is_bind_weixin_name { get; set; } = "";
        public string create_date { get; set; } = "";
        public string weixin_id_name { get; set; } = "";
        public string bridge_id_card { get; set; } = "";
        public string bridge_name { get; set; } = "";
        public string company_name { get; set; } = "";
        public string buy_cost { get; set; } = "";
        public string buy_package { get; set; } = "";
        public string mobile_operator { get; set; } = "";
        public string buy_date { get; set; } = "";
        public string notes { get; set; } = "";
    }
}
