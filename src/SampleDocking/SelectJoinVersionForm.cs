using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using Crownwood.DotNetMagic.Forms;

namespace SampleDocking
{
    /// <summary>
    /// 选择合作版本：确定后select_id为选中的版本编号，取消时为-1
    /// </summary>
    public partial class SelectJoinVersionForm : DotNetMagicForm
    {
        CommonDataCache cache = CommonDataCache.getInstance();
        private int _select_id = -1;

        public int select_id
        {
            get { return _select_id; }
        }

        public SelectJoinVersionForm(int current)
        {
            InitializeComponent();
            List<JoinVersionInfo> list = new List<JoinVersionInfo>(cache.join_version_list);
            comboBoxJoinVersion.DataSource = list;
            comboBoxJoinVersion.DisplayMember = "name";
            comboBoxJoinVersion.ValueMember = "id";
            // 当前版本不在列表中（如没有设置）时默认选第一个
            foreach (JoinVersionInfo info in list)
            {
                if (info.id == current)
                {
                    comboBoxJoinVersion.SelectedValue = current;
                    break;
                }
            }
        }

        private void buttonSure_Click(object sender, EventArgs e)
        {
            if (comboBoxJoinVersion.SelectedValue == null)
            {
                CrmMessageBox.Show("请选择合作版本", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            _select_id = Convert.ToInt32(comboBoxJoinVersion.SelectedValue);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            _select_id = -1;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
