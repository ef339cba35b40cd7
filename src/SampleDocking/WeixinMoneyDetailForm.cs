using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.cache;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 一笔微信转账的详情（只读）
    /// </summary>
    public partial class WeixinMoneyDetailForm : DotNetMagicForm
    {
        private WeixinMoneyInfo info = new WeixinMoneyInfo();

        public WeixinMoneyDetailForm(int id)
        {
            InitializeComponent();
            WeixinMoneyDB db = new WeixinMoneyDB();
            if (!db.get(id, info))
            {
                textBoxDetail.Text = "该转账记录不存在或已被删除";
                return;
            }
            CommonDataCache cache = CommonDataCache.getInstance();
            WeixinRcontactInfo rcontact = new WeixinRcontactInfo();
            new WeixinRcontactDB().get(info.rcontact_id, rcontact);
            string customer_name = "";
            if (rcontact.customer_id > 0)
                customer_name = new CustomerDB().getCustomerName(rcontact.customer_id);
            string me = "";
            string user = "";
            if (cache != null)
            {
                me = cache.getWeixinNickName(info.owner_uin);
                if (info.user_id > 0 || info.group_id > 0)
                    user = cache.getUserRealName(info.user_id) + "(" + cache.getGroupName(info.group_id) + ")";
            }
            if (me == null || me.Equals(""))
                me = new UserWeixinDB().getNickName_ByUin(info.owner_uin);
            textBoxDetail.Text = "员工微信：" + me + "\r\n"
                + "所属员工：" + user + "\r\n"
                + "客户昵称：" + rcontact.nick_name + "\r\n"
                + "客户备注名：" + rcontact.content + "\r\n"
                + "客户名称：" + customer_name + "\r\n"
                + "方向：" + (info.directs == 0 ? "员工=>" : (info.directs == 1 ? "客户=>" : "")) + "\r\n"
                + "转账金额：" + info.feedesc + "\r\n"
                + "是否收款：" + (info.is_sign == 1 ? "已收款" : "未收款") + "\r\n"
                + "转账时间：" + info.trans_date + "\r\n"
                + "收款时间：" + info.sign_date + "\r\n"
                + "失效时间：" + info.invalidtime + "\r\n"
                + "转账单号：" + info.transferid + "\r\n"
                + "交易单号：" + info.transactionid + "\r\n"
                + "备注：" + info.pay_memo + "\r\n"
                + "记录时间：" + info.create_time;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
