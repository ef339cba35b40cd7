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
    /// 把一个通话录音推荐到推荐录音中，选录音类别并写备注。通话的员工、部门、客户和通话时间从通话记录读取
    /// </summary>
    public partial class CallTelephoneRecommendModifyForm : DotNetMagicForm
    {
        private int tel_id;
        private CallTelphoneInfo call = new CallTelphoneInfo();
        private CommonDataCache cache = CommonDataCache.getInstance();

        public CallTelephoneRecommendModifyForm()
        {
            InitializeComponent();
        }

        public CallTelephoneRecommendModifyForm(int tel_id)
        {
            InitializeComponent();
            this.tel_id = tel_id;
            CallTelphoneDB db = new CallTelphoneDB();
            db.get(tel_id, call);

            List<RecordTypeInfo> list = new List<RecordTypeInfo>();
            RecordTypeInfo type_info = new RecordTypeInfo();
            type_info.type_id = 0;
            type_info.type_name = "-选择分类-";
            list.Add(type_info);
            list.AddRange(cache.record_type_list);
            comboBoxKind.DataSource = list;
            comboBoxKind.DisplayMember = "type_name";
            comboBoxKind.ValueMember = "type_id";
            comboBoxKind.SelectedValue = call.record_type_id;
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            if (call.tel_id == 0)
            {
                CrmMessageBox.Show("没有找到这个通话记录", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            int kind_id = 0;
            try
            {
                kind_id = Convert.ToInt32(comboBoxKind.SelectedValue);
            }
            catch (Exception)
            {
            }
            if (kind_id <= 0)
            {
                CrmMessageBox.Show("请选择录音类别", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            CallTelephoneRecommendDB db = new CallTelephoneRecommendDB();
            if (db.exist(tel_id))
            {
                CrmMessageBox.Show("这个通话录音已经推荐过了", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            CallTelephoneRecommendInfo info = new CallTelephoneRecommendInfo();
            info.recommend_user_id = RunContext.getInstance().user.user_id;
            info.user_id = call.user_id;
            info.group_id = call.group_id;
            info.customer_id = call.customer_id;
            info.tel_id = tel_id;
            info.kind_id = kind_id;
            info.call_date = call.call_date;
            info.notes = textBoxNotes.Text.Trim();
            int ret = db.add(info);
            LogUtils.addLog(ret, "推荐录音");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
