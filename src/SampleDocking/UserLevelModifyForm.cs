using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 新建或修改员工等级。保存成功时DialogResult为OK
    /// </summary>
    public partial class UserLevelModifyForm : DotNetMagicForm
    {
        private int level_id = 0;
        private UserLevelDB db = new UserLevelDB();

        public UserLevelModifyForm()
        {
            InitializeComponent();
            List<UserLevelInfo> levels = new List<UserLevelInfo>();
            db.getAllRecord(levels);
            UserLevelInfo none = new UserLevelInfo();
            none.level_id = 0;
            none.level_name = "-不晋级-";
            levels.Insert(0, none);
            comboBoxPromoteTo.DataSource = levels;
            comboBoxPromoteTo.DisplayMember = "level_name";
            comboBoxPromoteTo.ValueMember = "level_id";
        }

        public UserLevelModifyForm(int level_id)
            : this()
        {
            this.level_id = level_id;
            UserLevelInfo info = new UserLevelInfo();
            if (db.get(level_id, info) != 0)
                return;
            textBoxLevelName.Text = info.level_name;
            numericAllocScale.Value = Math.Max(0, Math.Min(10000, info.alloc_scale));
            checkBoxDisableAlloc.Checked = info.disable_alloc_customer == 1;
            numericPromoteDays.Value = Math.Max(0, Math.Min(10000, info.how_many_days_promote));
            comboBoxPromoteTo.SelectedValue = info.promote_to_level;
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            string name = textBoxLevelName.Text.Trim();
            if (name.Equals(""))
            {
                CrmMessageBox.Show("等级名称不能为空", "提醒窗口", MessageBoxButtons.OK);
                textBoxLevelName.Focus();
                return;
            }
            UserLevelInfo info = new UserLevelInfo();
            info.level_name = name;
            info.alloc_scale = (int)numericAllocScale.Value;
            info.disable_alloc_customer = checkBoxDisableAlloc.Checked ? 1 : 0;
            info.how_many_days_promote = (int)numericPromoteDays.Value;
            info.promote_to_level = comboBoxPromoteTo.SelectedValue == null ? 0 : Convert.ToInt32(comboBoxPromoteTo.SelectedValue);
            int ret;
            if (level_id == 0)
            {
                ret = db.add(info);
                LogUtils.addLog(ret, "员工等级:" + name);
            }
            else
            {
                ret = db.update(level_id, info);
                LogUtils.updateLog(ret, "员工等级:" + name, level_id);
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
