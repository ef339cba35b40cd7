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
    public class WXCustomerStockListForm : UserControl
    {
        private IWXMainUI mMainUI = null;
        private Label labelTip;
        private ListView listViewStock;
        private WXUser mFriend = null;
        private bool mbCurrentPageIsMe = false;
        private bool mbLoaded = false;

        public WXCustomerStockListForm(IWXMainUI ui)
        {
            mMainUI = ui;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelTip = new Label();
            this.listViewStock = new ListView();
            this.SuspendLayout();
            this.labelTip.Dock = DockStyle.Top;
            this.labelTip.Height = 22;
            this.labelTip.Name = "labelTip";
            this.labelTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.Name = "WXCustomerStockListForm";
            this.ResumeLayout(false);
        }

        public void search(WXUser friend)
        {
            mFriend = friend;
            mbLoaded = false;
            if (mbCurrentPageIsMe)
                load();
        }

        public void loadHistory(bool bCurrentPageIsMe)
        {
            mbCurrentPageIsMe = bCurrentPageIsMe;
            if (mbCurrentPageIsMe && !mbLoaded)
                load();
        }

        private void load()
        {
            mbLoaded = true;
            this.listViewStock.Items.Clear();
            if (mFriend == null || mFriend.Customer_id <= 0)
            {
                this.labelTip.Text = mFriend == null ? "" : mFriend.ShowName + "还不是客户";
                return;
            }
            List<CustomerOwnStockInfo> list = new List<CustomerOwnStockInfo>();
            new CustomerOwnStockDB().getList(list, mFriend.Customer_id);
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
