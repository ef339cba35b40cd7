using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.objs;
using com.solvetec.crm.WeixinApp;
using SampleDocking;

namespace WeChat.NET.WXForm
{
    /// <summary>
    /// 新朋友提醒：屏幕右下角列出各微信号收到的加好友请求，可直接接受；全部处理完后关闭
    /// </summary>
    public class NewAddUserForm : DotNetMagicForm
    {
        private IWXMainUI mMainUI = null;
        private ListView listViewRequest;
        private Button buttonAccept;
        private Button buttonClose;
        private List<WXMsgVerify> mMsgs = new List<WXMsgVerify>();
        private List<IWXAccountService> mAccounts = new List<IWXAccountService>();

        public NewAddUserForm(IWXMainUI ui)
        {
            mMainUI = ui;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.listViewRequest = new ListView();
            this.buttonAccept = new Button();
            this.buttonClose = new Button();
            this.SuspendLayout();
            this.listViewRequest.Columns.Add("微信号", 90);
            this.listViewRequest.Columns.Add("昵称", 90);
            this.listViewRequest.Columns.Add("验证信息", 140);
            this.listViewRequest.FullRowSelect = true;
            this.listViewRequest.HideSelection = false;
            this.listViewRequest.Location = new Point(6, 6);
            this.listViewRequest.MultiSelect = false;
            this.listViewRequest.Name = "listViewRequest";
            this.listViewRequest.Size = new Size(338, 150);
            this.listViewRequest.View = View.Details;
            this.buttonAccept.Location = new Point(188, 164);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new Size(75, 25);
            this.buttonAccept.Text = "接受";
            this.buttonAccept.Click += new EventHandler(this.buttonAccept_Click);
            this.buttonClose.Location = new Point(269, 164);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(75, 25);
            this.buttonClose.Text = "关闭";
            this.buttonClose.Click += delegate { this.Close(); };
            this.ClientSize = new Size(350, 196);
            this.Controls.Add(this.listViewRequest);
            this.Controls.Add(this.buttonAccept);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "NewAddUserForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "新朋友请求";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        private void runUI(Action a)
        {
            if (this.IsDisposed)
                return;
            if (this.IsHandleCreated && this.InvokeRequired)
                this.BeginInvoke(a);
            else
                a();
        }

        public void onNewMessage(WXMsgVerify msg, IWXAccountService was)
        {
            if (msg == null || was == null)
                return;
            runUI(() =>
            {
                foreach (WXMsgVerify m in mMsgs)
                {
                    if (m == msg || (m.Ver_UserName != null && m.Ver_UserName.Equals(msg.Ver_UserName)))
                        return;
                }
                mMsgs.Add(msg);
                mAccounts.Add(was);
                ListViewItem item = new ListViewItem(was.me == null ? "" : was.me.ShowName);
                item.SubItems.Add(msg.Ver_NickName);
                item.SubItems.Add(msg.Ver_Content);
                this.listViewRequest.Items.Add(item);
                if (this.listViewRequest.SelectedIndices.Count == 0)
                    item.Selected = true;
            });
        }

        /// <summary>
        /// 请求已处理（本窗口或别处接受、手机上通过）：去掉那一行，没有请求了就关闭
        /// </summary>
        public void remove(WXMsgVerify msg, WXUser me)
        {
            runUI(() =>
            {
                for (int i = 0; i < mMsgs.Count; i++)
                {
                    if (mMsgs[i] != msg && (mMsgs[i].Ver_UserName == null || !mMsgs[i].Ver_UserName.Equals(msg.Ver_UserName)))
                        continue;
                    if (me != null && mAccounts[i].me != me)
                        continue;
                    mMsgs.RemoveAt(i);
                    mAccounts.RemoveAt(i);
                    this.listViewRequest.Items.RemoveAt(i);
                    break;
                }
                if (mMsgs.Count == 0)
                    this.Close();
                else if (this.listViewRequest.SelectedIndices.Count == 0)
                    this.listViewRequest.Items[0].Selected = true;
            });
        }

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            if (this.listViewRequest.SelectedIndices.Count == 0)
            {
                CrmMessageBox.Show("请选择要接受的好友请求", "提示");
                return;
            }
            int i = this.listViewRequest.SelectedIndices[0];
            WXMsgVerify msg = mMsgs[i];
            IWXAccountService was = mAccounts[i];
            WXUser sender_user = was.get(msg.From);
            if (was.me == null || sender_user == null || was.onSendMsg(was.me, sender_user, msg) != 0)
            {
                CrmMessageBox.Show("接受好友请求失败，请稍后再试", "提示");
                return;
            }
            was.updateVerAgree(msg);
            mMainUI.onResponseUserAddReq(msg, was.me, this);
        }
    }
}
