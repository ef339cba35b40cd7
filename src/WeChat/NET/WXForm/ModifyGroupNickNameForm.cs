using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.objs;
using com.solvetec.crm.WeixinApp;

namespace WeChat.NET.WXForm
{
    /// <summary>
    /// 修改群名称（聊天框标题上的“修改群名”）
    /// </summary>
    public class ModifyGroupNickNameForm : DotNetMagicForm
    {
        public event SampleDocking.onFriendRemarkChanged mFriendRemarkChanged;

        private WXUser mGroup = null;
        private WXUser mMe = null;

        private Label label1;
        private TextBox textBox_name;
        private Button buttonSURE;
        private Button buttonCANCEL;

        public ModifyGroupNickNameForm(WXUser group, WXUser me)
        {
            InitializeComponent();
            mGroup = group;
            mMe = me;
            if (group != null)
                textBox_name.Text = group.NickName ?? "";
        }

        /// <summary>
        /// 新名称先改到群上（modtopic），成功后改本地联系人和数据库；失败时恢复原名
        /// </summary>
        private void buttonSURE_Click(object sender, EventArgs e)
        {
            if (mGroup == null) return;
            IWXAccountService was = mMe != null && mMe.wxService != null ? mMe.wxService : mGroup.wxService;
            if (was == null) return;
            string s = textBox_name.Text.Trim();
            if (s.Length == 0)
            {
                CrmMessageBox.Show("群名称不能为空", "提醒窗口");
                return;
            }
            string old = mGroup.NickName;
            if (s.Equals(old))
            {
                Close();
                return;
            }
            mGroup.NickName = s;
            if (was.modifyGroupNickName(mGroup) != 0)
            {
                mGroup.NickName = old;
                CrmMessageBox.Show("修改群名称失败，请稍后再试", "提醒窗口");
                return;
            }
            was.updateFriendNickName(mGroup, s);
            if (mFriendRemarkChanged != null)
                mFriendRemarkChanged(mGroup);
            Close();
        }

        private void buttonCANCEL_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.textBox_name = new TextBox();
            this.buttonSURE = new Button();
            this.buttonCANCEL = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 22);
            this.label1.Name = "label1";
            this.label1.Text = "群名称：";
            // 
            // textBox_name
            // 
            this.textBox_name.BorderStyle = BorderStyle.FixedSingle;
            this.textBox_name.Location = new Point(68, 18);
            this.textBox_name.MaxLength = 64;
            this.textBox_name.Name = "textBox_name";
            this.textBox_name.Size = new Size(176, 21);
            // 
            // buttonSURE
            // 
            this.buttonSURE.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonSURE.FlatStyle = FlatStyle.Popup;
            this.buttonSURE.ForeColor = Color.White;
            this.buttonSURE.Location = new Point(88, 56);
            this.buttonSURE.Name = "buttonSURE";
            this.buttonSURE.Size = new Size(75, 23);
            this.buttonSURE.Text = "确定";
            this.buttonSURE.UseVisualStyleBackColor = false;
            this.buttonSURE.Click += new EventHandler(this.buttonSURE_Click);
            // 
            // buttonCANCEL
            // 
            this.buttonCANCEL.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonCANCEL.FlatStyle = FlatStyle.Popup;
            this.buttonCANCEL.ForeColor = Color.White;
            this.buttonCANCEL.Location = new Point(169, 56);
            this.buttonCANCEL.Name = "buttonCANCEL";
            this.buttonCANCEL.Size = new Size(75, 23);
            this.buttonCANCEL.Text = "取消";
            this.buttonCANCEL.UseVisualStyleBackColor = false;
            this.buttonCANCEL.Click += new EventHandler(this.buttonCANCEL_Click);
            // 
            // ModifyGroupNickNameForm
            // 
            this.AcceptButton = this.buttonSURE;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.ClientSize = new Size(260, 92);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_name);
            this.Controls.Add(this.buttonSURE);
            this.Controls.Add(this.buttonCANCEL);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ModifyGroupNickNameForm";
            this.StartPosition = FormStartPosition.Manual;
            this.Style = VisualStyle.IDE2005;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
