using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 过滤词（加盟商过滤词）
    /// </summary>
    public class StopWordInfo
    {
        public int word_id { get; set; }
        public string title { get; set; } = "";
        //过滤词，按正则表达式匹配
        public string back_word { get; set; } = "";
        //白名单，逗号分隔
        public string white_word_list { get; set; } = "";
        //0 不使用 1 手机短信 2 录音 3 站内短信 4 微信消息
        public int split_group { get; set; }
        //0 不处理,仅标记 1 发站内信息给指定人 2 发站内信息给本人
        public int filt_process_method { get; set; }
        public string alert_text { get; set; } = "";
        public int sort_index { get; set; }
        //列表显示用，不在数据表中
        public string split_group_descirbe { get; set; } = "";
        public string filt_process_method_str { get; set; } = "";

        /// <summary>
        /// 把本对象的值复制到target
        /// </summary>
        public void clone(StopWordInfo target)
        {
            target.word_id = this.word_id;
            target.title = this.title;
            target.back_word = this.back_word;
            target.white_word_list = this.white_word_list;
            target.split_group = this.split_group;
            target.filt_process_method = this.filt_process_method;
            target.alert_text = this.alert_text;
            target.sort_index = this.sort_index;
            target.split_group_descirbe = this.split_group_descirbe;
            target.filt_process_method_str = this.filt_process_method_str;
        }
    }
}
