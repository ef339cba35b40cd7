using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 转VIP：客户状态改为Config.CUSTOMER_STATUS_BY_VIP
    /// </summary>
    public class CompanyStatusToVipForm : CompanyStatusChangeForm
    {
        public CompanyStatusToVipForm(int customer_id)
            : base(customer_id, Config.CUSTOMER_STATUS_BY_VIP, "转VIP")
        {
        }
    }
}
