using System;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using Crownwood.DotNetMagic.Forms;

namespace SampleDocking
{
    /// <summary>
    /// 客户购买产品（签约）详情，只读
    /// </summary>
    public partial class StockTradeDetailForm : DotNetMagicForm
    {
        CommonDataCache cache = CommonDataCache.getInstance();
        private int id;

        public StockTradeDetailForm(int id)
        {
            this.id = id;
            InitializeComponent();
            read();
        }

        private void read()
        {
            StockTradeDB db = new StockTradeDB();
            StockTradeInfo info = new StockTradeInfo();
            db.get(id, info);
            if (info.id <= 0)
            {
                return;
            }
            CustomerDB customer_db = new CustomerDB();
            CustomerInfo customer = new CustomerInfo();
            customer_db.get(info.customer_id, customer);

            labelCustomerIdValue.Text = info.customer_id.ToString();
            labelCustomerNameValue.Text = customer.customer_name;
            labelProductNameValue.Text = info.product_name;
            labelContractedTimeValue.Text = info.contracted_time;
            labelMoneyValue.Text = info.money.ToString();
            labelExpireTimeValue.Text = info.expire_time;
            // 只有1是已审核
            labelStatusValue.Text = info.status == 1 ? "已审核" : "未审核";
            labelUserValue.Text = cache.getUserRealName(info.user_id) + "(" + cache.getGroupName(info.group_id) + ")";
            labelCreateTimeValue.Text = info.create_time;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
