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
    /// 沟通记录详情。自己写的记录（或管理员）可以修改内容，保存后DialogResult为OK，列表据此刷新
    /// </summary>
    public partial class CustomerTalkbackDetailForm : DotNetMagicForm
    {
        private int talk_id;
        private CustomerTalkbackInfo info = new CustomerTalkbackInfo();
        private CustomerTalkbackDB db = new CustomerTalkbackDB();

        public CustomerTalkbackDetailForm()
        {
            InitializeComponent();
        }

        public CustomerTalkbackDetailForm(int talk_id)
        {
            InitializeComponent();
            this.talk_id = talk_id;
            db.get(talk_id, info);
            CommonDataCache cache = CommonDataCache.getInstance();
            CustomerDB customerDB = new CustomerDB();
            labelCustomerName.Text = customerDB.getCustomerName(info.customer_id);
            labelUserName.Text = cache.getUserRealName(info.user_id);
            labelTalkbackDate.Text = info.talkback_date;
            if (RunContext.getInstance().has_view_telephone_priv || Tools.isNull(info.contact_number))
                labelContactNumber.Text = info.contact_number;
            else
                labelContactNumber.Text = Tools.encodeTel(info.contact_number);
            richTextBoxContent.Text = info.talk_content;
            // 只有记录的作者或管理员可以修改
            bool can_modify = info.talk_id > 0 && (info.user_id == RunContext.getInstance().user.user_id || RunContext.getInstance().is_manager);
            richTextBoxContent.ReadOnly = !can_modify;
            buttonEnter.Visible = can_modify;
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            string content = richTextBoxContent.Text.Trim();
            if (content.Equals(""))
            {
                CrmMessageBox.Show("谈话内容不能为空！", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            if (!Config.TALKBACK_ALLOW_TELEPONE && Tools.hasTelephone(content))
            {
                CrmMessageBox.Show("沟通记录中不允许输入电话号码！", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            info.talk_content = content;
            int ret = db.update(talk_id, info);
            LogUtils.updateLog(ret, "回访记录", talk_id);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
