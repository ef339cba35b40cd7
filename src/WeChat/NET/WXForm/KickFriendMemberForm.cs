using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.objs;

namespace WeChat.NET.WXForm
{
    /// <summary>
    /// 踢除群成员（群主在群成员窗口点“踢除”打开）：勾选成员后踢出群
    /// </summary>
    public class KickFriendMemberForm : DotNetMagicForm
    {
        private WXUser mGroup = null;

        private CheckedListBox checkedListBox_members;
        private Button button_kick;
        private Button button_cancel;

        public KickFriendMemberForm(WXUser group)
        {
            InitializeComponent();
            mGroup = group;
            fill();
        }

        // 列出除自己以外的成员，显示备注、群昵称或昵称
        private void fill()
        {
            checkedListBox_members.Items.Clear();
            if (mGroup == null || mGroup.groupMembers() == null) return;
            string meName = mGroup.wxService != null && mGroup.wxService.me != null ? mGroup.wxService.me.UserName : null;
            foreach (KeyValuePair<string, WeixinGroupMembersInfo> kv in mGroup.groupMembers().members())
            {
                WeixinGroupMembersInfo m = kv.Value;
                if (m == null || m.user_name == null || m.user_name.Equals(meName)) continue;
                checkedListBox_members.Items.Add(new MemberItem(m));
            }
        }

        /// <summary>
        /// 逐个踢出勾选的成员，成功的从本地群成员中去掉，最后提示成功和失败的个数
        /// </summary>
        private void button_kick_Click(object sender, EventArgs e)
        {
            if (mGroup == null || mGroup.wxService == null) return;
            if (checkedListBox_members.CheckedItems.Count == 0)
            {
                CrmMessageBox.Show("请勾选要踢除的群成员", "提醒窗口");
                return;
            }
            int succ = 0;
            int fail = 0;
            List<MemberItem> lst = new List<MemberItem>();
            foreach (object o in checkedListBox_members.CheckedItems)
                lst.Add((MemberItem)o);
            foreach (MemberItem item in lst)
            {
                if (mGroup.wxService.kickMember(item.info.user_name, mGroup.UserName) == 0)
                {
                    succ++;
                    mGroup.groupMembers().deleteOne(item.info.user_name);
                }
                else
                {
                    fail++;
                }
            }
            CrmMessageBox.Show("成功踢除" + succ + "个成员，失败" + fail + "个", "提醒窗口");
            Close();
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private class MemberItem
        {
            public WeixinGroupMembersInfo info;

            public MemberItem(WeixinGroupMembersInfo m)
            {
                info = m;
            }

            public override string ToString()
            {
                if (info.remark_name != null && info.remark_name.Length > 0) return info.remark_name;
                if (info.display_name != null && info.display_name.Length > 0) return info.display_name;
                return info.nick_name ?? info.user_name;
            }
        }

        private void InitializeComponent()
        {
            this.checkedListBox_members = new CheckedListBox();
            this.button_kick = new Button();
            this.button_cancel = new Button();
            this.SuspendLayout();
            // 
            // checkedListBox_members
            // 
            this.checkedListBox_members.BorderStyle = BorderStyle.FixedSingle;
            this.checkedListBox_members.CheckOnClick = true;
            this.checkedListBox_members.Location = new Point(12, 12);
            this.checkedListBox_members.Name = "checkedListBox_members";
            this.checkedListBox_members.Size = new Size(236, 260);
            // 
            // button_kick
            // 
            this.button_kick.BackColor = Color.FromArgb(42, 86, 155);
            this.button_kick.FlatStyle = FlatStyle.Popup;
            this.button_kick.ForeColor = Color.White;
            this.button_kick.Location = new Point(92, 282);
            this.button_kick.Name = "button_kick";
            this.button_kick.Size = new Size(75, 23);
            this.button_kick.Text = "踢除";
            this.button_kick.UseVisualStyleBackColor = false;
            this.button_kick.Click += new EventHandler(this.button_kick_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.BackColor = Color.FromArgb(42, 86, 155);
            this.button_cancel.FlatStyle = FlatStyle.Popup;
            this.button_cancel.ForeColor = Color.White;
            this.button_cancel.Location = new Point(173, 282);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new Size(75, 23);
            this.button_cancel.Text = "取消";
            this.button_cancel.UseVisualStyleBackColor = false;
            this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
            // 
            // KickFriendMemberForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.ClientSize = new Size(260, 316);
            this.Controls.Add(this.checkedListBox_members);
            this.Controls.Add(this.button_kick);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KickFriendMemberForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Style = VisualStyle.IDE2005;
            this.ResumeLayout(false);
        }
    }
}
