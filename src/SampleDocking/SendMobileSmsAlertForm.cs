using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 手机短信发送结果提醒：右下角弹出，最新的一条在最上面。
    /// val是发送状态（0 成功，2 未发送，其它 失败），name是短信的说明文字
    /// </summary>
    public partial class SendMobileSmsAlertForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        private List<AttributeInfo> list = new List<AttributeInfo>();

        public SendMobileSmsAlertForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 由管道线程调用；窗口已经显示时转到窗口线程执行
        /// </summary>
        public void add(AttributeInfo info)
        {
            if (this.IsHandleCreated && this.InvokeRequired)
            {
                this.BeginInvoke(new Action<AttributeInfo>(add), info);
                return;
            }
            list.Insert(0, info);

            ListViewItem item = new ListViewItem(getStatusName(info.val));
            item.SubItems.Add(info.name == null ? "" : info.name);
            item.ToolTipText = info.name;
            if (info.val != 0)
            {
                item.ForeColor = System.Drawing.Color.Red;
            }
            listViewSms.Items.Insert(0, item);
            labelTotalCount.Text = "共" + list.Count + "条";

            if (System.IO.File.Exists(RunContext.getInstance().CurrentDirectory + "\\misc\\msg.wav"))
            {
                System.Media.SoundPlayer snd = new System.Media.SoundPlayer(RunContext.getInstance().CurrentDirectory + "\\misc\\msg.wav");
                snd.Play();
            }
        }

        private string getStatusName(int send_status)
        {
            if (send_status == 0)
                return "发送成功";
            if (send_status == 2)
                return "未发送";
            return "发送失败";
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
