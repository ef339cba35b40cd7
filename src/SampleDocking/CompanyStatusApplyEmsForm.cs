using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 申请邮寄合同：客户状态改为Config.CUSTOMER_STATUS_BY_APPLY_EMS
    /// </summary>
    public class CompanyStatusApplyEmsForm : CompanyStatusChangeForm
    {
        public CompanyStatusApplyEmsForm(int customer_id)
            : base(customer_id, Config.CUSTOMER_STATUS_BY_APPLY_EMS, "申请邮寄合同")
        {
        }
    }
}
