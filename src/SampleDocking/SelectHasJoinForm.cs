using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.util;
using Crownwood.DotNetMagic.Forms;

namespace SampleDocking
{
    /// <summary>
    /// 选择是否合作过：确定后select_id为1（有）或0（没），取消时为-1
    /// </summary>
    public partial class SelectHasJoinForm : DotNetMagicForm
    {
        private int _select_id = -1;

        public int select_id
        {
            get { return _select_id; }
        }

        public SelectHasJoinForm(int current)
        {
            InitializeComponent();
            List<AttributeInfo> list = new List<AttributeInfo>();
            AttributeInfo yes = new AttributeInfo();
            yes.val = 1;
            yes.name = "有";
            list.Add(yes);
            AttributeInfo no = new AttributeInfo();
            no.val = 0;
            no.name = "没";
            list.Add(no);
            comboBoxHasJoin.DataSource = list;
            comboBoxHasJoin.DisplayMember = "name";
            comboBoxHasJoin.ValueMember = "val";
            // 默认（-1）时不预选
            if (current == 0 || current == 1)
            {
                comboBoxHasJoin.SelectedValue = current;
            }
        }

        private void buttonSure_Click(object sender, EventArgs e)
        {
            if (comboBoxHasJoin.SelectedValue == null)
            {
                CrmMessageBox.Show("请选择是否合作过", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            _select_id = Convert.ToInt32(comboBoxHasJoin.SelectedValue);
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
