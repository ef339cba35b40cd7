namespace com.solvetec.crm.util
{
    /// <summary>
    /// 统计周期：0年 1月 2日 3小时（界面下拉框的值直接转换成本枚举）
    /// 各窗口写法不同（YEAR_STAT_KIND / YEAR / year），取值相同
    /// </summary>
    public enum AnalyseCycle
    {
        YEAR_STAT_KIND = 0,
        MONTH_STAT_KIND = 1,
        DAY_STAT_KIND = 2,
        HOUR_STAT_KIND = 3,

        YEAR = YEAR_STAT_KIND,
        MONTH = MONTH_STAT_KIND,
        DAY = DAY_STAT_KIND,
        HOUR = HOUR_STAT_KIND,

        year = YEAR_STAT_KIND,
        month = MONTH_STAT_KIND,
        day = DAY_STAT_KIND,
    }

    /// <summary>
    /// 统计的数据项：0客户数量 1销售金额 2应收金额 3回款金额 4联系次数 5销售次数（值即列表下标）
    /// </summary>
    public enum StatSum
    {
        CUSTOMER_NUM = 0,
        TOTAL_AMOUNT = 1,
        RECEIVING_AMOUNT = 2,
        Q = 3,
        CONTACT_NUM = 4,
        SALE_NUM = 5,

        customer_count = CUSTOMER_NUM,
        sum_field = TOTAL_AMOUNT,
        receivable_field = RECEIVING_AMOUNT,
        payment_field = Q,
        contact_count = CONTACT_NUM,
        sum_order_count = SALE_NUM,
    }

    /// <summary>
    /// 客户联系统计的排序字段
    /// </summary>
    public enum CustomerFollowSort
    {
        FOLLOW_REG_DATE = 0,
        FOLLOW_CONTACT_COUNT = 1,
        FOLLOW_FIRST_CONTACT_DATE = 2,
        FOLLOW_LAST_CONTACT_DATE = 3,
        FOLLOW_NO_CONTACT_DAYS = 4,
    }
}
