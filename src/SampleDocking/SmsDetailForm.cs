using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 站内短信详情
    /// </summary>
    public partial class SmsDetailForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        private CommonDataCache cache = CommonDataCache.getInstance();

        public SmsDetailForm(int sms_id)
        {
            InitializeComponent();
            read(sms_id);
        }

        private void read(int sms_id)
        {
            SmsDB db = new SmsDB();
            SmsInfo info = new SmsInfo();
            if (db.get(sms_id, info) != 0)
            {
                richTextBoxContent.Text = "没有找到这条短信";
                return;
            }
            labelFromUser.Text = "发信人：" + cache.getUserRealName(info.from_user_id);
            labelToUser.Text = "收信人：" + cache.getUserRealName(info.to_user_id);
            labelPdate.Text = "时间：" + info.pdate;
            if (!Tools.isNull(info.org_file_name))
            {
                labelAttach.Text = "附件：" + info.org_file_name;
            }
            // 没有看电话权限时，内容中的号码隐藏
            string content = info.content;
            if (!RunContext.getInstance().has_list_view_telephone_priv)
            {
                StringBuilder sb = new StringBuilder();
                List<string> teles = Tools.foundTelephoneAndTele(content, sb);
                if (teles.Count >= 1)
                {
                    content = sb.ToString();
                }
            }
            richTextBoxContent.Text = content;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
