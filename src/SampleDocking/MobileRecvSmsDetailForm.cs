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
    /// 收到的手机短信详情（只读）
    /// </summary>
    public partial class MobileRecvSmsDetailForm : DotNetMagicForm
    {
        private MobileRecvSmsInfo info = new MobileRecvSmsInfo();

        public MobileRecvSmsDetailForm(int sms_id)
        {
            InitializeComponent();
            MobileRecvSmsDB db = new MobileRecvSmsDB();
            db.get(sms_id, info);
            CommonDataCache cache = CommonDataCache.getInstance();
            // 没有查看号码权限的用户看到的号码加密
            if (RunContext.getInstance().has_list_view_telephone_priv)
                labelTelephone.Text = info.org_telephone;
            else
                labelTelephone.Text = Tools.encodeTel(info.org_telephone);
            labelCustomerName.Text = info.customer_name;
            labelUserName.Text = cache.getUserRealName(info.user_id);
            labelRecvDate.Text = info.recv_date;
            labelIsProcess.Text = info.is_process == 1 ? "已处理" : "未处理";
            richTextBoxContent.Text = info.content;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
