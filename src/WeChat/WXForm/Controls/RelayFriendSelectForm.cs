using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.objs;

namespace Wechat.WXForm.Controls
{
    /// <summary>
    /// 转发消息时选择接收的好友或群（本帐号的联系人，可搜索，可多选）
    /// </summary>
    internal class RelayFriendSelectForm : DotNetMagicForm
    {
        private TextBox textBox_search_key;
        private Button button_SEARCH;
        private WFriendsList listBox_friends;
        private Button buttonOK;
        private Button buttonCancel;

        private List<WXUser> mAll = new List<WXUser>();
        private List<WXUser> mSelected = new List<WXUser>();

        public RelayFriendSelectForm(WXUser me)
        {
            InitializeComponent();
            if (me == null || me.wxService == null) return;
            List<object> l = new List<object>();
            me.wxService.getAll("", l);
            foreach (object o in l)
            {
                WXUser u = o as WXUser;
                if (u == null || u.UserName == null || !u.UserName.StartsWith("@") || u.UserName.Equals(me.UserName))
                    continue;
                mAll.Add(u);
            }
            listBox_friends.Items.AddRange(mAll.ToArray());
        }

        /// <summary>
        /// 确定后选中的好友
        /// </summary>
        public List<WXUser> selectedUsers
        {
            get { return mSelected; }
        }

        private void search()
        {
            string key = textBox_search_key.Text.Trim().ToLower();
            listBox_friends.Items.Clear();
            foreach (WXUser u in mAll)
            {
                string py = (u.ShowPinYin ?? "").ToLower();
                if (key.Length == 0 || (u.ShowName ?? "").ToLower().Contains(key) || py.Contains(key))
                    listBox_friends.Items.Add(u);
            }
        }

        private void button_SEARCH_Click(object sender, EventArgs e)
        {
            search();
        }

        private void textBox_search_key_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                search();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            mSelected.Clear();
            foreach (object o in listBox_friends.SelectedItems)
                mSelected.Add((WXUser)o);
            if (mSelected.Count == 0)
            {
                CrmMessageBox.Show("请选择要转发的好友", "提醒窗口");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.textBox_search_key = new TextBox();
            this.button_SEARCH = new Button();
            this.listBox_friends = new WFriendsList();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // textBox_search_key
            // 
            this.textBox_search_key.BorderStyle = BorderStyle.FixedSingle;
            this.textBox_search_key.Location = new Point(12, 12);
            this.textBox_search_key.Name = "textBox_search_key";
            this.textBox_search_key.Size = new Size(190, 21);
            this.textBox_search_key.KeyDown += new KeyEventHandler(this.textBox_search_key_KeyDown);
            // 
            // button_SEARCH
            // 
            this.button_SEARCH.BackColor = Color.FromArgb(42, 86, 155);
            this.button_SEARCH.FlatStyle = FlatStyle.Popup;
            this.button_SEARCH.ForeColor = Color.White;
            this.button_SEARCH.Location = new Point(206, 11);
            this.button_SEARCH.Name = "button_SEARCH";
            this.button_SEARCH.Size = new Size(46, 23);
            this.button_SEARCH.Text = "搜索";
            this.button_SEARCH.UseVisualStyleBackColor = false;
            this.button_SEARCH.Click += new EventHandler(this.button_SEARCH_Click);
            // 
            // listBox_friends
            // 
            this.listBox_friends.BorderStyle = BorderStyle.FixedSingle;
            this.listBox_friends.Location = new Point(12, 40);
            this.listBox_friends.Name = "listBox_friends";
            this.listBox_friends.SelectionMode = SelectionMode.MultiExtended;
            this.listBox_friends.Size = new Size(240, 280);
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonOK.FlatStyle = FlatStyle.Popup;
            this.buttonOK.ForeColor = Color.White;
            this.buttonOK.Location = new Point(96, 330);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonCancel.FlatStyle = FlatStyle.Popup;
            this.buttonCancel.ForeColor = Color.White;
            this.buttonCancel.Location = new Point(177, 330);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // RelayFriendSelectForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.ClientSize = new Size(264, 365);
            this.Controls.Add(this.textBox_search_key);
            this.Controls.Add(this.button_SEARCH);
            this.Controls.Add(this.listBox_friends);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RelayFriendSelectForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Style = VisualStyle.IDE2005;
            this.Text = "RelayFriendSelectForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
