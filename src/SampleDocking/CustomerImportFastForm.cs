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
    /// 快速导入：每行一个客户“姓名 电话”（空格、逗号或Tab分隔，姓名可省略），
    /// 导入为当前用户的客户；没有电话的行和电话已存在的行不导入。导入后DialogResult为OK
    /// </summary>
    public partial class CustomerImportFastForm : DotNetMagicForm
    {
        public CustomerImportFastForm()
        {
            InitializeComponent();
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            string[] lines = textBoxContent.Text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length == 0)
            {
                CrmMessageBox.Show("请输入要导入的客户，每行一个：姓名 电话", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            CustomerDB db = new CustomerDB();
            int total = 0;
            int success = 0;
            int repeat = 0;
            foreach (string line in lines)
            {
                if (line.Trim().Equals(""))
                {
                    continue;
                }
                total++;
                string telephone = "";
                string name = "";
                foreach (string word in line.Split(new char[] { ' ', '\t', ',', '，' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string number = word.Replace("-", "");
                    if (telephone.Equals("") && number.Length >= 7 && Tools.IsNumber(number))
                    {
                        telephone = number;
                    }
                    else
                    {
                        name += word;
                    }
                }
                if (telephone.Equals(""))
                {
                    continue;
                }
                if (db.existAllTelephone(0, telephone))
                {
                    repeat++;
                    continue;
                }
                CustomerInfo customer = new CustomerInfo();
                customer.customer_name = name.Equals("") ? telephone : name;
                customer.telephone = telephone;
                customer.current_user_id = RunContext.getInstance().user.user_id;
                customer.first_user_id = RunContext.getInstance().user.user_id;
                customer.group_id = RunContext.getInstance().group.group_id;
                if (db.add(customer) == 0)
                {
                    success++;
                }
            }
            LogUtils.addLog(0, RunContext.getInstance().user.real_name + "快速导入了" + success + "个客户资料");
            CrmMessageBox.Show("共" + total + "行,成功导入" + success + "个客户," + repeat + "个电话已存在", "导入完成", MessageBoxButtons.OK);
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
