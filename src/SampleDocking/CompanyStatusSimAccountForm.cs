using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 开模拟户：客户状态改为Config.CUSTOMER_STATUS_BY_SIMULATION
    /// </summary>
    public class CompanyStatusSimAccountForm : CompanyStatusChangeForm
    {
        public CompanyStatusSimAccountForm(int customer_id)
            : base(customer_id, Config.CUSTOMER_STATUS_BY_SIMULATION, "开模拟户")
        {
        }
    }
}
