using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 转成交：客户状态改为Config.CUSTOMER_STATUS_BY_DEAL
    /// </summary>
    public class CompanyStatusToDealForm : CompanyStatusChangeForm
    {
        public CompanyStatusToDealForm(int customer_id)
            : base(customer_id, Config.CUSTOMER_STATUS_BY_DEAL, "转成交")
        {
        }
    }
}
