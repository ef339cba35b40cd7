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
    /// 新建或修改整条客户资料。()为新建，(string)为给一个号码新建客户（来电、短信），(int)为修改。
    /// 没有查看号码或地址权限时，修改窗口只显示隐去的号码/地址且不能改。保存成功时DialogResult为OK
    /// </summary>
    public partial class CustomerModifyForm : DotNetMagicForm
    {
        private int customer_id = 0;
        private CustomerInfo customer = new CustomerInfo();
        private CustomerDB db = new CustomerDB();
        private CommonDataCache cache = CommonDataCache.getInstance();
        private CityCache cityCache = CityCache.getInstance();
        //修改时没有权限看到的号码和地址保持原值
        private bool can_modify_tele = true;
        private bool can_modify_addr = true;

        /// <summary>
        /// 新建客户
        /// </summary>
        public CustomerModifyForm()
        {
            InitializeComponent();
            init();
            this.Text = "新建客户";
        }

        /// <summary>
        /// 给这个号码新建客户
        /// </summary>
        public CustomerModifyForm(string telephone)
        {
            InitializeComponent();
            init();
            textBoxTelephone.Text = telephone == null ? "" : telephone.Trim();
            this.Text = "新建客户资料";
        }

        /// <summary>
        /// 修改客户资料
        /// </summary>
        public CustomerModifyForm(int customer_id)
        {
            InitializeComponent();
            this.customer_id = customer_id;
            db.get(customer_id, customer);
            init();
            read();
            this.Text = "修改客户";
        }

        private void init()
        {
            List<KeyValuePair<int, string>> sex_list = new List<KeyValuePair<int, string>>();
            sex_list.Add(new KeyValuePair<int, string>(-1, "未知"));
            sex_list.Add(new KeyValuePair<int, string>(0, "男"));
            sex_list.Add(new KeyValuePair<int, string>(1, "女"));
            comboBoxSex.DataSource = sex_list;
            comboBoxSex.DisplayMember = "Value";
            comboBoxSex.ValueMember = "Key";

            List<ProvinceInfoInfo> province_list = new List<ProvinceInfoInfo>();
            ProvinceInfoInfo p = new ProvinceInfoInfo();
            p.province_id = 0;
            p.province_name = "-省份-";
            province_list.Add(p);
            province_list.AddRange(cityCache.getProvinceList());
            comboBoxProvince.DataSource = province_list;
            comboBoxProvince.DisplayMember = "province_name";
            comboBoxProvince.ValueMember = "province_id";

            List<CustomerStatusDefineInfo> status_list = new List<CustomerStatusDefineInfo>();
            status_list.AddRange(cache.all_customer_status_list);
            comboBoxStatus.DataSource = status_list;
            comboBoxStatus.DisplayMember = "status_name";
            comboBoxStatus.ValueMember = "status_id";

            List<CustomerPropertyInfo> property_list = new List<CustomerPropertyInfo>();
            CustomerPropertyInfo pi = new CustomerPropertyInfo();
            pi.property_id = 0;
            pi.property_name = "-分类-";
            property_list.Add(pi);
            property_list.AddRange(cache.customer_property_list);
            comboBoxProperty.DataSource = property_list;
            comboBoxProperty.DisplayMember = "property_name";
            comboBoxProperty.ValueMember = "property_id";

            List<CustomerSourceInfo> source_list = new List<CustomerSourceInfo>();
            CustomerSourceInfo s = new CustomerSourceInfo();
            s.source_id = 0;
            s.source = "-来源-";
            source_list.Add(s);
            source_list.AddRange(cache.customer_source_list);
            comboBoxSource.DataSource = source_list;
            comboBoxSource.DisplayMember = "source";
            comboBoxSource.ValueMember = "source_id";

            //新建客户默认本地城市
            if (customer_id == 0 && Config.CURRENT_CITY_ID > 0)
            {
                CityInfoInfo city = cityCache.getCityInfo(Config.CURRENT_CITY_ID);
                if (city != null)
                {
                    comboBoxProvince.SelectedValue = city.province_id;
                    comboBoxCity.SelectedValue = city.city_id;
                }
            }
        }

        private void read()
        {
            textBoxCustomerName.Text = customer.customer_name;
            comboBoxSex.SelectedValue = customer.sex;
            can_modify_tele = RunContext.getInstance().has_view_telephone_priv;
            if (can_modify_tele)
            {
                textBoxTelephone.Text = customer.telephone;
                textBoxSecondTele.Text = customer.second_tele;
                textBoxThirdTele.Text = customer.third_tele;
            }
            else
            {
                textBoxTelephone.Text = Tools.encodeTel(customer.telephone);
                textBoxSecondTele.Text = Tools.encodeTel(customer.second_tele);
                textBoxThirdTele.Text = Tools.encodeTel(customer.third_tele);
                textBoxTelephone.ReadOnly = true;
                textBoxSecondTele.ReadOnly = true;
                textBoxThirdTele.ReadOnly = true;
            }
            can_modify_addr = RunContext.getInstance().has_view_addr_priv;
            if (can_modify_addr)
            {
                textBoxAddr.Text = customer.addr;
            }
            else
            {
                textBoxAddr.Text = Tools.encodeAddress(customer.addr);
                textBoxAddr.ReadOnly = true;
            }
            int province_id = customer.province_id;
            CityInfoInfo city = cityCache.getCityInfo(customer.city_id);
            if (city != null)
                province_id = city.province_id;
            comboBoxProvince.SelectedValue = province_id;
            comboBoxCity.SelectedValue = customer.city_id;
            textBoxIdCard.Text = customer.id_card;
            textBoxEmail.Text = customer.email;
            textBoxQQ.Text = customer.qq;
            textBoxWeixin.Text = customer.weixin;
            comboBoxStatus.SelectedValue = customer.status;
            comboBoxProperty.SelectedValue = customer.property_id;
            comboBoxChildProperty.SelectedValue = customer.ad_tel_id;
            comboBoxSource.SelectedValue = customer.source_id;
            comboBoxChildSource.SelectedValue = customer.child_source_id;
            richTextBoxContent.Text = customer.content;
        }

        private void comboBoxProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<CityInfoInfo> city_list = new List<CityInfoInfo>();
            CityInfoInfo c = new CityInfoInfo();
            c.city_id = 0;
            c.city_name = "-城市-";
            city_list.Add(c);
            int province_id = getInt(comboBoxProvince);
            if (province_id > 0)
                city_list.AddRange(cityCache.getCityListByProvince(province_id));
            comboBoxCity.DataSource = city_list;
            comboBoxCity.DisplayMember = "city_name";
            comboBoxCity.ValueMember = "city_id";
        }

        private void comboBoxProperty_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<CustomerChildPropertyInfo> child_list = new List<CustomerChildPropertyInfo>();
            CustomerChildPropertyInfo c = new CustomerChildPropertyInfo();
            c.child_id = 0;
            c.name = "-子分类-";
            child_list.Add(c);
            int property_id = getInt(comboBoxProperty);
            if (property_id > 0)
                cache.getChildPropertyList(property_id, child_list);
            comboBoxChildProperty.DataSource = child_list;
            comboBoxChildProperty.DisplayMember = "name";
            comboBoxChildProperty.ValueMember = "child_id";
        }

        private void comboBoxSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<CustomerChildSourceInfo> child_list = new List<CustomerChildSourceInfo>();
            CustomerChildSourceInfo c = new CustomerChildSourceInfo();
            c.child_id = 0;
            c.source_name = "-子来源-";
            child_list.Add(c);
            int source_id = getInt(comboBoxSource);
            if (source_id > 0)
                cache.getChildSourceList(source_id, child_list);
            comboBoxChildSource.DataSource = child_list;
            comboBoxChildSource.DisplayMember = "source_name";
            comboBoxChildSource.ValueMember = "child_id";
        }

        private int getInt(ComboBox box)
        {
            try
            {
                return Convert.ToInt32(box.SelectedValue);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// 检查一个号码：只能是数字，要求号码唯一时不能是其他客户的号码。不通过时提示并返回false
        /// </summary>
        private bool checkTelephone(string tel)
        {
            if (tel.Equals(""))
                return true;
            if (!System.Text.RegularExpressions.Regex.IsMatch(tel, "^[0-9]+$"))
            {
                CrmMessageBox.Show("电话号码" + tel + "只能是数字", "提醒窗口", MessageBoxButtons.OK);
                return false;
            }
            if (Config.TELPHONE_MUST_UNIQUE && db.existAllTelephone(customer_id, tel))
            {
                CrmMessageBox.Show("电话号码" + tel + "已经存在，不能重复录入", "提醒窗口", MessageBoxButtons.OK);
                return false;
            }
            return true;
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            string name = textBoxCustomerName.Text.Trim();
            if (name.Equals(""))
            {
                CrmMessageBox.Show("客户名不能为空", "提醒窗口", MessageBoxButtons.OK);
                textBoxCustomerName.Focus();
                return;
            }
            if (can_modify_tele)
            {
                string tel = textBoxTelephone.Text.Trim();
                string second = textBoxSecondTele.Text.Trim();
                string third = textBoxThirdTele.Text.Trim();
                if (tel.Equals("") && second.Equals("") && third.Equals(""))
                {
                    CrmMessageBox.Show("电话号码不能为空", "提醒窗口", MessageBoxButtons.OK);
                    textBoxTelephone.Focus();
                    return;
                }
                if (!checkTelephone(tel) || !checkTelephone(second) || !checkTelephone(third))
                    return;
                customer.telephone = tel;
                customer.second_tele = second;
                customer.third_tele = third;
            }
            if (!Config.CUSTOMER_NOTES_ALLOW_TELEPONE && Tools.hasTelephone(richTextBoxContent.Text))
            {
                CrmMessageBox.Show("备注中不允许输入电话号码！", "提醒窗口", MessageBoxButtons.OK);
                richTextBoxContent.Focus();
                return;
            }
            if (can_modify_addr)
                customer.addr = textBoxAddr.Text.Trim();
            customer.customer_name = name;
            customer.sex = Convert.ToInt32(comboBoxSex.SelectedValue);
            customer.province_id = getInt(comboBoxProvince);
            int city_id = getInt(comboBoxCity);
            if (city_id != customer.city_id)
                customer.area_id = 0;
            customer.city_id = city_id;
            customer.id_card = textBoxIdCard.Text.Trim();
            customer.email = textBoxEmail.Text.Trim();
            customer.qq = textBoxQQ.Text.Trim();
            customer.weixin = textBoxWeixin.Text.Trim();
            customer.status = getInt(comboBoxStatus);
            int old_property_id = customer.property_id;
            customer.property_id = getInt(comboBoxProperty);
            customer.ad_tel_id = getInt(comboBoxChildProperty);
            customer.source_id = getInt(comboBoxSource);
            customer.child_source_id = getInt(comboBoxChildSource);
            customer.content = richTextBoxContent.Text.Trim();

            if (customer_id == 0)
            {
                RunContext context = RunContext.getInstance();
                customer.first_user_id = context.user.user_id;
                customer.group_id = context.group.group_id;
                //角色设定新建的客户进入未分配客户
                if (context.role != null && context.role.is_to_no_alloc_when_create == 1)
                    customer.current_user_id = 0;
                else
                    customer.current_user_id = context.user.user_id;
                int ret = db.add(customer);
                LogUtils.addLog(ret, "客户" + customer.customer_name);
                if (ret != 0)
                {
                    CrmMessageBox.Show("保存客户资料失败", "提醒窗口", MessageBoxButtons.OK);
                    return;
                }
            }
            else
            {
                int ret = db.update(customer_id, customer);
                if (ret == 0 && old_property_id != customer.property_id)
                    db.updatePropertyId(customer_id, customer.property_id);
                if (ret == 0)
                {
                    CustomerModifyHistoryDB historyDB = new CustomerModifyHistoryDB();
                    historyDB.add(RunContext.getInstance().user.user_id, customer_id, "修改客户资料");
                }
                LogUtils.updateLog(ret, "客户" + customer.customer_name, customer_id);
                if (ret != 0)
                {
                    CrmMessageBox.Show("保存客户资料失败", "提醒窗口", MessageBoxButtons.OK);
                    return;
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
