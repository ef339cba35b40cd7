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
    /// 修改客户所在省份和城市。城市改变时区县清为0。保存成功时DialogResult为OK
    /// </summary>
    public partial class CustomerCityModifyForm : DotNetMagicForm
    {
        private int customer_id;
        private CustomerDB customerDB = new CustomerDB();
        private CustomerInfo customer = new CustomerInfo();
        private CityCache cityCache = CityCache.getInstance();

        public CustomerCityModifyForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// type 1 为共享池的客户，2 为无效池的客户
        /// </summary>
        public CustomerCityModifyForm(int customer_id, int type)
        {
            InitializeComponent();
            this.customer_id = customer_id;
            if (type == 1)
            {
                customerDB.set_is_share();
            }
            else if (type == 2)
            {
                customerDB.set_is_trash();
            }
            customerDB.get(customer_id, customer);

            List<ProvinceInfoInfo> province_list = new List<ProvinceInfoInfo>();
            ProvinceInfoInfo p = new ProvinceInfoInfo();
            p.province_id = 0;
            p.province_name = "-省份-";
            province_list.Add(p);
            province_list.AddRange(cityCache.getProvinceList());
            comboBoxProvince.DataSource = province_list;
            comboBoxProvince.DisplayMember = "province_name";
            comboBoxProvince.ValueMember = "province_id";

            int province_id = customer.province_id;
            CityInfoInfo city = cityCache.getCityInfo(customer.city_id);
            if (city != null)
                province_id = city.province_id;
            comboBoxProvince.SelectedValue = province_id;
            fillCity(province_id);
            comboBoxCity.SelectedValue = customer.city_id;
        }

        private void fillCity(int province_id)
        {
            List<CityInfoInfo> city_list = new List<CityInfoInfo>();
            CityInfoInfo c = new CityInfoInfo();
            c.city_id = 0;
            c.city_name = "-城市-";
            city_list.Add(c);
            if (province_id > 0)
                city_list.AddRange(cityCache.getCityListByProvince(province_id));
            comboBoxCity.DataSource = city_list;
            comboBoxCity.DisplayMember = "city_name";
            comboBoxCity.ValueMember = "city_id";
        }

        private void comboBoxProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            int province_id = 0;
            try
            {
                province_id = Convert.ToInt32(comboBoxProvince.SelectedValue);
            }
            catch (Exception)
            {
            }
            fillCity(province_id);
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            int province_id = 0;
            int city_id = 0;
            try
            {
                province_id = Convert.ToInt32(comboBoxProvince.SelectedValue);
                city_id = Convert.ToInt32(comboBoxCity.SelectedValue);
            }
            catch (Exception)
            {
            }
            if (province_id <= 0)
            {
                CrmMessageBox.Show("请选择省份", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            int area_id = (city_id == customer.city_id) ? customer.area_id : 0;
            int ret = customerDB.updateCity(customer_id, province_id, city_id, area_id);
            if (ret == 0)
            {
                CustomerModifyHistoryDB historyDB = new CustomerModifyHistoryDB();
                historyDB.add(RunContext.getInstance().user.user_id, customer_id, "修改城市为:" + comboBoxProvince.Text + (city_id > 0 ? comboBoxCity.Text : ""));
            }
            LogUtils.updateLog(ret, "客户城市", customer_id);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
