using System;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using Crownwood.DotNetMagic.Forms;

namespace SampleDocking
{
    /// <summary>
    /// 客户荐股（持股）详情，只读
    /// </summary>
    public partial class CustomerStockDetailForm : DotNetMagicForm
    {
        CommonDataCache cache = CommonDataCache.getInstance();
        private int id;

        public CustomerStockDetailForm(int id)
        {
            this.id = id;
            InitializeComponent();
            read();
        }

        private void read()
        {
            CustomerOwnStockDB db = new CustomerOwnStockDB();
            CustomerOwnStockInfo info = new CustomerOwnStockInfo();
            db.get(id, info);
            if (info.id <= 0)
            {
                return;
            }
            CustomerDB customer_db = new CustomerDB();
            CustomerInfo customer = new CustomerInfo();
            customer_db.get(info.customer_id, customer);

            labelCustomerValue.Text = customer.customer_name;
            labelStockNameValue.Text = cache.getStockNameById(info.stock_id);
            labelStockCodeValue.Text = info.stock_code;
            labelCostValue.Text = info.cost_monet.ToString();
            labelCountValue.Text = info.stock_count.ToString();
            // 成本价乘股数，和客户详情的荐股列表一致
            labelAssetValue.Text = (info.cost_monet * info.stock_count).ToString();
            double now_price = StockPrice.getPrice(info.stock_code);
            if (now_price > 0)
            {
                labelNowPriceValue.Text = now_price.ToString();
                labelFloatValue.Text = Math.Round((now_price - info.cost_monet) * info.stock_count, 2).ToString();
            }
            else
            {
                labelNowPriceValue.Text = "";
                labelFloatValue.Text = "";
            }
            labelStatusValue.Text = info.status == 0 ? "持股" : (info.status == 1 ? "平仓" : "");
            switch (info.is_recommend)
            {
                case 0:
                    labelRecommendValue.Text = "客户";
                    break;
                case 1:
                    labelRecommendValue.Text = "老师";
                    break;
                case 2:
                    labelRecommendValue.Text = "客服专员";
                    break;
                default:
                    labelRecommendValue.Text = "";
                    break;
            }
            labelBuyValue.Text = info.buy_date;
            labelSellValue.Text = info.sell_date;
            labelLossValue.Text = info.status == 1 ? info.loss_money_after_sell.ToString() : "";
            labelUserValue.Text = cache.getUserRealName(info.user_id);
            labelCreateTimeValue.Text = info.create_time;
            textBoxNotes.Text = info.notes;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
