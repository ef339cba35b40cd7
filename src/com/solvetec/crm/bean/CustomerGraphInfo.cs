namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 按周期统计的一个点：stat_field_id 为周期编码（年；年*100+(月+10)；年*10000+(月+10)*100+(日+10)；
    /// 年*1000000+(月+10)*10000+(日+10)*100+(时+10)），sum 为统计值
    /// </summary>
    public class CustomerGraphInfo
    {
        public int stat_field_id { get; set; }
        public string stat_field_name { get; set; } = "";
        public double sum { get; set; }
        public string sum_field { get; set; } = "";
    }
}
