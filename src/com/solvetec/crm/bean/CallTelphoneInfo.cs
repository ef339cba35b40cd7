using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 通话记录（call_telphone）：direction 0为呼入，1为呼出；wav_file是服务器record目录下的录音文件名
    /// </summary>
    public class CallTelphoneInfo
    {
        public int tel_id { get; set; }
        public int server_id { get; set; }
        public string from_telephone { get; set; } = "";
        public string to_telephone { get; set; } = "";
        //0 呼入，1 呼出
        public int direction { get; set; }
        public string call_date { get; set; } = "";
        public string end_date { get; set; } = "";
        //通话秒数，0为未接通
        public int talk_time { get; set; }
        public int wait_seconds { get; set; }
        public int fee_minutes { get; set; }
        public int trunk_cannel_id { get; set; }
        public int user_cannel_id { get; set; }
        public string wav_file { get; set; } = "";
        public string store_dir { get; set; } = "";
        public int user_id { get; set; }
        public int group_id { get; set; }
        public int customer_id { get; set; }
        public int record_type_id { get; set; }
        public int status_id { get; set; }
        public int has_stop_word { get; set; }
        public string has_stop_word_describe { get; set; } = "";
        public string wav_to_text { get; set; } = "";
        //列表显示用，不在数据表中
        public string direction_name { get; set; } = "";
        public string user_name { get; set; } = "";
        public string customer_name { get; set; } = "";
        public string record_type { get; set; } = "";
        public string status_name { get; set; } = "";
    }
}
