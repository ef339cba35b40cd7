using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 省份
    /// </summary>
    public class ProvinceInfoInfo
    {
        public int province_id { get; set; }
        public string province_name { get; set; } = "";
    }
}
