using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 申请开实户/预约开户：客户状态改为Config.CUSTOMER_STATUS_BY_APPLY_REAL
    /// </summary>
    public class CompanyStatusApplyRealAccountForm : CompanyStatusChangeForm
    {
        public CompanyStatusApplyRealAccountForm(int customer_id)
            : base(customer_id, Config.CUSTOMER_STATUS_BY_APPLY_REAL, "申请开实户/预约开户")
        {
        }
    }
}
