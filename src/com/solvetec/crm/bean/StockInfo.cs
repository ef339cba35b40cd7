using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 仓库
    /// </summary>
    public class StockInfo
    {
        public int id { get; set; }
        public string stock_id { get; set; } = "";
        public string stock_name { get; set; } = "";
        public string create_time { get; set; } = "";
        public int enabled { get; set; }
        public string enabled_name { get; set; } = "";
        public string note { get; set; } = "";
    }
}
