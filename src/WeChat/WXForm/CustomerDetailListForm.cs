using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.objs;
using com.solvetec.crm.util;
using SampleDocking;

namespace Wechat.WXForm
{
    /// <summary>
    /// “客户信息”：当前聊天好友对应的CRM客户的资料，一项一行；只在这一页显示时才读库
    /// </summary>
    public class CustomerDetailListForm : FriendCustomerPane
    {
        private ListView listViewDetail;
        private Button buttonOpen;
        private CustomerInfo mCustomer = null;

        public CustomerDetailListForm(IWXMainUI ui) : base(ui)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.listViewDetail = new ListView();
            this.buttonOpen = new Button();
            this.SuspendLayout();
            this.listViewDetail.Columns.Add("项目", 70);
            this.listViewDetail.Columns.Add("内容", 150);
            this.listViewDetail.Dock = DockStyle.Fill;
            this.listViewDetail.FullRowSelect = true;
            this.listViewDetail.Name = "listViewDetail";
            this.listViewDetail.View = View.Details;
            this.buttonOpen.Dock = DockStyle.Bottom;
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Text = "打开客户资料";
            this.buttonOpen.Enabled = false;
            this.buttonOpen.Click += new EventHandler(this.buttonOpen_Click);
            this.Controls.Add(this.listViewDetail);
            this.Controls.Add(this.labelTip);
            this.Controls.Add(this.buttonOpen);
            this.ResumeLayout(false);
        }

        private void addRow(string name, string value)
        {
            ListViewItem item = new ListViewItem(name);
            item.SubItems.Add(value);
            this.listViewDetail.Items.Add(item);
        }

        protected override void load(int customer_id)
        {
            mCustomer = null;
            this.labelTip.Text = "";
            this.listViewDetail.Items.Clear();
            this.buttonOpen.Enabled = false;
            CustomerInfo info = new CustomerInfo();
            if (customer_id <= 0 || new CustomerDB().get(customer_id, info) != 0)
                return;
            mCustomer = info;
            CommonDataCache cache = CommonDataCache.getInstance();
            this.labelTip.Text = "客户：" + info.customer_name + "(ID:" + info.customer_id + ")";
            addRow("客户名", info.customer_name);
            addRow("电话", RunContext.getInstance().has_view_telephone_priv ? info.telephone : Tools.encodeTel(info.telephone));
            addRow(Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE, cache.getCustomerProperty(info.property_id));
            addRow("来源", cache.getCustomerSource(info.source_id));
            addRow("状态", cache.getCustomerStatusDefine(info.status));
            addRow("归属人", cache.getUserRealName(info.current_user_id));
            addRow("地址", info.addr);
            addRow("备注", info.content);
            this.buttonOpen.Enabled = true;
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            if (mCustomer == null)
                return;
            new CustomerDetailForm2(mCustomer.customer_id).Show();
        }
    }
}
