using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 城市下的区县city_area
    /// </summary>
    public class CityAreaInfo
    {
        public int area_id { get; set; }
        public int city_id { get; set; }
        public string area_name { get; set; } = "";
    }
}
