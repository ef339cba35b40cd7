using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 产品类别
    /// </summary>
    public class ProductKindInfo
    {
        public int kind_id { get; set; }
        public string kind_name { get; set; } = "";
    }
}
