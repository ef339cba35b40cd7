using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 开实户：客户状态改为Config.CUSTOMER_STATUS_BY_REAL
    /// </summary>
    public class CompanyStatusRealAccountForm : CompanyStatusChangeForm
    {
        public CompanyStatusRealAccountForm(int customer_id)
            : base(customer_id, Config.CUSTOMER_STATUS_BY_REAL, "开实户")
        {
        }
    }
}
