using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using Crownwood.DotNetMagic.Forms;

namespace SampleDocking
{
    /// <summary>
    /// 新建或修改客户荐股（持股）：(customer_id)新建，(customer_id, id)修改该条荐股
    /// </summary>
    public partial class CustomerStockModifyForm : DotNetMagicForm
    {
        CommonDataCache cache = CommonDataCache.getInstance();
        private int customer_id;
        private int id = 0;
        private CustomerOwnStockInfo info = new CustomerOwnStockInfo();

        public CustomerStockModifyForm(int customer_id)
        {
            this.customer_id = customer_id;
            InitializeComponent();
            init();
        }

        public CustomerStockModifyForm(int customer_id, int id)
        {
            this.customer_id = customer_id;
            this.id = id;
            InitializeComponent();
            init();
            read();
        }

        private void init()
        {
            List<StockInfo> stock_list = new List<StockInfo>();
            foreach (StockInfo stock in cache.stock_list)
            {
                stock_list.Add(stock);
            }
            comboBoxStock.DataSource = stock_list;
            comboBoxStock.DisplayMember = "stock_name";
            comboBoxStock.ValueMember = "id";
            comboBoxStock.SelectedIndex = -1;

            List<AttributeInfo> status_list = new List<AttributeInfo>();
            status_list.Add(newItem(0, "持股"));
            status_list.Add(newItem(1, "平仓"));
            comboBoxStatus.DataSource = status_list;
            comboBoxStatus.DisplayMember = "name";
            comboBoxStatus.ValueMember = "val";

            List<AttributeInfo> recommend_list = new List<AttributeInfo>();
            recommend_list.Add(newItem(0, "客户"));
            recommend_list.Add(newItem(1, "老师"));
            recommend_list.Add(newItem(2, "客服专员"));
            comboBoxRecommend.DataSource = recommend_list;
            comboBoxRecommend.DisplayMember = "name";
            comboBoxRecommend.ValueMember = "val";

            dateTimePickerBuy.Value = DateTime.Now;
            dateTimePickerSell.Value = DateTime.Now;
            dateTimePickerSell.Checked = false;
        }

        private AttributeInfo newItem(int val, string name)
        {
            AttributeInfo item = new AttributeInfo();
            item.val = val;
            item.name = name;
            return item;
        }

        private void read()
        {
            CustomerOwnStockDB db = new CustomerOwnStockDB();
            db.get(id, info);
            if (info.id <= 0)
            {
                return;
            }
            comboBoxStock.SelectedValue = info.stock_id;
            textBoxCost.Text = info.cost_monet.ToString();
            textBoxCount.Text = info.stock_count.ToString();
            comboBoxStatus.SelectedValue = info.status;
            comboBoxRecommend.SelectedValue = info.is_recommend;
            textBoxLoss.Text = info.loss_money_after_sell.ToString();
            DateTime d;
            if (DateTime.TryParse(info.buy_date, out d))
            {
                dateTimePickerBuy.Value = d;
            }
            if (DateTime.TryParse(info.sell_date, out d))
            {
                dateTimePickerSell.Value = d;
                dateTimePickerSell.Checked = true;
            }
            textBoxNotes.Text = info.notes;
        }

        private void buttonSure_Click(object sender, EventArgs e)
        {
            if (comboBoxStock.SelectedValue == null || comboBoxStock.SelectedIndex < 0)
            {
                CrmMessageBox.Show("请选择股票", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            double cost = 0;
            if (!double.TryParse(textBoxCost.Text.Trim(), out cost) || cost <= 0)
            {
                CrmMessageBox.Show("请输入正确的成本价", "提醒窗口", MessageBoxButtons.OK);
                textBoxCost.Focus();
                return;
            }
            int count = 0;
            if (!int.TryParse(textBoxCount.Text.Trim(), out count) || count <= 0)
            {
                CrmMessageBox.Show("请输入正确的股数", "提醒窗口", MessageBoxButtons.OK);
                textBoxCount.Focus();
                return;
            }
            double loss = 0;
            if (!Tools.isNull(textBoxLoss.Text.Trim()) && !double.TryParse(textBoxLoss.Text.Trim(), out loss))
            {
                CrmMessageBox.Show("请输入正确的盈亏金额", "提醒窗口", MessageBoxButtons.OK);
                textBoxLoss.Focus();
                return;
            }
            int status = Convert.ToInt32(comboBoxStatus.SelectedValue);
            if (status == 1 && !dateTimePickerSell.Checked)
            {
                CrmMessageBox.Show("平仓的股票请选择卖出日期", "提醒窗口", MessageBoxButtons.OK);
                return;
            }

            StockInfo stock = cache.getStockById(Convert.ToInt32(comboBoxStock.SelectedValue));
            info.customer_id = customer_id;
            info.stock_id = stock.id;
            info.stock_code = stock.stock_id;
            info.cost_monet = cost;
            info.stock_count = count;
            info.status = status;
            info.is_recommend = Convert.ToInt32(comboBoxRecommend.SelectedValue);
            info.loss_money_after_sell = loss;
            info.buy_date = dateTimePickerBuy.Value.ToString("yyyy-MM-dd");
            info.sell_date = dateTimePickerSell.Checked ? dateTimePickerSell.Value.ToString("yyyy-MM-dd") : "";
            info.notes = textBoxNotes.Text;

            CustomerOwnStockDB db = new CustomerOwnStockDB();
            int ret;
            if (id > 0)
            {
                info.id = id;
                ret = db.update(info);
            }
            else
            {
                info.user_id = RunContext.getInstance().user.user_id;
                ret = db.add(info);
            }
            if (ret != 0)
            {
                CrmMessageBox.Show("保存失败", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            if (id > 0)
            {
                LogUtils.updateLog(0, "修改客户编号" + customer_id + "的荐股:" + stock.stock_name, id);
            }
            else
            {
                LogUtils.addLog(0, "新建客户编号" + customer_id + "的荐股:" + stock.stock_name);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
