using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 申请模拟开户：客户状态改为Config.CUSTOMER_STATUS_BY_APPLY_SIMULATION
    /// </summary>
    public class CompanyStatusApplySimAccountForm : CompanyStatusChangeForm
    {
        public CompanyStatusApplySimAccountForm(int customer_id)
            : base(customer_id, Config.CUSTOMER_STATUS_BY_APPLY_SIMULATION, "申请模拟开户")
        {
        }
    }
}
