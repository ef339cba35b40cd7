using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;

namespace SampleDocking
{
    /// <summary>
    /// 员工微信号的群发历史(weixin_group_send_history，按uin)
    /// </summary>
    public partial class GroupSendDetailForm : DotNetMagicForm
    {
        private int weixin_id;
        private List<GroupSendHistoryInfo> list = new List<GroupSendHistoryInfo>();

        public GroupSendDetailForm(int weixin_id)
        {
            InitializeComponent();
            this.weixin_id = weixin_id;
            this.Load += new EventHandler(GroupSendDetailForm_Load);
        }

        private void GroupSendDetailForm_Load(object sender, EventArgs e)
        {
            UserWeixinInfo weixin = new UserWeixinInfo();
            new UserWeixinDB().get(weixin_id, weixin);
            new GroupSendHistoryDB().getAllRecordByUin(weixin.uin, list);
            labelWeixin.Text = "微信号：" + weixin.nick_name + "(" + weixin.weixin_number + ")  共" + list.Count + "次群发";
            dataGridView_GroupSend.DataSource = list;
            dataGridView_GroupSend.Columns["id"].Visible = false;
            dataGridView_GroupSend.Columns["uin"].Visible = false;
            dataGridView_GroupSend.Columns["msg_type"].Visible = false;
            dataGridView_GroupSend.Columns["send_ids"].Visible = false;
            dataGridView_GroupSend.Columns["failed_ids"].Visible = false;
            dataGridView_GroupSend.Columns["create_time"].HeaderText = "群发时间";
            dataGridView_GroupSend.Columns["create_time"].DisplayIndex = 0;
            dataGridView_GroupSend.Columns["create_time"].Width = 130;
            dataGridView_GroupSend.Columns["content"].HeaderText = "内容";
            dataGridView_GroupSend.Columns["content"].Width = 300;
            dataGridView_GroupSend.Columns["send_count"].HeaderText = "发送人数";
            dataGridView_GroupSend.Columns["failed_count"].HeaderText = "失败人数";
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
