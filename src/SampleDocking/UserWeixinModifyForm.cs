using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using com.solvetec.crm.cache;

namespace SampleDocking
{
    /// <summary>
    /// 新建或修改员工微信号。部门取所属员工的部门。保存成功时DialogResult为OK
    /// </summary>
    public partial class UserWeixinModifyForm : DotNetMagicForm
    {
        private int weixin_id = 0;
        private UserWeixinDB db = new UserWeixinDB();
        private UserWeixinInfo info = new UserWeixinInfo();
        private CommonDataCache cache = CommonDataCache.getInstance();

        public UserWeixinModifyForm()
        {
            InitializeComponent();
            List<UserInfoInfo> user_list = new List<UserInfoInfo>();
            UserInfoInfo none = new UserInfoInfo();
            none.user_id = 0;
            none.real_name = "-所属员工-";
            user_list.Add(none);
            user_list.AddRange(cache.all_valid_user_list);
            comboBox_user_id.DataSource = user_list;
            comboBox_user_id.DisplayMember = "real_name";
            comboBox_user_id.ValueMember = "user_id";

            List<AttributeInfo> status_list = new List<AttributeInfo>();
            AttributeInfo at = new AttributeInfo();
            at.val = 0;
            at.name = "养号";
            status_list.Add(at);
            at = new AttributeInfo();
            at.val = 1;
            at.name = "运营";
            status_list.Add(at);
            comboBox_status.DataSource = status_list;
            comboBox_status.DisplayMember = "name";
            comboBox_status.ValueMember = "val";

            List<CustomerSourceInfo> source_list = new List<CustomerSourceInfo>();
            CustomerSourceInfo source = new CustomerSourceInfo();
            source.source_id = 0;
            source.source = "-来源-";
            source_list.Add(source);
            source_list.AddRange(cache.customer_source_list);
            comboBox_apply_channel.DataSource = source_list;
            comboBox_apply_channel.DisplayMember = "source";
            comboBox_apply_channel.ValueMember = "source_id";
        }

        public UserWeixinModifyForm(int weixin_id)
            : this()
        {
            this.weixin_id = weixin_id;
            if (db.get(weixin_id, info) != 0)
                return;
            textBox_nick_name.Text = info.nick_name;
            textBox_weixin_number.Text = info.weixin_number;
            textBox_login_user.Text = info.login_user;
            textBox_password.Text = info.password;
            textBox_payment_password.Text = info.payment_password;
            comboBox_user_id.SelectedValue = info.user_id;
            comboBox_status.SelectedValue = info.status;
            textBox_bridge_number.Text = info.bridge_number;
            textBox_own_number.Text = info.own_number;
            textBox_mobile_serial.Text = info.mobile_serial;
            textBox_mobile_model.Text = info.mobile_model;
            textBox_weixin_feature.Text = info.weixin_feature;
            textBox_bank_card_info.Text = info.bank_card_info;
            comboBox_apply_channel.SelectedValue = info.apply_channel;
            textBox_apply_user.Text = info.apply_user;
            textBox_notes.Text = info.notes;
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            string number = textBox_weixin_number.Text.Trim();
            if (number.Equals("") && textBox_nick_name.Text.Trim().Equals(""))
            {
                CrmMessageBox.Show("微信号和昵称不能都为空", "提醒窗口", MessageBoxButtons.OK);
                textBox_weixin_number.Focus();
                return;
            }
            info.nick_name = textBox_nick_name.Text.Trim();
            info.weixin_number = number;
            info.login_user = textBox_login_user.Text.Trim();
            info.password = textBox_password.Text.Trim();
            info.payment_password = textBox_payment_password.Text.Trim();
            info.user_id = comboBox_user_id.SelectedValue == null ? 0 : Convert.ToInt32(comboBox_user_id.SelectedValue);
            if (info.user_id > 0)
            {
                UserInfoInfo user = new UserInfoInfo();
                cache.getUserInfo(info.user_id, user);
                info.group_id = user.group_id;
            }
            info.status = comboBox_status.SelectedValue == null ? 0 : Convert.ToInt32(comboBox_status.SelectedValue);
            info.bridge_number = textBox_bridge_number.Text.Trim();
            info.own_number = textBox_own_number.Text.Trim();
            info.mobile_serial = textBox_mobile_serial.Text.Trim();
            info.mobile_model = textBox_mobile_model.Text.Trim();
            info.weixin_feature = textBox_weixin_feature.Text.Trim();
            info.bank_card_info = textBox_bank_card_info.Text.Trim();
            info.apply_channel = comboBox_apply_channel.SelectedValue == null ? 0 : Convert.ToInt32(comboBox_apply_channel.SelectedValue);
            info.apply_user = textBox_apply_user.Text.Trim();
            info.notes = textBox_notes.Text.Trim();
            int ret;
            if (weixin_id == 0)
            {
                ret = db.add(info);
                LogUtils.addLog(ret, "员工微信号:" + number);
            }
            else
            {
                ret = db.update(weixin_id, info);
                LogUtils.updateLog(ret, "员工微信号:" + number, weixin_id);
            }
            if (ret != 0)
            {
                CrmMessageBox.Show("保存失败", "错误窗口", MessageBoxButtons.OK);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
