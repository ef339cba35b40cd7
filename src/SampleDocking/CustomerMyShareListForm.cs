using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 我共享的客户：列出我共享给同事的客户，可查看客户详情、收回共享。作为主窗口的标签页打开
    /// </summary>
    public partial class CustomerMyShareListForm : Form
    {
        CommonDataCache cache = CommonDataCache.getInstance();
        const int ps = 20;
        int p = 0;
        int total_page = 0;
        List<CustomerShareInfo> list = new List<CustomerShareInfo>();
        CustomerShareDB db = new CustomerShareDB();

        public CustomerMyShareListForm()
        {
            InitializeComponent();
            search();
        }

        public void search()
        {
            list.Clear();
            int user_id = RunContext.getInstance().user.user_id;
            string name = searchBox.Text.Trim();
            int count = db.searchCountMyShare(user_id, name);
            total_page = count / ps;
            if (count % ps > 0)
            {
                total_page++;
            }
            if (p > total_page - 1)
            {
                p = total_page - 1;
            }
            if (p < 0)
            {
                p = 0;
            }
            this.toolTotalCount.Text = "共:" + count + "条记录";
            this.toolTotalPage.Text = "当前第" + (total_page == 0 ? 0 : p + 1) + "页/共" + total_page + "页";
            dataGridView_CustomerShare.DataSource = null;
            if (count == 0)
            {
                return;
            }
            db.searchMyShare(user_id, name, list, ps, p);
            foreach (CustomerShareInfo info in list)
            {
                info.user_name = cache.getUserRealName(info.user_id);
                info.to_user_name = cache.getUserRealName(info.to_user_id);
            }
            dataGridView_CustomerShare.DataSource = list;
            int index = 0;
            dataGridView_CustomerShare.Columns["share_id"].Visible = false;
            dataGridView_CustomerShare.Columns["user_id"].Visible = false;
            dataGridView_CustomerShare.Columns["user_name"].Visible = false;
            dataGridView_CustomerShare.Columns["to_user_id"].Visible = false;
            dataGridView_CustomerShare.Columns["customer_id"].Visible = false;
            dataGridView_CustomerShare.Columns["bill_sn"].Visible = false;
            dataGridView_CustomerShare.Columns["customer_name"].HeaderText = "客户名";
            dataGridView_CustomerShare.Columns["customer_name"].Width = 90;
            dataGridView_CustomerShare.Columns["customer_name"].DisplayIndex = index++;
            dataGridView_CustomerShare.Columns["to_user_name"].HeaderText = "共享给";
            dataGridView_CustomerShare.Columns["to_user_name"].Width = 70;
            dataGridView_CustomerShare.Columns["to_user_name"].DisplayIndex = index++;
            dataGridView_CustomerShare.Columns["begin_date"].HeaderText = "开始日期";
            dataGridView_CustomerShare.Columns["begin_date"].Width = 90;
            dataGridView_CustomerShare.Columns["begin_date"].DisplayIndex = index++;
            dataGridView_CustomerShare.Columns["end_date"].HeaderText = "结束日期";
            dataGridView_CustomerShare.Columns["end_date"].Width = 90;
            dataGridView_CustomerShare.Columns["end_date"].DisplayIndex = index++;
            dataGridView_CustomerShare.Columns["last_contact_date"].HeaderText = "最后跟进";
            dataGridView_CustomerShare.Columns["last_contact_date"].Width = 90;
            dataGridView_CustomerShare.Columns["last_contact_date"].DisplayIndex = index++;
            dataGridView_CustomerShare.Columns["last_contact_text"].HeaderText = "最后跟进内容";
            dataGridView_CustomerShare.Columns["last_contact_text"].Width = 120;
            dataGridView_CustomerShare.Columns["last_contact_text"].DisplayIndex = index++;
            dataGridView_CustomerShare.Columns["content"].HeaderText = "留言";
            dataGridView_CustomerShare.Columns["content"].Width = 250;
            dataGridView_CustomerShare.Columns["content"].DisplayIndex = index++;
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            p = 0;
            search();
        }

        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                p = 0;
                search();
            }
        }

        private void toolRefresh_Click(object sender, EventArgs e)
        {
            search();
        }

        private void toolPrev_Click(object sender, EventArgs e)
        {
            if (p > 0)
            {
                p--;
                search();
            }
        }

        private void toolNext_Click(object sender, EventArgs e)
        {
            if (p < total_page - 1)
            {
                p++;
                search();
            }
        }

        private void DetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView_CustomerShare.CurrentRow == null) { return; }
            List<int> id_list = new List<int>();
            foreach (DataGridViewRow row in dataGridView_CustomerShare.SelectedRows)
            {
                CustomerShareInfo info = list[row.Index];
                if (info.customer_id > 0 && !id_list.Contains(info.customer_id))
                {
                    id_list.Add(info.customer_id);
                }
            }
            if (id_list.Count == 0)
            {
                id_list.Add(list[dataGridView_CustomerShare.CurrentRow.Index].customer_id);
            }
            CustomerDetailForm2 customer_detail_form = new CustomerDetailForm2(id_list, 0);
            customer_detail_form.Text = "客户详情";
            customer_detail_form.Show();
        }

        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView_CustomerShare.CurrentRow == null) { return; }
            if (CrmMessageBox.Show("你确认要收回所选的共享吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            List<CustomerShareInfo> selected = new List<CustomerShareInfo>();
            foreach (DataGridViewRow row in dataGridView_CustomerShare.SelectedRows)
            {
                selected.Add(list[row.Index]);
            }
            if (selected.Count == 0)
            {
                selected.Add(list[dataGridView_CustomerShare.CurrentRow.Index]);
            }
            foreach (CustomerShareInfo info in selected)
            {
                db.delete(info.share_id);
                LogUtils.deleteLog(0, "收回共享给" + info.to_user_name + "的客户:" + info.customer_name, info.share_id);
            }
            search();
        }

        private void dataGridView_CustomerShare_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < dataGridView_CustomerShare.Rows.Count; i++)
            {
                if (i % 2 == 0)
                {
                    dataGridView_CustomerShare.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                }
                else
                {
                    dataGridView_CustomerShare.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }
    }
}
