using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 微信消息含敏感词，请求审核：send_user_id发信的员工，reciver_user_id审核人
    /// </summary>
    public class WarnMessageNotifyInfo
    {
        public int send_user_id { get; set; }
        public int reciver_user_id { get; set; }
        public int msg_id { get; set; }
        public string content { get; set; } = "";
        //命中的敏感词
        public string warn_content { get; set; } = "";
        public string uin { get; set; } = "";
    }
}
