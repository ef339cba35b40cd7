using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.objs;
using SampleDocking;

namespace Wechat.WXForm
{
    /// <summary>
    /// “持股荐股”：当前聊天好友对应客户的持股和推荐的股票；只在这一页显示时才读库
    /// </summary>
    public class WXCustomerStockListForm : FriendCustomerPane
    {
        private ListView listViewStock;

        public WXCustomerStockListForm(IWXMainUI ui) : base(ui)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.listViewStock = new ListView();
            this.SuspendLayout();
            this.listViewStock.Columns.Add("股票名称", 70);
            this.listViewStock.Columns.Add("股票代码", 60);
            this.listViewStock.Columns.Add("成本价", 50);
            this.listViewStock.Columns.Add("股数", 50);
            this.listViewStock.Columns.Add("状态", 40);
            this.listViewStock.Columns.Add("属性", 60);
            this.listViewStock.Dock = DockStyle.Fill;
            this.listViewStock.FullRowSelect = true;
            this.listViewStock.Name = "listViewStock";
            this.listViewStock.View = View.Details;
            this.Controls.Add(this.listViewStock);
            this.Controls.Add(this.labelTip);
            this.ResumeLayout(false);
        }

        protected override void load(int customer_id)
        {
            this.listViewStock.Items.Clear();
            if (customer_id <= 0)
                return;
            List<CustomerOwnStockInfo> list = new List<CustomerOwnStockInfo>();
            new CustomerOwnStockDB().getList(list, customer_id);
            this.labelTip.Text = "共" + list.Count + "只股票";
            CommonDataCache cache = CommonDataCache.getInstance();
            string[] status_names = { "持股", "平仓" };
            string[] recommend_names = { "客户", "老师", "客服专员" };
            foreach (CustomerOwnStockInfo info in list)
            {
                ListViewItem item = new ListViewItem(cache.getStockNameById(info.stock_id));
                item.SubItems.Add(info.stock_code);
                item.SubItems.Add(info.cost_monet.ToString());
                item.SubItems.Add(info.stock_count.ToString());
                item.SubItems.Add(info.status >= 0 && info.status < 2 ? status_names[info.status] : "");
                item.SubItems.Add(info.is_recommend >= 0 && info.is_recommend < 3 ? recommend_names[info.is_recommend] : "");
                this.listViewStock.Items.Add(item);
            }
        }
    }
}
