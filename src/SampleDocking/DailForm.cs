using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.net;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 拨打客户的电话：列出客户的号码（没有查看号码权限时隐去中间几位），选中后通过CRM服务器
    /// 发出DAIL_EVENT由交换机拨号。号码的前缀、外地区号和外地手机加0的规则与客户详情的拨号相同
    /// </summary>
    public partial class DailForm : DotNetMagicForm
    {
        /// <summary>
        /// 号码下拉框的一项：显示的文字和真实号码
        /// </summary>
        private class TelItem
        {
            public string name { get; set; }
            public string tel { get; set; }
        }

        private int customer_id;
        private CustomerInfo customer = new CustomerInfo();
        private CustomerDB db = new CustomerDB();

        public DailForm()
        {
            InitializeComponent();
        }

        public DailForm(int customer_id)
        {
            InitializeComponent();
            init(customer_id, null);
        }

        /// <summary>
        /// telephone为要拨的号码（如通话记录中的号码），排在第一个并选中
        /// </summary>
        public DailForm(int customer_id, string telephone)
        {
            InitializeComponent();
            init(customer_id, telephone);
        }

        private void init(int customer_id, string telephone)
        {
            this.customer_id = customer_id;
            if (customer_id > 0)
                db.get(customer_id, customer);
            List<TelItem> list = new List<TelItem>();
            addTel(list, telephone);
            addTel(list, customer.telephone);
            addTel(list, customer.second_tele);
            addTel(list, customer.third_tele);
            comboBoxTelephone.DataSource = list;
            comboBoxTelephone.DisplayMember = "name";
            comboBoxTelephone.ValueMember = "tel";
            if (!Tools.isNull(customer.customer_name))
                this.Text = "拨打客户" + customer.customer_name + "的电话";
        }

        private void addTel(List<TelItem> list, string tel)
        {
            if (Tools.isNull(tel))
                return;
            tel = tel.Trim();
            foreach (TelItem item in list)
            {
                if (item.tel.Equals(tel))
                    return;
            }
            TelItem t = new TelItem();
            t.tel = tel;
            t.name = RunContext.getInstance().has_view_telephone_priv ? tel : Tools.encodeTel(tel);
            list.Add(t);
        }

        /// <summary>
        /// 没有绑定电话或电话状态不允许时提示并返回-1
        /// </summary>
        private int check()
        {
            if (RunContext.getInstance().user_cannel_id_one < 0 && RunContext.getInstance().user_cannel_id_two < 0)
            {
                CrmMessageBox.Show("您的登陆IP没有相应的电话绑定，您暂时不能拨打电话，请联系管理员", "提醒窗口", MessageBoxButtons.OK);
                return -1;
            }
            if (Config.IS_CHECK_TELEPHE_STATUS_WHEN_DAIL)
            {
                if (RunContext.getInstance().telephone_one_status != 1 &&
                    RunContext.getInstance().telephone_two_status != 1)
                {
                    CrmMessageBox.Show("只有在电话摘机状态下才可以拨打电话", "错误提示", MessageBoxButtons.OK);
                    return -1;
                }
            }
            else if (RunContext.getInstance().telephone_one_status == 4)
            {
                CrmMessageBox.Show("一个通话未结束，不能再拨打电话", "错误提示", MessageBoxButtons.OK);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// 交换机要拨的号码：前缀，外地固话加客户城市的区号，外地手机加0
        /// </summary>
        private string getDailNumber(string tel)
        {
            string tel_number = Config.DIAL_PREFIX_NUMBER;
            if (System.Text.RegularExpressions.Regex.IsMatch(tel, "^01[0-9]{10}$"))
            {
                // 已带0的手机号去掉0，再按号码所属城市决定是否加0
                tel = tel.Substring(1);
                if (Config.OUTSIDE_MOBILE_ADD_ZERO && !isLocalMobile(tel))
                    tel_number += "0";
                tel_number += tel;
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(tel, "^1[0-9]{10}$"))
            {
                if (Config.OUTSIDE_MOBILE_ADD_ZERO && Config.CURRENT_CITY_ID != customer.city_id && !isLocalMobile(tel))
                    tel_number += "0";
                tel_number += tel;
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(tel, "^[2-9][0-9]{6,7}$")
                && Config.CURRENT_CITY_ID != customer.city_id && customer.city_id != 0)
            {
                CityInfoInfo city_info = CityCache.getInstance().getCityInfo(customer.city_id);
                if (city_info != null)
                    tel_number += city_info.yahooweathercode;
                tel_number += tel;
            }
            else
            {
                tel_number += tel;
            }
            return tel_number;
        }

        private bool isLocalMobile(string mobile)
        {
            MobileAreaDB area_db = new MobileAreaDB();
            MobileAreaInfo area = new MobileAreaInfo();
            area_db.get(mobile, area);
            return area.city_id == Config.CURRENT_CITY_ID;
        }

        private void buttonDail_Click(object sender, EventArgs e)
        {
            string tel = comboBoxTelephone.SelectedValue == null ? "" : comboBoxTelephone.SelectedValue.ToString();
            if (tel.Equals(""))
            {
                CrmMessageBox.Show("该客户没有电话号码", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            if (check() == -1)
                return;

            string tel_number = getDailNumber(tel);
            EventHead head = new EventHead();
            head.command_id = CrmEvent.DAIL_EVENT;
            head.version_id = 1;
            head.need_response = 1;
            // 与客户详情的拨号相同：长度、号码、用户、客户、通道、部门
            int packet_size = 4 + Encoding.ASCII.GetBytes(tel_number).Length + 4 + 4 + 4 + 4;
            head.body_size = (uint)(4 + packet_size);
            MessageBlock block = new MessageBlock(head.body_size);
            block.add(packet_size);
            block.add(tel_number);
            block.add(RunContext.getInstance().user.user_id);
            block.add(customer_id);
            if (Config.IS_CHECK_TELEPHE_STATUS_WHEN_DAIL && RunContext.getInstance().telephone_one_status != 1)
                block.add(RunContext.getInstance().user_cannel_id_two);
            else if (RunContext.getInstance().user_cannel_id_one >= 0)
                block.add(RunContext.getInstance().user_cannel_id_one);
            else
                block.add(RunContext.getInstance().user_cannel_id_two);
            block.add(RunContext.getInstance().group.group_id);

            try
            {
                NetTools.send(RunContext.getInstance().client, head.toBytes(), 20);
                NetTools.send(RunContext.getInstance().client, block.toBytes(), (int)head.body_size);
            }
            catch (System.Exception)
            {
                // 连接断开时重连后再发一次
                RunContext.getInstance().reconnect();
                Thread.Sleep(500);
                try
                {
                    NetTools.send(RunContext.getInstance().client, head.toBytes(), 20);
                    NetTools.send(RunContext.getInstance().client, block.toBytes(), (int)head.body_size);
                }
                catch (System.Exception)
                {
                    CrmMessageBox.Show("与服务器的连接已断开，拨号失败", "错误提示", MessageBoxButtons.OK);
                    return;
                }
            }
            if (customer_id > 0)
                db.addCallOutTimes(customer_id);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
