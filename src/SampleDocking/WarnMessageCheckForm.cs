using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 微信敏感词审核：员工发出的消息含有敏感词时，由审核人同意或拒绝，并可写审核意见。
    /// 答复通过StopWordSendAnswer发给服务器，由审核人(send_user_id)发给提出请求的员工(reciver_user_id)
    /// </summary>
    public partial class WarnMessageCheckForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        private List<WarnMessageNotifyInfo> list = new List<WarnMessageNotifyInfo>();
        private CommonDataCache cache = CommonDataCache.getInstance();

        public WarnMessageCheckForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 由管道线程调用；窗口已经显示时转到窗口线程执行。新的请求放在最上面
        /// </summary>
        public void add(WarnMessageNotifyInfo info)
        {
            if (this.IsHandleCreated && this.InvokeRequired)
            {
                this.BeginInvoke(new Action<WarnMessageNotifyInfo>(add), info);
                return;
            }
            list.Insert(0, info);

            ListViewItem item = new ListViewItem(cache.getUserRealName(info.send_user_id));
            string nick_name = cache.getWeixinNickName(info.uin);
            item.SubItems.Add(Tools.isNull(nick_name) ? info.uin : nick_name);
            item.SubItems.Add(info.warn_content);
            listViewRequest.Items.Insert(0, item);
            listViewRequest.Items[0].Selected = true;
            show(0);

            if (System.IO.File.Exists(RunContext.getInstance().CurrentDirectory + "\\misc\\msg.wav"))
            {
                System.Media.SoundPlayer snd = new System.Media.SoundPlayer(RunContext.getInstance().CurrentDirectory + "\\misc\\msg.wav");
                snd.Play();
            }
        }

        private void show(int index)
        {
            labelTotalCount.Text = "共" + list.Count + "条待审核";
            if (index < 0 || index >= list.Count)
            {
                richTextBoxContent.Text = "";
                labelWarnWord.Text = "";
                return;
            }
            richTextBoxContent.Text = list[index].content;
            labelWarnWord.Text = "敏感词：" + list[index].warn_content;
        }

        private void listViewRequest_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewRequest.SelectedIndices.Count == 0)
                return;
            show(listViewRequest.SelectedIndices[0]);
        }

        /// <summary>
        /// 答复选中的请求，并从列表中去掉；全部答复后关闭窗口
        /// </summary>
        private void answer(int is_agree)
        {
            if (listViewRequest.SelectedIndices.Count == 0)
            {
                CrmMessageBox.Show("请选择要审核的消息", "提醒窗口");
                return;
            }
            string advice = textBoxAdvice.Text.Trim();
            if (is_agree == 0 && advice.Equals(""))
            {
                CrmMessageBox.Show("拒绝发送时请填写审核意见", "提醒窗口");
                return;
            }
            int index = listViewRequest.SelectedIndices[0];
            WarnMessageNotifyInfo info = list[index];

            WarnMessageAnswerInfo answer_info = new WarnMessageAnswerInfo();
            answer_info.send_user_id = RunContext.getInstance().user.user_id;
            answer_info.reciver_user_id = info.send_user_id;
            answer_info.msg_id = info.msg_id;
            answer_info.is_agree = is_agree;
            answer_info.advice_content = advice;
            answer_info.uin = info.uin;
            StopWordSendAnswer.add(answer_info);

            list.RemoveAt(index);
            listViewRequest.Items.RemoveAt(index);
            textBoxAdvice.Text = "";
            if (list.Count == 0)
            {
                Close();
                return;
            }
            if (index >= list.Count)
                index = list.Count - 1;
            listViewRequest.Items[index].Selected = true;
            show(index);
        }

        private void buttonAgree_Click(object sender, EventArgs e)
        {
            answer(1);
        }

        private void buttonRefuse_Click(object sender, EventArgs e)
        {
            answer(0);
        }

        private void WarnMessageCheckForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 还有没审核的消息时先确认，员工在等待答复
            if (list.Count > 0 && CrmMessageBox.Show("还有" + list.Count + "条消息没有审核，确定关闭吗？", "提醒窗口", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                e.Cancel = true;
            }
        }
    }
}
