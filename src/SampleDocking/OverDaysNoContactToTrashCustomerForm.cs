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
    /// 超期未联系客户转共享池：按分类的超期天数（over_days_to_trash）把超期没有联系的客户转入池中
    /// </summary>
    public partial class OverDaysNoContactToTrashCustomerForm : DotNetMagicForm
    {
        private CommonDataCache cache = CommonDataCache.getInstance();

        public OverDaysNoContactToTrashCustomerForm()
        {
            InitializeComponent();
            string text = "";
            foreach (CustomerPropertyInfo info in cache.customer_property_list)
            {
                if (info.over_days_to_trash > 0)
                {
                    text += info.property_name + "：超过" + info.over_days_to_trash + "天未联系\r\n";
                }
            }
            if (text.Equals(""))
            {
                text = "没有哪个分类设置了超期未联系客户转共享池";
                buttonOk.Enabled = false;
            }
            textBoxRule.Text = text;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (CrmMessageBox.Show("你确认要把超期未联系的客户转入共享池吗？", "确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            CustomerDB db = new CustomerDB();
            CustomerShareDB share_db = new CustomerShareDB();
            int total = 0;
            foreach (CustomerPropertyInfo info in cache.customer_property_list)
            {
                if (info.over_days_to_trash <= 0)
                    continue;
                List<int> ids = new List<int>();
                db.getOverDaysNoContact(info.property_id, info.over_days_to_trash, ids);
                if (ids.Count == 0)
                    continue;
                share_db.deleteByCustomer(ids);
                db.toTrash(ids);
                total += ids.Count;
            }
            LogUtils.updateLog(0, "超期未联系客户转共享池" + total + "个", 0);
            CrmMessageBox.Show("共转入" + total + "个客户", "提醒窗口");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
