using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.objs;
using com.solvetec.crm.WeixinApp;

namespace Wechat.WXForm
{
    /// <summary>
    /// 含过滤词的消息审核结果：审核人同意或拒绝及审核意见，一条一行
    /// </summary>
    public class StopWordNotifyForm : DotNetMagicForm
    {
        private ListView listViewResult;
        private Button buttonOK;

        public StopWordNotifyForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.listViewResult = new ListView();
            this.buttonOK = new Button();
            this.SuspendLayout();
            this.listViewResult.Columns.Add("微信号", 80);
            this.listViewResult.Columns.Add("好友", 80);
            this.listViewResult.Columns.Add("消息", 120);
            this.listViewResult.Columns.Add("审核结果", 60);
            this.listViewResult.Columns.Add("审核意见", 100);
            this.listViewResult.FullRowSelect = true;
            this.listViewResult.Location = new Point(6, 6);
            this.listViewResult.Name = "listViewResult";
            this.listViewResult.Size = new Size(448, 150);
            this.listViewResult.View = View.Details;
            this.buttonOK.Location = new Point(379, 164);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 25);
            this.buttonOK.Text = "知道了";
            this.buttonOK.Click += delegate { this.Close(); };
            this.ClientSize = new Size(460, 196);
            this.Controls.Add(this.listViewResult);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "StopWordNotifyForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "过滤词审核结果";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 由答复管道的线程调用；窗口已经显示时转到窗口线程
        /// </summary>
        public void add(WXMsg msg, WXAccountService was, int is_agree, string advice_content)
        {
            if (this.IsHandleCreated && this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => add(msg, was, is_agree, advice_content)));
                return;
            }
            WXUser friend = was.get(msg.To);
            ListViewItem item = new ListViewItem(was.me.ShowName);
            item.SubItems.Add(friend == null ? msg.To : friend.ShowName);
            item.SubItems.Add(msg.Msg);
            item.SubItems.Add(is_agree == 1 ? "同意" : "拒绝");
            item.SubItems.Add(advice_content);
            this.listViewResult.Items.Insert(0, item);
        }
    }
}
