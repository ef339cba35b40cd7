using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 首次入金/已入金：客户状态改为Config.CUSTOMER_STATUS_BY_CONTRACT
    /// </summary>
    public class CompanyStatusCollectionMoneyForm : CompanyStatusChangeForm
    {
        public CompanyStatusCollectionMoneyForm(int customer_id)
            : base(customer_id, Config.CUSTOMER_STATUS_BY_CONTRACT, "首次入金/已入金")
        {
        }
    }
}
