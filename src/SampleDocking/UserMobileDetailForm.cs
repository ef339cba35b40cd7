using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.cache;

namespace SampleDocking
{
    /// <summary>
    /// 员工手机详情(只读)
    /// </summary>
    public partial class UserMobileDetailForm : DotNetMagicForm
    {
        private int mobile_id;

        public UserMobileDetailForm(int mobile_id)
        {
            InitializeComponent();
            this.mobile_id = mobile_id;
            this.Load += new EventHandler(UserMobileDetailForm_Load);
        }

        private void UserMobileDetailForm_Load(object sender, EventArgs e)
        {
            UserMobileInfo info = new UserMobileInfo();
            new UserMobileDB().get(mobile_id, info);
            CommonDataCache cache = CommonDataCache.getInstance();
            showDetail(dataGridView_Detail, new string[,] {
                { "编号", "" + info.mobile_id },
                { "所属员工", cache.getUserRealName(info.user_id) },
                { "部门", cache.getGroupName(info.group_id) },
                { "手机号码", info.mobile },
                { "IMEI", info.imie },
                { "设备号", info.device_id },
                { "IP地址", info.local_ip_addr },
                { "品牌", info.brand },
                { "型号", info.model },
                { "系统版本", info.android_version },
                { "标签", info.label },
                { "价格", info.buy_cost },
                { "购买日期", info.buy_date },
                { "领用日期", info.receive_date },
                { "备注", info.notes } });
        }

        /// <summary>
        /// 以"项目/内容"两列显示
        /// </summary>
        public static void showDetail(DataGridView grid, string[,] rows)
        {
            DataTable table = new DataTable();
            table.Columns.Add("项目", typeof(string));
            table.Columns.Add("内容", typeof(string));
            for (int i = 0; i < rows.GetLength(0); i++)
                table.Rows.Add(rows[i, 0], rows[i, 1]);
            grid.DataSource = table;
            grid.Columns[0].Width = 100;
            grid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
