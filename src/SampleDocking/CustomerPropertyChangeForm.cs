using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 修改一个或多个客户的分类。确定后返回DialogResult.OK
    /// </summary>
    public partial class CustomerPropertyChangeForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        private CommonDataCache cache = CommonDataCache.getInstance();
        private List<int> customer_id_list = new List<int>();
        //0 客户库，1 共享库，2 无效库（打开窗口的列表传入）
        private int type = 0;

        /// <summary>
        /// 修改一个客户的分类，预先选中客户现在的分类
        /// </summary>
        public CustomerPropertyChangeForm(int customer_id, int type)
        {
            InitializeComponent();
            this.type = type;
            customer_id_list.Add(customer_id);
            init();

            CustomerDB db = new CustomerDB();
            CustomerInfo customer = new CustomerInfo();
            db.get(customer_id, customer);
            labelCustomer.Text = "客户：" + customer.customer_name + "(编号:" + customer_id + ")";
            if (customer.property_id > 0)
            {
                comboBoxProperty.SelectedValue = customer.property_id;
            }
        }

        /// <summary>
        /// 修改多个客户的分类
        /// </summary>
        public CustomerPropertyChangeForm(List<int> id_list, int type)
        {
            InitializeComponent();
            this.type = type;
            foreach (int id in id_list)
            {
                customer_id_list.Add(id);
            }
            init();
            labelCustomer.Text = "共选择了" + customer_id_list.Count + "个客户";
        }

        private void init()
        {
            labelProperty.Text = Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE + "：";
            this.Text = "修改" + Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE;

            List<CustomerPropertyInfo> list = new List<CustomerPropertyInfo>();
            CustomerPropertyInfo info = new CustomerPropertyInfo();
            info.property_id = 0;
            info.property_name = "-" + Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE + "-";
            list.Add(info);
            list.AddRange(cache.customer_property_list);

            comboBoxProperty.DataSource = list;
            comboBoxProperty.DisplayMember = "property_name";
            comboBoxProperty.ValueMember = "property_id";
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            int property_id = 0;
            try
            {
                property_id = Convert.ToInt32(comboBoxProperty.SelectedValue);
            }
            catch (Exception)
            { }
            if (property_id <= 0)
            {
                CrmMessageBox.Show("请选择" + Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE, "提醒窗口");
                return;
            }

            CustomerDB db = new CustomerDB();
            string property_name = cache.getCustomerProperty(property_id);
            foreach (int customer_id in customer_id_list)
            {
                int ret = db.updatePropertyId(customer_id, property_id);
                LogUtils.updateLog(ret, "客户" + Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE + "为" + property_name, customer_id);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
