using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 客户子分类
    /// </summary>
    public class CustomerChildPropertyInfo
    {
        public int child_id { get; set; }
        public string name { get; set; } = "";
        public int main_property_id { get; set; }
        public string main_property { get; set; } = "";
    }
}
