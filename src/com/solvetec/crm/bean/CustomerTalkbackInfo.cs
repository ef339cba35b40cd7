using System;
using com.solvetec.crm.net;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 客户回访（跟进）记录customer_talkback
    /// </summary>
    public class CustomerTalkbackInfo
    {
        public int talk_id { get; set; }
        public int customer_id { get; set; }
        public int user_id { get; set; }
        public int group_id { get; set; }
        public string talk_content { get; set; } = "";
        public string talkback_date { get; set; } = "";
        //联系时使用的号码
        public string contact_number { get; set; } = "";
        //列表显示用，不在数据表中
        public string customer_name { get; set; } = "";
        public string user_name { get; set; } = "";
        public string group_name { get; set; } = "";

        /// <summary>
        /// 写入.cus导出文件：talk_id、customer_id、user_id、group_id，再是内容、时间、联系号码（UTF8）
        /// </summary>
        public void toMessageBlock(MessageBlock block)
        {
            block.add(talk_id);
            block.add(customer_id);
            block.add(user_id);
            block.add(group_id);
            block.addUtf8(talk_content);
            block.addUtf8(talkback_date);
            block.addUtf8(contact_number);
        }

        /// <summary>
        /// 按toMessageBlock的顺序读回
        /// </summary>
        public void fromMessageBlock(MessageBlock block)
        {
            talk_id = block.getInt();
            customer_id = block.getInt();
            user_id = block.getInt();
            group_id = block.getInt();
            talk_content = block.getCSharpUtf8String();
            talkback_date = block.getCSharpUtf8String();
            contact_number = block.getCSharpUtf8String();
        }
    }
}
