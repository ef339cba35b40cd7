using System;
using com.solvetec.crm.net;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 客户资料。字符串默认为""，性别和是否加入默认-1（未知）
    /// </summary>
    public class CustomerInfo
    {
        public int customer_id { get; set; }
        public string customer_name { get; set; } = "";
        //0 男，1 女，-1 未知
        public int sex { get; set; } = -1;
        public string sexs { get; set; } = "";
        public string telephone { get; set; } = "";
        public string second_tele { get; set; } = "";
        public string third_tele { get; set; } = "";
        //来电时为被叫号码（分机）
        public string fax { get; set; } = "";
        public int province_id { get; set; }
        public int city_id { get; set; }
        public int area_id { get; set; }
        public string addr { get; set; } = "";
        public string content { get; set; } = "";
        public string email { get; set; } = "";
        public string qq { get; set; } = "";
        public string weixin { get; set; } = "";
        public string alias { get; set; } = "";
        public string id_card { get; set; } = "";
        public string bank_name { get; set; } = "";
        public string bank_account { get; set; } = "";
        public string real_account { get; set; } = "";
        public int source_id { get; set; }
        public int child_source_id { get; set; }
        public int property_id { get; set; }
        //子分类
        public int ad_tel_id { get; set; }
        public int status { get; set; }
        public int current_user_id { get; set; }
        public int first_user_id { get; set; }
        public int group_id { get; set; }
        public int check_user_id { get; set; }
        public string check_time { get; set; } = "";
        public int vip_id { get; set; }
        public double vip_money { get; set; }
        public string vip_start_date { get; set; } = "";
        public string vip_over_date { get; set; } = "";
        public string vip_exten_date { get; set; } = "";
        public int join_version_id { get; set; }
        public string join_version_time { get; set; } = "";
        //-1 未知，0 否，1 是
        public int has_join { get; set; } = -1;
        public int platform_id { get; set; }
        public int is_weixin { get; set; }
        public int is_weixin_agree { get; set; }
        public string agree_weixin_time { get; set; } = "";
        public int is_apply_direct_broadcast { get; set; }
        public string apply_direct_broadcast_date { get; set; } = "";
        //1 微信好友，2 微信群，3 公众号，4 系统用户，5 电话客户
        public int rcontact_type { get; set; }
        public string owner_uin { get; set; } = "";
        public string nick_name { get; set; } = "";
        public string remark_name { get; set; } = "";
        public string signature { get; set; } = "";
        public int age { get; set; }
        public int stock_age { get; set; }
        public string is_loss { get; set; } = "";
        public string positions { get; set; } = "";
        //持有股票编号，逗号分隔
        public string own_stock { get; set; } = "";
        public double total_deal_money { get; set; }
        public int contact_count { get; set; }
        public int deal_times { get; set; }
        public string reg_date { get; set; } = "";
        public string alloc_date { get; set; } = "";
        public string first_contact_date { get; set; } = "";
        public string last_contact_date { get; set; } = "";
        public string last_contact_text { get; set; } = "";
        public string next_contact_date { get; set; } = "";
        public string first_deal_date { get; set; } = "";
        public string last_deal_date { get; set; } = "";
        public string last_modify_property_date { get; set; } = "";
        public int no_contact_days { get; set; }
        public string finance_open_date { get; set; } = "";
        public string finance_close_date { get; set; } = "";
        public string simulation_account { get; set; } = "";
        public string finance_remain_money { get; set; } = "";
        public int is_group { get; set; }
        public string uc { get; set; } = "";

        //导入和导出时用的工号、姓名和归属人
        public string user_name { get; set; } = "";
        public string real_name { get; set; } = "";
        public string alloc_user { get; set; } = "";
        public string share_to_user { get; set; } = "";

        //列表显示用的名称
        public string vip_name { get; set; } = "";
        public string has_join_name { get; set; } = "";
        public string join_version_name { get; set; } = "";
        public string status_name { get; set; } = "";
        public string customer_property { get; set; } = "";
        public string ad_tel_name { get; set; } = "";
        public string source_name { get; set; } = "";
        public string platform_id_str { get; set; } = "";
        public string is_weixin_s { get; set; } = "";
        public string is_weixin_agree_s { get; set; } = "";
        public string rcontact_type_name { get; set; } = "";
        public string owner_weixin_nickname { get; set; } = "";
        public string owner_weixin_number { get; set; } = "";
        public string first_user_name { get; set; } = "";
        public string stock_name { get; set; } = "";

        /// <summary>
        /// 写入导出文件(.cus)
        /// </summary>
        public void toMessageBlock(MessageBlock mb)
        {
            mb.addUtf8(customer_name);
            mb.add(sex);
            mb.addUtf8(telephone);
            mb.addUtf8(second_tele);
            mb.addUtf8(third_tele);
            mb.add(province_id);
            mb.add(city_id);
            mb.addUtf8(addr);
            mb.addUtf8(content);
            mb.addUtf8(email);
            mb.addUtf8(qq);
            mb.addUtf8(weixin);
            mb.addUtf8(id_card);
            mb.addUtf8(bank_name);
            mb.addUtf8(bank_account);
            mb.addUtf8(real_account);
            mb.add(source_id);
            mb.add(property_id);
            mb.add(status);
            mb.addDouble(total_deal_money);
            mb.addUtf8(reg_date);
            mb.addUtf8(alloc_user);
        }

        /// <summary>
        /// 从导出文件(.cus)读出，顺序与toMessageBlock相同
        /// </summary>
        public void fromMessageBlock(MessageBlock mb)
        {
            customer_name = mb.getCSharpUtf8String();
            sex = mb.getInt();
            telephone = mb.getCSharpUtf8String();
            second_tele = mb.getCSharpUtf8String();
            third_tele = mb.getCSharpUtf8String();
            province_id = mb.getInt();
            city_id = mb.getInt();
            addr = mb.getCSharpUtf8String();
            content = mb.getCSharpUtf8String();
            email = mb.getCSharpUtf8String();
            qq = mb.getCSharpUtf8String();
            weixin = mb.getCSharpUtf8String();
            id_card = mb.getCSharpUtf8String();
            bank_name = mb.getCSharpUtf8String();
            bank_account = mb.getCSharpUtf8String();
            real_account = mb.getCSharpUtf8String();
            source_id = mb.getInt();
            property_id = mb.getInt();
            status = mb.getInt();
            total_deal_money = mb.getDouble();
            reg_date = mb.getCSharpUtf8String();
            alloc_user = mb.getCSharpUtf8String();
        }
    }
}
