using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 过滤词提醒的答复
    /// </summary>
    public class WarnMessageAnswerInfo
    {
        public int send_user_id { get; set; }
        public int reciver_user_id { get; set; }
        public int msg_id { get; set; }
        //1 同意
        public int is_agree { get; set; }
        public string advice_content { get; set; } = "";
        public string uin { get; set; } = "";
    }
}
