using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 修改客户来源和子来源：客户详情改一个客户，客户管理批量修改所选客户。保存成功时DialogResult为OK
    /// </summary>
    public partial class CustomerResourceModifyForm : DotNetMagicForm
    {
        private List<int> customer_id_list = new List<int>();
        private CustomerDB customerDB = new CustomerDB();
        private CommonDataCache cache = CommonDataCache.getInstance();

        public CustomerResourceModifyForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// type 1 为共享池的客户，2 为无效池的客户
        /// </summary>
        public CustomerResourceModifyForm(int customer_id, int type)
        {
            InitializeComponent();
            customer_id_list.Add(customer_id);
            setType(type);
            CustomerInfo customer = new CustomerInfo();
            customerDB.get(customer_id, customer);
            init(customer.source_id, customer.child_source_id);
        }

        public CustomerResourceModifyForm(List<int> customer_id_list, int type)
        {
            InitializeComponent();
            this.customer_id_list.AddRange(customer_id_list);
            setType(type);
            init(0, 0);
        }

        private void setType(int type)
        {
            if (type == 1)
            {
                customerDB.set_is_share();
            }
            else if (type == 2)
            {
                customerDB.set_is_trash();
            }
        }

        private void init(int source_id, int child_source_id)
        {
            List<CustomerSourceInfo> source_list = new List<CustomerSourceInfo>();
            CustomerSourceInfo s = new CustomerSourceInfo();
            s.source_id = 0;
            s.source = "-来源-";
            source_list.Add(s);
            source_list.AddRange(cache.customer_source_list);
            comboBoxSource.DataSource = source_list;
            comboBoxSource.DisplayMember = "source";
            comboBoxSource.ValueMember = "source_id";
            comboBoxSource.SelectedValue = source_id;
            fillChildSource(source_id);
            comboBoxChildSource.SelectedValue = child_source_id;
        }

        private void fillChildSource(int source_id)
        {
            List<CustomerChildSourceInfo> child_list = new List<CustomerChildSourceInfo>();
            CustomerChildSourceInfo c = new CustomerChildSourceInfo();
            c.child_id = 0;
            c.source_name = "-子来源-";
            child_list.Add(c);
            if (source_id > 0)
                cache.getChildSourceList(source_id, child_list);
            comboBoxChildSource.DataSource = child_list;
            comboBoxChildSource.DisplayMember = "source_name";
            comboBoxChildSource.ValueMember = "child_id";
        }

        private void comboBoxSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            int source_id = 0;
            try
            {
                source_id = Convert.ToInt32(comboBoxSource.SelectedValue);
            }
            catch (Exception)
            {
            }
            fillChildSource(source_id);
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            int source_id = 0;
            int child_source_id = 0;
            try
            {
                source_id = Convert.ToInt32(comboBoxSource.SelectedValue);
                child_source_id = Convert.ToInt32(comboBoxChildSource.SelectedValue);
            }
            catch (Exception)
            {
            }
            if (source_id <= 0)
            {
                CrmMessageBox.Show("请选择客户来源", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            int ret = customerDB.updateSource(customer_id_list, source_id, child_source_id);
            if (ret == 0)
            {
                string notes = "修改来源为:" + comboBoxSource.Text;
                if (child_source_id > 0)
                    notes += "(" + comboBoxChildSource.Text + ")";
                CustomerModifyHistoryDB historyDB = new CustomerModifyHistoryDB();
                historyDB.add(RunContext.getInstance().user.user_id, customer_id_list, notes);
            }
            LogUtils.updateLog(ret, "客户来源", customer_id_list.Count == 1 ? customer_id_list[0] : 0);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
