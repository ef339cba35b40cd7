using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 销户：客户状态改为Config.CUSTOMER_STATUS_BY_CANCEL
    /// </summary>
    public class CompanyStatusCancelForm : CompanyStatusChangeForm
    {
        public CompanyStatusCancelForm(int customer_id)
            : base(customer_id, Config.CUSTOMER_STATUS_BY_CANCEL, "销户")
        {
        }
    }
}
