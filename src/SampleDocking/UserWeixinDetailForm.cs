using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.cache;

namespace SampleDocking
{
    /// <summary>
    /// 员工微信号详情(只读)
    /// </summary>
    public partial class UserWeixinDetailForm : DotNetMagicForm
    {
        private int weixin_id;

        public UserWeixinDetailForm(int weixin_id)
        {
            InitializeComponent();
            this.weixin_id = weixin_id;
            this.Load += new EventHandler(UserWeixinDetailForm_Load);
        }

        private void UserWeixinDetailForm_Load(object sender, EventArgs e)
        {
            UserWeixinInfo info = new UserWeixinInfo();
            new UserWeixinDB().get(weixin_id, info);
            CommonDataCache cache = CommonDataCache.getInstance();
            UserMobileDetailForm.showDetail(dataGridView_Detail, new string[,] {
                { "编号", "" + info.weixin_id },
                { "uin", info.uin },
                { "昵称", info.nick_name },
                { "微信号", info.weixin_number },
                { "登录名", info.login_user },
                { "所属员工", cache.getUserRealName(info.user_id) },
                { "部门", cache.getGroupName(info.group_id) },
                { "状态", info.status == 1 ? "运营" : "养号" },
                { "在线", info.is_online == 1 ? "在线" : "离线" },
                { "最后登录", info.last_login_date },
                { "绑定号码", info.bridge_number },
                { "实名号码", info.own_number },
                { "手机串号", info.mobile_serial },
                { "手机型号", info.mobile_model },
                { "微信特征", info.weixin_feature },
                { "银行卡", info.bank_card_info },
                { "来源", cache.getCustomerSource(info.apply_channel) },
                { "录入时间", info.apply_date },
                { "申请人", info.apply_user },
                { "备注", info.notes } });
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
