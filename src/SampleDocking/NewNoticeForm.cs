using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 新公告提醒：右下角弹出，最新的公告在最上面
    /// </summary>
    public partial class NewNoticeForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        private List<NoticeInfo> list = new List<NoticeInfo>();

        public NewNoticeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 由管道线程调用；窗口已经显示时转到窗口线程执行
        /// </summary>
        public void add(NoticeInfo info)
        {
            if (this.IsHandleCreated && this.InvokeRequired)
            {
                this.BeginInvoke(new Action<NoticeInfo>(add), info);
                return;
            }
            list.Insert(0, info);

            ListViewItem item = new ListViewItem(info.title);
            item.SubItems.Add(info.pdate);
            item.ToolTipText = info.title;
            listViewNotice.Items.Insert(0, item);
            labelTotalCount.Text = "共" + list.Count + "条";

            if (System.IO.File.Exists(RunContext.getInstance().CurrentDirectory + "\\misc\\msg.wav"))
            {
                System.Media.SoundPlayer snd = new System.Media.SoundPlayer(RunContext.getInstance().CurrentDirectory + "\\misc\\msg.wav");
                snd.Play();
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
