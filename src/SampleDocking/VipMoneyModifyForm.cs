using System;
using System.Windows.Forms;
using com.solvetec.crm.util;
using Crownwood.DotNetMagic.Forms;

namespace SampleDocking
{
    /// <summary>
    /// 修改服务费：确定后money为输入的金额，取消或没有确定时为-1
    /// </summary>
    public partial class VipMoneyModifyForm : DotNetMagicForm
    {
        private double _money = -1;

        public double money
        {
            get { return _money; }
        }

        public VipMoneyModifyForm(double money)
        {
            InitializeComponent();
            if (money < 0)
            {
                money = 0;
            }
            textBoxMoney.Text = money.ToString();
        }

        private void buttonSure_Click(object sender, EventArgs e)
        {
            string text = textBoxMoney.Text.Trim();
            double value = -1;
            if (Tools.isNull(text) || !double.TryParse(text, out value) || value <= 0)
            {
                CrmMessageBox.Show("请输入正确的金额", "提醒窗口", MessageBoxButtons.OK);
                textBoxMoney.Focus();
                return;
            }
            _money = value;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            _money = -1;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
