using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;

namespace SampleDocking
{
    /// <summary>
    /// 导出客户资料的选项：字段（0基本资料，1联系方式，2全部资料）、格式（0 Excel，1文本）、
    /// 范围（0选择的客户，1当前页，2当前条件的全部结果，3全部客户）。取消时field为-1。
    /// 全部客户只在全部客户列表中（all为true）提供
    /// </summary>
    public partial class CustomerExportForm : DotNetMagicForm
    {
        public int field = -1;
        public int format = 0;
        public int range = 0;

        public CustomerExportForm(bool all)
        {
            InitializeComponent();
            this.radioButtonRangeAll.Visible = all;
        }

        private void buttonSure_Click(object sender, EventArgs e)
        {
            if (radioButtonFieldContact.Checked)
                field = 1;
            else if (radioButtonFieldAll.Checked)
                field = 2;
            else
                field = 0;
            format = radioButtonTxt.Checked ? 1 : 0;
            if (radioButtonRangePage.Checked)
                range = 1;
            else if (radioButtonRangeQuery.Checked)
                range = 2;
            else if (radioButtonRangeAll.Checked && radioButtonRangeAll.Visible)
                range = 3;
            else
                range = 0;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            field = -1;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
