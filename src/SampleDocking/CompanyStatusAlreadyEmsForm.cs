using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 确认已邮寄合同：客户状态改为Config.CUSTOMER_STATUS_BY_ALREADY_EMS
    /// </summary>
    public class CompanyStatusAlreadyEmsForm : CompanyStatusChangeForm
    {
        public CompanyStatusAlreadyEmsForm(int customer_id)
            : base(customer_id, Config.CUSTOMER_STATUS_BY_ALREADY_EMS, "确认已邮寄合同")
        {
        }
    }
}
