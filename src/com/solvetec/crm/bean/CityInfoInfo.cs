using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 城市：区号area_code用于查来电地区，yahooweathercode是回拨外地固话时加拨的区号
    /// </summary>
    public class CityInfoInfo
    {
        public int city_id { get; set; }
        public int province_id { get; set; }
        public string city_name { get; set; } = "";
        public string area_code { get; set; } = "";
        public string yahooweathercode { get; set; } = "";
    }
}
