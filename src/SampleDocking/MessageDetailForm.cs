using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.cache;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 一条微信聊天记录的详情（只读）
    /// </summary>
    public partial class MessageDetailForm : DotNetMagicForm
    {
        private WeixinMessageInfo info = new WeixinMessageInfo();

        public MessageDetailForm(int id)
        {
            InitializeComponent();
            if (!WeixinMessageSolrDAO.getInst().get(id, info))
            {
                textBoxDetail.Text = "该消息不存在或已被删除";
                return;
            }
            CommonDataCache cache = CommonDataCache.getInstance();
            string content = info.content;
            // 没有查看电话权限时内容中的手机号码显示为加密形式，与列表一致
            if (Tools.hasTelephone(content) && !RunContext.getInstance().has_list_view_telephone_priv)
            {
                foreach (string tel in Tools.foundTelephone(content))
                    content = content.Replace(tel, Tools.encodeTel(tel));
            }
            string owner = "";
            if (cache != null)
                owner = cache.getWeixinNickName(info.uin) + "(" + cache.getWeixinNumber(info.uin) + ")";
            string user = "";
            if (cache != null && (info.user_id > 0 || info.group_id > 0))
                user = cache.getUserRealName(info.user_id) + "(" + cache.getGroupName(info.group_id) + ")";
            string directs = info.directs == 0 ? "员工=>" : (info.directs == 1 ? "客户=>" : "");
            string status = (info.from_username.Contains("@@") || info.to_username.Contains("@@")) ? "群消息" : "个人消息";
            textBoxDetail.Text = "消息时间：" + info.create_time + "\r\n"
                + "员工微信：" + owner + "\r\n"
                + "所属员工：" + user + "\r\n"
                + "客户昵称：" + info.customer_nick_name + "\r\n"
                + "客户备注名：" + info.customer_remarkname + "\r\n"
                + "消息分类：" + status + "\r\n"
                + "方向：" + directs + "\r\n"
                + (info.is_undo == 1 ? "已撤回\r\n" : "")
                + "内容：\r\n" + content;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
