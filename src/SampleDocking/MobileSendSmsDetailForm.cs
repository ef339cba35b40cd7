using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 发送的手机短信详情（只读）
    /// </summary>
    public partial class MobileSendSmsDetailForm : DotNetMagicForm
    {
        private MobileSendSmsInfo info = new MobileSendSmsInfo();

        public MobileSendSmsDetailForm(int sms_id)
        {
            InitializeComponent();
            MobileSendSmsDB db = new MobileSendSmsDB();
            db.get(sms_id, info);
            CommonDataCache cache = CommonDataCache.getInstance();
            labelUserName.Text = cache.getUserRealName(info.user_id);
            // 没有查看号码权限的用户看到的号码加密
            if (RunContext.getInstance().has_list_view_telephone_priv)
                labelTelephone.Text = info.org_telephone;
            else
                labelTelephone.Text = Tools.encodeTel(info.org_telephone);
            labelCustomerName.Text = info.customer_name;
            labelPdate.Text = info.pdate;
            if (info.send_status == 0)
                labelStatus.Text = "成功";
            else if (info.send_status == 2)
                labelStatus.Text = "未发送";
            else
                labelStatus.Text = "失败";
            labelAuth.Text = info.is_auth == 1 ? "是" : "否";
            richTextBoxContent.Text = info.content;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
